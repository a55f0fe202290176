using System;
using Infragistics.Win;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
	/// UIElement for the <b>ControlContainerTool</b> class.
	/// </summary>
	public class ControlContainerToolUIElement : UIElement, IProvideToolElementResizeInfo
	{
        private System.Windows.Forms.Control containedControl = null;
        private ControlContainerUIElement controlContainerElement = null;

        /// <summary>
		/// Initializes a new instance of the <see cref="ControlContainerToolUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent of this element which will be a ToolbarsUIElement</param>
		/// <param name="tool">The tool for which this element is being created.</param>
        /// <param name="containedControl">The control to be hosted.</param>
        public ControlContainerToolUIElement( UIElement parent, ToolBase tool, System.Windows.Forms.Control containedControl)
            : base( parent )
        {
            this.PrimaryContext = tool;
            this.containedControl = containedControl;
        }
        
        #region Base Class Overrides

        /// <summary>
        /// Returns the initial capacity of the ChildElementCollection.  If 
        /// an attempt is made to add more elememts than the array can hold 
        /// the array realloactes. This property allows the developer to 
        /// fine tune the initial setting to reduce the number of reallocations. 
        /// </summary>
        protected override int ChildElementArrayCapacity
        {
            get { return 2; }
        }
        /// <summary>
        /// InitAppearance event.
        /// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            this.Tool.ResolveAppearance( ref appearance, ref requestedProps, this.Tool.DrawAsActive, false );
		}
		
		
		/// <summary>
		/// Overridden implementation of OnAfterDraw
		/// </summary>
        /// <param name="drawParams">The <see cref="UIElementDrawParams"/> which encapsulates the infrastructure for a UIElement.DrawElement.</param>
		protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
			// While customizing, the selection rectangle is skipped during a resize of this same
			// tool.
			if ( this.ToolbarsManager.CustomizingTool( this.Tool ) &&
				 this.ToolbarsManager.ToolBeingResized != this.Tool )
				ToolbarsManager.DrawToolSelectionRect( this, ref drawParams );
			
			// Draw the insertion point when a tool is being dragged over this element
			if ( this.ToolbarsManager.IsToolBeingDragged() && 
				this.ToolbarsManager.ToolBeingDragged != this.Tool &&
				this.ToolbarsManager.ToolDragPointInfo.IsOverNoDropZone == false &&
				this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint != null &&
				this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement == this )
				UltraToolbarsManager.DrawToolDragInsertionPoint( ! Tool.OwningToolbar.IsVertical, ToolbarsManager.ToolDragPointInfo.DrawInsertionPointAtFarEnd, this, ref drawParams );
		}

		/// <summary>
		/// Processes a mouse down event.
		/// </summary>
		/// <param name="e">Contains information about the mouse button that was pressed and the mouse position when the button was pressed.</param>
		/// <param name="adjustableArea">Boolean indicating whether the mouse click occured in the area the owner of the element has reserved for resizing the elment's left and right edges.</param>
		/// <param name="captureMouseForElement">The element to which mouse capturing is to be given.</param>
		/// <returns>Returns true if mouse capturing is to be set on the element that was passed in via the captureMouseForElement parameter.  Returns false otherwise.</returns>
		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if (this.ToolbarsManager.Customizing)
			{
				ToolbarsManager.ToolBeingCustomized = this.Tool; 
				this.ToolbarsManager.CloseAllOpenToolbarSubmenus();

				// now handle a right-mouse click

				if (e.Button == MouseButtons.Right)
				{
					Control ctl = this.Control;

					if ( null != ctl && !(ctl.IsDisposed || ctl.Disposing) )
					{	
						Point screenPoint = ctl.PointToScreen( new Point( e.X, e.Y ) );
						if ( null != this.ToolbarsManager.CustomizeDialog )
							this.ToolbarsManager.CustomizeDialog.DisplayToolContextMenu( this.Tool, screenPoint );
					}
				}
			}
				// This is in the else block so a ControlContainerTool
				// derived class that, for example, provides editing
				// functionality, could set the tool with the contained
				// control as part of the ToolClick event processing
				//
			else
			{
				if ( this.Tool.IsControlContainer )
				{
					// give focus to the toolbars since this is a control container
					this.Tool.SetToolWithContainedControl( true, this.Control as UltraToolbarsDockArea );
					// The children are dirtied because the tool that holds the control may have
					// changed, which changes whether the control is painted as an image or hosted
					// live.
					base.DirtyChildElements( true );
				}
			}

			// It always returns true, so the mouse capture request applies both while customizing
			// and at run time.
			return true;
		}
		/// <summary>
		/// Returns true if a particular point belongs in the 'adjustable' area of this element. The adjustable area is an area for which mouse clicks are reserved for the purpose of adjusting the size of the element at the specified point.
		/// </summary>
		/// <param name="point">The point in client coordinates.</param>
		/// <returns>True if the specified point belongs in the adjustable area of this element.</returns>
		public override bool PointInAdjustableArea(System.Drawing.Point point)
		{
			// If a control container tool is in a vertical toolbar, then don't
			// allow resizing it with the mouse since the control container tool
			// element is more complex and widths can be programmatically set to
			// become relative. 
			// 
			if ( this.Tool.OwnerIsToolbar && this.Tool.OwningToolbar.IsVertical )
				return false;

			if ( !this.Tool.CanSetToolWidth )
				return false;

			return UltraToolbarsManager.PointInToolResizeArea( ToolResizeEdges.Left | ToolResizeEdges.Right, this.Rect, point );
		}


        /// <summary>
        /// Returns the contained Control.
        /// </summary>
        public System.Windows.Forms.Control ContainedControl
        {
            get { return containedControl; }
        }
		/// <summary>
		/// Returns the corresponding tool.
		/// </summary>
		public ToolBase Tool 
		{
			get { return this.PrimaryContext as ToolBase; }
		}

		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> object that owns this element.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.Tool.ToolbarsManager; }
		}

		/// <summary>
		/// Only passed by new overload of DefaultCreateChildElement()
		/// </summary>
		internal void InitializeElement( ToolBase tool, System.Windows.Forms.Control containedControl )
		{
			// Since this can now be called from new Initialize() method, the primary context may have
			// changed since it is hand in the element cache
			//
			this.PrimaryContext = tool;
			this.containedControl = containedControl;
        }

        /// <summary>
        /// Used to position the child elements after they have been created and sized.
        /// </summary>
        protected override void PositionChildElements()
        {
			Rectangle rtInsideBorders		= this.RectInsideBorders;

			// The caption and the hosted control both sit inside a buffer of
			// CONTROL_CONTAINER_WIDTH_BUFFER on every side, so the usable area shrinks by twice
			// that value in each dimension.
			rtInsideBorders.Inflate( -ControlContainerTool.CONTROL_CONTAINER_WIDTH_BUFFER, -ControlContainerTool.CONTROL_CONTAINER_WIDTH_BUFFER);

			UIElementsCollection childElements = this.ChildElements;

			// The child collection is cleared here while childElements keeps the old one, so an
			// existing caption element can be pulled out of it and reused instead of being rebuilt
			// on every layout pass.
			this.childElementsCollection = null;

			if ( this.Tool.InstanceDisplaysText )
			{
				string		strText		= this.Tool.CaptionResolved;

				if ( strText != null && strText.Length > 0 )
				{
					TextUIElement textElem = (TextUIElement)ExtractExistingElement( childElements, typeof(TextUIElement), true );

					if ( null == textElem )
						textElem = new TextUIElement( this, strText );
					else
						textElem.Text = strText;

					// Show makes a mnemonic ampersand in the caption appear as an underline
					// instead of as a literal character.
					textElem.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

					Rectangle		rtElem		= rtInsideBorders;

					AppearanceData	appearance	= new AppearanceData();

					AppearancePropFlags	requestedProps	=
						AppearancePropFlags.ForeColor 
						| AppearancePropFlags.FontData	;
					
					// Only fore color and font are requested, because those are the only
					// properties that affect the measured text width.
					this.Tool.ResolveAppearance( false, ref appearance, ref requestedProps, this.Tool.DrawAsActive, false );

					// The caption gets exactly the measured width of its text in the resolved
					// font, and the control area starts after it plus EditorLabelPadding. For
					// example, with an area at X 10 and width 200, a 40-pixel caption and padding
					// 4, the control area becomes X 54 and width 156.
					rtElem.Width =  this.ToolbarsManager.MeasureString( appearance, null, strText ).Width;

					rtInsideBorders.X		= rtElem.Right + this.ToolbarsManager.Metrics.EditorLabelPadding;
					rtInsideBorders.Width  -= rtElem.Width + this.ToolbarsManager.Metrics.EditorLabelPadding;

					textElem.Rect = rtElem;

					this.ChildElements.Add( textElem );
				}
			}

			// Position child elements
			if ( this.Tool.Control != null )
			{
				// Get the original size of the tool because the internally
				// adjusted size may have changed to allow for multiple docking.
				//
				Size originalContainedControlSize	= this.Tool.Control.Size;

				if ( controlContainerElement == null )
					controlContainerElement = new ControlContainerUIElement( this, this.Tool, this.containedControl );
				else
					controlContainerElement.InitializeElement( this.Tool, this.containedControl );

				// The first tool to lay out while nothing holds the control claims it. After that
				// only the holding tool reparents it, and never while customizing, so that other
				// instances of the same shared tool do not take the control from each other.
				if ( this.Tool.ToolWithContainedControl == null )
					this.Tool.SetToolWithContainedControl( true, this.Control as UltraToolbarsDockArea );
				else
					if ( this.Tool.ToolWithContainedControl == this.Tool )
						if ( ! ToolbarsManager.Customizing )
							ToolbarsManager.ReparentControl( this.Tool.Control, 
							                                this.Control, 
                                                            this.Tool.SharedProps.RootTool ) ;

				// If we need to stretch the control in the containing toolbar
				// to fill up the entire toolbar then do so now
				//
				if ( !this.Tool.IsVertical &&
					!this.Tool.IsToolbarBeingDragged &&
					this.Tool.ToolWithContainedControl == this.Tool &&
					this.Tool.UnderlyingTool is Infragistics.Win.UltraWinToolbars.ControlContainerTool &&
					((ControlContainerTool)this.Tool.UnderlyingTool).ResizePending )
				{
					((ControlContainerTool)this.Tool.UnderlyingTool).ResizePending = false;

					// adjust the width of the control to the available space
					originalContainedControlSize.Width = rtInsideBorders.Width;
					 
					// need to set the control container to cause the contained control
					// to be resized
					Tool.Control.Size = originalContainedControlSize;
				}

				// A shorter control is centered vertically, with the odd pixel going to the top.
				// For example, with a height of 22 and a control of 17, Y moves down by (1 + 22 -
				// 17) / 2 = 3.
				if ( originalContainedControlSize.Height < rtInsideBorders.Height )
					rtInsideBorders.Y += ( 1 + rtInsideBorders.Height - originalContainedControlSize.Height ) / 2;

				controlContainerElement.Rect = rtInsideBorders;

				this.ChildElements.Add( controlContainerElement );
			}
			else
			{
				// Without a hosted control, a placeholder caption appears only at design time; at
				// run time the tool area stays empty.
				if ( this.ToolbarsManager.IsDesignMode == true )
				{
					TextUIElement textElem = new TextUIElement( this, Infragistics.Shared.SR.GetString("ControlNotSet") );
					textElem.Rect = rtInsideBorders;
					this.ChildElements.Add( textElem );
				}
			}
        }
		#endregion // Base Class Overrides
		#region IProvideToolElementResizeInfo Members

		/// <summary>
		/// Height is fixed; only the width of a control container tool can be resized.
		/// </summary>
		bool IProvideToolElementResizeInfo.CanResizeHeight
		{
			get
			{
				return false;
			}
		}

		bool IProvideToolElementResizeInfo.CanResizeWidth
		{
			get
			{
				if ( this.Tool.OwnerIsToolbar && this.Tool.OwningToolbar.IsVertical )
					return false;

				if ( !this.Tool.CanSetToolWidth )
					return false;

				return true;
			}
		}

		#endregion
	}
}
