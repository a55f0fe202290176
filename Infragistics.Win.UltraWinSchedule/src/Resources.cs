#region Using directives

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule;
#endregion

#region ResourceCustomizerLocator

/// <summary>
/// Holds one process-wide ResourceCustomizer, created when this class is first initialized.
/// </summary>
internal class ResourceCustomizerLocator
{
    internal static readonly ResourceCustomizer Customizer = new ResourceCustomizer();
}

#endregion	// ResourceCustomizerLocator

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Class containing Strings and SizeF objects for localization.
    /// </summary>
    public class Resources
    {
        /// <summary>
        /// Constructor for Resources
        /// </summary>
        private Resources()
        {
        }

        /// <summary>
        /// Gets the ResourceCustomizer used to localize resources
        /// </summary>
        public static ResourceCustomizer Customizer
        {
            get
            {
                // Every caller receives the same shared instance, so customizations made through
                // it apply across the whole process.
                return ResourceCustomizerLocator.Customizer;
            }
        } 
	}
}
