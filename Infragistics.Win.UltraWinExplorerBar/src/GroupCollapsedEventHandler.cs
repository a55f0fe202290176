using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.GroupCollapsed"/> event.
	/// </summary>
	public delegate void GroupCollapsedEventHandler( object sender, GroupEventArgs e );
}
