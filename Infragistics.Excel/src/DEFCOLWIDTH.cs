namespace Infragistics.Excel
{
	using System;
	using System.IO;

	/// <summary>
	/// Represents the BIFF DEFCOLWIDTH record (0x0055)
	/// </summary>
    internal class DEFCOLWIDTH : BaseRecord
	{
		ushort colWidth;

		/// <returns>BIFFType.DEFCOLWIDTH.</returns>
		public override BIFFType Type { get { return BIFFType.DEFCOLWIDTH; } }

		/// <returns>2 bytes.</returns>
		public override ushort DataSize { get { return 2; } }

		/// <summary>
		/// The constructor.
		/// </summary>
		public DEFCOLWIDTH(ushort colWidth)
		{
			this.colWidth = colWidth;
		}

		public override void WriteData(BinaryWriter bw)
		{
			// A single 16-bit width, as DataSize = 2 requires.
			bw.Write(colWidth);
		}
	}
}
