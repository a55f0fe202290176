using Infragistics.Win.UltraWinSchedule.MonthViewSingle;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    /// <summary>
    /// UIElement placed in the reminder pane
    /// </summary>
    public class AppointmentReminderUIElement : UIElement
    {
        private Appointment	appointment = null;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="appointment"></param>
        public AppointmentReminderUIElement(UIElement parent, Appointment appointment) : base (parent)
        {
            this.appointment = appointment;
        }

        /// <summary>
        /// Initializes the element's appearance
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraMonthViewSingleBase viewSingle = (UltraMonthViewSingleBase)this.Control;

            viewSingle.ResolveAppointmentAppearance( this.appointment, ref appearance, ref requestedProps );
            // The font name is forced after the resolved appearance is applied. Clearing the flag
            // marks it as resolved so it is not filled in further along the chain.
            appearance.FontData.Name = "MS Outlook";
            requestedProps &= ~AppearancePropFlags.FontName;
        }

        /// <summary>
        /// Gets the border style for the element.
        /// </summary>
        /// <value>An UIElementBorderStyle value which is the style to apply
        /// to the border of this object</value>
        /// <remarks>
        /// <p class="body">Normally, a button style is applied only to objects that are clickable</p>
        /// </remarks>
        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.None; }
        }

        /// <summary>
        /// Clips the drawing of it's child elements
        /// </summary>
        protected override bool ClipChildren
        {
            get { return true; }
        }

        /// <summary>
        /// Adds the text element of the reminder
        /// </summary>
        protected override void PositionChildElements()
        {
            // Children are discarded and recreated on every layout, so nothing is reused.
            if (this.childElementsCollection != null)
            {
                this.childElementsCollection = null;
            }

            // A single fixed-text element drawn with the forced font.
            TextUIElement textElem = new TextUIElement(this, "A");
            // Covers the full Rect. There is no border to inset for, and ClipChildren keeps
            // drawing inside this element.
            textElem.Rect = this.Rect;
            this.ChildElements.Add(textElem);
        }
    }		
}
