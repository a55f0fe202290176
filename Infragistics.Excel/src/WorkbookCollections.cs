using System;
using System.Text;
using System.Drawing;
using System.Collections;

namespace Infragistics.Excel
{
	internal class WorkbookFormatCollection : System.Collections.CollectionBase
	{
		// 0xA4 known as 'formatTableOffset' constant is very well defined 
		// Excel can very easily seek to particular Format Record based on this constant
		internal const int formatTableOffset = 164;
		private Hashtable formatHash;

		internal WorkbookFormatCollection()
		{
			formatHash = new Hashtable();
		}

		// internal method used to return index of given formatString
		// if not available then format gets added
		internal int Add(string formatString) 
		{
			object val = formatHash[formatString];
			if (val != null)
				return (int)val;

			int index = ((IList)this).Add(formatString) + formatTableOffset;
			formatHash[formatString] = index;
			return index;
		}

		internal string this[int index]
		{
			get 
			{ 
				int i = index - formatTableOffset;
				// An index below 164 returns null rather than a string from this collection.
				if (i < 0)
					return null;
				else
					return (string)((IList)this)[i]; 
			}
		}
	}
}

namespace Infragistics.Excel
{
	using Infragistics.Shared;

	internal class WorkbookColorCollection : CollectionBase
	{
		internal const int predefinedColorsNum = 8;

		// maps each added color to its palette index
		private Hashtable colorHash;

		internal WorkbookColorCollection()
		{
			colorHash = new Hashtable();
		}

		// internal method used to return palette index of color
		// if not available then new color gets added
		internal int Add(Color color) 
		{
			object val = colorHash[color];
			if (val != null)
				return (int)val;

			// At most 56 user colours; the 57th new colour throws, while an existing one still
			// returns its index.
			if (colorHash.Count == 56)
				throw new Exception(SR.GetString("LER_Exception_MaxColors") + 56);
			
			// The first 8 palette slots are reserved, so the first added colour gets index 8.
			int index = ((IList)this).Add(color) + 8;
			colorHash[color] = index;
			return index;
		}

		internal Color this[int index]
		{
			get 
			{ 
				int i = index - 8;
				// Indices below 8 return Color.Empty.
				if (i < 0)
					return Color.Empty;
				else
					return (Color)((IList)this)[i]; 
			}
		}
	}

	/// <exclude />
	public class WorkbookStyleCollection
	{
		internal WorkbookStyleCollection(Workbook parentWorkbook)
		{
			this.parentWorkbook = parentWorkbook;
			internalCollection = new ArrayList();
		}

		internal int Count { get { return internalCollection.Count; } }
		// indexer
		// made internal as there is no reason for wsStyle to be public
		internal WorkbookStyleBase this[int index] { get { return (WorkbookStyleBase)internalCollection[index]; } }

		/// <summary>
		/// Styles are kept in the order added, and no name check or duplicate check is done.
		/// </summary>
		public void AddUserDefinedStyle(IWorksheetCellFormat styleFormat, string name)
		{
			WorkbookUserDefinedStyle wbStyle = new WorkbookUserDefinedStyle(styleFormat, name);
			internalCollection.Add(wbStyle);
		}

		private ArrayList internalCollection;
		private Workbook parentWorkbook;
	}
}
