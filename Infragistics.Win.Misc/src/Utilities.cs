using System;
using System.ComponentModel;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Utility code for misc functionality.
	/// </summary>
	internal class Utilities
	{
		#region Constructor

		private Utilities() 
        {
        }
		#endregion //Constructor

		#region ValidateLicense
		/// <summary>
		/// Validates the license for the type
		/// instance specified.
		/// </summary>
		/// <param name="type">Type to validate</param>
		/// <param name="instance">Type instance to register</param>
		/// <returns>The <see cref="Infragistics.Shared.UltraLicense"/></returns>
		internal static Infragistics.Shared.UltraLicense ValidateLicense(Type type, object instance)
		{
			try 
			{
				// Validate throws LicenseException when no valid license exists; only
				// FileNotFoundException is caught here.
				return LicenseManager.Validate(type, instance) as Infragistics.Shared.UltraLicense;
			}
			catch (System.IO.FileNotFoundException) 
			{
			}
			// Reached only after a FileNotFoundException, so the component is constructed with a
			// null license.
			return null;
		}
		#endregion // ValidateLicense
	}
}
