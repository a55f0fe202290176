using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.GroupExpanded"/> event.
	/// </summary>
	public delegate void GroupExpandedEventHandler( object sender, GroupEventArgs e );
}
