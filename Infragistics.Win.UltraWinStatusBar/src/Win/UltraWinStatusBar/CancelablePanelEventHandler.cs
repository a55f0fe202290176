namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Represents the method that will handle the UltraStatusBar.BeforeDisplayCharacterPositionDialog event.
	/// </summary>
	public delegate void CancelablePanelEventHandler(object sender, CancelablePanelEventArgs e);
}
