namespace Infragistics.Shared
{
	using System;
	using System.Globalization;
	using System.Resources;
	using System.Threading;

	/// <summary>
	/// Encapsulates access to the resource manager.
	/// </summary>
	internal sealed class SR
	{
		#region Private Members

		/// <summary>
		/// Created once per loader. It is bound to this assembly's "strings" resources.
		/// </summary>
		private System.Resources.ResourceManager resources = null;

		#endregion //Private Methods

		#region Private Constructors

		private SR()
		{
			// we have to ensure that the ResourceManager looks in 
			// the correct Assembly otherwise it will start bubbling up
			// and search for the strings resources in the class's assembly,
			// not necessarily the assembly of the resource manager itself 
			//
			string fullyQualifiedStringResourceName = "Infragistics.Win.UltraWinSchedule.strings";
			this.resources = new ResourceManager(fullyQualifiedStringResourceName, this.GetType().Assembly);
		}

		#endregion //Private Constructors

		#region Private Static Methods

		/// <summary>
		/// Lazily creates the single shared loader. The check is repeated inside the lock so two
		/// threads cannot both construct it.
		/// </summary>
		private static SR GetLoader()
		{
			if (loader == null)
			{
				System.Type type = typeof(SR);
				System.Threading.Monitor.Enter(type);
				try 
				{
					if (loader == null)
						loader = new SR();
				}
				finally
				{
					System.Threading.Monitor.Exit(type);
				}
			}
			
			return loader;
		}

		#endregion //Private Static Methods

		#region Public Static Methods

		#region GetString

		// These all call a protected/internal version that allows the caller to specify whether or not
		// to allow strings to be customized by the ResourceCustomizer. Most of the time, customizable
		// strings are the ones shown in the UI thus the default behavior is to allow their "customization".

		public static string GetString(string name)
		{
			return SR.GetString((CultureInfo)null, name);
		}

		public static string GetString(string name, params object[] args)
		{
			return SR.GetString((CultureInfo)null, name, args);
		}

		public static string GetString(CultureInfo culture, string name)
		{			
			return SR.GetString(culture, name, (object[])null);
		}

		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			return SR.GetStringHelper(true, culture, name, args);
		}

		/// <summary>
		/// The customizer is consulted first when allowed. A null from it means use the resource
		/// string, and a missing resource gives an empty string rather than null.
		/// </summary>
		private static string GetStringHelper(bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args)
		{
			string s = null;

			// Check to see if the string has been customized by the ResourceCustomizer.
			//
			if (allowCustomizedStrings)
				s = global::ResourceCustomizerLocator.Customizer.GetCustomizedString(name);


			// If not, just get the normal string.
			//
			if (null == s)
			{
				SR sys = SR.GetLoader();
				if (null == sys)
					return string.Empty; //must be about to shutdown

				s = sys.resources.GetString(name, culture);

				// Make sure we never return null or else ResourceManager
				// on Windows 9x might try to GC it after we destroy our
				// cached instance in shutdown
				if (null == s)
					s = string.Empty;

			}

			// Strings of two characters or fewer are returned unformatted, since they are too
			// short to hold a "{0}" placeholder.
			if (args != null && args.Length > 0 && s.Length > 2 )
			{
				// The string.Format can throw exception in case of certain characters in 
				// the args passed in. We wrap this with additional try catch blocks
				//
				try
				{
					// If formatting fails, the exception is swallowed and the unformatted string
					// is returned.
					s = string.Format(null, s, args);
				}
				catch
				{

				}
			}

			return s;
		}

		public static string GetUncustomizedString(string name)
		{
			return SR.GetUncustomizedString((CultureInfo)null, name);
		}

		public static string GetUncustomizedString(string name, params object[] args)
		{
			return SR.GetUncustomizedString((CultureInfo)null, name, args);
		}

		public static string GetUncustomizedString(CultureInfo culture, string name)
		{
			return SR.GetUncustomizedString(culture, name, (object[])null);
		}

		public static string GetUncustomizedString(CultureInfo culture, string name, params object[] args)
		{
			return SR.GetStringHelper(false, culture, name, args);
		}		

		#endregion //GetString

		#region GetObject

		public static object GetObject(string name)
		{
			return SR.GetObject((CultureInfo)null, name);
		}

		/// <summary>
		/// Returns null when no loader exists. Unlike strings, this never consults the customizer.
		/// </summary>
		public static object GetObject(System.Globalization.CultureInfo culture, string name)
		{

			SR sys = SR.GetLoader();
			if (null == sys)
				return null;
			
			return sys.resources.GetObject(name, culture);

		}

		#endregion //GetObject
	
		#endregion //Public Static Methods

		#region Private Variables

		// loader object -- used to load resources in a central spot
		private static SR loader = null;

		#endregion // Private Variables	

	} // SR
}
