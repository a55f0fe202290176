namespace Infragistics.Win.UltraWinToolbars
{
    using System;

	/// <summary>
	/// Delegate for the ToolbarListDropdown event.
	/// </summary>
	/// <seealso cref="UltraToolbarsManager"/>
	/// <seealso cref="UltraToolbarsManager.ToolbarListDropdown"/>
	public delegate void BeforeToolbarListDropdownEventHandler(object sender, BeforeToolbarListDropdownEventArgs e);
}
