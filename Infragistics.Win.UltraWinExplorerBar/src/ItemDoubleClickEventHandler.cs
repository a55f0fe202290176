using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.ItemDoubleClick"/> event.
	/// </summary>
	public delegate void ItemDoubleClickEventHandler( object sender, ItemEventArgs e );
}
