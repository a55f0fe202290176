/*
 * Describes one sheet of the workbook by its kind, visibility and name, together with a 32-bit
 * file position. The position is written first in the data, so it must be set through
 * FilePtrToSheet after construction and before WriteData.
 */
using System;
using System.IO;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class BOUNDSHEET : BaseRecord
	{
		public enum SheetType
		{
			WorksheetOrDialogSheet	= 0,
			MSExcel40MacroSheet		= 1,
			Chart					= 2,
			VisualBasicModule		= 6
		}

		public enum HiddenState
		{
			Visible		= 0,
			Hidden		= 1,
			VeryHidden	= 2
		}
	
		/// <summary>
		/// Written exactly as held, and stays zero unless FilePtrToSheet is assigned.
		/// </summary>
		private uint filePtrToSheet;
		private SheetType sheet;
		private HiddenState hidden;
		private string sheetName;

		public override BIFFType Type { get {return BIFFType.BOUNDSHEET;}}
		public override ushort DataSize { get {return (ushort)(8+sheetName.Length);}}
	
		public uint FilePtrToSheet 
		{ 
			get { return filePtrToSheet; }
			set { filePtrToSheet = value;} 
		}

		public BOUNDSHEET(SheetType _sheet, HiddenState _hidden, string _sheetName)
		{
			sheet = _sheet;
			hidden = _hidden;
			sheetName = _sheetName;
		}

		public override void WriteData(BinaryWriter bw)
		{
			bw.Write(filePtrToSheet);
			bw.Write((byte)hidden);
			bw.Write((byte)sheet);
			bw.Write((ushort)sheetName.Length);
			char ch;
			CharEnumerator cEnum = sheetName.GetEnumerator();
			while(cEnum.MoveNext()) 
			{
				ch = cEnum.Current;
				// One byte per character, the low byte only. This matches the 8 + Length that
				// DataSize counts.
				bw.Write((byte)(ch & 0xFF));
			}
		}
	}
}
