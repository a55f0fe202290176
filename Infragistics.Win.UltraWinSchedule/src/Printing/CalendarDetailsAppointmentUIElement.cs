/*
 * Lays out one appointment in the calendar details report from a CalendarDetailItem that already
 * holds its texts and measured sizes. PositionChildElements places up to three text children: the
 * time range in a left column, the appointment info beside it on a header row, and the description
 * below the info column. The three children are created lazily and reused on every later layout,
 * and their text and bounds are rewritten each time. The CalendarDetail property must be set
 * before layout, because without it no child is placed.
 */
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.Printing;


namespace Infragistics.Win.UltraWinSchedule.Printing
{
    /// <summary>
    /// Represents the UIElement for portion of the calendar details report that displays the appointment.
    /// </summary>
    public class CalendarDetailsAppointmentUIElement : UIElement
    {
        #region CONSTRUCTOR

        internal CalendarDetailsAppointmentUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion CONSTRUCTOR

        #region PROPERTIES

        #region public properties

        #region Appointment
        /// <summary>
        /// Returns the Appointment instance that is displayed in this UIElement.
        /// </summary>
        public Appointment Appointment
        {
            // Returns null when no CalendarDetailItem has been assigned yet.
            get
            {
				return null != this.calendarDetail ? this.calendarDetail.Appointment : null;
            }
        }
        #endregion // Appointment

		#region CalendarDetail

		internal CalendarDetailItem CalendarDetail 
		{ 
			get
			{
				return this.calendarDetail;
			}
			// Only stores the item; the child elements pick up its values the next time
			// PositionChildElements runs.
			set
			{
				this.calendarDetail = value;
			}
		}

		#endregion // CalendarDetail

        #endregion public properties

        #region private properties

        #region TimeElement
        /// <summary>
        /// Created on first use and then reused, so later layouts only update its text and bounds
        /// instead of building a new element.
        /// </summary>
        private CalendarDetailsAppointmentTimeUIElement TimeElement
        {
            get
            {
                if (null == this.timeElement)
                    this.timeElement = new CalendarDetailsAppointmentTimeUIElement(this);

                return this.timeElement;
            }
        }
        #endregion // TimeElement

        #region InfoElement
        private CalendarDetailsAppointmentInfoUIElement InfoElement
        {
            get
            {
                if (null == this.infoElement)
                    this.infoElement = new CalendarDetailsAppointmentInfoUIElement(this);

                return this.infoElement;
            }
        }
        #endregion // InfoElement

        #region DetailsElement
        private CalendarDetailsAppointmentDetailsUIElement DetailsElement
        {
            get
            {
                if (null == this.detailsElement)
                    this.detailsElement = new CalendarDetailsAppointmentDetailsUIElement(this);

                return this.detailsElement;
            }
        }
        #endregion DetailsElement

        #endregion private properties

        #endregion PROPERTIES

        #region METHODS
    
        #region PositionChildElements

        protected override void PositionChildElements()
        {
            // Clearing first means an element with no detail item ends up with no children at all.
            this.ChildElements.Clear();

			// Cache the details in a local var
			//
			CalendarDetailItem info = this.CalendarDetail;

			if ( null == info )
				return;

			Rectangle rect = this.RectInsideBorders;
            // The info and details columns take the width left after the time column and a 2 pixel
            // gap. For example, a 300 wide rect with a time range width of 80 gives 218, so both
            // columns start at X + 82.
            int infoElementWidth = rect.Width - info.AppointmentTimeRangeWidth - 2;

			// position the time range and info elements
			//
			if (null != info.TimeRange && null != info.AppointmentInfo && info.AppointmentHeaderHeight > 0)
			{
				// create and position the time element
				//
				CalendarDetailsAppointmentTimeUIElement timeElement = this.TimeElement;
				timeElement.Text = info.TimeRange;
				timeElement.Rect = new Rectangle(rect.X,
                    rect.Y,
					info.AppointmentTimeRangeWidth,
					info.AppointmentHeaderHeight);
                this.ChildElements.Add(timeElement);

				// position the description element
				//
				CalendarDetailsAppointmentInfoUIElement infoElement = this.InfoElement;
				infoElement.Text = info.AppointmentInfo;
				infoElement.Rect = new Rectangle(
					rect.Right - infoElementWidth,
                    rect.Y,
					infoElementWidth, 
					info.AppointmentHeaderHeight);
                this.ChildElements.Add(infoElement);

				// update the available height
				//
				rect.Height -= info.AppointmentHeaderHeight + 2;
				rect.Y += info.AppointmentHeaderHeight + 2;
			}

			// create and position the details element if there is a place to draw it
			//
			if (info.AppointmentDetailsHeight > 0)
			{
				// The details element sits under the info column, not under the time column, and
				// fills all the height that is left.
				CalendarDetailsAppointmentDetailsUIElement detailElement = this.DetailsElement;
				detailElement.Text = info.Description;
				detailElement.Rect = new Rectangle(
					rect.Right - infoElementWidth,
					rect.Y,
					infoElementWidth,
					rect.Height);
				this.ChildElements.Add(detailElement);
			}
        }

        #endregion PositionChildElements

        #endregion METHODS

        private CalendarDetailItem calendarDetail;
        private CalendarDetailsAppointmentTimeUIElement timeElement;
        private CalendarDetailsAppointmentInfoUIElement infoElement;
        private CalendarDetailsAppointmentDetailsUIElement detailsElement;
    }
}
