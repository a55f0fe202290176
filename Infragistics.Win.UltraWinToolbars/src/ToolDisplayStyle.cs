namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Specifies the display of a ToolBase object.
	/// </summary>
	/// <seealso cref="ToolDisplayStyle"/>
	public enum ToolDisplayStyle
	{

		/// <summary>
		/// Specifies that the tool's display style should be defined by the tool container.
		/// </summary>
		Default		= 0,

		/// <summary>
		/// Defines the default display style for this tool type.
		/// </summary>
		DefaultForToolType			= 1,

		/// <summary>
		/// Specifies that only the caption of the tool will be displayed in menus and toolbars.
		/// </summary>
		TextOnlyAlways		= 2,

		/// <summary>
		/// Specifies that only the caption of the tool will be displayed in menus. Toolbars will display a tool's graphical likeness.
		/// </summary>
		TextOnlyInMenus		= 3,

		/// <summary>
		/// Specifies that the tool's caption and its image will be displayed.
		/// </summary>
		ImageAndText		= 4,

		/// <summary>
		/// Specifies that the tool's image will be displayed but no caption text will display.
		/// </summary>
		ImageOnlyOnToolbars	= 5
	}
}
