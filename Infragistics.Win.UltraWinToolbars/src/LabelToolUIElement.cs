using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement derived class used to draw instance of a LabelTool.
	/// </summary>
	/// <seealso cref="LabelTool"/>
    public class LabelToolUIElement : UIElement, IProvideToolElementResizeInfo
	{
		/// <summary>
		/// Records whether the last press included the left button; OnClick checks it so right or
		/// middle clicks do not raise ToolClick.
		/// </summary>
		private bool leftButtonDown = false;

		internal LabelToolUIElement( UIElement parent, ToolBase labelTool ) : base( parent )
		{
			// Only assign the context if we're not being re-used in
			// which case we will always get the primary context.
			//
			if ( labelTool.OwnerIsToolbar == false )
				return;

			// A non-toolbar tool leaves PrimaryContext unset, so Tool returns null until
			// InitializeElement assigns a context.
			this.PrimaryContext = labelTool;
		}

		/// <summary>
		/// Initializes the appearance data. Typically sets the
		/// font and textHAlign/VAlign when the tool is in a vertically
		/// oriented toolbar
		/// </summary>
		/// <param name="appearance">The appearance to init (if by reference) or the appearance to use (if by value)</param>
		/// <param name="requestedProps">The properties that are required. Allows for optimization to short-circuit when the desired properties have been resolved.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The tool resolves its own appearance first; the vertical adjustment below only
			// rewrites alignment values that this step set.
			Tool.ResolveAppearance(ref appearance, ref requestedProps, false, false);

			// For vertical tools, the text display should be 
			// adjusted so that it reads bottom to top. This doesn't
			// affect horizontal toolbars.
			//
			if (this.Tool.IsVertical && 
				appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) && 
				appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
			{
				HAlign halign = appearance.TextHAlign;
				VAlign valign = appearance.TextVAlign;

				// Both alignments are translated together, and only when both were resolved, so
				// that rotated text keeps its intended corner. Translating only one axis would mix
				// rotated and unrotated values.
				DrawUtility.VerticalTranslateAlignment(ref halign, ref valign, false);

				appearance.TextHAlign = halign;
				appearance.TextVAlign = valign;
			}
		}

		/// <summary>
		/// Called when finished contructing the draw params for drawing this element.
		/// Doesn't draw anything by default.
		/// </summary>
		/// <param name="drawParams">Contains information about how to draw.</param>
		/// <remarks>
		/// <para class="body">If you override this with an empty implementation and don't call the base then this object will not draw anything.
		/// This allows you to totally customize its look by drawing things yourself.</para>
		/// </remarks>
		protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
			// The selection rectangle is drawn before the drag insertion mark, so the insertion
			// mark paints on top when both apply.
			if ( ToolbarsManager.CustomizingTool(this.Tool) )
				ToolbarsManager.DrawToolSelectionRect( this, ref drawParams );
			// If we are being dragged, we'll highlight differently
			//
			if ( ToolbarsManager.IsToolBeingDragged() )
			{
				// The insertion point is drawn only on the element under the drop position, never
				// on the tool being dragged, and not over a no-drop zone.
				if ( ToolbarsManager.ToolBeingDragged != Tool
					 && ! ToolbarsManager.ToolDragPointInfo.IsOverNoDropZone
					 && ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint != null
					 && ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement == this )
				{
					// The toolbar's orientation is negated because the insertion mark is drawn
					// across the toolbar's flow direction.
					UltraToolbarsManager.DrawToolDragInsertionPoint(
						!Tool.OwningToolbar.IsVertical,
						ToolbarsManager.ToolDragPointInfo.DrawInsertionPointAtFarEnd,
						this,
						ref drawParams );
				}
			}
		}

        #region OnClick

        /// <summary>
        /// Called when the element has been clicked.
        /// </summary>
        protected override void OnClick()
        {
			// Clicks are ignored unless the preceding press included the left button.
			if ( this.leftButtonDown == false )
				return;

			// In customize mode, clicks are selection gestures handled by the manager, not tool
			// clicks.
			if ( this.ToolbarsManager.Customizing )
				return;

			// Disabled labels still receive mouse input but raise no click.
			if ( this.Tool.EnabledResolved == false )
				return;
			
			// The click count is bumped before the event fires, so handlers see the updated count.
			this.Tool.IncrementClickCount();

			// A label cannot be activated, but it still reports clicks through the normal tool
			// click path.
			this.Tool.OnToolClick();
        }

        #endregion // OnClick

        #region OnDoubleClick

        /// <summary>
        /// Called when the element has been double clicked.
        /// </summary>
        /// <param name="adjustableArea"><b>True</b> if the <see cref="Infragistics.Win.UltraWinToolbars.ToolBase.DisplayStyle"/> of the related tool allows the element to be adjusted.</param>
        protected override void OnDoubleClick(bool adjustableArea)
        {
			// Fire the ToolDoubleClick event for an instance of a toolbar tool
			if ( this.Tool != null && this.Tool.OwnerIsToolbar )
				this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolDoubleClick, new ToolEventArgs( this.Tool ) );
			else
				base.OnDoubleClick( adjustableArea );
		}

        #endregion // OnDoubleClick

        #region OnMouseDown

        /// <summary>
        /// Called when the left mouse button has been pressed while the mouse is over this element.
        /// </summary>
        /// <param name="e">A MouseEventArgs with the information about the event.</param>
        /// <param name="adjustableArea"><b>True</b> if the <see cref="Infragistics.Win.UltraWinToolbars.ToolBase.DisplayStyle"/> of the related tool allows the element to be adjusted.</param>
        /// <param name="captureMouseForElement">If this is set to a non-null value, then the element is given mouse capture so that the element receives all subsequent mouse messages even when the mouse has left the bounds of the element.</param>
        /// <returns><b>True</b> if the event should be marked as <i>handled</i> and not processed default logic.
        /// If there are two elements on top of each other the top one that returns true when an event is fired takes the event.</returns>
        protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
			// Uses a bitwise test, so a press with several buttons held still counts as a left
			// press as long as the left button is among them.
			this.leftButtonDown = ( System.Windows.Forms.MouseButtons.Left == ( e.Button & System.Windows.Forms.MouseButtons.Left ) );

			// If we are in customize mode, the activeTool is handled by the
			// toolbarmanager
			//
			if ( this.ToolbarsManager.Customizing )
				return true;

			// Returning false leaves the press unhandled, so default processing such as
			// resize-area handling can still run outside customize mode.
			return false;
        }

        #endregion // OnMouseDown

        #region OnMouseEnter

        /// <summary>
        /// Called when the mouse enters the bounds of the element.
        /// </summary>
        protected override void OnMouseEnter()
        {
			// The manager is reached through Tool, so this guard depends on Tool being non-null.
			if (this.ToolbarsManager == null )
				return;
			
			if ( this.ToolbarsManager.Customizing )
				return;

			// A tool tip is displayed for the tool when the mouse is 
			// hovered over it.
			//
			this.Tool.DisplayToolTip( );
			
			// The base handler runs only after the tooltip is shown, and is skipped entirely while
			// customizing.
			base.OnMouseEnter();
        }

        #endregion // OnMouseEnter

        #region OnMouseHover

        /// <summary>
        /// Called just after the mouse has hovered over the control for the standard mouse hover time.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note: </b> You must set <see cref="UIElement.WantsMouseHoverNotification"/> to <b>True</b> to get this notification.</p>
        /// </remarks>
        protected override void OnMouseHover()
        {
			// Hover notifications arrive only when WantsMouseHoverNotification is true, which
			// already requires a manager and non-empty tooltip text.
			if ( null == this.ToolbarsManager )
				return;

			// Once one tool's tooltip has appeared after a hover, moving to neighbouring tools
			// shows theirs immediately; OnMouseLeave clears this flag.
			this.ToolbarsManager.ImmediateToolTipDisplayMode = true;

			// The hover tooltip is suppressed while another tool is active.
			if ( this.ToolbarsManager.ActiveTool == null )
				this.Tool.DisplayToolTip();
        }

        #endregion // OnMouseHover

        #region OnMouseLeave

        /// <summary>
        /// Called when the mouse leaves the bounds of the element.
        /// </summary>
        protected override void OnMouseLeave()
        {
			// The manager is reached through Tool, so this guard depends on Tool being non-null.
			if ( null == this.ToolbarsManager )
				return;

			// If we are in customize mode, the active tool is handled by 
			// the toolbarmanager
			//
			if ( this.ToolbarsManager.Customizing )
				return;

			// The tooltip is hidden before immediate mode is reset, so the next tool goes back to
			// waiting for a hover.
			this.Tool.HideToolTip();
	
			// Resets the immediate tooltip mode set in OnMouseHover.
			this.ToolbarsManager.ImmediateToolTipDisplayMode = false;
			
			// As with enter, the base handler is skipped while customizing.
			base.OnMouseLeave();
        }

        #endregion // OnMouseLeave

        #region OnMouseMove

        /// <summary>
        /// Called when the mouse moves over the element.
        /// </summary>
        /// <param name="e">The mouse event arguments</param>
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
			// The manager is reached through Tool, so this guard depends on Tool being non-null.
			if ( null == this.ToolbarsManager )
				return;

			// If we are in customize mode, the active tool is handled by 
			// the toolbarmanager
			//
			if ( this.ToolbarsManager.Customizing )
				return;

			// The tooltip is re-requested on every move, which keeps it tied to this tool while
			// the pointer stays inside the element.
			this.Tool.DisplayToolTip();
			
			// The base handler is skipped while customizing.
			base.OnMouseMove(e);
		}

		/// <summary>
		/// Indicates whether the specified point should be considered as an adjustable area.
		/// </summary>
		/// <param name="point">The client coordinate in question.</param> 
		/// <returns><b>True</b> if the point is in an edge region that could be considered
		/// to be an adjustable area of the <see cref="UIElement"/> for a tool.</returns>
		/// <seealso cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.PointInToolResizeArea"/>
		public override bool PointInAdjustableArea(Point point)
		{
			// A vertical toolbar resizes its tools along their height, so only the top and bottom
			// edges count; every other case uses the left and right edges. This matches
			// CanResizeHeight and CanResizeWidth.
			if ( this.Tool.OwnerIsToolbar && this.Tool.OwningToolbar.IsVertical )
				return UltraToolbarsManager.PointInToolResizeArea (
					ToolResizeEdges.Top | ToolResizeEdges.Bottom, 
					this.Rect, 
					point );

			// Reached for horizontal toolbars and for tools not owned by a toolbar.
			return UltraToolbarsManager.PointInToolResizeArea( 
				ToolResizeEdges.Left | ToolResizeEdges.Right, 
				this.Rect, 
				point );
        }

        #endregion // OnMouseMove

        #region WantsMouseHoverNotification

        /// <summary>
		/// Indicates whether the element wants notifications when the mouse has hovered over it for the standard time.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{   
				// No hover notifications while customizing, or when the tool has no tooltip text.
				if ( null == this.ToolbarsManager || this.ToolbarsManager.Customizing )
					return false;
      
				// Length is read from ToolTipTextResolved without a null check, so a null there
				// would throw.
				return this.Tool != null && this.Tool.ToolTipTextResolved.Length > 0; 
			}
		}

		#endregion //WantsMouseHoverNotification

		#region PositionChildElements

		/// <summary>
		/// Positions the child element of this element.
		/// </summary>
		/// <remarks>
		/// <b>Note: </b> This method is called by VerifyChildElements() if it determines that there is a child element on this element 
		/// that needs to be positions/sized, or if the child element collection is dirty.
		/// </remarks>
		protected override void PositionChildElements()
		{
			// An active tool lays out over its full rectangle; otherwise the space inside the
			// borders is used.
			Rectangle contentRectangle = this.Tool.DrawAsActive ? this.Rect : this.RectInsideBorders;

			Rectangle textRect = Rectangle.Empty;
			Rectangle imageRect = Rectangle.Empty;

			// OwningToolbar is dereferenced throughout the layout below, so this method assumes
			// the tool is on a toolbar.
			UltraToolbar tb = this.Tool.OwningToolbar;		
			// get the existing child elements
			UIElementsCollection childElements = this.ChildElements;
			// Clears the collection so the reads of ChildElements at the end start empty, while
			// the old list is kept locally to harvest reusable text and image elements.
			this.childElementsCollection = null;

			TextUIElement textElement = null;
			ImageUIElement imageElement = null;

			// create a text element
			if (this.Tool.InstanceDisplaysText)
			{
				// Takes an existing text element out of the old list to reuse; otherwise a new one
				// is created below. Elements not extracted are dropped.
				textElement = (TextUIElement)UIElement.ExtractExistingElement( childElements, typeof( TextUIElement ), true );

				if ( null == textElement )
					textElement = new TextUIElement( this, this.Tool.CaptionResolved );
				else
					textElement.Text = this.Tool.CaptionResolved;
				
				// A mnemonic prefix in the caption is always drawn as an underline.
				textElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
				
				// The text element's vertical flag follows the toolbar orientation, matching the
				// rotated alignment produced by InitAppearance.
				textElement.Vertical = this.Tool.OwningToolbar.IsVertical;
			}

			if ( this.Tool.InstanceDisplaysImage )
			{
				// The tool appearance may have an image that should be used.
				//
				AppearanceData appearanceData = new AppearanceData();
				// Only the image-related properties are requested, which lets appearance
				// resolution stop early.
				AppearancePropFlags requestedProps = AppearancePropFlags.Image|AppearancePropFlags.ImageBackground|AppearancePropFlags.ImageBackgroundAlpha;
				Image image = null;

				this.InitAppearance(ref appearanceData, ref requestedProps);

				// The appearance's Image can refer to the tool's image list, so it is resolved
				// through that list before use.
				if (appearanceData.Image != null)
					image = appearanceData.GetImage( this.Tool.ImageList );

				// We'll want to use the appearance's if it has it set but otherwise, use
				// the tool's
				//
				if ( image == null && this.Tool.InstanceDisplaysText == false )
					image = this.Tool.DefaultImage;

				// With no image, no image element is added and the text is laid out as if alone.
				if ( image != null )
				{
					// Reuses an existing image element when one is present, otherwise creates one
					// below.
					imageElement = (ImageUIElement)UIElement.ExtractExistingElement( childElements, typeof( ImageUIElement ), true );

					if ( null == imageElement )
						imageElement = new ImageUIElement( this, image );
					else
						imageElement.Image = image;
				
					// The remap table is refreshed on every layout so colours follow the current
					// appearance.
					imageElement.ColorMaps = this.Tool.GetColorRemapTable(appearanceData.Image, true);
				}
			}

			// The image rectangle always uses the toolbar image size, not the bitmap's own size,
			// so larger images are fitted to that size.
			Size imageSize = this.ToolbarsManager.ImageSizeToolbarResolved;

			// Image placement is computed first because the text rectangles below subtract
			// imageRect's size.
			if (imageElement != null)
			{
				// Placement other than Left, Right, Top or Bottom leaves the image covering the
				// whole content area.
				imageRect = contentRectangle;

				if (tb.IsVertical)
				{
					// The Left or Right value means that the image and text are laid out
					// horizontally on the tool.  There is no concept of caption
					// placement for vertical tools.
					if ( tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Left ||
						 tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Right )
					{
						// Centers the image across the width. With a width of 24 and an image size
						// of 16, X moves by 4.
						imageRect.X += ( contentRectangle.Width - imageSize.Width ) /2;
						imageRect.Width = imageSize.Width;
						imageRect.Height = imageSize.Height;

						if ( textElement == null)
						{
							// With no text the image is centered both ways.
							imageRect.Y += (contentRectangle.Height - imageRect.Height) / 2;
						}
						else if ( tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Right )
						{
							// On a vertical bar, Right places the image at the top and the text
							// below it.
							imageRect.Y += ToolBase.DEFAULT_IMAGE_PADDING;
						}
						else
						{
							// Left places the image at the bottom, with padding above the edge.
							imageRect.Y = contentRectangle.Bottom 
								- imageRect.Height 
								- ToolBase.DEFAULT_IMAGE_PADDING;
						}
					}
					// The Top or Bottom value means that the image and text are laid out
					// vertically on the tool.  There is no concept of caption
					// placement for vertical tools.
					else if ( tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Above ||
							  tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Below )
					{
						// vertical centering
						imageRect.Y += ( contentRectangle.Height - imageSize.Height ) /2;
						// The image is centered vertically in every case on this branch; only X
						// depends on the text.
						imageRect.Height = imageSize.Height;
						imageRect.Width = imageSize.Width;

						// if there is no text just center the image horizontally
						if ( textElement == null)
						{
							// With no text the image is also centered horizontally.
							imageRect.X += ( contentRectangle.Width - imageSize.Width ) / 2;
						}
						else if ( tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Above )
						{
							// Top places the image at the left, with the sideways text to its
							// right.
							imageRect.X += ToolBase.DEFAULT_IMAGE_PADDING;
						}
						else
						{
							// Bottom places the image at the right, with padding from the edge.
							imageRect.X = contentRectangle.Right 
								- imageRect.Width 
								- ToolBase.DEFAULT_IMAGE_PADDING;
						}
					}
				}
				else // horizontal toolbar
				{
					// The Right or Left value, just flows the image and text on the
					// same line left to right with the text element placed either to
					// the right (Right) or the left (Left) of the image element.
					if ( tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Right ||
						tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Left)
					{
						// The text and image align their centers to the center of the tool
						imageRect.Y += ( contentRectangle.Height - imageSize.Height ) /2;
						// Centered vertically, sized to the toolbar image size.
						imageRect.Height = imageSize.Height;
						imageRect.Width = imageSize.Width;
				
						// if the text is empty or null, center the image in the tool
						if (textElement == null) 
							imageRect.X += ( contentRectangle.Width - imageRect.Width )/2;
						// Otherwise, position it on the right or the left of it.
						else if (tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Right)
							imageRect.X += ToolBase.DEFAULT_IMAGE_PADDING;
						else 
							imageRect.X = contentRectangle.Right - imageRect.Width - ToolBase.DEFAULT_IMAGE_PADDING;
					}
					// The Top or Bottom value, places the text element above or below the
					// image in the middle of the tool.
					else if ( tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Above ||
							  tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Below )
					{
						// center the image horizontally
						imageRect.X += ( contentRectangle.Width - imageSize.Width ) /2;
						// Centered horizontally, sized to the toolbar image size.
						imageRect.Width = imageSize.Width;
						imageRect.Height = imageSize.Height;

						// if the text element is unused, center the image vertically
						if ( textElement == null )
							imageRect.Y += ( contentRectangle.Height - imageSize.Height ) / 2;
						// otherwise, place the image on the bottom or top of the tool	
						else if (tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Above)
							imageRect.Y = contentRectangle.Bottom - imageRect.Height- ToolBase.DEFAULT_IMAGE_PADDING;
						else
							imageRect.Y += ToolBase.DEFAULT_IMAGE_PADDING;
					}
				}
			}

			// Text is sized from the measured text, and swaps width and height on vertical bars
			// because the text is drawn rotated.
			if ( textElement != null )
			{
				// Text rectangles start from the full content area; the image's space is removed
				// from it below.
				textRect = contentRectangle;
				if (tb.IsVertical)
				{
					// In this case the placements mean that the text is placed horizontally above or below
					// the image.
					if ( tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Left ||
						tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Right )
					{
						// center the text horizontally
						textRect.X += ( 1 + contentRectangle.Width - this.Tool.GetTextSize().Height ) / 2;

						// The rotated text's width is its measured height, and its height is its
						// measured width.
						textRect.Width = this.Tool.GetTextSize().Height;
						textRect.Height = this.Tool.GetTextSize().Width;

						// The measured-width height set above is only kept if no later branch
						// overrides it.
						if ( imageElement == null )
						{
							// if there is no image, grow the text to use most
							// of the tool's height
							textRect.Height = contentRectangle.Height - ToolBase.DEFAULT_TEXT_PADDING;
							textRect.Y += ToolBase.DEFAULT_TEXT_PADDING;
						}
						else
						{
							// Without the image's height taken off, the text would overlap the
							// image.
							textRect.Height = contentRectangle.Height - imageRect.Height - ToolBase.DEFAULT_TEXT_PADDING;

							// Right places the text at the bottom, opposite the image, which is
							// placed at the top.
							if (tb.SettingsResolved.CaptionPlacementResolved==TextPlacement.Right)
								// Don't use rect.Right because that's the absolute right
								textRect.Y = contentRectangle.Bottom - textRect.Height - ToolBase.DEFAULT_TEXT_PADDING;
							else 
								textRect.Y += ToolBase.DEFAULT_TEXT_PADDING;
						}
					}
					// In this case the placements means that the text is placed vertically to the 
					// right and left of the image, but is always sideways.
					else if ( tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Above ||
							 tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Below )
					{
						// We need some padding on the y axis so we don't overlap with with
						// the image. This way the image and text's centers will likely be aligned.
						//
						textRect.Y += ToolBase.DEFAULT_TEXT_PADDING;

						// The text spans the height minus one padding.
						textRect.Height = contentRectangle.Height - ToolBase.DEFAULT_TEXT_PADDING;

						textRect.Width = this.Tool.GetTextSize().Height;
			
						// The +1 rounds the halving up, so odd leftover space puts the extra pixel
						// before the text.
						if ( imageElement == null )
							textRect.X = textRect.X + (1 + contentRectangle.Width - this.Tool.GetTextSize().Height) /2;
						else
						{
							// Top places the text at the right, opposite the image, which is
							// placed at the left.
							if (tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Above)
								// Don't use rect.Right
								textRect.X = contentRectangle.Right - this.Tool.GetTextSize().Height - ToolBase.DEFAULT_TEXT_PADDING;
							else 
								textRect.X += ToolBase.DEFAULT_TEXT_PADDING;
						}
					}
				}
				else
				{
					if ( tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Left ||
						 tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Right)
					{
						// Vertical centering with the +1 rounding. A height of 22 with text 13
						// high gives (1 + 9) / 2 = 5.
						textRect.Y = textRect.Y + ( 1 + contentRectangle.Height - this.Tool.GetTextSize().Height ) /2;
						textRect.Height = this.Tool.GetTextSize().Height;
			
						// Without an image the text takes the full width less one padding, offset
						// by that padding.
						if ( imageElement == null )
						{
							textRect.Width = contentRectangle.Width - ToolBase.DEFAULT_TEXT_PADDING;
		
							textRect.X += ToolBase.DEFAULT_TEXT_PADDING;
						}
						else
						{
							// The image width is taken off so the text fits beside the image.
							textRect.Width = contentRectangle.Width - imageRect.Width - ToolBase.DEFAULT_TEXT_PADDING;
			
							// Right places the text at the right edge, opposite the image at the
							// left.
							if (tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Right)
							{
								textRect.X = contentRectangle.Right - textRect.Width - ToolBase.DEFAULT_TEXT_PADDING;
							}
							else 
								textRect.X += ToolBase.DEFAULT_TEXT_PADDING;
						}
					}
					else if ( tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Above ||
							 tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Below )
					{
						// Text spans the full width less one padding.
						textRect.X += ToolBase.DEFAULT_TEXT_PADDING;
						textRect.Width = contentRectangle.Width - ToolBase.DEFAULT_TEXT_PADDING;
						textRect.Height = this.Tool.GetTextSize().Height;

						// Top puts the text at the top, with the image below it at the bottom.
						if ( imageElement == null )
							textRect.Y = textRect.Y + ( 1 + contentRectangle.Height - this.Tool.GetTextSize().Height ) / 2;
						else if (tb.SettingsResolved.CaptionPlacementResolved == TextPlacement.Above)
							textRect.Y += ToolBase.DEFAULT_TEXT_PADDING;
						else 
							textRect.Y = contentRectangle.Bottom - textRect.Height - ToolBase.DEFAULT_TEXT_PADDING;
					}
				}
			}

			// Rectangles are assigned before the elements are added, so each child's bounds are
			// set by the time it joins the collection.
			if ( textElement != null)
				textElement.Rect = textRect;
			if (imageElement != null)
				imageElement.Rect = imageRect;

			// Only elements built on this pass are added; any old child elements not extracted
			// above are discarded.
			if ( textElement != null)
				this.ChildElements.Add( textElement );
			if (imageElement != null)
				this.ChildElements.Add( imageElement );
		}
		#endregion PositionChildElements

		#region Properties

		#region Public

		#region Tool

		/// <summary>
		/// Returns the tool object that this UIElement is associated with.
		/// </summary>
		/// <seealso cref="ToolBase"/>
		public ToolBase Tool
		{
			// Returns null when the element was created for a tool not owned by a toolbar and was
			// not reinitialized.
			get{ return this.PrimaryContext as ToolBase; }
		}

        #endregion Tool
        
        #region ToolbarsManager

        /// <summary>
		/// Returns the UltraToolbarsManager for the toolbar.
		/// </summary>
		/// <remarks>
		/// <para class="body">Use this property to retrieve the UltraToolbarsManager
		/// associated with the toolbar or tool.</para>
		/// </remarks>
        public UltraToolbarsManager ToolbarsManager { get { return this.Tool.ToolbarsManager; } }

        #endregion // ToolbarsManager

		#endregion Public

		#endregion Properties
	
		#region InitializeElement

		// Added since the context can be cached
		//
		internal void InitializeElement(ToolBase labelTool)
		{
			// Rebinds a reused element to the tool now being displayed, replacing any earlier
			// tool.
			this.PrimaryContext = labelTool;
		}
		#endregion //InitializeElement

		#region IProvideToolElementResizeInfo Members

		/// <summary>
		/// Indicates whether tools of this type can be resized vertically if their <see cref="ToolBase.SettingsResolved.DisplayStyleResolved"/> is possibly adjustable.
		/// </summary>
		bool IProvideToolElementResizeInfo.CanResizeHeight
		{
			get 
			{ 
				// Height can be resized only on vertical toolbars, which matches the top and
				// bottom edges used by PointInAdjustableArea.
				return this.Tool.OwnerIsToolbar && this.Tool.OwningToolbar.IsVertical; 
			}
		}

		/// <summary>
		/// Indicates whether tools of this type can be resized horizontally if their <see cref="ToolBase.SettingsResolved.DisplayStyleResolved"/> is possibly adjustable.
		/// </summary>
		bool IProvideToolElementResizeInfo.CanResizeWidth
		{
			get 
			{ 
				// Width can be resized only on horizontal toolbars; tools that are not on a
				// toolbar can be resized in neither direction.
				return this.Tool.OwnerIsToolbar && !this.Tool.OwningToolbar.IsVertical; 
			}
		}

		#endregion
	}
}
