/*
 * Emits a PROTECT record whose two data bytes hold 1 when protection is on and 0 otherwise.
 */
namespace Infragistics.Excel
{
	using System;
	using System.IO;

	internal class PROTECT : BaseRecord
	{
		private bool bProtected;

		/// <returns>BiffRecord.BIFFTypes.PROTECT.</returns>
		public override BIFFType Type
		{ get { return BIFFType.PROTECT; } }

		/// <returns>2 bytes.</returns>
		public override ushort DataSize
		{ get { return 2; } }

		/// <summary>
		/// The constructor.
		/// </summary>
		public PROTECT(bool bprotected)
		{
			bProtected  = bprotected;
		}

		public override void WriteData(BinaryWriter bw)
		{
			// This ushort write matches the 2 bytes DataSize reports.
			bw.Write( (ushort) (bProtected ? 0x0001 : 0x0000) );
		}
	}
}
