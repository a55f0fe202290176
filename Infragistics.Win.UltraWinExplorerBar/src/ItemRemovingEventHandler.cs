using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBarGroup.ItemRemoving"/> event.
	/// </summary>
	public delegate void ItemRemovingEventHandler( object sender, CancelableItemEventArgs e );
}
