namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.SelectedGroupChanging"/> event.
	/// </summary>
	public delegate void SelectedGroupChangingEventHandler( object sender, CancelableGroupEventArgs e );
}
