namespace Infragistics.Shared
{
	#region Using directives
	using System;
	using System.Text;
	using System.Resources;
	using System.Reflection;
	using System.Runtime.Remoting.Lifetime;
	using System.ComponentModel.Design.Serialization; 
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Drawing.Imaging;
	using System.Drawing.Text;	
	using System.Data;
	using System.Data.Common;
	using System.Security.Cryptography;
	using System.Security.Permissions;
	using System.Windows.Forms;
	using Design = System.ComponentModel.Design;
	using System.Globalization;
	
	using Infragistics.Shared.Serialization;

    #endregion Using directives
	#region SR

	/// <summary>
	/// Summary description for SR.
	/// </summary>
	/// <remarks>
	/// <p class="body">The SR class provides a mechanism for acquiring localized strings.</p>
	/// </remarks>
	internal sealed class SR
	{
		/// <summary>
		/// Strings are looked up under this fixed base name in the assembly holding SR, so a
		/// resource file with another name or in another assembly is never found.
		/// </summary>
		private SR()
		{
			string  name = "Infragistics.Win.UltraWinTabControl.strings";
			// This is a work around. We cannot use Resource Manager in global
			// assembly. So load the resource manager using the proper type.
			//
			resources = new System.Resources.ResourceManager( name, this.GetType().Assembly);
		}
		/// <summary>
		/// Double-checked lock on typeof(SR): the outer test skips locking once the loader exists,
		/// and the inner test stops two threads that both saw null from each building one.
		/// </summary>
		private static SR GetLoader()
		{
			if (loader == null)
			{
				System.Type t = typeof(SR);
				// Enter and Exit are paired in try/finally, so an exception in the SR constructor
				// still releases the lock and leaves loader null for a later retry.
				System.Threading.Monitor.Enter(t);
				try
				{
					if (loader == null)
					{
						loader = new SR();
					}
				}
				finally 
				{
					System.Threading.Monitor.Exit(t);
				}				
			}
			return loader;
		}
		/// <summary>
		/// Gets a localized string.
		/// </summary>
		/// <param name="name">The key in the resource file.</param>
		/// <returns>The localized string associated with <b>name</b>.</returns>
		public static string GetString(string name)
		{
			// A null culture lets the ResourceManager use the current UI culture.
			return GetString((System.Globalization.CultureInfo)null, name);
		}
		/// <summary>
		/// Gets a localized, formatted string.
		/// </summary>
		/// <param name="name">The key in the resource file.</param>
		/// <param name="args">The formatting arguments passed to Format method.</param> 
		/// <returns>The localized string associated with <b>name</b>.</returns>
		public static string GetString(string name, params object[] args)
		{
			return GetString((System.Globalization.CultureInfo)null, name, args);
		}
		/// <summary>
		/// Gets a localized string.
		/// </summary>
		/// <param name="culture">The culture info for localization.</param>
		/// <param name="name">The resource key for the return.</param>
		/// <returns>The localized string associated with <b>name</b>.</returns>
		public static string GetString(System.Globalization.CultureInfo culture, string name)
		{
			return GetString (culture, name, null);
		}
		/// <summary>
		/// Gets a localized, formatted string.
		/// </summary>
		/// <param name="culture">The culture info for localization.</param>
		/// <param name="name">The resource key for the return.</param>
		/// <param name="args">The formatting arguments passed to <see cref="System.String.Format(IFormatProvider, string, object[])"/> method.</param>
		/// <returns>The localized string associated with <paramref name="name"/>.</returns>
		public static string GetString(System.Globalization.CultureInfo culture, string name, params object[] args)
		{
			return GetStringHelper( true, culture, name, args );
		}

		/// <summary>
		/// allowCustomizedStrings false skips the customizer, so attribute text and other
		/// behavior-bearing strings keep their built-in values.
		/// </summary>
		private static string GetStringHelper( bool allowCustomizedStrings, System.Globalization.CultureInfo culture, string name, params object[] args )
		{
			string s = null;

			// seed the customized string first, since it isn't defaulted to using the current culture.
			// The key is to pass a culture null value in the first parameter in call to LoadResource
			if ( allowCustomizedStrings )
				s = ResourceCustomizerLocator.Customizer.GetCustomizedString(name);

			// The resource file is consulted only when the customizer has no string for this key.
			if ( s == null )
			{
				SR resourceLoader = SR.GetLoader(); 
				if (resourceLoader == null) 
					return string.Empty;

				// A missing key yields an empty string rather than null, so the Length test and
				// Format below never see null.
				s = resourceLoader.resources.GetString(name, culture);
				if (s == null)
					s = string.Empty;
			}

			// Formatting runs only when arguments exist and the string is longer than 2
			// characters; the shortest placeholder, "{0}", is 3 long.
			if ( args	!= null &&
				 args.Length > 0 &&
				 s.Length > 2 )
			{
				try
				{
					// A null format provider formats with the current culture. If the text does
					// not fit the arguments, the exception is swallowed and the unformatted string
					// is returned.
					s = string.Format((System.IFormatProvider)null, s, args);
				}
				catch 
				{
				}
			}
			return s;
		}

		#region GetUncustomizedString

		/// <summary>
		/// Gets a localized string without going through the string customizer.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this method to retrieve the default runtime string without it going through the string customizer.
		/// This is useful if the behavior of your control is dependent on the actual string being used, and you don't want this behavior
		/// modified by string customization.</p>
		/// </remarks>
		public static string GetUncustomizedString( string name )
		{
			return GetUncustomizedString((System.Globalization.CultureInfo)null, name);
		}

		/// <summary>
		/// Gets a formatted localized string without going through the string customizer.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this method to retrieve the default runtime string without it going through the string customizer.
		/// This is useful if the behavior of your control is dependent on the actual string being used, and you don't want this behavior
		/// modified by string customization.</p>
		/// </remarks>
		public static string GetUncustomizedString(string name, params object[] args)
		{
			return GetUncustomizedString((System.Globalization.CultureInfo)null, name, args);
		}

		/// <summary>
		/// Gets a localized string without going through the string customizer.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this method to retrieve the default runtime string without it going through the string customizer.
		/// This is useful if the behavior of your control is dependent on the actual string being used, and you don't want this behavior
		/// modified by string customization.</p>
		/// </remarks>
		public static string GetUncustomizedString(System.Globalization.CultureInfo culture, string name)
		{
			return GetUncustomizedString (culture, name, null);
		}

		/// <summary>
		/// Gets a formatted localized string without going through the string customizer.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use this method to retrieve the default runtime string without it going through the string customizer.
		/// This is useful if the behavior of your control is dependent on the actual string being used, and you don't want this behavior
		/// modified by string customization.</p>
		/// </remarks>
		public static string GetUncustomizedString(System.Globalization.CultureInfo culture, string name, params object[] args)
		{
			return GetStringHelper( false, culture, name, args );
		}
		#endregion GetUncustomizedString

		/// <summary>
		/// Gets a localized image.
		/// </summary>
		/// <param name="name">The key in the resource file that specifies an image.</param>
		/// <returns>The localized object that represents the specified key in the resource file.</returns>
		public static object GetObject(string name)
		{
			return GetObject((System.Globalization.CultureInfo)null, name);
		}
		/// <summary>
		/// Gets a localized image.
		/// </summary>
		/// <param name="culture">The culture info for localization.</param>
		/// <param name="name">The key in the resource file.</param>
		/// <returns>The localized string associated with <b>culture</b>.</returns>
		public static object GetObject(System.Globalization.CultureInfo culture, string name)
		{
			// GetObject never consults the customizer; it always reads straight from the resource
			// file.
			SR resourceLoader = SR.GetLoader();
			if (resourceLoader == null)
				return null;
			return resourceLoader.resources.GetObject(name, culture);
		}
		private static SR loader = null;
        private ResourceManager resources = null;
	}
	#endregion SR

	#region LocalizedDescriptionAttribute

	/// <summary>
	/// Specifies the description of a member.
	/// </summary>
	/// <remarks>
	/// <p class="body">The LocalizedDescriptionAttribute attribute allows the designer host to display <see cref="Infragistics.Win.UltraWinTabControl.UltraTabControl"/> properties with a description.</p>
	/// </remarks>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		/// <summary>
		/// Once set, the lookup runs only on the first read and later reads return the cached
		/// localized text.
		/// </summary>
		private bool loaded = false;

		/// <summary>
		/// Initializes a new instance of the LocalizedDescriptionAttribute class.
		/// </summary>
		/// <param name="description">The description key, used by GetString.</param>
		public LocalizedDescriptionAttribute( string description ) : base( description )
		{
		}

		/// <summary>
		/// Returns the object property description.
		/// </summary>
		/// <value>The description for the object property, using the description key provided in the constructor.</value>
		public override string Description
		{
			get
			{
				if (!this.loaded)
				{
					this.loaded = true;
                    // Until this line, base.Description holds the resource key passed to the
                    // constructor; after it the key is replaced by its localized text.
                    this.DescriptionValue = SR.GetUncustomizedString(null, base.Description);
				}

				return base.Description;
			}
		}
	}

	#endregion LocalizedDescriptionAttribute

	#region LocalizedCategoryAttribute

	/// <summary>
	/// Specifies the category of a member.
	/// </summary>
	/// <remarks>
	/// <p class="body">The LocalizedCategoryAttribute attribute allows the designer host to display <see cref="Infragistics.Win.UltraWinTabControl.UltraTabControl"/> properties using a categorized view.</p>
	/// </remarks>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>
		/// Initializes a new instance of the LocalizedCategoryAttribute class.
		/// </summary>
		/// <param name="category">The category resource key.</param>
		public LocalizedCategoryAttribute( string category ) : base( category )
		{
		}

		/// <summary>
		/// Returns the localized value of the category name.
		/// </summary>
		/// <param name="value">The object property category key.</param>
		/// <returns>The localized value of the category name, using the category key provided in the constructor.</returns>
		protected override string GetLocalizedString( string value )
		{
			// The value passed in is the resource key given to the constructor; the uncustomized
			// lookup keeps category names from being changed by customization.
			return SR.GetUncustomizedString(null, value);
		}
	}

	#endregion LocalizedCategoryAttribute

	#region LocalizedUltraPropertyPageAttribute

	/// <summary>
	/// Specifies the static description strings for <see cref="Infragistics.Win.UltraWinTabControl.UltraTabControl"/> property pages.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
	{
		/// <summary>
		/// Initializes a new instance of the LocalizedUltraPropertyPageAttribute class.
		/// </summary>
		/// <param name="tabCaption">The property page caption key.</param>
		/// <param name="ultraPropControlType">The type of the property page control.</param>
		public LocalizedUltraPropertyPageAttribute(string tabCaption, Type ultraPropControlType)
			: base(tabCaption, ultraPropControlType)
		{
		}

		/// <summary>
		/// Initializes a new instance of the LocalizedUltraPropertyPageAttribute class.
		/// </summary>
		/// <param name="tabCaption">The property page caption key.</param>
		/// <param name="ultraPropControlType">The type name of the property page control.</param>
		public LocalizedUltraPropertyPageAttribute(string tabCaption, string ultraPropControlType)
			: base(tabCaption, ultraPropControlType)
		{
		}

		/// <summary>
		/// The localized tab caption for the <see cref="Infragistics.Win.UltraWinTabControl.UltraTabControl"/> property page.
		/// </summary>
		public override string TabCaption
		{
			get
			{
				// Looked up on every read, with nothing cached, through the uncustomized path.
				return SR.GetUncustomizedString( null, base.TabCaption );
			}
		}
	}

	#endregion LocalizedUltraPropertyPageAttribute
}
