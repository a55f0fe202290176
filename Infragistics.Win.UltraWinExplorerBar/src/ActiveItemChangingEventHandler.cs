using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.ActiveItemChanging"/> event.
	/// </summary>
	public delegate void ActiveItemChangingEventHandler( object sender, CancelableItemEventArgs e );
}
