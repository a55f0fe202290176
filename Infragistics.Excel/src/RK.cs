/*
 * Writes a cell whose number comes from RKNumber. DataSize 10 leaves four bytes after the six cell
 * bytes for RKNumber.WriteData to fill.
 */
using System;
using System.IO;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class RK : CellRecord
	{
		private RKNumber rkNumber;

		public override BIFFType Type { get {return BIFFType.RK;}}
		public override ushort DataSize { get {return 10;}}

		public RK(ushort _rw,ushort _col,ushort _ixfe, RKNumber _rkNumber) : base(_rw,_col,_ixfe) 
		{
			rkNumber = _rkNumber;
		}
		
		public override void WriteData(BinaryWriter bw)
		{
			WriteCellData(bw);
			rkNumber.WriteData(bw);
		}
	}
}
