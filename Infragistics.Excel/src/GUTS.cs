/*
 * Carries four 16-bit values for gutters and outline levels, fixed at construction. They are
 * written in constructor order, 8 bytes in all.
 */
using System;
using System.IO;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class GUTS : BaseRecord
	{
		private ushort dxRwGut;
		private ushort dyColGut;
		private ushort levelRwMac;
		private ushort levelColMac;

		public override BIFFType Type { get {return BIFFType.GUTS;}}
		public override ushort DataSize { get {return 8;}}
	
		public GUTS(ushort dxRwGut, ushort dyColGut, ushort levelRwMac, ushort levelColMac)
		{
			this.dxRwGut = dxRwGut;
			this.dyColGut = dyColGut;
			this.levelRwMac = levelRwMac;
			this.levelColMac = levelColMac;
		}

		public override void WriteData(BinaryWriter bw)
		{
			bw.Write(dxRwGut);
			bw.Write(dyColGut);
			bw.Write(levelRwMac);
			bw.Write(levelColMac);
		}
	}
}
