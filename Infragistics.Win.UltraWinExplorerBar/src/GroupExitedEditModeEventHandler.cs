using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.GroupExitedEditMode"/> event.
	/// </summary>
	public delegate void GroupExitedEditModeEventHandler( object sender, GroupEventArgs e );
}
