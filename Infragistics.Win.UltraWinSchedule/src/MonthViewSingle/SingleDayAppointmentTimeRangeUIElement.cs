namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Win;

	/// <summary>
	/// Element representing the time portion of the appointment rectangle
	/// </summary>
	public class SingleDayAppointmentTimeRangeUIElement : UIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		public SingleDayAppointmentTimeRangeUIElement( UIElement parent ) : base( parent )
		{ 
			// Sizes itself in the constructor from the parent's bounds, so the parent's Rect must
			// be set before this element is created; AddChildUIElements in
			// SingleDayAppointmentUIElement depends on this width.
			UltraMonthViewSingleBase ultraMonthViewSingleBase = (UltraMonthViewSingleBase)this.Control;
			int clockImageSize = ultraMonthViewSingleBase.GetClockImageSizeConst();
			int appointmentPadding	= ultraMonthViewSingleBase.AppointmentPadding;

			SingleDayAppointmentUIElement singleDayAppointmentUIElement = (SingleDayAppointmentUIElement)this.Parent;


			int width = 0;
			if (ultraMonthViewSingleBase.TimeDisplayStyle != TimeDisplayStyleEnum.Clock)
			{
                Size size = ultraMonthViewSingleBase.MeasureString(singleDayAppointmentUIElement.GetTimeRangeDisplayString(false), this.Parent);
				width = size.Width;
			}
			else
			{
				// We will use the smaller clock size in case there is not enough room.
				//
				
				if ( ultraMonthViewSingleBase.AppointmentEndTimeVisible)
				{
					// Two clocks fit only when the bar is wider than four clock images, and the
					// same test chooses whether the end clock is drawn in AddChildUIElements. With
					// a clock size of 16, the bar must be wider than 64.
					if (singleDayAppointmentUIElement.RectInsideBorders.Width > clockImageSize * 4 )
						width = clockImageSize * 2 + appointmentPadding / 2;
					else
						width = clockImageSize  + appointmentPadding / 2;
				}
				else
				{
					width = clockImageSize + appointmentPadding / 2;
				}
			}

			this.Rect = new Rectangle(singleDayAppointmentUIElement.RectInsideBorders.Left,singleDayAppointmentUIElement.RectInsideBorders.Top,width,singleDayAppointmentUIElement.RectInsideBorders.Height);
		}

		/// <summary>
		/// Don't draw anything
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Border Style
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; ; }
		}

		/// <summary>
		/// Clip Children
		/// </summary>
		protected override bool ClipChildren
		{
			get { return true; ; }
		}

		/// <summary>
		/// Initializes the <see cref="Infragistics.Win.UIElement.ChildElements"/> collection of this element.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called by the control's UI Element framework as needed when an element needs to 
		/// scroll its child elemnts into view and therefore needs to know the extent of its child elements region.</p>
		/// <p class="body">In an override of this method, you can override how child elements will be positioned. This will typically involve
		/// creating child elements for which memory objects exist for, for example creating row elements for subrows in the row collection,
		/// and positioning those elements, giving each one specific bounds. You can also add special child elements here, such as a scrollbar
		/// element, a border element, etc.
		/// </p>
		/// <p class="body">Note that child elements are created and added on an as needed basis and therefore not all elements that are visible
		/// within an element will neccessarily have been added to the element's <b>ChildElements</b> collection when this OnAfterPositionChildren
		/// method is called. The default implementation of this method will use the virtual <see cref="Infragistics.Win.UIElement.ChildElementsCollection"/>
		/// to get a recycled child element if it is not currently visible. In addition, the method will take any 'leftover' old elements
		/// and add them to the ExtraElementCache associated with the specific UIElement type. These cached elements can get recycled when
		/// and if they are needed later.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UIElement.OnAfterPositionChildren"/>
		/// <seealso cref="Infragistics.Win.UIElement.PositionChildElements"/>
		/// <seealso cref="Infragistics.Win.UIElement.VerifyChildElements"/>
		/// <seealso cref="Infragistics.Win.UIElement.ChildElements"/>
		protected override void PositionChildElements()
		{
			// we do not want to recycle any elements as we will need them now, so clear the member variable
			if (this.childElementsCollection != null)
				this.childElementsCollection.Clear();

			this.AddChildUIElements();
		}


		/// <summary>
		/// Cursor for this element
		/// </summary>
		public override Cursor Cursor
		{
			get
			{
                UltraMonthViewSingleBase mvs = (UltraMonthViewSingleBase)this.Control;
                
                SingleDayAppointmentUIElement singleDayAppointmentUIElement = (SingleDayAppointmentUIElement)this.Parent;

				AppearanceData cursorAppearance = new AppearanceData();
				AppearancePropFlags cursorRequestedProps = AppearancePropFlags.Cursor;
				mvs.ResolveAppointmentAppearance(singleDayAppointmentUIElement.Appointment, ref cursorAppearance, ref cursorRequestedProps);
				// An appearance cursor wins; otherwise the SizeAll cursor shows that the time area
				// drags the appointment.
				if (cursorAppearance.Cursor != null)
					return cursorAppearance.Cursor;

                return Cursors.SizeAll;
            }
		}


		private void AddChildUIElements()
		{
			UltraMonthViewSingleBase mvs = (UltraMonthViewSingleBase)this.Control;


            SingleDayAppointmentUIElement singleDayAppointmentUIElement = (SingleDayAppointmentUIElement)this.Parent;

            
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requestedProps = 0;
            requestedProps = AppearancePropFlags.AllRender;
            mvs.ResolveAppointmentAppearance(singleDayAppointmentUIElement.Appointment, ref appearance, ref requestedProps);

            Font font = mvs.Font;
            Font appearanceFont = null;
            if (appearance.HasFontData)
            {
                appearanceFont = appearance.CreateFont(font);
                if (appearanceFont != null)
                    font = appearanceFont;
            }

            if (mvs.TimeDisplayStyle != TimeDisplayStyleEnum.Clock)
			{
                string displayText = singleDayAppointmentUIElement.GetTimeRangeDisplayString(false);

				TextUIElement textUIElement = new TextUIElement(this, displayText);
				this.ChildElements.Add(textUIElement);

				mvs.AlignTextUIElement(textUIElement , font, mvs.ConvertHAlignVAlignToContentAlignment(appearance.TextHAlign, appearance.TextVAlign));
			}
			else
			{
				int clockImageSize = mvs.GetClockImageSizeConst();
                
                SingleDayAppointmentUIElement parentElement = (SingleDayAppointmentUIElement)this.Parent;

                Appointment appointment = parentElement.Appointment;

                AppearanceData clockAppearance = appearance;

                // for afternoon appointments with a transparent back color, use the back color of the day
                if (clockAppearance.BackColor == Color.Transparent)
                {
                    // Afternoon appointments with a transparent appearance take the day's back
                    // color for the clock image.
                    if (appointment.StartDateTime.Hour >= 12)
                    {
                        AppearancePropFlags requestedClockProps = AppearancePropFlags.BackColor;
                        // Cleared first so the day appearance resolution can fill BackColor in,
                        // since a property that is already set is kept.
                        clockAppearance.BackColor = Color.Empty;

                        mvs.ResolveDayAppearance(appointment.StartDateTime.Date, ref clockAppearance, ref requestedClockProps, appointment.Owner);
                    }
                }
                Image image = Clock.GetClockImage(appointment.StartDateTime, clockAppearance);

                ImageUIElement clockImgUIElement = new ImageUIElement(this, image);
                this.ChildElements.Add( clockImgUIElement ); 

                // The end time clock is only drawn when there is enough room.
                //
                ImageUIElement endClockUIElement = null;
                if (mvs.AppointmentEndTimeVisible)
                {
                    if (parentElement.RectInsideBorders.Width > clockImageSize * 4)
                    {
                        image = Clock.GetClockImage(appointment.EndDateTime, clockAppearance);

                        endClockUIElement = new ImageUIElement(this, image);
                        this.ChildElements.Add(endClockUIElement);
                    }
                }

                Rectangle rectInsideBorders = this.RectInsideBorders;

                // calculate start time accounting for padding
                int startTimeX = rectInsideBorders.Left + mvs.AppointmentPadding / 2;
                // The integer divisions happen before the casts, so Math.Ceiling has no effect.
                // With a height of 20 and a clock size of 16, the result is top + (10 - 8) + 1 =
                // top + 3.
                int startTimeY = rectInsideBorders.Top + (int)(Math.Ceiling((decimal)(rectInsideBorders.Height / 2)) - Math.Ceiling((decimal)(clockImageSize / 2))) + 1;
                clockImgUIElement.Rect = new Rectangle(startTimeX, startTimeY, clockImageSize, clockImageSize);

                if (endClockUIElement != null)
                    endClockUIElement.Rect = new Rectangle(clockImgUIElement.Rect.Right + 1, startTimeY, clockImageSize, clockImageSize);
			}

            if (appearanceFont != null)
                appearanceFont.Dispose();
		}
	}
}
