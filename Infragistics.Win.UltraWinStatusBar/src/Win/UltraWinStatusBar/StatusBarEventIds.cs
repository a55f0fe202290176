namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Event identifiers for the StatusBar
	/// </summary>
	public enum StatusBarEventIds
	{
        /// <summary>
        /// MouseEnterElement event.
        /// </summary>
		MouseEnterElement,
        /// <summary>
        /// MouseLeaveElement event.
        /// </summary>
        MouseLeaveElement,
        /// <summary>
        /// BeforeAutoSizePanel event.
        /// </summary>
		BeforeAutoSizePanel,
        /// <summary>
        /// AfterAutoSizePanel event.
        /// </summary>
        AfterAutoSizePanel,

		/// <summary>
		/// Sent before the ultra status bar displays the character position dialog.  This event is cancelable and therefore 
		/// the action of resetting the character position can be canceled. 
		/// </summary>
		BeforeDisplayCharacterPositionDialog,

		/// <summary>
		/// Sent after the ultra status bar displays the character position dialog.  
		/// </summary>
		AfterDisplayCharacterPositionDialog,

		/// <summary>
		/// Sent when double-clicked inside the panel.
		/// </summary>
		PanelDoubleClick,

		/// <summary>
		/// Event sent when a button panel is displayed pushed and released.
		/// </summary>
		ButtonClick,

		/// <summary>
		/// Sent after a panel has chomped off portion of it's neighbor.
		/// </summary>
		AfterDragResize,

		/// <summary>
		/// Sent while a panel is about to chomp off a portion of it's neighbor.
		/// </summary>
		BeforeDragResize,

		/// <summary>
		/// Occurs before the drag sizing grip is dragged giving you a chance to cancel the
		/// drag operation.
		/// </summary>
		BeforeDragSizeGrip,


		/// <summary>
		/// Event sent when a panel (of style Text) is clicked.
		/// </summary>
		PanelClick
	}
}
