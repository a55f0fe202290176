namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Represents the method that will handle the UltraStatusBar.PanelClick event.
	/// </summary>
	public delegate void PanelClickEventHandler(object sender, PanelClickEventArgs e);
}
