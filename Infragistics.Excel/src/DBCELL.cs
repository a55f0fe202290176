/*
 * Holds a 32-bit offset to a first row and a list of 16-bit offsets to cell records. The caller
 * fills both through the properties before WriteData.
 */
using System;
using System.IO;
using System.Collections;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class DBCELL : BaseRecord
	{
		private uint relPtrToFirstRow = 0;
		private ArrayList pointerToCellRecords = new ArrayList();

		public override BIFFType Type { get { return BIFFType.DBCELL; } }
		public override ushort DataSize 
		{
			get 
			{ 
				int cnt = pointerToCellRecords.Count;
				// An empty list still writes one zero word, so it is counted as one slot. Zero
				// entries give 4 + 2 = 6 bytes, and three entries give 4 + 6 = 10.
				if (cnt == 0)
					cnt = 1;
				return (ushort)(4 + 2 * cnt); 
			}
		}
		
		public uint RelPtrToFirstRow 
		{
			set { relPtrToFirstRow = value; }
			get { return relPtrToFirstRow; }
		}
	
		public ArrayList PointerToCellRecords
		{
			set { pointerToCellRecords = value; }
			get { return pointerToCellRecords; }
		}
	
		public override void WriteData(BinaryWriter bw)
		{
			bw.Write(relPtrToFirstRow);
			if (pointerToCellRecords.Count == 0) 
			{
				bw.Write((ushort)0);
				return;
			}

			// Each element is unboxed as ushort, so the list must hold only ushort values.
			foreach(ushort offset in pointerToCellRecords)
				bw.Write(offset);		
		}
	}
}
