/*
 * Supplies this assembly's localized strings and resource objects. AssemblyRef names the embedded
 * resource set, and ResourceCustomizerLocator holds one shared customizer. Resources.Customizer
 * exposes that customizer publicly, and SR.GetString consults it before the resources, so
 * overrides made through the public property reach every GetString call. GetUncustomizedString
 * skips the customizer. GetObject reads only the resources.
 */
#pragma warning restore 1591

using System;
using System.Resources;

internal class AssemblyRef
{
	/// <summary>
	/// Base name given to the ResourceManager in the SR constructor. It must match the embedded
	/// resource's full name or every lookup finds nothing.
	/// </summary>
	public const string BaseResourceName = "Infragistics.Win.Misc.strings";
}

internal class ResourceCustomizerLocator
{
	/// <summary>
	/// Created once per type load and shared by all callers.
	/// </summary>
	internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Exposes the resource customizer used for the strings of this assembly.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class Resources
	{
		private Resources()
		{
		}

		/// <summary>
		/// Returns the resource customizer for this assembly.
		/// </summary>
		public static Infragistics.Shared.ResourceCustomizer Customizer
		{
			get
			{
				return global::ResourceCustomizerLocator.Customizer;
			}
		}
	}
}

namespace Infragistics.Shared
{
	internal sealed class SR
	{

		System.Resources.ResourceManager resources = null;

		private SR()
		{
			String name = global::AssemblyRef.BaseResourceName;
	
			// GetType().Assembly is the assembly containing SR, so lookups read this assembly's
			// embedded resources.
			resources = new System.Resources.ResourceManager(name, this.GetType().Assembly);
		}

		private static SR GetLoader()
		{
			// Double-checked locking: the outer test skips the lock once the instance exists. The
			// inner test, under the lock on typeof(SR), stops two racing threads from each
			// creating a ResourceManager.
			if (loader == null)
			{
				Type type = typeof(SR);
				System.Threading.Monitor.Enter(type);
				try 
				{
					if (loader == null)
					{
						loader = new SR();
					}
				} 
				finally 
				{
					System.Threading.Monitor.Exit(type);
				}
			}
			return loader;    
		}

		#region GetString
		public static string GetString(string name)
		{
			return GetString(null, name, null);
		}

		public static string GetString(string name, params object[] args)
		{
			return GetString(null, name, args);
		}

		public static string GetString(System.Globalization.CultureInfo culture, string name)
		{
			return GetString(culture, name, null);
		}

		public static string GetString(System.Globalization.CultureInfo culture, string name, params object[] args)
		{
			return GetStringHelper(true /*allow customized strings*/, culture, name, args);
		}

		/// <summary>
		/// A customized string wins. Otherwise the resource value is used, and a missing key gives
		/// an empty string rather than null. Arguments are applied only when there are any and the
		/// string is longer than 2 characters. For example, "{0}" with arg 5 gives "5", while "ab"
		/// stays "ab". A format error is swallowed and the unformatted text is returned.
		/// </summary>
		private static string GetStringHelper(bool allowCustomizedStrings, System.Globalization.CultureInfo culture, string name, params object[] args)
		{
			string s = null;
			if (allowCustomizedStrings)
				s = global::ResourceCustomizerLocator.Customizer.GetCustomizedString(name);

			if (s == null)
			{
				SR loader = GetLoader();
				if (loader==null) return string.Empty;
				s = loader.resources.GetString(name, culture);
				if (s == null) s = string.Empty;
			}
			if (args != null && args.Length > 0 && s.Length > 2)
			{
				try
				{
					s = string.Format(null, s, args);
				}
				catch{}
			}
			return s;
		}
		#endregion //GetString

		#region GetUncustomizedString
	
		public static string GetUncustomizedString(string name)
		{
			return GetUncustomizedString(null, name, null);
		}

		public static string GetUncustomizedString(string name, params object[] args)
		{
			return GetUncustomizedString(null, name, args);
		}

		public static string GetUncustomizedString(System.Globalization.CultureInfo culture, string name)
		{
			return GetUncustomizedString(culture, name, null);
		}

		public static string GetUncustomizedString(System.Globalization.CultureInfo culture, string name, params object[] args)
		{
			return GetStringHelper(false /*ignore customized strings*/, culture, name, args);
		}
		#endregion //GetUncustomizedString

		#region GetObject
		public static object GetObject(string name)
		{
			return GetObject(null, name);
		}	

		public static object GetObject(System.Globalization.CultureInfo culture, string name)
		{
			// No customizer step here; objects come straight from the resources, or null for an
			// unknown name.
			SR loader = GetLoader();
			if (loader == null) return null;
			return loader.resources.GetObject(name, culture);
		}			
		#endregion //GetObject

		static SR loader = null;
	}

}
