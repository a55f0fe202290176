namespace Infragistics.Excel
{
	/// <summary>
	/// A row of a worksheet and its cells.
	/// </summary>
	public class WorksheetRow : RowColumnBase
	{
		private int height = -1;
		private WorksheetCellCollection cells;

		internal WorksheetRow(WorksheetRowCollection parentCollection) : base(parentCollection)
		{
			this.cells = new WorksheetCellCollection(parentCollection.ParentWorksheet.Workbook.CellFormats);
		}

		/// <summary>Height in twips; -1 means the worksheet's default height.</summary>
		public int Height
		{
			get { return this.height; }
			set { this.height = value; }
		}

		/// <summary>The cells; reading a cell creates it and those before it.</summary>
		public WorksheetCellCollection Cells { get { return this.cells; } }
	}
}
