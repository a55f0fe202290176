namespace Infragistics.Excel
{
	/// <summary>
	/// What a worksheet row and a worksheet column have in common: a cell format that applies to
	/// their cells, an outline level and an expanded state.
	/// </summary>
	public abstract class RowColumnBase
	{
		private RowColumnCollectionBase parentCollection;
		private WorksheetCellFormatProxy cellFormat;
		private int outlineLevel;
		private bool expanded = true;

		internal RowColumnBase(RowColumnCollectionBase parentCollection)
		{
			this.parentCollection = parentCollection;
			this.cellFormat = new WorksheetCellFormatProxy(parentCollection.ParentWorksheet.Workbook.CellFormats);
		}

		/// <summary>The format of the row's or column's cells.</summary>
		public IWorksheetCellFormat CellFormat { get { return this.cellFormat; } }

		/// <summary>
		/// The outline (grouping) level; the collection keeps the highest level set.
		/// </summary>
		public int OutlineLevel
		{
			get { return this.outlineLevel; }
			set
			{
				this.outlineLevel = value;
				if (value > this.parentCollection.MaxOutlineLevel)
					this.parentCollection.MaxOutlineLevel = value;
			}
		}

		/// <summary>Whether the row or column is expanded; a collapsed one is hidden.</summary>
		public bool Expanded
		{
			get { return this.expanded; }
			set { this.expanded = value; }
		}
	}
}
