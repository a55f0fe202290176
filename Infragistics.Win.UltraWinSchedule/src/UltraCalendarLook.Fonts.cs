namespace Infragistics.Win.UltraWinSchedule
{
	using System.Drawing;
	using System.Windows.Forms;

	// The fonts that the multi-month view measures its days, week numbers and month headers with: the
	// default font changed by the font settings of the look's appearances.
	public partial class UltraCalendarLook
	{
		/// <summary>
		/// The font of the week numbers, from the week header appearance and, when
		/// <paramref name="includeDayAppearance"/> is true, the day appearance for what it leaves unset.
		/// </summary>
		internal Font ResolveWeekNumberAppearance( bool includeDayAppearance )
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requested = AppearancePropFlags.FontData;

			if ( this.HasWeekHeaderAppearance )
				this.WeekHeaderAppearance.MergeData( ref appearance, ref requested );

			if ( includeDayAppearance && this.HasDayAppearance )
				this.DayAppearance.MergeData( ref appearance, ref requested );

			return UltraCalendarLook.CreateResolvedFont( ref appearance );
		}

		/// <summary>
		/// The font of the month headers, from the month header appearance.
		/// </summary>
		internal Font ResolveMonthHeaderAppearance()
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requested = AppearancePropFlags.FontData;

			if ( this.HasMonthHeaderAppearance )
				this.MonthHeaderAppearance.MergeData( ref appearance, ref requested );

			return UltraCalendarLook.CreateResolvedFont( ref appearance );
		}

		private static Font CreateResolvedFont( ref AppearanceData appearance )
		{
			Font font = appearance.CreateFont( Control.DefaultFont );
			return font != null ? font : Control.DefaultFont;
		}
	}
}
