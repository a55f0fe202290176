namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The event handler for the PerformingAction event.
	/// </summary>
	public delegate void PerformingActionEventHandler( object sender, PerformingActionEventArgs e );
}
