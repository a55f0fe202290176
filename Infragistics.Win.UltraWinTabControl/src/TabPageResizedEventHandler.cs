namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The event handler for TabPageResized events.
	/// </summary>
	public delegate void TabPageResizedEventHandler( object sender, TabPageResizedEventArgs e ); 
}
