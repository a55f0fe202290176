#region Using directives

using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	#region TimeSlotUIElement class


    /// <summary>
    /// UI Element that is responsible for displaying timeslots.  Does not contain any child elements.
    /// </summary>
    public class TimeSlotUIElement : UIElement
	{
		#region Private vars

		private int timeSlotIndex;
		private bool isFirstTimeSlot;
		private bool inFirstVisibleDay;
		private MouseButtons lastMouseDownButton = MouseButtons.None;

		/// <summary>
		/// Determines the maximum width of the left edge 'color bar' that identifies which resource a bar of time
		/// belongs to (when organizing by resources).
		/// </summary>
		internal static readonly int COLOR_BAR_WIDTH = 6;

		#endregion Private vars

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">UI Element that will be the parent of this new element.</param>
		/// <param name="timeSlotIndex">Index in the collection of TimeSlot objects that the new element will represent.</param>
		/// <param name="isFirstTimeSlot">True if the timeslot the new element will represent is the very first of the day.</param>
		/// <param name="inFirstVisibleDay">True of the timeslot the new element will represent is part of the visible day that is furthest to the left.</param>
		public TimeSlotUIElement( UIElement parent, int timeSlotIndex, bool isFirstTimeSlot, bool inFirstVisibleDay )
			: base( parent )
		{
			this.timeSlotIndex = timeSlotIndex;
			this.isFirstTimeSlot = isFirstTimeSlot;
			this.inFirstVisibleDay = inFirstVisibleDay;

			this.PrimaryContext = this.DayView.TimeSlots[ timeSlotIndex ];
		}

		#endregion Constructor

		#region Overrides

		#region DrawBorders

		/// <summary>
		/// Overridden. Does nothing.
		/// </summary>
		/// <param name="drawParams">Parameter object containing things such as the Graphics object to draw onto and the current region to draw within.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
		}

		#endregion DrawBorders

		#region InitAppearance

		/// <summary>
		/// Overridden. Fills the given appearance object with the appropriate property values to be used by this
		/// UIElement.
		/// </summary>
		/// <param name="appearance">Appearance object to fill with property values.</param>
		/// <param name="requestedProps">The property or properties that should be resolved for the given flags value.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Border colour is remembered separately because GetDefaultAppearancePropertyValues
			// may clear the BorderColor flag while resolving; the Office2003 intra-hour lightening
			// still runs when this is true.
			bool adjustBorderColor = ( ( AppearancePropFlags.BorderColor & requestedProps ) == AppearancePropFlags.BorderColor );
			UltraDayView dayView = this.DayView;
			Owner owner = null;
			// With DayFirst grouping no owner is looked up, so owner-level timeslot appearances
			// are skipped and only the timeslot and control levels are merged.
			if ( dayView.GroupingStyle != DayViewGroupingStyle.OwnerWithinDate )
			{
				DayUIElement dayElem = this.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;
				if ( dayElem != null )
				{
                    owner = dayElem.Owner;
				}
			}

			TimeSlot timeSlot = dayView.TimeSlots[ timeSlotIndex ];			
			// Selection is checked against the direct parent's owner (Owner property), while the
			// appearance owner above comes from the nearest DayUIElement ancestor.
			bool isSelected = dayView.IsDateTimeInSelectedTimeSlotRange( this.StartDateTime, this.Owner );
			bool inWorkingHour = IsInWorkingHour( dayView );
			// Merge order sets precedence: owner, then timeslot, then control, then built-in
			// defaults, then the control's general Appearance; MergeData fills only properties
			// still requested, so the first level to set a property wins.
			if ( ( dayView.HideSelection == false ) && ( isSelected ) )
			{
				if ( ( owner != null ) && ( owner.HasSelectedTimeSlotAppearance ) )
				{
					owner.SelectedTimeSlotAppearance.MergeData( ref appearance, ref requestedProps );
				}

				if ( timeSlot.HasSelectedAppearance )
				{
					timeSlot.SelectedAppearance.MergeData( ref appearance, ref requestedProps );
				}

				if ( dayView.HasSelectedTimeSlotAppearance )
				{
					dayView.SelectedTimeSlotAppearance.MergeData( ref appearance, ref requestedProps );
				}

				GetDefaultAppearancePropertyValues( dayView, ref appearance, ref requestedProps, adjustBorderColor, isSelected, inWorkingHour, timeSlot );

				if (dayView.HasAppearance)
				{
					dayView.Appearance.MergeData(ref appearance, ref requestedProps);				
				}
			}
			else if ( inWorkingHour )
			{
				if ( ( owner != null ) && ( owner.HasWorkingHourTimeSlotAppearance ) )
				{
					owner.WorkingHourTimeSlotAppearance.MergeData( ref appearance, ref requestedProps );
				}

				if ( timeSlot.HasWorkingHourAppearance )
				{
					timeSlot.WorkingHourAppearance.MergeData( ref appearance, ref requestedProps );
				}

				if ( dayView.HasWorkingHourTimeSlotAppearance )
				{
					dayView.WorkingHourTimeSlotAppearance.MergeData( ref appearance, ref requestedProps );
				}

				// This branch passes the IsSelected property where the other two pass the local
				// isSelected; both come from the same selection test.
				GetDefaultAppearancePropertyValues( dayView, ref appearance, ref requestedProps, adjustBorderColor, IsSelected, inWorkingHour, timeSlot );
				
				if ( dayView.HasAppearance )
				{
					dayView.Appearance.MergeData( ref appearance, ref requestedProps );
				}
			}
			else 
			{
				if ( ( owner != null ) && ( owner.HasNonWorkingHourTimeSlotAppearance ) )
				{
					owner.NonWorkingHourTimeSlotAppearance.MergeData( ref appearance, ref requestedProps );
				}

				if ( timeSlot.HasNonWorkingHourAppearance )
				{
					timeSlot.NonWorkingHourAppearance.MergeData( ref appearance, ref requestedProps );
				}

				if ( dayView.HasNonWorkingHourTimeSlotAppearance )
				{
					dayView.NonWorkingHourTimeSlotAppearance.MergeData( ref appearance, ref requestedProps );
				}

				GetDefaultAppearancePropertyValues( dayView, ref appearance, ref requestedProps, adjustBorderColor, isSelected, inWorkingHour, timeSlot );
				
				if ( dayView.HasAppearance )
				{
					dayView.Appearance.MergeData( ref appearance, ref requestedProps );
				}
			}

			// Unset the AppearancePropFlags.BorderColor flag before the base class resolves, so
			// the base never sees a border-colour request from this element.
			requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#region GetDefaultAppearancePropertyValues

		private void GetDefaultAppearancePropertyValues( UltraDayView dayView,
														ref AppearanceData appearance, 
														ref AppearancePropFlags requestedProps,
													   bool adjustBorderColor,
													   bool isSelected,
													   bool inWorkingHour,
													   TimeSlot timeSlot )
		{
			// With HideSelection on, a selected slot takes working or non-working defaults instead
			// of the selection colour.
			if ( dayView.HideSelection )
			{
				isSelected = false;
			}

			// Gradients default to None so timeslots fill with a flat colour unless an appearance
			// level sets a gradient.
			if (((requestedProps & AppearancePropFlags.BackGradientStyle) == AppearancePropFlags.BackGradientStyle) && (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle)))
			{
				appearance.BackGradientStyle = GradientStyle.None;		
				requestedProps = requestedProps & ~AppearancePropFlags.BackGradientStyle;
			}

			// BorderAlpha is dropped from the request without being given a value, so no later
			// resolution step supplies it.
			if ((requestedProps & AppearancePropFlags.BorderAlpha) != 0)
			{
                requestedProps &= ~AppearancePropFlags.BorderAlpha;
			}

			// Only Standard and Office2003 styles get default back colours; any other style leaves
			// BackColor to the base class.
			if ( dayView.CalendarLook.ViewStyle == ViewStyle.Standard )
			{
				if ( isSelected )
				{					
					if ( ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor ) 
						&& (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)))
					{
						appearance.BackColor = Color.MidnightBlue;					
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}
				}
				else if ( inWorkingHour )
				{
					
					if ( ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor ) 
						&& (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)))
					{
						appearance.BackColor = dayView.DefaultWorkingHourTimeSlotBackColor;					
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}
				}
				else
				{
					if ( ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor ) && (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)))
					{
						appearance.BackColor = dayView.DefaultNonWorkingHourTimeSlotBackColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}
				}
			}
			else if ( dayView.CalendarLook.ViewStyle == ViewStyle.Office2003 )
			{
				if ( isSelected )
				{
					if ( ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor ) && (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)))
					{
						appearance.BackColor = SystemColors.Highlight;					
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}
				}
				else if ( inWorkingHour )
				{
					if ( ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor ) && (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)))
					{
						appearance.BackColor = dayView.DefaultWorkingHourTimeSlotBackColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}
				}
				else
				{
					if ( ( ( requestedProps & AppearancePropFlags.BackColor ) == AppearancePropFlags.BackColor ) && (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)))
					{
						appearance.BackColor = dayView.DefaultNonWorkingHourTimeSlotBackColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
					}
				}

				
				// adjustBorderColor keeps this branch running even if the flag was cleared by an
				// earlier merge, so the intra-hour lightening still happens.
				if ( ( ( requestedProps & AppearancePropFlags.BorderColor ) == AppearancePropFlags.BorderColor ) || adjustBorderColor )
				{
					if ( !appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) )
					{
						appearance.BorderColor = inWorkingHour ? Outlook2003Colors.WorkingHourTimeSlotBorderColor : 
																 Outlook2003Colors.NonWorkingHourTimeSlotBorderColor;
						requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
					}

					// The default border colors defined in Outlook2003Colors are for timeslots that start and end their minute ranges
					// at a value that is a multiple of the hour.  If this is a timeslot that starts and ends its minute range at a value
					// that is not a multiple of the hour (ex. 00:30-02:30), then we'll alter the default border color so that it is
					// a little lighter.
					if ( timeSlot.StartTime.Minute != 0 )
					{
						appearance.BorderColor = Outlook2003Colors.GetIntraHourTimeSlotBorderColor( appearance.BorderColor );
					}
				}
			}
		}

		#endregion GetDefaultAppearancePropertyValues

		#region IsInWorkingHour

		/// <summary>
		/// Compares times of day only: both sides are put on the same arbitrary date so the
		/// calendar date cannot affect the result.
		/// </summary>
		private bool IsInWorkingHour( UltraDayView dayView )
		{
			TimeSlot timeSlot = dayView.TimeSlots[ this.TimeSlotIndex ];
			DateTime timeSlotWithArbitraryDate = new DateTime( 1, 1, 1, timeSlot.StartTime.Hour, timeSlot.StartTime.Minute, 0 );

			// Assumes the parent is a DayUIElement whose DateTime context is the visible day; any
			// other parent throws an InvalidCastException.
			DateTime outVisibleDay = (DateTime)((DayUIElement)this.Parent).GetContext( typeof( DateTime ) );
			DayOfWeek dayOfWeek = dayView.CalendarInfo.DaysOfWeek[outVisibleDay.DayOfWeek];
			if ( dayOfWeek.IsWorkDay == false )
			{
				return false;
			}

			DateTime workDayStartTime = new DateTime( 1, 1, 1, dayOfWeek.WorkDayStartTime.Hour, dayOfWeek.WorkDayStartTime.Minute, 0 );
			// One minute is subtracted so the end is inclusive. Example: a work day ending 17:00
			// gives 16:59, so a 17:00 slot is non-working and a 16:30 slot is working.
			DateTime workDayEndTime = new DateTime( 1, 1, 1, dayOfWeek.WorkDayEndTime.AddMinutes( -1 ).Hour, dayOfWeek.WorkDayEndTime.AddMinutes( -1 ).Minute, 0 );

			bool retVal;
			if ( ( timeSlotWithArbitraryDate >= workDayStartTime ) && ( timeSlotWithArbitraryDate <= workDayEndTime ) )
			{
				retVal = true;
			}
			else
			{
				retVal = false;
			}
			return retVal;
		}

		#endregion IsInWorkingHour

		#endregion InitAppearance

		#region DrawForeground

		/// <summary>
		/// Overridden. Draws small bar on left edge if the day view is displaying resources for the time band and/or an indicator of idle times.
		/// </summary>
		/// <param name="drawParams">Parameter object containing things such as the Graphics object to draw onto and the current region to draw within.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			UltraDayView dayView = drawParams.ControlElement.Control as UltraDayView;

			// Each line below leaves the first COLOR_BAR_WIDTH pixels for the idle-time or
			// resource colour bar.
			Rectangle rect = this.RectInsideBorders;
			Color borderColor = Color.Empty;
			Pen borderPen = null;
			Pen brush;
			AppearanceData appearance = drawParams.AppearanceData;
			if ( appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				(borderColor) = appearance.BorderColor;
				(borderPen) = drawParams.GetPen( DrawCache.PenType.Border, borderColor );
			}
			Pen controlDark = drawParams.GetPen( DrawCache.PenType.ControlDark, SystemColors.ControlDark );
			Pen controlDarkDark = drawParams.GetPen( DrawCache.PenType.ControlDarkDark, SystemColors.ControlDarkDark );
			if ( borderColor != Color.Empty )
			{
				brush = borderPen;
			}
			else
			{
				brush = controlDark;
			}
			// The top line is drawn one pixel above the element, over the previous slot's last
			// row, so adjacent slots share a single separator.
			drawParams.Graphics.DrawLine( brush, new Point( rect.Left + COLOR_BAR_WIDTH + 1, rect.Top - 1 ), new Point( rect.Right - 1, rect.Top - 1 ) );
            
			// In the Standard theme there is a solid border at the bottom of the timeslot.
			if ( dayView.CalendarLook.ViewStyle == ViewStyle.Standard )
			{
				drawParams.Graphics.DrawLine( brush, new Point( rect.Left + COLOR_BAR_WIDTH + 1, rect.Bottom - 1 ), new Point( rect.Right - 1, rect.Bottom - 1 ) );
			}

			// In Office2003 style, pens for slots outside the first visible day are replaced with
			// WindowText; the left edge still uses the border pen when a border colour is set.
			if ( ( !InFirstVisibleDay ) && ( dayView.CalendarLook.ViewStyle == ViewStyle.Office2003 ) )
			{
				controlDark = drawParams.GetPen( DrawCache.PenType.Border, SystemColors.WindowText );
			}
			if ( this.InFirstVisibleDay )
			{
				brush = controlDark;
			}
			else if ( borderColor != Color.Empty )
			{
				brush = borderPen;
			}
			else
			{
				brush = controlDarkDark;
			}
			// Left edge of the element, the outer edge of the colour bar.
			drawParams.Graphics.DrawLine( brush, new Point( rect.Left, rect.Top ), new Point( rect.Left, rect.Bottom ) );
			if ( dayView.CalendarLook.ViewStyle == ViewStyle.Office2003 )
			{
				controlDark = drawParams.GetPen( DrawCache.PenType.Border, SystemColors.WindowText );
			}
			if ( borderColor != Color.Empty )
			{
				brush = borderPen;
			}
			else
			{
				brush = controlDarkDark;
			}
			// Divider between the colour bar and the slot body, at x = Left + COLOR_BAR_WIDTH.
			drawParams.Graphics.DrawLine( brush, new Point( rect.Left + COLOR_BAR_WIDTH, rect.Top ), new Point( rect.Left + COLOR_BAR_WIDTH, rect.Bottom ) );

			// Fills the strip between the two vertical lines: Width is COLOR_BAR_WIDTH - 1
			// starting one pixel in, so neither line is painted over.
			Rectangle resourcesRightSideArea = rect;
			resourcesRightSideArea.X += 1;
			resourcesRightSideArea.Width = COLOR_BAR_WIDTH - 1;
			Brush resourceBrush = drawParams.CreateSolidBrush( dayView.IdleTimeBarColor );
            drawParams.Graphics.FillRectangle( resourceBrush, resourcesRightSideArea );
            // The brush is disposed here because CreateSolidBrush returns a new brush, unlike the
            // cached pens from GetPen.
            resourceBrush.Dispose();

            int returnStartPixel = 0;
            int returnEndPixel = 0;
			// Part of the bar covered by appointments shown in the all-day area is overpainted in
			// blue over the idle-time colour.
			if ( GetPortionOfTimeSlotUsedByAllDayEvents( ref returnStartPixel, ref returnEndPixel ) )
			{
				resourcesRightSideArea.Y += returnStartPixel;
				// The + 1 makes the end pixel inclusive.
				resourcesRightSideArea.Height = returnEndPixel - returnStartPixel + 1;
				Brush brush3 = drawParams.CreateSolidBrush( System.Drawing.Color.Blue );
				drawParams.Graphics.FillRectangle( brush3, resourcesRightSideArea );
                brush3.Dispose();
            }
		}

		#endregion

		#endregion Overrides

		#region Properties

		#region SelectableItem

		/// <summary>
		/// Overridden. Returns a SelectableTimeSlot object that corresponds to the DateTime in this ui element (for selection of a time range).
		/// </summary>
		public override ISelectableItem SelectableItem
		{ 
			get 
			{
				// A new SelectableTimeSlot is built on every call, so two reads return different
				// objects for the same slot.
				return new SelectableTimeSlot( this.DayView,
											   this.StartDateTime,
											   this.EndDateTime, 
											   SelectableTimeSlotType.TimeSlotSelection, 
											   this.OverallPosition, 
											   this.Owner );
			}
		}

		#endregion SelectableItem

		#region DayView

		internal UltraDayView DayView
		{ 
			get { return (UltraDayView)this.Control; }
		}

		#endregion DayView

		#region TimeSlotIndex

		internal int TimeSlotIndex
		{ 
			get
			{
				return this.timeSlotIndex;
			}
			set
			{
				if ( value == this.timeSlotIndex )
					return;

				this.timeSlotIndex = value;

				// Update the primary context for this ui element so that it reflects
				// the time slot it now represents.
				this.PrimaryContext = this.DayView.TimeSlots[ this.timeSlotIndex ];
			}
		}

		#endregion

		#region OverallPosition

		internal int OverallPosition
		{ 
			get
			{
				UltraDayView dayView = this.DayView;
				int visibleDayIndex = dayView.VisibleDays.GetIndexOf( this.VisibleDay );
				// Position counts across all visible days. Example: 48 slots per day, third
				// visible day (index 2), slot 5 gives 2 * 48 + 5 = 101.
				return visibleDayIndex * dayView.TotalTimeSlots + this.TimeSlotIndex;
			}
		}

		#endregion

		#region TimeSlot

		internal TimeSlot TimeSlot
		{
			get
			{
				return this.DayView.TimeSlots[ this.TimeSlotIndex ];
			}
		}

		#endregion

		#region IsFirstTimeSlot

		internal bool IsFirstTimeSlot
		{ 
			get
			{
				return this.isFirstTimeSlot;
			}
			set
			{
				this.isFirstTimeSlot = value;
			}
		}

		#endregion

		#region InFirstVisibleDay

		internal bool InFirstVisibleDay
		{ 
			get
			{
				return this.inFirstVisibleDay;
			}
			set
			{
				this.inFirstVisibleDay = value;
			}
		}

		#endregion

		#region StartDateTime

        internal DateTime StartDateTime
		{ 
			get
			{
                TimeSlot timeslot = this.TimeSlot;
                // Only the date part of the parent's context is used; the time of day comes from
                // the TimeSlot, so the parent's context must be a DateTime.
                DateTime dateContext = (DateTime)this.Parent.GetContext( typeof( DateTime ) );
                return dateContext.Date.Add( timeslot.StartTime.TimeOfDay );				
            }
		}

		#endregion StartDateTime

		#region EndDateTime

		internal DateTime EndDateTime
		{ 
			get
			{
                TimeSlot timeslot = this.TimeSlot;
                DateTime dateContext = (DateTime)this.Parent.GetContext( typeof( DateTime ) );
                // EndTime's time of day is added to the same date, so a slot ending at midnight
                // yields the start of this date, not the next day.
                return dateContext.Date.Add( timeslot.EndTime.TimeOfDay );				
            }
		}

		#endregion EndDateTime

		#region IsSelected

		internal bool IsSelected
		{ 
			get
			{
				return this.DayView.IsDateTimeInSelectedTimeSlotRange( this.StartDateTime, this.Owner );
			}
		}

		#endregion

		#region VisibleDay

		internal VisibleDay VisibleDay
		{ 
			get
			{
				// Looks the visible day up by date; OverallPosition depends on this returning the
				// day that contains the slot.
				return this.DayView.VisibleDays[ this.StartDateTime.Date ];
			}
		}

		#endregion

		#region Owner

		internal Owner Owner
		{ 
			get
			{
				// Null when the parent is not a DayUIElement; callers treat a null owner as "no
				// owner filter".
				DayUIElement dayElem = this.Parent as DayUIElement;
				if ( dayElem == null )
				{
					return null;
				}

				return dayElem.Owner;
			}
		}

		#endregion Owner

		#endregion Properties

		#region Methods

        #region GetPortionOfTimeSlotUsedByAllDayEvents

        /// <summary>
        /// Finds the part of this slot covered by non-all-day appointments shown in the all-day
        /// area and returns it as pixel offsets from the slot's top; returns false if none overlap.
        /// </summary>
        internal bool GetPortionOfTimeSlotUsedByAllDayEvents( ref int returnStartPixel, ref int returnEndPixel )
        {
            UltraDayView dayView = this.DayView;
            // 99 and -1 are "not found" sentinels; the 99 start assumes no slot interval reaches
            // 99 minutes.
            int startPortionOfTimeSlotUsedByAllDayEventInMinutes = 99;
            int endPortionOfTimeSlotUsedByAllDayEventInMinutes = -1;
            TimeSlot timeSlot = dayView.TimeSlots[ this.TimeSlotIndex ];            
            DateTime dateContext = (DateTime)this.Parent.GetContext( typeof( DateTime ) );
            DateTime timeSlotStart = dateContext.Date.Add( timeSlot.StartTime.TimeOfDay );
            // One minute is added to the end, matching slots whose EndTime is their last minute.
            // Example: a 09:00-09:29 slot tests 09:00 to 09:30.
            DateTime timeSlotEnd = dateContext.Date.Add( timeSlot.EndTime.TimeOfDay ).AddMinutes( 1 );

			Owner owner = null;
			if ( dayView.GroupingStyle != DayViewGroupingStyle.OwnerWithinDate )
			{
				DayUIElement dayElem = this.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;
				if ( dayElem != null )
				{
					owner = dayElem.Owner;
				}
			}

			// An event counts when its start or its end touches the slot's start or end; an event
			// lying strictly inside the slot without touching either boundary is not counted.
			foreach ( AllDayEvent allDayEvent in dayView.AllDayEventManager.Events )
			{
                if ( (allDayEvent.EventReference is Appointment) &&
					(((Appointment)allDayEvent.EventReference).AllDayEvent == false) && 
					(dayView.DisplayAppointmentInAllDayEventArea( (Appointment)allDayEvent.EventReference ) ) &&
					((owner == null) || (((Appointment)allDayEvent.EventReference).IsAssociatedWithOwner( owner ))) && 
					(((timeSlotStart >= allDayEvent.StartTime) && (timeSlotStart <= allDayEvent.EndTime)) || ((timeSlotEnd >= allDayEvent.StartTime) && (timeSlotEnd <= allDayEvent.EndTime))) )
                {
                    if ( allDayEvent.StartTime <= timeSlotStart )
                    {
                        startPortionOfTimeSlotUsedByAllDayEventInMinutes = 0;
                    }
					else
					{
						TimeSpan timeSpan = allDayEvent.StartTime - timeSlotStart;
						if ( timeSpan.TotalMinutes < startPortionOfTimeSlotUsedByAllDayEventInMinutes )
						{
							startPortionOfTimeSlotUsedByAllDayEventInMinutes = Convert.ToInt32( timeSpan.TotalMinutes );
						}
					}
                    if ( allDayEvent.EndTime >= timeSlotEnd )
                    {
                        endPortionOfTimeSlotUsedByAllDayEventInMinutes = (int)dayView.TimeSlotInterval;
                    }
                    else
                    {
                        // The end offset is measured from the slot start, so it is compared with
                        // the interval in minutes; an end past the slot was handled above.
                        TimeSpan timeSpan = allDayEvent.EndTime - timeSlotStart;
                        if ( timeSpan.TotalMinutes > endPortionOfTimeSlotUsedByAllDayEventInMinutes )
                        {
                            endPortionOfTimeSlotUsedByAllDayEventInMinutes = Convert.ToInt32( timeSpan.TotalMinutes );
                        }
                    }
                    // Once the whole slot is covered, further events cannot widen the range.
                    if ( ( startPortionOfTimeSlotUsedByAllDayEventInMinutes == 0 ) && ( endPortionOfTimeSlotUsedByAllDayEventInMinutes == (int)dayView.TimeSlotInterval ) )
                    {
                        break;
                    }
                }
			}
			// Both sentinels must have changed; one alone means no matching event was found.
			if ( ( startPortionOfTimeSlotUsedByAllDayEventInMinutes != 99 ) && ( endPortionOfTimeSlotUsedByAllDayEventInMinutes != -1 ) )
			{
				// Minutes are scaled to pixels. Example: 30-minute interval, 20-pixel slot,
				// covered from minute 15 to 30 gives pixels 10 to 20.
				float portion = ((float)startPortionOfTimeSlotUsedByAllDayEventInMinutes / (float)(int)dayView.TimeSlotInterval);
				returnStartPixel = Convert.ToInt32( (portion * (float)dayView.TimeSlotHeight) );
				// Clamped to 1 so the end pixel never passes the slot height.
				portion = Math.Min( 1f, ((float)endPortionOfTimeSlotUsedByAllDayEventInMinutes / (float)(int)dayView.TimeSlotInterval) );
				returnEndPixel = Convert.ToInt32( (portion * (float)dayView.TimeSlotHeight) );
				return true;
			}
			return false;
		}
        #endregion GetPortionOfTimeSlotUsedByAllDayEvents

        #region IsXCoordinateInElement
        /// <summary>
        /// Determines if the given x-coordinate is within this element.
        /// </summary>
        /// <param name="xCoordinate">X Coordinate to check.</param>
        /// <returns>True if given X Coordinate is within this element, otherwise false.</returns>
        internal bool IsXCoordinateInElement( int xCoordinate )
        {
            Rectangle rect = this.Rect;            
            // Tests only the x coordinate by pairing it with the element's own Top, which
            // Rectangle.Contains always counts as inside.
            return rect.Contains( xCoordinate, this.Rect.Top ); 
        }
        #endregion IsXCoordinateInElement

        #region IsYCoordinateInElement
        /// <summary>
        /// Determines if the given y-coordinate is within this element.
        /// </summary>
        /// <param name="yCoordinate">Y Coordinate to check.</param>
        /// <returns>True if given Y Coordinate is within this element, otherwise false.</returns>
        internal bool IsYCoordinateInElement( int yCoordinate )
        {           
            Rectangle rect = this.Rect;            
            // Tests only the y coordinate by pairing it with the element's own Left.
            return rect.Contains( this.Rect.Left, yCoordinate ); 
        }
        #endregion IsYCoordinateInElement

		#region OnDoubleClick

		/// <summary>
		/// Overridden. Gets called whenever the mouse is double-clicked over this element.
		/// </summary>
		/// <param name="adjustableArea">Indicates whether or not the double-click occurred within this element's adjustable area.</param>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			// Call the base class's implementation first
			base.OnDoubleClick( adjustableArea );

			// Get a reference to the associated UltraDayView object.
			UltraDayView dayView = this.DayView;

            // Only a left-button double-click opens the dialog; the button is recorded in
            // OnMouseDown because this override gets no mouse arguments.
            if ( (dayView.AutoAppointmentDialog) && (this.lastMouseDownButton == MouseButtons.Left) )
            {				
                DayUIElement dayUIElement = this.GetAncestor( typeof( DayUIElement ) ) as DayUIElement;
                Owner owner;
				if (dayUIElement != null)
				{
					owner = dayUIElement.Owner;
				} 
				else
				{
					// With no DayUIElement ancestor the control's active owner is used, and the
					// lock check applies to that owner.
					owner = dayView.ActiveOwner;
				}

                if ( owner != null && owner.Locked == true)
                {
                    return;
                }
                
                //If there is an In-Place Edit in progress, close it without applying It.
                //This will prevent 2 AppointmentDialogs from being open at the same time.
                dayView.InPlaceApptEditManager.EndCurrentEdit(true);
                dayView.DisplayAppointmentDialog( false, this.StartDateTime, owner );
            }
		}
		#endregion OnDoubleClick

		#region OnMouseDown
		/// <summary>
		/// Overridden. Called when a mouse down occurs when the mouse is in the ui element. Will start up the click and drag handling.
		/// </summary>
		/// <param name="e">MouseEventArgs object that contains state related to the mouse event that occurred.</param>
		/// <param name="adjustableArea">True if the mouse down occurred within an ui element's adjustable area.</param>
		/// <param name="captureMouseForElement">If an ui which wants to capture the mouse for element all subsequent notifications is returned.</param>
		/// <returns>True if processing should be canceled for this message.</returns>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
            bool retVal = base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
            // Recorded after the base call so the value is set whatever the base returns.
            this.lastMouseDownButton = e.Button;
         
			
			return retVal;
		}
		#endregion OnMouseDown

		#endregion Methods
	}
	#endregion TimeSlotUIElement class

	#region TopLeftAreaUIElement class
    /// <summary>
    /// UI Element that is responsible for drawing the contents of the small area above the very top-left corner (above the 'All Days' label).
    /// May contain child elements.
    /// </summary>
	public class TopLeftAreaUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">UI Element that will be the parent of this new element.</param>
        public TopLeftAreaUIElement( UIElement parent )
            : base( parent )
		{
		}

		#endregion Constructor

		#region Overrides

		#region DrawImageBackground

		/// <summary>
		/// Overridden. Does nothing.
		/// </summary>
		/// <param name="drawParams">Parameter object containing things such as the Graphics object to draw onto and the current region to draw within.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		#endregion DrawImageBackground

		#region DrawBorders

		/// <summary>
		/// Overridden. Does nothing.
		/// </summary>
		/// <param name="drawParams">Parameter object containing things such as the Graphics object to draw onto and the current region to draw within.</param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
		}

		#endregion DrawBorders

		#region InitAppearance

		/// <summary>
		/// Overridden. Fills the given appearance object with the appropriate property values to be used by this
		/// UIElement. 
		/// </summary>
		/// <param name="appearance">Appearance object to fill with property values.</param>
		/// <param name="requestedProps">The property or properties that should be resolved for the given flags value.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.DayView.ResolveTimeSlotDescriptorAppearance( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance

		#endregion Overrides

		#region Properties

		#region DayView

		internal UltraDayView DayView
		{ 
			get { return (UltraDayView)this.Control; }
		}

		#endregion DayView

		#endregion Properties

		#region Methods
		#region PositionChildElements
		/// <summary>
		/// Sets the position of the child elements so that they appear correctly.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraDayView dayView = this.DayView;

            // Old children are held so existing time-zone labels can be reused; clearing the field
            // makes ChildElements start an empty collection.
            UIElementsCollection preserveElements = this.childElementsCollection;
            this.childElementsCollection = null;

			// The InitAppearance method resolves the TimeSlotDescriptor appearance.
			AppearanceData appearance = new AppearanceData();

			AppearancePropFlags requestedProps = AppearancePropFlags.FontData |
				AppearancePropFlags.TextHAlign | 
				AppearancePropFlags.TextVAlignAsString |
				AppearancePropFlags.TextTrimming | 
				AppearancePropFlags.AlphaLevel |
				AppearancePropFlags.Image |
				AppearancePropFlags.ImageHAlign |
				AppearancePropFlags.ImageVAlignAsString;
			this.InitAppearance(ref appearance, ref requestedProps);

			#region Image UIElement
			System.Drawing.Image image;

            // Only a System.Drawing.Image is shown; any other kind of image value in the
            // appearance is ignored.
            if (appearance.Image != null && appearance.Image is System.Drawing.Image)
			{
                #region Logic for positioning image
				image = (Image)appearance.Image;
				HAlign hAlign;
				VAlign vAlign;
				hAlign = HAlign.Default;
				vAlign = VAlign.Default;                

                ImageUIElement pictureElement = new ImageUIElement( this, image );

                if (appearance.ImageHAlign == HAlign.Default)
				{
					hAlign = HAlign.Center;
				}
				else
				{
                    hAlign = appearance.ImageHAlign;
				}
                
				if ( appearance.ImageVAlign == VAlign.Default )
				{
					vAlign = VAlign.Middle;
				}
				else
				{
                    vAlign = appearance.ImageVAlign;
                }

				// A 2-pixel margin is left on each side. Example: a 60x40 area becomes 56x36 at
				// offset (2,2).
				Rectangle rect = this.RectInsideBorders;
				rect.X += 2;
				rect.Width -= 2;
				rect.Width -= 2;
				rect.Y += 2;
				rect.Height -= 2;
				rect.Height -= 2;
				// An image wider or taller than the area is not shrunk here; the rectangle just
				// keeps the full area in that dimension.
				switch ( hAlign ) // justify left or right
				{
					case HAlign.Left:
					case HAlign.Default:
						if ( image.Width < rect.Width )
						{
							rect.Width = image.Width;
						}
						break;
					case HAlign.Center:
						if ( image.Width < rect.Width )
						{
							rect.X += (rect.Width - image.Width) / 2;
							rect.Width = image.Width;
						}
						break;
					case HAlign.Right:
						if ( image.Width < rect.Width )
						{
							rect.X = rect.Right - image.Width;
							rect.Width = image.Width;
						}
						break;
				}
				switch ( vAlign )
				{
					case VAlign.Top:
						if ( image.Height < rect.Height )
						{
							rect.Height = image.Height;
						}
						break;
					case VAlign.Default:
					case VAlign.Middle:
						if ( image.Height < rect.Height )
						{
							rect.Y += (rect.Height - image.Height) / 2;
							rect.Height = image.Height;
						}
						break;
					case VAlign.Bottom:
						if ( image.Height < rect.Height )
						{
							rect.Y = rect.Bottom - image.Height;
							rect.Height = image.Height;
						}
						break;
				}
				pictureElement.Rect = rect;
                #endregion Logic for positioning image

                this.ChildElements.Add( pictureElement );
            }
			#endregion Image UIElement

			string currentTimeZoneLabel = dayView.CurrentTimeZoneLabel;
			Rectangle topRcts = this.RectInsideBorders;
			// Both labels start 2 pixels from the left edge unless the current label is moved to
			// the right half.
			int accumX = 2;
			if ( dayView.AdditionalTimeZoneVisible )
			{
				string addTimeZone = dayView.AdditionalTimeZoneLabel;
				if ( ( addTimeZone != null ) && ( addTimeZone.Length > 0 ) )
				{
                    // The second argument true removes the reused element from preserveElements,
                    // so the next extraction below cannot return the same label.
                    TimeZoneLabelUIElement timeZoneElement = UIElement.ExtractExistingElement(preserveElements, typeof(TimeZoneLabelUIElement)
                                                     , true) as TimeZoneLabelUIElement;

                    if (timeZoneElement == null)
                    {   
                        timeZoneElement = new TimeZoneLabelUIElement( this, addTimeZone );
                    }
                    else
                    {
                        timeZoneElement.Text = addTimeZone;
                    }
                    
					Rectangle rect = topRcts;
					rect.X = topRcts.X + accumX;
					// With two labels each gets half the width: the additional label on the left,
					// the current label on the right.
					rect.Width = topRcts.Width / 2;
					timeZoneElement.Rect = rect;
					this.ChildElements.Add( timeZoneElement );
				}
			}
			if ( ( currentTimeZoneLabel != null ) && ( currentTimeZoneLabel.Length > 0 ) )
			{
                TimeZoneLabelUIElement timeZoneElement = UIElement.ExtractExistingElement(preserveElements, typeof(TimeZoneLabelUIElement)
                    , true) as TimeZoneLabelUIElement;

                if (timeZoneElement == null)
                {   
                    timeZoneElement = new TimeZoneLabelUIElement( this, currentTimeZoneLabel );
                }
                else
                {
                    timeZoneElement.Text = currentTimeZoneLabel;
                }				

                Rectangle rect = topRcts;
				if ( dayView.AdditionalTimeZoneVisible )
				{
					rect.X = topRcts.X + (topRcts.Width / 2);
					rect.Width = topRcts.Width / 2;
				}
				else
				{
					rect.X = topRcts.X + accumX;
				}
				timeZoneElement.Rect = rect;
				this.ChildElements.Add( timeZoneElement );
			}
		}
		#endregion PositionChildElements
		#endregion Methods
	}
	#endregion TopLeftAreaUIElement class

	#region TimeZoneLabelUIElement class
	/// <summary>UIElement responsible for drawing one of the time zone labels in an UltraDayView.  May contain child elements.</summary>
	public class TimeZoneLabelUIElement : TextUIElement
	{
		#region TimeZoneLabelUIElement Constructor
		/// <summary>Creates a new TimeZoneLabelElement</summary>
		/// <param name="parent">Element to own this child</param>
		/// <param name="text">Time zone label</param>
		public TimeZoneLabelUIElement( UIElement parent, string text ) : base( parent, text )
		{
		}
		#endregion TimeZoneLabelUIElement Constructor

		#region InitAppearance
		/// <summary>Overridden.  Fills the given appearance object with the appropriate property values to be used by this UIElement.</summary>
		/// <param name="appearance">Appearance object to fill with property values.</param>
		/// <param name="requestedProps">The property or properties that should be resolved for the given flags value.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.DayView.ResolveTimeZoneLabelElementAppearance(ref appearance, ref requestedProps);
		}
		#endregion InitAppearance

		#region DayView
		internal UltraDayView DayView
		{ 
			get{ return (UltraDayView)this.Control;}
		}
		#endregion DayView
	}
	#endregion

	#region UltraDayViewUIElement class

    /// <summary>
    /// Main UI Element for the UltraDayView control.  Contains child elements representing the visible contents of the UltraDayView control.  May contain child elements.
    /// </summary>
	public class UltraDayViewUIElement : ControlUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="dayView">UltraDayView control that owns this base ui element.</param>
		public UltraDayViewUIElement( UltraDayView dayView )
			: base( dayView, dayView )
		{
		}

		#endregion Constructor

		#region Overrides

		#region DrawBackColor

		/// <summary>
		/// Overridden. Draws the background color using the properties in the given appearance object.
		/// </summary>
		/// <param name="drawParams">Parameter object containing things such as the Graphics object to draw onto and the current region to draw within.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams ) 
		{
			// The background is painted only with Solid or Inset borders; with any other style the
			// children paint the whole area.
			switch ( this.BorderStyle )
			{   
				case UIElementBorderStyle.Solid:
				case UIElementBorderStyle.Inset:

					// Defer to the base class's implementation.
					base.DrawBackColor( ref drawParams );
					break;
			}
		}

		#endregion DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Overridden. Does nothing.
		/// </summary>
		/// <param name="drawParams">Parameter object containing things such as the Graphics object to draw onto and the current region to draw within.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		#endregion DrawImageBackground

		#region BorderStyle

		/// <summary>
		/// Overriden. Returns the border style that should be used for this UI element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{ 
				UIElementBorderStyle retVal = this.UltraDayView.BorderStyle;
				// Default is taken as no border.
				if ( retVal == UIElementBorderStyle.Default )
				{
					retVal = UIElementBorderStyle.None;
				}
				return retVal;
			}
		} 

		#endregion BorderStyle

        #region BorderSides
        /// <summary>
        /// Overridden. Border sides.
        /// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
				return Border3DSide.Left | Border3DSide.Bottom | Border3DSide.Right | Border3DSide.Top |
                    Border3DSide.Middle; 
													   
            }
        }
        #endregion BorderSides

		#region ChildElementArrayCapacity

		/// <summary>
		/// Overridden. Gets the initial capacity of the ChildElementsCollection.
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get
			{ 
				return 6;
			}
		}

		#endregion ChildElementArrayCapacity

		#region InitAppearance

		/// <summary>
		/// Overridden. Fills the given appearance object with the appropriate property values to be used by this
		/// UIElement.
		/// </summary>
		/// <param name="appearance">Appearance object to fill with property values.</param>
		/// <param name="requestedProps">The property or properties that should be resolved for the given flags value.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{            
            UltraDayView dayView = this.DayView;
            if ( dayView.HasAppearance )
            {
                dayView.Appearance.MergeData( ref appearance, ref requestedProps );
            }
            // Values not set by the control's Appearance fall back to the Control's own BackColor
            // and ForeColor.
            if ( ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 ) && (!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor)) )
            {
                appearance.BackColor = this.Control.BackColor;
                requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
            }
					
			if ( ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 ) && (!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor)) )
			{
                appearance.ForeColor = this.Control.ForeColor;					
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
		}
		#endregion InitAppearance

		#region OnPreMouseDown
		/// <summary>
		/// Called when the users presses a button on the mouse while the mouse is within this element.
		/// </summary>
		/// <param name="msgInfo">A MouseMessageInfo structure that stores information about the mouse that is processing.</param>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo ) 
		{			
			UltraDayView dayView = this.DayView;
			// A click gives the control focus if it is enabled and nothing in it has focus yet;
			// returning false lets the click continue.
			if ( ( dayView.Enabled ) && (!dayView.ContainsFocus) )
			{
				try
				{
					UIPermission perm = null;
					// The UI permission is asserted only when the control's type has the same
					// public key as this assembly.
					if ( DisposableObject.HasSamePublicKey( dayView.GetType() ) )
					{
						perm = new UIPermission( UIPermissionWindow.AllWindows );
						perm.Assert(); 
					}
					dayView.Focus();
				}
				catch
				{
					// Ignore. Exception is thrown if the control we're trying to give focus to
					// is not visible.
					return false;
				}
			}

			return false;
		}
		#endregion OnPreMouseDown

		#region CurrentState
		/// <summary>
		/// Overridden. Returns the current state of the UltraDayView control.
		/// </summary>
		protected override long CurrentState
		{
			get
			{
				return (long)this.UltraDayView.CurrentState;
			}
		}
		#endregion CurrentState

		#region KeyActionMappings
		/// <summary>
		/// Overridden. Returns the key action mappings of the UltraDayView control.
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get
			{
				return this.DayView.KeyActionMappings;
			}
		}
		#endregion KeyActionMappings

		#region PerformKeyAction
		/// <summary>
		/// Overridden. Performs the given key action on the UltraDayView control.
		/// </summary>
		/// <param name="actionCode">The action to perform.</param>
		/// <param name="shift">True if the shift key is pressed.</param>
		/// <param name="control">True if the control key is pressed.</param>
		/// <returns>True if the action was performed.</returns>
		protected override bool PerformKeyAction( Enum actionCode, bool shift, bool control )
		{
			return this.UltraDayView.PerformKeyAction( (UltraDayViewAction)actionCode, shift, control );
		}
		#endregion PerformKeyAction

		#endregion Ovverrides

		#region Properties

		#region UltraDayView
        /// <summary>
		/// Returns the UltraDayView control that owns this base ui element.
        /// </summary>
        public UltraDayView UltraDayView
        {
            get
			{ 
				return (UltraDayView)this.Control;
			}
        }
        #endregion UltraDayView

		#region DayView
		internal UltraDayView DayView
		{
			get
			{ 
				return (UltraDayView)this.Control;
			}
		}
		#endregion DayView

		#region IsPrint
		/// <summary>
		/// Overridden. Determines if the control is being rendered for printing or for normal display. We do this so that the
		/// appearances may make adjustments to take into account color-mode.
		/// </summary>
		public override bool IsPrint
		{
			get
			{
				return this.UltraDayView.IsPrint;
			}
		}
		#endregion IsPrint

		#region PrintColorMode
		/// <summary>
		/// Overridden. Returns the color used when printing.
		/// </summary>
		public override ColorRenderMode PrintColorMode
		{
			get
			{
				if ( this.UltraDayView.PrintDocument != null )
					return this.UltraDayView.PrintDocument.PrintColorStyle;

				return base.PrintColorMode;
			}
		}
		#endregion PrintColorMode

		#endregion Properties

		#region Methods

		#region PositionChildElements
		/// <summary>
		/// Sets the position of the child elements so that they appear correctly.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraDayView dayView = this.DayView;
            // Here ChildElements is read before the field is cleared, so the existing collection
            // is kept for reuse.
            UIElementsCollection preserveElements = this.ChildElements;
            this.childElementsCollection = null;

			// Create the main scrollable element
            MainUIElement mainElement = (MainUIElement)UIElement.ExtractExistingElement(preserveElements, typeof(MainUIElement)
                , true);

            if (mainElement == null)
                mainElement = new MainUIElement( this );
            
			Rectangle rect = this.RectInsideBorders;

            // Leave space for the row scrollbar
			rect.Width -= dayView.ScrollBarWidth;

            mainElement.Rect = rect;
			this.ChildElements.Add( mainElement );

			// Let the UltraDayView determine if we need to have a vertical scrollbar.
			dayView.ConfigureTimeSlotScrollBar();

			// Create the vertial scrollbar
			if (dayView.NeedTimeSlotScrollBar)
			{
                Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement scrollBarElement = (Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement)UIElement.ExtractExistingElement(preserveElements, typeof(Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement)
                    , true);

                if (scrollBarElement == null)
                    scrollBarElement = new Infragistics.Win.UltraWinScrollBar.ScrollBarUIElement( this, this.UltraDayView.TimeSlotScrollBar );

                rect = this.RectInsideBorders;

                // Put the scrollbar at the very right-hand side of the UltraDayView control.
				rect.X = rect.Right - dayView.ScrollBarWidth;

                // Indicate that the width of the scrollbar is the width of our scrollbars.
				rect.Width = dayView.ScrollBarWidth;
                
                // The height has been reduced by the height we allotted for the columns
                // group scroll bar.
                rect.Height -= dayView.ColumnGroupScrollBarHeight;
				scrollBarElement.Rect = rect;
                
				this.ChildElements.Add( scrollBarElement );
            }
		}
		#endregion PositionChildElements

		#endregion Methods
	}

	#endregion UltraDayViewUIElement class


}
