using System.Runtime.InteropServices;
using System.Security.Permissions;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	#region Resources
	/// <summary>
    /// Resource customizer information.
    /// </summary>
	/// <remarks>
	///		A public class that contains all strings that can be customized.
	///		You can use the Customizer property on the Resources class.
	/// </remarks>
	[ComVisible(false)]
    public sealed class Resources
    {
        /// <summary>
        /// Private constructor keeps the class static-only; it exists just to expose Customizer.
        /// </summary>
        private Resources()
        {
        }
    
        /// <summary>
        /// Returns the same shared customizer every time, so string overrides set here reach the
        /// dialogs that read resources.
        /// </summary>
        public static Infragistics.Shared.ResourceCustomizer Customizer
        {
            get
            {
                return global::ResourceCustomizerLocator.Customizer;
            }
        }
    }
    #endregion //Resources
}
