namespace Infragistics.Excel
{
	/// <summary>
	/// A region of cells shown as one cell. Its value is shown in the top-left cell, and its format
	/// applies to all its cells.
	/// </summary>
	public class WorksheetMergedCellsRegion : WorksheetRegion
	{
		private object value;
		private WorksheetCellFormatProxy cellFormat;

		internal WorksheetMergedCellsRegion(int firstRow, int firstColumn, int lastRow, int lastColumn, WorksheetCellFormatCollection cfCollection)
			: base(firstRow, firstColumn, lastRow, lastColumn)
		{
			this.cellFormat = new WorksheetCellFormatProxy(cfCollection);
		}

		/// <summary>The value of the region.</summary>
		public object Value
		{
			get { return this.value; }
			set { this.value = value; }
		}

		/// <summary>The format of the region's cells.</summary>
		public IWorksheetCellFormat CellFormat { get { return this.cellFormat; } }

		/// <summary>
		/// The region's format as written for the cell at row, column: the region's borders are
		/// drawn only on its outer edges.
		/// </summary>
		internal WorksheetCellFormatData ResolvedCellFormat(int row, int column)
		{
			WorksheetCellFormatData format = this.cellFormat.Target;
			if (this.cellFormat.HasDefaultValue)
				return format;

			format = (WorksheetCellFormatData)format.Clone();
			if (column != this.FirstColumn)
				format.LeftBorderStyle = CellBorderLineStyle.None;
			if (column != this.LastColumn)
				format.RightBorderStyle = CellBorderLineStyle.None;
			if (row != this.FirstRow)
				format.TopBorderStyle = CellBorderLineStyle.None;
			if (row != this.LastRow)
				format.BottomBorderStyle = CellBorderLineStyle.None;
			return format;
		}
	}
}
