#region Using directives

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Security.Permissions;

using Infragistics.Shared;
using Infragistics.Win;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// UI for the toolbar control.
    /// </summary>
    public class UltraToolbarsDockAreaUIElement : ControlUIElementBase
    {
        #region Private Members

        UltraToolbarsDockArea ultraToolbarsDockArea;
        UltraToolbar toolbarBeingDragged = null;

        private bool isPopupArea;

        /// <summary>
        /// Creates the main element of a dock area; a popup area is the one a popup control container shows.
        /// </summary>
        public UltraToolbarsDockAreaUIElement( UltraToolbarsDockArea dockArea, bool isPopupArea ) : base( dockArea, dockArea )
        {
            this.ultraToolbarsDockArea = dockArea;
            this.isPopupArea = isPopupArea;
        }
        /// <summary>
        /// Only defers to the base; no extra back-color drawing is done here.
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            base.DrawBackColor(ref drawParams);
        }

        #endregion Private Members

        #region BorderStyle

        /// <summary>
        /// Indicates the border style of the element.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.Solid; }
        }

        #endregion BorderStyle

		#region ChildElementArrayCapacity
		
		/// <summary>
		/// Returns the next initial capacity for the child element array.
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get 
			{ 
				return 5;
			}
		}

		#endregion ChildElementArrayCapacity

		#region InitAppearance

		/// <summary>
		/// Sets the appearance properties.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Added support for docking and tearaway in the new tab style.
			//
			PopupControlBase popupContainer = this.ultraToolbarsDockArea.Parent as PopupMenuControl;
			if ( null != popupContainer )
			{
				// A dock area hosted in a popup menu takes the tearaway tool's popup appearance
				// instead of a docked one.
				ToolbarsManager.ResolvePopupAppearance( popupContainer.MenuAgent.TearawayTool, ref appearance, ref requestedProps );
				return;
			}

			// The appearance of the docked areas is resolved by the toolbars manager.
			// 
			if ( null != this.ultraToolbarsDockArea && DockedPosition.Floating != this.ultraToolbarsDockArea.DockedPosition )
			{
				ToolbarsManager.ResolveDockAreaAppearance( 
					this.ultraToolbarsDockArea.DockedPosition, ref appearance, ref requestedProps );
            return;
			}

			// Reached for floating dock areas.
			this.ToolbarsManager.ResolveAppearance( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance

		#region OnAfterDraw
		
		/// <summary>
		/// Called after the element, and its child elements, has been drawn.
		/// </summary>
		protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
			// The resize outline is drawn last so it lies on top of the child toolbars.
			if( this.ToolbarsManager.Customizing && this.ToolbarsManager.ToolBeingResized != null )
				this.ToolbarsManager.OnDrawToolResizeRect( this.Control, ref drawParams );
		}
		
		#endregion OnAfterDraw

		#region OnCaptureAborted

		/// <summary>
		/// Called if the capture of an element is aborted.
		/// </summary>
		protected override void OnCaptureAborted( )
		{
			// The toolbar is tested against the manager so a drag the manager already ended is not
			// ended twice.
			if ( this.toolbarBeingDragged != null &&
				this.ToolbarsManager.IsToolbarBeingDragged(this.toolbarBeingDragged) )
				this.ToolbarsManager.OnDragToolbarEnd( );

			this.toolbarBeingDragged = null;

			// Since we now set the messages as having been handled for the drag operations, we need
			// to call OnResizeToolEnd and OnDragToolEnd here.
			//
			if ( this.ToolbarsManager.Customizing )
			{
				if ( null != this.ToolbarsManager.ToolBeingDragged )
					this.ToolbarsManager.OnDragToolEnd( );

				if ( null != this.ToolbarsManager.ToolBeingResized )
					this.ToolbarsManager.OnResizeToolEnd( );
			}

			base.OnCaptureAborted( );
		}
		
		#endregion OnCaptureAborted
		
		#region OnMouseEnter
		
		/// <summary>
		/// Called when the mouse enters the area of the element.
		/// </summary>
		protected override void OnMouseEnter()
		{
			// During customization the quick-customize closeup logic is skipped entirely.
			if ( this.ToolbarsManager.Customizing )
			return; 

			// Only a floating area with exactly one row holding exactly one toolbar is checked.
			if ( this.ultraToolbarsDockArea.DockedPosition == DockedPosition.Floating &&
				1 == this.ultraToolbarsDockArea.DockRows.Count &&
				1 == ((DockRow)this.ultraToolbarsDockArea.DockRows[0]).Toolbars.Count )
			{
				UltraToolbar ultraToolbar = ((DockRow)this.ultraToolbarsDockArea.DockRows[0]).Toolbars[0]	as UltraToolbar;

				if ( ultraToolbar != null && ultraToolbar.RootToolbars != null )
				{
					foreach ( UltraToolbar rootToolbar in ultraToolbar.RootToolbars )
					{
						if ( rootToolbar != null && rootToolbar.QuickCustomizeTool.IsOpen )
						{
							// If the quick customize is opened on the root toolbar, cancel any pending
							// closeup. This will allow it to stay open.
							//
							this.ToolbarsManager.DropdownCloseupManager.CancelPendingCloseup( rootToolbar.QuickCustomizeTool.MenuAgent );
							break;
						}
					}
				}
			}

			base.OnMouseEnter();
		}

		#endregion OnMouseEnter

		#region OnMouseMove
		
		/// <summary>
		/// Called when the mouse moves over the element
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			// The drag is tied to this element only while the manager still reports this toolbar
			// as being dragged; otherwise the stale reference is cleared.
			if ( this.toolbarBeingDragged != null &&
				this.ToolbarsManager.IsToolbarBeingDragged(this.toolbarBeingDragged) )
			{
				// The toolbar will receive the mouse messages if we have the capture. But we may loose
				// the mouse capture while the toolbar dragging is still in progress. We need to
				// take that into account and end the dragging operation. Also there are situations
				// where the dock area won't receive the mouse up when the capture was lost due to
				// a dialog being popped up.
				//
				if ( this.ControlElement.ElementWithMouseCapture == this )
					this.ToolbarsManager.OnDragToolbarMove();
				else
					this.ToolbarsManager.OnDragToolbarEnd( );
			}
			else
				this.toolbarBeingDragged = null;
		}
		
		#endregion OnMouseMove

		#region OnMouseUp
		
		/// <summary>
		/// Called for the 'pre' message for the mouse up. This method returns a
		/// boolean indicating whether to cancel the message or not. If the 
		/// return value is true then the message will not be propagated, 
		/// otherwise it will be post-processed normally. 
		/// The default implementation does nothing and returns false.
		/// </summary>
		protected override bool OnMouseUp( System.Windows.Forms.MouseEventArgs e )
		{
			if ( this.toolbarBeingDragged != null &&
				this.ToolbarsManager.IsToolbarBeingDragged(this.toolbarBeingDragged) )
				this.ToolbarsManager.OnDragToolbarEnd( );

			this.toolbarBeingDragged = null;
						
			return base.OnMouseUp (e);
		}
		
		#endregion OnMouseUp

        /// <summary>
        /// Called to perform pre-processing on the mouse down message. This method returns a boolean 
        /// indicating whether to cancel the message or not. If the return value is true then the message 
        /// will not be propagated, otherwise it will be post-processed normally. The default implementation 
        /// does nothing and returns false.
        /// </summary>
        protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
        {
			// Right-click opens the toolbar list only at run time, outside customization and while
			// the manager is enabled; returning true stops further handling.
			if ( ( 0 != ( MouseButtons.Right & msgInfo.Buttons ) ) && 
				!this.ToolbarsManager.Customizing && 
				!this.ToolbarsManager.IsDesignMode &&
				this.ToolbarsManager.Enabled )
			{
                Point pt = new Point( msgInfo.X, msgInfo.Y );
                // The click point is in control coordinates and the popup wants screen
                // coordinates.
                this.ToolbarsManager.ShowToolbarListPopup( this.Control.PointToScreen( pt ) );
				return true;
			}
			
			return base.OnPreMouseDown( ref msgInfo );
		}

		#region PositionChildElements
		
		/// <summary>
		/// Called when the element and its children should reposition themselves.
		/// </summary>
		protected override void PositionChildElements()
		{
			if ( this.ultraToolbarsDockArea.DockedPosition == DockedPosition.Floating )
			{
				this.PositionChildElementsFloating();
				return;
			}

			// Rows are stacked from the docked edge inward: e.g. docked Bottom starts at
			// innerRect.Bottom and moves up by each row's height plus spacing.
			Rectangle rect = new Rectangle( 0,0,0,0 );
			UIElementsCollection childs = this.ChildElements;

			// Existing toolbar elements are extracted from the old collection while the new one is built
			// (see the "Get Toolbar Element That Already Exists" section below)
			//
			this.childElementsCollection = null;

			// Get the inner rect of any "Be 2000" borders
			//
			Rectangle innerRect = this.RectInsideBorders;
			
			int currentPosition;

			DockedPosition dockedTo = this.ultraToolbarsDockArea.DockedPosition;
			
			switch(dockedTo)
			{
				case DockedPosition.Right:
					currentPosition = innerRect.Right;
					break;
				case DockedPosition.Left:
					currentPosition = innerRect.Left;
					break;
				case DockedPosition.Bottom:
					currentPosition = innerRect.Bottom;
					break;
				default:
					currentPosition = innerRect.Top;
					break;
			}

			foreach( DockRow row in this.ultraToolbarsDockArea.DockRows )
			{
				// Rows with no visible toolbar have a logical height of 0 and take no space.
				if ( row.LogicalHeight == 0 )
					continue;
				
				int[] positions = row.GetToolbarLogicalPositions();

				bool bumped = false;

				for (int i=0; i < row.Toolbars.Count; i++)
				{
					UltraToolbar toolbar = row.Toolbars[i] as UltraToolbar ;
					if ( toolbar.VisibleResolved == false )
						continue;

					if ( toolbar.ToolsHaveBeenBumped )
						bumped = true;

					// The last toolbar in a row after a bumped one, unless it fills the row, is
					// stretched to the far edge, minus one pixel.
					bool dontAdjustHeight = bumped && i == row.Toolbars.Count - 1 && ! toolbar.SettingsResolved.FillEntireRowResolved;
					
					// Get Toolbar Element That Already Exists
					//
					ToolbarUIElement elem = (ToolbarUIElement)UIElement.ExtractExistingElement( childs, typeof(ToolbarUIElement), true );

					if ( elem == null )
						elem = new ToolbarUIElement( this, toolbar, this.ultraToolbarsDockArea ); 
					else
						elem.InitializeElement(toolbar);

					int p;
					int actualSize;

					if( this.IsVertical )
						p = innerRect.Y;
					else
						p = innerRect.X;

					if ( toolbar.SettingsResolved.FillEntireRowResolved )
					{
						if ( this.IsVertical )
							actualSize = innerRect.Height;
						else
							actualSize = innerRect.Width;
					}
					else
					{
						// positions holds one more entry than toolbars, so positions[i + 1] is the
						// right boundary of toolbar i.
						p += positions[ i ];

						// Bumped tools have to be clipped as well.
						//
						if ( toolbar.ToolsHaveBeenBumped || toolbar.Width > positions[i+1] - positions[ i ])
						{
							actualSize = positions[ i + 1 ] - positions[ i ];
						}
						else
						{
							actualSize = toolbar.Width;
						}
					}

					if( this.IsVertical )
					{
						rect.Width = row.LogicalHeight;
						rect.Height = actualSize;
						if ( dontAdjustHeight )
							rect.Height = innerRect.Bottom - p - 1;
					}
					else
					{
						rect.Width = actualSize;
						rect.Height = row.LogicalHeight;
						if ( dontAdjustHeight )
							rect.Width = innerRect.Right - p- 1;
					}

					dockedTo = this.ultraToolbarsDockArea.DockedPosition;
				
					switch(dockedTo)
					{
						case DockedPosition.Right:
							// Right-docked rows grow leftward, so X backs off by the row height
							// plus half the padding from the current edge.
							rect.X = currentPosition - (row.LogicalHeight + row.Padding / 2);
							rect.Y = p;
							break;
						case DockedPosition.Left:
							rect.X = currentPosition + row.Padding  / 2;
							rect.Y = p;
							break;
						case DockedPosition.Bottom:
							rect.X = p;
							rect.Y = currentPosition - (row.Padding  / 2 + rect.Height );
							break;
						case DockedPosition.Top:
						default:
							rect.X = p;
							rect.Y = currentPosition + row.Padding  / 2;
							break;
					}

					elem.Rect = rect;

					// Add it to childelements
					this.ChildElements.Add( elem );
				}
				
				// Set the new current position so we know where to start putting the next toolbar row
				//
				int delta;

				// Padding is computed using BorderStyleDocked of the manager which can be changed. So
				// we need to compute it again rather than using the cached value.
				//
				delta = ToolbarsManager.Style == ToolbarStyle.Office2003 ? row.Padding / 2 : row.Padding ;

				dockedTo = this.ultraToolbarsDockArea.DockedPosition;
			
				switch(dockedTo)
				{
					case DockedPosition.Right:
						currentPosition -= (row.LogicalHeight + delta);
						break;
					case DockedPosition.Left:
						currentPosition += (row.LogicalHeight + delta);
						break;
					case DockedPosition.Bottom:
						currentPosition -= (row.LogicalHeight + delta);
						break;
					case DockedPosition.Top:
					default:
						currentPosition += (row.LogicalHeight + delta);
						break;
				}
			}
		}
		
		#endregion PositionChildElements
		#region PositionChildElementsFloating

		protected void PositionChildElementsFloating()
		{
			Rectangle rect = new Rectangle( 0,0,0,0 );
			UIElementsCollection childs = this.ChildElements;

			// Existing toolbar elements are extracted from the old collection while the new one is built
			// (see the "Get Toolbar Element That Already Exists" section below)
			//
			this.childElementsCollection = null;

			// A floating area is assumed to hold at least one row with at least one toolbar; an
			// empty one throws here.
			DockRow dockRow = (DockRow)this.ultraToolbarsDockArea.DockRows[0];
			UltraToolbar toolbar = (UltraToolbar)dockRow.Toolbars[0];

			// Get Toolbar Element That Already Exists
			//
			ToolbarUIElement elem = ( ToolbarUIElement )UIElement.ExtractExistingElement( childs, typeof( ToolbarUIElement ), true );
			if ( elem == null )
				elem = new ToolbarUIElement( this, toolbar, this.ultraToolbarsDockArea ); 
			else
				elem.InitializeElement(toolbar);

			// Get the inner rect of any "Be 2000" borders
			//
			Rectangle innerRect = this.RectInsideBorders;

			// If the toolbar has a tearaway owner that is a container control, offset the rect by
			// one pixel; otherwise shrink it by one pixel on each side.
			//
			if ( null != toolbar.TearawayToolOwner && toolbar.TearawayToolOwner.IsControlContainer )
				innerRect.Offset( 1, 1 );
			else
				innerRect.Inflate( -1, -1 );

			elem.Rect = innerRect;

			// Add it to childelements
			//
			this.ChildElements.Add( elem );
		}
		
		#endregion PositionChildElementsFloating

		#region OnDragToolbarBegin

		// Keep track of toolbars being dragged so we can receive mouse messages.
		//
		internal void OnDragToolbarBegin( UltraToolbar toolbar )
		{
			// Remembered so mouse move, up and capture-abort can end the drag even if the manager
			// loses track.
			this.toolbarBeingDragged = toolbar;
		}

		#endregion // OnDragToolbarBegin

		#region IsVertical
		public bool IsVertical
		{
			get
			{
				DockedPosition dockedTo = this.ultraToolbarsDockArea.DockedPosition;
				
				return ( dockedTo == DockedPosition.Left || dockedTo == DockedPosition.Right );
			}
		}
		#endregion IsVertical

		#region ToolbarsManager

		/// <summary>
		/// Gets the toolbars manager that owns this element.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
        {
            get
	        {
                return this.ultraToolbarsDockArea.ToolbarsManager;
	        }
        }
        #endregion ToolbarsManager

        #region IsPopupArea

        /// <summary>
        /// Returns true if the element is related to a popup control.
        /// </summary>
        internal bool IsPopupArea
        {
            get { return this.isPopupArea; }
        }

        #endregion IsPopupArea
    }
}
