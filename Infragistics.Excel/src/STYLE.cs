/*
 * Writes a style entry that starts with the XF index taken from the Tag of the style format's
 * target. A built-in style sets the top bit of that index and follows it with its number and
 * outline level, four bytes in all. A user-defined style follows it with its name, 2 bytes plus
 * the name's size.
 */
using System;
using System.IO;

namespace Infragistics.Excel
{
	/// <exclude/>
	internal class STYLE : BaseRecord
	{	
		// This can be both builtin and user-defined style
		private WorkbookStyleBase wsStyle;
		// if this STYLE is user-defined this is its name
		private UnicodeString name;
	
		public override BIFFType Type { get { return BIFFType.STYLE; } }
		public override ushort DataSize
		{
			get 
			{ 
				if (wsStyle is WorkbookBuiltInStyle)
					return 4;
				else	
					return (ushort)(2 + name.DataSize);
			}
		}
	

		public STYLE(WorkbookBuiltInStyle wsBuiltInStyle)
		{
			wsStyle = wsBuiltInStyle;
			name = null;
		}

		public STYLE(WorkbookUserDefinedStyle wsUserStyle)
		{
			wsStyle = wsUserStyle;
			name = new UnicodeString(wsUserStyle.Name, false);
		}

		public override void WriteData(BinaryWriter bw)
		{
			// XF index
			ushort xf = (ushort)((WorksheetCellFormatProxy)wsStyle.StyleFormat).Target.Tag;
			// For example, Tag 15 on a built-in style gives 0x800F. A user-defined style keeps 15.
			if (wsStyle is WorkbookBuiltInStyle)
				xf |= 0x8000;
			bw.Write(xf);

			if (wsStyle is WorkbookBuiltInStyle) 
			{
				WorkbookBuiltInStyle builtInStyle = wsStyle as WorkbookBuiltInStyle;
				bw.Write(builtInStyle.BuiltInNum);
				bw.Write(builtInStyle.OutlineLevel);
			}
			else
				name.WriteData(bw);
		}
	}
}
