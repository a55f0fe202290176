namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The event handler for TabDataInitialized events.
	/// </summary>
	public delegate void TabDataInitializedEventHandler( object sender, TabDataInitializedEventArgs e ); 
}
