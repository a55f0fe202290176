using System;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Enumerator representation of the control states.
	/// </summary>
	[Flags()]
	public enum UltraTabControlStates
	{
		/// <summary>
		/// No state.
		/// </summary>
		None					= 0,

		/// <summary>
		/// First tab.
		/// </summary>
		FirstTab				= 0x0001,

		/// <summary>
		/// Last tab.
		/// </summary>
		LastTab					= 0x0002,

		/// <summary>
		/// First tab row.
		/// </summary>
		FirstTabRow				= 0x0004,

		/// <summary>
		/// Last tab row.
		/// </summary>
		LastTabRow				= 0x0008,

		/// <summary>
		/// Multi tab row.
		/// </summary>
		IsMultiRow				= 0x0001 << 4,

		/// <summary>
		/// object is in tab control mode.
		/// </summary>
		TabControl				= 0x0001 << 5,

		/// <summary>
		/// object is in TabStrip control mode.
		/// </summary>
		TabStripControl			= 0x0001 << 6,

		/// <summary>
		/// TabOrientation is either RightTop, RightBottom or LeftTop, LeftBottom.
		/// </summary>
		TabOrientationVertiical	= 0x0001 << 7,

		/// <summary>
		/// Tabs are currently displayed.
		/// </summary>
		TabsDisplayed			= 0x0001 << 8,

		/// <summary>
		/// Active tab is selected.
		/// </summary>
		ActiveTabIsSelected		= 0x0001 << 9,

		/// <summary>
		/// Blocks the row-based actions; the control never sets it.
		/// </summary>
		MultiRowTrack			= 0x0001 << 10
	}
}
