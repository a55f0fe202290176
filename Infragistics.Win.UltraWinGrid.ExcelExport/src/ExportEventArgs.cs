namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	using System;
	using System.Runtime.InteropServices;
	using Infragistics.Win.UltraWinGrid;

	/// <summary>
	/// Event arguments of <see cref="UltraGridExcelExporter.BeginExport"/>: the layout and the top-level rows being exported.
	/// </summary>
	public class BeginExportEventArgs : ExcelExportEventArgs
	{
		private UltraGridLayout layout;
		private RowsCollection rows;

		internal BeginExportEventArgs( UltraGridExporterHelper exporterHelper, UltraGridLayout layout, RowsCollection rows ) : base( exporterHelper )
		{
			this.layout = layout;
			this.rows = rows;
		}

		public UltraGridLayout Layout { get { return this.layout; } }
		public RowsCollection Rows { get { return this.rows; } }
	}

	/// <summary>
	/// Event arguments of <see cref="UltraGridExcelExporter.EndExport"/>.
	/// </summary>
	public class EndExportEventArgs : ExcelExportEventArgs
	{
		private bool canceled;

		internal EndExportEventArgs( UltraGridExporterHelper exporterHelper, bool canceled ) : base( exporterHelper )
		{
			this.canceled = canceled;
		}

		/// <summary>True when the export was stopped before all rows were written.</summary>
		public bool Canceled { get { return this.canceled; } }
	}

	/// <summary>
	/// Event arguments of <see cref="UltraGridExcelExporter.RowExporting"/>.
	/// </summary>
	public class RowExportingEventArgs : ExcelExportCancelEventArgs
	{
		private UltraGridRow row;

		internal RowExportingEventArgs( UltraGridExporterHelper exporterHelper, UltraGridRow row ) : base( exporterHelper )
		{
			this.row = row;
		}

		public UltraGridRow GridRow { get { return this.row; } }
	}

	/// <summary>
	/// Event arguments of <see cref="UltraGridExcelExporter.RowExported"/>.
	/// </summary>
	public class RowExportedEventArgs : ExcelExportEventArgs
	{
		private UltraGridRow row;

		internal RowExportedEventArgs( UltraGridExporterHelper exporterHelper, UltraGridRow row ) : base( exporterHelper )
		{
			this.row = row;
		}

		public UltraGridRow GridRow { get { return this.row; } }
	}

	/// <summary>
	/// Event arguments of <see cref="UltraGridExcelExporter.CellExporting"/>; the column is null for the auto-preview area.
	/// </summary>
	public class CellExportingEventArgs : ExcelExportCancelEventArgs
	{
		private UltraGridRow row;
		private UltraGridColumn column;

		internal CellExportingEventArgs( UltraGridExporterHelper exporterHelper, UltraGridRow row, UltraGridColumn column ) : base( exporterHelper )
		{
			this.row = row;
			this.column = column;
		}

		public UltraGridRow GridRow { get { return this.row; } }
		public UltraGridColumn GridColumn { get { return this.column; } }
	}

	/// <summary>
	/// Event arguments of <see cref="UltraGridExcelExporter.CellExported"/>: the value written to the worksheet cell.
	/// </summary>
	public class CellExportedEventArgs : ExcelExportEventArgs
	{
		private UltraGridRow row;
		private UltraGridColumn column;
		private object value;

		internal CellExportedEventArgs( UltraGridExporterHelper exporterHelper, UltraGridRow row, UltraGridColumn column, object value ) : base( exporterHelper )
		{
			this.row = row;
			this.column = column;
			this.value = value;
		}

		public UltraGridRow GridRow { get { return this.row; } }
		public UltraGridColumn GridColumn { get { return this.column; } }
		public object Value { get { return this.value; } }
	}

	/// <summary>
	/// Event arguments of <see cref="UltraGridExcelExporter.HeaderRowExporting"/>.
	/// </summary>
	public class HeaderRowExportingEventArgs : ExcelExportCancelEventArgs
	{
		private UltraGridBand band;
		private UltraGridRow row;
		private HeaderTypes headerType;

		internal HeaderRowExportingEventArgs( UltraGridExporterHelper exporterHelper, UltraGridBand band, UltraGridRow row, HeaderTypes headerType ) : base( exporterHelper )
		{
			this.band = band;
			this.row = row;
			this.headerType = headerType;
		}

		public UltraGridBand Band { get { return this.band; } }
		public UltraGridRow GridRow { get { return this.row; } }
		public HeaderTypes HeaderType { get { return this.headerType; } }
	}

	/// <summary>
	/// Event arguments of <see cref="UltraGridExcelExporter.HeaderRowExported"/>.
	/// </summary>
	public class HeaderRowExportedEventArgs : ExcelExportEventArgs
	{
		private UltraGridBand band;
		private UltraGridRow row;
		private HeaderTypes headerType;

		internal HeaderRowExportedEventArgs( UltraGridExporterHelper exporterHelper, UltraGridBand band, UltraGridRow row, HeaderTypes headerType ) : base( exporterHelper )
		{
			this.band = band;
			this.row = row;
			this.headerType = headerType;
		}

		public UltraGridBand Band { get { return this.band; } }
		public UltraGridRow GridRow { get { return this.row; } }
		public HeaderTypes HeaderType { get { return this.headerType; } }
	}

	/// <summary>
	/// Event arguments of <see cref="UltraGridExcelExporter.HeaderCellExporting"/>.
	/// </summary>
	public class HeaderCellExportingEventArgs : ExcelExportCancelEventArgs
	{
		private HeaderBase header;
		private UltraGridRow row;
		private HeaderTypes headerType;

		internal HeaderCellExportingEventArgs( UltraGridExporterHelper exporterHelper, HeaderBase header, UltraGridRow row, HeaderTypes headerType ) : base( exporterHelper )
		{
			this.header = header;
			this.row = row;
			this.headerType = headerType;
		}

		public HeaderBase GridHeader { get { return this.header; } }
		public UltraGridRow GridRow { get { return this.row; } }
		public HeaderTypes HeaderType { get { return this.headerType; } }
	}

	/// <summary>
	/// Event arguments of <see cref="UltraGridExcelExporter.HeaderCellExported"/>.
	/// </summary>
	public class HeaderCellExportedEventArgs : ExcelExportEventArgs
	{
		private HeaderBase header;
		private UltraGridRow row;
		private HeaderTypes headerType;

		internal HeaderCellExportedEventArgs( UltraGridExporterHelper exporterHelper, HeaderBase header, UltraGridRow row, HeaderTypes headerType ) : base( exporterHelper )
		{
			this.header = header;
			this.row = row;
			this.headerType = headerType;
		}

		public HeaderBase GridHeader { get { return this.header; } }
		public UltraGridRow GridRow { get { return this.row; } }
		public HeaderTypes HeaderType { get { return this.headerType; } }
	}

	/// <summary>
	/// Event arguments of <see cref="UltraGridExcelExporter.SummaryRowExporting"/>; a level of -1 is the caption row.
	/// </summary>
	public class SummaryRowExportingEventArgs : ExcelExportCancelEventArgs
	{
		private SummaryValuesCollection summaries;
		private int summaryLevel;

		internal SummaryRowExportingEventArgs( UltraGridExporterHelper exporterHelper, SummaryValuesCollection summaries, int summaryLevel ) : base( exporterHelper )
		{
			this.summaries = summaries;
			this.summaryLevel = summaryLevel;
		}

		public SummaryValuesCollection Summaries { get { return this.summaries; } }
		public int SummaryLevel { get { return this.summaryLevel; } }
	}

	/// <summary>
	/// Event arguments of <see cref="UltraGridExcelExporter.SummaryRowExported"/>.
	/// </summary>
	public class SummaryRowExportedEventArgs : ExcelExportEventArgs
	{
		private SummaryValuesCollection summaries;
		private int summaryLevel;

		internal SummaryRowExportedEventArgs( UltraGridExporterHelper exporterHelper, SummaryValuesCollection summaries, int summaryLevel ) : base( exporterHelper )
		{
			this.summaries = summaries;
			this.summaryLevel = summaryLevel;
		}

		public SummaryValuesCollection Summaries { get { return this.summaries; } }
		public int SummaryLevel { get { return this.summaryLevel; } }
	}

	/// <summary>
	/// Event arguments of <see cref="UltraGridExcelExporter.SummaryCellExporting"/>; the summary is null for the caption cell and for empty positions.
	/// </summary>
	public class SummaryCellExportingEventArgs : ExcelExportCancelEventArgs
	{
		private SummaryValue summary;
		private int summaryLevel;

		internal SummaryCellExportingEventArgs( UltraGridExporterHelper exporterHelper, SummaryValue summary, int summaryLevel ) : base( exporterHelper )
		{
			this.summary = summary;
			this.summaryLevel = summaryLevel;
		}

		public SummaryValue Summary { get { return this.summary; } }
		public int SummaryLevel { get { return this.summaryLevel; } }
	}

	/// <summary>
	/// Event arguments of <see cref="UltraGridExcelExporter.SummaryCellExported"/>.
	/// </summary>
	public class SummaryCellExportedEventArgs : ExcelExportEventArgs
	{
		private SummaryValue summary;
		private int summaryLevel;

		internal SummaryCellExportedEventArgs( UltraGridExporterHelper exporterHelper, SummaryValue summary, int summaryLevel ) : base( exporterHelper )
		{
			this.summary = summary;
			this.summaryLevel = summaryLevel;
		}

		public SummaryValue Summary { get { return this.summary; } }
		public int SummaryLevel { get { return this.summaryLevel; } }
	}

	/// <summary>
	/// Event arguments of <see cref="UltraGridExcelExporter.InitializeColumn"/>: the column's .NET format string
	/// and the Excel format string that its cells get (none when left null or empty).
	/// </summary>
	public class InitializeColumnEventArgs : EventArgs
	{
		private string frameworkFormatStr;
		private string excelFormatStr;
		private UltraGridColumn column;

		public InitializeColumnEventArgs( string frameworkFormatStr, string excelFormatStr, UltraGridColumn column )
		{
			this.frameworkFormatStr = frameworkFormatStr;
			this.excelFormatStr = excelFormatStr;
			this.column = column;
		}

		public string FrameworkFormatStr { get { return this.frameworkFormatStr; } }
		public string ExcelFormatStr { get { return this.excelFormatStr; } set { this.excelFormatStr = value; } }
		public UltraGridColumn Column { get { return this.column; } }
	}

	/// <summary>
	/// The text metrics that the Win32 GetTextMetrics call fills in.
	/// </summary>
	[StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto )]
	internal struct TEXTMETRIC
	{
		public int tmHeight;
		public int tmAscent;
		public int tmDescent;
		public int tmInternalLeading;
		public int tmExternalLeading;
		public int tmAveCharWidth;
		public int tmMaxCharWidth;
		public int tmWeight;
		public int tmOverhang;
		public int tmDigitizedAspectX;
		public int tmDigitizedAspectY;
		public char tmFirstChar;
		public char tmLastChar;
		public char tmDefaultChar;
		public char tmBreakChar;
		public byte tmItalic;
		public byte tmUnderlined;
		public byte tmStruckOut;
		public byte tmPitchAndFamily;
		public byte tmCharSet;
	}
}
