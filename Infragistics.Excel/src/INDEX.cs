/*
 * Holds a first and last row and a list of 32-bit DBCELL file offsets that the caller fills
 * through PointerToDBCELL. WriteData writes a reserved zero, the two rows, another reserved zero
 * and then each offset.
 */
using System;
using System.IO;
using System.Collections;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class INDEX : BaseRecord
	{
		private uint firstRow;
		private uint lastRow;
		private ArrayList pointerToDBCELL = new ArrayList();
		public override BIFFType Type { get { return BIFFType.INDEX; } }
		/// <summary>
		/// For example, three offsets give 16 + 4 × 3 = 28 bytes.
		/// </summary>
		public override ushort DataSize
		{
			// 16 bytes for: reserved + FirstRow + LastRow + reserved
			// each file offset to DBCELL is 4 bytes
			get { return (ushort)(16 + 4 * pointerToDBCELL.Count); }
		}
	
		public INDEX(uint firstrow, uint lastrow)
		{
			firstRow = firstrow;
			lastRow = lastrow;
		}

		public uint FirstRow 
		{ 
			set { firstRow = value; }
		}

		public uint LastRow 
		{ 
			set { lastRow = value; }
		}

		public ArrayList PointerToDBCELL
		{
			set { pointerToDBCELL = value; }
			get { return pointerToDBCELL; }
		}
	
		public override void WriteData(BinaryWriter bw)
		{
			// reserved
			bw.Write((uint)0);
			bw.Write(firstRow);
			bw.Write(lastRow);
			// reserved
			bw.Write((uint)0);

			// Each element is unboxed as uint, so the list must hold only uint values or the loop
			// throws InvalidCastException.
			foreach(uint offset in pointerToDBCELL)
				bw.Write(offset);		
		}
	}
}
