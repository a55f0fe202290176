using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	
#region trifoldArea


/// <summary>
/// The values are implicit, so Left is 0, Center is 1 and Right is 2. Reordering the members
/// changes these values.
/// </summary>
internal enum TriFoldArea
{
	Left,
	Center,
	Right
}


#endregion

#region DateHeaderSection

/// <summary>
/// The values are implicit and follow declaration order: Daily is 0 and CalendarDetails is 4.
/// </summary>
internal enum DateHeaderSection
{
	Daily,
	Weekly,
	Monthly,
	Yearly,
	CalendarDetails
	
}

#endregion

#region CalendarSectionStyle

/// <summary>
/// CalendarPrintStyle range
/// </summary>
internal enum CalendarSectionStyle
{
	/// <summary>
	/// Calendar style
	/// </summary>
	DayView		= 0,
	
	/// <summary>
	/// Calendar style
	/// </summary>
	WeekView	= 1,
	
	/// <summary>
	/// Calendar style
	/// </summary>
	MonthViewSingle		= 2,

	/// <summary>
	/// Calendar style
	/// </summary>
	MonthViewMulti		= 3,

}

#endregion

#region SchedulePlaceHolderType
/// <summary>
/// The type of view a placeholder stands for.
/// </summary>
internal enum SchedulePlaceHolderType
{
	/// <summary>
	/// Day view.
	/// </summary>
	DayView,

	/// <summary>
	/// Week view.
	/// </summary>
	WeekView,

	/// <summary>
	/// Single month view.
	/// </summary>
	MonthViewSingle,

	/// <summary>
	/// Multiple month view.
	/// </summary>
	MonthViewMulti,	

	/// <summary>
	/// Date header of the multiple month view.
	/// </summary>
	MonthViewMultiDateHeader,
}
#endregion

#region MemoField
/// <summary>
/// Field for the memo control
/// </summary>
internal enum MemoField
{
	/// <summary>
	/// First shares value 0 with Title. Together with Last it bounds the fields, so a loop from
	/// First to Last visits all eight.
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Never ) ] 	
		First,

	/// <summary>
	/// Title.
	/// </summary>
	Title	= First,		

	/// <summary>
	/// Subject.
	/// </summary>
	Subject,		

	/// <summary>
	/// Location.
	/// </summary>
	Location,		

	/// <summary>
	/// Start.
	/// </summary>
	Start,		

	/// <summary>
	/// End.
	/// </summary>
	End,				

	/// <summary>
	/// Recurrence.
	/// </summary>
	Recurrence ,

	/// <summary>
	/// RecurrencePattern.
	/// </summary>
	RecurrencePattern,

	/// <summary>
	/// Description.
	/// </summary>
	Description,

	/// <summary>
	/// Last aliases Description (7). A field added after Description is outside the First to Last
	/// range unless Last is moved to it.
	/// </summary>
	[ EditorBrowsable( EditorBrowsableState.Never ) ] 	
		Last	= Description,
}
#endregion

}
