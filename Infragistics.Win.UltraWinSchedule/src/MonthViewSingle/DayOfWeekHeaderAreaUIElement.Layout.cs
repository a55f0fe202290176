namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	using System;
	using System.Drawing;
	using DayOfWeek = Infragistics.Win.UltraWinSchedule.DayOfWeek;

	// The layout half of the day of week header area: one header per day column, as wide as the
	// columns of the weeks below it.
	public partial class DayOfWeekHeaderAreaUIElement
	{
		private void AddDayOfWeekHeaderUIElements()
		{
			UltraMonthViewSingle calendar = (UltraMonthViewSingle)this.Control;
			int headerCount = calendar.GetNumberOfVisibleHeaders();
			DayOfWeek dayOfWeek = calendar.GetFirstVisibleDay();

			if ( headerCount < 1 || dayOfWeek == null )
				return;

			// Only half of the week may be shown, as in the weeks' layout.
			int firstShown = 0;
			int lastShown = headerCount - 1;

			if ( headerCount > 1 && calendar.WeekDisplayMode == WeekDisplayMode.FirstHalf )
				lastShown = headerCount / 2 - 1;
			else if ( headerCount > 1 && calendar.WeekDisplayMode == WeekDisplayMode.SecondHalf )
				firstShown = headerCount / 2;

			bool compressWeekend = calendar.InternalGetWeekendDisplayStyle() == WeekendDisplayStyleEnum.Compressed;

			// As in the weeks, a compressed weekend never starts a row: the headers then start after Sunday.
			if ( compressWeekend && ( dayOfWeek.DayOfTheWeek == DayOfWeekEnum.Saturday || dayOfWeek.DayOfTheWeek == DayOfWeekEnum.Sunday ) )
				dayOfWeek = calendar.GetNextVisibleDay( DayOfWeekEnum.Sunday );

			Rectangle area = this.RectInsideBorders;
			int shownCount = lastShown - firstShown + 1;
			int remainingWidth = area.Width;
			int width = remainingWidth / shownCount;
			int left = area.Left;

			for ( int column = 0; column < headerCount && dayOfWeek != null; column++ )
			{
				if ( column >= firstShown && column <= lastShown )
				{
					// The last shown header takes what is left of the width.
					int headerWidth = column == lastShown ? remainingWidth : width;

					DayOfWeekHeaderUIElement header = new DayOfWeekHeaderUIElement( this, ref dayOfWeek, column );
					header.Rect = new Rectangle( left, area.Top, headerWidth, area.Height );
					this.ChildElements.Add( header );

					left += headerWidth;
					remainingWidth -= headerWidth;
				}

				// Saturday and Sunday share a compressed column.
				if ( compressWeekend && dayOfWeek.DayOfTheWeek == DayOfWeekEnum.Saturday
					&& calendar.IsDayOfWeekVisible( DayOfWeekEnum.Sunday ) )
					dayOfWeek = calendar.GetNextVisibleDay( dayOfWeek.DayOfTheWeek );

				dayOfWeek = calendar.GetNextVisibleDay( dayOfWeek.DayOfTheWeek );
			}
		}
	}
}
