using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.ItemCheckStateChanging"/> event.
	/// </summary>
	public delegate void ItemCheckStateChangingEventHandler( object sender, CancelableItemEventArgs e );
}
