namespace Infragistics.Win.UltraWinExplorerBar {
	/// <summary>
	/// Holds the state of one item drag: the dragged item, the drop target and where relative to it
	/// the drop lands. Reset returns every field to its initial value.
	/// </summary>
	internal class ItemDragDropInfo {
		private UltraExplorerBarItem			dragItem = null;
		private UltraExplorerBarItem			dropItem = null;
		private UltraExplorerBarGroup			dropGroup = null;
		private ItemPosition					dropPosition = ItemPosition.Next;
		private ItemDragAction					dragAction = ItemDragAction.Move;

        internal ItemDragDropInfo() { }

        internal UltraExplorerBarItem DragItem { get { return this.dragItem; } set { this.dragItem = value; } }
		internal UltraExplorerBarItem DropItem { get { return this.dropItem; } set { this.dropItem = value; } }
		/// <summary>
		/// A drop item takes precedence over a drop group, so this returns null whenever DropItem
		/// is set even if a group was also assigned.
		/// </summary>
		internal UltraExplorerBarGroup DropGroup { 
			get {
				if (this.dropItem != null ) 
					return null;
				return this.dropGroup; 
			}
			set { this.dropGroup = value; } 
		}
		internal ItemPosition DropPosition { get { return this.dropPosition; } set { this.dropPosition = value; } }
		internal ItemDragAction DragAction { get { return this.dragAction; } set { this.dragAction = value; } }
		/// <summary>
		/// False when either item is null. Within one group, a drop that would leave the dragged
		/// item where it already is counts as invalid.
		/// </summary>
		internal bool IsCurrentDropPositionValid {
			get {
				if (null == DragItem || null == DropItem)
					return false;
				// First check if the dragged item and the drop item are in the same group.
				//
				if (DragItem.Group == DropItem.Group) {
					if(DropPosition == ItemPosition.Previous) {
						// Dropping before the item that directly follows the dragged one leaves
						// the order unchanged, e.g. dragging index 2 before index 3.
						if( DragItem.VisibleIndex == DropItem.VisibleIndex - 1)
							return false;
					}
					else if(DropPosition == ItemPosition.Next) {
						// Dropping after the item that directly precedes the dragged one also
						// leaves the order unchanged, e.g. dragging index 3 after index 2.
						if( DragItem.VisibleIndex == DropItem.VisibleIndex + 1)
							return false;
					}
				}
				// Drops into a different group are always accepted here.
				return true;
			}
		}

		internal void Reset() {
			dragItem = null;
			dropItem = null;
			dropGroup = null;
			dropPosition = ItemPosition.Next;
			dragAction = ItemDragAction.Move;
		}
    }
	#region GroupDragDropInfo
    /// <summary>
    /// Contains the information about a group that has to be dragged-n-dropped.
    /// </summary>
	internal class GroupDragDropInfo {
		private UltraExplorerBarGroup			dragGroup = null;
		private UltraExplorerBarGroup			dropGroup = null;
		private ItemPosition					dropPosition = ItemPosition.Next;

        internal GroupDragDropInfo() { }

        /// <summary>
        /// The UltraExplorerBarGroup that is to be dragged-n-dropped
        /// </summary>
        /// <remarks>
        /// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup"/>
        /// </remarks>
        internal UltraExplorerBarGroup DragGroup { get { return this.dragGroup; } set { this.dragGroup = value; } }

        /// <summary>
        /// The UltraExplorerBarGroup over which the group being dragged, is currently over.
        /// </summary>
        /// <remarks>
        /// <seealso cref="Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup"/>
        /// </remarks>
        internal UltraExplorerBarGroup DropGroup { get { return this.dropGroup; } set { this.dropGroup = value; } }

        /// <summary>
        /// The ItemPosition where the group being dragged will be dropped if a drop is performed.
        /// </summary>
        /// <remarks>
        /// <seealso cref="Infragistics.Win.UltraWinExplorerBar.ItemPosition"/>
        /// </remarks>
        internal ItemPosition DropPosition { get { return this.dropPosition; } set { this.dropPosition = value; } }

        /// <summary>
        /// Returns whether the drop can be performed now, i.e., the drop position is valid.
        /// </summary>
		internal bool IsCurrentDropPositionValid {
			get {
				if (null == this.DragGroup || null == this.DropGroup)
					return false;

                // Dropping a group onto itself is never a valid drop, whatever the position.
                if (this.DragGroup == this.DropGroup)
                    return false;

                // For groups, the drop position is not valid if it is straight up or below the drag group.
                if(DropPosition == ItemPosition.Previous) {
                    // As with items, a neighbouring drop that keeps the current order is rejected,
                    // e.g. dragging visible index 4 before visible index 5.
                    if( DragGroup.VisibleIndex == DropGroup.VisibleIndex - 1)
                        return false;
                }
                else if(DropPosition == ItemPosition.Next) {
                    if( DragGroup.VisibleIndex == DropGroup.VisibleIndex + 1)
                        return false;
                }
				return true;
			}
		}

        /// <summary>
        /// Resets the info object.
        /// </summary>
		internal void Reset() {
			this.dragGroup = null;
			this.dropGroup = null;
			this.dropPosition = ItemPosition.Next;
		}			
	}
	#endregion GroupDragDropInfo
}
