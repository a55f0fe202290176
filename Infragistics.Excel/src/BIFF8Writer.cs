namespace Infragistics.Excel
{
	#region Using Directives

	using System;
	using System.Collections;
	using System.IO;
    using System.Text;
	using System.Security;
	using System.Security.Permissions;

	#endregion // Using Directives

	/// <summary>
	/// The BIFF8Writer class represents a class that is used to encode <see cref="Workbook"/> data to a BIFF8 workbook stream (xls file).
	/// </summary>
	public class BIFF8Writer
	{
		#region Nested Data Structures

		/// <summary>
		/// Per-save scratch state; it is created for one write and its tags are cleared by
		/// EraseTemporaryData afterwards.
		/// </summary>
		private class TemporaryWriterData
		{
			public Workbook Workbook;

			public BIFFRecordset MainBIFFStream;
			public ArrayList ExtraCellFormats;
			public ushort CurrentCellFormatExcelIndex;
            /// <summary>
            /// Shared string table that collects strings while the worksheets are written; it must
            /// be complete before the globals substream is emitted.
            /// </summary>
            public SST SSTRecord;

			public TemporaryWriterData(Workbook wb)
			{
				this.Workbook = wb;
				this.MainBIFFStream = new BIFFRecordset();
				this.ExtraCellFormats = new ArrayList();
				// XF indexes 0 to 20 are taken by the records written in DefaultExtendedFormats,
				// so the first workbook-specific format gets index 21.
				this.CurrentCellFormatExcelIndex = 21; // first 21 are built in
                this.SSTRecord = new SST();
			}
		}

		#endregion // Nested Data Structures 


		private BIFF8Writer() {}

		/// <summary>
		/// Writes a <see cref="Workbook"/> to a file as a BIFF8 workbook stream (xls file).
		/// </summary>
		public static void WriteWorkbookToFile(Workbook workbook, string fileName)
		{
			// Builds all records, fixes internal offsets, serializes to memory, then hands the
			// bytes to the compound document writer.
			TemporaryWriterData wd = new TemporaryWriterData(workbook);

			try
			{
				WorkbookToBIFF(wd);
			}
			catch
			{
				// a save that fails midway leaves no tags for the next save to reuse
				EraseTemporaryData(wd);
				throw;
			}

			// Offsets between records can only be filled in once every record is present, so this
			// must follow WorkbookToBIFF and precede Write.
			wd.MainBIFFStream.FixInternalFilePointers();

			MemoryStream bigStream = new MemoryStream();
            BinaryWriter bigBS = new BinaryWriter(bigStream, new UnicodeEncoding());
			wd.MainBIFFStream.Write(bigBS);

			// now that we know the size of the stream we can align it to 512-byte boundaries
			// and make sure at least 4096 bytes go to the underlying stream
			int finalSize = (int)Math.Max( (bigStream.Length + 511L) >> 9 << 9, 4096L );
			// Setting Capacity keeps the existing bytes, and GetBuffer later returns the whole
			// padded buffer, so the stored stream has the padded length.
			bigStream.Capacity = finalSize;

			// close the stuff
			bigBS.Close();
			bigStream.Close();

			// Clears format and font tags so that a later save of the same workbook assigns
			// indexes afresh instead of reusing stale ones.
			EraseTemporaryData(wd);

			// GetBuffer still works after Close on a MemoryStream and returns the underlying
			// array, including the zero padding.
			byte[] finalData = bigStream.GetBuffer();

			// now write the real stuff
			OLE2StructuredStorage implementation;

			const int LIMIT = 7143424; // cutoff point between Managed and Ole2 providers

			// The provider is chosen by the padded size, so a stream of exactly LIMIT bytes still
			// goes through the Managed provider.
			if (finalSize <= LIMIT)
			// smaller files are written by the Managed implementation
				implementation = OLE2StructuredStorage.GetImplementation( OLE2StructuredStorage.StorageProviderType.Managed );
			else
			// larger files are written by the Ole2 implementation
				implementation = OLE2StructuredStorage.GetImplementation( OLE2StructuredStorage.StorageProviderType.Ole2 );
						
			implementation.CreateFileWithStream(fileName, "Workbook", finalData);
		}

		/// <summary>
		/// Returns the principal's name, else the user name, or "?" when the lookup throws; the
		/// name is used only in the error message.
		/// </summary>
		private static string GetUserIdentity()
		{
			string name = "?";
			try
			{
				name = System.Threading.Thread.CurrentPrincipal.Identity.Name;
				if (name.Length == 0)
				{
					name = System.Environment.UserName;
				}
			}
			catch(Exception)
			{
			}
			return name;
		}

		/// <summary>
		/// Yields "?" if reading TMP throws and null if the variable is unset; it is used only to
		/// fill the error message.
		/// </summary>
		private static string GetTempPath()
		{
			string path = "?";
			try
			{
				path = Environment.GetEnvironmentVariable("TMP");
			}
			catch(Exception)
			{
			}
			return path;
		}

		/// <summary>
		/// Writes a <see cref="Workbook"/> to a stream as a BIFF8 workbook stream (xls file).
		/// </summary>
		public static void WriteWorkbookToStream(Workbook workbook, Stream outStream)
		{
			// Writes to a temporary file first and then copies it, so the caller needs write
			// access to the temp directory.
			string tempPath = null;
			try
			{
				tempPath = Path.GetTempFileName();
			}
			catch (IOException exc)
			{
				// Both failure paths are wrapped in an IOException whose message reports the temp
				// path and user, with the original exception kept as the inner one.
				IOException innerException = new IOException(string.Format(Infragistics.Shared.SR.GetString("LER_Exception_InsufficientPrivilegesOnTempDir"), GetTempPath(), GetUserIdentity()), exc);
				throw innerException;
			}
			catch (UnauthorizedAccessException exc)
			{
				IOException innerException = new IOException(string.Format(Infragistics.Shared.SR.GetString("LER_Exception_InsufficientPrivilegesOnTempDir"), GetTempPath(), GetUserIdentity()), exc);
				throw innerException;
			}

			FileStream fileStream = null;

			try
			{
                // WriteWorkbookToFile fills and closes the temp file, so it must finish before the
                // file is reopened for reading.
                WriteWorkbookToFile(workbook, tempPath);
				fileStream = new FileStream(tempPath, FileMode.Open);
			}
			catch (UnauthorizedAccessException exc)
			{
				IOException innerException = new IOException(string.Format(Infragistics.Shared.SR.GetString("LER_Exception_InsufficientPrivilegesOnTempDir"), GetTempPath(), GetUserIdentity()), exc);
				throw innerException;
			}

			int i;

			// Copies byte by byte into the caller's stream and leaves that stream open and
			// unflushed.
			while ((i = fileStream.ReadByte()) != -1)
			{
				outStream.WriteByte((byte)i);
			}
			fileStream.Close();

			try
			{
				// A delete failure caused by permissions is ignored, which leaves the temp file
				// behind.
				File.Delete(tempPath);
			}
			catch (UnauthorizedAccessException)
			{
			}
		}

		/// <summary>
		/// Writes a <see cref="Workbook"/> to a stream as a BIFF8 workbook stream (xls file).
		/// </summary>
		public static void WriteWorkbookToStreamEx(Workbook workbook, Stream outStream)
		{
			// Same pipeline as WriteWorkbookToFile, but with no temporary file and no switch to
			// the Ole2 provider.
			TemporaryWriterData wd = new TemporaryWriterData(workbook);

			try
			{
				WorkbookToBIFF(wd);
			}
			catch
			{
				EraseTemporaryData(wd);
				throw;
			}

			wd.MainBIFFStream.FixInternalFilePointers();

			MemoryStream bigStream = new MemoryStream();
            BinaryWriter bigBS = new BinaryWriter(bigStream, new UnicodeEncoding());
			wd.MainBIFFStream.Write(bigBS);

			// now that we know the size of the stream we can align it to 512-byte boundaries
			// and make sure at least 4096 bytes go to the underlying stream
			bigStream.Capacity = (int)Math.Max( (bigStream.Length + 511L) >> 9 << 9, 4096L );

			// close the stuff
			bigBS.Close();
			bigStream.Close();

			EraseTemporaryData(wd);
			byte[] finalData = bigStream.GetBuffer();

			// now write the real stuff
			OLE2StructuredStorage implementation = OLE2StructuredStorage.GetImplementation( OLE2StructuredStorage.StorageProviderType.Managed );
			
			implementation.CreateFileWithStream(outStream, "Workbook", finalData);
		}

		/// <summary>
		/// Worksheets are built before the globals because building them fills the shared string
		/// table and the extra cell formats that the globals write out.
		/// </summary>
		private static void WorkbookToBIFF(TemporaryWriterData wd)
        {
			// Keeps each sheet's records apart until the globals substream, which must come first
			// in the stream, has been added.
			BIFFRecordset [] wsbrs = new BIFFRecordset[(uint)wd.Workbook.Worksheets.Count];

			// FIRST - generate the worksheet streams (this depends on the final value of the SST record which keeps only unique strings)
			for (int wsCounter = 0; wsCounter < wd.Workbook.Worksheets.Count; wsCounter++)
			{
				wsbrs[wsCounter] = new BIFFRecordset();
				BIFF8Writer.WriteWorksheet(wd, wd.Workbook.Worksheets[wsCounter], wsbrs[wsCounter]);
			}

			// SECOND - we can now create the globals substream
			wd.MainBIFFStream.Add(new BOF(BOF.SubstreamType.WorkbookGlobals));
			BIFF8Writer.WriteWorkbookGlobals(wd);
			wd.MainBIFFStream.Add(new EOF());

			// THIRD - append the substream of each worksheet
			for (int wsCounter = 0; wsCounter < wd.Workbook.Worksheets.Count; wsCounter++)
			{
				wd.MainBIFFStream.Add(new BOF(BOF.SubstreamType.WorksheetOrDialogSheet));
				wd.MainBIFFStream.AddRecordset(wsbrs[wsCounter]);
				wd.MainBIFFStream.Add(new EOF());
			}
		}

		/// <summary>
		/// Writes one sheet's records in order: INDEX, GUTS, defaults, COLINFO, DIMENSIONS, then
		/// rows and cells in blocks of 32 rows, followed by WINDOW2 and the merged regions.
		/// </summary>
		private static void WriteWorksheet(TemporaryWriterData writerData, Worksheet ws, BIFFRecordset brs)
		{
			// determine the maximum column index where excel should start looking for default colum cell formats
			// this is the last column which has a non-default cell format
			int adjustedColCount = 0;
			// Scans from the last column down, so adjustedColCount ends as the highest column with
			// a non-default format, or 0 if none has one.
			for (int tmp = ws.Columns.Count - 1; tmp >= 0; tmp--)
			{
				WorksheetCellFormatProxy colFmtPxy = (WorksheetCellFormatProxy)(ws.Columns[tmp].CellFormat);
				if (colFmtPxy.HasDefaultValue == false)
				{
					adjustedColCount = tmp;
					break;
				}
			}

			int formatOnlyRowCount = 0;

			int dim_firstRow = 0;
			int dim_lastRow = 0;

			// Starts at the maximum value so that the first non-empty row lowers it; if no row is
			// written, it is reset below.
			int dim_firstCol = ushort.MaxValue;
			int dim_lastCol = 0;

			bool hasFirstRowOnSheet = true, possiblyEmptyRow;
			ArrayList dbcells = new ArrayList();

			// Added empty now and filled in after the rows are scanned, once the real row range is
			// known.
			INDEX indexRecord = new INDEX(0, 0);
			DIMENSIONS dimensionsRecord = new DIMENSIONS(0, 0, 0, 0);

			brs.Add(indexRecord);
			
			// The record counts outline levels plus one, so a sheet with no outlining writes 1
			// here.
			ushort rowLevels = (ushort)(ws.Rows.MaxOutlineLevel + 1);
			ushort colLevels = (ushort)(ws.Columns.MaxOutlineLevel + 1);
			brs.Add(new GUTS(29, 29, rowLevels, colLevels));

			brs.Add(new DEFAULTROWHEIGHT((ushort)ws.DefaultRowHeight));

			WSBOOL.Options wsboolOptions = WSBOOL.Options.None;
			if (rowLevels > 1) wsboolOptions |= WSBOOL.Options.RowGroupAbove;
			if (colLevels > 1) wsboolOptions |= WSBOOL.Options.ColGroupLeft;
			if (wsboolOptions != 0) brs.Add(new WSBOOL(WSBOOL.Options.DspGuts | wsboolOptions));

			brs.Add(new PROTECT(ws.Protected)); 

			// Stored in units of 1/256 of a character width, so 2560 becomes 10.
			brs.Add(new DEFCOLWIDTH((ushort)(ws.DefaultColumnWidth/256)));
			BIFF8Writer.WriteColumnInfo(writerData, ws, brs);

			brs.Add(dimensionsRecord);		

			for (int rowCounter = 0; rowCounter < ws.Rows.Count; rowCounter++)
			{
				// might be full, 32 rows per block - add DBCELL records along the way
				if (!hasFirstRowOnSheet && (rowCounter - dim_firstRow) % 32 == 0)
				{
					CreateDBCELLRecord(brs, dbcells);
					formatOnlyRowCount = 0;
				}

				// initialize the value representing an empty row to true
				possiblyEmptyRow = true;

				// because the merged regions which can have different formatting than their host cells are handled
				// we can safely say all cells will be described in the biff stream both in their Value and FormatData
				// according to their resolved status

				// from the resolution point of view a given cell may need resolution if its respective row or col 
				// have a different format than the default. We need to determine the exact range of cells which may
				// need resolution

				ushort curRowActualFirstColumn = 0;
				ushort curRowActualLastColumn = 0;

				// Despite its name, this holds the number of cells defined in the row and is used
				// as a column bound.
				int curRowWsHeight = ws.Rows[rowCounter].Cells.Count;

				// Also visits columns up to the last formatted column, so cells where a formatted
				// row meets a formatted column get written even when they hold no value.
				for (ushort colCounter = 0; colCounter < curRowWsHeight || colCounter <= adjustedColCount; colCounter++)
				{
					WorksheetCell wsCell;
					if (!ShouldWriteCell(ws, rowCounter, colCounter, curRowWsHeight, out wsCell))
						continue;

					if (possiblyEmptyRow == true)
					{
						possiblyEmptyRow = false;
						curRowActualFirstColumn = colCounter;
					}
					curRowActualLastColumn = colCounter;

					dbcells.Add(CreateCellRecord(writerData, ws, (ushort)rowCounter, colCounter, wsCell));
				}

				if (possiblyEmptyRow == false)
				{
					if (hasFirstRowOnSheet == true)
					{
						hasFirstRowOnSheet = false;
						dim_firstRow = rowCounter;
					}
					dim_lastRow = rowCounter;

					if (dim_firstCol > curRowActualFirstColumn)
						dim_firstCol = curRowActualFirstColumn;
					if (dim_lastCol < curRowActualLastColumn)
						dim_lastCol = curRowActualLastColumn;

					// the row record - describes a row of a single worksheet
					BIFF8Writer.CreateROWRecord(writerData, ws, brs, (ushort)rowCounter, curRowActualFirstColumn, curRowActualLastColumn);
				}
				else
				{
					// A row with no cells written still gets a ROW record if its height, outline
					// or format differs from the default.
					if (BIFF8Writer.RowHasDefaultValue(writerData, ws.Rows[rowCounter]) == false)
					{
						if (hasFirstRowOnSheet == true)
						{
							hasFirstRowOnSheet = false;
							dim_firstRow = rowCounter;
						}
						dim_lastRow = rowCounter;

						// Passing -1 as the last column makes the written last-column-plus-one 0,
						// which marks a row that has no cells.
						BIFF8Writer.CreateROWRecord(writerData, ws, brs, (ushort)rowCounter, 0, -1);
						formatOnlyRowCount++;
					}
				}
			}

			// When no row was written, every bound falls back to 0.
			if (hasFirstRowOnSheet)
				dim_firstCol = dim_lastCol = dim_lastRow = dim_firstRow = 0;

			// finish writing the cells
			if (dbcells.Count > 0 || formatOnlyRowCount > 0)
				BIFF8Writer.CreateDBCELLRecord(brs, dbcells);

			indexRecord.FirstRow = (uint)dim_firstRow;
			// The row and column maximums are stored one past the last used index.
			indexRecord.LastRow = (uint)(dim_lastRow + 1);

			dimensionsRecord.RwMic = (uint)dim_firstRow;
			dimensionsRecord.RwMac = (uint)(dim_lastRow + 1);
			if (dim_firstCol != ushort.MaxValue)
			{
				dimensionsRecord.ColMic = (ushort)dim_firstCol;
				dimensionsRecord.ColMac = (ushort)(dim_lastCol + 1);
			}
			else
			{
				dimensionsRecord.ColMic = 0;
				dimensionsRecord.ColMac = 0;
			}

			WINDOW2.OptionsEnum windowOptions = WINDOW2.OptionsEnum.DspGrid            |
												WINDOW2.OptionsEnum.DspRwCol           |
												WINDOW2.OptionsEnum.DspZeros           |
												WINDOW2.OptionsEnum.AutoGridColors     |
												WINDOW2.OptionsEnum.DspOutlines;
			if (ws.Workbook.ActiveWorksheet == ws)
				windowOptions |= WINDOW2.OptionsEnum.Selected | WINDOW2.OptionsEnum.Visible;

			brs.Add(new WINDOW2(windowOptions, 0, 0, 64, 0, 0));

			// the MERGEDCELLS record - stores the bounds of all merged regions
			const int STEP = 1024;
			// Merged regions are split into records of at most 1024 each; for example 2500 regions
			// give records of 1024, 1024 and 452.
			for (int groupMinIndex = 0; groupMinIndex < ws.MergedCellsRegions.Count; groupMinIndex += STEP)
			{
				int groupCount = ws.MergedCellsRegions.Count - groupMinIndex;
				if (groupCount > STEP) 
					groupCount = STEP;
				brs.Add(new MERGEDCELLS(ws.MergedCellsRegions, groupMinIndex, groupCount));;
			}
		}

		/// <summary>
		/// The order of the record groups here is fixed: fonts come before formats, which come
		/// before XFs, then styles, then sheets, then the string table.
		/// </summary>
		private static void WriteWorkbookGlobals(TemporaryWriterData writerData)
		{
			Workbook wb = writerData.Workbook;

			BIFFRecordset brs = writerData.MainBIFFStream;

			brs.Add(new PROTECT(wb.Protected));
			brs.Add(new WINDOW1(0x78, 0x78, 15135, 9300, WINDOW1.WindowOptions.DspHScroll | 
														WINDOW1.WindowOptions.DspVScroll | 
														WINDOW1.WindowOptions.BotAdornment, 
														(ushort)wb.ActiveWorksheet.Index, 0, 1, 600));
			BIFF8Writer.DefaultFonts(writerData, brs);

			// the first four is base excel fonts
			int currentFontIndex = 4;
			foreach (WorkbookFontData fntData in wb.Fonts.Values)
			{
				WorkbookFontData fontData = fntData.ResolvedFontData();
				brs.Add(new FONT(fontData));
				fntData.Tag = (ushort)(++currentFontIndex);
			}

			BIFF8Writer.DefaultFormats(brs);

			// the first format is one with id 164
			currentFontIndex = 0;
			for (; currentFontIndex < wb.Formats.Count; currentFontIndex++)
			{
				int formatIndex = currentFontIndex + WorkbookFormatCollection.formatTableOffset;
				brs.Add(new FORMAT((ushort)formatIndex, wb.Formats[formatIndex]));
			}

			// Registers user-defined style formats first, so they receive XF indexes before the XF
			// records are written.
			for (currentFontIndex = 0; currentFontIndex < wb.Styles.Count; currentFontIndex++)
			{
				WorkbookUserDefinedStyle wxUDStyle = wb.Styles[currentFontIndex] as WorkbookUserDefinedStyle;
				if (wxUDStyle != null)
					BIFF8Writer.GetCellFormatExcelIndexNoResolution(writerData, (WorksheetCellFormatProxy)wxUDStyle.StyleFormat);
			}

			BIFF8Writer.DefaultExtendedFormats(brs);
			// Run after every sheet and style has registered its formats, and in index order
			// starting at 21, so that each record's position matches its assigned tag.
			foreach (WorksheetCellFormatProxy wsCellFmtPxy in writerData.ExtraCellFormats)
			{
				brs.Add(new XF(wsCellFmtPxy.Target.ResolvedCellFormatData()));
			}				

			BIFF8Writer.DefaultStyles(brs);
			for (currentFontIndex = 0; currentFontIndex < wb.Styles.Count; currentFontIndex++)
			{
				WorkbookBuiltInStyle wxBuiltInStyle = wb.Styles[currentFontIndex] as WorkbookBuiltInStyle;
				if (wxBuiltInStyle != null)
					brs.Add(new STYLE(wxBuiltInStyle));
				else
					// a user defined style
					brs.Add(new STYLE((WorkbookUserDefinedStyle)wb.Styles[currentFontIndex]));
			}

			brs.Add(new PALETTE(wb.Palette));
			foreach (Worksheet ws in wb.Worksheets)
				brs.Add(new BOUNDSHEET(BOUNDSHEET.SheetType.WorksheetOrDialogSheet, BOUNDSHEET.HiddenState.Visible, ws.Name));

			// Added last because the worksheet pass has already filled the string table at this
			// point.
			brs.Add(writerData.SSTRecord);
			EXTSST extsstRecord = new EXTSST();
			extsstRecord.NumOfStrInBucket = 8;
			brs.Add(extsstRecord);
		}

		private static void DefaultFonts(TemporaryWriterData writerData, BIFFRecordset brs)
		{
			WorkbookFontData defFont = new WorkbookFontData(writerData.Workbook.Fonts);
			defFont = defFont.ResolvedFontData();
			// Four copies of the resolved default font fill the reserved font slots.
			for (int count = 0; count < 4; count++)
				brs.Add(new FONT(defFont));
		}

		private static void DefaultFormats(BIFFRecordset brs)
		{
			brs.Add(new GenericRecord(BaseRecord.BIFFType.FORMAT, 
				(ushort)28, "0500170000222422232c2323305f293b5c28222422232c2323305c29"));

			brs.Add(new GenericRecord(BaseRecord.BIFFType.FORMAT, 
				(ushort)33, "06001c0000222422232c2323305f293b5b5265645d5c28222422232c2323305c29"));

			brs.Add(new GenericRecord(BaseRecord.BIFFType.FORMAT, 
				(ushort)34, "07001d0000222422232c2323302e30305f293b5c28222422232c2323302e30305c29"));

			brs.Add(new GenericRecord(BaseRecord.BIFFType.FORMAT, 
				(ushort)39, "0800220000222422232c2323302e30305f293b5b5265645d5c28222422232c2323302e30305c29"));

			brs.Add(new GenericRecord(BaseRecord.BIFFType.FORMAT, 
				(ushort)55, "2a003200005f282224222a20232c2323305f293b5f282224222a205c28232c2323305c293b5f282224222a20222d225f293b5f28405f29"));

			brs.Add(new GenericRecord(BaseRecord.BIFFType.FORMAT, 
				(ushort)46, "29002900005f282a20232c2323305f293b5f282a205c28232c2323305c293b5f282a20222d225f293b5f28405f29"));

			brs.Add(new GenericRecord(BaseRecord.BIFFType.FORMAT, 
				(ushort)63, "2c003a00005f282224222a20232c2323302e30305f293b5f282224222a205c28232c2323302e30305c293b5f282224222a20222d223f3f5f293b5f28405f29"));

			brs.Add(new GenericRecord(BaseRecord.BIFFType.FORMAT, 
				(ushort)54, "2b003100005f282a20232c2323302e30305f293b5f282a205c28232c2323302e30305c293b5f282a20222d223f3f5f293b5f28405f29"));
		}

		private static void DefaultExtendedFormats(BIFFRecordset brs)
		{
			// the 21 built in XFs
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "00000000f5ff200000000000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "01000000f5ff200000f40000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "01000000f5ff200000f40000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "02000000f5ff200000f40000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "02000000f5ff200000f40000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "00000000f5ff200000f40000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "00000000f5ff200000f40000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "00000000f5ff200000f40000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "00000000f5ff200000f40000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "00000000f5ff200000f40000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "00000000f5ff200000f40000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "00000000f5ff200000f40000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "00000000f5ff200000f40000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "00000000f5ff200000f40000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "00000000f5ff200000f40000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "000000000100200000000000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "01002b00f5ff200000f80000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "01002900f5ff200000f80000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "01002c00f5ff200000f80000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "01002a00f5ff200000f80000000000000000c020"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.XF, (ushort)20, "01000900f5ff200000f80000000000000000c020"));
		}

		private static void DefaultStyles(BIFFRecordset brs)
		{
			// 6 styles
			brs.Add(new GenericRecord(BaseRecord.BIFFType.STYLE, (ushort)4, "108003ff"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.STYLE, (ushort)4, "118006ff"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.STYLE, (ushort)4, "128004ff"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.STYLE, (ushort)4, "138007ff"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.STYLE, (ushort)4, "008000ff"));
			brs.Add(new GenericRecord(BaseRecord.BIFFType.STYLE, (ushort)4, "148005ff"));
		}

		private static void WriteColumnInfo(TemporaryWriterData writerData, Worksheet ws, BIFFRecordset brs)
		{
			for (ushort colCnt = 0; colCnt < ws.Columns.Count; colCnt++)
			{
				int colWidth;

				WorksheetColumn curCol = ws.Columns[colCnt];

				WorksheetCellFormatProxy colFmtPxy = (WorksheetCellFormatProxy)curCol.CellFormat;

				if (curCol.Width == -1)
					colWidth = ws.DefaultColumnWidth;
				else
					colWidth = curCol.Width;

				bool isDefaultValueColumn = false;
				if ((colWidth == ws.DefaultColumnWidth) && 
					(curCol.Expanded  == true) && 
					(curCol.OutlineLevel == 0) && 
					(colFmtPxy.HasDefaultValue == true)
					)
					isDefaultValueColumn = true;

				if (isDefaultValueColumn == false)
				{
					COLINFO.ColumnOptionsEnum colFlags = COLINFO.ColumnOptionsEnum.Default;
					if (curCol.Expanded == false || curCol.Hidden == true)
						colFlags |= COLINFO.ColumnOptionsEnum.Hidden;

					if (curCol.Expanded == false)
						colFlags |= COLINFO.ColumnOptionsEnum.Collapsed;

					ushort columnFormatIndex = BIFF8Writer.GetCellFormatExcelIndexNoResolution(writerData, colFmtPxy);

					brs.Add(new COLINFO(colCnt, colCnt, (ushort)colWidth, colFlags, (ushort)curCol.OutlineLevel, columnFormatIndex));
				}
			}
		}

		/// <summary>
		/// Returns 0 for a default format. Otherwise it assigns the next XF index once per format
		/// and caches it in Target.Tag, so a later call reuses the same index.
		/// </summary>
		private static ushort GetCellFormatExcelIndexNoResolution(TemporaryWriterData writerData, WorksheetCellFormatProxy cellFmtPxy)
		{
			ushort result = 0;
			if (cellFmtPxy.HasDefaultValue == false)
			{
				if (cellFmtPxy.Target.Tag != null)
				{
					result = (ushort)cellFmtPxy.Target.Tag;
				}
				else
				{
					cellFmtPxy.Target.Tag = writerData.CurrentCellFormatExcelIndex;
					result = writerData.CurrentCellFormatExcelIndex;
					writerData.CurrentCellFormatExcelIndex++;
					writerData.ExtraCellFormats.Add(cellFmtPxy);
				}
			}
			return result;
		}

		private static void CreateROWRecord(TemporaryWriterData writerData, Worksheet ws, BIFFRecordset brs, ushort row, int firstColumn, int lastColumn)
		{
			WorksheetRow wsRow = ws.Rows[row];

			ROW.RowOptions rowFlags = ROW.RowOptions.Default;
			int height;
			// A height of -1 means the default height; an explicit height sets the Unsynced flag.
			if (wsRow.Height == -1)
			{
				height = ws.DefaultRowHeight;
			}
			else
			{
				height = wsRow.Height;
				rowFlags |= ROW.RowOptions.Unsynced;
			}

			if (wsRow.Expanded == false)
				rowFlags |= ROW.RowOptions.Collapsed;

			// A collapsed row and a row of zero height are both written as zero height.
			if ((wsRow.Expanded == false) || (height == 0))
				rowFlags |= ROW.RowOptions.DyZero;

			ushort rowFormatIndex = BIFF8Writer.GetCellFormatExcelIndexNoResolution(writerData, (WorksheetCellFormatProxy)wsRow.CellFormat);
			if (rowFormatIndex != 0)
				rowFlags |= ROW.RowOptions.GhostDirty;

			// create the ROW record
			brs.Add(new ROW(row, (ushort)firstColumn, (ushort)(lastColumn + 1), (ushort)height, rowFlags, (ushort)wsRow.OutlineLevel, rowFormatIndex));
		}
 
		/// <summary>
		/// Writes the buffered cell records of the current block, then closes the block with a
		/// DBCELL and empties the buffer.
		/// </summary>
		private static void CreateDBCELLRecord(BIFFRecordset brs, ArrayList buff)
		{
			// and the DBCELL record - the offset table for 32 rows
			// Individual rows can have fewer pointers then implied by the RowBlockSize field (if there are less rows in the row block than this value).
			// Also, the total number of cell entries in a row block cannot exceed 32 (this is constant for all BIFF versions). 
			foreach (BaseRecord br in buff)
				brs.Add(br);
			buff.Clear();
			brs.Add(new DBCELL());
		}

		/// <summary>
		/// Compares by reference, so a default side is skipped without any combining; when both
		/// sides are non-default, the first argument has priority.
		/// </summary>
		private static WorksheetCellFormatData CombineHelper(WorksheetCellFormatData highPriorityFmtData, WorksheetCellFormatData lowPriorityFmtData, WorksheetCellFormatData defaultFmtData)
		{
			if (highPriorityFmtData == defaultFmtData) return lowPriorityFmtData;
			if (lowPriorityFmtData == defaultFmtData) return highPriorityFmtData;
			return WorksheetCellFormatData.Combine(highPriorityFmtData, lowPriorityFmtData);
		}

		/// <summary>
		/// Works out the final format for the cell (merged region, or cell, row and column),
		/// registers it as an XF, and builds the value record.
		/// </summary>
		private static BaseRecord CreateCellRecord(TemporaryWriterData writerData, Worksheet ws, ushort row, ushort column, WorksheetCell cell)
		{
			WorksheetCellFormatData resolvedCellFormat, defaultCellFormat;
			bool footprintFormatAllowed = true;

			string typeName = "BLANK";
			ushort cellFormatExcelIndex = 0;

			defaultCellFormat = (WorksheetCellFormatData)writerData.Workbook.CellFormats.DefaultElement;


			if (cell != null)
			{
				WorksheetMergedCellsRegion region = cell.AssociatedMergedCellsRegion;
				if (region != null)
				{
					resolvedCellFormat = region.ResolvedCellFormat(row, column);

					footprintFormatAllowed = false;

					// In a merged region only the top-left cell writes its value; every other cell
					// is written blank with the region's format.
					if (cell.Value != null && row == region.FirstRow && column == region.FirstColumn)
					{
						typeName = cell.Value is Enum ? "System.Enum" : cell.Value.GetType().FullName;
					}

				}
				else
				{
					resolvedCellFormat = ((WorksheetCellFormatProxy)cell.CellFormat).Target;

					if (cell.Value != null)
					{
						if (cell.Value is Enum)
						{
							typeName = "System.Enum";
						}
						else
						{
							typeName = cell.Value.GetType().FullName;
						}
					}
				}
			}
			else
			{
				resolvedCellFormat = defaultCellFormat;
			}

			// if not in merged region, combine with the row and column formats
			if (footprintFormatAllowed == true)
			{
				WorksheetCellFormatData rowFormat = ((WorksheetCellFormatProxy)ws.Rows[row].CellFormat).Target;
				WorksheetCellFormatData columnFormat = ((WorksheetCellFormatProxy)ws.Columns[column].CellFormat).Target;
				WorksheetCellFormatData rowColFormat = BIFF8Writer.CombineHelper(rowFormat, columnFormat, defaultCellFormat);

				resolvedCellFormat = BIFF8Writer.CombineHelper(resolvedCellFormat, rowColFormat, defaultCellFormat);
			}

			// A DateTime with no number format gets a cloned format with a date string, so its
			// serial number is shown as a date.
			if ((typeName == "System.DateTime") && (resolvedCellFormat.FormatString == null) )
			{
				resolvedCellFormat = (WorksheetCellFormatData)resolvedCellFormat.Clone();
				resolvedCellFormat.FormatString = "yyyy-m-d h:mm AM/PM";
			}

			if (resolvedCellFormat != defaultCellFormat)
			{
				// Swaps in the cached equivalent instance, so that equal formats share a single
				// tag and a single XF record.
				resolvedCellFormat = (WorksheetCellFormatData)resolvedCellFormat.FindExistingOrAddToCache();

				if (resolvedCellFormat.Tag != null)
				{
					cellFormatExcelIndex = (ushort)resolvedCellFormat.Tag;
				}
				else
				{
					resolvedCellFormat.Tag = writerData.CurrentCellFormatExcelIndex;
					cellFormatExcelIndex = writerData.CurrentCellFormatExcelIndex;
					writerData.CurrentCellFormatExcelIndex++;
					writerData.ExtraCellFormats.Add(new WorksheetCellFormatProxy(resolvedCellFormat));
				}
			}

			// Now, take the type of cell given by the cell type and record its format
			object cellData = null;
			if (cell != null)
				cellData = cell.Value;

			return ResolveCellDataAndWrite(row, column, typeName, cellData, cellFormatExcelIndex, writerData);
		}

        private static BaseRecord ResolveCellDataAndWrite(ushort row, ushort column, string typeName, 
			object cellValue, ushort ixfe, TemporaryWriterData writerData)
		{
			switch (typeName)
			{
				case "System.Byte":
				case "System.SByte":
				case "System.Int16":
				case "System.UInt16":
					return CreateIntegerRecord(row, column, ixfe, Convert.ToInt32(cellValue));

				case "System.Int64":
					{
						// try to store as much of it as we can
						long tmpData = (long)cellValue;
						// An Int64 outside the Int32 range is stored as text so that no digits are
						// lost.
						if (tmpData > int.MaxValue || tmpData < int.MinValue)
							return CreateStringRecord(row, column, ixfe, tmpData.ToString(), writerData);
						return CreateIntegerRecord(row, column, ixfe, Convert.ToInt32(cellValue));
					}

				case "System.UInt64":
					{
						// try to store as much of it as we can
						ulong tmpData = (ulong)cellValue;
						// The check against uint.MinValue is always false for a ulong; only values
						// above uint.MaxValue become text.
						if (tmpData > uint.MaxValue || tmpData < uint.MinValue)
							return CreateStringRecord(row, column, ixfe, tmpData.ToString(), writerData);
						return CreateIntegerRecord(row, column, ixfe, Convert.ToUInt32(cellValue));
					}

				case "System.UInt32":
				case "System.Int32":
					return CreateIntegerRecord(row, column, ixfe, cellValue);

				case "System.Single":
					return new NUMBER(row, column, ixfe, (float)cellValue);

				case "System.Double":
					return new NUMBER(row, column, ixfe, (double)cellValue);

				case "System.Boolean":
					// Booleans are stored as the text TRUE or FALSE.
					return CreateStringRecord(row, column, ixfe, Convert.ToString((bool)cellValue).ToUpper(), writerData);

				case "System.Char":
				case "System.Enum":
					return CreateStringRecord(row, column, ixfe, cellValue.ToString(), writerData);

				case "System.Decimal":
					// System.Decimal		0 to 28 significant digits / Approximate range: ±1.0 * 10-28 to ±7.9 * 1028 
					cellValue = Convert.ToDouble((decimal)cellValue);
					return new NUMBER(row, column, ixfe, (double)cellValue);

				case "System.DateTime":
					{
						// the workbook is set to the 1900 date mode, so the value is the number of days counted from 1/1/1900
						// plus the time of day as a fraction; it matches Excel for dates after 2/28/1900 since Excel treats
						// 1900 as a leap year

						DateTime dt = (DateTime)cellValue;

						// Adds 2 to the day count from 1/1/1900, so that date maps to 2; for
						// example 1/3/1900 gives 4. The time of day adds a fraction of 86400
						// seconds, for example 12:00 adds 0.5.
						double days = 2 + (dt - new DateTime(1900, 1, 1)).Days; ;
						days += (dt.Hour * 60.0 * 60.0 + dt.Minute * 60.0 + dt.Second) / (24.0 * 60.0 * 60.0);
						return new NUMBER(row, column, ixfe, days);
					}

				case "System.String":
					return CreateStringRecord(row, column, ixfe, cellValue, writerData);

				case "System.Text.StringBuilder":
					return CreateStringRecord(row, column, ixfe, cellValue.ToString(), writerData);

				case "System.DBNull":
				case "BLANK":
					return new BLANK(row, column, ixfe);
			}				
			// Any value type not listed above throws this exception.
			throw new Exception("Internal: Unsupported cell data type: " + typeName);
		}

		private static BaseRecord CreateIntegerRecord(ushort row, ushort column, ushort ixfe, object cellValue)
		{
			// Negative values are checked here, because Convert.ToUInt32 would throw for them;
			// below -2 to the power 29 they do not fit in an RK number either.
			if (Convert.ToDouble(cellValue) < 0)
			{
				if (Convert.ToDouble(cellValue) < -536870912)
					return new NUMBER(row, column, ixfe, Convert.ToDouble(cellValue));
				return new RK(row, column, ixfe, new RKNumber(false, cellValue));
			}

			// values too large for an RK number are stored as NUMBER records
			uint unsignedValue = Convert.ToUInt32(cellValue);
			// 536870912 is 2 to the power 29; values at or above it are written as NUMBER.
			if (unsignedValue >= 536870912)
				return new NUMBER(row, column, ixfe, Convert.ToDouble(cellValue));

			return new RK(row, column, ixfe, new RKNumber(false, cellValue));
		}

		private static BaseRecord CreateStringRecord(ushort row, ushort column, ushort ixfe, object cellValue, TemporaryWriterData writerData)
		{
			string dataString = cellValue as string;
			// CRLF and lone CR are turned into LF, so "a\r\nb" and "a\rb" both become "a\nb" and
			// share one string table entry.
			dataString = dataString.Replace("\r\n", "\n");
			dataString = dataString.Replace("\r", "\n");

			UnicodeString us = new UnicodeString(dataString, false);

			// Equal strings share one index in the shared string table, and the cell stores only
			// that index.
			return new LABELSST(row, column, ixfe, (uint)writerData.SSTRecord.AddStringGetIndex(us));
		}

		/// <summary>
		/// curRowLastColumn is the number of cells defined in the row; columns at or beyond it have
		/// no cell object.
		/// </summary>
		private static bool ShouldWriteCell(Worksheet ws, int row, int column, int curRowLastColumn, out WorksheetCell wsCell)
		{
			wsCell = null;

			if (column < curRowLastColumn)
			{
				wsCell = ws.Rows[row].Cells[column];

				// the cells that are actually defined, at their specific coords
				// they are either empty or not - in any case, they must be written them to the stream
				// the best candiate for such a situation is a formatted empty cell that does not have associated
				// row and/or col index formatting
				if (wsCell.Value != null)
					return true;
				if ( ((WorksheetCellFormatProxy)wsCell.CellFormat).HasDefaultValue == false)
					return true;
			}

			// cells where a formatted row crosses a formatted column are written
			if (((WorksheetCellFormatProxy)ws.Rows[row].CellFormat).HasDefaultValue == false)
			{
				if (((WorksheetCellFormatProxy)ws.Columns[column].CellFormat).HasDefaultValue == false)
					return true;
			}

			// cells outside a formatted row/column must not be written to save disk space
			return false;
		}

		/// <summary>
		/// A row counts as default only if its height is -1, its outline level is 0, it is
		/// expanded, and its format is the default.
		/// </summary>
		private static bool RowHasDefaultValue(TemporaryWriterData writerData, WorksheetRow row)
		{
			if (row.Height != -1)
				return false;

			if (row.OutlineLevel != 0 || row.Expanded == false)
				return false;

			if (((WorksheetCellFormatProxy)row.CellFormat).HasDefaultValue == false)
				return false;

			return true;
		}

		/// <summary>
		/// Tags hold XF and font indexes for a single save only; this resets them for all workbook
		/// formats and fonts.
		/// </summary>
		private static void EraseTemporaryData(TemporaryWriterData writerData)
		{
			writerData.ExtraCellFormats.Clear();

			foreach (WorksheetCellFormatData lityFmt in writerData.Workbook.CellFormats.Values)
				lityFmt.Tag = null;

			foreach (WorkbookFontData fontData in writerData.Workbook.Fonts.Values)
                fontData.Tag = null;
		}
	}
}
