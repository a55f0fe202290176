namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the method that will handle the <see cref="UltraToolbarsManager.ToolKeyPress"/> event.
	/// </summary>
	/// <seealso cref="UltraToolbarsManager"/>
	/// <seealso cref="UltraToolbarsManager.ToolKeyPress"/>
	public delegate void ToolKeyPressEventHandler(object sender, ToolKeyPressEventArgs e);
}
