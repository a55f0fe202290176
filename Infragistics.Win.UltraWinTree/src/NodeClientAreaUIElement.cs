using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// UIElement for the Tree's drawable area (not scrollbars or borders, etc.)
	/// </summary>
	public class NodeClientAreaUIElement : UIElement
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		public NodeClientAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// Initializes and positions the ChildElements.
		/// </summary>
		protected override void PositionChildElements() 
			{
			// PositionChildElements rebuilds the child list on every pass. Node and connector
			// elements are reused from the old list where possible, and any that are not reused
			// are dropped.
			UltraTree tree = this.Control as UltraTree;
            
			// The old children are kept so ExtractExistingElement can reuse them. Clearing the
			// field makes ChildElements start a fresh, empty list for this pass.
			UIElementsCollection oldChildren = this.ChildElements;
			this.childElementsCollection = null;

			
			// if no root nodes exist, blend the rect to the background.
			//
			if ( tree.VisibleNodesArray.Count == 0 ) 
				{
				// With no visible nodes the element is left with no children, so only the
				// background shows through.
				return;
				}
		

			Rectangle clientAreaRect = this.RectInsideBorders;
			int horizPos = 0;

			int childGroupLevel;
			int firstVisibleNodeIndex;
			int indent = tree.Indent;

			// Position nodes inside ClientArea
			//
			TreeNodeUIElement nodeUI;
			UltraTreeNode node = null;
			int vertPos = RectInsideBorders.Top;
			int maxChildGroupLevel = 0;
			int lastVisNodeIndex = tree.VisibleNodesArray.Count;
			// A negative VisibleIndex on the top node is treated as 0, so layout starts at the
			// first visible node.
			int topNodeIndex = tree.TopNode.VisibleIndex;
			topNodeIndex = topNodeIndex >= 0 ? topNodeIndex : 0;


			// Nodes are stacked from the top node downward until one extends past the bottom of
			// the client area.
			for (int i = topNodeIndex; i < tree.VisibleNodesArray.Count; i++ )
				{
				if (i < tree.VisibleNodesArray.Count) 
				{
					node = tree.VisibleNodesArray[i] as UltraTreeNode;
					
					//If FullRowSelect is true then x is always left
					if(tree.IsInFullRowSelectMode)
						horizPos = clientAreaRect.Left;
					else
						horizPos = node.HorizontalPosition;	

					int nodeSpacingBefore = node.NodeSpacingBeforeResolved;
					vertPos += nodeSpacingBefore;

					{
						// An old TreeNodeUIElement is reused when one is available. Otherwise a
						// new one is created.
						nodeUI = (TreeNodeUIElement)UIElement.ExtractExistingElement(oldChildren,typeof(TreeNodeUIElement),true);

						if ( nodeUI == null )
							nodeUI = new TreeNodeUIElement( this );

						// Initialize the TreeNodeUIElement;  req'd for reuse
						nodeUI.InitializeNode( node );
						nodeUI.DirtyChildElements( false );

						// set position of TreeNodeUIElement
						//
						int itemHeight = node.ItemHeightResolved;
				
						Rectangle nodeUIRect = new Rectangle( horizPos, 
							vertPos,
							nodeUI.Node.Size.Width,
							itemHeight );

						//Adjust the rect to set if IsInFullRowSelectMode
						if(tree.IsInFullRowSelectMode)
						{
							// In full-row-select mode the rectangle stretches from the left edge
							// across the whole client width.
							int x = Math.Min(clientAreaRect.Left, nodeUIRect.Left);
							int width = clientAreaRect.Width - x;

							nodeUIRect = new Rectangle(x, nodeUIRect.Top, width, nodeUIRect.Height);
						}

						nodeUI.Rect = nodeUIRect;
				
						this.ChildElements.Add( nodeUI );
												
						// Spacing after the node is added to the height, so the next node starts
						// below that gap.
						itemHeight += node.NodeSpacingAfterResolvedRaw;
						vertPos += itemHeight;
						// nodeSpacingBefore now holds before-spacing + height + after-spacing.
						// When that total is odd, vertPos is bumped one pixel so rows stay on even
						// offsets, which keeps the dotted and dashed connectors aligned. For
						// example, 2 + 17 + 0 = 19 is odd, so the next row moves down by 20.
						nodeSpacingBefore += itemHeight;

						if(nodeSpacingBefore % 2 > 0)
							vertPos++;

						// find node in original code with deepest UI element
						//
						maxChildGroupLevel = Math.Max( maxChildGroupLevel, node.Level );
						// Records the last laid-out index; the connector pass below does not scan
						// beyond it.
						lastVisNodeIndex = i;

						// STOP if rect beyond bottom of visible area
						if ( vertPos > RectInsideBorders.Bottom )
							
						{
							break;
						}
					}
				}
			}


			// just return if we aren't drawing lines
			if ( tree.ShowLines == false )
				return;



			// Initialize LinkElements
			NodeConnectorUIElement linkUIElement = null;
			TreeNodeUIElement nodeUIWorker = null;
			nodeUI = null;

			// vLinkTop is the y where the next vertical connector segment starts. The value -1
			// marks a segment that must run up to the first node or to the top edge.
			int vLinkTop = 0;
			
			{
				// if tree displays the root nodes with lines attached
				//
				int startingChildGroupLevel = (tree.ShowRootLines) ?
					0 : 1;

				// Keep track if we found a child at the level so we know
				// whether or not we need to look at the current node from
				// the top node to add a connector.
				bool foundChildAtLevel = false;

				// OVERVIEW: For each level in the tree view, we go through all the parent
				//           nodes and ASSUME the first node we find at that level is the topmost.
				//	         We set up the vertical link top to be
				//				-1	: parent is offscreen or is the root node,
				//					  Assume a full line from top of visible rect.
				//				else: bottom of parent's elem + 1px (ie. if parent is expanded 
				//					  then we want a stub line connection down)
				//			For the rest of the nodes down the branch at the level, we connect
				//			directly with no spaces between.  Once the node is an ExpansionIndicator
				//			or if the node is the last child (E or L) we stop the connecting by
				//			building the element to the node's element and adding extra space for
				//			connecting to the next node element.
				//				
				for ( int j = startingChildGroupLevel; j <= maxChildGroupLevel; j++ ) 
				{
					// Each level is scanned separately, and one vertical line is built per run of
					// siblings at that level.
					childGroupLevel = j;
					vertPos = RectInsideBorders.Top;
					vLinkTop = vertPos;
					nodeUIWorker = null;
					bool topmostNode = true;

					// The scan starts at the top node's VisibleIndex, clamped to 0 like the layout
					// loop above.
					firstVisibleNodeIndex = topNodeIndex;

					for ( int k = firstVisibleNodeIndex; k <= lastVisNodeIndex; k++)
					{
						if (k < tree.VisibleNodesArray.Count) 
						{
							node = tree.VisibleNodesArray[k] as UltraTreeNode;

							if ( node.Level != childGroupLevel ) 
							{
								// A child that is above the top node will no longer exist
								// so lets find the first child that exists above it in case
								// it was already drawn.
								//
								if ( node.Level < childGroupLevel ) 
								{
									// A shallower node sits between sibling runs. The segment for
									// the next run at this level starts under that node's element,
									// if it is on screen.
									nodeUI = this.GetDescendant( typeof(TreeNodeUIElement), node ) as TreeNodeUIElement;
									vLinkTop = nodeUI != null ? nodeUI.Rect.Bottom : vLinkTop;
								}

								continue;
							}

							// we found a child at the level so we don't need to worry about 
							// looking for child above the top node.
							foundChildAtLevel = true;

							horizPos = node.HorizontalPosition;
							nodeUI = this.GetDescendant( typeof(TreeNodeUIElement), node ) as TreeNodeUIElement;

							// Determine height of vert connector line by default (or if node has plus mark on it)
							if ( topmostNode ) 
							{
								topmostNode = false;

								// the node at visible index 0 should never connect to its parent
								if ( node.VisibleIndex == 0)
									vLinkTop = -1;
								// otherwise if the parent is on screen, connect to the node element above this one.
								else if ( node.Parent != null && node.Parent.VisibleIndex <= lastVisNodeIndex && node.Parent.VisibleIndex >= firstVisibleNodeIndex )
								{
									// Find the node element right above this one.
									nodeUIWorker = GetNextNodeUIElement(node.Level - 1, node.VisibleIndex, true );
									// Starts the segment at the bottom of the nearest parent-level
									// element above this node.
									vLinkTop = nodeUIWorker.Rect.Bottom;
								}
								else // otherwise it is offscreen... just draw from the top
									vLinkTop = RectInsideBorders.Top;
							}

							bool hasExpIndicator = node.HasExpansionIndicator;
							bool isLastChild = node.IsLastVisibleSibling;

							// The run is closed at a node with an expansion indicator or at the
							// last visible sibling, so the line stops at that node's centre or at
							// its indicator box.
							if(hasExpIndicator || isLastChild)
							{
								// if the vert link top is >= 0 then we will draw the vertical
								// connector link from the top node's bottom to the parent element
								if ( vLinkTop >= 0 )
								{
									linkUIElement = (NodeConnectorUIElement)UIElement.ExtractExistingElement(oldChildren,typeof(NodeConnectorUIElement),true);

									if ( linkUIElement == null )
										linkUIElement   = new NodeConnectorUIElement( this );

									linkUIElement.Rect = new Rectangle(
										horizPos,
										vLinkTop,
										tree.Indent,
										GetVConnectorTop(nodeUI) - vLinkTop );							

									this.ChildElements.Add( linkUIElement );
								}
									// If vLinkTop is -1 it means that this
									// node is either the first node or the top node. If
									// we already had a topmost node we need to continue drawing
									// the connector all the way to the top of the area.
									//
								else if ( false == topmostNode )
								{
									linkUIElement = (NodeConnectorUIElement)UIElement.ExtractExistingElement(oldChildren,typeof(NodeConnectorUIElement),true);

									if ( linkUIElement == null )
										linkUIElement = new NodeConnectorUIElement( this );

									// Only reached when vLinkTop is -1. The segment then starts
									// from the first visible node's element if it has one, or else
									// from the top edge.
									UltraTreeNode firstNode = (UltraTreeNode)tree.VisibleNodesArray[0];

									// If the first node is scrolled off we want to continue the connector
									// to the top of the area.
									//
									TreeNodeUIElement firstNodeUI = (TreeNodeUIElement)this.GetDescendant( typeof(TreeNodeUIElement), firstNode );
									if (firstNodeUI != null && firstNode != null)
										vLinkTop = GetVConnectorBottom(firstNodeUI);
									else
										vLinkTop = RectInsideBorders.Top;

									linkUIElement.Rect = new Rectangle(
										horizPos,
										vLinkTop,
										tree.Indent,
										GetVConnectorTop( nodeUI ) - vLinkTop );							

									this.ChildElements.Add( linkUIElement );
								}

								// After the last child, the scan jumps to the next expanded node
								// at the parent level, because that node's children form the next
								// run at this level.
								if (isLastChild)
								{
									// find the next expanded node at the parent level
									nodeUIWorker = GetNextExpandedNodeUIElement(childGroupLevel-1, k);

									// if there is no such node, and we don't need to build the connector to the bottom
									// then leave the loop, else draw the link to the bottom.
									if(nodeUIWorker == null) 
									{
										if(!ShouldDrawVerticalConnectorToBottom(nodeUI))
											break;

										linkUIElement = (NodeConnectorUIElement)UIElement.ExtractExistingElement(oldChildren,typeof(NodeConnectorUIElement),true);

										if ( linkUIElement == null )
											linkUIElement = new NodeConnectorUIElement( this );

										// The line continues below the indicator box, not from the
										// node's centre.
										if(hasExpIndicator) 
											vLinkTop = GetVConnectorBottom(nodeUI);

										linkUIElement.Rect = new Rectangle (
											horizPos,
											vLinkTop,
											tree.Indent,
											RectInsideBorders.Bottom - vLinkTop );							


										this.ChildElements.Add( linkUIElement ) ;
										break;
									}
									else 
									{
										vLinkTop = nodeUIWorker.Rect.Bottom;
										// The for loop's k++ then resumes the scan just after that
										// expanded parent.
										k = nodeUIWorker.Node.VisibleIndex;
										continue;
									}
								}
								else
									vLinkTop = GetVConnectorBottom(nodeUI);
							}

							// If this has a sibling below
							// and it does NOT meet the requirement to draw a stub to the elbow
							// we need to build the connector until the bottom.
							//
							if ( this.ShouldDrawVerticalConnectorToBottom( nodeUI ) )
							{
								// Without an element for a later sibling on screen, the line runs
								// to the bottom edge.
								TreeNodeUIElement nextNodeUI = this.GetNextNodeUIElement(node.Level, node.VisibleIndex, false);

								if ( nextNodeUI == null )
								{
									linkUIElement = (NodeConnectorUIElement)UIElement.ExtractExistingElement(oldChildren,typeof(NodeConnectorUIElement),true);

									if ( linkUIElement == null )
										linkUIElement = new NodeConnectorUIElement( this );

									if ( vLinkTop == -1 )
									{
										UltraTreeNode firstNode = (UltraTreeNode)tree.VisibleNodesArray[0];
										TreeNodeUIElement firstNodeUI = (TreeNodeUIElement)this.GetDescendant( typeof(TreeNodeUIElement), firstNode );

										if ( firstNodeUI != null && firstNode != null )
											vLinkTop = GetVConnectorTop(firstNodeUI);
										else
											vLinkTop = RectInsideBorders.Top;
									}

									linkUIElement.Rect = new Rectangle (
										horizPos,
										vLinkTop,
										tree.Indent,
										RectInsideBorders.Bottom - vLinkTop );							


									this.ChildElements.Add( linkUIElement ) ;
									// Nothing more at this level can be on screen, so the scan
									// stops here.
									break;
								}
									// If the last link top was -1 and we already added the top link
									// don't add the bottom link.
								else if ( vLinkTop != -1 )
								{
									linkUIElement = (NodeConnectorUIElement)UIElement.ExtractExistingElement(oldChildren,typeof(NodeConnectorUIElement),true);

									if ( linkUIElement == null )
										linkUIElement = new NodeConnectorUIElement( this );

		
									linkUIElement.Rect = new Rectangle(	horizPos,
										vLinkTop,
										tree.Indent,
										GetVConnectorTop(nodeUI) - vLinkTop );							

									this.ChildElements.Add( linkUIElement );
								}				
								
								// The next segment starts just below this node's centre or
								// indicator.
								if ( vLinkTop > -1 )
								{
									vLinkTop = GetVConnectorBottom(nodeUI);
								}
							}
						}
					} 

					// we need to add a full height vertical link to help
					// with scrolling if above the top node there 
					// is another one at the childGroupLevel
					if ( foundChildAtLevel == false )
					{
						// No node of this level was on screen. If a sibling above the top node
						// still has siblings after it, a full-height line is drawn across the
						// area.
						node = GetClosestNode(j, firstVisibleNodeIndex, true);

						if ( node != null  && node.Index < node.ParentNodesCollection.Count - 1 )
						{
						    linkUIElement = (NodeConnectorUIElement)UIElement.ExtractExistingElement(oldChildren,typeof(NodeConnectorUIElement),true);

							if ( linkUIElement == null )
							    linkUIElement = new NodeConnectorUIElement( this );

							// The x position is worked out from the level, because no element is
							// on screen at this level. With root lines hidden, level 1 sits at the
							// left edge.
							if (tree.ShowRootLines)
								horizPos = RectInsideBorders.Left + j * indent; 
							else
								horizPos = RectInsideBorders.Left + (j-1) * indent; 
							// adjust for the scroll offset
							horizPos -= tree.ScrollbarControl.HScrollPosition;

							linkUIElement.Rect = new Rectangle(
								horizPos,
								RectInsideBorders.Top,
								tree.Indent,
								RectInsideBorders.Height);							

							this.ChildElements.Add( linkUIElement ) ;
						}

					}
				}
			}
			return;
		}

		/// <summary>
		/// Scans visible nodes from visibleIndex, excluding that index itself, upward or downward,
		/// and returns the first one at the given level. It returns null if none is found or the
		/// scan would start past either end.
		/// </summary>
		private UltraTreeNode GetClosestNode(int level, int visibleIndex, bool previous)
		{
			if ( previous && visibleIndex == 0 )
				return null;

			UltraTree tree = this.Control as UltraTree;

			if ( false == previous && visibleIndex == tree.VisibleNodesManager.VisibleNodes.Count - 1 )
				return null;

			UltraTreeNode retVal = null;

			if ( previous )
			{
				for( int i = visibleIndex - 1 ; i >= 0; i-- )
				{
					retVal = tree.VisibleNodesManager.VisibleNodes[i] as UltraTreeNode;
					if ( retVal.Level == level )
						return retVal;
				}
			}
			else
			{
				for( int i = visibleIndex + 1; i < tree.VisibleNodesManager.VisibleNodes.Count; i++ )
				{
					retVal = tree.VisibleNodesManager.VisibleNodes[i] as UltraTreeNode;
					if ( retVal.Level == level )
						return retVal;
				}
			}

			return null;
		}

		/// <summary>
		/// Scans the child list for node elements at the level. Because the last match wins,
		/// previous returns the closest element above visibleIndex when elements are in visual
		/// order. Without previous it returns the last element below visibleIndex.
		/// </summary>
		private TreeNodeUIElement GetNextNodeUIElement(int level, int visibleIndex, bool previous)
		{
			if(level < 0) 
				return null;
			TreeNodeUIElement node = null;
			TreeNodeUIElement retVal = null;

			for(int i=0; i < this.ChildElements.Count; i++)
			{
				node = this.ChildElements[i] as TreeNodeUIElement;
				if(node!=null)
				{
					if(node.Node.Level == level && !previous && node.Node.VisibleIndex > visibleIndex)
						retVal = node;

					if(node.Node.Level == level)
					{
						if(previous && node.Node.VisibleIndex < visibleIndex)
							retVal = node;
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// The return at the end yields the last child element cast, not null, when nothing
		/// matches. That result may be an unrelated node element, or null if the last child is a
		/// connector.
		/// </summary>
		private TreeNodeUIElement GetNextExpandedNodeUIElement(int level, int visibleIndex)
		{
			if(level < 0) 
				return null;
			TreeNodeUIElement node = null;

			for(int i=0; i < this.ChildElements.Count; i++)
			{
				node = this.ChildElements[i] as TreeNodeUIElement;
				if(node!=null && node.Node.Level == level && node.Node.VisibleIndex > visibleIndex && node.Node.Expanded)
					return node;
			}

			return node;
		}

		// Helper routine to get the vertical coordinate for the connector
		//
		private static int GetVConnectorTop( TreeNodeUIElement nodeUI )
		{
			if ( null == nodeUI )
				return 0;

			int adjustment = 0;

			if ( nodeUI.Node.HasExpansionIndicator )
				adjustment = UltraTreeNode.EXPANSION_INDICATOR_WIDTH/2;

			// The connector meets the node at its vertical midpoint. For example, with Top = 40
			// and Height = 18 the midpoint is 49, and with an indicator of width 9 the result is
			// 45.
			return nodeUI.Rect.Top + nodeUI.Rect.Height/2 - adjustment;
		}

		// Helper routine to get the vertical coordinate for the connector
		//
		private static int GetVConnectorBottom( TreeNodeUIElement nodeUI )
		{
			if ( null == nodeUI )
				return 0;

			int adjustment = 0;

			if ( nodeUI.Node.HasExpansionIndicator )
				adjustment = UltraTreeNode.EXPANSION_INDICATOR_WIDTH/2;

			return nodeUI.Rect.Top + nodeUI.Rect.Height/2 + adjustment;
		}

		/// <summary>
		/// Returns true when the following nodes fill the area before a later sibling appears and
		/// the node is not its last viewable sibling. The line then has to run off the bottom edge.
		/// </summary>
		private bool ShouldDrawVerticalConnectorToBottom(TreeNodeUIElement nodeUI)
		{
			if (null == nodeUI)
				return false;

			UltraTree tree = nodeUI.Control as UltraTree;
			UltraTreeNode node = null;
			// Offset accumulates the heights of the following rows, starting at this node's bottom
			// edge.
			int Offset = nodeUI.Rect.Bottom;
			Rectangle rect = this.RectInsideBorders;

			// Now loop thru the following nodes and set a flag if needed.
			for ( int i = nodeUI.Node.VisibleIndex + 1; i < tree.VisibleNodesArray.Count; i++ )
			{
				node = tree.VisibleNodesArray[i] as UltraTreeNode;
				Offset += node.ItemHeightResolvedWithSpacing;

				if ( Offset >= rect.Bottom && !nodeUI.Node.IsLastViewableSibling ) 
					return true;

				// if we found a node at the same level then if it displayed we will return false.
				if ( node.Level == nodeUI.Node.Level && node.VerticalPosition < rect.Bottom)
					return false;
			}

			return false; // scrolled off bottom
		}

		/// <summary>
		/// Overridden. Blank since the background is not drawn by this element.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Overridden. Blank since the nodes ui elements will draw their own image.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// We don't need to draw anything since if an image was used
			// the tree node elements will draw it
		}

		/// <summary>
		/// Overridden. Blank since the nodes ui elements will draw their own text
		/// and the styles use the images and not the foreground bitmaps.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
		}
		
		/// <summary>
		/// Overriden. Returns none.
		/// </summary>
		/// <returns></returns>
		public override UIElementBorderStyle BorderStyle	
		{
			get
			{
				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Overriden. Returns no sides since we are overriding to manage drawing it ourself
		/// </summary>
		/// <returns></returns>
		public override Border3DSide BorderSides
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// Overridden. Always returns true
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}
	}
}
