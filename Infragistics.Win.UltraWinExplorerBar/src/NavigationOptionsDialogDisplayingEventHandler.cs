using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The delegate of the <see cref="UltraExplorerBar.NavigationOptionsDialogDisplaying"/> event.
	/// </summary>
	public delegate void NavigationOptionsDialogDisplayingEventHandler(object sender, CancelableNavigationOptionsDialogDisplayingEventArgs e);


}
