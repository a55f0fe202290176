namespace Infragistics.Win.UltraWinSchedule
{
	#region DateValidationError Enum
	/// <summary>
	/// Indicates a valid date
	/// </summary>
	public enum DateValidationError
	{
		/// <summary>
		/// Indicates the string could not be parsed
		/// </summary>
		UnableToParseValue = 0,

		/// <summary>
		/// Indicates the date was before the min date
		/// </summary>
		BeforeMinDate,

		/// <summary>
		/// Indicates the date was after the max date
		/// </summary>
		AfterMaxDate,

		/// <summary>
		/// Indicates the value was null and null values are not allowed
		/// </summary>
		NullValueNotAllowed,
    }
	#endregion //DateValidationError Enum

	#region TimeElapsedEventHandler
	/// <summary>
	/// This is internal, unlike the other handlers here, so it is raised and handled only inside
	/// this assembly.
	/// </summary>
	internal delegate void TimeElapsedEventHandler(object sender, TimeElapsedEventArgs e);
	#endregion // TimeElapsedEventHandler

	#region EventGroups Enum 

	/// <summary>
	/// Enums of all the event groups supported by UltraDayView.
	/// </summary>
	public enum DayViewEventGroups 
	{
		/// <summary>
		/// AllEvents - Group of names for all of the UltraDayView 
		/// events.  This is used in the FindGroup callback that is provided 
		/// in the UltraDayView infastructure.
		/// </summary>
		AllEvents = 0,

		/// <summary>
		/// BeforeEvents - This group contains all UltraDayView events 
		/// that occur prior to some user action.  All of the events in the 
		/// BeforeEvents group are cancellable.
		/// </summary>
		BeforeEvents = 1,

		/// <summary>
		/// AfterEvents- This group contains all UltraDayView events that 
		/// occur after some user action.
		/// </summary>
		AfterEvents = 2,
	}
	#endregion

	#region Event Ids for DayView
	/// <summary>
	/// Enums that identify events within the (@see WinUltraDayView) (eg BeforeActiveDayChanged)
	/// </summary>
	public enum DayViewEventIds
	{

		#region Viewer Events
		/// <summary>
		/// Occurs before an appointment is edited in the UltraDayView.
		/// </summary>
		BeforeAppointmentEdited = 0x0,
		/// <summary>
		/// Occurs after an appointment is edited in the UltraDayView.
		/// </summary>
		AfterAppointmentEdited = 0x1,
		/// <summary>
		/// Occurs after before displaying UltraDayView's popup menu.
		/// </summary>
		BeforeDisplayPopupMenu = 0x2,
		/// <summary>
		/// Occurs after the UltraDayView's popup menu is displayed.
		/// </summary>
		AfterDisplayPopupMenu = 0x3,
		/// <summary>
		/// Occurs after the appointment is about to be moved.
		/// </summary>
		BeforeAppointmentsMoved = 0x4,
		/// <summary>
		/// Occurs after the appointment is finished being moved.
		/// </summary>
		AfterAppointmentsMoved = 0x5,		
		/// <summary>
		/// Occurs before the appointment is attempted to be resized.
		/// </summary>
		BeforeAppointmentResized = 0x6,
		/// <summary>
		/// Occurs after the appointment is finished being resized. Inorder to determine if the appointment is finally resized, the Cancel property of the event should be checked.
		/// </summary>
		AfterAppointmentResized = 0x7,
		/// <summary>
		/// Occurs before the TimeSlot selection has changed.
		/// </summary>
		BeforeTimeSlotSelectionChanged = 0x8,
		/// <summary>
		/// Occurs before the TimeSlot selection has changed.
		/// </summary>
		AfterTimeSlotSelectionChanged = 0x9,
		/// <summary>
		/// Occurs before an appointment tooltip needs to be displayed.
		/// </summary>
		BeforeAppointmentToolTipDisplayed = 0xa,
		/// <summary>
		/// Occurs before an appointment is about to delete.
		/// </summary>
		BeforeAppointmentsDeleted = 0xb,
		/// <summary>
		/// Occurs after an appointment has been deleted.
		/// </summary>
		AfterAppointmentsDeleted = 0xc,
		/// <summary>
		/// Occurs when the UltraDayview is about to been scrolled.
		/// </summary>
		BeforeScroll = 0xd,
		/// <summary>
		/// Occurs when the UltraDayview has been scrolled.
		/// </summary>
		AfterScroll = 0xe,
		/// <summary>
		/// Occurs when an UltraDayView is initialized.
		/// </summary>
		InitializeVisibleDay = 0xf,
		/// <summary>
		/// Occurs when the active owner is about to change.
		/// </summary>
		BeforeActiveOwnerChanged = 0x10,
		/// <summary>
		/// Occurs after the active owner has changed.
		/// </summary>
		AfterActiveOwnerChanged = 0x11,

		/// <summary>
		/// Occurs before the ultraDayView is about to perform an action.
		/// </summary>
		BeforePerformAction = 18,	

		/// <summary>
		/// Occurs when the ultraDayView is done performing an action.
		/// </summary>
		AfterPerformAction = 19,

		/// <summary>
		/// Occurs when dragging activities has ended.
		/// </summary>
		AppointmentsDragComplete = 20,

		#endregion
	}
	#endregion //Event Ids

	#region AppointmentEventHandler
	/// <summary>
	/// Handler that is called when the ultraDayView fires the BeforeAppointmentEdited(BeforeAppointmentEdited) event.
	/// </summary>
	public delegate void CancelableAppointmentEventHandler(object sender, CancelableAppointmentEventArgs e);
	#endregion //AppointmentEventHandler

	#region UiElementEventHandler
	/// <summary>
	/// Handler that is called when the CalendarController fires the  BeforeUIElementDisplayed event.
	/// </summary>
	public delegate void CancelableUIElementEventHandler(object sender, CancelableUIElementEventArgs e);
	#endregion //UiElementEventHandler

	#region HolidayEventHandler
	/// <summary>
	/// Defines the structure of the event args that are passed to handlers for UltraDayView's holiday related events
	/// </summary>
	public delegate void CancelableHolidayEventHandler(object sender, CancelableHolidayEventArgs e);
	/// <summary>
	/// Handler that is called when the Calendarbase fires the Holiday related Before events.
	/// </summary>
	public delegate void HolidayEventHandler(object sender, HolidayEventArgs e);
	#endregion //HolidayEventHandler

	#region NoteEventHandler
	/// <summary>
	/// Handler that is called when the Calendarbase fires the Note related Before events.
	/// </summary>
	public delegate void NoteEventHandler(object sender, NoteEventArgs e);
	/// <summary>
	/// Define the struct of the event args which will be passed to the delegate function of the Note related events.
	/// </summary>
	public delegate void CancelableNoteEventHandler(object sender, CancelableNoteEventArgs e);
	#endregion //NoteEventHandler

	#region InitializeDayEvents
	/// <summary>
	/// Handler that is called when the DayView fires the Initialize Day events
	/// </summary>
	public delegate void InitializeDayEventHandler(object sender, InitializeDayEventArgs e);
	/// <summary>
	/// Handler that is called when a week is initialized.
	/// </summary>
	public delegate void InitializeWeekEventHandler(object sender, InitializeWeekEventArgs e);
	/// <summary>
	/// Handler that is called when a month is initialized.
	/// </summary>
	public delegate void InitializeMonthEventHandler(object sender, InitializeMonthEventArgs e);
	/// <summary>
	/// Handler that is called when a year is initialized.
	/// </summary>
	public delegate void InitializeYearEventHandler(object sender, InitializeYearEventArgs e);
	#endregion //InitializeDayEvents

	#region DayOfWeekHeaderClickedEventHandler
	/// <summary>
	/// Handler that is called when the DayOfWeek header is clicked.
	/// </summary>
	public delegate void DayOfWeekHeaderClickedEventHandler(object sender, DayOfWeekHeaderClickedEventArgs e);
	#endregion

	#region InitializeVisibleDayEventHandler

	/// <summary>
	/// Handler that is called when a new day view object (eg Year) is created/initialized.
	/// </summary>
	public delegate void InitializeVisibleDayEventHandler(object sender, VisibleDayEventArgs e);

	#endregion //InitializeVisibleDayEventHandler

	#region DisplayAppointmentDialogEventHandlers
	/// <summary>
	/// Handler that is called before the appointment dialog is displayed.
	/// </summary>
	public delegate void DisplayAppointmentDialogEventHandler(object sender, DisplayAppointmentDialogEventArgs e);
	/// <summary>
	/// Handler that is called before the appointment recurrence dialog is displayed.
	/// </summary>
	public delegate void DisplayAppointmentRecurrenceDialogEventHandler(object sender, DisplayAppointmentRecurrenceDialogEventArgs e);
	#endregion // DisplayAppointmentDialogEventHandlers

	#region MoreActivityIndicatorClickedEventHandler
	/// <summary>
	/// Handler that is called when the more activity indicator is clicked.
	/// </summary>
	public delegate void MoreActivityIndicatorClickedEventHandler(object sender, MoreActivityIndicatorClickedEventArgs e);
	#endregion // MoreActivityIndicatorClickedEventHandler

	#region OwnerDataEventHandlers
	/// <summary>
	/// Handler that is called when an error occurs with the data of an owner.
	/// </summary>
	public delegate void OwnerDataErrorEventHandler(object sender, OwnerDataErrorEventArgs e);
	/// <summary>
	/// Handler that is called when the data of an owner has been initialized.
	/// </summary>
	public delegate void OwnerDataInitializedEventHandler(object sender, OwnerDataInitializedEventArgs e);
	#endregion // OwnerDataEventHandlers

	#region ValidationErrorEventHandler
	/// <summary>
	/// Handler that is called when a date fails validation.
	/// </summary>
	public delegate void ValidationErrorEventHandler(object sender, DateValidationErrorEventArgs e);
	#endregion // ValidationErrorEventHandler

	#region DayLookChanged
	/// <summary>
	/// Called when a DayLook needs to change within the DayView. This applies primarily to the WeekSheet view type since
	/// it's week is blocked by dayLooks as opposed to the DayView which ignores dayLooks.
	/// </summary>
	public delegate void CalendarLookChangedEventHandler(object sender, CalendarLookChangedEventArgs e );
	#endregion

	#region CalendarLookEventGroups Enum 
	

	/// <summary>
	/// Enums of all the CalendarLook event groups.
	/// </summary>
	public enum CalendarLookEventGroups
	{
		/// <summary>
		/// AllEvents - Group of names for all of the calendar look events.  This is used in the FindGroup callback that is 
		/// provided in the CalendarLook infrastructure.
		/// </summary>
		AllEvents = 0,
	
		/// <summary>
		/// BeforeEvents - This group contains all CalendarLook events that occur prior to some user action.  All of the events in 
		/// the BeforeEvents group are cancellable.
		/// </summary>
		BeforeEvents = 1,

		/// <summary>
		/// AfterEvents- This group contains all CalendarLook events that occur after some user action.
		/// </summary>
		AfterEvents = 2,
	}


	/// <summary>
	/// Enums that identify events within the CalendarLook
	/// </summary>
	public enum CalendarLookEventIds
	{
		/// <summary>
		/// Called after a CalendarLook has been changed set therefore any views
		/// showing these calendar looks (eg. AppearancesCollection or CalendarLook)
		/// show new values.
		/// </summary>
		CalendarLookChanged = 0,
	}
	#endregion
	
	#region MonthViewMultiEventIds Enumeration

	/// <summary>
	/// Enumerates a grouping of all the events supported by the <see cref="UltraMonthViewMulti"/>.
	/// </summary>
	public enum MonthViewMultiEventGroups
	{
		/// <summary>
		/// Specifies all of the events.
		/// </summary>
		AllEvents = 0,

		/// <summary>
		/// BeforeEvents - This group contains all Month View events that occur prior to some user action.  All of the events in 
		/// the BeforeEvents group are cancellable.
		/// </summary>
		BeforeEvents = 1,

		/// <summary>
		/// AfterEvents- This group contains all Month View events that occur after some user action.
		/// </summary>
		AfterEvents = 2,
	}


	/// <summary>
	/// Defines the event identifiers for operations within the <see cref="UltraMonthViewMulti"/>.
	/// </summary>
	public enum MonthViewMultiEventIds
	{
		/// <summary>
		/// Specifies the <b>BeforeDisplayDayToolTip</b> event id.
		/// </summary>
		BeforeDisplayDayToolTip = 0,

		/// <summary>
		/// Specifies the <b>BeforeMonthScroll</b> event id.
		/// </summary>
		BeforeMonthScroll,

		/// <summary>
		/// Specifies the <b>AfterMonthScroll</b> event id.
		/// </summary>
		AfterMonthScroll,

		/// <summary>
		/// Specifies the <b>VisibleMonthsChanged</b> event id.
		/// </summary>
		VisibleMonthsChanged,

		/// <summary>
		/// Specifies the <b>BeforeDisplayMonthPopup</b> event id.
		/// </summary>
		BeforeDisplayMonthPopup,

		/// <summary>
		/// Specifies the <b>AfterDisplayMonthPopup</b> event id.
		/// </summary>
		AfterDisplayMonthPopup,

		/// <summary>
		/// Specifies the <b>BeforeDisplayContextMenu</b> event id.
		/// </summary>
		BeforeDisplayContextMenu,

		/// <summary>
		/// Specifies the <b>AfterDisplayContextMenu</b> event id.
		/// </summary>
		AfterDisplayContextMenu,

		/// <summary>
		/// Specifies the <b>BeforePerformAction</b> event id.
		/// </summary>
		BeforePerformAction,	

		/// <summary>
		/// Specifies the <b>AfterPerformAction</b> event id.
		/// </summary>
		AfterPerformAction,
	}
	#endregion // MonthViewMultiEventIds

	#region MonthViewSingleEvents Enumeration

	/// <summary>
	/// Enumerates a grouping of all the events supported by the <see cref="UltraMonthViewSingle"/>.
	/// </summary>
	public enum UltraMonthViewSingleEventGroups
	{
		/// <summary>
		/// Specifies all of the events.
		/// </summary>
		AllEvents = 0,

		/// <summary>
		/// Specifies all of the events that are immediately preceded by a user action.
		/// </summary>
		BeforeEvents = 1,

		/// <summary>
		/// Specifies all of the events that are immediately followed by a user action.
		/// </summary>
		AfterEvents = 2,

	}
	#endregion // MonthViewSingleEvents

	#region MonthViewSingleEventIds Enumeration

	/// <summary>
	/// Enumerates a grouping of all the events supported by the <see cref="UltraMonthViewSingle"/>.
	/// </summary>
	public enum UltraMonthViewSingleEventIds
	{
		#region Ids
		/// <summary>
		/// Specifies the <b>DayOfWeekHeaderClicked</b> event id.
		/// </summary>
		DayOfWeekHeaderClicked = 0,

		/// <summary>
		/// Specifies the <b>BeforeAppointmentEdit</b> event id.
		/// </summary>
		BeforeAppointmentEdit,

		/// <summary>
		/// Specifies the <b>BeforeNoteEdit</b> event id.
		/// </summary>
		BeforeNoteEdit,

		/// <summary>
		/// Specifies the <b>BeforeScroll</b> event id.
		/// </summary>
		BeforeScroll,


		// After Events
		//
		/// <summary>
		/// Specifies the <b>AfterDayOfWeekSelected</b> event id.
		/// </summary>
		AfterDayOfWeekSelected,

		/// <summary>
		/// Specifies the <b>AfterWeekSelected</b> event id.
		/// </summary>
		AfterWeekSelected,

		/// <summary>
		/// Specifies the <b>AfterAppointmentEdit</b> event id.
		/// </summary>
		AfterAppointmentEdit,

		/// <summary>
		/// Specifies the <b>AfterNoteEdit</b> event id.
		/// </summary>
		AfterNoteEdit,

		/// <summary>
		/// Specifies the <b>AfterScroll</b> event id.
		/// </summary>
		AfterScroll,
		
		// Other events.
		//
		/// <summary>
		/// Specifies the <b>MoreActivityIndicatorClicked</b> event id.
		/// </summary>
		MoreActivityIndicatorClicked,

		// ------------------------------------------------------------------------
		// From here on we have events which have Before and After grouping options
		//
		/// <summary>
		/// Specifies the <b>BeforeActivitiesDeleted</b> event id.
		/// </summary>
		BeforeActivitiesDeleted,

		/// <summary>
		/// Specifies the <b>AfterActivitiesDeleted</b> event id.
		/// </summary>
		AfterActivitiesDeleted,

		/// <summary>
		/// Specifies the <b>BeforeActiveOwnerChanged</b> event id.
		/// </summary>
		BeforeActiveOwnerChanged,

		/// <summary>
		/// Specifies the <b>AfterActiveOwnerChanged</b> event id.
		/// </summary>
		AfterActiveOwnerChanged,

		/// <summary>
		/// Specifies the <b>BeforePerformAction</b> event id.
		/// </summary>
		BeforePerformAction,

		/// <summary>
		/// Specifies the <b>AfterPerformAction</b> event id.
		/// </summary>
		AfterPerformAction,

		/// <summary>
		/// Specifies the <b>ActivitiesDragComplete</b> event id.
		/// </summary>
		ActivitiesDragComplete,

		/// <summary>
		/// Specifies the last event id.
		/// </summary>
		LastEventId = ActivitiesDragComplete,
		#endregion // Ids
	}
	#endregion UltraMonthViewEventIds
}
