using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinTree
{
	#region UltraTreeStreamer

	/// <summary>
	/// The data object used to describe a <see cref="UltraTree"/>.
	/// </summary>
	[ SerializableAttribute()
	, System.ComponentModel.EditorBrowsableAttribute(EditorBrowsableState.Advanced) ]
	public sealed partial class UltraTreeStreamer : ISerializable
	{
		/// <summary>
		/// When null, GetObjectData writes nothing, so the streamed data depends entirely on the
		/// tree.
		/// </summary>
		private UltraTree tree = null;
		
		internal bool allowKeyboardSearch;
		internal bool allowAutoDragScrolling = false;
		internal AppearanceHolder appearanceHolder;
		internal AppearancesCollection appearances = null;
		internal int autoDragExpandDelay;		
		internal UIElementBorderStyle borderStyle;		
		internal bool fullRowSelect;
		internal bool hideSelection;		
		internal int imagePadding;
		internal Color imageTransparentColor;		
		internal int indent;		
		internal Size leftImagesSize;
		internal Color expansionIndicatorColor;
		internal Color nodeConnectorColor;
		internal NodeConnectorStyle nodeConnectorStyle;		
		internal NodeLevelOverridesCollection nodeLevelOverrides = null;		
		internal TreeNodesCollection nodes;				
		internal Override overrideObj;
		internal string pathSeparator;
		internal Size rightImagesSize;
		internal Scrollbar scrollable;
		internal ScrollBarLook scrollbarLook;		
		internal bool showLines;
		internal bool showRootLines;


		#region DATA OBJECT IMPLEMENTATION
		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// nothing to serialize without a tree
			if(tree == null)
				return;

			// let the ultraTree serialize itself 
			tree.SerializationHelper( info, context );
		}
		#endregion DATA OBJECT IMPLEMENTATION
	}

	#endregion UltraTreeStreamer

	#region UltraTreeUIElement

	/// <summary>
	/// UIElement used to display the <see cref="UltraTree"/> Control and the child UIElement(s) responsible for displaying the <see cref="TreeNodesCollection"/>.
	/// </summary>
	public class UltraTreeUIElement : ControlUIElementBase
	{
		private UltraTree treeControl;

		internal UltraTreeUIElement( UltraTree control ) : base( control, control )
		{
			this.treeControl = control;
		}

		internal UltraTree TreeControl
		{
			get
			{
				return this.treeControl;
			}
		}

		/// <summary>
		/// Returns the border style for the UI Element.
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="ControlUIElementBase.BorderStyle"/> is overridden so that the border style
		/// of the tree control is returned, resolving the default to an inset border.</p>
		/// </remarks>
		/// <seealso cref="ControlUIElementBase.BorderStyle"/>
		/// <seealso cref="UIElement.BorderStyleResolved"/>
		/// <seealso cref="UltraTree.BorderStyle"/>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Themed borders are reported as Solid for every style except None, and that check
				// comes before Default is resolved.
				UIElementBorderStyle borderStyle = treeControl.BorderStyle;

				// For all border styles except borderless, return BorderStyle.Solid when the border is themed. 
				//
				if (this.IsBorderThemed && borderStyle != UIElementBorderStyle.None)
					return UIElementBorderStyle.Solid;

				if ( borderStyle == UIElementBorderStyle.Default )
					borderStyle = UIElementBorderStyle.Inset;

				return borderStyle;
			}
		}

		private bool IsBorderThemed
		{
			get
			{
				if (!this.UltraControl.SupportThemes     ||
					!XPThemes.IsThemeActive              )
					return false;

				// get the UltraTree
				UltraTree tree = this.TreeControl;

				// A transparent themed-element alpha on the tree's appearance turns off themed
				// borders even when themes are active.
				if (tree != null	&&
					tree.HasAppearance	&&
					tree.Appearance.ThemedElementAlpha == Alpha.Transparent)
					return false;

				return true;
			}
		}

		// This is needed to ensure that the Control appearance is used properly
		//
		/// <summary>
		/// Allocates and initializes an AppearanceData structure for the given request.
		/// </summary>
		/// <param name="appearance">AppearanceData object to be initialized.</param>
		/// <param name="requestedProps">Flags indicating which properties are being requested.</param>
		/// <seealso cref="UltraTree.ResolveAppearance(ref AppearanceData, ref AppearancePropFlags)"/>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.treeControl.ResolveAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Overridden. 
		/// Responsible for positioning child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection childElements = this.ChildElements;
			// The old children are held in a local so existing elements can be pulled out and
			// reused while the collection is rebuilt.
			this.childElementsCollection = null;

			// we need to position the NodeClientAreaUIElement, which the
			// underlying editor will draw on.
			// first get it from the child elemnts.
			NodeClientAreaUIElement nodeElem = (NodeClientAreaUIElement) UIElement.ExtractExistingElement( childElements, typeof(NodeClientAreaUIElement), true);
			
			// if the element is not found then create it.
			if ( nodeElem == null )
				nodeElem = new NodeClientAreaUIElement( this );

			nodeElem.DirtyChildElements( false );

			// first get our inner rect
			Rectangle innerTreeRect = this.RectInsideBorders;

			// Any failure while reading scrollbar sizes is ignored and leaves the inner rect at
			// full size.
			try
			{
				// The node area shrinks by the width of the vertical scrollbar and the height of
				// the horizontal one when they are shown, so the nodes never sit under a
				// scrollbar.
				if ( ((IScrollableControl)this.Control).IsScrollShown( ScrollBarType.vertical ))
					innerTreeRect.Width -= ((UltraTree)this.Control).ScrollbarControl.VScrollRect.Width;

				if ( ((IScrollableControl)this.Control).IsScrollShown( ScrollBarType.horizontal ))
					innerTreeRect.Height -= ((UltraTree)this.Control).ScrollbarControl.HScrollRect.Height;
			}
			catch
			{
			}
			
			// set the Node client area to the inner rect.
			nodeElem.Rect = innerTreeRect;

			// The node area is added before the scrollbars and the corner element, so they come
			// after it in the child list.
			base.ChildElements.Add(nodeElem);

			// let the node element verify its child elements
			nodeElem.VerifyChildElements();
			
			VerticalScrollbarUIElement vSBUIElem;
			
			if ( ((IScrollableControl)this.Control).IsScrollShown( ScrollBarType.vertical ))
			{
				// try to get the UIElement from the child elemnts collection
				// removing it if found
				vSBUIElem = (VerticalScrollbarUIElement) UIElement.ExtractExistingElement( childElements, typeof(VerticalScrollbarUIElement), true);
			
				// if the scrollbar wasn't found then add it.
				if ( vSBUIElem == null )
				{
					vSBUIElem = new VerticalScrollbarUIElement(
						this, TreeControl.ScrollbarControl.VerticalScroll );					
				}

				// Runs for both reused and new elements, so the tree reference and primary context
				// are always current.
				vSBUIElem.initialize( (UltraTree)this.Control );

				// get the vertical scrollbar rectangle
				Rectangle vSBRect = ((UltraTree)this.Control).ScrollbarControl.VScrollRect;

				vSBUIElem.Rect = vSBRect;

				base.ChildElements.Add(vSBUIElem);

				// Display Scrollbar
				treeControl.ShowScrollBar (ScrollBarType.vertical, true);
			}
			else
			{
				// Hide Scrollbar
				treeControl.ShowScrollBar (ScrollBarType.vertical, false);

				// get the element so that we can reset its scroll info
				VerticalScrollbarUIElement vSBUIElem1 = (VerticalScrollbarUIElement) UIElement.ExtractExistingElement( childElements, typeof(VerticalScrollbarUIElement), true);
				
				// A scrollbar that is hidden but was there before has its scroll info reset to
				// null, so it starts fresh if it is shown again.
				if ( vSBUIElem1 != null )
					vSBUIElem1.ResetScrollInfo();
			}
			
			HorizontalScrollbarUIElement hSBUIElem;
			
			if ( ((IScrollableControl)this.Control).IsScrollShown( ScrollBarType.horizontal ))
			{
				// try to get the UIElement from the child elemnts collection
				// removing it if found
				hSBUIElem = (HorizontalScrollbarUIElement) UIElement.ExtractExistingElement( childElements, typeof(HorizontalScrollbarUIElement), true);
			
				// if the scrollbar wasn't found then add it.
				if ( hSBUIElem == null )
				{
					hSBUIElem = new HorizontalScrollbarUIElement(
						this, TreeControl.ScrollbarControl.HorizontalScroll );					
				}

				hSBUIElem.initialize( (UltraTree)this.Control );

				hSBUIElem.Rect = ((UltraTree)this.Control).ScrollbarControl.HScrollRect;

				base.ChildElements.Add(hSBUIElem);

				// Display Scrollbar
				treeControl.ShowScrollBar (ScrollBarType.horizontal, true);
			}
			else
			{
				// Hide Scrollbar
				treeControl.ShowScrollBar (ScrollBarType.horizontal, false);

				// get the element so that we can reset its scroll info
				HorizontalScrollbarUIElement hSBUIElem1 = (HorizontalScrollbarUIElement) UIElement.ExtractExistingElement( childElements, typeof(HorizontalScrollbarUIElement), true);
				
				if ( hSBUIElem1 != null )
					hSBUIElem1.ResetScrollInfo();
			}

			// Only display the intersection when the scrollbar control says so
			if (treeControl.ScrollbarControl.ShowIntersectionElement)
			{
				Rectangle intersectionRect = treeControl.ScrollbarControl.IntersectionElementRect;

				// try to get the UIElement from the child elemnts collection
				// removing it if found
				ScrollbarIntersectionUIElement isElement = (ScrollbarIntersectionUIElement) UIElement.ExtractExistingElement( childElements, typeof(ScrollbarIntersectionUIElement), true);
				
				// if the element wasn't found then add it.
				if ( isElement == null )
					isElement = new ScrollbarIntersectionUIElement( this );

				base.ChildElements.Add(isElement);

				// The rect is set after the element is added; it comes from the scrollbar control,
				// not from the inner rect.
				isElement.Rect = intersectionRect;
			}			
		}

		#region OnPreMouseDown

		/// <summary>
		/// Overridden. Called when a mouse down occurs and before the mouse message has been pumped through the UIElement hierarchy.
		/// </summary>
		/// <param name="msgInfo">Ref param to a MouseMessageInfo that was used to initiate the mouse event.</param>
		/// <returns>Return false if the base class method should be called. Owtherwise return true to indicate that the message was handled.</returns>
		/// <remarks>This method is overridden so that the tree control gets focus when the element is enabled
		/// and the control does not already contain the focus.</remarks>
		protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			// set the focus if it isn't there already.
			if ( this.Enabled && false == this.Control.ContainsFocus )
			{
				// Any failure to assert the permission or take focus is swallowed, and the mouse
				// message still goes on.
				try
				{
					// Assert the UI permission for our own controls. This 
					// is required when run under VS.NET since they break into the
					// build process to designtime load the assembly and then use
					// FormDesigner to dynamically create a form and within in drops controls on it
					if (Shared.DisposableObject.HasSamePublicKey(this.Control.GetType()))
					{						
						UIPermission perm = new UIPermission( UIPermissionWindow.AllWindows );
						perm.Assert();
					}
					this.Control.Focus();
				}
				catch ( System.Exception ){}
			}				

			// Always false so the base mouse handling still runs after focus is set.
			return false;
		}

		#endregion OnPreMouseDown

		#region Added PerformAction method

		/// <summary>
		///	Returns the KeyActionMappings instance from the tree control
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get
			{
				return treeControl.GetKeyActionMappings();
			}
		}

		/// <summary>
		/// Attempts to perform one of the actions that is bindable to a key.  
		/// </summary>
		/// <param name="actionCode">Enum that specifies the action that should be performed</param>
		/// <param name="shiftKeyDown">True if shift was down when the key action was triggered</param>
		/// <param name="ctlKeyDown">True if control was down when the key action was triggered</param>
		/// <returns>True if the action was performed, False otherwise</returns>
		protected override bool PerformKeyAction(System.Enum actionCode, bool shiftKeyDown, bool ctlKeyDown)
		{
			// Delegate the handling to the Tree control
			return treeControl.PerformKeyAction(actionCode, shiftKeyDown, ctlKeyDown);
		}
		#endregion Added PerformAction method



		/// <summary>
		/// Overridden. Returns a value which can be used to track when the UIElement
		/// will need refreshing.
		/// </summary>
		protected override long CurrentState
		{
			get
			{
				return this.treeControl.GetCurrentState();
			}
		}

		#region OnFontChanged

		/// <summary>
		/// Called when the font resolution has changed and bumps the metrics version.
		/// </summary>
		protected override void OnFontChanged()
		{
			this.treeControl.BumpMetricsVersion();
			base.OnFontChanged();
		}

		#endregion OnFontChanged

		#region SupportsVerticalMousePanning

		/// <summary>
		/// Overridden. 
		/// </summary>
		protected override bool SupportsVerticalMousePanning
		{
			get
			{
				UltraTree utv = this.Control as UltraTree;
				// Vertical panning is only offered when some visible nodes are out of view.
				return utv.AllVisibleNodesAreInView == false;
			}
		}

		#endregion SupportsVerticalMousePanning

		#region SupportsHorizontalMousePanning

		/// <summary>
		/// Overridden. 
		/// </summary>
		protected override bool SupportsHorizontalMousePanning
		{
			get 
			{ 
				// Look for a non scrolled out horizontal scrollbar element. If one is found
				// then return true indicating that we can pan horizontally
				if (null != base.ControlElement.GetDescendant(typeof(HorizontalScrollbarUIElement)))
					return true;

				return false;
			}
		}


		/// <summary>
		/// Overridden by derived classes to perform the actual horizontal scrolling
		/// </summary>
		protected override void OnMousePanHorizontal(int delta)
		{
			int newPosition = this.treeControl.ScrollbarControl.HScrollPosition + delta;
			ScrollBarInfo info = this.treeControl.ScrollbarControl.HorizontalScroll;

			// Clamped to the range 0 to MaximumDragValue; for example, position 90 with delta 20
			// and a maximum of 100 gives 100.
			if (newPosition > info.MaximumDragValue)
				newPosition = info.MaximumDragValue;
			else if (newPosition < 0)
				newPosition = 0;

			// No scroll event is raised when the clamp leaves the position unchanged.
			if (newPosition != this.treeControl.ScrollbarControl.HScrollPosition)
			{
				this.treeControl.ScrollbarControl.HScrollPosition = newPosition;

				// A delta of zero cannot get here, because the position would not change.
				ScrollEventType eventType = delta > 0 ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement;
				ScrollEventArgs e = new ScrollEventArgs(eventType, newPosition);
				this.treeControl.ScrollbarControl.OnHorizontalScroll(null, e);
			}
		}
		#endregion SupportsHorizontalMousePanning

		#region OnMousePanVertical

		/// <summary>
		/// Overriden. Called when vertical panning is active and the mouse has moved
		/// </summary>
		protected override void OnMousePanVertical(int delta)
		{
			// each line of scrolling is 12 pixels
			//
			int lineScrolls = delta / 12;

			// Integer division drops partial lines: a delta of 30 gives 2 lines and a delta of -11
			// gives 0. This reads TopNode without a null check, so a top node must exist.
			int newTopNodeIndex = this.treeControl.TopNode.VisibleIndex + lineScrolls;

			// Clamped to the visible node range 0 to Count - 1.
			if (newTopNodeIndex < 0)
				newTopNodeIndex = 0;
			else if (newTopNodeIndex > this.treeControl.VisibleNodesArray.Count - 1)
				newTopNodeIndex = this.treeControl.VisibleNodesArray.Count - 1;

			if (newTopNodeIndex != this.treeControl.TopNode.VisibleIndex)
			{
				ScrollEventType eventType = lineScrolls > 0 ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement;
				ScrollEventArgs e = new ScrollEventArgs(eventType, newTopNodeIndex);
				// Only the event is raised here; unlike horizontal panning, no position is set
				// directly, so the scroll handler has to move the top node.
				this.treeControl.ScrollbarControl.OnVerticalScroll(null, e);
			}
		}
		#endregion OnMousePanVertical

		
		#region InkProvider Support

 
		/// <summary>
		/// Changes to the InkProviderRegistration should cause us to dirty our associated metrics so that the ink buttons that are reserving 
		/// space can be positioned appropriately.
		/// </summary>
		protected override void OnInkProviderRegistrationChanged(IInkProvider inkProvider, int inkProviderListVersion) 
		{
			this.treeControl.BumpMetricsVersion();

			base.OnInkProviderRegistrationChanged(inkProvider, inkProviderListVersion);
		}

		/// <summary>
		/// Changes to the InkProvider's registration.IsActive property should cause us to refresh our child display elements.
		/// </summary>
		protected override void OnInkProviderStateChange(bool invalidate) 
		{
			this.treeControl.BumpMetricsVersion();

			base.OnInkProviderStateChange(invalidate);
		}
 
		#endregion InkProvider Support


		#region PaintElement

		/// <summary>
		/// Overridden. Provides a hook where the element may draw itself.
		/// The drawParams argument provides information about the state of the
		/// element and some helper methods that can be used during painting.
		/// </summary>
		/// <param name="drawParams">A <see cref="UIElementDrawParams"/> structure that provides information on how to draw the element.</param>
		/// <returns>True if the element has completely drawn itself or false to have the framework draw its child elements also.</returns>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			// Draw the UltraTree using XP themes
			//
			if (this.BorderStyle == UIElementBorderStyle.None)
				return false;

			// call DrawBackColor so that opacity is drawn.
			//
			this.DrawBackColor(ref drawParams);

			// call DrawImageBackground so that the background image is drawn.
			//
			this.DrawImageBackground(ref drawParams);
	
			// call the DrawBackground method of the XPThemes.
			//
			return XPThemes.TreeView.DrawBackground(true, ref drawParams, this.Rect, drawParams.InvalidRect);
		}

		#endregion PaintElement

    }
	
	#endregion UltraTreeUIElement

	#region VerticalScrollbarUIElement

	/// <summary>
	/// UIElement used to display the VScrollbar.
	/// </summary>
	public class VerticalScrollbarUIElement : ScrollBarUIElement
	{
		private UltraTree ultraTree = null;

		internal VerticalScrollbarUIElement( UIElement parent, ScrollBarInfo scrollInfo ): base( parent, scrollInfo )
		{
		}

		internal void initialize( UltraTree ultraTree)
		{
			this.ultraTree = ultraTree;
			this.PrimaryContext = ultraTree;
		}

		/// <summary>
		/// Returns the UltraTree component.
		/// </summary>
		public UltraTree UltraTree
		{
			get
			{
				return this.ultraTree;
			}
		}


		/// <summary>
		/// Internal method used to force a reinitialization by passing a null value
		/// </summary>
		internal void ResetScrollInfo()
		{
			// Passing null makes the base element reinitialize its scroll info.
			this.Reset( null );
		}
	
	}

	#endregion VerticalScrollbarUIElement

	#region VisibleNodesManager

	/// <summary>
	/// Keeps the flattened, ordered list of nodes that can be viewed, with each node's VisibleIndex
	/// matching its slot (-1 when hidden), together with the total height and widest extent used
	/// for scrolling.
	/// </summary>
	internal class VisibleNodesManager
	{
		private UltraTree treeControl;		
		/// <summary>
		/// Arraylist which encapsulates the UltraTreeNode objects that are currently visible.  
		/// </summary>
		private System.Collections.ArrayList visibleNodes;
		/// <summary>
		/// If true, indicates that the visibleNodesArray object needs to be recreated.
		/// </summary>
		private bool isDirty = false;

		private Size scrollSize;
		private bool isScrollSizeDirty = false;
							
		/// <summary>
		/// Prevents re-entrant
		/// </summary>
		private bool isInReinitialize = false;

		internal VisibleNodesManager( UltraTree treeControl )
		{
			this.treeControl = treeControl;
			this.isDirty = true;
		}

		/// <summary>
		/// Cleans up and rebuilds the arraylist of visible nodes.
		/// </summary>
		internal void Reinitialize()
		{
			// if the array list has been instantiated then clear it
			// and begin the process of adding nodes to it based upon
			// whether they are visible or not.
			if ( this.visibleNodes != null )
			{
				// prevent re-entrant
				//
				if (this.isInReinitialize)
					return;

				try
				{
					// prevent re-entrant
					//
					this.isInReinitialize = true;


					// The scroll size is reset together with the list, so the running totals added
					// below match the new contents.
					this.visibleNodes.Clear();;

					// since we are going to be looking at the actual lengths of text, we need to
					// enable graphics caching so that we don't have to do unnecessary font
					// handle creation and querying
					//
					DrawUtility.BeginGraphicsCaching();
					try
					{
						this.scrollSize.Height = 0;
						this.scrollSize.Width = 0;
						this.isScrollSizeDirty = false;

						// The old top index is read before the rebuild so the top node can be
						// restored afterwards.
						int topVisibleNode = this.treeControl.TopNode != null  
							? this.treeControl.TopNode.VisibleIndex 
							: 0;

						UltraTreeNode node;
						TreeNodesCollection nodes = this.treeControl.Nodes;
						for (int i = nodes.Count, index = 0; index < i; index++)
						{
							node = nodes[index];

							// Root nodes are checked only against VisibleResolved. Their children
							// are still walked either way, and IsNodeViewable hides them when an
							// ancestor is hidden or collapsed.
							if (false == node.VisibleResolved)
							{
								node.VisibleIndex = -1;
							}
							else
							{
								// ArrayList.Add returns the new slot, so VisibleIndex equals the
								// position in the list.
								node.VisibleIndex = this.visibleNodes.Add( node );

								this.scrollSize.Height += node.ItemHeightResolvedWithSpacing;
								// The width is the widest right edge; a node at OverallLeft 40
								// with width 100 counts as 140.
								this.scrollSize.Width = Math.Max(this.scrollSize.Width, node.Size.Width + node.OverallLeft);
							}

							if (node.HasNodes)
								this.ProcessDescendantNodes( node );
						}

						// The scrollbars must be recalculated before the top node is checked,
						// since that check depends on the new ranges.
						this.DirtyScrollbars();

						// Don't reset the top node when the tree is not vertically scrolled.
						this.treeControl.VerifyTopNode(topVisibleNode);

						this.treeControl.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder,  -1 ) ;
					}
					finally
					{
						DrawUtility.EndGraphicsCaching();
					}				
				}
				finally
				{
					this.isInReinitialize = false;
				}
			}

		}

		/// <summary>
		/// Adds viewable descendants depth-first in display order. It uses the VisibleNodes
		/// property, so it must only run while the isDirty flag is already false.
		/// </summary>
		private void ProcessDescendantNodes( UltraTreeNode node )
		{
			// if no child nodes are present then return
			if ( node.HasNodes == false )
				return;
			
			// loop through the children collection and add them to the
			// arraylist if they are visible.
			UltraTreeNode childNode;
			TreeNodesCollection childNodes = node.Nodes;
			for (int i = childNodes.Count, index = 0; index < i; index++)
			{
				childNode = childNodes[index];
				if ( this.IsNodeViewable( childNode ))
				{
					childNode.VisibleIndex = this.VisibleNodes.Add( childNode );
					
					this.scrollSize.Height += childNode.ItemHeightResolvedWithSpacing;
					this.scrollSize.Width = Math.Max(
						this.scrollSize.Width, childNode.Size.Width + childNode.OverallLeft);
				}
				else
				{
					childNode.VisibleIndex = -1;
				}

				// Recurse into current child node if it
				// has descendants
				//
				if ( childNode.HasNodes )
					ProcessDescendantNodes( childNode );
			}
		}


		/// <summary>
		/// Returns an arraylist reference to the visible nodes.  This is recreated
		/// if isDirty is True.
		/// </summary>
		internal System.Collections.ArrayList VisibleNodes
		{
			get
			{
				// The starting capacity is the full node count plus 500 spare slots, so growth is
				// rare.
				if ( this.visibleNodes == null )
					this.visibleNodes = new ArrayList(this.TotalNodeCount + 500);

				// The flag is cleared before Reinitialize so that reads of VisibleNodes made
				// during the rebuild do not start it again.
				if ( this.isDirty == true )
				{
					// set the flag back to false
					this.isDirty = false;
					this.Reinitialize();

					// Bump the vertical position version since the visible nodes array has changed.
					//
					treeControl.VerticalPositionVersion++;
				}
				else if ( this.isScrollSizeDirty )
					this.RecalulateScrollSize();


				return this.visibleNodes;
			}
		}

		/// <summary>
		/// Returns/sets a bool which indicates whether the treenode array is in need of 
		/// rebuilding.
		/// </summary>
		internal bool IsDirty
		{
			get
			{
				return this.isDirty;
			}
			set
			{
				this.isDirty = value;
			}
		}

		/// <summary>
		/// Returns/sets a bool which indictaes whether the scroll size of the UltraTree is in need of 
		/// rebuilding.
		/// </summary>
		internal bool IsScrollSizeDirty
		{
			get
			{
				return this.isScrollSizeDirty;
			}
			set
			{
				this.isScrollSizeDirty = value;
			}
		}

		private void RecalulateScrollSize()
		{
			// The flag is cleared first; the loop reads VisibleNodes, which would otherwise call
			// this method again.
			if ( this.isScrollSizeDirty == false )
				return;

			this.isScrollSizeDirty = false;

			this.scrollSize.Height = 0;
			this.scrollSize.Width = 0;

			UltraTreeNode node;

			// loop through the visibleNodes array and get the total height and
			// find the greatest node width of the visible nodes.
			for ( int i = 0; i < this.VisibleNodes.Count; i++ )
			{
				node = (UltraTreeNode)this.VisibleNodes[ i ];

				this.scrollSize.Height += node.ItemHeightResolvedWithSpacing;
				this.scrollSize.Width = Math.Max( 
					this.ScrollSize.Width, node.Size.Width + node.OverallLeft );
			}

			this.treeControl.ScrollbarControl.SetHScrollbarDirty( true );
			this.treeControl.ScrollbarControl.SetVScrollbarDirty( true );

			this.treeControl.ScrollbarControl.RecalcHScroll();
			this.treeControl.ScrollbarControl.RecalcVScroll();
		}

		/// <summary>
		/// Returns the total number of nodes in the tree.
		/// </summary>
		internal int TotalNodeCount
		{
			get
			{		
				// iterate through the nodes
				int count = 0;
				UltraTreeNode node;
				TreeNodesCollection nodes = this.treeControl.Nodes;
				int nodesCount = nodes.Count;
				for(int i = 0; i < nodesCount; i++)
				{
					node = nodes[i];
					// Total is roots plus all descendants; for example, 2 roots with 3 and 0
					// descendants gives 5.
					count += this.GetNumberOfDescendants(node);
				}

				// return the total node count
				return count + nodesCount;
			}
		}

		private int GetNumberOfDescendants( UltraTreeNode node )
		{
			if ( node.HasNodes == false )
				return 0;

			int count = node.Nodes.Count;
			int total = 0;
			for ( int i = 0; i < count; i++ )
			{
				total += this.GetNumberOfDescendants( node.Nodes[i] );
			}

			return total + count;
		}

		internal bool IsNodeViewable( UltraTreeNode node )
		{
			if ( node == null || false == node.VisibleResolved ) 
				return false;

			// Only return true if the node has no parents, or all 
			// parents are expanded and visible.
			//
			if ( node.Parent == null )
				return node.VisibleResolved; 

			for ( UltraTreeNode temp = node.Parent; temp != null; temp = temp.Parent )
			{
				if ( !temp.Expanded || false == temp.VisibleResolved )
					return false;
			}
			return true;
		}

		internal Size ScrollSize
		{
			get
			{
				return this.scrollSize;
			}
		}

		/// <summary>
		/// Like ProcessDescendantNodes but collects into the given list and does not set
		/// VisibleIndex; the caller sets it after inserting the list.
		/// </summary>
		private void GetViewableDescendantNodes( UltraTreeNode node, ref System.Collections.ArrayList list )
		{
			// if no child nodes are present then return
			if ( node.HasNodes == false )
				return;
			
			// loop through the children collection and add them to the visible
			// nodes array if they are visible

			UltraTreeNode childNode;
			int count = node.Nodes.Count;
			for ( int i = 0; i < count; i++ )
			{
				childNode = node.Nodes[ i ];
				if ( IsNodeViewable( childNode ))
				{
					list.Add( childNode );

					this.scrollSize.Height += childNode.ItemHeightResolvedWithSpacing;
					this.scrollSize.Width = Math.Max( this.ScrollSize.Width, childNode.Size.Width + childNode.OverallLeft );
				}
				else
				{
					childNode.VisibleIndex = -1;
				}

				// Recurse into current child node if it
				// has descendant nodes.
				//
				if ( childNode.HasNodes )
					this.GetViewableDescendantNodes( childNode, ref list );
			}
		}

		/// <summary>
		/// Updates the list in place for one expand or collapse instead of rebuilding it. The node
		/// must already hold its correct VisibleIndex.
		/// </summary>
		internal void ProcessExpandedStateChanged( UltraTreeNode node, bool expand )
		{
			int totalChildNodeCount = 0;
			UltraTreeNode tmpNode = null;
			
			if ( expand == false )
			{
				// Collapsing
				//
				bool guessAtEndScrollWidth = false;

				// Calculate nodes which are being collapsed and hidden.
				// 
				for ( int i = node.VisibleIndex + 1; i < this.VisibleNodes.Count; i++ )
				{
					tmpNode = (UltraTreeNode)this.VisibleNodes[i];
					if ( tmpNode.Level > node.Level )
					{
						tmpNode.VisibleIndex = -1;

						totalChildNodeCount++;
						this.scrollSize.Height -= tmpNode.ItemHeightResolvedWithSpacing;

						// If a removed node set the current maximum width, the width has to be
						// found again from the nodes that remain.
						if ( tmpNode.Size.Width + tmpNode.OverallLeft == this.scrollSize.Width )
							guessAtEndScrollWidth = true;
					}

					if ( tmpNode.Level <= node.Level )
						break;
				}

				// One range removal covers every descendant counted above, because they are all in
				// a row.
				this.VisibleNodes.RemoveRange( node.VisibleIndex + 1, totalChildNodeCount );

				if ( guessAtEndScrollWidth )
				{
					// Must loop over all the nodes now and calculate the scroll width.
					//
					this.scrollSize.Width = 0;

					// This loop also renumbers every node, so no separate renumbering pass is
					// needed on this path.
					for ( int i = 0; i < this.VisibleNodes.Count; i++ )
					{
						tmpNode = (UltraTreeNode)this.VisibleNodes[ i ];
						tmpNode.VisibleIndex = i;

						this.scrollSize.Width = Math.Max( this.scrollSize.Width, tmpNode.Size.Width + tmpNode.OverallLeft );
					}
				}				
				else
				{
					// otherwise just update the visible index of node which come after 
					// the node that's being collapsed.
					//
					for ( int i = node.VisibleIndex + 1; i < this.VisibleNodes.Count; i++ )
					{
						tmpNode = (UltraTreeNode)this.VisibleNodes[ i ];
						tmpNode.VisibleIndex = i;
					}
				}

				// Update the scroll bar range
				//
				this.DirtyScrollbars( );			
			}
			else
			{
				// Expanding
				//
				totalChildNodeCount += this.GetNumberOfDescendants( node );
				ArrayList list = new ArrayList( totalChildNodeCount );
				this.GetViewableDescendantNodes( node, ref list );

				this.VisibleNodes.InsertRange( node.VisibleIndex + 1, list );

				// Nodes after the insertion point are renumbered. Height is not added on this
				// path; GetViewableDescendantNodes already added it.
				for ( int i = node.VisibleIndex + 1; i < this.VisibleNodes.Count; i++ )
				{
					tmpNode = (UltraTreeNode)this.VisibleNodes[ i ];
					tmpNode.VisibleIndex = i;

					this.scrollSize.Width = Math.Max( this.scrollSize.Width, tmpNode.Size.Width + tmpNode.OverallLeft );
				}
				
				// Update the scroll bar range
				//
				this.DirtyScrollbars( );
			}
		}

		private void DirtyScrollbars( )		
		{
			this.treeControl.ScrollbarControl.SetHScrollbarDirty( true );  
			this.treeControl.ScrollbarControl.SetVScrollbarDirty( true );

			this.treeControl.ScrollbarControl.RecalcHScroll();
			this.treeControl.ScrollbarControl.RecalcVScroll();
		}
	}

	#endregion VisibleNodesManager

	#region Delegates

	/// <summary>
	/// Delegate for handling the AfterCopy event.
	/// </summary>
	public delegate void AfterCopyEventHandler( object sender, AfterCopyEventArgs e );

	/// <summary>
	/// Delegate for handling the AfterCut event.
	/// </summary>
	public delegate void AfterCutEventHandler( object sender, AfterCutEventArgs e );

	#endregion Delegates

}
