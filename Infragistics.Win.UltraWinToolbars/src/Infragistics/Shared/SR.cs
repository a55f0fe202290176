namespace Infragistics.Shared
{
	using System;
	using System.Globalization;
	using System.Resources;
	using System.ComponentModel.Design;
	using System.ComponentModel;

	/// <summary>
	/// Allows to load string resources.
	/// </summary>
	internal sealed class SR
	{
		private static SR loader = null;
		private System.Resources.ResourceManager resources = null;

		private SR()
		{
			// Resources are looked up by this fixed base name in the assembly holding SR.
			string resourceName = "Infragistics.Win.UltraWinToolbars" + ".strings";
			this.resources = new ResourceManager(resourceName, this.GetType().Assembly);
		}

		private static SR GetLoader()
		{
			// Double-checked lock so concurrent first calls create one loader.
			if (loader == null)
			{
				System.Type type = typeof(SR);
				lock (type)
				{
					if (loader == null)
						loader = new SR();
				}
			}
			return loader;
		}

		public static string GetString(string name)
		{
			return SR.GetString(null, name);
		}

		public static string GetString(string name, params object[] args)
		{
			return SR.GetString(null, name, args);
		}

		public static string GetString(CultureInfo culture, string name)
		{
			// Casting null to object[] selects the args overload with no arguments instead of
			// passing one null argument.
			return SR.GetString(culture, name, ((object[])(null)));
		}

		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			return GetStringHelper(true, culture, name, args);
		}

		// Looks the string up in the resource customizer when customized strings
		// are allowed, falls back to the resources otherwise, and formats the
		// result with any arguments passed in.
		private static string GetStringHelper(bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args)
		{
			string s = null;
		
			if (allowCustomizedStrings)
			{
				// A customized string, when present, takes precedence over the embedded resource.
				s = ResourceCustomizerLocator.Customizer.GetCustomizedString(name);
			}

			if (s == null)
			{
				SR loader = GetLoader();
				if (loader == null)
					return string.Empty;
				s = loader.resources.GetString(name, culture);
				// A missing resource gives an empty string, never null.
				if (s == null)
					s = string.Empty;
			}

			// Strings of two characters or fewer can't hold a placeholder such as {0} with text,
			// so formatting is skipped.
			if (args != null && args.Length > 0 && s.Length > 2)
			{
				try
				{
					// A format error is swallowed and the unformatted string is returned.
					s = string.Format(null/* Pass null for Format provider, to ensure that we always use the regional settings */, s, args);
				}
				catch
				{
				}
			}
			return s;
		}

		public static string GetUncustomizedString(string name)
		{
			return SR.GetUncustomizedString(null, name);
		}

		public static string GetUncustomizedString(string name, params object[] args)
		{
			return SR.GetUncustomizedString(null, name, args);
		}

		public static string GetUncustomizedString(CultureInfo culture, string name)
		{
			return SR.GetUncustomizedString(culture, name, ((object[])(null)));
		}

		public static string GetUncustomizedString(CultureInfo culture, string name, params object[] args)
		{
			return GetStringHelper(false, culture, name, args); 
		}

		public static object GetObject(string name)
		{
			return SR.GetObject(null, name);
		}

		public static object GetObject(CultureInfo culture, string name)
		{
			SR loader = GetLoader();
			if (loader == null)
				return null;
			return loader.resources.GetObject(name, culture);
		}
	}

	#region LocalizedCategoryAttribute

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category)
			: base( category )
		{
		}
		protected override string GetLocalizedString(string value)
		{
			// Design-time categories always use the embedded resources, never customized strings.
			return SR.GetUncustomizedString(value);
		}
	}

	#endregion LocalizedCategoryAttribute 

	#region LocalizedDescriptionAttribute

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		// flag to indiciate if we have already looked up the description string
		private bool loaded = false;

		public LocalizedDescriptionAttribute(string description) : base( description )
		{
		}
 
		/// <summary>
		/// Description property
		/// </summary>
		public override string Description
		{
			get
			{
				// if we haven't already lookup up the description string
				if ( false == this.loaded )
				{
					// set the flag to indiciate that we are doing it
					this.loaded = true;

					// lookup the localized description
					this.DescriptionValue = SR.GetUncustomizedString( this.Description );
				}

				return base.Description;
			}
		}
	}

	#endregion LocalizedDescriptionAttribute 
	
	#region LocalizedUltraPropertyPageAttribute

	[AttributeUsage( AttributeTargets.Class, AllowMultiple = true )]
	internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
	{		
		
		public LocalizedUltraPropertyPageAttribute( string tabCaption, Type ultraPropControlType ) : base( tabCaption, ultraPropControlType )
		{
		}
		
		public LocalizedUltraPropertyPageAttribute( string tabCaption, string ultraPropControlType ) : base( tabCaption, ultraPropControlType )
		{
		}
		
		/// <summary>
		/// TabCaption property
		/// </summary>
		public override string TabCaption
		{
			get
			{
				// Looked up on every read; the base value serves as the resource key.
				return SR.GetUncustomizedString( base.TabCaption );
			}
		}
	}

	#endregion LocalizedUltraPropertyPageAttribute 
}
