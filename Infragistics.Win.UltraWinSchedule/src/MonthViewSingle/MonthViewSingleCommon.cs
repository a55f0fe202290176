using System;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	#region UltraMonthViewSingleAction

	/// <summary>
	/// Provides action identifiers for performing actions on {0}.
	/// </summary>
	public enum UltraMonthViewSingleAction
	{
		/// <summary>
		///   <para>Selects the next day in the control</para>
		/// </summary>
		NextDay = 1,

		/// <summary>
		///   <para>Selects the previous day in the control</para>
		/// </summary>
		PreviousDay,

		/// <summary>
		///   <para>Selects the same day of the week in the next row within the month view</para>
		/// </summary>
		SameDayOfWeekInNextWeek,

		/// <summary>
		///   <para>Selects the same day of the week in the previous row within the month view</para>
		/// </summary>
		SameDayOfWeekInPreviousWeek,

		/// <summary>
		///   <para>Selects the last day in the row within the month view</para>
		/// </summary>
		LastDayInWeek,

		/// <summary>
		///   <para>Selects the first day in the row within the month view</para>
		/// </summary>
		FirstDayInWeek,

		/// <summary>
		///   <para>For days with activities, you can navigate through each activity and makes it the current one, one at a time.</para>
		/// </summary>
		NextActivityByTab,

		/// <summary>
		///   <para>For days with activities, you can navigate back through each activity and makes it the current one, one at a time.</para>
		/// </summary>
		PreviousActivityByTab,

		/// <summary>
		///   <para>This puts the active activity in edit mode.</para>
		/// </summary>
		EnterEditMode,

		/// <summary>
		///   <para>This is used to close out of edit mode on an activity and save any changes that may have been made to the appointment or note.</para>
		/// </summary>
		ExitEditModeAndSaveChanges,

		/// <summary>
		///   <para>This is used to close out of edit mode on an activity and forgo any changes that may have been made to the appointment or note.</para>
		/// </summary>
		ExitEditModeAndCancelChanges,

		/// <summary>
		///   <para>This action changes the selected/unselected state of the active day.</para>
		/// </summary>
		ToggleDaySelection,

		/// <summary>
		///   <para>Scrolls down by one month</para>
		/// </summary>
		ScrollDownByLargeChange,

		/// <summary>
		///   <para>Scrolls up by one month</para>
		/// </summary>
		ScrollUpByLargeChange,

		/// <summary>
		///   <para>Removes any active activities from the control including any selected appointments.</para>
		/// </summary>
		RemoveSelectedActivities,

		/// <summary>
		///   <para>Displays the appointment dialog for the selected appointment. If more than one appointment is selected, this action has no effect.</para>
		/// </summary>
		DisplayAppointmentDialog,

		/// <summary>
		///   <para>Adds a new appointment to the control and makes the calendar 'Day' the active day. Also, If the AutoAppointmentDialogDisplay is set to true and the control is visible, then the Appointment dialog will be shown.</para>
		/// </summary>
		AddNewAppointment,
	}


	#endregion // UltraMonthViewSingleAction

	#region UltraMonthViewSingleState

	/// <summary>
	///   <para>This enumeration identifies the state of a day within the month view.</para>
	/// </summary>
	[Flags]
	public enum UltraMonthViewSingleState
	{
		/// <summary>
		///   <para>Represents a day within the month view.</para>
		/// </summary>
		Day = 0x1,

		/// <summary>
		///   <para>Represents the first day in a row of days within the month view.</para>
		/// </summary>
		DayFirst = 0x2,

		/// <summary>
		///   <para>Represents the last day in a row of days within the month view.</para>
		/// </summary>
		DayLast = 0x4,

		/// <summary>
		///   <para>Represents a day within month view with an active activity in edit mode.</para>
		/// </summary>
		ActivityInEditMode = 0x8,

		/// <summary>
		///   <para>Represents a day within month view whose current pivot item is an activity.</para>
		/// </summary>
		PivotItemIsActivity = 0x10,

		/// <summary>
		///   <para>Represents a day within month view whose current pivot item is the day itself.</para>
		/// </summary>
		PivotItemIsDay = 0x20,

		/// <summary>
		///   <para>Represents the compressed Saturday within month view.</para>
		/// </summary>
		DayIsCompressedSaturday = 0x40,

		/// <summary>
		///   <para>Represents the compressed Sunday within month view.</para>
		/// </summary>
		DayIsCompressedSunday = 0x80,

		/// <summary>
		///   <para>Represents a day within month view with one or more active/selected appointments.</para>
		/// </summary>
		SelectedAppointments = 0x100,

		/// <summary>
		///   <para>Represents a day within month view with no active/selected activities.</para>
		/// </summary>
		NoSelectedActivities = 0x200,

		/// <summary>
		///   <para>Represents a day within month view for which the appointment dialog is displayed automatically.</para>
		/// </summary>
		AutoAppointmentDialogEnabled = 0x400,

		/// <summary>
		///   <para>Represents the first day in a week within the month view.</para>
		/// </summary>
		DayFirstInWeek = 0x800,

		/// <summary>
		///   <para>Represents a day within month view whose current activity is locked.</para>
		/// </summary>
		ActivityIsLocked = 0x1000,

		/// <summary>
		///   <para>Represents a day within month view whose Next Day is within Min/Max Range.</para>
		/// </summary>
		NextDayIsInMinMaxRange = 0x2000,

		/// <summary>
		///   <para>Represents a day within month view whose Previous Day is within Min/Max Range.</para>
		/// </summary>
		PreviousDayIsInMinMaxRange = 0x4000,

		/// <summary>
		///   <para>Represents a day within month view with an appointment in edit mode.</para>
		/// </summary>
		AppointmentInEditMode = 0x8000,

		/// <summary>
		///   <para>Represents a day within month view with a note in edit mode.</para>
		/// </summary>
		NoteInEditMode = 0x10000,
	}


	#endregion // UltraMonthViewSingleState
}
