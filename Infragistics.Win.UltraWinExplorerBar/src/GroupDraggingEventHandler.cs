using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.GroupDragging"/> event.
	/// </summary>
	public delegate void GroupDraggingEventHandler( object sender, CancelableGroupEventArgs e );
}
