namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Shared;


	/// <summary>
	/// Draws a special command menu item and handles its mouse input; the element's primary context
	/// is the menu item.
	/// </summary>
	public class SpecialCommandMenuItemUIElement : UIElement
	{
		private TextUIElement			textElement = null;
		private bool					leftButtonDown = false;

		#region Constructor

		internal SpecialCommandMenuItemUIElement( UIElement parent, MenuItemBase menuItem ) : base( parent )
		{
			this.PrimaryContext = menuItem;
		}
		#endregion // Constructor

		#region AccessibilityInstance

		/// <summary>
		/// The Accessibility object for this element
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				// don't use an accessibility object if we aren't associated with a 
				// valid MenuItem
				if ( this.MenuItem == null )
					return null;

				return this.MenuItem.AccessibilityObject;
			}
		}
		#endregion // AccessibilityInstance

		#region BorderSides

		public override Border3DSide BorderSides 
		{
			get
			{
				// The full border is drawn only while active in XP or 2003 style; this pairs with
				// the Solid style from BorderStyle.
				if ( this.MenuItem.DrawAsActive && ToolbarsManager.IsXpOr2003Style )
				{
					return Border3DSide.Right | Border3DSide.Top | Border3DSide.Bottom | Border3DSide.Left | Border3DSide.Middle;
				}
				else
					return 0; // By Default, no borders
			}
		}
		#endregion BorderSides

		#region BorderStyle

		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				if ( this.MenuItem.DrawAsActive )
				{
					if ( ToolbarsManager.IsXpOr2003Style )
						return UIElementBorderStyle.Solid;
					else					
						return UIElementBorderStyle.None;
				}
				else
				{
					return UIElementBorderStyle.None;
				}

			}
		}
		#endregion BorderStyle

		#region DrawBackColor

		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			base.DrawBackColor( ref drawParams );

			// When inactive in XP or 2003 style, the icon column is drawn with its own back color,
			// so the column stays continuous through this item.
			if ( ToolbarsManager.IsXpOr2003Style && !this.MenuItem.DrawAsActive )
			{
				if ( this.MenuAgent.ShowImages || this.MenuAgent.ShowAddRemoveCheckColumn )
				{
					// draw the backcolor for the image part so it can have a separate backcolor
					Rectangle rectImageArea = GetImageAreaRectForOfficeXP();               
					Brush imageAreaBrush = drawParams.CreateSolidBrush(Infragistics.Shared.XPItemColor.MenuIconArea);               
					drawParams.Graphics.FillRectangle(imageAreaBrush, rectImageArea);
					// The brush comes from CreateSolidBrush, so it is disposed here after the
					// fill.
					imageAreaBrush.Dispose();
                   
					AppearanceData iconAreaAppearance = new AppearanceData();

					AppearancePropFlags requestedProps = (AppearancePropFlags)0x3FFFFFFFFL;

					this.MenuAgent.ResolveIconAreaAppearance( ref iconAreaAppearance, ref requestedProps, false );

					Rectangle imageBorders = this.Parent.RectInsideBorders;
					// The border rect spans the icon column plus the item padding, so a gradient
					// lines up with the rest of the menu.
					imageBorders.Width = rectImageArea.Width + MenuAgent.Metrics.PaddingAroundMenuitem;

					drawParams.DrawBackColor(ref iconAreaAppearance, imageBorders, rectImageArea, true);        
				}
			}
		}
		#endregion // DrawBackColor

		#region DrawImageBackground
		/// <summary>
		/// Overriden. Called to draw the image portion of the element.
		/// </summary>
		/// <param name="drawParams">The description of the variables used by the element to draw it's appearance</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			base.DrawImageBackground( ref drawParams );

			if ( ToolbarsManager.IsXpOr2003Style && !this.MenuItem.DrawAsActive )
			{
				if ( this.MenuAgent.ShowImages || this.MenuAgent.ShowAddRemoveCheckColumn )
				{
					AppearanceData iconAreaAppearance = new AppearanceData();

					AppearancePropFlags requestedProps = 
						AppearancePropFlags.ImageBackground |
						AppearancePropFlags.ImageBackgroundAlpha |
						AppearancePropFlags.ImageBackgroundOrigin|
						AppearancePropFlags.ImageBackgroundStyle;

					this.MenuAgent.ResolveIconAreaAppearance( ref iconAreaAppearance, ref requestedProps, false );

					// Only icon areas that have a background image are drawn.
					if ( iconAreaAppearance.ImageBackground != null )
					{
						Rectangle rectImageArea = GetImageAreaRectForOfficeXP();

						Rectangle imageBorders = this.Parent.RectInsideBorders;
						imageBorders.Width = rectImageArea.Width + MenuAgent.Metrics.PaddingAroundMenuitem;

						DrawUtility.DrawImageBackground( drawParams.Graphics, ref iconAreaAppearance, this.ToolbarsManager.AlphaBlendMode, rectImageArea,  this.PopupControl, imageBorders, null );
					}
				}
			}
		}
		#endregion DrawImageBackground

		#region GetContext

		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// NOTE: the QuickCustomizeTool is added as a MenuItem, so we need to search 
			// that context for a QCT so we can get a ref to the toolbar
			if ( type == typeof( UltraToolbar ) && this.MenuItem.Tool is QuickCustomizeTool )
				return ((QuickCustomizeTool)this.MenuItem.Tool).Toolbar;

			return base.GetContext (type, checkParentElementContexts );
		}
		#endregion // GetContext
			
		#region InitAppearance

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.MenuItem.ResolveAppearance( ref appearance, ref requestedProps, this.MenuItem.DrawAsActive );
		}
		#endregion // InitAppearance
        	
		#region IsAccessibleElement

		/// <summary>
		/// Gets a boolean value that determines if this element provides data to the accessibility object model.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return this.AccessibilityInstance != null;
			}
		}
		#endregion // IsAccessibleElement

		#region OnClick

		protected override void OnClick()
		{
			base.OnClick();

			// only process clicks made with the left mouse button
			if ( this.leftButtonDown )
			{
				// All popups are closed before the command runs.
				this.ToolbarsManager.PopupManager.CloseAllPopups();
				this.MenuItem.OnClick();
			}
		}
		#endregion //OnClick

		#region OnMouseDown

		protected override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Returning false leaves the mouse uncaptured.
			this.leftButtonDown = ( e.Button & MouseButtons.Left ) == MouseButtons.Left;
			return false;
		}
		#endregion // OnMouseDown

		#region OnMouseEnter

		protected override void OnMouseEnter()
		{
			base.OnMouseEnter ();

			// activate this item since the user is hitting it
			this.MenuItem.Activate( );
			
			// make sure any children dirty themselves
			this.DirtyChildElements();

			// dirty the header element so that it gets rerendered as the appropriate
			// nc part is hot itslef
			this.Parent.Invalidate();
		}
		#endregion // OnMouseEnter

		#region OnMouseLeave

		protected override void OnMouseLeave()
		{
			base.OnMouseLeave ();

			// if the menu is open then we shouldnt have processed the messages
			// for it but if it isnt open then we need to deactivate it
			if ( this.MenuAgent.IsOpen )
			{
				// IListBox.Deactivate( ) shouln't clear the active item unless the menutool isn't closed up
				this.MenuItem.Deactivate( );

				// make sure any children dirty themselves
				this.DirtyChildElements();
			}
		}
		
		#endregion // OnMouseLeave

		#region MenuItem

		internal MenuItemBase MenuItem
		{
			get { return this.PrimaryContext as MenuItemBase; }
		}
		#endregion // MenuItem
			
		#region MenuAgent

		internal MenuAgentBase MenuAgent
		{
			get { return this.PopupControl.MenuAgent; }
		}
		#endregion // MenuAgent

		#region PopupControl

		internal PopupControlBase PopupControl
		{
			// The cast assumes the element is hosted in a PopupControlBase and throws otherwise.
			get { return (PopupControlBase)this.Control; }
		}
		#endregion // PopupControl

		#region TextElement
		internal TextUIElement TextElement
		{
			get 
			{
				// One text element is created once and then reused, with its text refreshed on
				// each access.
				if ( null == this.textElement)
					this.textElement = new TextUIElement( this, this.MenuItem.Text );
				else
					this.textElement.Text = this.MenuItem.Text;
		
				// The hotkey underline is shown.
				this.textElement.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
				return this.textElement;
			}
		}
		#endregion //TextElement

		#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager
		{
			get { return this.PopupControl.ToolbarsManager; }
		}
		#endregion // ToolbarsManager

		#region InitializeElement

		internal void InitializeElement( MenuItemBase menuItem )
		{
			this.PrimaryContext = menuItem;
		}
			   
		#endregion //InitializeElement

		#region GetImageAreaRectForOfficeXP

		private Rectangle GetImageAreaRectForOfficeXP()
		{
			Rectangle rect = this.Rect;
           
			// The width runs from the item's left edge to the right of the image rect, minus one
			// pixel; e.g. left 10 and image right 40 give 29.
			rect.Width = this.MenuAgent.GetImageRect( this, false ).Right - this.Rect.Left - 1;

			if ( this.MenuAgent.ShowImages )
				rect.Width += 2 * this.MenuAgent.Metrics.MenuitemImagePaddingLeftRight;
            
			return rect;
		}        
		#endregion // GetImageAreaRectForOfficeXP

		#region PositionChildElements
		protected override void PositionChildElements()
		{
			Rectangle rectInsideBorder = this.Rect;
			rectInsideBorder.Inflate( -1, -1 );
                    
			// Children are rebuilt on every layout, leaving only the text element.
			this.ChildElements.Clear();
			
			int imagePaddingWidth = 0;
			if(this.MenuAgent.ShowImages || this.MenuAgent.ShowAddRemoveCheckColumn)
			{
				// The text is moved past the image or check column: the image width plus the text
				// padding, minus 1, plus padding on both sides of the image when images are shown.
				imagePaddingWidth = this.MenuItem.GetImageRect( this ).Width + this.MenuAgent.Metrics.MenuitemTextPaddingLeft  - 1;
				if(this.MenuAgent.ShowImages)
					imagePaddingWidth += 2 * this.MenuAgent.Metrics.MenuitemImagePaddingLeftRight;
			}     
                            
			rectInsideBorder.X += imagePaddingWidth;
			rectInsideBorder.Width -= imagePaddingWidth;

			this.TextElement.Rect  = rectInsideBorder;

			this.ChildElements.Add( this.TextElement );
		}

		#endregion //PositionChildElements

	}
}
