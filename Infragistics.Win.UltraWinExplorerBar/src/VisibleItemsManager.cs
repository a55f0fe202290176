using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region VisibleItemsManager Class

	/// <summary>
	/// Caches, per group, which items are shown and which can be activated, where each sits, the
	/// row heights and the item area height. Everything is rebuilt lazily when a dirty flag is set
	/// or the group's version numbers differ from the explorer bar's.
	/// </summary>
	internal class VisibleItemsManager
	{
		private UltraExplorerBarGroup group = null;
		private System.Collections.ArrayList visibleItems = null;
		private bool visibleItemsDirty = true;
		private System.Collections.ArrayList activateableItems = null;
		private bool activateableItemsDirty = true;
		private int itemAreaHeight = 0;
		private bool itemPositionsDirty = true;
		private bool verifyingVisibleItems = false;
		private bool verifyingActivateableItems = false;
		private System.Collections.ArrayList rowHeights = null;

		// Added, kindof hackish, but we need the visible items as an ItemArrayList
		// so we can use it in the UltraExplorerBarGroupDesigner.
		private ItemArrayList visibleItemArrayList = null;
		private ItemArrayList activateableItemArrayList = null;

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="VisibleItemsManager"/>
		/// </summary>
		/// <param name="group">Group Owner</param>
		internal VisibleItemsManager(UltraExplorerBarGroup group)
		{
			this.group = group;
		}

		#endregion Constructor

		#region VerifyActivateableItems

		/// <summary>
		/// Verifies the ActivateableItems collection.
		/// </summary>
		internal void VerifyActivateableItems()
		{
			// Prevent niave reentrancy
			if (this.verifyingActivateableItems || this.ExplorerBar == null)
				return;

			// The flag is set inside the try so the finally clears it even if a rebuild throws.
			// Otherwise later calls would return early for good.
			try
			{
				this.verifyingActivateableItems = true;

				// Nothing to do only when the flag is clean and the group has seen the bar's
				// current version. A version bump on the bar invalidates every group at once.
				if (this.ActivateableItemsDirty == false && 
					this.group.ActivateableItemsVersion == this.ExplorerBar.ActivateableItemsVersion)
					return;

				this.ActivateableItemsDirty = false;
				this.group.ActivateableItemsVersion = this.ExplorerBar.ActivateableItemsVersion;

				// Reading VisibleItemsArray below runs VerifyVisibleItems first, so activateable
				// items are always taken from an up-to-date visible list. ActivateableIndex is the
				// item's position in ActivateableItems, or -1 if it has none.
				this.ActivateableItems.Clear();

				// Get the activateable items
				for(int i = 0; i < this.VisibleItemsArray.Count; i++)
				{
					if (this.VisibleItemsArray[i].IsActivateable)
						this.VisibleItemsArray[i].ActivateableIndex = this.ActivateableItems.Add(this.VisibleItemsArray[i]);
                    else
						this.VisibleItemsArray[i].ActivateableIndex = -1;
				}
			}
			finally
			{
				this.verifyingActivateableItems = false;
			}
		}

		#endregion VerifyActivateableItems

		#region VerifyVisibleItems

		/// <summary>
		/// Verifies the VisibleItems collection.
		/// </summary>
		internal void VerifyVisibleItems()
		{
			// Prevent niave reentrancy
			if (this.verifyingVisibleItems)
				return;

			// Don't verify during expand/collapse animation
			if ( this.ExplorerBar != null && this.ExplorerBar.AnimationGroup == this.group && this.ExplorerBar.IsAnimationPending == false )
			{
				// While the bar animates this group's expand or collapse, the cached lists and
				// positions stay as they are. The Expanded state changes partway through, so
				// rebuilding now would clear the items being animated.
				if ( ( this.ExplorerBar.AnimationType == UltraExplorerBar.AnimationTypes.ExplorerBarCollapse  ||
						this.ExplorerBar.AnimationType == UltraExplorerBar.AnimationTypes.ExplorerBarExpand )  )
					return;
			}

			try
			{
				this.verifyingVisibleItems = true;

				if (this.ExplorerBar == null)
					return;

				if (this.VisibleItemsDirty == false &&
					this.ItemPositionsDirty == false &&
					this.group.VisibleItemsVersion == this.ExplorerBar.VisibleItemsVersion &&
					this.group.ItemPositionsVersion == this.ExplorerBar.ItemPositionsVersion)
					return;

				#region Recalculate Visible Items

				if (this.VisibleItemsDirty == true ||
					group.VisibleItemsVersion != this.ExplorerBar.VisibleItemsVersion)
				{
					#region Recalculate

					this.VisibleItemsDirty = false;
					this.group.VisibleItemsVersion = this.ExplorerBar.VisibleItemsVersion;
					// A change in the visible set always forces positions to be recomputed, even
					// when the position version matches.
					this.ItemPositionsDirty = true;

					this.VisibleItems.Clear();

					// Use the group's items rather than the explorer bar's
					// shortcut since we will no longer return items for the
					// groups that are not visible.
					//
					for(int i = 0; i < this.group.Items.Count; i++)
					{
						// An item is hidden when the group hosts a control, when the item itself
						// is not visible, when the group is collapsed in explorer bar style, or
						// when the group is not selected in the other styles.
						if (this.group.IsControlContainer ||
							this.group.Items[i].VisibleResolved == false || 
							( this.ExplorerBar.IsExplorerBarStyle && this.group.Expanded == false ) ||
							( this.ExplorerBar.IsExplorerBarStyle == false && this.group.Selected == false) 
							)
						{
							// Hidden items get -1 for index, row and column, so GetItemAtRowColumn
							// never matches them with stale coordinates.
							this.group.Items[i].VisibleIndex = -1;
							this.group.Items[i].VirtualRow = -1;
							this.group.Items[i].VirtualColumn = -1;
							continue;
						}

						// Get the visible items
						this.group.Items[i].VisibleIndex = this.visibleItems.Add(this.group.Items[i]);
					}

					#endregion //Recalculate
				}

				#endregion //Recalculate VisibleItems

				#region Recalculate ItemPositions

				if (this.ItemPositionsDirty == true ||
					group.ItemPositionsVersion != this.ExplorerBar.ItemPositionsVersion)
				{
					this.ItemPositionsDirty = false;
					this.group.ItemPositionsVersion = this.ExplorerBar.ItemPositionsVersion;

					this.RecalculateItemPositions();
				}

				#endregion //Recalculate ItemPositions
			}
			finally
			{
				this.verifyingVisibleItems = false;
			}
		}

		#endregion VerifyVisibleItems

		#region RecalculateItemPositions

		private void RecalculateItemPositions()
		{
			if ((this.group.SettingsResolved.Style == GroupStyle.LargeImages || 
				this.group.SettingsResolved.Style == GroupStyle.SmallImages))
				this.RecalculateItemPositionsSnaking();
			else
				this.RecalculateItemPositionsVertical();
		}

		#endregion //RecalculateItemPositions

		#region RecalculateItemPositionsSnaking

		private void RecalculateItemPositionsSnaking()
		{
			// Make sure the visible groups are verified. The scrollout button
			// state relies on them. Since the ItemPositions are recalculated
			// before a repaint, verifying the visible groups & their button states
			// will assure that they're up to date for any kind of recalculation.
			this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();

			// Reset row/columns..
			int column = 0;
			int row = 0;
			Margins itemAreaOuterMargins = this.group.SettingsResolved.ItemAreaOuterMargins;
			Margins itemAreaInnerMargins = this.group.SettingsResolved.ItemAreaInnerMargins;

			int totalVerticalMargins = itemAreaInnerMargins.Top + 
				itemAreaOuterMargins.Top + itemAreaInnerMargins.Bottom + 
				itemAreaOuterMargins.Bottom;

			int groupItemAreaWidth = this.group.ItemAreaWidth;

			// How many columns can we have in this group,
			// based on the first item in the list?
			int colCount = 0;

			if (this.VisibleItems.Count > 0)
			{
				UltraExplorerBarItem firstItem = this.VisibleItems[0] as UltraExplorerBarItem;
				if (firstItem != null)
				{
					Size imageSize = firstItem.ImageSize;

					int itemWidth = imageSize.Width + firstItem.ImagePadding.Left + firstItem.ImagePadding.Right;

					this.ExplorerBar.Metrics.Item.GetImagePadding(firstItem);

					// The column count comes from the first item's width only. For example, an
					// item 40 wide plus spacing, totalling 48, in a 200 wide area gives 200 / 48 =
					// 4 columns.
					colCount = groupItemAreaWidth / (itemWidth + UltraExplorerBarGroup.HORIZONTAL_SPACING_BETWEEN_ITEM_ICONS);
				}
			}
			
			// There is always at least one column, even with no items or an item wider than the
			// area.
			colCount = System.Math.Max(colCount, 1);
			int currentTop = UltraExplorerBarGroup.HORIZONTAL_SPACING_BETWEEN_ITEM_ICONS;
			int rowTop = 0;
			bool prevItemNeedsOwnRow = false;

			foreach (UltraExplorerBarItem visibleItem in this.VisibleItems)
			{
				#region GetInitialRect
				// Separators and labels always take a row of their own. If one arrives mid-row it
				// starts a new row, and the flag set after it forces the next item onto a new row
				// too.
				if (column > 0) 
				{
					if (visibleItem.IsHorizontalSeparator || visibleItem.IsLabel)
						prevItemNeedsOwnRow = true;
				}
				
				if (prevItemNeedsOwnRow)
				{
					prevItemNeedsOwnRow = false;
					
					//reset the column. we'll have to increment the 
					// row when we finish this item
					currentTop = rowTop + UltraExplorerBarGroup.HORIZONTAL_SPACING_BETWEEN_ITEM_ICONS;
					column = 0;
					row++;
				}
				

				Rectangle rect = new Rectangle(0, 0, 0, 0);

				rect.X = column * (visibleItem.GetWidth(groupItemAreaWidth) + UltraExplorerBarGroup.HORIZONTAL_SPACING_BETWEEN_ITEM_ICONS);

				rect.Y = currentTop;

				rect.Width = visibleItem.GetWidth(groupItemAreaWidth);
				rect.Height = visibleItem.Height;

				visibleItem.VirtualRect = rect;

				// Increment to the next row.
				if (column == 0)
					rowTop += rect.Height + UltraExplorerBarGroup.HORIZONTAL_SPACING_BETWEEN_ITEM_ICONS;

				visibleItem.VirtualRow = row;
				visibleItem.VirtualColumn = column;

				column++;

				// How many columns can we display on a given pass?
				if (column >= colCount || 
					visibleItem.IsHorizontalSeparator || 
					visibleItem.IsLabel)
				{
					prevItemNeedsOwnRow = true;
				}
				else
					prevItemNeedsOwnRow = false;
				#endregion //GetInitialRect
			}
			
			// RowHeights holds one entry per row, taken from its column-0 item plus vertical
			// spacing. This matches the rows GetRowTop walks.
			this.RowHeights.Clear();

			foreach (UltraExplorerBarItem item in this.VisibleItems)
			{
				if (item.VirtualColumn == 0)
				{
					int totalHeight = 
						item.Height + UltraExplorerBarGroup.VERTICAL_SPACING_BETWEEN_ITEM_ICONS;
					this.RowHeights.Add(totalHeight);
				}
			}

			// Return the new height for the group, include the for the first
			// item in the row, but don't add the row height a second time for
			// the rest of the items in the group..
			UIElementBorderWidths itemAreaBorderWidths = DrawUtility.CalculateBorderWidths(this.group.SettingsResolved.BorderStyleItemArea);

			// With no visible items the item area height is 0, not just the margins and borders.
			if (rowTop > 0)
				this.itemAreaHeight = rowTop + totalVerticalMargins + 
					itemAreaBorderWidths.Top + itemAreaBorderWidths.Bottom;
			else
				this.itemAreaHeight = 0;
		}

		#endregion RecalculateItemPositionsSnaking

		#region RecalculateItemPositionsVertical

		private void RecalculateItemPositionsVertical()
		{
			// Make sure the visible groups are verified. The scrollout button
			// state relies on them. Since the ItemPositions are recalculated
			// before a repaint, verifying the visible groups & their button states
			// will assure that they're up to date for any kind of recalculation.
			this.ExplorerBar.VisibleGroupsManager.VerifyVisibleGroups();

			Margins itemAreaOuterMargins = this.group.SettingsResolved.ItemAreaOuterMargins;
			Margins itemAreaInnerMargins = this.group.SettingsResolved.ItemAreaInnerMargins;

			int totalVerticalMargins = itemAreaInnerMargins.Top + 
				itemAreaOuterMargins.Top + itemAreaInnerMargins.Bottom + 
				itemAreaOuterMargins.Bottom;

			int groupItemAreaWidth = this.group.ItemAreaWidth;
			
			// Reset row/columns..
			int currentTop = 0;

			bool itemNeedsOwnRow;
			bool isItemText = this.group.IsDisplayingItemText;
			int indent = 0;

			this.RowHeights.Clear();

			foreach (UltraExplorerBarItem visibleItem in this.VisibleItems)
			{
				// Only the first item, at top 0, has no spacing added to its row height. Every
				// later row includes the spacing.
				itemNeedsOwnRow = (currentTop == 0);
               #region GetInitialRect

				// Added Left since it can now be indented.
				Rectangle rect = new Rectangle(0, 0, 0, 0);

				indent = 0;

				// The indent applies only when item text is shown. It shifts the item right and
				// shrinks its width by the same amount, so the right edge stays put.
				if (isItemText)
					indent = visibleItem.SettingsResolved.Indent;

				rect.X =  indent;
				rect.Y = currentTop + UltraExplorerBarGroup.VERTICAL_SPACING_BETWEEN_TEXT_ITEMS;

				rect.Width = visibleItem.GetWidth(groupItemAreaWidth) - indent;
				rect.Height = visibleItem.Height;
				visibleItem.VirtualRect = rect;

				currentTop += rect.Height + UltraExplorerBarGroup.VERTICAL_SPACING_BETWEEN_TEXT_ITEMS;

				// In list layout each item is its own row, so the row number is simply the visible
				// index.
				visibleItem.VirtualRow = visibleItem.VisibleIndex;
				visibleItem.VirtualColumn = 0;

				this.RowHeights.Add(itemNeedsOwnRow ? 
					rect.Height : 
					rect.Height + UltraExplorerBarGroup.VERTICAL_SPACING_BETWEEN_ITEM_ICONS);

				#endregion //GetInitialRect
			}

			UIElementBorderWidths itemAreaBorderWidths = DrawUtility.CalculateBorderWidths(this.group.SettingsResolved.BorderStyleItemArea);

			if (currentTop > 0)
				this.itemAreaHeight = currentTop + totalVerticalMargins + 
					itemAreaBorderWidths.Top + itemAreaBorderWidths.Bottom;
			else
				this.itemAreaHeight = 0;
		}

		#endregion //RecalculateItemPositionsVertical

		#region GetRowTop

		// This method utilizes the rowHeights
		// array to optimize performance
		// Also, made default of Illegal_Index -1
		//
		internal int GetRowTop(int rowIndex)
		{
			// Row 0 is always at 0. A row index equal to RowHeights.Count is accepted and gives
			// the bottom of the last row. Anything else outside the range gives -1.
			const int Illegal_Index = -1;

			if (rowIndex == 0)
				return 0;

			if (rowIndex < 0 || rowIndex > this.RowHeights.Count)
				return Illegal_Index;

			int retValue = 0;
			int curRowHeight = 0;
			
			// Sums the heights of all rows above. For example, heights 20 and 24 put row 2 at 44.
			for (int iCurRow = 0; iCurRow < rowIndex; iCurRow++)
			{
				curRowHeight = (int)this.RowHeights[iCurRow];
				retValue += curRowHeight;
			}

			return retValue;
		}

		#endregion //GetRowTop

		#region GetItemAtRowColumn

		/// <summary>
		/// A linear scan that returns null when no visible item sits at that row and column.
		/// </summary>
		internal UltraExplorerBarItem GetItemAtRowColumn(int row, int column)
		{
			for (int i = 0; i < this.VisibleItems.Count; i++)
			{
				UltraExplorerBarItem tmpItem = this.VisibleItems[i] as UltraExplorerBarItem;
				if (tmpItem.VirtualRow == row && tmpItem.VirtualColumn == column)
					return tmpItem;
			}

			return null;
		}
		#endregion //GetItemAtRowColumn

		#region Properties

		#region ActivateableItems

		internal ArrayList ActivateableItems
		{
			get
			{
				if (this.activateableItems == null)
				{
					// A new list starts dirty so the first read fills it.
					this.activateableItems = new ArrayList(this.VisibleItems.Count);
					this.ActivateableItemsDirty = true;
				}

				this.VerifyActivateableItems();

				return this.activateableItems;
			}
		}

		internal ItemArrayList ActivateableItemsArray
		{
			get
			{
				// The wrapper shares the same ArrayList instance. Because the list is only cleared
				// and refilled, never replaced, the wrapper stays current.
				if (this.activateableItemArrayList == null)
					this.activateableItemArrayList = new ItemArrayList(this.ActivateableItems);

				// verify the activateable items..
				this.VerifyActivateableItems();

				return this.activateableItemArrayList;
			}
		} 

		#endregion //ActivateableItems

		#region ActivateableItemsDirty

		internal bool ActivateableItemsDirty
		{
			get { return this.activateableItemsDirty; }
			set 
			{ 
				this.activateableItemsDirty = value; 
			}
		}

		#endregion ActivateableItemsDirty

		#region ExplorerBar

		internal UltraExplorerBar ExplorerBar
		{
			get
			{
				if (this.group != null)
					return this.group.ExplorerBar;

				return null;
			}
		}

		#endregion ExplorerBar

		#region ItemPositionsDirty

		internal bool ItemPositionsDirty
		{
			get { return this.itemPositionsDirty; }
			set { this.itemPositionsDirty = value; }
		}

		#endregion //ItemPositionsDirty

		#region ItemAreaHeight

		internal int ItemAreaHeight
		{
			get
			{
				if (this.ExplorerBar == null)
					return 0;

				// Only explorer bar style sizes the item area from its content. The other styles
				// take whatever the group's rect leaves after header, margins and borders.
				if (this.ExplorerBar.IsExplorerBarStyle)
				{
					this.VerifyVisibleItems();

					return this.itemAreaHeight;
				}
				else
				{
					// Calculate the height based on the visibility of the headerheight, etc.
					int height = this.group.VirtualRect.Height - this.group.HeaderHeight;

					height -= this.group.SettingsResolved.ItemAreaOuterMargins.Top + this.group.SettingsResolved.ItemAreaOuterMargins.Bottom;
					height -= this.group.SettingsResolved.ItemAreaInnerMargins.Top + this.group.SettingsResolved.ItemAreaInnerMargins.Bottom;

					Border3DSide sides = Border3DSide.All;
					UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(this.group.SettingsResolved.BorderStyleItemArea, sides);

					height -= borderWidths.Top + borderWidths.Bottom;

					// we don't display the header if it is the last one in toolbox style.
					if (this.ExplorerBar.IsToolboxStyle && this.group.IsLastVisibleGroup && this.group.Selected)
						height -= this.group.HeaderHeight;

					return height;
				}
			}
		}

		#endregion //ItemAreaHeight

		#region VisibleItems

		internal ArrayList VisibleItems
		{
			get
			{
				if (this.visibleItems == null)
				{
					// A new list starts dirty so the first read fills it. The extra capacity of 10
					// leaves room for items added later before the list must grow.
					this.visibleItems = new ArrayList(this.group.Items.Count + 10);
					this.VisibleItemsDirty = true;
				}

				this.VerifyVisibleItems();

				return this.visibleItems;
			}
		} 

		internal ItemArrayList VisibleItemsArray
		{
			get
			{
				if (this.visibleItemArrayList == null)
					this.visibleItemArrayList = new ItemArrayList(this.VisibleItems);

				// verify the visible items..
				this.VerifyVisibleItems();

				return this.visibleItemArrayList;
			}
		} 

		#endregion //VisibleItems

		#region RowHeights

		internal ArrayList RowHeights
		{
			get
			{
				if (this.rowHeights == null)
				{
					this.rowHeights = new ArrayList(this.group.Items.Count + 10);
					// Marking visible items dirty also marks positions dirty, so the first read of
					// RowHeights fills it.
					this.VisibleItemsDirty = true;
				}

				this.VerifyVisibleItems();

				return this.rowHeights;
			}
		} 

		#endregion //RowHeights

		#region VisibleItemsDirty

		internal bool VisibleItemsDirty
		{
			get { return this.visibleItemsDirty; }
			set 
			{ 
				this.visibleItemsDirty = value; 

				// A change in the visible items always invalidates the activateable items, since
				// those are drawn from them. Clearing the flag does not clear the activateable
				// flag.
				if (value == true)
				{
					this.ActivateableItemsDirty = true;
				}
			}
		}

		#endregion VisibleItemsDirty

		#endregion Properties
	}

	#endregion //VisibleItemsManager Class

	#region ItemArrayList Class

	// This class allows typed access to the UltraExplorerBarItem instances of an ArrayList.
	internal class ItemArrayList
	{
		private ArrayList itemsArrayList = null;

		internal ItemArrayList(ArrayList itemsArrayList)
		{
			this.itemsArrayList = itemsArrayList;
		}

		internal int Count
		{
			get { return this.itemsArrayList.Count; }
		}

		internal UltraExplorerBarItem this[int index] 
		{
			get { return this.itemsArrayList[index] as UltraExplorerBarItem; }
		}
	}
	#endregion //VisibleItemsArrayList Class
}
