using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.ItemExitingEditMode"/> event.
	/// </summary>
	public delegate void ItemExitingEditModeEventHandler( object sender, CancelableItemExitingEditModeEventArgs e );
}
