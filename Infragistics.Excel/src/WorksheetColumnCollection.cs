using System;

namespace Infragistics.Excel
{
	/// <summary>
	/// Collection strongly typed for Worksheet columns.
	/// </summary>
	public class WorksheetColumnCollection : RowColumnCollectionBase
	{
		/// <exclude />
		internal WorksheetColumnCollection(Worksheet parentWorksheet) : base(parentWorksheet) {}
	
		public WorksheetColumn this[int index] 
		{ 
			get 
			{ 
				this.ResizeIfNeeded(index);
				return (WorksheetColumn)internalCollection[index]; 
			} 
		}

		private void ResizeIfNeeded(int index)
		{
			if (index+1 > this.Count)
			{
				// Columns 0..255 are allowed; 256 or more throws.
				if (index >= 256)
					throw new Exception(Infragistics.Shared.SR.GetString("LER_Exception_MaxColumns")+256);

				// By requirement we can not rely on collection count, so we have to resize the
				// collection programatically from start
				int dif = index + 1 - Count;
				// Fills every gap, e.g. Count 0 and index 4 adds 5 columns.
				for(int i = 0; i < dif; i++)
					this.Add(new WorksheetColumn(this));
			}
		}
	}
}
