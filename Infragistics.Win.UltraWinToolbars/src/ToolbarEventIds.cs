namespace Infragistics.Win.UltraWinToolbars
{
	using System.ComponentModel;

	/// <summary>
	/// Identfies events exposed by the UltraToolbarsManager object and is used to specify
	/// which events should use the annoying BeforeXXX and AfterXXX delegate wrappers.
	/// </summary>
	public enum ToolbarEventIds 
	{
		/// <summary>
		/// Name of MouseEnterElement event.
		/// </summary>
		MouseEnterElement = 0,

		/// <summary>
		/// Name of MouseLeaveElement event.
		/// </summary>
		MouseLeaveElement = 1,

		/// <summary>
		/// Name of AfterComponentReset event.
		/// </summary>
		AfterComponentReset = 2,

		/// <summary>
		/// Name of AfterCustomizeDialogClosed event.
		/// </summary>
		AfterCustomizeDialogClosed = 3,

		/// <summary>
		/// Name of AfterToolActivate event.
		/// </summary>
		AfterToolActivate = 4,

		/// <summary>
		/// Name of AfterToolCloseup event.
		/// </summary>
		AfterToolCloseup = 5,

		/// <summary>
		/// Name of AfterToolDeactivate event. 
		/// </summary>
		AfterToolDeactivate = 6,

		/// <summary>
		/// Name of the AfterToolbarReset event.
		/// </summary>
		AfterToolbarReset = 7,

		/// <summary>
		/// Name of the BeforeComponentReset event.
		/// </summary>
		BeforeComponentReset = 8,

		/// <summary>
		/// Name of the BeforeDisplayCustomizeDialog event.
		/// </summary>
		BeforeDisplayCustomizeDialog = 9,

		/// <summary>
		/// Name of the BeforeDisplayMoreItemsDialog event.
		/// </summary>
		BeforeDisplayMoreItemsDialog = 10,

		/// <summary>
		/// Name of the BeforeToolActivate event.
		/// </summary>
		BeforeToolActivate = 11,

		/// <summary>
		/// Name of the ToolbarListDropdown event.
		/// </summary>
		BeforeToolbarListDropdown = 12,

		/// <summary>
		/// Name of the BeforeToolbarReset event. 
		/// </summary>
		BeforeToolbarReset = 13,

		/// <summary>
		/// Name of the BeforeToolDropdown event.
		/// </summary>
		BeforeToolDropdown = 14,

		/// <summary>
		/// Name of the AfterToolDropdown event.
		/// </summary>
		AfterToolDropdown = 15,

		/// <summary>
		/// Name of the ToolbarModified event.
		/// </summary>
		ToolbarModified = 16,

		/// <summary>
		/// Name of the ToolClick event.
		/// </summary>
		ToolClick = 17,

		/// <summary>
		/// Name of the ToolDoubleClick event.
		/// </summary>
		ToolDoubleClick = 18,

		/// <summary>
		/// Name of the ToolKeyDown event.
		/// </summary>
		ToolKeyDown = 19,

		/// <summary>
		/// Name of the ToolKeyPress event.
		/// </summary>
		ToolKeyPress = 20,

		/// <summary>
		/// Name of the ToolKeyUp event.
		/// </summary>
		ToolKeyUp = 21,

		/// <summary>
		/// Name of the ToolValueChanged event.
		/// </summary>
		ToolValueChanged = 22,

		/// <summary>
		/// Name of the TearawayToolbarCreated event.
		/// </summary>
		TearawayToolbarCreated = 23,

        /// <summary>
        /// Name of the BeforeShortcutKeyProcessed event.
        /// </summary>
        BeforeShortcutKeyProcessed = 24,

		//WARNING!!! THIS ENUM HAS BEEN COLLAPSED INTO A MORE SPECIFIC ENUM, SO
		//			 ALWAYS PUT NEW TOOLBAR ENUM VALUES AT THE END OF THIS ENUM!!!!
		//
		/// <summary>
		/// Value that can be used to determine the number of toolbar events.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		LastEventId = 24
	}
}
