using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using System.Windows.Forms.Design;

using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A control for displaying appointments on a day by day basis by time slot.
	/// </summary>
	public partial class UltraDayView : UltraScheduleControlBase, IUltraLicensedComponent, ISelectionManager, ISilentTextBoxOwner, IEmbeddableEditorOwner
	{
		UIElement GetUIElementFromAppointmentHelper(Appointment appointment, DateTime date, DayAreaUIElement dayAreaElement)
		{
			DayUIElement dayElement = null;				

			//go through each day on the screen checking the date
			//property of the day ui element against the
			//date we are looking for.
			for (int i = 0; i < dayAreaElement.ChildElements.Count; i++)
			{						
				dayElement = dayAreaElement.ChildElements[i] as DayUIElement;
				if (dayElement != null)
				{
					if (dayElement.Date.Date == date)
					{
						AppointmentUIElement apptElement = null;
						//once we find the day match, go through it's elements
						//looking for the appointment match
						for (int j = 0; j < dayElement.ChildElements.Count; j++)
						{
							apptElement = dayElement.ChildElements[j] as AppointmentUIElement;
							if (apptElement != null)
							{
								// Elements are matched with IsSameAppointment rather than by
								// reference.
								if (apptElement.Appointment.IsSameAppointment(appointment))
									return apptElement;
							}
						}
					}
				}
			}				
			return null;
		}
		private UIElement GetUIElementFromAppointmentHelper( Appointment appointment, DateTime date, AllDayEventAreaUIElement allDayEventAreaElement )
		{
			if (appointment == null)
				return null;

			AllDayEventUIElement allDayEventElement = null;

			for ( int i = 0; i < allDayEventAreaElement.ChildElements.Count; i++ )
			{
				allDayEventElement = allDayEventAreaElement.ChildElements[i] as AllDayEventUIElement;
				if (allDayEventElement != null &&
					appointment.IsSameAppointment(allDayEventElement.AllDayEvent as Appointment))
					return allDayEventElement;
			}
			return null;			
		}		
		internal int GetStartingTimeSlotIndexForAppointmentOnDate(Appointment appointment, DateTime date)
		{			
			// An appointment that began on an earlier date is drawn from the first slot of this
			// date.
			if (appointment.StartDateTime.Date != date)
				return 0;

			return TimeSlots.GetTimeSlotFromTime(appointment.StartDateTime);			
		}
		internal int GetEndingTimeSlotIndexForAppointmentOnDate(Appointment appointment, DateTime date)
		{			
			// An appointment that continues past this date fills through the last slot of the day.
			if (appointment.EndDateTime.Date != date)
				return TotalTimeSlots - 1;

			// A zero-length appointment would become one minute before its start with the
			// subtraction below, so its own slot is used instead.
			if (appointment.StartDateTime == appointment.EndDateTime)
			{
				return TimeSlots.GetTimeSlotFromTime(appointment.EndDateTime);
			}
			else
			{
				// The end time is exclusive, so one minute is taken off to keep an appointment
				// ending exactly on a slot boundary out of the next slot; e.g. with 30-minute
				// slots, 9:00-10:00 ends in slot 19 (9:30), not slot 20 (10:00).
				return TimeSlots.GetTimeSlotFromTime(appointment.EndDateTime.AddMinutes(-1));				
			}
		}		
		internal DateTime GetStartingDateTimeForAppointmentOnDay(Appointment appointment, DateTime date)
		{			
			// For days after the first, the appointment's portion starts at the earliest time of
			// the given day.
			if (appointment.StartDateTime.Date != date)
				return UltraCalendarInfo.ForceEarliestTimeOfDay(date);
			else
				return appointment.StartDateTime;			
		}
		internal DateTime GetEndingDateTimeForAppointmentOnDay(Appointment appointment, DateTime date)
		{				
			// For days before the last, the appointment's portion runs to the latest time of the
			// given day.
			if (appointment.EndDateTime.Date != date)
				return UltraCalendarInfo.ForceLatestTimeOfDay(date);
			else
				return appointment.EndDateTime;					
		}		

		/// <summary>
		/// Used to scroll an appointment into view.
		/// </summary>
		/// <param name="appointment">The appointment to scroll into view.</param>
		/// <param name="date">The date that the appointment is on the provided date.</param>
		/// <returns>True if the appointment was scrolled into view.</returns>		
		internal bool ScrollAppointmentIntoView(Appointment appointment, DateTime date)
		{
			// All-day-area appointments are not in the slot area, so there is nothing to scroll.
			if ( DisplayAppointmentInAllDayEventArea( appointment ) )
				return false;

			int timeSlotIndex = GetStartingTimeSlotIndexForAppointmentOnDate(appointment, date);
			if (timeSlotIndex < firstVisibleTimeSlotIndex || timeSlotIndex > LastVisibleTimeSlotIndex)
			{
				// Clamping keeps the view from scrolling past the point where the last slot
				// reaches the bottom.
				FirstVisibleTimeSlotIndex =  Math.Min(LargestAllowableFirstVisibleTimeSlotIndex, timeSlotIndex);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Used to scroll the view by the specified number of time slots.
		/// </summary>
		/// <param name="numberOfTimeSlots">A positive or negative integer specifying how many time slots to scroll.</param>
		internal void ScrollBy(int numberOfTimeSlots)
		{
			int firstIndex = FirstVisibleTimeSlotIndex;
			FirstVisibleTimeSlotIndex += numberOfTimeSlots;
			// Scrollbar metrics are reset only when the setter really moved the view, e.g. not
			// when it was already at a limit.
			if ( FirstVisibleTimeSlotIndex != firstIndex )
				this.ResetTimeSlotScrollbarMetrics();
		}
		/// <summary>
		/// Used to determine if an appointment rectangle is within the view's virtual dimensions.
		/// </summary>
		/// <param name="appointment">The appointment to find.</param>
		/// <param name="date">The date.</param>
		/// <returns>True if the appointment rectangle is within the view's virtual dimensions.</returns>
		internal bool IsAppointmentInView(Appointment appointment, DateTime date)
		{
			if ( DisplayAppointmentInAllDayEventArea( appointment ) )
				return true;

			int timeSlotIndex = GetStartingTimeSlotIndexForAppointmentOnDate(appointment, date);

			return ( timeSlotIndex >= firstVisibleTimeSlotIndex && timeSlotIndex <= LastVisibleTimeSlotIndex );
        }
        internal void HideAppointmentToolTip()
		{
			// The tooltip is disposed and dropped, so the ToolTip property is left to supply a
			// fresh one on the next display.
			if (toolTip != null)
			{
				toolTip.Hide();
				toolTip.Dispose();
				toolTip = null;
			}
		}

		internal void DisplayAppointmentToolTip(Appointment appointment, Rectangle displayRect)
		{
			// don't display tooltip if we're moving appointments
			if ( this.appointmentDragData != null )
				return;

			// No tooltip is shown while an in-place edit is pending or running, as it would cover
			// the editor.
			if (this.InPlaceApptEditManager.EditIsPending ||
				this.InPlaceApptEditManager.EditInProgress)
				return;

			string toolTipText = UltraScheduleControlBase.GetAppointmentToolTipText( appointment );
			// Call the BeforeAppointmentToolTipDisplayed API.
			BeforeAppointmentToolTipDisplayedEventArgs e = new BeforeAppointmentToolTipDisplayedEventArgs(
				appointment, toolTipText );

			this.FireEvent(DayViewEventIds.BeforeAppointmentToolTipDisplayed, e);

			// Check if the API wants to cancel this tool-tip.
			if ( e.Cancel )
				return;

			// New tool top
			this.ToolTip.ToolTipText = e.ToolTipText;
			this.ToolTip.BackColor = SystemColors.Info;
			this.ToolTip.ForeColor = SystemColors.InfoText;
			this.ToolTip.InitialDelay = 750;
			// An AutoPopDelay of 0 leaves the tooltip up until it is hidden explicitly.
			this.ToolTip.AutoPopDelay = 0;
			this.ToolTip.BorderStyle = ToolTipBorderStyle.FixedSingle;
			try
			{
				this.ToolTip.Owner = this.FindForm( );
			}
			catch{}
			Font appFont = new Font(AppointmentUIElement.FONT_NAME, AppointmentUIElement.FONT_SIZE);
			this.ToolTip.Font = appFont;
			// The font can be disposed here only if the ToolTip keeps its own copy of the font it
			// is given.
			appFont.Dispose( );

			// The rectangle is in control coordinates and the tooltip is placed in screen
			// coordinates.
			Point screenPoint = this.PointToScreen( new Point(displayRect.X, displayRect.Y) );
			displayRect.X = screenPoint.X;
			displayRect.Y = screenPoint.Y;
			this.ToolTip.Show(displayRect);
		}
		/// <summary>
		/// Used to determine if the specified state is active.
		/// </summary>
		/// <param name="state">The state to query for in the current state.</param>
		/// <returns>True if the state is active.</returns>
		internal bool IsStateActive(UltraDayViewState state)
		{			
			// Every flag in state must be set; passing a combined value requires all of them.
			return ((CurrentState & state) == state);
		}
		/// <summary>
		/// Used to find the time slot nearest the provided point.
		/// </summary>
		/// <param name="point">The point to query.</param>
		/// <param name="restrictPointToTimeSlotArea">if true, this will only find a timeslot nearest the point that is in the timeslot area</param>
		/// <returns>Returns the time slot ui element nearest the provided point.</returns>
		internal TimeSlotUIElement TimeSlotNearestPoint(Point point, bool restrictPointToTimeSlotArea)
		{
			if (restrictPointToTimeSlotArea)
			{
				DayAreaUIElement dayAreaUIElement = this.DayAreaNearestPoint(point);

				if (dayAreaUIElement == null)
					return null;

				// The slot area spans the control width minus the scrollbar and the vertical
				// extent of the day area, so points over the scrollbar or header return null.
				Rectangle timeSlotAreaBounds = this.ControlUIElement.RectInsideBorders;
				timeSlotAreaBounds.Width -= this.ScrollBarWidth;
				timeSlotAreaBounds.Y = dayAreaUIElement.RectInsideBorders.Y;
				timeSlotAreaBounds.Height = dayAreaUIElement.RectInsideBorders.Height;
				
				if (!timeSlotAreaBounds.Contains(point))
					return null;
			}

			DayUIElement dayElement = this.DayNearestPoint(point);
			if (dayElement == null)
                return null;

			int timeSlotIndex = -1;
			for (int i = 0; i < dayElement.ChildElements.Count; i++)
			{
				// Only exact TimeSlotUIElement children are counted, so timeSlotIndex is the
				// position among time slots, not among all child elements.
				if (dayElement.ChildElements[i].GetType() == typeof(TimeSlotUIElement))
				{
					timeSlotIndex++;
					// The first slot also catches points above the day, and the last visible slot
					// catches points below it, so a drag past the edges still resolves to a slot.
					if (timeSlotIndex == 0 && point.Y < dayElement.ChildElements[i].Rect.Top)
					{
						return (TimeSlotUIElement)dayElement.ChildElements[i];
					}
					if (timeSlotIndex == TotalVisibleTimeSlots - 1 && point.Y > dayElement.ChildElements[i].Rect.Bottom)
					{
						return (TimeSlotUIElement)dayElement.ChildElements[i];
					}
					if (point.Y < dayElement.ChildElements[i].Rect.Top)
						continue;
					if (point.Y > dayElement.ChildElements[i].Rect.Bottom)
						continue;

					return (TimeSlotUIElement)dayElement.ChildElements[i];
				}
			}

			return null;
		}
		void GetVisibleApptAndSlotMinutes( Appointment appointment, ref int slotMinutes, ref int apptMinutes )
		{				
			DateTime date = this.childElementsPositioningDate;
			// A multi-day appointment is measured on the date currently being positioned; a
			// single-day one on its own date.
			if( appointment.StartDateTime.Date == appointment.EndDateTime.Date )
				date = appointment.StartDateTime.Date;

			int startingTimeSlotIndex = GetStartingTimeSlotIndexForAppointmentOnDate( appointment, date );				
			int endingTimeSlotIndex = GetEndingTimeSlotIndexForAppointmentOnDate( appointment, date );
			
			// When no slot is visible the ref values are left as the caller passed them.
			if ( FirstVisibleTimeSlotIndex < 0 || LastVisibleTimeSlotIndex < 0 )
				return;				

			DateTime apptStart = GetStartingDateTimeForAppointmentOnDay( appointment, date );
			DateTime apptEnd = GetEndingDateTimeForAppointmentOnDay( appointment, date );
			TimeSpan apptTimeSpan = apptEnd - apptStart;
			apptMinutes = Convert.ToInt32( apptTimeSpan.TotalMinutes ); 
			// Slot minutes cover whole slots touched, e.g. 9:10-9:50 with 30-minute slots touches
			// slots 18 and 19, giving 60 slot minutes against 40 appointment minutes.
			slotMinutes = ( endingTimeSlotIndex - startingTimeSlotIndex + 1) * (int)this.TimeSlotInterval;
		}
		/// <summary>
		/// Used to show an appointment dialog on double click of an appointment.
		/// </summary>
		private void DoAppointmentDoubleClick(Appointment appointment)
		{
			if (this.AutoAppointmentDialog)
			{
				this.InPlaceApptEditManager.EndCurrentEdit( true );

				// The actual Appt Dialog is handled by
				// CalendarInfo.DisplayAppointmentDialog( ).
				CalendarInfo.DisplayAppointmentDialog( appointment );				
			}
		}

		/// <summary>
		/// Used to start the current time indicator.
		/// </summary>
		internal void StartCurrentTimeIndicatorTimer()
		{
			if ( this.currentTimeIndicatorTimer == null )
			{
				this.currentTimeIndicatorTimer = Utilities.CreateTimer();
				this.currentTimeIndicatorTimer.Interval = 50;			
				this.currentTimeIndicatorTimer.Enabled = true;
				this.currentTimeIndicatorTimer.Tick += new EventHandler(OnCurrentTimeIndicatorTimerTick);
			}
		}

		/// <summary>
		/// Used to stop the current time indicator timer.
		/// </summary>
		internal void StopCurrentTimeIndicatorTimer()
		{
			if ( this.currentTimeIndicatorTimer != null )
			{
				// The handler is detached before the reference is dropped, so later ticks from
				// this timer do nothing.
				this.currentTimeIndicatorTimer.Tick -= new EventHandler(OnCurrentTimeIndicatorTimerTick);
				this.currentTimeIndicatorTimer = null;
			}
		}

		/// <summary>
		/// The current time indicator timer's tick handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnCurrentTimeIndicatorTimerTick( object sender, EventArgs e )
		{
			// A tick can still arrive after the timer is dropped or during disposal.
			if ( this.IsDisposed || this.Disposing || this.currentTimeIndicatorTimer == null )
				return;
			if ( this.UIElement == null )
				return;

			if ( this.HideTimeSlotDescriptorArea )
				return;
			TimeSlotDescriptorAreaContainerUIElement timeDescriptorContainer = 
				this.UIElement.GetDescendant( typeof ( TimeSlotDescriptorAreaContainerUIElement ) ) as TimeSlotDescriptorAreaContainerUIElement;

			if ( timeDescriptorContainer == null )
				return;
			TimeSlotDescriptorAreaUIElement timeDescriptor = null;
			foreach ( UIElement element in timeDescriptorContainer.ChildElements )
			{
				timeDescriptor = element as TimeSlotDescriptorAreaUIElement;
				if ( timeDescriptor != null && timeDescriptor.IsMainTimeSlotDescriptorAreaElement ) 
				{
					timeDescriptor.DirtyChildElements( true );
					break;
				}
			}
			// The first tick fires after 50 ms; it then re-arms to the next whole minute, e.g. at
			// 12:00:42 the next interval is (60 - 42) * 1000 = 18000 ms, and every later tick uses
			// 60000 ms so the marker moves on minute boundaries.
			if ( this.currentTimeIndicatorTimer.Interval == 50 )
			{
				// This branch runs only while the interval is still the 50 ms start value, so it
				// is taken once per timer created by StartCurrentTimeIndicatorTimer.
				this.currentTimeIndicatorTimer.Interval = ( 60 - DateTime.Now.Second ) * 1000; 
			}
			else 
			{
				if ( this.currentTimeIndicatorTimer.Interval != 60000 )
					this.currentTimeIndicatorTimer.Interval = 60000;
			}
		}

		internal void VerifyCurrentTimeIndicatorVisibility()
		{
			if ( !HideTimeSlotDescriptorArea &&
				this.CurrentTimeIndicatorVisibleResolved )
				StartCurrentTimeIndicatorTimer();
			else
				StopCurrentTimeIndicatorTimer();
		}
		internal void InitializeVisibleDays( DateTime[] dates )
		{
			ReloadVisibleDays( false, true, dates );
		}

		internal int GetTimeSlotIndexFromTime( DateTime time )
		{
			// Integer division floors to the slot holding the time, e.g. 9:45 with 30-minute slots
			// is 585 / 30 = 19.
			int totalMinutesToCurrentTime = (int)time.TimeOfDay.TotalMinutes;
			int minutesPerTimeSlot = (int)timeSlotInterval;

			return totalMinutesToCurrentTime / minutesPerTimeSlot;
		}
        /// <summary>
		/// Used to invalidate the area that displays the days.
		/// </summary>
		/// <param name="update">True to update immediately.</param>
		internal void InvalidateDayArea(bool update)
		{
			this.InvalidateDayArea(update, false);
		}

		/// <summary>
		/// Used to invalidate the area that displays the days.
		/// </summary>
		/// <param name="update">True to update immediately.</param>
		/// <param name="dirtyElements">True to dirty all the child elements.</param>
		internal void InvalidateDayArea(bool update, bool dirtyElements)
		{
            if (this.IsInitializing || this.IsUpdating)
				return;

			// Grab the main.
			MainUIElement main = this.ControlUIElement.GetDescendant( typeof( MainUIElement ) ) as MainUIElement;
			if ( main == null )
				return;

			// Send out an invalidate message for each day area element.
			UIElementsCollection allElements = main.ChildElements;
			int count = allElements.Count;
			for ( int i = 0; i < count; i++ )
			{
				UIElement element = allElements[i];
				if ( element is GroupUIElement )
				{
					DayAreaUIElement dayArea = element.GetDescendant( typeof( DayAreaUIElement ) ) as DayAreaUIElement;
					if ( dayArea == null )
						continue;

					if ( dirtyElements )
						dayArea.DirtyChildElements( false );
					dayArea.Invalidate( false );
				}
				else if ( element is DayAreaUIElement )
				{
					// Without grouping there is a single day area, so the loop ends after it.
					if ( dirtyElements )
						element.DirtyChildElements( false );
					element.Invalidate( false );
					break;
				}
			}
			if ( update )
				this.Update( );
		}
        /// <summary>
		/// Used to invalidate the heading area.
		/// </summary>
		/// <param name="update">True to update immediately.</param>
		internal void InvalidateHeadingArea(bool update)
		{
			this.InvalidateHeadingArea(update, false);
		}
		
		/// <summary>
		/// Used to invalidate the heading area.
		/// </summary>
		/// <param name="update">True to update immediately.</param>
		/// <param name="dirtyElements">True to dirty all the child elements.</param>
		internal void InvalidateHeadingArea(bool update, bool dirtyElements)
		{
            if (this.IsInitializing || this.IsUpdating)
				return;

			// Grab the main.
            MainUIElement main = this.ControlUIElement.GetDescendant(typeof(MainUIElement)) as MainUIElement;
			if ( main == null )
				return;

			// Send out an invalidate message for each heading area element.
			UIElementsCollection allElements = main.ChildElements;
			int count = allElements.Count;
			for ( int i = 0; i < count; i++ )
			{
				UIElement element = allElements[i];
				if ( element is GroupUIElement )
				{
					HeadingAreaUIElement headingArea = element.GetDescendant( typeof( HeadingAreaUIElement ) ) as HeadingAreaUIElement;
					if ( headingArea == null )
						continue;

					if ( dirtyElements )
						headingArea.DirtyChildElements( false );
					headingArea.Invalidate( false );
				}
				else if ( element is HeadingAreaUIElement )
				{
					if ( dirtyElements )
						element.DirtyChildElements( false );
					element.Invalidate( false );
					break;
				}
			}
			if ( update )
				this.Update( );
		}
		/// <summary>
		/// Used to invalidate the area that displays the all day events.
		/// </summary>
		/// <param name="update">True to update immediately.</param>
		internal void InvalidateAllDayEventArea(bool update)
		{
			this.InvalidateAllDayEventArea(update, false);
		}

		/// <summary>
		/// Used to invalidate the area that displays the all day event.
		/// </summary>
		/// <param name="update">True to update immediately.</param>
		/// <param name="dirtyElements">True to dirty all the child elements.</param>
		internal void InvalidateAllDayEventArea(bool update, bool dirtyElements)
		{
            if (this.IsInitializing || this.IsUpdating)
				return;

			// Grab the main.
            MainUIElement main = this.ControlUIElement.GetDescendant(typeof(MainUIElement)) as MainUIElement;
			if ( main == null )
				return;

			// Send out an invalidate message for each AllDayEventArea element.
			UIElementsCollection allElements = main.ChildElements;
			int count = allElements.Count;
			for ( int i = 0; i < count; i++ )
			{
				UIElement element = allElements[i];
				if ( element is GroupUIElement )
				{
					AllDayEventAreaUIElement allDayEventArea = element.GetDescendant( typeof( AllDayEventAreaUIElement ) ) as AllDayEventAreaUIElement;
					if ( allDayEventArea == null )
						continue;

					if ( dirtyElements )
						allDayEventArea.DirtyChildElements( false );
					allDayEventArea.Invalidate( false );
				}
				else if ( element is HeadingAreaUIElement )
				{
					AllDayEventAreaUIElement allDayEventArea = element.GetDescendant( typeof( AllDayEventAreaUIElement ) ) as AllDayEventAreaUIElement;
					// In the ungrouped layout the all-day area sits under the heading area, and
					// there is only one, so the loop stops here either way.
					if ( allDayEventArea == null )
						break;
				
					if ( dirtyElements )
						allDayEventArea.DirtyChildElements( false );
					allDayEventArea.Invalidate( false );
					break;
				}
			}
			if ( update )
				this.Update( );
		}

		internal void ClearSelections( bool repaint, bool clearTimeSlotSelections, bool clearVisibleDaySelections, bool clearAppointmentSelections, bool clearHolidaySelections )
		{
			ClearSelections( repaint, clearTimeSlotSelections, clearVisibleDaySelections, clearAppointmentSelections, clearHolidaySelections, repaint );
		}

		/// <summary>
		/// Used to clear the selections for the day view.
		/// </summary>
		/// <param name="repaint">True to repaint the day view after clearing the selections.</param>
		/// <param name="clearTimeSlotSelections">True to clear the time slot selection.</param>
		/// <param name="clearVisibleDaySelections">True to clear the visible day selection.</param>
		/// <param name="clearAppointmentSelections">True to clear the appointment selection.</param>
		/// <param name="clearHolidaySelections">True to clear the holiday selections.</param>
		/// <param name="update">True to update immediately.</param>
		internal void ClearSelections( bool repaint, bool clearTimeSlotSelections, bool clearVisibleDaySelections, bool clearAppointmentSelections, bool clearHolidaySelections, bool update )
		{
			bool refresh = false;
			// Clear the visible day selections.
			if ( clearVisibleDaySelections )
			{
				if ( this.SelectedVisibleDays.Count > 0 )
				{
					this.SelectedVisibleDays.Clear( );
					if ( repaint )
					{
						this.InvalidateHeadingArea( false );
						refresh = true;
					}
				}
			}

			if ( clearAppointmentSelections )
			{
				// Any in-place edit is ended before appointment selections are cleared, so the
				// edited appointment is still selected when the edit is committed.
				this.InPlaceApptEditManager.EndCurrentEdit( true );				

				// Clear the appointment selections.
				if ( CalendarInfo.SelectedAppointments.Count > 0 )
				{
					CalendarInfo.SelectedAppointments.Clear( );
					if ( repaint )
					{
						this.InvalidateDayArea( false );
						refresh = true;
					}
				}
			}
			
			if ( clearTimeSlotSelections )
			{
				// Clear the time slot selections.
				if ( selectedTimeSlotRange != null )
				{
					selectedTimeSlotRange = null;
					if ( repaint )
					{
						this.InvalidateDayArea( false );
						refresh = true;
					}
				}
			}

			if ( clearHolidaySelections )
			{
				// Clear the holiday selections.
				if( CalendarInfo.SelectedHolidays.Count > 0 )
				{
					CalendarInfo.SelectedHolidays.Clear( );
					if ( repaint )
					{
						this.InvalidateDayArea( false );
						refresh = true;
					}
				}
			}
			// Areas are only invalidated per selection kind; one Update at the end paints them
			// together, and none is forced while the control is updating.
			if ( refresh && !this.IsUpdating )
			{
				if ( update )
					this.Update( );
			}
		}

		/// <summary>
		/// Used to find the DayUIElement that is closest to the provided point.
		/// </summary>
		/// <param name="point">The point to use as a reference.</param>
		/// <returns>Returns the closest DayUIElement to the provided point.</returns>
		DayUIElement DayNearestPoint(Point point)
		{
			DayAreaUIElement dayAreaUIElement = DayAreaNearestPoint(point);
			if (dayAreaUIElement != null)
			{
				// Grab the resolved date for this day element.
				DayUIElement dayUIElement = null;
				DayUIElement lastDayUIElement = null;

				for (int i = 0; i < dayAreaUIElement.ChildElements.Count; i++)
				{
					dayUIElement = dayAreaUIElement.ChildElements[i] as DayUIElement;
					if (dayUIElement != null)
					{
						lastDayUIElement = dayUIElement;
						if (i == 0)
						{
							// A point left of the first day maps to it and a point right of the
							// last day maps to that last day.
							if (point.X < dayUIElement.Rect.Left)
							{
								return dayUIElement;
							}
						}
						if (i == dayAreaUIElement.ChildElements.Count -1)
						{
							if (point.X >= dayUIElement.Rect.Right)
							{
								return dayUIElement;
							}
						}
						if( dayUIElement.IsXCoordinateInElement( point.X ) )

						{
							return dayUIElement;
						}
					}
				}
				// If no day contains the x coordinate, the last day found is used rather than
				// null.
				if ( lastDayUIElement != null )
				{
					return lastDayUIElement;
				}
			}
			
			return null;
		}

		/// <summary>
		/// Used to find the DayAreaUIElement that is closest to the provided point.
		/// </summary>
		/// <param name="point">The point to use as a reference.</param>
		/// <returns>Returns the closest DayAreaUIElement to the provided point.</returns>
		private DayAreaUIElement DayAreaNearestPoint(Point point)
		{
			DayAreaUIElement dayAreaUIElement = null;
			
			// Grab the main.
            MainUIElement main = this.ControlUIElement.GetDescendant(typeof(MainUIElement)) as MainUIElement;
			if ( main == null )
				return null;

			// Determine what group the point falls in.
			UIElementsCollection allElements = main.ChildElements;
			int count = allElements.Count;
			for ( int i = 0; i < count; i++ )
			{
				UIElement element = allElements[i];
				if ( element is GroupUIElement )
				{
					dayAreaUIElement = element.GetDescendant( typeof( DayAreaUIElement ) ) as DayAreaUIElement;
					// Groups to the left of the point are skipped; the first group whose right
					// edge reaches the point wins, or the last group if the point is past them
					// all.
					if ( element.Rect.Right < point.X )
						continue;
					break;
				}
				else if ( element is  DayAreaUIElement )
				{
					dayAreaUIElement = element as DayAreaUIElement;
					break;
				}
			}
			return dayAreaUIElement;
		}

		private void DirtyCachedHeights( )
		{
			// Any in-place edit is ended first, since the cached heights and element layout below
			// are being thrown away.
			this.InPlaceApptEditManager.EndCurrentEdit( true );
			
			this.dayHeaderHeightDirty = true;
			// Zero forces the owner header height to be recalculated on next use.
			this.ownerHeaderHeightVersion = 0;
			this.timeSlotHeightDirty = true;
			this.AllDayEventManager.Dirty = true;
			
			this.TimeSlotDescriptorAreaMetrics.HeightDirty = true;
			this.TimeSlotDescriptorAreaMetrics.WidthDirty = true;
			this.ResetTimeSlotScrollbarMetrics( );
			this.ResetColumnGroupScrollbarMetrics( );

			if ( this.ControlUIElement != null )
				this.ControlUIElement.DirtyChildElements( true );
		}

		private void DirtyColumnGroupScrollbar( )
		{
			this.ResetColumnGroupScrollbarMetrics( );

			if ( !this.IsInitializing && !this.IsUpdating )
				this.ControlUIElement.DirtyChildElements( );
		}

		private void DragAppointments(MouseMessageInfo msginfo)
		{
			HideAppointmentToolTip();			

			// Determine if this is coming from an all day event area or not.
			bool dragFromAllDayEventArea = false;
			// The element under the mouse decides whether the drag is handled as an all-day-area
			// drag or a time-slot drag.
			UIElement element = ControlUIElement.ElementFromPoint( new Point( msginfo.X, msginfo.Y ) );
			if ( element != null && element.GetAncestor( typeof( AllDayEventAreaUIElement ) ) != null )
				dragFromAllDayEventArea = true;

			if ( dragFromAllDayEventArea )
			{
				DragAppointmentsIntoAllDayEventArea( msginfo );
			}
			else
			{
				DragAppointmentsToTimeSlot( msginfo );

			}
		}

		private void DragAppointmentsIntoAllDayEventArea( MouseMessageInfo msginfo )
		{
			DayUIElement dayElement = DayNearestPoint( new Point( msginfo.X, msginfo.Y ) );
			if( dayElement == null )
				return;

			// Dropping onto a locked owner's day is ignored when days are grouped by owner.
			if( groupingStyle != DayViewGroupingStyle.NoGrouping &&
				dayElement.Owner != null &&
				dayElement.Owner.Locked )
				return;

			appointmentDragData.ReceivedInitialTimeSlotDrag = false;
			Appointment appt = null;

			object[] selectedAppts;

			CancelableAppointmentsEventArgs ge = null;

			// Determine if the dragged appointments are starting on the same day or not.
			// If they are the same list, move these appointments to where they should go.
			// If not, recalcuate based on where the original drag happened, and how what is
			// different between primary appointment and the secondary appointments.

			if ( this.appointmentDragData.LastAllDayEventAreaDragDate.Date == dayElement.Date )
			{	
				if( groupingStyle != DayViewGroupingStyle.NoGrouping )
				{
					ge = new CancelableAppointmentsEventArgs( CalendarInfo.SelectedAppointments.SelectedAppointmentsArray );
					this.FireEvent( DayViewEventIds.BeforeAppointmentsMoved, ge );
					// A handler of BeforeAppointmentsMoved may cancel or may end the drag state,
					// and both stop the move.
					if ( ge.Cancel || !this.IsStateActive( UltraDayViewState.DraggingAppointments ) )
						return;

					// Drag out each selected appointment and alter based off it's relationship to the main drag amount.
					selectedAppts = CalendarInfo.SelectedAppointments.All;
					foreach ( object obj in selectedAppts )
					{
						appt = (Appointment)obj;
						if( !appt.LockedResolved )
						{
							if ( appt.Owner != dayElement.Owner )
								appt.Owner = dayElement.Owner;
						}
					}

					AfterAppointmentsMovedEventArgs ae = new AfterAppointmentsMovedEventArgs( CalendarInfo.SelectedAppointments.SelectedAppointmentsArray );
					this.FireEvent( DayViewEventIds.AfterAppointmentsMoved, ae );
				}
			}
			else
			{
				ge = new CancelableAppointmentsEventArgs( CalendarInfo.SelectedAppointments.SelectedAppointmentsArray );
				this.FireEvent( DayViewEventIds.BeforeAppointmentsMoved, ge );
				if ( ge.Cancel || !this.IsStateActive( UltraDayViewState.DraggingAppointments ) )
					return;

				// Drag out each selected appointment and alter based off it's relationship to the main drag amount.
				selectedAppts = CalendarInfo.SelectedAppointments.All;

				AppointmentInfo apptInfo;
				TimeSpan timeSpanBetweenStartDateTimes;
				DateTime draggedStartDateTime;
				TimeSpan timeSpanBetweenMainAndCurrentAppt;
				DateTime newStartDateTime;
				TimeSpan apptDuration;

				DateTime date = dayElement.Date;
				// Dropping back on the origin date and owner restores every appointment's original
				// times and owner instead of offsetting.
				bool restoreAppTimes = date == appointmentDragData.OriginStartDateTime &&
					dayElement.Owner == appointmentDragData.OriginOwner && 
					UltraCalendarInfo.ForceLatestTimeOfDay( date ) == appointmentDragData.OriginEndDateTime;

					bool primaryApptDisplayInAll = false;
					foreach ( object obj in selectedAppts )
					{
						appt = (Appointment)obj;

						if( !appt.LockedResolved )
						{
							apptInfo = appointmentDragData.GetAppointmentInfo( appt );
							if( restoreAppTimes )
							{
								appt.StartDateTime = apptInfo.OriginalStartDateTime;
								appt.EndDateTime = apptInfo.OriginalEndDateTime;
								appt.AllDayEvent = apptInfo.OriginalAllDayEvent;

								appt.Owner = apptInfo.OriginalOwner;
								apptInfo.DatesAdjusted = true;
							}
							else
							{
								if ( groupingStyle != DayViewGroupingStyle.NoGrouping )
									appt.Owner = dayElement.Owner;

								primaryApptDisplayInAll = DisplayAppointmentInAllDayEventArea( appt );
								if( primaryApptDisplayInAll )
								{
									// Each appointment keeps its day distance from the primary,
									// e.g. an appointment that began two days before the primary
									// lands two days before the dropped date.
									timeSpanBetweenStartDateTimes = appointmentDragData.OriginStartDateTime.Date.Subtract( apptInfo.OriginalStartDateTime.Date );
									draggedStartDateTime = date.Subtract( timeSpanBetweenStartDateTimes );
									timeSpanBetweenMainAndCurrentAppt = draggedStartDateTime.Subtract( appt.StartDateTime.Date );

                                    appt.OffsetStartTime( timeSpanBetweenMainAndCurrentAppt );
								}
								else
								{	
									if( apptInfo.OriginalDisplayInAllDayEventArea )
									{
										appt.AllDayEvent = apptInfo.OriginalAllDayEvent;
										// An appointment that began in the all-day area keeps its
										// time of day and offset from the primary.
										newStartDateTime = date.Subtract( apptInfo.OriginalOffsetFromPrimaryAppointment );
										newStartDateTime = newStartDateTime.Add( apptInfo.OriginalStartDateTime.TimeOfDay );
									}
									else
									{
										appt.AllDayEvent = true;
										// all day appointments don't have a time so we don't need to worry about original offset
										timeSpanBetweenMainAndCurrentAppt = appointmentDragData.OriginStartDateTime.Date.Subtract( apptInfo.OriginalStartDateTime.Date ); 
										newStartDateTime = date.Subtract( timeSpanBetweenMainAndCurrentAppt );
									}
                                    
                                    appt.StartDateTime = newStartDateTime;
									// Duration is taken from the original times, so repeated drags
									// do not accumulate drift.
									apptDuration = apptInfo.OriginalEndDateTime - apptInfo.OriginalStartDateTime;
									appt.EndDateTime = appt.StartDateTime.Add( apptDuration );
									apptInfo.DatesAdjusted = true;
								}
							}
						}
				}

				// Redraw
				this.ControlUIElement.DirtyChildElements( false );
				this.ControlUIElement.Invalidate( true );

				AfterAppointmentsMovedEventArgs ae = new AfterAppointmentsMovedEventArgs( CalendarInfo.SelectedAppointments.SelectedAppointmentsArray );
				this.FireEvent( DayViewEventIds.AfterAppointmentsMoved, ae );

				if( IsStateActive( UltraDayViewState.DraggingAppointments ) )
				{
					appointmentDragData.LastAllDayEventAreaDragDate = dayElement.Date;
					// The last time slot is moved to the same slot index on the new day, so a
					// later drag back into the time slots keeps its row.
					DayUIElement lastTimeSlotDayElement = (DayUIElement)appointmentDragData.LastTimeSlot.GetAncestor( typeof( DayUIElement ) );
					if ( lastTimeSlotDayElement.Date != dayElement.Date )
					{
						TimeSlotUIElement timeSlotEl = null;
						for ( int i = 0; i < dayElement.ChildElements.Count; i++ )
						{
							timeSlotEl = dayElement.ChildElements[i] as TimeSlotUIElement;
							if ( timeSlotEl != null && timeSlotEl.TimeSlotIndex == appointmentDragData.LastTimeSlot.TimeSlotIndex )
							{
								appointmentDragData.LastTimeSlot = timeSlotEl;
								return;
							}
						}
					}
				}
			}			
		}		
		private void EnsurePrimaryAppointmentIsFirst(ref object[] selectedAppts, Appointment primaryAppointment)
		{
			// Make sure the Primary is first in the list.
			if ( ((Appointment)selectedAppts[0]).IsSameAppointment( primaryAppointment ) )
				return;
			Appointment temp = selectedAppts[0] as Appointment;			
			for ( int i = 1; i < selectedAppts.Length; i++ )
			{
				if ( ((Appointment)selectedAppts[i]).IsSameAppointment( primaryAppointment ) )
				{
					selectedAppts[i] = temp;
					selectedAppts[0] = primaryAppointment;
				}
			}
		}

		private int GetOwnerIndex(Owner owner)
		{
			// Without grouping every appointment uses owner index 0.
			if(groupingStyle == DayViewGroupingStyle.NoGrouping)
				return 0;

			// A null owner is looked up as the unassigned owner.
			if (owner == null)
			{
				owner = this.CalendarInfo.Owners.UnassignedOwner;
			}

			return CalendarInfo.VisibleOwners.IndexOf(owner);
		}
	}
}
