namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	using System;
	using System.ComponentModel;

	using Infragistics.Excel;

	/// <summary>
	/// ExcelExportEventArgs class
	/// </summary>
	public class ExcelExportEventArgs : EventArgs
	{
		/// <summary>
		/// Every property of this class reads or writes the helper's live state, so values seen by
		/// a handler reflect the export position at the moment they are read, and assignments move
		/// the export itself.
		/// </summary>
		private UltraGridExporterHelper exporterHelper;
		internal ExcelExportEventArgs( UltraGridExporterHelper exporterHelper )
		{
			this.exporterHelper = exporterHelper;
		}

		/// <summary>
		/// Gets the workbook currently being exported or null if export has finished
		/// </summary>
		public Workbook Workbook
		{
			get
			{
				// Dereferences CurrentWorksheet without a check, so this throws when the helper's
				// worksheet is null rather than returning null.
				return exporterHelper.CurrentWorksheet.Workbook;
			}
		}

		/// <summary>
		/// Gets or sets the worksheet currently being exported
		/// </summary>
		public Worksheet CurrentWorksheet
		{
			get
			{
				return exporterHelper.CurrentWorksheet;
			}
			set
			{
				// Assigning a different worksheet redirects all following output of the export to
				// that sheet.
				exporterHelper.CurrentWorksheet = value;
			}
		}

		/// <summary>
		/// Gets or sets 0 based row index in the worksheet of the cell currently being exported
		/// </summary>
		public int CurrentRowIndex
		{
			get
			{
				// Row index maps to Y of the helper's current position; writing it changes where
				// the next cell is placed.
				return exporterHelper.currentPos.Y;
			}
			set
			{
				exporterHelper.currentPos.Y = value;
			}
		}

		/// <summary>
		/// Gets or sets 0 based column index in the worksheet of the cell currently being exported
		/// </summary>
		public int CurrentColumnIndex
		{
			get
			{
				// Column index maps to X of the helper's current position.
				return exporterHelper.currentPos.X;
			}
			set
			{
				exporterHelper.currentPos.X = value;
			}
		}

		/// <summary>
		///  Gets 1 based indent level of the row currently being exported. The value is normally incremented for each deeper group-by level and for each band in hierarchical grid. 
		/// </summary>
		public int CurrentOutlineLevel
		{
			get
			{
				// Read-only here; the level is maintained by the helper as it walks group-by
				// levels and bands.
				return exporterHelper.HierarchyLevel;
			}
		}
	}

	/// <summary>
	/// ExcelExportCancelEventArgs class
	/// </summary>
	public class ExcelExportCancelEventArgs : CancelEventArgs
	{
		/// <summary>
		/// Same live view of the helper as ExcelExportEventArgs, but derived from CancelEventArgs
		/// so handlers can also set Cancel.
		/// </summary>
		private UltraGridExporterHelper exporterHelper;

		internal ExcelExportCancelEventArgs( UltraGridExporterHelper exporterHelper )
		{
			this.exporterHelper = exporterHelper;
		}

		/// <summary>
		/// Gets the workbook currently being exported or null if export has finished
		/// </summary>
		public Workbook Workbook
		{
			get
			{
				// Throws rather than returning null when the helper's worksheet is null, as in
				// ExcelExportEventArgs.
				return exporterHelper.CurrentWorksheet.Workbook;
			}
		}

		/// <summary>
		/// Gets or sets the worksheet currently being exported
		/// </summary>
		public Worksheet CurrentWorksheet
		{
			get
			{
				return exporterHelper.CurrentWorksheet;
			}
			set
			{
				exporterHelper.CurrentWorksheet = value;
			}
		}
		
		/// <summary>
		/// Gets or sets 0 based row index in the worksheet of the cell currently being exported
		/// </summary>
		public int CurrentRowIndex
		{
			get
			{
				return exporterHelper.currentPos.Y;
			}
			set
			{
				exporterHelper.currentPos.Y = value;
			}
		}

		/// <summary>
		/// Gets or sets 0 based column index in the worksheet of the cell currently being exported
		/// </summary>
		public int CurrentColumnIndex
		{
			get
			{
				return exporterHelper.currentPos.X;
			}
			set
			{
				exporterHelper.currentPos.X = value;
			}
		}

		/// <summary>
		///  Gets 1 based indent level of the row currently being exported. The value is normally incremented for each deeper group-by level and for each band in hierarchical grid. 
		/// </summary>
		public int CurrentOutlineLevel
		{
			get
			{
				return exporterHelper.HierarchyLevel;
			}
		}
	}

	/// <summary>
	/// ExcelExportInitializeRowEventArgs class
	/// </summary>
	public class ExcelExportInitializeRowEventArgs : ExcelExportEventArgs
	{
		/// <summary>
		/// The skip, sibling and terminate flags are split: SkipRow is stored here, while the other
		/// three live in the shared ProcessRowParams so the caller sees them after the event
		/// returns.
		/// </summary>
		private UltraGridRow row;
		private ProcessRowParams processRowParams;
		private bool	skipRow;
		internal ExcelExportInitializeRowEventArgs( UltraGridExporterHelper exporterHelper,
			ProcessRowParams processRowParams, UltraGridRow row ) : base( exporterHelper )
		{
			this.row = row;
			this.processRowParams = processRowParams;
			// Each event instance starts with SkipRow false, so a skip never carries over from an
			// earlier row.
			this.skipRow = false;
		}

		/// <summary>
		/// Gets the row being exported
		/// </summary>
		public UltraGridRow Row
		{
			get
			{
				return row;
			}
		}
		
		/// <summary>
		/// Allows to skip a row from export. The default value is false.
		/// </summary>
		public bool SkipRow
		{
			get
			{
				return skipRow;
			}
			set
			{
				skipRow = value;
			}
		}

		/// <summary>
		/// Only applicable when exporting row collections. Allows to skip row descendants from export. Useful when checking only for parent attributes or values and grouping levels. In a hierarchical grid the child rows of the row specified by the Row parameter can be retrieved by calling ChildBands.ToList.  This property is reset to false between any two row processing cycles.
		/// </summary>
		public bool SkipDescendants
		{
			get
			{
				return processRowParams.SkipDescendants;
			}
			set
			{
				// Writes straight into ProcessRowParams; the value is only observed by the caller
				// that owns that object.
				processRowParams.SkipDescendants = value;
			}
		}
		
		/// <summary>
		/// Only applicable when exporting row collections. Allows to skip row siblings from export when the current sibling is exported. Useful when checking only for parent attributes or values and grouping levels. This property is reset to false between any two row processing cycles.
		/// </summary>
		public bool SkipSiblings
		{
			get
			{
				return processRowParams.SkipSiblings;
			}
			set
			{
				processRowParams.SkipSiblings = value;
			}
		}

		/// <summary>
		/// Allows to terminate the export. This property is reset to false between any two row processing cycles.
		/// </summary>
		public bool TerminateExport
		{
			get
			{
				return processRowParams.TerminateExport;
			}
			set
			{
				// Stored in ProcessRowParams, so setting it here is how a handler stops the whole
				// export.
				processRowParams.TerminateExport = value;
			}
		}
	}
}
