namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraToolbarsManager.ToolClick"/> event.
	/// </summary>
	/// <seealso cref="UltraToolbarsManager"/>
	/// <seealso cref="UltraToolbarsManager.ToolClick"/>
	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
}
