/*
 * Looks up localized strings in the assembly's embedded resource set, whose base name is built
 * from the SR type's namespace. Both ResourceManager properties are created lazily on first read.
 * The formatting GetString tries the first manager, then the second, and falls back to the key
 * itself when neither has the entry.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Shared
{
	internal class SR
	{
		private static ResourceManager resourceManager = null;
        private static ResourceManager resourceManagerPackageDirect = null;

		public static ResourceManager ResourceManager
		{
			get
			{
				if ( SR.resourceManager == null ) 
				{
					Type t = typeof( SR );
					// For SR in Infragistics.Shared, the base name is
					// "Infragistics.Shared.Resource.SummaryResources".
					SR.resourceManager = new ResourceManager( t.Namespace + ".Resource.SummaryResources", t.Assembly );
				}
				return resourceManager;
			}
		}

        public static ResourceManager ResourceManagerPackageDirect
        {
            get
            {
                if (SR.resourceManagerPackageDirect == null)
                {
                    Type t = typeof(SR);

                    SR.resourceManagerPackageDirect = new ResourceManager(t.Namespace + ".Resource.SummaryResources", t.Assembly);
                }

                return resourceManagerPackageDirect;
            }

        }
		public static string GetString( string key )
		{
			// A null culture makes ResourceManager use the current UI culture; a missing key
			// yields null.
			return SR.ResourceManager.GetString( key, null );
		}

		public static string GetString(string key, params object[] args)
		{
			System.Diagnostics.Debug.Assert(key != null && key.Length > 0, "SR  resource name is invalid.");
			System.Diagnostics.Debug.Assert(-1 == key.LastIndexOf(' '), "SR.GetString - Resource Name: [" + key + "]  should not contain spaces.");

			// Get Resource First!
			string resString = SR.GetString(key);

			if (null == resString)
			{
                if (SR.ResourceManagerPackageDirect == null)
                    return key;
                else
				{
                     resString = SR.ResourceManagerPackageDirect.GetString(key, null);

                    if (resString == null)
                        return key;
                }	
			}

			// Only a found resource string is formatted. A missing key returns earlier,
			// unformatted, so args are dropped.
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, resString, args);
		}
	}
}
