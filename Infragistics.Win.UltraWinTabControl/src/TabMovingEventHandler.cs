namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The event handler for TabMoving events.
	/// </summary>
    public delegate void TabMovingEventHandler( object sender, TabMovingEventArgs e ); 
}
