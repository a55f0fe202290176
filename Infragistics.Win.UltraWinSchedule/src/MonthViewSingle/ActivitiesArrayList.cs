/*
 * Gathers the appointments, holidays and notes of the single-month view into one list and
 * implements IComparer to give them a display order. The Add methods skip activities whose dates
 * all fall on hidden days of the week. Each visible-day test reads DaysOfWeek from the activity's
 * own calendar info. Most query methods work only on items already in the list and return zero,
 * false or DateTime.MaxValue for anything not contained. GetActivitiesForDate relies on
 * GetFirstVisibleDateOfActivity to place activities that start on hidden days.
 */
namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{

	#region ActivitiesArrayList

	internal class ActivitiesArrayList : System.Collections.ArrayList, System.Collections.IComparer
	{

		#region private member variables

		#endregion private member variables

		#region Constructors

		public ActivitiesArrayList(int capacity)
		{

		}

		#endregion Constructors

		#region Comparison functions

		// IComparer implementation function
		int System.Collections.IComparer.Compare(object obj1, object obj2)
		{
			// An object that is none of the three types keeps these defaults: MinValue dates, an
			// empty subject and not all-day.
			System.DateTime dt1 = System.DateTime.MinValue;
			System.DateTime dt2 = System.DateTime.MinValue;
			System.DateTime et1 = System.DateTime.MinValue;
			System.DateTime et2 = System.DateTime.MinValue;
			string subject1 = string.Empty;
			string subject2 = string.Empty;
			bool a1 = false;
			bool a2 = false;
			Appointment appt1 = obj1 as Appointment;
			Appointment appt2 = obj2 as Appointment;
			Holiday holiday1 = obj1 as Holiday;
			Holiday holiday2 = obj2 as Holiday;
			Note note1 = obj1 as Note;
			Note note2 = obj2 as Note;
			System.TimeSpan ts1 = System.TimeSpan.Zero;
			System.TimeSpan ts2 = System.TimeSpan.Zero;

			if (appt1 != null)
			{
				dt1 = appt1.StartDateTime;
				et1 = appt1.EndDateTime;
				subject1 = appt1.Subject;
				a1 = appt1.AllDayEvent;
			}
			else if (holiday1 != null)
			{
				dt1 = holiday1.StartDate;
				et1 = holiday1.EndDate;
				subject1 = holiday1.Name;
				// Holidays always count as all-day for the ordering below.
				a1 = true;
			}
			else if (note1 != null)
			{
				// A note covers its whole day: midnight plus 1439 minutes is 23:59, so its span is
				// just under 24 hours.
				dt1 = note1.Date.Date;
				et1 = dt1.AddMinutes(1439);
				subject1 = note1.Description;
				a1 = true;
			}

			if (appt2 != null)
			{
				dt2 = appt2.StartDateTime;
				et2 = appt2.EndDateTime;
				subject2 = appt2.Subject;
				a2 = appt2.AllDayEvent;
			}
			else if (holiday2 != null)
			{
				dt2 = holiday2.StartDate;
				et2 = holiday2.EndDate;
				subject2 = holiday2.Name;
				a2 = true;
			}
			else if (note2 != null)
			{
				dt2 = note2.Date.Date;
				et2 = dt2.AddMinutes(1439);
				subject2 = note2.Description;
				a2 = true;
			}
			
			// calculate spans
			ts1 = et1.Subtract(dt1);
			ts2 = et2.Subtract(dt2);

			// if start times are equal, put the multiday first
			if (dt1.Date == dt2.Date && appt1 != null && appt2 != null)
			{
				// When both items are appointments that start on the same calendar day, a
				// multi-day one sorts before a single-day one, ahead of the time comparison. For
				// example, a multi-day appointment starting at 15:00 precedes a one-day
				// appointment starting at 9:00 on that date.
				if (appt1.IsMultiDay && !appt2.IsMultiDay)
					return -1;

				if (!appt1.IsMultiDay && appt2.IsMultiDay)
					return 1;
			}

			// start date
			if (dt1 < dt2)
				return -1;
			if (dt1 > dt2)
				return 1;

			// time span or TotalDays should be the same when we get here
			if (ts1 > ts2)
				return -1;
			// Equal start times fall through to span length, longest first. For example, two 9:00
			// appointments lasting 2 hours and 1 hour put the 2-hour one first.
			if (ts1 < ts2)
				return 1;

			// all day goes first
			if (a1 && !a2)
				return -1;
			// With the same start and span, all-day items (holidays, notes, all-day appointments)
			// come first.
			if (a2 && !a1)
				return 1;

			if (dt1 < dt2)
				return -1;
			if (dt1 > dt2)
				return 1;
			
			// and compare on subject
			if (subject1 != subject2)
				return subject1.CompareTo(subject2);

			// If we're still here then one of the obj will be a holiday and the other
			// not. We want the holiday to appear first in that case
			if (holiday1 != null && holiday2 == null)
				return -1;

			// With identical start, span, all-day flag and subject, holidays come before
			// appointments and appointments before notes. Two items of the same kind compare as
			// equal.
			if (holiday1 == null && holiday2 != null)
				return 1;

			// or an appointment?
			if (appt1 != null && appt2 == null)
				return -1;
			if (appt1 == null && appt2 != null)
				return 1;

			// or a note?
			if (note1 != null && note2 == null)
				return -1;

			if (note1 == null && note2 != null)
				return 1;

			// still here, we couldnt distinguish so return 0;
			return 0;
		}

		#endregion Comparison functions

		#region internal add functions 

		internal void AddAppointments(AppointmentsSubsetCollection appointments)
		{
			for (int i=0; i < appointments.Count; i++)
			{
				// Similar to reminders, we should exclude appointments that span looped over
				// days without any visible days.
				Appointment appt = appointments[i];
				// An appointment is added only if it is VisibleResolved and some date from its
				// start date through its end date falls on a visible day of week. For example, a
				// Saturday-to-Sunday appointment is skipped when both weekend days are hidden.
				if ( appt.VisibleResolved )
				{
					System.DateTime curDate = appt.StartDateTime.Date;
					System.DateTime stopDate = appt.EndDateTime.Date;
					UltraCalendarInfo info = appt.CalendarInfo;

					// Cleared as soon as a visible day is found; the appointment is added only
					// when it has been cleared.
					bool foundVisibleDay = true;

					for ( ; curDate <= stopDate; curDate = curDate.AddDays( 1 ) )
					{
						if ( info.DaysOfWeek[ curDate.DayOfWeek ].Visible )
						{
							foundVisibleDay = false;
							break;
						}
					}

					if ( ! foundVisibleDay )
						this.Add( appt );
				}
			}
		}

		internal void AddHolidays(HolidaysSubsetCollection holidays)
		{
			for (int i = 0; i < holidays.Count; i++)
			{
				// Similar to reminders, we should exclude holidays that span looped over
				// days without any visible days.
				Holiday holiday = holidays[i];

				// Holidays follow the same rule as appointments but test Visible instead of
				// VisibleResolved.
				if ( holiday.Visible )
				{
					System.DateTime curDate = holiday.StartDate.Date;
					System.DateTime stopDate = holiday.EndDate.Date;
					UltraCalendarInfo info = holiday.CalendarInfo;

					bool foundVisibleDay = true;

					for ( ; curDate <= stopDate; curDate = curDate.AddDays( 1 ) )
					{
						if ( info.DaysOfWeek[ curDate.DayOfWeek ].Visible )
						{
							foundVisibleDay = false;
							break;
						}
					}

					if ( ! foundVisibleDay )
						this.Add( holiday );
				}
			}
		}

		internal void AddNotes(NotesSubsetCollection notes)
		{
			for (int i=0; i < notes.Count; i++)
			{
				// Similar to reminders, we should exclude notes on days that are not visible.
				if ( notes[i].VisibleResolved )
				{
					// A note spans one date, so only the day of week of that date is checked.
					if ( notes[i].CalendarInfo.DaysOfWeek[ notes[ i ].Date.DayOfWeek ].Visible )
						this.Add( notes[ i ] );
				}
			}
		}
		#endregion internal add functions 

		#region Internal functions

		/// <summary>
		/// Counts the visible day boxes the activity fills when drawn from startDate onward. The
		/// result is zero if the activity is not in the list or starts after startDate. A note
		/// gives one or zero depending on whether its day of week is visible.
		/// </summary>
		internal int GetNumberOfVisibleDaysActivitySpans(object activity, System.DateTime startDate)
		{
			int numOfVisibleDays = 0;

			if (activity != null && this.Contains(activity))
			{

				Appointment a = activity as Appointment;
				Holiday h = activity as Holiday;
				Note n = activity as Note;
				System.DateTime dt1 = System.DateTime.MinValue;
				System.DateTime dt2 = System.DateTime.MinValue;
				UltraCalendarInfo info = null;
				bool isAllDay = true;

				if (a != null)
				{
					dt1 = a.StartDateTime;
					dt2 = a.EndDateTime;
					info = a.CalendarInfo;
					isAllDay = a.AllDayEvent;
				}
				else if (h != null)
				{
					// Holiday ends are taken as dates and isAllDay stays true, so the midnight
					// break below never applies and a holiday always counts its end day.
					dt1 = h.StartDate.Date;
					dt2 = h.EndDate.Date;
					info = h.CalendarInfo;
				}
				else if (n != null)
				{
					if (!n.CalendarInfo.DaysOfWeek[n.Date.DayOfWeek].Visible)
						return 0;

					return 1;

				}
				
				dt1 = UltraCalendarInfo.RemoveSeconds(dt1);
				dt2 = UltraCalendarInfo.RemoveSeconds(dt2);


				if ( dt1.Date > startDate )
					return 0;


				// now calculate the number of multiday visible boxes we will span.
				int counter = 0;
				System.DateTime calendarDate = startDate;
				// Example: a timed appointment from Monday 10:00 to Wednesday 00:00 with all days
				// visible, counted from Monday. Monday counts 1 and Tuesday counts 2. Stepping to
				// Wednesday triggers the break, so the result is 2.
				while (calendarDate <= dt2)
				{
					if ( info.DaysOfWeek[ calendarDate.DayOfWeek ].Visible )
						counter++;
					
					
					calendarDate = calendarDate.AddDays( 1 );

					// A timed activity ending exactly at midnight does not occupy its end date.
					// Without this break, Wednesday in the example above would still pass the loop
					// test and be counted as a third day.
					if ( calendarDate.Date == dt2.Date && dt2 == dt2.Date
						&& ! isAllDay)
						break;
				}


				numOfVisibleDays = (counter < 0) ? 0 : counter;
			}

			return numOfVisibleDays;
		}

		/// <summary>
		/// The date is truncated first, so any time of day passed in is ignored. Notes always match
		/// on their own date, whatever useStartDateOnly says.
		/// </summary>
		internal System.Collections.ArrayList GetActivitiesForDate(System.DateTime date, bool useStartDateOnly)
		{
			date = date.Date;

			System.Collections.ArrayList activities = new System.Collections.ArrayList(this.Count);
			for (int i=0; i < this.Count; i++)
			{
				Appointment a = this[i] as Appointment;
				Holiday h = this[i] as Holiday;
				Note n = this[i] as Note;
				System.DateTime firstVisibleDate = GetFirstVisibleDateOfActivity( this[i] );

				if (a != null)
				{
					// Matches on the first visible date, so an appointment that starts on a hidden
					// Sunday is listed under the following visible day.
					if (useStartDateOnly)
					{
						// Use the first visible date so that the visible
						// property of days of week is taken into account.
						if (firstVisibleDate.Date == date.Date)
							activities.Add(a);
					}
					else
					{
						// Without useStartDateOnly, any date from the start date through the end
						// date, inclusive, matches.
						if (a.StartDateTime.Date <= date)
						{
							if (a.EndDateTime.Date >= date)
							{
								activities.Add(a);
							}
						}
					}
				}
				else if (h != null)
				{
					if (useStartDateOnly)
					{						
						if ( firstVisibleDate.Date == date.Date )
							activities.Add(h);
					}
					else
					{
                        if (h.StartDate.Date <= date)
                        {
							if (h.EndDate.Date >= date)
							{
								activities.Add(h);
							}
						}
					}
				}
				else if (n != null)
				{
					if (n.Date.Date == date.Date)
						activities.Add(n);
				}
			}

			// Callers get null rather than an empty list when nothing falls on the date.
			if (activities.Count <= 0)
				return null;
			else
				return activities;
		}

		internal int GetActivityHeight(UltraMonthViewSingle control, object activity)
		{
			if (activity == null || !this.Contains(activity))
				return 0;

			Appointment a = activity as Appointment;
			Holiday h = activity as Holiday;
			Note n = activity as Note;
			int height = 0;

			// The height comes from the control's per-type rectangle height; zero for anything not
			// in the list.
			if (a != null)
				height = control.GetAppointmentRectHeight(a);
			else if (h != null)
				height = control.GetHolidayRectHeight(h);
			else if (n != null)
				height = control.GetNoteRectHeight(n);

			return height;
		}

		internal bool IsStartDate(object activity, System.DateTime date)
		{
			if (activity == null || !this.Contains(activity))
				return false;

			Appointment a = activity as Appointment;
			Holiday h = activity as Holiday;
			Note n = activity as Note;
            
			if (a != null)
			{
				// The date argument is not truncated here, so it must be at midnight to match.
				if (a.StartDateTime.Date == date)
					return true;
			}

			if (h != null)
			{
				if (h.StartDate.Date == date)
					return true;
			}

			if (n != null)
			{
				if (n.Date.Date == date)
					return true;
			}

			return false;
		}

		internal bool IsEndDate(object activity, System.DateTime date)
		{
			if (activity == null || !this.Contains(activity))
				return false;

			Appointment a = activity as Appointment;
			Holiday h = activity as Holiday;
			Note n = activity as Note;

			if (a != null)
			{
				if (a.EndDateTime.Date == date)
					return true;
			}

			if (h != null)
			{
				if (h.EndDate.Date == date)
					return true;
			}

			if (n != null)
			{
				if (n.Date.Date == date)
					return true;
			}

			return false;
		}

		internal bool IsMultiDay(object activity)
		{
			// Unlike the other queries, this does not require membership in the list.
			if(activity == null || activity is Note)
				return false;

			Appointment a = activity as Appointment;
			Holiday h = activity as Holiday;

			if (a != null)
				return a.IsMultiDay;

			if (h != null)
				return h.StartDate != h.EndDate;					

			return false;
		}

		/// <summary>
		/// Returns the first visible date of the given activity, i.e. activity's start date
		/// taking into consideration the days of week of the activity's calendar info object
		/// .
		/// </summary>
		/// <param name="activity"></param>
		/// <returns></returns>
		internal System.DateTime GetFirstVisibleDateOfActivity( object activity )
		{
			// An item not in the list gives MaxValue, which never equals a real date in
			// GetActivitiesForDate.
			if ( activity == null || ! this.Contains( activity ) )
				return System.DateTime.MaxValue;

			Appointment a = activity as Appointment;
			Holiday h = activity as Holiday;
			Note n = activity as Note;

			System.DateTime startDate = System.DateTime.MinValue;
			System.DateTime endDate = System.DateTime.MinValue;
			UltraCalendarInfo info = null;

			if ( a != null )
			{
				startDate = a.StartDateTime.Date;
				endDate = a.EndDateTime.Date;
				info = a.CalendarInfo;
			}
			else if ( h != null )
			{
				startDate = h.StartDate.Date;
				endDate = h.EndDate.Date;
				info = h.CalendarInfo;
			}
			else if ( n != null )
				return n.Date;

			// Example: a holiday from Saturday to Monday with weekends hidden returns Monday.
			for ( System.DateTime t = startDate; t <= endDate; t = t.AddDays( 1 ) )
			{
				if ( info.DaysOfWeek[ t.DayOfWeek ].Visible )
					return t;
			}

			// If none of the days in the range is visible, the start date is returned.
			return startDate;
		}
		#endregion Internal functions
	}

	#endregion ActivitiesArrayList
}
