using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBarGroup.ItemAdding"/> event.
	/// </summary>
	public delegate void ItemAddingEventHandler( object sender, CancelableItemEventArgs e );
}
