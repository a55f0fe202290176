using System;
using System.Resources;
using System.Reflection;
using System.Globalization;
using System.Threading;


namespace Infragistics.Shared
{
	#region SR

	/// <summary>
	/// A string resource strong type accessor class that loads the resource only when you call one of the accessor methods.
	/// </summary>
	internal sealed class SR
	{
		private ResourceManager resources = null;

		private static SR loader = null;


		#region Ctor

		/// <summary>
		/// The base name must match the embedded resource name in this assembly, or every lookup
		/// returns null and callers get the empty string.
		/// </summary>
		private SR() 
		{
			string rm = "Infragistics.Shared.strings";
			this.resources = new ResourceManager( rm, this.GetType().Assembly );
		}

		#endregion // Ctor

		#region GetLoader()

		private static SR GetLoader() 
		{
			// This is double-checked locking on the type object. The second check stops two
			// threads that both saw null from creating two loaders.
			if( loader == null ) 
			{
				Type type = typeof( SR );
				Monitor.Enter( type );

				try 
				{
					if ( loader == null )
						loader = new SR();
				} 
				finally 
				{
					Monitor.Exit( type );
				}
			}

			return loader;
		}

		#endregion // GetLoader()


		#region GetString() methods

		/// <summary>
		/// Returns the resource String for the specified key
		/// </summary>
		/// <param name="name">Resource Key</param>
		/// <returns>Localized string</returns>
		public static string GetString( string name ) 
		{ 
			return GetString( null, name );
		}

		/// <summary>
		/// Returns the resource String for the specified key with format items
		/// </summary>
		/// <param name="name">Resource Key</param>	
		/// <param name="args">Format items</param>
		/// <returns>Localized string</returns>
		public static string GetString( string name, params object[] args ) 
		{ 
			return GetString( null, name, args );
		}

		/// <summary>
		/// Returns the resource String for the specified key and Culture
		/// </summary>
		/// <param name="culture">Specific culture</param>
		/// <param name="name">Resource Key</param>		
		/// <returns>Localized string</returns>
		public static string GetString( CultureInfo culture, string name ) 
		{ 
			return GetString( culture, name, null );
		}
		
		/// <summary>
		/// Returns the resource String for the specified key, culture, and format items
		/// </summary>
		/// <param name="culture">Specific culture</param>
		/// <param name="name">Resource key</param>
		/// <param name="args">Format items</param>
		/// <returns>Localized string</returns>
		public static string GetString( CultureInfo culture, string name, params object[] args ) 
		{ 
			return SR.GetStringHelper( true, culture, name, args ); 
		}
		#endregion // GetString

		#region GetUncustomizedString() methods

		/// <summary>
		/// Returns the resource String for the specified key value without checking if the overall resources have been customized.
		/// </summary>
		/// <param name="name">Resource Key</param>
		/// <returns>Localized string</returns>
		public static string GetUncustomizedString( string name ) 
		{ 
			return GetUncustomizedString( null, name );
		}

		/// <summary>
		/// Returns the resource String for the specified key and format items without checking if the overall resources have been customized.
		/// </summary>
		/// <param name="name">Resource Key</param>	
		/// <param name="args">Format items</param>
		/// <returns>Localized string</returns>
		public static string GetUncustomizedString( string name, params object[] args ) 
		{ 
			return GetUncustomizedString( null, name, args );
		}

		/// <summary>
		/// Returns the resource String for the specified key and Culture without checking if the overall resources have been customized.
		/// </summary>
		/// <param name="culture">Specific culture</param>
		/// <param name="name">Resource Key</param>		
		/// <returns>Localized string</returns>
		public static string GetUncustomizedString( CultureInfo culture, string name ) 
		{ 
			return GetUncustomizedString( culture, name, null );
		}
		
		/// <summary>
		/// Returns the resource String for the specified key, culture, and format items without checking if the overall resources have been customized.
		/// </summary>
		/// <param name="culture">Specific culture</param>
		/// <param name="name">Resource key</param>
		/// <param name="args">Format items</param>
		/// <returns>Localized string</returns>
		public static string GetUncustomizedString( CultureInfo culture, string name, params object[] args ) 
		{ 
			return SR.GetStringHelper( false, culture, name, args ); 
		}

		#endregion // GetUncustomize

		#region GetObject

		/// <summary>
		/// Returns the specified object from the specified resource key
		/// </summary>
		/// <param name="name">Resource key</param>
		/// <returns>Resource object</returns>
		public static object GetObject( string name )
		{
			return GetObject( null, name );
		}

		/// <summary>
		/// Returns the specified object from the specified resource key and Culture
		/// </summary>
		/// <param name="culture">Specific culture</param>
		/// <param name="name">Resource key</param>
		/// <returns>Resource object</returns>
		public static object GetObject( CultureInfo culture, string name )
		{			
			SR loader = SR.GetLoader();
			return ( null == loader ) ?
					 null : loader.resources.GetObject( name, culture );
		}

		#endregion // GetObject

		#region GetStringHelper

		/// <summary>
		/// When allowCustomizedString is true, a non-null string from the registered customizer
		/// wins over the resource file. A key found in neither source gives the empty string, never
		/// null.
		/// </summary>
		private static string GetStringHelper( bool allowCustomizedString, CultureInfo culture, string name, params object[] args ) 
		{ 
			String s = null;

			// Allow customization of strings.
			//

			#region Allow Customized Strings

			if ( allowCustomizedString )
				s = ResourceCustomizerLocator.Customizer.GetCustomizedString(name);

			#endregion Allow Customized Strings

			if( s == null )
			{
				SR loader = SR.GetLoader();
				if( loader == null ) return string.Empty;				
				s = loader.resources.GetString( name, culture );
				if ( s == null)
					s = string.Empty;
			}

			// Formatting is skipped for strings of two characters or fewer, since they cannot hold
			// a placeholder such as "{0}". Format errors are swallowed, so a bad pattern is
			// returned unformatted, as in "{0" with one argument.
			if( args != null && args.Length > 0 && s.Length > 2 ) 
			{
				try 
				{
					s = string.Format( null, s, args );
				}
				catch
				{
				}
			}

			return s; 
		}		
		#endregion // GetStringHelper		
	}	
	#endregion // SR

}
