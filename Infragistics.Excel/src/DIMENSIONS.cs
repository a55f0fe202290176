/*
 * Records the used cell range as a first and last row (32-bit each) and a first and last column
 * (16-bit each), then a zero word: 4+4+2+2+2 = 14 bytes. The write-only setters let a caller
 * adjust the bounds after construction and before WriteData.
 */
using System;
using System.IO;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class DIMENSIONS: BaseRecord
	{
		private uint rwMic;
		private uint rwMac;
		private ushort colMic;
		private ushort colMac;

		public override BIFFType Type { get {return BIFFType.DIMENSIONS;}}
		public override ushort DataSize { get {return 14;}}

		public uint RwMic { set {rwMic = value;} }
		public uint RwMac { set {rwMac = value;} }
		public ushort ColMic { set {colMic = value;} }
		public ushort ColMac { set {colMac = value;} }

		public DIMENSIONS(uint _rwMic,uint _rwMac,ushort _colMic,ushort _colMac) 
		{
			rwMic = _rwMic;
			rwMac = _rwMac;
			colMic = _colMic;
			colMac = _colMac;
		}

		public override void WriteData(BinaryWriter bw)
		{
			bw.Write(rwMic);
			bw.Write(rwMac);
			bw.Write(colMic);
			bw.Write(colMac);
			bw.Write((ushort)0);
		}
	}
}
