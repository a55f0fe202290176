/*
 * Writes a sheet's window settings: an option word built from OptionsEnum flags, the top row and
 * left column, a 32-bit colour value, two scale words and a zero dword. That makes 2+2+2+4+2+2+4 =
 * 18 bytes.
 */
using System;
using System.IO;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class WINDOW2 : BaseRecord
	{
		/// <exclude/>
		[FlagsAttribute]
		public enum OptionsEnum 
		{
			DspFmla				= 0x0001,
			DspGrid				= 0x0002,
			DspRwCol			= 0x0004,
			Frozen				= 0x0008,
			DspZeros			= 0x0010,
			AutoGridColors		= 0x0020,
			RightToLeft			= 0x0040,
			DspOutlines			= 0x0080,
			DefrostNoSplit		= 0x0100,
			Selected			= 0x0200,
			Visible				= 0x0400,
			Paged				= 0x0800,
		}

		private OptionsEnum options;
		private ushort rwTop;
		private ushort colLeft;
		private ushort wScaleSLV;
		private ushort wScaleNormal;
		private uint icvHdr;

		public override BIFFType Type { get { return BIFFType.WINDOW2; } }
		public override ushort DataSize { get { return 18; } }

		public WINDOW2(OptionsEnum _options,ushort _rwTop,ushort _colLeft,uint _icvGridln,ushort _wScaleSLV,ushort _wScaleNormal)
		{
			options = _options;
			rwTop = _rwTop;
			colLeft = _colLeft;
			// The _icvGridln argument is kept in icvHdr and written between colLeft and wScaleSLV.
			icvHdr = _icvGridln;
			wScaleSLV = _wScaleSLV;
			wScaleNormal = _wScaleNormal;
		}

		public override void WriteData(BinaryWriter bw)
		{
			// Flags combine by OR. DspGrid | DspRwCol | Visible writes 0x0406.
			bw.Write((ushort)options);
			bw.Write(rwTop);
			bw.Write(colLeft);
			bw.Write(icvHdr);
			bw.Write(wScaleSLV);
			bw.Write(wScaleNormal);
			bw.Write((uint)0);
		}
	}
}
