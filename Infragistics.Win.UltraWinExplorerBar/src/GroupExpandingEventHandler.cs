using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.GroupExpanding"/> event.
	/// </summary>
	public delegate void GroupExpandingEventHandler( object sender, CancelableGroupEventArgs e );
}
