using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// The UIElement for the navigation splitter bar.
    /// </summary>
    public class NavigationSplitterBarUIElement : UIElement
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationSplitterBarUIElement"/>.
        /// </summary>
        /// <param name="parent">The parent UIElement.</param>
        public NavigationSplitterBarUIElement(UIElement parent)
            : base(parent)
        {
        }

        #region IsAccessibleElement

		/// <summary>
		/// Indicates whether the element is exposed to accessibility clients.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get
			{
				return true;
			}
		}

        #endregion // IsAccessibleElement

        #region AccessibilityInstance

		/// <summary>
		/// Returns the accessible object that represents the splitter bar.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				// ExplorerBar is null when the owning control is not an UltraExplorerBar, so no
				// accessible object is returned then.
				if (this.ExplorerBar == null)
					return null;

				return this.ExplorerBar.SplitterBarAccessibleObject;
			}
		}

        #endregion // AccessibilityInstance	

        #region ExplorerBar

		/// <summary>
		/// The <see cref="UltraExplorerBar"/> control that owns this element.
		/// </summary>
		public UltraExplorerBar ExplorerBar
        {
            get
            {
                // The cast yields null for any other control type. Members other than
                // AccessibilityInstance dereference this without a check.
                return this.Control as UltraExplorerBar;
            }
        }

        #endregion ExplorerBar

        #region BorderStyle

		/// <summary>
		/// Indicates the default border style for the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.Solid;
            }
        }

        #endregion BorderStyle

		#region BorderSides
		/// <summary>
		/// Indicates the sides of the element on which a border is drawn.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				// Office2000 view style boxes the whole strip; other styles draw only a bottom
				// line that separates it from the group below.
				if (this.ExplorerBar.IsViewStyleOffice2000)
					return Border3DSide.All;
				else
					return Border3DSide.Bottom;
			}
		}
		#endregion BorderSides

		#region ClipSelf

		/// <summary>
		/// Indicates whether drawing is clipped to the element.
		/// </summary>
		protected override bool ClipSelf
		{
			get
			{
				return true;
			}
		}

		#endregion ClipSelf

        #region DrawForeground

		/// <summary>
		/// Overriden. Called by the default <see cref="UIElement.Draw"/> 
		/// implementation to draw the foreground part of the element.
		/// </summary>
		/// <param name="drawParams">Got <see cref="Infragistics.Win.UIElementDrawParams"/>.</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle rect = this.RectInsideBorders;

			Brush dark = Utilities.CreateSolidBrush(this.ExplorerBar.IsViewStyleOffice2003 ? 
				Office2003Colors.OutlookNavPaneSplitterDarkSquare : SystemColors.ControlDarkDark);

			Brush light = Utilities.CreateSolidBrush( this.ExplorerBar.IsViewStyleOffice2003 ? 
				Office2003Colors.OutlookNavPaneSplitterLightSquare : SystemColors.ControlLightLight );
			
			Brush middle = Utilities.CreateSolidBrush( this.ExplorerBar.IsViewStyleOffice2003 ? 
				Office2003Colors.OutlookNavPaneSplitterMiddleSquare : SystemColors.Control);
			// Each dot is 2 by 2 pixels, with dots placed 4 pixels apart.
			int width = 2;
			int height = 2;
			int shift = 4;
			int loop = 9;
			// Centers the row of nine dots: they span loop * shift = 36 pixels, so a
			// 100-pixel-wide area starts them at X + 32. When the area is narrower than 36 the
			// offset goes negative and ClipSelf trims the overflow.
			int startX = rect.X + ((rect.Width - (loop * shift)) / 2);
			// Dots sit one pixel below the top inside the borders.
			int y = rect.Y + 1; 

			for(int i = 0; i < loop; i++)
			{
				// Each dot is drawn in three layers whose order matters: a light square offset by
				// one pixel, then the dark square over it, then a single middle pixel. The light
				// edge stays visible only at the bottom-right, which gives the raised look.
				drawParams.Graphics.FillRectangle(light, startX + 1, y + 1, width, height);
				drawParams.Graphics.FillRectangle(dark, startX, y, width, height);
				drawParams.Graphics.FillRectangle(middle, startX + 1, y + 1, 1, 1);
				startX += shift;
			}

			// The brushes are created new for every paint, so they must be disposed here or GDI
			// handles leak on each redraw.
			dark.Dispose( );
			light.Dispose( );
			middle.Dispose( );
		}

		#endregion DrawForeground

		#region DrawImageBackground

        /// <summary>
        /// Overridden. Called by the Draw method to draw the background of the element.
        /// </summary>
        /// <param name="drawParams">Draw parameters.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
        {
		}

		#endregion DrawImageBackground

        #region InitAppearance

		/// <summary>
		/// Initializes the appearance of the element.
		/// </summary>
		/// <param name="appearance">The appearance structure to initialize.</param>
		/// <param name="requestedProps">The properties that are needed.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The owning pane resolves the appearance, so the splitter matches its view style and
			// settings.
			this.ExplorerBar.ResolveNavigationSplitterAppearance(ref appearance, ref requestedProps);
		}

        #endregion InitAppearance
	
		#region OnMouseDown

		/// <summary>
		/// Called when Mouse button is pressed.
		/// </summary>
		/// <param name="e">Contains information that describes the object's state.</param>
		/// <param name="adjustableArea">Indicates whether the mouse pointer is over a thin border area around the UIElement that should be considered part of the element</param>
		/// <param name="captureMouseForElement">The element which should get the mouse notifications for subsequent Mouse Move/Up/Down and Click events.</param>
		/// <returns>False to let the control handle the event.</returns>		
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if( (e.Button & MouseButtons.Left) == MouseButtons.Left && this.ExplorerBar.Enabled)
			{
				// Capturing the mouse keeps move and up events coming to this element while the
				// pointer leaves the thin strip during a drag.
				captureMouseForElement = this;

				this.ExplorerBar.OnDragSplitterBegin();
				// Returning true keeps the control from also handling the press as its own.
				return true;
			}

			return base.OnMouseDown ( e, adjustableArea, ref captureMouseForElement);
		}

		/// <summary>
		/// Called when mouse is moved.
		/// </summary>
		/// <param name="e">Provides data for MouseMove events.</param>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Moves are forwarded only while the pane reports an active drag with the left button
			// still held, so plain hovering never resizes anything.
			if ( this.ExplorerBar.DraggingSplitterBar && (e.Button & MouseButtons.Left) == MouseButtons.Left && this.ExplorerBar.Enabled)
			{
				this.ExplorerBar.OnDragSplitterMove( new Point(e.X, e.Y) );				
			}

			base.OnMouseMove ( e );
		}

		/// <summary>
		/// Called when button released.
		/// </summary>
		/// <param name="e">Provides data for MouseMove events.</param>
		/// <returns>False to let the control handle the event.</returns>		
		protected override bool OnMouseUp(MouseEventArgs e)
		{
			// The drag is ended on any button release, not only the left one, so a started drag
			// cannot be left dangling.
			if ( this.ExplorerBar.DraggingSplitterBar )
			{
				this.ExplorerBar.OnDragSplitterEnd();
			}

			return base.OnMouseUp ( e );
		}
		#endregion OnMouseUp

        #region Cursor

		/// <summary>
		/// Indicates the cursor to be used when the mouse pointer is over the element. This is an opportunity for the element to customize the cursor. If this property returns null or an invalid cursor then the last cursor that was set by the control remains visible. Sometimes an element returns a null Cursor when it needs to dynamically change the cursor. For example, when a up&lt;-&gt;down cursor needs to be displayed in certain circumstances and left&lt;-&gt;right cursor needs to be displayed at other times. If an element needs to have a static cursor, the element can simply expose a public property that exposes a Cursor. The element's instance can be obtained via <see cref="Infragistics.Win.UIElement.GetDescendant(System.Type)"/>, <see cref="Infragistics.Win.UIElement.GetAncestor(System.Type)"/>, <see cref="Infragistics.Win.UIElement.GetChild(System.Type)"/> etc.. methods by the developer and its public Cursor property can be used to set the Cursor of the Grid.
		/// </summary>
		public override Cursor Cursor
        {
            get
            {
				// The resize cursor also shows in design mode, even when the control is disabled;
				// otherwise the base cursor is used.
				return this.ExplorerBar.Enabled || this.ExplorerBar.IsDesignMode
					? Cursors.SizeNS
					: base.Cursor;
            }
        }

        #endregion Cursor
    }
}
