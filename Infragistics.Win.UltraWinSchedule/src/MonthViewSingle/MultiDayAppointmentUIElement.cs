#region Using directives

using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

#endregion

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    #region ResizableMultiDayActivityUIElement

    /// <summary>
    /// The MultiDayActivityUIElement is resizable and corresponds to the MultiDayAppointmentUIElement
    /// </summary>
    public class ResizableMultiDayActivityUIElement : AdjustableUIElement
    {
        /// <summary>
        /// These flags record which edge the current drag is resizing. They are set on mouse down.
        /// </summary>
        bool isRightResize = false;
        bool isLeftResize = false;

        /// <summary>
        /// Initializes a new <seealso cref="ResizableMultiDayActivityUIElement"/>
        /// </summary>
        /// <param name="parent"></param>
        public ResizableMultiDayActivityUIElement( UIElement parent )
            : base( parent, true, false )
        {
        }

        #region PointInAdjustableArea

        /// <summary>
        /// Indicates whether the specified point is within an area that will
        /// cause the element to be adjusted.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
		public override bool PointInAdjustableArea( Point point )
		{
            //
            // It is resizeble from the respective corner MultiDayActivityBounds..corresponding
            // to the start and end time
			if ( point.X >= this.Rect.Left - 3 && 
				 point.X <= this.Rect.Left + 3 )
            {
                return true;
            }

			else if ( point.X >= this.Rect.Right - 3 && 
				      point.X <= this.Rect.Right + 3 &&
			     point.Y >= this.Rect.Top && point.Y <= this.Rect.Bottom )
					return true;

			return false;
		}


        /// <summary>
        /// Indicates whether the specified point is within an area that will
        /// cause the element to be adjusted.
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
		protected bool PointInLeftAdjustableArea( Point point )
		{
			if ( point.X >= this.Rect.Left - 3 && 
				 point.X <= this.Rect.Left + 3 &&
				 point.Y >= this.Rect.Top && point.Y <= this.Rect.Bottom )
            {
                return true;
            }

			return false;
		}


		/// <summary>
		/// Indicates whether the specified point is within an area that will
		/// cause the element to be adjusted.
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		protected bool PointInRightAdjustableArea( Point point )
		{
            if ( point.X >= this.Rect.Right - 3 && 
                 point.X <= this.Rect.Right + 3 &&
				point.Y >= this.Rect.Top && point.Y <= this.Rect.Bottom )
				return true;

			return false;
		}
        #endregion //PointInAdjustableArea

        #region Adjustable Members

        public override bool Adjustable
        {
            get
            {
                return true;
            }
        }

        #endregion

        #region GetAdjustableCursor

        /// <summary>
        /// The horizontal resize cursor is used everywhere in the adjustable area.
        /// </summary>
        public override System.Windows.Forms.Cursor GetAdjustableCursor( Point point )
        {
            return System.Windows.Forms.Cursors.SizeWE;
        }

        #endregion


		#region IsRightResize

		public bool IsRightResize
		{
			get
			{
				return this.isRightResize;
			}
			set
			{
				this.isRightResize = value;
			}
		}

		#endregion

		#region IsLeftResize

		public bool IsLeftResize
		{
			get
			{
				return this.isLeftResize;
			}
			set
			{
				this.isLeftResize = value;
			}
		}

		#endregion
    }
    #endregion // ResizableMultiDayActivityUIElement

    #region MultiDayAppointmentUIElement

    /// <summary>
    /// The MultiDayAppointmentUIElement draws MultiDayAppointments
    /// on the display
    /// </summary>
    public class MultiDayAppointmentUIElement : ResizableMultiDayActivityUIElement
    {
		/// <summary>
		/// These flags say whether the appointment's first and last days fall inside this element.
		/// They choose which borders are drawn and which edges can be resized.
		/// </summary>
		bool hasStartDate					= false;
		bool hasEndDate						= false;

        bool isResizing                   = false;

		/// <summary>
		/// Holds the dates for a drag that is in progress. LastDragDate has no time part, so a move
		/// that stays on the same day is ignored.
		/// </summary>
		ActivityDragInfo	dragInfo		= new ActivityDragInfo();

        #region Constructor

        /// <summary>
        /// Constructor for AppointmenUIElement
        /// </summary>
        /// <param name="parent">
        /// UIElement that serves as the parent of the UIElement
        /// </param>
        /// <param name="appointment">
        /// Appointment object.
        /// </param>
		/// <param name="hasStartDate">
		/// Indicates if the current object portion of the appointment is displayed on
		/// a date within the display area.
		/// </param>
		/// <param name="hasEndDate">
		/// Indicates if the end date portion of the appointment is displayed on
		/// a date within the display area.
		/// </param>
		public MultiDayAppointmentUIElement( UIElement parent, 
			Appointment appointment, bool hasStartDate, bool hasEndDate ) : base( parent )
        {
			this.Initialize ( appointment, hasStartDate, hasEndDate );
        }

		public void Initialize( Appointment appointment, bool hasStartDate, bool hasEndDate )
		{
			// The appointment is stored as PrimaryContext; the Appointment property reads it back
			// from there.
			this.PrimaryContext  = appointment;
			this.hasStartDate = hasStartDate;
			this.hasEndDate = hasEndDate;
		}


        #endregion //Constructor

        #region SelectableItem

        /// <summary>
        /// Returns an object representing the appointment object
        /// </summary>
        public override ISelectableItem SelectableItem
        {
            get
            {
                return this.Appointment;
            }
        }

        /// <summary>
        /// Returns the associated Appointment
        /// </summary>
        public Appointment Appointment
        {
            get
            {
				return (Appointment)this.PrimaryContext;
            }
        }
        
		/// <summary>
		/// Indicates if the current object portion of the appointment is displayed on
		/// a date within the display area.
		/// </summary>
		public bool HasStartDate
		{
			get
			{
				return this.hasStartDate;
			}
			set
			{
				this.hasStartDate = value;
			}
		}
        
		/// <summary>
		/// Indicates if the end date portion of the appointment is displayed on
		/// a date within the display area.
		/// </summary>
		public bool HasEndDate
		{
			get
			{
				return this.hasEndDate;
			}
			set
			{
				this.hasEndDate = value;
			}
		}
        #endregion //SelectableItem


		#region BorderSides

		/// <summary>
		/// Returns or sets which border sides to paint
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				Border3DSide retValue = 0;

				retValue = Border3DSide.Left | Border3DSide.Top | 
						   Border3DSide.Right | Border3DSide.Bottom |
						   Border3DSide.Middle;

				// An edge that runs on past this element has no closing border, so a split bar
				// looks continuous.
				if ( !this.HasStartDate )
					retValue &= ~Border3DSide.Left;

				if ( !this.HasEndDate )
					retValue &= ~Border3DSide.Right;

				return retValue;
			}
		}

		#endregion // BorderSides

		#region BorderStyle

		// ---------------------------------------------------------------------
		/// <summary>
		/// Specifies that this UIElement displays with a solid border
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return UIElementBorderStyle.Solid;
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
			UIElementsCollection oldChildElements = this.childElementsCollection;

			// NullOut the childElementsCollection m_member so we don't reuse 
			// it's current childeren.
			// 
			if (this.childElementsCollection != null)
				this.childElementsCollection = null;
		    
			//---------------------------------------------------------------

			this.AddChildUIElements( oldChildElements );
		}
		#endregion //PositionChildElements
        
		#region InitAppearance

		/// <summary>
		/// Called to resolve the appearance
		/// </summary>
		/// <param name="appearance">Appearance to init with</param>
		/// <param name="requestedProps">Requested properties to resolve</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraMonthViewSingleBase control = (UltraMonthViewSingleBase)this.Control;
            control.ResolveAppointmentAppearance( this.Appointment, ref appearance, ref requestedProps );
		}
        #endregion //InitAppearance

        #region Adjustable
        
		/// <summary>
		/// Indicates whether or not the element is adjustable
		/// </summary>
		/// 		
		public override bool Adjustable
		{
			get
			{
                UltraMonthViewSingleBase monthCal = (UltraMonthViewSingleBase)this.Control;
				// A locked appointment can never be resized.
				if ( this.Appointment.LockedResolved )
					return false;

				// if it has neither start nor end date, it can't be resized.
				if ( !this.hasStartDate && !this.hasEndDate )
					return false;

				// The live cursor position is used, so Adjustable reflects where the mouse is now
				// and not an event point.
				Point p = System.Windows.Forms.Cursor.Position;
				p = monthCal.PointToClient( p );

				// The left resizing area is only valid for this appointment if the 
				// activity's start date is the origin..otherwise not
				if ( PointInLeftAdjustableArea( p ) && !HasStartDate )
					return false;

				// The right resizing area is only valid for this appointment if the 
				// activity's end date is the origin..otherwise not
				if ( PointInRightAdjustableArea( p ) && !HasEndDate )
					return false;

				return true;
			}
		}
        #endregion //Adjustable

		#region OnMouseDown

		/// <summary>
		/// Called when the left mouse is pressed down on 
		/// the element. Returns true if the event is handled.
		/// </summary>
        /// <param name="args"></param>
        /// <param name="adjustableArea"></param>
        /// <param name="captureMouseForElement"></param>
        /// <returns></returns>
		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs args, 
                                             bool adjustableArea, 
                                             ref UIElement captureMouseForElement )
		{
            UltraMonthViewSingleBase ctrl = this.Control as UltraMonthViewSingleBase;

            // An edit in progress is committed before a resize starts.
            if ( adjustableArea && ctrl != null &&
                 ctrl.EditorInfoProvider.IsActivityInEditMode( this.Appointment ) )
            {
                ctrl.EditorInfoProvider.ExitEditMode( true );
            }


            #region Drag To Move
            if ( args.Button == MouseButtons.Left )
            {
                if ( adjustableArea )
                {
                    captureMouseForElement = this;
                    this.isResizing = true;

                    // Exit Edit mode
                    //
                    if ( ctrl.EditorInfoProvider.IsActivityInEditMode( this.Appointment ) )
                        ctrl.EditorInfoProvider.ExitEditMode( true );

                    DateTime dragDate;
                    if ( ctrl is UltraMonthViewSingle )
                    {
                        UltraMonthViewSingle monthViewSingle = ctrl as UltraMonthViewSingle;
                        // A press outside any day still reports the event as handled, but no
                        // resize state is set, even though isResizing is already true.
                        Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayUIElement day = monthViewSingle.GetDayUIElementFromPoint( args.X, args.Y );
                        if ( day == null )
                            return true;
                        dragDate = day.Date;
                    }
                    else
                    {
                        Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement day = this.Parent as Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement;

                        if ( day == null )
                            return true;

                        dragDate = day.Date;
                    }

					Point dragPt = new Point(args.X, args.Y);

					// Any adjustable point that is not on the right edge is treated as a left
					// resize.
					if ( this.PointInRightAdjustableArea(dragPt) )
					{
						this.IsRightResize = true;
						this.IsLeftResize = false;
					}
					else
					{
						this.IsRightResize = false;
						this.IsLeftResize = true;
					}

					// The start date keeps its time part, while LastDragDate is later compared to
					// a date with no time.
					this.dragInfo.StartDragDate = dragDate;
					this.dragInfo.LastDragDate  = dragDate;

                    return true;
                }
            }
            #endregion //Drag To Move
			return base.OnMouseDown( args, adjustableArea, ref captureMouseForElement );
		}
		#endregion // OnMouseDown

		#region OnMouseMove

		/// <summary>
		/// Called when the mouse is moved over 
		/// the element. Returns true if the event is handled.
		/// </summary>
        /// <param name="args"></param>
		protected override void OnMouseMove( System.Windows.Forms.MouseEventArgs args )
		{
            #region Drag To Move
            if ( this.isResizing == true )
            {
                UltraMonthViewSingleBase monthCal = (UltraMonthViewSingleBase)this.Control;

                DateTime dragDate;

                if ( monthCal is UltraMonthViewSingle )
                {
                    UltraMonthViewSingle monthViewSingle = monthCal as UltraMonthViewSingle;
                    Infragistics.Win.UltraWinSchedule.MonthViewSingle.DayUIElement day = monthViewSingle.GetDayUIElementFromPoint( args.X, args.Y );
                    if ( day == null )
                        return;
                    dragDate = day.Date;
                }
                else
                {
                    UltraWeekView weekView = (UltraWeekView)monthCal;
                    Infragistics.Win.UltraWinSchedule.WeekView.DayUIElement day = weekView.GetDayUIElementFromPoint( args.X, args.Y );
                    if ( day == null )
                        return;
                    dragDate = day.Date;
                }

                
                // If the control is associated with a units control, then we need to make sure
                // we are on the right owner
                //
                if ( monthCal.IsAppointmentGroupingInEffect )
                {
                    // With grouping, a move over another owner's area is ignored, so the
                    // appointment stays with its owner.
                    Owner owner = monthCal.GetOwnerFromPoint( args.X, args.Y );

                    // if this is not the owner then we shouldn't be able to drag
                    if ( owner != null && owner != this.Appointment.Owner )
                        return;
                }


				// Dates change only when the day under the mouse changes. The appointment's time
				// of day is kept, and the other end is left unchanged.
				if (monthCal.RemoveTime(dragDate) != this.dragInfo.LastDragDate)
				{		
					if (this.IsRightResize)
					{
						this.Appointment.EndDateTime = new DateTime( dragDate.Year, dragDate.Month, dragDate.Day, this.Appointment.EndDateTime.Hour, this.Appointment.EndDateTime.Minute, this.Appointment.EndDateTime.Second);
					}
					else
					{
						this.Appointment.StartDateTime = new DateTime( dragDate.Year, dragDate.Month, dragDate.Day, this.Appointment.StartDateTime.Hour, this.Appointment.StartDateTime.Minute, this.Appointment.StartDateTime.Second);
					}
					// All child elements are marked dirty so every split bar is laid out again
					// with the new dates.
					monthCal.GetControlUIElement().DirtyChildElements( true );

					this.dragInfo.LastDragDate = monthCal.RemoveTime(dragDate);
				}
            }
            #endregion //Drag To Move
		}
		#endregion // OnMouseMove
        
		#region OnMouseUp

		/// <summary>
		/// Called when the left mouse is released on 
		/// the element. 
		/// </summary>
        /// <param name="args"></param>
		protected override bool OnMouseUp( System.Windows.Forms.MouseEventArgs args )
		{
            // Ending a resize consumes the mouse up so the base class does not treat it as a
            // click.
            if ( this.isResizing == true )
            {
                this.isResizing = false;
                return true;
            }
			return base.OnMouseUp( args );
		}
		#endregion // OnMouseUp
        
		#region AddChildUIElements

		// -------------------------------------------------------------------------
		/// <summary>
		/// Adds the child UI elements
		/// </summary>
		private void AddChildUIElements( UIElementsCollection oldElements )
		{
            UltraMonthViewSingleBase monthCal = (UltraMonthViewSingleBase)this.Control;
            MultiDayAppointmentSubjectUIElement subjectUIElem = UIElement.ExtractExistingElement( oldElements,
                typeof( MultiDayAppointmentSubjectUIElement ), true ) as MultiDayAppointmentSubjectUIElement;
            
            if ( subjectUIElem == null )
                subjectUIElem = new MultiDayAppointmentSubjectUIElement( this );

            MultiDayAppointmentTimeUIElement startTimeElem = null;
            MultiDayAppointmentTimeUIElement endTimeElem = null;
            
			// The start time shows only on the bar that holds the start date, and never for
			// all-day events.
			if ( !this.Appointment.AllDayEvent &&
				this.HasStartDate &&
				monthCal.TimeDisplayStyle != TimeDisplayStyleEnum.None )
				startTimeElem = new MultiDayAppointmentTimeUIElement( this, true );

			if ( monthCal.TimeDisplayStyle != TimeDisplayStyleEnum.None &&
				monthCal.AppointmentEndTimeVisible && 
				!this.Appointment.AllDayEvent &&
				this.HasEndDate )
				endTimeElem = new MultiDayAppointmentTimeUIElement( this, false );
            
			Rectangle rect = this.RectInsideBorders;				
			int subjectLeft = rect.Left;
			int subjectRight = rect.Right;

            if ( startTimeElem != null )
            {
                this.ChildElements.Add( startTimeElem );
				// The subject fills the space between the time elements, or the full inner width
				// if there are none.
				subjectLeft = startTimeElem.Rect.Right;
            }

            if ( endTimeElem != null )
            {
                this.ChildElements.Add( endTimeElem );
				subjectRight = endTimeElem.Rect.Left;
            }

			subjectUIElem.Rect = new Rectangle( subjectLeft, rect.Top, subjectRight - subjectLeft, rect.Height );
			
            this.ChildElements.Add( subjectUIElem );
		}
        #endregion //AddChildUIElements
        
		#region GetEditControlRect

        /// <summary>
        /// Returns the editor rect: the full inner width, inset 2 pixels top and bottom. For
        /// example, height 20 gives 16.
        /// </summary>
        internal Rectangle GetEditControlRect( )
        {
            // Don't center. We want it to take up the full width of the appointment 
            // element.
            //
            int top = Rect.Top + 2;
            int height = Rect.Height - 4;

            // Use border widths of this element, not the days element.
            //
            Rectangle bounds = this.RectInsideBorders;

            return new Rectangle( bounds.Left, top, bounds.Width, height ); 
        }

		#endregion //GetEditControlRect
    }

    #endregion // MultiDayAppointmentUIElement
}
