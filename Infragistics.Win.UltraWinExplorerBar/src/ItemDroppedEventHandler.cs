using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.ItemDropped"/> event.
	/// </summary>
	public delegate void ItemDroppedEventHandler( object sender, ItemDroppedEventArgs e );
}
