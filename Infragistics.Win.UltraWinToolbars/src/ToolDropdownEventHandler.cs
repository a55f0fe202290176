namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraToolbarsManager.ToolDropdown"/> event
	/// after a ToolItem's dropdown has been closed up.
	/// </summary>
	/// <seealso cref="UltraToolbarsManager"/>
	/// <seealso cref="UltraToolbarsManager.ToolDropdown"/>
	public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);
}
