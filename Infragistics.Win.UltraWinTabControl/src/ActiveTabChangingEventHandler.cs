namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// The event handler for ActiveTabChanging events.
	/// </summary>
    public delegate void ActiveTabChangingEventHandler( object sender, ActiveTabChangingEventArgs e ); 
}
