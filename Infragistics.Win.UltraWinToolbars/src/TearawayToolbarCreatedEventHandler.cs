namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents the event handler of an TearawayToolbarCreated event of an UltraToolbarsManager.
	/// </summary>
    public delegate void TearawayToolbarCreatedEventHandler(object sender, TearawayToolbarCreatedEventArgs e);
}
