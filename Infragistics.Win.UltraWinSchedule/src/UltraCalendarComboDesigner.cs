/*
 * Adjusts the designer's resize handles for the calendar combo: when the designed control is an
 * UltraCalendarCombo with AutoSize on, the top and bottom sizing flags are removed from the base
 * rules.
 */
namespace Infragistics.Win.UltraWinSchedule
{
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Security.Permissions;
    using System.ComponentModel.Design.Serialization;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    /// <summary>
    /// Designer for the UltraCalendarCombo control.
    /// </summary>
    public class UltraCalendarComboDesigner : UltraControlDesigner
    {
        #region SelectionRules

        /// <summary>
        /// Overrides SelectionRules by removing resize affordances if the combo is autosize.
        /// </summary>
        public override System.Windows.Forms.Design.SelectionRules SelectionRules
        {
            get
            {
                UltraCalendarCombo combo = this.Control as UltraCalendarCombo;

                // For any other control type the cast gives null and the base rules are returned
                // as they are; the AND with each complement clears just that one flag.
                if (combo != null && combo.AutoSize)
                    return base.SelectionRules & ~System.Windows.Forms.Design.SelectionRules.TopSizeable & ~System.Windows.Forms.Design.SelectionRules.BottomSizeable;
                else
                    return base.SelectionRules;
            }
        }
        #endregion
    }
}
