using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	internal partial class VisibleGroupsManager
	{
		private partial class ColumnManager
		{
			// The group area is split into ColumnCount columns of equal width with ColumnSpacing
			// between them; the last column takes the pixels that do not divide evenly.
			internal ColumnManager(UltraExplorerBar explorerBar, Rectangle groupAreaRect)
			{
				this.explorerBar = explorerBar;
				this.groupAreaRect = groupAreaRect;

				int columnCount = System.Math.Max(explorerBar.ColumnCount, 1);
				this.columnHeightUsed = new int[columnCount];
				this.columnWidth = new int[columnCount];

				int available = System.Math.Max(groupAreaRect.Width - (columnCount - 1) * explorerBar.ColumnSpacing, 0);
				int width = available / columnCount;

				for (int i = 0; i < columnCount; i++)
					this.columnWidth[i] = width;

				this.columnWidth[columnCount - 1] += available - width * columnCount;
			}

			// A group of the given height was placed at the origin of startingColumn, across
			// numberOfColumns columns: those columns are now used down to its bottom.
			internal void UpdateColumnHeightUsed(int startingColumn, int numberOfColumns, int groupHeight)
			{
				int bottom = this.GetColumnGroupOrigin(startingColumn).Y + groupHeight;

				for (int i = startingColumn; i < startingColumn + numberOfColumns && i < this.columnHeightUsed.Length; i++)
					this.columnHeightUsed[i] = bottom;
			}
		}
	}
}
