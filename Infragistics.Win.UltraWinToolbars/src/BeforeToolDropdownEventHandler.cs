namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraToolbarsManager.ToolDropdown"/> event
	/// before a ToolItem's dropdown is displayed.
	/// </summary>
	/// <seealso cref="UltraToolbarsManager"/>
	/// <seealso cref="UltraToolbarsManager.ToolDropdown"/>
	public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);
}
