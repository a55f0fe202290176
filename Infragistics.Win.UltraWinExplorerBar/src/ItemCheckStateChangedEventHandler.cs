using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.ItemCheckStateChanged"/> event.
	/// </summary>
	public delegate void ItemCheckStateChangedEventHandler( object sender, ItemEventArgs e );
}
