using System;
using Infragistics.Shared;

namespace Infragistics.Excel
{
    /// <summary>
    /// Collection of <see cref="WorksheetMergedCellsRegion"/> objects.
    /// </summary>
    public class WorksheetMergedCellsRegionCollection : System.Collections.IEnumerable
    {
        /// <summary>
		/// Returns true only if the specified region will overlap with a merged region in the collection .
		/// </summary>
		/// <param name="firstRow">The first row of the desired merged cells region.</param>
		/// <param name="firstColumn">The first column of the desired merged cells region.</param>
		/// <param name="lastRow">The last row of the desired merged cells region.</param>
		/// <param name="lastColumn">The last column of the desired merged cells region.</param>
		/// <returns>True if the specified region overlaps with a merged region. False otherwise.</returns>
        public bool IsOverlappingWithMergedRegion( int firstRow, int firstColumn, int lastRow, int lastColumn )
        {
			// Rows are 0..65535 and columns 0..255; the region must not be inverted. A single cell
			// (firstRow == lastRow, firstColumn == lastColumn) is accepted.
			if (firstRow < 0 || firstColumn < 0 || lastRow >= 65536 || 
				lastColumn >= 256 || firstRow > lastRow || firstColumn > lastColumn)
			{
				throw new Exception(SR.GetString("LER_Exception_BadArgumentsForMergedRegion") + 
					" firstRow:" + firstRow + " firstColumn:" + firstColumn + " lastRow:" + 
					lastRow + " lastColumn:" + lastColumn);
			}

			// Return true if we find a non-null associated merged cells region 
			//
            for ( int row = firstRow; row <= lastRow; row++ )
            {
                for ( int col = firstColumn; col <= lastColumn; col++ )
                {
                    // Every cell in the rectangle is fetched through the row and cell indexers, so
                    // a 10x10 region touches 100 cells even if none overlap.
                    WorksheetCell wsCell = parentWorksheet.Rows[row].Cells[col];
                    if ( null != wsCell.AssociatedMergedCellsRegion )
                        return true;
                }
            }
            // Only cells inside the given bounds are checked, so a region that merely borders an
            // existing one does not count as overlapping.
            return false;
        }

		/// <summary>
		/// Adds a new merged cells region to the collection.  The first cell is the top/left cell (i.e. the value of this cell is displayed in the merged region).
		/// </summary>
		/// <param name="firstRow">The first row of the desired merged cells region.</param>
		/// <param name="firstColumn">The first column of the desired merged cells region.</param>
		/// <param name="lastRow">The last row of the desired merged cells region.</param>
		/// <param name="lastColumn">The last column of the desired merged cells region.</param>
		/// <returns>The new worksheet merged cells region.</returns>
		public WorksheetMergedCellsRegion Add( int firstRow, int firstColumn, int lastRow, int lastColumn )
		{
			// Same bounds rule as IsOverlappingWithMergedRegion. A bad rectangle throws before
			// anything is added.
			if (firstRow < 0 || firstColumn < 0 || lastRow >= 65536 || 
				lastColumn >= 256 || firstRow > lastRow || firstColumn > lastColumn)
			{
				throw new Exception(SR.GetString("LER_Exception_BadArgumentsForMergedRegion") + 
					" firstRow:" + firstRow + " firstColumn:" + firstColumn + " lastRow:" + 
					lastRow + " lastColumn:" + lastColumn);
			}

			// An overlap is refused before anything is added or any cell is changed.
			if (IsOverlappingWithMergedRegion(firstRow, firstColumn, lastRow, lastColumn))
				throw new Exception(SR.GetString("LER_Exception_MergedRegionsOverlap"));

			WorksheetMergedCellsRegion wsMergedCellsRegion = new WorksheetMergedCellsRegion(firstRow, firstColumn, lastRow, lastColumn, parentWorksheet.Workbook.CellFormats);
			internalCollection.Add(wsMergedCellsRegion);

		        // Iterate over the merged region bounding rectangle and for each non-null cell see if
		        // it has an associated region that's occupied by this new merged cells region being added.
		        //
		        for (int row = firstRow; row <= lastRow; row++)
		        {
			        for (int col = firstColumn; col <= lastColumn; col++)
			        {
				        WorksheetCell wsCell = parentWorksheet.Rows[row].Cells[col];

				        // The scan above has already refused any overlap.
				        if (wsCell.AssociatedMergedCellsRegion != null)
					        throw new Exception(SR.GetString("LER_Exception_MergedRegionsOverlap"));

				        // Carry any non-default formatting and the first non-null value of the
				        // cells over to the merged region.
				        //
                        if ( !((WorksheetCellFormatProxy)wsCell.CellFormat).HasDefaultValue && ((WorksheetCellFormatProxy)wsMergedCellsRegion.CellFormat).HasDefaultValue )
                        {
                            // Formatting is taken only while the region's format still holds the
                            // default, so the first non-default cell in row-major order wins.
                            // Later cells' formats are ignored.
                            wsMergedCellsRegion.CellFormat.SetFormatting( (IWorksheetCellFormat)wsCell.CellFormat );
                        }

                        // The first non-null value in row-major order (top-left first) becomes the
                        // region's value.
                        if ( wsCell.Value != null && wsMergedCellsRegion.Value == null )
                            wsMergedCellsRegion.Value = wsCell.Value;

				        // Marking the cell last means it is not seen as overlapping its own region
				        // during this loop.
				        wsCell.SetMergedCell(wsMergedCellsRegion);         
			        }
		        }
		    
			return wsMergedCellsRegion;
		}

		internal WorksheetMergedCellsRegionCollection(Worksheet parentWorksheet)
        {
            this.parentWorksheet = parentWorksheet;
            this.internalCollection = new System.Collections.ArrayList();
        }

        /// <summary>
        /// The number of merged regions in the collection.
        /// </summary>
        public int Count
        {
            get{ return internalCollection.Count; }
        }

        /// <summary>
        /// Returns an enumerator to iterate the collection.
        /// </summary>
        /// <returns>An enumerator.</returns>
        public System.Collections.IEnumerator GetEnumerator()
        {
            return internalCollection.GetEnumerator();
        }

        /// <summary>
        /// Exposed indexer.
        /// </summary>
        public WorksheetMergedCellsRegion this[int index]
        {
            // Indexes follow the order regions were added.
            get{ return (WorksheetMergedCellsRegion)internalCollection[index]; }
        }

		private System.Collections.ArrayList internalCollection;
		private Worksheet parentWorksheet;

    } // WorksheetMergedCellsRegionCollection

} // namespace Infragistics.Excel
