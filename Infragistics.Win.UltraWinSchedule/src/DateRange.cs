/*
 * Holds a day-granular span of dates for an UltraCalendarInfo and hands out its boundary Day
 * objects and the list of days inside it. Reset normalizes the two dates and clears the lazily
 * built FirstDay, LastDay and Days caches, so each is rebuilt from the owning calendar info on its
 * next read.
 */
using System;
using System.ComponentModel;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// DateRange class encapsulating UltraCalendarInfo start and end dates.
	/// </summary>
	public class DateRange : SubObjectBase
	{
		private UltraCalendarInfo owningCalendarInfo = null;

		private Day firstDay = null;
		private Day lastDay = null;
		private DateTime startDate = DateTime.MinValue;
		private DateTime endDate = DateTime.MaxValue;
		
		private DaysCollection days = null;

		internal DateRange(UltraCalendarInfo owningCalendarInfo, DateTime startDate, DateTime endDate)
		{
			if (owningCalendarInfo == null) 
				throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_7"));

            this.owningCalendarInfo = owningCalendarInfo;
			Reset(startDate, endDate);
		}

		/// <summary>
		/// The Day is looked up with GetDay(startDate, true) on first read and cached until Reset
		/// clears it.
		/// </summary>
		public Day FirstDay
		{
			get 
			{
				if (firstDay == null)
				{
					firstDay = owningCalendarInfo.GetDay(startDate, true);
				}
				return firstDay;
			}
		}
		public Day LastDay
		{
			get 
			{
				if (lastDay == null)
				{
					lastDay = owningCalendarInfo.GetDay(endDate, true);
				}
				return lastDay;
			}
		}

		public System.DateTime EndDate
		{
			get { return this.endDate; }
		}
		
		public System.DateTime StartDate
		{
			get { return this.startDate; }
		}

		/// <summary>
		/// Time of day is dropped and the earlier date always becomes the start; Reset(Mar 5 14:00,
		/// Mar 2 09:00) gives start Mar 2 and end Mar 5, and equal dates take the else branch with
		/// the same outcome.
		/// </summary>
		internal void Reset(System.DateTime startDate, System.DateTime endDate)
		{
			if (startDate < endDate)
			{
				this.startDate = UltraCalendarInfo.RemoveTime(startDate);
				this.endDate = UltraCalendarInfo.RemoveTime(endDate);
			}
			else
			{
				this.endDate = UltraCalendarInfo.RemoveTime(startDate);
				this.startDate = UltraCalendarInfo.RemoveTime(endDate);
			}

			firstDay = null;
			lastDay = null;
			days = null;
		}

		/// <summary>
		/// Walks every date from start to end inclusive, one day at a time, keeping only dates the
		/// calendar reports as selectable, and raises SelectedDays once when the list is built.
		/// </summary>
		public DaysCollection Days
		{
			get 
			{
				if (days == null)
				{
					days = new DaysCollection(this.CalendarInfo);
					for (System.DateTime date = startDate; date <= endDate; date = date.AddDays(1))
					{
						if (this.CalendarInfo.IsDateSelectable(date))
						{
							days.Add(this.CalendarInfo.GetDay(date, true));
						}
					}
					this.NotifyPropChange(PropertyIds.SelectedDays);
				}
				return days; 
			}
		}
		/// <summary>
		/// Both ends count as inside, and the time part of the tested date is ignored.
		/// </summary>
		internal bool IsDateInRange(System.DateTime date)
		{
			System.DateTime testDate = UltraCalendarInfo.RemoveTime(date);
			if (testDate >= this.startDate && testDate <= this.endDate)
				return true;
			return false;
		}

		/// <summary>
		/// Returns the CalendarInfo instance from which this DateRange object was retrieved. (<b>Read Only</b>)
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public UltraCalendarInfo CalendarInfo
		{
			get { return this.owningCalendarInfo; }
		}


        internal void ClearDaysCollection()
        {
            this.days = null;
        }
	}
}
