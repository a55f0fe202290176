/*
 * Places a thin drop-highlight strip against a group element while groups are being dragged, using
 * the drop group and drop position held by the explorer bar's group drag-drop info. The
 * constructor runs Initialize once, and GroupAreaUIElement calls Initialize again when it reuses
 * an extracted instance. Background drawing is suppressed.
 */
using System.Diagnostics;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// UI Element highlights the drop position for shortcuts during drag drop
	/// </summary>
	public class GroupDropHighlightUIElement : UIElement
	{
		#region Member Variables
		
		/// <summary>
		/// Starts as Next and keeps its last value when Initialize returns early.
		/// </summary>
		private ItemPosition GroupPosition = ItemPosition.Next;

		#endregion Member Variables

		#region Constructor
		/// <summary>
		/// Constructor for a visual drag element for a list
		/// </summary>
		/// <param name="parent">Host of this DragDataElement</param>
		/// <param name="groupElement">UI element positioning the drop highlight</param>
		public GroupDropHighlightUIElement(GroupAreaUIElement parent, GroupUIElement groupElement) : base(parent)
		{
			// initialize the element which sets the position
			this.Initialize(groupElement);
		}
		#endregion // Constructor

		#region Initialize
		internal void Initialize(GroupUIElement groupElement)
		{
			Debug.Assert(groupElement != null, "Null Group element in GroupDropHighlightUIElement.Initialize");

			if (null == groupElement)
				return;

			// cache the group rows insert position for later use;
			UltraExplorerBarGroup dropGroup  = groupElement.Group.ExplorerBar.GroupDragDropInfo.DropGroup;
			
			// With no drop group, both Rect and GroupPosition keep whatever a previous Initialize
			// set.
			if (dropGroup == null)
			{
				return;
			}

			this.GroupPosition = groupElement.Group.ExplorerBar.GroupDragDropInfo.DropPosition;

			// Each case builds a full-width strip of DROP_HIGHLIGHT_HEIGHT; only its Top differs.
			switch (this.GroupPosition)
			{
				case ItemPosition.First:
					this.Rect = new Rectangle(
						groupElement.Rect.Left, 
						groupElement.Rect.Top, 
						groupElement.Rect.Width, 
						ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT);
					break;
				// Subtracting 1 as well as the height keeps the strip inside the group's last
				// pixel row.
				case ItemPosition.Last:
					this.Rect = new Rectangle(
						groupElement.Rect.Left, 
						groupElement.Rect.Bottom - 1 - ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT, 
						groupElement.Rect.Width, 
						ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT);
					break;
				// With height H and group top 100, the strip starts at 100 - H/2 and straddles the
				// top edge; with group spacing 6 in explorer bar style it moves up 3 more, toward
				// the gap's middle. Integer division makes spacing 5 shift by 2.
				case ItemPosition.Previous:
					this.Rect = new Rectangle(
						groupElement.Rect.Left, 
						groupElement.Rect.Top - ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT/2, 
						groupElement.Rect.Width, 
						ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT);
					if (groupElement.ExplorerBar.IsExplorerBarStyle && 
						groupElement.ExplorerBar.GroupSpacingResolved > 0)
					{
						this.Rect = new Rectangle(
							this.Rect.Left, 
							this.Rect.Top - groupElement.ExplorerBar.GroupSpacingResolved/2, 
							this.Rect.Width, 
							this.Rect.Height);
					}
					break;
				// Mirrors Previous at the bottom edge, moving down by half the group spacing.
				case ItemPosition.Next:
					this.Rect = new Rectangle(
						groupElement.Rect.Left, 
						groupElement.Rect.Bottom - 1 - ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT/2, 
						groupElement.Rect.Width, 
						ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT);
					if (groupElement.ExplorerBar.IsExplorerBarStyle && 
						groupElement.ExplorerBar.GroupSpacingResolved > 0)
					{
						this.Rect = new Rectangle(
							this.Rect.Left, 
							this.Rect.Top + groupElement.ExplorerBar.GroupSpacingResolved/2, 
							this.Rect.Width, 
							this.Rect.Height);
					}
					break;
				default:
					break;
			}
		}
		#endregion // Initialize

		#region DrawBackColor
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// do nothing we don't want to draw
		}
		#endregion DrawBackColor
	}
}
