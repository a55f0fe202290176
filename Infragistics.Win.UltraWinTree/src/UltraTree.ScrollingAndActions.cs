using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Shared;
using System.Security.Permissions;

#region UltraTree class

namespace Infragistics.Win.UltraWinTree
{
	public partial class UltraTree : UltraControlBase, IUltraLicensedComponent, ISelectionManager, ISupportInitialize, IScrollableControl, ISilentTextBoxOwner, IImageListProvider		
	{
		#region ExpansionIndicatorColor

		/// <summary>
		/// Returns/Sets the color of the expansion indicator(s).
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTree_P_ExpansionIndicatorColor")]
		public System.Drawing.Color ExpansionIndicatorColor
		{
			get{ return this.expansionIndicatorColor; }
			set
			{
				if( value != this.expansionIndicatorColor)
				{
					this.expansionIndicatorColor = value;
					this.NotifyPropChange( PropertyIds.ExpansionIndicatorColor );
				}
			}
		}

		/// <summary>
		/// Called by the serialization code to determine whether or not property changes
		/// should be serialized.
		/// </summary>
		/// <returns>True if not equal to its initial value.</returns>
		protected bool ShouldSerializeExpansionIndicatorColor() 
		{ 
			// An empty color means the default, so any set color is serialized.
			return !this.expansionIndicatorColor.IsEmpty; 
		}
		
		/// <summary>
		/// Called to restore the default value of a property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetExpansionIndicatorColor()
		{
			this.ExpansionIndicatorColor = System.Drawing.Color.Empty;
			this.NotifyPropChange( PropertyIds.ExpansionIndicatorColor );
		}

		#endregion //ExpansionIndicatorColor

		#region NodeConnectorColor

		/// <summary>
		/// Returns/Sets the color of the connector lines.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTree_P_NodeConnectorColor")]
		public System.Drawing.Color NodeConnectorColor
		{
			get{ return this.nodeConnectorColor; }
			set
			{
				if( value != this.nodeConnectorColor)
				{
					this.nodeConnectorColor = value;
					this.NotifyPropChange( PropertyIds.NodeConnectorColor );
				}
			}
		}

		/// <summary>
		/// Called by the serialization code to determine whether or not property changes
		/// should be serialized.
		/// </summary>
		/// <returns>True if not equal to its initial value.</returns>
		protected bool ShouldSerializeNodeConnectorColor() 
		{ 
			// SystemColors.ControlDark is the default, so only other colors are serialized.
			return this.nodeConnectorColor != System.Drawing.SystemColors.ControlDark; 
		}
		
		/// <summary>
		/// Called to restore the default value of a property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNodeConnectorColor()
		{
			this.NodeConnectorColor = System.Drawing.SystemColors.ControlDark;
			this.NotifyPropChange( PropertyIds.NodeConnectorColor );
		}

		#endregion //NodeConnectorColor

		#region NodeConnectorStyle

		/// <summary>
		/// Returns/Sets the style of the connector lines.
		/// </summary>
		[LocalizedDescription("LD_UltraTree_P_NodeConnectorStyle")]
		[LocalizedCategory("LC_Appearance")]
		public NodeConnectorStyle NodeConnectorStyle
		{
			get{ return this.nodeConnectorStyle; }
			set
			{
				if ( value != this.nodeConnectorStyle )
				{
					if ( !Enum.IsDefined(typeof(NodeConnectorStyle), value ) )
						throw new System.ComponentModel.InvalidEnumArgumentException( SR.GetString("LE_V3_Exception_45"),
							(int)value,
							typeof( NodeConnectorStyle ) );
				
					this.nodeConnectorStyle = value;
					this.NotifyPropChange( PropertyIds.NodeConnectorStyle );
				}
			}
		}

		/// <summary>
		/// Called by the serialization code to determine whether or not property changes
		/// should be serialized.
		/// </summary>
		/// <returns>True if not equal to its initial value.</returns>
		protected bool ShouldSerializeNodeConnectorStyle() 
		{ 
			return !( this.nodeConnectorStyle == NodeConnectorStyle.Default ); 
		}
		
		/// <summary>
		/// Called to restore the default value of a property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNodeConnectorStyle()
		{
			this.NodeConnectorStyle = NodeConnectorStyle.Default;
			this.NotifyPropChange( PropertyIds.NodeConnectorStyle );
		}


		internal UIElementBorderStyle NodeConnectorBorderStyle
		{
			get
			{
				// NodeConnectorStyle values map directly onto UIElementBorderStyle. The soft and
				// default styles are changed to line styles a connector can draw.
				UIElementBorderStyle borderStyle = (UIElementBorderStyle)this.nodeConnectorStyle;
				
				switch ( borderStyle )
				{
					case UIElementBorderStyle.InsetSoft:
						borderStyle = UIElementBorderStyle.Dotted;
						break;

					case UIElementBorderStyle.RaisedSoft:
						borderStyle = UIElementBorderStyle.Dashed;
						break;

					case UIElementBorderStyle.Default:
						borderStyle = UIElementBorderStyle.Solid;
						break;
				}

				return borderStyle;
			}
		}
		#endregion //NodeConnectorStyle

		#region NextNodeIndex

		internal int NextNodeIndex
		{
			get{ return this.nextNodeIndex; }
			set{ this.nextNodeIndex = value; }
		}

		internal void ResetNextNodeIndex()
		{
			this.nextNodeIndex = 0;
		}			

		#endregion //NextNodeIndex

		#region OnLeave

		/// <summary>
		/// This method gets called when the control's focus is lost
		/// </summary>
		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave( e );

			this.InternalLostFocus();
		}

		#endregion //OnLeave

		#region OnMouseDown		

		/// <summary>
		/// Overrides OnMouseDown. This member overrides Control.OnMouseDown
		/// </summary>
		/// <param name="e">A MouseEventArgs containing the event data.</param>
		protected override void OnMouseDown(MouseEventArgs e)		 
		{
				// Wrap all logic in a try/finally to make sure that the
				// base OnMouseDown gets called last
				//
			try
			{
				UIElement element = null;
				element = this.UIElement.ElementFromPoint(new System.Drawing.Point(e.X, e.Y) );

				if (element != null)
				{
					// Use a local variable to remoember whether we
					// ended edit on the active node
					//
					bool endedEditForActiveNode = false;
					
					// get a refernce to the selectarea element if any
					//
					NodeSelectableAreaUIElement selectableAreaElement = element.GetAncestor(typeof(NodeSelectableAreaUIElement)) as NodeSelectableAreaUIElement;
					
					UltraTreeNode node = null;
					
					if ( selectableAreaElement != null )
					{
						node = selectableAreaElement.Node;
					}


					// If the editor is active on another node, we need to end editing
					//
					if (this.ActiveNode != null && this.ActiveNode.IsEditing == true )
					{
						// Check to see if the mouse was clicked over the active node
						//
						if ( selectableAreaElement == null ||
							node != this.ActiveNode)
						{
							this.EndEdit( this.ActiveNode, false );

							// set the local flag
							//
							endedEditForActiveNode = true;							
						}
					}
					
					// see if we're over a node at all
					//
					if (selectableAreaElement != null )
					{
						// Don't start the timer if we just ended an edit session
						// on the active node
						//
						if ( node != this.ActiveNode ||
							 !endedEditForActiveNode )
						{
							// see if the element belongs to a node
							//
							if ( element.GetAncestor(typeof(NodeTextUIElement)) != null ||
								 element.GetAncestor(typeof(EmbeddableUIElementBase)) != null )
							{
								// Only if the node is selected
								//
								if ( this.selectedNodes != null && this.selectedNodes.Contains( node ) && e.Clicks == 1 &&
									// Shift and ctrl select shouldn't cause editing to start.
									//
									0 == ( Keys.Shift & Control.ModifierKeys ) && 
									0 == ( Keys.Control & Control.ModifierKeys ) )
									
									node.OKToStartTimer = true;
								else
									node.StopMouseTimer();
							}
						}
					}
				}
			}
			finally
			{
				// call the base so the event gets fired
				//
				base.OnMouseDown (e);
			}
		}

		#endregion //OnMouseDown		

		#region OnMouseMove

		/// <summary>
		/// This overrides the OnMouseMove on the control class.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnMouseMove(MouseEventArgs e)
		{	
			// dragInProgress gets set to true when the user is dragging using the left
			// mouse button. When the user moves the mouse to this tree while dragging,
			// if this is true then we know that this tree has the mouse capture
			// which means that the drag source is also a tree.
			//
			this.dragInProgress = ( e.Button == MouseButtons.Left );

			base.OnMouseMove( e );
		}
		
		#endregion // OnMouseMove

		#region ExpandAll
		
		/// <summary>
		/// Collapses all nodes.
		/// </summary>	
		public void CollapseAll()
		{
			// Refresh the scroll position it might change.
			this.VisibleNodesManager.IsDirty = true;

			// Collapses every level through recursion before the top node is reset. Collapsing can
			// hide the current top node, so the first root node becomes the new top, or null when
			// there are none.
			this.InternalExpandNodesCollection( nodes, false );

			// Update the top node last.
			//
			this.TopNode = this.Nodes.Count > 0 ? this.Nodes[0] : null;
		}

		/// <summary>
		/// Expands all nodes using the provided setting to determine which nodes should be expanded.
		/// </summary>
		/// <param name="expand">value indicating which nodes should be expanded.</param>	
		public void ExpandAll(ExpandAllType expand)
		{
			if (this.Nodes.Count == 0)
				return;

			// Refresh the scroll position it might change.
			this.VisibleNodesManager.IsDirty = true;

			this.Nodes.ExpandAll(expand);
			
			this.UIElement.DirtyChildElements(true);
			this.Update();
				// Update the position of the scrollbars and spinbuttons to
				// keep them aligned with the treeview.
			this.ScrollbarControl.VScrollPosition = this.TopNode.VisibleIndex;
		}

		/// <summary>
		/// Expands all nodes.
		/// </summary>
		public void ExpandAll()
		{
			this.ExpandAll(ExpandAllType.OnlyNodesWithChildren);
		}

		internal void InternalExpandNodesCollection(TreeNodesCollection nodes, bool expand)
		{
			if ( null == nodes )
				return;

			for (int i = 0; i < nodes.Count; i++)
			{
				if (expand)
					nodes[i].Expanded = true;
				else
					nodes[i].Expanded = false;

				if (nodes[i].HasNodes)
					InternalExpandNodesCollection(nodes[i].Nodes, expand);
			}

		}

		#endregion //ExpandAll

		#region OnGotFocus

		/// <summary>
		/// Overrides OnGotFocus.
		/// </summary>
		protected override void OnGotFocus(System.EventArgs e)
		{
			// When HideSelection is on, selected nodes draw differently with and without focus, so
			// they are repainted.
			if ( this.hideSelection && this.selectedNodes != null && this.SelectedNodes.Count > 0 )
				this.Invalidate();

			// If the control got focus then notify the accessibility clients
			// that the active node has the focus
			//
			if ( this.ContainsFocus == true &&
				this.activeNode  != null )
			{
				int visibleIndex = this.activeNode.VisibleIndex;

				// A negative visible index means the active node is not among the visible nodes,
				// so accessibility clients are not notified.
				if ( visibleIndex >= 0)
                    this.AccessibilityNotifyClientsInternal(AccessibleEvents.Focus, visibleIndex);
            }
			
			base.OnGotFocus (e);
		}

		#endregion //OnGotFocus

		#region OnLostFocus
		/// <summary>
		/// This method gets called when the control's focus is lost
		/// </summary>
		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus( e );

			// Don't end anything while an edit is being started
			//
			if (this.inBeginEdit == true)
				return;

			// Determines whether the focus is still related to the active form
			//
			bool activeFormRelated = true;
			// Any failure in the form check counts as still related, so the edit stays open.
			try{ activeFormRelated = Utilities.IsActiveFormRelated( this ); }
			catch{}

			// Only end the edit if the focus moved out of the form.
			//
			if ( ! activeFormRelated )
				this.InternalLostFocus();	
		}

		#endregion // OnLostFocus
		
		#region InternalLostFocus

		internal void InternalLostFocus()
		{
			// Avoids ending the edit again while an EndEdit is already running.
			if ( false == this.InEndEdit )
			{
				UltraTreeNode activeNode = this.ActiveNode;
				if ( null != activeNode && activeNode.IsEditing == true )
					this.EndEdit( activeNode, false );
			}

			if ( this.hideSelection && this.selectedNodes != null && this.SelectedNodes.Count > 0 )
				this.Invalidate();

		}

		#endregion InternalLostFocus	
            
		#region Scrolling

		#region ImageSizeResolved

		internal Size ImageSizeResolved
		{ 
			get 
			{ 
				// The override value is used only when it has been explicitly set; otherwise a
				// square of DEFAULT_IMAGES_SIZE is used.
				if ( this.HasOverride && this.overrideObj.ShouldSerializeImageSize() )
					return this.overrideObj.ImageSize;
				else
					return new Size( DEFAULT_IMAGES_SIZE, DEFAULT_IMAGES_SIZE );
			}
		}

		#endregion // ImageSizeResolved
		
		#region ReserveCheckBoxSpaceResolved

		internal bool ReserveCheckBoxSpaceResolved
		{
			get
			{
                if (this.HasOverride && this.overrideObj.ShouldSerializeReserveCheckBoxSpace())
                {
                    if (this.overrideObj.ReserveCheckBoxSpace == DefaultableBoolean.True)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
			}
		}
		#endregion // ReserveCheckBoxSpaceResolved

		#region ReserveImageSpaceResolved

		internal bool ReserveImageSpaceResolved
		{
			get
			{
                if (this.HasOverride && this.overrideObj.ShouldSerializeReserveImageSpace())
                {
                    if (this.overrideObj.ReserveImageSpace == DefaultableBoolean.True)
                    {
                        return true;
                    }
                    return false;
                }
                return false;
			}
		}
		#endregion // ReserveImageSpaceResolved

		#region SortResolved

		internal SortType SortResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeSort() )
					return this.overrideObj.Sort;
				else
					return SortType.None;
			}
		}

		#endregion // SortResolved

		#region SortComparerResolved

		internal System.Collections.IComparer SortComparerResolved
		{
			get
			{
				// The comparer is taken from the override only when Sort has been set on it.
				if ( this.HasOverride && this.overrideObj.ShouldSerializeSort() )
					return this.overrideObj.SortComparer;
				else
					return null;
			}
		}

		#endregion // SortComparerResolved

		#region NodeStyleResolved

		internal NodeStyle NodeStyleResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeNodeStyle() )
					return this.overrideObj.NodeStyle;
				else
					return NodeStyle.Standard;
			}
		}
		#endregion // NodeStyleResolved

		#region RightMostNodePosition
		
		internal int RightMostNodePosition
		{
			get{ return this.VisibleNodesManager.ScrollSize.Width; }
		}		

		#endregion //RightMostNodePosition

		#region IsVerticalScrollShown
		
		internal bool IsVerticalScrollShown
		{
			get
			{
				// Overwrite the Scroll setting
				//
				if ( this.Scrollable == Scrollbar.Show )
					return true;
				else if ( this.Scrollable == Scrollbar.Hide )
					return false;
				else if ( this.Scrollable == Scrollbar.ShowIfNeeded  &&
					! this.AllVisibleNodesAreInView )
					return true;

				return false;
			}
		}

		#endregion //IsVerticalScrollShown

		#region IsHorizontalScrollShown
		
		internal bool IsHorizontalScrollShown
		{
			get
			{
				// Overwrite the Scroll setting
				//
				if ( this.Scrollable == Scrollbar.Show )
					return true;
				else if ( this.Scrollable == Scrollbar.Hide )
					return false;
				else if ( this.Scrollable == Scrollbar.ShowIfNeeded )
				{
					int verticalScrollRectWidth = 0;
					if ( this.IsVerticalScrollShown )
						verticalScrollRectWidth = this.ScrollbarControl.VScrollRect.Width;

					// The vertical scrollbar's width counts against the width, since showing it
					// narrows the space left for nodes.
					if ( this.RightMostNodePosition + verticalScrollRectWidth >= this.UIElement.RectInsideBorders.Width )
						return true;
				}
					
				return false;
			}
		}
		
		#endregion //IsHorizontalScrollShown

		#region ShowScrollBar

		internal void ShowScrollBar(ScrollBarType scrollBarType, bool show)
		{
			// Only show or hide a scroll bar whose state needs to be recalculated.
			//
			switch( scrollBarType )
			{
				case ScrollBarType.vertical:
					// Only a scrollbar whose recalculation flag is set is shown or hidden; other
					// calls leave it as it is.
					if ( this.recalcVScrollbars )
						this.ScrollbarControl.ShowVerticalScroll( show );
					break;
				case ScrollBarType.horizontal:
					if ( this.recalcHScrollbars )
						this.ScrollbarControl.ShowHorizontalScroll( show );
					break;
				default:
					throw new ArgumentException( SR.GetString("LE_ArgumentException_27") );
			}
		}

		#endregion //ShowScrollBar

		#region IScrollableControl Members

		bool IScrollableControl.IsScrollShown(ScrollBarType scrollBarType)
		{
			switch( scrollBarType )
			{
				case ScrollBarType.vertical:
					return this.IsVerticalScrollShown;
				case ScrollBarType.horizontal:
					return this.IsHorizontalScrollShown;
				default:
					throw new ArgumentException( SR.GetString("LE_ArgumentException_27") );
			}
		}

		void IScrollableControl.DirtyControl()
		{
			// Don't bother dirtying the child elements the second time around
			// while scrolling vertically.
			//
			this.UIElement.DirtyChildElements( ! this.IsScrollingVertically );
		}

		Rectangle IScrollableControl.RectInsideBorders
		{ 
			get 
			{ 
				Rectangle rect = this.UIElement.RectInsideBorders;

				// An element with no size yet falls back to the control bounds.
				if ( rect.Height > 0 && rect.Width > 0 )
					return rect;

				return this.Bounds;
			} 
		}

		int IScrollableControl.MaxSize(ScrollBarType scrollBarType)
		{
			// For vertical scroll bar return the number of visible
			// nodes plus the large change - 2;
			//
            if (scrollBarType == ScrollBarType.vertical)
            {
                if (this.VisibleNodesArray != null && this.VisibleNodesArray.Count > 0)
                {
                    if (this.AllVisibleNodesAreInView)
                        return 0;

                    // A large vertical scroll may take the TopNode only up to the point
                    // where there is only a small change left.
                    //
                    return this.VisibleNodesArray.Count + ((IScrollableControl)this).LargeChange( ScrollBarType.vertical ) - 2;
                }

                return 0;
            }
            else if (scrollBarType == ScrollBarType.horizontal)
                return this.VisibleNodesManager.ScrollSize.Width;
            else
                throw new ArgumentException( SR.GetString("LE_ArgumentException_27") );
        }

		int IScrollableControl.MinSize(ScrollBarType scrollBarType)
		{
			// Vertical sizes count nodes, so the minimum is one node. Horizontal sizes are in
			// pixels.
			return scrollBarType == ScrollBarType.vertical ? 1 : DEFAULT_IMAGES_SIZE;
		}

		int IScrollableControl.LargeChange(ScrollBarType scrollBarType)
		{
			if ( scrollBarType == ScrollBarType.vertical )
			{
				int pageSize = this.ViewableArea.Height;

				if (pageSize == 0)
					return 0;

				int avgItemHeight = this.AverageNodeHeight;
				// Node height is averaged over all visible nodes, so with mixed heights this is a
				// page estimate. Example: a 200 pixel area with 20 pixel nodes gives 10, returned
				// as 9 so one node stays in view across a page step.
				int largeVChange = avgItemHeight == 0 ? (0) : (pageSize / avgItemHeight );

				return largeVChange > 1 ? largeVChange - 1 : largeVChange;
			}
			
			//Not supporting horizontal Large change yet.
			return 0;
		}

		internal int AverageNodeHeight
		{
			get
			{
				if ( this.VisibleNodesArray.Count == 0 )
					return 0;

				// Integer division, so any remainder in pixels is dropped.
				return this.VisibleNodesManager.ScrollSize.Height / this.VisibleNodesArray.Count;
				
			}
		}

		void IScrollableControl.OnScroll(ScrollBarType scrollBarType, ScrollEventArgs arg, ref int newPosition)
		{
			// fire the scroll event
			//
            this.FireEvent(TreeEventIds.Scroll, new TreeScrollEventArgs(scrollBarType, arg));

			// If we are editing any nodes stop it...
			//
			if (this.ActiveNode != null && this.ActiveNode.IsEditing)
				this.ActiveNode.EndEdit(false);

			// Handle only scroll events in the vertical direction
			//
			if ( scrollBarType == ScrollBarType.vertical )
			{
				UltraTreeNode oldTopNode = this.topNode;
				
				// The end scroll and thumb position notifications don't change the top node.
				//
				if ( arg.Type != ScrollEventType.EndScroll &&
					arg.Type != ScrollEventType.ThumbPosition &&
					arg.NewValue >= 0 && arg.NewValue < this.VisibleNodesArray.Count )
				{
					int oldScrollPosition = this.ScrollbarControl.VScrollPosition;

					// Make sure the invalidation rects are updated prior to scrolling.
					//
					base.Update( );					
					
					// Set the top node to the new node which is scrolled into view.
					//
					this.TopNode = (UltraTreeNode)this.VisibleNodesArray[ arg.NewValue ];

					// Only scroll when the new scroll position is not the same
					// as the old scroll position.
					//
					if ( arg.NewValue != oldScrollPosition )
						this.DoVerticalScroll( arg, oldTopNode, oldScrollPosition );
				}
				
				// Set the newposition explicitly
				//
				newPosition = this.TopNode.VisibleIndex;
			}
		}

		internal void ScrollLargeChange( ScrollEventType eventType )
		{
			UltraTreeNode newTopNode = null;

			if ( eventType == ScrollEventType.LargeDecrement )
			{
				int visibleIndex = this.TopNode.VisibleIndex;
				int totalHeight = this.TopNode.Bounds.Height;

				// Walks upward from the node above the top, adding heights until more than one
				// page would be filled; the node after the one that overflowed becomes the new
				// top. If even the first node above overflows, that node alone becomes the top, so
				// a page up always moves at least one node. If the start is reached first, the
				// first visible node becomes the top.
				for ( int i = visibleIndex - 1; i >= 0; i-- )
				{
					newTopNode = (UltraTreeNode)this.VisibleNodesArray[i];

					totalHeight += newTopNode.ItemHeightResolvedWithSpacing;

					if ( totalHeight > this.ViewableArea.Height )
					{
						if ( i == visibleIndex - 1 )
							break;

						newTopNode = (UltraTreeNode)this.VisibleNodesArray[i + 1];

						break;
					}
				}
			}
			else if ( eventType == ScrollEventType.LargeIncrement )
				newTopNode = this.BottomVisibleNode;				
			else
				throw new ArgumentException( SR.GetString("LE_ArgumentException_26") );

			// This will keep the ScrollBarControl's spinbuttons and scrollbars
			// in synch since it listens to this property set
			//
			this.TopNode = newTopNode;			
		}

		System.Windows.Forms.Control IScrollableControl.Control
		{
			get{ return this; }
		}

		#endregion //IScrollableControl Members

		#region GetScrollPosition
		
		internal int GetScrollPosition(ScrollBarType scrollBarType)
		{
			switch( scrollBarType )
			{
				case ScrollBarType.vertical:
					return this.ScrollbarControl.VScrollPosition;

				case ScrollBarType.horizontal:
					return this.ScrollbarControl.HScrollPosition;

				default:
					throw new ArgumentException( SR.GetString("LE_ArgumentException_27") );
			}
		}

		#endregion //GetScrollPosition

		#region VScrollOriginOffSet
		
		internal int VScrollOriginOffSet
		{
			get
			{
				if ( this.nodes != null && this.nodes.Count > 0 )
					return this.TopNode.Bounds.Top - this.nodes[0].Bounds.Top;

				return 0;
			}
		}

		#endregion //VScrollOriginOffSet

		#region TopNode

		internal UltraTreeNode InternalTopNode
		{
			get 
			{ 
				// Falls back to the first root node when no top node has been set.
				if ( null == this.topNode && null != this.nodes && this.nodes.Count > 0 )
					this.topNode = this.nodes[0];

				return this.topNode;
			}
			set
			{
				this.topNode = value;
			}
		}

		/// <summary>
		/// The topmost visible node. Setting this property scrolls the specified node into view at the top 
		/// of the tree (scrolling vertically).
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraTreeNode TopNode
		{
			get 
			{ 
				return this.InternalTopNode;
			}

			set
			{
				// We shouldn't be setting the top node to a node that's not at the top.
				// If we are setting to null then that's ok, but if we are setting to
				// a non-null node, then validate it against the expansion.
				//
				UltraTreeNode tmp = value;
                
				// Rejects a node whose ancestor chain holds any collapsed parent, since such a
				// node is not in the visible list and cannot be the top. Null is accepted without
				// checks.
				while ( null != tmp && null != tmp.Parent )
				{
					if ( tmp.Parent.Expanded )
						tmp = tmp.Parent;
					else
						throw new ArgumentException( SR.GetString( "LE_ArgumentException_32" ) );
				}

				if ( value != this.InternalTopNode )
				{
					// While a vertical scroll is under way the scrollbar already holds the new
					// position; writing it again here would feed back into the scroll.
					if ( null != value && !this.IsScrollingVertically )
						this.ScrollbarControl.VScrollPosition = value.VisibleIndex;

					this.topNode = value; 

					this.NotifyPropChange( PropertyIds.TopNode );
				}
			}
		}
		#endregion //TopNode	
	
		#region BottomVisibleNode
		
		internal UltraTreeNode BottomVisibleNode
		{
			get
			{ 
				int tempHeight = this.TopNode.ItemHeightResolvedWithSpacing;

				// A top node taller than the viewable area is its own bottom node.
				if ( tempHeight >= this.ViewableArea.Height )
					return this.TopNode;

				UltraTreeNode retVal = this.TopNode;
				int visibleTop = this.ViewableArea.Top + tempHeight;
						
				for ( int i = this.TopNode.VisibleIndex + 1; i < this.VisibleNodesArray.Count; i++ )
				{
					retVal = this.VisibleNodesArray[ i ] as UltraTreeNode;					
					visibleTop += retVal.ItemHeightResolvedWithSpacing;

					// Returns the last node whose bottom still fits, so a partly shown node is
					// never counted as the bottom.
					if ( visibleTop > this.ViewableArea.Bottom )
						return this.VisibleNodesArray[ i - 1 ] as UltraTreeNode;
				}

				return retVal; 
			}
		}

		#endregion //BottomVisibleNode	
	
		#region LastVisibleNode
		
		internal UltraTreeNode LastVisibleNode
		{
			get
			{ 
				UltraTreeNode lastNode = null;
				
				if (	this.VisibleNodesArray != null && 
					this.VisibleNodesArray.Count > 0 )
					lastNode = (UltraTreeNode)this.VisibleNodesArray[this.VisibleNodesArray.Count - 1];

				return lastNode; 
			}
		}
		#endregion //LastVisibleNode	
	
		#region FirstVisibleNode
		
		internal UltraTreeNode FirstVisibleNode
		{
			get
			{ 
				if (	this.VisibleNodesArray != null && 
					this.VisibleNodesArray.Count > 0 )
					return (UltraTreeNode)this.VisibleNodesArray[0];

				return null; 
			}
		}
		#endregion //FirstVisibleNode	

		#region ScrollbarControl

		internal ScrollbarControl ScrollbarControl
		{
			get
			{
				if ( this.scrollbarControl == null )
					this.scrollbarControl = new ScrollbarControl( this );
				
				return this.scrollbarControl;
			}
		}

		#endregion //ScrollbarControl

		#region ShouldIndentRootLevel

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]		
		public bool ShouldIndentRootLevel
		{
			get
			{ 
				return this.ShowRootLines;
			}
		}
		
		#endregion //ShouldIndentRootLevel		

		#endregion //Scrolling

		#region HasLevelOverride
		
		/// <summary>
		/// Indicates whether an override has been set for the specified level of nodes.
		/// </summary>
		/// <param name="index">The level</param>
		/// <returns>True if an override has been set for the specified level.</returns>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNodeLevelOverride(int index)
		{
			// no level overrides have been set at all
			//
			if (this.nodeLevelOverrides == null || 
				 this.nodeLevelOverrides.Count <= index ||
				 this.nodeLevelOverrides[index] == null)
				return false;

			return true;
		}

		#endregion //HasLevelOverride

		#region GetKeyActionMappings

		internal KeyActionMappingsBase GetKeyActionMappings() 
		{ 
			return KeyActionMappings;
		}

		#endregion //GetKeyActionMappings

		#region GetCurrentState		

		internal long GetCurrentState() 
		{ 
			// CurrentState is narrowed to int before widening to long, so state bits above 32 are
			// dropped here.
			return (int)CurrentState; 
		}

		#endregion //GetCurrentState

		#region PerformKeyAction

		internal bool PerformKeyAction(Enum actionCode, bool shiftKeyDown, bool ctlKeyDown) 
		{ 
			return this.PerformAction( (UltraTreeAction)actionCode, shiftKeyDown, ctlKeyDown ); 
		}

		#endregion // PerformKeyAction

		#region PerformAction

		/// <summary>
		/// Used to tell the tree to perform the specified action
		/// </summary>
		/// <param name="actionCode">The action to perform</param>
		/// <param name="shift">true if the shift key is pressed</param>
		/// <param name="control">true if the ctrl key is pressed</param>
		/// <returns>true if the action was performed</returns>
		public virtual bool PerformAction( UltraTreeAction actionCode, bool shift, bool control) 
		{
			// Clipboard actions below work without an active node; all other actions need one.
			if ( (KeyActionMappings.IsActionAllowed( (Enum)actionCode, (long)this.CurrentState) == false) )
				return false;	

			switch (actionCode)
			{
				case UltraTreeAction.Cut:
					return this.CutSelectedNodesHelper( false, true );

				case UltraTreeAction.Copy:
					return this.CopySelectedNodesHelper( false, true );

				case UltraTreeAction.Paste:
					return this.PasteNodes();
			}

			if (this.ActiveNode == null)			
				return false;

			switch (actionCode)
			{
				case UltraTreeAction.ExpandNode:	
					this.ActiveNode.Expanded = true;

					return true;
					

				case UltraTreeAction.ExpandAllNode:
					// if the expansion indicator mode is checkonexpand, 
					// then only expand those nodes which have connectors..                    
					if(this.ActiveNode.ShowExpansionIndicatorResolved == ShowExpansionIndicator.CheckOnExpand)
						this.ActiveNode.ExpandAll(ExpandAllType.Always);
					else 
						this.ActiveNode.ExpandAll();
					
					return true;

					
				case UltraTreeAction.CollapseNode:					
					this.ActiveNode.Expanded = false;

					return true;
				

				case UltraTreeAction.EnterEditMode:
					this.ActiveNode.BeginEdit(false);
					return true;
					
				case UltraTreeAction.ExitEditMode:
					this.ActiveNode.EndEdit(true);	

					return true;
				
				case UltraTreeAction.ExitEditModeAndSave:
					this.ActiveNode.EndEdit(false);

					return true;
				
				case UltraTreeAction.PrevNodeNoSelect:
					UltraTreeNode prevNode = this.ActiveNode.PrevVisibleNode;

					// Only scroll the tree if the new active node is out of view...
					//
					if (!IsNodeInFullView(prevNode))
					{
						// Only scroll the previous node into view if it
						// is out of view
						ScrollEventArgs args = new ScrollEventArgs(ScrollEventType.SmallDecrement, this.ActiveNode.Bounds.Height);

						// This should ripple through to update all of the child elements' positions
						//
						this.ScrollbarControl.OnVerticalScroll(null, args );
					}

					this.ActiveNode = (prevNode != null ? prevNode : this.ActiveNode);

					return true;
				
				case UltraTreeAction.NextNodeNoSelect:
					
					UltraTreeNode nextNode = this.ActiveNode.NextVisibleNode;

					// Only scroll the tree if the new active node is out of view...
					//
					if (!IsNodeInFullView(nextNode))
					{
						// Only scroll the next node into view if it
						// is out of view
						ScrollEventArgs args = new ScrollEventArgs(ScrollEventType.SmallIncrement, this.ActiveNode.Bounds.Height);

						// This should ripple through to update all of the child elements' positions
						//
						this.ScrollbarControl.OnVerticalScroll(null, args );
					}

					this.ActiveNode = (nextNode != null ? nextNode : this.ActiveNode); 

					return true;
				
				case UltraTreeAction.FirstNodeNoSelect:

					if (this.nodes != null && this.nodes.Count > 0)
					{
						this.ScrollNodeIntoView(this.nodes[0], false);
						this.ActiveNode = this.nodes[0];
					}

					return true;
				
				case UltraTreeAction.LastNodeNoSelect:
					
					UltraTreeNode lastVisibleNode = this.LastVisibleNode;

					this.ScrollNodeIntoView(lastVisibleNode, false);
					this.ActiveNode = (lastVisibleNode != null ? lastVisibleNode : this.ActiveNode); 

					return true;
				
				case UltraTreeAction.PageUpNoSelect:
						
					UltraTreeNode newTopNode = this.InternalTopNode;
						
					if (this.ActiveNode != newTopNode)
						this.ActiveNode = (newTopNode != null ? newTopNode : this.ActiveNode); 
				
					else
					{
						// What would be the new top scroll position if we
						// moved one 'large scroll' up
						//
						int newTopPosition = 
							this.VScrollOriginOffSet - this.ScrollbarControl.LargeVerticalChange;

						if ( newTopPosition < 0 )
							newTopPosition = 0;

						// force a large scroll to make sure the new top is
						// Like a "Page Up"
						ScrollEventArgs args = 
							new ScrollEventArgs(ScrollEventType.LargeDecrement, newTopPosition);						
						
						// This should ripple through to update all of the child elements' positions
						//
						this.ScrollbarControl.OnVerticalScroll(null, args );

						this.ActiveNode = this.InternalTopNode;
					}
					return true;

				case UltraTreeAction.PageDownNoSelect:
						
					// A page down scrolls only from the bottom node when some nodes are out of
					// view; otherwise the bottom node just becomes active.
					if (this.ActiveNode == this.BottomVisibleNode && !this.AllVisibleNodesAreInView)
					{
							// What would be the new bottom scroll position if we
							// moved one 'large scroll' down
						int newBottomPosition = 
							this.ScrollbarControl.LargeVerticalChange + this.VScrollOriginOffSet;

						// force a large scroll to make sure the new bottom is
						// Like a "Page down"
						ScrollEventArgs args =
							new ScrollEventArgs(ScrollEventType.LargeIncrement, newBottomPosition);
						
						// This should ripple through to update all of the child elements' positions
						//
						this.ScrollbarControl.OnVerticalScroll(null, args );
					}
					
					this.ActiveNode = this.BottomVisibleNode;

					return true;
					
				case UltraTreeAction.DeleteNodes: 
					this.InternalDeleteNodesHelper( this.selectedNodes );
					return true;

				case UltraTreeAction.ToggleCheckbox: 
				{					
					NodeCheckBoxUIElement checkBoxUIElement = this.UIElement.GetDescendant(typeof(NodeCheckBoxUIElement), this.ActiveNode) as NodeCheckBoxUIElement;

					if (checkBoxUIElement != null)
						checkBoxUIElement.InternalOnClick();

					return true;
				}

				case UltraTreeAction.CheckOptionButton: 
				{					
					if ( this.ActiveNode.CheckedState != CheckState.Checked )
						this.ActiveNode.CheckedState = CheckState.Checked;

					return true;
				}

				case UltraTreeAction.ClearAllSelectedNodes:

					this.SelectedNodes.Clear();
					this.UIElement.DirtyChildElements();

					return true;			

				case UltraTreeAction.SelectActiveNode:
                {
                    // A node that cannot be selected fails the action.
                    if (this.ActiveNode != null && this.ActiveNode.SelectionTypeResolved == SelectType.None)
                        return false;

                    if (this.ActiveNode != null && !this.ActiveNode.Selected)
                        this.GetSelectionManager().SelectItem(this.ActiveNode, false);

					this.UIElement.DirtyChildElements();

					return true;
                }





			}


			// The default case for all of the select options
			//
			UltraTreeNode selectedNode = this.GetSelectableItem(actionCode, ref shift, control );

			// If the selected node is null, but the ActiveNode is the first or last, we can extend the selected
			// nodes collection by making that node the selectedNode (as opposed to in GetSelectableItem...)
			//
			if (selectedNode == null)
			{
				// Reached only when GetSelectableItem found nothing; at the first or last visible
				// node the active node itself is used so a shift or ctrl selection can still
				// extend to it. Assumes the visible nodes array holds at least one node whenever
				// an active node exists.
				if (this.ActiveNode == this.VisibleNodesArray[0] ||
					 this.ActiveNode == this.VisibleNodesArray[this.VisibleNodesArray.Count - 1]	)
				{
					selectedNode = this.ActiveNode;
				}
			}

			// While nodes are selected, only nodes on the same level as the first selected node
			// may join them; a shift or ctrl action on another level fails and leaves the
			// selection unchanged, while a plain selection goes on to SelectNode.
			if (selectedNode != null && !this.NodeLevelIsCurrentlySelectable(selectedNode.Level) )
			{
				if (control || shift)
					return false;
			}

			this.UIElement.DirtyChildElements();
			
			return this.SelectNode( selectedNode, shift , control );
		}

		#endregion //PerformAction	

		internal bool NodeLevelIsCurrentlySelectable(int level)
		{
			if (this.SelectedNodes.Count == 0)
				return true;
			
			if ( this.SelectedNodes[0].Level == level )
				return true;
			
			return false;

		}
	}

	#endregion //UltraTree class
}
