using System;

namespace Infragistics.Win.UltraWinSchedule
{
	#region RecurrenceEditType Enumeration

	/// <summary>
	/// Enumerates the behaviors that occur when a recurring appointment is about to be edited.
	/// </summary>
	public enum RecurrenceEditType
	{
		/// <summary>
		/// A recurring appointment will display a dialog to the user asking which instance they want to edit.
		/// </summary>
		UserSelect = 0,

		/// <summary>
		/// The entire recurring series will be edited.
		/// </summary>
		Series = 1,

		/// <summary>
		/// Only the selected occurrence of the recurring appointment will be edited.
		/// </summary>
		Occurrence = 2,
	}
	#endregion

	#region RecurrenceEditTypeDialogResult Enumeratation

	/// <summary>
	/// Specifies how to edit a recurring appointment.
	/// </summary>
	public enum RecurrenceEditTypeDialogResult
	{
		/// <summary>
		/// Cancel is the first member, so a default or unset result of this type means cancel.
		/// </summary>
		Cancel,
		Series,
		Occurrence,
	}
	#endregion

	#region RecurrenceEditTypeDialogType Enumeration

	/// <summary>
	/// Specifies the type of dialog that the user will see.
	/// </summary>
	public enum RecurrenceEditTypeDialogType
	{
		/// <summary>
		/// Open is zero, so an unset dialog type means the open dialog.
		/// </summary>
		Open,
		Delete
	}

	#endregion

	#region RangeLimit Enumeration
	/// <summary>
	/// Specifies the types of limits on a recurrence range.
	/// </summary>
	public enum RecurrenceRangeLimit
	{
		/// <summary>
		/// NoLimit is zero, so a range with no limit set is unlimited.
		/// </summary>
		NoLimit,
		LimitByNumberOfOccurrences,
		LimitByDate
	}
	#endregion

	#region RecurrenceForDialogResult Enumeration

	/// <summary>
	/// Specifies how to edit a recurring appointment.
	/// </summary>
	public enum RecurrenceDialogResult
	{
		/// <summary>
		/// Ok is zero, so a default result means Ok, not Cancel.
		/// </summary>
		Ok,
		Cancel,
		RemoveRecurrence
	}
	#endregion

	#region RecurrencePatternFrequency Enumeration

	/// <summary>
	/// Allows the definition of the frequency of the recurrence pattern.
	/// </summary>
	public enum RecurrencePatternFrequency
	{
		/// <summary>
		/// Daily is zero, so an unset frequency means daily.
		/// </summary>
		Daily,
		Weekly,
		Monthly,
		Yearly
	}
	#endregion //RecurrencePatternFrequency

	#region RecurrencePatternType

	/// <summary>
	/// Specifies whether a recurrence is explicit or calculated.
	/// </summary>
	public enum RecurrencePatternType
	{
		/// <summary>
		/// The values are explicit because callers may store or compare them as integers, so
		/// renumbering would change their meaning.
		/// </summary>
		Explicit = 0,
		Calculated = 1
	}

	#endregion //RecurrencePatternType

	#region RecurrencePatternDaysOfWeek
	/// <summary>
	/// Specifies one or more days of the week.
	/// </summary>
	[Flags]
	public enum RecurrencePatternDaysOfWeek
	{
		/// <summary>
		/// Indicates that no days are specified.
		/// </summary>
		None = 0x00,


		/// <summary>
		/// Indicates <b>Sunday</b>.
		/// </summary>
		Sunday = 0x1,

		/// <summary>
		/// Indicates <b>Monday</b>.
		/// </summary>
		Monday = 0x2,

		/// <summary>
		/// Indicates <b>Tuesday</b>.
		/// </summary>
		Tuesday = 0x4,

		/// <summary>
		/// Indicates <b>Wednesday</b>.
		/// </summary>
		Wednesday = 0x8,

		/// <summary>
		/// Indicates <b>Thursday</b>.
		/// </summary>
		Thursday = 0x10,

		/// <summary>
		/// Indicates <b>Friday</b>.
		/// </summary>
		Friday = 0x20,

		/// <summary>
		/// Indicates <b>Saturday</b>.
		/// </summary>
		Saturday = 0x40,

		/// <summary>
		/// Indicates <b>Saturday</b> and <b>Sunday</b>.
		/// </summary>
		AllWeekendDays = Sunday | Saturday,

		/// <summary>
		/// Indicates <b>Monday</b> - <b>Friday</b>.
		/// </summary>
		AllWeekdays = Monday | Tuesday | Wednesday | Thursday | Friday,

		/// <summary>
		/// Indicates all days.
		/// </summary>
		All = AllWeekdays | AllWeekendDays,

	}
	#endregion //RecurrencePatternDaysOfWeek

	#region RecurrencePatternOccurrenceOfDayInMonth

	/// <summary>
	/// Specifies the kind of occurrence in a month.
	/// </summary>
	public enum RecurrencePatternOccurrenceOfDayInMonth
	{
		/// <summary>
		/// No Occurrence, indicates that the recurrence is incomplete.
		/// </summary>
		None,

		/// <summary>
		/// The first occurrence in the month.
		/// </summary>
		First,

		/// <summary>
		/// The second occurrence in the month.
		/// </summary>
		Second,

		/// <summary>
		/// The third occurrence in the month.
		/// </summary>
		Third,

		/// <summary>
		/// The fourth occurrence in the month.
		/// </summary>
		Fourth,

		/// <summary>
		/// The last occurrence in the month.
		/// </summary>
		Last
	}
	#endregion //RecurrencePatternOccurrenceOfDayInMonth

	#region OwnerDisplayStyle Enumeration

	/// <summary>
	/// Specifies how owners are arranged in a view.
	/// </summary>
	public enum OwnerDisplayStyle
	{
		/// <summary>
		/// Merged is zero, so owners are merged unless this is set otherwise.
		/// </summary>
		Merged,
		Separate
	}
	#endregion

	#region OwnerNavigationStyle Enumeration

	/// <summary>
	/// Specifies how the user can navigate horizontally through the visible owners.
	/// </summary>
	public enum OwnerNavigationStyle
	{
		/// <summary>
		/// DropDown is zero and None is last, so a default value shows the drop-down, not no
		/// navigation.
		/// </summary>
		DropDown,
		Scrollbar,
		DropDownAndScrollbar,
		ScrollButtons,
		None,
	}
	#endregion

	#region OwnersDataBindingPropertyId Enumeration

	/// <summary>
	/// Enumerates the DataBinding properties that correspond to the owners.
	/// </summary>
	public enum OwnersDataBindingPropertyId
	{
		/// <summary>
		/// Specifies the value of <see cref="UltraScheduleControlBase.DataBindingsForOwners"/>.<see cref="DataBindingsForOwners.KeyMember"/>.
		/// </summary>
		KeyMember,

		/// <summary>
		/// Specifies the value of <see cref="UltraScheduleControlBase.DataBindingsForOwners"/>.<see cref="DataBindingsForOwners.NameMember"/>.
		/// </summary>
		NameMember,

		/// <summary>
		/// Specifies the value of <see cref="UltraScheduleControlBase.DataBindingsForOwners"/>.<see cref="DataBindingsForOwners.EmailAddressMember"/>.
		/// </summary>
		EmailAddressMember,

		/// <summary>
		/// Specifies the value of <see cref="UltraScheduleControlBase.DataBindingsForOwners"/>.<see cref="DataBindingsForOwners.VisibleMember"/>.
		/// </summary>
		VisibleMember,

		/// <summary>
		/// Specifies the value of <see cref="UltraScheduleControlBase.DataBindingsForOwners"/>.<see cref="DataBindingsForOwners.AllPropertiesMember"/>.
		/// </summary>
		AllPropertiesMember,
	}
	#endregion	// OwnersDataBindingPropertyId

	#region RecurrenceEngineTaskType Enumeration

	/// <summary>
	/// This is the kind of job handed to the recurrence engine. The explicit values keep each task
	/// stable if members are reordered.
	/// </summary>
	internal enum RecurrenceEngineTaskType
	{
		/// <summary>
		/// Specifies that the task is to populate the list up to a certain date inclusively.
		/// </summary>
		PopulateList = 0,

		/// <summary>
		/// Specifies that the task is to calculate the end date for the recurrence.
		/// </summary>
		CalculateRangeEndDate = 1,

		/// <summary>
		/// Specifies that the task is to determine if there is any activity within the start and end dates like that provided.
		/// </summary>
		QueryHasActivity = 2,

		/// <summary>
		/// Specifies that the task is to find the next occurrence of an appointment, starting at the specified date.
		/// </summary>
		GetNextOccurrence = 3,
	}
	#endregion // RecurrenceEngineTaskType Enumeration

	#region WeekDisplayMode Enumeration

	/// <summary>
	/// These members say which part of the visible days a week view covers. FirstHalf and
	/// SecondHalf split a single set of days.
	/// </summary>
	internal enum WeekDisplayMode
	{
		/// <summary>
		/// Specifies that the <see cref="WeekView"/> will contain all of the visible days.
		/// </summary>
		AllVisibleDays,

		/// <summary>
		/// Specifies that the <see cref="WeekView"/> will contain the first half of the visible days.
		/// </summary>
		FirstHalf,

		/// <summary>
		/// Specifies that the <see cref="WeekView"/> will contain the second half of the visible days.
		/// </summary>
		SecondHalf,
	}

	#endregion // WeekDisplayMode Enumeration

	#region CalendarLookCategories Enumeration

	/// <summary>
	/// Specifies one or more categories of calendar look settings.
	/// </summary>
	[Flags]
	public enum CalendarLookCategories
	{
		None = 0,
		/// <summary>
		/// Each single category is one bit, so categories can be combined and tested with bitwise
		/// AND.
		/// </summary>
		General = 0x1,
		AppearancesCollection = 0x2,
		DaysOfWeekLook = 0x4,
		DaysOfMonthLook = 0x8,
		DaysOfYearLook = 0x10,
		MonthsOfYearLook = 0x20,
		WeeksOfYearLook = 0x40,
		/// <summary>
		/// DateCollections is 0x4 | 0x8 | 0x10 | 0x20 | 0x40 = 0x7C. It leaves out General,
		/// AppearancesCollection and Years.
		/// </summary>
		DateCollections = DaysOfWeekLook | DaysOfMonthLook | DaysOfYearLook | MonthsOfYearLook | WeeksOfYearLook,
		/// <summary>
		/// Years (0x80) is a separate bit and is not part of DateCollections, so it must be named
		/// on its own.
		/// </summary>
		Years = 0x80,
		/// <summary>
		/// All is -1, so every bit is set. That includes bits no member uses yet, so All also
		/// matches any category added later.
		/// </summary>
		All = -1,
	}
	#endregion // CalendarLookCategories

	#region DateHeaderCaptionStyle Enumeration

	/// <summary>
	/// Specifies how the caption of a printed date header is displayed.
	/// </summary>
	public enum DateHeaderCaptionStyle
	{
		/// <summary>
		/// Default is zero, so a new print style starts with the default caption.
		/// </summary>
		Default = 0,
		Primary = 1,
		DateRange = 2,
	}
	#endregion // DateHeaderCaptionStyle

	#region DateSelectionType Enumeration

	/// <summary>
	/// Specifies which of the selected days provides the value.
	/// </summary>
	public enum DateSelectionType
	{
		/// <summary>
		/// The earliest selected day is zero and is the default.
		/// </summary>
		EarliestSelectedDay = 0,
		LatestSelectedDay = 1,
	}
	#endregion // DateSelectionType

	#region DateSerializationMode Enumeration

	/// <summary>
	/// Specifies how dates are serialized.
	/// </summary>
	public enum DateSerializationMode
	{
		/// <summary>
		/// Local time is zero, so dates are serialized as local time unless universal time is
		/// chosen.
		/// </summary>
		SerializeDatesAsLocalTime = 0,
		SerializeDatesAsUniversalTime = 1,
	}
	#endregion // DateSerializationMode

	#region DaySizeAndPositionInfo Enumeration

	/// <summary>
	/// Specifies the size and position of a day within its row.
	/// </summary>
	public enum DaySizeAndPositionInfo
	{
		/// <summary>
		/// Normal is zero. The two half-row values describe a day that shares its row with another.
		/// </summary>
		Normal = 0,
		TopHalfOfRow = 1,
		BottomHalfOfRow = 2,
	}
	#endregion // DaySizeAndPositionInfo

	#region DayViewColumnScrolling Enumeration

	/// <summary>
	/// Specifies how columns and groups are scrolled in the day view.
	/// </summary>
	public enum DayViewColumnScrolling
	{
		/// <summary>
		/// Default is zero and is separate from None, so "not set" and "no scrolling" are told
		/// apart.
		/// </summary>
		Default = 0,
		None = 1,
		ColumnsWithinGroupsOnly = 2,
		ColumnsAcrossGroups = 3,
		ColumnsAndGroupsSeparately = 4,
		GroupScrollbarOnly = 5,
		GroupScrollButtonsOnly = 6,
	}
	#endregion // DayViewColumnScrolling

	#region DayViewGroupingStyle Enumeration

	/// <summary>
	/// Specifies how owners and dates are grouped in the day view.
	/// </summary>
	public enum DayViewGroupingStyle
	{
		/// <summary>
		/// NoGrouping is zero, so the day view is ungrouped by default.
		/// </summary>
		NoGrouping = 0,
		OwnerWithinDate = 1,
		DateWithinOwner = 2,
	}
	#endregion // DayViewGroupingStyle

	#region DayViewScrollType Enumeration

	/// <summary>
	/// Specifies the kind of scrolling performed in the day view.
	/// </summary>
	public enum DayViewScrollType
	{
		/// <summary>
		/// TimeSlot is zero and is the default kind of scrolling.
		/// </summary>
		TimeSlot = 0,
		Column = 1,
		Group = 2,
	}
	#endregion // DayViewScrollType

	#region DisplayIntervalUnits Enumeration

	/// <summary>
	/// Specifies the units of a display interval.
	/// </summary>
	public enum DisplayIntervalUnits
	{
		/// <summary>
		/// Unlike SnoozeIntervalUnits, these units have no "Before" forms. Values 0–3 match the
		/// first four snooze units.
		/// </summary>
		Minutes = 0,
		Hours = 1,
		Days = 2,
		Months = 3,
	}
	#endregion // DisplayIntervalUnits

	#region LookObjects Enumeration

	/// <summary>
	/// Specifies the kind of look object.
	/// </summary>
	public enum LookObjects
	{
		/// <summary>
		/// The numbering starts at 1, so default(LookObjects) is 0. That is no named member and
		/// should not be treated as valid.
		/// </summary>
		YearLooks = 1,
		MonthLooks = 2,
		DayLooks = 3,
		WeekLooks = 4,
	}
	#endregion // LookObjects

	#region MonthHeaderCaptionStyle Enumeration

	/// <summary>
	/// Specifies how the month header caption is displayed.
	/// </summary>
	public enum MonthHeaderCaptionStyle
	{
		/// <summary>
		/// The short description is zero and is the default.
		/// </summary>
		ShortDescription = 0,
		LongDescription = 1,
	}
	#endregion // MonthHeaderCaptionStyle

	#region MonthOrientation Enumeration

	/// <summary>
	/// Specifies the order in which months are arranged.
	/// </summary>
	public enum MonthOrientation
	{
		/// <summary>
		/// Across-then-down is zero and is the default order.
		/// </summary>
		AcrossThenDown = 0,
		DownThenAcross = 1,
	}
	#endregion // MonthOrientation

	#region MonthlyLayoutStyle Enumeration

	/// <summary>
	/// Specifies how months are laid out when printed.
	/// </summary>
	public enum MonthlyLayoutStyle
	{
		/// <summary>
		/// Five weeks per page is zero and is the default monthly print layout.
		/// </summary>
		FiveWeeksPerPage = 0,
		OneMonthPerPage = 1,
		OneMonthPerPageExact = 2,
	}
	#endregion // MonthlyLayoutStyle

	#region ResizeMode Enumeration

	/// <summary>
	/// Specifies how the control is sized.
	/// </summary>
	public enum ResizeMode
	{
		/// <summary>
		/// SizeToCalendar is zero and is the default sizing.
		/// </summary>
		SizeToCalendar = 0,
		BaseOnControlSize = 1,
		UseMonthDimensions = 2,
	}
	#endregion // ResizeMode

	#region SchedulePrintRange Enumeration

	/// <summary>
	/// Specifies which dates are printed.
	/// </summary>
	public enum SchedulePrintRange
	{
		/// <summary>
		/// Printing the selection is zero and is the default range.
		/// </summary>
		Selection = 0,
		SpecifiedDateRange = 1,
	}
	#endregion // SchedulePrintRange

	#region SchedulePrintStyle Enumeration

	/// <summary>
	/// Specifies the style in which a schedule is printed.
	/// </summary>
	public enum SchedulePrintStyle
	{
		/// <summary>
		/// Daily is zero and is the default print style.
		/// </summary>
		Daily = 0,
		Weekly = 1,
		Monthly = 2,
		Yearly = 3,
		TriFold = 4,
		CalendarDetails = 5,
		Memo = 6,
	}
	#endregion // SchedulePrintStyle

	#region ShowEditorButtons Enumeration

	/// <summary>
	/// Specifies when the editor buttons are displayed.
	/// </summary>
	public enum ShowEditorButtons
	{
		/// <summary>
		/// The editor buttons show only in edit mode by default.
		/// </summary>
		EditModeOnly = 0,
		Always = 1,
	}
	#endregion // ShowEditorButtons

	#region SnoozeIntervalUnits Enumeration

	/// <summary>
	/// Specifies the units of a snooze interval.
	/// </summary>
	public enum SnoozeIntervalUnits
	{
		/// <summary>
		/// Each "Before" unit is its plain unit plus 4. For example, MinutesBefore is 0 + 4 = 4 and
		/// MonthsBefore is 3 + 4 = 7. Keep this pairing if units are added.
		/// </summary>
		Minutes = 0,
		Hours = 1,
		Days = 2,
		Months = 3,
		MinutesBefore = 4,
		HoursBefore = 5,
		DaysBefore = 6,
		MonthsBefore = 7,
	}
	#endregion // SnoozeIntervalUnits

	#region SpinIncrementUnit Enumeration

	/// <summary>
	/// Specifies the unit by which the spin buttons change the value.
	/// </summary>
	public enum SpinIncrementUnit
	{
		/// <summary>
		/// Days is zero, so the spin buttons change the value by days unless this is set.
		/// </summary>
		Days = 0,
		Weeks = 1,
		Months = 2,
		Years = 3,
	}
	#endregion // SpinIncrementUnit

	#region TimeDisplayStyleEnum Enumeration

	/// <summary>
	/// Specifies how times are displayed.
	/// </summary>
	public enum TimeDisplayStyleEnum
	{
		/// <summary>
		/// Time12Hour is zero, so a default value does not follow the system setting.
		/// UseSystemSetting must be chosen explicitly.
		/// </summary>
		Time12Hour = 0,
		Time24Hour = 1,
		Clock = 2,
		None = 3,
		UseSystemSetting = 4,
	}
	#endregion // TimeDisplayStyleEnum

	#region TipStyleActivity Enumeration

	/// <summary>
	/// Specifies for which activities tooltips are displayed.
	/// </summary>
	[Flags]
	public enum TipStyleActivity
	{
		/// <summary>
		/// All is -1, so every bit is set, including bits beyond Appointments and Notes.
		/// </summary>
		None = 0x0,
		Appointments = 0x1,
		Notes = 0x2,
		All = -1,
	}
	#endregion // TipStyleActivity

	#region TipStyleDay Enumeration

	/// <summary>
	/// Specifies what is shown in the tooltip of a day.
	/// </summary>
	[Flags]
	public enum TipStyleDay
	{
		/// <summary>
		/// Only Appointments, Holidays and Notes are single bits. The combinations are their ORs,
		/// so AllActivity is 0x1 | 0x2 | 0x4 = 0x7.
		/// </summary>
		None = 0x0,
		Appointments = 0x1,
		Holidays = 0x2,
		AppointmentsAndHolidays = Appointments | Holidays,
		Notes = 0x4,
		NotesAndAppointments = Notes | Appointments,
		NotesAndHolidays = Notes | Holidays,
		AllActivity = Appointments | Holidays | Notes,
		/// <summary>
		/// Custom (0x8) is not part of AllActivity, but it is part of All, which is -1 with every
		/// bit set.
		/// </summary>
		Custom = 0x8,
		All = -1,
	}
	#endregion // TipStyleDay

	#region TriFoldLayoutStyle Enumeration

	/// <summary>
	/// Specifies how tri-fold printed pages are laid out.
	/// </summary>
	public enum TriFoldLayoutStyle
	{
		PagePerDate = 0,
		PagePerOwner = 1,
	}
	#endregion // TriFoldLayoutStyle

	#region TriFoldSectionStyle Enumeration

	/// <summary>
	/// Specifies the content of a section of a tri-fold printed page.
	/// </summary>
	public enum TriFoldSectionStyle
	{
		Daily = 0,
		Weekly = 1,
		Monthly = 2,
		Yearly = 3,
		BlankNotesArea = 4,
		LinedNotesArea = 5,
		CalendarInfoNotesArea = 6,
	}
	#endregion // TriFoldSectionStyle

	#region UltraDayViewAction Enumeration

	/// <summary>
	/// Enumerates the actions that can be performed by the day view.
	/// </summary>
	public enum UltraDayViewAction
	{
		/// <summary>
		/// The numbering starts at 1, so zero is not a valid action.
		/// </summary>
		NextTimeSlot = 1,
		PreviousTimeSlot = 2,
		SameTimeSlotNextDay = 3,
		SameTimeSlotPreviousDay = 4,
		FirstWorkingHourTimeSlot = 5,
		LastWorkingHourTimeSlot = 6,
		PageUp = 7,
		PageDown = 8,
		NextVisibleDay = 9,
		PreviousVisibleDay = 10,
		DeleteSelectedAppointments = 11,
		EndCurrentEditSaveChanges = 12,
		EndCurrentEditDiscardChanges = 13,
		EnterEditMode = 14,
		NextColumn = 15,
		PreviousColumn = 16,
		SameTimeSlotNextColumn = 17,
		SameTimeSlotPreviousColumn = 18,
		CreateAppointmentAndEnterEditMode = 19,
	}
	#endregion // UltraDayViewAction

	#region UltraDayViewState Enumeration

	/// <summary>
	/// Defines a set of bit flags describing the state of the day view.
	/// </summary>
	[Flags]
	public enum UltraDayViewState
	{
		/// <summary>
		/// Each state is its own bit, so several can be true at once, for example dragging while
		/// appointments are selected.
		/// </summary>
		AppointmentInEdit = 0x00000001,
		TimeSlotSelected = 0x00000002,
		SelectingTimeSlots = 0x00000004,
		DraggingAppointments = 0x00000008,
		ResizingAppointment = 0x00000010,
		VisibleDaySelected = 0x00000020,
		AppointmentsSelected = 0x00000040,
		NextDayIsInMinMaxRange = 0x00000080,
		PreviousDayIsInMinMaxRange = 0x00000100,
		Grouping = 0x00000200,
		ActiveOwnerLocked = 0x00000400,
		AutoAppointmentCreate = 0x00000800,
	}
	#endregion // UltraDayViewState

	#region ViewStyle Enumeration

	/// <summary>
	/// Specifies the visual style of the control.
	/// </summary>
	public enum ViewStyle
	{
		/// <summary>
		/// Standard is zero and is the default visual style.
		/// </summary>
		Standard = 0,
		Office2003 = 1,
	}
	#endregion // ViewStyle

	#region WeekendDisplayStyleEnum Enumeration

	/// <summary>
	/// Specifies how weekend days are displayed.
	/// </summary>
	public enum WeekendDisplayStyleEnum
	{
		/// <summary>
		/// Compressed is zero, so weekends are compressed by default.
		/// </summary>
		Compressed = 0,
		Full = 1,
	}
	#endregion // WeekendDisplayStyleEnum

	#region WeeklyLayoutStyle Enumeration

	/// <summary>
	/// Specifies how weeks are laid out when printed.
	/// </summary>
	public enum WeeklyLayoutStyle
	{
		/// <summary>
		/// The day view layout is zero and is the default weekly print layout.
		/// </summary>
		DayView = 0,
		WeekView = 1,
		MonthView = 2,
	}
	#endregion // WeeklyLayoutStyle

	#region YearDisplayStyleEnum Enumeration

	/// <summary>
	/// Specifies when the year is displayed.
	/// </summary>
	public enum YearDisplayStyleEnum
	{
		/// <summary>
		/// Showing the year on the first day of the year is zero and is the default.
		/// </summary>
		FirstDayOfYear = 0,
		FirstDayOfMonth = 1,
		Never = 2,
	}
	#endregion // YearDisplayStyleEnum

	#region YearMonthEnum Enumeration

	/// <summary>
	/// Enumerates the months of the year.
	/// </summary>
	public enum YearMonthEnum
	{
		/// <summary>
		/// The values 1 to 12 match DateTime.Month, so a month number can be cast directly to this
		/// enum.
		/// </summary>
		January = 1,
		February = 2,
		March = 3,
		April = 4,
		May = 5,
		June = 6,
		July = 7,
		August = 8,
		September = 9,
		October = 10,
		November = 11,
		December = 12,
	}
	#endregion // YearMonthEnum
}
