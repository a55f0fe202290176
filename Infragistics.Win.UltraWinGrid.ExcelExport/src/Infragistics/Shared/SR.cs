namespace Infragistics.Shared
{
	using System;
	using System.Globalization;
	using System.Resources;

	/// <summary>
	/// Used to store strongly typed resources.
	/// </summary>
	internal sealed class SR
	{
		private ResourceManager resources = null;

		private SR()
		{
			// The resource base name repeats AssemblyRef.BaseResourceName; both must change
			// together.
			resources = new global::System.Resources.ResourceManager("Infragistics.Win.UltraWinGrid.ExcelExport.strings", this.GetType().Assembly);
		}

		/// <summary>
		/// Lazily creates the single loader with double-checked locking on the SR type, so
		/// concurrent first calls build only one ResourceManager.
		/// </summary>
		private static SR GetLoader()
		{
			if (loader == null)
			{
				Type type = typeof(SR);
				System.Threading.Monitor.Enter(type);
				try 
				{
					// Rechecked under the lock because another thread may have created the loader
					// between the first check and Enter.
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

		/// <summary>
		/// Gets a string from the current resources.
		/// </summary>
		/// <param name="name">The name of the string to return.</param>
		/// <returns>The string.</returns>
		public static string GetString(string name)
		{
			return SR.GetString(null, name);
		}

		/// <summary>
		/// Gets a string from the current resources and applies formatting.
		/// </summary>
		/// <param name="name">The name of the string to return.</param>
		/// <param name="args">Arguments to use in string formatting.</param>
		/// <returns>The formatted string.</returns>
		public static string GetString(string name, params object[] args)
		{
			return SR.GetString(null, name, args);
		}

		/// <summary>
		/// Gets a string from the current resources.
		/// </summary>
		/// <param name="culture">Culture used by the string locator.</param>
		/// <param name="name">The name of the string to return.</param>
		/// <returns>The string.</returns>
		public static string GetString(CultureInfo culture, string name)
		{
			return SR.GetString(culture, name, (object [])null);
		}

		/// <summary>
		/// Gets a string from the current resources and applies formatting.
		/// </summary>
		/// <param name="culture">Culture used by the string locator.</param>
		/// <param name="name">The name of the string to return.</param>
		/// <param name="args">Arguments to use in string formatting.</param>
		/// <returns>The formatted string.</returns>
		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			return SR.GetStringHelper(true, culture, name, args);
		}

		/// <summary>
		/// Order of lookup: a customized string first when allowed, then the resource file, then an
		/// empty string, so callers never get null.
		/// </summary>
		private static string GetStringHelper(bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args)
		{
			string s = null;

			if ( allowCustomizedStrings )
				s = global::ResourceCustomizerLocator.Customizer.GetCustomizedString(name);

			if ( null == s )
			{
				SR loader = SR.GetLoader();
				if (loader == null)
					return String.Empty;
				s = loader.resources.GetString(name, culture);
				
				// A missing resource yields an empty string instead of null, which keeps the
				// Length check below from throwing.
				if (s == null)
					s = String.Empty;
			}

			// Formatting is skipped without arguments or for strings of two characters or fewer,
			// since any placeholder such as {0} needs at least three.
			if (args != null && args.Length > 0 && s.Length > 2)
			{
				try
				{
					// A format error is swallowed and the unformatted text is returned, so a bad
					// resource never throws to the caller.
					s = string.Format(null, s, args);
				}
				catch {}
			}

			return s;
		}

        /// <summary>
        /// Gets a string from the current resources without lookin for a customized resource string first.
        /// </summary>
        /// <param name="name">The name of the string to return.</param>
        /// <returns>The string.</returns>
        public static string GetUncustomizedString(string name)
        {
            return SR.GetUncustomizedString(null, name);
        }

        /// <summary>
        /// Gets a string from the current resources without looking for a customized resource string first.
        /// </summary>
        /// <param name="name">The name of the string to return.</param>
        /// <param name="args">Arguments to use in string formatting.</param>
        /// <returns>The formatted string.</returns>
        public static string GetUncustomizedString(string name, params object[] args)
        {
            return SR.GetUncustomizedString(null, name, args);
        }

        /// <summary>
        /// Gets a string from the current resources without looking for a customized resource string first.
        /// </summary>
        /// <param name="culture">Culture used by the string locator.</param>
        /// <param name="name">The name of the string to return.</param>
        /// <returns>The string.</returns>
        public static string GetUncustomizedString(CultureInfo culture, string name)
        {
            return SR.GetUncustomizedString(culture, name, (object[])null);
        }

        /// <summary>
        /// Gets a string from the current resources without looking for a customized resource string first.
        /// </summary>
        /// <param name="culture">Culture used by the string locator.</param>
        /// <param name="name">The name of the string to return.</param>
        /// <param name="args">Arguments to use in string formatting.</param>
        /// <returns>The formatted string.</returns>
        public static string GetUncustomizedString(CultureInfo culture, string name, params object[] args)
        {
            return SR.GetStringHelper(false, culture, name, args);
        }

		/// <summary>
		/// Returns a localized object using the current resource manager.
		/// </summary>
		/// <param name="name">The name of the object to return.</param>
		/// <returns>The localized object.</returns>
		public static object GetObject(string name)
		{
			return SR.GetObject(null, name);
		}

		/// <summary>
		/// Returns a localized object using the current resource manager and culture.
		/// </summary>
		/// <param name="culture">Culture used by the string locator.</param>
		/// <param name="name">The name of the object to return.</param>
		/// <returns>The localized object.</returns>
		public static object GetObject(CultureInfo culture, string name)
		{
			SR loader = SR.GetLoader();
			
			if (loader == null)
				return null;
			
			// Returns null when the resource is absent; unlike the string methods there is no
			// empty fallback and no customization.
			return loader.resources.GetObject(name, culture);
		}

		private static SR loader = null;
	}}
