using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.ItemExitedEditMode"/> event.
	/// </summary>
	public delegate void ItemExitedEditModeEventHandler( object sender, ItemEventArgs e );
}
