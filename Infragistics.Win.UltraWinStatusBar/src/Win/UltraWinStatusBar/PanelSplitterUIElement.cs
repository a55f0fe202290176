using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// Represents the splitter between panels
	/// </summary>
	/// <seealso cref="UltraStatusPanel"/>
	/// <seealso cref="PanelButtonUIElement"/>
	/// <seealso cref="PanelUIElement"/>
	/// <seealso cref="ImageUIElement"/>
	public class PanelSplitterUIElement : SplitterUIElement
	{
		/// <summary>
		/// Stores the last DeltaX in drag adjustment for this panel splitter
		/// </summary>
		private int lastDelta = -1;

		/// <summary>
		/// Initializes a new <see cref="PanelSplitterUIElement"/>
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="panel">Associated panel</param>
		public PanelSplitterUIElement(UIElement parent, UltraStatusPanel panel)
			: base( parent, true)
		{
			if (panel == null)
				throw new System.ArgumentNullException();

            // The panel is the primary context, which Panel reads back and PanelUIElement lookup
            // matches on.
            this.PrimaryContext = panel;
		}

		/// <summary>
		/// Returns the border style
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{ 
				return UIElementBorderStyle.None; 
			}
		}

		/// <summary>
		/// Returns the associated panel
		/// </summary>
        public UltraStatusPanel Panel
        {
            get { return this.PrimaryContext as UltraStatusPanel; }
        }

        private UltraStatusBar UltraStatusBar { get { return this.Control as UltraStatusBar; } }

		/// <summary>
		/// Overridden. Returns whether or not to draw the adjustment bar while performing the drag
		/// adjustment
		/// </summary>
		protected override bool DrawAdjustmentBarWhileSizing
		{
			get
			{
				// Deferred resizing draws a moving bar and applies the width on release; Immediate
				// resizes the panel live in OnNewDeltaX.
				return this.UltraStatusBar.ResizeStyle == ResizeStyle.Deferred;
			}
		}

		/// <summary>
		/// Intialize this <see cref="PanelSplitterUIElement"/> for the specified panel.
		/// </summary>
		/// <param name="panel">The  <see cref="UltraStatusPanel"/> instance that is represented by this <see cref="PanelSplitterUIElement"/></param>
		protected internal void Initialize( UltraStatusPanel panel )
		{
			if ( null == panel )
				throw new System.ArgumentNullException( );

			this.PrimaryContext = panel;
		}

		/// <summary>
		/// Sets the range of allowable adjustments. 
		/// </summary>
		/// <param name="point">A Point in window coordinates</param>
		/// <param name="range">Output parameter for setting the ranges</param>
		public override void GetAdjustmentRange(System.Drawing.Point point, out UIElementAdjustmentRangeParams range)
		{
			base.GetAdjustmentRange(point, out range);
			
			// adjust the Left/Right adjustment bar
			range.leftRightAdjustmentBar.Width = this.UltraStatusBar.InterPanelSpacing;

			// set the left and right offsets
			// necessary for StatusBar properly determine the range of the adjustment

			PanelUIElement panelElement = this.ControlElement.GetDescendant(typeof(PanelUIElement), this.Panel) as PanelUIElement;

			if (panelElement == null)
				return;

			// Limits leftward drag so the panel never shrinks below MinWidth; a 120 wide panel
			// with MinWidth 20 gives maxDeltaLeft -100.
			range.maxDeltaLeft = -(panelElement.Rect.Width - this.Panel.MinWidth);
		}

		/// <summary>
		/// Processes a single adjustment
		/// </summary>
		/// <param name="delta">Signed amound to move the point left or up</param>
		public override void ApplyAdjustment(System.Drawing.Point delta)
		{
			UltraStatusBar statusBar = this.UltraStatusBar;
			UltraStatusPanel panel = this.Panel;

			if ( null == statusBar || null == panel )
				return;

			// In Immediate mode the width was already changed during the drag, so it is not added
			// again here.
			if ( ResizeStyle.Immediate != statusBar.ResizeStyle )
				panel.Width += delta.X;
				
			PanelEventArgs e = new PanelEventArgs(panel);
			statusBar.FireEvent(StatusBarEventIds.AfterDragResize, e);

			// Immediate mode stops after raising AfterDragResize and skips the base adjustment.
			if (statusBar.ResizeStyle == ResizeStyle.Immediate) return;

			base.ApplyAdjustment( delta );
		}

		/// <summary>
		/// Retrieves the cursor appropriate for the point
		/// </summary>
		/// <param name="point"></param>
		/// <returns>Cursor</returns>
		public override System.Windows.Forms.Cursor GetAdjustableCursor(System.Drawing.Point point)
		{
			return System.Windows.Forms.Cursors.VSplit;
		}

		/// <summary>
		/// Called when a new X delta rerpesenting how much we moved the splitter.
		/// </summary>
		/// <param name="newDeltaX"></param>
		protected override void OnNewDeltaX( int newDeltaX )
		{
			base.OnNewDeltaX( newDeltaX );

			if ( this.UltraStatusBar.ResizeStyle == ResizeStyle.Deferred )
				return;

			// Repeated deltas are ignored so the panel is not resized and repainted for no
			// movement.
			if ( newDeltaX == this.lastDelta )
				return;

			// Deltas are cumulative from drag start, so only the change since the last one is
			// applied: deltas 5 then 8 widen the panel by 5 then 3. The value -1 marks that no
			// delta has been applied yet.
			if ( lastDelta == -1 )
				this.Panel.Width += newDeltaX;
			else
				this.Panel.Width += ( newDeltaX - this.lastDelta );

			this.lastDelta = newDeltaX;
			
			// Need to let the parent element know it's dirty so it can update accordingly
			// it's dirty because we resized the panels
            this.Parent.DirtyChildElements();

			// Call Update on the associated control to force an immediate repaint
			// This is especially needed when repositioning/resizing the last panel
			// since there is no splitter to the right of it whose rect would
			// overlap it.
			//
			this.Control.Update();
 
		}

		/// <summary>
		/// Called when the element's adjustment has begun
		/// </summary>
		/// <param name="isUpDownAdjustment">Determines if the adjustment is vertical</param>
		/// <param name="initialUpDownAdjustmentPointInBottomBorder">Determines if the current mouse position is in the bottom element border</param>
		/// <param name="isLeftRightAdjustment">Determines if the adjustment is horizontal</param>
		/// <param name="initialLeftRightAdjustmentPointInRightBorder">Determines if the current mouse position is in the right element border.</param>
		protected override void OnElementAdjustmentStart(bool isUpDownAdjustment, 
			bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, 
			bool initialLeftRightAdjustmentPointInRightBorder)
		{
			// Reset last delta
			this.lastDelta = -1;

			// lastDelta is reset before the base starts the drag, so the first OnNewDeltaX of each
			// drag applies its full value.
			base.OnElementAdjustmentStart (isUpDownAdjustment, initialUpDownAdjustmentPointInBottomBorder, 
				isLeftRightAdjustment, initialLeftRightAdjustmentPointInRightBorder);
		}

		#region Unused methods

		/// <summary>
		/// Determines if the element DrawBorders
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns>true</returns>
		/// <remarks>
		/// <p class="body">Clients should not call this method as it is used internally to provide desired behavior.</p>
		/// </remarks>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			return true;
		}

		/// <summary>
		/// Called when the element gets doubled clicked on
		/// </summary>
		/// <param name="adjustableArea">Determines if te doubleclick started in an adjustable area</param>
		/// <remarks>
		/// <p class="body">
		/// Clients should not call this method as it is used internally to provide desired behavior.
		/// </p>
		/// </remarks>
		protected override void OnDoubleClick(bool adjustableArea)
		{
			// If the adjustableArea flag is true then fire the event BeforeAutoSizePanel.
			// Only autosize if the panel is adjustable, 
			// otherwise doubleclicking in non-adjustable area of the splitter will end up
			// autosizing this panel.
			//
			if ( adjustableArea && this.Adjustable )
			{
				UltraStatusBar statusBar = this.UltraStatusBar;
				UltraStatusPanel panel = this.Panel;

				if ( null != statusBar && null != panel ) 
				{
					CancelablePanelEventArgs ea = new CancelablePanelEventArgs( panel );

					statusBar.FireEvent( StatusBarEventIds.BeforeAutoSizePanel, ea );
					
					if ( !ea.Cancel )
					{
						// Width is set from AutoSizeWidth only if no BeforeAutoSizePanel handler
						// cancelled; AfterAutoSizePanel fires only then.
						panel.Width = panel.AutoSizeWidth;

					    statusBar.FireEvent( StatusBarEventIds.AfterAutoSizePanel, new PanelEventArgs( panel ) );
					}
				}
			}

			base.OnDoubleClick( adjustableArea );
		}

		/// <summary>
		/// Empty method
		/// </summary>
		/// <param name="drawParams"></param>
		/// <remarks>
		/// <p class="body">
		/// Clients should not call this method as it is used internally to provide desired behavior.
		/// </p>
		/// </remarks>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{

		}

        /// <summary>
        /// Overriden. Does nothing.
        /// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
        }

		/// <summary>
		/// Determines whether or not the panel adjustment can start
		/// </summary>
		/// <param name="e">Event args containing the necessary information to perform the check</param>
		/// <returns>True if the adjustment will begin, otherwise false</returns>
		protected override bool CanStartAdjustment(System.Windows.Forms.MouseEventArgs e)
		{
			UltraStatusBar statusBar = this.UltraStatusBar;
			UltraStatusPanel panel = this.Panel;

			if ( null == statusBar || null == panel )
				return false;

			// signal a BeforeDragResize event and let
			// consumers have a chance to cancel the operation
			CancelablePanelEventArgs ea = new CancelablePanelEventArgs( panel );

			// BeforeDragResize handlers can veto the drag by setting Cancel.
			statusBar.FireEvent( StatusBarEventIds.BeforeDragResize, ea );

			return !ea.Cancel;
		}
		#endregion Unused methods
	}
}
