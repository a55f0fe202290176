using System;
using System.ComponentModel;
using System.Resources;
using System.Globalization;
using Infragistics.Shared;

namespace Infragistics.Shared
{
	internal sealed class SR
	{
		private static SR			loader			= null;
		private ResourceManager		resources       = null;

		private SR()
		{
			String resourceFileName = @"Infragistics.Win.UltraWinExplorerBar.strings";

			this.resources = new ResourceManager ( resourceFileName, GetType().Assembly );
		}

		private static SR GetLoader() 
		{
			// Double-checked creation: the unlocked test avoids taking the lock once the loader
			// exists, and the second test under the lock stops two threads from each building a
			// ResourceManager.
			if (loader == null) 
			{
				Type type = typeof ( SR );
				
				System.Threading.Monitor.Enter ( type );

				try
				{
					if ( loader == null )
						loader = new SR ( );
				}
				finally
				{
					System.Threading.Monitor.Exit ( type );
				}
			}

			return loader;
		}

		public static String GetString ( String name )
		{
			return GetString ( null, name );
		}
		
		public static String GetString ( String name, params Object [ ] args )
		{
			return GetString ( null, name, args );
		}

		public static String GetString ( CultureInfo culture, String name  )
		{
			return GetString ( culture, name, null );
		}

		public static String GetString ( CultureInfo culture, String name, params Object [ ] args  )
		{
			return GetStringHelper( true, culture, name, args );
		}

		private static String GetStringHelper( bool allowCustomizedStrings, CultureInfo culture, String name, params Object [ ] args )
		{
			// Each time a string is to be retrieved the status of the ResourceCustomizer should be checked
			// and the Customized string should be returned instead of the default resource if it is present.
			// Since the customized String will be serialized and deserialized from the ResourceCustomizer by
			// the object when it's GetString routine is called the string will be an different instance than
			// all the other calls to retrieve that resource. Therefore the customized strings should not be
			// used in reference comparison.
			String resource = allowCustomizedStrings ? ResourceCustomizerLocator.Customizer.GetCustomizedString(name) : null;

			if ( resource == null )
			{
				SR sys = GetLoader ( );

				// Fall back to the non-customized resource only if one is not found
				if ( sys == null )
					return string.Empty;

				resource = sys.resources.GetString ( name, culture );

				if ( resource == null )
					resource = string.Empty;
			}

			// Formatting is skipped when there are no arguments or when the text is too short to
			// hold a "{0}" placeholder, which needs three characters.
			if ( args != null && args.Length > 0 && resource.Length > 2 )
			{
				try
				{
					// A malformed format string or an argument mismatch leaves the unformatted
					// text in place instead of throwing.
					resource = string.Format ( null, resource, args );
				}
				catch ( Exception )
				{
				}
			}

			return resource;
		}
	
		#region GetUncustomizedString

		/// <summary>
		/// Returns the non-customized string for the specified resource.
		/// </summary>
		public static String GetUncustomizedString ( String name )
		{
			return GetUncustomizedString ( null, name );
		}
		
		/// <summary>
		/// Returns the non-customized string for the specified resource.
		/// </summary>
		public static String GetUncustomizedString ( String name, params Object [ ] args )
		{
			return GetUncustomizedString ( null, name, args );
		}

		/// <summary>
		/// Returns the non-customized string for the specified resource relative to the culture specified.
		/// </summary>
		public static String GetUncustomizedString ( CultureInfo culture, String name  )
		{
			return GetUncustomizedString ( culture, name, null );
		}

		/// <summary>
		/// Returns the non-customized string for the specified resource relative to the culture specified.
		/// </summary>
		public static String GetUncustomizedString ( CultureInfo culture, String name, params Object [ ] args  )
		{
			return GetStringHelper( false, culture, name, args );
		}
		
		#endregion GetUncustomizedString

		public static Object GetObject ( String name )
		{
			return GetObject ( null, name );
		}

        public static Object GetObject ( CultureInfo culture, String name )
		{
			SR sys = GetLoader ( );
			// Unlike the string lookups, a missing object yields null.
			if ( sys == null )
				return null;

			return sys.resources.GetObject ( name, culture );
		}
	}

	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute ( String category ) : base ( category ) 
		{
		}

		protected override String GetLocalizedString (String value)
		{
			// Category names use the uncustomized resource, so designer categories are not changed
			// by runtime string customization.
			return SR.GetUncustomizedString ( null, value );
		}
	}
}
