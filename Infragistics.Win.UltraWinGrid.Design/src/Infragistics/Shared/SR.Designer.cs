using System;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.ComponentModel;

namespace Infragistics.Shared
{
	// The SR - Strings Resources class is used to encapsulate access to the string resources
	// that are compiled into the assembly as embedded resources.
	#region SR
	internal sealed class SR
	{
		private ResourceManager resources		= null;

		#region Constructor
		// Constructor for the SR class. This private constructor is used to create
		// an instance of ResourceManager and assign it to the resources property.
		private SR()
		{
            string baseName					= "Infragistics.Win.UltraWinGrid.Design" + ".strings";

			resources							= new ResourceManager( baseName, this.GetType().Assembly );
		}
		#endregion // Constructor

		#region GetLoader

		// The static GetLoader method is used to create a singleton instance of the type
		// and assign it to an internal static field. The internal static field is lazily
		// instantiated to avoid the performance hit of creating the singleton before
		// you need to use it.
		private static SR GetLoader()
		{
			if ( loader == null )
			{
				Type loaderType				= typeof( SR );
				System.Threading.Monitor.Enter( loaderType );
				try
				{
					if ( loader == null )
						loader				= new SR();
				}
				finally
				{
					System.Threading.Monitor.Exit( loaderType );
				}
			}

			return loader;
		}
		#endregion // GetLoader

		#region GetString
		// Overloaded method for the ResourceManager.GetString methods
		//
		public static string GetString( string name )
		{
			return GetString( (CultureInfo)null, name );
		}

        public static string GetString(string name, params object[] args)
        {
            return GetString((CultureInfo)null, name, args);
        }

		public static string GetString( CultureInfo culture, string name )
		{
			return GetString( culture, name, null );
		}

		public static string GetString( CultureInfo culture, string name, params object[] args )
		{
            return GetStringHelper(true, culture, name, args);
		}

        // Returns the uncustomized version, no matter whether the 
        // resource has been customized or not.
        public static string GetUncustomizedString(string name)
        {
            return GetUncustomizedString((CultureInfo)null, name);
        }

        public static string GetUncustomizedString(string name, params object[] args)
        {
            return GetUncustomizedString((CultureInfo)null, name, args);
        }

        public static string GetUncustomizedString(CultureInfo culture, string name)
        {
            return GetUncustomizedString(culture, name, null);
        }

        public static string GetUncustomizedString(CultureInfo culture, string name, params object[] args)
        {
            return GetStringHelper(false, culture, name, args);
        }

        // Helper method called by both GetString and GetUncustomizedString.
        private static string GetStringHelper(bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args)
		{
            // Get the string from the customizer first since we don't want to retrieve the customized value
            // in GetUncustomizedString.
            // 
            string s = null;
            if (allowCustomizedStrings)
                s = global::ResourceCustomizerLocator.Customizer.GetCustomizedString(name);

            // Only get the string from resources if we didn't get a customized value.
            //
            if (s == null)
            {
                SR sys					    = GetLoader();
                if ( sys == null )
                    return String.Empty;

                s = sys.resources.GetString(name, culture);

                if (s == null)
                    s = String.Empty;
            }

			if ( args != null && args.Length > 0 && s.Length > 2 )
			{
				// If we throw an exception during formatting,
				// just return the unformatted string.
				//
				try
				{
					s = String.Format( (IFormatProvider)null, s, args );
				}
				catch
				{
				}
			}

			return s;
		}
		#endregion // GetString

		#region GetObject

		public static object GetObject( string name )
		{
			return GetObject( (CultureInfo)null, name );
		}

		public static object GetObject( CultureInfo culture, string name )
		{
			SR sys = GetLoader();
			if ( sys == null )
				return null;

			return sys.resources.GetObject( name, culture );
		}
		#endregion // GetObject

		#region Member Variables

		private static SR loader				= null;
		#endregion // Member Variables
	}

	#endregion // SR

	#region LocalizedCategoryAttribute
	
	// This attribute derives from the System.ComponentModel.CategoryAttribute and allows
	// the value to be localized since it involves passing a string defined as an attribute
	// argument and the value of category attributes are used at design time.
	//
	[ AttributeUsage( AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = true ) ]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute( string category )
			: base( category )
		{
		}

		protected override string GetLocalizedString( string value )
		{
            return SR.GetUncustomizedString(null, value);
		}
	}
	#endregion // LocalizedCategoryAttribute

	#region LocalizedDescriptionAttribute

	// This attribute derives from the System.ComponentModel.DescriptionAttribute and allows
	// the value to be localized since it involves passing a string defined as an attribute
	// argument and the value of description attributes are used at design time.
	//
	[ AttributeUsage( AttributeTargets.Assembly | AttributeTargets.Module | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate | AttributeTargets.ReturnValue, AllowMultiple = false, Inherited = true ) ]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool loaded = false;

		public LocalizedDescriptionAttribute( string description )
			: base( description )
		{
		}

		public override string Description
		{
			get
			{
				if ( false == loaded )
				{
					loaded = true;

                    base.DescriptionValue = SR.GetUncustomizedString(null, base.Description);
				}

				return base.Description;
			}
		}
	}
	#endregion // LocalizedDescriptionAttribute

	#region LocalizedUltraPropertyPageAttribute
	/// <summary>
	/// Attribute used to assign captions to tabs on the Ultra Designer Dialog at design time
	/// captions are resource-assignabe and are thus loaded localized
	/// </summary>
	[ AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
	{
		public LocalizedUltraPropertyPageAttribute( string tabCaption, System.Type ultraPropControlType )
			: base( tabCaption, ultraPropControlType )
		{
		}

		public LocalizedUltraPropertyPageAttribute( string tabCaption, string ultraPropControlType )
			: base( tabCaption, ultraPropControlType )
		{
		}

		public override string TabCaption
		{
			get
            {
                return SR.GetUncustomizedString(null, base.TabCaption);
            }
		}
	}
	#endregion // LocalizedUltraPropertyPageAttribute
}
