namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Represents the method that will handle the UltraStatusBar.AfterDisplayCharacterPositionDialog event.
	/// </summary>
	public delegate void PanelEventHandler(object sender, PanelEventArgs e);
}
