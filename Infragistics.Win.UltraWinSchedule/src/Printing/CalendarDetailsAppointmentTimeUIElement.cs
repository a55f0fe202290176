using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.Printing;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
    /// <summary>
    /// Represents a UIElement used for displaying the time interval with the appointment information
    /// in the Calendar Details report.
    /// </summary>
    public class CalendarDetailsAppointmentTimeUIElement : TextUIElement
    {
        /// <summary>
        /// Constructs a CalendarDetailsAppointmentTimeUIElement.
        /// </summary>
        /// <param name="parent">The parent UIElement</param>
        public CalendarDetailsAppointmentTimeUIElement(CalendarDetailsAppointmentUIElement parent)
            : base(parent, string.Empty)
        {
        }

        #region PRIVATE PROPERTIES

        // Control property on the elements could be null.
        //
        private UltraSchedulePrintControl PrintControl
        {
            // Yields null when the element is not hosted by a print control.
            get { return this.Control as UltraSchedulePrintControl; }
        }

        #endregion PRIVATE PROPERTIES

        #region METHODS
   
        #region InitAppearance

        /// <summary>
        /// Uses the same header appearance as the info element; the time text does not wrap, since
        /// wrapping is never turned on here.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps)
        {
            this.PrintControl.PrintDocument.ResolveCalDetailApptHeaderAppearance(ref appearance, ref requestedProps);
        }

        #endregion // InitAppearance

        #endregion // METHODS
    }
}
