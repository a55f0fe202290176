namespace Infragistics.Excel
{
	using System;
	using System.IO;

	/// <summary>
	/// Represents the BIFF DEFAULTROWHEIGHT record (0x0225)
	/// </summary>
	internal class DEFAULTROWHEIGHT : BaseRecord
	{
		ushort rowHeight;

		/// <returns>BIFFType.DEFAULTROWHEIGHT.</returns>
		public override BIFFType Type { get { return BIFFType.DEFAULTROWHEIGHT; } }

		/// <returns>4 bytes.</returns>
		public override ushort DataSize { get { return 4; } }

		/// <summary>
		/// The constructor.
		/// </summary>
		public DEFAULTROWHEIGHT(ushort rowHeight)
		{
			this.rowHeight = rowHeight;
		}

		public override void WriteData(BinaryWriter bw)
		{
			// The first word holds the option flags and is always 0x0001. It is followed by the
			// height.
			bw.Write((ushort) 0x0001);
			bw.Write(rowHeight);
		}
	}
}
