using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.ActiveGroupChanged"/> event.
	/// </summary>
	public delegate void ActiveGroupChangedEventHandler( object sender, GroupEventArgs e );
}
