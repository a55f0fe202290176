using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The UIElement associated with a <see cref="UltraToolbar"/>.
	/// </summary>
	public class ToolbarUIElement : UIElement
	{
		private UltraToolbarsDockArea ultraToolbarsDockArea = null;
		private MouseButtons lastMouseUpOrDownButton = (MouseButtons) 0;

		internal ToolbarUIElement(UIElement parent, UltraToolbar toolbar, 
			UltraToolbarsDockArea ultraToolbarsDockArea)
			: base( parent )
		{
			this.ultraToolbarsDockArea = ultraToolbarsDockArea;
			this.PrimaryContext = toolbar;
		}
		
		/// <summary>
		/// Returns the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{
			get
			{
				// Only return a border if we're docked; if we're floating we need to draw our own border 
				// because Paint messages sent to a Form don't work (unless you're careful), and even
				// when they do work, they don't render the toolbars and bands properly.
				if ( this.ultraToolbarsDockArea.DockedPosition != DockedPosition.Floating )
					return this.Toolbar.SettingsResolved.BorderStyleDockedResolved;
				else
					return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Indicates whether we clip ourselves out of our parent(s). We need that when we're drawing rounded corners.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				if ( this.DrawRoundedCorners )
					return true;

				return base.ClipSelf;
			}
		}

		/// <summary>
		/// Called when an element is doing a type-constrained hit test search looking
		/// for descendants
		/// </summary>
		protected override bool ContinueDescendantSearch(Type type, object[] contexts)
		{
			// With no contexts there is nothing to rule this element out, so the search goes on.
			if ( contexts == null )
				return true;

			UltraToolbar toolbar = null;

			// The loop decides on the first context that resolves to a toolbar, whether or not
			// that toolbar matches. Contexts that resolve to none are skipped.
			for ( int i = 0, count = contexts.Length; i < count; i++ )
			{
				if ( contexts[i] is ToolBase )
					toolbar = ((ToolBase)contexts[i]).OwningToolbar;
				else
					toolbar = contexts[i] as UltraToolbar;

				if ( toolbar != null )
				{
					// If the element passed in the contexts corresponds to the toolbar this
					// element is for, then return true.
					// 
					if ( toolbar == this.Toolbar )
						return true;

					// If the item is a root level toolbar of our toolbar, then we 
					// should continue the search.  This was added for the case to support
					// the main menu bar.  The main menu bar is one toolbar, but it actually 
					// supports EDITs and COMBOs on each menu.  The descendant hittest search needs
					// to support the fact that these root toolbars actually belong to their 
					// tree toolbar.
					// 
					if ( toolbar.RootToolbars != null )
						for ( int j = 0; j < toolbar.RootToolbars.Length;j++ )
							if ( toolbar.RootToolbars[j] == this.Toolbar )
								return true;

					// We also need to check if the toolbar in question is a root toolbar.
					//
					if ( this.Toolbar.RootToolbars != null )
						for ( int j = 0; j < this.Toolbar.RootToolbars.Length;j++ )
							if ( this.Toolbar.RootToolbars[j] == toolbar )
								return true;

					// Make sure to check if either toolbar has an underlying toolbar that
					// matches
					//
					return toolbar.UnderlyingToolbar == this.Toolbar ||
						toolbar == this.Toolbar.UnderlyingToolbar;
				}
			}

			// No context resolved to a toolbar, so the search is not narrowed.
			return true;
		}

		/// <summary>
		/// Draws the background color.
		/// </summary>
		/// <param name="drawParams">Contains context information for painting the element.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// We can no longer draw the BackColor for the whole floating toolbar.
			// We need to draw the backcolor of each row to account for tools with an EffectiveHeight that is different than
			// the row height.
			if ( this.ToolbarsManager.Style == ToolbarStyle.Office2003 && this.Toolbar.DockedPosition == DockedPosition.Floating )
			{
				Rectangle rectInBorders = this.RectInsideBorders;
				UltraToolbar.ToolAreaInformation toolAreaInfo = UltraToolbar.ToolAreaInformation.FromToolbar(this.Toolbar, rectInBorders);
				UltraToolbar.ToolbarToolRow[] rows = toolAreaInfo.ToolbarMetrics.GetToolRows();
				int top = rectInBorders.Y;
				for ( int i = 0; i < rows.Length; ++i )
				{
					Rectangle rowRect = new Rectangle(rectInBorders.X, top, rectInBorders.Width, rows[i].Size.Height + this.Toolbar.SettingsResolved.PaddingBottomResolved + this.Toolbar.SettingsResolved.PaddingTopResolved);
					AppearanceData rowAppearance = drawParams.AppearanceData;
					drawParams.DrawBackColor( ref rowAppearance, rowRect, rowRect, this.Enabled );

					// Top moves by the row height only, without the padding, so each band overlaps
					// the next by the padding amount.
					top += rows[i].Size.Height;
				}
			}
			else
				base.DrawBackColor( ref drawParams );

			// Rounded corners if needed
			if ( this.DrawRoundedCorners && !this.Toolbar.IsMainMenuBar )
			{
				Rectangle rect = this.Rect;

				Pen shadowPen = drawParams.GetPen(DrawCache.PenType.Pen, Office2003Colors.ToolbarCornerShadowLight);
				drawParams.Graphics.DrawLine( shadowPen, new Point(rect.Left, rect.Top + 1), new Point(rect.Left + 1, rect.Top) );

				Pen darkPen = drawParams.GetPen(DrawCache.PenType.Pen, Office2003Colors.ToolbarUnderline);
				if ( this.Toolbar.IsVertical )
					drawParams.Graphics.DrawLine( darkPen, new Point(rect.Right - 1, rect.Top + 1), new Point(rect.Right - 1, rect.Bottom ) );
				else
					drawParams.Graphics.DrawLine( darkPen, new Point(rect.Left + 2, rect.Bottom - 1), new Point(rect.Right , rect.Bottom - 1) );
			}
		}

		/// <summary>
		/// Called when an element is doing a <tt>DrawParams</tt> operation. Stores the
		/// initial appearance in the output parameter so it can be customized. This method
		/// need only be overridden if these elements are given a primary context object
		/// that an <tt>AppearanceHolder</tt> object can be retrieved from.
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> structure which contains appearance to be drawn.</param>
		/// <param name="requestedProps">AppearancePropFlags value that indicates required properties that still need to resolved.When implementing this method, resolve the specified properties and reset the flag for those properties in requestedProps variable.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ToolbarsManager.ResolveToolbarAppearance( this.Toolbar, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Processes mouse double-clicks. This method needs to be overriden instead of <see cref="UIElement.OnDoubleClick"/> because
		/// we don't want to relay on the Last*Click because the double clicking on a toolbar while floating should put it back in
		/// the dock area.
		/// </summary>
		protected override void OnDoubleClick(bool adjustableArea)
		{
			this.ProcessDoubleClick();
		}

		/// <summary>
		/// Called after a mouse down message has been bubbled through the UI element hierarchy.
		/// </summary>
		/// <param name="e">MouseEventArgs object containing the details about the mouse event</param>
		/// <param name="adjustableArea">True if the mouse is over an adjustable area</param>
		/// <returns>True if the mouse down message has been handled, false otherwise.</returns>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// The button is stored on both down and up. A double-click then reads it, because
			// OnDoubleClick is not given the button.
			this.SaveMouseButton(e.Button);

			// A drag starts on a left press unless toolbars are locked. Floating toolbars can
			// always be dragged.
			if ( !this.ToolbarsManager.LockToolbars || this.Toolbar.DockedPosition == DockedPosition.Floating )
				if ( (e.Button & MouseButtons.Left) == MouseButtons.Left )
				{
					// Get the parent toolbar dock area. Depending on the UIElements hierarchy
					// this doesn't have to be the direct parent of this element.
					//
					UltraToolbarsDockAreaUIElement dockAreaElement = 
						this.GetAncestor( typeof(UltraToolbarsDockAreaUIElement ) ) as UltraToolbarsDockAreaUIElement;

					// If we are in a popup area (which is used for drag and drop) then we can't
					// initiate another drag.
					//
					if ( null != dockAreaElement && !dockAreaElement.IsPopupArea )
					{
						// The dock area takes the capture, so the move and release events during
						// the drag go to it and not to this element.
						captureMouseForElement = dockAreaElement;

						// The offset has to be worked out before the drag begins, while the
						// toolbar still has its docked state and rect.
						Point dragOffset = ToolbarUIElement.GetToolbarDragOffset( this.Toolbar, this, new Point( e.X, e.Y ) );

						dockAreaElement.OnDragToolbarBegin( this.Toolbar );

						// Set the toolbar on the DragDropOverlay.
						//
						this.ToolbarsManager.OnDragToolbarBegin( this.Toolbar, dragOffset );

						return true;
					}
				}	
			
			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}

		/// <summary>
		/// Called after a mouse up message has been bubbled through the UI element hierarchy.
		/// </summary>
		/// <param name="e">MouseEventArgs object containing the details about the mouse event</param>
		/// <returns>True if the mouse up message has been handled, false otherwise.</returns>
		protected override bool OnMouseUp(MouseEventArgs e)
		{
			this.SaveMouseButton( e.Button );
			return base.OnMouseUp (e);
		}

		/// <summary>
		/// Returns the region corresponding to the UIElement which will be used to do hit testing.
		/// </summary>
		public override Region Region
		{
			get
			{
				//Change this element's region if we are drawing rounded corners
				if ( this.DrawRoundedCorners )
				{
					Rectangle rect = this.Rect;

					// The returned region has small corner triangles removed to match the rounded
					// drawing. The main menu bar keeps its top and right corners square unless it
					// is vertical.
					Region topLevelRegion = base.Region; //exclude corners from that region

					GraphicsPath extraPath = new GraphicsPath();  //exclude corners from that region

					//exclude top-left corner
					if( !this.Toolbar.IsMainMenuBar )
					{
						extraPath.AddPolygon(
							new Point[] 
							{
								new Point( rect.Left,     rect.Top + 1 ),
								new Point( rect.Left,     rect.Top ),
								new Point( rect.Left + 1, rect.Top ),
							}
							);
						extraPath.CloseFigure();
					}
	            
					// exclude top-right corner
					if ( !this.Toolbar.IsMainMenuBar ) // when this is NOT a horizontal MainMenuBar
					{
						extraPath.AddPolygon(
							new Point[]
							{
								new Point( rect.Right,     rect.Top ),
								new Point( rect.Right - 1, rect.Top ),
								new Point( rect.Right ,    rect.Top + 1 ),
							}
							);
						extraPath.CloseFigure();
					}

					// exclude bottom-right corner
					if ( !this.Toolbar.IsMainMenuBar || this.Toolbar.IsVertical ) // when this IS a vertical MainMenuBar 
					{
						extraPath.AddPolygon(
							new Point[] 
							{
								new Point( rect.Right,     rect.Bottom ),
								new Point( rect.Right,     rect.Bottom - 2 ),
								new Point( rect.Right - 3, rect.Bottom ),
							}
							);
						extraPath.CloseFigure();
					}


					// exclude bottom-left corner
					if ( this.Toolbar.IsVertical ) //when this IS a vertical MainMenuBar or VerticalToolbar
					{
						extraPath.AddPolygon(
							new Point[] 
							{
								new Point( rect.Left, rect.Bottom ),
								new Point( rect.Left, rect.Bottom - 2 ),
								new Point( rect.Left + 2, rect.Bottom ),
							}
							);
						extraPath.CloseFigure();
					}
					else if ( !this.Toolbar.IsMainMenuBar )	// when this is NOT vertical MainMenuBar or any Toolbar
					{
						extraPath.AddPolygon(
							new Point[] 
							{
								new Point( rect.Left,     rect.Bottom ),
								new Point( rect.Left,     rect.Bottom - 3 ),
								new Point( rect.Left + 3, rect.Bottom ),
							}
							);
						extraPath.CloseFigure();
					}
	            
					topLevelRegion.Exclude( extraPath );	//cut out some little corners
					// The path is only needed for the Exclude call, so it is disposed here. The
					// region is returned to the caller.
					extraPath.Dispose();	//cleanup

					return topLevelRegion;
				}
				else
					return base.Region;
			}
		}

		/// <summary>
		/// Initializes the positions of any of this element's child elements. The
		/// <tt>UIElement</tt> implementation of this method does nothing, so it does
		/// not need to be called.
		/// </summary>
		protected override void PositionChildElements()
		{
			// A scratch rectangle that is reused for every tool. Fields that aren't set again
			// carry over from the tool before it.
			Rectangle backupRect = new Rectangle( 0, 0, 0, 0 );
			Rectangle toolAreaRect = this.RectInsideBorders;

			UltraToolbar.ToolAreaInformation toolAreaInfo = UltraToolbar.ToolAreaInformation.FromToolbar( this.Toolbar, this.Rect );
			Rectangle toolbarArea = toolAreaInfo.ToolArea;
			Point location = toolAreaInfo.FirstToolLocation;

			UIElementsCollection oldChildElements = this.ChildElements;

			// We are no maintaining childElementsCollection since we want size 
			// calcuations to be really fast. And by doing the childElementsCollection
			// = nulll, we make sure that if anything is accessed from derived
			// classes, they get a reinitialized one that has all the changes;
			//
			this.childElementsCollection = null;	
	
			if ( this.Toolbar.GrabHandleWidth > 0 )
			{
				GrabHandleUIElement grabHandleElement = (GrabHandleUIElement)
					UIElement.ExtractExistingElement( oldChildElements, typeof( GrabHandleUIElement ), true );

				// if no existing element of the right type was found, create a 
				// new one
				//
				if ( grabHandleElement == null )
					grabHandleElement = new GrabHandleUIElement( this, this.Toolbar, this.ultraToolbarsDockArea );
				else 
					// if we got an existing element, reinitialize it
					//
					grabHandleElement.InitializeElement( this.Toolbar );

				// Set the element to the rect defined by the toolbar metrics GrabHandleArea
				// which is calculated taking into account the borders, CORNER ELEMENTS and 
				// other specific side controls.
				//
				grabHandleElement.Rect = toolAreaInfo.GrabHandleArea;

				// Add the element to the child the UIElements.
				//
				this.ChildElements.Add( grabHandleElement );
			}

			ToolbarSettingsResolved settingResolved = this.Toolbar.SettingsResolved;
			bool isFloating = this.ultraToolbarsDockArea.DockedPosition == DockedPosition.Floating;

			UltraToolbar.ToolbarToolRow[] toolRows = toolAreaInfo.ToolbarMetrics.GetToolRows();

			// Skipped when the tearaway owner is a control container, which keeps the full tool
			// area.
			if ( this.Toolbar.TearawayToolOwner == null || ! this.Toolbar.TearawayToolOwner.IsControlContainer )
			{
				if ( this.Toolbar.IsVertical )
				{
					// Spare cross-axis space is split so the tools sit centred. Example: 6 px
					// extra moves the start by 3 px and trims the area by 6 px. One pixel or less
					// is ignored.
					int extraVertSpacing = this.Rect.Width - toolAreaInfo.ToolbarMetrics.Size.Height;
					if ( extraVertSpacing > 1 )
					{
						toolbarArea.Width -= extraVertSpacing;
						toolbarArea.X     -= extraVertSpacing / 2;
						location.X -= extraVertSpacing / 2;
					}
				}
				else
				{
					int extraSpacing = this.Rect.Height - toolAreaInfo.ToolbarMetrics.Size.Height;
					if ( extraSpacing > 1 )
					{
						toolbarArea.Height -= extraSpacing;
						toolbarArea.Y      += extraSpacing / 2;
						location.Y += extraSpacing / 2;
					}
				}
			}

			int initialLocation;

			if ( this.ultraToolbarsDockArea.IsVertical )
				initialLocation = location.Y;
			else
				initialLocation = location.X;

			// Alignright shouldn't be in group. We need to assign separators to those
			// tools.
			// --------------------------------------------------------------------------
			int numToolsLeft = 0;
			ArrayList rightAlignedTools = new ArrayList( 10 );
			// --------------------------------------------------------------------------

			for ( int i = 0; i < toolRows.Length; i++ )
			{
				// Each row starts again at the same leading position; only the cross-axis
				// coordinate moves from row to row.
				if ( this.ultraToolbarsDockArea.IsVertical )
					location.Y = initialLocation;
				else
					location.X = initialLocation;

				// Store some variables in variables so we don't call them over and over again.
				//
				Size secSize = toolRows[i].Size;

				// create a separator if needed.
				//
				if ( toolRows[i].NeedsHorizontalSeparator )
				{
					ToolSeparatorUIElement separatorElement = (ToolSeparatorUIElement) 
						UIElement.ExtractExistingElement( oldChildElements, typeof( ToolSeparatorUIElement ), true );
					if ( separatorElement == null )
						separatorElement = new ToolSeparatorUIElement( this );

					separatorElement.Initialize( this.ultraToolbarsDockArea.IsVertical, this.ToolbarsManager.Style );

					Rectangle sepRect = toolAreaRect;
					if ( this.ultraToolbarsDockArea.IsVertical )
					{	
						sepRect.X = location.X - UltraToolbar.VERTICAL_SEPARATOR_WIDTH;
						sepRect.Y = location.Y;
						sepRect.Width  = UltraToolbar.VERTICAL_SEPARATOR_WIDTH;
						sepRect.Height = toolbarArea.Height - 2;

						// In a vertical dock, rows grow toward smaller X, so the position moves
						// left past the separator.
						location.X -= UltraToolbar.VERTICAL_SEPARATOR_WIDTH;
					}
					else
					{
						sepRect.X = location.X;
						sepRect.Y = location.Y;
						sepRect.Width  = toolbarArea.Width - 2;
						sepRect.Height = UltraToolbar.HORIZONTAL_SEPARATOR_HEIGHT;

                        // The sepRect.Y is actually where the row line should be. We need to
                        // draw the separator below this otherwise we will see most of the separator
                        // above the line.
                        //
                        if ( ToolbarsManager.IsXpOr2003Style )
                            sepRect.Y += 1;

						location.Y += UltraToolbar.HORIZONTAL_SEPARATOR_HEIGHT;
					}

					separatorElement.Rect = sepRect;

					// Add the element to the child the UIElements.
					//
					this.ChildElements.Add( separatorElement );
				}

				ToolBase[] tools = toolRows[i].GetTools();
				int maxRowHeight = 0;
				// This list only holds elements for the current row. The offset below is worked
				// out from this row's end position.
				rightAlignedTools.Clear();

				for ( int j = 0; j < tools.Length; j++ )
				{
					ToolBase tool = tools[j];

					// keep track of the tallest tool for this row
					//
					maxRowHeight = Math.Max( maxRowHeight, tool.Height );

					if ( tool.VisibleResolved )
					{
						UIElement elementForTool;

						// get an existing ui elem for this tool if there is one
						// NOTE: the GetToolbarUIElementType will either return a horz or vert ui elem
						// type depending on the mode of the toolbar
						if ( this.Toolbar.IsVertical )
						{
							elementForTool = UIElement.ExtractExistingElement( oldChildElements, tool.GetVerticalToolbarUIElementType(), true );
							elementForTool = tool.GetVerticalToolbarUIElement( this, elementForTool, tool.DrawAsActive, tool.IsPressed );
						}
						else
						{
							elementForTool = UIElement.ExtractExistingElement( oldChildElements, tool.GetToolbarUIElementType(), true );
							elementForTool = tool.GetToolbarUIElement( this, elementForTool, tool.DrawAsActive, tool.IsPressed );
						}
					
						// skip null return values from GetToolbarUIElement and GetVerticalToolbarUIElement, which
						// means that this tool choose to a create rendering element.
						// 
						if ( elementForTool != null )
						{
                            // The Enabled property has an override in UltraToolbar that
                            // only returns false if the manager is disabled. We don't want
                            // it to do that since we want to be able to selectively enable
                            // or disable parts or the toolbars based off of state. We should
                            // respect the toolbars override.
                            //
							elementForTool.Enabled = tool.EnabledResolved;

                            // Offset the position of the close button a bit to leave a gap
                            // before it.
                            //
							if ( tool is SystemActionTool && tool == this.Toolbar.CloseWindowTool )
							{
								if ( this.ultraToolbarsDockArea.IsVertical )
									location.Y += UltraToolbar.CloseButtonExtraPadding;
								else
									location.X += UltraToolbar.CloseButtonExtraPadding;
							}

							// set up the region for the tool ui elem
							if ( j == 0 )
							{
								if ( this.ultraToolbarsDockArea.IsVertical )
									backupRect.Y = location.Y;
								else
									backupRect.X = location.X;
							}
							else
							{
								if ( tool.IsFirstInGroupResolved )
								{
									ToolSeparatorUIElement separatorElement = (ToolSeparatorUIElement) 
										UIElement.ExtractExistingElement( oldChildElements, typeof( ToolSeparatorUIElement ), true );
									if ( separatorElement == null )
										separatorElement = new ToolSeparatorUIElement( this );

									// The orientation flag is reversed compared with the row
									// separator, because group separators run across the tool
									// flow.
									separatorElement.Initialize( ! this.ultraToolbarsDockArea.IsVertical, this.ToolbarsManager.Style );

									Rectangle sepRect = toolAreaRect;

									if ( this.ultraToolbarsDockArea.IsVertical )
									{	
										sepRect.X = location.X - ( secSize.Height + 1 );
										sepRect.Y = location.Y;
										sepRect.Width = secSize.Height + 1;
										sepRect.Height = UltraToolbar.HORIZONTAL_SEPARATOR_HEIGHT;

										location.Y += UltraToolbar.HORIZONTAL_SEPARATOR_HEIGHT;
									}
									else
									{
										sepRect.X = location.X;
										sepRect.Y = location.Y - 1;
										sepRect.Width = UltraToolbar.VERTICAL_SEPARATOR_WIDTH;
										sepRect.Height = secSize.Height + 1;

										location.X += UltraToolbar.VERTICAL_SEPARATOR_WIDTH;
									}

									separatorElement.Rect = sepRect;

									// Add the element to the child the UIElements.
									//
									this.ChildElements.Add( separatorElement );

									// If the tool is AlignRight, then add it to the separators list, that we need
									// to reposition according to the toolbar's size. If the toolbar takes more
									// width than what we have then we don't want to show the right aligned tools.
									//
									if ( tool.AlignRightOnToolbar || rightAlignedTools.Count > 0 )
										rightAlignedTools.Add( separatorElement );
								}

								if ( this.ultraToolbarsDockArea.IsVertical )
									backupRect.Y = location.Y + settingResolved.ToolSpacingResolved;
								else
									backupRect.X = location.X + settingResolved.ToolSpacingResolved;
							}

							if ( this.ultraToolbarsDockArea.IsVertical )
							{
								backupRect.X = location.X - secSize.Height;

								// The quick-customize tool is pinned to the far end of the tool
								// area and made at least 22 px thick, whatever the flow position.
								if ( tool is QuickCustomizeTool )
								{
									backupRect.Y = toolAreaRect.Bottom - tool.WidthResolved;
									backupRect.X = toolAreaRect.X;
									backupRect.Width  = Math.Max( 22, toolAreaRect.Width );
								}
								else
									backupRect.Width  = tool.Height;
							
								backupRect.Height = tool.WidthResolved;

                                // Center the tool in the row.
                                //
                                if ( backupRect.Width < secSize.Height )
                                    backupRect.Offset( ( secSize.Height - backupRect.Width ) / 2, 0 );

								location.Y = backupRect.Bottom;
							}
							else
							{
								backupRect.Y = location.Y;
								backupRect.Width  = tool.WidthResolved;

								if ( tool is QuickCustomizeTool )
								{
									backupRect.X = toolAreaRect.Right - tool.WidthResolved;
									backupRect.Y = toolAreaRect.Y;
									backupRect.Height = Math.Max( 22, toolAreaRect.Height );
								}
								else
									backupRect.Height = tool.Height;

                                // Center the tool in the row.
                                //
								if ( backupRect.Height < secSize.Height )
                                    backupRect.Offset( 0, ( secSize.Height - backupRect.Height ) / 2 );
                                
								location.X = backupRect.Right;
							}

							elementForTool.Rect = backupRect;

							// Add the element to the child the UIElements.
							//
							this.ChildElements.Add( elementForTool );

							// If the tool is AlignRight, then add it to the separators list, that we need
							// to reposition according to the toolbar's size. If the toolbar takes more
							// width than what we have then we don't want to show the right aligned tools.
							//
							if ( tool.AlignRightOnToolbar || rightAlignedTools.Count > 0 )
								rightAlignedTools.Add( elementForTool );

							// The quick-customize tool is left out of the count, so a toolbar that
							// only holds it still counts as empty.
							if ( !( tool is QuickCustomizeTool ) )
								++numToolsLeft;
						}
					}
				}

				// If there were AlignRight tools then reposition them to alignright on the row.
				//
				if ( rightAlignedTools.Count > 0 )
				{
					Size offset = Size.Empty;
					if ( this.ultraToolbarsDockArea.IsVertical )
					{
						// We are not showing the right aligned tool if the toolbar can't fit it.
						//
						if ( toolbarArea.Bottom <= location.Y )
							return;

						offset.Height = toolbarArea.Bottom - location.Y;
					}
					else
					{
						// We are not showing the right aligned tool if the toolbar can't fit it.
						//
						if ( toolbarArea.Right <= location.X )
							return;

						offset.Width = toolbarArea.Right - location.X;
					}
					
					// Move the AlignRight tools and drop areas to the right.
					//
					foreach ( UIElement elem in rightAlignedTools )
						elem.Offset( offset.Width, offset.Height, false );
				}

                // Only floating toolbars, customize mode and the main menu bar lay out
                // more than the first row.
                //
                if ( isFloating || ToolbarsManager.Customizing || this.Toolbar.IsMainMenuBar )
				{
					if ( this.ultraToolbarsDockArea.IsVertical )
						location.X -= secSize.Height;
					else
						location.Y += secSize.Height;
				}
				else
					break;
			}

            // Only while customizing, an empty toolbar gets a placeholder element of the default
            // tool size, clipped to the tool area.
            if ( numToolsLeft == 0 && this.ToolbarsManager.Customizing )
			{	
				EmptyToolbarToolUIElement toolElement = (EmptyToolbarToolUIElement)UIElement.ExtractExistingElement(
					oldChildElements, typeof(EmptyToolbarToolUIElement), true );

				// if no existing element of the right type was found, create a 
				// new one
				//
				if ( toolElement == null )
					toolElement = new EmptyToolbarToolUIElement(this, this.Toolbar );
				else 
					// if we got an existing element, reinitialize it
					//
					toolElement.InitializeElement( this.Toolbar );

                // If we didn't even find one tool, then set up and use the default size
                // for the tool ui elem
                //
                if ( this.ultraToolbarsDockArea.IsVertical )
                {
                    backupRect.X = toolAreaInfo.FirstToolLocation.X - ToolBase.DEFAULT_TOOL_HEIGHT;
                    backupRect.Y = toolAreaInfo.FirstToolLocation.Y;
                }
                else
                {
                    backupRect.X = toolAreaInfo.FirstToolLocation.X;
                    backupRect.Y = toolAreaInfo.FirstToolLocation.Y;
                }

				backupRect.Width  = ToolBase.DEFAULT_TOOL_WIDTH;

				// Clipping wins over centering. A default-sized placeholder that overflows is cut
				// down rather than moved.
				if ( backupRect.Right > toolAreaRect.Right )
					backupRect.Width = toolAreaRect.Right - backupRect.X;
				// We shouldn't do this on the right aligned menu.
				//
				else if ( backupRect.Width < toolAreaRect.Width && this.ultraToolbarsDockArea.IsVertical )
					backupRect.X = toolAreaRect.X + ( ( toolAreaRect.Width - backupRect.Width ) / 2 );

				backupRect.Height = ToolBase.DEFAULT_TOOL_HEIGHT;

				if ( backupRect.Bottom > toolAreaRect.Bottom )
					backupRect.Height = toolAreaRect.Bottom - backupRect.Y;
				// We shouldn't do this for a bottom aligned menu.
				//
				else if ( backupRect.Height < toolAreaRect.Height && ! this.ultraToolbarsDockArea.IsVertical )
					backupRect.Y = backupRect.Y + ( ( toolAreaRect.Height - backupRect.Height ) / 2 );

				toolElement.Rect = backupRect;
				
				// Add the element to the child the UIElements.
				//
				this.ChildElements.Add( toolElement );
			}
		}
		#region Properties

	    ///////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Returns the associated Toolbar.
		/// </summary>
		public UltraToolbar Toolbar
		{
			get { return (UltraToolbar)this.PrimaryContext; }
		}

		/// <summary>
		/// Returns the associated toolbars manager.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.Toolbar.ToolbarsManager; }
		}

		/// <summary>
		/// Returns true if the Toolbar hosting this element has its corners round
		/// </summary>
		private bool DrawRoundedCorners
		{
			get 
			{
				// Rounded corners apply only to docked toolbars in the Office 2003 style.
				return 
					(this.ToolbarsManager.Style == ToolbarStyle.Office2003) 
					// Use the toolbar property itself so we don't need to use the casting
					// which could result in a security error.
					//
					&& ( this.Toolbar.DockedPosition != DockedPosition.Floating );
			}
		}

		#endregion Properties

		internal void InitializeElement( UltraToolbar toolbar )
		{
			this.PrimaryContext = toolbar;
		}

		internal void ProcessDoubleClick()
		{
			// In design mode the double-click always acts. At run time it is ignored when the
			// manager is disabled, toolbars are locked, or a docked toolbar isn't allowed to
			// float.
			if ( !this.ToolbarsManager.IsDesignMode )
				if ( !this.ToolbarsManager.Enabled || this.ToolbarsManager.LockToolbars ||
					( this.Toolbar.DockedPosition != DockedPosition.Floating && 
					!this.Toolbar.SettingsResolved.AllowFloatingResolved ) )
					return;

			// Only respond to left double click
			//
			if ( ( this.lastMouseUpOrDownButton & MouseButtons.Left ) == MouseButtons.Left )
			{
				if ( this.Toolbar.DockedPosition == DockedPosition.Floating )
				{
					this.Toolbar.RestoreLastDockedPosition();

					// Fire the Toolbar ModifiedEvent 
					// 
					ToolbarModifiedEventArgs eArgs = new ToolbarModifiedEventArgs( this.Toolbar, ToolbarChangeType.Docked );
					this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolbarModified, eArgs );
				}
				else
				{
					this.Toolbar.DockedPosition = DockedPosition.Floating;

					ToolbarModifiedEventArgs eArgs = new ToolbarModifiedEventArgs( this.Toolbar, ToolbarChangeType.Undocked );

					// An empty FloatingLocation means no floating position was stored, so the
					// window keeps the location it got when it was created.
					if ( this.Toolbar.FloatingLocation != Point.Empty )
					{
						FloatingToolbarWindowBase wnd = this.ToolbarsManager.GetFloatingWindow( this.Toolbar );
						if ( null != wnd )
							wnd.Location = this.Toolbar.FloatingLocation;
					}

					// Fire the Toolbar ModifiedEvent 
					// 
					this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolbarModified, eArgs );
				}
			}
		}
        
		internal static Point GetToolbarDragOffset( UltraToolbar toolbarBeingDragged, 
			ToolbarUIElement toolbarElement, Point dragPoint )
		{
			if ( toolbarBeingDragged.DockedPosition == DockedPosition.Floating )
				return new Point( 
					Math.Max( 20, toolbarBeingDragged.FloatingSize.Width / 2 ), 
					4 + toolbarBeingDragged.ToolbarsManager.FloatingToolbarCaptionHeight / 2 );
			else
			{
				if ( toolbarBeingDragged.IsVertical )
				{
					// ----------------------------------------------------------------------------------------
					Size sz = toolbarBeingDragged.GetMetrics( toolbarBeingDragged.FloatingSize, Size.Empty ).Size;
					// The Y offset is the smaller of half the caption height and the real grab
					// depth, so a grab low on a vertical toolbar lands at the caption.
					return new Point( sz.Width / 2, Math.Min( toolbarBeingDragged.ToolbarsManager.FloatingToolbarCaptionHeight / 2, dragPoint.Y - toolbarElement.Rect.Y ) );
					// ----------------------------------------------------------------------------------------
				}
				else
				{
					Point offset = new Point( dragPoint.X - toolbarElement.Rect.X, dragPoint.Y - toolbarElement.Rect.Y );

                    // If there is no single tool big enough for the left to move to, clamp
                    // it at the max width for the toolbar.
                    //
					if ( toolbarBeingDragged.SettingsResolved.FillEntireRowResolved )
					{
						Size sz = toolbarBeingDragged.GetMetrics( toolbarBeingDragged.FloatingSize, Size.Empty ).Size;
						// Keeps the width at 10 or more so the scaled offset below still has room
						// when the metrics come back tiny.
						sz.Width = Math.Max( 10, sz.Width );
					
						// Scales the grab point from the docked width to the floating width, so a
						// grab that was 30% along stays 30% along. Example: a grab 50 px into a
						// 200 px rect with a 120 px floating width gives 50 * 120 / 200 = 30. The
						// divisor is kept at 1 or more so a zero-width rect can't divide by zero.
						offset.X = Math.Min( sz.Width, ( dragPoint.X - toolbarElement.Rect.X ) * sz.Width / Math.Max( 1, toolbarElement.Rect.Width ) );
					}

					return offset;
				}
			}
		}

		private void SaveMouseButton( MouseButtons mouseButtons )
		{
			// Only the left and right bits are kept. Other buttons clear the stored value, so they
			// can't set off a later double-click.
			this.lastMouseUpOrDownButton = (MouseButtons) 0;
			if ( ( mouseButtons & MouseButtons.Left ) == MouseButtons.Left )
				this.lastMouseUpOrDownButton |= MouseButtons.Left;
			if ( ( mouseButtons & MouseButtons.Right ) == MouseButtons.Right )
				this.lastMouseUpOrDownButton |= MouseButtons.Right;
		}
    }
}
