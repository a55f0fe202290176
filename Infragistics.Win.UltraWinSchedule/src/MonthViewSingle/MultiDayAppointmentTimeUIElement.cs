/*
 * Shows the start or end time of a multi-day appointment bar, either as text or as a clock image
 * depending on the control's TimeDisplayStyle. The two-argument constructor sizes and places this
 * element inside the parent MultiDayAppointmentUIElement: start times at its left edge, end times
 * at its right. The parent then reads this Rect to narrow its subject area. PositionChildElements
 * rebuilds one text or image child that fills RectInsideBorders, so the strings measured in the
 * constructor must match the ones AddChildUIElements builds.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Win;

#endregion

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    #region MultiDayAppointmentTimeUIElement

    public class MultiDayAppointmentTimeUIElement : UIElement
    {
        /// <summary>
        /// Defaults to true, so the one-argument constructor acts as a start-time element; that
        /// constructor also leaves Rect unset.
        /// </summary>
        private bool isStartTime = true;

        #region Constructor

        /// <summary>
        /// Constructor for AppointmentSubjectUIElement
        /// </summary>
        /// <param name="parent">
        /// The parent will be an DayUIElement
        /// </param>
        public MultiDayAppointmentTimeUIElement( UIElement parent )
            : base( parent )
        {
        }

        // We now need to know the "location" of the time portion of the appointment
        // element
        //
        public MultiDayAppointmentTimeUIElement( UIElement parent, bool isStartTime )
            : base( parent )
        {
            this.isStartTime = isStartTime;

            UltraMonthViewSingleBase mCalCtrl = (UltraMonthViewSingleBase)this.Control;

            // The clock size is the width in Clock mode and the lower bound on the height in every
            // mode.
            int clockSize = mCalCtrl.GetClockImageSizeConst();
            int appointmentPadding = mCalCtrl.AppointmentPadding;

            MultiDayAppointmentUIElement apptUI   = (MultiDayAppointmentUIElement)this.Parent;

            int subjectWidth = 0;
            Size textSize = new Size();

            // In Clock mode textSize stays empty, so the width is clockSize and opHeight reduces
            // to clockSize.
            if ( mCalCtrl.TimeDisplayStyle != TimeDisplayStyleEnum.Clock )
            {
                DateTime appointmentTime;

                if ( this.isStartTime )
                    appointmentTime = apptUI.Appointment.StartDateTime;
                else
                    appointmentTime = apptUI.Appointment.EndDateTime;
                
                // Text is measured in the context of the parent element; a style that matches none
                // of these branches leaves textSize at 0 by 0.
                if ( mCalCtrl.TimeDisplayStyle == TimeDisplayStyleEnum.Time12Hour )
                    textSize = mCalCtrl.MeasureString( mCalCtrl.GetTimeWithAMPMDesignator ( appointmentTime, true ), this.Parent );
                else if ( mCalCtrl.TimeDisplayStyle == TimeDisplayStyleEnum.Time24Hour )
                    textSize = mCalCtrl.MeasureString( appointmentTime.ToString ( "HH:mm" ), this.Parent );
                else if ( mCalCtrl.TimeDisplayStyle == TimeDisplayStyleEnum.UseSystemSetting )
                    textSize = mCalCtrl.MeasureString( UltraScheduleControlBase.GetFormattedAppointmentTime ( apptUI.Appointment, ( ! this.isStartTime ) ), this.Parent );

                subjectWidth = textSize.Width;
            }
            else
                subjectWidth = clockSize;


            int opHeight = Math.Max( textSize.Height, clockSize );

            //
            // Now determine where to draw the time.
            //
            int yOrigin = 0;
            // yOrigin holds the horizontal left coordinate. Start times sit half the padding
            // inside the parent's left edge, and end times sit so their measured text ends half
            // the padding before its right edge. For example, with inside borders spanning 0 to
            // 200, a text width of 40 and padding 4, the start Left is 2 and the end Left is 158,
            // each with width 44.
            if ( this.isStartTime )
            {
                yOrigin = ((MultiDayAppointmentUIElement)this.Parent).RectInsideBorders.Left + 
                     appointmentPadding/2;
            }
            else
            {
                yOrigin = ((MultiDayAppointmentUIElement)this.Parent).RectInsideBorders.Right - subjectWidth -
                    appointmentPadding/2;
            }

            // The full padding is added to both dimensions, giving half on each side around the
            // measured content.
            int height    = opHeight + appointmentPadding;
            int width     = subjectWidth + appointmentPadding;

            // xOrigin holds the vertical top. Both halves are integer divisions taken before the
            // conversion to double, so Math.Ceiling leaves them unchanged. For example, an inside
            // top of 5, height 21 and a clock size of 16 give 5 + 10 - 8 + 1 = 8.
            int xOrigin = ((MultiDayAppointmentUIElement)this.Parent).RectInsideBorders.Top + 
                (int)(Math.Ceiling( (double)(((MultiDayAppointmentUIElement)this.Parent).RectInsideBorders.Height/2 ) - Math.Ceiling( (double)( clockSize / 2 ) ) + 1));

            // The Rect is set only here; PositionChildElements fills it but does not recompute it.
            Rect = new Rectangle( yOrigin, xOrigin, width, height );
        }
        #endregion //Constructor


        #region DrawingRegion methods
        // Don't draw back color

        /// <summary>
        /// Called to get the background color of this control
        /// </summary>
        /// <param name="drawParams">UIElementDrawParams structure passed to the method</param>		
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
        }
        #endregion // DrawingRegion methods

        #region BorderStyle

        // ---------------------------------------------------------------------
        /// <summary>
        /// Specifies that this UIElement displays without a border
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }

		/// <summary>
		/// Indicates whether the child elements should be clipped at this
		/// element's borders.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		#endregion // BorderStyle

        #region PositionChildElements

        // -------------------------------------------------------------------------
        /// <summary>
        /// Creates the UI child elements for this element 
        /// </summary>
        protected override void PositionChildElements()
        {
            //---------------------------------------------------------------
            // Clear the childElementsCollection so we don't reuse 
            // it's current childeren.
            // 
            if (this.childElementsCollection != null)
            {
                // Clearing rather than extracting means no child is reused, so a new text or image
                // element is created on every layout.
                childElementsCollection.Clear();
            }
            //---------------------------------------------------------------

            this.AddChildUIElements();
        }
        #endregion //PositionChildElements

        /// <summary>
        /// Returns the cursor to display when over this ui element
        /// </summary>
        public override System.Windows.Forms.Cursor Cursor 
        {
            get 
            {
                // Resolves only the Cursor property of the appointment's appearance; when that
                // yields none, the SizeAll cursor is returned.
                UltraMonthViewSingleBase ctrl       = (UltraMonthViewSingleBase)this.Control;
                MultiDayAppointmentUIElement apptUI = (MultiDayAppointmentUIElement)this.Parent;

                AppearanceData app = new AppearanceData();
                AppearancePropFlags flag = Infragistics.Win.AppearancePropFlags.Cursor;

                ctrl.ResolveAppointmentAppearance( apptUI.Appointment, ref app, ref flag );

                if ( app.Cursor != null )
                    return app.Cursor;
            
			    return System.Windows.Forms.Cursors.SizeAll;
            }
        }

        #region AddChildUIElements

        // -------------------------------------------------------------------------
        /// <summary>
        /// Adds the child UI elements
        /// </summary>
        private void AddChildUIElements()
        {
            UltraMonthViewSingleBase mCalCtrl = (UltraMonthViewSingleBase)this.Control;
            MultiDayAppointmentUIElement apptUI   = (MultiDayAppointmentUIElement)this.Parent;

            if ( mCalCtrl.TimeDisplayStyle != TimeDisplayStyleEnum.Clock )
            {
                DateTime appointmentTime;

                if ( isStartTime )
                    appointmentTime = apptUI.Appointment.StartDateTime;
                else
                    appointmentTime = apptUI.Appointment.EndDateTime;

                // Stays empty when TimeDisplayStyle is none of the three text styles; the parent
                // creates this element only when the style is not None.
                string appointmentTimeString = "";

                if ( mCalCtrl.TimeDisplayStyle == TimeDisplayStyleEnum.Time12Hour )
                    appointmentTimeString = mCalCtrl.GetTimeWithAMPMDesignator ( appointmentTime, true );
                else if ( mCalCtrl.TimeDisplayStyle == TimeDisplayStyleEnum.Time24Hour )
                    appointmentTimeString = appointmentTime.ToString ( "HH:mm" );
                else if ( mCalCtrl.TimeDisplayStyle == TimeDisplayStyleEnum.UseSystemSetting )
                    appointmentTimeString = UltraScheduleControlBase.GetFormattedAppointmentTime ( apptUI.Appointment, ( ! this.isStartTime ) );

            	TextUIElement textElement = new TextUIElement( this, appointmentTimeString );

				this.ChildElements.Add( textElement );

				// The text fills the inside-borders area; its alignment comes from appearance
				// resolution elsewhere.
				textElement.Rect = this.RectInsideBorders;
            }
            else
            {
                MultiDayAppointmentUIElement multiDayApptUI = (MultiDayAppointmentUIElement)this.Parent;
                Appointment appt = multiDayApptUI.Appointment;

                AppearanceData apptAppearance = new AppearanceData();
                AppearancePropFlags flags = AppearancePropFlags.AllRender;
                
                // The full AllRender appearance is resolved so that Clock.GetClockImage receives
                // it together with the start or end time.
                mCalCtrl.ResolveAppointmentAppearance( appt, ref apptAppearance, ref flags );
                DateTime dt;
                
                if ( isStartTime )
                    dt = appt.StartDateTime;
                else
                    dt = appt.EndDateTime;
                
                ImageUIElement clockElem = new ImageUIElement( this, Clock.GetClockImage( dt, apptAppearance ) );
                this.ChildElements.Add( clockElem );

                // The clock image fills the inside-borders area, which the constructor sized from
                // the clock size plus padding.
                clockElem.Rect = this.RectInsideBorders;
            }
        }

        #endregion //AddChildUIElements
    }

    #endregion // MultiDayAppointmentTimeUIElement
}
