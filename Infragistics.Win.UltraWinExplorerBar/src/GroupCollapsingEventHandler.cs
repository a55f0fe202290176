using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.GroupCollapsing"/> event.
	/// </summary>
	public delegate void GroupCollapsingEventHandler( object sender, CancelableGroupEventArgs e );
}
