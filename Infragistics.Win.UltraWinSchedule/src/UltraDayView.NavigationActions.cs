/*
 * Implements the day view's navigation actions. They move the selected time slot range by one
 * slot, by one day, or to working hours; page the time slot area; move the selected visible days
 * or logical columns; and delete selected appointments. Each action returns true when it handled
 * the request and false when it could not move, for example at a calendar date limit, on an
 * unselectable day, or after a cancelled event. Slot and day moves pass a target item and the
 * modifier flags to a new SelectionStrategyContiguous, which works from the stored pivots
 * timeSlotPivot and visibleDayPivot. Day-shifting actions are bracketed by the cancellable
 * BeforeTimeSlotSelectionChanged event and by AfterTimeSlotSelectionChanged. Several actions end
 * by dirtying the child elements and calling Update unless the control is initializing or
 * updating.
 */
using System;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule
{
    #region UltraDayView
    /// <summary>
    /// UltraWinSchedule DayView control.
    /// </summary>
	public partial class UltraDayView : UltraScheduleControlBase, Infragistics.Shared.IUltraLicensedComponent, Infragistics.Win.ISelectionManager, Infragistics.Win.ISilentTextBoxOwner, IEmbeddableEditorOwner
    {
        #region ISelectionManager

        /// <summary>
        /// Moves the selection to the slot after the user's end slot on the same date. With no
        /// appointments selected, it stops at the day's last slot and returns false instead of
        /// wrapping to another day. With appointments selected, it falls back to a slot index
        /// computed from the pivot appointment's end time. Returns true even when no slot element
        /// could be found to select.
        /// </summary>
        private bool PerformActionNextTimeSlot(bool shift, bool control)
        {
            // Called first in each slot and same-slot-day action, before the selected range is
            // read.
            this.VerifyAllDaysInSelectedTimeSlotRangeVisible();

            // The user-selected end index is the moving end; the target is this index plus one.
            int endDateTimeIndex = this.SelectedTimeSlotRange.EndDateTimeSlotIndexAsSelectedByUser;
            // Set for the whole move and cleared again on each exit path, including the early
            // return below.
            selectingTimeSlots = true;

            // Appointments may be selected that have an end time which goes past the max day time
            if (CalendarInfo.SelectedAppointments.Count == 0)
            {
                // For example, with 48 slots an end index of 46 scrolls slot 47 into view and
                // continues, while an end index of 47 keeps that slot visible and returns false.
                if (endDateTimeIndex < this.TotalTimeSlots - 1)
                    EnsureTimeSlotVisible(endDateTimeIndex + 1, false);
                else
                {
                    EnsureTimeSlotVisible(endDateTimeIndex, false);
                    selectingTimeSlots = false;
                    return false;
                }
            }

            // Without shift the pivot is cleared, so the strategy has no earlier anchor; with
            // shift the existing pivot is kept for the strategy to use.
            if (!shift)
                timeSlotPivot = null;

            // Null when index plus one has no element on that date, which is what triggers the
            // appointment fallback below.
            TimeSlotUIElement timeSlotUIElement = TimeSlotFromDateAndIndex(this.SelectedTimeSlotRange.EndDateTimeAsSelectedByUser.Date, endDateTimeIndex + 1);


            #region Get end DateTime from selected appointment
            //need to get end time from selected appointment
            if (null == timeSlotUIElement &&
                CalendarInfo.SelectedAppointments.Count > 0)
            {
                // Precondition: appointmentPivot must be set whenever SelectedAppointments is
                // non-empty, because it is dereferenced directly.
                Appointment appt = this.appointmentPivot;
                // TimeSlotInterval is cast to int and used as a number of minutes, as the
                // AddMinutes calls elsewhere in this file also do.
                int timeSlotIntervalInt = (int)this.TimeSlotInterval;
                // Builds the end time of the first visible slot on the appointment's end date, so
                // the difference below is a same-day offset in minutes.
                DateTime firstTimeSlotEnd = new DateTime(appt.EndDateTime.Year, appt.EndDateTime.Month, appt.EndDateTime.Day, FirstVisibleTimeSlot.EndTime.Hour, FirstVisibleTimeSlot.EndTime.Minute, 0);
                TimeSpan offsetFromFirstTimeSlot = appt.EndDateTime.Subtract(firstTimeSlotEnd);
                int numberOfMinutes = (int)offsetFromFirstTimeSlot.TotalMinutes;
                // Worked example: 30-minute slots, first visible slot ending at 8:30 at index 16,
                // appointment ending at 10:00. The offset is 90 minutes, 90 / 30 = 3, and the
                // index is 16 + 3 + 1 = 20. Integer division truncates, so an end partway through
                // a slot counts as that slot.
                int indexOffset = this.FirstVisibleTimeSlotIndex + numberOfMinutes / timeSlotIntervalInt + 1;

                // A zero-length appointment gets one more step, but only when the index is more
                // than one past the first visible slot; for example, 20 becomes 21 while 17 stays
                // 17.
                if (appt.StartDateTime == appt.EndDateTime && indexOffset - this.FirstVisibleTimeSlotIndex > 1)
                    indexOffset++;

                timeSlotUIElement = TimeSlotFromDateAndIndex(appt.EndDateTime, indexOffset);
                // The computed index is scrolled into view whether or not an element was found for
                // it.
                EnsureTimeSlotVisible(indexOffset, false);
            }
            #endregion //Get end DateTime from selected appointment


            #region Selection Strategy
            SelectableTimeSlot timeSlot = null;
            // The cast relies on each time slot element's SelectableItem being a
            // SelectableTimeSlot.
            if (timeSlotUIElement != null)
                timeSlot = (SelectableTimeSlot)timeSlotUIElement.SelectableItem;

            if (timeSlot != null)
            {
                // A new contiguous strategy is created for each call and receives the target slot
                // with the caller's shift and control flags.
                ISelectionStrategy ss = new SelectionStrategyContiguous(this);
                ss.ProcessKeyBoardItem(timeSlot, shift, control);
            }
            #endregion //Selection Strategy

            selectingTimeSlots = false;

            return true;
        }

        /// <summary>
        /// Mirror of PerformActionNextTimeSlot that steps to the slot before the user's end slot
        /// and returns false at index 0 when no appointments are selected. In the appointment
        /// fallback, the index comes from the pivot appointment's start time and has no +1 term.
        /// </summary>
        private bool PerformActionPreviousTimeSlot(bool shift, bool control)
        {
            this.VerifyAllDaysInSelectedTimeSlotRangeVisible();

            int endDateTimeIndex = this.SelectedTimeSlotRange.EndDateTimeSlotIndexAsSelectedByUser;
            selectingTimeSlots = true;

            // Appointments may be selected that have an end time which goes past the max day time
            if (CalendarInfo.SelectedAppointments.Count == 0)
            {
                // For example, an end index of 5 scrolls slot 4 into view; an end index of 0 keeps
                // slot 0 visible and returns false.
                if (endDateTimeIndex > 0)
                    EnsureTimeSlotVisible(endDateTimeIndex - 1, false);
                else
                {
                    EnsureTimeSlotVisible(endDateTimeIndex, false);
                    selectingTimeSlots = false;
                    return false;
                }
            }

            if (!shift)
                timeSlotPivot = null;

            // Same date as the user's end, one index earlier; a null result leads to the
            // appointment fallback when appointments are selected.
            TimeSlotUIElement timeSlotUIElement = TimeSlotFromDateAndIndex(this.SelectedTimeSlotRange.EndDateTimeAsSelectedByUser.Date, endDateTimeIndex - 1);

            #region Get end DateTime from selected appointment
            //need to get end time from selected appointment
            if (null == timeSlotUIElement &&
                CalendarInfo.SelectedAppointments.Count > 0)
            {
                Appointment appt = this.appointmentPivot;
                int timeSlotIntervalInt = (int)this.TimeSlotInterval;
                DateTime firstTimeSlotEnd = new DateTime(appt.StartDateTime.Year, appt.StartDateTime.Month, appt.StartDateTime.Day, FirstVisibleTimeSlot.EndTime.Hour,
                    FirstVisibleTimeSlot.EndTime.Minute, 0);
                TimeSpan offsetFromFirstTimeSlot = appt.StartDateTime.Subtract(firstTimeSlotEnd);
                int numberOfMinutes = (int)offsetFromFirstTimeSlot.TotalMinutes;
                // Worked example: 30-minute slots, first visible slot ending at 8:30 at index 16,
                // appointment starting at 10:00. Then 90 / 30 = 3, giving index 19.
                int indexOffset = this.FirstVisibleTimeSlotIndex + ( numberOfMinutes / timeSlotIntervalInt );

                timeSlotUIElement = TimeSlotFromDateAndIndex(appt.EndDateTime, indexOffset);
                EnsureTimeSlotVisible(indexOffset, false);
            }
            #endregion //Get end DateTime from selected appointment


            #region Selection Strategy
            SelectableTimeSlot timeSlot = null;
            if (timeSlotUIElement != null)
                timeSlot = (SelectableTimeSlot)timeSlotUIElement.SelectableItem;

            if (timeSlot != null)
            {
                ISelectionStrategy ss = new SelectionStrategyContiguous(this);
                ss.ProcessKeyBoardItem(timeSlot, shift, control);
            }
            #endregion //Selection Strategy

            // Cleared on this exit as on the early one, so the flag never stays set after the
            // call.
            selectingTimeSlots = false;

            return true;
        }

        /// <summary>
        /// Moves the selection one day later at the same time of day. With shift, a range spanning
        /// the first to the last visible day collapses to one slot a day after its start. Otherwise
        /// the same slot index on the day after the user's end day goes to the strategy, after
        /// scrolling if that end is on the last visible day. Without shift, the whole range shifts
        /// forward, skipping unselectable days. Returns false at MaxDate, on a hidden or disabled
        /// weekday, or on cancellation; those returns skip the redraw at the end.
        /// </summary>
        private bool PerformActionSameTimeSlotNextDay(bool shift, bool control)
        {
            this.VerifyAllDaysInSelectedTimeSlotRangeVisible();

            if (shift)
            {
                #region Shift is pressed
                #region Reduce the SelectedTimeSlotDateRange.
                // Start on the first visible day and end on the last means the range covers every
                // visible day, so it is replaced by a one-slot range instead of being extended.
                if (this.SelectedTimeSlotRange.StartDateTime.Date == this.VisibleDays.FirstVisibleDay.Date &&
                    this.SelectedTimeSlotRange.EndDateTime.Date == this.VisibleDays.LastVisibleDay.Date)
                {
                    // The end is the start plus the interval minus one minute. With 30-minute
                    // slots, a 9:00 start gives 9:00 to 9:29, exactly one slot.
                    SelectedTimeSlotRange stsr = new SelectedTimeSlotRange(this,
                        this.SelectedTimeSlotRange.StartDateTime,
                        this.SelectedTimeSlotRange.StartDateTime.AddMinutes((int)this.TimeSlotInterval - 1));
                    stsr.OffsetStartAndEndDates(+1);

                    if (stsr.EndDateTime.Date > this.CalendarInfo.MaxDate.Date)
                        return false;

                    // The target weekday's settings decide whether the move is allowed; a hidden
                    // or disabled weekday aborts the move instead of skipping ahead.
                    DayOfWeek newDOW = this.CalendarInfo.DaysOfWeek[stsr.EndDateTime.Date.DayOfWeek];

                    if (!newDOW.Visible || !newDOW.Enabled)
                    {
                        return false;
                    }

                    // Handlers see both the current and the proposed range and can cancel before
                    // anything is changed.
                    BeforeTimeSlotSelectionChangedEventArgs args =
                        new BeforeTimeSlotSelectionChangedEventArgs(selectedTimeSlotRange, stsr);
                    this.FireEvent(DayViewEventIds.BeforeTimeSlotSelectionChanged, args);

                    if (args.Cancel)
                    {
                        return false;
                    }

                    // The field is replaced after the event and before scrolling, so the scroll
                    // and EnsureColumnInView already work with the new range.
                    selectedTimeSlotRange = stsr;
                    this.ScrollVisibleDays(true, false, false);

                    // The pivot moves by the same single day as the range, so later shift moves
                    // stay anchored to it.
                    if (timeSlotPivot != null)
                        timeSlotPivot.OffsetTimeSlot(+1);

                    // EnsureColumnInView is called only when the new end date is among the visible
                    // days.
                    if (this.VisibleDays.IndexOf(this.SelectedTimeSlotRange.EndDateTime.Date) >= 0)
                        this.EnsureColumnInView(this.SelectedTimeSlotRange.EndDateTime.Date, this.ActiveOwner, false);

                    this.FireEvent(DayViewEventIds.AfterTimeSlotSelectionChanged, new EventArgs());
                }
                else
                {
                    // If the last visible date is partially visible scroll the whole day into view
                    if (this.SelectedTimeSlotRange.EndDateTimeAsSelectedByUser.Date == this.VisibleDays.LastVisibleDay.Date)
                    {
                        // No scrolling past MaxDate.
                        if (this.VisibleDays.LastVisibleDay.Date >= this.CalendarInfo.MaxDate)
                            return false;

                        DateTime potentialNextVisibleDay = this.VisibleDays.LastVisibleDay.Date;

                        // The last visible day is both the search start and the output. If the
                        // closest selectable date on or after it differs, that day itself is not
                        // selectable and the action returns false.
                        CalendarInfo.GetClosestSelectableDate(potentialNextVisibleDay, Infragistics.Win.UltraWinSchedule.ClosestDayToReturn.OnOrAfter, ref potentialNextVisibleDay );
                        
                        if (potentialNextVisibleDay.Date != this.VisibleDays.LastVisibleDay.Date)
                            return false;

                        ScrollVisibleDays(true, false, false);
                        // Invalidating and re-verifying right after the scroll lets
                        // TimeSlotFromDateAndIndex below find elements for the newly shown day.
                        this.InvalidateDayArea(true);
                        
                        // Verify the child elements while we are hiding the children
                        this.ControlUIElement.
                            GetDescendant(typeof(Infragistics.Win.UltraWinSchedule.DayView.MainUIElement)).VerifyChildElements(true);
                    }

                    // The target is the same slot index on the day after the user's end date. If
                    // no element exists there, nothing is selected, but the method still redraws
                    // and returns true.
                    TimeSlotUIElement timeSlotUIElement = this.TimeSlotFromDateAndIndex(this.SelectedTimeSlotRange.EndDateTimeAsSelectedByUser.AddDays(1).Date, this.SelectedTimeSlotRange.EndDateTimeSlotIndexAsSelectedByUser);

                    if (timeSlotUIElement != null)
                    {
                        SelectableTimeSlot timeSlot = (SelectableTimeSlot)timeSlotUIElement.SelectableItem;

                        if (timeSlot != null)
                        {
                            ISelectionStrategy ss = new SelectionStrategyContiguous(this);
                            ss.ProcessKeyBoardItem(timeSlot, shift, control);
                        }
                    }
                }
                #endregion
                #endregion
            }
            else
            {
                #region Shift isn't pressed

                #region Increment the selected STSR.
				// Works on a clone so the current range stays intact for the event args and is
				// replaced only if the event is not cancelled.
				SelectedTimeSlotRange workingSTSR = selectedTimeSlotRange.Clone();
				workingSTSR.OffsetStartAndEndDates(+1);

				int incrementDays = 1;

				// Only the new start date is tested. When it is not selectable, the range jumps to
				// the closest selectable date after its end. Example: a one-day range on a Friday
				// moves to Saturday; if Saturday is not selectable and the following Monday is the
				// closest selectable date, the difference is 2, incrementDays becomes 3, and the
				// range is offset 2 more days to Monday.
				if (!this.CalendarInfo.IsDateSelectable(workingSTSR.StartDateTime.Date))
				{
					DateTime endDateRangeEnd = workingSTSR.EndDateTime.Date;
					CalendarInfo.GetClosestSelectableDate(workingSTSR.EndDateTime.Date, ClosestDayToReturn.After, ref endDateRangeEnd);

					incrementDays += (int)endDateRangeEnd.Subtract(workingSTSR.EndDateTime.Date).TotalDays;
					workingSTSR.OffsetStartAndEndDates(incrementDays - 1);
				}

				// Checked after the skip, so a skip that lands beyond MaxDate also fails.
				if( workingSTSR.EndDateTime.Date > this.CalendarInfo.MaxDate.Date )
				{
					return false;
				}

				BeforeTimeSlotSelectionChangedEventArgs args = new BeforeTimeSlotSelectionChangedEventArgs(selectedTimeSlotRange, workingSTSR);
				this.FireEvent(DayViewEventIds.BeforeTimeSlotSelectionChanged, args);

				if (!args.Cancel)
				{
					// Whether to scroll is decided from the old range, before it is replaced: only
					// when its end is on the last visible day.
					if (this.SelectedTimeSlotRange.EndDateTime.Date == this.VisibleDays.LastVisibleDay.Date)
					{
						this.ScrollVisibleDays(true, false, false);
					}

                    selectedTimeSlotRange = workingSTSR;

					// The pivot moves by the full incrementDays, skipped days included (3 in the
					// example above), so it stays aligned with the range.
					if( timeSlotPivot != null )
						timeSlotPivot.OffsetTimeSlot(incrementDays);
					
					if (this.VisibleDays.IndexOf(this.SelectedTimeSlotRange.EndDateTime.Date) >= 0)
						this.EnsureColumnInView(this.SelectedTimeSlotRange.EndDateTime.Date, this.ActiveOwner, false);

					this.FireEvent(DayViewEventIds.AfterTimeSlotSelectionChanged, new EventArgs());
				}
				else
				{
					return false;
				}
				#endregion
                #endregion
            }

            #region Dirty Elements
            // Reached only on success: the elements are dirtied and repainted at once unless the
            // control is initializing or updating.
            this.ControlUIElement.DirtyChildElements();
            if (!this.IsInitializing && !this.IsUpdating)
                this.Update();
            #endregion

            return true;
        }

        /// <summary>
        /// Decrements the day portion of the selected timeslotrange by one day. Time portion is unchanged.
        /// </summary>
        /// <param name="shift"></param>
        /// <param name="control"></param>
        /// <returns></returns>
        private bool PerformActionSameTimeSlotPreviousDay(bool shift, bool control)
        {
            // Shift handling mirrors the next-day action with the ends reversed. A range running
            // from the last visible day back to the first collapses to one slot a day before the
            // user's end; otherwise the same slot index on the day before the user's end is
            // selected. Without shift, the range moves back and skips unselectable days backward.
            // Returns false at MinDate, on a hidden or disabled weekday, or on cancellation.
            this.VerifyAllDaysInSelectedTimeSlotRangeVisible();

            if (shift)
            {
                #region Shift is pressed
                #region Reduce the SelectedTimeSlotDateRange.

                // User start on the last visible day and user end on the first means the range was
                // extended backward over the whole view.
                if (this.SelectedTimeSlotRange.StartDateTimeAsSelectedByUser.Date == this.VisibleDays.LastVisibleDay.Date &&
                    this.SelectedTimeSlotRange.EndDateTimeAsSelectedByUser.Date == this.VisibleDays.FirstVisibleDay.Date)
                {
                    // The one-slot range is built from the user's end time and then moved back a
                    // day.
                    SelectedTimeSlotRange stsr = new SelectedTimeSlotRange(this,
                        this.SelectedTimeSlotRange.EndDateTimeAsSelectedByUser,
                        this.SelectedTimeSlotRange.EndDateTimeAsSelectedByUser.AddMinutes((int)this.TimeSlotInterval - 1));
                    stsr.OffsetStartAndEndDates(-1);

                    if (stsr.StartDateTime.Date < CalendarInfo.MinDate.Date)
                    {
                        return false;
                    }

                    // The weekday of the new start decides whether the move is allowed.
                    DayOfWeek newDOW = this.CalendarInfo.DaysOfWeek[stsr.StartDateTime.Date.DayOfWeek];

                    if (!newDOW.Visible || !newDOW.Enabled)
                    {
                        return false;
                    }
                    
                    BeforeTimeSlotSelectionChangedEventArgs args =
                        new BeforeTimeSlotSelectionChangedEventArgs(selectedTimeSlotRange, stsr);
                    this.FireEvent(DayViewEventIds.BeforeTimeSlotSelectionChanged, args);

                    if (args.Cancel)
                    {
                        return false;
                    }

                    // Unlike the next-day branch, the days scroll before the new range is
                    // assigned.
                    this.ScrollVisibleDays(false , false , false);
                    this.selectedTimeSlotRange = stsr;

                    // We need to invalidate and verify before locating the time slot element below
                    this.InvalidateDayArea(true);
                    this.ControlUIElement.
                        GetDescendant(typeof(Infragistics.Win.UltraWinSchedule.DayView.MainUIElement)).VerifyChildElements(true);

                    // After re-verifying, the pivot is reset to the slot element at the new start
                    // when one exists; otherwise the previous pivot is kept.
                    TimeSlotUIElement selectedTimeSlotUIElement = TimeSlotFromDateAndIndex(this.SelectedTimeSlotRange.StartDateTimeAsSelectedByUser.Date, this.SelectedTimeSlotRange.StartDateTimeSlotIndexAsSelectedByUser);
                    if( selectedTimeSlotUIElement != null )
                        this.timeSlotPivot = (SelectableTimeSlot)selectedTimeSlotUIElement.SelectableItem;

                    if( this.VisibleDays.IndexOf( stsr.StartDateTime.Date ) >= 0 )
						this.EnsureColumnInView( stsr.StartDateTime.Date, this.ActiveOwner, false );

					this.FireEvent(DayViewEventIds.AfterTimeSlotSelectionChanged, new EventArgs());
                }
                else
                {
                    // If the first visible date is only partially visible scroll it into full view
                    if (this.SelectedTimeSlotRange.EndDateTimeAsSelectedByUser.Date == this.VisibleDays.FirstVisibleDay.Date)
                    {
                        // No scrolling before MinDate.
                        if (this.VisibleDays.FirstVisibleDay.Date <= this.CalendarInfo.MinDate)
                            return false;

                        DateTime potentialPreviousVisibleDay = this.VisibleDays.FirstVisibleDay.Date;
                        // If the closest selectable date on or after the first visible day differs
                        // from it, that day is not selectable and the action returns false.
                        CalendarInfo.GetClosestSelectableDate(potentialPreviousVisibleDay, Infragistics.Win.UltraWinSchedule.ClosestDayToReturn.OnOrAfter, ref potentialPreviousVisibleDay);

                        if (potentialPreviousVisibleDay.Date != this.VisibleDays.FirstVisibleDay.Date)
                            return false;

                        ScrollVisibleDays(false, false, false);
                        this.InvalidateDayArea(true);

                        // Verify the child elements while we are hiding the children
                        this.ControlUIElement.
                            GetDescendant(typeof(Infragistics.Win.UltraWinSchedule.DayView.MainUIElement)).VerifyChildElements(true);
                    }

                    TimeSlotUIElement timeSlotUIElement;

                    SelectableTimeSlot timeSlot = null;

                    // Same slot index on the day before the user's end date; an absent element
                    // means nothing is selected, though the method still returns true.
                    timeSlotUIElement = this.TimeSlotFromDateAndIndex(
                        this.SelectedTimeSlotRange.EndDateTimeAsSelectedByUser.AddDays(-1).Date,
                        this.SelectedTimeSlotRange.EndDateTimeSlotIndexAsSelectedByUser);

                    if (timeSlotUIElement != null)
                    {
                        timeSlot = (SelectableTimeSlot)timeSlotUIElement.SelectableItem;

                        if (timeSlot != null)
                        {
                            ISelectionStrategy ss = new SelectionStrategyContiguous(this);
                            ss.ProcessKeyBoardItem(timeSlot, shift, control);
                        }
                    }
                }
                #endregion
                #endregion
            }
            else
            {
                #region Shift isn't pressed

                #region Increment the selected STSR.
                // Clone so the current range is untouched unless the event allows the change.
                SelectedTimeSlotRange workingSTSR = selectedTimeSlotRange.Clone();
                workingSTSR.OffsetStartAndEndDates(-1);


                int incrementDays = -1;

                // Example: a one-day range on a Monday moves to Sunday. If Sunday is not
                // selectable and the preceding Friday is the closest selectable date, the
                // difference is -2, incrementDays becomes -3, and the range is offset by -2 more
                // to Friday.
                if (!this.CalendarInfo.IsDateSelectable(workingSTSR.StartDateTime.Date))
                {
                    DateTime startDateRangeStart = workingSTSR.StartDateTime.Date;
                    
                    this.CalendarInfo.GetClosestSelectableDate(workingSTSR.StartDateTime.Date, ClosestDayToReturn.Before, ref startDateRangeStart);

                    incrementDays += (int)startDateRangeStart.Subtract(workingSTSR.StartDateTime.Date).TotalDays;
                    workingSTSR.OffsetStartAndEndDates(incrementDays + 1);
                }

                // Checked after the skip, so a skip that lands before MinDate also fails.
                if( workingSTSR.StartDateTime.Date < this.CalendarInfo.MinDate.Date )
                {
                    return false;
                }

                BeforeTimeSlotSelectionChangedEventArgs args = new BeforeTimeSlotSelectionChangedEventArgs(selectedTimeSlotRange, workingSTSR);
                this.FireEvent(DayViewEventIds.BeforeTimeSlotSelectionChanged, args);

                if (!args.Cancel)
                {
                    
                    // Whether to scroll is decided from the old range's start, before the
                    // replacement.
                    if (this.SelectedTimeSlotRange.StartDateTime.Date == this.VisibleDays.FirstVisibleDay.Date)
                    {
                        ScrollVisibleDays(false, false, false);
                    }

                    selectedTimeSlotRange = workingSTSR;

                    // The pivot moves by the full negative incrementDays, skipped days included.
                    if( timeSlotPivot != null )
						timeSlotPivot.OffsetTimeSlot(incrementDays);
					
                    // The start date is brought into view here, since it is the end that moves
                    // backward.
                    if (this.VisibleDays.IndexOf(this.SelectedTimeSlotRange.StartDateTime.Date) >= 0)
						this.EnsureColumnInView(this.SelectedTimeSlotRange.StartDateTime.Date, this.ActiveOwner, false);

					this.FireEvent(DayViewEventIds.AfterTimeSlotSelectionChanged, new EventArgs());
                }
                else
                {
                    return false;
                }
                #endregion
                #endregion
            }

            #region Dirty Elements
            // On success the elements are dirtied and the control is fully invalidated, then
            // updated unless initializing or updating.
            this.ControlUIElement.DirtyChildElements(false);
            this.ControlUIElement.Invalidate(true);

            if (!this.IsInitializing && !this.IsUpdating)
                this.Update();
            #endregion

            return true;
        }

        /// <summary>
        /// Replaces the selection with one slot at the working-day start time (firstWorkingHour
        /// true) or end time for the weekday of the current range's start date, then brings that
        /// slot into view. Always returns true; shift and control do not affect the result.
        /// </summary>
        private bool PerformActionWorkingHourTimeSlot(bool firstWorkingHour, bool shift, bool control)
        {
            DateTime startTime;
            DateTime startDateTime = this.SelectedTimeSlotRange.StartDateTime;
            // The weekday and the date both come from the range start, so a multi-day range uses
            // its first day.
            DayOfWeek dow = this.CalendarInfo.DaysOfWeek[startDateTime.DayOfWeek];
			if (firstWorkingHour)
			{
				startTime = new DateTime(startDateTime.Year, startDateTime.Month, startDateTime.Day,
					dow.WorkDayStartTime.Hour, dow.WorkDayStartTime.Minute, 0);
			}
			else
			{
				startTime = new DateTime(startDateTime.Year, startDateTime.Month, startDateTime.Day,
					dow.WorkDayEndTime.Hour, dow.WorkDayEndTime.Minute, 0);
			}
            // One slot long; for example, a 8:00 work start with 30-minute slots gives 8:00 to
            // 8:29. The new range is assigned directly to the field.
            this.selectedTimeSlotRange = new SelectedTimeSlotRange(this, startTime, startTime.AddMinutes((int)this.TimeSlotInterval - 1));

            int startTimeSlotIndex = this.SelectedTimeSlotRange.StartDateTimeSlotIndex;

            // When EnsureTimeSlotVisible returns false, the day area and the main element are
            // invalidated here so the new selection is repainted.
            if (!this.EnsureTimeSlotVisible(startTimeSlotIndex, false))
            {
                this.InvalidateDayArea(true);
                this.ControlUIElement.GetDescendant(typeof(Infragistics.Win.UltraWinSchedule.DayView.MainUIElement)).Invalidate(true);
            }

            return true;
        }

		/// <summary>
		/// Scroll the visible time slots up by a page.
		/// </summary>
		/// <param name="shift"></param>
		/// <param name="control"></param>
		private bool PerformActionPageUp(bool shift, bool control)
		{
            // One page equals the number of visible time slots; the negative count scrolls toward
            // earlier slots. The selection is not changed and the result is always true.
            this.ScrollBy(-1 * this.TotalVisibleTimeSlots); 

			return true;
		}

		/// <summary>
		/// Scroll the visible time slots down by a page.
		/// </summary>
		/// <param name="shift"></param>
		/// <param name="control"></param>
		/// <returns></returns>
		private bool PerformActionPageDown(bool shift, bool control)
		{
            // Scrolls toward later slots by the number of visible slots, leaving the selection
            // unchanged.
            this.ScrollBy(this.TotalVisibleTimeSlots);

			return true;
        }

        /// <summary>
        /// Moves the selected visible days one day later. With shift, if every visible day is
        /// selected starting at the first visible day, the days scroll and the selection collapses
        /// to the new first visible day. Otherwise the day after lastVisibleDaySelected goes to the
        /// strategy, after scrolling at the right edge. Without shift, the day after the last
        /// selected becomes the target, or after an edge scroll the new last visible day alone.
        /// Always returns true.
        /// </summary>
        private bool PerformActionNextVisibleDay(bool shift, bool control)
        {
            if (shift)
            {
                // Both conditions must hold: every visible day is selected and the selection
                // starts at the first visible day.
                if (this.SelectedVisibleDays.Count == this.VisibleDays.Count && firstVisibleDaySelected.Date == this.VisibleDays.FirstVisibleDay.Date)
                {
                    ScrollVisibleDays(true, false, false);
                    SelectedVisibleDays.Clear();
                    SelectedVisibleDays.Add(this.VisibleDays.FirstVisibleDay);
                    visibleDayPivot = this.VisibleDays.FirstVisibleDay;
                    firstVisibleDaySelected = this.VisibleDays.FirstVisibleDay;
                    lastVisibleDaySelected = this.VisibleDays.FirstVisibleDay;
                }
                else
                {
                    if (lastVisibleDaySelected.Date == this.VisibleDays.LastVisibleDay.Date)
                    {
                        // We're pushing the pivot back one day
                        int pivotIndex = this.VisibleDays.GetIndexOf(visibleDayPivot);
                        int firstIndex = this.VisibleDays.GetIndexOf(firstVisibleDaySelected);
                        int lastIndex = this.VisibleDays.GetIndexOf(lastVisibleDaySelected);

                        // Indices are read before the scroll. Afterward each is reduced by one, so
                        // the pivot and both selection ends keep referring to the same dates once
                        // the columns have moved by a day.
                        ScrollVisibleDays(true, false, false);

                        visibleDayPivot = this.VisibleDays[pivotIndex - 1];
                        firstVisibleDaySelected = this.VisibleDays[firstIndex - 1];
                        lastVisibleDaySelected = this.VisibleDays[lastIndex - 1];

                        this.InvalidateAllDayEventArea(true, true);
                    }

                    // The day after the last selected one is handed to the strategy together with
                    // the caller's modifier flags.
                    VisibleDay newDayPivot = this.VisibleDays[this.VisibleDays.GetIndexOf(lastVisibleDaySelected) + 1];

                    ISelectionStrategy ss = new SelectionStrategyContiguous(this);
                    ss.ProcessKeyBoardItem(newDayPivot, shift, control);
                }
            }
            else
            {
                // At the right edge without shift, the pivot and both selection ends are all reset
                // to the last visible day after the scroll.
                if (lastVisibleDaySelected.Date == this.VisibleDays.LastVisibleDay.Date)
                {
                    ScrollVisibleDays(true, false, false);
                    SelectedVisibleDays.Clear();
                    SelectedVisibleDays.Add(this.VisibleDays.LastVisibleDay);
                    visibleDayPivot = this.VisibleDays.LastVisibleDay;
                    firstVisibleDaySelected = this.VisibleDays.LastVisibleDay;
                    lastVisibleDaySelected = this.VisibleDays.LastVisibleDay;
                }
                else
                {
                    VisibleDay newDayPivot = this.VisibleDays[this.VisibleDays.GetIndexOf(lastVisibleDaySelected) + 1];

                    ISelectionStrategy ss = new SelectionStrategyContiguous(this);
                    ss.ProcessKeyBoardItem(newDayPivot, shift, control);
                }
            }

            // Every path through this method reaches this redraw.
            this.ControlUIElement.DirtyChildElements();

            if (!this.IsInitializing && !this.IsUpdating)
            {
                this.Update();
            }

            return true;
        }

        /// <summary>
        /// Mirror of PerformActionNextVisibleDay toward earlier days. With shift, a full selection
        /// whose firstVisibleDaySelected is the last visible day scrolls back and collapses to the
        /// first visible day. When lastVisibleDaySelected is the first visible day, the days scroll
        /// back and the stored indices each move up by one before the day before it goes to the
        /// strategy. Without shift, the first visible day alone is selected at the edge. Always
        /// returns true.
        /// </summary>
        private bool PerformActionPreviousVisibleDay(bool shift, bool control)
        {
            if (shift)
            {
                if (this.SelectedVisibleDays.Count == this.VisibleDays.Count && firstVisibleDaySelected.Date == this.VisibleDays.LastVisibleDay.Date)
                {
                    ScrollVisibleDays(false, false, false);
                    SelectedVisibleDays.Clear();
                    SelectedVisibleDays.Add(this.VisibleDays.FirstVisibleDay);
                    visibleDayPivot = this.VisibleDays.FirstVisibleDay;
                    firstVisibleDaySelected = this.VisibleDays.FirstVisibleDay;
                    lastVisibleDaySelected = this.VisibleDays.FirstVisibleDay;
                }
                else
                {
                    if (lastVisibleDaySelected.Date == this.VisibleDays.FirstVisibleDay.Date)
                    {
                        // We're pushing the pivot forward one day
                        int pivotIndex = this.VisibleDays.GetIndexOf(visibleDayPivot);
                        int firstIndex = this.VisibleDays.GetIndexOf(firstVisibleDaySelected);
                        int lastIndex = this.VisibleDays.GetIndexOf(lastVisibleDaySelected);

                        // Indices are read before the scroll and each is increased by one
                        // afterward, so they keep referring to the same dates.
                        ScrollVisibleDays(false, false, false);

                        visibleDayPivot = this.VisibleDays[pivotIndex + 1];
                        firstVisibleDaySelected = this.VisibleDays[firstIndex + 1];
                        lastVisibleDaySelected = this.VisibleDays[lastIndex + 1];

                        this.InvalidateAllDayEventArea(true, true);
                    }

                    // The day before the last selected one is the target handed to the strategy.
                    VisibleDay newDayPivot = this.VisibleDays[this.VisibleDays.GetIndexOf(lastVisibleDaySelected) - 1];

                    ISelectionStrategy ss = new SelectionStrategyContiguous(this);
                    ss.ProcessKeyBoardItem(newDayPivot, shift, control);
                }
            }
            else
            {
                // At the left edge without shift, the days scroll back and the first visible day
                // becomes the only selection.
                if (lastVisibleDaySelected.Date == this.VisibleDays.FirstVisibleDay.Date)
                {
                    ScrollVisibleDays(false, false, false);
                    SelectedVisibleDays.Clear();
                    SelectedVisibleDays.Add(this.VisibleDays.FirstVisibleDay);
                    visibleDayPivot = this.VisibleDays.FirstVisibleDay;
                    firstVisibleDaySelected = this.VisibleDays.FirstVisibleDay;
                    lastVisibleDaySelected = this.VisibleDays.FirstVisibleDay;
                }
                else
                {
                    VisibleDay newDayPivot = this.VisibleDays[this.VisibleDays.GetIndexOf(lastVisibleDaySelected) - 1];

                    ISelectionStrategy ss = new SelectionStrategyContiguous(this);
                    ss.ProcessKeyBoardItem(newDayPivot, shift, control);
                }
            }

            this.ControlUIElement.DirtyChildElements();

            if (!this.IsInitializing && !this.IsUpdating)
            {
                this.Update();
            }

            return true;
        }


        /// <summary>
        /// Deletes the unlocked appointments in the current selection after
        /// BeforeAppointmentsDeleted and, when its args request it, a Yes/No confirmation. Returns
        /// false when nothing is selected, when every selected appointment is locked, when the
        /// event is cancelled, or when the answer is not Yes. Returns true after deleting.
        /// </summary>
        private bool PerformActionDeleteSelectedAppointments(bool shift, bool control)
        {
            if (CalendarInfo.SelectedAppointments.Count < 1)
            {
                return false;
            }

            // The selection is copied into an array that is used for the event args, the counting
            // and the deletion loop.
            Appointment[] appointments = new Appointment[CalendarInfo.SelectedAppointments.Count];
            this.CalendarInfo.SelectedAppointments.CopyTo(appointments, 0);

            // The unlocked count decides the early exit and is also the number shown in the
            // confirmation message.
            int unlockedApptsCnt = 0;
            for (int i = 0; i < appointments.GetLength(0); i++)
            {
                if (!appointments[i].LockedResolved)
                    unlockedApptsCnt++;
            }

            if (unlockedApptsCnt == 0)
            {
                return false;
            }

            BeforeAppointmentsDeletedEventArgs args;
            args = new BeforeAppointmentsDeletedEventArgs(appointments, true);
            // The prompt is requested unless every selected appointment has a
            // RecurringAppointmentRoot; handlers may change DisplayPromptMsg or set Cancel.
            bool allAreRecurring = true;
            // RecurringAppointmentRoot
            for (int i = 0; i < appointments.GetLength(0); i++)
            {
                if (appointments[i].RecurringAppointmentRoot == null)
                {
                    allAreRecurring = false;
                    break;
                }
            }

            args.DisplayPromptMsg = !allAreRecurring;
            this.FireEvent(DayViewEventIds.BeforeAppointmentsDeleted, args);

            if (!args.Cancel)
            {
                if (args.DisplayPromptMsg)
                {
                    string message = SR.GetString("DeleteSelectedDay",
                        unlockedApptsCnt.ToString());

                    string caption = SR.GetString("LDR_UltraDayView_DeleteAppointmentsCaption");

                    NativeWindowMethods.Beep();

                    // Button2 is the default, so pressing Enter answers No.
                    DialogResult dr = MessageBox.Show(message, caption, 
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                        MessageBoxDefaultButton.Button2);

                    if (dr != DialogResult.Yes)
                    {
                        return false;
                    }
                }

                for (int i = 0; i < appointments.GetLength(0); i++)
                {
                    // Locked appointments are skipped. Occurrences whose root has a Recurrence go
                    // through DeleteRecurringAppointment; all others are removed from the
                    // Appointments collection.
                    if (appointments[i].LockedResolved == false)
                    {
                        if (appointments[i].RecurringAppointmentRoot != null && appointments[i].RecurringAppointmentRoot.Recurrence != null)
                        {
                            CalendarInfo.DeleteRecurringAppointment(appointments[i]);
                        }
                        else
                        {
                            CalendarInfo.Appointments.Remove(appointments[i]);
                        }
                    }
                }

                // The after event fires once for the whole batch, and the elements are dirtied
                // without calling Update.
                this.FireEvent(DayViewEventIds.AfterAppointmentsDeleted, new EventArgs());
                this.ControlUIElement.DirtyChildElements();

                return true;
            }

            return false;
        }



        /// <summary>
        /// Moves to the logical column after the one holding lastVisibleDaySelected for the active
        /// owner. At the last column it first scrolls the days. It switches ActiveOwner when
        /// grouped by owner and the new column belongs to another owner, and selects the column's
        /// day unless it is already selected. Returns false only when the scroll at the edge left
        /// the first visible day unchanged.
        /// </summary>
        private bool PerformActionNextColumn(bool shift, bool control)
        {
            Owner activeOwner = this.ActiveOwner;
            int columnIndex = this.GetLogicalColumnIndex(this.lastVisibleDaySelected.Date, activeOwner);
            if (columnIndex == this.LogicalColumnCount - 1)
            {
                DateTime firstVisibleDay = this.VisibleDays.FirstVisibleDay.Date;
                // The first visible day is compared before and after the scroll to detect whether
                // anything moved.
                this.ScrollVisibleDays(true, false, false);

                // Nothing was scrolled, this means we can't scroll anyway
                if (firstVisibleDay == this.VisibleDays.FirstVisibleDay.Date)
                    return false;

                // After a scroll, the index is set one below the target because it is incremented
                // next. NoGrouping gives Count - 2, which becomes the last column. With 6 columns
                // and 2 owners, OwnerWithinDate gives 6 - (1 + 2) = 3, which becomes 4. With 6
                // columns and 3 visible days, DateWithinOwner gives 6 - (1 + 3) = 2, which becomes
                // 3.
                switch (this.groupingStyle)
                {
                    case DayViewGroupingStyle.NoGrouping: columnIndex = this.LogicalColumnCount - 2; break;
                    case DayViewGroupingStyle.OwnerWithinDate: columnIndex = this.LogicalColumnCount - (1 + this.LogicalOwnerCount); break;
                    case DayViewGroupingStyle.DateWithinOwner: columnIndex = this.LogicalColumnCount - (1 + this.VisibleDays.Count); break;
                }
            }

            columnIndex++;
            Owner columnOwner = this.GetOwnerAtLogicalColumn(columnIndex);
            DateTime visibleDay = this.GetDateAtLogicalColumn(columnIndex);

            // ActiveOwner is changed only when the view is grouped by owner.
            if (this.groupingStyle != UltraWinSchedule.DayViewGroupingStyle.NoGrouping &&
                columnOwner != activeOwner)
                this.ActiveOwner = columnOwner;

            this.EnsureColumnInView(visibleDay, this.ActiveOwner, false);
            // Modifiers are passed as false, so a column move always makes a single-day selection;
            // a day that is already selected is left as it is.
            if (!this.SelectedVisibleDays.Exists(visibleDay))
            {
                VisibleDay newDayPivot = this.VisibleDays[visibleDay];

                ISelectionStrategy ss = new SelectionStrategyContiguous(this);
                ss.ProcessKeyBoardItem(newDayPivot, false, false);
            }

            this.ControlUIElement.DirtyChildElements();

            if (!this.IsInitializing && !this.IsUpdating)
            {
                this.Update();
            }

            return true;
        }

        /// <summary>
        /// Mirror of PerformActionNextColumn toward earlier columns, scrolling the days back when
        /// the current column index is 0.
        /// </summary>
        private bool PerformActionPreviousColumn(bool shift, bool control)
        {
            Owner activeOwner = this.ActiveOwner;
            int columnIndex = this.GetLogicalColumnIndex(this.lastVisibleDaySelected.Date, activeOwner);
            if (columnIndex == 0)
            {
                DateTime firstVisibleDay = this.VisibleDays.FirstVisibleDay.Date;
                this.ScrollVisibleDays(false, false, false);

                // Nothing was scrolled, this means we can't scroll anyway
                if (firstVisibleDay == this.VisibleDays.FirstVisibleDay.Date)
                    return false;

                // After a scroll, the index is set one above the target because it is decremented
                // next. NoGrouping gives 1, which becomes 0. OwnerWithinDate with 2 owners gives
                // 2, which becomes 1. DateWithinOwner with 3 visible days gives 3, which becomes
                // 2.
                switch (this.groupingStyle)
                {
                    case DayViewGroupingStyle.NoGrouping: columnIndex = 1; break;
                    case DayViewGroupingStyle.OwnerWithinDate: columnIndex = this.LogicalOwnerCount; break;
                    case DayViewGroupingStyle.DateWithinOwner: columnIndex = this.VisibleDays.Count; break;
                }
            }

            columnIndex--;
            Owner columnOwner = this.GetOwnerAtLogicalColumn(columnIndex);
            DateTime visibleDay = this.GetDateAtLogicalColumn(columnIndex);
            // As in the next-column action, the owner switches only under an owner grouping.
            if (this.groupingStyle != UltraWinSchedule.DayViewGroupingStyle.NoGrouping &&
                columnOwner != activeOwner)
                this.ActiveOwner = columnOwner;

            this.EnsureColumnInView(visibleDay, this.ActiveOwner, false);
            // Passing false for both modifiers makes the move a single-day selection regardless of
            // the keys held.
            if (!this.SelectedVisibleDays.Exists(visibleDay))
            {
                VisibleDay newDayPivot = this.VisibleDays[visibleDay];

                ISelectionStrategy ss = new SelectionStrategyContiguous(this);
                ss.ProcessKeyBoardItem(newDayPivot, false, false);
            }

            this.ControlUIElement.DirtyChildElements();

            if (!this.IsInitializing && !this.IsUpdating)
            {
                this.Update();
            }

            return true;
        }
		#endregion
	}
	#endregion UltraDayView
}
