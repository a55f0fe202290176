using System;
using System.IO;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class XF: BaseRecord
	{
		private WorksheetCellFormatData cellFormat;
		public override BIFFType Type { get { return BIFFType.XF; } }
		/// <summary>
		/// Fixed size; WriteData must emit exactly 20 bytes: 2+2+2+1+1+2+2+2+4+2.
		/// </summary>
		public override ushort DataSize { get { return 20; } }
	
		public XF(WorksheetCellFormatData _cellFormat)
		{
			cellFormat = _cellFormat;
		}

		public override void WriteData(BinaryWriter bw)
		{
			// Font offset
			WorkbookFontProxy font = (WorkbookFontProxy)cellFormat.Font;
			// A font left at its default is written as offset 0; otherwise Target.Tag must already
			// hold the font's record position.
			if (font.HasDefaultValue)
				bw.Write((ushort)0);
			else
				bw.Write((ushort)font.Target.Tag); 
			// Format offset
			bw.Write((ushort)cellFormat.FormatStringIndex);
			// A.k.a. protection flags
			ushort options = 0;
			// First three bit flags
			if (cellFormat.Style)
				options = (ushort)0xFFF;
		
			// Shift 4 bits for 'Cell Flags'
			// for Style record these bits are not written
			options <<= 4;
			// Style records set the 12 bits above the low nibble before the shift, so a style XF
			// carries 0xFFF0 plus its own flags.
			if (cellFormat.Locked == ExcelDefaultableBoolean.True)
				options |= (ushort)0x0001;
			// Style record flag
			if (cellFormat.Style)
					options |= (ushort)0x0004;
			bw.Write(options);
			// Together Hor and Vert alignment and Text Break form one byte
			// Write out 4 bits of Vertical alignment
			byte textFlags = (byte)cellFormat.VerticalAlignment;
			// Vertical alignment goes in the high nibble; it must fit in 4 bits or it is cut off
			// by the byte cast.
			textFlags <<= 4;
			// Write out WrapText flag
			if (cellFormat.WrapText == ExcelDefaultableBoolean.True)
				textFlags |= 0x08;
			// Write out 3 bits of Horizontal alignment
			textFlags += (byte)cellFormat.Alignment;
			bw.Write(textFlags);
			// Rotation
			int rot = cellFormat.Rotation % 256;
			// C# remainder keeps the sign, so a rotation of -1 gives -1 here and becomes 255.
			if (rot < 0) 
				rot += 256;
			bw.Write((byte)rot);
			// Indentation ( 4 bits ) and shrink to fit flag ( 1 bit )
			// Locked flag is also here but we have it above
			options = (ushort)cellFormat.Indent;
			if (cellFormat.ShrinkToFit == ExcelDefaultableBoolean.True) //ShrinkToFit
				options |= 0x0010;
			// Each "use" option left clear sets its own bit from 0x0400 up, so a cleared option
			// means the matching attribute is flagged.
			if ((cellFormat.StyleOptions & StyleCellFormatOptions.UseNumberFormatting) == 0) 
				options |= 0x0400;
			if ((cellFormat.StyleOptions & StyleCellFormatOptions.UseFontFormatting) == 0) 
				options |= 0x0800;
			if ((cellFormat.StyleOptions & StyleCellFormatOptions.UseAlignmentFormatting) == 0) 
				options |= 0x1000;
			if ((cellFormat.StyleOptions & StyleCellFormatOptions.UseBorderFormatting) == 0) 
				options |= 0x2000;
			if ((cellFormat.StyleOptions & StyleCellFormatOptions.UsePatternsFormatting) == 0) 
				options |= 0x4000;
			if ((cellFormat.StyleOptions & StyleCellFormatOptions.UseProtectionFormatting) == 0) 
				options |= 0x8000;
			bw.Write(options);
			// Border styles (4 bits for each)
			options = 0;
			// Four 4-bit styles packed bottom, top, right, left from high to low; a style above 15
			// spills into its neighbour.
			options += (ushort)cellFormat.BottomBorderStyle;
			options <<= 4;
			options += (ushort)cellFormat.TopBorderStyle;
			options <<= 4;
			options += (ushort)cellFormat.RightBorderStyle;
			options <<= 4;
			options += (ushort)cellFormat.LeftBorderStyle;
			bw.Write(options);
			//Border colors (no bits for style)
			options = (ushort)cellFormat.RightBorderColorIndex;
			// Colour indices are 7 bits each: right sits above left, e.g. right 8, left 9 gives
			// 8*128+9 = 1033.
			options <<= 7;
			options += (ushort)cellFormat.LeftBorderColorIndex;
			bw.Write(options);
			// fill pattern (6 bits) 
			// also rest 25 bits: bottom(7) & top(7) border colors
			uint ui = (uint)cellFormat.FillPattern;
			// Pattern goes above bits 26..; bottom colour is shifted 7, top fills the low 7 bits.
			ui <<= 19;
			ui += (uint)cellFormat.BottomBorderColorIndex;
			ui <<= 7;
			ui += (uint)cellFormat.TopBorderColorIndex;
			bw.Write(ui);
			// last 2 bytes -> background(7) & foreground(7)
			options = (ushort)cellFormat.FillPatternBackgroundColorIndex;
			options <<= 7;
			options += (ushort)cellFormat.FillPatternForegroundColorIndex;
			bw.Write(options);
		}
	}
}
