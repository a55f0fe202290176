using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// This object provides access to the ResourceCustomizer so that control strings can be customized.
	/// </summary>
	/// <seealso cref="Infragistics.Shared.ResourceCustomizer"/>
	public class Resources
	{
		/// <summary>
		/// This property is used to gain access to the instance of the ResourceCustomizer object.
		/// </summary>
		public static ResourceCustomizer Customizer
		{
			get
			{
				// Obtain an instance of the object through the customizer locator.
				return ResourceCustomizerLocator.Customizer;
			}
		}
	}
}
