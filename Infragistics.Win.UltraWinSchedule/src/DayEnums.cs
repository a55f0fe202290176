using System;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Design;
using System.Globalization;
using System.Windows.Forms.Design;

namespace Infragistics.Win.UltraWinSchedule
{
    #region DayDisplayStyle
	/// <summary>
	/// Used to indicate what will be displayed within the DayView's region.
	/// </summary>
	public enum DayDisplayStyle
	{
		/// <summary>
		/// Specifies that the DayView will display a number
		/// </summary>
		DayNumber = 0,
		/// <summary>
		/// Specifies that the DayView will display a images only
		/// </summary>
		Image,
		/// <summary>
		/// Specifies that the DayView display both the day number or/and the images.
		/// </summary>
		DayNumberAndImage
	}
    #endregion DayDisplayStyle

    #region DayDisplayStyleEnum Enumeration
	/// <summary>
	/// Specifies the display style for day - used by DayDisplayStyle.
	/// </summary>
	public enum DayDisplayStyleEnum
	{
		/// <summary>
		/// Causes day display style to automatically change depending on available space. The 
		/// day automatically changes based on the space needed to fit the widest month name visible.
		/// </summary>
		Auto = 0,

		/// <summary>
		/// Causes display of long day descriptions “Wednesday”, “Thursday”.
		/// </summary>
		Full = 1,

		/// <summary>
		/// Causes display of medium day descriptions “Wed”, “Thu”.
		/// </summary>
		Medium = 2,

		/// <summary>
		/// Causes display of short day descriptions “W”, “Th”.
		/// </summary>
		Short = 3
	}
	#endregion // DayDisplayStyleEnum

    #region ClosestDayToReturn
	/// <summary>
	/// Specifies which day is returned relative to a given date.
	/// </summary>
	[FlagsAttribute]
	public enum ClosestDayToReturn
	{
		/// <summary>
		/// Specifies the days before 
		/// </summary>
		Before = 0x0001,
		/// <summary>
		/// Specifies the days after 
		/// </summary>
		After = 0x0002,
		/// <summary>
		/// Specifies the days before and after.
		/// </summary>
		BeforeOrAfter = 0x0003,
		/// <summary>
		/// Specifies the current day.
		/// </summary>
		CurrentDay = 0x0004,
		/// <summary>
		/// Specifies the date before or on. This would mean the current day or the first date before.
		/// </summary>
		OnOrBefore = 0x0005,
		/// <summary>
		/// Specifies the date on or after. This would mean the current day or the first date after.
		/// </summary>
		OnOrAfter = 0x0006,
		/// <summary>
		/// Specifies the dates before or on or to the date after. This would mean the date before, the current day or the first date after.
		/// </summary>
		BeforeOnOrAfter = 0x0007
	}
	#endregion //ClosestDayToReturn

    #region DateButtonType
	/// <summary>
	/// Specifies how the dates cell of the date button will appear.
	/// DateButtonType Enumeration.
	/// </summary>
	public enum DateButtonType
	{
		/// <summary>
		/// Indicates that dateButton's date is an real calendar day
		/// </summary>
		Today = 0,
		/// <summary>
		/// Indicates that dateButton's date is ActiveDay
		/// </summary>
		ActiveDay,
		/// <summary>
		/// Indicates that dateButton's date is minimum date
		/// </summary>
		MinDate,
		/// <summary>
		/// Indicates that dateButton's date is maximum date
		/// </summary>
		MaxDate,
		/// <summary>
		/// Indicates that dateButton is null
		/// </summary>
		NullDate,
		/// <summary>
		/// Indicates a user defined date button
		/// </summary>
		Custom
	}
    #endregion DateButtonType

    #region DateButtonAction Enumeration
	/// <summary>
	/// Defines Actions of clicking on the DateButton.
	/// </summary>
	public enum DateButtonAction
	{
		/// <summary>
		/// Specifies that date button will select a day.
		/// </summary>
		SelectDay = 0,
		/// <summary>
		/// Specifies that date button will only make a day Active.
		/// </summary>
		ActivateDay= 1,
		/// <summary>
		/// Specifies that a day will be added to selection.
		/// </summary>
		AddToSelection = 2
	}
    #endregion

    #region DayOfWeekCaptionStyle Enum
	/// <summary>
	/// Defines the look of the DayOfWeek header captions.
	/// </summary>
	public enum DayOfWeekCaptionStyle
	{
		/// <summary>
		/// Defines the DayOfWeek header caption Style - only shows first caracter. ex. Sunday: "S", Monday: "M" and so on.
		/// </summary>
		FirstLetter=0,
		/// <summary>
		/// Defines the DayOfWeek header caption Style - only shows first two caracters. ex. Sunday: "Su", Mo: 'Mo' and so on.
		/// </summary>
		FirstTwoLetters,
		/// <summary>
		/// Defines the DayOfWeek header caption Style - shows full short description. ex. Sunday: "Sun", Monday: "Mon" and so on.
		/// </summary>
		ShortDescription,
		/// <summary>
		/// Defines the DayOfWeek header caption Style - shows full long description. ex. Sunday: "Sunday", Monday: "Monday" and so on.
		/// </summary>
		LongDescription
	}
	#endregion // DayOfWeekCaptionStyle

    #region DayOfWeekEnum Enum
	/// <summary>
	/// Enumerates the days of the week.
	/// </summary>
	public enum DayOfWeekEnum 
	{
		/// <summary>
		/// days of the week Sunday.
		/// </summary>
		Sunday = (int)System.DayOfWeek.Sunday,
		/// <summary>
		/// days of the week Monday.
		/// </summary>
		Monday = (int)System.DayOfWeek.Monday,
		/// <summary>
		/// days of the week Tuesday.
		/// </summary>
		Tuesday = (int)System.DayOfWeek.Tuesday,
		/// <summary>
		/// days of the week Wednesday.
		/// </summary>
		Wednesday = (int)System.DayOfWeek.Wednesday,
		/// <summary>
		/// days of the week Thursday.
		/// </summary>
		Thursday = (int)System.DayOfWeek.Thursday,
		/// <summary>
		/// days of the week Friday.
		/// </summary>
		Friday = (int)System.DayOfWeek.Friday,
		/// <summary>
		/// days of the week Saturday.
		/// </summary>
		Saturday = (int)System.DayOfWeek.Saturday
	}
	#endregion DayOfWeekEnum
    
    #region DayOfWeekDisplayStyle Enum
	/// <summary>
	/// Specifies where day of week headers are displayed within UltraMonthView
	/// </summary>
	public enum DayOfWeekDisplayStyle
	{
		/// <summary>
		/// Specifies that day of week headers are present in all months.
		/// </summary>
		AllMonths,
		/// <summary>
		/// Specifies that day of week headers are present differently depending on MonthOrientation.
		/// Across months - headers only at top row
		/// Down months - headers at first month only
		/// </summary>
		FirstRow, 
		/// <summary>
		/// Specifies that day of week are NOT present.
		/// </summary>
		None
	}
	#endregion
    
    #region FirstDayOfWeek Enumeration
	/// <summary>
	/// Defines FirstDayOfWeek.
	/// </summary>
	public enum FirstDayOfWeek
	{
		/// <summary>
		/// Defines DayOfWeek.Sunday = 0 as the first day of the week.
		/// </summary>
		Sunday = 0,
		/// <summary>
		/// Defines DayOfWeek.Monday =0 as the first day of the week.
		/// </summary>
		Monday = 1,
		/// <summary>
		/// Defines DayOfWeek.Tuesday =0 as the first day of the week.
		/// </summary>
		Tuesday = 2,
		/// <summary>
		/// Defines DayOfWeek.Wendnesday =0 as the first day of the week.
		/// </summary>
		Wednesday = 3,
		/// <summary>
		/// Defines DayOfWeek.Thursday =0 as the first day of the week.
		/// </summary>
		Thursday = 4,
		/// <summary>
		/// Defines DayOfWeek.Friday =0 as the first day of the week.
		/// </summary>
		Friday = 5,
		/// <summary>
		/// Defines DayOfWeek.Saturday =0 as the first day of the week.
		/// </summary>
		Saturday = 6,
		/// <summary>
		/// Default - FirstDayOfWeek = System.Globalization.DateTimeFormatInfo.CurrentInfo.FirstDayOfWeek
		/// </summary>
		Default
	}
	#endregion // FirstDayOfWeek

    #region MemoBreakMode Enum
	/// <summary>
	/// Used to determine how to break memo title-field 
	/// text appearing in detail-print calendar styles.
	/// </summary>
	public enum MemoBreakMode
	{
		/// <summary>
		/// Longer text entries are scaled over the available area.
		/// </summary>
		NoExtraBreaks,

		/// <summary>
		/// Longer text entries are broken at the end of each row.
		/// </summary>
		BreakAfterWholeItem,

		/// <summary>
		/// Longer text entries are broken after each item.
		/// </summary>
		BreakAfterEachItem
	}
	#endregion // MemoBreakMode
}
