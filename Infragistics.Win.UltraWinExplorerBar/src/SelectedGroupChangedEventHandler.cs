namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.SelectedGroupChanged"/> event.
	/// </summary>
	public delegate void SelectedGroupChangedEventHandler( object sender, GroupEventArgs e );
}
