using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.GroupRemoved"/> event.
	/// </summary>
	public delegate void GroupRemovedEventHandler( object sender, GroupEventArgs e );
}
