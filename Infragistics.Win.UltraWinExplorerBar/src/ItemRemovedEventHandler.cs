using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBarGroup.ItemRemoved"/> event.
	/// </summary>
	public delegate void ItemRemovedEventHandler( object sender, ItemEventArgs e );
}
