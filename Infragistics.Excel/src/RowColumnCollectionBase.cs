using System.Collections;
using Infragistics.Excel;
using Infragistics.Shared;

namespace Infragistics.Excel
{
	/// <summary>
	/// Collection strongly typed for Worksheet row/columns.
	/// </summary>
	public class RowColumnCollectionBase
	{
		/// <summary>
		/// Holds the parent Worksheet reference.
		/// </summary>
		private Worksheet parentWorksheet;
		/// <summary>
		/// Holds the max outlineLevel of the row/col
		/// </summary>
		private int maxOutlineLevel;
		/// <summary>
		/// ctor.
		/// </summary>
		/// <param name="parentWorksheet">Reference to the parent worksheet.</param>
		internal RowColumnCollectionBase(Worksheet parentWorksheet)
		{
			this.parentWorksheet = parentWorksheet;
			// Starts at 0; kept by callers through the setter, as this class never updates it when
			// elements are added.
			maxOutlineLevel = 0;
			internalCollection = new ArrayList();
		}

		/// <exclude />
		internal int Count { get { return internalCollection.Count; } }
		
		/// <exclude />
		internal void Add(RowColumnBase elem)
		{ 
			// No range or duplicate check; position in the list is the row or column number.
			internalCollection.Add(elem); 
		}

		/// <exclude />
		internal Worksheet ParentWorksheet { get { return parentWorksheet; } }
		
		/// <exclude />
		internal int MaxOutlineLevel 
		{ 
			get { return maxOutlineLevel; }
			set { maxOutlineLevel = value; }
		}

		/// <exclude />
		internal ArrayList internalCollection;
	}
}
