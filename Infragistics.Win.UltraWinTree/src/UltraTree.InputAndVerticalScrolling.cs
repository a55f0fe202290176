/*
 * Handles keyboard, mouse, wheel and drag-and-drop input for the tree control, and performs its
 * vertical scrolling. Key events go to the active node's embedded editor when that editor cannot
 * take focus itself; otherwise typed characters drive an incremental node search whose text a
 * timer clears. Drag operations set a flag and start a hover timer so the node under the pointer
 * can be expanded, and pointer positions near the edges step the scrollbars. Vertical scrolling
 * either repaints the whole tree or, when the background allows, shifts the drawn pixels by the
 * heights of the nodes scrolled past and repaints only the uncovered strip. The tooltip and timers
 * are created on demand and released in Dispose.
 */
using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Security;
using System.Security.Permissions;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinTree.Design;


namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A custom Win Control that provides a hierarchical, tree-like structure for navigation.
	/// </summary>
	public partial class UltraTree : Infragistics.Win.UltraControlBase, Infragistics.Shared.IUltraLicensedComponent,
		Infragistics.Win.ISelectionManager, ISupportInitialize, IScrollableControl, ISilentTextBoxOwner,
		IImageListProvider
	{
		#region ImageTransparentColor
		/// <summary>
		/// Gets/sets the transparent color for the node/cell image.
		/// </summary>
		[LocalizedDescription("LD_UltraTree_P_ImageTransparentColor")]
		[LocalizedCategory("LC_Appearance")]
		public Color ImageTransparentColor
		{
			get
			{
				return this.imageTransparentColor;
			}
			set
			{
				// The notification is raised only on a real change, so setting the same color
				// twice does not redraw. Color.Transparent is the "no transparent color" value: it
				// is the serialization default and makes ApplyTransparentColor do nothing.
				if ( value != this.imageTransparentColor )
				{
					this.imageTransparentColor = value;
					this.NotifyPropChange( PropertyIds.ImageTransparentColor );
				}
			}
		}

		/// <summary>
		/// Returns true if the 'ImageTransparentColor' property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeImageTransparentColor()
		{
			return this.imageTransparentColor != Color.Transparent;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = Color.Transparent;
		}
		#endregion //ImageTransparentColor

		#region OnMouseEnterElement

		protected override void OnMouseEnterElement( UIElementEventArgs e )
		{
			// A tip is shown for at most one node at a time; showingTipForNode records it so that
			// OnMouseLeaveElement knows to hide the tooltip. No tip is offered while the active
			// node is being edited.
			if ( this.showingTipForNode == null )
			{
				if ( this.ActiveNode == null || !this.ActiveNode.IsEditing )
				{
					UIElement uiElement = e.Element;

					if ( uiElement is NodeTextUIElement || uiElement is EmbeddableUIElementBase )
					{
						NodeSelectableAreaUIElement nodeElement = uiElement.GetAncestor( typeof( NodeSelectableAreaUIElement ) ) as NodeSelectableAreaUIElement;

						if ( nodeElement != null && nodeElement.Node != null )
						{
							UltraTreeNode node = nodeElement.Node;

							// The node is remembered only when ShowTooltipIfNeeded reports that a
							// tip was shown; if the text fits, showingTipForNode stays null and a
							// later element can still show one.
							if ( node.TipStyleNodeResolved != TipStyleNode.Hide && node.ShowTooltipIfNeeded() )
							{
								this.showingTipForNode = node;
							}
						}
					}
				}
			}

			// When the event is suppressed, the base handler is skipped and the event is not
			// raised, but the tooltip handling above has already run.
			if ( !this.EventManager.CanFireEvent( TreeEventIds.MouseEnterElement ) )
				return;
			
			base.OnMouseEnterElement( e );
		}

		#endregion OnMouseEnterElement

		#region OnMouseLeaveElement
		
		protected override void OnMouseLeaveElement( UIElementEventArgs e )
		{
			// Only leaving a node text or embeddable element hides the tip. These are the same
			// element kinds that can show it in OnMouseEnterElement, so moving over other parts of
			// the node keeps the tip visible.
			if ( this.showingTipForNode != null )
			{
				if ( this.ActiveNode == null || !this.ActiveNode.IsEditing )
				{
					UIElement uiElement = e.Element;

					//otherwise only hide on mouse leaving objects which might have shown tooltips
					if ( uiElement is NodeTextUIElement || uiElement is EmbeddableUIElementBase )
					{
						this.showingTipForNode = null;
						this.ToolTip.Hide();
					}
				}
			}

			if ( !this.EventManager.CanFireEvent( TreeEventIds.MouseLeaveElement ) )
				return;

			base.OnMouseLeaveElement( e );

		}
		#endregion OnMouseLeaveElement
		
		#region IsInputChar
		protected override bool IsInputChar( char charCode )
		{
			// Alt plus a character returns false so the character is handled as a dialog
			// character, such as a form mnemonic. Every other character counts as input and
			// reaches OnKeyPress, which feeds the keyboard search.
			if ( (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Alt) == System.Windows.Forms.Keys.Alt )
				return false;
			
			return true;
		}
		#endregion IsInputChar

		#region OnKeyPress

		/// <summary>
		/// Processes a keypress.
		/// </summary>
		protected override void OnKeyPress( System.Windows.Forms.KeyPressEventArgs e )
		{
			base.OnKeyPress( e );

			if ( e.Handled )
				return;

			UltraTreeNode node = this.ActiveNode;

			// An editor that cannot take focus never receives keyboard messages itself, so while
			// it is in edit mode the tree hands the key press to it through EditorOwner and marks
			// it handled.
			if ( node != null && node.IsEditing )
			{
				EmbeddableEditorBase editor = node.EditorResolved;
				
				if ( editor != null && editor.IsInEditMode && editor.CanFocus == false && editor.Focused == false )
				{
					this.EditorOwner.RaiseKeyPress( e );
					e.Handled = true;
				}
			}

			// Incremental search runs only when a node is active and not being edited. Characters
			// build up in keyboardSearchString until the keyboard timer fires and clears it.
			if ( this.ActiveNode != null && !this.ActiveNode.IsEditing && this.allowKeyboardSearch )
			{
				
				// search
				//
				this.keyboardSearchString += e.KeyChar;

				node = this.FindNodeFromActiveNode( this.keyboardSearchString );

				// not found, try with first letter
				//
				if ( node == null )
				{
					// If the whole accumulated string has no match, the search restarts from this
					// character alone. Example: after "ab" matched, typing "x" tries "abx"; if
					// that fails, it searches "x" and keeps "x" as the new search text.
					this.keyboardSearchString = e.KeyChar.ToString();
					node = this.FindNodeFromActiveNode( this.keyboardSearchString );
				}
				
				int countChars = this.keyboardSearchString.Length;

				bool shouldScroll = true;
				string found, foundSearch;
				
				// Selection moves only if the found node's text does not share the typed prefix
				// with the active node. Example: active "Apple", found "Apricot", search "ap":
				// both prefixes are "ap" in lower case, so shouldScroll is false and the selection
				// stays. A one-character search always moves.
				if ( node != null && countChars > 1 && countChars <= node.Text.Length && countChars <= this.ActiveNode.Text.Length )
				{
					found = node.Text.Substring( 0, countChars ).ToLower( CultureInfo.CurrentCulture );
					foundSearch = this.ActiveNode.Text.Substring( 0, countChars ).ToLower( CultureInfo.CurrentCulture );
					
					// if the found and searched are equal, we're trying to cycle
					// thru nodes, so check whether we should scroll it in view
					//
					if ( found == foundSearch )
						shouldScroll = false;
				}
				
				if ( node != null )
				{
					if ( shouldScroll )
					{
						// Change current node to found node.
						//
						this.SelectNode( node, false, false );
                        this.ScrollNodeIntoView(node, true);
					}
				}
				
				// start our timer
				//
				if ( this.keyboardTimer == null )
				{
					this.keyboardTimer = Utilities.CreateTimer();

					this.keyboardTimer.Enabled = false;
					this.keyboardTimer.Interval = KEYBOARD_SEARCH_INTERVAL;

					this.keyboardTimerTickHandler = new EventHandler( this.OnKeyboardTimerTick );
					this.keyboardTimer.Tick += this.keyboardTimerTickHandler;

					this.keyboardTimer.Enabled = true;
				}
			}
		}

		#endregion OnKeyPress

		#region OnKeyDown

		/// <summary>
		/// Called when OnKeyDown.
		/// </summary>
		protected override void OnKeyDown( System.Windows.Forms.KeyEventArgs e )
		{
			// The base handler runs first, so handlers of the public KeyDown event can consume the
			// key before it is forwarded to the editor.
			base.OnKeyDown (e);

			if ( e.Handled == true )
				return;

			UltraTreeNode node = this.ActiveNode;

			if ( node != null && node.IsEditing )
			{
				EmbeddableEditorBase editor = node.EditorResolved;
				
				// Unlike key presses, key-down events are forwarded only for keys the editor
				// reports as input keys through IsInputKey; all other keys stay with the tree.
				if ( editor != null && editor.IsInEditMode && editor.CanFocus == false && editor.Focused == false && editor.IsInputKey( e.KeyData ) )
				{
					this.EditorOwner.RaiseKeyDown( e );
					e.Handled = true;
				}
			}
		}

		#endregion

		#region OnKeyUp
		protected override void OnKeyUp( System.Windows.Forms.KeyEventArgs e )
		{
			base.OnKeyUp( e );

			if ( e.Handled == true )
				return;

			UltraTreeNode node = this.ActiveNode;

			if ( node != null && node.IsEditing )
			{
				EmbeddableEditorBase editor = node.EditorResolved;
				
				// Uses the same rule as OnKeyDown, so KeyDown and KeyUp are forwarded to the
				// editor in matching pairs for the same keys.
				if ( editor != null && editor.IsInEditMode && editor.CanFocus == false && editor.Focused == false && editor.IsInputKey( e.KeyData ) )
				{
					this.EditorOwner.RaiseKeyUp( e );
					e.Handled = true;
				}
			}
		}
		#endregion OnKeyUp

		#region SelectNode
		/// <summary>
		/// Returns the selection strategy's result, or false when the node is null or the node has
		/// no strategy. The two single-selection strategy types get the three-argument overload.
		/// Every other strategy gets the four-argument overload, with control passed twice.
		/// </summary>
		internal bool SelectNode( UltraTreeNode node, bool shift, bool control )
		{
			if ( node != null )
			{
				ISelectionStrategy ss = ((ISelectionManager)this).GetSelectionStrategy(node);

				if ( ss != null )
				{
					if ( ss.GetType() == typeof( SelectionStrategySingle ) || 
						ss.GetType() == typeof( SelectionStrategySingleAutoDrag ) )
						return ss.ProcessKeyBoardItem(node, shift, control);
					
					return ss.ProcessKeyBoardItem(node, shift, control, control );
				}
			}

			return false;
		}
		#endregion SelectNode

		#region OnDragEnter
		/// <summary>
		/// Raises the OnDragEnter message.
		/// </summary>
		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			// The flag is set before the base handler runs. OnDragHoverTimerTick checks it so that
			// hover expansion also works for drags that started outside the control, not only for
			// drags that dragInProgress tracks.
			this.isInExternalDragDropOperation = true;
			base.OnDragEnter(drgevent);
		}
		#endregion OnDragEnter

		#region OnDragLeave

		/// <summary>
		/// Raises the OnDragLeave message.
		/// </summary>
		protected override void OnDragLeave(EventArgs e)
		{
			try
			{
				base.OnDragLeave(e);
			}
			finally
			{
				// The flag is cleared in finally, so an exception in a DragLeave handler cannot
				// leave the control thinking a drag is still in progress.
				this.isInExternalDragDropOperation = false;
			}
		}
		#endregion OnDragLeave

		#region OnDragDrop
		/// <summary>
		/// Raises the OnDragDrop messsage.
		/// </summary>
		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			try
			{
				base.OnDragDrop( drgevent );
			}
			finally
			{
				this.isInExternalDragDropOperation = false;
			}
		}
		#endregion OnDragDrop
		
		#region OnDragOver
		protected override void OnDragOver(DragEventArgs drgevent)
		{
			// Hot tracking is cleared during a drag so that no node shows a hot-tracked look while
			// the pointer carries data over it.
			if ( this.HotTrackingNode != null )
				this.HotTrackingNode = null;

			// check the mouse position to see if we should scroll
			// the nodes collection
			//
			if ( this.allowAutoDragScrolling == true )
			{
				Rectangle displayRect = this.DisplayRectangle;
				// The drag event reports screen coordinates. They are converted to client
				// coordinates to compare them with DisplayRectangle.
				Point pt = this.PointToClient( new Point( drgevent.X, drgevent.Y ) );

				// give the vertical preference
				//
				if ( this.IsVerticalScrollShown == true &&
					pt.Y >= 0 && pt.Y < displayRect.Height / 2 && pt.Y < displayRect.Top + this.autoDragScrollThreshold )
				{
					// close to the top, so scroll up
					//
					this.ScrollbarControl.ScrollVertical( ScrollEventType.SmallDecrement );
				}
				else 
					if ( this.IsVerticalScrollShown == true &&
						pt.Y <= displayRect.Bottom && pt.Y > displayRect.Bottom - this.autoDragScrollThreshold )
				{
					// close to the bottom, so scroll down
					//
					this.ScrollbarControl.ScrollVertical( ScrollEventType.SmallIncrement );
				}

				// Horizontal scrolling is checked separately from vertical scrolling, so a pointer
				// near a corner can scroll both ways in one DragOver.
				if ( this.IsHorizontalScrollShown == true )
				{
					// horizontal
					if ( pt.X >= 0 && pt.X < displayRect.Width / 2 && pt.X < displayRect.Left + this.autoDragScrollThreshold )
					{
						// close to the left, so scroll left
						//
						this.ScrollbarControl.ScrollHorizontal( ScrollEventType.SmallDecrement );
					}
					else 
						if ( pt.X < displayRect.Right && pt.X > displayRect.Right - this.autoDragScrollThreshold )
					{
						// close to the right, so scroll right
						//
						this.ScrollbarControl.ScrollHorizontal( ScrollEventType.SmallIncrement );
					}
				}
			}

			// do we need to expand the node we may be hovering over?
			//
			Point mousePt = new Point( drgevent.X, drgevent.Y );
			mousePt = this.PointToClient( mousePt );
			UltraTreeNode node = this.GetNodeFromPoint( mousePt );

			// The hover timer is enabled only when the node under the pointer changes.
			// lastHoverNode may become null when the pointer is over empty space; the tick handler
			// then finds no matching node and expands nothing.
			if ( node != this.lastHoverNode )
			{
				// if we don't have a timer, create one
				//
				if ( this.dragHoverTimer == null )
				{
					this.dragHoverTimer = Utilities.CreateTimer();

					this.dragHoverTimerTickHandler = new EventHandler( this.OnDragHoverTimerTick );
					this.dragHoverTimer.Tick += this.dragHoverTimerTickHandler;

					// The interval is read from autoDragExpandDelay only when the timer is
					// created. The tick handler disposes of the timer reference after each tick,
					// so every hover change after an expiry uses the current delay.
					this.dragHoverTimer.Interval = autoDragExpandDelay;
				}

				this.lastHoverNode = node;
				this.dragHoverTimer.Enabled = true;
			}

			base.OnDragOver(drgevent);
		}
		#endregion OnDragOver

		#region OnMouseWheel
		
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			try
			{
				// A return inside the try still runs the finally block, so the base handler and
				// the public MouseWheel event run even when the tree does not scroll.
				if ( !this.Focused )
					return;

				if (this.AllVisibleNodesAreInView)
					return;

				// Delta is divided by the standard Windows wheel step of 120 to give whole
				// notches. Example: one notch toward the user gives -120, so delta is -1, newTop
				// is the top node's visible index plus 1, and the type is SmallIncrement. A
				// partial delta below 120 gives 0.
				int delta = e.Delta / 120;
				
				int newTop = TopNode.VisibleIndex - delta;
				ScrollEventType eventType = delta < 0 ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement;
				
				ScrollEventArgs args = new ScrollEventArgs( eventType, newTop );

				// The scroll goes through the scrollbar control's vertical handler, the same path
				// the scrollbar uses, so position bounds and repainting are handled there and not
				// here.
				this.ScrollbarControl.OnVerticalScroll( null, args );
			}
			finally
			{
				base.OnMouseWheel (e);
			}
		}

		#endregion OnMouseWheel

		#region OnResize

		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);

			// Both scrollbars are marked dirty even during initialization, so their metrics are
			// recalculated once initialization ends.
			this.ScrollbarControl.SetVScrollbarDirty( true );
			this.ScrollbarControl.SetHScrollbarDirty( true );

			if (!this.initializing)
			{
				this.ScrollbarControl.RecalcHScroll();
				this.ScrollbarControl.RecalcVScroll();

				// After resizing, the TopNode can be wrong.
				// 
				if (this.AllVisibleNodesAreInView && this.VisibleNodesArray.Count > 0)
					this.TopNode = this.VisibleNodesArray[0] as UltraTreeNode;
			}
		}
		#endregion OnResize

		#region IsPointDesignTimeActive

		protected override bool IsPointDesignTimeActive( System.Drawing.Point pt )
		{
			UIElement element = this.ControlUIElement.ElementFromPoint( pt );

			if ( element != null )
			{
				// At design time, clicks on expansion indicators, option buttons and check boxes
				// are passed to the control, so nodes can be expanded or checked on the design
				// surface.
				if ( element is ExpansionIndicatorUIElement ||
					element.GetAncestor( typeof(OptionButtonUIElement) ) != null ||
					element.GetAncestor( typeof(CheckBoxUIElement) ) != null )					
					return true;
			}

			return base.IsPointDesignTimeActive( pt );
		}

		#endregion IsPointDesignTimeActive

		#region Scrollbar Look Stuff

		#region ScrollBarLook Prop

		/// <summary>
		/// Contains the colors which are to be used when drawing the component's scrolling elements
		/// </summary>
		[LocalizedDescription("LD_UltraTree_P_ScrollBarLook")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public ScrollBarLook ScrollBarLook
		{
			get
			{
				// A disposed look is replaced just as a missing one is. It is connected to the
				// scrollbars and the change event only when the scrollbarControl field already
				// exists; otherwise the new object is returned without that wiring.
				if ( this.scrollbarLook == null || this.scrollbarLook.Disposed )
				{
					this.scrollbarLook = new ScrollBarLook( this.Appearances );

					if ( this.scrollbarControl != null )
					{
						if (this.ScrollbarControl.VerticalScroll != null)
							this.ScrollbarControl.VerticalScroll.ScrollBarLook = this.scrollbarLook;

						if (this.ScrollbarControl.HorizontalScroll != null)
							this.ScrollbarControl.HorizontalScroll.ScrollBarLook = this.scrollbarLook;

						// hook up the event
						//
						this.scrollbarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					
						this.scrollbarLook.InitializeAppearances(this.Appearances);
					}
				}

				return this.scrollbarLook;
			}

			set
			{
				// Assigning the current object again does nothing, so the event handler is never
				// added twice to the same look.
				if ( this.scrollbarLook == value )
					return;

				// remove the event handler
				if (this.scrollbarLook != null)
					this.scrollbarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.scrollbarLook = value;

				if (this.scrollbarControl != null)
				{
					if (this.ScrollbarControl.VerticalScroll != null)
						this.ScrollbarControl.VerticalScroll.ScrollBarLook = this.scrollbarLook;
				
					if (this.ScrollbarControl.HorizontalScroll != null)
						this.ScrollbarControl.HorizontalScroll.ScrollBarLook = this.scrollbarLook;
				}

				// Null is accepted. In that case the scrollbars are given null and no handler or
				// appearance initialization takes place.
				if (this.scrollbarLook != null)
				{
					// hook up the event
					//
					this.scrollbarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.scrollbarLook.InitializeAppearances(this.Appearances);
				}

				// send out the prop change notification
				//
				NotifyPropChange( PropertyIds.ScrollBarLook, null );
			}
		}
		#endregion ScrollBarLook Prop
		#region Font
		/// <summary>
		/// Returns/sets the control's font.
		/// </summary>
		public override Font Font
		{
			get 
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}
		#endregion //Font
		#region ShouldSerializeScrollBarLook
		protected bool ShouldSerializeScrollBarLook()
		{
			// A look that was never created is not serialized, and neither is one whose own
			// ShouldSerialize reports only default values.
			return this.scrollbarLook != null && this.scrollbarLook.ShouldSerialize();
		}
		#endregion ShouldSerializeScrollBarLook
		#region ResetScrollBarLook
		/// <summary>
		/// Resets the ScrollbarLook property to its default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetScrollBarLook()
		{
			// Resetting does not create the look. If it has never been accessed, there is nothing
			// to reset.
			if ( this.scrollbarLook != null )
				this.scrollbarLook.Reset();
		}
		#endregion ResetScrollBarLook
		#endregion Scrollbar Look Stuff

		#region ResetExpansionIndicator methods
 
		public void ResetExpansionIndicator()
		{
			this.ResetExpansionIndicator( this.Nodes, true );
		}

		public void ResetExpansionIndicator( int level )
		{
			// A negative level is rejected. Level 0 clears the suppression flag on the root nodes
			// only. A positive level is passed on to each root node's
			// ResetForceSuppresionOfExpansionIndicator.
			if ( level < 0 )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_ArgumentException_29" ) );

			int count = this.Nodes.Count;

			for ( int i = 0; i < count; i++ )
			{
				UltraTreeNode node = this.nodes[i];

				if ( level > 0 )
					node.ResetForceSuppresionOfExpansionIndicator( level );
				else
					node.ForceSuppresionOfExpansionIndicator = false;
			}

			// The child elements are marked dirty so that the expansion indicators are laid out
			// again with the changed flags on the next paint.
			this.UIElement.DirtyChildElements();
		}

		public void ResetExpansionIndicator( UltraTreeNode node )
		{
			// A null node raises ArgumentException and not ArgumentNullException. Only this node's
			// flag is cleared; its descendants keep theirs.
			if ( node == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_ArgumentException_30" ) );

			node.ForceSuppresionOfExpansionIndicator = false;
			this.UIElement.DirtyChildElements();
		}

		public void ResetExpansionIndicator( TreeNodesCollection nodesCollection, bool resetAllDescendants )
		{
			if ( nodesCollection == null )
				throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_ArgumentException_31" ) );

			int count = nodesCollection.Count;

			for ( int i = 0; i < count; i++ )
			{
				UltraTreeNode node = nodesCollection[i];

				// When resetAllDescendants is true, each node resets through its own method, which
				// is named to cover descendants. When it is false, only the nodes in this
				// collection change.
				if ( resetAllDescendants )
					node.ResetForceSuppresionOfExpansionIndicator();
				else
					node.ForceSuppresionOfExpansionIndicator = false;
			}

			this.UIElement.DirtyChildElements();
		}
		#endregion ResetExpansionIndicator methods

		#region OnKeyboardTimerTick
		
		protected void OnKeyboardTimerTick(object sender, EventArgs args)
		{
			// The timer is disabled and unhooked, the field is set to null and the search text is
			// cleared. The next key press in OnKeyPress starts a fresh search and creates a new
			// timer.
			keyboardTimer.Enabled = false;
			keyboardTimer.Tick -= keyboardTimerTickHandler;
			keyboardTimer = null;
			keyboardSearchString = "";
		}
		
		#endregion OnKeyboardTimerTick

		#region OnDragHoverTimerTick

		/// <summary>
		/// Called when the timer for hovering with a node over it expires
		/// </summary>
		protected void OnDragHoverTimerTick( object sender, EventArgs args )
		{
			// The timer is stopped and released before anything else, so the expansion runs at
			// most once per hover. OnDragOver creates a new timer when the hovered node changes
			// again.
			this.dragHoverTimer.Enabled = false;
			this.dragHoverTimer.Tick -= this.dragHoverTimerTickHandler;
			this.dragHoverTimerTickHandler = null;

			this.dragHoverTimer = null;

			// Nodes expand only while a drag is in progress, whether the drag began inside the
			// control or entered from outside.
			if ( !this.dragInProgress && !this.isInExternalDragDropOperation )
			   return;

			// check if the mouse is still over the node
			//
			Point mousePt = System.Windows.Forms.Cursor.Position;

			mousePt = this.PointToClient( mousePt );

			UltraTreeNode node = this.GetNodeFromPoint( mousePt );
			
			// did we have a node and is it still the same node?
			//
			if ( node != null && node == this.lastHoverNode )
			{		
				if ( node.ShouldExpandOnHover() == true )
					node.Expanded = true;
			}
		}

		#endregion OnDragHoverTimerTick

		#region ToolTip

		/// <summary>
		/// This object is lazy initialized when, on a MouseHover event, it is needed.
		/// That way, if the user application doesn't want
		/// tool tips and won't be using them - the object won't need to be created
		/// all for nothing.
		/// </summary>
		internal ToolTip ToolTip
		{
			get 
			{
				// Created on first use and then reused. AutoPopDelay is in milliseconds, so a tip
				// disappears after five seconds, and with InitialDelay 0 it appears without
				// waiting.
				if (toolTip == null)
				{
					this.toolTip = new ToolTip( this );
					
					this.toolTip.AutoPopDelay = 5000;
					this.toolTip.InitialDelay = 0;
					this.toolTip.TopMost = false;

					// We need to offset the farthest right item a little farther from the
					// right edge or it can show beneath the vertical scrollbar
					this.toolTip.RightMargin = 2;
				}
			
				return this.toolTip;
			}
		}

		#endregion ToolTip

		#region IsInFullRowSelectMode
		internal bool IsInFullRowSelectMode
		{
			get
			{
				// Full-row select is used only when FullRowSelect is set and neither connector
				// lines nor root lines are drawn. If either is shown, selection falls back to the
				// usual node area.
				return this.FullRowSelect && !this.ShowLines && !this.ShowRootLines;
			}
		}
		#endregion IsInFullRowSelectMode

		#region OnKeyDown passthrough for IUltraEditor
		/// <summary>
		/// Calls the base OnKeyDown directly, skipping this class's override, so a key sent back
		/// from the embedded editor is not forwarded to the editor again.
		/// </summary>
		internal void OnKeyDownForwarded( System.Windows.Forms.KeyEventArgs e )
		{
			base.OnKeyDown( e );
		} 
		#endregion OnKeyDown passthrough for IUltraEditor
		
		#region AllVisibleNodesAreInView

		internal bool AllVisibleNodesAreInView
		{
			get
			{				
				// With zero or one visible node there is nothing to scroll. Otherwise the whole
				// tree is in view when the viewable height is at least the total scroll height
				// from VisibleNodesManager.
				if ( this.VisibleNodesArray.Count < 2)		
					return true;			

				return this.ViewableArea.Height >= this.VisibleNodesManager.ScrollSize.Height;
			}
		}

		#endregion //AllVisibleNodesAreInView

		#region ISilentTextBoxOwner Members

		void ISilentTextBoxOwner.OnKeyDown(KeyEventArgs e)
		{
			// Key events from the silent text box go through this control's own overrides, so
			// editor forwarding and keyboard search apply to them as well.
			this.OnKeyDown(e);
		}

		void ISilentTextBoxOwner.OnKeyPress(KeyPressEventArgs e)
		{
			this.OnKeyPress(e);
		}

		void ISilentTextBoxOwner.OnKeyUp(KeyEventArgs e)
		{
			this.OnKeyUp(e);
		}

		bool ISilentTextBoxOwner.ShouldProcessDialogKey(Keys keyData)
		{
			// Keys that the tree treats as input keys are handled as normal input; any other key
			// goes to dialog-key processing.
			return !this.IsInputKey(keyData);
		}

		ImageList IImageListProvider.ImageList
		{
			get { return this.imageList; }
		}
		#endregion

		#region HasUnmanagedCodeRights
		internal static bool HasUnmanagedCodeRights
		{
			get
			{
				try
				{
					// Returns true only when neither the Assert nor the Demand throws a
					// SecurityException for unmanaged-code permission. Any exception gives false,
					// so the property never throws.
					SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
					perm.Assert();
					perm.Demand();

					return true;
				}
				catch
				{
					return false;
				}
			}
		}
		#endregion //HasUnmanagedCodeRights

		#region ApplyTransparentColor
		internal static void ApplyTransparentColor(ImageUIElement imageElement, Color transparentColor)
		{
			// Color.Transparent means no color is mapped, and the element's existing ColorMaps are
			// left unchanged.
			if ( transparentColor != Color.Transparent )
			{
				// color maps
				//
				System.Drawing.Imaging.ColorMap[] maps = new System.Drawing.Imaging.ColorMap[1];
				maps[0] = new System.Drawing.Imaging.ColorMap();
				maps[0].NewColor = System.Drawing.Color.Transparent;
				maps[0].OldColor = transparentColor;
				
				imageElement.ColorMaps = maps;
			}
		} 
		#endregion //ApplyTransparentColor

		#region VisibleNodesManager

		/// <summary>
		/// Internal reference to the current TreeArray object.
		/// </summary>
		internal VisibleNodesManager VisibleNodesManager
		{
			get 
			{
				// Created on first access and kept for the life of the control. VisibleNodesArray
				// and the scroll-size checks all read from this one instance.
				if ( this.visibleNodesManager == null )
					this.visibleNodesManager = new VisibleNodesManager( this );

				return this.visibleNodesManager;
			}
		}

		#endregion

		#region VisibleNodesArray/TopRootNode
		internal ArrayList VisibleNodesArray
		{
			get 
			{
				return this.VisibleNodesManager.VisibleNodes;
			}
		}

		internal UltraTreeNode TopRootNode
		{
			get 
			{
				// check if the topnode is a root node
				//
				if ( this.TopNode != null && this.TopNode.Level == 0 )
					return this.TopNode;
				
				// look through it's parents
				//
				UltraTreeNode node = this.TopNode != null ? this.TopNode.Parent : null;

				while ( node != null )
				{
					if ( node.Level == 0 )
						return node;

					node = node.Parent;
				}

				// Reached only when TopNode is null or no level-0 ancestor was found, so the
				// result is TopNode in those cases.
				return this.TopNode;
			}
		}
		#endregion VisibleNodesArray/TopRootNode

		#region VerticalPositionVersion

		/// <summary>
		/// Used to keep track of how many cached verticalPosition change we made
		/// </summary>
		internal uint VerticalPositionVersion
		{
			get
			{ 
				// CalculateOverallTops stamps this value onto every node it updates. Comparing a
				// node's stamp with this value shows whether its cached top is from the current
				// layout. The uint wraps around on overflow.
				return this.verticalPositionVersion; 
			}

			set
			{ 
				this.verticalPositionVersion = value; 
			}
		}
		#endregion	// VerticalPositionVersion

		#region CalculateOverallTops

		internal void CalculateOverallTops(int startIndex, int endIndex)
		{
			// The node at startIndex must already have a valid OverallTop; only the nodes after it
			// are filled in, up to and including endIndex. Nothing is done for an empty list, an
			// empty or reversed range, or a negative start.
			if (this.VisibleNodesArray.Count == 0 || endIndex <= startIndex || startIndex < 0)
				return;

			UltraTreeNode node = this.VisibleNodesArray[startIndex] as UltraTreeNode;
			// Each top is the previous node's top plus its height and trailing spacing, plus this
			// node's leading spacing. Example: start top 40, height 20, spacing after 2 gives
			// currTop 62; a next node with spacing before 3 gets top 65, and currTop moves to 84.
			int currTop = node.OverallTop + node.ItemHeightResolved + node.NodeSpacingAfterResolved;
			
			for (int i = startIndex+1; i <= endIndex; i++)
			{
				node = this.VisibleNodesArray[i] as UltraTreeNode;
				node.cachedOverallTop = currTop + node.NodeSpacingBeforeResolved;
				node.VerticalPositionVersion = this.VerticalPositionVersion;
				currTop += node.ItemHeightResolved + node.NodeSpacingAfterResolved;
			}
		}
		#endregion //CalculateOverallTops

		#region IsScrollingVertically
		/// <summary>
		/// True when vertical scrolling using the scrollbar
		/// </summary>
		internal bool IsScrollingVertically
		{
			get {  return this.isScrollingVertically;	}
			set
			{
				this.isScrollingVertically = value;
			}

		} 
		#endregion //IsScrollingVertically

		#region DoVerticalScroll

		private void DoVerticalScroll(ScrollEventArgs arg, UltraTreeNode prevTopNode, int prevScrollPos)
		{
			// If the new value is same as previous one, do nothing.
			//
			if ( arg.NewValue == prevScrollPos )
				return;

			// Shifting the existing pixels only works when the background looks the same after a
			// vertical move. Otherwise every child element is marked dirty and the whole tree is
			// repainted.
			if (!this.CanOptimizeVerticalScroll)
			{
				UIElement element = this.UIElement;
				element.DirtyChildElements(true);
				return;
			}

			switch ( arg.Type )
			{
				// End-scroll and thumb-position notifications carry no new movement to paint, so
				// nothing is done for them.
				case ScrollEventType.EndScroll:
				case ScrollEventType.ThumbPosition:
					return;
				case ScrollEventType.First:
				case ScrollEventType.Last:
				{
					UIElement element = this.UIElement;
					element.DirtyChildElements(true);
					return;
				}
				default:
					break;
			}

			// A move that lands within a page plus two nodes of either end of the list is handled
			// by repainting everything, not by shifting pixels. Example: 100 visible nodes and a
			// large change of 10 mean any downward move to position 88 or beyond is fully
			// repainted.
			bool lastClickedOnScrollbar = arg.NewValue > prevScrollPos && arg.NewValue >= this.VisibleNodesArray.Count - this.ScrollbarControl.LargeVerticalChange - 2;
			bool firstClickedOnScrollbar = arg.NewValue < prevScrollPos && arg.NewValue <= this.ScrollbarControl.LargeVerticalChange + 2;

			// check if the scroll causes us to move 1 but then dirty everything
			// because we're at the end
			//
			if ( ( lastClickedOnScrollbar && arg.NewValue > prevScrollPos ) ||
				( firstClickedOnScrollbar && arg.NewValue < prevScrollPos ) )
			{
				UIElement element = this.UIElement;
				element.DirtyChildElements(true);
				return;
			}

			if (prevTopNode == null)
				prevTopNode = this.VisibleNodesArray[0] as UltraTreeNode;

			UIElement uiElement = this.UIElement;

			// The pending layout is painted before the pixel shift, so ScrollControl moves
			// up-to-date content.
			uiElement.DirtyChildElements(false);
			this.Update();
			

			// get ViewableArea size
			//			
			Rectangle displayRect = this.ViewableArea;
			Rectangle viewableRect = displayRect;
			Rectangle invalidRect = displayRect;

			Rectangle dummy = new Rectangle();

			// calculate the bounds of the old visible nodes
			//
			int vertTransValue = 0;
			int count = 0;
			UltraTreeNode node = null;

			// The distance to shift is the sum of the heights, with spacing, of the nodes between
			// the old and new positions. Example: scrolling from 5 to 7 over nodes of 18 and 20
			// pixels gives count 38.
			if ( arg.NewValue > prevScrollPos )
			{
				for ( int i = prevScrollPos; i < arg.NewValue; i++ )
				{
					node = this.VisibleNodesArray[i] as UltraTreeNode;
					count += node.ItemHeightResolvedWithSpacing;
				}
			}
			else
			{
				for ( int i = arg.NewValue; i < prevScrollPos; i++ )
				{
					node = this.VisibleNodesArray[ i ] as UltraTreeNode;
					count += node.ItemHeightResolvedWithSpacing;
				}
			}

			vertTransValue = count;
		
			// Scrolling down moves the content up, so the offset becomes negative; 38 becomes -38
			// in the example.
			if ( arg.NewValue > prevScrollPos )
				vertTransValue *= -1;
		
			// Move the rect offset that amount.
			//
			viewableRect.Offset( 0, vertTransValue );

			// Intersect the two rects into one.
			//
			viewableRect = Rectangle.Intersect( viewableRect, displayRect );

			// Calculate the rect added.
			//
			if ( vertTransValue < 0 )
			{
				invalidRect.Y = this.ViewableArea.Bottom - count;
			}

			invalidRect.Height = count;

			// Scroll the appropriate amount.
			//
			this.ScrollControl( 0, vertTransValue, displayRect, viewableRect, ref dummy, true, true, true, (short)0);


			// Make sure the new added portion of the control is refreshed.
			this.Invalidate( invalidRect );
			this.Update();
		}

		#endregion // DoVerticalScroll

		#region CanOptimizeVerticalScroll
		internal bool CanOptimizeVerticalScroll
		{
			get
			{
				// With no appearance set, the default solid background can be shifted without
				// visible change.
				if ( this.HasAppearance == false )
					return true;
				
				// A background image is drawn fixed to the control, so shifted pixels would no
				// longer line up with it.
				if ( this.Appearance.ImageBackground != null )
					return false;

				// A horizontal gradient looks the same after a vertical move. Any other gradient is
				// allowed only when it has no second color, so it draws as a solid fill.
				switch ( this.Appearance.BackGradientStyle )
				{
					case GradientStyle.None:
					case GradientStyle.Horizontal:
						return true;
					default:
						return this.Appearance.BackColor2 == Color.Empty;
				}
			}
		}
		#endregion //CanOptimizeVerticalScroll

		#region VerifyTopNode

		internal void VerifyTopNode( int lastTopNodeVisibleIndex )
		{
			try
			{
				// When every node fits, the first visible node is forced to the top, just as after
				// a resize, so no empty space is left above it.
				if (this.AllVisibleNodesAreInView && this.VisibleNodesArray.Count > 0)
					this.TopNode = this.VisibleNodesArray[0] as UltraTreeNode;

				// A top node whose visible index is within the visible list is kept as it is.
				if ( this.TopNode != null && this.TopNode.VisibleIndex > -1 && this.TopNode.VisibleIndex < this.VisibleNodesArray.Count )
				{
					// do nothing
				}
				else if ( this.VisibleNodesArray.Count == 0 )
				{
					this.TopNode = null;
				}
				else if ( lastTopNodeVisibleIndex < this.VisibleNodesArray.Count )
				{
					if ( this.TopNode.VisibleIndex != lastTopNodeVisibleIndex )
					{
						this.TopNode = this.VisibleNodesArray[ lastTopNodeVisibleIndex ] as UltraTreeNode;
					}
				}
				else
					this.TopNode = this.VisibleNodesArray[ 0 ] as UltraTreeNode;
			}
			finally
			{
				// Runs in finally, so the scrollbar position is always set to the final top node's
				// visible index, or 0 when there is none, even if an earlier step throws.
				this.ScrollbarControl.VScrollPosition = (this.TopNode != null ? this.TopNode.VisibleIndex : 0);
			}
		}
		#endregion VerifyTopNode
		#region IsOnNodePropertyEditor
		internal bool IsOnNodePropertyEditor
		{
			get
			{ 
				return this.isOnNodePropertyEditor; 
			}
			set
			{ 
				this.isOnNodePropertyEditor = value; 
			}
		}
		#endregion IsOnNodePropertyEditor

		#region ShowingTipForNode
		internal UltraTreeNode ShowingTipForNode
		{
			get
			{ 
				return this.showingTipForNode; 
			}
			set
			{ 
				this.showingTipForNode = value; 
			}
		}

		#endregion ShowingTipForNode

		#region SerializationHelper

		protected internal virtual void SerializationHelper( 
			System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context
			)
		{		
			// The list of the serialization items. This should include all the properties
			// that define the control and its sub-objects - all that needs to be serialized.
			// Make sure this list is in the alphabetical order.
			//

			if ( this.ShouldSerializeAllowAutoDragScrolling() )
				Utils.SerializeProperty( info, "AllowAutoDragScrolling", this.allowAutoDragScrolling );

            if (this.ShouldSerializeAllowKeyboardSearch())
                Utils.SerializeProperty(info, "AllowKeyboardSearch", this.allowKeyboardSearch);

			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( this.ShouldSerializeAppearances() )
				Utils.SerializeProperty( info, "Appearances", this.appearances );

			if ( this.ShouldSerializeAutoDragExpandDelay() )
				Utils.SerializeProperty( info, "AutoDragExpandDelay", this.autoDragExpandDelay );

			if ( this.ShouldSerializeBorderStyle() )
				Utils.SerializeProperty( info, "BorderStyle", this.borderStyle );

			if ( this.ShouldSerializeExpansionIndicatorColor() )
				Utils.SerializeProperty( info, "ExpansionIndicatorColor", this.expansionIndicatorColor );

			if ( this.ShouldSerializeFullRowSelect() )
				Utils.SerializeProperty( info, "FullRowSelect", this.fullRowSelect );

			if ( this.ShouldSerializeHideSelection() )
				Utils.SerializeProperty( info, "HideSelection", this.hideSelection );

			if ( this.ShouldSerializeImagePadding() )
				Utils.SerializeProperty( info, "ImagePadding", this.imagePadding );

			if ( this.ShouldSerializeImageTransparentColor() )
				Utils.SerializeProperty( info, "ImageTransparentColor", this.imageTransparentColor );

			if ( this.ShouldSerializeIndent() )
				Utils.SerializeProperty( info, "Indent", this.indent );

			if ( this.ShouldSerializeLeftImagesSize() )
				Utils.SerializeProperty( info, "LeftImagesSize", this.leftImagesSize );

			if ( this.ShouldSerializeNodeConnectorColor() )
				Utils.SerializeProperty( info, "NodeConnectorColor", this.nodeConnectorColor );

			if ( this.ShouldSerializeNodeConnectorStyle() )
				Utils.SerializeProperty( info, "NodeConnectorStyle", this.nodeConnectorStyle );

			if ( this.ShouldSerializeNodeLevelOverrides() )
				Utils.SerializeProperty( info, "NodeLevelOverrides", this.nodeLevelOverrides );

			if ( this.ShouldSerializeNodes() )
				Utils.SerializeProperty( info, "Nodes", this.nodes );

			if ( this.ShouldSerializeOverride() )
				Utils.SerializeProperty( info, "Override", this.overrideObj );

			if ( this.ShouldSerializePathSeparator() )
				Utils.SerializeProperty( info, "PathSeparator", this.pathSeparator );

			if ( this.ShouldSerializeRightImagesSize() )
				Utils.SerializeProperty( info, "RightImagesSize", this.rightImagesSize );

			if ( this.ShouldSerializeScrollable() )
				Utils.SerializeProperty( info, "Scrollable", this.scrollable );

			if ( this.ShouldSerializeScrollBarLook() )
				Utils.SerializeProperty( info, "ScrollBarLook", this.scrollbarLook );

			if ( this.ShouldSerializeShowLines() )
				Utils.SerializeProperty( info, "ShowLines", this.showLines );

			if ( this.ShouldSerializeShowRootLines() )
				Utils.SerializeProperty( info, "ShowRootLines", this.showRootLines );
		}
		#endregion // SerializationHelper

		#region Dispose
		#region MouseDownTimer
		internal System.Windows.Forms.Timer MouseDownTimer
		{
			get
			{
				// Created on first access and disposed in Dispose; nothing else in this class
				// stops it.
				if ( this.mouseDownTimer == null )
					this.mouseDownTimer = Utilities.CreateTimer();

				return this.mouseDownTimer;
			}
		}
		#endregion MouseDownTimer

		protected override void Dispose(bool disposing)
		{
			// Each timer is disabled before it is disposed, so no Tick fires while the control is
			// being torn down. Each field is set to null so later accesses create new objects and
			// do not reuse disposed ones.
			if (disposing)
			{
				if (this.mouseDownTimer != null)
				{
					this.mouseDownTimer.Enabled = false;
					this.mouseDownTimer.Dispose();
					this.mouseDownTimer = null;
				}

				if ( this.keyboardTimer != null )
				{
					this.keyboardTimer.Enabled = false;
					this.keyboardTimer.Dispose();
					this.keyboardTimer = null;
				}

				if ( this.dragHoverTimer != null )
				{
					this.dragHoverTimer.Enabled = false;
					this.dragHoverTimer.Dispose();
					this.dragHoverTimer = null;
				}

				if ( this.labelEditNode != null )
				{
					this.labelEditNode.Dispose();
					this.labelEditNode = null;
				}

				if (this.toolTip != null)
				{
					this.toolTip.Dispose();
					this.toolTip = null;
				}
			}

			// The base dispose runs last, after every helper this class created has been released,
			// and it runs even when disposing is false.
			base.Dispose (disposing);
		}
		#endregion // Dispose

		#region MetricsVersion 

		internal int MetricsVersion
		{
			// Read-only; the only way to change it is BumpMetricsVersion, which adds one on each
			// call.
			get	{ return this.metricsVersion; }
		}

		internal void BumpMetricsVersion()
		{
			this.metricsVersion++;
		} 
		#endregion //MetricsVersion 
	}
}
