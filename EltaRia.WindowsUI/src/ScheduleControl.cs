using System;
using AxCTSCHEDULELib;

namespace EltaRia.WindowsUI
{
    /// <summary>
    /// Sets what a schedule control shows and converts dates for its bars: a bar date is the whole
    /// OLE automation date, a bar time the minutes since midnight.
    /// </summary>
    public static class ScheduleControl
    {
        /// <summary>The minutes since midnight of a date and time given as text (0 for no date).</summary>
        public static int GetBarTime(string dateTime)
        {
            return (int)ToDateTime(dateTime).TimeOfDay.TotalMinutes;
        }

        /// <summary>The day of a date and time given as text, as a whole OLE automation date (0 for no date).</summary>
        public static int GetBarDate(string dateTime)
        {
            return (int)ToDateTime(dateTime).Date.ToOADate();
        }

        /// <summary>An empty date, as a project without scheduled dates has, is the earliest date.</summary>
        private static DateTime ToDateTime(string dateTime)
        {
            return Convert.ToDateTime(string.IsNullOrEmpty(dateTime) ? null : dateTime);
        }

        /// <summary>The dates from start to end, each from the working day's start to its end (in minutes).</summary>
        public static void SetDayView(AxctSchedule schedule, DateTime startDate, DateTime endDate, int dayStart, int dayEnd)
        {
            SetRange(schedule, startDate, endDate, dayStart, dayEnd);
        }

        public static void SetWeekView(AxctSchedule schedule, DateTime startDate, DateTime endDate)
        {
            SetRange(schedule, startDate, endDate, 0, 1440);
        }

        public static void SetMonthView(AxctSchedule schedule, DateTime startDate, DateTime endDate)
        {
            SetRange(schedule, startDate, endDate, 0, 1440);
        }

        public static void SetYearView(AxctSchedule schedule, DateTime startDate, DateTime endDate)
        {
            SetRange(schedule, startDate, endDate, 0, 1440);
        }

        private static void SetRange(AxctSchedule schedule, DateTime startDate, DateTime endDate, int timeStart, int timeEnd)
        {
            schedule.DateStart = GetBarDate(startDate.ToString());
            schedule.DateEnd = GetBarDate(endDate.ToString());
            schedule.TimeStart = timeStart;
            schedule.TimeEnd = timeEnd;
        }

        /// <summary>
        /// Fits the span to the control's width. Bars are drawn and dragged in steps of units/parts
        /// of the ruler's unit: an hour where the dates show part of the day, else a day.
        /// </summary>
        public static void SizeSchedule(AxctSchedule schedule, int timeStart, int timeEnd, int dateStart, int dateEnd, int units, int parts)
        {
            int unit = timeEnd - timeStart < 1440 ? 60 : 1440;
            schedule.SetView(timeStart, timeEnd, dateStart, dateEnd, (short)(unit * units / parts));
        }
    }
}
