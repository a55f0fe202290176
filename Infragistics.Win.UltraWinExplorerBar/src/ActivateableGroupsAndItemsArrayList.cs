using System.Collections;

namespace Infragistics.Win.UltraWinExplorerBar {
	/// <summary>
	/// Derives from ArrayList.  Implements properties to retrieve first and last 
	/// activatable item or group.
	/// </summary>
	internal class ActivateableGroupsAndItemsArrayList : ArrayList {
		/// <summary>
		/// This field is set by the constructor, but neither property reads it.
		/// </summary>
		UltraExplorerBar explorerBar = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="explorerBar">containing control</param>
		/// <param name="capacity">initial capacity</param>
		public ActivateableGroupsAndItemsArrayList(UltraExplorerBar explorerBar, int capacity) : base (capacity) {
			this.explorerBar = explorerBar;
		}

		/// <summary>
		/// Property that returns the first activateable group or item in the list
		/// </summary>
		public object FirstActivateableGroupOrItem {
			// Returns the first entry that is a group or an item, skipping any other type, or null
			// when the list is empty or holds neither.
			get {
				for (int i = 0; i < this.Count; i++) {
					UltraExplorerBarGroup group = (this[i] as UltraExplorerBarGroup);

					// return when we find the first activateable group
					if (null != group) {
						return group;
					}


					UltraExplorerBarItem item = (this[i] as UltraExplorerBarItem);

					// return when we reach the first activateable item
					if (null != item) {
						return item;

					}
				}
						
				return null;
			}
		}

		/// <summary>
		/// Property that returns the last activateable group or item in the list
		/// </summary>
		public object LastActivateableGroupOrItem {
			get {
				// Walks backwards, so the entry with the highest index that is a group or an item
				// wins; null when none is found.
				for (int i = Count - 1; i >= 0; i--) {
					UltraExplorerBarGroup group = (this[i] as UltraExplorerBarGroup);
					if (null != group)
						return group;

					UltraExplorerBarItem item = (this[i] as UltraExplorerBarItem);
					if (null != item)
						return item;
				}
				return null;
			}
		}
	}
}
