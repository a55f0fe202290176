using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Caption area of a floating toolbar window.
	/// </summary>
	public class FloatingToolbarCaptionAreaUIElement : UIElement
	{
		// The floating toolbar window that owns this caption area.
		private FloatingToolbarWindowBase floatingToolbarWindow = null;

		private FloatingToolbarCloseButtonUIElement closeBtn = null;
		// Added quick customize element
		private QuickCustomizeToolUIElement	quickCustomizeElement = null;

		// Need to know which mouse button was used to cause a double-click.
		private MouseButtons lastMouseUpOrDownButton = MouseButtons.None;

		internal FloatingToolbarCaptionAreaUIElement(UIElement parent, FloatingToolbarWindowBase floatingToolbarWindow) : base(parent)
		{
			this.floatingToolbarWindow = floatingToolbarWindow;
		}

		#region ChildElementArrayCapacity
			
		/// <summary>
		/// Returns a number indicating how large the child element array should be pre-allocated.
		/// </summary>
		protected override int ChildElementArrayCapacity 
		{
			// We need 3 elements - the close button, the quickcustomizer and the caption text
			get { return 3; }
		}

		#endregion //ChildElementArrayCapacity
			
		#region Cursor

		/// <summary>
		/// Gets the cursor that should be shown when mouse moves over this area.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				if ( this == this.ControlElement.ElementWithMouseCapture )
					return Cursors.SizeAll;

				return base.Cursor;
			}
		}

		#endregion // Cursor

		#region InitAppearance

		/// <summary>
		/// Returns the resolved appearance to be used for rendering this element
		/// </summary>
		/// <param name="appearance">AppearanceData structure to return the resolved appearance in</param>
		/// <param name="requestedProps">Specifies which properties are being requested</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Themes are never used when printing. With the styles handled here, both branches
			// that test useThemes pick the same color, so it does not change the result.
			bool useThemes = ! this.ControlElement.IsPrint
				&& this.ControlElement.UltraControl.SupportThemes
				&& XPThemes.ThemesSupported
				&& XPThemes.AppControlsThemeThemed;

			if ( 0 != (requestedProps & AppearancePropFlags.BackColor)
				&& ! appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
			{
				if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
					appearance.BackColor = SystemColors.ActiveCaption;
				else if ( ToolbarStyle.Office2003 == this.ToolbarsManager.Style )
					appearance.BackColor = Office2003Colors.FloatingToolbarCaption;
				else if ( useThemes )
					appearance.BackColor = SystemColors.ControlDark;
				else
					appearance.BackColor = SystemColors.ControlDark;

				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.ForeColor)
				&& ! appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) )
			{
				if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
					appearance.ForeColor = SystemColors.ActiveCaptionText;
				else if ( ToolbarStyle.Office2003 == this.ToolbarsManager.Style )
					appearance.ForeColor = Office2003Colors.FloatingToolbarCaptionText;
				else if ( ToolbarStyle.OfficeXP == this.ToolbarsManager.Style )
					appearance.ForeColor = SystemColors.ControlLightLight;
				else if ( useThemes )
					appearance.ForeColor = ControlPaint.Light( SystemColors.ControlText );
				else
					appearance.ForeColor = ControlPaint.Light( SystemColors.ControlText );

				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextVAlign ) && ! appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ( 0 != ( requestedProps & AppearancePropFlags.TextHAlign ) && ! appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			// set non default font characteristics
			appearance.FontData.Bold = DefaultableBoolean.True;

			appearance.FontData.Name = "Tahoma";
			appearance.FontData.SizeInPoints = 8.25f;
		}

		#endregion //InitAppearance

		#region OnCaptureAborted
		/// <summary>
		/// Called when the mouse capture is aborted.
		/// </summary>
		protected override void OnCaptureAborted()
		{
			// Release the lock we obtained in OnDragToolbarBegin.
			// 
			if ( this.ToolbarsManager.IsToolbarBeingDragged( this.floatingToolbarWindow.Toolbar ) )
				this.ToolbarsManager.OnDragToolbarEnd( );

			// The drag is ended before the base class clears capture, so the manager never keeps a
			// toolbar marked as dragged with no element holding capture.
			base.OnCaptureAborted();
		}

		#endregion //OnCaptureAborted

		#region OnDispose
		/// <summary>
		/// Called when the element is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.closeBtn )
				this.closeBtn.ElementClick -= new Infragistics.Win.UIElementEventHandler(this.OnClose);
			
			base.OnDispose ();
		}

		#endregion //OnDispose
		
		#region OnDoubleClick

		/// <summary>
		/// Called when the mouse is double-clicked on this element.
		/// </summary>
		/// <param name="adjustableArea">Height, Width and Location of the window are all used to calculate whether or not the mouse cursor was in a resize area (a border that can be used to adjust the size of the top-level window.</param>
		protected override void OnDoubleClick(bool adjustableArea)
		{
			this.ProcessDoubleClick();
		}

		#endregion //OnDoubleClick

		#region OnMouseDown
		/// <summary>
		/// Called when a mouse button is pressed over this element.
		/// </summary>
		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			this.SaveMouseButton(e.Button);

			// Only a left press starts a drag. Capturing the mouse here routes later moves and the
			// release to this element even once the pointer leaves the caption.
			if ( MouseButtons.Left == ( e.Button & MouseButtons.Left ) )
			{
				captureMouseForElement = this;

				// Convert the coordinates returned by MousePosition into coordinates
				// relative to the dock area.
				Point screenLocation = Control.MousePosition;
				// OnDragToolbarBegin takes a point in dock-area client coordinates, so the screen
				// position from MousePosition is converted first.
				screenLocation = this.floatingToolbarWindow.DockArea.PointToClient( screenLocation );
				
				this.ToolbarsManager.OnDragToolbarBegin( this.floatingToolbarWindow.Toolbar, screenLocation );

				return true;
			}

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}
		#endregion //OnMouseDown
		
		#region OnMouseMove

		/// <summary>
		/// Called when the mouse is moved.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnMouseMove( MouseEventArgs e ) 
		{
			if ( this.ToolbarsManager.IsToolbarBeingDragged( this.floatingToolbarWindow.Toolbar ) )
			{
				// A drag that continues after this element lost capture is ended here, so a drag
				// never outlives its capture.
				if ( this == this.ControlElement.ElementWithMouseCapture )
				{
					this.ToolbarsManager.OnDragToolbarMove( );
					return;
				}
				else
				{
					this.ToolbarsManager.OnDragToolbarEnd( );
				}
			}
		}
		#endregion
		
		#region OnMouseUp
		/// <summary>
		/// Called when a mouse button is released over this element.
		/// </summary>
		protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// The button is recorded on both down and up, so ProcessDoubleClick can tell which
			// button made the double-click.
			this.SaveMouseButton(e.Button);

			if ( this.ToolbarsManager.IsToolbarBeingDragged( this.floatingToolbarWindow.Toolbar ) )
				this.ToolbarsManager.OnDragToolbarEnd( );
			
			return base.OnMouseUp (e);
		}
		#endregion
			
		#region PositionChildElements
			
		/// <summary>
		/// Called by the various sizing and/or positioning methods to let the control realign its child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.Rect;
			UIElementsCollection elements = this.ChildElements;
 
			// dirty our child collection so we don't have to individually 
			// call DirtyChildElements on each position change.
			this.childElementsCollection = null;

			// add the close button first so the kb focus
			// element chain starts with the close button
			//
			// only create the close button if needed
			//
			Rectangle rectCloseButton;
			// The main menu bar has no close button, and neither does a toolbar that may not be
			// hidden; then the caption text takes the full width.
			if ( !this.floatingToolbarWindow.Toolbar.IsMainMenuBar && this.floatingToolbarWindow.Toolbar.SettingsResolved.AllowHidingResolved )
			{
				rectCloseButton = rect;
				// The button is a square one pixel shorter than the caption, or two in Office2000
				// style, and is centered vertically. For example, a 14 pixel caption gives a 13x13
				// button at Y+0, since (14-13)/2 rounds down to 0.
				rectCloseButton.Height = rect.Height - 1;

				if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
					rectCloseButton.Height -= 1;

				rectCloseButton.Width = rectCloseButton.Height;
				rectCloseButton.X = rect.Right - rectCloseButton.Width;

				if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
					rectCloseButton.X -= 1;

				if ( rectCloseButton.Height < rect.Height )
					rectCloseButton.Y += ( rect.Height - rectCloseButton.Height ) / 2;

				// The UIElements should be positioned first, before the ChildElements get added
				this.CloseBtn.Rect = rectCloseButton;
				// Initialize must run before the button is painted or asked for its style, because
				// ButtonStyle and DrawImage read the manager set here.
				this.CloseBtn.Initialize( this.ToolbarsManager );
				this.ChildElements.Add( this.CloseBtn );
		
				// set the remaining rect for the next child element
				rect.Width = rectCloseButton.Left - rect.Left;
			}
			
			// added support for the quick customize element
			//
			Rectangle rectQC;
			if ( this.floatingToolbarWindow.Toolbar.ShowQuickCustomizeTool )
			{
				rectQC = rect;
				rectQC.Height = rect.Height - 1;

				if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
					rectQC.Height -= 1;

				rectQC.Width = rectQC.Height;

				if ( rectQC.Height < rect.Height )
					rectQC.Y += ( rect.Height - rectQC.Height ) / 2;
	
				// In the Office 2000 style put the quick customize element
				// at the left, otherwise put it before the close button
				//
				if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
				{
					// position the the quick customize element at the left
					rectQC.X = rect.Left + 1;

					// adjust the remaining rect for the caption
					rect.X += ( rectQC.Width + 2 );
					// In Office2000 style the quick customize element sits at the left. The
					// caption keeps a 2 pixel gap after it, so the text starts at rect.X + width +
					// 2.
					rect.Width -= ( rectQC.Width + 2 );
				}
				else
				{
					// position the the quick customize element at the right
					rectQC.X = rect.Right - rectQC.Width;

					// This branch only runs for non-Office2000 styles, so this condition is never
					// true here.
					if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
						rectQC.X -= 1;

					// set the remaining rect for the next child element
					rect.Width = rectQC.Left - rect.Left;
				}

				this.QuickCustomizeElement.Rect = rectQC;
				this.ChildElements.Add( this.QuickCustomizeElement );
			}

			// the caption text element
			TextUIElement textElement = (TextUIElement)UIElement.ExtractExistingElement( elements, typeof( TextUIElement ), true );

			// An existing text element is reused when there is one and only its text is updated,
			// so the text element is not recreated on each layout pass.
			if ( null == textElement )
				textElement = new TextUIElement( this, this.floatingToolbarWindow.Toolbar.Text );
			else
				textElement.Text = this.floatingToolbarWindow.Toolbar.Text;

			// The toolbar text is drawn as is, with no mnemonic underline.
			textElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Hide;

			// The text is nudged down one pixel in Office2000 style and up one pixel in the other
			// styles.
			if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
				rect.Offset( 0, 1 );
			else
				rect.Offset( 0, -1 );

			textElement.Rect = rect;
			this.ChildElements.Add( textElement );
		}
			
		#endregion // PositionChildElements

		#region ToolbarsManager
		/// <summary>
		/// Returns a reference to the Toolbar's ToolbarsManager
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.floatingToolbarWindow.Toolbar.ToolbarsManager;
			}
		}
		#endregion // ToolbarsManager
		
		#region CloseBtn
		private FloatingToolbarCloseButtonUIElement CloseBtn
		{
			get
			{
				if ( null == this.closeBtn )
				{
					this.closeBtn = new Infragistics.Win.UltraWinToolbars.FloatingToolbarCloseButtonUIElement( this );

					// The handler is attached once, when the button is created, and OnDispose
					// detaches it.
					this.closeBtn.ElementClick += new Infragistics.Win.UIElementEventHandler(this.OnClose);
				}

				return this.closeBtn;
			}
		}

		#endregion //CloseBtn

		#region QuickCustomizeElement
		private QuickCustomizeToolUIElement	QuickCustomizeElement
		{
			get
			{
				// lazy create the element if null
				if ( this.quickCustomizeElement == null )
				{
					ToolBase tool = this.floatingToolbarWindow.Toolbar.QuickCustomizeTool;

					// This is null if the tool does not return a QuickCustomizeToolUIElement, and
					// a null result is created again on the next access.
					this.quickCustomizeElement = tool.GetToolbarUIElement( this, null, tool.DrawAsActive, false ) as QuickCustomizeToolUIElement;
				}

				return this.quickCustomizeElement;
			}
		}
		

		#endregion QuickCustomizeElement

		#region OnClose
		private void OnClose(object sender, UIElementEventArgs e)
		{
			// hide the toolbar and close the window
			this.floatingToolbarWindow.Toolbar.Visible   = false;

			// The window is closed and disposed before the tear-away check. The check still reads
			// floatingToolbarWindow.Toolbar afterward, so Toolbar has to stay readable after
			// Dispose.
			this.floatingToolbarWindow.Close();
			this.floatingToolbarWindow.Dispose();

			// Raise ToolPopped event on the tear-away tool if the toolbar is a tear-away
			// toolbar and the user clicks on the close button.
			//
			if ( ToolbarType.Tearaway == this.floatingToolbarWindow.Toolbar.ToolbarType )
			{
				TearawayToolBase tearawayTool = this.floatingToolbarWindow.Toolbar.TearawayToolOwner.UnderlyingTool as TearawayToolBase;
				if ( null != tearawayTool )
					tearawayTool.OnTearawayToolbarClosed( );
			}
		}

		#endregion //OnClose

		#region SaveMouseButton
		private void SaveMouseButton(MouseButtons mouseButtons)
		{
			// Only the Left and Right bits are kept, and the earlier value is cleared, so a middle
			// or X button press leaves None.
			this.lastMouseUpOrDownButton = MouseButtons.None;

			if ((mouseButtons & MouseButtons.Left) == MouseButtons.Left)
				this.lastMouseUpOrDownButton |= MouseButtons.Left;

			if ((mouseButtons & MouseButtons.Right) == MouseButtons.Right)
				this.lastMouseUpOrDownButton |= MouseButtons.Right;
		}
		#endregion //SaveMouseButton

		#region ProcessDoubleClick
		internal void ProcessDoubleClick()
		{
			// we want to restore the toolbar to its last dock position when the left mouse button was double-clicked.
			UltraToolbar toolbar = this.floatingToolbarWindow.Toolbar;

			// Only a left double-click re-docks the toolbar.
			if ( null != toolbar && (this.lastMouseUpOrDownButton & MouseButtons.Left) == MouseButtons.Left)
			{
				// don't allow the toolbar to be moved around if the toolbar manager is disabled or the Locktoolbars property is true
				if (this.ToolbarsManager.IsDesignMode == false)
				{
					if (!this.ToolbarsManager.Enabled || this.ToolbarsManager.LockToolbars)
						return;
					if (toolbar.DockedPosition != DockedPosition.Floating &&
						!toolbar.SettingsResolved.AllowFloatingResolved)
						return;
				}

				toolbar.RestoreLastDockedPosition();
				// Listeners are told the toolbar is docked again.
				this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolbarModified, new ToolbarModifiedEventArgs( toolbar, ToolbarChangeType.Docked ) );
			}
		}
		#endregion //ProcessDoubleClick
	}
}
