using System.Resources;
using System.Globalization;
using System.Reflection;

namespace Infragistics.Shared
{
	/// <summary>
	/// Class used for looking up resource strings and objects.
	/// </summary>
	internal sealed class SR
	{
		private ResourceManager resources = null;
		/// <summary>
		/// Created once on first use by GetLoader and shared by all lookups.
		/// </summary>
		private static SR loader = null;

		private SR() 
		{
			// create the ResourceManager instance
			string baseName = "Infragistics.Win.UltraWinStatusBar.strings";
			// Resources are looked up from the strings table embedded in this assembly.
			resources = new ResourceManager( baseName, this.GetType().Assembly );
		}

		private static SR GetLoader()
		{
			// Double-checked locking: the lock is taken only while the loader is still null, and
			// the second check keeps two threads from both creating it.
			if (loader == null)
			{
				lock (typeof(SR))
				{
					if (loader == null)
						loader = new SR();
				}
			}
			return loader;
		}


		/// <summary>
		/// Retrieves the specified string from the resources using the current culture.  The string 
		/// may be customized.
		/// </summary>
		/// <param name="name">The name of the string to retrieve</param>
		/// <returns>The specified string</returns>
		public static string GetString(string name)
		{
			// A null culture makes ResourceManager use the current UI culture.
			return GetString((CultureInfo)null, name );
		}

		/// <summary>
		/// Retrieves the specified string from the resources using the specified culture.  The string 
		/// may be customized.
		/// </summary>
		/// <param name="name">The name of the string to retrieve</param>
		/// <param name="args">Arguments used to format the string</param>
		/// <returns>The specified string</returns>
		public static string GetString(string name, params object[] args) 
		{
			return GetString( (CultureInfo)null, name, args );
		}

		/// <summary>
		/// Retrieves the specified string from the resources using the specified culture.  The string 
		/// may be customized.
		/// </summary>
		/// <param name="culture">The CultureInfo that determines which set of resources is returned.</param>
		/// <param name="name">The name of the string to retrieve</param>
		/// <returns>The specified string</returns>
		public static string GetString(CultureInfo culture, string name)
		{
			return GetString( culture, name, (object[])null );
		}

		/// <summary>
		/// Retrieves the specified string from the resources using the specified culture.  The string 
		/// may be customized.
		/// </summary>
		/// <param name="culture">The CultureInfo that determines which set of resources is returned.</param>
		/// <param name="name">The name of the string to retrieve</param>
		/// <param name="args">Arguments used to format the string</param>
		/// <returns>The specified string</returns>
		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			return GetStringHelper( /*allowCustomizedStrings*/true, culture, name, args);
		}


		private static string GetStringHelper( bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args)
		{
			string resourceString = null;

			// A customized string takes precedence over the embedded resource when customization
			// is allowed.
			if (allowCustomizedStrings)
				resourceString = ResourceCustomizerLocator.Customizer.GetCustomizedString(name);

			// Falls back to the embedded resources only when no customized string was found.
			if (resourceString == null)
			{
				// we need this check here because the string may be customized
				SR sys = GetLoader();
				if (sys == null)
					return string.Empty;

				resourceString = sys.resources.GetString(name, culture);
				// A missing resource becomes an empty string, so callers never receive null from
				// this method.
				if (resourceString == null)
					resourceString = string.Empty;

			}
			// Formatting runs only when there are args and the string has more than two
			// characters; shorter strings such as "{0}" are returned unformatted.
			if (args != null && args.Length > 0 && resourceString.Length > 2) // added the check for string length to make designer happy (no exceptions)
			{
				try
				{
					// A format failure, such as a placeholder with no matching argument, is
					// swallowed and the unformatted string is returned.
					resourceString = string.Format(null, resourceString, args);
				}
				catch
				{
					// do nothing
				}
			}

			return resourceString;
		}

		/// <summary>
		/// Retrieves the specified string from the resources using the current culture.  The string 
		/// will never be customized.
		/// </summary>
		/// <param name="name">The name of the string to retrieve</param>
		/// <returns>The specified string</returns>
		public static string GetUncustomizedString(string name)
		{
			return GetUncustomizedString((CultureInfo)null, name );
		}

		/// <summary>
		/// Retrieves the specified string from the resources using the specified culture.  The string 
		/// will never be customized.
		/// </summary>
		/// <param name="name">The name of the string to retrieve</param>
		/// <param name="args">Arguments used to format the string</param>
		/// <returns>The specified string</returns>
		public static string GetUncustomizedString(string name, params object[] args) 
		{
			return GetUncustomizedString( (CultureInfo)null, name, args );
		}

		/// <summary>
		/// Retrieves the specified string from the resources using the specified culture.  The string 
		/// will never be customized.
		/// </summary>
		/// <param name="culture">The CultureInfo that determines which set of resources is returned.</param>
		/// <param name="name">The name of the string to retrieve</param>
		/// <returns>The specified string</returns>
		public static string GetUncustomizedString(CultureInfo culture, string name)
		{
			return GetUncustomizedString( culture, name, (object[])null );
		}

		/// <summary>
		/// Retrieves the specified string from the resources using the specified culture.  The string 
		/// will never be customized.
		/// </summary>
		/// <param name="culture">The CultureInfo that determines which set of resources is returned.</param>
		/// <param name="name">The name of the string to retrieve</param>
		/// <param name="args">Arguments used to format the string</param>
		/// <returns>The specified string</returns>
		public static string GetUncustomizedString(CultureInfo culture, string name, params object[] args)
		{
			// Bypasses the customizer; used for design-time attribute text.
			return GetStringHelper( /*allowCustomizedStrings*/false, culture, name, args);
		}

		/// <summary>
		/// Retrieves the specified object from the resources.
		/// </summary>
		/// <param name="name">The name of the object to retrieve</param>
		/// <returns>The specified object</returns>
		public static object GetObject(string name)
		{
			return GetObject((CultureInfo)null, name);
		}
		
		/// <summary>
		/// Retrieves the specified object from the resources using the specified culture.
		/// </summary>
		/// <param name="culture">The CultureInfo that determines which set of resources is returned.</param>
		/// <param name="name">The name of the object to retrieve</param>
		/// <returns>The specified object</returns>
		public static object GetObject(CultureInfo culture, string name)
		{
			SR sys = GetLoader();
			if (sys == null)
				return null;
			// Objects are never customized and may be null when the name is not found.
			return sys.resources.GetObject(name, culture);
		}
	}
}
