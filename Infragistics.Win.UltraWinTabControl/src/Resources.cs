#region Using directives

using Infragistics.Shared;
#endregion Using directives

namespace Infragistics.Win.UltraWinTabControl
{
	#region Resources class
	/// <summary>
	/// The Resources class provides access to the resource customizer for UltraWinTabControl.
	/// </summary>
	[ System.Runtime.InteropServices.ComVisibleAttribute(false) ]
	sealed public class Resources
	{

		/// <summary>
		/// Private constructor, so the class is never instantiated; it only exposes the static
		/// Customizer property.
		/// </summary>
		private Resources()
		{

		}

		/// <summary>
		/// Returns the resource customizer used to customize the strings.
		/// </summary>
		public static Infragistics.Shared.ResourceCustomizer Customizer
		{
			get
			{
				// Every call returns whatever the shared locator holds, so string customizations
				// made through it apply to all tab controls.
				return ResourceCustomizerLocator.Customizer;
			}
		}

	}
	#endregion Resources class
}
