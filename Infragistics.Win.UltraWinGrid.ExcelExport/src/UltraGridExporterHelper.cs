/*
 * Holds the position and sheet state of a grid export into a worksheet, and passes each grid
 * export callback on to the UltraGridExcelExporter that owns it. Each call hands this helper back
 * to the exporter, so the exporter reads and updates the same fields. The event argument classes
 * also read and write CurrentWorksheet, currentPos and HierarchyLevel directly, so handler changes
 * affect where later output goes.
 */
namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinGrid.ExcelExport;

	using Infragistics.Excel;
	using Infragistics.Win;

	using Infragistics.Shared;

	internal class UltraGridExporterHelper : IUltraGridExporter
	{
		private UltraGridExcelExporter excelExporter;

		public Worksheet CurrentWorksheet;
		public int HierarchyLevel;
		public Point gridStartPos;
		public Point currentPos;
		public Rectangle extentOfCurrentGridObject;
		
		public BitArray skipSiblings;

		//store column index to cell format containing applicable excel styles
		public Hashtable columnExcelFormats;

		internal int CurrentIndentationLevel 
		{
			get
			{
				return this.currentIndentationLevel;
			}
			set
			{
				this.currentIndentationLevel = value;
			}
		}

		private int currentIndentationLevel;

		public UltraGridBand lastBand; // used to quickly adjust sizes of rows in band/grid

		public UltraGridExporterHelper( UltraGridExcelExporter excelExporter, Worksheet worksheet, int startRow, int startColumn )
		{
			this.excelExporter = excelExporter;
			this.CurrentWorksheet = worksheet;
			// Point keeps the column in X and the row in Y, the same mapping the event arguments
			// use for CurrentColumnIndex and CurrentRowIndex.
			this.gridStartPos = new Point( startColumn, startRow );
			// Point is a struct, so currentPos starts as its own copy; advancing it leaves
			// gridStartPos at the starting cell.
			this.currentPos = this.gridStartPos;
		}

		#region IUltraGridExporter Members

		public void BeginExport(UltraGridLayout exportLayout, 
			Infragistics.Win.UltraWinGrid.RowsCollection rows )
		{
			excelExporter.BeginExportInternal( this, exportLayout, rows );
		}

		public void ProcessRow( UltraGridRow row, 
			ProcessRowParams processRowParams ) 
		{
			excelExporter.ProcessGridRowInternal( this, row, processRowParams );
		}

		public void EndExport( bool canceled ) 
		{
			excelExporter.EndExportInternal( this, canceled );
		}
		#endregion


	}

}
