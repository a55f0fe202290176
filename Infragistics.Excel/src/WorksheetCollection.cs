using System;
using System.Collections;
using Infragistics.Excel;
using Infragistics.Shared;

namespace Infragistics.Excel
{
	/// <summary>
	/// Collection strongly typed for Worksheet items.
	/// </summary>
	public class WorksheetCollection : IEnumerable
	{
		/// <exclude />
		internal WorksheetCollection(Workbook parentWorkbook)
		{
			this.parentWorkbook = parentWorkbook;
			internalCollection = new ArrayList();
		}

		/// <exclude />
		internal Workbook ParentWorkbook { get { return parentWorkbook; } }

		/// <summary>
		/// Returns count of Worksheets in Workbook
		/// </summary>
		public int Count { get { return internalCollection.Count; } }

		/// <summary>
		/// Returns an enumerator over the Worksheets.
		/// </summary>
		/// <returns></returns>
		public IEnumerator GetEnumerator() { return internalCollection.GetEnumerator(); }

		/// <summary>
		/// Adds a new Worksheet to Workbook
		/// </summary>
		/// <param name="name">Name of the Worksheet</param>
		/// <returns></returns>
		public Worksheet Add(string name)
		{
			Worksheet wsNew = new Worksheet(name, this);
			// The worksheet's index is its position at insertion, so the first sheet gets 0.
			wsNew.SetIndex(internalCollection.Add(wsNew));
			// The first sheet added becomes the active one; later adds leave it unchanged.
			if (parentWorkbook.ActiveWorksheet == null)
				parentWorkbook.ActiveWorksheet = wsNew;
			return wsNew;
		}

		/// <summary>
		/// Indexer - returns Worksheet by its Index.
		/// </summary>
		/// <param name="index">Index of the Worksheet.</param>
		/// <returns></returns>
		public Worksheet this[int index] { get { return (Worksheet)internalCollection[index]; } }
 
		/// <summary>
		/// Indexer - returns Worksheet by its Name.
		/// </summary>
		/// <param name="name">Name of the Worksheet.</param>
		/// <returns></returns>
		public Worksheet this[string name]
		{
			get
			{
				// Linear, case-sensitive search; the first sheet with the name wins.
				foreach(Worksheet ws in internalCollection)
					if (ws.Name == name)
						return ws;
				// An unknown name throws rather than returning null.
				throw new Exception(SR.GetString("LER_Exception_KeyNotFound"));
			}
		}

		private Workbook parentWorkbook;
		private ArrayList internalCollection;
	}
}
