using System;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Delegate for handling <see cref="UltraExplorerBar.GroupDragOver"/> event.
	/// </summary>
	public delegate void GroupDragOverEventHandler( object sender, GroupDragOverEventArgs e );
}
