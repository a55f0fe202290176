using Infragistics.Shared;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Summary description for Resources.
	/// </summary>
	public class Resources
	{
		/// <summary>
		/// Private so the class is only a holder for the static Customizer property.
		/// </summary>
		private Resources( ) { }

		/// <summary>
		/// Gets a reference to the customizer of resources exposed by this assembly.
		/// </summary>
		public static ResourceCustomizer Customizer
		{
			get
			{
				// Returns the shared instance, so customizations made here are seen by
				// SR.GetString.
				return ResourceCustomizerLocator.Customizer;
			}
		}
	}
}
