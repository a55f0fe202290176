using System;
using System.IO;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class ROW : BaseRecord
	{
		public enum RowOptions
		{
			Default = 0x0000,
			Collapsed = 0x0010,
			DyZero = 0x0020,
			Unsynced = 0x0040,
			GhostDirty = 0x0080
		}

		// RowNumber of Row
		private ushort rw;
		// First Column in Row
		private ushort colMic;
		// Last Column in Row
		private ushort colMac;
		// Height of Row in 'twips'
		private ushort miyRw;
		// XF index for Row
		private ushort ixfe;
		// Row Options
		private RowOptions grbit;

		public override BIFFType Type { get {return BIFFType.ROW;}}
		public override ushort DataSize { get {return 16;}}

		public ROW(ushort _rw,ushort _colMic,ushort _colMac,ushort _miyRw, RowOptions _grbit, ushort OutLevel, ushort _ixfe)
		{
			rw = _rw;
			colMic = _colMic;
			colMac = _colMac;
			miyRw = _miyRw;
			// Outline level is added into the low bits of the flags, so it must stay below 0x10 to
			// leave the option bits intact.
			grbit = _grbit + OutLevel;
			// This test reads the field ixfe before it is assigned below, so it sees its default
			// of 0.
			if ((grbit & RowOptions.GhostDirty) == 0)
				if (ixfe != 0)
					throw new Exception("Internal: GhostDirty bit should be set if ixfe parametar is different than zero");
			ixfe = _ixfe;
		}

		public override void WriteData(BinaryWriter bw)
		{
			bw.Write(rw);
			bw.Write(colMic);
			bw.Write(colMac);
			bw.Write(miyRw);
			// unused
			bw.Write((ushort)0);
			// reserved
			bw.Write((ushort)0);
			// flags
			bw.Write((ushort)((int)grbit + 0x100)); 
			bw.Write(ixfe);
		}
	}
}
