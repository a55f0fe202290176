namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Defines possible modes for controlling the display of tools in vertically docked toolbars.
	/// </summary>
	public enum VerticalDisplayStyle
	{
		/// <summary>
		/// Appears as a button on a vertical toolbar. The button is resizable.
		/// </summary>
		ShowAsButton		= 0,

		/// <summary>
		/// Hides the tool from view on a vertical toolbar.
		/// </summary>
		Hide= 1
	}
}
