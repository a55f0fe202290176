using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Summary description for VisibleGroupsManager.
	/// </summary>
	internal partial class VisibleGroupsManager
	{
		#region Private variables

		private UltraExplorerBar explorerBar = null;
		// array list of visible groups. used to store groups our explorer bar and determine which order the groups are in for navigation and painting.
		private ArrayList visibleGroups = null;
		// flag indicating if the array list of visible groups needs to be refreshed.
		private bool visibleGroupsDirty = true;
		// array list of activateable groups (groups that have activateable items). used for scrolling and for mouse naviagation.
		private ArrayList activateableGroups = null;
		// flag indicating if the activateable groups needs to be recalculated.
		private bool activateableGroupsDirty = true;
		// height of the space that the groups are contained in. Used when figuring out scroll positions on the scroll bar.
		private int scrollHeight = 0;
		// flag indicate if the item positions need to be calculated.
		private bool groupPositionsDirty = true;
		// buffered value from the last call to repositionvisiblegroups to see if the scroll bar was needed.
		private bool scrollBarNeededOnLastReposition = false;

		// simple flag used to detect when we are verifying the visible groups.
		private bool verifyingVisibleGroups = false;
		// simple flag used to detect when we are verifying the activateable groups.
		private bool verifyingActivateableGroups = false;

		// added a group array list for code readability when refering to arrays of groups using the [] index operator
		GroupArrayList visibleGroupArrayList = null;

		// added a group array list for code readability when refering to arrays of groups using the [] index operator
		GroupArrayList activateableGroupArrayList = null;
		#endregion //Private variables

		#region Constructor
		
		internal VisibleGroupsManager(UltraExplorerBar explorerBar)
		{
			this.explorerBar = explorerBar;
		}
		#endregion //Constructor
			
		#region Methods

		#region ProcessItemPositionsDirty

		/// <summary>
		/// Lays out the explorer bar style and settles the scroll bar. In Automatic mode the first
		/// pass reuses last time's guess, and a second pass runs only when that guess proves wrong,
		/// since reserving scroll bar width can change group heights.
		/// </summary>
		private void ProcessGroupPositionsDirtyForExplorerBar()
		{
			Rectangle rectInside = UltraExplorerBarUtility.RectMinusMargins(this.explorerBar.UIElement.RectInsideBorders, this.explorerBar.MarginsResolved);
			int viewableSpace = rectInside.Height;

			// Do initial calculation to determine if scroll bar is needer.
			bool showScrollBar = false;

			// if we were going to show the scrollbar, take this into consideration when we do the initial calc
			if (this.explorerBar.Scrollbars == ScrollbarStyle.Always)
				showScrollBar = true;
			else if (this.explorerBar.Scrollbars == ScrollbarStyle.Never)
				showScrollBar = false;
			else
				showScrollBar = scrollBarNeededOnLastReposition;

			// The returned height is compared with the viewable height. With Always the bar stays
			// shown, but it is only enabled when the content overflows.
			int scrollHeightBasedOnWidth = this.RecalculateGroupPositionsForExplorerBar(showScrollBar);

			if (this.explorerBar.Scrollbars == ScrollbarStyle.Always)
				this.explorerBar.ScrollBar.Enabled = scrollHeightBasedOnWidth > viewableSpace;

			if (this.explorerBar.Scrollbars == ScrollbarStyle.Automatic)
			{
				if (scrollHeightBasedOnWidth > viewableSpace)
				{
					// The first pass left no room for the scroll bar but the content overflows.
					// Lay out again with the bar's width reserved, and remember the need so the
					// next call starts from that guess.
					if (showScrollBar == false)
					{
						// if we were going to show the scroll bar, check calculation with scrollbar shown.
						// this may change the sizing on the groups, and as a result,
						// may not need the scrollbar.
						++this.explorerBar.ItemPositionsVersion;
						// The result of this second pass is not checked again, so there is never a
						// third pass. The scroll bar stays even if the narrower layout would now
						// fit.
						this.RecalculateGroupPositionsForExplorerBar(true);
						this.scrollBarNeededOnLastReposition = true;
					}
				}
				else
				{
					// The first pass reserved the scroll bar width but the content fits. Lay out
					// again at full width so the groups do not keep an empty gutter.
					if (showScrollBar)
					{
						// if we weren't going to show the scroll bar, check the layout again and
						// determine what happens in the groups widths if they don't have to make
						// room for the scroll bar.
						++this.explorerBar.ItemPositionsVersion;
						this.RecalculateGroupPositionsForExplorerBar(false);
						this.scrollBarNeededOnLastReposition = false;
					}
				}

				// reset the scroll bar metrics
				explorerBar.ResetScrollbarMetrics();
				
			}
		}
		
		private void ProcessGroupPositionsDirtyForListbar()
		{
			this.RecalculateGroupPositionsForListbar();
		}

		private void ProcessGroupPositionsDirtyForNavigationPane()
		{
			this.RecalculateGroupPositionsForNavigationPane();
		}
		#endregion // ProcessItemPositionsDirty

		#region RecalculateGroupPositions
		/// <summary>
		/// Places each visible group in columns in order and returns the total scroll height. With
		/// one column, every group spans column 0 and stacks under the one before it.
		/// </summary>
		private int RecalculateGroupPositionsForExplorerBar(bool assumeScrollbarVisible)
		{		
			Rectangle rectInside = UltraExplorerBarUtility.RectMinusMargins(this.explorerBar.UIElement.RectInsideBorders, this.explorerBar.MarginsResolved);

			// a seperate class manages determining height used and width used for each column.

			if ( assumeScrollbarVisible )
				rectInside.Width -= SystemInformation.VerticalScrollBarWidth;

			// create ColumnManager using container rect.
			VisibleGroupsManager.ColumnManager colManager = 
				new VisibleGroupsManager.ColumnManager(this.explorerBar, rectInside);

			// keeps track of how many columns have been filled with
			// items.
			int currentColumn = 0;
			// Stays 1 unless the bar is multi-column, so single-column layouts never equalize or
			// span.
			int ColumnsSpanned = 1;


			// cache of the maximum expanded group height
			int maxExpandedGroupHeight = 0;
			
			// loop through the groups, assigning them to columns in order,
			// setting their virtual rect based on the width of the
			// column.  
			foreach (UltraExplorerBarGroup group in this.VisibleGroups)
			{
				if (explorerBar.IsMultiColumn)
				{
					ColumnsSpanned = group.ColumnsSpanned;
	
					// Clamps a group that would run past the last column. For example, ColumnCount
					// 3, currentColumn 2 and a span of 2 gives a span of 1.
					if (currentColumn + ColumnsSpanned > this.explorerBar.ColumnCount)
						ColumnsSpanned = this.explorerBar.ColumnCount - currentColumn;

					// need to equalize the height used of the columns we will be
					// spanning, before we lay out the group.  This will make them
					// all use the same Y.
					if (ColumnsSpanned > 1)
						colManager.EqualizeColumnHeightUsed(currentColumn, ColumnsSpanned);
				}

				// Width covers the spanned columns plus the spacing between them, and must be set
				// before OverallHeightExplorerBarStyle is read, since the height may depend on it.
				group.Width = colManager.GetWidthOfSpannedColumns(currentColumn, ColumnsSpanned);

				// get the upper left of this group
				Point groupOrigin = colManager.GetColumnGroupOrigin(currentColumn);
				
				Rectangle groupRect = new Rectangle(0, 0, 0, 0);

				groupRect.X = groupOrigin.X;
				groupRect.Y = groupOrigin.Y;
				groupRect.Width = group.Width;
				groupRect.Height = group.OverallHeightExplorerBarStyle;
				
				group.VirtualRect = groupRect;

				// leave room for large group header images in the first row
				if (this.explorerBar.IsViewStyleExplorerBar && colManager.GetColumnHeightUsed(currentColumn) == 0 && this.explorerBar.UseLargeGroupHeaderImagesResolved && group.SettingsResolved.HeaderVisible)
				{
					AppearanceData appearanceData = new AppearanceData();
					AppearancePropFlags requestedProps = AppearancePropFlags.Image;
					group.ResolveHeaderAppearance(ref appearanceData, ref requestedProps);
					if (appearanceData.Image != null)
					{
						Size imageSize = this.explorerBar.GroupHeaderImageSize;
						int heightDifference = imageSize.Height - group.HeaderHeight;
						if (heightDifference > 0)
							maxExpandedGroupHeight = Math.Max(maxExpandedGroupHeight, heightDifference);
					}
				}
                // Make sure we have as much space as the current group
				colManager.UpdateColumnHeightUsed(currentColumn, ColumnsSpanned, 
					group.OverallHeightExplorerBarStyle);
				
				// increment column
				currentColumn += ColumnsSpanned;

				// wrap around to the first column
				if (currentColumn >= explorerBar.ColumnCount)
				{
					// Wrapping here means the next group lands under the lowest group already in
					// column 0. Rows are not aligned unless a later spanning group equalizes them.
					currentColumn = 0;
				}
			}

			// offset the groups downwards if we need to leave room for the image
			if (maxExpandedGroupHeight > 0)
				foreach (UltraExplorerBarGroup group in this.VisibleGroups)
				{
					Rectangle r = group.VirtualRect;

					// Shifts every group by the same amount, so the layout stays aligned while the
					// first row's images get room.
					r.Offset(0, maxExpandedGroupHeight);

					group.VirtualRect = r;
				}

			// add the maximum expanded group height to the 
			// scroll height
			this.scrollHeight = colManager.MaxColumnHeightUsed + maxExpandedGroupHeight;
			
			return this.scrollHeight;
        }
		
		
		/// <summary>
		/// Determine location each group.
		/// </summary>
		private void RecalculateGroupPositionsForListbar()
		{			
			Rectangle rectInside = UltraExplorerBarUtility.RectMinusMargins(this.explorerBar.UIElement.RectInsideBorders, this.explorerBar.MarginsResolved);

			UltraExplorerBarGroup group = null;


			// heights of the groups
			int[] groupHeights = new int[VisibleGroups.Count];
			// extra space needed for the buffering and/or scrollbar
			int extraViewableArea = 0;
			
			// adjust the viewable area if in toolbox view style due to the 3d
			// separator above the toolbox groups
			if (this.explorerBar.IsToolboxStyle && this.explorerBar.IsViewStyleOffice2000)
				extraViewableArea = 1;
			else
				if (this.explorerBar.IsListbarStyle || this.explorerBar.IsToolboxStyle)
					if (this.explorerBar.IsViewStyleExplorerBar)
						extraViewableArea = 1;

			// Every header is followed by a 1-pixel gap in these styles. The gap is taken from the
			// height up front so the stacked headers still fit.
			rectInside.Height -= extraViewableArea;

			#region Gather Group Heights

			// Gather the heights of the headers
			for (int i=0; i<VisibleGroups.Count; i++)
			{
				group = VisibleGroups[i] as UltraExplorerBarGroup;
				// set the height of the group
				groupHeights[i] = this.explorerBar.Metrics.Header.GetHeight(group, rectInside.Width);
			}
			#endregion 


			#region If The Last Group Is Selected

			// if last group is selected, remove its height from the calculations
			int viewableSpaceToHandle = 0;

			// In toolbox style a selected last group keeps its own height at the bottom, so the
			// bottom-up pass starts above it.
			if (this.explorerBar.IsToolboxStyle && this.VisibleGroups.Count > 0
				&& ( (UltraExplorerBarGroup)VisibleGroups[VisibleGroups.Count - 1] ).Selected )
			{
				// calculate what is left to work with if the groups are here
				viewableSpaceToHandle = groupHeights[groupHeights.Length - 1];
			} 
			#endregion

			#region Calculate Top Space To Use

			// calculate how much will be for the groups above the first selected group.
			// go backwards to find the first selected group and work out how much space is required there.
			int remainingArea = rectInside.Height;

			// Takes away the header height and gap of every group after the last selected one,
			// scanning from the end. remainingArea is then the space the top part may use.
			for (int i = this.VisibleGroups.Count - 1 ; i > -1; i--)
			{
				group = this.VisibleGroups[i] as UltraExplorerBarGroup;
				if (group.Selected)
					break;
				
				remainingArea -= groupHeights[i] + extraViewableArea;
			}

			#endregion //Calculate Top Space To Use

			int verticalPos = 0;
			int usedViewableSpace = 0;

			// now position the groups, from top to bottom
			for (int i=0; i<this.VisibleGroups.Count; i++)
			{
				group = this.VisibleGroups[i] as UltraExplorerBarGroup;

				// if we are already using the available space, remove the rest of the items
				// and exit harvestingn
				if (usedViewableSpace > remainingArea)
				{
					group.VirtualRect = Rectangle.Empty;
					if (group.Selected)
						break;
					else
						continue;
				}

				group.Width = rectInside.Width;
				int groupHeight = groupHeights[i];

				if (group.Selected)
				{
					// The selected group grows to fill the gap down to remainingArea. For example,
					// with remainingArea 300, verticalPos 40, header 20 and gap 1, it grows by 239
					// to a height of 259.
					int remainderValue = verticalPos + groupHeights[i];
					if (remainderValue < remainingArea)
						groupHeight += (remainingArea - remainderValue) - extraViewableArea;
				}

				// create and assign the rect
				Rectangle groupRect = new Rectangle(0, verticalPos, rectInside.Width, groupHeight);
				group.VirtualRect = groupRect;

				verticalPos += groupHeight + extraViewableArea;
				usedViewableSpace += groupHeight + extraViewableArea;
			}

			// The bottom-up pass ends at the selected group. Groups that no longer fit above the
			// bottom are hidden, while earlier groups keep their top-down rects.
			int totalVerticalSpaceRemaining = rectInside.Height - viewableSpaceToHandle;

			// now position any remaining groups, from bottom to top.
			for (int i=VisibleGroups.Count - 1; i > -1; i--)
			{
				group = VisibleGroups[i] as UltraExplorerBarGroup;

				// stop at the selected group
				if (group.Selected)
				{
					break;
				}

				// if we are already using the available space, remove the rest of the items
				// and exit harvestingn
				if (totalVerticalSpaceRemaining < 0)
				{
					group.VirtualRect = Rectangle.Empty;
				}
				else
				{
					// calculate the rect of the item
					int groupHeight = groupHeights[i];
					
					group.Width = rectInside.Width;
					Rectangle groupRect = new Rectangle(0, totalVerticalSpaceRemaining - groupHeight, rectInside.Width, groupHeight);
					group.VirtualRect = groupRect;
					
					totalVerticalSpaceRemaining -= (groupHeight + extraViewableArea);
				}
			}
		}

		
		/// <summary>
		/// Lays out the navigation pane. The selected group fills the current group area. The first
		/// NavigationGroupHeaderCount groups become stacked headers, and the rest become overflow
		/// buttons, up to NavigationOverflowButtonCount of them.
		/// </summary>
		private void RecalculateGroupPositionsForNavigationPane()
		{			
			Rectangle rectInside = UltraExplorerBarUtility.RectMinusMargins(this.explorerBar.UIElement.RectInsideBorders, this.explorerBar.MarginsResolved);

			#region Code for New Navigation Pane Area Calcs

			UltraExplorerBarGroup group = null;

			// position of the next header
			int top = 0;

			// extra space needed for the buffering and/or scrollbar
			int extraViewableArea = 0;
			
			// adjust the viewable area if in toolbox view style due to the 3d
			// separator above the toolbox groups
			if ( this.explorerBar.IsViewStyleExplorerBar )
				extraViewableArea = 1;

			// The cached navigation pane metrics are cleared first, so the reads below use the
			// current size.
			this.explorerBar.Metrics.NavigationPane.ResetCachedMetrics();
			
			#region Code for Selected Group

			UltraExplorerBarGroup selectedGroup = this.explorerBar.SelectedGroup;
			if ( selectedGroup != null ) 
			{
				selectedGroup.Width = rectInside.Width;
				Rectangle selectedGroupRect = new Rectangle(
										0, 
										top,
										rectInside.Width, 
										this.explorerBar.Metrics.NavigationPane.CurrentGroupAreaHeight );
				selectedGroup.VirtualRect = selectedGroupRect;
			}
			#endregion //Code for Selected Group

			// height of the headers
			int headerHeight = 0;

			// Overflow buttons sit to the left of the quick customize button, and the first one
			// starts far enough left to leave room for all the allowed buttons.
			int headerNavigationWidthLimit = rectInside.Width - this.explorerBar.Metrics.NavigationPane.NavigationQuickCustomizeButtonWidth -
				this.explorerBar.Metrics.NavigationPane.NavigationOverflowButtonCount * this.explorerBar.Metrics.NavigationPane.NavigationOverflowButtonWidth;
			int navigationOverflowButtonCount = 0;
			int visibleGroupHeaderCount = Math.Min( this.explorerBar.Metrics.NavigationPane.NavigationGroupHeaderCount, this.explorerBar.VisibleGroups.Count );

			for ( int i = 0; i < this.explorerBar.VisibleGroups.Count; i++ )
			{
				group = this.VisibleGroups[i] as UltraExplorerBarGroup;
				
				if ( i < visibleGroupHeaderCount )
				{
					#region Create a Header in the New Bar Area

					// set the height of the group
					headerHeight = this.explorerBar.Metrics.Header.GetHeight( group, rectInside.Width );
					
					Rectangle normalGroupRect = new Rectangle( 0, top, rectInside.Width, headerHeight );

					// avoid resetting the selected group
					if (!group.Selected)
						group.VirtualRect = normalGroupRect;
			
					group.VirtualRectNavigationGroupHeaderArea = normalGroupRect;
					group.VirtualRectNavigationOverflowButtonArea = Rectangle.Empty;
		
					// sum the total height
					top += headerHeight + extraViewableArea;

					#endregion Create a Header in the New Bar Area
				}
				else
				{
					#region Create Overflow Buttons in the New Bar Area

					// avoid resetting the selected group
					if (!group.Selected)
						group.VirtualRect = Rectangle.Empty;
					group.VirtualRectNavigationGroupHeaderArea = Rectangle.Empty;

					// Groups past the allowed number of overflow buttons get no header and no
					// button.
					if ( navigationOverflowButtonCount >= this.explorerBar.Metrics.NavigationPane.NavigationOverflowButtonCount )
						group.VirtualRectNavigationOverflowButtonArea = Rectangle.Empty;
					else
					{
						Rectangle overflowButtonRect = new Rectangle(
							headerNavigationWidthLimit, 0,
							explorerBar.Metrics.NavigationPane.NavigationOverflowButtonWidth,
							explorerBar.Metrics.NavigationPane.NavigationOverflowButtonAreaHeight );
						group.VirtualRectNavigationOverflowButtonArea = overflowButtonRect;
						headerNavigationWidthLimit += explorerBar.Metrics.NavigationPane.NavigationOverflowButtonWidth;
						++navigationOverflowButtonCount;
					}

					#endregion Create Overflow Buttons in the New Bar Area
				}
				group.Width = rectInside.Width;
			}
			
			#endregion Code for New Navigation Pane Area Calcs
		}
		#endregion // RecalculateItemPositions

		#region OtherMethods

		/// <summary>
		/// Rebuilds the activateable list from the visible list when dirty. Every visible group
		/// ends with its index in that list, or -1 if it cannot be activated. The flag ignores
		/// calls made again while this is running.
		/// </summary>
		internal void VerifyActivateableGroups()
		{
			// if we are currently verifying the items, just bail
			if (this.verifyingActivateableGroups)
				return;

			try
			{
				// set the flag to indicate we are currently verifying
				this.verifyingActivateableGroups = true;

				// if we aren't dirty just exit
				if (!this.ActivateableGroupsDirty)
					return;

				// if the groups are dirty, recreate the array of visible groups
				if (this.ActivateableGroupsDirty)
				{
					// The dirty flag is cleared before the rebuild because ActivateableGroups
					// calls back into this method. The guard flag makes that nested call return
					// early.
					this.ActivateableGroupsDirty = false;

					this.ActivateableGroups.Clear();
					for (int i=0; i<this.VisibleGroupsArray.Count; i++)
					{
                        // store the activatealbe index for internal use    
						if (this.VisibleGroupsArray[i].IsActivateable)
							this.VisibleGroupsArray[i].ActivateableIndex = this.activateableGroups.Add(this.VisibleGroupsArray[i]);
						else
							this.VisibleGroupsArray[i].ActivateableIndex = -1;	
					}
				}
			}
			finally
			{
				// always reset the flag
				this.verifyingActivateableGroups = false;
			}		
		}

		/// <summary>
		/// Rebuilds the visible group list and recalculates positions when either is dirty, then
		/// configures the scroll bar. Nothing runs while the control is hidden, before its first
		/// paint, or during a nested call.
		/// </summary>
		internal void VerifyVisibleGroups()
		{
			// if the explorer bar isn't visible, forget it
			if (!this.explorerBar.Visible)
				return;

			// if we are currently verifying the items, just bail
			if (this.verifyingVisibleGroups)
				return;

			// Don't perform calculations until we have received the Paint message.
			// Until we do, any calculations we do are useless, especially the item
			// layout calcs, which are based on our rects and the rect returned by
			// the paint event.  Also, we would be accessing StyleInfo off of the
			// UIElement, which causes the UIElement to be forced to draw, packing
			// all its children with StyleInfo objects that wouldn't otherwise be 
			// needed.
			if ( this.explorerBar.HasPainted == false )
				return;

			try
			{
				// set the flag to indicate we are currently verifying
				this.verifyingVisibleGroups = true;
				
				// ensure that the rect of the ui element is up to date
				ControlUIElementBase element = this.explorerBar.UIElement;
				if (element != null)
				{
					// for some reason, the element's rect may have gotten cleared and
					// as a result this code will never run unless we re-synchronize
					// it with the control's size. If the element's rect is empty
					// and the control's size is not empty we need to re-sync them.
					// Note: This doesn't solve the problem that we need to reverify
					// and this code will not run again, if we are not visible.
					if ( element.Rect.IsEmpty )
					{
						// The element rect is resynced to the client area only when the control
						// has a size. An empty rect would otherwise make every layout empty.
						if ( !this.explorerBar.Size.IsEmpty )
							element.Rect = this.explorerBar.ClientRectangle;
					}
				}

				// if we aren't dirty just exit
				if (!this.VisibleGroupsDirty && !this.GroupPositionsDirty)
				{
					// verify the visible items of each group
					foreach(UltraExplorerBarGroup group in this.VisibleGroups)
					{
						if (group.ExplorerBar != null)
							group.VisibleItemsManager.VerifyVisibleItems();
					}

					return;
				}

				// if the groups are dirty, recreate the array of visible groups
				if (this.VisibleGroupsDirty)
				{
					this.VisibleGroupsDirty = false;
					// A new visible set always invalidates the positions, and setting the flag
					// also increases ItemPositionsVersion.
					this.GroupPositionsDirty = true;

					this.VisibleGroups.Clear();
					for (int i=0; i<this.explorerBar.Groups.Count; i++)
					{
						// In explorer bar view style don't add groups that aren't visible,
						// but in listbar style do. Listbar only displays a (possibly scrolling) 
						// list of group headers, so we need to preserve the index order of 
						// the groups on the visibleGrouphs array.							
						if (this.explorerBar.IsExplorerBarStyle
							&&
							!this.explorerBar.Groups[i].VisibleResolved)
						{
							// store the visible index for internal use    
							this.explorerBar.Groups[i].VisibleIndex = -1;
						}
						else
						{
							// In listbar style filter these cases
							if (!this.explorerBar.IsExplorerBarStyle)
							{																
								if (!this.explorerBar.Groups[i].VisibleResolved)
								{
									// store the visible index for internal use    
									this.explorerBar.Groups[i].VisibleIndex = -1;	
									continue;
								}

								if (!this.explorerBar.Groups[i].SettingsResolved.HeaderVisible 
									&& 
									!this.explorerBar.Groups[i].Selected)
								{
									this.explorerBar.Groups[i].VisibleIndex = -1;	
									continue;
								}
							}

							// store the visible index for internal use    
							this.explorerBar.Groups[i].VisibleIndex = this.visibleGroups.Add(this.explorerBar.Groups[i]);
						}
					}
				}

				// if the group positions are dirty, recalculate them
				if (this.GroupPositionsDirty)
				{
					this.GroupPositionsDirty = false;

					// Runs before the style-specific layout so that item heights cached under the
					// old positions are not reused.
					this.explorerBar.BumpItemHeightVersion();

					if (this.explorerBar.IsExplorerBarStyle)
					{
						this.ProcessGroupPositionsDirtyForExplorerBar();
					}
					else if ( this.explorerBar.IsOutlookNavigationPaneStyle )
					{
						this.ProcessGroupPositionsDirtyForNavigationPane();					
					}
					else
					{
						this.ProcessGroupPositionsDirtyForListbar();
					}	
				}

				// Configure the scroll bar
				this.explorerBar.ConfigureScrollBar();
			}
			finally
			{
				// always reset the flag
				this.verifyingVisibleGroups = false;
			}


			return;
		}
		#endregion // OtherMethods

		#endregion //Methods
		
		#region Properties

		#region Public Properties

		#region ActivateableGroups
    	/// <summary>
    	/// Created on first use, with its dirty flag set so the first VerifyActivateableGroups call
    	/// fills it. Reading this property may rebuild the list.
    	/// </summary>
    	internal ArrayList ActivateableGroups
		{
			get
			{
				if (this.activateableGroups == null)
				{
					// create the array list with the number of visible groups by default.
					this.activateableGroups = new ArrayList(this.VisibleGroups.Count);

					// mark the flag as dirty meaning that the groups need to be recalculated.
					this.ActivateableGroupsDirty = true;
				}

				// verify that the groups are not dirty.
				this.VerifyActivateableGroups();

				// return the array list
				return this.activateableGroups;
			}
		}
		#endregion // ActivateableGroups

		#region ActivateableGroupsArray
		/// <summary>
		/// The wrapper shares the same list object, so the wrapper never needs to be rebuilt when
		/// the list is cleared and refilled.
		/// </summary>
		internal GroupArrayList ActivateableGroupsArray
		{
			get
			{
				if (this.activateableGroupArrayList == null)
				{
					this.activateableGroupArrayList = new GroupArrayList(this.ActivateableGroups);
				}

				this.VerifyActivateableGroups();

				return this.activateableGroupArrayList;
			}
		}
		#endregion // ActivateableGroupsArray

		#region ScrollHeight
		
		/// <summary>
        /// Gets the height of the area that the groups are contained in.
		/// </summary>
		internal int ScrollHeight 
		{
			// Positions are verified before the height is returned, because scrollHeight is only
			// set during the explorer bar style layout.
			get 
			{
				// Must verify visible groups first
				this.VerifyVisibleGroups();

				// return the scroll area.
				return this.scrollHeight;
			}
		}
		#endregion // ScrollHeight

		#region VisibleGroups
		/// <summary>
		/// Reading this property can start a full layout through VerifyVisibleGroups. Callers
		/// inside the layout go through the verifyingVisibleGroups guard and get the list as it
		/// stands.
		/// </summary>
		internal ArrayList VisibleGroups
		{
			get
			{
				if (this.visibleGroups == null)
				{
					// create the array list with 10 groups more than visible by default.
					this.visibleGroups = new ArrayList(this.explorerBar.Groups.Count + 10);

					// mark the flag as dirty meaning that the groups need to be recalculated.
					this.VisibleGroupsDirty = true;
				}

				// verify that the groups are not dirty.
				this.VerifyVisibleGroups();

				// return the array list
				return this.visibleGroups;
			}
		}
		#endregion // VisibleGroups

		#region VisibleGroupsArray

		internal GroupArrayList VisibleGroupsArray
		{
			get
			{
				if (this.visibleGroupArrayList == null)
				{
					this.visibleGroupArrayList = new GroupArrayList(this.VisibleGroups);
				}

				this.VerifyVisibleGroups();

				return this.visibleGroupArrayList;
			}
		}
		#endregion // VisibleGroupsArray

		#endregion //Public Properties

		#region Internal Properties
		
		#region ActivateableGroupsDirty

		internal bool ActivateableGroupsDirty
    	{
			set
			{
				// Making the groups dirty also increases the bar's version and dirty flag, so
				// anything cached against the old activateable set is recomputed. Clearing the
				// flag leaves them alone.
				if (value)
				{
					this.explorerBar.ActivateableItemsVersion
						++;
					
					this.explorerBar.ActivateableGroupsAndItemsDirty = true;
				}

				this.activateableGroupsDirty = value;
			}
			get
			{
				return this.activateableGroupsDirty;
			}
		}
		#endregion //ActivateableGroupsDirty

		#region GroupPositionsDirty

		internal bool GroupPositionsDirty
		{
			set
			{
				if (value)
					++this.explorerBar.ItemPositionsVersion;

				this.groupPositionsDirty = value;
			}
			get
			{
				return this.groupPositionsDirty;
			}
		}
		#endregion //GroupPositionsDirty

		#region VisibleGroupsDirty

		internal bool VisibleGroupsDirty
		{
			set
			{
				// A change in the visible set invalidates both positions and activateability, so
				// both versions go up.
				if (value)
				{
					++this.explorerBar.ItemPositionsVersion;
					++this.explorerBar.ActivateableItemsVersion;
					
					this.explorerBar.ActivateableGroupsAndItemsDirty = true;
				}	
		
				this.visibleGroupsDirty = value;
			}
			get
			{
				return this.visibleGroupsDirty;
			}
		}
		#endregion //VisibleGroupsDirty

		#endregion //Internal Properties

		#endregion //Properties

		#region ColumnManager class

		// This class manages the width and height used values
		// for each colmnn in a multicolumn explorer bar.
		// This allows better encapsulation of the class, and
		// makes the widths and heights more accessable elsewhere
		// in the class.
		private partial class ColumnManager
		{
			UltraExplorerBar explorerBar;
			Rectangle groupAreaRect;

			// holds the height used by each column
			int[] columnHeightUsed;
			// hold the width of each column in pixels
			int[] columnWidth;

			#region Properties

			/// <summary>
			/// The tallest column, which sets the scroll height. This is 0 when no group was
			/// placed.
			/// </summary>
			internal int MaxColumnHeightUsed
			{
				get
				{
					int maxHeight = 0;
					
					for (int i = 0; i < this.columnHeightUsed.Length; i++)
					{
						maxHeight = Math.Max(this.columnHeightUsed[i], maxHeight);
					}

					return maxHeight;
				}
			}

			#endregion // Properties

			#region Methods

			// moved to a method.
			internal void EqualizeColumnHeightUsed(int startingColumn, int numberOfColumns)
			{
				// Spanned columns are raised to the height of the tallest among them, so a
				// spanning group starts at one Y for all of them.
				if (numberOfColumns < 2)
					return;

				// correct the column for multi-column groups
				if ((startingColumn + numberOfColumns) > this.explorerBar.ColumnCount)
					numberOfColumns = this.explorerBar.ColumnCount - 1 - startingColumn;

				// obtain the the max from the columns spanned
				int maxHeight = 0;
				// numberOfColumns comes already clamped from the caller, so this loop stays inside
				// ColumnCount.
				for (int i = startingColumn; i < startingColumn + numberOfColumns; i++)
				{
					maxHeight = Math.Max(this.columnHeightUsed[i], maxHeight);
				}

				// set the same height on all the columns we will be spanning
				for (int i = startingColumn; i < startingColumn + numberOfColumns; i++)
				{
					this.columnHeightUsed[i] = maxHeight;
				}
			}

			// Returns the height used by the column off the array.
			// The check against the array length is unnecesary.
			internal int GetColumnHeightUsed(int column)
			{
				// Both branches index the array, so a column outside the range still throws
				// IndexOutOfRangeException.
				if (column >= 0 && column <= this.columnHeightUsed.Length - 1)
					return this.columnHeightUsed[column];
				else
					return this.columnHeightUsed[column];
			}
		
			// Returns the group origin for the requested column.
			internal Point GetColumnGroupOrigin(int column)
			{
				int horizontalPos = this.groupAreaRect.Left;

				// get the appropriate widths from all columns before this one, and
				// move to the right that much.
				for (int i = 0; i < column; i++)
				{
					horizontalPos += this.GetColumnWidth(i) + this.explorerBar.ColumnSpacing;
				}

				// get the height used by all columns first.
				int verticalPos = this.GetColumnHeightUsed(column);

				// Group spacing is added only under an existing group, so the first group in a
				// column starts at the top.
				if ( verticalPos > 0 )
                    verticalPos += this.explorerBar.GroupSpacingResolved;

				
				return new Point(horizontalPos, verticalPos);
			}

			// Returns the cached width of the column.
			internal int GetColumnWidth(int column)
			{
				if (column >= 0 && column <= this.columnHeightUsed.Length - 1)
					return this.columnWidth[column];
				else
					return this.columnWidth[column];
			}

			// this method is usually called to find the width of a group
			// spanning more than one column.
			internal int GetWidthOfSpannedColumns(int startingColumn, int numberOfColumns)
			{
				int width = 0;
				for (int i = startingColumn; i < startingColumn + numberOfColumns; i++)
				{
					width += this.columnWidth[i];
				}

				// For example, 2 columns of 100 with a spacing of 8 gives 208.
				width += (numberOfColumns - 1) * this.explorerBar.ColumnSpacing;

				return width;
			}

			#endregion //Methods
			
		} // end of ColumnManager class
	
		#endregion // ColumnManager class
	}
}
