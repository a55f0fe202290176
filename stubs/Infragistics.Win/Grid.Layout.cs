// Stand-in for the members of the core library's grid-bag layout (Infragistics.Win.Layout) that the grid
// part calls: the column widths and row heights that the layout gives its items' cells, as the Excel
// exporter reads them for a band in row-layout mode.
using System.Collections;
using System.Drawing;

namespace Infragistics.Win.Layout
{
	public partial class GridBagLayoutManager
	{
		/// <summary>The preferred width of each logical column of the items' cells.</summary>
		public int[] ColumnWidths
		{
			get { ArrayList items = this.VisibleItems; return GetLengths(items, this.GetCells(items), true, true); }
		}

		/// <summary>The preferred height of each logical row of the items' cells.</summary>
		public int[] RowHeights
		{
			get { ArrayList items = this.VisibleItems; return GetLengths(items, this.GetCells(items), false, true); }
		}
	}
}
