using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.GroupExitingEditMode"/> event.
	/// </summary>
	public delegate void GroupExitingEditModeEventHandler( object sender, CancelableGroupExitingEditModeEventArgs e );
}
