using System;

namespace Infragistics.Win.UltraWinSchedule.WeekView
{
	#region UltraWeekViewAction

	/// <summary>
	/// Provides action identifiers for performing actions on {0}.
	/// </summary>
	public enum UltraWeekViewAction
	{
		/// <summary>
		/// Activates the next day.
		/// </summary>
		NextDay = 1,

		/// <summary>
		/// Activates the previous day.
		/// </summary>
		PreviousDay,

		/// <summary>
		/// Activates the day to the left.
		/// </summary>
		DayToTheLeft,

		/// <summary>
		/// Activates the day to the right.
		/// </summary>
		DayToTheRight,

		/// <summary>
		/// Activates the last day in week.
		/// </summary>
		LastDayInWeek,

		/// <summary>
		/// Activates the first day in week.
		/// </summary>
		FirstDayInWeek,

		/// <summary>
		/// Activates the next activity.
		/// </summary>
		NextActivityByTab,

		/// <summary>
		/// Activates the previous activity.
		/// </summary>
		PreviousActivityByTab,

		/// <summary>
		/// Puts the active activity in edit mode.
		/// </summary>
		EnterEditMode,

		/// <summary>
		/// Closes out of edit mode on an activity and save any changes.
		/// </summary>
		ExitEditModeAndSaveChanges,

		/// <summary>
		/// Closes out of edit mode on an activity and cancels any changes.
		/// </summary>
		ExitEditModeAndCancelChanges,

		/// <summary>
		/// Changes the selected/unselected state of the active day.
		/// </summary>
		ToggleDaySelection,

		/// <summary>
		/// Scrolls down by a large change.
		/// </summary>
		ScrollDownByLargeChange,

		/// <summary>
		/// Scrolls up by a large change.
		/// </summary>
		ScrollUpByLargeChange,

		/// <summary>
		/// Removes any active activities from the control including any selected appointments.
		/// </summary>
		RemoveSelectedActivities,

		/// <summary>
		/// Displays the appointment dialog for the selected appointment.
		/// </summary>
		DisplayAppointmentDialog,

		/// <summary>
		/// Adds a new appointment to the control.
		/// </summary>
		AddNewAppointment,
	}


	#endregion // UltraWeekViewAction

	#region UltraWeekViewState

	/// <summary>
	/// This enumeration identifies the state of a day within the week view.
	/// </summary>
	[Flags]
	public enum UltraWeekViewState
	{
		None = 0,
		/// <summary>
		/// Represents a day.
		/// </summary>
		Day = 0x1,

		/// <summary>
		/// Represents the first day.
		/// </summary>
		DayFirst = 0x2,

		/// <summary>
		/// Represents the last day.
		/// </summary>
		DayLast = 0x4,

		/// <summary>
		/// Represents a day with an active activity in edit mode.
		/// </summary>
		ActivityInEditMode = 0x8,

		/// <summary>
		/// Represents a day whose current pivot item is an activity.
		/// </summary>
		PivotItemIsActivity = 0x10,

		/// <summary>
		/// Represents a day whose current pivot item is the day itself.
		/// </summary>
		PivotItemIsDay = 0x20,

		/// <summary>
		/// Represents a day whose height is second on top, half of the normal height.
		/// </summary>
		DayIsHalfHeightOnTop = 0x40,

		/// <summary>
		/// Represents a day whose height is first on bottom, half of the normal height.
		/// </summary>
		DayIsHalfHeightOnBottom = 0x80,

		/// <summary>
		/// Represents a day with one or more active/selected appointments.
		/// </summary>
		SelectedAppointments = 0x100,

		/// <summary>
		/// Represents a day with no active/selected activities.
		/// </summary>
		NoSelectedActivities = 0x200,

		/// <summary>
		/// Represents a day for which the appointment dialog is displayed automatically.
		/// </summary>
		AutoAppointmentDialogEnabled = 0x400,

		/// <summary>
		/// Represents a day whose current activity is locked.
		/// </summary>
		ActivityIsLocked = 0x800,

		/// <summary>
		/// Represents a day whose Next Day is within Min/Max Range.
		/// </summary>
		NextDayIsInMinMaxRange = 0x1000,

		/// <summary>
		/// Represents a day whose Previous Day is within Min/Max Range.
		/// </summary>
		PreviousDayIsInMinMaxRange = 0x2000,

		/// <summary>
		/// Represents a day with an appointment in edit mode.
		/// </summary>
		AppointmentInEditMode = 0x4000,

		/// <summary>
		/// Represents a day with a note in edit mode.
		/// </summary>
		NoteInEditMode = 0x8000,
	}


	#endregion // UltraWeekViewState
}
