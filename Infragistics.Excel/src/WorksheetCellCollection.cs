/*
 * Holds a list of cells that grows on demand. Reading an index past the end creates new cells up
 * to and including it, each bound to the shared format collection. Valid indexes are 0 to 255;
 * reading 256 or more throws.
 */
using System;
using System.Collections;

namespace Infragistics.Excel
{
	/// <summary>
	/// Collection strongly typed for WorksheetCell items.
	/// </summary>
	public class WorksheetCellCollection
	{
		/// <exclude />
		internal WorksheetCellCollection(WorksheetCellFormatCollection cfCollection)
		{
			this.cfCollection = cfCollection;
			internalCollection = new ArrayList();
		}

		/// <exclude />
		internal int Count { get { return internalCollection.Count; } }
		
		/// <summary>
		/// Indexer (default) - returns value for the passed index
		/// </summary>
		public WorksheetCell this[int index] 
		{
			get 
			{ 
				this.ResizeIfNeeded(index);
				return (WorksheetCell)internalCollection[index]; 
			}
		}

		private void ResizeIfNeeded(int index)
		{
			// With Count 3 and index 5, dif is 3, so cells are added at 3, 4 and 5. A negative
			// index skips this growth and the ArrayList indexer throws.
			if (index+1 > this.internalCollection.Count)
			{
				if (index >= 256)
					throw new Exception(Infragistics.Shared.SR.GetString("LER_Exception_MaxColumns")+256);

				int dif = index + 1 - this.internalCollection.Count;
				WorksheetCell[] arr = new WorksheetCell[dif];
				for(int i = 0; i < dif; i++)
					arr[i] = new WorksheetCell(cfCollection);
				internalCollection.AddRange(arr);
			}
		}

		private ArrayList internalCollection;
		private WorksheetCellFormatCollection cfCollection;
	}
}
