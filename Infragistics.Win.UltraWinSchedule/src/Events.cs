namespace Infragistics.Win.UltraWinSchedule
{
	#region CalendarComboEventIds

	/// <summary>
	/// An enumeration of the event IDs for <see cref="UltraCalendarCombo"/> objects.
	/// </summary>
	/// <seealso cref="CalendarComboEventGroups"/>
	/// <seealso cref="CalendarInfoEventGroups"/>
	/// <seealso cref="CalendarInfoEventIds"/>
	public enum CalendarComboEventIds
	{
		/// <summary>
		/// Corresponds to the <see cref="UltraCalendarCombo.BeforeDropDown"/> event.
		/// </summary>
		BeforeDropDown							= 0,

		/// <summary>
		/// Corresponds to the <see cref="UltraCalendarCombo.AfterDropDown"/> event.
		/// </summary>
		AfterDropDown							= 1,
		
		/// <summary>
		/// Corresponds to the <see cref="UltraCalendarCombo.AfterCloseUp"/> event.
		/// </summary>
		AfterCloseUp							= 2,
		
		/// <summary>
		/// Corresponds to the <see cref="UltraCalendarCombo.ValidationError"/> event.
		/// </summary>
		ValidationError							= 3,

		/// <summary>
		/// Corresponds to the <see cref="UltraCalendarCombo.BeforeMonthScroll"/> event.
		/// </summary>
		BeforeMonthScroll						= 4,
		
		/// <summary>
		/// Corresponds to the <see cref="UltraCalendarCombo.BeforeDisplayDayToolTip"/> event.
		/// </summary>
		BeforeDisplayDayToolTip					= 5,

		/// <summary>
		/// Corresponds to the <see cref="UltraCalendarCombo.AfterMonthScroll"/> event.
		/// </summary>
		AfterMonthScroll						= 6,
		
		/// <summary>
		/// Corresponds to the <see cref="UltraCalendarCombo.VisibleMonthsChanged"/> event.
		/// </summary>
		VisibleMonthsChanged					= 7,

		/// <summary>
		/// Corresponds to the <see cref="UltraCalendarCombo.BeforeDisplayMonthPopup"/> event.
		/// </summary>
		BeforeDisplayMonthPopup					= 8,
		
		/// <summary>
		/// Corresponds to the <see cref="UltraCalendarCombo.AfterDisplayMonthPopup"/> event.
		/// </summary>
		AfterDisplayMonthPopup					= 9,

		/// <summary>
		/// Corresponds to the <see cref="UltraCalendarCombo.BeforeSpin"/> event.
		/// </summary>
		BeforeSpin								= 10,

		/// <summary>
		/// Corresponds to the <see cref="UltraCalendarCombo.AfterSpin"/> event.
		/// </summary>
		AfterSpin								= 11,

		/// <summary>
		/// Corresponds to the <see cref="UltraCalendarCombo.ValueChanged"/> event.
		/// </summary>
		ValueChanged							= 12,

		/// <summary>
		/// Corresponds to the <see cref="UltraCalendarCombo.TextChanged"/> event.
		/// </summary>
		TextChanged								= 13,
		
		/// <summary>
		/// Corresponds to the <see cref="UltraCalendarCombo.BeforePerformAction"/> event.
		/// </summary>
		BeforePerformAction						= 14,
		
		/// <summary>
		/// Corresponds to the <see cref="UltraCalendarCombo.AfterPerformAction"/> event.
		/// </summary>
        AfterPerformAction                      = 15
	}

	#endregion CalendarComboEventIds

	#region CalendarComboEventGroups

	/// <summary>
	/// Contains identifiers for specific groups of <see cref="UltraCalendarCombo"/> events.
	/// </summary>
	/// <seealso cref="CalendarComboEventIds"/>
	/// <seealso cref="CalendarInfoEventGroups"/>
	/// <seealso cref="CalendarInfoEventIds"/>
	public enum CalendarComboEventGroups
	{
		/// <summary>
		/// Represents all events for an <see cref="UltraCalendarCombo"/>.
		/// </summary>
		AllEvents			= 0,
		
		/// <summary>
		/// Represents all 'Before' events for an <see cref="UltraCalendarCombo"/>.
		/// </summary>
		BeforeEvents		= 1,
		
		/// <summary>
		/// Represents all 'After' events for an <see cref="UltraCalendarCombo"/>.
		/// </summary>
		AfterEvents			= 2
	}

	#endregion CalendarComboEventGroups	

	#region CalendarInfoEventGroups

	/// <summary>
	/// Contains identifiers for specific groups of <see cref="UltraScheduleInfo"/> events.
	/// </summary>
	/// <seealso cref="CalendarComboEventGroups"/>
	/// <seealso cref="CalendarComboEventIds"/>
	/// <seealso cref="CalendarInfoEventIds"/>
	public enum CalendarInfoEventGroups
	{
		/// <summary>
		/// Represents all events for an <see cref="UltraScheduleInfo"/>.
		/// </summary>
		AllEvents			= 0,
		
		/// <summary>
		/// Represents all 'Before' events for an <see cref="UltraScheduleInfo"/>.
		/// </summary>
		BeforeEvents		= 1,
		
		/// <summary>
		/// Represents all 'After' events for an <see cref="UltraScheduleInfo"/>.
		/// </summary>
		AfterEvents			= 2
	}

	#endregion CalendarInfoEventGroups

	#region CalendarInfoEventIds

	/// <summary>
	/// An enumeration of the event IDs for <see cref="UltraScheduleInfo"/> objects.
	/// </summary>
	/// <seealso cref="CalendarComboEventGroups"/>
	/// <seealso cref="CalendarInfoEventGroups"/>
	/// <seealso cref="CalendarComboEventIds"/>
	public enum CalendarInfoEventIds
	{
		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.AfterActiveDayChanged"/> event.
		/// </summary>
		AfterActiveDayChanged					= 0,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.BeforeActiveDayChanged"/> event.
		/// </summary>
		BeforeActiveDayChanged					= 1,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.CalendarInfoChanged"/> event.
		/// </summary> 
		CalendarInfoChanged						= 2,
		 
		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.InitializeDay"/> event.
		/// </summary>
		InitializeDay							= 3,
		
		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.InitializeWeek"/> event.
		/// </summary>
		InitializeWeek							= 4,
		
		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.InitializeMonth"/> event.
		/// </summary>
		InitializeMonth							= 5,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.InitializeYear"/> event.
		/// </summary>
		InitializeYear							= 6,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.BeforeDisplayAppointmentDialog"/> event.
		/// </summary>
		BeforeDisplayAppointmentDialog			= 7,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.AfterCloseAppointmentDialog"/> event.
		/// </summary>
		AfterCloseAppointmentDialog				= 8,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.BeforeDisplayReminderDialog"/> event.
		/// </summary>
		BeforeDisplayReminderDialog				= 9,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.AfterCloseReminderDialog"/> event.
		/// </summary>
		AfterCloseReminderDialog				= 10,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.BeforeInvokeAppointmentAction"/> event.
		/// </summary>
		BeforeInvokeAppointmentAction			= 11,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.AfterInvokeAppointmentAction"/> event.
		/// </summary>
		AfterInvokeAppointmentAction			= 12,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.BeforeSelectedNotesChange"/> event.
		/// </summary>
		BeforeSelectedNotesChange				= 13,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.AfterSelectedNotesChange"/> event.
		/// </summary>
		AfterSelectedNotesChange				= 14,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.BeforeSelectedHolidaysChange"/> event.
		/// </summary>
		BeforeSelectedHolidaysChange			= 15,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.AfterSelectedHolidaysChange"/> event.
		/// </summary>
		AfterSelectedHolidaysChange				= 16,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.BeforeSelectedAppointmentsChange"/> event.
		/// </summary>
		BeforeSelectedAppointmentsChange		= 17,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.AfterSelectedAppointmentsChange"/> event.
		/// </summary>
		AfterSelectedAppointmentsChange			= 18,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.BeforeAppointmentAdded"/> event.
		/// </summary>
		BeforeAppointmentAdded					= 19,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.AfterAppointmentAdded"/> event.
		/// </summary>
		AfterAppointmentAdded					= 20,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.BeforeAppointmentRemoved"/> event.
		/// </summary>
		BeforeAppointmentRemoved				= 21,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.AfterAppointmentRemoved"/> event.
		/// </summary>
		AfterAppointmentRemoved					= 22,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.BeforeNoteAdded"/> event.
		/// </summary>
		BeforeNoteAdded							= 23,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.AfterNoteAdded"/> event.
		/// </summary>
		AfterNoteAdded							= 24,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.BeforeNoteRemoved"/> event.
		/// </summary>
		BeforeNoteRemoved						= 25,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.AfterNoteRemoved"/> event.
		/// </summary>
		AfterNoteRemoved						= 26,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.BeforeHolidayAdded"/> event.
		/// </summary>
		BeforeHolidayAdded						= 27,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.AfterHolidayAdded"/> event.
		/// </summary>
		AfterHolidayAdded						= 28,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.BeforeHolidayRemoved"/> event.
		/// </summary>
		BeforeHolidayRemoved					= 29,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.AfterHolidayRemoved"/> event.
		/// </summary>
		AfterHolidayRemoved						= 30,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.BeforeSelectedDateRangeChange"/> event.
		/// </summary>
		BeforeSelectedDateRangeChange			= 31,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.AfterSelectedDateRangeChange"/> event.
		/// </summary>
		AfterSelectedDateRangeChange			= 32,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.ValidateAppointment"/> event.
		/// </summary>
		ValidateAppointment						= 33,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.AppointmentDataInitialized"/> event.
		/// </summary>
		AppointmentDataInitialized				= 34,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.OwnerDataInitialized"/> event.
		/// </summary>
		OwnerDataInitialized					= 35,


		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.BeforeDisplayAppointmentRecurrenceDialog"/> event.
		/// </summary>
		BeforeDisplayAppointmentRecurrenceDialog	= 36,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.AfterCloseAppointmentRecurrenceDialog"/> event.
		/// </summary>
		AfterCloseAppointmentRecurrenceDialog	= 37,
		
		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.AppointmentDataError"/> event.
		/// </summary> 		
		AppointmentDataError					= 38,
				
		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.OwnerDataError"/> event.
		/// </summary>
		OwnerDataError							= 39,

		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.BeforeRecurringAppointmentDeleted"/> event.
		/// </summary>
		BeforeRecurringAppointmentDeleted		= 40,
		
		/// <summary>
		/// Corresponds to the <see cref="UltraScheduleInfo.AfterRecurringAppointmentDeleted"/> event.
		/// </summary>
		AfterRecurringAppointmentDeleted		= 41,

		/// <summary>
		/// The last event id(for verificiation purposes only)
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		LastEventId								= 41
	}

	#endregion CalendarInfoEventIds
}
