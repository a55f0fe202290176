using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.GroupEnteredEditMode"/> event.
	/// </summary>
	public delegate void GroupEnteredEditModeEventHandler( object sender, GroupEventArgs e );
}
