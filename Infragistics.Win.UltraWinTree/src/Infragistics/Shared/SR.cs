/*
 * Looks up localized strings and objects from this assembly's resources through a single lazily
 * created loader. The GetString overloads first ask the resource customizer for a replacement and
 * fall back to the resource manager. The GetUncustomizedString overloads skip the customizer. Both
 * sets funnel into GetStringHelper, which also formats the text. The three attribute classes
 * resolve their category, description and tab caption keys through the uncustomized path, so
 * designer text comes from the resources alone.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Infragistics.Shared
{
	/// <summary>
	/// Provides access to the localized string resources of this assembly.
	/// </summary>
	internal sealed class SR
	{
		/// <summary>
		/// Shared instance, created on first use by GetLoader and reused by every lookup
		/// afterwards.
		/// </summary>
		private static SR loader = null;

		private ResourceManager resources = null;

		private SR()
		{
			string baseName = "Infragistics.Win.UltraWinTree.strings";
			this.resources = new ResourceManager( baseName, this.GetType().Assembly );
		}

		private static SR GetLoader()
		{
			// Double-checked creation: the outer test skips the lock once the loader exists, and
			// the inner test stops a second thread that also saw null from building another
			// loader.
			if ( loader == null )
			{
				lock ( typeof( SR ) )
				{
					if ( loader == null )
						loader = new SR();
				}
			}

			return loader;
		}

		public static string GetString( string name )
		{
			// A null culture lets the ResourceManager use the current UI culture.
			return GetString( (CultureInfo)null, name );
		}

		public static string GetString( string name, params object[] args )
		{
			return GetString( (CultureInfo)null, name, args );
		}

		public static string GetString( CultureInfo culture, string name )
		{
			return GetString( culture, name, (object[])null );
		}

		public static string GetString( CultureInfo culture, string name, params object[] args )
		{
			return GetStringHelper( true, culture, name, args );
		}

		/// <summary>
		/// Resolution order is customizer first (only when allowed), then the resource manager,
		/// then formatting; a missing string anywhere ends up as an empty string rather than null.
		/// </summary>
		private static string GetStringHelper( bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args )
		{
			string text = null;

			// Give the customizer the first chance to supply the string
			//
			if ( allowCustomizedStrings )
				text = global::ResourceCustomizerLocator.Customizer.GetCustomizedString( name );

			if ( text == null )
			{
				SR sr = GetLoader();

				if ( sr == null )
					return string.Empty;

				// ResourceManager returns null for an unknown name; that is turned into an empty
				// string so the Length test below cannot throw.
				text = sr.resources.GetString( name, culture );

				if ( text == null )
					text = string.Empty;
			}

			// Formatting happens only with arguments and text longer than two characters, so "{0}"
			// (three characters) is formatted while an empty string is not; a format error is
			// swallowed and the raw text is returned.
			if ( args != null && args.Length > 0 && text.Length > 2 )
			{
				try
				{
					text = string.Format( (IFormatProvider)null, text, args );
				}
				catch
				{
				}
			}

			return text;
		}

		public static string GetUncustomizedString( string name )
		{
			return GetUncustomizedString( (CultureInfo)null, name );
		}

		public static string GetUncustomizedString( string name, params object[] args )
		{
			return GetUncustomizedString( (CultureInfo)null, name, args );
		}

		public static string GetUncustomizedString( CultureInfo culture, string name )
		{
			return GetUncustomizedString( culture, name, (object[])null );
		}

		public static string GetUncustomizedString( CultureInfo culture, string name, params object[] args )
		{
			return GetStringHelper( false, culture, name, args );
		}

		public static object GetObject( string name )
		{
			return GetObject( (CultureInfo)null, name );
		}

		public static object GetObject( CultureInfo culture, string name )
		{
			SR sr = GetLoader();

			if ( sr == null )
				return null;

			return sr.resources.GetObject( name, culture );
		}
	}

	/// <summary>
	/// Category attribute whose text is read from the localized resources.
	/// </summary>
	[AttributeUsage( AttributeTargets.All, AllowMultiple = false, Inherited = true )]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute( string category ) : base( category )
		{
		}

		protected override string GetLocalizedString( string value )
		{
			return SR.GetUncustomizedString( (CultureInfo)null, value );
		}
	}

	/// <summary>
	/// Description attribute whose text is read from the localized resources.
	/// </summary>
	[AttributeUsage( AttributeTargets.All, AllowMultiple = false, Inherited = true )]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		/// <summary>
		/// Ensures the resource lookup runs once; afterwards DescriptionValue already holds the
		/// looked-up text.
		/// </summary>
		private bool loaded = false;

		public LocalizedDescriptionAttribute( string description ) : base( description )
		{
		}

		public override string Description
		{
			get
			{
				if ( !this.loaded )
				{
					this.loaded = true;
					// base.Description still holds the resource key passed to the constructor
					// here, and is replaced by the looked-up text (empty if the key is missing).
					this.DescriptionValue = SR.GetUncustomizedString( (CultureInfo)null, base.Description );
				}

				return base.Description;
			}
		}
	}

	/// <summary>
	/// Property page attribute whose tab caption is read from the localized resources.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class, AllowMultiple = true )]
	internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
	{
		public LocalizedUltraPropertyPageAttribute( string tabCaption, Type ultraPropControlType ) : base( tabCaption, ultraPropControlType )
		{
		}

		public LocalizedUltraPropertyPageAttribute( string tabCaption, string ultraPropControlType ) : base( tabCaption, ultraPropControlType )
		{
		}

		public override string TabCaption
		{
			get
			{
				// Unlike the description, the caption is looked up on every read, using the key
				// held by the base class.
				return SR.GetUncustomizedString( (CultureInfo)null, base.TabCaption );
			}
		}
	}
}
