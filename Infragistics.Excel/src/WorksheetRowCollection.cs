using System;

namespace Infragistics.Excel
{
	/// <summary>
	/// Collection strongly typed for Worksheet rows.
	/// </summary>
	public class WorksheetRowCollection : RowColumnCollectionBase
	{
		/// <exclude />
		internal WorksheetRowCollection(Worksheet parentWorksheet) : base(parentWorksheet) {}

		//if index is out of range, than result will be default row
		public WorksheetRow this[int index] 
		{
			get 
			{ 
				// Reading any index past the end creates default rows up to it, so a read can grow
				// the sheet.
				this.ResizeIfNeeded(index);
				return (WorksheetRow)internalCollection[index]; 
			}
		}

		private void ResizeIfNeeded(int index)
		{
			if (index+1 > this.Count)
			{
				// Rows 0..65535 are allowed; index 65536 or more throws before anything is added.
				if (index >= 65536)
					throw new Exception(Infragistics.Shared.SR.GetString("LER_Exception_MaxRows")+65536);

				// By requirement we can not rely on collection count, so we have to resize the
				// collection programatically from start
				int dif = index + 1 - Count;
				// Fills every gap, e.g. Count 3 and index 9 adds 7 rows.
				for(int i = 0; i < dif; i++)
					this.Add(new WorksheetRow(this));
			}
		}
	}
}
