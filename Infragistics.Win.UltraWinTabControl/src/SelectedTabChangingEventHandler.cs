namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The event handler for SelectedTabChanging events.
	/// </summary>
    public delegate void SelectedTabChangingEventHandler( object sender, SelectedTabChangingEventArgs e ); 
}
