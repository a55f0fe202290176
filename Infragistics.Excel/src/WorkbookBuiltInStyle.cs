/*
 * Holds a built-in style's number and outline level alongside the style format that the base class
 * wraps; both values are fixed once constructed.
 */
namespace Infragistics.Excel
{
	/// <summary>
	/// Defines a built in workbook style
	/// </summary>
	internal class WorkbookBuiltInStyle : WorkbookStyleBase
	{
		#region Member Variables

		private byte builtInNum;
		private byte outlineLevel;

		#endregion

		#region Constructor

		/// <summary>
		/// Without an outline level, 0xff is passed through to the three-argument constructor.
		/// </summary>
		internal WorkbookBuiltInStyle(IWorksheetCellFormat styleFormat, byte builtInNum) : this(styleFormat, builtInNum, 0xff) 
		{
		}

		internal WorkbookBuiltInStyle(IWorksheetCellFormat styleFormat, byte builtInNum, byte outlineLevel) : base(styleFormat) 
		{
			this.builtInNum = builtInNum;
			this.outlineLevel = outlineLevel;
		}

		#endregion

		#region Public 

		public byte BuiltInNum
		{
			get
			{
				return this.builtInNum;
			}
		}

		public byte OutlineLevel
		{
			get
			{
				return this.outlineLevel;
			}
		}

		#endregion	
	}
}
