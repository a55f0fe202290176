using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.ItemDragging"/> event.
	/// </summary>
	public delegate void ItemDraggingEventHandler( object sender, CancelableItemEventArgs e );
}
