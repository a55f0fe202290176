/*
 * Writes the colours of the collection as a count word followed by four bytes per colour: red,
 * green, blue and a zero pad. Ten colours give 2 + 4 × 10 = 42 bytes. The collection is read when
 * writing.
 */
using System;
using System.Drawing;
using System.IO;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class PALETTE : BaseRecord
	{
		private WorkbookColorCollection palette;
		public override BIFFType Type { get { return BIFFType.PALETTE; } }
		public override ushort DataSize { get { return (ushort)(2 + 4 * palette.Count); } }
	
		public PALETTE(WorkbookColorCollection palette)
		{
			this.palette = palette;
		}

		public override void WriteData(BinaryWriter bw)
		{
			bw.Write((ushort)palette.Count);
			foreach(Color color in palette) 
			{
				bw.Write(color.R);
				bw.Write(color.G);
				bw.Write(color.B);
				// unused
				bw.Write((byte)0);
			}
		}
	}
}
