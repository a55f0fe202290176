using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region ItemAreaInnerUIElement

	/// <summary>
	/// The darkest UIElement of the ItemArea (the area that contains the items in a group).
	/// The items are direct child elements of this element as they are drawn using the colors
	/// of this element.
	/// </summary>
	public class ItemAreaInnerUIElement : UIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent UIElement</param>
		public ItemAreaInnerUIElement( UIElement parent ) : base ( parent )
		{
		}

		#region Base Class Overrides

		#region ClipChildren

		/// <summary>
		/// Returns true if children are clipped to this element's ClipRect. For most elements, this
		/// should always return true. For header elements, however, children (i.e. filter buttons)
		/// can be positioned to the right of the actual header.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		#endregion //ClipChildren

		#region DrawBackColor

		/// <summary>
		/// Draws the background color. (do nothing)
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion //DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Draws the image background. (do nothing)
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		#endregion //DrawImageBackground

		#region OnMouseUp

		/// <summary>
		/// Handles the MouseUp event.
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		/// <returns>True if message has been consumed and should not be processed by the base class</returns>
		protected override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			// A right click outside design mode shows the group's item area context menu and
			// consumes the message. Other buttons, and any click in design mode, go to the base
			// class.
			if ( ( e.Button & System.Windows.Forms.MouseButtons.Right ) == System.Windows.Forms.MouseButtons.Right )
			{
				if ( ! this.ExplorerBar.IsDesignMode ) 
				{
					this.ExplorerBar.ShowGroupItemAreaContextMenu( this.Group );
					return true;
				}
			}
			
			return base.OnMouseUp( e );
		}

		#endregion //OnMouseUp
		
		#endregion //Base Class Overrides

		#region ExplorerBar

		/// <summary>
		/// Returns a reference to the UltraExplorerBar the element is connected.
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				// This returns null when there is no group or the group has no explorer bar, so
				// callers must check for null. Otherwise it casts the owning control.
				if ( null == this.Group ||
					null == this.Group.ExplorerBar )
					return null;
				return this.Control as UltraExplorerBar;
			}
		}

		#endregion //ExplorerBar
		
		#region Group

		/// <summary>
		/// Returns a reference to the group the element is connected.
		/// </summary>
		internal UltraExplorerBarGroup Group
		{
			get
			{
				return (UltraExplorerBarGroup)this.GetContext(typeof(UltraExplorerBarGroup), true);
			}
		}

		#endregion //Group

		#region ItemVScrollOffset

		/// <summary>
		/// This is the pixel height of the rows scrolled out of view, plus the spacing between
		/// items and scroll buttons. It stops early if ItemScrollPosition is greater than the
		/// number of row heights. Example: rows of 20, 20 and 24 with scroll position 2 give 40
		/// plus the spacing.
		/// </summary>
		internal int ItemVScrollOffset
		{
			get
			{
				int vertOffset = 0;

				for ( int i = 0; i < this.Group.ItemScrollPosition; i++)
				{
					if ( i >= this.Group.VisibleItemsManager.RowHeights.Count )
						return vertOffset;

					int rowHeight = (int)this.Group.VisibleItemsManager.RowHeights[i];

					vertOffset += rowHeight;
				}
				
				// Add spacing between items and scroll buttons
				vertOffset += UltraExplorerBarGroup.VERTICAL_SPACING_BETWEEN_ITEM_ICONS;

				return vertOffset;
			}
		}

		#endregion //ItemVScrollOffset

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements. The items in the group are created as
		/// child elements of this element. If the group is a control container,
		/// then this area displays the actual control container.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Existing children are detached here and then reused by type through
			// ExtractExistingElement. Anything not extracted in this pass is left out of the
			// rebuilt collection.
			UIElementsCollection oldElements =  this.ChildElements;
			this.childElementsCollection = null;
			Rectangle rect = this.RectInsideBorders;
			
			// Obtain a reference to the explorerbar
			UltraExplorerBar explorerBar = this.ExplorerBar;

			if ( this.Group.IsControlContainer )
			{
				// DNF-1224
				if ( rect.Size.Height == 0 || rect.Size.Width == 0 )
				{
					// With an empty rect, the container control is hidden instead of being
					// positioned at zero size.
					this.Group.SetContainerControlVisibleStatus(false);
					return;
				}
			        
				// DNF-1221
				// We shouldn't do anything with the container control when the
				// explorer bar is animating.
				if ( !explorerBar.IsExplorerBarStyle )
				{
					// Outside the explorer bar style, the container is hidden for the whole
					// animation and shown again on the next layout after it ends.
					if ( explorerBar.IsAnimationActive ||
						explorerBar.IsAnimationPending )
					{
						this.Group.SetContainerControlVisibleStatus(false);
						return;
					}
				}
					
				this.Group.SetContainerControlVisibleStatus(true);

				// Container resizes made while positioning it here are flagged so the group's
				// resize handling can ignore them. The finally block always clears the flag, even
				// if setting Location or Size throws.
				this.Group.IgnoreContainerControlResize = true;

				try
				{
					// The container is moved and sized unless an animation is pending in an
					// explorer bar style. Its size is also left alone while this group is the one
					// being animated, so the animation controls the size frame by frame.
					if ( !explorerBar.IsAnimationPending ||
						!explorerBar.IsExplorerBarStyle)
					{
						if ( this.Group.Container.Location != rect.Location )
						{
							this.Group.Container.Location = rect.Location;
						}
						
						if ( this.Group.Container.Size != rect.Size )
						{
							// Make sure this isn't the group that's animating.
							//
							if ( !explorerBar.IsAnimationActive || this.Group != explorerBar.AnimationGroup )
								this.Group.Container.Size = rect.Size;
						}
					}
				}
				finally
				{
					this.Group.IgnoreContainerControlResize = false;
				}
			}
			else
			{
				// Position the items.
				this.Group.VerifyContainerControl();
                                
				// If we are animating from a Collapsed state
				// to an Expanded state. We don't need 
				// to do any positioning here. Also this was preventing
				// any animations because the relative change in the positions
				// of the Children (as the virtual rect keeps getting rebuilt
				// when animating) so the regions call the 
				// DoSmartInvalidate() which invalidates the entire Client rect
				// of the ExplorerBar which renders the Animation invisible.
				if ( ( this.Group == explorerBar.AnimationGroup ) &&
					!explorerBar.IsAnimationPending )
				{
					if ( explorerBar.AnimationType == UltraExplorerBar.AnimationTypes.ExplorerBarCollapse ||
						explorerBar.AnimationType == UltraExplorerBar.AnimationTypes.ExplorerBarExpand)
						return ;
				}

				// Get the vertical offset.
				int vertScrollPos = explorerBar.IsExplorerBarStyle ? 0 : this.ItemVScrollOffset;

				// Only the last item flagged as the drop highlight item is kept. A single
				// highlight element is added after all items, so it draws above them.
				ItemUIElement dropHighlightItem = null;

				// Go through each item, and set its position
				foreach ( UltraExplorerBarItem item in this.Group.VisibleItemsManager.VisibleItems )
				{
					// In explorer bar styles there is no item scrolling. Items whose virtual rect
					// ends above the top are skipped, and the loop stops at the first item that
					// starts below the control's height. This assumes VisibleItems is ordered top
					// to bottom.
					if ( explorerBar.IsExplorerBarStyle )
					{
						if ( ( rect.Top + item.VirtualRect.Bottom ) < 0 )
						{
							continue;
						}
						if ( rect.Top + item.VirtualRect.Top > explorerBar.Height )
							break;
					}
					else
					{
						// No need to position this item, as it is not visible
						if ( item.VirtualRow < this.Group.ItemScrollPosition )
							continue;

						// Loop and get the total distance till here
						int dist = 0;
						// This sums the heights of rows from the scroll position up to two rows
						// before the item's row, and stops positioning once the sum exceeds the
						// visible height. Example: scroll position 2 and VirtualRow 5 add
						// RowHeights[2] and RowHeights[3].
						for( int i = this.Group.ItemScrollPosition; i < item.VirtualRow-1; i++ )
						{
							dist += (int)this.Group.VisibleItemsManager.RowHeights[i];
						}
						if ( dist > rect.Height )
							break;
					}

					SeparatorUIElement separatorElement = null;
					ItemUIElement itemElement = null;

					// Depending on whether the item is a separator or an item, use the corresponding UIElement
					if ( item.SettingsResolved.Style == ItemStyle.Separator )
					{
						// Check to see if we can reuse an existing element from the passed in collection
						separatorElement = UIElement.ExtractExistingElement( oldElements, typeof( SeparatorUIElement ), true ) as SeparatorUIElement;
						// if no element is available, create a new one
						if ( separatorElement == null )
							separatorElement = new SeparatorUIElement( this, item );
						else
							// Otherwise, initialize the old element
							separatorElement.InitializeElement( item );
					}
					else
					{
						// Check to see if we can reuse an existing element from the passed in collection
						itemElement = UIElement.ExtractExistingElement( oldElements, typeof( ItemUIElement ), true ) as ItemUIElement;
						// if no element is available, create a new one
						if ( itemElement == null )
							itemElement = new ItemUIElement( this, item );
						else
							// Otherwise, initialize the old element
							itemElement.InitializeElement( item );

						itemElement.Enabled = item.SettingsResolved.Enabled;

						if ( item.IsDropHighlightItem )
						{
							dropHighlightItem = itemElement;
						}
					}

					UIElement item_element  = null;

					if ( itemElement != null )
						item_element = itemElement;
					else
						item_element = separatorElement;

					// Get the virtual rect
					Rectangle elementRect = item.VirtualRect;
					// Offset it appropriately
					int dy = rect.Top - vertScrollPos;
					// Virtual rects are relative to the top of the scrolled content. Shifting by
					// rect.Top minus the scroll offset moves them into control coordinates.
					elementRect.Offset( rect.Left, dy );
					item_element.Rect = elementRect;

					// Finally, add the element as a child element of this control UIElement
					this.ChildElements.Add( item_element );
				}

				// Add scroll buttons - no scroll buttons for the ExplorerBar styles
				if ( explorerBar.IsListbarStyle ||
					explorerBar.IsOutlookNavigationPaneStyle)
				{
					// If not at top, show the up scroll button.
					if ( this.Group.ItemScrollPosition > 0 )
					{
						ListbarScrollButtonUIElement lbui = this.GetScrollButtonUIElement( oldElements, true, this.Group );
						// The scroll buttons are square, using the system vertical scrollbar width
						// for both sides, and sit in the top-right and bottom-right corners of the
						// area.
						lbui.Rect = new Rectangle(rect.Right - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth, rect.Top, System.Windows.Forms.SystemInformation.VerticalScrollBarWidth, System.Windows.Forms.SystemInformation.VerticalScrollBarWidth );
						this.ChildElements.Add( lbui );
					}

					// If there are items and the last item isn't fully visible, show the
					// down scroll button.
					if ( this.Group.Items.Count > 0 && !this.Group.IsLastItemFullyVisible )
					{
						ListbarScrollButtonUIElement lbui = this.GetScrollButtonUIElement( oldElements, false, this.Group );
						lbui.Rect = new Rectangle(rect.Right - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth, rect.Bottom - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth, System.Windows.Forms.SystemInformation.VerticalScrollBarWidth, System.Windows.Forms.SystemInformation.VerticalScrollBarWidth );
						this.ChildElements.Add( lbui );
					}
				}

				// Add ItemDropHighlightUIElement if required
				if( dropHighlightItem != null )
				{
					// Check to see if we can reuse an existing element from the passed in collection
					ItemDropHighlightUIElement dropHighlightElement = UIElement.ExtractExistingElement( oldElements, typeof( ItemDropHighlightUIElement ), true ) as ItemDropHighlightUIElement;
					// if no element is available, create a new one
					if ( dropHighlightElement == null )
						dropHighlightElement = new ItemDropHighlightUIElement( this, dropHighlightItem );
					else
						// Otherwise, initialize the old element
						dropHighlightElement.Initialize( dropHighlightItem );

					// Finally, add the element as a child element of this control UIElement
					this.ChildElements.Add( dropHighlightElement );
				}
			}
		}
		
		
		#endregion //PositionChildElements
		
		#region GetScrollButtonUIElement

		private ListbarScrollButtonUIElement GetScrollButtonUIElement( UIElementsCollection oldElements, bool up, UltraExplorerBarGroup group )
		{
			// Any leftover scroll button is reused whether it was an up or a down button. Its type
			// is reset here so the two buttons can swap instances.
			ListbarScrollButtonUIElement lbsb =
				UIElement.ExtractExistingElement( oldElements,
				typeof( ListbarScrollButtonUIElement ), true )
				as ListbarScrollButtonUIElement;

			System.Windows.Forms.ScrollButton button =
				up ?
				System.Windows.Forms.ScrollButton.Up
				:
				System.Windows.Forms.ScrollButton.Down;

			if ( lbsb == null )
				lbsb = new ListbarScrollButtonUIElement( this, button );
			else
				lbsb.ScrollButtonType = button;

			// This re-initializes the button with its own current auto repeat delays, so the
			// delays survive reuse.
			lbsb.Initialize( button,
				lbsb.AutoRepeatDelay,
				lbsb.InitialAutoRepeatDelay);

			if ( this.ExplorerBar.IsToolboxStyle )
				lbsb.VerifyEnabledState();			

			return lbsb;
		}

		#endregion //GetScrollButtonUIElement
		
		#region IsPointInDragScrollArea

		/// <summary>
		/// The distance is how far into the drag scroll band the point lies, which grows toward the
		/// edge. Example: band height 10, top 100 and Y 95 give 10 plus 100 minus 95, which is 15.
		/// The point is in screen coordinates, and X must fall within the element's horizontal
		/// bounds.
		/// </summary>
		internal bool IsPointInDragScrollArea( bool top, Point point, out int distance )
		{
			distance = 0;

			Point controlPoint = this.Control.PointToClient( point );

			// This test is inclusive on both edges, so X equal to Rect.Right still counts as
			// inside.
			if ( controlPoint.X < this.Rect.Left ||
				controlPoint.X > this.Rect.Right )
				return false;

			if ( top )
			{
				if ( controlPoint.Y < ( this.Rect.Top + UltraExplorerBar.DRAG_SCROLL_AREA_HEIGHT ) )
				{
					distance = ( this.Rect.Top + UltraExplorerBar.DRAG_SCROLL_AREA_HEIGHT ) - controlPoint.Y;
					return true;
				}
			}
			else
			{
				if ( controlPoint.Y > ( this.Rect.Bottom - UltraExplorerBar.DRAG_SCROLL_AREA_HEIGHT ) )
				{
					distance = controlPoint.Y - ( this.Rect.Bottom - UltraExplorerBar.DRAG_SCROLL_AREA_HEIGHT );
					return true;
				}
			}

			return false;
		}

		#endregion //IsPointInDragScrollArea

		#region GetItemUIElementAtPoint

		internal ItemUIElementBase GetItemUIElementAtPoint( Point point )
		{
			// Items are returned only for points inside the control element, in the same
			// coordinates as ClipRect. The first item or separator whose clip rect contains the
			// point wins.
			if ( ! this.ControlElement.Rect.Contains( point ) )
				return null;

			ItemUIElementBase item_elem_base = null;
			
			// Loop through all the child elements - items and separators - and Find
			// if the point is over any of them
			for ( int i = 0; i < this.ChildElements.Count; i++ )
			{
				item_elem_base = this.ChildElements[i] as ItemUIElementBase;
				if ( item_elem_base != null )
				{
					if ( item_elem_base.ClipRect.Contains( point ) )
						return item_elem_base;
				}
			}

			return null;
		}

		#endregion //GetItemUIElementAtPoint

		/// <summary>
		/// Drop highlight bands are this many pixels tall. Previous and Next center them on an item
		/// edge, so with a height of 9 they extend 4 pixels above the edge for Next.
		/// </summary>
		internal static readonly int DROP_HIGHLIGHT_HEIGHT = 9;
	}

	#endregion //ItemAreaInnerUIElement

	#region ItemDropHighlightUIElement
	/// <summary>
	/// An element which is drawn to highlight the position an item is going to be dropped after 
	/// drag and drop.
	/// </summary>		
	public class ItemDropHighlightUIElement : UIElement 
	{
		ItemPosition itemPosition = ItemPosition.Next;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">The parent UIElement (pass the item area elmenet - the darkest element)</param>
		/// <param name="itemElement">The item ui element</param>
		public ItemDropHighlightUIElement( ItemAreaInnerUIElement parent, ItemUIElement itemElement ) : base( parent )
		{
			this.Initialize( itemElement );
		}

		internal void Initialize( ItemUIElement parent )
		{
			if ( parent == null )
				return;

			// Nothing is changed when no drop item is set, so the element keeps its previous rect
			// and position.
			if ( parent.Item.ExplorerBar.ItemDragDropInfo.DropItem == null )
				return;

			this.itemPosition = parent.Item.ExplorerBar.ItemDragDropInfo.DropPosition;

			switch ( this.itemPosition )
			{
				case ItemPosition.First:
					this.Rect = new Rectangle( parent.Rect.Left, parent.Rect.Top,
						parent.Rect.Width, ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT);
					break;
				case ItemPosition.Last:
					// Last places the band inside the item's bottom edge, ending one pixel above
					// Rect.Bottom.
					this.Rect = new Rectangle( parent.Rect.Left, parent.Rect.Bottom - 1 - ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT,
						parent.Rect.Width, ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT);
					break;
				case ItemPosition.Previous:
					// Previous straddles the item's top edge, with one extra pixel upward compared
					// to Next.
					this.Rect = new Rectangle( parent.Rect.Left, parent.Rect.Top - (ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT / 2) - 1,
						parent.Rect.Width, ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT);
					break;
				case ItemPosition.Next:
					this.Rect = new Rectangle( parent.Rect.Left, parent.Rect.Bottom - (ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT / 2),
						parent.Rect.Width, ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT );
					break;
			}
		}

		#region DrawBackColor

		/// <summary>
		/// Does nothing. The drawing of this element will be done in the parent
		/// UIElement. So, this object acts as a place holder for this
		/// interested element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion //DrawBackColor
	}
	#endregion //ItemDropHighlightUIElement
	
	#region ItemAreaMiddleUIElement


	/// <summary>
	/// The UIElement that shows the middle line which represents the bounds of the
	/// item area.
	/// </summary>
	public class ItemAreaMiddleUIElement : UIElement
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The parent UIElement</param>
		public ItemAreaMiddleUIElement( UIElement parent ) : base ( parent )
		{
		}

		#region Base Class Overrides
		
		#region DrawBackColor
		
		/// <summary>
		/// Draws the background. This function ensures drawing gradients or solid background
		/// that has a gradient type that works off the bounds of the Outer UIElement paints
		/// correctly as if the Outer element drew gradient.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// Nothing is drawn in the alpha draw phases below level 1.
			if ( drawParams.DrawPhaseAlphaLevel < 1 )
				return;

			// Decide whether to use the base or inner update region to draw the gradient
			if ( drawParams.AppearanceData.BackGradientStyle != GradientStyle.None &&
				drawParams.AppearanceData.BackGradientStyle != GradientStyle.Vertical )
			{
				// Gradient aligned off the BackGround2 color (e.g. only outer element)
				if ( !drawParams.AppearanceData.BackColor2.IsEmpty &&
					( drawParams.AppearanceData.BackGradientAlignment == GradientAlignment.Element ||
					drawParams.AppearanceData.BackGradientAlignment == GradientAlignment.Client ) )
				{
					UltraExplorerBarGroup testGroup = this.Group;

					ItemAreaOuterUIElement groupArea = this.Parent as ItemAreaOuterUIElement;
					if (groupArea != null && testGroup != null)
					{
						AppearanceData appearance = new AppearanceData();
						AppearancePropFlags requestedProps = AppearancePropFlags.BackGradientAlignment 
							| AppearancePropFlags.BackGradientStyle 
							| AppearancePropFlags.BackColor 
							| AppearancePropFlags.BackColor2;
						groupArea.InternalInitAppearance( ref appearance, ref requestedProps );

						
						// The group area's gradient is painted over its own rect only when all
						// four gradient properties match the outer element's. The clip to
						// InvalidRect then lets this element continue the outer gradient
						// seamlessly. If any property differs, the element draws its own gradient.
						if ( drawParams.AppearanceData.BackGradientAlignment   == appearance.BackGradientAlignment &&
							drawParams.AppearanceData.BackGradientStyle == appearance.BackGradientStyle &&
							drawParams.AppearanceData.BackColor == appearance.BackColor &&
							drawParams.AppearanceData.BackColor2 == appearance.BackColor2 )
						{
							AppearanceData drawAppearance = drawParams.AppearanceData;
							DrawUtility.DrawBackColor( testGroup.ExplorerBar as System.Windows.Forms.Control, drawParams.Graphics, ref drawAppearance, groupArea.Rect, drawParams.InvalidRect, testGroup.EnabledResolved, drawParams.AlphaBlendMode );
							return;
						}
					}
				}
			}

			base.DrawBackColor( ref drawParams );
		}

		#endregion //DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Overriden. Draws the image background. Ensures the image origin
		/// is always drawn as if it was drawan in the group border element
		/// so that than appearance is seemless between the border and this element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			// Only draw if we are supposed to.
			if ( drawParams.DrawPhaseAlphaLevel < 1 || drawParams.AppearanceData.ImageBackground == null )
				return;
		
			// Decide whether the image origin is set to 0 (use the group border element)
			if ( drawParams.AppearanceData.ImageBackgroundOrigin == Infragistics.Win.ImageBackgroundOrigin.Element )
			{
				// Get a reference to the group border element and check if the ImageBackground
				// is the same as it
				ItemAreaOuterUIElement groupArea = this.Parent as ItemAreaOuterUIElement;
				if ( groupArea != null )
				{
					AppearanceData appearance = new AppearanceData();
					AppearancePropFlags requestedProps = AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundStyle | AppearancePropFlags.ImageBackgroundOrigin;
					groupArea.InternalInitAppearance(ref appearance, ref requestedProps);
					// The image is drawn with the outer element as its origin only when it is the
					// same image with the same origin and style, so any tiling lines up across
					// both elements.
					if ( drawParams.AppearanceData.ImageBackground == appearance.ImageBackground &&
						drawParams.AppearanceData.ImageBackgroundOrigin == appearance.ImageBackgroundOrigin &&
						drawParams.AppearanceData.ImageBackgroundStyle == appearance.ImageBackgroundStyle )
					{
						AppearanceData drawAppearance = drawParams.AppearanceData;
						DrawUtility.DrawImageBackground(drawParams.Graphics,
							ref drawAppearance,
							drawParams.AlphaBlendMode,
							drawParams.InvalidRect,
							groupArea);
						
						return;
					}
				}
			}
			base.DrawImageBackground( ref drawParams );
		}

		#endregion //DrawImageBackground

        #region InitAppearance

		/// <summary>
		/// Initializes the appearance of the element. This is overriden to use the description of
		/// the group to resolve the appearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.Group == null || this.ExplorerBar == null )
				return;
			
			// Remove the border properties
			requestedProps = requestedProps & (~ (AppearancePropFlags.BorderColor | AppearancePropFlags.BorderColor3DBase | UIElement.BorderThicknessProperties ) );
			
			// Resolve all other appearance properties. Pass in 
			// the darkest group area color, image background and
			// and image background details
			this.Group.ResolveInnerItemAreaAppearance( ref appearance, ref requestedProps );
		}

		#endregion //InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements. It has only one child element - the 
		/// ItemAInnerUIElement.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Initialize rectangle based on rect inside borders, less spacing defined by 
			// the group
			Rectangle rect = this.RectInsideBorders; 
			Rectangle innerRect = new Rectangle (0, 0, 0, 0);
			UIElementsCollection oldElements =  this.ChildElements;
			this.childElementsCollection = null;

			// Get the previously allocated inner item area element
			ItemAreaInnerUIElement innerElement = 
				(ItemAreaInnerUIElement)UIElement.ExtractExistingElement( oldElements, typeof( ItemAreaInnerUIElement ), true );
			if ( innerElement == null)
				innerElement = new ItemAreaInnerUIElement( this );

			// Calculate the rect based on the rect minus the inner margins
			//
			innerRect = UltraExplorerBarUtility.RectMinusMargins( rect, this.Group.SettingsResolved.ItemAreaInnerMargins );
			
			// Position it
			innerElement.Rect = innerRect;

			// Add it to the list.
			this.ChildElements.Add ( innerElement );
		}
		#endregion //PositionChildElements

		#endregion //Base Class Overrides
		#region Group

		/// <summary>
		/// Returns a reference to the group the element is connected.
		/// </summary>
		internal UltraExplorerBarGroup Group
		{
			get
			{
				return (UltraExplorerBarGroup)this.GetContext( typeof( UltraExplorerBarGroup ), true );
			}
		}

		#endregion //Group		

		#region ExplorerBar

		/// <summary>
		/// Returns a reference to the UltraExplorerBar the element is connected.
		/// </summary>
		internal UltraExplorerBar ExplorerBar
		{
			get
			{
				if ( null == this.Group ||
					null == this.Group.ExplorerBar )
					return null;
				return this.Control as UltraExplorerBar;
			}
		}

		#endregion //ExplorerBar
	}


	#endregion //ItemAreaMiddleUIElement
}
