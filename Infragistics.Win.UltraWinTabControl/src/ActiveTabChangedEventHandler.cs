namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The event handler for ActiveTabChanged event.
	/// </summary>
	public delegate void ActiveTabChangedEventHandler( object sender, ActiveTabChangedEventArgs e );
}
