/*
 * Gives a typed, read-only view over an ArrayList of groups. It holds the list by reference, so
 * later changes to that list show through here.
 */
using System.Collections;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Summary description for GroupArrayList.
	/// </summary>
	internal class GroupArrayList
	{
		private ArrayList groupsArrayList = null;

		#region Constructor
		internal GroupArrayList(ArrayList groupsArrayList)
		{
			this.groupsArrayList = groupsArrayList;
		}
		#endregion // Constructor

		#region Properties

		#region Public Properties
		
		internal int Count
		{
			get
			{
				return this.groupsArrayList.Count;
			}
		}

		internal UltraExplorerBarGroup this[int index] 
		{
			get 
			{
				// The as-cast returns null for any entry that is not a group, instead of throwing.
				return this.groupsArrayList[index] as UltraExplorerBarGroup;
			}
		}		
		#endregion //Public Properties

		#endregion //Properties
	}
}
