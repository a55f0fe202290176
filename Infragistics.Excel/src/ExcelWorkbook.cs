namespace Infragistics.Excel
{
	/// <summary>
	/// An Excel workbook: its worksheets and the fonts, cell formats, number formats, colors and
	/// styles that they share. <see cref="Save"/> writes it as a BIFF8 (.xls) file.
	/// </summary>
	public class Workbook
	{
		private WorkbookColorCollection palette;
		private WorkbookFormatCollection formats;
		private WorkbookFontCollection fonts;
		private WorksheetCellFormatCollection cellFormats;
		private WorkbookStyleCollection styles;
		private WorksheetCollection worksheets;
		private Worksheet activeWorksheet;
		private bool isProtected;

		/// <summary>
		/// Creates an empty workbook; add worksheets through <see cref="Worksheets"/>.
		/// </summary>
		public Workbook()
		{
			this.palette = new WorkbookColorCollection();
			this.formats = new WorkbookFormatCollection();
			// The defaults are attached to their collections by the cache constructors.
			this.fonts = new WorkbookFontCollection(new WorkbookFontData((WorkbookFontCollection)null), this);
			this.cellFormats = new WorksheetCellFormatCollection(new WorksheetCellFormatData(this.fonts, null), this);
			this.styles = new WorkbookStyleCollection(this);
			this.worksheets = new WorksheetCollection(this);
		}

		/// <summary>The worksheets, in tab order.</summary>
		public WorksheetCollection Worksheets { get { return this.worksheets; } }

		/// <summary>The worksheet selected when the file is opened; the first one added by default.</summary>
		public Worksheet ActiveWorksheet
		{
			get { return this.activeWorksheet; }
			set { this.activeWorksheet = value; }
		}

		/// <summary>The cell styles of the workbook.</summary>
		public WorkbookStyleCollection Styles { get { return this.styles; } }

		/// <summary>Whether the workbook structure is protected.</summary>
		public bool Protected
		{
			get { return this.isProtected; }
			set { this.isProtected = value; }
		}

		/// <summary>Height in twips of a font whose height is not set (10 points).</summary>
		internal int DefaultFontHeight { get { return 200; } }

		internal WorkbookColorCollection Palette { get { return this.palette; } }

		internal WorkbookFormatCollection Formats { get { return this.formats; } }

		internal WorkbookFontCollection Fonts { get { return this.fonts; } }

		internal WorksheetCellFormatCollection CellFormats { get { return this.cellFormats; } }

		/// <summary>
		/// Returns a new cell format of this workbook with nothing set; apply it to cells with
		/// <see cref="IWorksheetCellFormat.SetFormatting"/>.
		/// </summary>
		public IWorksheetCellFormat CreateNewWorksheetCellFormat()
		{
			return new WorksheetCellFormatData(this.fonts, this.cellFormats);
		}

		/// <summary>
		/// Returns a new font of this workbook with nothing set; apply it with
		/// <see cref="IWorkbookFont.SetFontFormatting"/>.
		/// </summary>
		public IWorkbookFont CreateNewWorkbookFont()
		{
			return new WorkbookFontData(this.fonts);
		}

		/// <summary>
		/// Writes the workbook to a file as a BIFF8 workbook stream (xls file).
		/// </summary>
		public void Save(string fileName)
		{
			BIFF8Writer.WriteWorkbookToFile(this, fileName);
		}
	}
}
