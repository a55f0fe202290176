using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.GroupClick"/> event.
	/// </summary>
	public delegate void GroupClickEventHandler( object sender, GroupEventArgs e );
}
