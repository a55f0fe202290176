using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;
	

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement that represents a popup tool.
	/// </summary>
	public class PopupToolUIElement : ToolUIElement, IPopupElement
	{
		/// <summary>
		/// The early return when the tool is not owned by a toolbar has no effect, since nothing
		/// follows it in the constructor.
		/// </summary>
		internal PopupToolUIElement(UIElement parent, ToolBase popupTool) : base(parent, popupTool)
		{
			if (popupTool.OwnerIsToolbar == false)
				return;
		}

		/// <summary>
		/// Gets the object that describes the border sides that are drawn for this element
		/// </summary>
		public override Border3DSide BorderSides 
		{ 
			get 
			{ 
				// Draw a border around custom menus
				//
				if (this.Tool.ToolbarsManager.CustomizingTool(this.Tool))
					return Border3DSide.All;

				// Don't draw a bounding rectangle for the system menu tool
				//
				if (this.Tool is SystemMenuTool)
					return 0;

				// Don't bother doing anything fancy if we aren't in XP or 2003 style
				//
				PopupToolBase pt = Tool.PopupTool;
				// Only an open popup in XP or 2003 style gets a three-sided border. The side
				// facing the drop-down is left open so the tool and the menu read as one shape.
				if (pt != null && pt.IsOpen && pt.ToolbarsManager.IsXpOr2003Style)
				{

					switch (pt.DropDownLocation)
					{
						// Dropping below leaves the bottom edge open, where the menu attaches.
						case DropDownLocation.Below:	return Border3DSide.Left | Border3DSide.Top | Border3DSide.Right;
						// Dropping above leaves the top edge open.
						case DropDownLocation.Above:	return Border3DSide.Left | Border3DSide.Right | Border3DSide.Bottom;
						// Dropping left leaves the left edge open.
						case DropDownLocation.Left:		return Border3DSide.Top | Border3DSide.Right | Border3DSide.Bottom;
						// Dropping right leaves the right edge open.
						case DropDownLocation.Right:	return Border3DSide.Top | Border3DSide.Left | Border3DSide.Bottom;
					}
				}
				
				// A closed popup, a non-XP style, or any other drop-down location falls back to
				// the base border sides.
				return base.BorderSides;
			} 
		}

		/// <summary>
		/// Gets the border style
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			// Don't draw a bounding rectangle for the system menu tool
			//
			get 
			{ 
				if (this.Tool is SystemMenuTool)
					return UIElementBorderStyle.None;

				
				PopupToolBase pt = Tool.PopupTool;
				// An open popup always draws a border, whatever the base style would choose. Only
				// the style of that border depends on the look.
				if (pt != null && pt.IsOpen)
				{
					if (this.Tool.ToolbarsManager.IsXpOr2003Style)
					{
						return UIElementBorderStyle.Solid;
					}
					else
					{
						
						return UIElementBorderStyle.InsetSoft;
					}
				}


				return base.BorderStyle;
			}
		}
		
		/// <summary>
		/// Overridden. Called when drawing has completed.
		/// </summary>
		/// <param name="drawParams">Current drawing parameters.</param>
		protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
			// If we are in customize mode draw a rectangle around the item
			// that has been clicked
			//
			if ( Tool.ToolbarsManager.CustomizingTool( Tool ) )
				Tool.ToolbarsManager.DrawToolSelectionRect( this, ref drawParams );

			// The insertion mark is drawn only when another tool is being dragged over a valid
			// drop spot that resolves to this element.
			if (Tool.ToolbarsManager.IsToolBeingDragged()      &&
				// Can't be the tool being dragged
				//
				(object)Tool.ToolbarsManager.ToolBeingDragged != (object)Tool			   &&
				
				// No drawing if over no drop zone
				//
				Tool.ToolbarsManager.ToolDragPointInfo.IsOverNoDropZone == false	&&

				// Must have a valid toolbar drop info object
				//
				Tool.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint != null	&&
				
				// The toolbar drop info may be for a different toolbar
				//
				Tool.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement == this)
            {
                // The mark's orientation is the opposite of the toolbar's: a horizontal toolbar
                // passes true here.
                UltraToolbarsManager.DrawToolDragInsertionPoint(!this.Tool.OwningToolbar.IsVertical,
					Tool.ToolbarsManager.ToolDragPointInfo.DrawInsertionPointAtFarEnd,
					this,
					ref drawParams);

            }
		}

		/// <summary>
		/// Overridden.
		/// </summary>
		protected override void OnClick() 
		{
			// Plain clicks and double clicks share one path, so the debounce in DoClickProcessing
			// applies to both.
			DoClickProcessing();
		}


		/// <summary>
		/// Overridden. Called when the uielement is double clicked.
		/// </summary>
		/// <param name="adjustableArea">True if the mouse was in the adjustable area of the element.</param>
		protected override void OnDoubleClick(bool adjustableArea)
		{
			base.OnDoubleClick( adjustableArea );

			DoClickProcessing();
		}

		/// <summary>
		/// Carries out actions associated with a processed Click.
		/// </summary>
		private void DoClickProcessing()      
		{
			if ( PopupTool == null )
				return;

			// The time is captured before any early return, so the elapsed check measures against
			// the moment this click arrived.
			DateTime currentTime = DateTime.Now;
			
			DateTime lastClickProcessed = this.lastClickProcessedTime;
			if (this.ToolbarsManager == null)
			{
				return;
			}
			// if the left button did not go down on the menu item return immediately
			if ( !this.ToolbarsManager.LeftButtonDownOnMenuItem )
				return;

			// Reset the flag that starts with MouseDown
			//
			this.ToolbarsManager.LeftButtonDownOnMenuItem = false;
			
			// The finally block stamps the processed time and clears mouseDownSinceLastClick even
			// on an early return. Without it, a filtered click would leave stale state for the
			// next one.
			try
			{
				
				// if the OnClick was called due to a double-click
				// event being received, then don't process it with the last couple
				// clicks. in other words, return immediately.
				//
				if ( !mouseDownSinceLastClick )
				{
					// If there was no mouse down since the last processed click, a second click
					// within the system double-click time is a double-click echo and is dropped.
					// For example, with a 500 ms setting, clicks 300 ms apart are ignored.
					double msElapsed = currentTime.Subtract(lastClickProcessed).TotalMilliseconds;

					if ( msElapsed < SystemInformation.DoubleClickTime )
						return;
				}

				// if the ignore next click flag is set,
				// do not process the click
				//
				if ( ignoreNextClick || !PopupTool.IsOpen )
					return;

				// we are in a toolbar
				//
				if (this.Tool.OwningToolbar.Equals(this.ToolbarsManager.ToolbarWithCapture) || this.Tool.OwningToolbar.ToolbarType == ToolbarType.Popup)
					PopupTool.MenuAgent.CloseDropDown( false );
			}
			finally 
			{
				// set flags to appropriate values
				//
				lastClickProcessedTime = DateTime.Now;
				mouseDownSinceLastClick = false;
				ignoreNextClick = false;
			}
		}


		/// <summary>
		/// Overridden. Handles the MouseDown message.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		/// <param name="adjustableArea">True if the mouse was in the adjustable area of the element.</param>
		/// <param name="captureMouseForElement">The uielement that will get the capture</param>
		/// <returns>True if further processing should continue.</returns>
        protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
            // Always recorded, even in customize mode, because DoClickProcessing acts only when a
            // left press started on this item.
            ToolbarsManager.LeftButtonDownOnMenuItem = ((e.Button & MouseButtons.Left) ==
                MouseButtons.Left);

			// Marks real mouse activity, so the next click is not treated as a double-click echo.
			this.mouseDownSinceLastClick = true;

			// Cancel further mouse processing if in customization mode
			//
			if ( ToolbarsManager.Customizing )
				return true;

			if ( ((e.Button & MouseButtons.Left) == MouseButtons.Left) && PopupTool != null )
			{
				if ( PopupTool.IsOpen)
				{
					// A left press on an already-open popup toggles it closed.
					PopupTool.ClosePopup();
				}
				else
				{
					// The drop-down opens only if this tool actually becomes the active tool.
					// Activation can be refused, and the second check catches that.
					if ( ToolbarsManager.ActiveTool != Tool )
						ToolbarsManager.InternalSetActiveTool( Tool, true, true, true );

					if ( ToolbarsManager.ActiveTool == Tool )
					{
						this.DropDownPopupMenu( false, true, true );

						if (Tool.OwnerIsToolbar)
						{
							((UltraToolbarsDockArea) this.Control).IgnoreNextMouseClick = true;

							// When the drop-down was opened by a press on a toolbar, the click
							// that follows must not close it again. This is done both on the dock
							// area and on this element.
							this.ignoreNextClick = true;
						}
					}
				}
			}



			// Left presses end mouse processing here. Only a right press is passed to the base
			// handler, and its result is returned.
			return ((e.Button & MouseButtons.Right) == MouseButtons.Right) &&
				base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// Overridden. Used to display a tool tip
		/// </summary>
		protected override void OnMouseHover()
		{
			if (Tool != null && Tool.ShouldDisplayToolTip)
			{
				// Once a tooltip has shown, immediate mode stays on until the mouse leaves, so
				// neighbouring tools show theirs without the hover delay.
				Tool.ToolbarsManager.ImmediateToolTipDisplayMode = true;
				Tool.DisplayToolTip();
			}
		}

		/// <summary>
		/// Overridden. Called when the mouse leaves the element.        
		/// </summary>
		protected override void OnMouseLeave()
		{
			// In customize mode the tooltip and immediate mode are left untouched and the base
			// leave handling is skipped.
			if (this.ToolbarsManager == null || Tool.ToolbarsManager.Customizing)
				return;

			Tool.HideToolTip();
			Tool.ToolbarsManager.ImmediateToolTipDisplayMode = false;
			
			base.OnMouseLeave();

		}

		/// <summary>
		/// Overridden. Called when the mouse enters the element.        
		/// </summary>
		protected override void OnMouseEnter()
		{
			// if we're customizing, don't do anything here.
			//
			if(this.ToolbarsManager.Customizing || this.ToolbarsManager.ToolBeingEdited != null)
				return;

            // This gets hit too often. Do only when we need to
            //
            if (Tool.OwnerIsToolbar && Tool.OwningToolbar.Equals(this.ToolbarsManager.ToolbarWithCapture))
            {
				// Capture release is blocked while the open menus are closed, so closing them does
				// not drop the toolbar's capture. The finally block restores it even if a close
				// throws.
				this.ToolbarsManager.AllowToolbarCaptureRelease = false;

				bool isQuickCustomizeOpen = false;

				try
				{
					// See if we need to close a sub menu
					//
					Tool.OwningToolbar.CancelPendingSubmenuDropDowns();

					// If Quick Customize tool is open, then close it.
					// 
					if ( null != Tool.OwningToolbar.QuickCustomizeTool && Tool.OwningToolbar.QuickCustomizeTool.IsOpen )
					{
						Tool.OwningToolbar.QuickCustomizeTool.MenuAgent.CloseDropDown( true );
						// Remembered so the auto drop-down below can pass it as the delay flag
						// when the quick customize menu was just closed.
						isQuickCustomizeOpen = true;
					}
					else
					{
						// Check if a child of this tool has this capture or is active
						//
						Tool.OwningToolbar.CloseOpenSubmenuTools( Tool );
					}
				}
				finally
				{
					ToolbarsManager.AllowToolbarCaptureRelease = true;
				}

                if (Tool.OwningToolbar.AutoDropDownMode)
                {
					// Menu-bar style hot tracking: when auto drop-down mode is on, moving onto a
					// sibling opens its menu without a click.
					this.DropDownPopupMenu(isQuickCustomizeOpen, false, true);
                }
            }

			base.OnMouseEnter ();
		}

		/// <summary>
		/// Overridden. Handles the MouseMove message.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Return immediately if in custom menu mode

			if(this.ToolbarsManager.Customizing)
				return;

            if (this.Tool != null)
            {
                Tool.DisplayToolTip();
            }

			base.OnMouseMove (e);
		}

		/// <summary>
		/// Overridden. Called when the mouse comes up and this element has captured the mouse.
		/// </summary>
        /// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		/// <returns>True if further processing should continue.</returns>
		protected override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// simulate a click 
			//
			if (Rect.Contains(new Point(e.X, e.Y)))
				DoClickProcessing();

			// The click is simulated only when the release lands inside this element's bounds.
			return base.OnMouseUp (e);
		}


		/// <summary>
		/// Overridden. Indicates if the element wants to receive mouse notifications.
		/// </summary>
		protected 
			override bool WantsMouseHoverNotification
		{
			get 
			{ 
				// With no manager, or while customizing, no hover tooltip is requested.
				if (this.ToolbarsManager == null || ToolbarsManager.Customizing)
				{
					return false;
				}
				else return PopupTool != null && PopupTool.ShouldDisplayToolTip;
			} 
		}


		/// <summary>
		/// Shows the dropdown. Method implements the IPopupElement interface.
		/// </summary>
		void IPopupElement.ShowDropdown(bool delay)
		{
			// If we are in customize mode don't close the dropdown automatically - this keeps the context
			// menu open when you are customizing
			//

			this.DropDownPopupMenu(delay, true, !ToolbarsManager.Customizing);
		}


		/// <summary>
		/// Positions child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// The control is read now but is only used after layout, to reposition an already-open
			// drop-down.
			Control ctrl = this.Control;

			if (this.PopupTool == null)
				return;
			
			bool showDropDownArrow = this.PopupTool.DisplayDropDownArrow;
			bool dropDownIsSegmented = showDropDownArrow && this.PopupTool.DisplayDropDownArrowSegmented;

			// System menu bar uses non-inset drawing
			//
			Rectangle elementRect = this.Tool.DrawAsActive || dropDownIsSegmented || this.Tool.PopupTool.IsOpen ?  this.Rect : this.RectInsideBorders;
		
			Rectangle captionRect			= Rectangle.Empty;
			Rectangle arrowRect				= Rectangle.Empty;
			Rectangle buttonElementRect		= Rectangle.Empty;

			Rectangle segmentRect			= Rectangle.Empty;
			
			Size arrowSize					= Size.Empty;

			// Don't clear the element if it's going to be used
			//
			UIElementsCollection oldChildElements = base.ChildElements;
			// Child elements are rebuilt into a fresh collection, reusing matching elements pulled
			// from the old one. Anything not extracted is dropped.
			base.childElementsCollection = null;

			TextUIElement textElement = null;
			ArrowUIElement arrowElement = null;
			ButtonToolUIElement buttonElement = null;
			PopupToolDropDownButtonUIElement dropDownButton = null;

			
			// Text-only tools without a split arrow get a bare text element plus an optional
			// arrow. All other tools use a button element.
			if ( !dropDownIsSegmented && !this.Tool.InstanceDisplaysImage && PopupTool.InstanceDisplaysText )
			{
				// Add the text element
				//
				textElement = (TextUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof( TextUIElement ), true );

				if ( null == textElement )
				{
					textElement = new TextUIElement( this, Tool.CaptionResolved );
				}
				else
				{
					textElement.Text = Tool.CaptionResolved;
				}

				textElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

				// set the vertical property
				//
				textElement.Vertical = this.Tool.OwningToolbar.IsVertical;

				if ( showDropDownArrow )
				{
					ArrowUIElement.ArrowOrientation orientation = this.Tool.OwningToolbar.IsVertical ? 
						ArrowUIElement.ArrowOrientation.Left : ArrowUIElement.ArrowOrientation.Down;

                    arrowElement = (ArrowUIElement)UIElement.ExtractExistingElement(oldChildElements, typeof(ArrowUIElement), true);

					if ( null == arrowElement )
					{
						// Allocate a new ArrowUIElement
						arrowElement = new ArrowUIElement(this, ToolbarsManager, orientation, ArrowUIElement.ArrowSize.Small );
					}
					else
					{
						arrowElement.Initialize( orientation, ArrowUIElement.ArrowSize.Small ); 
					}

				
					// Now get the size of the bitmap so we can calculate the rectangles
					//
					arrowSize = arrowElement.Image.Size;
					
					if (this.Tool.OwningToolbar.IsVertical)
					{
						captionRect = elementRect;
						// On a vertical toolbar the arrow sits below the text, so the caption
						// loses height equal to the arrow's width.
						captionRect.Height -= arrowSize.Width;
					
						arrowRect = elementRect;
						arrowRect.Width = arrowSize.Width;
						arrowRect.Height = arrowSize.Height;

						// The arrow starts at the end of the caption, pulled back by two paddings
						// plus one pixel so it overlaps the caption edge.
						arrowRect.Y += captionRect.Height - 2 * ToolBase.DEFAULT_IMAGE_PADDING - 1;
						

						// Centres the arrow across the vertical toolbar's width.
						arrowRect.X += (elementRect.Width - arrowRect.Width) / 2;
					}
					else
					{
						captionRect = elementRect;
						captionRect.Width -= arrowSize.Width;
					
						arrowRect = elementRect;
						arrowRect.Height = arrowSize.Height;
						arrowRect.Width = arrowSize.Width;
						// Horizontal layout: the arrow sits just right of the caption, with the
						// same pullback. It is vertically centred below.
						arrowRect.X += captionRect.Width - 2 * ToolBase.DEFAULT_IMAGE_PADDING - 1;

						arrowRect.Y += (elementRect.Height - arrowRect.Height) / 2;
					}
				}
				else
				{
					// We don't have an arrow, simply use the default rect
					//
					captionRect = elementRect;
				}
			}

			else
			{
				bool isPressed = this.Tool.IsPressed;

				// Add the button element
				//
				buttonElement = (ButtonToolUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof( ButtonToolUIElement ), true );

				if ( null != buttonElement )
				{
					// A button that is being held down keeps its pressed look through relayout,
					// even when the tool itself does not report pressed.
					if (buttonElement.IsMouseDownAndOver)
						isPressed = true;
                    
					buttonElement.InitializeElement( Tool );
					buttonElement.ButtonType = UIElementButtonType.Normal;
				}
				else
				{
					buttonElement = new ButtonToolUIElement(this, Tool,UIElementButtonType.Normal);
				}

				if (this.Tool is SystemMenuTool)
					buttonElement.Style = UIElementButtonStyle.ToolbarMenubarItem;

				captionRect = elementRect;
				
				if ( showDropDownArrow )
				{
					// Dropdown is a child element
					//
					dropDownButton = (PopupToolDropDownButtonUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof( PopupToolDropDownButtonUIElement ), true );
					
					if ( null == dropDownButton )
					{
						dropDownButton = new PopupToolDropDownButtonUIElement( this, this.Tool );
					}
					else
					{
						dropDownButton.InitializeElement( this.Tool );
					}

					// The segment's width comes from the arrow bitmap that matches the toolbar's
					// image size. For example, an 8 px arrow with padding p gives a segment of 8 +
					// 2p on the right edge.
					arrowSize = this.ToolbarsManager.GetArrowBitmap( ArrowUIElement.ArrowOrientation.Down,
						this.ToolbarsManager.UseLargeImagesOnToolbarResolved ? ArrowUIElement.ArrowSize.ExtraLarge : ArrowUIElement.ArrowSize.Small ).Size;

					
					segmentRect = elementRect;
					segmentRect.Width = arrowSize.Width + 2 * ToolBase.DEFAULT_IMAGE_PADDING;
					segmentRect.X = elementRect.Right - segmentRect.Width;
					
					captionRect.Width -= segmentRect.Width;
					
					if (this.ToolbarsManager.IsXpOr2003Style)
						captionRect.Width += 1;
				}

				buttonElement.UseTextPlacement = this.Tool.InstanceDisplaysText;

				// Initialise the text
				if ( this.Tool.InstanceDisplaysText )
				{
					buttonElement.Text = this.Tool.CaptionResolved;
					
					buttonElement.TextPlacement = this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved;

					// We are using the new style hot keys
					//
					buttonElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

					// set the vertical property
					//
					buttonElement.Vertical = this.Tool.OwningToolbar.IsVertical;
					
					// Must translate alignments in vertical toolbars
					// for text and images
					//
					buttonElement.ImageAndTextElement.TranslateAlignments = buttonElement.Vertical;
				}
				else
				{
					// Set the text to null in case we were re-using a text element
					//
					buttonElement.Text = null;
				}

				// Now see if we have an image to display as well
				//
				buttonElement.Image = null;
					
				
				if ( this.Tool.InstanceDisplaysImage )
				{
					// Get the image for the hot state
					//
					AppearanceData appData = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ImageAlpha | AppearancePropFlags.ColorAlpha;
					Image image = null;
																
					this.Tool.ResolveAppearance( ref appData, ref flags, this.Tool.DrawAsActive, isPressed );
					
					// Get the image from the appdata
					//
					if ( null != appData.Image )
						image = appData.GetImage(this.Tool.ImageList);

					// Now try the default image
					//
					if ( null == image )
					{
						// Don't bother displaying a default image we have a text element
						if (!this.Tool.InstanceDisplaysText)
							image = this.Tool.DefaultImage;
					}

					if ( null != image )
					{
						buttonElement.Image = image;
						
						if (this.Tool is SystemMenuTool)
							buttonElement.ImagePadding = Size.Empty;
						else							
							buttonElement.ImagePadding = new Size(ToolBase.DEFAULT_IMAGE_PADDING, ToolBase.DEFAULT_IMAGE_PADDING);
					
						// We never scale the system menu tool images
						//
						if (this.Tool is SystemMenuTool)
							buttonElement.ScaleImage = ScaleImage.Never;
						else
						{
							buttonElement.ScaledImageSize = this.Tool.ToolbarsManagerInControl.ImageSizeToolbarResolved;
                            
							// Scaling happens only when the manager judges the image size differs
							// from the toolbar image size.
							buttonElement.ScaleImage = this.ToolbarsManager.ShouldScaleImage(image.Size, buttonElement.ScaledImageSize) ? ScaleImage.Smooth : ScaleImage.Never;
						}

						// Only reserve shadow space if not the system tool and
						// disable image shadowing in 2003 style
						//
						if (this.Tool.EnabledResolved)
						{
							// We never want to reserve image space for the system menu tool
							//
							buttonElement.ReserveShadowSpace = !(this.Tool is SystemMenuTool);

							// The shadow is drawn only in Standard style, only when space is
							// reserved, and only while the tool is open or hot.
							buttonElement.ShadowImage = buttonElement.ReserveShadowSpace &&
								(int)this.ToolbarsManager.Style == (int)ToolbarStyle.OfficeXP &&
								(this.PopupTool.IsOpen || this.PopupTool.DrawAsActive);
						}
						else
						{
							buttonElement.ReserveShadowSpace = false;
							buttonElement.ShadowImage = false;
						}

						buttonElement.ImageAndTextElement.ImageElement.ColorMaps = this.Tool.GetColorRemapTable( appData.Image, true );
					}
				}
			}

			// Now position the child elements
			//
			if ( null != textElement )
				textElement.Rect = captionRect;

			// Positions are assigned before the elements are added, and the add order sets the
			// z-order: text, arrow, button, drop-down segment.
			if ( null != arrowElement )
				arrowElement.Rect = arrowRect;

			if ( null != buttonElement )
				buttonElement.Rect = captionRect;

			if ( null != dropDownButton )
				dropDownButton.Rect = segmentRect;

			if ( null != textElement )
				this.ChildElements.Add( textElement );

			if ( null != arrowElement )
				this.ChildElements.Add( arrowElement );

			if ( null != buttonElement )
				this.ChildElements.Add( buttonElement );

			if ( null != dropDownButton )
				this.ChildElements.Add( dropDownButton );

			// Need to fix up the drop down location if it is already open - we may have been
			// sized since we dropped down.
			//
			if ( this.PopupTool.IsOpen )
			{
				// The drop-down is repositioned only while the hosting control is alive, because
				// it needs screen coordinates from that control.
				if ( null == ctrl || ctrl.IsDisposed || ctrl.Disposing )
					return;

				this.PopupTool.RepositionDropDown(
					this.GetMenuDropDownPoint(),
					ctrl.RectangleToScreen(this.Rect) );
			}
		}
	
		/// <summary>
		/// Returns the associated popup tool.
		/// </summary>
		public PopupToolBase PopupTool
		{
			get { return Tool.PopupTool; }
		}

		/// <summary>
		/// Forwards a mouse down to this element.
		/// </summary>
		internal bool ForwardOnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement ) 
		{
			return OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}


		#region C2002 Private Methods

		/// <summary>
		/// Calls the drop down method of the popup tool
		/// </summary>
		private void DropDownPopupMenu( bool delay, bool closeIfAlreadyOpen, bool autocloseDropdown )
		{
			PopupToolBase pt = this.PopupTool;

			if ( pt == null )
				return;

			// Verify that the mouse still 'owns' this thing. Also, we should disallow showing a 
			// context menu when customizing unless the tool is a popup menu tool.
			//
			if (this.ToolbarsManager.Customizing)
			{
				// While customizing, only popup menu tools may drop down.
				if (!(this.Tool is PopupMenuTool))
					return;
			}
			else
			{
				if ( this.ToolbarsManager.ActiveTool != this.Tool )
					this.ToolbarsManager.InternalSetActiveTool( this.Tool, true, false );

				if ( this.ToolbarsManager.ActiveTool != this.Tool )
					return;
			}

			Control resolvedContainer = null;

			// nest popup menus
			//
			if (this.Tool.OwningToolbar.ToolbarType == ToolbarType.Popup)
				resolvedContainer = this.ToolbarsManager.DockWithinContainer;
			else
				resolvedContainer = Control;

			if ( null == resolvedContainer || resolvedContainer.IsDisposed || resolvedContainer.Disposing )		
				return;

			Control ctrl = this.Control;
			if ( null == ctrl || ctrl.IsDisposed || ctrl.Disposing )		
				return;

			pt.DropDown( resolvedContainer, 
				this.GetMenuDropDownPoint(),
				ctrl.RectangleToScreen(this.Rect),
				GetMenuDropDownPosition(),
				delay,
				closeIfAlreadyOpen, this.ToolbarsManager.RightAlignedMenusResolved, autocloseDropdown,
				null );

		}



		/// <summary>
		/// Helper method to calculate the drop down menu point
		/// </summary>
		private Point GetMenuDropDownPoint()
		{
			Control ctrl = this.Control;
			if ( null != ctrl && !ctrl.IsDisposed && !ctrl.Disposing )
			{
				bool rightAligned = this.ToolbarsManager.RightAlignedMenusResolved;

				if (this.Tool.OwningToolbar.IsVertical)
				{
					if (rightAligned)
					{
						// For vertical toolbars the menu opens beside the tool: to the left edge
						// when menus are right aligned, otherwise to the right edge.
						return ctrl.PointToScreen(new Point(this.Rect.X, this.Rect.Top));
					}
					else
						return ctrl.PointToScreen(new Point(this.Rect.Right, this.Rect.Top));

				}
				else
				{
					if (rightAligned)
					{
						// For horizontal toolbars the menu opens from the bottom edge:
						// bottom-right when right aligned, otherwise bottom-left.
						return ctrl.PointToScreen(new Point(this.Rect.Right, this.Rect.Bottom));
					}
					else
						return ctrl.PointToScreen(new Point(this.Rect.X, this.Rect.Bottom));
				}

			}

			// Returned only when the control is unavailable; callers already bail out on a
			// disposed control before using the point.
			return Point.Empty;
		}

		/// <summary>
		/// Helper method to determine the drop down position.
		/// </summary>
		private DropDownPosition GetMenuDropDownPosition()
		{
			if (this.Tool.OwningToolbar.IsVertical)
			{
				bool rightAligned = this.ToolbarsManager.RightAlignedMenusResolved;

				if (rightAligned)
					return DropDownPosition.LeftBottom;
				else
					return DropDownPosition.RightBottom;
			}
			else
				return DropDownPosition.BottomLeft;
		}
			
		
#endregion
		
		
		// flag that indicates whether there has been mouse activity since the last click
		private bool mouseDownSinceLastClick = false;

		// flag that identifies whether the next click should be ignored
		private bool ignoreNextClick = false;

		// time of last click to be processed
		private DateTime lastClickProcessedTime = DateTime.MinValue;
		 
	}
}
