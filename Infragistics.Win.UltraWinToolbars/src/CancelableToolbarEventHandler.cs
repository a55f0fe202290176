namespace Infragistics.Win.UltraWinToolbars
{
    using System;

	/// <summary>
	/// Delegate for the ToolbarEvent.
	/// </summary>
	/// <seealso cref="UltraToolbarsManager"/>
    public delegate void CancelableToolbarEventHandler(object sender, CancelableToolbarEventArgs e);
}
