namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraToolbarsManager.ToolKeyDown"/> and
	/// <see cref="UltraToolbarsManager.ToolKeyUp"/> events.
	/// </summary>
	/// <seealso cref="UltraToolbarsManager"/>
	/// <seealso cref="UltraToolbarsManager.ToolKeyDown"/>
	/// <seealso cref="UltraToolbarsManager.ToolKeyUp"/>
	public delegate void ToolKeyEventHandler(object sender, ToolKeyEventArgs e);
}
