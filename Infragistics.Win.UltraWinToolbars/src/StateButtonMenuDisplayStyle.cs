namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Defines possible styles for the display of StateButtonTool checkmarks in menus.
	/// </summary>
	public enum StateButtonMenuDisplayStyle
	{
		/// <summary>
		/// Shades the background of the button's image.
		/// </summary>
		DisplayToolImage = 0,

		/// <summary>
		/// Draws a white raised checkmark on top of the tool's image pane.
		/// </summary>
		DisplayCheckmark = 1
	}
}
