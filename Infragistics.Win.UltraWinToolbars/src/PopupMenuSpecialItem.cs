using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Base popup menu special item element
    /// </summary>
    /// <remarks>
    /// <p class="body">
    /// This class acts as the base for special popupmenu items such as the <see cref="PopupMenuChevronItemUIElement"/>.
    /// </p>
    /// </remarks>
    public class PopupMenuSpecialItemUIElement : UIElement
    {

	
        /// <summary>
        /// Constructor
        /// </summary>
		/// <param name="parent">reference to parent object</param>
        public PopupMenuSpecialItemUIElement( UIElement parent ) : base(parent)
		{
		}

		#region BorderStyle Property

		/// <summary>
		/// Specifies the visual style for an onject's borders. (Read Only)
		/// </summary>
		/// <value>Enumerated value indicating the UltraToolbarsManager border style.</value>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{
			    // An inactive item has no border. When active, the Office2000 style gets a raised
			    // border and every other style gets a solid one.
			    if ( this.DrawAsActive == false )
			        return UIElementBorderStyle.None;
                if (this.ToolbarsManager.Style == ToolbarStyle.Office2000)
                    return UIElementBorderStyle.RaisedSoft;
			    return UIElementBorderStyle.Solid;
			}
		}


		#endregion //BorderStyle Property

        #region DrawBackColor
        /// <summary>
        /// Called when the background of the element should be drawn
        /// </summary>
        /// <param name="drawParams">An <see cref="UIElementDrawParams"/> instance that can be used to get information specific to the drawing implementation.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			base.DrawBackColor (ref drawParams);

            // In the XP and 2003 styles the inactive item continues the menu's icon column, so
            // that column's background is painted over the left part of the item.
            if ( this.ToolbarsManager.IsXpOr2003Style && this.DrawAsActive == false )
			{
				// get the rect of the image area
				Rectangle imageAreaRect = this.GetImageAreaRectForOfficeXP();
				
				// create a resolved appearance based on the image area
				// appearance
				AppearanceData resolvedAppearance = new AppearanceData();
				// Font data is excluded because only background properties are needed for painting
				// the column.
				AppearancePropFlags requestedProps = AppearancePropFlags.All &~ AppearancePropFlags.FontData;

				MenuAgent.ResolveIconAreaAppearance( ref resolvedAppearance, ref requestedProps, false );

				Rectangle rectClip = this.Parent.RectInsideBorders;
				// The clip width is the image-area width plus the menu item padding, so the fill
				// stops where the icon column ends.
				rectClip.Width = imageAreaRect.Width + MenuAgent.Metrics.PaddingAroundMenuitem;
				drawParams.DrawBackColor( ref resolvedAppearance, rectClip, imageAreaRect, true );
			}
		}
        #endregion //DrawBackColor

		#region DrawImageBackground
		

        /// <summary>
        /// Called when the image background should be drawn
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> This is only called when the object has an image and the resolved
        /// appearance's ImageBackGround is not null.
        /// </p>
        /// </remarks>
		/// <param name="drawParams">Parameters and structures necessary to perform the operation.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			base.DrawImageBackground (ref drawParams);

			if ( this.ToolbarsManager.IsXpOr2003Style && this.DrawAsActive == false )
			{
				// get the image area appearance
				AppearanceData resolvedAppearance = new AppearanceData();
				// Only the image background properties are requested, because the rest of the
				// appearance was drawn in DrawBackColor.
				AppearancePropFlags requestedProps = AppearancePropFlags.ImageBackground 
					| AppearancePropFlags.ImageBackgroundStyle
					| AppearancePropFlags.ImageBackgroundOrigin
					| AppearancePropFlags.ImageBackgroundAlpha;

				MenuAgent.ResolveIconAreaAppearance( ref resolvedAppearance, ref requestedProps, false );

				if ( resolvedAppearance.ImageBackground != null )
				{
					// get the rect of the image area

					Rectangle imageAreaRect = this.GetImageAreaRectForOfficeXP();
					
					// get the cliprect so we don't go beyond the image area
					Rectangle clipRect = this.Parent.RectInsideBorders;
					clipRect.Width = imageAreaRect.Width + MenuAgent.Metrics.PaddingAroundMenuitem;
					DrawUtility.DrawImageBackground( 
                        drawParams.Graphics,
						ref resolvedAppearance,
						this.ToolbarsManager.AlphaBlendMode,
						imageAreaRect,
						this.PopupControl,
						clipRect,
						null );
				}
			}
		}



		#endregion //DrawImageBackground


		#region InitAppearance

		/// <summary>
		/// Resolves the appearance that is used to draw the element.
		/// </summary>
		/// <param name="appearance">Returns structure that receives the resolved properties.</param>
		/// <param name="requestedProps">Specifies AppearanceData properties that are required.</param>
        /// <remarks>
        /// <p class="body">This function is called from the <see cref="ResolveAppearance"/> method if the <i>appearance</i> passed into the <i>ResolveObject</i> method is null.</p>
        /// <p class="body">An object should override this method to return the value of the appropriate resolved appearance.</p>
        /// </remarks>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps  )
		{
			this.ToolbarsManager.ResolvePopupItemAppearance( this.PopupControl.MenuAgent.TearawayTool, ref appearance, ref requestedProps, this.DrawAsActive );
		}
		#endregion //InitAppearance
        #region OnMouseEnter

        /// <summary>
        /// Called when the mouse enters the element's rectangle.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This notification is only sent when the element returns true from the <see cref="UIElement.NotifyAboutMouseMove"/> property. By default the
        /// <see cref="UIElement.NotifyAboutMouseMove"/> property returns false.
        /// </p>
        /// </remarks>
		protected override void OnMouseEnter()
		{
			// base implementation calls RaiseMouseMove and sets
			// the UiManager's LastMouseMoveElement property.
			base.OnMouseEnter ();

			// close all submenus
			this.MenuAgent.CloseOpenSubmenuTools( null, true );
			// Pointing at the item closes any open submenus and cancels any that are waiting to
			// drop down.
			this.MenuAgent.CancelPendingSubmenuDropDowns( );
		}

		#endregion //OnMouseEnter
        #region DrawAsActive

		internal protected virtual bool DrawAsActive
		{
			get { return false; }
		}
		#endregion //DrawAsActive
        #region MenuAgent

		internal MenuAgentBase MenuAgent
		{
			get
			{
				// Each of these properties assumes the element is hosted in a PopupControlBase.
				// The cast throws for any other control.
				return this.PopupControl.MenuAgent;
			}
		}
		#endregion //MenuAgent
		#region PopupControl

		internal PopupControlBase PopupControl
		{
			get { return (PopupControlBase)this.Control; }
		}
		#endregion //PopupControl
        #region ToolbarsManager

		/// <summary>
		/// Returns the associated UltraToolbarsManager instance.
		/// </summary>
		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.PopupControl.ToolbarsManager;
			}
		}
		#endregion //ToolbarsManager

		#region Private/Internal Methods
		#region PositionChildElements

		/// <summary>
		/// Updates the bounds of any child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// store a backup of the current list of image elements
			UIElementsCollection oldImageElements = this.ChildElements;

			// clear appropriate members to flush child element collection
			this.childElementsCollection = null;

			// add the image element
			this.ChildElements.Add( this.GetImageElement( oldImageElements, this.RectInsideBorders ) );
		}
		#endregion //PositionChildElements	

		#region GetImageElement
		/// <summary>
		/// Retrieves the element used to display the image for a non-menu item.
		/// </summary>
		/// <param name="oldElements">Previous list of child elements</param>
		/// <param name="rectParent">Rectangle for the MenuItem</param>
		/// <returns>An image element.</returns>
		protected internal virtual ImageUIElementBase GetImageElement( 
			UIElementsCollection oldElements,
			Rectangle rectParent )
		{
			return null;
		}
		#endregion //GetImageElement	
        #region GetImageAreaRectForOfficeXP

		private Rectangle GetImageAreaRectForOfficeXP()
		{
			// get the rect of the image area
			int imageWidth = this.MenuAgent.ImageSize.Width;
			// The width is the image width, plus left and right padding, plus the item padding.
			Rectangle imageAreaRect = this.RectInsideBorders;

			imageAreaRect.Width = imageWidth + (2 * this.MenuAgent.Metrics.MenuitemImagePaddingLeftRight)
				+ this.MenuAgent.Metrics.PaddingAroundMenuitem;

			if ( this.MenuAgent.ShowAddRemoveCheckColumn )
			{
				Size checkMarkSize = this.ToolbarsManager.CheckMarkElementSize;
				// The check column adds its width plus one, and XP or 2003 styles add one more.
				// The height grows to at least the check mark's height.
				imageAreaRect.Width += checkMarkSize.Width + 1;
				if ( this.ToolbarsManager.IsXpOr2003Style )
					imageAreaRect.Width += 1;

				imageAreaRect.Height = Math.Max( imageAreaRect.Height, checkMarkSize.Height );
			}
			
			
			return imageAreaRect;
		}
		#endregion //GetImageAreaRectForOfficeXP	
		#endregion //Private/Internal Methods

    }

	/// <summary>
	/// Popup menu item which handles displaying the ChevronUIElement
	/// </summary>
	public class PopupMenuChevronItemUIElement : PopupMenuSpecialItemUIElement
	{
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent"></param>
		internal PopupMenuChevronItemUIElement( UIElement parent ) : base( parent )
		{
		}

			#region Private/Internal methods

			#region InitAppearance

		/// <summary>
		/// Resolves the appearance that is used to draw the element.
		/// </summary>
		/// <param name="appearance">Returns structure that receives the resolved properties.</param>
		/// <param name="requestedProps">Specifies AppearanceData properties that are required.</param>
        /// <remarks>
        /// <p class="body">This function is called from the <see cref="ResolveAppearance"/> method if the <i>appearance</i> passed into the <i>ResolveObject</i> method is null.</p>
        /// <p class="body">An object should override this method to return the value of the appropriate resolved appearance.</p>
        /// </remarks>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps  )
		{
			base.InitAppearance (ref appearance, ref requestedProps);
		}
		#endregion //InitAppearance	
			
			#endregion //Private/Internal methods
		#region OnClick

		protected override void OnClick()
		{
			// Only do this if the left button was down on mouse down.
			//
            if ( !this.leftButtonDown )
                return;

			base.OnClick();

			// Clicking expands the menu with no delay, while hovering waits for the short delay.
			this.MenuAgent.ShowFullMenu(0);
		}

		#endregion //OnClick

		#region OnMouseDown

		/// <summary>
		/// Called when the left mouse button is pressed the over the element's rectangle. 
		/// </summary>
		/// <param name="e">MouseEventArgs instance containing the event data.</param>
		/// <param name="adjustableArea">True if the left mouse button was pressed in a hot spot which causes the owning control to be resized interactively.</param>
		/// <param name="captureMouseForElement">Contains the UIElement instance that should have mouse capture.</param>
		/// <returns>True if the implementation for this method performed some internal processing on the event.</returns>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// We're going to rely on whether this button in the mouse button state
			// to tell us whether the left button was one. With this approach,
			// it won't matter what the SystemInformation.MouseButtonSwapped property returns.
			//
			this.leftButtonDown = ((int)e.Button & (int)MouseButtons.Left) == (int)MouseButtons.Left;

			// Only the button state is recorded. Returning false lets normal mouse-down processing
			// continue.
			return false;
		}


		#endregion //OnMouseDown

		#region OnMouseEnter
		protected override void OnMouseEnter()
		{
			base.OnMouseEnter ();

			this.mouseInElement = true;
			this.DirtyChildElements();

			// Pointing at the chevron deactivates the menu items.
			this.MenuAgent.MenuItemsActivated = false;

			this.MenuAgent.ShowFullMenu( this.MenuAgent.ShowFullMenuDelayShort );		
		}

		#endregion //OnMouseEnter

		#region OnMouseLeave
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave ();

			this.mouseInElement = false;
			this.DirtyChildElements();

			// Leaving the item cancels the delayed expansion that OnMouseEnter scheduled.
			this.MenuAgent.CancelPendingFullMenuDisplay();
		}
		#endregion //OnMouseLeave


		#region DrawAsActive

		internal protected override bool DrawAsActive
		{
			// The chevron also stays highlighted once the full-menu timer has expired.
			get { return this.mouseInElement || this.MenuAgent.IsShowFullMenuTimerExpired; }
		}
		#endregion //DrawAsActive

		#region GetImageElement
		/// <summary>
		/// Returns an element used to draw the image for this menu item.
		/// </summary>
		/// <param name="oldElements">List of existing child elements.</param>
		/// <param name="rectParent">Rectangle of the parent element to which the ImageElement is being added.</param>
		/// <returns> An UIElement derivative.</returns>
		protected internal override ImageUIElementBase GetImageElement( 
			UIElementsCollection oldElements,
			Rectangle rectParent )
		{
			// The existing chevron element is reused when there is one, and only its image is
			// refreshed.
			ChevronUIElement chevronImage = 
				(ChevronUIElement)UIElement.ExtractExistingElement( oldElements, typeof(ChevronUIElement), true );

            if (this.ToolbarsManager.Style == ToolbarStyle.Office2003)
            {
                if (chevronImage == null)
                    chevronImage = new ChevronUIElement(this, this.ToolbarsManager.MenuExpandButton2003);
                else
                    chevronImage.Image = this.ToolbarsManager.MenuExpandButton2003;
            }
            else
            {
			if ( chevronImage == null )
                chevronImage = new ChevronUIElement(this, this.ToolbarsManager.GetChevronBitmap(false, false));
			else
                chevronImage.Image = this.ToolbarsManager.GetChevronBitmap(false, false);
            }
            
            // The image is centered in the parent rectangle. For example, a 24-wide area with a
            // 7-wide image starts 8 pixels in.
            rectParent.X += (rectParent.Width - chevronImage.Image.Size.Width) / 2;
            rectParent.Width = chevronImage.Image.Size.Width;
            rectParent.Y += (rectParent.Height - chevronImage.Image.Size.Height) / 2;
            rectParent.Height = chevronImage.Image.Size.Height;

			// set up the rect
			chevronImage.Rect = rectParent;

			return chevronImage;
		}
		#endregion //GetImageElement	
		#region PositionChildElements

		/// <summary>
		/// Updates the bounds of any child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			base.PositionChildElements();
		}
		#endregion //PositionChildElements	

			#region Private Variables

		private bool mouseInElement = false;
		private bool leftButtonDown = false;
			#endregion Private Variables
	}

    #region PopupMenuControl
    /// <summary>
    /// A Menu Toolbar Control
    /// </summary>
    [ToolboxItem(false)]
    public class PopupMenuControl : PopupControlBase
    {
	

		private PopupMenuControlUIElement mainElement = null;
        private UltraToolbarsDockArea dockArea = null;
	
        internal PopupMenuControl(MenuAgentBase menuAgent) : base(menuAgent)
        {
        }

        internal PopupMenuControl(MenuAgentBase menuAgent, UltraToolbarsDockArea dockArea) : base(menuAgent)
        {
            this.dockArea = dockArea;
        }

		internal static PopupMenuControl Create(MenuAgentBase menuAgent)
		{
			return PopupMenuControl.Create(menuAgent, null);
		}

        internal static PopupMenuControl Create(MenuAgentBase menuAgent, UltraToolbarsDockArea dockArea)
        {
            try
            {
                // trap security demand
                UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);
                // Assert and Demand are both inside the try block. If either throws, the plain
                // PopupMenuControl is created instead, and that control does not handle dialog
                // keys.
                uiPermission.Assert();
                uiPermission.Demand();

                // if we passed the assert demand permission then create the working
                // control
                return PopupMenuControl.CreatePopupMenuControlFull(menuAgent, dockArea );
            }
            catch (Exception)
            {
                // return a control that doesn't consume keys and won't gobble clicks
                return new PopupMenuControl(menuAgent, dockArea);
            }
        }

		/// <summary>
		/// Creates the popup menu control which processes key presses.
		/// </summary>
		/// <param name="menuAgent"></param>
		/// <param name="dockArea"></param>
		/// <returns></returns>
        private static PopupMenuControl CreatePopupMenuControlFull(MenuAgentBase menuAgent, UltraToolbarsDockArea dockArea)
		{
			try
			{
				// If building the key-handling control fails, the plain control is created
				// instead.
				return new PopupMenuControlTrusted(menuAgent, dockArea);
			}
			catch (Exception)
			{
				return new PopupMenuControl(menuAgent, dockArea);
			}
		}

		#region ProcessMnemonic

		/// <summary>
		/// called when a key is pressed with the ALT modifier key down.
		/// </summary>
		/// <param name="charCode">the character code</param>
		protected override bool ProcessMnemonic( char charCode )
		{
			// check to see if any of its tools should get a crack at the keyboard mnemonic

			// We shoud only ask the ToolbarsManager to process the mnemonic if we're not currently doing
			// a customization session. If we are, We have to let the base class do what it normally does.
			//
			if(this.ToolbarsManager != null && this.ToolbarsManager.Customizing == false)
				return this.ToolbarsManager.ProcessMnemonic( charCode );

			return base.ProcessMnemonic( charCode );
		}

		#endregion //ProcessMnemonic

		#region SupportsAnimation
		
		internal protected override bool SupportsAnimation
		{
      	    get { return true; }
		}

		#endregion //SupportsAnimation

		#region GetControlUIElement
		
		internal protected override ControlUIElementBase GetControlUIElement()
		{
			if ( this.mainElement == null )
				this.mainElement = new PopupMenuControlUIElement(this);

			return this.mainElement;
		}

		#endregion //GetControlUIElement
    }

	/// <summary>
	/// Popupmenu control which processes key presses
	/// </summary>
	public class PopupMenuControlTrusted : PopupMenuControl
	{
        internal PopupMenuControlTrusted(MenuAgentBase menuAgent, UltraToolbarsDockArea dockArea) : base(menuAgent, dockArea)
		{			
		}
	
		#region ProcessDialogKey
		/// <summary>
		/// Processes a dialog key.
		/// </summary>
		/// <param name="keyData">One of the System.Windows.Forms.Keys values that represents the key to process.</param>
		/// <returns>true if the key was processed by the control; otherwise, false.</returns>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			Keys key = keyData;
			// The modifier keys are masked off, so Shift+Up, for example, is handled the same as
			// Up. The base still receives the original keyData.
			key = key & ~(Keys.Shift | Keys.Control | Keys.Alt);
				
			switch ( key )
			{
				case Keys.Escape:

					// Escape is handled here only while the menu is open. Otherwise it falls
					// through to the base.
					if ( this.MenuAgent.IsOpen )
						return this.MenuAgent.ToolbarsManager.ProcessEscapeKey(false);

					break;

				case Keys.Right	:
				case Keys.Left	:
				case Keys.Up	:
				case Keys.Down	:
				case Keys.Enter	:

					return this.MenuAgent.ToolbarsManager.ProcessNavigationKey( key, false );
			}

			return base.ProcessDialogKey( keyData );
		}
		#endregion //ProcessDialogKey

	}
    #endregion //PopupMenuControl
}
