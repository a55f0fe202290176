using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinProgressBar;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// UIElement for StatusBar Panels
	/// </summary>
	public class PanelUIElement : AdjustableUIElement
	{
		#region Private Vars

		/// <summary>
		/// Minus one means no width change has been applied yet in the current drag.
		/// OnElementAdjustmentStart resets it to this value, and OnNewDeltaX tests for it.
		/// </summary>
		private int lastDelta = -1;
		private ImageAndTextUIElement imageAndtextElement = null;
		/// <summary>
		/// The last mouse-down is kept so OnClick and OnDoubleClick can report its button, click
		/// count and position. Those callbacks get no event args of their own.
		/// </summary>
		private MouseEventArgs lastMouseDown = null;

		#endregion Private Vars

		#region Constructor

		/// <summary>
		/// Creates a PanelUIElement
		/// </summary>
		/// <param name="parent">Parent UIElement</param>
		/// <param name="panel">Panel to associate with element</param>
		public PanelUIElement( UIElement parent, UltraStatusPanel panel ) : base( parent, true, false )
		{

			if ( panel == null )
				throw new ArgumentNullException( );

			this.PrimaryContext = panel;

		}

		#endregion Constructor

		#region Panel

		/// <summary>
		/// Gets the Panel associated with the element
		/// </summary>
		public UltraStatusPanel Panel
		{
			get
			{
				return this.PrimaryContext as UltraStatusPanel;
			}
		}

		#endregion Panel

		#region UltraStatusBar

		private UltraStatusBar UltraStatusBar
		{
			get
			{
				return this.Control as UltraStatusBar;
			}
		}

		#endregion UltraStatusBar

		#region BorderStyle

		/// <summary>
		/// Overriden. Returns the BorderStyle of the Panel
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.Panel.BorderStyleResolved;
			}
		}

		#endregion BorderStyle

		#region ImageAndTextElement

		private ImageAndTextUIElement ImageAndTextElement
		{
			get
			{
				// A disposed child can't be reused, so a new one is created. A live child only has
				// its provider re-pointed at the current status bar.
				if ( this.imageAndtextElement == null	|| this.imageAndtextElement.Disposed )
					this.imageAndtextElement = new ImageAndTextUIElement( this.UltraStatusBar, this );
				else
					this.imageAndtextElement.InitProvider( this.UltraStatusBar );
				
				return this.imageAndtextElement;
			}
		}

		#endregion ImageAndTextElement

		#region WantsMouseHoverNotification

		/// <summary>
		/// overridden. Always returns true so that mouse hover notifications are received.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				return true;
			}
		}

		#endregion //WantsMouseHoverNotification

		#region ClipChildren

		/// <summary>
		/// Overriden. Always returns true to make sure the child elements are not painted outside of the clip region. 
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		#endregion ClipChildren

		#region Enabled

 		/// <summary>
		/// Returns enabled based on base and Enabled of Panel
		/// </summary>
		public override bool Enabled
		{
			get
			{
				if ( this.Panel != null && !this.Panel.Disposed &&
					!this.Panel.Enabled )
					return false;

				return base.Enabled;
			}
		}

		#endregion Enabled

		#region IsAccessibleElement

		/// <summary>
		/// Gets a flag indicating whether this element has an accessibility object associated with it.
		/// </summary>
		/// <value>Returns True.</value>
		/// <remarks>
		/// <para class="body">This property returns True since the panel has an
		/// <see cref="AccessibilityInstance"/> that is used to provide <b>Microsoft Active Accessibility</b>
		/// for the element.</para>
		/// <para class="note"><b>Note:</b> The <see cref="AccessibilityInstance"/> is 
		/// exposed as a native <see cref="AccessibleObject"/> and is a child of the parent's accessibility instance.<br/>
		/// However, this will only be exposed if the object returning the <see cref="AccessibleObject"/> passes it back to the .Net 
		/// runtime by exposing the <see cref="AccessibleObject"/> through a <see cref="Control"/>'s <b>AccessibilityObject</b>
		/// property or by responding to the <b>WM_GETOBJECT</b> message.</para>
		/// </remarks>
		public override bool IsAccessibleElement
		{
			get { return true; }
		}

		#endregion //IsAccessibleElement

		#region AccessibilityInstance

		/// <summary>
		/// Returns an object responsible for exposing Microsoft Active Accessibility support for this element.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				return this.Panel.AccessibilityObject;
			}
		}
		#endregion AccessibilityInstance

		#region Initialize

		/// <summary>
		/// Initializes the associated panel
		/// </summary>
		/// <param name="panel"></param>
		protected internal void Initialize( UltraStatusPanel panel )
		{
			if ( panel == null )
				throw new ArgumentNullException( );

			this.PrimaryContext = panel;
		}

		#endregion Initialize

		#region DrawTheme

		/// <summary>
		/// Overriden. Paints in a XP theme
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
            return XPThemes.StatusBar.DrawStatusBarItem( ThemedStatusBar.StatusBarItem.BorderedPane, 
				ref drawParams, this.Rect, drawParams.InvalidRect);
		}

		#endregion DrawTheme

		#region InitAppearance

		/// <summary>
		/// Overriden. Initializes the properites to use for display of panel contents
		/// </summary>
		/// <param name="appearance">Appearance to modify based on panel</param>
		/// <param name="requestedProps">Requested properties</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.Panel == null )
				return;

			this.Panel.ResolveAppearance( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Overriden. Positions and properly initializes the contents of the panel
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle workRect = this.RectInsideBorders;

			UltraStatusPanel panel = this.Panel;
			if ( panel == null || panel.Disposed )
				return;

			// Padding shrinks the content area on every side. For example, a 100x20 inner rect
			// with padding 2x1 leaves a 96x18 rect starting 2 px right and 1 px down.
			workRect.Inflate( -panel.Padding.Width, -panel.Padding.Height );

			// Get a reference to the old elements so we can try to reuse them
			UIElementsCollection oldElements = this.childElementsCollection;

			// Since we're sharing the same collection, make sure we reset the child collection to null
			// so we can add to a new UIElementscollection and thus trigger the events.
			this.childElementsCollection = null;
			
			// Every case below must add its children again, because the collection was just
			// cleared. ControlContainer adds no element and only moves the hosted control. Marquee
			// adds nothing while its item is hidden, so the panel paints empty.
			switch ( panel.Style )
			{
				case PanelStyle.ControlContainer:

					if ( panel.Control != null )
						panel.Control.Bounds = workRect;

					break;

				case PanelStyle.Button:
				{
					// An old button is reused if there is one, so its state is carried over. A new
					// one is built only when none exists.
					PanelButtonUIElement button = UIElement.ExtractExistingElement( oldElements, typeof(PanelButtonUIElement), true ) as PanelButtonUIElement;

					if ( button == null)
						button = new PanelButtonUIElement( this.UltraStatusBar, this );

					button.ImageAndTextElement.ImageElement.ColorMaps = this.UltraStatusBar.GetTransparentColorMap(panel);

					// A plain flat button with no check state. StateButton below differs only in
					// using a check-box button that mirrors panel.Checked.
					button.ButtonType = UIElementButtonType.Button;
					button.Style = this.UltraStatusBar.ButtonStyleResolved;	
					button.UseDefaultAppearance = false;
					
					button.Rect = workRect;
					
					this.ChildElements.Add( button );

					break;
				}
				case PanelStyle.StateButton:
				{
					PanelButtonUIElement button = UIElement.ExtractExistingElement( oldElements, typeof(PanelButtonUIElement), true ) as PanelButtonUIElement;

					if ( button == null)
						button = new PanelButtonUIElement( this.UltraStatusBar, this );

					button.ImageAndTextElement.ImageElement.ColorMaps = this.UltraStatusBar.GetTransparentColorMap(panel);

					button.ButtonType = UIElementButtonType.CheckBoxButton;
					button.Style = this.UltraStatusBar.ButtonStyleResolved;	
					button.UseDefaultAppearance = false;
					// The check state is copied from the panel on every layout pass, so the
					// panel's Checked value is what the button shows.
					button.InitializeCheckState( panel.Checked);
					
					button.Rect = workRect;
					
					this.ChildElements.Add( button );

					break;
				}
				case PanelStyle.CursorPosition:
				case PanelStyle.CharacterPosition:
				
					// Both position styles share one image-and-text child. The tab settings below
					// line up the tab-separated parts of the text.
					this.ImageAndTextElement.Rect = workRect;
					this.ImageAndTextElement.ImageElement.ColorMaps = this.UltraStatusBar.GetTransparentColorMap(panel);

					//set the firsttab of textelement
					this.ImageAndTextElement.TextElement.FirstTabOffset = 20;
					//set the tabstops of textelement
					this.ImageAndTextElement.TextElement.TabStops = DefaultTabStops;

					this.ChildElements.Add( this.ImageAndTextElement );
					break;


				case PanelStyle.Text:
				case PanelStyle.AutoStatusText:
				case PanelStyle.Date:
				case PanelStyle.Time:
				case PanelStyle.KeyState:
				{
					this.ImageAndTextElement.ImageElement.ColorMaps = this.UltraStatusBar.GetTransparentColorMap(panel);
					this.ImageAndTextElement.Rect = workRect;

					//set the firsttab of textelement
					this.ImageAndTextElement.TextElement.FirstTabOffset = -1;

					this.ChildElements.Add( this.ImageAndTextElement );
					break;
				}
				case PanelStyle.Progress:
				{
					ProgressBarUIElement progressElement = UIElement.ExtractExistingElement( oldElements, typeof(ProgressBarUIElement) , true) as ProgressBarUIElement;
					if ( progressElement == null )
						progressElement = new ProgressBarUIElement( this, panel.ProgressBarInfo );
					else
						progressElement.Initialize( panel.ProgressBarInfo );

					progressElement.Rect = workRect;

					this.ChildElements.Add( progressElement );

					break;
				}
				case PanelStyle.Marquee:
				{
					if ( panel.MarqueeInfo.IsItemVisible )
					{
						this.ImageAndTextElement.ImageElement.ColorMaps = this.UltraStatusBar.GetTransparentColorMap(panel);
						// The marquee info gives the sub-rectangle where the scrolling text
						// currently sits inside the work area.
						this.ImageAndTextElement.Rect = panel.MarqueeInfo.GetDisplayRectangle(workRect );
						this.ChildElements.Add( this.ImageAndTextElement );
					}

					break;
				}
				case PanelStyle.MDIList:
				{
					// The MDI list builds one button per visible MDI child and may reuse the old
					// buttons.
					this.AddMDIButtons( oldElements, workRect );

					break;
				}

			}
		}

		#endregion PositionChildElements

		#region AddMDIButtons

		/// <summary>
		/// Adds buttons for each mdi child
		/// </summary>
		/// <param name="oldElements">Old elements to reuse if posisble</param>
		/// <param name="workRect">Available rectangle to display in</param>
		private void AddMDIButtons( UIElementsCollection oldElements, Rectangle workRect )
		{
			// With no horizontal room, no buttons are made and the panel stays empty.
			if ( workRect.Width <= 0 )
				return;

			Form regardingForm = null;

			UltraStatusPanel panel = this.Panel;
			// A Form hosted in the panel takes precedence over the status bar's own parent form as
			// the MDI container.
			if ( panel != null && panel.Control is Form )
			{
				regardingForm = panel.Control as Form;
			}
			else
			{
				regardingForm = this.UltraStatusBar.ParentForm;
			}

			if ( regardingForm == null || !regardingForm.IsMdiContainer )
				return;

			Form[] childArray = regardingForm.MdiChildren;

			if ( childArray == null || childArray.Length < 1 )
				return;

			int availableChildCount = 0;

			// Only visible children get a button, so the width is split among those alone.
			foreach( Form form in childArray )
				if ( form.Visible )
					availableChildCount ++;

			if ( availableChildCount < 1 )
				return;

			// Calc initial width
			int width = workRect.Width / availableChildCount;

			// Calcuate remainder
			int remainder = width == 0 ? workRect.Width : workRect.Width % ( width * availableChildCount );

			
			// Limit the width of each button to 100
			if ( width > 100 )
			{
				// Once capped at 100 px, leftover space is left empty rather than spread out, so
				// the remainder is dropped.
				width = 100;
				remainder = 0;
			}

			// Cashe the local acrive mdi form
			Form activeForm = regardingForm.ActiveMdiChild;

			UltraStatusBar statusBar = this.UltraStatusBar;

			MDIButtonUIElement button = null;

			foreach( Form form in childArray )
			{
				if ( !form.Visible )
					continue;

				// Try to reuse an existing element
				button = UIElement.ExtractExistingElement( oldElements, typeof( MDIButtonUIElement), true ) as MDIButtonUIElement;

				// Only the button for the active MDI child starts or is set as checked.
				if ( button == null )
					button = new MDIButtonUIElement( activeForm == form, statusBar, this );
				else
					button.InitializeCheckState( activeForm == form );

				// Assign the form to the entry
				button.Form = form;

				// Turn on Track Charactered Rendered
				button.ImageAndTextElement.TextElement.TrackCharactersRendered = true;
				
				// Calc rect
				if ( remainder > 0 )
				{
					button.Rect = new Rectangle( workRect.Left, workRect.Top, width + 1, workRect.Height );
					remainder--;
					workRect.X += width + 1;
					workRect.Width -= ( width + 1 );
				}
				else
				{
					button.Rect = new Rectangle( workRect.Left, workRect.Top, width, workRect.Height );
					workRect.X += width;
					workRect.Width -= width;
				}

				this.ChildElements.Add( button as UIElement );

				// Stop once the area is used up. Any further visible children get no button.
				if ( workRect.Width <= 0 )
					return;
			}
		}

		#endregion AddMDIButtons

		#region OnMouseHover

		/// <summary>
		/// Overriden. Displays tooltip
		/// </summary>
		protected override void OnMouseHover()
		{
			base.OnMouseHover();

			this.UltraStatusBar.DisplayPanelToolTip( this.Panel );
		}

		#endregion OnMouseHover

		#region OnMouseLeave

		/// <summary>
		/// Overriden. Hides tooltip
		/// </summary>
		protected override void OnMouseLeave()
		{
			// The tooltip is hidden before the base handler runs.
			this.UltraStatusBar.HidePanelToolTip();
			base.OnMouseLeave();
		}

		#endregion OnMouseLeave

		#region OnDoubleClick
		/// <summary>
		/// overridden. autosizes the panel.
		/// </summary>
		/// <param name="adjustableArea"></param>
		protected override void OnDoubleClick(bool adjustableArea)
		{
 			UltraStatusBar sb = this.UltraStatusBar;
			UltraStatusPanel panel = this.Panel;

			if ( sb == null || panel == null )
				return;
			
			// A double-click on the adjustable border auto-sizes the panel, unless a
			// BeforeAutoSizePanel handler cancels it. AfterAutoSizePanel fires only when the
			// resize happened. A double-click anywhere else opens the caret position dialog.
			if ( adjustableArea && this.Adjustable)
			{
				CancelablePanelEventArgs e = new CancelablePanelEventArgs( panel );
				sb.FireEvent( StatusBarEventIds.BeforeAutoSizePanel, e);

				if ( !e.Cancel )
				{
					panel.Width = panel.AutoSizeWidth;
					sb.FireEvent( StatusBarEventIds.AfterAutoSizePanel, new PanelEventArgs (panel ));
				}
			}
			else
				panel.ShowCaretPositionDialog();

            // PanelDoubleClick fires in both branches, but only once a mouse-down has been
            // recorded.
            if (this.lastMouseDown != null)
            {
                sb.FireEvent(StatusBarEventIds.PanelDoubleClick,
                    new PanelClickEventArgs(panel, this.lastMouseDown.Button, this.lastMouseDown.Clicks,
                    this.lastMouseDown.X, this.lastMouseDown.Y));

            }
		}

		#endregion OnDoubleClick
		
		#region CanStartAdjustment

		/// <summary>
		/// overwritten. Check how this element is resizable at the moment.
		/// </summary>
		/// <param name="e"> </param>
		/// <returns> True if the adjustment may start. </returns>
		protected override bool CanStartAdjustment(MouseEventArgs e)
		{
			UltraStatusBar sb = this.UltraStatusBar;
			UltraStatusPanel panel = this.Panel;

			if ( sb == null || panel == null )
				return false;

			// A handler can veto the drag by cancelling BeforeDragResize. In that case no
			// adjustment starts.
			CancelablePanelEventArgs args = new CancelablePanelEventArgs( panel );
			sb.FireEvent( StatusBarEventIds.BeforeDragResize, args );

			return !args.Cancel;
		}
		#endregion //CanStartAdjustment

		#region Adjustable

		/// <summary>
		/// Overridden. Indicates whether this ui element can be up/down or left/right adjusted.
		/// </summary>
		/// <value>Returns whether this panel is Adjustable or not.</value>
		public override bool Adjustable
		{
			get 
			{ 
				// ResizeStyle.None turns off resizing for all panels, whatever each panel's
				// SizingMode is.
				if ( this.UltraStatusBar.ResizeStyle == ResizeStyle.None )
					return false;

				UltraStatusPanel panel = this.Panel;

				if ( panel == null )
					return false;

				return this.Panel.SizingMode == PanelSizingMode.Adjustable;
			}
		}

		#endregion //Adjustable

		#region GetAdjustmentRange

		/// <summary>
		/// overridden.
		/// </summary>
		/// <param name="point"></param>
		/// <param name="range"></param>
		public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
		{
			base.GetAdjustmentRange (point, out range);

			//overwrite the value in the left/right range to fit our needs:
			range.leftRightAdjustmentBar.Width = this.UltraStatusBar.InterPanelSpacing;

			// The panel may shrink only down to MinWidth. For example, a 120 px wide rect with
			// MinWidth 40 gives maxDeltaLeft -80. Growth to the right loses the width of the
			// splitter bar, which is set to the inter-panel spacing.
			range.maxDeltaLeft = -(this.Rect.Width - this.Panel.MinWidth);
			range.maxDeltaRight = range.maxDeltaRight - range.leftRightAdjustmentBar.Width;
		}

		#endregion //GetAdjustmentRange

		#region ApplyAdjustment

		/// <summary>
		/// overridden. Sets the new size to the panel
		/// </summary>
		/// <param name="delta"></param>
		public override void ApplyAdjustment(Point delta)
		{
			UltraStatusBar sb = this.UltraStatusBar;
			UltraStatusPanel panel = this.Panel;

			if ( sb == null || panel == null )
				return;

			// In Immediate mode OnNewDeltaX has already resized the panel during the drag. Adding
			// delta here again would double the change, so only other modes apply it now.
			if ( sb.ResizeStyle != ResizeStyle.Immediate )
				panel.Width = panel.Width + delta.X;

			PanelEventArgs args = new PanelEventArgs( panel );
			sb.FireEvent( StatusBarEventIds.AfterDragResize, args );
			
			// The base will dirty the parent which we can't have at this point.
			if ( sb.ResizeStyle == ResizeStyle.Immediate )
				return;

			base.ApplyAdjustment (delta);
		}

		#endregion //ApplyAdjustment

		#region GetAdjustableCursor

		/// <summary>
		/// Overridden. Returns the cursor that is appropriate for this point.
		/// </summary>
		/// <param name="point"> The point to be checked. </param>
		/// <returns> A <see cref="Cursor"/> representing the one appropriate for 
		/// this point or null. </returns>
		public override Cursor GetAdjustableCursor(Point point)
		{
			return Cursors.VSplit;
		}

		#endregion //GetAdjustableCursor

		#region OnNewDeltaX

		/// <summary>
		/// Allows derived classes to resize the element when the deltaX changes
		/// </summary>
		protected override void OnNewDeltaX(int newDeltaX)
		{
			base.OnNewDeltaX (newDeltaX);

			// Deferred mode resizes only once, at the end in ApplyAdjustment. Here the bar is just
			// drawn (see DrawAdjustmentBarWhileSizing).
			if (this.UltraStatusBar.ResizeStyle == ResizeStyle.Deferred)
				return;
			
			if ( newDeltaX == lastDelta )
				return;

			// newDeltaX is the total offset since the drag began. Only the change since the last
			// call is applied. For example, deltas of 5 and then 8 widen the panel by 5 and then
			// by 3.
			if ( this.lastDelta == -1 )
				this.Panel.Width = this.Panel.Width + newDeltaX;
			else
				this.Panel.Width = this.Panel.Width + ( newDeltaX - this.lastDelta );

			// Update the value of the lastdelta
			
			this.lastDelta = newDeltaX;

			// The siblings are re-laid out and the control repainted at once, so the live resize
			// is visible while the mouse is still held down.
			this.Parent.DirtyChildElements( );

			this.Control.Update();
		}

		#endregion OnNewDeltaX

		#region DrawAdjustmentBarWhileSizing

		/// <summary>
		/// Overriden. Returns false depending on resizingstyle
		/// </summary>
		protected override bool DrawAdjustmentBarWhileSizing
		{
			get
			{
				return ( this.UltraStatusBar.ResizeStyle == ResizeStyle.Deferred );
			}
		}

		#endregion DrawAdjustmentBarWhileSizing
	
		#region OnElementAdjustmentStart

		/// <summary>
		/// overridden. resets lastdelta
		/// </summary>
		/// <param name="isUpDownAdjustment"></param>
		/// <param name="initialUpDownAdjustmentPointInBottomBorder"></param>
		/// <param name="isLeftRightAdjustment"></param>
		/// <param name="initialLeftRightAdjustmentPointInRightBorder"></param>
		protected override void OnElementAdjustmentStart(bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder)
		{
			// Each new drag starts with no applied delta. Otherwise the first OnNewDeltaX would
			// subtract the previous drag's offset.
			this.lastDelta = -1;
			base.OnElementAdjustmentStart (isUpDownAdjustment, initialUpDownAdjustmentPointInBottomBorder, isLeftRightAdjustment, initialLeftRightAdjustmentPointInRightBorder);
		}

		#endregion //OnElementAdjustmentStart	
		
		#region OnMouseDown

		/// <summary>
		/// Overriden. Store the event last.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Store for use in the click event later
			this.lastMouseDown = e;

			return base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);
		}

		#endregion OnMouseDown	
	
		#region OnClick

		/// <summary>
		/// Called if a mouse click was not handled. Overriden. PanelClick is also fired here.
		/// </summary>
		protected override void OnClick()
		{
			UltraStatusBar sb = this.UltraStatusBar;

			// If we have a last mouse then fire the panel clicked event
			if ( sb != null && this.lastMouseDown != null )
				sb.FireEvent( StatusBarEventIds.PanelClick, 
					new PanelClickEventArgs( this.Panel, this.lastMouseDown.Button, this.lastMouseDown.Clicks,
					this.lastMouseDown.X, this.lastMouseDown.Y ) );

			base.OnClick ();
		}
	
		#endregion OnClick	
	
		#region DefaultTabStops

		/// <summary>
		/// Three 20-unit tab stops, used with a first tab offset of 20 for the position styles.
		/// </summary>
		private static readonly float[] DefaultTabStops = new float[]{ 20f, 20f, 20f };

		#endregion DefaultTabStops
	}
}
