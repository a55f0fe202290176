/*
 * Named style: pairs a user-given name with the style format that WorkbookStyleBase wraps in a
 * proxy marked as a style.
 */
namespace Infragistics.Excel
{
	/// <summary>
	/// Defines a user defined workbook style
	/// </summary>
	internal class WorkbookUserDefinedStyle : WorkbookStyleBase
	{
		#region Member Variables

		private string name;

		#endregion

		#region Constructor

		internal WorkbookUserDefinedStyle(IWorksheetCellFormat styleFormat, string name) : base(styleFormat) 
		{
			this.name = name;
		}

		#endregion

		#region Public 

		public string Name
		{
			get
			{
				return this.name;
			}
		}

		#endregion	
	}
}
