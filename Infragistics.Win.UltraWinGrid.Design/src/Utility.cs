// Written for this build: the designer's helpers that the first commit calls and does not hold. They copy
// a grid's layout to another grid, set up a preview grid from the grid being designed, copy a data
// source's schema, make a sample data source, and give bands and columns their display names.
using System;
using Infragistics.Win.UltraWinDataSource;

namespace Infragistics.Win.UltraWinGrid.Design
{
	internal sealed class Utility
	{
		private Utility() { }

		/// <summary>Gives <paramref name="target"/> the layout settings of <paramref name="source"/> in <paramref name="categories"/>.</summary>
		internal static void CopyDisplayLayout(UltraGridBase source, UltraGridBase target, PropertyCategories categories)
		{
			if (source == null || target == null || source == target)
				return;
			target.DisplayLayout.CopyFrom(source.DisplayLayout, categories);
		}

		/// <summary>Whether the grid has a band with columns (from its data source or added at design time).</summary>
		internal static bool DoesGridHaveDataStructure(UltraGridBase grid)
		{
			if (grid == null)
				return false;
			foreach (UltraGridBand band in grid.DisplayLayout.Bands)
				if (band.Columns.Count > 0)
					return true;
			return false;
		}

		internal static string FormatBandDisplayName(UltraGridBand band)
		{
			return band.Key == null || band.Key.Length == 0 ? "Band " + band.Index : band.Key;
		}

		internal static string FormatColumnDisplayName(UltraGridColumn column)
		{
			string caption = column.Header.Caption;
			return caption == null || caption == column.Key ? column.Key : column.Key + " (" + caption + ")";
		}

		/// <summary>A data source of <paramref name="columnCount"/> text columns and <paramref name="rowCount"/> rows of sample values.</summary>
		internal static UltraDataSource GetDummyUltraDataSource(int columnCount, int rowCount)
		{
			UltraDataSource dataSource = new UltraDataSource();
			for (int c = 0; c < columnCount; c++)
				dataSource.Band.Columns.Add("Column " + c, typeof(string));
			for (int r = 0; r < rowCount; r++)
			{
				UltraDataRow row = dataSource.Rows.Add();
				for (int c = 0; c < columnCount; c++)
					row[c] = "Row " + r + ", Column " + c;
			}
			return dataSource;
		}

		/// <summary>Gives <paramref name="target"/> the bands and columns of <paramref name="source"/> that it lacks.</summary>
		internal static void CopySchemaBetweenUltraDataSources(UltraDataSource source, UltraDataSource target)
		{
			if (source != null && target != null)
				CopyBandSchema(source.Band, target.Band);
		}

		private static void CopyBandSchema(UltraDataBand source, UltraDataBand target)
		{
			foreach (UltraDataColumn column in source.Columns)
				if (!target.Columns.Exists(column.Key))
					target.Columns.Add(column.Key, column.DataType);
			foreach (UltraDataBand child in source.ChildBands)
				CopyBandSchema(child, target.ChildBands.Exists(child.Key) ? target.ChildBands[child.Key] : target.ChildBands.Add(child.Key));
		}

		/// <summary>
		/// Binds the preview grid to the designed grid's data source, or, when it has none, to sample rows for
		/// the columns of its first band; with <paramref name="copyLayout"/> the preview also takes its layout.
		/// </summary>
		internal static void SetupPreviewGridFromGrid(UltraGrid previewGrid, UltraGridBase grid, bool copyLayout)
		{
			if (previewGrid == null || grid == null)
				return;
			if (grid.DataSource != null)
				previewGrid.SetDataBinding(grid.DataSource, grid.DataMember);
			else if (DoesGridHaveDataStructure(grid))
			{
				UltraGridBand band = grid.DisplayLayout.Bands[0];
				UltraDataSource dataSource = new UltraDataSource();
				foreach (UltraGridColumn column in band.Columns)
					dataSource.Band.Columns.Add(column.Key, typeof(string));
				for (int r = 0; r < 10; r++)
				{
					UltraDataRow row = dataSource.Rows.Add();
					for (int c = 0; c < band.Columns.Count; c++)
						row[c] = band.Columns[c].Key + " " + r;
				}
				previewGrid.SetDataBinding(dataSource, string.Empty);
			}
			if (copyLayout)
				CopyDisplayLayout(grid, previewGrid, PropertyCategories.All);
		}
	}
}
