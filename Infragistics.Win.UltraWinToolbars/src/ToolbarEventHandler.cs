namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraToolbarsManager.ToolbarChange"/> event.
	/// </summary>
    public delegate void ToolbarEventHandler(object sender, ToolbarEventArgs e);
}
