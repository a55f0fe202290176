using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Design;
using System.Windows.Forms.Design;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	#region TimeSlotDescriptorLabelStyle Enum
	/// <summary>
	/// The TimeSlotLabelStyle enumeration defines how the labels for the time slots are displayed within the DescriptorArea/Column.
	/// </summary>
	public enum TimeSlotDescriptorLabelStyle
	{
		/// <summary>
		/// Causes each hour label to be displayed followed by an appropriate time slot label.
		/// </summary>
		Default = 0,
		/// <summary>
		/// Causes only the time to be displayed with each "each hour".
		/// </summary>
		HourOnly,
		/// <summary>
		/// Causes the label to be shown at each time slot increment
		/// </summary>
		EveryTimeSlot,
		/// <summary>
		/// Causes the default label display mode to be used at a frequency dependant upon the number of pixels available
		/// </summary>
		Alternating

	}
	#endregion

    #region ScrollButtonStyle Enum
	/// <summary>
	/// Specifies the options for the appearance of the buttons that are used for horizontal navigation when there are too many 
	/// visible days to display within the available area.
	/// </summary>
	public enum ScrollButtonStyle
	{
		/// <summary>
		/// Specifies button appearance without borders.
		/// </summary>
		NoBorders,

		/// <summary>
		/// Specifies that buttons appear as soft buttons.
		/// </summary>
		ButtonSoft,

		/// <summary>
		/// Specifies that buttons appear as standard buttons.
		/// </summary>
		Button,

		/// <summary>
		/// Specifies that buttons appear as flat buttons.
		/// </summary>
		Flat,
	}
	#endregion //ScrollButtonStyle
	
    #region SelectTypes Enum
	/// <summary>
	/// Specify the selection rules for selecting TimeSlots within UltraDayView.
	/// </summary>
	public enum SelectType 
	{
		/// <summary>
		/// Specifies that the none of the TimeSlots for the UltraDayview may be selected.
		/// </summary>
		None,
		/// <summary>
		/// Specifies that the only one TimeSlot may selected at a time. Selection using the mouse cannot be continued if mouse is being drug outside of any cell.
		/// </summary>
		Single,
		/// <summary>
		/// Specifies that multiple TimeSlots may selected at the same time using the keyboards SHIFT key or using the mouse in a click and drag.
		/// </summary>
		Extended,
		/// <summary>
		/// Sepcifies an Extended selection mode where the mouse auto scroll if dragging outside of the window.
		/// </summary>
		ExtendedAutoDrag,
		/// <summary>
		/// Sepcifies an Single selection mode where the mouse auto scroll if dragging outside of the window.
		/// </summary>
		SingleAutoDrag,
	}
	#endregion // SelectType
	
    #region SelectableTimeSlotTypes Enums
	/// <summary>
	/// Specifies what kind of TimeSlot(s) are selectable.
	/// </summary>
	public enum SelectableTimeSlotType {
		/// <summary>
		/// Specifies that the TimeSlot(s) selectable to be used without an appointment object.
		/// </summary>
		TimeSlotSelection, 
		/// <summary>
		/// Specifies that the TimeSlot(s) selectable to be used with an appointment object - used when resizing.
		/// </summary>
		AppointmentResizing
	}
	#endregion
	
    #region TimeSlotInterval Enum
	/// <summary>
	/// The TimeSlotInterval Enum defines the display interval.
	/// </summary>
	public enum TimeSlotInterval
	{
		/// <summary>
		/// Specifies five minute intervals.
		/// </summary>
		FiveMinutes = 5,
		/// <summary>
		/// Specifies six minute intervals.
		/// </summary>
		SixMinutes = 6,
		/// <summary>
		/// Specifies ten minute intervals.
		/// </summary>
		TenMinutes = 10,
		/// <summary>
		/// Specifies fifteen minute intervals.
		/// </summary>
		FifteenMinutes = 15,
		/// <summary>
		/// Specifies thirty minute intervals.
		/// </summary>
		ThirtyMinutes = 30,
		/// <summary>
		/// Specifies sixty minute intervals.
		/// </summary>
		SixtyMinutes = 60,
		/// <summary>
		/// Specifies one minute intervals.
		/// </summary>
		OneMinute = 1,
		/// <summary>
		/// Specifies two minute intervals.
		/// </summary>
		TwoMinutes = 2,
		/// <summary>
		/// Specifies three minute intervals.
		/// </summary>
		ThreeMinutes = 3,
		/// <summary>
		/// Specifies four minute intervals.
		/// </summary>
		FourMinutes = 4,
		/// <summary>
		/// Specifies twelve minute intervals.
		/// </summary>
		TwelveMinutes = 12,
		/// <summary>
		/// Specifies twenty minute intervals.
		/// </summary>
		TwentyMinutes = 20,
			
	}
	#endregion // TimeSlotInterval
}
