using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Drawing element for <see cref="UltraExplorerBarGroup"/> instances.
	/// </summary>
	public class GroupUIElement : UIElement
	{
		/// <summary>
		/// Pixel gap between the header and its scroll button, used only for the Office 2000 view
		/// in Toolbox style.
		/// </summary>
		internal static readonly int SCROLL_BUTTON_PADDING = 2;
		/// <summary>
		/// Initializes a new instance of the <see cref="GroupUIElement"/> class.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		/// <param name="group">Group.</param>
		public GroupUIElement(
			UIElement parent,
			UltraExplorerBarGroup group )
			: base( parent )
		{
			this.InitializeElement( group );
		}

		/// <summary>
		/// Draws a custom theme background.
		/// </summary>
		/// <param name="drawParams">State information that should be passed when drawing the user interface element.</param>
		/// <returns>If <paramref name="drawParams"/> is null, returns true if <see cref="UIElement.BorderStyle"/> would be handled by theme drawing. If <paramref name="drawParams"/> is not null, returns true if theme drawing was handled.</returns>
		/// <remarks><para class="body">This method gives UIElement-derived classes a finely tuned method for drawing custom theme backgrounds correctly. If <paramref name="drawParams"/> is null this method returns true if the UIElement-derived class would use theme background drawing to draw its background. If <paramref name="drawParams"/> is not null, the method should draw the background and return true if the background was drawn using theme drawing.</para></remarks>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			if ( this.ExplorerBar == null )
				return false;
			if ( !this.ExplorerBar.ThemesActive )
				return false;

			if ( this.ExplorerBar.IsViewStyleExplorerBar )
			{
				Rectangle groupBounds = this.RectInsideBorders;
				Rectangle headerBounds = groupBounds;
				Rectangle innerBounds = groupBounds;
				// have to know about header element internals
				headerBounds.Height = this.ExplorerBar.Metrics.Header.GetHeight( this.Group, headerBounds.Width );
				// The header is painted transparent and cut off the themed area only when it is
				// visible. Otherwise the theme background covers the whole group.
				if ( this.Group.SettingsResolved.HeaderVisible == true )
				{
					// draw header area with transparent brush
					innerBounds.Y += headerBounds.Height;
					innerBounds.Height -= headerBounds.Height;
					using ( SolidBrush brush = new SolidBrush( Color.Transparent ) )
					{
						drawParams.Graphics.FillRectangle( brush, headerBounds );
					}
				}

				// While this group runs an explorer-bar expand or collapse animation, the theme
				// background is skipped but reported as handled, so nothing else paints over the
				// animated frame.
				if ( this.ExplorerBar.AnimationGroup == this.Group && !this.ExplorerBar.IsAnimationPending && (
					this.ExplorerBar.AnimationType == UltraExplorerBar.AnimationTypes.ExplorerBarCollapse ||
					this.ExplorerBar.AnimationType == UltraExplorerBar.AnimationTypes.ExplorerBarExpand ) )
				{
					// let the group UI element do it
					return true;
				}

				Rectangle drawClip = Rectangle.Intersect( drawParams.InvalidRect, innerBounds );
				// If no part of the item area is invalidated, report the background as handled
				// without drawing.
				if ( drawClip.IsEmpty == true )
					return true;
				// The drawn rectangle grows by one pixel per side, so 100x50 at (10,20) becomes
				// 102x52 at (9,19). The clip stays the uninflated intersection.
				innerBounds.Inflate( 1, 1 );
				return XPThemes.Explorer.DrawBackground( ThemedExplorer.BackgroundType.Group, ref drawParams, innerBounds, drawClip );
			}

			return false;
		}

		/// <summary>
		/// Draws the backcolor of this element.
		/// </summary>
		/// <param name="drawParams">State information used when drawing the element.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams) 
		{
			// the base drawing does not really work, defer
			// drawing back color to child elements
			return;
		}

		/// <summary>
		/// Initializes the appearance data structure with property values of the element.
		/// </summary>
		/// <param name="appearance">Appearance data structure to populate.</param>
		/// <param name="requestedProps">Appearance properties being requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}

		/// <summary>
		/// Returns the associated explorer bar.
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				// NULL if disassociated
				if ( this.Group == null ||
					this.Group.ExplorerBar == null )
					return null;

				// Null whenever the group is detached from a bar, even though the element may
				// still have a Control.
				return this.Control as UltraExplorerBar;
			}
		}

		/// <summary>
		/// Returns the associated group.
		/// </summary>
		public UltraExplorerBarGroup Group
		{
			get
			{
				return this.PrimaryContext as UltraExplorerBarGroup;
			}
		}

		internal void InitializeElement( UltraExplorerBarGroup group )
		{
			// set our context
			this.PrimaryContext = group;
		}

		private UltraExplorerBarGroupHeaderUIElement GetHeaderUIElement( UIElementsCollection oldElements )
		{
			UltraExplorerBarGroupHeaderUIElement header =
				ExtractExistingElement( oldElements, typeof(UltraExplorerBarGroupHeaderUIElement), true ) as UltraExplorerBarGroupHeaderUIElement;
			if ( header == null )
			{
				// create a new one
				header = new UltraExplorerBarGroupHeaderUIElement( this );
			}
			// Enabled is refreshed on every layout because a header reused from the old elements
			// may carry a stale state.
			header.Enabled = this.Group.EnabledResolved;
			return header;
		}

		private ItemAreaOuterUIElement GetItemAreaOuterUIElement( UIElementsCollection oldElements )
		{
			// get or create new items area
			ItemAreaOuterUIElement itemArea =
				ExtractExistingElement( oldElements, typeof(ItemAreaOuterUIElement), true ) as ItemAreaOuterUIElement;
			if ( itemArea == null )
			{
				itemArea = new ItemAreaOuterUIElement( this );
			}
			return itemArea;
		}

		private ListbarScrollButtonUIElement GetScrollButtonUIElement( UIElementsCollection oldElements, bool up )
		{
			ListbarScrollButtonUIElement scrollButton = ExtractExistingElement( oldElements,
				typeof(ListbarScrollButtonUIElement), true ) as ListbarScrollButtonUIElement;
			// A reused button may have been created for the other direction, so its type is
			// reassigned before use.
			ScrollButton scrollButtonType = up ? ScrollButton.Up : ScrollButton.Down;
			if ( scrollButton == null )
			{
				// create a new one
				scrollButton = new ListbarScrollButtonUIElement( this, scrollButtonType );
			}
			else
			{
				scrollButton.ScrollButtonType = scrollButtonType;
			}
			// verify that the button is properly enabled/disabled
			scrollButton.VerifyEnabledState();
			return scrollButton;
		}

		/// <summary>
		/// Implentation for tight positioning for children.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			// Children are rebuilt on each layout. Old elements are extracted for reuse, and any
			// that are not extracted are dropped.
			this.childElementsCollection = null;

			// Assumes the group is attached, since ExplorerBar is null otherwise.
			if ( this.ExplorerBar.IsExplorerBarStyle )
			{
				this.PositionChildElementsExplorerBar( oldElements );
				return;
			}

			this.PositionChildElementsListbar( oldElements );
		}

		private void PositionChildElementsExplorerBar( UIElementsCollection oldElements )
		{
			Rectangle rectInsideBorders = this.RectInsideBorders;

			// define rectangles
			Rectangle headerRect = new Rectangle( 0, 0, 0, 0 );
			Rectangle itemRect = new Rectangle( 0, 0, 0, 0 );

			// the header and button are all there is to positioning

			// have to be careful not to create a header button if the view
			// style doesn't have a header, must have a non-zero header height
			if ( this.Group.HeaderHeight > 0 )
			{
				UltraExplorerBarGroupHeaderUIElement header =
					this.GetHeaderUIElement( oldElements );
				headerRect = rectInsideBorders;
				headerRect.Height = this.Group.HeaderHeight;
				header.Rect = headerRect;

				// add to collection
				this.ChildElements.Add( header );
			}

			// add the items element
			ItemAreaOuterUIElement itemArea = (ItemAreaOuterUIElement)ExtractExistingElement(
				oldElements, typeof(ItemAreaOuterUIElement ), true );
			if ( itemArea == null )
			{
				itemArea = new ItemAreaOuterUIElement( this );
			}
			itemRect = rectInsideBorders;
			// With no header, headerRect stays zero-sized, so the item area takes the whole inside
			// rectangle.
			itemRect.Y = rectInsideBorders.Top + headerRect.Height;
			itemRect.Height = itemRect.Height - headerRect.Height;
			itemArea.Rect = itemRect;
			this.ChildElements.Add( itemArea );
		}


		private void PositionChildElementsListbar( UIElementsCollection oldElements )
		{
			Rectangle rectInsideBorders = this.RectInsideBorders;

			// Align the scroll buttons to the right by a small padding if the view style
			// is office 2000 toolbox.
			// 
			int scrollButtonPadding = 0;
			if ( this.ExplorerBar.IsViewStyleOffice2000 && UltraExplorerBarStyle.Toolbox == this.ExplorerBar.Style )
				scrollButtonPadding = SCROLL_BUTTON_PADDING;

			// add the items element
			ItemAreaOuterUIElement itemArea = null;
			// A selected group without a visible header shows only its item area over the whole
			// rectangle, with no header and no scroll buttons.
			if ( this.Group.Selected && !this.Group.SettingsResolved.HeaderVisible )
			{
				// taking up all the room is executed in this block
				itemArea = GetItemAreaOuterUIElement( oldElements );
				itemArea.Rect = rectInsideBorders;
				// add the rect
				this.ChildElements.Add( itemArea );
				// Animation source and target groups should be in charge of making their container controls
				// visible or not. When animation is active or pending, this method should not be affecting the
				// visibility status of the container controls.
				//
				if ( this.Group.IsControlContainer && ! Group.ExplorerBar.IsAnimationActive && ! this.Group.ExplorerBar.IsAnimationPending )
					this.Group.SetContainerControlVisibleStatus( true );
			}
			else 
			{
				Rectangle groupRect = rectInsideBorders;

				// In the navigation pane style, header height depends on whether this element sits
				// in the navigation group header area.
				if ( ExplorerBar.IsOutlookNavigationPaneStyle )
					groupRect.Height = ExplorerBar.Metrics.Header.GetHeight( this.Group, rectInsideBorders.Width, !this.IsInNavigationGroupHeaderArea );
				else
					groupRect.Height = ExplorerBar.Metrics.Header.GetHeight( this.Group, rectInsideBorders.Width );

				ScrollButtonUIElement scrollButton = null;

				// create a scroll button element if we are the last visible group
				if ( this.ExplorerBar.IsToolboxStyle)
				{
					// Only the selected group, which gets the up button, and the group right after
					// it, which gets the down button, reserve a scroll button at the right.
					if ( this.Group.Selected || this.Group.VisibleIndex == this.ExplorerBar.SelectedGroup.VisibleIndex + 1 )
					{
						// room for a vertical scroll button to the right
						// the scroll button is painted on the top
						groupRect.Width -= SystemInformation.VerticalScrollBarWidth + scrollButtonPadding;
						// get or create a new scroll button
						scrollButton = this.GetScrollButtonUIElement( oldElements, this.Group.Selected );
						// For example, an inside width of 200, a scroll bar width of 17 and
						// padding 2 give a header 181 wide, with the button at left + 183, 17 wide
						// and header-high.
						scrollButton.Rect = new Rectangle( groupRect.Right + scrollButtonPadding, groupRect.Top, SystemInformation.VerticalScrollBarWidth, groupRect.Height );
					}
				}
			
				UltraExplorerBarGroupHeaderUIElement header = this.GetHeaderUIElement( oldElements );
				header.Rect = groupRect;
				// add the rect
				this.ChildElements.Add( header );

				if ( scrollButton != null )
					this.ChildElements.Add( scrollButton );

				// See if the items need to be rendered
				if ( !ExplorerBar.IsOutlookNavigationPaneStyle && this.Group.Selected
					|| ExplorerBar.IsOutlookNavigationPaneStyle && this.Group.Selected && !this.IsInNavigationGroupHeaderArea )
				{
					// position the items area below the list bar
					int headerHeight = groupRect.Height;
					// For the last group always position the items area above the bottom scroll button.
					//
					if ( this.ExplorerBar.IsToolboxStyle && this.Group.Selected && this.Group.IsLastVisibleGroup )
						headerHeight *= 2;

					// get or create new items area
					itemArea = this.GetItemAreaOuterUIElement( oldElements );
					// render the items directly under the list bars using the client rect as the bounds
					Rectangle groupItemRect = new Rectangle(
						rectInsideBorders.Left,
						rectInsideBorders.Top + groupRect.Height,
						rectInsideBorders.Width,
						rectInsideBorders.Height - headerHeight );
					itemArea.Rect = groupItemRect;
					this.ChildElements.Add( itemArea );

					// If this is the last group then add the scroll button above the last group of
					// items.
					//
					if ( this.ExplorerBar.IsToolboxStyle && this.Group.Selected && this.Group.IsLastVisibleGroup )
					{
						ScrollButtonUIElement lastScrollButton = null;
						
						lastScrollButton = this.GetScrollButtonUIElement( oldElements, false );
						// The down button sits one pixel below the item area, aligned with the up
						// button column.
						lastScrollButton.Rect = new Rectangle( groupRect.Right + scrollButtonPadding, itemArea.Rect.Bottom + 1, SystemInformation.VerticalScrollBarWidth, groupRect.Height );
						// add it after the item area.
						this.ChildElements.Add( lastScrollButton );
					}

					// Animation source and target groups should be in charge of making their container controls
					// visible or not. When animation is active or pending, this method should not be affecting the
					// visibility status of the container controls.
					//
					if ( this.Group.IsControlContainer && ! Group.ExplorerBar.IsAnimationActive && !this.Group.ExplorerBar.IsAnimationPending )
						this.Group.SetContainerControlVisibleStatus( true );
				}
				else if ( this.Group.IsControlContainer )
				{
					// don't want to hang around after we are unselected, so get rid of the control
					// container if we have one
					// just set the visibility, if we're in animation the logic will take care of the rest
					if ( ExplorerBar.IsOutlookNavigationPaneStyle && this.IsInNavigationGroupHeaderArea && this.Group.Selected )
					{
						// Only set container to invisible when group isn't selected. If its selected,
						// then headers are not visible.
						//
						return;
					}

					Group.SetContainerControlVisibleStatus( false );
				}
			}
		}

		// The drop area is computed relative to the group.
		//
		
		internal bool IsPointInDropArea( bool top, Point point )
		{
			Rectangle bounds;
			// compute the bound rects
			int halfHeight = this.Rect.Height / 2;
			if ( top == true )
				bounds = new Rectangle(
					this.Rect.Left, 
					this.Rect.Top, 
					this.Rect.Width, 
					halfHeight );
			else
				bounds = new Rectangle(
					this.Rect.Left, 
					this.Rect.Bottom - halfHeight, 
					this.Rect.Width, 
					halfHeight );

			// see if the point is contained in the rect
			if (bounds.Contains( point ) == true )
				return true;
			return false;
		}

		internal bool IsInNavigationGroupHeaderArea
		{
			get
			{
				NavigationAreaUIElement navigationArea =
					this.GetAncestor( typeof( NavigationAreaUIElement ) ) as NavigationAreaUIElement;
				// True only in the Outlook navigation pane style and when this element sits inside
				// a NavigationAreaUIElement.
				return this.ExplorerBar.IsOutlookNavigationPaneStyle && navigationArea != null;
			}
		}
	}


}
