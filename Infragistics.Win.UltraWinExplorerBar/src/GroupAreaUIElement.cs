using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win ;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// An element used to show the background and the items for a section..
	/// </summary>
	public class GroupAreaUIElement : UIElement
	{
		#region Constants

		internal static readonly int HORIZONTAL_COLUMN_SPACING = 8;

		#endregion  Constants	

		#region Constructor

		/// <summary>
		/// Constructor for section area.
		/// </summary>
		/// <param name="parent"></param>
		public GroupAreaUIElement(UIElement parent) : base(parent)
		{			
		}

		#endregion //Constructor

		#region ClipChildren

		/// <summary>
		/// Retrieves true if clipping of drawing to child elements is desired.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returning a value of true causes clipping to always be peformed. 
		/// This ensures that child elements do not get drawn outside thier parent.
		/// </p>
		/// </remarks>
		protected override bool ClipChildren
		{
			get
			{
				// The sections area always needs to clip its children since if the scrollbar 
				// is scrolled, the scrolled portion (some portion of one of the visible items)
				// is in a rect that is outside the one occupied by the control.
				// 
				return true;
			}
		}

		#endregion //ClipChildren
		
		#region ClipSelf

		/// <summary>
		/// Returns true to indicate that clipping of drawing to bounding rectangle should always be performed.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returning a value of true indicates that this element should always have its drawing clipped 
		/// to the specified bounding rectangle.
		/// </p>
		/// </remarks>
		protected override bool ClipSelf
		{
			get {return true;}
		}

		#endregion //ClipSelf

		#region InitAppearance
		/// <summary>
		/// Event to allow the element to resolve its appearance.
		/// </summary>
		/// <param name="appearance">AppearanceData Structure to resolve into</param>
		/// <param name="requestedProps">Flags indicating which appearance properties to resolve.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			//this is caused by the control being disposed and the element being redrawn. 

			if ( this.ExplorerBar == null )
				return;

			this.ExplorerBar.ResolveAppearance(ref appearance, ref requestedProps );   
		}

		#endregion //InitAppearance

		#region OnAfterDraw(Experimental)
		
		/// <summary>
		/// Called after the element is drawn
		/// </summary>
		protected override void OnAfterDraw(ref UIElementDrawParams defaultDrawParams)
		{
            // Hide the container controls of groups that have no element
            // and refresh the container controls that need it.
            foreach ( UltraExplorerBarGroup group in this.ExplorerBar.Groups )
            {
                // Only groups hosting a container control have a control whose visibility or
                // painting this element must manage.
                if ( group.IsControlContainer )
                {
                    UIElement existingElement = UltraExplorerBarUtility.GetGroupUIElement( group );
                    // A group with no element is scrolled out or not laid out, so its hosted
                    // control is hidden rather than left showing at a stale position.
                    if ( existingElement == null )
                        group.SetContainerControlVisibleStatus( false );

                    // The container is invalidated after this element has drawn, so the hosted
                    // control repaints over the freshly drawn background.
                    if ( this.ExplorerBar.AllContainerControlsNeedRefresh || 
                        group.ContainerControlNeedsRefresh )
                    {
                        group.Container.Invalidate( );
                        group.ContainerControlNeedsRefresh = false;
                    }
                }
            }

            // The control-wide refresh flag is cleared only after every group has been visited, so
            // each container sees it once.
            this.ExplorerBar.AllContainerControlsNeedRefresh = false;
		}

		#endregion																																																																																						

		// Added handling for the right mouse button up.
		//
		#region OnMouseUp

		/// <summary>
		/// Called when the mouse button has been released.
		/// </summary>
		/// <param name="e"></param>
		protected override bool OnMouseUp(MouseEventArgs e)
		{
			// The mask test accepts a release that includes the right button; at design time the
			// menu is not shown and base handling applies.
			if ( ( e.Button & MouseButtons.Right ) == MouseButtons.Right && !this.ExplorerBar.IsDesignMode )
			{
				this.ExplorerBar.ShowOtherContextMenu( );
				return true;
			}

			return base.OnMouseUp (e);
		}

		#endregion // OnMouseUp
		
		#region ExplorerBar
	
		/// <summary>
		/// Retrieves the control of this element.
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				return this.Control as UltraExplorerBar;
			}
		}
		#endregion //ExplorerBar

		#region PositionChildElements
		/// <summary>
		/// Called to position the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// If animation is active on the control then return.
			// 
			if ( this.ExplorerBar.IsAnimationActive )
				return;

			// The current children are captured before the style-specific passes, which pull
			// reusable elements out of this collection and add them back to ChildElements.
			UIElementsCollection oldChildElements = this.ChildElements;

			// --------------------------------------------------------------------------
			this.preserveChildElementsCollection = this.ExplorerBar.IsAnimationPending
				// When an animation is pending, we want to preserve the child elements 
				// so that out of view child elements can be repositioned
				// at the end of the animation.
				&& this.ExplorerBar.IsExplorerBarStyle;
			// Clearing the cached collection unless this pass is preserving elements for an
			// explorer-bar animation.
			if ( !this.preserveChildElementsCollection )
				this.childElementsCollection = null;
			//
			// --------------------------------------------------------------------------

			if ( this.ExplorerBar.Groups.Count == 0 )
				return;
	
			// If the width of a group's virtual rect is 0 while the control has room
			// for it, then force a full recalc of group positions. This happens when
			// groups are initalized after the control resizes.
			//
			foreach (UltraExplorerBarGroup group in this.ExplorerBar.VisibleGroupsManager.VisibleGroups)
			{
				// The usable width excludes the left and right margins; with a 200 pixel control
				// and margins of 4 and 6 it is 190, and only when it is positive does a zero-width
				// group count as unlaid-out.
				int rectWidth = this.ExplorerBar.Width - ( this.ExplorerBar.MarginsResolved.Right + this.ExplorerBar.MarginsResolved.Left );
				if (rectWidth > 0)
				{
					if (group.VirtualRect.Width <= 0)
					{
						// Marking positions dirty forces a full recalculation of every group's
						// virtual rect; one such group is enough, so the loop stops.
						this.ExplorerBar.VisibleGroupsManager.GroupPositionsDirty = true;
						break;
					}
				}
			}	

			if (this.ExplorerBar.IsExplorerBarStyle)
			{
				PositionChildElementsExplorerBar( oldChildElements );
			}
            // Outlook Navigation support
            else if (this.ExplorerBar.IsOutlookNavigationPaneStyle)
            {
                PositionChildElementsOutlookNavigationPane( oldChildElements );
            }
			else
			{
				PositionChildElementsListbar( oldChildElements );
			}

			// if we are doing drag drop positioned drag highlight child element if needed
			if (this.ExplorerBar.isInDragOperation )
			{
				for (int i = 0; i < this.ChildElements.Count; i++)
				{
					GroupUIElement groupElement = this.ChildElements[i] as GroupUIElement;
					if (groupElement!=null && groupElement.Group.IsDropHighlightGroup)
					{
						// Reusing an old highlight element where one exists, so repeated layouts
						// during a drag do not allocate a new one each time.
						GroupDropHighlightUIElement dropHighlightelement = 
							UIElement.ExtractExistingElement(oldChildElements, typeof(GroupDropHighlightUIElement), true) as GroupDropHighlightUIElement;

						if (dropHighlightelement == null)
						{
							dropHighlightelement = new GroupDropHighlightUIElement(this,groupElement);
						}
						else
						{
							// initialize the element
							dropHighlightelement.Initialize(groupElement);
						}
					
						this.ChildElements.Add(dropHighlightelement);
					}
				}
			}
		}

		private void PositionChildElementsExplorerBar( UIElementsCollection oldElements )
		{
			// Make sure all visible groups are positioned correctly
			// even if they don't have an existing element
			Rectangle rectInsideBorders = this.RectInsideBorders;
			UltraExplorerBar explorerBar = this.ExplorerBar;

			foreach ( UltraExplorerBarGroup group in explorerBar.VisibleGroupsManager.VisibleGroups )
			{
				Rectangle initRect = group.VirtualRect;
				
				// Subract the scroll position.
				//
				initRect.Y = initRect.Top - this.ExplorerBar.ScrollPosition + rectInsideBorders.Top + this.ExplorerBar.MarginsResolved.Top;

				// While the child elements are preserved for an animation, also position
				// the groups that lie below the rect inside borders so that their elements
				// get their positions updated. Otherwise position the groups whose rect
				// intersects with the rect inside borders.
				// --------------------------------------------------------------------------
				
				if ( this.preserveChildElementsCollection && initRect.Top > rectInsideBorders.Bottom
					|| initRect.Top <= rectInsideBorders.Bottom && initRect.Bottom >= rectInsideBorders.Top )
				{
					GroupUIElement groupUIElement = this.GetGroupUIElement( oldElements, group );

					groupUIElement.Rect = initRect;

					// Make sure it gets added to the child elements.
					if ( !this.ChildElements.Contains( groupUIElement ) )
						this.ChildElements.Add( groupUIElement );
				}

				// --------------------------------------------------------------------------				
			}
		}

		private void PositionChildElementsListbar( UIElementsCollection oldElements )
		{
			UltraExplorerBarGroup group;
			UltraExplorerBar explorerBar = this.ExplorerBar;
			Rectangle rectInsideBorders = this.RectInsideBorders;
			
			// Add space above the group headers of the Office2000 style toolbox.
			// --------------------------------------------------------------------------
			int spaceAboveGroupHeader = 0;
			if ( this.ExplorerBar.IsViewStyleOffice2000 && this.ExplorerBar.Style ==
				UltraExplorerBarStyle.Toolbox )
				spaceAboveGroupHeader = 1;
			// --------------------------------------------------------------------------

			// --------------------------------------------------------------------------
			GroupUIElement groupElement;
			Rectangle groupRect;
			// first position all elements above the selected group
			foreach ( UltraExplorerBarGroup grp in explorerBar.VisibleGroupsManager.VisibleGroups )
			{
				if ( grp.VirtualRect == Rectangle.Empty )
					break;

				groupElement = UIElement.ExtractExistingElement ( oldElements, typeof(GroupUIElement), true ) as GroupUIElement;
				if ( null == groupElement )
					groupElement = new GroupUIElement (this, grp);
				else
					groupElement.InitializeElement(grp);

				groupRect = grp.VirtualRect;
				// Virtual rects are relative to the inside of the borders plus margins; the
				// Office2000 toolbox style adds one more pixel above each header.
				groupRect.Offset ( rectInsideBorders.Left + explorerBar.MarginsResolved.Left, 
					rectInsideBorders.Top + spaceAboveGroupHeader + explorerBar.MarginsResolved.Top );
				groupElement.Rect = groupRect;

				this.ChildElements.Add ( groupElement );

				if ( grp.Selected )
					break;  //done positioning
			}

			// then position all the elements below the selected group
			for ( int index = explorerBar.VisibleGroupsManager.VisibleGroups.Count - 1; index > -1; index-- )
			{
				group = explorerBar.VisibleGroupsManager.VisibleGroups[index] as UltraExplorerBarGroup;

				if ( group.VirtualRect == Rectangle.Empty )
					break;

				if ( true == group.Selected )
					break;

				groupElement = UIElement.ExtractExistingElement ( oldElements, typeof(GroupUIElement), true ) as GroupUIElement;
				if ( null == groupElement )
					groupElement = new GroupUIElement (this, group);
				else
					groupElement.InitializeElement(group);

				groupRect = group.VirtualRect;
				groupRect.Offset ( rectInsideBorders.Left + explorerBar.MarginsResolved.Left, 
					rectInsideBorders.Top + spaceAboveGroupHeader + explorerBar.MarginsResolved.Top );
				groupElement.Rect = groupRect;

				this.ChildElements.Add ( groupElement );

				if ( group.Selected )
					break;  //done positioning
			}			
			// --------------------------------------------------------------------------		
		}	

		#endregion //PositionChildElements

		#region PositionChildElements New NavPane

		/// <summary>
		/// Called to position the child elements.
		/// </summary>
		private void PositionChildElementsOutlookNavigationPane(UIElementsCollection oldElements)
		{
			Rectangle rectInsideBorders = this.RectInsideBorders;
			UltraExplorerBar explorerBar = this.ExplorerBar;

			// now position the currently selected group 
			Rectangle groupRect = Rectangle.Empty;
			GroupUIElement groupElement;

			// init the group in the scroll region if there is one
			if (explorerBar.SelectedGroup != null && explorerBar.SelectedGroup.VisibleResolved)
			{
				groupElement = UIElement.ExtractExistingElement ( oldElements, typeof(GroupUIElement), true ) as GroupUIElement;
				if ( null == groupElement )
					groupElement = new GroupUIElement (this, explorerBar.SelectedGroup);
				else
					groupElement.InitializeElement(explorerBar.SelectedGroup);


				groupRect = explorerBar.SelectedGroup.VirtualRect;
				groupRect.Offset ( rectInsideBorders.Left + explorerBar.MarginsResolved.Left, 
					rectInsideBorders.Top + explorerBar.MarginsResolved.Top );
				// The rect is virtual relative just to our coord sys,
				// so it is not intersected with the rect inside borders.
				groupElement.Rect = groupRect;

				this.ChildElements.Add ( groupElement );
			}

			// add the splitter
			NavigationSplitterBarUIElement splitterElement = UIElement.ExtractExistingElement ( oldElements, typeof(NavigationSplitterBarUIElement), true ) as NavigationSplitterBarUIElement;
			if ( null == splitterElement )
				splitterElement = new NavigationSplitterBarUIElement (this);


			// The splitter sits directly below the current group area, spanning the width between
			// the left and right margins.
			groupRect = rectInsideBorders;
			groupRect.X += explorerBar.MarginsResolved.Left;
			// Nav Pane - we need to access this instead
			// of the cached value because of the layout issues with
			// the cached value
			groupRect.Y += explorerBar.Metrics.NavigationPane.CurrentGroupAreaHeight + explorerBar.MarginsResolved.Top;
			groupRect.Height = explorerBar.Metrics.NavigationPane.SplitterHeight;
			groupRect.Width -= explorerBar.MarginsResolved.Left + explorerBar.MarginsResolved.Right;
			splitterElement.Rect = groupRect;

			this.ChildElements.Add ( splitterElement );


			// add the navigation area
			NavigationAreaUIElement navElement = UIElement.ExtractExistingElement ( oldElements, typeof(NavigationAreaUIElement), true ) as NavigationAreaUIElement;
			if ( null == navElement )
				navElement = new NavigationAreaUIElement (this);


			// The navigation area starts below the group area and the splitter and is tall enough
			// for the group headers plus the overflow button row.
			groupRect = rectInsideBorders;
			groupRect.X += explorerBar.MarginsResolved.Left;
			// Nav Pane - we need to access this instead
			// of the cached value because of the layout issues with
			// the cached value
			groupRect.Y += explorerBar.MarginsResolved.Top + 
				explorerBar.Metrics.NavigationPane.CurrentGroupAreaHeight + 
				explorerBar.Metrics.NavigationPane.SplitterHeight;
			groupRect.Height = explorerBar.Metrics.NavigationPane.NavigationGroupHeaderAreaHeight +
				explorerBar.Metrics.NavigationPane.NavigationOverflowButtonAreaHeight;
			groupRect.Width -= explorerBar.MarginsResolved.Left + explorerBar.MarginsResolved.Right;
			navElement.Rect = groupRect;

			this.ChildElements.Add ( navElement );
		}		
		#endregion

		#region Unused Code

		private ListbarScrollButtonUIElement GetScrollButtonUIElement(UIElementsCollection oldElements, bool up, UltraExplorerBarGroup group)
		{
			ListbarScrollButtonUIElement element = 
				UIElement.ExtractExistingElement ( oldElements, typeof(ListbarScrollButtonUIElement), true ) as ListbarScrollButtonUIElement;

			ScrollButton type = up ? ScrollButton.Up : ScrollButton.Down;
			if ( null == element )
			{
				element = new ListbarScrollButtonUIElement (this, type);
			}
			else
			{
				element.ScrollButtonType = type;
			}
			element.VerifyEnabledState();

			return element;
		}						
		#endregion Unused Code

		#region GetGroupUIElement
		internal GroupUIElement GetGroupUIElement( UIElementsCollection oldElements, 
			UltraExplorerBarGroup group)
		{			
			// Passing false keeps matched elements in the old collection while an animation is
			// pending, so those elements remain available to be repositioned when it ends.
			bool preTest = true;

			// if we are re-positioning child elements for the animation in progress 
			// then don't remove any elements out.
			// 
			if (this.preserveChildElementsCollection)
				preTest = false;

			GroupUIElement groupUIElement = 
				UIElement.ExtractExistingElement(oldElements, 
				typeof(GroupUIElement), preTest, group) as GroupUIElement;
	
			if ( null == groupUIElement)
				groupUIElement = new GroupUIElement(this, group);
			else
				groupUIElement.InitializeElement(group);


			// The enabled state is reapplied every layout because a reused element may carry the
			// state of a previous pass.
			groupUIElement.Enabled = group.EnabledResolved;

			return groupUIElement;		
		}
		#endregion // GetGroupUIElement

		#region GetGroupUIElementAtPoint
		internal GroupUIElement GetGroupUIElementAtPoint(Point point)
		{
			// check whether the ui element area contains the point
			if (!this.ControlElement.Rect.Contains(point))
				return null;

			// check whether one of the group ui elements contains the point
			GroupUIElement groupUIElement = null;
			for (int i=0;i<this.ChildElements.Count;i++)
			{
				groupUIElement = this.ChildElements[i] as GroupUIElement;

				if (groupUIElement!= null)
				{
					if (groupUIElement.Rect.Contains(point))
						return groupUIElement;
				}

			}

			// if we got to here then none of the groups contained the point

			return null;
		}
		#endregion GetGroupUIElementAtPoint

		#region GroupPreserveChildElements
		private bool preserveChildElementsCollection = false;

		#endregion GroupPreserveChildElements

	}
}
