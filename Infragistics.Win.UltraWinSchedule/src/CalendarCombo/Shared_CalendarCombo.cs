using System;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	#region CalendarComboState Enum
	/// <summary>
	/// Defines a set of bit flags
	/// </summary>
	[FlagsAttribute()]
	public enum CalendarComboState : int
	{
		None = 0,
		/// <summary>
		/// Flag that lets us know the ActiveDay has been set
		/// </summary>
		ActiveDay = 0x00000001,
		/// <summary>
		/// Flag that lets us know the visibleMonths have been set
		/// </summary>
		VisibleMonths = 0x00000002,
		/// <summary>
		/// Flag that lets us know the monthPopup is displayed
		/// </summary>
		MonthPopupDisplayed = 0x00000004,
		/// <summary>
		/// Flag that lets us know the drop down of the editor is currently dropped down
		/// </summary>
		DroppedDown = 0x00000008,
		/// <summary>
		/// Flag that lets us know temporarilly the edit portion is readOnly
		/// </summary>
		EditReadOnly = 0x00000010,
		/// <summary>
		/// Flag that saves the state of the AutoCloseUp during the time which we are invalidating the editor. This fixes the problem from the editor calling the CloseUp during a font change which calls the editor's DestroyEditorEmbeddableElement and creating a new one
		/// </summary>
		AutoCloseUp = 0x00000020,
		/// <summary>
		/// Indicates whether the active day is the first visible day in a month area.
		/// </summary>
		ActiveDayIsFirstVisibleDayInMonth	= 0x00000040,
		/// <summary>
		/// Indicates whether the active day is the last visible day in a month area.
		/// </summary>
		ActiveDayIsLastVisibleDayInMonth	= 0x00000080

	}
	#endregion //CalendarComboState

	#region CalendarComboActions

    /// <summary>
    /// Actions that are supported by the UltraCalendarCombo
    /// </summary>
    public enum CalendarComboAction
    {
        /// <summary>
        /// Shows the Calendar
        /// </summary>
        DropDown,
        /// <summary>
        /// Hides the Calendar
        /// </summary>
        CloseUp,
        /// <summary>
        /// Cancels the CloseUp of the Calendar
        /// </summary>
        CancelCloseUp,
        /// <summary>
        /// Toggle the drop down of the CalendarCombo
        /// </summary>
        ToggleDropDown,
        /// <summary>
        /// Performs a Spin Up on the CalendarCombo
        /// </summary>
        SpinUp,
        /// <summary>
        /// Performs a Spin Down on the CalendarCombo
        /// </summary>
        SpinDown,
        /// <summary>
        /// Updates the Value. This is available if the control's EditorButtons are not displayed and <p class="body">!CalendarCombo.CalendarInfo.AutoSelectionUpdate</p>
        /// </summary>
        UpdateValue,
		/// <summary>
		/// Moves the active day to the first visible day of week in the selected month.
		/// </summary>
		FirstVisibleDayOfWeek,
		/// <summary>
		/// Moves the active day to the last visible day of week in the selected month.
		/// </summary>
		LastVisibleDayOfWeek,
		/// <summary>
		/// Moves the active day to the first visible day of week in the selected month and keeps the selection (only if the SelectionType is available).
		/// </summary>
		FirstVisibleDayOfWeekKeepSelection,
		/// <summary>
		/// Moves the active day to the last visible day of week the selected month and keeps the selection (only if the SelectionType is available).
		/// </summary>
		LastVisibleDayOfWeekKeepSelection,
		/// <summary>
		/// Moves the active day +or- 7 days from the current active day.
		/// </summary>
		SameDayInPreviousWeek,
		/// <summary>
		/// Moves the active day +or- 7 days from the current active day.
		/// </summary>
		SameDayInNextWeek,
		/// <summary>
		/// Moves the active day +or- 7 days from the current active day and keeps the current selection (only if the SelectionType is available).
		/// </summary>
		SameDayInPreviousWeekKeepSelection,
		/// <summary>
		/// Moves the active day +or- 7 days from the current active day adn keep the current selection (only if the SelectionType is available).
		/// </summary>
		SameDayInNextWeekKeepSelection,
		/// <summary>
		/// Moves the active day to the first day of month.
		/// </summary>
		FirstDayOfMonth,
		/// <summary>
		/// Moves the active day to the last day of month.
		/// </summary>
		LastDayOfMonth,
		/// <summary>
		/// Moves the active day to the first day of month and keep the selection (only if the SelectionType is available)..
		/// </summary>
		FirstDayOfMonthKeepSelection,
		/// <summary>
		/// Moves the active day to the last day of month and kepe the selection (only if the SelectionType is available).
		/// </summary>
		LastDayOfMonthKeepSelection,
		/// <summary>
		/// Moves the active day one day before the current active day.
		/// </summary>
		PreviousDay,
		/// <summary>
		/// Moves the active day one day after the current active day.
		/// </summary>
		NextDay,
		/// <summary>
		/// Moves the active day one day before the current active day and keeps the selection (only if the SelectionType is available).
		/// </summary>
		PreviousDayKeepSelection,
		/// <summary>
		/// Moves the active day one day after the current active day and keeps the selection (only if the SelectionType is available).
		/// </summary>
		NextDayKeepSelection,
		/// <summary>
		/// In the MonthPopup's calendar it scrolls the calendar to the left.
		/// </summary>
		ScrollPrevious,
		/// <summary>
		/// In the MonthPopup's calendar it scrolls the calendar to the right.
		/// </summary>
		ScrollNext,
		/// <summary>
		/// Moves the active day to the first visible day in the calendar. This is different from the FirstDayOfMonth as it takes into account any visible days prior to the selected month.
		/// </summary>
		FirstVisibleDay,
		/// <summary>
		/// Moves the active day to the last visible day in the calendar. This is different from the LastDayOfMonth as it takes into account any visible days prior to the selected month.
		/// </summary>
		LastVisibleDay,
		/// <summary>
		/// Moves the active day to the first visible day in the calendar and keep the selection (only if the SelectionType is available). This is different from the FirstDayOfMonth as it takes into account any visible days prior to the selected month.
		/// </summary>
		FirstVisibleDayKeepSelection,
		/// <summary>
		/// Moves the active day to the last visible day in the calendar and keep the selection (only if the SelectionType is available). This is different from the LastDayOfMonth as it takes into account any visible days prior to the selected month.
		/// </summary>
		LastVisibleDayKeepSelection,
		/// <summary>
		/// Moves the focus of the CalenderCombo to the previous control on the form. CalendarCombo does not consider itself part of the focus chain.
		/// </summary>
		PreviousControl,
		/// <summary>
		/// Moves the focus of the CalenderCombo to the next control on the form. CalendarCombo does not consider itself part of the focus chain.
		/// </summary>
		NextControl,
		/// <summary>
		/// Moves the active day +or- 1 month from the current active day.
		/// </summary>
		SameDayInPreviousMonth,
		/// <summary>
		/// Moves the active day +or- 1 month from the current active day.
		/// </summary>
		SameDayInNextMonth,
		/// <summary>
		/// Moves the active day +or- 1 month from the current active day and keeps the current selection (only if the SelectionType is available).
		/// </summary>
		SameDayInPreviousMonthKeepSelection,
		/// <summary>
		/// Moves the active day +or- 1 month from the current active day and keeps the current selection (only if the SelectionType is available).
		/// </summary>
		SameDayInNextMonthKeepSelection,
		/// <summary>
		/// toggles the selection of the ActiveDay (only if the selectionType is available). Meaning if it it selected it unselects it and if it is unselected if selects it.
		/// </summary>
		ToggleDaySelection,
		/// <summary>
		/// Closes the MonthPopupMenu
		/// </summary>
		CloseMonthPopup
    }
    #endregion // CalendarComboActions
}
