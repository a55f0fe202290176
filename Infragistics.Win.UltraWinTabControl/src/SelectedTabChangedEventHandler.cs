namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The event handler for SelectedTabChanged event.
	/// </summary>
	public delegate void SelectedTabChangedEventHandler( object sender, SelectedTabChangedEventArgs e );
}
