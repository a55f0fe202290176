/*
 * Enumerates four relative positions: first, last, previous and next.
 */
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinExplorerBar
{
	public enum  ItemPosition
	{
		First = 0,
		Last = 1,
		Previous = 2,
		Next = 3
	}
}
