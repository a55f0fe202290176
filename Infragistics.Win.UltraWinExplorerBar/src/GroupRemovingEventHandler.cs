using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.GroupRemoving"/> event.
	/// </summary>
	public delegate void GroupRemovingEventHandler( object sender, CancelableGroupEventArgs e );
}
