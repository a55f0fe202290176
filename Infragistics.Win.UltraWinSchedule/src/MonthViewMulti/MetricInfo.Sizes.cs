namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Drawing;

	public abstract partial class UltraMonthViewMultiBase
	{
		// The half of the month metrics that counts the visible days of the week and works out the
		// control sizes from the measured month: the size that shows all of the month dimensions, and
		// how many months fit in the calendar's control as it is.
		internal partial class MetricInfo
		{
			private void UpdateVisibleDaysOfWeek()
			{
				int count = 0;

				for ( int i = 0; i < 7; i++ )
				{
					if ( this.multiMonthCtrl.IsDayOfWeekVisible( (DayOfWeekEnum)i ) )
						count++;
				}

				this.visibleDaysOfWeekCount = count;

				DayOfWeek first = this.multiMonthCtrl.GetFirstVisibleDay();
				this.firstVisibleDayOfWeek = first != null ? (System.DayOfWeek)first.DayOfTheWeek : System.DayOfWeek.Sunday;
			}

			private void UpdateControlSizes()
			{
				Size dimensions = this.multiMonthCtrl.MonthDimensions;

				this.sizeToShowAllMonths = this.CalculateRequiredControlSize(
					Math.Max( 1, dimensions.Width ),
					Math.Max( 1, dimensions.Height ),
					this.multiMonthCtrl.DayOfWeekDisplayStyle,
					this.multiMonthCtrl.CalendarResizeMode,
					this.multiMonthCtrl.CalendarControlBorderStyleResolved(),
					this.multiMonthCtrl.BorderStyleCalendarResolved );

				// The months are shown on the calendar's own control: the control itself, or the drop-down
				// of a calendar combo.
				System.Windows.Forms.Control calendarControl = this.multiMonthCtrl.MonthCalendarControl != null
					? this.multiMonthCtrl.MonthCalendarControl : this.multiMonthCtrl;

				this.maxMonthAreaSizeFromCtrlSize = this.GetMaxMonthSize(
					calendarControl.Width, calendarControl.Height, out this.maxMonthColumns, out this.maxMonthRows );
			}
		}
	}
}
