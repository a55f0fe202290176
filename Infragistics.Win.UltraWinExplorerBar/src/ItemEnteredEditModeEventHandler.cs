using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.ItemEnteredEditMode"/> event.
	/// </summary>
	public delegate void ItemEnteredEditModeEventHandler( object sender, ItemEventArgs e );
}
