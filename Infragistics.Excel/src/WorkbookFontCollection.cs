/*
 * Font cache that also remembers its workbook; WorkbookFontData reaches the workbook's palette and
 * default font height through ParentWorkbook.
 */
namespace Infragistics.Excel
{
	/// <summary>
	/// Collection of cached WorkbookFontData items
	/// </summary>
	internal class WorkbookFontCollection : GenericCachedCollection
	{
		#region Member Variables

		private Workbook parentWorkbook;

		#endregion

		#region Constructor

		internal WorkbookFontCollection(WorkbookFontData defaultFont, Workbook parentWorkbook) : base (defaultFont) 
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
