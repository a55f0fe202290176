using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.GroupAdded"/> event.
	/// </summary>
	public delegate void GroupAddedEventHandler( object sender, GroupEventArgs e );
}
