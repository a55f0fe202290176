/*
 * Describes a run of columns from colFirst to colLast that share one width, format index and
 * option word. WriteData emits five words and then a zero word, the 12 bytes DataSize reports.
 */
using System;
using System.IO;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class COLINFO : BaseRecord
	{
		public enum ColumnOptionsEnum
		{
			Default = 0x0000,
			Hidden = 0x0001,
			Collapsed = 0x1000
		}

		private ushort colFirst;
		private ushort colLast;
		private ushort colWidth;
		private ushort ixfe;
		private ColumnOptionsEnum columnOptions;

		public override BIFFType Type { get {return BIFFType.COLINFO;}}
		public override ushort DataSize { get {return 12;}}

		public COLINFO(ushort _colFirst, ushort _colLast, ushort _colWidth, ColumnOptionsEnum _columnOptions, ushort OutLevel, ushort _ixfe)
		{
			colFirst = _colFirst;
			colLast = _colLast;
			colWidth = _colWidth;
			// The outline level lands in bit 8 and up. For example, Hidden with OutLevel 2 gives
			// 0x0001 + 0x0200 = 0x0201.
			columnOptions = (ColumnOptionsEnum)_columnOptions + (OutLevel<<8);
			ixfe = _ixfe;
		}

		public override void WriteData(BinaryWriter bw)
		{
			bw.Write(colFirst);
			bw.Write(colLast);
			bw.Write(colWidth);
			bw.Write(ixfe);
			bw.Write((ushort)columnOptions);
			bw.Write((ushort)0);
		}
	}
}
