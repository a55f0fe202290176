namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Shared;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinSchedule;
	using Infragistics.Win.UltraWinSchedule.MonthViewSingle;
	using Infragistics.Shared.Serialization;


    #region SingleDayAppointmentUIElement

    /// <summary>
    /// Element representing an appointment in a <see cref="UltraMonthViewSingle"/>
    /// </summary>
    public class SingleDayAppointmentUIElement : ResizableMultiDayActivityUIElement
    {
        #region Private var

        private bool isResizing = false;
		// drag state info
		private ActivityDragInfo dragInfo = new ActivityDragInfo();

		#endregion //Private var

		#region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        public SingleDayAppointmentUIElement(UIElement parent) : base(parent)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="appointment"></param>
        public SingleDayAppointmentUIElement(UIElement parent, Appointment appointment) : base(parent)
        {
            this.PrimaryContext = appointment;
        }

		#endregion // Constructors

		#region Base Class Overrides
		
        #region SelectableItem

        /// <summary>
        /// Get the selectable item
        /// </summary>
        public override ISelectableItem SelectableItem
        {
            get { return this.Appointment; }
        }

        #endregion // SelectableItem

        #region Appointment

        /// <summary>
        /// Returns the UI element's appointment object
        /// </summary>
        public Appointment Appointment
        {
            get { return (Appointment)this.PrimaryContext; }
        }

        #endregion // Appointment

        #region BorderStyle

        /// <summary>
		/// Border style property.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; ; }
		}

		#endregion //BorderStyle

		#region ClipChildren

		/// <summary>
		/// Clip children
		/// </summary>
		protected override bool ClipChildren
		{
			get { return true; ; }
		}

        #endregion //ClipChildren	
    
        #region PositionChildElements

        /// <summary>
		/// Override to define how child elements are positioned
		/// </summary>
		protected override void PositionChildElements()
		{
            UIElementsCollection oldElements = this.ChildElements;

			// we do not want to recycle any elements as we will need them now, so clear the member variable
			if (this.childElementsCollection != null)
				this.childElementsCollection = null;

			this.AddChildUIElements( oldElements );
		}

        #endregion //PositionChildElements

        #region InitAppearance

        /// <summary>
        /// Populates the AppearanceData structure with the formatting for this element
        /// </summary>
        /// <param name="appearance">Appearance structure.</param>
        /// <param name="requestedProps">The properties requested to be resolved--initialized to a new value at the start of each resolve call.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            UltraMonthViewSingleBase mvs = (UltraMonthViewSingleBase)this.Control;
            mvs.ResolveAppointmentAppearance(this.Appointment, ref appearance, ref requestedProps);
        }

        #endregion // InitAppearance

        #region Adjustable

        /// <summary>
        /// Is element resizable?
        /// </summary>
        public override bool Adjustable
        {
            get
            {
                // Only all-day events that are not locked can be stretched across days.
                if (this.Appointment.LockedResolved || !this.Appointment.AllDayEvent)
                    return false;			

                return true;
            }
        }

        #endregion // Adjustable	

		#endregion //Base Class Overrides	

		#region Private Functions

		/// <summary>
		/// Adds the child ui elements
		/// </summary>
		/// <param name="oldElements"></param>
        private void AddChildUIElements(UIElementsCollection oldElements)
        {
            Rectangle rectInsideBorders = this.RectInsideBorders;
            if (this.ShouldTimeRangeUIElementBeDrawn())
			{
                 var timeRangeElement = new SingleDayAppointmentTimeRangeUIElement(this);
                 this.ChildElements.Add( timeRangeElement ); 
				
				// create the subject element
				var subjectElement = this.GetSingleDayAppointmentSubjectUIElement(oldElements);
                 // The subject takes the width that remains to the right of the time range
                 // element.
                 subjectElement.Rect = new Rectangle(rectInsideBorders.Left + timeRangeElement.Rect.Width, rectInsideBorders.Top, rectInsideBorders.Width - timeRangeElement.Rect.Width, rectInsideBorders.Height);
				this.ChildElements.Add(subjectElement);
			}
			else
            {
                 // create the subject element
                var subjectElement = this.GetSingleDayAppointmentSubjectUIElement(oldElements);
                subjectElement.Rect = rectInsideBorders;
                this.ChildElements.Add(subjectElement);
            }
        }


        private bool ShouldTimeRangeUIElementBeDrawn()
		{
			// Checks to see that the appointment is not an all day appt.
			if (this.Appointment.AllDayEvent)
				return false;

			var mvs = (UltraMonthViewSingleBase)this.Control;
			
			// Checks to see if the time display style is none, if so fall out
			if (mvs.TimeDisplayStyle == TimeDisplayStyleEnum.None)
				return false;
			
			// Gets a Reference to the rectangle
			Rectangle rectInsideBorders = this.RectInsideBorders;

			if (mvs.TimeDisplayStyle != TimeDisplayStyleEnum.Clock)
			{
				var timeTange = this.GetTimeRangeDisplayString(false);

				// Times are shown only when the bar is more than twice as wide as the time text,
				// so the subject keeps room.
				if (rectInsideBorders.Width > mvs.MeasureString(timeTange, this).Width * 2)
					return true;
				else
					return false;
			}
			else
			{
				// Clocks are shown only when the bar is wider than two clock images plus one
				// pixel.
				if (rectInsideBorders.Width > mvs.GetClockImageSizeConst() * 2 + 1)
					return true;
				else
					return false;
			}
		}

		private SingleDayAppointmentSubjectUIElement GetSingleDayAppointmentSubjectUIElement(UIElementsCollection oldElements)
		{
			SingleDayAppointmentSubjectUIElement element = UIElement.ExtractExistingElement(oldElements, typeof(SingleDayAppointmentSubjectUIElement), true, null) as SingleDayAppointmentSubjectUIElement;

			if (element != null)
				return element;

			return new SingleDayAppointmentSubjectUIElement(this);
		}

		internal string GetTimeRangeDisplayString(bool ignoreControlProperties)
		{
			UltraMonthViewSingleBase mvs = (UltraMonthViewSingleBase)this.Control;

			Appointment appointment = this.Appointment;

			// if TimeDisplayStyle is left as UseSystemSetting then respect the 
			// CurrentCalendar setting - use GetFormattedAppointmentTime() which is defined in
			// ultraScheduleControlBase.cs
			if (mvs.TimeDisplayStyle == TimeDisplayStyleEnum.UseSystemSetting)
			{
                // With the system setting, the time is formatted through the shared helper;
                // ignoreControlProperties does not affect this case.
                if (mvs.AppointmentEndTimeVisible == true)
                {
                    return UltraScheduleControlBase.GetFormattedAppointmentTime(appointment, false) + "-" + UltraScheduleControlBase.GetFormattedAppointmentTime(appointment, true);
                }
                else
                {
                    return UltraScheduleControlBase.GetFormattedAppointmentTime(appointment, false);
                }
			}
			
			// If we're ignoring the control properties, basically we should
			// just return the string with the system setting regardless, so
			// distinguish that and exit.
			//
			if (ignoreControlProperties)
			{
				string timeStart = mvs.GetTimeWithAMPMDesignator(appointment.StartDateTime, true);
				string timeEnd = mvs.GetTimeWithAMPMDesignator(appointment.EndDateTime, true);
				return timeStart + "-" + timeEnd;
			}

			string timeStartString = "", timeEndString = "", timeDivider = "";
			bool is12HourClock = true;

			// In clock mode there is no text, and the caller draws images instead.
			if (mvs.TimeDisplayStyle == TimeDisplayStyleEnum.Clock)
				return "";

			
			if (mvs.TimeDisplayStyle == TimeDisplayStyleEnum.Time24Hour)
				is12HourClock = false;

			if (is12HourClock)
                timeStartString = mvs.GetTimeWithAMPMDesignator(appointment.StartDateTime, true);
			else
                timeStartString = appointment.StartDateTime.ToString("HH:mm");

			if (mvs.AppointmentEndTimeVisible)
			{
				if (is12HourClock)
                    timeEndString = mvs.GetTimeWithAMPMDesignator(appointment.EndDateTime, true);
				else
                    timeEndString = appointment.EndDateTime.ToString("HH:mm");
				timeDivider = "-";
			}

			return timeStartString + timeDivider + timeEndString;
		}
		#endregion Private Functions
		#region Edit Mode related

		internal Rectangle GetEditControlRect()
		{
			// figure out position of element based on whether we are showing appointment start time or not
			UltraMonthViewSingleBase ultraMonthViewSingleBase = (UltraMonthViewSingleBase)this.Control;
			int editControlStartX = this.Rect.Left + ultraMonthViewSingleBase.GetDefaultPaddingConst(); // padding
			int i;
			// If there is no subject child, the edit area starts just inside the bar's left edge
			// plus padding.
			for (i = 0 ; i < this.ChildElements.Count ; i++)
			{
                if (this.ChildElements[i] is SingleDayAppointmentSubjectUIElement)
				{
					SingleDayAppointmentSubjectUIElement subjectElement = (SingleDayAppointmentSubjectUIElement)this.ChildElements[i];
					// editing subject - just fill area after timerange region

					editControlStartX = subjectElement.Rect.Left + ultraMonthViewSingleBase.GetDefaultPaddingConst(); ; // padding
					break;
				}
			}

			// The edit control is inset by 2 pixels at the top and bottom, so its height is the
			// bar's height minus 4.
			int editControlStartY = this.Rect.Top + 2;
			int editControlHeight = this.Rect.Height - 4;
			int editControlWidth  = this.RectInsideBorders.Right - editControlStartX;
			return new Rectangle(editControlStartX , editControlStartY, editControlWidth, editControlHeight );
		}

		#endregion // Edit Mode related

		#region Resize Drag & Drop

		/// <summary>
		/// Checks for the left or right mouse button and if the elements is adjustabe resize it.
		/// </summary>
		protected override bool OnMouseDown( MouseEventArgs args, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			UltraMonthViewSingleBase monthViewSingleBase = this.Control as UltraMonthViewSingleBase;

			// Edit mode.
			//
			if ( adjustableArea && null != monthViewSingleBase && monthViewSingleBase.EditorInfoProvider.IsActivityInEditMode( this.Appointment ) )
				monthViewSingleBase.EditorInfoProvider.ExitEditMode( true );

			// not in edit mode resize
			if (args.Button == MouseButtons.Left)
			{
				if (adjustableArea)
				{
					captureMouseForElement = this;
					isResizing = true;

					// The drag is tracked in whole days, starting from the appointment's start
					// date whichever edge is grabbed.
					DateTime currdisplayDate = this.Appointment.StartDateTime.Date;

					Point pt = new Point(args.X, args.Y);
					// A press in the right resize area moves the end; any other press in the
					// adjustable area moves the start.
					if (this.PointInRightAdjustableArea(pt))
					{
						this.IsRightResize = true;
						this.IsLeftResize = false;
					}
					else 
					{
						this.IsRightResize = false;
						this.IsLeftResize = true;
					}

					dragInfo.StartDragDate = currdisplayDate;
					dragInfo.LastDragDate  = currdisplayDate;
					return true;
				} 
			}
			return base.OnMouseDown( args, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// Call for the mouse drags.
		/// </summary>
		/// <param name="args"></param>
		protected override void OnMouseMove( MouseEventArgs args )
		{
			if (isResizing)
			{
				UltraMonthViewSingleBase monthViewSingleBase = (UltraMonthViewSingleBase)this.Control;
				DateTime displayDate;

				// Get day when mouse has moved
				if (monthViewSingleBase is UltraMonthViewSingle)
				{
					UltraMonthViewSingle monthView = (UltraMonthViewSingle)monthViewSingleBase;
					DayUIElement dayElement = monthView.GetDayUIElementFromPoint(args.X, args.Y);
					// A pointer that is outside every day element leaves the appointment
					// unchanged.
					if (dayElement == null)
						return;
					displayDate = dayElement.Date;
				}
				else
				{
					UltraWeekView weekView = (UltraWeekView)monthViewSingleBase;
					UltraWinSchedule.WeekView.DayUIElement dayElement = weekView.GetDayUIElementFromPoint(args.X, args.Y);
					if (dayElement == null)
						return;
					displayDate = dayElement.Date;
				}


                // Don't allow resize of appointment resources if grouping in effect.
                //
                if (monthViewSingleBase.IsAppointmentGroupingInEffect)
                {
                    //Check to see if the mouse is in the correct owner region for the appointment
                    Owner currOwner = monthViewSingleBase.GetOwnerFromPoint(args.X, args.Y);
					// With grouping, moving into another owner's column is ignored; when the point
					// has no owner, the drag continues.
					if (currOwner != null && currOwner != this.Appointment.Owner)
						return;
                }

				// Resize only if day has changed since last mouse position		
				if (monthViewSingleBase.RemoveTime(displayDate) != dragInfo.LastDragDate)
				{
					if (this.IsRightResize)
					{
						this.Appointment.EndDateTime = new DateTime(displayDate.Year, displayDate.Month, displayDate.Day, this.Appointment.EndDateTime.Hour, this.Appointment.EndDateTime.Minute, this.Appointment.EndDateTime.Second);
					}
					else // this.isLeftResize
					{
						this.Appointment.StartDateTime = new DateTime(displayDate.Year, displayDate.Month, displayDate.Day, this.Appointment.StartDateTime.Hour, this.Appointment.StartDateTime.Minute, this.Appointment.StartDateTime.Second);
					}

					// The whole control's layout is rebuilt so the bar is redrawn across its new
					// days.
					monthViewSingleBase.GetControlUIElement().DirtyChildElements(true);				


					// Reset temporary storage for the first drag position of this drag session
					dragInfo.LastDragDate = displayDate.Date;			
				}
			}
		}

		/// <summary>
		/// Check to see if the element was already in the middle of a resize, if so stop it.
		/// </summary>
		protected override bool OnMouseUp( MouseEventArgs args )
		{
			if (this.isResizing)
			{
				// Consumes the mouse up that ends a resize so the base class does not act on it.
				this.isResizing = false;
				return true;
			}
			return base.OnMouseUp( args );
		}		


		#endregion  //Resize Drag & Drop
	}

	#endregion // SingleDayAppointmentUIElement

}
