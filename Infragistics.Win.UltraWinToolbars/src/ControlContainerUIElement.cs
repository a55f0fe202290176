using System;
using Infragistics.Win;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement for the <b>ControlContainerTool</b> class.
	/// </summary>
	public class ControlContainerUIElement : UIElement, IProvideToolElementResizeInfo
	{
        // The contained control.
		private System.Windows.Forms.Control containedControl = null;
		
        /// <summary>
		/// Initializes a new instance of the <see cref="ControlContainerUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent of this element which will be a ToolbarsUIElement</param>
		/// <param name="tool">The tool for which this element is being created.</param>
        /// <param name="containedControl">The control to be contained.</param>
		public ControlContainerUIElement( UIElement parent, ToolBase tool, System.Windows.Forms.Control containedControl ) : base( parent )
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
            get { return 1; }
        }

		/// <summary>
		/// Overridden method to not draw any background color since it is already drawn by the toolbar.
		/// </summary>
		/// <param name="drawParams">A structure containing the <see cref="UIElementDrawParams">parameters</see> required to draw this element.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Overridden method to not draw any image background since it is already drawn by the toolbar.
		/// </summary>
		/// <param name="drawParams">A structure containing the <see cref="UIElementDrawParams">parameters</see> required to draw this element.</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}
		/// <summary>
        /// Draws the forgeround content of the ControlContainerUIElement.
		/// </summary>
		/// <param name="drawParams">A structure containing the <see cref="UIElementDrawParams">parameters</see> required to draw this element.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
            UltraToolbarsDockArea dockArea = drawParams.ControlElement.Control as UltraToolbarsDockArea;

            if ( dockArea != null)
            {
                // At run time, or when no control is set, a control that is actually parented to
                // this dock area paints itself. In every other case, including while customizing,
                // a faded image of the control is drawn in its place.
                if ( false == this.ToolbarsManager.Customizing || null == this.containedControl )
                {
                    // When the tool hosts the control itself, the control does its own rendering.
                    if (this.ToolHasControl)
                        return;
                }

                // 0.6f is passed through to DrawContainedControl as it stands.
                dockArea.DrawContainedControl( this.containedControl, drawParams.Graphics, this.Rect, drawParams.InvalidRect, 0.6f );
            }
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
			if ( this.ToolbarsManager.Customizing )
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
				}
			}

			return true;
		}

		/// <summary>
		/// Returns true if a particular point belongs in the 'adjustable' area of this element. The adjustable area is an area for which mouse clicks are reserved for the purpose of adjusting the size of the element at the specified point.
		/// </summary>
		/// <param name="point">The point in client coordinates.</param>
		/// <returns>True if the specified point belongs in the adjustable area of this element.</returns>
		public override bool PointInAdjustableArea(System.Drawing.Point point)
		{
			// Just delegate the call to the parent
			//
			return this.Parent.PointInAdjustableArea( point );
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

        internal bool ToolHasControl
        {
            get
            {
                // This is true only when this tool holds the shared control and the control is
                // really parented to this element's control.
                if ( ! this.Tool.IsControlContainer || this.Tool.ToolWithContainedControl != this.Tool  )
                    return false;

                // An exception here, for example when Tool.Control is null, is swallowed, and the
                // property then reports true.
                try
                {
                    if ( this.Tool.Control.Parent != this.Control )
                        return false;
                }
                catch {}

                return true;
            }
        }

		#endregion // Base Class Overrides

		#region Protected/Friend Methods

        /// <summary>
        /// Only passed by new overload of DefaultCreateChildElement()
        /// </summary>
        internal void InitializeElement( ToolBase tool, System.Windows.Forms.Control containedControl )
        {
            // Since this can now be called from new Initialize() method, the primary context may have
            // changed since it is hand in the element cache
            this.PrimaryContext = tool;
			this.containedControl = containedControl;
        }

		/// <summary>
		/// Used to position the child elements after they have been created and sized.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The control is moved only when it is live here and not docked with Fill, and only
			// when its location has changed, which avoids repeated Location sets that would each
			// trigger layout on the control.
			if ( ! ToolbarsManager.Customizing && ToolHasControl &&
				 this.containedControl.Dock != DockStyle.Fill )
			{
				if ( this.containedControl.Location != this.Rect.Location )
					this.containedControl.Location = this.Rect.Location;
			}
		}
		#endregion // Protected Methods
		#region IProvideToolElementResizeInfo Members

		bool IProvideToolElementResizeInfo.CanResizeHeight
		{
			get
			{
				// Resize ability comes entirely from the parent element. If there is no such
				// parent, resizing is refused.
				IProvideToolElementResizeInfo providesInfo = this.Parent as IProvideToolElementResizeInfo;

				return null != providesInfo && providesInfo.CanResizeHeight;
			}
		}

		bool IProvideToolElementResizeInfo.CanResizeWidth
		{
			get
			{
				IProvideToolElementResizeInfo providesInfo = this.Parent as IProvideToolElementResizeInfo;

				return null != providesInfo && providesInfo.CanResizeWidth;
			}
		}

		#endregion
	}
}
