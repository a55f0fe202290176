using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Infragistics.Shared;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using System.Drawing.Imaging;
using System.Drawing.Text;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupMenuItemUIElement Class
	/// <summary>
	/// A UIElement object that represents the menu items within popup menus.
	/// </summary>
	public class PopupMenuItemUIElement : UIElement, IPopupElement, IProvideToolElementResizeInfo
	{
		/// <summary>
		/// Time the last click finished processing; MinValue means no click yet, so the first click
		/// is never held back by the double-click window.
		/// </summary>
		private DateTime lastClickProcessedTime = DateTime.MinValue;
		/// <summary>
		/// Set by OnMouseDown and cleared after each processed click. It tells a real second click
		/// apart from a repeated notice of the same click.
		/// </summary>
		private bool mouseDownSinceLastClick = false;

		#region Constructor

		internal PopupMenuItemUIElement( UIElement parent, MenuItemBase menuItem ) : base( parent )
		{
			this.PrimaryContext = menuItem;
		}

		#endregion // Constructor	
	
		#region AccessibilityInstance

		/// <summary>
		/// Gets the accessibility object for this UIElement. [see AccessibleObject]
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if ( null == this.MenuItem )
					return null;

				return this.MenuItem.AccessibilityObject;
			}
		}

		#endregion AccessibilityInstance

		#region BorderSides

		/// <summary>
		/// Gets the value indicating the side(s) to draw a border for.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				if ( this.MenuItem.IsBeingCustomized )
					return Border3DSide.All;

				// Office2000 short menus: an item that was not recently used is drawn as part of
				// an inset block. A border side is drawn only where the neighbour above or below
				// is recently used, so a run of hidden items shares one outline.
				if ( ! this.MenuItem.RecentlyUsed && ! this.ToolbarsManager.AlwaysShowFullMenus
					&& ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
				{
					Border3DSide sides = 0;

					if ( this.IsAdjacentToolRecentlyUsed( true ) )
						sides |= Border3DSide.Top;

					if ( this.IsAdjacentToolRecentlyUsed( false ) )
						sides |= Border3DSide.Bottom;

					return sides;
				}

				// Draw the borders for active popup menu items only in XP or 2003 style.
				//
				if ( this.MenuItem.DrawAsActive 
					&& this.ToolbarsManager.IsXpOr2003Style )
					return Border3DSide.All;

				return 0;
			}
		}

		#endregion BorderSides

		#region BorderStyle

		/// <summary>
		/// Gets the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if ( this.MenuItem.DrawAsActive )
				{
					if ( this.ToolbarsManager.IsXpOr2003Style )
						return UIElementBorderStyle.Solid;
					else
						return UIElementBorderStyle.None;
				}
				else if ( ! this.MenuItem.RecentlyUsed && ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
				{
					return UIElementBorderStyle.InsetSoft;
				}
				else
					return UIElementBorderStyle.None;
			}
		}

		#endregion // BorderStyle

		#region Cursor

		/// <summary>
		/// Gets the Cursor to use for this instance.
		/// </summary>
		// When customizing and the cursor is over the edge of an adjustable tool,
		// show a resize cursor.
		//
		public override Cursor Cursor
		{
			get
			{
				// The control may already be disposed while the cursor is being queried, and
				// PointToClient would fail on it.
				Control popupControl = this.Control;
				if ( this.ToolbarsManager.Customizing 
					&& null != popupControl && ! popupControl.IsDisposed && ! popupControl.Disposing
					&& this.PointInAdjustableArea( popupControl.PointToClient( Cursor.Position ) ) )
					return this.ToolbarsManager.CustomizeToolResizeCursorEW;

				return base.Cursor;
			}
		}

		#endregion // Cursor

		#region DrawBackColor

		/// <summary>
		/// Draws the background for the element.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <remarks>
		/// <p class="body">Note: This method will not be called if the element doesn't have a CONTROLPARENT. Since UIElements must have a MANAGER, a Control must be specified in the CreateUIElementArgs that are passed to the UIElement's constructor.</p>
		/// <p class="body">Here are the various AppearancePropFlags properties that this method inspects on the Appearance object and thier associated default values:</p>
		/// <blockquote>
		///		<table border="1" width="100%">
		///			<tr>
		///				<th width="30%">Property Name</th>
		///				<th width="10%">Default Value</th>
		///				<th width="60%">Notes</th>
		///			</tr>
		///			<tr>
		///				<td width="30%">BackColor</td>
		///				<td width="10%">SystemColors.Control</td>
		///				<td width="60%">If the BackColor is transparent, the BackColor will be ignored and will not be drawn. The BackColorAlpha property can be used to control the level of translucency that is achieved. Set the BackColor to SystemColors.Control to see the transparency in action. </td>
		///			</tr>
		///			<tr>
		///				<td width="30%">BackColor2</td>
		///				<td width="10%">Empty</td>
		///				<td width="60%">BackColor2 is the gradient target color. If the BackColor2 is transparent, the BackColor will be drawn using a solid fill.</td>
		///			</tr>
		///			<tr>
		///				<td width="30%">BackGradientStyle</td>
		///				<td width="10%">None</td>
		///				<td width="60%">Controls how the gradient is drawn. If the BackGradientStyle is set to a value other than GradientStyle.None then the BackColor will be the gradient source and the BackColor2 will be the gradient target.</td>
		///			</tr>
		///			<tr>
		///				<td width="30%">BackHatchStyle</td>
		///				<td width="10%">None</td>
		///				<td width="60%">Controls how the BackColor is hatched into the BackColor2.</td>
		///			</tr>
		///			<tr>
		///				<td width="30%">MaskInfo</td>
		///				<td width="10%">None</td>
		///				<td width="60%">Contains opaque and transparent region references.</td>
		///			</tr></table>
		///			Note: MaskInfo is not an AppearancePropFlags but is included to show info about it.
		/// </blockquote>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			base.DrawBackColor( ref drawParams );

			// Draw the popup items' icon area with the icon area's appearance.
			// In XP and 2003 styles the portion of the item behind the icon is shaded
			// whenever the item is not active.
			//
			// ------------------------------------------------------------------------
			if ( ( this.ToolbarsManager.IsXpOr2003Style && ! this.MenuItem.DrawAsActive && 
					( this.MenuAgent.ShowImages || this.MenuAgent.ShowAddRemoveCheckColumn ) ) )
			{
				// The icon column is shaded across the parent's full inner rectangle, widened by
				// the item padding, so the shading joins up between items. Only the part inside
				// this item is drawn.
				Rectangle iconAreaRect = this.GetImageAreaRectForOfficeXP( );
				bool alwaysShortMenus = !this.MenuItem.RecentlyUsed && !this.ToolbarsManager.AlwaysShowFullMenus;
				AppearanceData appearance = new AppearanceData( );
				AppearancePropFlags flagsCopy = AppearancePropFlags.AllRender;
				this.MenuAgent.ResolveIconAreaAppearance( ref appearance, ref flagsCopy, alwaysShortMenus );

				Rectangle rectToDrawOn = this.Parent.RectInsideBorders;
				rectToDrawOn.Width = iconAreaRect.Width + this.MenuAgent.Metrics.PaddingAroundMenuitem;
				drawParams.DrawBackColor( ref appearance, rectToDrawOn, iconAreaRect, true );
			}
			// ------------------------------------------------------------------------

			// In XP and 2003 styles, draw the checked/pressed effect before the text is rendered.
			//
			if ( this.ToolbarsManager.IsXpOr2003Style 
				&& this.MenuItem.DrawAsPressed 
				&& ! this.MenuItem.DrawStateUsingCheckmark )
			{
				// The pressed effect is drawn behind the image element before the text. The
				// drawing is clipped to where that element overlaps the invalid region.
				UIElement imageAreaElem = null;
				imageAreaElem = UIElement.ExtractExistingElement( 
					this.ChildElements, typeof( ImageAndTextUIElementEx ), false );

				if ( null != imageAreaElem )
				{
					AppearanceData dummy = new AppearanceData( );
					AppearancePropFlags flags = AppearancePropFlags.AllRender;
					this.ToolbarsManager.ResolveMenuItemCheckMarkAppearance( 
						this.MenuItem.Tool.OwningMenu, ref dummy, ref flags, 
						this.MenuItem.DrawAsActive );

					Rectangle tmpRect = imageAreaElem.Rect;
					Rectangle tmpRect2 = drawParams.InvalidRect;
					tmpRect2.Intersect( tmpRect );

					drawParams.DrawBackColor( ref dummy, tmpRect, tmpRect2, true  );
				}
			}

			// In Office2000 style, shade the menu item icon area when the menu item being
			// drawn is active.
			//
			if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style && this.MenuItem.DrawAsActive )
			{
				if ( this.MenuAgent.ShowImages || this.MenuAgent.ShowAddRemoveCheckColumn )
				{
					AppearanceData appearance = new AppearanceData( );
					AppearancePropFlags flags = AppearanceDataUtils.BackColorBrushRenderingFlags;
					this.MenuItem.ResolveAppearance( ref appearance, ref flags, false );

					bool imageExists = false;
					if ( this.MenuItem.DisplayImage && null != appearance.Image )
					{
						Image image = appearance.GetImage( this.MenuItem.ImageList );
						if ( null != image )
							imageExists = true;
					}

					if ( imageExists || this.MenuAgent.ShowAddRemoveCheckColumn )
					{
						Rectangle rect = this.RectInsideBorders;
						if ( imageExists )
							rect.Width = this.MenuItem.GetImageRect( this ).Width + 2;
						else
							rect.Width = this.ToolbarsManager.CheckMarkElementSize.Width + 2;
						// Pad the background by 1 pixel.
						//
						Rectangle invalidRect = rect;
						invalidRect.Inflate( 1, 1 );
						drawParams.DrawBackColor( ref appearance, rect, invalidRect, true );
					}
				}
			}           
		}

		/// <summary>
		/// Draws the foreground for the element.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <remarks>
		/// <p class="body">Note: This method will not be called if the element doesn't have a CONTROLPARENT. Since UIElements must have a MANAGER, a Control must be specified in the CreateUIElementArgs that are passed to the UIElement's constructor.</p>
		/// </remarks>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			base.DrawForeground (ref drawParams);			
			
			// Draw the insertion point on the menus.
			//
			if ( this.ToolbarsManager.IsToolBeingDragged( ) && this.ToolbarsManager.ToolBeingDragged != this.MenuItem.Tool )
			{
				ToolDragPointInfo pointInfo = this.ToolbarsManager.ToolDragPointInfo;
				if ( ! pointInfo.IsOverNoDropZone && null != pointInfo.VToolContainingInsertionPoint 
					&& pointInfo.VToolContainingInsertionPoint.UIElement == this )
					UltraToolbarsManager.DrawToolDragInsertionPoint( false, 
						this.ToolbarsManager.ToolDragPointInfo.DrawInsertionPointAtFarEnd,
						this, ref drawParams );
			}
		}

		#endregion

		#region DrawImageBackground

		/// <summary>
		/// Draws the image background.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			base.DrawImageBackground (ref drawParams);

			// ------------------------------------------------------------------------
			if ( 
					// In XP and 2003 styles, draw the image area background whenever the menu item
					// being drawn is not active.
					//
					( this.ToolbarsManager.IsXpOr2003Style && ! this.MenuItem.DrawAsActive && 
					( this.MenuAgent.ShowImages || this.MenuAgent.ShowAddRemoveCheckColumn ) ) )
			{
				AppearanceData appearance = new AppearanceData( );
				AppearancePropFlags flags = AppearancePropFlags.ImageBackground | AppearancePropFlags.ImageBackgroundAlpha
					| AppearancePropFlags.ImageBackgroundOrigin | AppearancePropFlags.ImageBackgroundStyle;

				this.MenuAgent.ResolveIconAreaAppearance( ref appearance, ref flags, false );

				if ( null != appearance.ImageBackground )
				{
					Rectangle iconAreaRect = this.GetImageAreaRectForOfficeXP( );
					Rectangle rectToDrawOn = this.Parent.RectInsideBorders;

					rectToDrawOn.Width = iconAreaRect.Width + this.MenuAgent.Metrics.PaddingAroundMenuitem;

					DrawUtility.DrawImageBackground( drawParams.Graphics, ref appearance, 
						this.ToolbarsManager.AlphaBlendMode, iconAreaRect, this.PopupControl, rectToDrawOn,
						null );
				}
			}
			// ------------------------------------------------------------------------
		}
		#endregion

		#region GetContext

		/// <summary>
		/// Overriden. Returns context object that corresponds to the valid context type.
		/// </summary>
		/// <param name="type">The type of context being requested.</param>
		/// <param name="checkParentElementContexts">if true then looks in the parent element if it can't find the context on this instance.</param>		
		/// <returns>Returns the context object. If no context of the specified type can be found then returns null.</returns>
		/// <remarks>
		/// <p class="body">UIElement objects are capable of returning the data that they represent. This method returns data that matches the specific data type. For example calling GetContext(typeof(string)) will retrieves the data that this element represents as a string.</p>
		/// <p class="body">The GetContext method will search adjacent elements and parent elements for context of the specified type if it can't find one on the current element. The GetContext method will search adjacent elements for context that matches the specified type by calling each adjacent element's GetContext method until one is found that returns a non-null value. The search proceeds in an LTR fashion. If the type is not found among any of the children then the parent will be given a chance to provide the context for the specified type. This behavior is very useful in that an embeddable editor can be associated with the entire grid. So one could return the ValueEditor type from the GetContext on any descendants including the cell element, row element, row selector element, etc... Calling GetContext(typeof(ValueEditor)) from any of these elements will return a reference to the editor associated with the row. If the search up the element tree proceeds all the way to the ControlUIElement and it doesn't know how to provide context of the specified type then null is returned.</p>
		/// <p class="body">GetContext(typeof(object)) will return on this object if there is no data associated with this element either on itself or on a child element. GetContext(typeof(object)) call will successively be propagated up the element tree until one is found that isn't null.</p>
		/// <p class="body">The UIElement subclasses provided by Infragistics all support GetContext(typeof(Control)) context query and returns the control associated with the element.</p>
		/// </remarks>
		public override object GetContext(System.Type type, bool checkParentElementContexts)
		{
			if ( null != type )
			{
				// Any request for ToolBase or a type derived from it returns this item's tool when
				// there is one.
				if ( typeof(ToolBase) == type || type.IsSubclassOf( typeof(ToolBase) ) )
				{
					if ( null != this.MenuItem.Tool )
						return this.MenuItem.Tool;
				}
			}
			return base.GetContext (type, checkParentElementContexts);
		}

		#endregion

		#region InitAppearance

		/// <summary>
		/// Used for setting up the UIElement appearance.
		/// </summary>
		/// <param name="appearance">The AppearanceData reference that will be modified to contain the resolved appearance.</param>
		/// <param name="requestedProps">The properties we need to resolve.</param>
		/// <remarks>
		/// <p class="body">This method is called from the AppearanceHolder object. The appearance object should be modified to define the desired appearance for the element.</p>
		/// <p class="body">Here are the various AppearancePropFlags properties that this method inspects on the Appearance object and their associated default values:</p>
		/// <blockquote>
		///		<table border="1" width="100%">
		///			<tr>
		///				<th width="30%">Property Name</th>
		///				<th width="10%">Default Value</th>
		///				<th width="60%">Notes</th>
		///			</tr>
		///			<tr>
		///				<td width="30%">TextTrimming</td>
		///				<td width="10%">StringTrimming.Word</td>
		///				<td width="60%">Controls how text is trimmed when it doesn't all fit into the UIElement.</td>
		///			</tr>
		///			<tr>
		///				<td width="30%">TextVAlign</td>
		///				<td width="10%">VAlign.Middle</td>
		///				<td width="60%">Determines where to align text vertically. This value is only applicable when the TextOrientation is set to HorizontalLeftToRight or HorizontalRightToLeft.</td>
		///			</tr>
		///			<tr>
		///				<td width="30%">TextHAlign</td>
		///				<td width="10%">HAlign.Left</td>
		///				<td width="60%">Determines where to align text horizontally. This value is only applicable when the TextOrientation is set to Vertical or VertialFlipped.</td>
		///			</tr>
		///			<tr>
		///				<td width="30%">TextOrientation</td>
		///				<td width="10%">OrientationStyle.Default</td>
		///				<td width="60%">If the TextOrientation is Default, the value for the TextOrientation property will be obtained from the parent element recursively up the heirarchy until one is found that's not Default. If the value is still Default on the root UIElement, it will be set to HorizontalLeftToRight. Determines the angle at which text will be displayed. All of the AppearanceDataUtils text drawing methods support drawing rotated text. The TextHAlign mean different things when the TextOrientation is Vegetical as compared to when it is HorizontalLeftToRight or HorizontalRightToLeft.</td>
		///			</tr>
		///			<tr>
		///				<td width="30%">TextHotkeyPrefix</td>
		///				<td width="10%">HotkeyPrefix.Show</td>
		///				<td width="60%">Controls whether hotkey prefixes are shown. An ampersand (&amp;) character is used to designate a hotkey.</td>
		///			</tr>
		///			<tr>
		///				<td width="30%">FontData</td>
		///				<td width="10%">Not applicable.</td>
		///				<td width="60%">When calling AppearanceHolder.Resolve() pass in a reference to the element's base font if the element contains text.</td>
		///			</tr>
		///			<tr>
		///				<td width="30%">ForeColor</td>
		///				<td width="10%">SystemColors.ControlText</td>
		///				<td width="60%">Used when drawing text.</td>
		///			</tr></table>
		///	</blockquote>		
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Pass in whether the popup item is active or not.
			//
			this.MenuItem.ResolveAppearance( ref appearance, ref requestedProps, this.MenuItem.DrawAsActive );
		}

		#endregion

		#region IsAccessibleElement

		/// <summary>
		/// Indicates whether this element provides accessibility information.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get { return null != this.AccessibilityInstance; }
		}

		#endregion IsAccessibleElement

		#region OnClick

		/// <summary>
		/// Invoked when the UIElement is clicked.
		/// </summary>
		protected override void OnClick( )
		{
			this.DoClickProcessing( null );
		}

		#endregion

		#region OnDoubleClick

		/// <summary>
		/// Invoked when the UIElement is double clicked.
		/// </summary>
		/// <param name="adjustableArea">True if the mouse up was on an adjustable area</param>
		protected override void OnDoubleClick(bool adjustableArea)
		{
			// A double click counts as a single click. The double-click time check in
			// DoClickProcessing keeps it from running twice.
			this.OnClick( );
		}

		#endregion

		#region OnAfterDraw

		/// <summary>
		/// OnAfterDraw. This method is called after the framework is done with the main painting 
		/// logic for this element. See the UIElementDrawParams structure and the UltraToolbarsManager
		/// ResortUIElements method for more info.
		/// </summary>
		/// <param name="drawParams">Contains various information relevant to ongoing drawing.</param>
		/// <remarks>
		/// <p class="body">Note: This method will not be called if the element doesn't have a CONTROLPARENT. Since UIElements must have a MANAGER, a Control must be specified in the CreateUIElementArgs that are passed to the UIElement's constructor.</p>
		/// </remarks>
		protected override void OnAfterDraw(ref UIElementDrawParams	drawParams)
		{
			// Draw the customization selection rect.
			//
			if ( this.MenuItem.IsBeingCustomized )
			{
				ToolbarsManager.DrawToolSelectionRect( this, ref drawParams );
			}


			// Draw the insertion point on the menus.
			//
			if ( this.ToolbarsManager.IsToolBeingDragged( ) && this.ToolbarsManager.ToolBeingDragged != this.MenuItem.Tool )
			{
				ToolDragPointInfo pointInfo = this.ToolbarsManager.ToolDragPointInfo;
				if ( ! pointInfo.IsOverNoDropZone && null != pointInfo.VToolContainingInsertionPoint 
					&& pointInfo.VToolContainingInsertionPoint.UIElement == this )
					UltraToolbarsManager.DrawToolDragInsertionPoint( false, 
						pointInfo.DrawInsertionPointAtFarEnd, this, ref drawParams );
			}
		}

		#endregion

		#region OnMouseDown

		/// <summary>
		/// Invoked when the left mouse button is clicked and held down while over this UIElement object.
		/// </summary>
		/// <param name="e">The Event.</param>
		/// <param name="adjustableArea">True if the mouse down was on an adjustable area</param>
		/// <param name="captureMouseForElement">Indicates that the left mouse button has been pressed and this element wants to intercept
		/// all mouse messages until the left mouse button is released. If you set this value to a UIElement then the UIElementIsCapturingMouse
		/// method will be called on the specified object. When this mouse message is processed, the element which captured the mouse will be
		/// passed in to the OnMouseMove, OnMouseEnter, OnMouseLeave, OnMouseHover and OnMouseUp methods.
		/// When the left mouse button is released, the element that captured the mouse will be passed in to the OnMouseLeave method.</param>
		/// <returns>Boolean true if the event was handled. If the event was handled then the generating control will not process this event.
		/// Returning false will result in the event being forwarded to the base class.</returns>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Holds true only if the left button is among the pressed buttons. DoClickProcessing
			// ignores the release unless this was set.
			this.ToolbarsManager.LeftButtonDownOnMenuItem = ( ( (int)MouseButtons.Left & (int)e.Button ) == (int)MouseButtons.Left );
			this.mouseDownSinceLastClick = true;

			// While toolbars are being customized, presses only select or resize the tool and
			// never run it, so the press is reported as handled at this point.
			if ( this.ToolbarsManager.Customizing )
				return true;

			// Exit the edit mode of the tool being edited.
			// 
			if ( null != this.ToolbarsManager.ToolBeingEdited && this.ToolbarsManager.ToolBeingEdited != this.MenuItem.Tool
				&& this.ToolbarsManager.ToolBeingEdited.OwnerIsMenu
				&& this.ToolbarsManager.ToolBeingEdited.OwningMenu == this.MenuAgent.PopupTool )
			{
				// A press on another item of the same menu ends that item's edit mode. If the item
				// was not active before, it is activated and its siblings are redrawn.
				this.ToolbarsManager.ForceExitEditMode( );

				if ( ! this.MenuItem.DrawAsActive )
				{
					this.MenuItem.Activate();
					if ( null != this.MenuAgent.PopupControl && 
						null != this.MenuAgent.PopupControl.ControlElement )
						this.MenuAgent.PopupControl.ControlElement.DirtyChildElements( );
				}
			}            

			bool retValue = base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			// Handle left button down on a popup item and display the popup.
			//
			if ( (int)MouseButtons.Left == (int)e.Button && this.MenuItem.IsPopup )
			{
				// After Activate the item may still not be drawn as active, so the check is done
				// again below. A submenu only opens for an item that took activation.
				if ( ! this.MenuItem.DrawAsActive )
					this.MenuItem.Activate( );

				if ( this.MenuItem.DrawAsActive )
				{
					// Clear any pending requests for popup removal.
					//
					this.ToolbarsManager.DropdownCloseupManager.ClearPendingRequests( );
					this.MenuAgent.CancelPendingSubmenuDropDowns( );
					this.MenuAgent.CancelPendingFullMenuDisplay( );

					// No delay, and a submenu that is already open stays open, so pressing an open
					// submenu item does not close it.
					this.DropdownPopupItem( false, false );
				}
			}

			return retValue;
		}
		#endregion OnMouseDown

		#region OnMouseEnter
		
		/// <summary>
		/// Invoked when the mouse enters the borders of this UIElement.
		/// </summary>
		protected override void OnMouseEnter( )
		{
			// Hover is ignored during customization so that items do not light up or open submenus
			// while being rearranged.
			if ( this.ToolbarsManager.Customizing )
				return;

			base.OnMouseEnter ();

			// If the tool being edited is on this menu then don't do anything.
			//
			if ( null != this.ToolbarsManager.ToolBeingEdited && this.ToolbarsManager.ToolBeingEdited.OwnerIsMenu
					&& this.ToolbarsManager.ToolBeingEdited.OwningMenu == this.MenuAgent.PopupTool )
				return;

			this.MenuItem.Activate( );

			// Activate can be refused, for example for an item that cannot be active, and in that
			// case nothing below applies.
			if ( ! this.MenuItem.DrawAsActive )
				return;

			this.DirtyChildElements( );

			// In order to draw the rest of the popup menu the way it should be drawn,
			// we need to invalidate the borders as well.
			//
			this.Parent.Invalidate( );

			this.MenuAgent.CloseOpenSubmenuTools( this.MenuItem, true );
			this.MenuAgent.CancelPendingSubmenuDropDowns( );
			// Parent popupmenu should not close up if the cursor is over one of its items
			//
			this.ToolbarsManager.DropdownCloseupManager.CancelPendingCloseup( this.MenuAgent );

			// Keep the parent menus open.
			//
			if ( null != this.MenuAgent.PopupTool && this.MenuAgent.PopupTool.OwnerIsMenu )
				this.MenuAgent.PopupTool.OwningMenu.MenuAgent.CancelPendingSubmenuDropDowns( );

			// Hovering restarts the long delay before the full menu is shown, as long as the
			// short-menu timer has not already fired.
			if ( !this.MenuAgent.IsShowFullMenuTimerExpired )
			{
				this.MenuAgent.CancelPendingFullMenuDisplay( );
				this.MenuAgent.ShowFullMenu( this.MenuAgent.ShowFullMenuDelayLong );
			}

			if ( this.MenuItem.Enabled && this.MenuItem.IsPopup )
			{
				// Cancel any pending hide from sub controls
				//
				if ( this.MenuItem.Tool.PopupTool.IsMenuAgentCreated )
				{
					this.ToolbarsManager.DropdownCloseupManager.CancelPendingCloseup( this.MenuItem.Tool.PopupTool.MenuAgent );
				}

				this.MenuAgent.CancelPendingFullMenuDisplay( );

				// The submenu opens after a delay on hover, and an open one is left open.
				this.DropdownPopupItem( true, false );
			}
		}

		#endregion OnMouseEnter		
	
		#region OnMouseLeave

		/// <summary>
		/// Invoked when the mouse leaves the borders of this UIElement.
		/// </summary>
		protected override void OnMouseLeave( )
		{
			// ToolbarsManager could be null because the reference is cleared in dispose.
			// 
			if ( null == this.ToolbarsManager || this.ToolbarsManager.Customizing )
				return;

			base.OnMouseLeave(  );

			if ( this.MenuAgent.IsOpen )
			{
				this.MenuItem.Deactivate( );

				// Change the look of the menu item. 
				//
				this.DirtyChildElements( );
			}
		}
		#endregion

		#region OnMouseUp

		/// <summary>
		/// Invoked when the element has the mouse captured and the left mouse button is released.
		/// </summary>
		/// <param name="e">the event.</param>
		/// <returns>Boolean true if the event was handled. If the event was handled then the generating control will not process this event.
		/// Returning false will result in the event being forwarded to the base class.</returns>
		protected override bool OnMouseUp(MouseEventArgs e) 
		{
			// If the mouse is no more on this element, don't do any processing.
			//
			if ( !this.Rect.Contains( new Point( e.X, e.Y ) ) )
				return base.OnMouseUp( e );

			return this.DoClickProcessing( e );
		}	
	
		#endregion OnMouseUp
	
		#region PointInAdjustableArea

		/// <summary>
		/// Returns a boolean indicating whether or not the specified point is an adjustable area
		/// </summary>
		/// <param name="point">The point in control space</param>
		/// <returns></returns>
		public override bool PointInAdjustableArea(Point point)
		{
			// The resize zone is the left and right edge, and only for a width-settable tool that
			// is selected for customization. Cursor and CanResizeWidth use the same rule.
			return null != this.MenuItem.Tool && this.MenuItem.Tool.CanSetToolWidth
				&& this.MenuItem.IsBeingCustomized
				&& UltraToolbarsManager.PointInToolResizeArea( ToolResizeEdges.Left | ToolResizeEdges.Right, this.Rect, point );
		}

		#endregion // PointInAdjustableArea
	
		#region ShowDropdown

		/// <summary>
		/// Keyboard or programmatic opening: no delay is given by this element, and an open submenu
		/// is closed when asked again (toggle).
		/// </summary>
		void IPopupElement.ShowDropdown( bool delay )
		{
			if ( this.MenuItem.IsPopup )
				this.DropdownPopupItem( delay, true );
		}
        #endregion
    
		#region MenuItem

		/// <summary>
		/// The element's context is its menu item. InitializeElement swaps it so the element can be
		/// reused for another item.
		/// </summary>
		internal MenuItemBase MenuItem { get { return this.PrimaryContext as MenuItemBase; } }

		#endregion MenuItem

		#region MenuAgent

		internal MenuAgentBase MenuAgent { get { return this.PopupControl.MenuAgent; } }

		#endregion MenuAgent

		#region PopupControl

		internal PopupControlBase PopupControl { get { return (PopupControlBase)this.Control; } }

		#endregion PopupControl
	
		#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager { get { return this.PopupControl.ToolbarsManager; } }

		#endregion ToolbarsManager	

		#region InitializeElement

		internal void InitializeElement( MenuItemBase menuItem )
		{
			this.PrimaryContext = menuItem;
		}

		#endregion // InitializeElement

		#region IsAdjacentToolRecentlyUsed

		private bool IsAdjacentToolRecentlyUsed( bool searchBackwards )
		{
			// The first item, an item with no collection, and the first or last item in the
			// searched direction all count as bordering a recently used item, so a border is drawn
			// on that side.
			int index = this.MenuItem.Index;
			if ( 0 == index )
				return true;

			MenuItemsCollection collection = this.MenuItem.ParentCollection;
			if ( null == collection )
				return true;


			if ( searchBackwards )
			{
				if ( index > 0 )
					return collection[index - 1].RecentlyUsed;
			}
			else
			{
				if ( index < collection.Count - 1 )
					return collection[index + 1].RecentlyUsed;
			}

			return true;
		}

		#endregion // IsAdjacentToolRecentlyUsed
	
		#region DoClickProcessing

		/// <summary>
		/// Shared by OnClick (e is null) and OnMouseUp (e is the event), so a mouse up followed by
		/// the framework's click runs the item only once. The manager's LeftButtonDownOnMenuItem
		/// flag is the gate: it is set in OnMouseDown and cleared here before any work is done.
		/// </summary>
		private bool DoClickProcessing( MouseEventArgs e )
		{
			bool retVal = false;

			DateTime now = DateTime.Now;
			DateTime prevClickTime = this.lastClickProcessedTime;

			// If we haven't pressed down the left button on the menu item then don't process
			// the up.
			//
			if ( ! this.ToolbarsManager.LeftButtonDownOnMenuItem )
				return retVal;

			// Reset the flag so that the click is not processed again.
			//
			this.ToolbarsManager.LeftButtonDownOnMenuItem = false;

			try
			{
				// --------------------------------------------------------
				if ( !this.mouseDownSinceLastClick )
				{
					// do not process a click (increment click count) if it is too close
					// to the last one
					//
					if ( now.Subtract( prevClickTime ).TotalMilliseconds < SystemInformation.DoubleClickTime )
						return retVal;
				}
				// --------------------------------------------------------

				if ( this.ToolbarsManager.Customizing )
					return retVal;

				if ( !this.MenuItem.Enabled )
					return retVal;

				// Items with an embedded editor enter edit mode on a click and do not raise a
				// click. Focus is given only if entering edit mode succeeded.
				if ( null != this.MenuItem.Editor )
				{
					this.MenuItem.IsInEditMode = true;
					// after its edit mode has been entered, focus the embedded editor (if any)
					if ( this.MenuItem.IsInEditMode )
						this.MenuItem.Editor.Focus( );
					return retVal;
				}

				if ( null != e )
					retVal = base.OnMouseUp ( e );
				else
					base.OnClick( );

				// mark the item as most recently clicked 
				this.MenuItem.IncrementClickCount();

				// Activate the item if not already active
				//
				if ( ! this.MenuItem.DrawAsActive )
					this.MenuItem.Activate( );

				// If the selected item is in active state, close the popup and select the item.
				//
				if ( this.MenuItem.DrawAsActive )
				{
					// If we're showing the add/remove check column, dirty the child elements
					// to redraw the check marks.
					//
					if ( this.MenuAgent.ShowAddRemoveCheckColumn )
						this.DirtyChildElements( true );
					else if ( ! this.MenuItem.IsPopup )
						this.ToolbarsManager.PopupManager.CloseAllPopups( );

					// Do the standard click processing for the item.
					//
					this.MenuItem.OnClick( );

					// If the click left no popup open, the active tool and toolbar capture are
					// released so that the toolbars return to their idle state.
					if ( null == this.ToolbarsManager.CurrentPopupControl )
					{
						this.ToolbarsManager.InternalSetActiveTool( null, false, true );
						this.ToolbarsManager.AllowToolbarCaptureRelease = true;
						this.ToolbarsManager.ToolbarWithCapture = null;
					}
				}
			}
			finally
			{
				// Save the last click processed time so we know not to process it again.
				//
				this.lastClickProcessedTime = DateTime.Now;
				this.mouseDownSinceLastClick = false;
			}

			return retVal;
		}
		#endregion // DoClickProcessing

		#region DropdownPopupItem

		private void DropdownPopupItem( bool delay, bool closeIfAlreadyOpen )
		{
			if ( ! this.MenuItem.IsPopup )
				return;

			Control parentCtl = this.MenuAgent.PopupControl;
			// Nothing is dropped from a menu whose control is disposed or being disposed. The
			// screen coordinates come from this element's own control.
			if ( null == parentCtl || parentCtl.IsDisposed || parentCtl.Disposing )
				return;

			Control activeElementsControl = this.Control;
			if ( null != activeElementsControl && ! activeElementsControl.IsDisposed
				&& ! activeElementsControl.Disposing )
			{
				bool isRightAlignedMenu = this.ToolbarsManager.RightAlignedMenusResolved;

				this.MenuItem.DropDown( parentCtl,
					activeElementsControl.PointToScreen( this.GetMenuDropDownPoint( ) ),
					activeElementsControl.RectangleToScreen( this.GetMenuDropDownExclusionRect( ) ),
					isRightAlignedMenu ? DropDownPosition.LeftAligned : DropDownPosition.RightAligned, delay,
					closeIfAlreadyOpen, isRightAlignedMenu, ! this.ToolbarsManager.Customizing );
			}
		}

		#endregion // DropdownPopupItem

		#region GetImageAreaRectForOfficeXP

		// ------------------------------------------------------------------------
		private Rectangle GetImageAreaRectForOfficeXP( )
		{
			// Example: 16 px images, image padding 3 and item padding 2 give 16 + 6 + 2 = 24. With
			// the check column the width becomes 24 + 2 + the check-mark width.
			int imageWidth = 0;

			Rectangle rect = this.Rect;
			if ( this.MenuAgent.ShowImages )
			{
				imageWidth = this.MenuAgent.ImageSize.Width;

				rect.Width = imageWidth
					+ 2 * this.MenuAgent.Metrics.MenuitemImagePaddingLeftRight
					+ this.MenuAgent.Metrics.PaddingAroundMenuitem;
			}
			else
			{
				rect.Width = this.MenuAgent.Metrics.PaddingAroundMenuitem;
			}

			if ( this.MenuAgent.ShowAddRemoveCheckColumn )
			{
				Size checkMarkElemSize = this.ToolbarsManager.CheckMarkElementSize;
				rect.Width += 2 + checkMarkElemSize.Width;
			}

			return rect;
		}
		// ------------------------------------------------------------------------

		#endregion // GetImageAreaRectForOfficeXP

		#region GetMenuDropDownPoint

		private Point GetMenuDropDownPoint( )
		{
			// For right aligned menus drop the submenus to the left.
			//
			if ( this.ToolbarsManager.RightAlignedMenusResolved )
				return new Point( this.GetMenuDropDownExclusionRect( ).Left, this.Rect.Top );

			return new Point( this.GetMenuDropDownExclusionRect( ).Right, this.Rect.Top );
		}

		#endregion // GetMenuDropDownPoint

		#region GetMenuDropDownExclusion

		private Rectangle GetMenuDropDownExclusionRect( )
		{
			Rectangle exclusionRect;
			// In XP and 2003 styles, exclude the whole popup menu.
			//
			if ( this.ToolbarsManager.IsXpOr2003Style )
			{
				PopupMenuControlUIElement pmcUIElem = 
					this.GetAncestor( typeof( PopupMenuControlUIElement ) ) as PopupMenuControlUIElement;
				if ( null != pmcUIElem )
				{
					exclusionRect = pmcUIElem.Rect;
					exclusionRect.Inflate( -1, -1 );
				}
				else
					exclusionRect = this.Rect;
			}
			else
				exclusionRect = this.Rect;

			return exclusionRect;
		}

		#endregion // GetMenuDropDownExclusion

		#region PositionChildElements
		
		/// <summary>
		/// Used to position child elements after this element.
		/// </summary>
		/// <remarks>
		/// <p>This method is called onces for all child elements when the rect for this UIElement is changed or when the <see cref="DirtyChildElements"/> method is called. It is used to create and position any child elements.</p>
		/// <p>No work should be done here that doesn't depend on the rect or styles of this element. The framework maintains dirty flags for child elements so this method will by called after the <see cref="DirtyChildElements"/> method is called.</p>
		/// </remarks>
		protected override void PositionChildElements()
		{
			Rectangle	bounds = this.RectInsideBorders;

			// ----------------------------------------------------------------
			Rectangle itemRect = this.MenuItem.DrawAsActive ? this.Rect : bounds;

			Rectangle imageRect = this.MenuItem.GetImageRect( this );
			int textOffset = imageRect.Width;
			// ----------------------------------------------------------------

			// For performance reasons, store childelements collection in a variable because
			// it'll never change and also since it's a special property implementation, by
			// using a local variable we can avoid all the embeddable overhead in the getter.
			//
			UIElementsCollection childElementsCollection = this.ChildElements;
			
			// The local above keeps the previous children; clearing the field makes
			// this.ChildElements start a new, empty collection. Every child below must be taken
			// from the saved local with ExtractExistingElement and added back, or it is dropped on
			// this pass.
			this.childElementsCollection = null;

			if ( this.MenuAgent.ShowAddRemoveCheckColumn )
			{
				Size checkMarkElemSize = this.ToolbarsManager.CheckMarkElementSize;

				if ( this.MenuItem.IsCheckedAsVisible )
				{
					Rectangle checkMarkRect = this.Rect;
					checkMarkRect.Size = checkMarkElemSize;
					checkMarkRect.Offset( 1, ( this.Rect.Height - checkMarkElemSize.Height ) / 2 );

					CheckMarkUIElement checkMarkElem = (CheckMarkUIElement)UIElement.ExtractExistingElement(
						childElementsCollection, typeof( CheckMarkUIElement ), true );

					if ( null == checkMarkElem )
						checkMarkElem = new CheckMarkUIElement( this, this.ToolbarsManager );

					checkMarkElem.Initialize( this.MenuItem.DrawAsActive );
					checkMarkElem.Rect = checkMarkRect;
					this.ChildElements.Add( checkMarkElem );
				}

				// Shift the image area past the add/remove check column.
				int extraWidth = checkMarkElemSize.Width + 1;

				if ( this.ToolbarsManager.IsXpOr2003Style )
					extraWidth++;

				imageRect.X += extraWidth;
				imageRect.Width -= extraWidth;
			}

			// In XP and 2003 styles the checked state is rendered with a check mark
			// element in the image area.
			//
			if ( this.ToolbarsManager.IsXpOr2003Style && this.MenuItem.DrawStateUsingCheckmark )
			{
				if ( this.MenuItem.DrawAsPressed )
				{
					CheckMarkUIElement checkMarkElem = (CheckMarkUIElement)UIElement.ExtractExistingElement( 
						childElementsCollection, typeof( CheckMarkUIElement ), true );

					if ( null == checkMarkElem )
						checkMarkElem = new CheckMarkUIElement( this, this.ToolbarsManager );

					checkMarkElem.Initialize( this.MenuItem.DrawAsActive );
					checkMarkElem.Rect = imageRect;
					this.ChildElements.Add( checkMarkElem );
				}
			}
			// We draw the check mark in the image area in Office2000 theme.
			//
			else if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style 
				&& this.MenuItem.DrawStateUsingCheckmark && this.MenuItem.DrawAsPressed )
			{
				PopupMenuItemImageAreaUIElement childElem = (PopupMenuItemImageAreaUIElement)
					UIElement.ExtractExistingElement( childElementsCollection,
					typeof( PopupMenuItemImageAreaUIElement ), true );

				if ( null == childElem )
					childElem = new PopupMenuItemImageAreaUIElement( this );

				childElem.Rect = imageRect;
				this.ChildElements.Add( childElem );
			}
			else // only draw the image if appropriate
			if ( this.MenuAgent.ShowImages && this.MenuItem.DisplayImage )
			{
				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags flags = AppearancePropFlags.Image
					| AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;

				this.MenuItem.ResolveAppearance( ref appData, ref flags, this.MenuItem.DrawAsActive );

				if ( null != appData.Image )
				{
					Image image = appData.GetImage( this.MenuItem.ImageList );

					// In XP and 2003 styles the image is rendered with an image and text element,
					// otherwise the image area element draws the glyph.
					//
					if ( null != image )
					{
						UIElement imageElem;

						if ( this.ToolbarsManager.IsXpOr2003Style )
						{
							ImageAndTextUIElementEx img = (ImageAndTextUIElementEx)UIElement.ExtractExistingElement(
								childElementsCollection, typeof( ImageAndTextUIElementEx ), true );

							if ( null == img )
								img = new ImageAndTextUIElementEx( this );

							img.Image = image;

							// Reserve space for the shadow and shadow the image of the active item
							// in Office XP style.
							//
							if ( ToolbarStyle.OfficeXP == this.ToolbarsManager.Style )
							{
								img.ReserveShadowSpace = true;
								img.ShadowImage = this.MenuItem.DrawAsActive;
							}
							else
							{
								img.ReserveShadowSpace = false;
								img.ShadowImage = false;
							}

							img.ImageHAlign = HAlign.Center;
							img.ImageVAlign = VAlign.Middle;

							Size imageSize = this.MenuAgent.ImageBaseSize;
							img.ScaledImageSize = imageSize;
							img.ScaleImage = this.ToolbarsManager.ShouldScaleImage( image.Size, imageSize ) ? ScaleImage.Always : ScaleImage.Never;

							if ( null != this.MenuItem.Tool )
								img.ImageElement.ColorMaps = this.MenuItem.Tool.GetColorRemapTable( appData.Image, false );
		
							// If the item is pressed and we're not showing the add/remove check column,
							// draw a border around the image.
							//
							if ( this.MenuItem.DrawAsPressed && ! this.MenuAgent.ShowAddRemoveCheckColumn )
							{
								img.BorderStyle = UIElementBorderStyle.Solid;
								// Make the image rect take the whole area including 1 pixel border.
								//
								imageRect.Inflate( 1, 1 );
							}
							else
								img.BorderStyle = UIElementBorderStyle.None;
							
							imageElem = img;

						}
                        
						// we need something to encapsulate the image in the image
						// area
						else
						{
							PopupMenuItemImageAreaUIElement img = (PopupMenuItemImageAreaUIElement)UIElement.ExtractExistingElement(
								childElementsCollection, typeof(PopupMenuItemImageAreaUIElement), true );

							if ( null == img )
								img = new PopupMenuItemImageAreaUIElement( this );

							imageElem = img;
						}

						imageElem.Rect = imageRect;
						this.ChildElements.Add( imageElem );
					}
				}
			}


			// Calculate main bounds
			//
			Rectangle mainRect = itemRect;

			// Shift the start pos of the text past the image area.
			//
			// ----------------------------------------------------------------------------------
			if ( this.MenuAgent.ShowAddRemoveCheckColumn && ! this.MenuAgent.ShowImages )
			{
				textOffset += this.MenuAgent.Metrics.MenuitemTextPaddingLeft;
			}
			else
			{
				textOffset += 2 * this.MenuAgent.Metrics.MenuitemImagePaddingLeftRight
					+ this.MenuAgent.Metrics.MenuitemTextPaddingLeft;
			}

			if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style
				&& !this.MenuItem.DrawAsActive && this.MenuAgent.ShowImages && ! this.MenuAgent.ShowAddRemoveCheckColumn )
			{
				// In Office2000 an inactive item moves its text 2 more pixels.
				textOffset += 2;
			}
			mainRect.X += textOffset;
			mainRect.Width -= textOffset;
			// ----------------------------------------------------------------------------------

			// Don't show the tool if its not visible on menus.
			//
			if ( this.MenuAgent.EnforceIsVisibleOnMenus && null != this.MenuItem.Tool && !this.MenuItem.Tool.IsVisibleOnMenus )
				return;

			string text = this.MenuItem.Text;

			// Text element
			//
			TextUIElement textElement = (TextUIElement)UIElement.ExtractExistingElement( childElementsCollection,
				typeof(TextUIElement), true );
			if ( null == textElement )
				textElement = new TextUIElement( this, text );
			else
				textElement.Text = text;
            
			// Always show the hotkey prefix.
			//
			textElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

			textElement.Rect = mainRect;
			this.ChildElements.Add( textElement );

			// Text well
			//
			if ( null != this.MenuItem.Editor )
			{
				EmbeddableUIElementBase editorEmbeddableElement = (EmbeddableUIElementBase)
				UIElement.ExtractExistingElement( childElementsCollection, 
					this.MenuItem.Editor.GetEmbeddableElementType( ), true );

				editorEmbeddableElement = this.MenuItem.Editor.GetEmbeddableElement( this,
					this.ToolbarsManager.EmbeddableEditorOwner, this.MenuItem.Tool, true, true, true,
					editorEmbeddableElement );

				if ( null != editorEmbeddableElement )
				{
					if ( null != text && text.Length > 0 )
					{
						// Place the editor after the text.
						//
						Size textSize = this.MenuItem.Tool.GetTextSize( );
						// The editor follows the caption, which takes its measured width plus the
						// label padding. If nothing is left, the editor is not added.
						mainRect.X += textSize.Width + this.ToolbarsManager.Metrics.EditorLabelPadding;
						mainRect.Width -= textSize.Width + this.ToolbarsManager.Metrics.EditorLabelPadding;
					}

					if ( ! mainRect.IsEmpty )
					{
						editorEmbeddableElement.Rect = mainRect;
						this.ChildElements.Add( editorEmbeddableElement );
					}
				}

				// An item with an editor never shows a shortcut or a submenu arrow.
				return;
			}

			// Shortcut element
			TextUIElement sCutElement;

			if ( this.MenuItem.ShortcutText != string.Empty )
			{
				// The shortcut also uses a TextUIElement, so a second extraction takes another
				// existing text element, the caption's having already been taken.
				sCutElement = (TextUIElement)UIElement.ExtractExistingElement ( childElementsCollection,
					typeof(TextUIElement), true );
				if ( null == sCutElement )
					sCutElement = new TextUIElement( this, this.MenuItem.ShortcutText );
				else
					sCutElement.Text = this.MenuItem.ShortcutText;
            
				sCutElement.TextHAlign = HAlign.Left;

				AppearanceData tempAppearance = new AppearanceData();
				AppearancePropFlags requestedProps = AppearanceDataUtils.TextRenderingFlags
					| AppearancePropFlags.FontData;
				this.MenuItem.ResolveAppearance( ref tempAppearance, ref requestedProps, this.MenuItem.DrawAsActive );
				int cutTextWidth = this.ToolbarsManager.MeasureString( tempAppearance, null, this.MenuItem.ShortcutText ).Width;

				// set the bounds for the shortcut text
				//
				Rectangle shortcutRect = itemRect;				
				// The shortcut is right-aligned against the arrow area: right edge − arrow area
				// width − measured text width. It extends to the inner bounds' right edge.
				shortcutRect.X = shortcutRect.Right - this.MenuAgent.Metrics.MenuitemArrowAreaWidth - cutTextWidth;
				shortcutRect.Width = bounds.Right - shortcutRect.Left;
					
				sCutElement.Rect = shortcutRect;
				this.ChildElements.Add( sCutElement );
			}

			// If we are a popup, then we need an arrow element to draw
			// the sub menu indicator
			//
			if ( this.MenuItem.IsPopup )
			{
				AppearanceData tempAppearance = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.BackColor 
					| AppearancePropFlags.BackColor2;
				this.MenuItem.ResolveAppearance( ref tempAppearance, ref requestedProps, this.MenuItem.DrawAsActive );

				// See if we have the element already created in the last set of child elements
				// of this type. If we do then remove it from the old collection so we don't
				// get rid of it when we reposition the child elements.
				//
				ArrowUIElement.ArrowOrientation arrowOrientation;
				ArrowUIElement.ArrowSize arrowSize;
				if ( this is AddRemoveButtonsUIElement )
				{
					arrowOrientation = ArrowUIElement.ArrowOrientation.Down;
					arrowSize = ArrowUIElement.ArrowSize.Small;
				}
				else
				{
					arrowOrientation = ArrowUIElement.ArrowOrientation.Right;
					arrowSize = ArrowUIElement.ArrowSize.Medium;
				}

				ArrowUIElement arrowElement = (ArrowUIElement)UIElement.ExtractExistingElement( childElementsCollection, typeof(ArrowUIElement), true );	
				if ( null == arrowElement )
					arrowElement = new ArrowUIElement( this, ToolbarsManager, arrowOrientation, arrowSize );
				else
					arrowElement.Initialize( arrowOrientation, arrowSize );

				Size imgSize = arrowElement.Image.Size;
				
				Rectangle arrowRect = itemRect;
				// The arrow is centred near the middle of the arrow area, and lowered 1 pixel
				// below the vertical centre.
				arrowRect.X = itemRect.Right - this.MenuAgent.Metrics.MenuitemArrowAreaWidth/2 - imgSize.Width;
				arrowRect.Width = imgSize.Width;
				arrowRect.Y += ( itemRect.Height - imgSize.Height )/2 + 1;
				arrowRect.Height = imgSize.Height;
				arrowElement.Rect = arrowRect;
				this.ChildElements.Add ( arrowElement );

				// Update the sub menu position and size if its open.
				// 
				if ( this.MenuItem.IsOpen )
				{
					Control activeElementsControl = this.Control;
					if ( null != activeElementsControl && ! activeElementsControl.IsDisposed
						&& ! activeElementsControl.Disposing )
					{
						this.MenuItem.RepositionDropDown( activeElementsControl.PointToScreen(
							this.GetMenuDropDownPoint( ) ),
							activeElementsControl.RectangleToScreen( this.GetMenuDropDownExclusionRect( ) ) );
					}
				}
			}
		}

		#endregion // PositionChildElements

		#region IProvideToolElementResizeInfo Interface Implementation

		bool IProvideToolElementResizeInfo.CanResizeHeight 
		{
			// Menu entries are resized only in width.
			get	{ return false; }
		}

		bool IProvideToolElementResizeInfo.CanResizeWidth 
		{
			get	
			{ 
				return null != this.MenuItem.Tool && this.MenuItem.Tool.CanSetToolWidth
					&& this.MenuItem.IsBeingCustomized; 
			}
		}

		#endregion // IProvideToolElementResizeInfo Interface Implementation
	}
	#endregion // PopupMenuItemUIElement Class
}
