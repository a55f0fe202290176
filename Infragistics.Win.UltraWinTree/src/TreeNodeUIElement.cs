using System;
using Infragistics.Win.UltraWinTree;
using System.Drawing.Design;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Represents a tree node UIElement.
	/// </summary>
	/// <seealso cref="UIElement"/>
    public class TreeNodeUIElement : UIElement
    {
		#region Constructor

		/// <summary>
		/// Initializes a new <b>TreeNodeUIElement</b>.
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
        public TreeNodeUIElement( UIElement parent ) : base(parent)
        {
        }
		#endregion Constructor     
	
		#region InitializeNode

        internal void InitializeNode( UltraTreeNode node )
        {
            this.PrimaryContext = node;
        }
		#endregion InitializeNode
	
		#region PrimaryContext
        public UltraTreeNode Node
        {
            get { return this.PrimaryContext as UltraTreeNode; }
        }
		#endregion PrimaryContext

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance.
		/// </summary>
		/// <param name="appearance">The AppearanceData that will be initialized.</param>
		/// <param name="requestedProps">The AppearancePropflags that track the unresolved properties of the AppearanceData.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            this.Node.ResolveAppearance( ref appearance, ref requestedProps );
        }

		#endregion InitAppearance

		#region DrawBackColor

        /// <summary>
        /// Draws the node backcolor within the specified clipping region.
        /// </summary>
        /// <param name="drawParams">The UIElementDrawParams that describe the drawing operation.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
			// rally item IG5856
			UltraTree tree = this.Control as UltraTree;

			// Outside full row select mode the back color is skipped here, leaving it to the node
			// area element.
			if ( null != tree && tree.IsInFullRowSelectMode )
			{
				// let the node area element draw the back color normally
				//
				base.DrawBackColor( ref drawParams );
			}
        }

		#endregion DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Draws the image background on this element.
		/// </summary>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
			// rally item IG5856
			UltraTree tree = this.Control as UltraTree;

			// Same rule as the back color: the background image is only drawn here in full row
			// select mode.
			if ( null != tree && tree.IsInFullRowSelectMode )
			{
				// let the node area element draw the back color normally
				//
				base.DrawImageBackground( ref drawParams  );
			}
        }

		#endregion DrawImageBackground

		#region PositionChildElements

        /// <summary>
        /// Positions child elements.
        /// </summary>
        protected override void PositionChildElements()
        {
			UltraTreeNode node = this.Node;
			int calculatedPreNodeAreaWidth = 0;


			// setup marble tile (used to be a blue line)
			//
			if ( null != node.Control )
				calculatedPreNodeAreaWidth = node.Control.Indent;

			// don't indent root level nodes if Control.ShouldIndentRootLevel
			// property is set to false
			if ( null == node.Control || ( node.IsRootLevelNode && !node.Control.ShouldIndentRootLevel ) )
				calculatedPreNodeAreaWidth = 0;


			Rectangle workingRect = this.Rect;
			int additionalOffset;

			// NAS90 IG specific - if FullRowSelect is turned on then
			// calculate and apply the proper horizontal offset for the
			// root level node. Remaining tree nodes adjustments will be
			// handled by the NodeSelectableAreaUIElement resulting in all
			// full row selection rectangles painted at the same right
			// indentation
			if ( null != node.Control && node.Control.IsInFullRowSelectMode )
			{
				// Level 0 and level 1 nodes get no extra shift, so with Indent 16 a node at Level
				// 3 moves right by 16 * 2 = 32 before the scroll position is taken off.
				additionalOffset = 0;
				if ( node.Level > 1 )
				{
					additionalOffset = node.Control.Indent * (node.Level-1);
				}

				// scroll the tree nodes when moving through the tree
				// with the keyboard up/down arrow keys
				//
				additionalOffset -= node.Control.ScrollbarControl.HScrollPosition;

				workingRect.Offset(additionalOffset, 0);
				// Width shrinks by the offset so the right edge stays fixed while the left edge
				// moves with the indentation.
				workingRect.Width -= additionalOffset;
			}

			
			// The old children are kept aside so ExtractExistingElement can reuse matching
			// elements instead of building new ones on every layout pass.
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			// if there is any tile space in the front of the node - calculate and
			// position
			if ( calculatedPreNodeAreaWidth > 0 )
			{                
				// get the rect to use
				Rectangle rect = workingRect;

				// The indent area takes the first Indent pixels of the row, and everything after
				// it is laid out to its right.
				rect.Width = calculatedPreNodeAreaWidth;

				// adjust the working rect for the node.Control itself
				workingRect.Width -= calculatedPreNodeAreaWidth;

				// move the rect over to the right of the marble tile before
				// calculating the "next" marble tile area
				workingRect.Offset( calculatedPreNodeAreaWidth, 0 );

				// NAS 6.2 Horizontal Scrolling
				// don't bothering adding if it won't be visible
				//
				if ( rect.IntersectsWith( this.Parent.Rect ) )
				{
					// get the marble tile from the cache
					//
					PreNodeAreaUIElement tileElement = (PreNodeAreaUIElement)ExtractExistingElement( oldElements, typeof( PreNodeAreaUIElement ), true );

					// see if there is a leftover one first
					//
					if ( null == tileElement )
					{
						// add one if needed
						tileElement = new PreNodeAreaUIElement(this);
					}

					// size and position the tile element
					//
					tileElement.Rect = rect;

					// add it to our child list
					//
					this.ChildElements.Add( tileElement);
				}
			}

			// position the options button element
			//
			if ( 
				node.IsStyleCheckBox ||
				node.IsStyleOptionButton
				)
			{
				Rectangle rect = workingRect;

				// With the 2 pixel lead and CHECKBOX_WIDTH as both sides, the box is square
				// however tall the row is.
				rect.X += 2 ;	// add a pixel up front for symmetry
				rect.Width = UltraTreeNode.CHECKBOX_WIDTH;
				rect.Height = UltraTreeNode.CHECKBOX_WIDTH;

				// NAS 6.2 Horizontal Scrolling
				// don't bothering adding if it won't be visible
				//
				if ( rect.IntersectsWith( this.Parent.Rect ) )
				{
					// determine if it'll be rendered as option buttons
					//
					if ( node.IsStyleOptionButton )
					{
						// get the options button element from the cache
						//
						NodeOptionButtonUIElement optionButtonElement =
							(NodeOptionButtonUIElement)ExtractExistingElement( oldElements, typeof( NodeOptionButtonUIElement ), true );

						// see if there is a leftover one first
						//
						if ( null == optionButtonElement )
						{
							// add one if needed
							optionButtonElement = new NodeOptionButtonUIElement(this);
						}

						// put it in the middle of the node area
						//
						rect.Y += (workingRect.Height - rect.Height) / 2 + 1;

						// size and position the tile element
						//
						optionButtonElement.Rect = rect;

						// set the checkstate to the correct value
						//
						optionButtonElement.CheckState = node.OptionButtonCheckState;

						// add it to our child list
						//
						this.ChildElements.Add( optionButtonElement);
					}
					else
					{
						// get the checkbox element from the cache
						//
						NodeCheckBoxUIElement optionButtonElement =
							(NodeCheckBoxUIElement)ExtractExistingElement( oldElements, typeof( NodeCheckBoxUIElement ), true );

						// see if there is a leftover one first
						//
						if ( null == optionButtonElement )
						{
							// add one if needed
							optionButtonElement = new NodeCheckBoxUIElement(this);
						}

						// put it in the middle of the node area
						//
						rect.Y += (workingRect.Height - rect.Height) / 2 + 1;

						// size and position the tile element
						//
						optionButtonElement.Rect = rect;					

						// NAS 6.2 Tri-State - Fixed 11/13/03
						// Make sure the ThreeState Property is set to true when drawing
						if( node.IsTriStateCheckBox )
							optionButtonElement.ThreeState = true;
										
						// set the checkstate to the correct value
						//
						optionButtonElement.CheckState = node.CheckedState;					
		

						// add it to our child list
						//
						this.ChildElements.Add( optionButtonElement);
					}
				}

			}


			// distance the reserved check box space (NAS v4.3)
			if (node.IsStyleCheckBox || node.ReserveCheckBoxSpaceResolved || node.IsStyleOptionButton)
			{
				// decrease the width of the rect by the width of the checkbox
				//
				// make sure there is adequate room between the checkbox and the text
				//
				workingRect.Width -= UltraTreeNode.CHECKBOX_WIDTH + 3;

				// move over the rect as well
				//
				workingRect.X += UltraTreeNode.CHECKBOX_WIDTH + 3;
			}
			
			// NAS 6.2 Horizontal Scrolling
			// don't bothering adding if it won't be visible
			//
			if ( workingRect.IntersectsWith( this.Parent.Rect ) )
			{

				// get the node control element from the cache
				//
				NodeSelectableAreaUIElement nodeControlElement =
					(NodeSelectableAreaUIElement)ExtractExistingElement( oldElements, typeof( NodeSelectableAreaUIElement ), true );

				// see if there is a leftover one first
				//
				if ( null == nodeControlElement )
				{
					// add one if needed
					nodeControlElement = new NodeSelectableAreaUIElement(this);
				}

				// force initializenode so dimensions will be accurate when drawing
				nodeControlElement.InitializeNode( node );

				// size and position the node control element
				//
				nodeControlElement.Rect = workingRect;

				// add it to our child list
				//
				this.ChildElements.Add( nodeControlElement);
			}


        }


		#endregion PositionChildElements

		#region DrawsFocusRect

		/// <summary>
		/// Overriden. This element draws it's own focus rect.
		/// </summary>
        protected override bool DrawsFocusRect 
		{
			get 
			{ 

				// if we haven't initialized this element yet then return
				if ( this.Control == null )
					return false;

				// This assumes the element belongs to an UltraTree once Control is set; another
				// control type leaves treeControl null.
				UltraTree treeControl = this.Control as UltraTree;

				// rally item IG5856
				return this.Node.IsActive && treeControl.IsInFullRowSelectMode;
			}
		}

		#endregion DrawsFocusRect

		#region OnDoubleClick

		/// <summary>
		/// Called when the left mousebutton is double clicked in the tree node area (includes the node control itself).
		/// </summary>
        protected override void OnDoubleClick(bool adjustableArea)
        {
			// A disabled node does no toggling and only gets the base double-click handling.
			if ( ! this.Node.EnabledResolved )
			{
				base.OnDoubleClick( adjustableArea );
				return;
			}

			// A double-click with Shift or Ctrl held never expands or collapses the node.
			if (( (int)Control.ModifierKeys & (int) Keys.Shift ) == (int) Keys.Shift ||
				( (int)Control.ModifierKeys & (int)Keys.Control) == (int) Keys.Control)
			{
				return;
			}

			// Any other NodeDoubleClickAction value leaves the node unchanged.
			if ( this.Node.NodeDoubleClickActionResolved == NodeDoubleClickAction.ToggleExpansion )
			{
				this.Node.Toggle();
				return;
			}

			if ( this.Node.NodeDoubleClickActionResolved == NodeDoubleClickAction.ToggleExpansionWhenExpansionIndicatorVisible )
			{
				// Nodes that have no expansion indicator are left as they are under this setting.
				if ( this.Node.HasExpansionIndicator )
					this.Node.Toggle();

				return;
			}
        }

		#endregion OnDoubleClick

		#region Enabled

		/// <summary>
		/// Override to return a value based on the relevant context instances.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				// An element whose context is not a node reports itself as disabled.
				if ( null == this.Node )
					return false;

				return this.Node.EnabledResolved;
			}
		}

		#endregion Enabled

		#region ContinueDescendantSearch

		/// <summary>
		/// The search only goes into this element when the first UltraTreeNode in the contexts is
		/// this element's node; with no node in the contexts every element is searched.
		/// </summary>
		protected override bool ContinueDescendantSearch( Type type, object[] contexts )
		{ 
			if ( null == contexts )
				return true;

			for( int i = 0; i < contexts.Length; i++ )
			{
				if ( contexts[i] is UltraTreeNode )
					return this.Node == (UltraTreeNode)contexts[i];
			}

			return true;
		}

		#endregion ContinueDescendantSearch

		#region IsAccessibleElement
		public override bool IsAccessibleElement
		{
			get { return true; }
		}
		#endregion //IsAccessibleElement

		#region AccessibilityInstance

		/// <summary>
		/// Returns the <see cref="AccessibleObject"/> of the element that will be returned when <see cref="System.Windows.Forms.Control.AccessibilityObject"/> is called
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				// Accessibility tools get the node's own accessible object rather than one built
				// for the element.
				return Node.AccessibilityObject;
			}
		}

		#endregion //AccessibilityInstance

    }
}
