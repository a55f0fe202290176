/*
 * Builds a FONT record from WorkbookFontData: 14 bytes of fixed fields, then the font name as a
 * short UnicodeString, whose size DataSize adds to the 14.
 */
namespace Infragistics.Excel
{
	using System;
	using System.IO;
	using Infragistics.Excel;

	internal class FONT : BaseRecord
	{
		private UnicodeString fontName;
		private WorkbookFontData wsFont;

		/// <returns>BIFFRecord.BIFFType.FONT.</returns>
		public override BIFFType Type
		{ get { return BIFFType.FONT; } }

		/// <returns>Data length in bytes.</returns>
		public override ushort DataSize
		{ get { return (ushort)(14 + fontName.DataSize); } }

		public FONT(WorkbookFontData _wsFont)
		{
			wsFont = _wsFont;
			// A short string has a one-byte length field, so a 5-character name takes 1 + 1 + 10 =
			// 12 bytes and the record 26.
			fontName = new UnicodeString(wsFont.Name, true);
		}

		public override void WriteData(BinaryWriter bw)
		{
			bw.Write( (ushort) wsFont.Height );

			ushort options = 0x00;
			// Only True sets a bit; False and Default both leave it clear.
			if (wsFont.Italic == ExcelDefaultableBoolean.True)
				options |= 0x0002;	// bit 2
			if (wsFont.Strikeout == ExcelDefaultableBoolean.True)
				options |= 0x0008;	// bit 4
            bw.Write( options );

			bw.Write( (ushort) wsFont.ColorIndex );

			if (wsFont.Bold == ExcelDefaultableBoolean.True)
				bw.Write( (ushort) 700 );		// bold
			else
				bw.Write( (ushort) 400 );		// normal

			bw.Write( (ushort) wsFont.SuperscriptSubscriptStyle );
			bw.Write( (byte) wsFont.UnderlineStyle );
			bw.Write( (byte) 0x00 );
			bw.Write( (byte) 0x00 );
			bw.Write( (byte) 0x00 );

			fontName.WriteData(bw);
		}
	}
}
