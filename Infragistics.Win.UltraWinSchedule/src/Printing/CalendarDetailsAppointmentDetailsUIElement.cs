using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.Printing;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
    /// <summary>
    /// Represents a UIElement used for displaying the Details portion of an appointment in the
    /// Calendar Details report.
    /// </summary>
    public class CalendarDetailsAppointmentDetailsUIElement : TextUIElement
    {
        #region CONSTRUCTOR

        /// <summary>
        /// Constructs a CalendarDetailsAppointmentDetailsUIElement.
        /// </summary>
        /// <param name="parent">The parent UIElement</param>
        public CalendarDetailsAppointmentDetailsUIElement(CalendarDetailsAppointmentUIElement parent)
            : base(parent, string.Empty)
        {
            // Wrapping and multi-line are both on so a long description flows onto as many lines
            // as the height its parent gives it.
            this.WrapText = true;
            this.MultiLine = true;
        }

        #endregion CONSTRUCTOR

        #region PRIVATE PROPERTIES

        // Control property on the elements could be null.
        //
        private UltraSchedulePrintControl PrintControl
        {
            // Yields null when the element is not hosted by a print control, so callers reached
            // through it fail in that case.
            get { return this.Control as UltraSchedulePrintControl; }
        }

        #endregion PRIVATE PROPERTIES

        #region METHODS

        #region InitAppearance

        /// <summary>
        /// Resolves the appearance of the element.
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps)
        {
            // Description text takes the calendar-details description appearance from the print
            // document; it dereferences PrintControl without a null check.
            this.PrintControl.PrintDocument.ResolveCalDetailApptDescAppearance(ref appearance, ref requestedProps);
        }

        #endregion InitAppearance

        #endregion METHODS
    }
}
