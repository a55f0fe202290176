namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The event handler for TabMoved events.
	/// </summary>
	public delegate void TabMovedEventHandler( object sender, TabMovedEventArgs e ); 
}
