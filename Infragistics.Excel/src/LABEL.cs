/*
 * Writes a cell that holds its text inline: the six cell bytes from the base, then the
 * UnicodeString's own encoding. DataSize is therefore 6 plus the string's size.
 */
using System;
using System.IO;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class LABEL : CellRecord
	{
		private UnicodeString strValue;

		public override BIFFType Type { get { return BIFFType.LABEL; } }
		public override ushort DataSize { get { return (ushort)(6 + strValue.DataSize); } }

		public LABEL(ushort _rw,ushort _col,ushort _ixfe,UnicodeString _strValue) : base(_rw,_col,_ixfe) 
		{
			strValue = _strValue;
		}

		public override void WriteData(BinaryWriter bw)
		{
			WriteCellData(bw);
			strValue.WriteData(bw);
		}
	}
}
