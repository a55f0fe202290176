using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.GroupAdding"/> event.
	/// </summary>
	public delegate void GroupAddingEventHandler( object sender, CancelableGroupEventArgs e );
}
