/*
 * Writes a cell followed by the 32-bit isst value given to the constructor. The six cell bytes
 * plus four make the 10 that DataSize reports.
 */
using System;
using System.IO;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class LABELSST : CellRecord
	{
		private uint isst;

		public override BIFFType Type { get {return BIFFType.LABELSST;}}
		public override ushort DataSize { get {return 10;}}

		public LABELSST(ushort _rw,ushort _col,ushort _ixfe,uint _isst) : base(_rw,_col,_ixfe) 
		{
			isst = _isst;
		}

		public override void WriteData(BinaryWriter bw)
		{
			WriteCellData(bw);
			bw.Write(isst);
		}
	}
}
