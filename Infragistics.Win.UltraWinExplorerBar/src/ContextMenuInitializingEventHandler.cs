using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.ContextMenuInitializing"/> event.
	/// </summary>
	public delegate void ContextMenuInitializingEventHandler( object sender, CancelableContextMenuInitializingEventArgs e );
}
