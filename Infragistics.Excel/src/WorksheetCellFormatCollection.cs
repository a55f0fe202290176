/*
 * Cell-format cache that also remembers its workbook; the cached values counted through Values are
 * what the cell-format proxy checks against its limit of 4000.
 */
namespace Infragistics.Excel
{
	/// <summary>
	/// Collection of cached WorksheetCellFormatData objects
	/// </summary>
	internal class WorksheetCellFormatCollection : GenericCachedCollection
	{
		#region Member Variables

		private Workbook parentWorkbook;

		#endregion

		#region Constructor

		internal WorksheetCellFormatCollection(WorksheetCellFormatData defaultCellFormat, Workbook parentWorkbook) : base (defaultCellFormat) 
		{
			this.parentWorkbook = parentWorkbook;
		}

		#endregion

		#region Public 

		public Workbook ParentWorkbook
		{
			get
			{
				return this.parentWorkbook;
			}
		}
		#endregion
	}
}
