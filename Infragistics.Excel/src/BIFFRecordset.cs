namespace Infragistics.Excel
{
	using System;
    using System.Collections;
	using System.IO;

	/// <summary>
	/// Holds a set of BIFFrecords and writes them to a BIFFStream.
	/// </summary>
	internal class BIFFRecordset
	{
		private IList recordList = new ArrayList();

		public void Add(BaseRecord record)
		{
			recordList.Add(record);
		}

		public void AddRecordset( BIFFRecordset otherRecordset )
		{
			foreach (BaseRecord rec in otherRecordset.recordList)
				recordList.Add( rec );
		}

		/// <summary>
		/// These steps must run in this order. Splitting first fixes which records exist, and only
		/// then can record indexes and byte offsets be worked out. Indexes taken before the split
		/// would point at the wrong records.
		/// </summary>
		public void FixInternalFilePointers()
		{
			CreateCONTINUERecords();
			CreateIndexPtrs();
			ConvertIndexPtrs2FilePtrs();
		}

		/// <summary>
		/// Rebuilds the list so that no record's data is longer than MaxRecordDataSize. Pieces
		/// after the first become CONTINUE records that directly follow their head record.
		/// </summary>
		public void CreateCONTINUERecords()
		{
			IList newRecordList = new ArrayList();

			foreach (BaseRecord rec in recordList)
			{
				if (rec.Int32DataSize > BaseRecord.MaxRecordDataSize)
				{
					SST recSST = rec as SST;
					if (recSST != null)
					{
						// Handle splitting SST records
						//		Split at UnicodeString records
						//		If UnicodeString is larger than MaxRecordDataSize, split it with CONTINUEHandler.
						ArrayList allStrings = recSST.arrayOfStrings;
						ArrayList pieceStrings = new ArrayList();
						// Starts at 8, which counts the fixed fields that the first SST record
						// writes ahead of its strings. Later pieces start at 0 because CONTINUE
						// records have no such header.
						int currDataSize = 8;
						bool firstCont = true;

						foreach (UnicodeString str in allStrings)
						{
							if ((currDataSize + str.DataSize) > BaseRecord.MaxRecordDataSize)
							{
								// Flushes the strings gathered so far before the one that would
								// overflow. The first flush becomes the SST record and later
								// flushes become CONTINUE records, as set by firstCont.
								CONTINUEHelper(newRecordList, ref firstCont, allStrings, pieceStrings, currDataSize);
								
								pieceStrings = new ArrayList();
								currDataSize = 0;
							}
							pieceStrings.Add( str );
							currDataSize += str.DataSize;
						}
						// Writes the last partial piece. With an empty string list nothing is
						// flushed, so the SST is dropped from the output.
						if (pieceStrings.Count > 0)
							CONTINUEHelper(newRecordList, ref firstCont, allStrings, pieceStrings, currDataSize);

					} 
					else
					{
						byte[] data = rec.Data;
						if (data.Length != rec.Int32DataSize)
							throw new Exception("Internal: (3) Record Int32DataSize property returns different data length than real Data length is");

						// Handle other records
						for (int i = 0; i < data.Length; i += (int)BaseRecord.MaxRecordDataSize)
						{
							// Fixed-size chunks. For example, 20000 bytes gives 8224 + 8224 +
							// 3552. Only the first chunk keeps the original type.
							int curSize = (int)System.Math.Min(data.Length - i, BaseRecord.MaxRecordDataSize);
							byte[] newData = new byte[curSize];
							Array.Copy(data, i, newData, 0, curSize);

							BaseRecord.BIFFType recType;
							if (i > 0)
								recType = BaseRecord.BIFFType.CONTINUE;
							else
								recType = rec.Type;

							newRecordList.Add( new GenericRecord(recType, (ushort) curSize, newData) );
						}
					}
				}
				else
				{
					// data doesn't need splitting
					newRecordList.Add( rec );
				}
			}

			recordList = newRecordList;
		}

		public static void CONTINUEHelper(IList newRecordList, ref bool SSTflag, ArrayList masterST, ArrayList partialST, int datSize)
		{
			if (SSTflag)
			{
				SSTflag = false;
				// The head SST carries the total and unique counts of the whole table, but holds
				// only its own piece of the strings.
				SST master = new SST(masterST.Count, masterST.Count);
				master.arrayOfStrings = partialST;
				newRecordList.Add( master );
			}
			else
			{
				// Sized to MaxRecordDataSize (8192+32). The caller limits each piece so that it
				// fits, unless a single string is bigger, and that case takes the other branch.
				byte[] tmpStrArray = new byte[8224];
				int arrOffset = 0;
				bool dataReseted = false;
				
				foreach (UnicodeString us in partialST)
				{
					uint segSizeReturned = us.DataSize;
					bool isFirstSegment = true;
					if (segSizeReturned > BaseRecord.MaxRecordDataSize)
					{
						// Strings that were buffered before an oversized one are written out
						// first, so the output order stays the same.
						if (dataReseted)
						{
							byte[] tmpBigUSArray = new byte[datSize];
							Array.Copy(tmpStrArray, 0, tmpBigUSArray, 0, datSize);
							newRecordList.Add( new GenericRecord(BaseRecord.BIFFType.CONTINUE, (ushort) datSize, tmpBigUSArray) );
						}
						do
						{
							// Each call moves the string on to its next character window. The
							// return value is the number of bytes still left, and the loop
							// continues while those would not fit in one more segment.
							segSizeReturned = us.Segment(isFirstSegment, BaseRecord.MaxRecordDataSize);
							byte[] tmpBigUSArray = us.Data;
							isFirstSegment = false;
							newRecordList.Add( new GenericRecord(BaseRecord.BIFFType.CONTINUE, (ushort) tmpBigUSArray.Length, tmpBigUSArray) );
							arrOffset = 0;
						} while (segSizeReturned > BaseRecord.MaxRecordDataSize-16);
						if (segSizeReturned > 0)
						{
							us.Segment(false, BaseRecord.MaxRecordDataSize);
							byte[] tmpBigUSArray = us.Data;
							newRecordList.Add( new GenericRecord(BaseRecord.BIFFType.CONTINUE, (ushort) tmpBigUSArray.Length, tmpBigUSArray) );
							arrOffset = 0;
							dataReseted = false;
						}
					}
					else
					{
						byte[] section = us.Data;
						section.CopyTo( tmpStrArray, arrOffset );
						arrOffset += section.Length;
						dataReseted = true;
					}
				}
				// datSize is the piece size worked out by the caller. It matches the buffered byte
				// count only when the piece held no oversized string.
				if (dataReseted)
				{
					byte[] tmpArray = new byte[datSize];
					Array.Copy(tmpStrArray, 0, tmpArray, 0, datSize);
					newRecordList.Add( new GenericRecord(BaseRecord.BIFFType.CONTINUE, (ushort) datSize, tmpArray) );
				}
			}
		}

		// This method sets up the pointer chains for INDEX and DBCELL records.
		public void CreateIndexPtrs()
		{
			// First pass over the records. It stores record indexes, not byte offsets, in
			// BOUNDSHEET, INDEX, DBCELL and EXTSST. ConvertIndexPtrs2FilePtrs turns them into
			// offsets later, once all sizes are final.
			int i;

			int lastROWRecord = -1;
			int lastCellRecOrROW = -1;
			int currSST = -1;
			bool processingCurrentSheet = false;
			bool gotROW = false;

			BaseRecord rec;
			INDEX indexRec = null;
			DBCELL dbcellRec = null;
			ArrayList cellList = null;

			// The BOUNDSHEET records
			ArrayList wsbndRecs = new ArrayList();

			int currSheetNo = 0;

			for (i = 0; i < recordList.Count; i++)
			{
				rec = recordList[i] as BaseRecord;

				if (processingCurrentSheet)
				{
					EOF eofRec = rec as EOF;
					if (eofRec != null)
					{
						// Get out of 'Processing current sheet' state.
						processingCurrentSheet = false;
						continue;
					}
					
					switch (rec.Type)
					{
						case BaseRecord.BIFFType.INDEX:
							indexRec = rec as INDEX;
							if (indexRec.PointerToDBCELL.Count > 0)
								throw new Exception("Internal: INDEX records already set");

							cellList = new ArrayList();
							gotROW = false;
							break;

						case BaseRecord.BIFFType.ROW:
							if (!gotROW)
							{
								gotROW = true;
								lastROWRecord = i;
							}
							break;

						case BaseRecord.BIFFType.BLANK:
						case BaseRecord.BIFFType.LABEL:
						case BaseRecord.BIFFType.LABELSST:
						case BaseRecord.BIFFType.NUMBER:
						case BaseRecord.BIFFType.RK:
						{
							// Cell records
							CellRecord crec = rec as CellRecord;
							// Only the first cell of each new row is kept. This relies on cell
							// records being in ascending row order. The value is reset at the start
							// of each sheet, not between DBCELL blocks.
							if (crec.Row > lastCellRecOrROW)
							{
								cellList.Add(i);
								lastCellRecOrROW = crec.Row;
							}
							break;
						}
						
						case BaseRecord.BIFFType.ARRAY:
						case BaseRecord.BIFFType.BOOLERR:
						case BaseRecord.BIFFType.FORMULA:
						case BaseRecord.BIFFType.MULBLANK:
						case BaseRecord.BIFFType.MULRK:
						case BaseRecord.BIFFType.RSTRING:
						case BaseRecord.BIFFType.SHRFMLA:
						case BaseRecord.BIFFType.STRING:
							throw new Exception("Internal: Not implemented");

						case BaseRecord.BIFFType.DBCELL:
							// Throws NullReferenceException when a DBCELL comes before any INDEX
							// in the sheet.
							indexRec.PointerToDBCELL.Add(i);
							
							dbcellRec = rec as DBCELL;
							dbcellRec.PointerToCellRecords = cellList;
							cellList = new ArrayList();

							if (gotROW)
								dbcellRec.RelPtrToFirstRow = (uint) lastROWRecord;
							else
								dbcellRec.RelPtrToFirstRow = 0;

							gotROW = false;
						break;
					}
					
				}
				else
				{
					BOF bofRec = rec as BOF;
					if (bofRec != null && bofRec.Substream == BOF.SubstreamType.WorksheetOrDialogSheet)
					{
						processingCurrentSheet = true;
						lastCellRecOrROW = -1;

						// Takes BOUNDSHEETs in the order they appear. The nth worksheet BOF fills
						// the nth BOUNDSHEET, so the counts and order must match.
						BOUNDSHEET wsbndRec = wsbndRecs[currSheetNo] as BOUNDSHEET;
						wsbndRec.FilePtrToSheet = (uint) i;
						currSheetNo++;
					}
					else if (rec is BOUNDSHEET)
						wsbndRecs.Add(rec as BOUNDSHEET);
					
					else if (rec is SST)
						currSST = i;
					
					else if (rec is EXTSST)
					{
						EXTSST extSSTRec = rec as EXTSST;
						// Works only when the SST comes before the EXTSST. Otherwise the index
						// stays -1.
						extSSTRec.FilePointerToBucket = (uint) currSST;
					}
				}
			}
		}

		// This method converts INDEX and DBCELL pointer chains from RecordIndex values to FilePointer values.
		// A RecordIndex holds the index of the record in the recordList. A FilePointer holds the offset
		// in bytes from the beginning of file where the particular record is written.
		public void ConvertIndexPtrs2FilePtrs()
		{
			int i, j, k;

			INDEX indexRec = null;
			DBCELL dbcellRec = null;
			BOUNDSHEET wsbndRec = null;

			BaseRecord rec;

			// This IList holds the running sum of the 'File pointer' required to access the records in recordList.
			ArrayList recordFilePtr = new ArrayList(recordList.Count);

			// Record offset calculation
			{
				// Offsets are counted from the first record of this set. Each record takes up 4
				// header bytes plus its DataSize. For example, sizes 16 and 2 give offsets 0, 20
				// and 26.
				int runningSum = 0;
				for (i = 0; i < recordList.Count; i++)
				{
					recordFilePtr.Add(runningSum);
					runningSum += AdjustedRecordSize(recordList[i] as BaseRecord);
				}
			}

			for (i = 0; i < recordList.Count; i++)
			{
				rec = recordList[i] as BaseRecord;
				switch (rec.Type)
				{
					case BaseRecord.BIFFType.BOUNDSHEET:
						wsbndRec = rec as BOUNDSHEET;

						k = (int) wsbndRec.FilePtrToSheet;
						wsbndRec.FilePtrToSheet = (uint) (int) recordFilePtr[k];

						break;

					case BaseRecord.BIFFType.INDEX:
						indexRec = rec as INDEX;
						for (j = 0; j < indexRec.PointerToDBCELL.Count; j++)
						{
							k = (int) indexRec.PointerToDBCELL[j];
							indexRec.PointerToDBCELL[j] = (uint) (int) recordFilePtr[k];
						}
						break;

					case BaseRecord.BIFFType.DBCELL:
						dbcellRec = rec as DBCELL;
						SetDBCELLOffsets(i, dbcellRec, recordFilePtr);

						break;

					case BaseRecord.BIFFType.EXTSST:
						EXTSST extSSTRec = rec as EXTSST;

						k = (int) extSSTRec.FilePointerToBucket;
						// Moves past the SST's 4-byte header and its 8 bytes of counts, so the
						// pointer lands on the first string. ValidateFile takes the 12 back off.
						extSSTRec.FilePointerToBucket = 4 + 8 + (uint) (int) recordFilePtr[k];
						extSSTRec.SSTOffset = 12;
						break;
				}
			}

		}
		/// <summary>
		/// Converts the record indexes held by a DBCELL record into offsets: the offset back
		/// to the first ROW record, and the offsets between the first cell records of the rows.
		/// </summary>
		/// <param name="i">Index of the DBCELL record in the record list.</param>
		/// <param name="dbcellRec">The DBCELL record.</param>
		/// <param name="recordFilePtr">File pointers of all records, by record index.</param>
		private void SetDBCELLOffsets(int i, DBCELL dbcellRec, ArrayList recordFilePtr)
		{
			int j, k;
			if (dbcellRec.RelPtrToFirstRow != 0)
			{
				k = (int)dbcellRec.RelPtrToFirstRow;
				// A backward distance from this DBCELL to the first ROW record, measured between
				// their start offsets.
				dbcellRec.RelPtrToFirstRow = (uint) ((int) recordFilePtr[i] - (int) recordFilePtr[k]);

				// The first cell distance is measured from the record after the first ROW. Each
				// later distance is measured from the previous first-cell record. The values are
				// cut down to 16 bits.
				int kOld = (int) recordFilePtr[k+1];
				for (j = 0; j < dbcellRec.PointerToCellRecords.Count; j++)
				{
					k = (int) dbcellRec.PointerToCellRecords[j];
					dbcellRec.PointerToCellRecords[j] = (ushort) ( (int)recordFilePtr[k] - kOld );
					kOld = (int) recordFilePtr[k];
				}

			}
		}

		// This method verifies the integrity of the file.
		// All file pointers are checked, and if some other then the correct record type is pointed to,
		// or if the pointer is a bad one, an exception is thrown, and file might be corrupted.
		public void ValidateFile()
		{
			// Rebuilds the offset map and follows every stored offset. A value that does not land
			// on a record start makes the SortedList indexer return null, and the cast then
			// throws.
			int i, j, k, l;

			INDEX indexRec = null;
			DBCELL dbcellRec = null;
			BOUNDSHEET wsbndRec = null;

			BaseRecord rec;

			// This IList holds the running sum of the 'File pointer' required to access the records in recordList.
			SortedList recordOffsets = new SortedList(recordList.Count);	// key = file pointer, value = pointer into ArrayList
			ArrayList recordFilePtr = new ArrayList(recordList.Count);		// key = record index, value = file pointer

			// Record offset calculation
			{
				int runningSum = 0;
				for (i = 0; i < recordList.Count; i++)
				{
					recordOffsets[runningSum] = i;
					recordFilePtr.Add(runningSum);
					runningSum += AdjustedRecordSize(recordList[i] as BaseRecord);
				}
			}

			for (i = 0; i < recordList.Count; i++)
			{
				rec = recordList[i] as BaseRecord;
				switch (rec.Type)
				{
					case BaseRecord.BIFFType.BOUNDSHEET:
						wsbndRec = rec as BOUNDSHEET;

						l = (int) recordOffsets[(int) wsbndRec.FilePtrToSheet];
						if (! (recordList[l] is BOF) )
							throw new Exception("Internal: Bad file pointer to BOF record");

						break;

					case BaseRecord.BIFFType.INDEX:
						indexRec = rec as INDEX;
						for (j = 0; j < indexRec.PointerToDBCELL.Count; j++)
						{
							l = (int) recordOffsets[(int) (uint) indexRec.PointerToDBCELL[j]];
							if (! (recordList[l] is DBCELL) )
								throw new Exception("Internal: Bad file pointer to DBCELL record");
						}
						break;

					case BaseRecord.BIFFType.DBCELL:
						dbcellRec = rec as DBCELL;
						if (dbcellRec.RelPtrToFirstRow != 0)
						{
							// Undoes SetDBCELLOffsets by subtracting the backward distance from
							// this DBCELL's own offset.
							l = (int) recordOffsets[(int) recordFilePtr[i] - (int) dbcellRec.RelPtrToFirstRow];
							if ( ((BaseRecord) recordList[l]).Type != BaseRecord.BIFFType.ROW)
								throw new Exception("Internal: Bad file pointer to first ROW record");

							k = (int) recordFilePtr[l+1];
							for (j = 0; j < dbcellRec.PointerToCellRecords.Count; j++)
							{
								l = (int) recordOffsets[(ushort) dbcellRec.PointerToCellRecords[j] + k];
								switch ((recordList[l] as BaseRecord).Type)
								{
									case BaseRecord.BIFFType.BLANK:
									case BaseRecord.BIFFType.BOOLERR:
									case BaseRecord.BIFFType.LABEL:
									case BaseRecord.BIFFType.LABELSST:
									case BaseRecord.BIFFType.NUMBER:
									case BaseRecord.BIFFType.RK:
									case BaseRecord.BIFFType.ARRAY:
									case BaseRecord.BIFFType.FORMULA:
									case BaseRecord.BIFFType.MULBLANK:
									case BaseRecord.BIFFType.MULRK:
									case BaseRecord.BIFFType.RSTRING:
									case BaseRecord.BIFFType.SHRFMLA:
									case BaseRecord.BIFFType.STRING:
										break;

									default:
										throw new Exception("Internal: Bad file pointer to cell record");
								}
								k = (int) recordFilePtr[l];
							}
						}
						break;

					case BaseRecord.BIFFType.EXTSST:
						EXTSST extSSTRec = (EXTSST) rec;
						l = (int) recordOffsets[(int) extSSTRec.FilePointerToBucket - 12];
						if (! (recordList[l] is SST) )
							throw new Exception("Internal: Bad file pointer to SST record");

						break;
				}
			}

		}

		private static int AdjustedRecordSize(BaseRecord rec)
		{
			// Uses the 16-bit DataSize. Records must already be split, or a size past 65535 would
			// be counted wrongly.
			int recSize = rec.DataSize;
			return 4 /*Record header*/ + recSize;
		}

		/// <summary>
		/// Writes the BIFFRecordset to a BinaryWriter in BIFF8 format.
		/// This method is called within BIFFStream's WriteToStream() method.
		/// </summary>
		/// <param name="bw">The BinaryWriter to write to.</param>
		public void Write(BinaryWriter bw)
		{
			int size;
			long startOfData;
			foreach (BaseRecord rec in recordList)
			{
				// The header is type then size, both 16-bit little-endian, which gives the 4 bytes
				// that AdjustedRecordSize counts.
				bw.Write( (ushort) rec.Type );

				size = rec.DataSize;
				bw.Write( (ushort) size );

				startOfData = bw.BaseStream.Position;
				rec.WriteData(bw);
				if ((startOfData + size) != bw.BaseStream.Position)
					throw new System.Exception("Internal: Record DataSize property returns different data length than real Data length is");
			}
		}
	}

	/// <summary>
	/// Summary description for UnicodeString.
	/// </summary>
	internal class UnicodeString : ConvertibleToBinaryData
	{
		private ushort numFormattingRuns = 0;
		[Flags] public enum StringOptions { Default = 0, HighByte = 0x1, ExtSt = 0x4, RichSt = 0x8 }
        private StringOptions options;
		private string strValue;
		private bool isShortStr;

		// Temporary data for Segmentation.
		private bool isFirstSegment;
		private uint segmentLength;
		private uint lastSegmentStart;

		/// <returns>
		/// The length in bytes of the UnicodeString.
		/// </returns>
		public override ushort DataSize
		{
			// Characters are written as 2 bytes each. The total adds 1 byte over the short form
			// for a 2-byte length field and 2 bytes for the length-and-options start of the first
			// segment. For a first segment of 5 characters in long form, that is 10 + 1 + 2 = 13.
			get
			{
				// We're using the numFormattingRuns and options properties to get the size.
				if ((options & StringOptions.RichSt) == 0)
				{
					// No numFormattingRuns field.
					int nsize = 2*(int) segmentLength;
					if (isShortStr == false)
						nsize += 1;		// The 'length' field is 2 bytes
					if (isFirstSegment == true)
						nsize += 2;		// The 'options' field
					return (ushort) nsize;
				}
				else
				{
					throw new System.NotImplementedException("Internal: Not implemented");
				}
			}
		}

		public override int GetHashCode()
		{
			int hash =   (int) numFormattingRuns
						 ^ (int) options
						 ^ strValue.GetHashCode();
			if (isShortStr)
				hash = ~hash;
			return hash;
		}
		public override bool Equals(object obj)
		{
			UnicodeString rhs = obj as UnicodeString;
			if (rhs == null)
				return false;
			// The segment state is compared too, so strings with equal text can differ while they
			// are being split. GetHashCode leaves that state out, which stays consistent with
			// Equals.
			return (numFormattingRuns == rhs.numFormattingRuns
					&& options == rhs.options
					&& strValue == rhs.strValue
					&& isShortStr == rhs.isShortStr
					&& isFirstSegment == rhs.isFirstSegment
					&& segmentLength == rhs.segmentLength
					&& lastSegmentStart == rhs.lastSegmentStart);
		}

		/// <summary>
		/// The constructor.
		/// </summary>
		public UnicodeString(string str, bool _isShortStr)
		{
			strValue = str;
			options = StringOptions.HighByte;
			numFormattingRuns = 0;
			isShortStr = _isShortStr;
			isFirstSegment = true;
			segmentLength = (uint) ((str != null) ? str.Length : 0);
		}
		public UnicodeString(string str, ushort _numFormattingRuns, bool _isShortStr)
		{
			strValue = str;
			numFormattingRuns = _numFormattingRuns;
			options = StringOptions.HighByte | StringOptions.RichSt;
			isShortStr = _isShortStr;
			isFirstSegment = true;
			segmentLength = (uint) ((str != null) ? str.Length : 0);

			throw new System.NotImplementedException("Internal: Not implemented");
		}

		public override void WriteData(BinaryWriter bw)
		{
			// The length field is the full string length, not the segment length. Later segments
			// start with only a one-byte option flag.
			if (isFirstSegment)
			{
				// Length field
				if (isShortStr)
					bw.Write( (byte) strValue.Length );
				else
					bw.Write( (ushort) strValue.Length );
			}
			if (isFirstSegment)
			{
				bw.Write( (byte) (options) );
			}
			else
			{
				// First byte identifies if this is a HighByte string (ie. 2 bytes per character).
				bw.Write( (byte) (options & StringOptions.HighByte) );
			}

			if ((options & StringOptions.RichSt) == 0)
			{
				for (uint i = lastSegmentStart, e = lastSegmentStart + segmentLength; i < e; i++)
					bw.Write( (short) strValue[(int) i]);
			}
			else
			{
				throw new System.NotImplementedException("Internal: Not implemented");
			}
		}

		internal uint Segment( bool isFirst, uint bytesAvailable )
		{
			// Only HighByte chars supported
			// - Note conversion from byte size to char size

			if (isFirst == false)
				lastSegmentStart += segmentLength;

			// Keeps 3 bytes for the length and option fields and then fits 2-byte characters. For
			// example, 8224 bytes gives (8224-3)/2 = 4110 characters. This is unsigned, so
			// bytesAvailable must be at least 3.
			segmentLength = (bytesAvailable-3)/2;
			if (segmentLength + lastSegmentStart > strValue.Length)
				segmentLength = (uint) (strValue.Length - lastSegmentStart);

			isFirstSegment = isFirst;

			// Return bytes remaining
			return (uint) ((strValue.Length-(lastSegmentStart+segmentLength))*2);
		}

	}

	/// <summary>
	/// Summary description for RKNumber.
	/// </summary>
	internal class RKNumber : ConvertibleToBinaryData
	{
		int rkValue = 0;

		/// <returns>
		/// The length in bytes of the RKNumber (ie. 4).
		/// </returns>
		public override ushort DataSize
		{
			get { return 4; }
		}

		public RKNumber(bool isMultiplied, Object val)
		{
			if (val is uint)
				val = (int) (uint) val;
			if (val is int)
			{
				rkValue = (int) val;
				// Multiplying by 100 and shifting left by 2 can overflow without warning. Values
				// must fit in 30 bits after scaling.
				if (isMultiplied) rkValue *= 100;
				rkValue <<= 2;				// Shift 2 bits left
				// The low two bits are flags: bit 1 marks an integer and bit 0 marks a value
				// scaled by 100. So 3 means integer times 100.
				rkValue |= isMultiplied?3:2;	// Add the ending 2 bits (2 = integer, 1 = multiplied by 100)
			}
			else if (val is float)
			{
				double valAsDouble = (float) val;
				if (isMultiplied) valAsDouble *= 100;

				MemoryStream ms = new MemoryStream();
				BinaryWriter w = new BinaryWriter(ms);
				w.Write(valAsDouble);
				ms.Position = 0;
				BinaryReader r = new BinaryReader(ms);
				// Skips the low half of the little-endian double. Only the upper 32 bits go into
				// RK, so the precision lost below them is dropped.
				r.ReadUInt32();
				rkValue = r.ReadInt32();
				r.Close();
				ms.Close();

				// clear last two bits
				rkValue &= (-1 << 2);
				rkValue |= (isMultiplied?1:0);
			}
			else
				throw new Exception("Internal: RK value can only be int or float");
		}

		public override void WriteData(BinaryWriter bw)
		{
			bw.Write(rkValue);
		}

	}
}
