namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	using System;

	// The half of the month popup that prepares it for the visible month whose header was clicked.
	public partial class UltraMonthPopupControl
	{
		/// <summary>
		/// Prepares the popup for <paramref name="visibleMonth"/>: its month is in the middle item, and only
		/// months that keep every visible month between the calendar's MinDate and MaxDate can be chosen.
		/// </summary>
		internal void Initialize( VisibleMonth visibleMonth )
		{
			UltraCalendarInfo calendarInfo = this.monthViewMulti.CalendarInfo;
			DateTime month = new DateTime( visibleMonth.Month.Year.YearNumber, visibleMonth.Month.MonthNumber, 1 );
			int monthsAfter = this.monthViewMulti.VisibleMonths.Count - 1 - visibleMonth.Index;

			this.originalVisibleMonthIndex = visibleMonth.Index;
			this.selectedMonth = null;
			this.minDate = calendarInfo.MinDate;
			this.maxDate = calendarInfo.MaxDate;

			DateTime first = new DateTime( this.minDate.Year, this.minDate.Month, 1 );
			DateTime last = new DateTime( this.maxDate.Year, this.maxDate.Month, 1 );
			this.firstAllowedMonth = visibleMonth.Index < ( DateTime.MaxValue.Year - first.Year ) * 12 ? first.AddMonths( visibleMonth.Index ) : first;
			this.lastAllowedMonth = monthsAfter < ( last.Year - 1 ) * 12 ? last.AddMonths( -monthsAfter ) : last;

			this.firstVisibleMonth = month.Year > 1 || month.Month > middleItem ? month.AddMonths( -middleItem ) : month;
		}
	}
}
