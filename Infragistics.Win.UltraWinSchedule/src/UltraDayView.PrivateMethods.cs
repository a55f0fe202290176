/*
 * Implements the day view's private helpers for keyboard navigation between columns, scrolling and
 * reloading the visible days, dragging and resizing appointments, hit-testing elements, and
 * resolving appearances. The two same-time-slot navigation methods call ScrollVisibleDays when the
 * selection is at an edge. ScrollVisibleDays either moves a scroll position or, at the end of the
 * scroll range, exchanges selected dates and rebuilds the VisibleDays collection through
 * ReloadVisibleDays. The selectedTimeSlotRange field is shared by most methods and is kept within
 * the visible days by the Verify helpers. Appearance resolution merges layered appearances and
 * then fills defaults, clearing each resolved flag from requestedProps so later layers skip it.
 */
namespace Infragistics.Win.UltraWinSchedule {
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Security.Permissions;
    using Infragistics.Win.UltraWinSchedule.DayView;
    using Infragistics.Shared;

    public partial class UltraDayView : UltraScheduleControlBase,
        IUltraLicensedComponent, ISelectionManager, ISilentTextBoxOwner, IEmbeddableEditorOwner {

        #region Private

        /// <summary>
        /// Performs the next column same time slot action
        /// </summary>
        /// <param name="shift"> true if shift key was held down while action command key was pressed.</param>
        /// <param name="control"> true if control key was held down while action command key was pressed.</param>
        /// <returns>Returns true if the command was successfully executed.</returns>    
        private bool PerformActionSameTimeSlotNextColumn(bool shift, bool control) {
            // The current column is found from the date of the selection's end and the active
            // owner, so a multi-day selection moves from its last day.
            Owner owner = ActiveOwner;
            int logicalIndex = this.GetLogicalColumnIndex(this.SelectedTimeSlotRange.EndDateTime.Date, owner);
            // At the last logical column there is no column to the right, so the days are scrolled
            // one unit forward first; if the first visible day is unchanged, nothing could scroll
            // and the action fails.
            if (logicalIndex >= this.LogicalColumnCount - 1) {
                DateTime oldDate = this.VisibleDays.FirstVisibleDay.Date;
                this.ScrollVisibleDays(true, false, false);
                if (oldDate == this.VisibleDays.FirstVisibleDay.Date)
                    return false;

                // After scrolling, the index is set to one before the column that should receive
                // the selection, because the shared increment below adds one. For example, with 3
                // dates of 2 owners each under OwnerWithinDate there are 6 columns, 6 - (1 + 2) =
                // 3, and the increment gives column 4, the first owner of the last date.
                switch(this.groupingStyle) {
                    case DayViewGroupingStyle.NoGrouping:
                        // With no grouping this lands on column LogicalColumnCount - 1 after the
                        // increment, the last column.
                        logicalIndex = this.LogicalColumnCount - 2;
                        break;
                    case DayViewGroupingStyle.OwnerWithinDate:
                        logicalIndex = this.LogicalColumnCount - (1 + this.LogicalOwnerCount);
                        break;
                    case DayViewGroupingStyle.DateWithinOwner:
                        // For example, 2 owners of 3 days each give 6 columns, 6 - (1 + 3) = 2,
                        // and the increment gives column 3, the first column of the last owner's
                        // group.
                        logicalIndex = this.LogicalColumnCount - (1 + this.VisibleDays.Count);
                        break;
                }
            }

            logicalIndex++;

            // Owner and date are both read from the new column; the active owner only changes when
            // columns are grouped, since without grouping every column shares it.
            Owner newOwner = this.GetOwnerAtLogicalColumn(logicalIndex);
            DateTime newDate = this.GetDateAtLogicalColumn(logicalIndex);
            if (this.groupingStyle != DayViewGroupingStyle.NoGrouping && newOwner != owner)
                this.ActiveOwner = newOwner;

            // The target column is scrolled into view before the selection is rebuilt, so the
            // range lands on a visible day.
            this.EnsureColumnInView(newDate, this.ActiveOwner, false);

            // If scrolling removed a day spanned by the current selection, this collapses it to
            // one slot before the move is computed.
            this.VerifyAllDaysInSelectedTimeSlotRangeVisible();

            DateTime endDate = this.selectedTimeSlotRange.EndDateTime;
            // The new range keeps the old end's hour and minute on the new date, and starts
            // TimeSlotInterval - 1 minutes earlier, so it covers exactly one slot. With a 30
            // minute interval and an end of 10:29, the new range is 10:00 to 10:29 on the new
            // date.
            DateTime newEndDate = new DateTime(newDate.Year, newDate.Month, newDate.Day, endDate.Hour, endDate.Minute, 0, 0);
            SelectedTimeSlotRange newSelectedTimeSlotRange = new SelectedTimeSlotRange(this,
                newEndDate.AddMinutes(-((int)this.TimeSlotInterval - 1)), newEndDate);

            // Events are only raised when the range really changes; a cancelled Before event
            // leaves the selection untouched and the method reports failure.
            if (newSelectedTimeSlotRange.StartDateTime != this.selectedTimeSlotRange.StartDateTime ||
                newSelectedTimeSlotRange.EndDateTime != this.selectedTimeSlotRange.EndDateTime) {
                BeforeTimeSlotSelectionChangedEventArgs args = new BeforeTimeSlotSelectionChangedEventArgs(this.selectedTimeSlotRange, newSelectedTimeSlotRange);
                this.FireEvent(DayViewEventIds.BeforeTimeSlotSelectionChanged, args);
                if (!args.Cancel) {
                    // The pivot used for extending the selection is moved by the same number of
                    // whole days, so a later shift-extend keeps the same time of day on the new
                    // column.
                    TimeSpan delta = newSelectedTimeSlotRange.StartDateTime.Date - this.selectedTimeSlotRange.StartDateTime.Date;
                    if (delta.Days != 0 && this.timeSlotPivot != null)
                        this.timeSlotPivot.OffsetTimeSlot(delta.Days);
                    this.selectedTimeSlotRange = newSelectedTimeSlotRange;
                    this.FireEvent(DayViewEventIds.AfterTimeSlotSelectionChanged, EventArgs.Empty);
                } else {
                    return false;
                }
            }

            // The child elements are dirtied so the new selection is drawn, and the control
            // repaints at once unless it is initializing or inside an update batch.
            this.ControlUIElement.DirtyChildElements();

            if (!this.IsInitializing && !this.IsUpdating)
                this.Update();

            return true;
        }

        /// <summary>
        /// Performs the previous column same time slot action
        /// </summary>
        /// <param name="shift">Indicates If the shift key was depressed.</param>
        /// <param name="control">Indicates If the control key was depressed.</param>
        /// <returns>True if the action was performed</returns>
        private bool PerformActionSameTimeSlotPreviousColumn(bool shift, bool control) {
            // Mirror of PerformActionSameTimeSlotNextColumn, moving one logical column to the
            // left.
            Owner owner = ActiveOwner;
            int logicalIndex = this.GetLogicalColumnIndex(this.SelectedTimeSlotRange.EndDateTime.Date, owner);
            // Previous Column.
            if (logicalIndex < 1) {
                DateTime oldDate = this.VisibleDays.FirstVisibleDay.Date;
                this.ScrollVisibleDays(false, false, false);
                // If scrolling back did not change the first visible day, there is no earlier
                // column and the action fails.
                if (oldDate == this.VisibleDays.FirstVisibleDay.Date)
                    return false;

                // Each value is one past the wanted column, since the decrement below subtracts
                // one. With no grouping 1 becomes column 0; under OwnerWithinDate, 2 owners give
                // column 1, the last owner of the first date; under DateWithinOwner, 3 days give
                // column 2, the last day of the first owner's group.
                switch (this.groupingStyle) {
                    case DayViewGroupingStyle.NoGrouping:
                        logicalIndex = 1;
                        break;
                    case DayViewGroupingStyle.OwnerWithinDate:
                        logicalIndex = this.LogicalOwnerCount;
                        break;
                    case DayViewGroupingStyle.DateWithinOwner:
                        logicalIndex = this.VisibleDays.Count;
                        break;
                }
            }

            logicalIndex--;

            Owner newOwner = this.GetOwnerAtLogicalColumn(logicalIndex);
            DateTime newDate = this.GetDateAtLogicalColumn(logicalIndex);
            if (this.groupingStyle != DayViewGroupingStyle.NoGrouping && newOwner != owner)
                this.ActiveOwner = newOwner;

            this.EnsureColumnInView(newDate, this.ActiveOwner, false);

            this.VerifyAllDaysInSelectedTimeSlotRangeVisible();

            DateTime endDate = this.selectedTimeSlotRange.EndDateTime;
            // As in the forward case, the time of day of the old end is kept and the range spans
            // one slot ending at it.
            DateTime newEndDate = new DateTime(newDate.Year, newDate.Month, newDate.Day, endDate.Hour, endDate.Minute, 0, 0);
            SelectedTimeSlotRange newSelectedTimeSlotRange = new SelectedTimeSlotRange(this,
                newEndDate.AddMinutes(-((int)this.TimeSlotInterval - 1)), newEndDate);

            if (newSelectedTimeSlotRange.StartDateTime != this.selectedTimeSlotRange.StartDateTime ||
                newSelectedTimeSlotRange.EndDateTime != this.selectedTimeSlotRange.EndDateTime) {
                BeforeTimeSlotSelectionChangedEventArgs args = new BeforeTimeSlotSelectionChangedEventArgs(this.selectedTimeSlotRange, newSelectedTimeSlotRange);
                this.FireEvent(DayViewEventIds.BeforeTimeSlotSelectionChanged, args);
                if (!args.Cancel) {
                    // The pivot is moved by the day difference so range extension stays anchored
                    // to the same time slot on the new day.
                    TimeSpan delta = newSelectedTimeSlotRange.StartDateTime.Date - this.selectedTimeSlotRange.StartDateTime.Date;
                    if (delta.Days != 0 && this.timeSlotPivot != null)
                        this.timeSlotPivot.OffsetTimeSlot(delta.Days);
                    this.selectedTimeSlotRange = newSelectedTimeSlotRange;
                    this.FireEvent(DayViewEventIds.AfterTimeSlotSelectionChanged, EventArgs.Empty);
                } else {
                    return false;
                }
            }

            this.ControlUIElement.DirtyChildElements(true);

            if (!this.IsInitializing && !this.IsUpdating)
                this.Update();

            return true;
        }

        /// <summary>
        /// Adds copies of the selected, unlocked appointments at their pre-drag positions when the control key is
        /// pressed during an appointment drag operation, and removes them again when it is released.
        /// </summary>
        /// <param name="down">True if the control key was pressed; false if it was released.</param>
        private void ProcessAppointmentDragControlKey(bool down) {
            // Only meaningful during an appointment drag; without drag data there is nothing to
            // duplicate or remove.
            if (this.appointmentDragData == null)
                return;

            // Pressing the key creates one copy per selected, unlocked appointment; releasing it
            // removes every copy made here.
            if (down) {
                // Control key was pressed.
                // Ensure that this code doesn't execute twice in a row, which would mean that the control key was held
                // down twice without being released at all.
                if (this.appointmentDragData.DuplicatedAppointments.Count > 0)
                    return;

                // Each copy is a serialized deep clone bound back to this control's CalendarInfo,
                // so it is a separate appointment and not a reference to the dragged one.
                Appointment newAppt = null;
                foreach (Appointment appt in this.CalendarInfo.SelectedAppointments) {
                    if (!appt.LockedResolved) {
                        newAppt = DisposableObject.CloneSerializableObject(appt, new Infragistics.Win.UltraWinSchedule.Serialization.Binder()) as Appointment;
                        newAppt.InitCalendarInfo(this.CalendarInfo);
                        // The copy stays at the original's pre-drag position while the selected
                        // appointments keep moving with the mouse.
                        foreach(AppointmentInfo appointmentInfo in this.appointmentDragData.HoldAppointmentInfo) {
                            // The hold list records each dragged appointment's pre-drag start,
                            // end, all-day flag and owner; if no entry matches, the copy keeps the
                            // original's current values.
                            if (appointmentInfo.Appt.IsSameAppointment(appt)) {
                                newAppt.StartDateTime = appointmentInfo.OriginalStartDateTime;
                                newAppt.EndDateTime = appointmentInfo.OriginalEndDateTime;
                                newAppt.AllDayEvent = appointmentInfo.OriginalAllDayEvent;
                                newAppt.Owner = appointmentInfo.OriginalOwner;
                                break;
                            }
                        }
                        // The copy is tracked in DuplicatedAppointments so release can remove it,
                        // and added to the calendar's appointments so it is shown.
                        this.appointmentDragData.DuplicatedAppointments.Add(newAppt);
                        this.CalendarInfo.Appointments.Add(newAppt);
                    }
                }

            } else {
                // Control key was released.
                // Ensure that the duplicated appointments list contains appointments
                if (this.appointmentDragData.DuplicatedAppointments.Count < 1)
                    return;

                // Each copy is removed from the calendar before the tracking list is cleared, so
                // none stays behind once the key is released.
                foreach (Appointment appt in this.appointmentDragData.DuplicatedAppointments)
                    this.CalendarInfo.Appointments.Remove(appt);
                this.appointmentDragData.DuplicatedAppointments.Clear();
            }
        }

        /// <summary>
        /// Builds the list of days to show from the selected date ranges and passes it to the
        /// overload that fills VisibleDays.
        /// </summary>
        private void ReloadVisibleDays(bool verifySelectedTimeSlotRange, bool updateUI) {
            ArrayList _visibleDays = new ArrayList();
            // A MaximumVisibleDaysResolved of zero or less means no cap; otherwise at most that
            // many days are collected.
            int maxCount = this.MaximumVisibleDaysResolved;

            // Get all the dates that represent selected dates.
            if (this.CalendarInfo.SelectedDateRanges.Count > 0) {
                foreach (DateRange dateRange in this.CalendarInfo.SelectedDateRanges) {
                    // Dates are walked one day at a time through each range and only selectable
                    // ones are kept. For example, a 10 day range with a cap of 7 keeps its first 7
                    // selectable days.
                    for (DateTime date = dateRange.StartDate; date <= dateRange.EndDate; date = date.AddDays(1)) {
                        if (this.CalendarInfo.IsDateSelectable(date))
                            _visibleDays.Add(date);
                        if (maxCount > 0 && _visibleDays.Count >= maxCount)
                            break;
                    }
                    // The break above only leaves the inner loop, so the cap is checked again to
                    // stop walking the remaining ranges.
                    if (maxCount > 0 && _visibleDays.Count >= maxCount)
                        break;
                }
            }

            // When nothing is selected or no selected date is selectable, the active day is shown
            // so the view never has an empty day list.
            if (_visibleDays.Count == 0)
                _visibleDays.Add(this.CalendarInfo.ActiveDay.Date);

            DateTime[] dates = (DateTime[])_visibleDays.ToArray(typeof(DateTime));

            this.ReloadVisibleDays(verifySelectedTimeSlotRange, updateUI, dates);
        }

        /// <summary>
        /// Reload the VisibleDays collection with the dates supplied.
        /// </summary>
        /// <param name="verifySelectedTimeSlotRange">True to keep the selected time slot range within the visible days.</param>
        /// <param name="updateUI">True to dirty and invalidate the control's elements.</param>
        /// <param name="dates">The dates to show.</param>
        private void ReloadVisibleDays(bool verifySelectedTimeSlotRange, bool updateUI, DateTime[] dates) {
            // End any in-place edit before the visible days change.
            this.InPlaceApptEditManager.EndCurrentEdit(false);

            // The collection is rebuilt from scratch, and InitializeVisibleDay is raised for each
            // new day in the order the dates were given.
            this.VisibleDays.Clear();

            foreach(DateTime dt in dates) {
                VisibleDay visibleDay = this.VisibleDays.Add(dt);
                this.FireEvent(DayViewEventIds.InitializeVisibleDay, new VisibleDayEventArgs(visibleDay));
            }

            // Add any selected days to the SelectedVisibleDays collection if they are still in the VisibleDays collection.
            object[] selectedVisibleDays = this.SelectedVisibleDays.All;
            this.SelectedVisibleDays.Clear();
            for (int i = 0; i < selectedVisibleDays.Length; i++) {
                if (this.VisibleDays.Exists(((VisibleDay)(selectedVisibleDays[i])).Date))
                    this.SelectedVisibleDays.Add((VisibleDay)(selectedVisibleDays[i]));
            }

            // The time slot range is moved onto the visible days only when the caller asks for it.
            if (verifySelectedTimeSlotRange)
                this.VerifySelectedTimeSlotRange();

            // The all-day event layout and the time slot descriptor height depend on the visible
            // days, so both are marked for recalculation.
            this.AllDayEventManager.Dirty = true;
            this.TimeSlotDescriptorAreaMetrics.HeightDirty = true;

            // Invalidation is optional so a caller can batch several changes before a single
            // repaint.
            if (updateUI) {
                this.ControlUIElement.DirtyChildElements(false);
                this.ControlUIElement.Invalidate(true);
            }
        }

        /// <summary>
        /// Restores the selected, unlocked appointments to their pre-drag positions.
        /// </summary>
        private void RestoreAppointmentsToPreDragPositions() {
            // Copies made by the control key are removed first, so only the original appointments
            // remain before they are moved back.
            this.ProcessAppointmentDragControlKey(false);

            // A snapshot of the selected appointments is iterated; each unlocked one gets its
            // pre-drag start, end, all-day flag and owner back from the drag data.
            object[] activities = this.CalendarInfo.SelectedAppointments.All;
            Appointment appt = null;
            foreach (object obj in activities) {
                appt = obj as Appointment;
                // Locked appointments never moved with the mouse, so they are skipped.
                if (!appt.LockedResolved) {
                    AppointmentInfo appointmentInfo = this.appointmentDragData.GetAppointmentInfo(appt);
                    appt.StartDateTime = appointmentInfo.OriginalStartDateTime;
                    appt.EndDateTime = appointmentInfo.OriginalEndDateTime;
                    appt.AllDayEvent = appointmentInfo.OriginalAllDayEvent;
                    appt.Owner = appointmentInfo.OriginalOwner;
                }
            }
        }

        /// <summary>
        /// Checks whether any visible day falls within the date span of the selected time slot
        /// range.
        /// </summary>
        private void VerifySelectedTimeSlotRange() {
            bool datesFull = false;
            foreach (VisibleDay vDay in this.VisibleDays) {
                if (vDay.Date >= this.SelectedTimeSlotRange.StartDateTime.Date &&
                    vDay.Date <= this.SelectedTimeSlotRange.EndDateTime.Date) {
                    datesFull = true;
                    break;
                }
            }
            // When no visible day overlaps, the whole range is shifted by whole days so its start
            // lands on the first visible day with its times kept. For example, a range starting 4
            // days after the first visible day gives a span of -4 days.
            if (!datesFull) {
                TimeSpan span = this.VisibleDays.FirstVisibleDay.Date - this.SelectedTimeSlotRange.StartDateTime.Date;
                this.SelectedTimeSlotRange.OffsetStartAndEndDates(span.TotalDays);
            }
        }

        /// <summary>
        /// Selects one slot at the work-day start of the first visible day's weekday, spanning
        /// TimeSlotInterval - 1 minutes; only the time of day is taken from the work-day start, and
        /// the date part is not the visible day.
        /// </summary>
        private void SetDefaultSelectedTimeSlotRange() {
            DateTime date = this.VisibleDays.FirstVisibleDay.Date;
            DayOfWeek dayOfWeek = this.CalendarInfo.DaysOfWeek[date.DayOfWeek];
            DateTime start = new DateTime(1, 1, 1, dayOfWeek.WorkDayStartTime.Hour, dayOfWeek.WorkDayStartTime.Minute, 0);
            this.selectedTimeSlotRange = new SelectedTimeSlotRange(this, start,
                start.AddMinutes(((int)this.TimeSlotInterval - 1)));
        }

        /// <summary>
        /// Get the <see cref="TimeSlotUIElement"/>
        /// </summary>
        /// <param name="targetDate">The date of the time slot.</param>
        /// <param name="targetTimeSlotIndex">The index of the time slot within the day.</param>
        /// <returns>The time slot element, or null if none was found.</returns>
        private TimeSlotUIElement TimeSlotFromDateAndIndex(DateTime targetDate, int targetTimeSlotIndex) {
            // Searches within the active owner's columns.
            return this.TimeSlotFromDateAndIndex(targetDate, targetTimeSlotIndex, this.ActiveOwner);
        }

        /// <summary>
        /// Get the <see cref="TimeSlotUIElement"/>
        /// </summary>
        /// <param name="targetDate">The date of the time slot.</param>
        /// <param name="targetTimeSlotIndex">The index of the time slot within the day.</param>
        /// <param name="owner">The owner of the time slot.</param>
        /// <returns>The time slot element, or null if none was found.</returns>
        private TimeSlotUIElement TimeSlotFromDateAndIndex(DateTime targetDate, int targetTimeSlotIndex, Owner owner) {
            // With grouping, the day area is looked up inside the matching group element: by the
            // group's first owner for DateWithinOwner, otherwise by the group's first date
            // compared with the full targetDate value.
            DayAreaUIElement dayAreaElement = null;
            // find the correct DayAreaUIElement
            //
            // Do not require a GroupUIElement.
            //
            if (this.groupingStyle != DayViewGroupingStyle.NoGrouping) {
                MainUIElement mainElement = this.ControlUIElement.GetDescendant(typeof(MainUIElement)) as MainUIElement;
                if (mainElement == null)
                    return null;

                foreach (UIElement element in mainElement.ChildElements) {
                    GroupUIElement groupElement = element as GroupUIElement;
                    if (groupElement != null) {
                        if (this.groupingStyle == DayViewGroupingStyle.DateWithinOwner) {
                            if (groupElement.FirstColumnOwner == owner) {
                                dayAreaElement = groupElement.GetDescendant(typeof(DayAreaUIElement)) as DayAreaUIElement;
                                break;
                            }
                        }
                        else {
                            if (groupElement.FirstColumnDate == targetDate) {
                                dayAreaElement = groupElement.GetDescendant(typeof(DayAreaUIElement)) as DayAreaUIElement;
                                break;
                            }
                        }
                    }
                }
            }

            // Without grouping, or when no group matched, the first day area under the control
            // element is searched.
            if (dayAreaElement == null)
                dayAreaElement = this.ControlUIElement.GetDescendant(typeof(DayAreaUIElement)) as DayAreaUIElement;

            DayUIElement dayElement = null;

            for (int i = 0; i < dayAreaElement.ChildElements.Count; i++) {
                dayElement = dayAreaElement.ChildElements[i] as DayUIElement;
                if (dayElement != null) {
                    // Under OwnerWithinDate one day area holds a day element per owner, so the
                    // owner must match; other styles match on the date alone.
                    if (this.groupingStyle != DayViewGroupingStyle.OwnerWithinDate || dayElement.Owner == owner) {

                        if (dayElement.Date == targetDate.Date) {

                            TimeSlotUIElement timeSlotElement = null;
                            // Within the matching day, the slot is found by its index in the day,
                            // not by its position among the child elements.
                            for (int j = 0; j < dayElement.ChildElements.Count; j++) {
                                timeSlotElement = dayElement.ChildElements[j] as TimeSlotUIElement;
                                if (timeSlotElement != null && timeSlotElement.TimeSlotIndex == targetTimeSlotIndex)
                                    return timeSlotElement;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Makes sure that all dates in the SelectedTimeSlotRange are part of the VisibleDays collection.
        /// </summary>
        /// <remarks>If dates are found to exist outside the VisibleDays collection, the 'SelectedTimeSlotRange' is set.</remarks>
        private void VerifyAllDaysInSelectedTimeSlotRangeVisible() {
            // Walks each calendar date from the selection's start to its end; the first date not
            // shown collapses the range to the single slot that starts at the old start time.
            for (DateTime t = this.SelectedTimeSlotRange.StartDateTime.Date; t <= this.SelectedTimeSlotRange.EndDateTime.Date; t = t.AddDays(1)) {
                if (!this.VisibleDays.Exists(t)) {
                    this.selectedTimeSlotRange = new SelectedTimeSlotRange(this, this.selectedTimeSlotRange.StartDateTime,
                        this.selectedTimeSlotRange.StartDateTime.AddMinutes(((int)this.TimeSlotInterval - 1)));
                    break;
                }
            }
        }

        /// <summary>
        /// Scrolls the days (columns) by one unit in an orientation based upon the value of 'forward'.
        /// </summary>
        /// <param name="forward">True to scroll to later columns; false to scroll to earlier columns.</param>
        /// <param name="verifySelectedTimeSlotRange">True to keep the selected time slot range within the visible days.</param>
        /// <param name="updateUI">True to refresh the control.</param>
        private void ScrollVisibleDays(bool forward, bool verifySelectedTimeSlotRange, bool updateUI) {
            // Set to true when the scroll position is already at its limit in the scroll
            // direction, meaning the days themselves must change.
            bool start = false;

            // The flag marks selected-date changes made here as internal; the finally block clears
            // it even on the early returns.
            this.selectedDaysChangeTriggeredInternally = true;
            try {
                // Columns and DateWithinOwner scroll by column position, while OwnerWithinDate
                // scrolls by group position, each with its own largest value.
                switch (this.groupingStyle) {
                    case DayViewGroupingStyle.NoGrouping:
                    case DayViewGroupingStyle.DateWithinOwner:
                        if (forward)
                            start = this.ColumnScrollPosition >= this.LargestColumnScrollPosition;
                        else
                            start = this.ColumnScrollPosition == 0;
                        break;
                    case DayViewGroupingStyle.OwnerWithinDate:
                        if (forward)
                            start = this.GroupScrollPosition >= this.LargestGroupScrollPosition;
                        else
                            start = this.GroupScrollPosition == 0;
                        break;
                }

                if (forward) {
                    if (start) {
                        // At the end of the range, the nearest enabled date after the last visible
                        // day is swapped in for the first visible day in the selected dates, which
                        // shifts the view by one day; if none is found the method returns without
                        // change.
                        DateTime originalDate = this.VisibleDays.LastVisibleDay.Date.Date;
                        DateTime firstEnabledDate = this.GetNearestEnabledDate(originalDate, true).Date;
                        if (firstEnabledDate != originalDate)
                            this.CalendarInfo.SelectedDateRanges.ExchangeDates(firstEnabledDate, this.VisibleDays.FirstVisibleDay.Date);
                        else
                            return;
                    } else {
                        if (this.groupingStyle == DayViewGroupingStyle.OwnerWithinDate)
                            this.GroupScrollPosition += 1;
                        else
                            this.ColumnScrollPosition += 1;
                    }
                } else {
                    if (start) {
                        // Scrolling back swaps the nearest enabled date before the first visible
                        // day in for the last visible day; if the lookup returns the same date
                        // there is nothing earlier and the method returns.
                        DateTime originalDate = this.VisibleDays.FirstVisibleDay.Date.Date;
                        DateTime lastEnabledDate = this.GetNearestEnabledDate(originalDate, false).Date;
                        if (lastEnabledDate != originalDate)
                            this.CalendarInfo.SelectedDateRanges.ExchangeDates(lastEnabledDate, this.VisibleDays.LastVisibleDay.Date);
                        else
                            return;
                    } else {
                        if (this.groupingStyle == DayViewGroupingStyle.OwnerWithinDate)
                            this.GroupScrollPosition -= 1;
                        else
                            this.ColumnScrollPosition -= 1;
                    }
                }
            } finally {
                this.selectedDaysChangeTriggeredInternally = false;
            }

            // A date exchange changes the visible days, so they are rebuilt; a plain scroll only
            // needs in-place editing ended and the elements redrawn.
            if (start) {
                this.ReloadVisibleDays(verifySelectedTimeSlotRange, updateUI);
            } else {
                if (updateUI) {
                    // this is handled in the ReloadVisibleDays
                    this.InPlaceApptEditManager.EndCurrentEdit(false);
                    this.ControlUIElement.DirtyChildElements(false);
                    this.ControlUIElement.Invalidate(true);
                }
            }
            // The immediate repaint is skipped while initializing or inside an update batch.
            if (updateUI && !this.IsInitializing && !this.IsUpdating)
                this.Update();
        }

        private DateTime GetNearestEnabledDate(DateTime date, bool directionForward) {
            // The result starts as the given date, so if no closer selectable date is written back
            // the same date is returned, which ScrollVisibleDays treats as nothing to scroll to.
            DateTime closestDate = date;
            ClosestDayToReturn closestDayToReturn =
                directionForward ? ClosestDayToReturn.After : ClosestDayToReturn.Before;
            this.CalendarInfo.GetClosestSelectableDate(date, closestDayToReturn, ref closestDate);
            return closestDate;
        }

        /// <summary>
        /// Applies the slot under the mouse to the appointment being resized, keeping its other
        /// edge fixed at the original time.
        /// </summary>
        private void ResizeAppointment(SelectableTimeSlot selectableTimeSlot) {
            // If we are not resizing, get outta here.
            if (!this.AppointmentResizeData.Resizing)
                return;

            // Slots spanned is the signed distance from the pivot slot recorded when the resize
            // began. With a 30 minute interval, a position 2 slots below the pivot moves the
            // bottom edge 60 minutes later than the original end.
            int overallPosition = selectableTimeSlot.OverallPosition;

            // How many slots below/above are we from the original activity edge?
            int totalTimeSlotsSpanned = overallPosition - this.AppointmentResizeData.PivotTimeSlotOverallPosition;

            // No reason to set the activity start/end dates if they have not changed.
            if (totalTimeSlotsSpanned != this.AppointmentResizeData.LastTotalTimeSlotsSpanned) {
                if (this.AppointmentResizeData.ResizingFromBottom) {
                    DateTime newEndTime = this.AppointmentResizeData.OriginalAppointmentEndTime.AddMinutes(
                        totalTimeSlotsSpanned * (int)this.TimeSlotInterval);

                    // The end is clamped so it never falls before the original start; dragging
                    // above the start gives a zero-length appointment.
                    if (newEndTime <= this.AppointmentResizeData.OriginalAppointmentStartTime)
                        newEndTime = this.AppointmentResizeData.OriginalAppointmentStartTime;

					// No event is raised when the clamped end equals the appointment's current
					// end.
					if (newEndTime == this.AppointmentResizeData.Appointment.EndDateTime)
						return;

                    // The Before event carries the proposed start and end and can be cancelled, in
                    // which case the appointment keeps its current end.
                    BeforeAppointmentResizedEventArgs args = new BeforeAppointmentResizedEventArgs(
                        this.AppointmentResizeData.Appointment, 
                        this.AppointmentResizeData.OriginalAppointmentStartTime,
                        newEndTime);
                    this.FireEvent(DayViewEventIds.BeforeAppointmentResized, args);
                    if (!args.Cancel) {
                        this.AppointmentResizeData.Appointment.EndDateTime = newEndTime;
                        AppointmentEventArgs args2 = new AppointmentEventArgs(this.AppointmentResizeData.Appointment);
                        this.FireEvent(DayViewEventIds.AfterAppointmentResized, args2);
                    }
                } else {
                    // Resizing from the top moves the start by the same slot arithmetic, and it is
                    // clamped so it never passes the original end.
                    DateTime newStartTime = this.AppointmentResizeData.OriginalAppointmentStartTime.AddMinutes(totalTimeSlotsSpanned * (int)this.TimeSlotInterval);

                    if (newStartTime >= this.AppointmentResizeData.OriginalAppointmentEndTime)
                        newStartTime = this.AppointmentResizeData.OriginalAppointmentEndTime;
                
					if (newStartTime == this.AppointmentResizeData.Appointment.StartDateTime)
						return;

                    BeforeAppointmentResizedEventArgs args = new BeforeAppointmentResizedEventArgs(
                        this.AppointmentResizeData.Appointment,
                        newStartTime,
                        this.AppointmentResizeData.OriginalAppointmentEndTime);
                    this.FireEvent(DayViewEventIds.BeforeAppointmentResized, args);
                    if (!args.Cancel) {
                        this.AppointmentResizeData.Appointment.StartDateTime = newStartTime;
                        AppointmentEventArgs args2 = new AppointmentEventArgs(this.AppointmentResizeData.Appointment);
                        this.FireEvent(DayViewEventIds.AfterAppointmentResized, args2);
                    }
                }
                // The spanned count is stored even when the event was cancelled, so the same slot
                // is not proposed again.
                this.AppointmentResizeData.LastTotalTimeSlotsSpanned = totalTimeSlotsSpanned;
            }
        }

        /// <summary>
        /// Walks up an element's parent heirarchy to find the first ancestor of the type AppointmentUIElement.
        /// </summary>
        /// <param name="point">The point specifying the where to start verifying whether the UIElement 'is-an' AppointmentUIElement.</param>
        /// <returns>The appointment element at the point, or null.</returns>
        private UIElement GetAppointmentUIElementFromPoint(Point point) {
            // Hit-tests the point, then walks from the deepest element up through its parents.
            UIElement element = this.ControlUIElement.ElementFromPoint(point);
            if (element != null) {
                for (UIElement parent = element; parent != null; parent = parent.Parent) {
                    // The first appointment element found is returned, so an element nested inside
                    // an appointment resolves to that appointment.
                    if (parent is AppointmentUIElement)
                        return parent;

                    // An all day event element that represents an appointment also counts.
					if (parent is AllDayEventUIElement && ((AllDayEventUIElement)parent).IsAppointment )
                        return parent;
                }
            }
            return null;
        }

        /// <summary>
        /// Walks up an element's parent heirarchy to find the first ancestor of the type TimeSlotUIElement.
        /// </summary>
        /// <param name="point">The point to start the search at.</param>
        /// <returns>The time slot element at the point, or null.</returns>
        private TimeSlotUIElement GetTimeSlotUIElementFromPoint(Point point) {
            UIElement element = this.ControlUIElement.ElementFromPoint(point);
            if (element != null) {
                // Returns the nearest time slot ancestor of the hit element, or null when the
                // point is outside any slot.
                for (UIElement parent = element; parent != null; parent = parent.Parent) {
                    if (parent is TimeSlotUIElement)
                        return (TimeSlotUIElement)parent;
                }
            }
            return null;
        }

        /// <summary>
        /// Ensures columns and resources don't scroll past the available space.
        /// </summary>
        private void VerifyColumnGroupScrollPositions() {
            int inViewColumnCount = this.InViewColumnCount;
            int columnGroupAreaCount = this.LogicalColumnCount;
            int resourceCount = this.LogicalGroupCount;
            // When columns scroll across groups or there is a single group, only the column
            // position is used: the group position is reset and the column position capped at
            // total columns minus columns in view. For example, 10 columns with 4 in view cap it
            // at 6.
            if (this.ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups || resourceCount == 1) {
                // ColumnsAcrossGroups only uses the scrollPosition property.
                this.groupScrollPosition = 0;
                this.columnScrollPosition = Math.Min(this.columnScrollPosition, columnGroupAreaCount - inViewColumnCount);
            } else {
                // Otherwise both positions are capped per group. For example, 3 groups of 12
                // columns give 4 columns per group; with 2 groups and 6 columns in view, 3 columns
                // per group are visible, so the group position is capped at 1 and the column
                // position at 1.
                int inViewGroupCount = this.InViewGroupCount;
                int groupColumnsInViewCount = inViewColumnCount / inViewGroupCount;
                int groupColumnCount = columnGroupAreaCount/ resourceCount;
                this.groupScrollPosition = Math.Min(this.groupScrollPosition, resourceCount - inViewGroupCount);
                this.columnScrollPosition = Math.Min(this.columnScrollPosition, groupColumnCount - groupColumnsInViewCount);
            }
        }

        internal void ResolveTimeSlotDescriptorAppearance(ref AppearanceData appearanceData, ref AppearancePropFlags requestedProps) {
            // The descriptor appearance is merged first, so its values take precedence over the
            // control appearance and the defaults below.
            if ( this.HasTimeSlotDescriptorAppearance ) {
                this.timeSlotDescriptorAppearanceHolder.Appearance.MergeData( ref appearanceData, ref requestedProps );
            }

            // Clearing a flag from requestedProps marks that property as resolved, so later merges
            // leave it alone.
            if ( ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) == (long)AppearancePropFlags.BorderColor && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) ) {
                appearanceData.BorderColor = SystemColors.ControlDark;
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }
            // The background image flag is dropped before the control appearance is merged, so the
            // control's background image never reaches the time slot descriptor.
            if ( ( (long)requestedProps & (long)AppearancePropFlags.ImageBackground ) != 0 ) {
                requestedProps &= ~AppearancePropFlags.ImageBackground;
            }

            if ( this.HasAppearance ) {
                this.appearanceHolder.Appearance.MergeData( ref appearanceData, ref requestedProps );
            }

            // The alpha is only forced to opaque when neither the back color nor its alpha has
            // been set by the merged appearances.
            if ( ( (long)requestedProps & (long)AppearancePropFlags.BackColorAlpha ) != 0 
				&& !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColorAlpha ) 
				&& ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) != 0 &&
				 !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor )) 
				appearanceData.BackColorAlpha = Alpha.Opaque;

            if ( ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) != 0 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) ) {
                // The control's BackColor is used as the default; if reading it throws, the system
                // control color is used.
                try {
                    appearanceData.BackColor = this.BackColor;
                }
                catch {
                    appearanceData.BackColor = SystemColors.Control;
                }
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ( ( (long)requestedProps & (long)AppearancePropFlags.ForeColor ) != 0 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) ) {
                // Likewise the fore color falls back to the system control text color if reading
                // the control's ForeColor throws.
                try {
                    appearanceData.ForeColor = this.ForeColor;
                }
                catch {
                    appearanceData.ForeColor = SystemColors.ControlText;
                }
                requestedProps &= ~AppearancePropFlags.ForeColor;                    
            }

            // Any font property still unresolved takes the descriptor element's large-font
            // constants, one flag at a time.
            if ( ( (long)requestedProps & (long)AppearancePropFlags.FontData ) != 0 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.FontData ) ) {
                appearanceData.FontData.Name = TimeSlotDescriptorUIElement.LARGE_FONT_NAME;
                requestedProps &= ~AppearancePropFlags.FontData;                                        
            }

            if ( ( (long)requestedProps & (long)AppearancePropFlags.FontSize ) != 0 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.FontSize ) ) {
                appearanceData.FontData.SizeInPoints = (float)TimeSlotDescriptorUIElement.LARGE_FONT_SIZE;
                requestedProps &= ~AppearancePropFlags.FontSize;                                        
            }

            if ( ( (long)requestedProps & (long)AppearancePropFlags.FontBold ) != 0 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.FontBold ) ) {
                appearanceData.FontData.Bold = TimeSlotDescriptorUIElement.LARGE_FONT_BOLD;
                requestedProps &= ~AppearancePropFlags.FontBold;                                        
            }
            if ( ( (long)requestedProps & (long)AppearancePropFlags.FontItalic ) != 0 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.FontItalic ) ) {
                appearanceData.FontData.Italic = TimeSlotDescriptorUIElement.LARGE_FONT_ITALIC;
                requestedProps &= ~AppearancePropFlags.FontItalic;                                      
            }
            if ( ( (long)requestedProps & (long)AppearancePropFlags.FontStrikeout ) != 0 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.FontStrikeout ) ) {
                appearanceData.FontData.Strikeout  = TimeSlotDescriptorUIElement.LARGE_FONT_STRIKEOUT;
                requestedProps &= ~AppearancePropFlags.FontStrikeout;                                       
            }
            if ( ( (long)requestedProps & (long)AppearancePropFlags.FontUnderline ) != 0 && !appearanceData.HasPropertyBeenSet( AppearancePropFlags.FontUnderline ) ) {
                appearanceData.FontData.Underline = TimeSlotDescriptorUIElement.LARGE_FONT_UNDERLINE;
                requestedProps &= ~AppearancePropFlags.FontUnderline;                                       
            }
        }

        /// <summary>
        /// Resolves an activity's appearance.
        /// </summary>
        internal void ResolveAppointmentAppearance( Appointment appointment, ref AppearanceData appearance, ref AppearancePropFlags requestedProps ) {
            // Layers are merged from highest to lowest priority: the edit appearance while the
            // appointment is in edit mode, then the selected look unless selection is hidden, then
            // the appointment's own appearance, then the calendar look's appointment appearance.
            if (this.EditorInfoProvider.IsActivityInEditMode(appointment) && this.HasEditAppearance)
                this.EditAppearance.MergeData(ref appearance, ref requestedProps);

            // Selected look.
            if (!this.HideSelection && appointment.IsSelected && this.CalendarLook.HasSelectedAppointmentAppearance)
                this.CalendarLook.SelectedAppointmentAppearance.MergeData(ref appearance, ref requestedProps);

            // Activity properties and calendar look activity properties.
            if (appointment.HasAppearance)
                appointment.Appearance.MergeData(ref appearance, ref requestedProps);

            if (this.CalendarLook.HasAppointmentAppearance)
                this.CalendarLook.AppointmentAppearance.MergeData(ref appearance, ref requestedProps);


            // Resolve the rest of the appearance data into defaults.
            if ( ( (long)requestedProps & (long)AppearancePropFlags.BackColor ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) ) {
                appearance.BackColor = SystemColors.Window;                    
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if ( ( (long)requestedProps & (long)AppearancePropFlags.BorderColor ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) ) {
                appearance.BorderColor = SystemColors.WindowText;                    
                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            if ( ( (long)requestedProps & (long)AppearancePropFlags.TextHAlign ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) ) {
                appearance.TextHAlign = HAlign.Left;                    
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

            if ( ( (long)requestedProps & (long)AppearancePropFlags.TextVAlign ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) ) {
                appearance.TextVAlign = VAlign.Top;                    
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }

            if ( ( (long)requestedProps & (long)AppearancePropFlags.ImageBackground ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageBackground ) ) {
                appearance.ImageBackground = null;                    
                requestedProps &= ~AppearancePropFlags.ImageBackground;
            }

            // The control appearance is merged after those defaults, so it can still supply the
            // font and fore color.
            if (this.HasAppearance)
                this.Appearance.MergeData(ref appearance, ref requestedProps);

            // Font name, size and fore color left unresolved take the appointment element's
            // constants and the system window text color.
            if ( ( (long)requestedProps & (long)AppearancePropFlags.FontData ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.FontData ) ) {
                appearance.FontData.Name = AppointmentUIElement.FONT_NAME;                    
                requestedProps &= ~AppearancePropFlags.FontData;
            }

            if ( ( (long)requestedProps & (long)AppearancePropFlags.FontSize ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.FontSize ) ) {
                appearance.FontData.SizeInPoints = (float)AppointmentUIElement.FONT_SIZE;                    
                requestedProps &= ~AppearancePropFlags.FontSize;
            }

            if ( ( (long)requestedProps & (long)AppearancePropFlags.ForeColor ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) ) {
                appearance.ForeColor = SystemColors.WindowText;                    
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }
        }

        internal void ResolveAllDayEventAppearance(object allDayEvent, ref AppearanceData appearance, ref AppearancePropFlags requestedProps) {
            // Forwards to the four-argument overload with the last argument set to true.
            this.ResolveAllDayEventAppearance(allDayEvent, ref appearance, ref requestedProps, true);
        }

        #endregion Private
    }
}
