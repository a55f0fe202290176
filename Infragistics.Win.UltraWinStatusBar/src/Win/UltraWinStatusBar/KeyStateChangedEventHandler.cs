namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Represents the method that will handle the UltraStatusBar.KeyStateChanged event.
	/// </summary>
	internal delegate void KeyStateChangedEventHandler(object sender, KeyStateChangedEventArgs e);
}
