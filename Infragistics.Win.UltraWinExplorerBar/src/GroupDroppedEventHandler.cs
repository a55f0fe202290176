using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.GroupDropped"/> event.
	/// </summary>
	public delegate void GroupDroppedEventHandler( object sender, GroupDroppedEventArgs e );
}
