using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{

	/// <summary>
	/// Delegate for handling the navigation context menu initializing event.
	/// </summary>
	public delegate void NavigationContextMenuInitializingEventHandler(object sender, CancelableNavigationContextMenuInitializingEventArgs e);


}
