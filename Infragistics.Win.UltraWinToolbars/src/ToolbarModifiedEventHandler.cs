namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	///  The method that will handle the <see cref="UltraToolbarsManager.ToolbarModified"/> event.
	/// </summary>
    public delegate void ToolbarModifiedEventHandler(object sender, ToolbarModifiedEventArgs e);
}
