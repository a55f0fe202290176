namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Defines possible styles for rendering a drop-down arrow.
	/// </summary>
	public enum DropDownArrowStyle
	{
        /// <summary>
        /// The ToolDropdownArrowStyle of the ToolbarSettings object.
        /// </summary>
        Default = 0,

        /// <summary>
        /// No arrows are displayed.
        /// </summary>
        None = 1,

        /// <summary>
        /// An standard arrow is displayed (two sided arrow on WinXP); no button is displayed.
        /// </summary>
        Standard = 2,

        /// <summary>
        /// A button, including a down arrow, is displayed.
        /// </summary>
        Segmented = 3
    }
}
