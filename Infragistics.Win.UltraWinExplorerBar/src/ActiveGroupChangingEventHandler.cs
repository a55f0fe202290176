using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.ActiveGroupChanging"/> event.
	/// </summary>
	public delegate void ActiveGroupChangingEventHandler( object sender, CancelableGroupEventArgs e );
}
