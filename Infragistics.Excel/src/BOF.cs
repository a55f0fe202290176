/*
 * Writes the 16-byte BOF record that opens a substream; the substream kind is the only field that
 * varies. BIFFRecordset treats a worksheet BOF as the start of a sheet and points the next
 * BOUNDSHEET at its position.
 */
namespace Infragistics.Excel
{
	using System;
	using System.IO;

	internal class BOF : BaseRecord
	{
		public enum SubstreamType
		{
			WorkbookGlobals			= 0x0005, 
			VisualBasicModule		= 0x0006,
			WorksheetOrDialogSheet	= 0x0010,
			Chart					= 0x0020,
			MicrosoftExcel40MacroSheet = 0x0040,
			WorkspaceFile			= 0x0100
		}

		private SubstreamType substream;

		/// <returns>BiffRecord.BIFFTypes.BOF.</returns>
		public override BIFFType Type
		{ get { return BIFFType.BOF; } }

		/// <returns>16 bytes.</returns>
		public override ushort DataSize
		{ get { return 16; } }

		public BOF(SubstreamType type)
		{
			substream	= type;
		}

		public BOF.SubstreamType Substream
		{
			get { return substream; }
		}

		public override void WriteData(BinaryWriter bw)
		{
			// These six fixed-width writes (2+2+2+2+4+4 bytes) add up to the 16 bytes that
			// DataSize reports.
			bw.Write( (ushort) 0x0600 );
			bw.Write( (ushort) substream );
			bw.Write( (ushort) 0x0DBB );
			bw.Write( (ushort) 0x07CC );
			bw.Write( (uint) 0x00000000 );
			bw.Write( (uint) 0x00000600 );
		}
	}
}
