/*
 * Writes a BLANK cell record that holds no value, so its six data bytes are only the row, column
 * and ixfe fields passed to the CellRecord base.
 */
using System;
using System.IO;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class BLANK : CellRecord
	{
		public override BIFFType Type { get {return BIFFType.BLANK;}}
		public override ushort DataSize { get {return 6;}}

		public BLANK(ushort _rw,ushort _col,ushort _ixfe) : base(_rw,_col,_ixfe) {}

		public override void WriteData(BinaryWriter bw)
		{
			WriteCellData(bw);
		}
	}
}
