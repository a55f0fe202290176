/*
 * Wraps a style's cell format in a WorksheetCellFormatProxy of its own, marked as a style. Either
 * cached data or a proxy is accepted; a proxy is unwrapped to its target first.
 */
namespace Infragistics.Excel
{
	/// <summary>
	/// Defines a record for a named cell style
	/// </summary>
	internal abstract class WorkbookStyleBase
	{
		#region Member Variables

		private WorksheetCellFormatProxy styleFormat;

		#endregion

		#region Constructor

		internal WorkbookStyleBase(IWorksheetCellFormat styleFormat)
		{
			WorksheetCellFormatData data;
			if (styleFormat is WorksheetCellFormatData)
				data = (WorksheetCellFormatData)styleFormat;
			else
				data = ((WorksheetCellFormatProxy)styleFormat).Target;

			this.styleFormat = new WorksheetCellFormatProxy(data);
			// Set through the proxy setter, so BeforeSet and AfterSet run for it.
			this.styleFormat.Style = true;
		}

		#endregion

		#region Public 

		public IWorksheetCellFormat StyleFormat
		{
			get
			{
				return this.styleFormat;
			}
		}

		#endregion
	}
}
