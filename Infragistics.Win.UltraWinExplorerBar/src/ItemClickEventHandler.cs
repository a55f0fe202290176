using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.ItemClick"/> event.
	/// </summary>
	public delegate void ItemClickEventHandler( object sender, ItemEventArgs e );
}
