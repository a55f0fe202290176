using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Reflection;
using Infragistics.Shared;

// All localizable string are retrieved from specialized resource wrapper 
// classes rather than hard coded. 
// 
// For strings that will be displayed to the user via the user interface,  
// an attempt is made to localize them based on the current culture by 
// pulling them out of a satellite resource dll based on that culture. The 
// first time a call is made to one of these, an attempt is made to load 
// the resource dll based on the thread's current culture. If that fails then
// an attempt is made to load the resource dll for the en culture. If that 
// fails then the strings are pulled out of the resource strings class (which
// has the base english strings). Once the dll that will be used has been 
// determined, that same dll will be used for the duration of the app. The 
// call to set the current thread to another culture will not result in the 
// dll being changed.
//
// For strings that are returned from methods in the object model and are not
// intended for display in the user interface, resources are not localized.
// This category includes exception messages and strings returned from methods
// like ToString().
//
// Many assemblies and classes have their own local resources class. This is so
// that they can ship independently of each other. It also makes localization 
// easier since localizers don't have to open up a single huge resource class 
// with thousands of strings. 
//
// A side effect of this is that you will see certain string being repeated in 
// multiple resource classes. This is not desirable in the case of end user strings
// since we don't want end users to see multiple strings that mean the same thing,
// especially if they get translated differently. In the case of resource strings
// that don't (and shouldn't) get exposed to the end user, it is more pragmatic to
// err on the side of versioning by defining our own set of resource strings for
// each assembly. By giving each assembly its own set of resource strings, we
// don't run the risk of breaking one assembly when another one changes.
//
// Therefore, if you add a new string to an assembly, try to use an existing
// resource string from that assembly resource class. If none exists, define
// a new one in that resource class, even if it matches a string that appears 
// elsewhere. Do not add a resource string to one resource file just because you
// want to use it in some other resource class or other class. Once we release
// an assembly, it becomes more and more difficult to make changes to those
// resource strings to tie it back to a common resource file so avoid that trap.
//

namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// A static class used to access the customizable strings in the CLR controls.
	/// </summary>
	/// <remarks>Call the Customizer methods to replace the display strings that are used by the control.</remarks>
	public class Resources
	{
		private Resources() {}

		/// <summary>
		/// Returns the Customizer object that can be used to customize the strings used by the control.
		/// </summary>
		public static ResourceCustomizer Customizer 
		{
			get
			{
				return ResourceCustomizerLocator.Customizer;
			}
		}
	}
}

internal class ResourceCustomizerLocator
{
    internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
}
namespace Infragistics.Shared
{
	/// <summary>
	///     Represents a resource manager that provides convenient access to culture-specific resources at run time.
	/// </summary>
	internal sealed class SR
	{
		private ResourceManager resources = null;

		/// <summary>
		///     Initializes a new instance of the SR class.
		/// </summary>
		private SR() 
		{
			String resourceFileName = "Infragistics.Win.UltraWinDataSource.strings";

			resources = new ResourceManager(resourceFileName, this.GetType().Assembly);
		}

		//added this for customization reasons
		private static SR GetLoader()
		{
			if (loader == null)
			{
				Type type = typeof(SR);
				lock (type)
				{
					if (loader == null)
						loader = new SR();
				}
			}
			return loader;
		}
		/// <summary>
		/// Retrieves the value for the requested string using the main resource manager. The value can be
		/// modified by calling the Resources.Customizer.SetCustomizedString method.
		/// </summary>
		/// <param name="name">The name of the string resource.</param>
		/// <returns>The requested resource string. If the current culture is not English, then a resource
		/// is retrieved from the satellite assembly that has the same culture.</returns>
		public static string GetString(string name)
		{
			return GetString(null, name);
		}		

		/// <summary>
		/// Retrieves the formatted value for the requested string using the main resource manager. The 
		/// value can be modified by calling the Resources.Customizer.SetCustomizedString method.
		/// </summary>
		/// <param name="name">The name of the string resource to format.</param>
		/// <param name="args">The variable-length array of arguments that are to be used when formatting the resource string.</param>
		/// <returns>The requested formatted resource string. If the current culture is not English, then a resource
		/// is retrieved from the satellite assembly that has the same culture.</returns>
		public static string GetString(string name, params object[] args)
		{
			return GetString(null, name, args);
		}

		/// <summary>
		/// Retrieves the value for the requested string using the main resource manager. The value can be
		/// modified by calling the Resources.Customizer.SetCustomizedString method.
		/// </summary>
		/// <param name="name">The name of the string resource.</param>
		/// <param name="culture">The culture of the satellite resource assembly from
		/// which the string is to be retrieved.</param>
		/// <returns>The requested resource string. If the specified culture is not English, then a resource
		/// is retrieved from the satellite assembly that has the specified culture.</returns>
		public static string GetString(System.Globalization.CultureInfo culture, string name )
		{
			return GetString(culture, name, null );
		}

		/// <summary>
		/// Retrieves the formatted value for the requested string using the main resource manager. The 
		/// value can be modified by calling the Resources.Customizer.SetCustomizedString method.
		/// </summary>
		/// <param name="name">The name of the string resource to format.</param>
		/// <param name="args">The variable-length array of arguments that are to be used when formatting the resource string.</param>
		/// <param name="culture">The culture of the satellite resource assembly from
		/// which the string is to be retrieved.</param>
		/// <returns>The requested formatted resource string.  If the specified culture is not English, then a resource
		/// is retrieved from the satellite assembly that has the specified culture.</returns>
		public static string GetString(System.Globalization.CultureInfo culture, string name, params object[] args)
		{
			return SR.GetStringHelper(true, culture, name, args);
		}

		private static string GetStringHelper(bool allowCustomizedStrings, System.Globalization.CultureInfo culture, string name, params object[] args)
		{
            string resourceString = null;

			if (allowCustomizedStrings)
				resourceString = ResourceCustomizerLocator.Customizer.GetCustomizedString(name);
			
			if (resourceString == null)
			{
				SR loader = GetLoader();
				if (loader == null)
					return string.Empty;

				resourceString = loader.resources.GetString(name, culture );
				if ( resourceString == null )
					resourceString = string.Empty;
			}

			if (args != null && args.Length > 0 && resourceString.Length > 2)
			{
				try 
				{
					resourceString = String.Format( CultureInfo.CurrentCulture, resourceString, args );
				}
				catch
				{
				}
			}

			return resourceString;
		}

		/// <summary>
		/// Retrieves the value for the requested string using the main resource manager. The value will 
		/// not be modified by calling the Resources.Customizer.SetCustomizedString method. Use the GetString
		/// method instead if the string is to be customized.
		/// </summary>
		/// <param name="name">The name of the string resource.</param>
		/// <returns>The requested resource string. If the current culture is not English, then a resource
		/// is retrieved from the satellite assembly that has the same culture.</returns>
		public static string GetUncustomizedString(string name)
		{
			return GetUncustomizedString(null, name);
		}		

		/// <summary>
		/// Retrieves the formatted value for the requested string using the main resource manager. The 
		/// value will not be modified by calling the Resources.Customizer.SetCustomizedString method. Use 
		/// the GetString method instead if the string is to be customized.
		/// </summary>
		/// <param name="name">The name of the string resource to format.</param>
		/// <param name="args">The variable-length array of arguments that are to be used when formatting the resource string.</param>
		/// <returns>The requested formatted resource string. If the current culture is not English, then a resource
		/// is retrieved from the satellite assembly that has the same culture.</returns>
		public static string GetUncustomizedString(string name, params object[] args)
		{
			return GetUncustomizedString(null, name, args);
		}

		/// <summary>
		/// Retrieves the value for the requested string using the main resource manager. The value will 
		/// not be modified by calling the Resources.Customizer.SetCustomizedString method. Use the GetString
		/// method instead if the string is to be customized.
		/// </summary>
		/// <param name="name">The name of the string resource.</param>
		/// <param name="culture">The culture of the satellite resource assembly from
		/// which the string is to be retrieved.</param>
		/// <returns>The requested resource string. If the specified culture is not English, then a resource
		/// is retrieved from the satellite assembly that has the specified culture.</returns>
		public static string GetUncustomizedString(System.Globalization.CultureInfo culture, string name )

		{
			return GetUncustomizedString(culture, name, null );
		}		

		/// <summary>
		/// Retrieves the formatted value for the requested string using the main resource manager. The 
		/// value will not be modified by calling the Resources.Customizer.SetCustomizedString method. Use 
		/// the GetString method instead if the string is to be customized.
		/// </summary>
		/// <param name="name">The name of the string resource to format.</param>
		/// <param name="args">The variable-length array of arguments that are to be used when formatting the resource string.</param>
		/// <param name="culture">The culture of the satellite resource assembly from
		/// which the string is to be retrieved.</param>
		/// <returns>The requested formatted resource string.  If the specified culture is not English, then a resource
		/// is retrieved from the satellite assembly that has the specified culture.</returns>
		public static string GetUncustomizedString(System.Globalization.CultureInfo culture, string name, params object[] args)
		{
			return SR.GetStringHelper(false, culture, name, args);
		}

		/// <summary>
		/// Gets the object that has the specified name from the main resource manager.
		/// </summary>
		/// <param name="name">The name of the resource.</param>
		/// <returns>The first resource with the specified name. If the specified name 
		/// cannot be found, null is returned.</returns>
		public static object GetObject( string name )
		{
			return GetObject(null, name);
		}

		/// <summary>
		/// Gets the object that has the specified name.
		/// </summary>
		/// <remarks>
		/// <b>GetObject</b> searches for the resource object that has the specified name. 
		/// The search is case-insensitive.
		/// If the culture is not invariant, the method performs a case-sensitive search
		/// first and then, if that search fails, performs a case insensitive search in the
		/// parent resource set. If the name cannot be found, null is returned.
		///  </remarks>
		/// <param name="name">The name of the resource.</param>
		/// <param name="culture">The System.Globalization.CultureInfo to use.</param>
		/// <returns>If found,the resource object that has the specified name for the
		/// current resource set.</returns>
		public static object GetObject(System.Globalization.CultureInfo culture, string name)
		{
			SR loader = GetLoader();
			if (loader == null)
				return null;

			return loader.resources.GetObject(name, culture);
		}

		// The shared loader instance.
		private static SR loader = null;
	}

	[System.AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedCategoryAttribute: CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category):base(category)
		{
		}
		
		protected override string GetLocalizedString(string value)
		{
			return SR.GetUncustomizedString(value);
		}
	}

	[System.AttributeUsage(AttributeTargets.All)]
	internal sealed  class LocalizedDescriptionAttribute: DescriptionAttribute
	{
		private bool loaded = false;
		
		public LocalizedDescriptionAttribute(string description) : base(description)
		{
		}
		
		public override string Description
		{
			get
			{
				if (!this.loaded)
				{
					this.loaded = true;
					this.DescriptionValue = SR.GetUncustomizedString(base.Description);
				}
				return base.Description;
			}
		}
	}
	
	[System.AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
	internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
	{
		public LocalizedUltraPropertyPageAttribute(string tabCaption, Type ultraPropControlType) : base(tabCaption, ultraPropControlType)
		{
		}

		public LocalizedUltraPropertyPageAttribute(string tabCaption, string ultraPropControlType) : base(tabCaption, ultraPropControlType)
		{
		}

		public override string TabCaption
		{
			get
			{
				return SR.GetUncustomizedString(base.TabCaption);
			}
		}
	}

}
