namespace Infragistics.Excel
{
	/// <summary>
	/// A worksheet of a <see cref="Workbook"/>: its rows, columns and cells and its merged regions.
	/// </summary>
	public class Worksheet
	{
		private string name;
		private int index;
		private WorksheetCollection parentCollection;
		private WorksheetRowCollection rows;
		private WorksheetColumnCollection columns;
		private WorksheetMergedCellsRegionCollection mergedCellsRegions;
		private bool isProtected;

		internal Worksheet(string name, WorksheetCollection parentCollection)
		{
			this.name = name;
			this.parentCollection = parentCollection;
			this.rows = new WorksheetRowCollection(this);
			this.columns = new WorksheetColumnCollection(this);
			this.mergedCellsRegions = new WorksheetMergedCellsRegionCollection(this);
		}

		internal void SetIndex(int index)
		{
			this.index = index;
		}

		/// <summary>The name shown on the worksheet's tab.</summary>
		public string Name { get { return this.name; } }

		/// <summary>The position of the worksheet in the workbook.</summary>
		public int Index { get { return this.index; } }

		/// <summary>The workbook that owns the worksheet.</summary>
		public Workbook Workbook { get { return this.parentCollection.ParentWorkbook; } }

		/// <summary>The rows; reading a row creates it and those before it.</summary>
		public WorksheetRowCollection Rows { get { return this.rows; } }

		/// <summary>The columns; reading a column creates it and those before it.</summary>
		public WorksheetColumnCollection Columns { get { return this.columns; } }

		/// <summary>The merged cells regions of the worksheet.</summary>
		public WorksheetMergedCellsRegionCollection MergedCellsRegions { get { return this.mergedCellsRegions; } }

		/// <summary>Whether the worksheet is protected.</summary>
		public bool Protected
		{
			get { return this.isProtected; }
			set { this.isProtected = value; }
		}

		/// <summary>Height in twips of a row whose height is not set.</summary>
		internal int DefaultRowHeight { get { return 255; } }

		/// <summary>Width in 1/256 of a character of a column whose width is not set.</summary>
		internal int DefaultColumnWidth { get { return 8 * 256; } }
	}
}
