namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Specifies the appearance of a Menu item's dropdown.
	/// </summary>
	/// <seealso cref="PopupMenuTool"/>
	public enum PopupStyle
	{
		/// <summary>
        /// PopupStyle will be determined by other logic.
		/// </summary>
		Default		= 0,

		/// <summary>
		/// A popup item will behave like a normal Menu, with the selected item depicted by a selection rectangle.
		/// </summary>
		Menu		= 1,

		/// <summary>
		/// A popup item will behave like a toolbar, with each button item highlighted individually.
		/// </summary>
		Toolbar		= 2
	}
}
