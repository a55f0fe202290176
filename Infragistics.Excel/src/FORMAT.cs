/*
 * Pairs a format index with its format string. WriteData writes the index word and then the
 * string's own encoding, so DataSize is 2 plus UnicodeString.DataSize. index is a public field and
 * can still change before writing.
 */
using System;
using System.IO;

namespace Infragistics.Excel
{
	// Represents the Excel 97 FORMAT record
	/// <exclude/>
	internal class FORMAT: BaseRecord
	{
		public ushort index;
		private UnicodeString formatString;
		public override BIFFType Type { get { return BIFFType.FORMAT; } }
		public override ushort DataSize { get { return (ushort)(2 + formatString.DataSize); } }
	
		public FORMAT(ushort _index, string _formatString)
		{
			index = _index;
			formatString = new UnicodeString(_formatString, false);
		}

		public override void WriteData(BinaryWriter bw)
		{
			bw.Write(index);
			formatString.WriteData(bw);
		}
	}
}
