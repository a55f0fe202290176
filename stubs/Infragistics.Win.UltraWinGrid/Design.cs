// Stand-in for the design information of the suite's grid library (Infragistics.Win.UltraWinGrid.Design):
// the grid-bag layouts of a band's header, cell and summary areas in row-layout mode, as the Excel
// exporter reads them.
using System.Drawing;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid.Design
{
	public partial interface IGridDesignInfo
	{
		GridBagLayoutManager GetHeaderAreaGridBagLayoutManager(UltraGridBand band);
		GridBagLayoutManager GetCellAreaGridBagLayoutManager(UltraGridBand band);
		GridBagLayoutManager GetSummaryAreaGridBagLayoutManager(UltraGridBand band);
	}
}

namespace Infragistics.Win.UltraWinGrid
{
	using Infragistics.Win.UltraWinGrid.Design;

	public partial class UltraGrid : IGridDesignInfo
	{
		/// <summary>A column's cell (or label) as an item of a band's grid-bag layout.</summary>
		private class ColumnLayoutItem : ILayoutItem
		{
			private readonly Size size;
			internal ColumnLayoutItem(Size size) { this.size = size; }
			public Size MinimumSize { get { return this.size; } }
			public Size PreferredSize { get { return this.size; } }
			public bool IsVisible { get { return true; } }
		}

		/// <summary>A layout with one item per visible column, in the cells its row-layout info gives it.</summary>
		internal static GridBagLayoutManager CreateBandLayout(UltraGridBand band, int height)
		{
			GridBagLayoutManager manager = new GridBagLayoutManager();
			foreach (UltraGridColumn column in band.OrderedVisibleColumns)
			{
				if (column.IsChaptered)
					continue;
				RowLayoutColumnInfo info = column.RowLayoutColumnInfo;
				GridBagConstraint constraint = new GridBagConstraint();
				constraint.OriginX = info.OriginXResolved;
				constraint.OriginY = info.OriginYResolved;
				constraint.SpanX = info.SpanXResolved;
				constraint.SpanY = info.SpanYResolved;
				manager.LayoutItems.Add(new ColumnLayoutItem(new Size(column.Width, height)), constraint);
			}
			return manager;
		}

		GridBagLayoutManager IGridDesignInfo.GetHeaderAreaGridBagLayoutManager(UltraGridBand band) { return CreateBandLayout(band, 20); }
		GridBagLayoutManager IGridDesignInfo.GetCellAreaGridBagLayoutManager(UltraGridBand band) { return CreateBandLayout(band, 20); }
		GridBagLayoutManager IGridDesignInfo.GetSummaryAreaGridBagLayoutManager(UltraGridBand band) { return CreateBandLayout(band, 20); }
	}
}
