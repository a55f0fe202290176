using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.ActiveItemChanged"/> event.
	/// </summary>
	public delegate void ActiveItemChangedEventHandler( object sender, ItemEventArgs e );
}
