using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBarGroup.ItemAdded"/> event.
	/// </summary>
	public delegate void ItemAddedEventHandler( object sender, ItemEventArgs e );
}
