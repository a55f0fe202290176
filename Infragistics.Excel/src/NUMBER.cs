/*
 * Writes a cell that holds a 64-bit floating-point value. The six cell bytes plus the eight bytes
 * BinaryWriter emits for a double make 14.
 */
using System;
using System.IO;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class NUMBER : CellRecord
	{
		private double dfpValue;

		public override BIFFType Type { get { return BIFFType.NUMBER; } }
		public override ushort DataSize { get { return 14; } }

		public NUMBER(ushort _rw, ushort _col, ushort _ixfe, double _dfpValue) : base(_rw, _col, _ixfe) 
		{
			dfpValue = _dfpValue;
		}

		public override void WriteData(BinaryWriter bw)
		{
			WriteCellData(bw);
			bw.Write(dfpValue);
		}
	}
}
