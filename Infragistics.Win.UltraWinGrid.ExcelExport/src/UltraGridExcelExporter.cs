#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Excel;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.Design;
using Infragistics.Win.Layout;
using System.Windows.Forms;

#endregion


namespace Infragistics.Win.UltraWinGrid.ExcelExport
{
	/// <summary>
	/// <b><I>UltraGridExcelExporter</I></B> exports the data, formattings and other formattings such as merged cells, images and styles from UltraWinGrid to a new or existing Workbook or Worksheet.
	/// </summary>
	/// <remarks>
	/// <p class="body">Data from <see cref="UltraGrid.DataSource"/> (set at runtime) is exported to Excel maintaining the same hierarchical level as set at UltraWinGrid.</p>
	/// <p class="body">Formatting properties like grouping, summaries, merged cells, fonts, colors and alignment are exported to Excel workbook or worksheet.</p>
	/// </remarks>
	[ ToolboxItemFilter( "System.Windows.Forms" ), 
	  ToolboxBitmap( typeof( Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter ) ),
      UltraLicense( "UltraGridExcelExporter" ),
	  LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider)),
	  DefaultEvent( "BeginExport"),
	  Designer(typeof(Infragistics.Shared.UltraComponentDesigner))
	]
	public partial class UltraGridExcelExporter : UltraComponentBase, IUltraLicensedComponent
	{
		#region Class Variables

		private float twipsInPixelX, twipsInPixelY;
		private float columnWidthUnitsInPixelX;

		/// <summary>
		/// The appearance properties that are relevant when exporting to Excel.
		/// </summary>
		public const AppearancePropFlags ExcelRelevantPropFlags = (AppearancePropFlags)66584639;

		/// <summary>
		/// Pairs a column with its rectangle in logical worksheet cells, relative to the top-left
		/// of the current grid object.
		/// </summary>
		private class WorksheetPlaceholder
		{
			UltraGridColumn column;
			Rectangle relPlaceholderRect;

			internal WorksheetPlaceholder( UltraGridColumn column, Rectangle relPlaceholderRect )
			{
				this.column = column;
				this.relPlaceholderRect = relPlaceholderRect;
			}

			public UltraGridColumn Column
			{
				get { return column; }
			}

			public Rectangle Relative
			{
				get { return relPlaceholderRect; }
			}
		}

		private enum PlaceholderType
		{
			ColumnHeaders,
			Values,
			Summaries,
		}

		private partial class WorksheetPlaceholderCollection : System.Collections.IEnumerable
		{
			UltraGridBand band;
			UltraGridRow row;
			PlaceholderType placeholderType;
			int[] columnWidths;
			int[] rowHeights;

			public WorksheetPlaceholderCollection( UltraGridBand band, PlaceholderType placeholderType, UltraGridRow row )
			{
				this.band = band;
				this.row = row;
				this.placeholderType = placeholderType;

				columnWidths = null;
				rowHeights = null;
			}

			public int SpanX
			{
				get 
				{
					if ( columnWidths == null )
						CalculateColumnWidthsAndRowHeights();

					return columnWidths.Length; 
				}
			}
			
			public int SpanY
			{
				get 
				{
					if ( rowHeights == null )
						CalculateColumnWidthsAndRowHeights();

					return rowHeights.Length; 
				}
			}

			public int[] LogicalColumnWidths
			{
				get
				{
					if ( columnWidths == null )
						CalculateColumnWidthsAndRowHeights();

					return columnWidths;
				}
			}
			
			public int[] LogicalRowHights
			{
				get
				{
					if ( rowHeights == null )
						CalculateColumnWidthsAndRowHeights();

					return rowHeights;
				}
			}


			/// <summary>
			/// In row layout, spans come from the grid-bag layout. Otherwise each visible column is
			/// one worksheet column and the row is one worksheet row high, with -1 meaning no row
			/// height is known.
			/// </summary>
			void CalculateColumnWidthsAndRowHeights()
			{
				if ( band.UseRowLayout )
				{
					GridBagLayoutManager gridBagLayoutManager = GetGridBagLayoutManager();

					columnWidths = gridBagLayoutManager.ColumnWidths;
					rowHeights = gridBagLayoutManager.RowHeights;
				}
				else
				{
					// Single-width columns & rows
					//
					ArrayList tempArrayList;
					
					tempArrayList = new ArrayList();
					// The walk starts at the first visible column and follows the Next relation.
					// The enumerator uses the same order, so widths line up with placeholder X
					// positions.
					UltraGridColumn ugColumn = band.GetFirstVisibleCol( null, true ).GetRelatedVisibleColumn( VisibleRelation.First );
					int i = 0;
					while ( ugColumn != null )
					{
						tempArrayList.Add( ugColumn.Width );

						ugColumn = ugColumn.GetRelatedVisibleColumn( VisibleRelation.Next );
						i++;
					}
					columnWidths = (int[])tempArrayList.ToArray( typeof( int ) );

					// The auto-preview height is subtracted here because it is added back as its
					// own logical row below.
					if ( row != null )
						rowHeights = new int[] { row.Height - row.AutoPreviewHeight };
					else
						rowHeights = new int[] { -1 };
				}

				// If there's an autopreview row, add it
				//
				if ( row != null && row.AutoPreviewHeight > 0 )
				{
					int[] rowHeightsPlusAutoPreview = new int[ rowHeights.Length + 1 ];
					rowHeights.CopyTo( rowHeightsPlusAutoPreview, 0 );
					rowHeightsPlusAutoPreview[ rowHeights.Length ] = row.AutoPreviewHeight;
					rowHeights = rowHeightsPlusAutoPreview;
				}
			}

			GridBagLayoutManager GetGridBagLayoutManager()
			{
				IGridDesignInfo gridDesignInfo = band.Layout.Grid as IGridDesignInfo;
				
				switch ( placeholderType )
				{
					case PlaceholderType.ColumnHeaders:
						return gridDesignInfo.GetHeaderAreaGridBagLayoutManager( band );
					case PlaceholderType.Values:
						return gridDesignInfo.GetCellAreaGridBagLayoutManager( band );
					case PlaceholderType.Summaries:
						return gridDesignInfo.GetSummaryAreaGridBagLayoutManager( band );
					default:
						throw new Exception( "Internal: unknown PlaceholderType" );
				}

			}


			public System.Collections.IEnumerator GetEnumerator()
			{
				return new WorksheetPlaceholderCollection.Enumerator( this );
			}

			private partial class Enumerator : System.Collections.IEnumerator
			{
				WorksheetPlaceholderCollection placeholderCollection;
				UltraGridColumn ugColumn;
				int index;

				public Enumerator( WorksheetPlaceholderCollection placeholderCollection )
				{
					this.placeholderCollection = placeholderCollection;
					this.Reset();
				}

				public bool MoveNext()
				{
					UltraGridColumn nextCol;
					if ( this.ugColumn == null )
						nextCol = placeholderCollection.band.GetFirstVisibleCol( null, true ).GetRelatedVisibleColumn( VisibleRelation.First );
					else
						nextCol = this.ugColumn.GetRelatedVisibleColumn( VisibleRelation.Next );

					if ( nextCol != null )
					{
						this.ugColumn = nextCol;
						this.index++;
						return true;
					}
					return false;
				}

				Rectangle GetLayoutRect( UltraGridBand band, UltraGridColumn ugColumn, PlaceholderType placeholderType )
				{
					Rectangle headerRect, valuesRect;
					RowLayoutColumnInfo rowLayoutColumnInfo = ugColumn.RowLayoutColumnInfo;
					Rectangle allocatedRect = new Rectangle( rowLayoutColumnInfo.OriginXResolved, 
						rowLayoutColumnInfo.OriginYResolved,
						rowLayoutColumnInfo.SpanXResolved,
						rowLayoutColumnInfo.SpanYResolved );

					// With Separate labels, the header and the value each get the whole allocated
					// rectangle from their own layout.
					if ( ugColumn.Band.RowLayoutLabelStyle == RowLayoutLabelStyle.Separate )
					{
						headerRect = valuesRect = allocatedRect;
					}
					else
					{
						LabelPosition labelPosition = rowLayoutColumnInfo.LabelPositionResolved;

						bool horizontalSplit = false;
						// Labels on the left or right split the cell's space horizontally; top or
						// bottom labels split it vertically.
						if ( labelPosition == LabelPosition.LabelOnLeft || labelPosition == LabelPosition.LabelOnRight )
							horizontalSplit = true;

						SplitRegion( allocatedRect, rowLayoutColumnInfo.LabelSpan, horizontalSplit, out headerRect, out valuesRect ); 

						// SplitRegion returns the label part first. For labels at the bottom or
						// right, the parts are swapped so the header gets the trailing part.
						if ( labelPosition == LabelPosition.LabelOnBottom || labelPosition == LabelPosition.LabelOnRight )
						{
							// swap
							Rectangle temp = headerRect;
							headerRect = valuesRect;
							valuesRect = temp;
						}
						
					}

					switch ( placeholderType )
					{
						case PlaceholderType.ColumnHeaders:
							return headerRect;
						case PlaceholderType.Values:
						case PlaceholderType.Summaries:
							return valuesRect;
						default:
							throw new Exception( "Internal: unrecognized PlaceholderType" );
					}
				}

				public object Current
				{
					get 
					{
						Rectangle rect;
						if ( placeholderCollection.band.UseRowLayout )
						{
							rect = GetLayoutRect( placeholderCollection.band, this.ugColumn, placeholderCollection.placeholderType );
						}
						else
						{
							// Without a row layout, each column occupies one cell, X being its
							// visible index.
							rect = new Rectangle( index, 0, 1, 1 );
						}

						return new WorksheetPlaceholder( ugColumn, rect );
					}
				}

				/// <summary>
				/// Index starts at -1 so the first MoveNext makes it 0.
				/// </summary>
				public void Reset()
				{
					this.ugColumn = null;
					this.index = -1;
				}
			}
		}


		#endregion

		#region Constructor & License related variables.

		Shared.UltraLicense license = null;

		/// <summary>
		/// Constructs a new UltraGridExcelExporter class.
		/// </summary>
		public UltraGridExcelExporter( )
		{		
			// A missing license file is tolerated here; any other validation exception propagates
			// out of the constructor.
			try
			{
				license = 
					LicenseManager.Validate(typeof(UltraGridExcelExporter), this) as Infragistics.Shared.UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			Graphics gr = DrawUtility.GetCachedGraphics( (System.Windows.Forms.Control)null );

			try
			{
				// A twip is 1/1440 inch, so at 96 DPI one pixel is 1440 / 96 = 15 twips. Grid row
				// heights in pixels are multiplied by this to get worksheet row heights in twips.
				twipsInPixelX = 1440 / gr.DpiX;
				twipsInPixelY = 1440 / gr.DpiY;

				// If the native call throws, the text metrics fall back to an average character
				// width of 7.
				TEXTMETRIC textmetric;
			
				// Fall back to a default width in case getting the text metrics fails.
				IntPtr hdc = gr.GetHdc( );
				SecurityPermission sp = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
				try
				{
					// The unmanaged-code permission is asserted only around the GDI call. A
					// failure there is swallowed and replaced by the default metrics.
					sp.Assert( );
					UnsafeGetTextMetrics( hdc, out textmetric );
				}
				catch
				{
					textmetric = new  TEXTMETRIC( );
					textmetric.tmAveCharWidth = 7; // default
				}
			
				gr.ReleaseHdc( hdc );
			
				// Worksheet column widths are measured in 1/256ths of the average character width.
				// With a 7-pixel average character, one pixel is 256 / 7 ≈ 36.6 units, so a
				// 100-pixel grid column becomes about 3657 units. A zero width falls back to 7 so
				// the division is always defined.
				if ( textmetric.tmAveCharWidth > 0 )
					columnWidthUnitsInPixelX = 256f / textmetric.tmAveCharWidth;
				else
					columnWidthUnitsInPixelX = 256f / 7; // default
			}
			finally
			{
				Infragistics.Win.DrawUtility.ReleaseCachedGraphics( gr );
			}
		}

		#endregion

		#region Export

		const FileLimitBehaviour defaultFileLimitBehaviour = FileLimitBehaviour.ThrowException;
		FileLimitBehaviour fileLimitBehaviour = defaultFileLimitBehaviour;
		
		/// <summary>
		/// <b><I>UltraGridExcelExporter</I></B> exports the grid to a Excel file (*.xls) specified by fileName.
		/// </summary>
		/// <param name="grid">An instance of UltraGrid object that contains the DisplayLayout object for determining 
		/// the data layout and styles.
		/// </param>
		/// <param name="fileName">Filename of the Excel workbook which will be created with the 
		/// export being inserted into a new worksheet.
		/// </param>
		/// <returns>Returns the Workbook object.</returns>
		public Workbook Export( UltraGrid grid, string fileName )
		{
			// The workbook is built first and then written to the file; an exception during export
			// means no file is written.
			Workbook workbook = this.Export( grid );
			
			Infragistics.Excel.BIFF8Writer.WriteWorkbookToFile( workbook, fileName );

			return workbook;
		}

		/// <summary>
		/// <b><I>UltraGridExcelExporter</I></B> exports the grid to a new Excel workbook.
		/// </summary>
		/// <param name="grid">An instance of UltraGrid object that contains the DisplayLayout object for determining 
		/// the data layout and styles.
		/// </param>
		/// <returns>A workbook exported from the grid that contains a single worksheet.</returns>
		public Workbook Export( UltraGrid grid )
		{
			Workbook newWorkbook = new Workbook();
			// The exported sheet is the new workbook's active worksheet, filled from cell A1.
			newWorkbook.Worksheets.Add( "Sheet1" );

			return Export( grid, newWorkbook.ActiveWorksheet, 0, 0 );
		}

		/// <summary>
		/// <b><I>UltraGridExcelExporter</I></B> exports the grid to the specified existing workbook.
		/// </summary>
		/// <param name="grid">An instance of UltraGrid object that contains the DisplayLayout object for determining 
		/// the data layout and styles.
		/// </param>
		/// <param name="workbook">The workbook whose the active worksheet will receive the exported data.
		/// </param>
		/// <returns>The workbook that was passed in.</returns>
		/// <remarks>If the workbook contains no worksheets, a new sheet is added to contain the exported data.</remarks>
		public Workbook Export( UltraGrid grid, Workbook workbook )
		{
			// A new sheet is added only when the workbook has no active worksheet.
			if ( workbook.ActiveWorksheet == null)
				workbook.Worksheets.Add( "Sheet1" );

			return Export( grid, workbook.ActiveWorksheet, 0, 0 );
		}

		/// <summary>
		/// <b><I>UltraGridExcelExporter</I></B> exports the grid to the specified existing worksheet.
		/// </summary>
		/// <param name="grid">An instance of UltraGrid object that contains the DisplayLayout object for determining 
		/// the data layout and styles.
		/// </param>
		/// <param name="worksheet">The worksheet that will receive the exported data.
		/// </param>
		/// <returns>The parent workbook of the worksheet.</returns>
		public Workbook Export( UltraGrid grid, Worksheet worksheet )
		{
			return this.Export( grid, worksheet, 0, 0 );
		}

		/// <summary>
		/// <b><I>UltraGridExcelExporter</I></B> exports the grid to the specified existing workbook.
		/// </summary>
		/// <param name="grid">An instance of UltraGrid object that contains the DisplayLayout object for determining 
		/// the data layout and styles.
		/// </param>
		/// <param name="workbook">The parent workbook of the worksheet that will receive the exported data.
		/// </param>
		/// <param name="startRow">The zero-based index of the starting row in the worksheet.
		/// </param>
		/// <param name="startColumn">The zero-based index of the starting column in the worksheet.
		/// </param>
		/// <returns>The parent workbook of the worksheet.</returns>
		/// <remarks>If the workbook contains no worksheets, a new sheet is added to contain the exported data.</remarks>
		public Workbook Export( UltraGrid grid, Workbook workbook, int startRow, int startColumn )
		{
			if ( workbook.ActiveWorksheet == null)
				workbook.Worksheets.Add( "Sheet1" );

			return Export( grid, workbook.ActiveWorksheet, startRow, startColumn );
		}

		/// <summary>
		/// <b><I>UltraGridExcelExporter</I></B> exports the grid to the specified existing worksheet.
		/// </summary>
		/// <param name="grid">An instance of UltraGrid object that contains the DisplayLayout object for determining 
		/// the data layout and styles.
		/// </param>
		/// <param name="worksheet">The worksheet that will receive the exported data.
		/// </param>
		/// <param name="startRow">The zero-based index of the starting row in the worksheet.
		/// </param>
		/// <param name="startColumn">The zero-based index of the starting column in the worksheet.
		/// </param>
		/// <returns>The parent workbook of the worksheet.</returns>
		public Workbook Export( UltraGrid grid, Worksheet worksheet, int startRow, int startColumn )
		{
			if ( grid == null )
				throw new ArgumentNullException( "grid" );

			if ( worksheet == null )
				throw new ArgumentNullException( "worksheet" );

			// The start cell must lie inside a worksheet of 65536 rows by 256 columns. The same
			// limits are checked again while writing.
			if ( startRow < 0 || startRow >= 1 << 16 )
				throw new ArgumentOutOfRangeException( "row", startRow, SR.GetString("LER_ArgumentOutOfRangeException_1") );
			if ( startColumn < 0 || startColumn >= 1 << 8 )
				throw new ArgumentOutOfRangeException( "column", startColumn, SR.GetString("LER_ArgumentOutOfRangeException_2") );

			UltraGridExporterHelper exportHelper = new UltraGridExporterHelper( this, worksheet, startRow, startColumn );

			grid.Export( exportHelper );

			return worksheet.Workbook;
		}

		/// <summary>
		/// Indicates exporter behaviour when Excel Worksheet capacity is exceeded. Exporter can be configured to throw an exception on overflow or to truncate the data (fitting data as much a possible within the limits of the worksheet).
		/// </summary>
		[ LocalizedCategory("LC_Behaviour"),
		  LocalizedDescription("LD_UltraGridExcelExporter_P_FileLimitBehaviour"),
		  DefaultValue(defaultFileLimitBehaviour) ]
		public FileLimitBehaviour FileLimitBehaviour
		{
			get
			{
				return this.fileLimitBehaviour;
			}
			set
			{
				this.fileLimitBehaviour = value;
			}
		}
		#endregion
	    
		#region BeginExport & EndExport

		internal void BeginExportInternal( UltraGridExporterHelper exporterHelper, UltraGridLayout gridLayout, RowsCollection rowsCollection )
		{
			// Per-export state is reset before BeginExport is raised, so handlers see a fresh
			// helper.
			exporterHelper.skipSiblings = new BitArray( this.GetMaxHierarchyLevel( gridLayout ), false );

			exporterHelper.columnExcelFormats = new Hashtable(64);

			exporterHelper.lastBand = gridLayout.Bands[0];


			OnBeginExport( new BeginExportEventArgs( exporterHelper, gridLayout, rowsCollection ) );


			// Need to reset the exclusive col scroll regions
			// since it will use the depth to index into the
			// scroll regions if set.
			//
			foreach ( UltraGridBand band in gridLayout.Bands )
			{
				foreach (UltraGridColumn column in band.Columns)
				{
					column.Header.ExclusiveColScrollRegion = null;
				}
			}

			// If there are no rows and there is a firstVisibleColumn, we should at least export the band headers
			// and still process the summaries.
			//
			if(rowsCollection.Count == 0 && gridLayout.Bands[0].GetFirstVisibleCol(null, true) != null)
			{
				// Reset the current grid object size
				// 
				this.SetCurrentGridObjectSpan(exporterHelper, gridLayout.Bands[0], null);

				// export the headers
				this.ProcessHeaderRows(exporterHelper, null, gridLayout.Bands[0] );

				// export the summaries
				this.ProcessSummaryRows(exporterHelper, null,gridLayout.Bands[0],rowsCollection);
			}
		}

		#endregion
	   
		#region ProcessGridRow

		internal void ProcessGridRowInternal( UltraGridExporterHelper exporterHelper, UltraGridRow row, ProcessRowParams processRowParams )
		{
			this.AdjustPositionForRowsCollection( exporterHelper, row );

			exporterHelper.lastBand = row.Band;

			// The column headers precede the first row of each rows collection.
			//
			if ( row.Index == 0 && !( row is UltraGridGroupByRow ) )
			{
				this.SetCurrentGridObjectSpan( exporterHelper, row.Band, null );
				this.ProcessHeaderRows( exporterHelper, row, row.Band );
			}

			// A group-by row is written as a single 1 x 1 cell regardless of the band's column
			// layout.
			if( row is UltraGridGroupByRow )
			{
				exporterHelper.extentOfCurrentGridObject.Height = 1;
				exporterHelper.extentOfCurrentGridObject.Width = 1;
			}
			else
			{
				this.SetCurrentGridObjectSpan( exporterHelper, row.Band, row );
			}

			// Give user a chance to skip current row.
			//
			ExcelExportInitializeRowEventArgs initializeRowArgs = new ExcelExportInitializeRowEventArgs( exporterHelper, processRowParams, row );

			// A hidden row (or a child row of a hidden parent) is skipped.
			if(row.HiddenResolved)
			{
				initializeRowArgs.SkipRow = true;
				initializeRowArgs.SkipDescendants = true;
			}
			
			this.OnInitializeRow(initializeRowArgs);

			// If cancel flag is true, get out
			//
			if ( initializeRowArgs.TerminateExport )
				return;

			if ( !initializeRowArgs.SkipRow )
			{
				this.ProcessSingleRow( exporterHelper, row );
			}

			// The SkipSiblings choice is stored per hierarchy level, so the loop below can finish
			// that rows collection early. The BitArray is sized by GetMaxHierarchyLevel, and that
			// size bounds the levels that can be recorded.
			exporterHelper.skipSiblings[exporterHelper.HierarchyLevel] = initializeRowArgs.SkipSiblings;

			// The descendants are exported before the summaries of this rows collection.
			//
			if ( HasChildHelper( row ) && !initializeRowArgs.SkipDescendants )
				return;

			// After the last row of a rows collection, export its summaries and move up
			// to the parent collection as long as the parent is its last row as well.
			//
			while ( row.Index == row.ParentCollection.Count - 1 || exporterHelper.skipSiblings[ this.GetHierarchyLevel( row ) ] )
			{
				if ( !( row is UltraGridGroupByRow ) )
				{
					this.AdjustPositionForRowsCollection( exporterHelper, row );
					this.SetCurrentGridObjectSpan( exporterHelper, row.Band, null );
					this.ProcessSummaryRows( exporterHelper, row, row.Band, row.ParentCollection );
				}

				bool hasNextSibling = row.HasNextSibling( true, true );
				row = row.ParentRow;

				if ( row == null || hasNextSibling )
					return;
			}
		}

		/// <summary>
		/// A row counts as a parent only if at least one child band is visible and has visible
		/// rows. Bands without visible rows do not defer its summaries.
		/// </summary>
		internal bool HasChildHelper(UltraGridRow row)
		{
			// Don't need to do anything if you don't have child bands.
			//
			if (row.ChildBands == null)
				return false;

			foreach (UltraGridChildBand ultraGridChildBand in row.ChildBands)
			{
				if (!ultraGridChildBand.Band.HiddenResolved && ultraGridChildBand.Rows.VisibleRowCount > 0)
					return true;
			}
			return false;
		}

		#endregion
	
		#region EndExport
		
		internal void EndExportInternal( UltraGridExporterHelper exporterHelper, bool canceled )
		{
			OnEndExport( new EndExportEventArgs( exporterHelper, canceled ) );
		} 

		#endregion
	
		#region AdjustPositionForRowsCollection

		internal void AdjustPositionForRowsCollection( UltraGridExporterHelper exporterHelper, UltraGridRow row )
		{
			int newHierarchyLevel = GetHierarchyLevel( row );
			exporterHelper.CurrentIndentationLevel = this.GetIndentationLevel( row );


			// Adjust the row position variables before you start entering data
			// in this new set of rows.
			//
		
			// Handle hierarchy change.
			//
			if ( newHierarchyLevel != exporterHelper.HierarchyLevel )
			{
				// X is reset before the loop, and IncreaseCurrentRow resets it again, so every
				// step leaves X at gridStartPos.X plus the current indentation.
				exporterHelper.currentPos.X = exporterHelper.gridStartPos.X + exporterHelper.CurrentIndentationLevel;

				while (exporterHelper.HierarchyLevel != newHierarchyLevel )
				{
					if ( exporterHelper.HierarchyLevel < newHierarchyLevel )
						exporterHelper.HierarchyLevel++;
					else
						exporterHelper.HierarchyLevel--;

					this.SetCollapsedRow( exporterHelper.CurrentWorksheet, 
						exporterHelper.currentPos.Y, 
						exporterHelper.HierarchyLevel);				

					this.IncreaseCurrentRow( exporterHelper, 1 );
				}
			}
			else
			{
				// At the same depth, switching to a different band still leaves one blank outlined
				// row between the groups.
				if(row.Band != exporterHelper.lastBand)
				{
					this.SetCollapsedRow( exporterHelper.CurrentWorksheet, 
						exporterHelper.currentPos.Y, 
						exporterHelper.HierarchyLevel);				

					this.IncreaseCurrentRow( exporterHelper, 1 ); // For the BandHeader
				}
			}
		}
		#endregion

		#region ProcessHeaderRows
		
		/// <summary>
		/// The bound is one slot per column plus one per band across all bands, e.g. two bands of 5
		/// and 3 columns give 6 + 4 = 10. This sizes the skipSiblings BitArray indexed by hierarchy
		/// level.
		/// </summary>
		int GetMaxHierarchyLevel(UltraGridLayout layout)
		{
			int retVal = 0;
			foreach (UltraGridBand band in layout.Bands)
			{
				// count for the band headers for each as well.
				retVal+= band.Columns.Count + 1;
			}
			return retVal;
		}

		int GetHierarchyLevel( UltraGridRow row )
		{
			if ( row.ParentRow == null )
				return 0;

			return GetHierarchyLevel( row.ParentRow ) + 1;
		}

		/// <summary>
		/// Root rows are never indented. A child row is indented by its parent's depth, plus one
		/// more column only when its band has a non-zero Indentation.
		/// </summary>
		int GetIndentationLevel( UltraGridRow row )
		{
			if ( row.ParentRow == null )
				return 0;

			int bandIndentation = row.Band.Indentation == 0 ? 0 : 1;
			return GetHierarchyLevel( row.ParentRow ) + bandIndentation;
		}

		/// <summary>
		/// Moving down a row always returns X to the indented start of the current level.
		/// </summary>
		internal void IncreaseCurrentRow( UltraGridExporterHelper exporterHelper, int amount )
		{
			exporterHelper.currentPos.Y += amount;
			exporterHelper.currentPos.X = exporterHelper.gridStartPos.X + exporterHelper.CurrentIndentationLevel;
		}

		/// <summary>
		/// Rows at or beyond 65536 (1 &lt;&lt; 16) cannot be outlined. Under TruncateData they are
		/// silently ignored; otherwise the export throws.
		/// </summary>
		internal void SetCollapsedRow( Worksheet worksheet, int row, int hierarchyLevel )
		{
			if ( row >= 1 << 16 )
			{
				if( fileLimitBehaviour == FileLimitBehaviour.TruncateData )
					return;
				else
					throw new Exception( SR.GetString("LER_MaxExcelRowCountLimit") );
			}

			WorksheetRow worksheetRow = worksheet.Rows[ row ];
			worksheetRow.OutlineLevel = hierarchyLevel;

			// Only level-0 rows stay expanded, so nested groups open collapsed in Excel.
			if ( hierarchyLevel != 0 )
				worksheetRow.Expanded = false;
			else
				worksheetRow.Expanded = true;
		}

		internal void SetCollapsedRows( Worksheet worksheet, int firstRow, int lastRow, int hierarchyLevel )
		{
			for ( int rowIndex = firstRow; rowIndex <= lastRow; rowIndex++ )
				this.SetCollapsedRow( worksheet, rowIndex, hierarchyLevel );
		}

		/// <summary>
		/// Sets the height and width of the next object from the band's value area, including an
		/// auto-preview row when one is given.
		/// </summary>
		void SetCurrentGridObjectSpan( UltraGridExporterHelper exporterHelper, UltraGridBand band, UltraGridRow row )
		{
			WorksheetPlaceholderCollection placeholderCollection = new WorksheetPlaceholderCollection( band, PlaceholderType.Values, row );

			exporterHelper.extentOfCurrentGridObject.Height = placeholderCollection.SpanY;
			exporterHelper.extentOfCurrentGridObject.Width = placeholderCollection.SpanX;
		}

		// Exports the band header and the column headers of the band.
		void ProcessHeaderRows( UltraGridExporterHelper exporterHelper, UltraGridRow row, UltraGridBand band )
		{
			if ( band.HeaderVisible )
				this.ExportBandHeaderRow( exporterHelper, row, band );

			// With WithCellData labels, column headers are written inside every value and summary
			// row instead of in a separate header row.
			if ( band.UseRowLayout && (band.RowLayoutLabelStyle == RowLayoutLabelStyle.WithCellData) )
				return;

			if ( !band.ColHeadersVisible )
				return;
			
			HeaderRowExportingEventArgs headerRowExportingEventArgs = 
				new HeaderRowExportingEventArgs( exporterHelper, band, row, HeaderTypes.ColumnHeader );
			
			this.OnHeaderRowExporting( headerRowExportingEventArgs );

			// exporter can cancel export on this level.
			if ( headerRowExportingEventArgs.Cancel )
				return;

			// The header area is anchored at the current position. Header rectangles are relative
			// to this anchor, and afterwards the cursor moves down by the header height.
			exporterHelper.extentOfCurrentGridObject.Location = exporterHelper.currentPos;

			// Export the column headers. The headers' rects are relative but logical (X, Y, Width, Height),
			// not always 1 x n due to row layout.
			//
			this.ExportColumnHeaderCells( exporterHelper, row, band, true );

			this.SetCollapsedRows( exporterHelper.CurrentWorksheet, 
				exporterHelper.extentOfCurrentGridObject.Y, 
				exporterHelper.extentOfCurrentGridObject.Bottom - 1,
				exporterHelper.HierarchyLevel);		
	
			// Reset currentPos
			exporterHelper.currentPos = exporterHelper.extentOfCurrentGridObject.Location;
				
			// Make the row pointers in the gridworksheet up to date.
			//
			this.IncreaseCurrentRow( exporterHelper, exporterHelper.extentOfCurrentGridObject.Height );
			
			HeaderRowExportedEventArgs headerRowExportedEventArgs = 
				new HeaderRowExportedEventArgs( exporterHelper, band, row, HeaderTypes.ColumnHeader );
			this.OnHeaderRowExported( headerRowExportedEventArgs );
		}


		void ExportBandHeaderRow( UltraGridExporterHelper exporterHelper, UltraGridRow row, UltraGridBand band )
		{
			HeaderRowExportingEventArgs headerRowExportingArgs = 
				new HeaderRowExportingEventArgs( exporterHelper, band, row, HeaderTypes.BandHeader );
			this.OnHeaderRowExporting( headerRowExportingArgs );

			if ( headerRowExportingArgs.Cancel )
				return;

			HeaderCellExportingEventArgs headerCellExportingArgs;
			headerCellExportingArgs = new HeaderCellExportingEventArgs( exporterHelper, band.Header, row, HeaderTypes.BandHeader );
			this.OnHeaderCellExporting( headerCellExportingArgs );
			
			// When the row or column limit is hit under TruncateData, the band header cell is
			// dropped but the row is still consumed.
			if (exporterHelper.currentPos.Y >= 1 << 16)
			{
				if( fileLimitBehaviour == FileLimitBehaviour.TruncateData )
					headerCellExportingArgs.Cancel = true ;
				else
					throw new Exception( SR.GetString("LER_MaxExcelRowCountLimit") );
			}
			
			// The band header is merged across the whole width of the band's cell area, so its
			// right edge is checked against the 256-column limit.
			if (exporterHelper.currentPos.X + exporterHelper.extentOfCurrentGridObject.Width - 1 >= 1 << 8)
			{
				if( fileLimitBehaviour == FileLimitBehaviour.TruncateData )
					headerCellExportingArgs.Cancel = true ;
				else
					throw new Exception( SR.GetString("LER_MaxExcelColumnCountLimit") );
			}
			
			
			if ( !headerCellExportingArgs.Cancel )
			{
				WorksheetCell workbookCell = exporterHelper.CurrentWorksheet.Rows[ exporterHelper.currentPos.Y ].Cells[ exporterHelper.currentPos.X ];

				workbookCell.Value = band.Header.Caption;
				workbookCell.CellFormat.SetFormatting( this.ResolvedHeader( exporterHelper, band.Header ) );
				
				exporterHelper.CurrentWorksheet.MergedCellsRegions.Add( exporterHelper.currentPos.Y, 
					exporterHelper.currentPos.X, 
					exporterHelper.currentPos.Y, 
					exporterHelper.currentPos.X + exporterHelper.extentOfCurrentGridObject.Width - 1 );

				HeaderCellExportedEventArgs headerCellExportedArgs;
				headerCellExportedArgs = new HeaderCellExportedEventArgs( exporterHelper, band.Header, row, HeaderTypes.BandHeader );						
				this.OnHeaderCellExported( headerCellExportedArgs );
			}

			this.SetCollapsedRow( exporterHelper.CurrentWorksheet, 
									exporterHelper.currentPos.Y, 
									exporterHelper.HierarchyLevel);

			this.IncreaseCurrentRow( exporterHelper, 1 );

			HeaderRowExportedEventArgs headerRowExportedArgs;
			headerRowExportedArgs = new HeaderRowExportedEventArgs( exporterHelper, band, row, HeaderTypes.BandHeader );
			this.OnHeaderRowExported( headerRowExportedArgs );
		}


		void ExportColumnHeaderCells( UltraGridExporterHelper exporterHelper, UltraGridRow row, UltraGridBand band, bool setRowHeights )
		{
			WorksheetPlaceholderCollection placeholderCollection = new WorksheetPlaceholderCollection( band, PlaceholderType.ColumnHeaders, null );

			if ( setRowHeights )
				this.SetColumnWidthsAndRowHeights( exporterHelper, row, null, placeholderCollection.LogicalRowHights );

			foreach ( WorksheetPlaceholder placeholder in placeholderCollection )
			{
				exporterHelper.currentPos.X = exporterHelper.extentOfCurrentGridObject.X + placeholder.Relative.X;
				exporterHelper.currentPos.Y = exporterHelper.extentOfCurrentGridObject.Y + placeholder.Relative.Y;

				// User can override exporting of header cell
				HeaderCellExportingEventArgs exportingEventArgs = new HeaderCellExportingEventArgs( exporterHelper, placeholder.Column.Header, row, HeaderTypes.ColumnHeader ); 
				this.OnHeaderCellExporting( exportingEventArgs );

				if ( exportingEventArgs.Cancel )
					continue;

				SetRegionRelativeToOrigin( exporterHelper, placeholder.Relative, placeholder.Column.Header.Caption,
					this.ResolvedHeader( exporterHelper, placeholder.Column.Header ) );

				HeaderCellExportedEventArgs exportedEventArgs = new HeaderCellExportedEventArgs( exporterHelper, placeholder.Column.Header, row, HeaderTypes.ColumnHeader );
				this.OnHeaderCellExported( exportedEventArgs );

			}

			return;
		}
		
		/// <summary>
		/// For the given columnWidths the corresponding Excel column value gets set. Same goes for the 
		/// rowHeights.
		/// </summary>
		/// <param name="columnWidths"></param>
		/// <param name="rowHeights"></param>
		void SetColumnWidthsAndRowHeights( UltraGridExporterHelper exporterHelper, UltraGridRow row, int[] columnWidths, int[] rowHeights )
		{
			int length;

			if ( columnWidths != null )
			{
				length = columnWidths.Length;
				for ( int iCounter = 0; iCounter < length; iCounter++ )
				{
					// Column widths stop at column 256 under TruncateData. Row heights stop at row
					// 65536 with a return, which ends the whole method.
					if (exporterHelper.currentPos.X + iCounter >= 1 << 8)
					{
						if( fileLimitBehaviour == FileLimitBehaviour.TruncateData )
							break;
						else
							throw new Exception( SR.GetString("LER_MaxExcelColumnCountLimit"));
					}
					
					WorksheetColumn worksheetColumn = exporterHelper.CurrentWorksheet.Columns[exporterHelper.currentPos.X + iCounter];
					int colWidth = (int)( columnWidths[iCounter] * columnWidthUnitsInPixelX );
					// Widths and heights only grow. Rows of several bands sharing the same
					// worksheet columns end up with the widest value seen.
					if ( worksheetColumn.Width < colWidth )
						worksheetColumn.Width = colWidth;
				}
			}

			if ( rowHeights != null )
			{
				length = rowHeights.Length;

				for ( int iCounter = 0; iCounter < length; iCounter++ )
				{
					if (exporterHelper.currentPos.Y + iCounter >= 1 << 16)
					{
						if( fileLimitBehaviour == FileLimitBehaviour.TruncateData )
							return;
						else
							throw new Exception( SR.GetString( "LER_MaxExcelRowCountLimit"));
					}

					WorksheetRow worksheetRow = exporterHelper.CurrentWorksheet.Rows[exporterHelper.currentPos.Y + iCounter];
					// A height of -1, used when there is no row in plain layout, gives a negative
					// value and never exceeds the current height, so the row is left unchanged.
					int rowHt = (int)( rowHeights[iCounter] * twipsInPixelY );
					if ( worksheetRow.Height < rowHt )
						worksheetRow.Height = rowHt;
					
				}
			}			
		}

		void SetRegionRelativeToOrigin( UltraGridExporterHelper exporterHelper, Rectangle rect, object val, IWorksheetCellFormat cellFormat )
		{
			// Dont try to set empty regions - rect.Width or height < 1
			//
			if(rect.Width < 1 || rect.Height < 1)
				return;

			exporterHelper.currentPos.X = exporterHelper.extentOfCurrentGridObject.X + rect.X;
			exporterHelper.currentPos.Y = exporterHelper.extentOfCurrentGridObject.Y + rect.Y;

			bool cancel = false ;

			// Both the bottom row and the right column of the region are checked. Under
			// TruncateData an out-of-range region is dropped whole rather than clipped.
			if (exporterHelper.currentPos.Y + rect.Height - 1 >= 1 << 16)
			{
				if( fileLimitBehaviour == FileLimitBehaviour.TruncateData )
					cancel = true ;
				else
					throw new Exception( SR.GetString("LER_MaxExcelRowCountLimit"));
			}
			if (exporterHelper.currentPos.X + rect.Width - 1 >= 1 << 8)
			{
				if( fileLimitBehaviour == FileLimitBehaviour.TruncateData )
					cancel = true ;
				else
					throw new Exception( SR.GetString("LER_MaxExcelColumnCountLimit"));
			}
			
			if ( !cancel ) 
			{
				// A region that touches an existing merged region is not written at all. This
				// means the first writer of a cell wins, e.g. a WithCellData header placed over a
				// value area.
				if ( exporterHelper.CurrentWorksheet.MergedCellsRegions.IsOverlappingWithMergedRegion(
					exporterHelper.currentPos.Y, 
					exporterHelper.currentPos.X, 
					exporterHelper.currentPos.Y + rect.Height - 1, 
					exporterHelper.currentPos.X + rect.Width - 1 ) )
					return;

				// Only multi-cell regions are merged. A 1 x 1 region is written as a plain cell.
				if ( rect.Width > 1 || rect.Height > 1 )
					exporterHelper.CurrentWorksheet.MergedCellsRegions.Add( exporterHelper.currentPos.Y, 
						exporterHelper.currentPos.X, 
						exporterHelper.currentPos.Y + rect.Height - 1, 
						exporterHelper.currentPos.X + rect.Width - 1 );


				// Value and format go to the top-left cell, which represents the merged region.
				WorksheetCell workbookCell = exporterHelper.CurrentWorksheet.Rows[ exporterHelper.currentPos.Y ].Cells[ exporterHelper.currentPos.X ];
			
				workbookCell.Value = val;
			
				workbookCell.CellFormat.SetFormatting( cellFormat );

			}

		} // SetRegionRelativeToOrigin

		#endregion
		
		#region ProcessSingleRow
		void ProcessSingleRow( UltraGridExporterHelper exporterHelper, UltraGridRow row )
		{
			RowExportingEventArgs rowExportingArgs = new RowExportingEventArgs( exporterHelper, row );
			OnRowExporting( rowExportingArgs );

			if ( rowExportingArgs.Cancel )
				return;

			// The row's top-left is saved so that every placeholder is placed relative to it.
			// Afterwards the cursor returns there and moves down by the object's height.
			exporterHelper.extentOfCurrentGridObject.Location = exporterHelper.currentPos;

			if( row is UltraGridGroupByRow ) 
			    WriteGroupByRow( exporterHelper, (UltraGridGroupByRow)row );
			else
			    WriteSingleRow( exporterHelper, row );

			// Every worksheet row the grid row spans is outlined at the current level, including
			// the auto-preview row.
			this.SetCollapsedRows( exporterHelper.CurrentWorksheet, 
				exporterHelper.extentOfCurrentGridObject.Y, 
				exporterHelper.extentOfCurrentGridObject.Bottom - 1, 
				exporterHelper.HierarchyLevel);		

			// Reset currentPos coord to where it should start
			exporterHelper.currentPos = exporterHelper.extentOfCurrentGridObject.Location;
			
			this.IncreaseCurrentRow( exporterHelper, exporterHelper.extentOfCurrentGridObject.Height );
			
			{
				RowExportedEventArgs args = new RowExportedEventArgs( exporterHelper, row );
				OnRowExported( args );
			}

		}

		/// <summary>
		/// Writes the GroupBy row to excel.
		/// </summary>
		/// <param name="exporterHelper"></param>
		/// <param name="row"></param>
		void WriteGroupByRow( UltraGridExporterHelper exporterHelper, UltraGridGroupByRow row )
		{
			if (exporterHelper.currentPos.Y >= 1 << 16)
			{
				if( fileLimitBehaviour == FileLimitBehaviour.TruncateData )	
					return;
				else
					throw new Exception( SR.GetString("LER_MaxExcelRowCountLimit"));
			}

			if (exporterHelper.currentPos.X >= 1 << 8)
			{
				if( fileLimitBehaviour == FileLimitBehaviour.TruncateData )	
					return;
				else
					throw new Exception( SR.GetString("LER_MaxExcelColumnCountLimit"));
			}

			WorksheetCell workbookCell = exporterHelper.CurrentWorksheet.Rows[ exporterHelper.currentPos.Y ].Cells[ exporterHelper.currentPos.X ];
			workbookCell.Value = row.Description;
			workbookCell.CellFormat.SetFormatting( this.ResolvedGroupByRow( exporterHelper, row ) );

			WorksheetColumn workbookColumn = exporterHelper.CurrentWorksheet.Columns[exporterHelper.currentPos.X];
			// The width is taken as 256 units per character of the description, e.g. 20 characters
			// give 5120. It only ever widens the column.
			int descriptionWidth = ( row.Description.Length ) * ( 256 );
			
			if (workbookColumn.Width < descriptionWidth)
			    workbookColumn.Width = descriptionWidth;
		}

		/// <summary>
		/// Handles Single Row Exports
		/// </summary>
		/// <param name="exporterHelper"></param>
		/// <param name="row"></param>
		void WriteSingleRow( UltraGridExporterHelper exporterHelper, UltraGridRow row )
		{
			if ( row.Band.UseRowLayout && (row.Band.RowLayoutLabelStyle == RowLayoutLabelStyle.WithCellData) )
			{
				// In WithCellData layout the captions are written first, and their merged regions
				// then block overlapping value regions.
				this.ExportColumnHeaderCells( exporterHelper, row, row.Band, false );

				// Need to restore the old copy since the current position may have been changed
				// when we exported the caption
				exporterHelper.currentPos = exporterHelper.extentOfCurrentGridObject.Location;
			}

			// export values
			this.ExportRowValuesCells( exporterHelper, row );


			// now export the autopreview row
			// if we have some autopreview text
			if( row.AutoPreviewHeight > 0 )
				this.ExportAutoPreviewRow( exporterHelper, row );
		}

		void ExportAutoPreviewRow( UltraGridExporterHelper exporterHelper, UltraGridRow row )
		{
			CellExportingEventArgs args = new CellExportingEventArgs( exporterHelper, row, null );
			this.OnCellExporting( args );

			if ( args.Cancel )
				return;

			// The auto-preview occupies the last logical row of the object, spanning its full
			// width. Its height was appended by the placeholder collection.
			Rectangle autoPreviewRect = new Rectangle( 0, exporterHelper.extentOfCurrentGridObject.Height - 1, exporterHelper.extentOfCurrentGridObject.Width, 1 );
			IWorksheetCellFormat autoPreviewCellFormat = this.ResolvedRowAppearance( exporterHelper, row );
			
			this.SetRegionRelativeToOrigin( exporterHelper, autoPreviewRect, 
				row.Description, autoPreviewCellFormat );

			CellExportedEventArgs afterArgs = new CellExportedEventArgs( exporterHelper, row, null,
				row.Description );
			this.OnCellExported( afterArgs );
		}

		void ExportRowValuesCells( UltraGridExporterHelper exporterHelper, UltraGridRow row )
		{
			WorksheetPlaceholderCollection placeholderCollection = new WorksheetPlaceholderCollection( row.Band, PlaceholderType.Values, row );
				
			this.SetColumnWidthsAndRowHeights( exporterHelper, row, placeholderCollection.LogicalColumnWidths, placeholderCollection.LogicalRowHights );
			
			foreach ( WorksheetPlaceholder placeholder in placeholderCollection )
			{
				if( row.HasCell( placeholder.Column ) && row.Cells[placeholder.Column].Hidden )
					continue;

				exporterHelper.currentPos.X = exporterHelper.extentOfCurrentGridObject.X + placeholder.Relative.X;
				exporterHelper.currentPos.Y = exporterHelper.extentOfCurrentGridObject.Y + placeholder.Relative.Y;

				CellExportingEventArgs args = new CellExportingEventArgs( exporterHelper, row, placeholder.Column );
				this.OnCellExporting( args );

				if ( args.Cancel )
					continue;
				
				// Write the value cell into the Excel sheet corresponding to this UltraGridColumn.
				object excelData = WriteValueCell( exporterHelper, row, placeholder.Column, placeholder.Relative);
				
				CellExportedEventArgs exportedEventArgs = new CellExportedEventArgs( exporterHelper, row, placeholder.Column, excelData );
				this.OnCellExported( exportedEventArgs );
				
			} // foreach (WorksheetPlaceholder placeholder in placeholderCollection)
		} // ExportRowValuesCells( UltraGridExporterHelper exporterHelper, UltraGridRow row )

		private static bool IsValueListCell( UltraGridRow row, UltraGridColumn ugColumn )
		{
			if ( row.HasCell( ugColumn ) )
				return ( null != row.Cells[ ugColumn ].ValueListResolved );
			else
				return ( null != ugColumn.ValueList );
		}

		object WriteValueCell( UltraGridExporterHelper exporterHelper, UltraGridRow row, UltraGridColumn ugColumn, Rectangle valueCellRect )
		{
			// First insert the value into the cell.
			//
			object inputValue = null;

			object currentCellData = row.GetCellValue( ugColumn );

			// Value-list and enum cells are exported as their display text, not as the underlying
			// stored value.
			if ( IsValueListCell( row, ugColumn ) || ugColumn.DataType.IsEnum )
			{
				inputValue = row.GetCellText( ugColumn );
			}
			else
			{
				if(currentCellData != null)
				{
					// Values of types not supported by the worksheet are exported as their text.
					inputValue = WorksheetCell.IsCellTypeSupported (currentCellData.GetType() ) ?  currentCellData : row.GetCellText( ugColumn );
				}
			}

			// The column's Case setting applies only to string values; numbers and dates pass
			// through unchanged.
			if(inputValue is string)
			{
				switch(ugColumn.Case)
				{
					case Case.Lower:
					inputValue = ((string)inputValue).ToLower();
					break;

					case Case.Upper:
					inputValue = ((string)inputValue).ToUpper();
					break;
				}
			}

			// Now format this cell.
			IWorksheetCellFormat resolvedCellFormat = this.ResolvedXFCell( exporterHelper, row, ugColumn );

			// store up column format
			object columnFormat;
			// InitializeColumn is raised once per column per export; later cells reuse the cached
			// result. An empty format string is stored as null, so no FormatString is applied.
			if ( !exporterHelper.columnExcelFormats.ContainsKey(ugColumn) )
			{
				InitializeColumnEventArgs args = new InitializeColumnEventArgs(ugColumn.Format, null, ugColumn);
				this.OnInitializeColumn( args );

				if ( args.ExcelFormatStr == "" )
					args.ExcelFormatStr = null;

				exporterHelper.columnExcelFormats.Add( ugColumn, args.ExcelFormatStr);

				columnFormat = args.ExcelFormatStr;
			}
			else
				columnFormat = exporterHelper.columnExcelFormats[ ugColumn ];
			
										
			if ( columnFormat != null)
			{
				// The column format overrides any format string already on the resolved cell
				// format for every cell in that column.
				resolvedCellFormat.FormatString = (string)columnFormat;
			}
			
				
			this.SetRegionRelativeToOrigin( exporterHelper, valueCellRect, 
				inputValue, resolvedCellFormat );
			
			return inputValue;
		} // WriteValueCell ( UltraGridExporterHelper exporterHelper,  UltraGridRow row, UltraGridColumn ugColumn, Rectangle valueCellRect )

		IWorksheetCellFormat ResolvedXFCell( UltraGridExporterHelper exporterHelper, UltraGridRow row, UltraGridColumn column )
		{
			AppearanceData apData = new AppearanceData();
			row.ResolveCellAppearance( column, ref apData, ExcelRelevantPropFlags );
			// Disabled cells use the disabled back and fore colors when set. Without a disabled
			// fore color they fall back to the system GrayText.
			if ( row.GetCellActivationResolved(column) == Activation.Disabled )
			{
				if( !apData.BackColorDisabled.IsEmpty )
					apData.BackColor = apData.BackColorDisabled;
				if (!apData.ForeColorDisabled.IsEmpty)
					apData.ForeColor = apData.ForeColorDisabled;
				else
					apData.ForeColor = System.Drawing.SystemColors.GrayText;
			}
			
			return GetCellFormatFromAppearanceData( exporterHelper, apData );
		}

		IWorksheetCellFormat ResolvedRowAppearance( UltraGridExporterHelper exporterHelper, UltraGridRow row )
		{
			AppearanceData apData = new AppearanceData();
			row.ResolveAppearance( ref apData, ExcelRelevantPropFlags, true );
			return GetCellFormatFromAppearanceData( exporterHelper, apData );
		}

		IWorksheetCellFormat ResolvedHeader( UltraGridExporterHelper exporterHelper, HeaderBase header )
		{
			AppearanceData apData = new AppearanceData();
			header.ResolveAppearance( ref apData, UltraGridExcelExporter.ExcelRelevantPropFlags );
			return GetCellFormatFromAppearanceData( exporterHelper, apData );
		}

		IWorksheetCellFormat ResolvedSummary( UltraGridExporterHelper exporterHelper, SummaryValue summary )
		{
			AppearanceData apData = new AppearanceData();
			AppearancePropFlags apFlags = UltraGridExcelExporter.ExcelRelevantPropFlags;
			summary.ResolveAppearance( ref apData, ref apFlags );
			return GetCellFormatFromAppearanceData( exporterHelper, apData );
		}

		IWorksheetCellFormat ResolvedGroupByRow( UltraGridExporterHelper exporterHelper, UltraGridGroupByRow row )
		{
			AppearanceData apData = new AppearanceData();
			row.ResolveAppearance( ref apData, UltraGridExcelExporter.ExcelRelevantPropFlags );
			return GetCellFormatFromAppearanceData( exporterHelper, apData );
		}

		// Set properties from the resolved appearance.
		IWorksheetCellFormat GetCellFormatFromAppearanceData( UltraGridExporterHelper exporterHelper, AppearanceData apData ) 
		{
			Workbook wb = exporterHelper.CurrentWorksheet.Workbook;
			IWorksheetCellFormat format = wb.CreateNewWorksheetCellFormat();

			// Set background color
			//
			if ( apData.BackColor != Color.Empty && apData.BackColor.ToArgb() != Color.White.ToArgb() )
			{
				format.FillPatternForegroundColor = apData.BackColor;
				format.FillPattern = FillPatternStyle.Solid;
			}
			
			//Set border color for each side.
			//
			if( apData.BorderColor != Color.Empty )
			{
				format.TopBorderColor = format.BottomBorderColor = format.LeftBorderColor = format.RightBorderColor = apData.BorderColor;

				format.LeftBorderStyle = format.RightBorderStyle = format.TopBorderStyle = format.BottomBorderStyle = CellBorderLineStyle.Thin;

			}
			
			// Check to see if the appropriate font properties have been set
			if( apData.HavePropertiesBeenSet( AppearancePropFlags.FontData | AppearancePropFlags.ForeColor ) )
			{
			    // Set font info
			    IWorkbookFont workbookFont = wb.CreateNewWorkbookFont();
			    
				if ( apData.FontData.Name != null )
				{
					workbookFont.Name = apData.FontData.Name;
				}
			
				// Set font size
				if ( (int)(apData.FontData.SizeInPoints *20) != 0 )
				{
					workbookFont.Height = (int)(apData.FontData.SizeInPoints * 20);
				}
				else
				{
					workbookFont.Height = (int)(System.Windows.Forms.Control.DefaultFont.SizeInPoints * 20);
				}

				// Set the color
				workbookFont.Color = apData.ForeColor;

				if ( apData.FontData.Bold == DefaultableBoolean.True )
				{ 
					workbookFont.Bold = ExcelDefaultableBoolean.True;
				}

				if (apData.FontData.Italic == DefaultableBoolean.True )
				{
					workbookFont.Italic = ExcelDefaultableBoolean.True;
				}
				if (apData.FontData.Strikeout == DefaultableBoolean.True)
				{
					workbookFont.Strikeout = ExcelDefaultableBoolean.True;
				}
				if (apData.FontData.Underline == DefaultableBoolean.True)
				{
					workbookFont.UnderlineStyle = FontUnderlineStyle.Single;
				}
			
				// Finally set the font
				format.Font.SetFontFormatting( workbookFont );
			
			}

			// Set Horizontal Alignment properties							
			switch ( apData.TextHAlign )
			{
				case Win.HAlign.Left:
					format.Alignment = HorizontalCellAlignment.Left;
					break;
					
				case Win.HAlign.Right:
					format.Alignment = HorizontalCellAlignment.Right;
					break;
					
				case Win.HAlign.Center:
					format.Alignment = HorizontalCellAlignment.Center;
					break;
					
				// Any other horizontal alignment, including default, maps to Excel's General
				// alignment.
				default:
					format.Alignment = HorizontalCellAlignment.General;
					break;
			}
			
			// Set Vertical Alignment properties
			switch ( apData.TextVAlign )
			{

				case Win.VAlign.Top:
					format.VerticalAlignment = VerticalCellAlignment.Top;
					break;
					
				case Win.VAlign.Middle:
					format.VerticalAlignment = VerticalCellAlignment.Center;
					break;
					
				// Bottom and unresolved vertical alignment both map to Bottom.
				default:
					format.VerticalAlignment = VerticalCellAlignment.Bottom;
					break;


			}			
			
			return format;
		}

		/// <summary>
		/// Check first whether the summaries exist at the specified position.
		/// </summary>
		/// <param name="summaries"></param>
		/// <param name="firstColumn"></param>
		/// <returns></returns>
		bool ColumnSummariesExist( SummaryValuesCollection summaries, UltraGridColumn firstColumn, int level )
		{
			// A summary level exists if any visible column from firstColumn onward has a summary
			// at that level.
			for ( UltraGridColumn ugColumn = firstColumn; ugColumn != null; ugColumn = (ugColumn.GetRelatedVisibleColumn( VisibleRelation.Next ) ) )
			{
				SummaryValue summary = summaries.GetSummaryValueFromPosition( SummaryPosition.UseSummaryPositionColumn, ugColumn, level );
				if ( summary != null )
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Freeform positions are independent of columns; the level exists if any of the left,
		/// center or right summaries is present.
		/// </summary>
		bool FreeformSummariesExist( SummaryValuesCollection summaries, int level,
			out SummaryValue leftSV, out SummaryValue centerSV, out SummaryValue rightSV )
		{
			leftSV   = summaries.GetSummaryValueFromPosition( SummaryPosition.Left,   null, level );
			centerSV = summaries.GetSummaryValueFromPosition( SummaryPosition.Center, null, level );
			rightSV  = summaries.GetSummaryValueFromPosition( SummaryPosition.Right,  null, level );

			return( leftSV != null || centerSV != null || rightSV != null );
		}

		/// <summary>
		/// Export the optional summary caption for the grid 
		/// </summary>
		/// <param name="exporterHelper"></param>
		/// <param name="summaries"></param>
		/// <param name="defaultSummaryFormatting"></param>
		void ExportSummaryCaptionRow( UltraGridExporterHelper exporterHelper,
									  SummaryValuesCollection summaries,
									  IWorksheetCellFormat defaultSummaryFormatting )
		{
			SummaryRowExportingEventArgs summaryRowExportingArgs;
			summaryRowExportingArgs = new SummaryRowExportingEventArgs( exporterHelper, summaries, -1);
			this.OnSummaryRowExporting( summaryRowExportingArgs );

			if (summaryRowExportingArgs.Cancel)
				return;

			SummaryCellExportingEventArgs summaryCellExportingArgs;
			summaryCellExportingArgs = new SummaryCellExportingEventArgs(exporterHelper, null, -1);
			this.OnSummaryCellExporting( summaryCellExportingArgs );

			// Under TruncateData the caption cell is cancelled but the row is still outlined and
			// counted, so later rows keep their positions.
			if (exporterHelper.currentPos.Y >= 1 << 16)
			{
				if( fileLimitBehaviour == FileLimitBehaviour.TruncateData )	
					summaryCellExportingArgs.Cancel = true ;
				else
					throw new Exception( SR.GetString("LER_MaxExcelRowCountLimit"));
			}				

			if (exporterHelper.currentPos.X + exporterHelper.extentOfCurrentGridObject.Width - 1 >= 1 << 8)
			{
				if( fileLimitBehaviour == FileLimitBehaviour.TruncateData )
					summaryCellExportingArgs.Cancel = true ;
				else
					throw new Exception( SR.GetString("LER_MaxExcelColumnCountLimit"));
			}				

			if ( !summaryCellExportingArgs.Cancel )
			{
				// Now export the summary Caption here.
				//
				WorksheetCell workbookCell = exporterHelper.CurrentWorksheet.Rows[ exporterHelper.currentPos.Y ].
							Cells[ exporterHelper.currentPos.X];

				exporterHelper.CurrentWorksheet.MergedCellsRegions.Add( exporterHelper.currentPos.Y, 
					exporterHelper.currentPos.X, exporterHelper.currentPos.Y, 
					exporterHelper.currentPos.X + exporterHelper.extentOfCurrentGridObject.Width - 1);
				
				workbookCell.Value = summaries.SummaryFooterCaptionResolved;
				workbookCell.CellFormat.SetFormatting( defaultSummaryFormatting );

				SummaryCellExportedEventArgs summaryCellExportedArgs;
				summaryCellExportedArgs = new SummaryCellExportedEventArgs(exporterHelper, null, -1);
				this.OnSummaryCellExported( summaryCellExportedArgs );
			}

			// Make the row pointers in the gridworksheet up to date.
			this.SetCollapsedRow( exporterHelper.CurrentWorksheet, 
				exporterHelper.currentPos.Y, 
				exporterHelper.HierarchyLevel);
			this.IncreaseCurrentRow( exporterHelper, 1 );

			SummaryRowExportedEventArgs summaryRowExportedArgs;
			summaryRowExportedArgs = new SummaryRowExportedEventArgs(exporterHelper, summaries, -1);
			this.OnSummaryRowExported( summaryRowExportedArgs );
		}

		void ExportSummaryCell( UltraGridExporterHelper exporterHelper, SummaryValue summary, int summaryLevel,
			IWorksheetCellFormat defaultSummaryFormatting, Rectangle summaryRect )
		{
			exporterHelper.currentPos.X = exporterHelper.extentOfCurrentGridObject.X + summaryRect.X;
			exporterHelper.currentPos.Y = exporterHelper.extentOfCurrentGridObject.Y + summaryRect.Y;

			SummaryCellExportingEventArgs exportingArgs = new SummaryCellExportingEventArgs(exporterHelper, summary, summaryLevel);
			this.OnSummaryCellExporting( exportingArgs );

			if ( exportingArgs.Cancel )
				return;

			// Now export the cell summary data.
			//
			object writeValue;
			IWorksheetCellFormat writeFormat;

			// Positions without a summary are still written, with a null value and the footer
			// formatting, so the footer looks continuous.
			if ( summary != null )
			{
				writeValue = summary.SummaryText;
				writeFormat = this.ResolvedSummary( exporterHelper, summary );
			}
			else
			{
				writeValue = null;
				writeFormat = defaultSummaryFormatting;
			}

			this.SetRegionRelativeToOrigin( exporterHelper, summaryRect, writeValue, writeFormat );

			SummaryCellExportedEventArgs exportedArgs = new SummaryCellExportedEventArgs(exporterHelper, summary, summaryLevel);
			this.OnSummaryCellExported( exportedArgs );
		}

		void ProcessSummaryRows( UltraGridExporterHelper exporterHelper, 
			UltraGridRow row, UltraGridBand band, RowsCollection rowsCollection )
		{
			SummaryValuesCollection summaries = rowsCollection.SummaryValues;

			// Resolve the appearance of the summary rows
			//
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags propFlags = ExcelRelevantPropFlags;
			summaries.ResolveSummaryFooterAppearance( ref appData, ref propFlags );
			IWorksheetCellFormat defaultSummaryFormatting = this.GetCellFormatFromAppearanceData( exporterHelper, appData );

			UltraGridColumn firstVisibleCol = band.GetFirstVisibleCol( null, true ).GetRelatedVisibleColumn( VisibleRelation.First );
			
			bool summaryCaptionRowExported = false; 
			
			// Column summary rows are numbered by level until a level has no summary in any
			// visible column. The caption row goes in before the first one, at most once.
			for ( int i = 0; this.ColumnSummariesExist( summaries, firstVisibleCol, i ); i++ )
			{
				// First row is of Summary Caption which needs explicit processing to do the rest are simple.
				//
				if ( !summaryCaptionRowExported && i == 0 && summaries.SummaryFooterCaptionVisibleResolved )
				{
					this.ExportSummaryCaptionRow( exporterHelper, summaries, defaultSummaryFormatting );
					summaryCaptionRowExported = true;
				}

				SummaryRowExportingEventArgs summaryRowExportingArgs;
				
				summaryRowExportingArgs = new SummaryRowExportingEventArgs( exporterHelper, summaries, i);
				this.OnSummaryRowExporting( summaryRowExportingArgs );

				if (summaryRowExportingArgs.Cancel)
				{
					// With a row layout, only level 0 is exported, so cancelling it ends the
					// column-summary rows.
					if(i == 0 && band.UseRowLayout)
						break;

					continue;
				}

				exporterHelper.extentOfCurrentGridObject.Location = exporterHelper.currentPos;


				if ( band.UseRowLayout && (band.RowLayoutLabelStyle == RowLayoutLabelStyle.WithCellData) )
				{
					this.ExportColumnHeaderCells( exporterHelper, row, band, false );

					// Need to restore the old copy since the current position may have been changed
					// when we exported the caption
					exporterHelper.currentPos = exporterHelper.extentOfCurrentGridObject.Location;
				}

				// Summary placeholders use the values rectangles, so each summary lines up under
				// its column's cells.
				WorksheetPlaceholderCollection placeholderCollection = new WorksheetPlaceholderCollection( band, PlaceholderType.Summaries, null );
				this.SetColumnWidthsAndRowHeights( exporterHelper, row, null, placeholderCollection.LogicalRowHights );

				foreach ( WorksheetPlaceholder placeholder in placeholderCollection )
				{
					SummaryValue ugSummary;

					    ugSummary = summaries.GetSummaryValueFromPosition( 
							SummaryPosition.UseSummaryPositionColumn, placeholder.Column, i);
					
					this.ExportSummaryCell( exporterHelper, ugSummary, i, defaultSummaryFormatting, placeholder.Relative );
				}

				this.SetCollapsedRows( exporterHelper.CurrentWorksheet, 
					exporterHelper.extentOfCurrentGridObject.Y, 
					exporterHelper.extentOfCurrentGridObject.Bottom - 1, 
					exporterHelper.HierarchyLevel);	

				// Reset currentPos coord to where it should start
				exporterHelper.currentPos = exporterHelper.extentOfCurrentGridObject.Location;
				
				// Now increase currentRow count by this much absolutely.
				this.IncreaseCurrentRow( exporterHelper, exporterHelper.extentOfCurrentGridObject.Height );

				{
					SummaryRowExportedEventArgs summaryRowExportedArgs;
					summaryRowExportedArgs = new SummaryRowExportedEventArgs(exporterHelper, summaries, i);
					this.OnSummaryRowExported( summaryRowExportedArgs );
				}

				// Only the first summary row is exported when the band uses a row layout.
				if(i == 0 && band.UseRowLayout)
					break;
			}

			// Now for the freeform summaries
			//
			// first reset the vertical span to 1 cause we're merging the three spans together into a Wb cell merged
			// horizontally.
			exporterHelper.extentOfCurrentGridObject.Height = 1;

			SummaryValue leftSummary, centerSummary, rightSummary;
			for ( int i = 0; this.FreeformSummariesExist( summaries, i, out leftSummary, 
				out centerSummary, out rightSummary ); i++ )
			{
				// First row is of Summary Caption which needs explicit processing to do the rest are simple.
				//
				if ( !summaryCaptionRowExported && i == 0 && summaries.SummaryFooterCaptionVisibleResolved )
				{
					ExportSummaryCaptionRow( exporterHelper, summaries, defaultSummaryFormatting );
					summaryCaptionRowExported = true;
				}

				SummaryRowExportingEventArgs summaryRowExportingArgs;
				
				summaryRowExportingArgs = new SummaryRowExportingEventArgs( exporterHelper, summaries, i);
				this.OnSummaryRowExporting( summaryRowExportingArgs );

				if (summaryRowExportingArgs.Cancel)
					continue;

				exporterHelper.extentOfCurrentGridObject.Location = exporterHelper.currentPos;

				// For a single cell the span is at least 1.
				int cellSpan = Math.Max(1, exporterHelper.extentOfCurrentGridObject.Width / 3 );
				
				Rectangle leftCell			= new Rectangle( 0,             0, cellSpan, 1 );
				Rectangle centerCell		= new Rectangle( cellSpan,      0, cellSpan, 1 );
				Rectangle rightCell			= new Rectangle( 2 * cellSpan, 0, 
				    exporterHelper.extentOfCurrentGridObject.Width - 2 * cellSpan, 1 );
				

				// Export the summary cells one by one.
				ExportSummaryCell( exporterHelper, leftSummary,   i, defaultSummaryFormatting, leftCell );
				ExportSummaryCell( exporterHelper, centerSummary, i, defaultSummaryFormatting, centerCell);
				ExportSummaryCell( exporterHelper, rightSummary,  i, defaultSummaryFormatting, rightCell);		

				this.SetCollapsedRows( exporterHelper.CurrentWorksheet, 
					exporterHelper.extentOfCurrentGridObject.Y, 
					exporterHelper.extentOfCurrentGridObject.Bottom - 1, 
					exporterHelper.HierarchyLevel);				

				// Reset currentPos coord to where it should start
				exporterHelper.currentPos = exporterHelper.extentOfCurrentGridObject.Location;
				
				// Now increase currentRow count by this much absolutely.
				this.IncreaseCurrentRow( exporterHelper, exporterHelper.extentOfCurrentGridObject.Height );

				{
					SummaryRowExportedEventArgs summaryRowExportedArgs;
					summaryRowExportedArgs = new SummaryRowExportedEventArgs(exporterHelper, summaries, i);
					this.OnSummaryRowExported( summaryRowExportedArgs );
				}
			}
		}
		#endregion

		[DllImport("Gdi32", CharSet = CharSet.Auto)]
		private static extern bool GetTextMetrics(IntPtr hdc, out TEXTMETRIC textmetric);

		private static bool UnsafeGetTextMetrics( IntPtr hdc, out TEXTMETRIC textmetric )
		{
			return GetTextMetrics( hdc, out textmetric );
		}


		#region UltraGridExcelExporter Events

		#region BeginExport

		/// <summary>
		/// This event is called when the export process is started.
		/// </summary>
		/// <remarks><i>Note: To exit the export operation, use the Cancel member of the <see cref="Infragistics.Win.UltraWinGrid.ExcelExport.BeginExportEventArgs">BeginExportEventArgs</see>.</i></remarks>
		[LocalizedDescription("LDR_UltraGridExcelExporter_E_BeginExport")]
		public event BeginExportEventHandler BeginExport;


		/// <summary>
		/// Raised before the export operation begins
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnBeginExport( BeginExportEventArgs e )
		{
			if ( this.BeginExport != null )
				this.BeginExport( this, e );
		}

		#endregion // BeginExport
     
		#region InitializeRow
		/// <summary>
		/// This event is called when a row is about to be exported.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridExcelExporter_E_InitializeRow")]
		public event InitializeRowEventHandler InitializeRow;

		/// <summary>
		/// Raised immediately before a row is exported
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnInitializeRow( ExcelExportInitializeRowEventArgs e )
		{
			if ( this.InitializeRow != null )
				this.InitializeRow( this, e );
		}
		#endregion // InitializeRow

		#region RowExporting
		/// <summary>
		/// This event is called when a grid row is about to be exported to the Excel worksheet. It gives you the ability to cancel by letting you set the Cancel property.
		/// The Cancel is defaulted to false.
		/// </summary>
		/// <remarks><i>Note: To exit the export operation, use the Cancel member of the <see cref="Infragistics.Win.UltraWinGrid.ExcelExport.RowExportingEventArgs">RowExportingEventArgs</see>.</i></remarks>
		[LocalizedDescription("LDR_UltraGridExcelExporter_E_RowExporting")]
		public event RowExportingEventHandler RowExporting;

		/// <summary>
		/// Raised before a row is exported
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnRowExporting( RowExportingEventArgs e )
		{
			if ( this.RowExporting != null )
				this.RowExporting( this, e );
		}


		#endregion

		#region RowExported

		/// <summary>
		/// This event is called after a grid row is exported into the Excel worksheet.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridExcelExporter_E_RowExported")]
		public event RowExportedEventHandler RowExported;

		/// <summary>
		/// Raised after a row has been exported
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnRowExported( RowExportedEventArgs e )
		{
			if ( this.RowExported != null )
				this.RowExported( this, e );
		}

		#endregion

		#region SummaryRowExporting

		/// <summary>
		/// This event is called when a grid summary row is about to be written to the Excel worksheet.
		/// </summary>
		/// <remarks><i>Note: To exit the export operation, use the Cancel member of the <see cref="Infragistics.Win.UltraWinGrid.ExcelExport.SummaryRowExportingEventArgs">SummaryRowExportingEventArgs</see>.</i></remarks>
		[LocalizedDescription("LDR_UltraGridExcelExporter_E_SummaryRowExporting")]
		public event SummaryRowExportingEventHandler SummaryRowExporting;

		/// <summary>
		/// Raised before a summary row is exported
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnSummaryRowExporting( SummaryRowExportingEventArgs e )
		{
			if ( this.SummaryRowExporting != null )
				this.SummaryRowExporting( this, e );
		}

		#endregion

		#region SummaryRowExported

		/// <summary>
		/// This event is called after a grid summary row is written to the Excel worksheet.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridExcelExporter_E_SummaryRowExported")]
		public event SummaryRowExportedEventHandler SummaryRowExported;

		/// <summary>
		/// Raised after a summary has been exported
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnSummaryRowExported( SummaryRowExportedEventArgs e )
		{
			if ( this.SummaryRowExported != null )
				this.SummaryRowExported( this, e );
		}

		#endregion

		#region HeaderRowExporting

		/// <summary>
		/// This event is called when grid column or band header is about to be written to the Excel worksheet.
		/// </summary>
		/// <remarks><i>Note: To exit the export operation, use the Cancel member of the <see cref="Infragistics.Win.UltraWinGrid.ExcelExport.HeaderRowExportingEventArgs">HeaderRowExportingEventArgs</see>.</i></remarks>
		[LocalizedDescription("LDR_UltraGridExcelExporter_E_HeaderRowExporting")]
		public event HeaderRowExportingEventHandler HeaderRowExporting;

		/// <summary>
		/// Raised before a band or column header row is exported.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnHeaderRowExporting( HeaderRowExportingEventArgs e )
		{
			if ( this.HeaderRowExporting != null )
				this.HeaderRowExporting( this, e );
		}

		#endregion

		#region HeaderRowExported

		/// <summary>
		/// This event is called after a grid column or band header is written to the Excel worksheet.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridExcelExporter_E_HeaderRowExported")]
		public event HeaderRowExportedEventHandler HeaderRowExported;

		/// <summary>
		/// Raised after a band or column header row has been exported.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnHeaderRowExported( HeaderRowExportedEventArgs e )
		{
			if ( this.HeaderRowExported != null )
				this.HeaderRowExported( this, e );
		}


		#endregion

		#region CellExporting

		/// <summary>
		/// This event is called when a grid value cell is about to be written to the Excel worksheet.
		/// </summary>
		/// <remarks><i>Note: To exit the export operation, use the Cancel member of the <see cref="Infragistics.Win.UltraWinGrid.ExcelExport.CellExportingEventArgs">CellExportingEventArgs</see>.</i></remarks>
		[LocalizedDescription("LDR_UltraGridExcelExporter_E_CellExporting")]
		public event CellExportingEventHandler CellExporting;

		/// <summary>
		/// Raised before a cell is exported
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnCellExporting( CellExportingEventArgs e )
		{
			if ( this.CellExporting != null )
				this.CellExporting( this, e );
		}

		#endregion

		#region CellExported

		/// <summary>
		/// This event is called after a grid value cell is written to the Excel worksheet.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridExcelExporter_E_CellExported")]
		public event CellExportedEventHandler CellExported;

		/// <summary>
		/// Raised after a cell has been exported
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnCellExported( CellExportedEventArgs e )
		{
			if ( this.CellExported != null )
				this.CellExported( this, e );
		}

		#endregion

		#region HeaderCellExporting

		/// <summary>
		/// This event is called when a grid column or band header cell is about to be written to the Excel worksheet.
		/// </summary>
		/// <remarks><i>Note: To exit the export operation, use the Cancel member of the <see cref="Infragistics.Win.UltraWinGrid.ExcelExport.HeaderCellExportingEventArgs">HeaderCellExportingEventArgs</see>.</i></remarks>
		[LocalizedDescription("LDR_UltraGridExcelExporter_E_HeaderCellExporting")]
		public event HeaderCellExportingEventHandler HeaderCellExporting;

		/// <summary>
		/// Raised before a band or column header is exported.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnHeaderCellExporting( HeaderCellExportingEventArgs e )
		{
			if ( this.HeaderCellExporting != null )
				this.HeaderCellExporting( this, e );
		}

		#endregion

		#region HeaderCellExported

		/// <summary>
		/// This event is called after grid column or band header cell is written to the Excel worksheet.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridExcelExporter_E_HeaderCellExported")]
		public event HeaderCellExportedEventHandler HeaderCellExported;

		/// <summary>
		/// Raised after a band or column header is exported.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnHeaderCellExported( HeaderCellExportedEventArgs e )
		{
			if ( this.HeaderCellExported != null )
				this.HeaderCellExported( this, e );
		}

		
		#endregion

		#region SummaryCellExporting

		/// <summary>
		/// This event is called when a grid summary value cell is about to be written to the Excel worksheet.
		/// </summary>
		/// <remarks><i>Note: To exit the export operation, use the Cancel member of the <see cref="Infragistics.Win.UltraWinGrid.ExcelExport.SummaryCellExportingEventArgs">SummaryCellExportingEventArgs</see>.</i></remarks>
		[LocalizedDescription("LDR_UltraGridExcelExporter_E_SummaryCellExporting")]
		public event SummaryCellExportingEventHandler SummaryCellExporting;

		/// <summary>
		/// Raised before a summary value cell is exported.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnSummaryCellExporting( SummaryCellExportingEventArgs e )
		{
			if ( this.SummaryCellExporting != null )
				this.SummaryCellExporting( this, e );
		}

		#endregion

		#region SummaryCellExported

		/// <summary>
		/// This event is called after a grid summary value cell is written to the Excel worksheet.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridExcelExporter_E_SummaryCellExported")]
		public event SummaryCellExportedEventHandler SummaryCellExported;

		/// <summary>
		/// Raised after a summary value cell has been exported.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnSummaryCellExported( SummaryCellExportedEventArgs e )
		{
			if ( this.SummaryCellExported != null )
				this.SummaryCellExported( this, e );
		}

		#endregion

		#region EndExport

		/// <summary>
		/// This event is called when the export process is completed.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridExcelExporter_E_EndExport")]
		public event EndExportEventHandler EndExport;

		/// <summary>
		/// Raised when export process is done.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnEndExport( EndExportEventArgs e )
		{
			if ( this.EndExport != null )
				this.EndExport( this, e );
		}

		#endregion

		#region InitializeColumn

		/// <summary>
		/// This event is called when the exporter is exporting the columns that are displayed.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridExcelExporter_E_InitializeColumn")]
		public event InitializeColumnEventHandler InitializeColumn;

		/// <summary>
		/// Raised when the Excel format of a column is initialized.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnInitializeColumn( InitializeColumnEventArgs e )
		{
			if ( this.InitializeColumn != null )
				this.InitializeColumn( this, e );
		}

		#endregion InitializeColumn

		#endregion // UltraGridExcelExporter Events

		#region About

		/// <summary>
		/// Displays the About dialog at design time.
		/// </summary>
		[ LocalizedCategory("LC_Design"),
		  MergableProperty(false),
		  EditorBrowsable(EditorBrowsableState.Never),
		  Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor)),
		  LocalizedDescription("LD_MenuItemInfo_P_About"),
		  DesignOnly(true),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		  ParenthesizePropertyName(true) ]
		public object About
		{
			get { return null; }
		}

		#endregion // About

		#region License
		/// <summary>
		/// Returns the license
		/// </summary>
		Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get { return this.license; }
		}
		#endregion // License
	}
}
