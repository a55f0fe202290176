namespace Infragistics.Excel
{
	/// <summary>
	/// A rectangle of worksheet cells, given by its first and last row and column (inclusive).
	/// </summary>
	public class WorksheetRegion
	{
		private int firstRow;
		private int firstColumn;
		private int lastRow;
		private int lastColumn;

		internal WorksheetRegion(int firstRow, int firstColumn, int lastRow, int lastColumn)
		{
			this.firstRow = firstRow;
			this.firstColumn = firstColumn;
			this.lastRow = lastRow;
			this.lastColumn = lastColumn;
		}

		/// <summary>The first row of the region.</summary>
		public int FirstRow { get { return this.firstRow; } }

		/// <summary>The first column of the region.</summary>
		public int FirstColumn { get { return this.firstColumn; } }

		/// <summary>The last row of the region.</summary>
		public int LastRow { get { return this.lastRow; } }

		/// <summary>The last column of the region.</summary>
		public int LastColumn { get { return this.lastColumn; } }
	}
}
