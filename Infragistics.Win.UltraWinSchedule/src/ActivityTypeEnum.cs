using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule
{
   	
	#region ActivityTypeEnum
		
	/// <summary>
	/// Specifies the type of activity an Activity object represents.
	/// </summary>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.Activity"/>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.Activity.Type"/>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Browsable(false)]
public enum ActivityTypeEnum
{
		/// <summary>
		/// The activity is an appointment
		/// </summary>
        Appointment,

		/// <summary>
		/// The activity is a holiday
		/// </summary>
        Holiday,

		/// <summary>
		/// The activity is a note
		/// </summary>
        Note

}
	#endregion ActivityTypeEnum

	#region AppointmentPropIds

	/// <summary>
	/// Each member is a single bit, so several changed properties can be combined in one value. All
	/// sets every bit of the unsigned 32-bit range.
	/// </summary>
	[Flags]
	internal enum AppointmentPropIds : uint
	{
		None				= 0x00000000,		
		AllDayEvent			= 0x00000001,		
		BarColor			= 0x00000002,		
		DataKey				= 0x00000004,		
		Description			= 0x00000008,		
		EndDateTime			= 0x00000010,		
		Location			= 0x00000020,
		Locked				= 0x00000040,
		StartDateTime		= 0x00000080,		
		Subject				= 0x00000100,		
		Visible				= 0x00000200,
		Action_Command		= 0x00000400,		
		Action_Enabled		= 0x00000800,
		Action_Parameters	= 0x00001000,
		Action_Type			= 0x00002000,
		Reminder_Enabled		= 0x00004000,
        Reminder_DisplayInterval = 0x00008000,
        Reminder_DisplayIntervalUnits = 0x00010000,
        Owner =               0x00020000,
		OwnerKey			= 0x00040000,
		OriginalStartDateTime = 0x00080000,
		Tag					= 0x00100000,	
		Recurrence			= 0x00200000,
		RecurrenceId		= 0x00400000,
        All                 = 0xffffffff
	}
	#endregion AppointmentPropIds

	#region ActivityDisplayStyleEnum

	/// <summary>
	/// Flags used to control what activities are displayed.
	/// </summary>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.MonthFey.ActivityDisplayStyle"/>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraMonthViewSingle.ActivityDisplayStyle"/>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti.ActivityDisplayStyle"/>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.WeekFey.ActivityDisplayStyle"/>
	[Flags]
	public enum ActivityDisplayStyleEnum
	{
		/// <summary>
		/// No activities are displayed 
		/// </summary>
		None		= 0x00000000,
		
		/// <summary>
		/// Appointments are displayed 		
		/// </summary>
        Appointments = 0x00000001,

		/// <summary>
		/// Notes are displayed 		
		/// </summary>
        Notes = 0x00000002,

		/// <summary>
		/// Holidays are displayed 		
		/// </summary>
		Holidays = 0x00000004,

		/// <summary>
		/// Appointments, notes and holidays are displayed 		
		/// </summary>
        All         = Appointments| Notes | Holidays 
	
	
    }
	#endregion ActivityDisplayStyleEnum

	#region AppointmentActionType

	/// <summary>
	/// Specifies the action of an appointment.
	/// </summary>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.Appointment.Action"/>
	/// <seealso cref="Infragistics.Win.UltraWinSchedule.AppointmentAction"/>
	public enum AppointmentActionType
	{
        /// <summary>
		/// Indicates the action executes a program
		/// </summary>
		ExecuteProgram = 0,
	
		/// <summary>
		/// Indicates the action links to a URL
		/// </summary>
		LinkToURL = 1
	}
	#endregion AppointmentActionType

	#region AppointmentsDataBindingPropertyId

	/// <summary>
	/// Identifies the data binding properties used for appointments.
	/// </summary>
	public enum AppointmentsDataBindingPropertyId
	{
		/// <summary>
		/// The member bound to the start date and time
		/// </summary>
		StartDateTimeMember					= 0,

		/// <summary>
		/// The member bound to the end date and time
		/// </summary>
		EndDateTimeMember					= 1,

		/// <summary>
		/// The member bound to the subject
		/// </summary>
		SubjectMember						= 2,

		/// <summary>
		/// The member bound to the description
		/// </summary>
		DescriptionMember					= 3,

		/// <summary>
		/// The member bound to the all day event flag
		/// </summary>
		AllDayEventMember					= 4,

		/// <summary>
		/// The member bound to the reminder enabled flag
		/// </summary>
		ReminderEnabledMember				= 5,

		/// <summary>
		/// The member bound to the reminder interval
		/// </summary>
		ReminderIntervalMember				= 6,

		/// <summary>
		/// The member bound to the reminder units
		/// </summary>
		ReminderUnitsMember					= 7,

		/// <summary>
		/// The member bound to the owner key
		/// </summary>
		OwnerKeyMember						= 8,

		/// <summary>
		/// The member bound to the data key
		/// </summary>
		DataKeyMember						= 9,

		/// <summary>
		/// The member bound to the recurrence
		/// </summary>
		RecurrenceMember					= 10,

		/// <summary>
		/// The member bound to the recurrence id
		/// </summary>
		RecurrenceIdMember					= 11,

		/// <summary>
		/// The member bound to the original start date and time
		/// </summary>
		OriginalStartDateTimeMember			= 12,

		/// <summary>
		/// The member bound to all properties
		/// </summary>
		AllPropertiesMember					= 13,

		/// <summary>
		/// The date time format string
		/// </summary>
		DateTimeFormatString				= 14,

		/// <summary>
		/// The date time format info
		/// </summary>
		DateTimeFormatInfo					= 15,

		/// <summary>
		/// The serialization mode of the all properties member
		/// </summary>
		AllPropertiesMemberSerializationMode	= 16,

		/// <summary>
		/// The serialization mode of the date members
		/// </summary>
		DateMembersSerializationMode		= 17
	}
	#endregion AppointmentsDataBindingPropertyId

	#region CalendarDetailsBreakMode

	/// <summary>
	/// Specifies where calendar details are broken up.
	/// </summary>
	public enum CalendarDetailsBreakMode
	{
		/// <summary>
		/// No break
		/// </summary>
		None	= 0,

		/// <summary>
		/// Break on each day
		/// </summary>
		Day		= 1,

		/// <summary>
		/// Break on each week
		/// </summary>
		Week	= 2,

		/// <summary>
		/// Break on each month
		/// </summary>
		Month	= 3,

		/// <summary>
		/// Break on each year
		/// </summary>
		Year	= 4
	}
	#endregion CalendarDetailsBreakMode

	#region CalendarInfoCategories
	/// <summary>
	/// Flags used to control what properties of the CalendarInfo object that changed.
	/// </summary>
	[Flags]
	public enum CalendarInfoCategories
	{
		None = 0,
		/// <summary>
		/// The General category has changed
		/// </summary>
		General					= 0x00000001,
		
		/// <summary>
		/// The Appearance collection has changed 		
		/// </summary>
		AppearancesCollection	= 0x00000002,
		
		/// <summary>
		/// The Appointments collection has changed 		
		/// </summary>
		Appointments			= 0x00000004,
		
		/// <summary>
		/// The Holidays collection has changed 		
		/// </summary>
		Holidays				= 0x00000008,
		
		/// <summary>
		/// The Notes collection has changed 		
		/// </summary>
		Notes					= 0x00000010,
		
		/// <summary>
		/// The DaysOfWeek collection has changed 		
		/// </summary>
		DaysOfWeek				= 0x00000020,
		
		/// <summary>
		/// The DaysOfMonth collection has changed 		
		/// </summary>
		DaysOfMonth				= 0x00000040,
		
		/// <summary>
		/// The DaysOfYear collection has changed 		
		/// </summary>
		DaysOfYear				= 0x00000080,
		
		/// <summary>
		/// The MonthsOfYear collection has changed 		
		/// </summary>
		MonthsOfYear			= 0x00000100,
		
		/// <summary>
		/// The WeeksOfYear collection has changed 		
		/// </summary>
		WeeksOfYear				= 0x00000200,
		
		/// <summary>
		/// Use this flag to see if any of the Date Collections have changed 		
		/// </summary>
		DateCollections			= 
			DaysOfWeek		|
			DaysOfMonth		|
			DaysOfYear		|
			MonthsOfYear	|
			WeeksOfYear		,
		
		/// <summary>
		/// The YearLook collection has changed 		
		/// </summary>
		Years					= 0x00000400,
		
		/// <summary>
		/// The Owners collection has changed 		
		/// </summary>
		Owners					= 0x00000800,

        /// <summary>
		/// All categories have changed 		
		/// </summary>
		All						= -1
	
	}

	#endregion CalendarInfoCategories		

	#region PropertyIds

	/// <summary>
	/// Values count up from Activity at zero in declaration order. Inserting a member shifts every
	/// member after it, so stored or compared numbers that rely on the order would change.
	/// </summary>
	internal enum ActivityPropertyIds
	{
		Activity				= 0,
		Activities,
		Appearance,
		Appearances,
		ApplicationObject,
		ArrowDisplayOptions,
		AutoSelectDefaultTool,
		BadgeFormats,
		BaseFontSize,
		CheckBoxVisible,
		ClearButtonVisible,
		ClientArea,
		Columns,
		DataBindingProperty,
		DataBindingProperties,
		General,
		ComponentRole,	
		DataBindingProperty_DataSource,
		DataBindingProperty_DisplayMember,
		DataBindingProperty_FormattingEnabled,
		DataBindingProperty_FormatInfo,
		DataBindingProperty_FormatString,
		DataBindingProperty_ValueMember,
		DateRestriction,
		DateRestrictions,
		DayAppearance,
		DaysOfMonth,
		DaysOfMonthLook,
		DaysOfWeek,
		DaysOfWeekLook,
		DaysOfYear,
		DaysOfYearLook,
		DayTimesLook,
		DayToolTipData,
		DayToolTipStyle,
		DayViewStyle,
		DeferScrollingDuringResize,
		DisplayAlternateMonthLayout,
		DocumentStyle,
		DocumentStyleUseControlLook,
		DropDownButtonDisplayStyle,
		DropDownProperty_HeaderVisible,
		DropDownProperty_DateCalculators,
		DropDownProperty_FormattingEnabled,
		DropDownProperty_FormatInfo,
		DropDownProperty_FormatString,
		DropDownProperty_VisibleMonths,
		DropDownProperty_DisplayStyle,
		DropDownStyle_AutoDropDown,
		DropDownStyle_CloseOnMouseLeave,
		DropDownStyle_DisplayDefaultTodayText,
		DropDownStyle_MultiMonthHeaderStyle,
		EmphasizedDayName_Enabled,
		EmphasizedDayName_Color,
		ForeColor,
		FormatInfo,						
		FormatString,						
		HeaderVisible,
		HolidayDate,
		HolidayDates,
		HolidayDateCalculators,
		HolidayDateLook,
		HolidayDateLooks,
		HolidayDescription,
		HolidayLook,
		HolidayLooks,
		Holidays,
		HolidaysPerDay,
		HourAMDisplay,
		HourHeight,
		HourPMDisplay,
		Key,
		KeyActionMapping,
		KeyActionMappings,
		Looks,						 
		MaskInput,						 
		MoveButtonVisible,
		MonthAppearance,
		MonthHeaderAppearance,
		MonthHeaderDisplayStyle,
		MonthHeaderLook,
		MonthsOfYear,					 
		MonthsOfYearLook,				 
		MonthText,
		MultiMonthColumnCount,
		MultiMonthHeaderStyle,
		MultiMonthLook,
		MultiMonthLooks,
		Notes,
		NoteStyle,						 
		NoteTitle,						 
		NumberOfDisplayDays,			 
		NumberOfDisplayWeeks,			 
		NumberOfVisibleAppointments,	 
		Owner,						
		OwnerKey,						
		PreviousNextDayDisplayOption,
		RecurringDescription,
		Recurrences,
		RecurrenceOccurrence,
		Reminder,									 
		RemindersLook,
		ReminderSound,									 
		ReminderSoundPath,									 
		Restriction,						 
		SelectedAppointment,
		SelectedAppointments,
		SelectedDates,
		SelectedDate,
		SelectedMonthViewWeek,
		SelectedNote,
		SelectedNotes,
		SelectionStyle,
		ShowProperDayNames,							 
		Spinner,						 
		SpinnerDisplayStyle,						 
		SpinnerIncrement,		
		StandardValue,							 
		TimeSpan,
		TimeSpanLook,
		TimeOutput,						 
		TimeSlotStyle,						 
		TodayButtonVisible,
		TryButtonVisible,
		WeekEndDayOfWeek,
		WeeksOfYear,
		WeeksOfYearLook,
		WeekStartDayOfWeek,
		YearLook,			
		YearOfCalendar,
		/// <summary>
		/// None and All use negative values so that they can never collide with the sequential ids.
		/// LastPropId at 0xFF, which is 255, lies above every listed member.
		/// </summary>
		None					= -2,
		All						= -1,
		LastPropId				= 0xFF
	}

	#endregion PropertyIds

}
