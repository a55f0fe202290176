using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.Printing;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
    /// <summary>
    /// Represents a UIElement used for displaying additional appointment information with the time interval
    /// in the Calendar Details report.
    /// </summary>
    public class CalendarDetailsAppointmentInfoUIElement : TextUIElement
    {
        /// <summary>
        /// Constructs a CalendarDetailsAppointmentInfoUIElement.
        /// </summary>
        /// <param name="parent">The parent UIElement</param>
        public CalendarDetailsAppointmentInfoUIElement(CalendarDetailsAppointmentUIElement parent)
            : base(parent, string.Empty)
        {
            // Wrapping is on so appointment info longer than its width breaks onto further lines
            // within the header height.
            this.WrapText = true;
            this.MultiLine = true;
        }

        #region PRIVATE PROPERTIES

        // Control property on the elements could be null.
        //
        private UltraSchedulePrintControl PrintControl
        {
            get { return this.Control as UltraSchedulePrintControl; }
        }

        #endregion PRIVATE PROPERTIES

        #region METHODS

        #region InitAppearance

        /// <summary>
        /// Shares the appointment header appearance with the time element, so both parts of the
        /// header row look alike.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps)
        {
            this.PrintControl.PrintDocument.ResolveCalDetailApptHeaderAppearance(ref appearance, ref requestedProps);
        }

        #endregion InitAppearance

        #endregion METHODS
    }
}
