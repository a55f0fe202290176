using System;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
	#region MonthViewMultiAction

	/// <summary>
	/// Provides action identifiers for performing actions on {0}.
	/// </summary>
	public enum MonthViewMultiAction
	{
		/// <summary>
		/// Selects the first day visible within the control.
		/// </summary>
		FirstVisibleDayOfWeek				= 0,

		/// <summary>
		/// Selects the last day visible within the control.
		/// </summary>
		LastVisibleDayOfWeek				= 1,

		/// <summary>
		/// Selects the first day visible within the control without removing current selections.
		/// </summary>
		FirstVisibleDayOfWeekKeepSelection	= 2,

		/// <summary>
		/// Selects the last day visible within the control without removing current selections.
		/// </summary>
		LastVisibleDayOfWeekKeepSelection	= 3,

		/// <summary>
		/// Selects the same day of the week in the previous week.
		/// </summary>
		SameDayInPreviousWeek				= 4,

		/// <summary>
		/// Selects the same day of the week in the next week.
		/// </summary>
		SameDayInNextWeek					= 5,			

		/// <summary>
		/// Selects the same day of the week in the previous week without removing current selections.
		/// </summary>
		SameDayInPreviousWeekKeepSelection	= 6,

		/// <summary>
		/// Selects the same day of the week in the next week without removing current selections.
		/// </summary>
		SameDayInNextWeekKeepSelection		= 7,

		/// <summary>
		/// Selects first day of month.
		/// </summary>
		FirstDayOfMonth						= 8,

		/// <summary>
		/// Selects last day of the month.
		/// </summary>
		LastDayOfMonth						= 9,

		/// <summary>
		/// Selects first day of month without removing current selections.
		/// </summary>
		FirstDayOfMonthKeepSelection		= 10,

		/// <summary>
		/// Selects last day of the month without removing current selections.
		/// </summary>
		LastDayOfMonthKeepSelection			= 11,

		/// <summary>
		/// Selects the previous day.
		/// </summary>
		PreviousDay							= 12,

		/// <summary>
		/// Selects the next day.
		/// </summary>
		NextDay								= 13,

		/// <summary>
		/// Selects the previous day without removing current selections.
		/// </summary>
		PreviousDayKeepSelection			= 14,

		/// <summary>
		/// Selects the next day without removing current selections.
		/// </summary>
		NextDayKeepSelection				= 15,
		/// <summary>
		/// These values are set explicitly, so adding a member elsewhere does not renumber them.
		/// FirstVisibleDay (18) and FirstVisibleDayOfWeek (0) are distinct actions and must stay
		/// distinct.
		/// </summary>
		ScrollPrevious						= 16,
		ScrollNext							= 17,
		FirstVisibleDay						= 18,
		LastVisibleDay						= 19,
		FirstVisibleDayKeepSelection		= 20,
		LastVisibleDayKeepSelection			= 21,
		/// <summary>
		/// PreviousControl and NextControl are 22 and 23, directly after the scroll and visible-day
		/// actions. The next free value after this enum is 30.
		/// </summary>
		PreviousControl						= 22,
		NextControl							= 23,

		/// <summary>
		/// Selects the same day in the previous month.
		/// </summary>
		SameDayInPreviousMonth				= 24,

		/// <summary>
		/// Selects the same day in the next month.
		/// </summary>
		SameDayInNextMonth					= 25,

		/// <summary>
		/// Selects the same day in the previous month without removing selections
		/// </summary>
		SameDayInPreviousMonthKeepSelection = 26,

		/// <summary>
		/// Selects the same day in the next of month without removing selections.
		/// </summary>
		SameDayInNextMonthKeepSelection		= 27,

		/// <summary>
		/// Toggles the selection state of the active day.
		/// </summary>
		ToggleDaySelection					= 28,

		/// <summary>
		/// Closes the month popup.
		/// </summary>
		CloseMonthPopup						= 29,
	}


	#endregion // MonthViewMultiAction

	#region MonthViewMultiState

	/// <summary>
	/// Identifies the state of the active day.
	/// </summary>
	[Flags]
	public enum MonthViewMultiState
	{
		None = 0,
		/// <summary>
		/// The day has input focus.
		/// </summary>
		ActiveDay			= 0x1,

		/// <summary>
		/// The month of the day is currently displayed.
		/// </summary>
		VisibleMonths		= 0x2,

		/// <summary>
		/// The month popup is displayed for the day.
		/// </summary>
		MonthPopupDisplayed = 0x4,
	}


	#endregion // MonthViewMultiState
}
