using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.ItemEnteringEditMode"/> event.
	/// </summary>
	public delegate void ItemEnteringEditModeEventHandler( object sender, CancelableItemEventArgs e );
}
