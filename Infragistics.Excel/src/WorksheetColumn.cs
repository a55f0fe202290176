namespace Infragistics.Excel
{
	/// <summary>
	/// A column of a worksheet.
	/// </summary>
	public class WorksheetColumn : RowColumnBase
	{
		private int width = -1;
		private bool hidden;

		internal WorksheetColumn(WorksheetColumnCollection parentCollection) : base(parentCollection)
		{
		}

		/// <summary>Width in 1/256 of a character; -1 means the worksheet's default width.</summary>
		public int Width
		{
			get { return this.width; }
			set { this.width = value; }
		}

		/// <summary>Whether the column is hidden.</summary>
		public bool Hidden
		{
			get { return this.hidden; }
			set { this.hidden = value; }
		}
	}
}
