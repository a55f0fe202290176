namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The event handler for the PerformedAction event.
	/// </summary>
	public delegate void PerformedActionEventHandler( object sender, PerformedActionEventArgs e );
}
