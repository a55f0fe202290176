using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Used to display a popup menu managed by PopupControl.
	/// </summary>
	public partial class PopupMenuControlUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Creates the main element of a popup menu control; the control is its primary context.
		/// </summary>
		public PopupMenuControlUIElement( PopupControlBase popupControl ) : base( popupControl, popupControl )
		{
			this.PrimaryContext = popupControl;
		}
			
		/// <summary>
		/// Returns the border style for the ui element.
		/// </summary>
		public  override UIElementBorderStyle BorderStyle
		{
			get
			{	
				if ( this.ToolbarsManager.IsXpOr2003Style )
					return UIElementBorderStyle.Solid;
				else
					return UIElementBorderStyle.Raised;
			}
		}

		/// <summary>
		/// Room for the tear-off strip, side strip and item area, plus spare.
		/// </summary>
		protected override int ChildElementArrayCapacity { get { return 5; } }

		/// <summary>
		/// Overridden. Draws borders.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams ) 
		{
			// Office2000 uses the raised border from the base class; the XP and 2003 styles draw a
			// single-pixel border in their own color.
			if ( ToolbarsManager.Style == ToolbarStyle.Office2000 )
			{
				base.DrawBorders( ref drawParams );
				return;
			}

			Pen drawPen;
			if ( ToolbarsManager.Style == ToolbarStyle.OfficeXP )
				drawPen = drawParams.GetPen( DrawCache.PenType.CachedSinglePixDashedPen, XPItemColor.MenuDroppedBorder );
			else
				drawPen = drawParams.GetPen( DrawCache.PenType.CachedSinglePixDashedPen, Office2003Colors.PopupMenuBorder );

			// Create a copy and deflate it by 1 pixel so that the border is drawn on the
			// inside
			Rectangle borderRect = this.Rect;
			// DrawRectangle draws one pixel past width and height, so both are reduced by one to
			// keep the right and bottom edges inside the element.
			borderRect.Width -= 1;
			borderRect.Height -= 1;

			drawParams.Graphics.DrawRectangle( drawPen, borderRect );
			

			// If the exclusion rect says to skip the border on one side of the parent menu
			// then draw a light colored line over the border so its not visible
			// 
			if ( this.MenuAgent.DrawInterruptedBorders )
			{
					Control parentCtrl = this.Control;
					if ( null == parentCtrl || parentCtrl.IsDisposed || parentCtrl.Disposing )
						return;
				
					Rectangle parentRect = parentCtrl.RectangleToClient( this.MenuAgent.ExclusionRect );

					Point p = Point.Empty;

					Point endPoint = Point.Empty;

					Rectangle rect = this.Rect;

					// Each test checks whether the exclusion rect sits on one edge of the popup;
					// the line is inset one pixel at the start and two at the end so the corners
					// of the border remain.
					if (parentRect != System.Drawing.Rectangle.Empty)
					{
						if ( parentRect.Bottom == rect.Top )
						{
							p = new Point( parentRect.Left + 1, rect.Top );
							endPoint = new Point( parentRect.Right - 2, rect.Top );
						}

						if ( parentRect.Top == rect.Bottom )
						{
							p = new Point( parentRect.Left + 1, rect.Bottom );
							endPoint = new Point( parentRect.Right - 2, rect.Bottom );
						}

						if ( parentRect.Right == rect.Left )
						{
							p = new Point( rect.Left, parentRect.Top + 1 );
							endPoint = new Point( rect.Left, parentRect.Bottom - 2 );
						}

						if ( parentRect.Left == rect.Right )
						{
							p = new Point( rect.Right - 1, parentRect.Top + 1 );
							endPoint = new Point(  rect.Right - 1, parentRect.Bottom - 2 );
						}

						// A line is drawn only when some edge touched; a touching segment whose
						// start or end is exactly (0,0) is treated as no match.
						if ( !p.IsEmpty && !endPoint.IsEmpty )
						{
							Pen whitePen;
							if ( ToolbarsManager.Style == ToolbarStyle.OfficeXP )
								whitePen = drawParams.GetPen( DrawCache.PenType.CachedSinglePixDashedPen, XPItemColor.MenuIconArea );
							else
								whitePen = drawParams.GetPen( DrawCache.PenType.CachedSinglePixDashedPen, Office2003Colors.MenuDroppedBackColor );


							drawParams.Graphics.DrawLine( whitePen, p, endPoint );
						}	
					}
			}
		}

		/// <summary>
		/// Intializes the element's appearance prior to being rendered.
		/// </summary>
		/// <param name="appearance">The appearance data to initialize.</param>
		/// <param name="requestedProps">The appearance properties that are requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref
			AppearancePropFlags requestedProps)
		{				
			base.InitAppearance( ref appearance, ref requestedProps );
		}

        /// <summary>
        /// Positions the tearaway strip, side strip and item area elements within
        /// the element's rect.
        /// </summary>
        protected override void PositionChildElements()
        {			
			Rectangle sideStripRect = Rectangle.Empty;

			Rectangle rectInsideBorders = this.RectInsideBorders;

			Rectangle tearawayRect = new Rectangle( 0, rectInsideBorders.Y, 0, 0 );
			

            UIElementsCollection childElements = this.ChildElements;

            // Existing children are kept in the local collection for reuse and the element's
            // collection is cleared, so it is rebuilt from scratch in the order added.
            this.childElementsCollection = null;

			// TearAway Strip (Check this first to maintain Z-ordering)
			//
			if ( this.MenuAgent.AllowTearaway )
			{
				PopupMenuTearawayStripUIElement tearawayStripElement = 
					(PopupMenuTearawayStripUIElement)UIElement.ExtractExistingElement( childElements, 
					typeof( PopupMenuTearawayStripUIElement ), true );

				if ( tearawayStripElement == null )
					tearawayStripElement = new PopupMenuTearawayStripUIElement( this );

				tearawayRect = rectInsideBorders;
				
				tearawayRect.X		+= this.ToolbarsManager.Metrics.PaddingAroundMenuitem;
				tearawayRect.Width	-= ( 2 * this.ToolbarsManager.Metrics.PaddingAroundMenuitem );

				tearawayRect.Y		= rectInsideBorders.Y + this.ToolbarsManager.Metrics.PaddingAroundMenuitem;
				tearawayRect.Height = this.ToolbarsManager.Metrics.TearawayStripHeight; 

				
				tearawayStripElement.Rect = tearawayRect;
				this.ChildElements.Add( tearawayStripElement );
			}
			else
				tearawayRect = new Rectangle( 0, rectInsideBorders.Y, 0, 0 );

			// A Toolbar-style popup shows only the tear-off strip; the side strip and item area
			// are skipped.
			bool isFinalMenu = this.MenuAgent.PopupStyle == PopupStyle.Toolbar;
			if ( isFinalMenu )
				return;

			// Side Strip
			//
			if ( this.MenuAgent.IsSideStripVisible )
			{
				PopupMenuSideStripUIElement sideStripElement =
					(PopupMenuSideStripUIElement)UIElement.ExtractExistingElement( childElements, 
					typeof( PopupMenuSideStripUIElement ), true );

				if ( sideStripElement == null )
					sideStripElement = new PopupMenuSideStripUIElement( this );

				sideStripRect = rectInsideBorders;
				// The side strip and item area start below the tear-off strip, or at the top
				// inside the borders when there is no strip, because tearawayRect then has zero
				// height.
				sideStripRect.Y = tearawayRect.Bottom;
				sideStripRect.Height = rectInsideBorders.Bottom - sideStripRect.Y;
				sideStripRect.Width = this.MenuAgent.SideStripWidth;

				sideStripElement.Rect = sideStripRect;
				this.ChildElements.Add( sideStripElement );
			}

			// Item Area
			PopupMenuItemAreaUIElement itemAreaElement =
				(PopupMenuItemAreaUIElement) UIElement.ExtractExistingElement( childElements, 
				typeof( PopupMenuItemAreaUIElement ), true );

			if ( null == itemAreaElement)
				itemAreaElement = new PopupMenuItemAreaUIElement( this, this.MenuAgent );
			else
				// This call will get the item area element ready for the new toolbar's worth
				// of items
				itemAreaElement.InitializeElement( this.MenuAgent );

			Rectangle itemAreaRect = rectInsideBorders;

			itemAreaRect.Y = tearawayRect.Bottom;
			itemAreaRect.Height = rectInsideBorders.Bottom - itemAreaRect.Y;
			// The item area is shifted right by the side strip width, which is zero when no side
			// strip is shown.
			itemAreaRect.X		+= sideStripRect.Width;
			itemAreaRect.Width	-= sideStripRect.Width;

			itemAreaElement.Rect = itemAreaRect;
			this.ChildElements.Add( itemAreaElement );
        }

		/// <summary>
		/// Returns the ToolbarsManager refence.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.MenuAgent.ToolbarsManager;
			}
		}

		internal MenuAgentBase MenuAgent
		{
			get
			{
				return this.PopupControl.MenuAgent;
			}
		}
		internal PopupControlBase PopupControl
		{
			get
			{
				return this.PrimaryContext as PopupControlBase;
			}
		}

	}
}
