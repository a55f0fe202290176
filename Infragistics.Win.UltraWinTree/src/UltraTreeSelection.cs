using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTree;

namespace Infragistics.Win.UltraWinTree
{
	public partial class UltraTree: UltraControlBase,  Infragistics.Shared.IUltraLicensedComponent , ISelectionManager, System.ComponentModel.ISupportInitialize, IScrollableControl, ISilentTextBoxOwner, IImageListProvider
	{  
		#region CloneFrom method

		internal void CloneFrom( UltraTree ultraTree )
		{
			// A null source is rejected before any state of this control changes.
			if ( null == ultraTree )
				throw new ArgumentException( Infragistics.Shared.SR.GetString("LE_V3_Exception_44") );

			// clean up any existing nodes
			//
			if( ultraTree.Nodes.Count == 0 )
			{
				// clear the collection of all nodes
				this.Nodes.Clear();
			}
			else
			{
				this.Nodes.CloneFrom( ultraTree.Nodes );
			}

			// clone all primitive types
			//
			this.AllowDrop							= ultraTree.AllowDrop;
			this.AlphaBlendMode						= ultraTree.AlphaBlendMode;
			this.Appearance							= ultraTree.Appearance;
			this.BackgroundImage					= ultraTree.BackgroundImage;
			this.BindingContext						= ultraTree.BindingContext;
			this.Font								= ultraTree.Font;
			this.Indent								= ultraTree.Indent;
			// The node index counter is copied so nodes created later don't reuse indices already
			// cloned.
			this.nextNodeIndex						= ultraTree.nextNodeIndex;
			// These read the source's fields directly, not its properties, so its stored values
			// are copied as set.
			this.NodeConnectorStyle					= ultraTree.nodeConnectorStyle;
			this.NodeConnectorColor					= ultraTree.nodeConnectorColor;
			this.ExpansionIndicatorColor			= ultraTree.expansionIndicatorColor;
			this.PathSeparator						= ultraTree.PathSeparator;
		}

		#endregion // CloneFrom method

		#region Override

		/// <summary>
		/// Gets/sets the Override object that provides the default settings for the nodes.
		/// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraTree_P_Override")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Override Override
        {
            get
            {
                // The default Override is created on first read and hooked up so its changes reach
                // this control.
                if ( null == this.overrideObj )
                {
                    this.overrideObj = new Override( this );

                    this.overrideObj.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                return this.overrideObj;
            }
            set
            {
                if ( value != this.overrideObj )
                {
                    // The old Override is unhooked first so it no longer raises change notices on
                    // this control.
                    if ( null != this.overrideObj )
                        this.overrideObj.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

                    this.overrideObj = value;

                    if ( null != this.overrideObj )
                    {
                        this.overrideObj.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                        // A newly assigned Override is bound to this control before the change is
                        // announced.
                        this.overrideObj.InitControl(this);
                    }

                    this.NotifyPropChange( PropertyIds.Override );
                }
            }
        }

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasOverride
		{
			get
			{
				return null != this.overrideObj;
			}
		}

		/// <summary>
		/// Indicates whether the Override property needs to be persisted.
		/// </summary>
		/// <returns>True if contents of Override needs to be persisted; false otherwise.</returns>
		protected bool ShouldSerializeOverride()
		{
			// Only an Override that exists and holds non-default values is written out; reading
			// Override would create one.
			return this.HasOverride && this.overrideObj.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the Override by releasing it.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetOverride()
		{
			if ( this.HasOverride )
			{
				// The Override object is kept and its values reset, not released.
				this.overrideObj.Reset( );
				this.NotifyPropChange( PropertyIds.Override );
			}
		}

		#endregion // Override

		#region ItemHeightResolved

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		internal int ItemHeightResolved
		{
			get
			{
				// -1 means no explicit item height is set on the control's Override.
				if ( this.HasOverride && this.overrideObj.ShouldSerializeItemHeight( ) )
					return this.overrideObj.ItemHeight;

				return -1;
			}
		}
		#endregion // ItemHeightResolved

		#region BorderStyleNodeResolved Method
		/// <summary>
		/// Gets the resolved border style for the node.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UIElementBorderStyle BorderStyleNodeResolved
		{
			get
			{
				// Default is returned when the control's Override sets no node border style.
				if ( this.HasOverride && this.overrideObj.ShouldSerializeBorderStyleNode( ) )
					return this.overrideObj.BorderStyleNode;

				return UIElementBorderStyle.Default;
			}
		}
		#endregion // BorderStyleNodeResolved Method

		#region DefaultSelectionStrategy

		internal ISelectionStrategy DefaultSelectionStrategy
		{
			get
			{
				// The single selection strategy is created once and reused as the final fallback.
				if( this.defaultSelectionStrategy == null )
					this.defaultSelectionStrategy = new SelectionStrategySingle( this );
				return this.defaultSelectionStrategy;
			}
		}

		#endregion //DefaultSelectionStrategy

		#region ISelectionManager Implementation

		bool ISelectionManager.ActivateItem( Infragistics.Shared.ISelectableItem item )
		{
			UltraTreeNode newNode = item as UltraTreeNode;

			return this.SetActiveNode(newNode);
		}

		void ISelectionManager.ClearInitialSelection()
		{
			this.initialSelection = null;
		}

		void ISelectionManager.DoDragScrollVertical(int timerInterval)
		{
			Point MouseLoc = new Point(0,0);

			if (this.ContinueScrolling(out MouseLoc))
			{
				this.DoDragScroll(MouseLoc,timerInterval);
			}
		}

		internal void DoDragScroll(Point MouseLoc, int nTimerInterval)
		{
			ScrollEventType st = ScrollEventType.SmallIncrement;
			// Only a mouse above or below the viewable area scrolls; inside it, nothing happens.
			// Horizontal position is ignored.
			if (MouseLoc.Y < this.ViewableArea.Top)
			{
				st = ScrollEventType.SmallDecrement;
			}
			else if (MouseLoc.Y > this.ViewableArea.Bottom)
			{
				st = ScrollEventType.SmallIncrement;
			}
			else
				return;

			// Determine the node we can scroll to based on the direction we're trying to scroll.
			int newIndex = 0;
			if (st == ScrollEventType.SmallIncrement)
			{
				// Scrolling moves the top node by one visible row, clamped to the range 0 to
				// VisibleNodesArray.Count - 1.
				newIndex = this.TopNode.VisibleIndex + 1;

				if (newIndex > (this.VisibleNodesArray.Count - 1))
					newIndex = this.VisibleNodesArray.Count - 1;
			}
			else if (st == ScrollEventType.SmallDecrement)
			{
				newIndex = TopNode.VisibleIndex-1;
				if( newIndex < 0 )
					newIndex = 0;
			}
			
			ScrollEventArgs args = new ScrollEventArgs(st,newIndex);

			// The scroll is routed through the scrollbar's vertical scroll handler so it takes the
			// same path as a user scroll.
			this.ScrollbarControl.OnVerticalScroll(null, args);
			
		}

		void ISelectionManager.EnterSnakingMode(Infragistics.Shared.ISelectableItem item)
		{
		}

		void ISelectionManager.DoDragScrollHorizontal(int timerInterval)
		{
		}


		bool ISelectionManager.DoesDragNeedScrollVertical(Point MouseLoc, ref int nTimerInterval)
		{
			int nTop		= this.ViewableArea.Top;
			int nBottom		= this.ViewableArea.Bottom;

			if (MouseLoc.Y >= nTop && MouseLoc.Y <= nBottom)
			{
				return false;
			}
			// Scrolling is not needed if the tree can't move further in the direction of the
			// mouse: the top node is already the last visible node, or already the first.
			if (MouseLoc.Y > nBottom && this.TopNode.VisibleIndex == (this.VisibleNodesArray.Count -1))
			{
				return false;
			}
			if (MouseLoc.Y < nTop && TopNode.VisibleIndex == 0 )
			{
				return false;
			}

			// Distance is measured only from the nearer edge; it is always positive here because
			// the in-area case has already returned.
			int dist = 0;
			if (MouseLoc.Y < nTop)
				dist = nTop - MouseLoc.Y;
			else if (MouseLoc.Y > nBottom)
				dist = MouseLoc.Y - nBottom;

			nTimerInterval = this.GetVerticalDragScrollTimerInterval( dist );
			return true;
		}

		private int GetVerticalDragScrollTimerInterval( int distanceFromOrigin )
		{
			int max = KEYBOARD_SEARCH_INTERVAL;
			int min = 5;

			int visH = ViewableArea.Height;
			// The scroll reaches full speed 40% of the viewable height past the edge, not a full
			// view height past it.
			visH = (int)(visH * 0.4f);

			// max / min is integer division, so the ratio is truncated before Log is taken.
			double range = Math.Log( max / min );
			double distRatio = (double)distanceFromOrigin / (double)visH;
			distRatio = Math.Abs( distRatio * range );

			// The interval decays exponentially from max at the edge of the viewable area to about
			// min (5) once the mouse is 40% of the viewable height outside it. For a height of
			// 200, visH is 80: at a distance of 80 the exponent is ln(max / min) and the result is
			// about 5; at a distance of 40 it is about max / sqrt(max / 5).
			int e = (int)( max / Math.Pow( Math.E, distRatio ) );
			// Never return an interval below 1 ms, even for very large distances.
			e = Math.Max( e, 1 );
			return e;
		}

		bool ISelectionManager.DoesDragNeedScrollHorizontal(Point MouseLoc, ref int nTimerInterval)
		{
			return false;
		}

		void ISelectionManager.OnMouseUp(ref MouseMessageInfo msginfo)
		{
			this.dragInProgress = false;

			// The node under the mouse at release starts its own mouse timer; releasing over empty
			// space does nothing.
			UltraTreeNode node = this.GetNodeFromPoint( msginfo.X, msginfo.Y );

			if ( null != node )
				node.StartMouseTimer( );

		}

		System.Windows.Forms.Control ISelectionManager.GetControl()
		{
			return this;
		}

		Infragistics.Shared.ISelectableItem ISelectionManager.GetPivotItem(Infragistics.Shared.ISelectableItem item)
		{
			return this.pivotItem;
		}

		ISelectionStrategy ISelectionManager.GetSelectionStrategy( Infragistics.Shared.ISelectableItem item )
		{
			// At design time selection is always single, ignoring filters and overrides.
			if( base.DesignMode )
			{
				return new SelectionStrategySingle( this );
			}


			ISelectionStrategy strategy = null;

			// first check if the user has set a selection filter...
			//
			if( null != this.SelectionStrategyFilter )
				strategy = this.SelectionStrategyFilter.GetSelectionStrategy( item );

			// validate the strategy returned ( make sure its not null )
			//
			if( strategy != null )
				return strategy;

			UltraTreeNode node = item as UltraTreeNode;

			// use the override of the collection that contains the node
			//
			if ( null == strategy && null != node )
			{
				TreeNodesCollection c = null;

				// Root nodes have no parent, so the control's Nodes collection holds their
				// override.
				if ( null == node.Parent )
					c = this.Nodes;
				else c = node.Parent.Nodes;

				if ( c.HasOverride )
					strategy = c.Override.SelectionStrategy;
			}

			if( null == strategy && null != node && this.HasNodeLevelOverride( node.Level ) )
			{
				// use the override of the node's level
				//
				strategy = this.NodeLevelOverrides[node.Level].SelectionStrategy;
			}
			
			if( null == strategy )
			{
				// if none of the overrides apply then default to normal override
				//
				strategy = this.Override.SelectionStrategy;
			}

			if (null == strategy)
				strategy = this.DefaultSelectionStrategy;

			return strategy;
		}

		bool ISelectionManager.IsItemSelectableWithCurrentSelection(Infragistics.Shared.ISelectableItem item)
		{
			// if the pivot item is null then no restrictions are in place
			//
			if( this.pivotItem == null )
				return true;

			UltraTreeNode node = item as UltraTreeNode;

			if( node == null )
				return false;
			
			// the selected nodes must have the same parent as the pivot item
			//
			if ( node.Parent == this.pivotItem.Parent )
				return true;

			return false;
		}

		bool ISelectionManager.IsMaxSelectedItemsExceeded( Infragistics.Shared.ISelectableItem item )
		{
			return false;
		}

		Infragistics.Shared.ISelectableItem ISelectionManager.ItemNearestPoint(Point point, Infragistics.Shared.ISelectableItem lastItem)
		{
			if (lastItem == null)
			{
				// Without a previous item there is nothing to search from, so null is returned.
				return null;
			}
			
			UltraTreeNode lastSelectedItem = lastItem as UltraTreeNode;

			TreeNodesCollection parentCol = null;

			if (null == lastSelectedItem.Parent)
			{
				parentCol = this.Nodes;
			}
			else
			{
				parentCol = lastSelectedItem.Parent.Nodes;
			}
			
			int i;

			// Only siblings of the last item are searched, moving away from it toward the point; a
			// point over the last item itself, or between rows, yields null.
			if(point.Y < lastSelectedItem.Bounds.Top)
			{
				// Search upward
				for(i = lastSelectedItem.Index - 1; i >= 0; i--)
				{
					if( parentCol[i].Bounds.Top <= point.Y && 
						parentCol[i].Bounds.Bottom >= point.Y )
					{
						return parentCol[i];
					}
				}
			}
			else if(point.Y > lastSelectedItem.Bounds.Bottom)
			{
				// Search downward
				for(i = lastSelectedItem.Index + 1; i < parentCol.Count; i++)
				{
					if( parentCol[i].Bounds.Top <= point.Y && 
						parentCol[i].Bounds.Bottom >= point.Y)
					{
						return parentCol[i];
					}
				}
			}

			return null;
		}

		bool ISelectionManager.OnDragStart(Infragistics.Shared.ISelectableItem item, Point mousePosition)
		{
			this.dragInProgress = true;

			this.FireEvent( TreeEventIds.SelectionDragStart, null );

			// Returning false keeps the drag from being treated as handled here; only the drag
			// flag and the event are set.
			return false;
		}

		void ISelectionManager.OnDragMove( ref MouseMessageInfo msginfo )
		{
		}

		void ISelectionManager.OnDragEnd(bool cancelled)
		{
			this.dragInProgress = false;
		}

		bool ISelectionManager.SelectItem(Infragistics.Shared.ISelectableItem item, bool clearExistingSelection)
		{
			// don't try to re-select the item at sticky mode unless specifically told to
			//
			if( item.IsSelected == true && clearExistingSelection == false )
				return false;

			// don't reselect an existing selected node if it is the only selected node
			//
			if ( item.IsSelected && clearExistingSelection && this.SelectedNodes.Count == 1 )
				return false;
			
			try
			{
				return this.InternalSelectItem( item, clearExistingSelection, true );
			}
			finally
			{
				if ( clearExistingSelection )
					this.AccessibilityNotifyClientsInternal( System.Windows.Forms.AccessibleEvents.Selection, ((UltraTreeNode)item).VisibleIndex );
				else
					this.AccessibilityNotifyClientsInternal( System.Windows.Forms.AccessibleEvents.SelectionAdd, ((UltraTreeNode)item).VisibleIndex );
			}
		}

		bool ISelectionManager.UnselectItem(Infragistics.Shared.ISelectableItem item, bool clearExistingSelection)
		{
			// don't try to unselect the item if allready unselected and sticky mode
			//
			if( item.IsSelected == false && clearExistingSelection == false )
				return false;

			try
			{
				return this.InternalSelectItem( item, clearExistingSelection, false );
			}
			finally
			{
				this.AccessibilityNotifyClientsInternal( AccessibleEvents.SelectionRemove,((UltraTreeNode)item).VisibleIndex );
			}
		}

		internal bool InternalSelectItem( Infragistics.Shared.ISelectableItem item, bool clearExistingSelection, bool select )
		{
			UltraTreeNode node = item as UltraTreeNode;

			// Disabled nodes, and nodes that refuse selection, are never added or removed.
			if( !node.EnabledResolved )
				return false;

			if( !node.CanBeSelected( clearExistingSelection ) )
				return false;

			// first calc the new selection
			//
			SelectedNodesCollection selected = this.CalcNewSelection( node, 
				clearExistingSelection, select );

			bool success = this.SelectNewSelection( selected );

			if ( success )
				return true;
			else
				return false;

		}

		internal SelectedNodesCollection CalcNewSelection( 
			UltraTreeNode node, 
			bool clearExistingSelection, 
			bool select )
		{	
			// NOTE: This function will not handle selection range
			//

			SelectedNodesCollection selectedRows = new SelectedNodesCollection( true );

			// if we should not blow away the selection add the exiting selection collection
			// plus the last item
			//
			if ( ! clearExistingSelection &&
				this.selectedNodes.Count > 0 )
			{
				UltraTreeNode selectedRow;

				// loop through the existing selection
				//
				NodeEnumerator enumerator = this.selectedNodes.GetEnumerator();

				while( enumerator.MoveNext() )
				{
					selectedRow = enumerator.Current;

					selectedRows.InternalAdd( selectedRow );
				}
			}

			if ( select )
			{
				// add the requested node to the selected collection
				//
				selectedRows.InternalAdd( node );
			}
			else
			{
				// make sure the requested item is unselected
				//
				selectedRows.Remove( node );
			}
	

			return selectedRows;
		}

		internal SelectedNodesCollection CalcNewSelectionRange( 
			UltraTreeNode item, 
			bool clearExistingSelection, 
			bool select )
		{
			SelectedNodesCollection newSelection = new SelectedNodesCollection( true );

			// add the node to the new selection collection
			//
			this.CalcSelectionRange( item, ref newSelection, clearExistingSelection, select );

			return newSelection;
		}

		internal void CalcSelectionRange( 
			UltraTreeNode item, 
			ref SelectedNodesCollection newSelection, 
			bool clearExistingSelection, 
			bool select )
		{
			// first add the items in the range
			//
			int thisIndex  = item.Index;

			// The range is computed from indices within the sibling collection of the item, so the
			// pivot is expected to share its parent; IsItemSelectableWithCurrentSelection enforces
			// that.
			int activeNodeIndex  = this.pivotItem.Index;

			int first = 0;
			int last  = 0;

			// if we need to select or unselect anything
			//
			if( thisIndex != activeNodeIndex )
			{
				// determine the first and last index of the range
				//
				if( thisIndex > activeNodeIndex )
				{
					first = activeNodeIndex + 1;
					last  = thisIndex;
				}
				else
				{
					first = thisIndex;
					last  = activeNodeIndex - 1;
				}

				// create a collection to hold items in the range
				//
				if( select == true )
				{
					for( int i = first; i <= last; i++ )
					{
						TreeNodesCollection parentCol;

						if (null == item.Parent)
						{
							parentCol = this.Nodes;
						}
						else
						{
							parentCol = item.Parent.Nodes;
						}

						// Unselectable nodes including disabled ones should not participate in
						// selection operations.
						// 
						if ( parentCol[i].Enabled )
							newSelection.InternalAdd( parentCol[i] );
					}
				} 
			}
			else
			{
				first = last = thisIndex;
			}

			// The pivot goes to the front so that the range starts from it.
			if ( this.pivotItem.Selected )
			{
				if ( select )
					newSelection.InternalInsert( 0, pivotItem );
			}
			
			// Add the initial selection to the front of the new selection, building it in reverse.
			if ( ! clearExistingSelection && null != this.initialSelection )
			{
				for ( int i = this.initialSelection.Count - 1; i >= 0; i-- )
				{
					UltraTreeNode initialRow = this.initialSelection[i];

					// When unselecting, the pivot node is not added again.
					//
					bool selectPivotRowOnly = select || initialRow.Index != activeNodeIndex;
					if ( !selectPivotRowOnly )
						continue;

					newSelection.InternalInsert( 0, initialRow );
				}
			}

			// if we havent put anything in the selection list, see if we can just add this row
			//
			if ( ( null == this.initialSelection || 0 == this.initialSelection.Count )
				&& 
				( 0 == newSelection.Count && ! item.Selected ) )
			{
				newSelection.InternalAdd( item );
			}
		}

		internal bool SelectNewSelection( SelectedNodesCollection selected )
		{
			// Listeners may cancel in BeforeSelect; in that case nothing changes and the method
			// returns true. Otherwise it returns false, so callers' success means "cancelled".
			BeforeSelectEventArgs before = new BeforeSelectEventArgs( selected );

			this.FireEvent( TreeEventIds.BeforeSelect, before );

			if ( before.Cancel )
			{
				return true;
			}

			bool dirty = false;

			// unselect all the old rows
			//
			if( this.selectedNodes != null )
			{
				NodeEnumerator enumerator = this.selectedNodes.GetEnumerator();

				while( enumerator.MoveNext() )
				{
					Infragistics.Shared.ISelectableItem selectedNode = enumerator.Current;

					// mark the element to be redrawn if something is unselected
					//
					if( ((Infragistics.Win.UltraWinTree.UltraTreeNode)selectedNode).InternalSelect( false ) )
						dirty = true;
				}
			}

			// select all the new rows
			//
			NodeEnumerator enumerator1 = selected.GetEnumerator();
			while( enumerator1.MoveNext() )
			{
				Infragistics.Shared.ISelectableItem selectedNode1 = enumerator1.Current;

				// mark the element to be redrawn
				if( ((UltraTreeNode)selectedNode1).InternalSelect( true ) )
					dirty = true;
			}

			// now just clone the new selection
			//
			this.SelectedNodes.CloneContents( selected );

			// if we unselected something, we have to redraw it
			//
			if( dirty )
				this.UIElement.DirtyChildElements( true );
			else
				this.Invalidate();
			

			// fire the after select event
			//
			SelectEventArgs after = new SelectEventArgs( selected );

			this.FireEvent( TreeEventIds.AfterSelect, after );

			// An empty new selection skips the appearance size pass below.
			if ( selected.Count == 0 )
				return false;

			dirty = false;
			NodeEnumerator enumerator2 = selected.GetEnumerator();
			while( enumerator2.MoveNext() )
			{
				UltraTreeNode selectedNode = enumerator2.Current;

				// mark the element to be redrawn
				if( selectedNode.HasSelectedNodeAppearance )
				{
					dirty = true;

					// When the node has SelectedAppearance that has different size on non-selected state,
					// we need to recalc the size the next time it gets displayed.
					//
					selectedNode.RecalcSize = true;
				}
			}

			if ( dirty && null != this.UIElement ) 
				this.UIElement.DirtyChildElements( );

			return false;
		}

		void ISelectionManager.SetPivotItem(Infragistics.Shared.ISelectableItem item, bool IsRangeSelect )
		{
			// During range selection the existing pivot stays fixed so every range extends from
			// the same anchor; a new pivot is only set when none exists or for a non-range
			// selection.
			Infragistics.Shared.ISelectableItem pi = this.pivotItem;

			if ( IsRangeSelect && null != pi )
				return;

			this.pivotItem = item as UltraTreeNode;
		}

		void ISelectionManager.SetInitialSelection(Infragistics.Shared.ISelectableItem item)
		{
			// A copy of the current selection is kept, so later range steps do not change it.
			this.initialSelection = null == this.selectedNodes ? null :
				(SelectedNodesCollection)this.selectedNodes.Clone();
		}

		void ISelectionManager.TranslateItem(ref Infragistics.Shared.ISelectableItem item)
		{
		}

		bool ISelectionManager.SelectRange(Infragistics.Shared.ISelectableItem item, bool clearExistingSelection )
		{
			try
			{
				// if there is no pivot item, use the active node
				//
				if( this.pivotItem == null )
					this.pivotItem = this.ActiveNode;

				if( this.pivotItem != null )
					return this.InternalSelectRange( item, clearExistingSelection, true );

				return true;
			}
			finally
			{
				this.AccessibilityNotifyClientsInternal( System.Windows.Forms.AccessibleEvents.SelectionWithin, 0 );
			}
		}

		bool ISelectionManager.UnselectRange(Infragistics.Shared.ISelectableItem item, bool clearExistingSelection )
		{
			return this.InternalSelectRange( item, clearExistingSelection, false );
		}

		internal bool InternalSelectRange( Infragistics.Shared.ISelectableItem item, bool clearExistingSelection, bool select )
		{
			UltraTreeNode node = item as UltraTreeNode;

			if( !node.EnabledResolved )
				return false;

			// first calc the new selection
			//
			SelectedNodesCollection selected = this.CalcNewSelectionRange( node, 
				clearExistingSelection, select );

			// now select the new selection
			//
			bool success = this.SelectNewSelection( selected );

			if ( success )
				return true;
			else
				return false;

		}

		#endregion	// ISelectionManager Implementation

		#region ActiveNode
		/// <summary>
		/// Indicates whether the ActiveNode property needs to be persisted.
		/// </summary>
		/// <returns>True if the ActiveNode property needs to be persisted; false otherwise.</returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeActiveNode( )
		{
			return null != this.activeNode;
		}

		/// <summary>
		/// Resets the ActiveNode by making it null.  
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetActiveNode( )
		{
			this.activeNode = null;
		}

		#endregion // ActiveNode

		#region HideSelection
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraTree_P_HideSelection") ]
		public bool HideSelection
		{
			get 
			{
				return this.hideSelection;
			}
			set 
			{
				if ( this.hideSelection != value )
				{
					this.hideSelection = value;
					// The whole control repaints right away, since every selected node's drawing
					// depends on this flag.
					this.Refresh();
					this.NotifyPropChange( PropertyIds.HideSelection );
				}
			}
		}
		#endregion // HideSelection

		#region ImageList

		[ LocalizedDescription( "LD_UltraTree_P_ImageList" ) ]
		[ LocalizedCategory("LC_Appearance") ]

		public ImageList ImageList
		{
			get{ return this.imageList; }
			set
			{
				if( this.imageList != value )
				{
					this.imageList = value;
					this.NotifyPropChange( PropertyIds.ImageList );
				}
			}
		}

		#endregion ImageList

		#region LeftImagesSize
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraTree_P_LeftImagesSize") ]
		public Size LeftImagesSize
		{
			get {return this.leftImagesSize;}
			set 
			{
				if( this.leftImagesSize != value )
				{
					this.leftImagesSize = value;

					// when we change the metrics, bump the metrics version in case
					// the object has its own metrics
					//
					this.BumpMetricsVersion();
					this.NotifyPropChange( PropertyIds.LeftImagesSize );
				}
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeLeftImagesSize( )
		{
			// Either dimension differing from the default is enough to persist the size.
			return this.leftImagesSize.Height != DEFAULT_IMAGES_SIZE ||
				this.leftImagesSize.Width != DEFAULT_IMAGES_SIZE;
		}
		#endregion 

		#region RightImagesSize
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraTree_P_RightImageSize") ]
		public Size RightImagesSize
		{
			get {return this.rightImagesSize;}
			set 
			{
				if( this.rightImagesSize != value )
				{
					this.rightImagesSize = value;

					// when we change the metrics, bump the metrics version in case
					// the object has its own metrics
					//
					this.BumpMetricsVersion();
					this.NotifyPropChange( PropertyIds.RightImagesSize );
				}
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeRightImagesSize( )
		{
			return this.rightImagesSize.Height != DEFAULT_IMAGES_SIZE ||
				this.rightImagesSize.Width != DEFAULT_IMAGES_SIZE;
		}
		#endregion 

		#region Indent
		/// <summary>
		/// Gets/Sets the distance between each node level.
		/// </summary>
		/// <remarks>The Indent represents the distance between a parent node's expansion indicator and the 
		/// expansion indicator of a child node. Increasing the indent also enforces an appropriate indent 
		/// between a node and its images.</remarks>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraTree_P_Indent") ]
		public int Indent
		{
			get {return this.indent;}
			set 
			{
				// don't allow indents less than the threshold as it will force an unacceptible indent between
				// a node and its images
				//
				if( value < autoDragScrollThreshold )
					value = autoDragScrollThreshold;

				if( this.indent != value )
				{
					this.indent = value;

					// when we change the metrics, bump the metrics version in case
					// the object has its own metrics
					//
					this.BumpMetricsVersion();
					this.NotifyPropChange( PropertyIds.Indent );
				}
			}
		}
		
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeIndent( )
		{
			return this.indent != DEFAULT_INDENT;
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetIndent( )
		{
			// Reset skips the threshold check and does not bump the metrics version.
			this.indent = DEFAULT_INDENT;

			this.NotifyPropChange( PropertyIds.Indent );
		}
		#endregion // Indent

		#region NodeLevelOverrides
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraTree_P_NodeLevelOverrides") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public NodeLevelOverridesCollection NodeLevelOverrides
		{
			get 
			{
				if( this.nodeLevelOverrides == null )
				{
					this.nodeLevelOverrides = new NodeLevelOverridesCollection( this );
					// Changes inside the level overrides are forwarded through the same handler as
					// the Override's.
					this.nodeLevelOverrides.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				return this.nodeLevelOverrides;
			}
		}

		protected bool ShouldSerializeNodeLevelOverrides( )
		{
			return this.nodeLevelOverrides != null &&
				this.nodeLevelOverrides.ShouldSerialize( );
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetNodeLevelOverrides( )
		{
			// The collection is emptied, not released, so existing references to it stay valid.
			if ( null != this.nodeLevelOverrides )
				this.nodeLevelOverrides.Clear( );
		}

		#endregion // NodeLevelOverrides
		
		#region PathSeparator
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraTree_P_PathSeparator") ]
		public string PathSeparator
		{
			get {return this.pathSeparator;}
			set 
			{
				if( this.pathSeparator != value )
				{
					this.pathSeparator = value;

					this.NotifyPropChange( PropertyIds.PathSeparator );
				}
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializePathSeparator( )
		{
			// A backslash is the default separator and is not persisted.
			return this.pathSeparator != @"\";
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetPathSeparator( )
		{
			// This reset does not raise a property change notice.
			this.pathSeparator = @"\";
		}
		#endregion // PathSeparator

		#region Scrollable
		/// <summary>
		/// Determines whether the control will display the scrollbar(s).
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraTree_P_Scrollable") ]
		public Scrollbar Scrollable
		{
			get {return this.scrollable;}
			set 
			{
				if( this.scrollable != value )
				{
					this.scrollable = value;
					this.NotifyPropChange( PropertyIds.Scrollable );
				}
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeScrollable( )
		{
			return this.scrollable != Scrollbar.ShowIfNeeded;
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetScrollable( )
		{
			this.scrollable = Scrollbar.ShowIfNeeded;
			this.NotifyPropChange( PropertyIds.Scrollable );
		}
		#endregion // Scrollable

		#region SelectedNodes

		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public SelectedNodesCollection SelectedNodes
		{
			get
			{
				// The collection is created on first read so callers never get null.
				if( this.selectedNodes == null )
					this.selectedNodes = new SelectedNodesCollection();

				return this.selectedNodes;
			}
		}


		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeSelectedNodes( )
		{
			return this.selectedNodes != null &&
				this.selectedNodes.Count > 0;
		}
		#endregion // SelectedNodes

		#region EventManager

		/// <summary>
		/// Event manager object. It is created the first time it is requested.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public TreeEventManager EventManager
		{
			get
			{ 
				if ( null != this.eventManager )
					return this.eventManager; 

				this.eventManager = new TreeEventManager( this );

				return this.eventManager;
			}
		}
		#endregion // EventManager
	
		#region SelectionStrategy

		/// <summary>Gets/sets the object implementing the ISelectionStrategyFilter interface.</summary> 

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public ISelectionStrategyFilter SelectionStrategyFilter
		{
			get
			{
				return this.selectionStrategyFilter;
			}

			set
			{
				// The filter is consulted on each selection; changing it raises no notice and
				// needs no repaint.
				if ( value != this.selectionStrategyFilter )
				{
					this.selectionStrategyFilter = value;
				}
			}
		}


		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerializeSelectionStrategyFilter( )
		{
			return null != this.selectionStrategyFilter;
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetSelectionStrategyFilter( )
		{
			this.selectionStrategyFilter = null;
		}
		#endregion // SelectionStrategy

		#region ShowLines
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraTree_P_ShowLines") ]
		public bool ShowLines
		{
			get { return this.showLines; }
			set 
			{ 
				if( this.showLines != value )
				{
					this.showLines = value;
					this.NotifyPropChange( PropertyIds.ShowLines );
				}
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeShowLines( )
		{
			bool defVal = true;

			return this.showLines != defVal;
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetShowLines( )
		{
			this.showLines = true;

			this.NotifyPropChange( PropertyIds.ShowLines );
		}
		#endregion // ShowLines
		
		#region ShowRootLines
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_UltraTree_P_ShowRootLines") ]
		public bool ShowRootLines
		{
			get { return this.showRootLines; }
			set 
			{ 
				if( this.showRootLines != value )
				{
					this.showRootLines = value;
					// Root lines change horizontal layout, so cached metrics must be refreshed;
					// ShowLines does not bump it.
					this.BumpMetricsVersion();
					this.NotifyPropChange( PropertyIds.ShowRootLines );
				}
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeShowRootLines( )
		{
			bool defVal = true;

			return this.showRootLines != defVal;
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetShowRootLines( )
		{
			this.showRootLines = true;

			this.NotifyPropChange( PropertyIds.ShowRootLines );
		}
		#endregion // ShowRootLines

		#region Reset
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void Reset()
		{
			// this is a cleaner way to reset
			//
			this.Reset( true );
			
			this.ResetSelectionStrategyFilter();
			this.BumpMetricsVersion();
		}
		#endregion // Reset

		#region ShouldSerialize
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerialize()
		{
			// The control is persisted if any one of its settings differs from its default.
			return this.ShouldSerializeActiveNode()				||
				this.ShouldSerializeBorderStyle()				||
				this.ShouldSerializeHideSelection()				||
				this.ShouldSerializeImageList()					||
				this.ShouldSerializeLeftImagesSize()			||
				this.ShouldSerializeRightImagesSize()			||
				this.ShouldSerializeIndent()					||
				this.ShouldSerializeNodeLevelOverrides()		||
				this.ShouldSerializeOverride()					||
				this.ShouldSerializePathSeparator()				||
				this.ShouldSerializeScrollable()				||
				this.ShouldSerializeSelectedNodes()				||
				this.ShouldSerializeSelectionStrategyFilter()	||
				this.ShouldSerializeShowLines()					||
				this.ShouldSerializeShowRootLines()				||
				this.ShouldSerializeAllowAutoDragScrolling()	||
				this.ShouldSerializeAllowKeyboardSearch()		||
				this.ShouldSerializeAutoDragExpandDelay()		||
				this.ShouldSerializeFullRowSelect()				||
				this.ShouldSerializeImagePadding()				||
				this.ShouldSerializeScrollBarLook();		
		}
		#endregion // ShouldSerialize

		#region ISupportInitialize Members

		void ISupportInitialize.BeginInit()
		{
			// The flag is set before OnBeginInit and cleared before OnEndInit, so the EndInit
			// handler already sees initializing as false.
			this.initializing = true;

			this.OnBeginInit();
		}

		void ISupportInitialize.EndInit()
		{
			this.initializing = false;

			this.OnEndInit();
		}

		internal bool Initializing
		{
			get
			{
				return this.initializing;
			}
		}

		#endregion
	} // class UltraTree
}
