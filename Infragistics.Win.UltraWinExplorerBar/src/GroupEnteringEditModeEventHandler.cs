using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.GroupEnteringEditMode"/> event.
	/// </summary>
	public delegate void GroupEnteringEditModeEventHandler( object sender, CancelableGroupEventArgs e );
}
