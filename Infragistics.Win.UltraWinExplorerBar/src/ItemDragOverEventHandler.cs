using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.ItemDragOver"/> event.
	/// </summary>
	public delegate void ItemDragOverEventHandler( object sender, ItemDragOverEventArgs e );
}
