/*
 * PopupControlBase is the base control that hosts a popup's main UI element, routes mouse input to
 * the toolbars manager, and can animate the popup's first appearance. When animation is resolved
 * as supported, the first paint after showing renders the element and its UltraControlBase
 * children into one bitmap, hides those children, picks a style and starts a timer. Each tick
 * resizes the drop-down through the menu agent, offsets this control so its bottom-right part
 * shows, and forces a paint that draws the bitmap. After the last step, the timer and bitmap are
 * released, the agent's animation flag is cleared, the children are shown again, and the drop-down
 * returns to full size with drop shadows. AddRemoveButtonsPopupControl is a concrete subclass that
 * creates its element lazily.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Security.Permissions;


namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A class that serves as the base for the PopupControl.
    /// </summary>
    [System.ComponentModel.ToolboxItem( false )]
    public abstract partial class PopupControlBase : UltraControlBase, IUltraControl
    {
        #region protected ControlUIElementBase GetControlUIElement();
        /// <summary>
        /// Returns the main UI element of the control.
        /// </summary>
        protected internal abstract ControlUIElementBase GetControlUIElement();
        #endregion

        #region Private Vars

        /// <summary>
        /// Cached main element, filled once by the ControlUIElement getter from
        /// GetControlUIElement.
        /// </summary>
        private ControlUIElementBase		mainElement     = null;
        private MenuAgentBase				menuAgent       = null;

        /// <summary>
        /// Starts true so only the first paint after creation animates; OnPaint clears it as the
        /// animation begins, and the Dock setter ignores changes while it is still set.
        /// </summary>
        private bool                        animateNextPaint        = true;

        /// <summary>
        /// One-based step counter, advanced after each timer-driven paint; the animation ends once
        /// it passes animationStepTotal.
        /// </summary>
        private int                         animationStepCurrent    = 1;
        private int                         animationStepTotal      = 1;
        /// <summary>
        /// Timer interval in milliseconds; InitializeMenuAnimationVariables replaces this default
        /// for each style it knows.
        /// </summary>
        private int							animationTimerInterval	= 15;

		/// <summary>
		/// Snapshot of the whole popup that every animation step draws; AnimationCleanup disposes
		/// it.
		/// </summary>
		private Bitmap						animationImage			= null;

        /// <summary>
        /// Style in effect for this animation; a manager style of Random is turned into a value
        /// from GetNextRandomNumber.
        /// </summary>
        private MenuAnimationStyle          animationStyle          = MenuAnimationStyle.None;
        private Timer                       animationTimer          = null;

        private Rectangle					animationSourceRect     = Rectangle.Empty;
        /// <summary>
        /// Its size becomes the drop-down size on each tick, and it also sets how far the control
        /// is shifted up and left.
        /// </summary>
        private Rectangle					animationDestRect       = Rectangle.Empty;

        private Size						initialSize             = Size.Empty;

		/// <summary>
		/// True only while AnimationTimerTick runs, so OnPaint can tell timer-driven paints from
		/// other paint requests.
		/// </summary>
		private bool						inAnimationTimerTick	= false;

        #endregion Private Vars

        #region Constructor

        /// <summary>
        /// Sets the control styles first, then stores the agent; ToolbarsManager reads through
        /// MenuAgent, so the agent must be assigned before the font is taken from the manager.
        /// </summary>
        internal PopupControlBase( MenuAgentBase menuAgent )
		{
            this.InitControlStyles();

            this.menuAgent = menuAgent;

			Debug.Assert( this.ToolbarsManager != null );
			if ( null != this.ToolbarsManager )
				this.Font = this.ToolbarsManager.MenuFont;
		}

        #endregion Constructor

        #region Base Overrides

        #region CreateAccessibilityInstance

        protected override AccessibleObject CreateAccessibilityInstance()
        {
            // Exposes the popup to accessibility clients with the MenuPopup role, using the nested
            // accessible object.
            return new PopupControlAccessibleObject( this );
        }

        #endregion //CreateAccessibilityInstance

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Releases the animation timer and bitmap only on an explicit dispose, not from a
            // finalizer.
            if (disposing == true)
                this.AnimationCleanup();
            
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Dock
		public override DockStyle Dock 
		{
            get
            {
                return base.Dock;
            }
            set
            {
                // Dock changes are dropped while a first-paint animation is still pending; the
                // final step sets Dock to Fill after animateNextPaint has been cleared, so that
                // assignment goes through.
                if ( this.SupportsAnimationResolved && this.animateNextPaint )
                    return;

                base.Dock = value;
            }
        }
        #endregion Dock

        #region OnMouseDown
        protected override void OnMouseDown( MouseEventArgs e )
        {
            // Every mouse down clears the manager's left-button flag before the press is handled.
            this.ToolbarsManager.LeftButtonDownOnMenuItem = false;

            // During customization the press goes to the manager's customizing handler instead of
            // normal element handling.
            if ( this.ToolbarsManager.Customizing )
            {
                this.ToolbarsManager.ProcessMenuMouseDownWhileCustomizing      
                    ( this.ControlElement, e );
            }
            else
            {
                base.OnMouseDown( e );

                // Releases mouse capture when no element took it during base handling.
                if ( null == ControlUIElementBase.ControlElementWithMouseCapture )
                    this.Capture = false;
            }
        }
        #endregion OnMouseDown

        #region OnMouseUp
		
        protected override void OnMouseUp( MouseEventArgs e )
        {
            base.OnMouseUp( e );

            // Clears the flag after base handling, so handlers run by the base call still see its
            // earlier value.
            this.ToolbarsManager.LeftButtonDownOnMenuItem = false;
        }

        #endregion OnMouseUp

        #region OnPaint
        protected override void OnPaint( System.Windows.Forms.PaintEventArgs pe )
        {
            // if this is the case, then we have just been through an animation step. Let's do
            // anything we need to do, and then get on with it. The animation is over if we are
            // in the last step
            if ( null != this.animationTimer && this.animationTimer.Enabled )
            {
				// Paint requests that do not come from the animation timer are ignored
				// while animating - the timer tick will do the painting.
				if(this.inAnimationTimerTick == false)
					return;

                // Draws this step from the snapshot, then advances the counter; with 10 steps,
                // paints run for steps 1 through 10, and the counter reaching 11 ends the
                // animation.
                this.PerformNextAnimationStep( pe );

                this.animationStepCurrent++;

                if ( this.animationStepCurrent > this.animationStepTotal )
                {							
                    // Stops further ticks before cleanup disposes the timer.
                    this.AnimationTimer.Enabled = false;

                    // this will clean up things like the animation timer and animation
                    // images
                    this.AnimationCleanup( );   

                    // unset the animation names
                    this.ResetOwnerAnimationStatus( );

                    // make our child controls visible again
					foreach (Control c in this.Controls)
                    {
                        // Shows again the children that were hidden when the snapshot was taken.
                        if ( c is UltraControlBase )
                            c.Visible = true;
                    }

                    // restore the size now that we are done (this also will recompute
                    // the shadow regions)
                    this.Location = new Point ( 0, 0 );
                    
                    // Returns the drop-down to the control's full size, replacing the partial size
                    // set by the last tick.
                    this.MenuAgent.ResizeDropDown( this.Size );
                    
                    // and restore the docking, since the animation may have messed things up
                    this.Dock = DockStyle.Fill;

                    // Paints normally now that the control is docked to Fill and at its full size.
                    base.OnPaint( pe );

                    // Drop shadows are created only after the animation; the animated path never
                    // creates them during steps.
                    this.MenuAgent.CreateDropShadows();
                }
            }
            else if ( !this.animateNextPaint || !this.SupportsAnimationResolved )
            {
                // If we can't animate, then set the appropriate AlphaBlendMode property
                // based on the toolbars manager.
                if (this.ToolbarsManager.AlphaBlendMode != this.AlphaBlendMode)
                    this.AlphaBlendMode = this.ToolbarsManager.AlphaBlendMode;

                // Covers popups that cannot animate and every paint after an animation, since
                // ResetOwnerAnimationStatus makes SupportsAnimationResolved false.
                base.OnPaint( pe );
                
                this.MenuAgent.CreateDropShadows();
            }
            else
            {
                // animate only on the first paint after we show the control
                this.animateNextPaint = false;
                
                // the animation images should be the same size as the popup control
                this.animationImage = new Bitmap ( this.Size.Width, this.Size.Height );

                // Get the Graphics object for the image. Draw the UIElement

                Graphics    gr = Graphics.FromImage( this.animationImage );
				// Renders the main element into the snapshot over the control's full bounds, using
				// the manager's alpha blend mode.
				this.ControlUIElement.Draw(gr, new Rectangle(0, 0, this.Size.Width, this.Size.Height), false, this.ToolbarsManager.AlphaBlendMode);
                
                // Each UltraControlBase child is drawn into its own bitmap and composited at its
                // location; for example, a 100x30 child at (4, 20) lands on that same area of the
                // snapshot.
                foreach ( Control c in this.Controls )
                {
                    if ( c is UltraControlBase )
                    {
                        Bitmap      popupChildControlImage = new Bitmap ( c.Size.Width, c.Size.Height );

                        Graphics    popupChildControlGr = Graphics.FromImage ( popupChildControlImage );

                        ((IUltraControlElement)c).MainUIElement.Draw( popupChildControlGr,
                            new Rectangle ( 0, 0, c.Size.Width, c.Size.Height),
                            false, 0 );

                        // draw the popup child control over the general UIE
                        gr.DrawImageUnscaled( popupChildControlImage,
                            c.Location.X, c.Location.Y, c.Size.Width, c.Size.Height );

                        // Frees the per-child bitmap and graphics right after compositing, because
                        // one pair is created for each child.
                        popupChildControlImage.Dispose( );
                        popupChildControlGr.Dispose( );

                        // hide the child control while animating
                        c.Visible = false;
                    }
                }

                gr.Dispose( );

                // The style must be set before InitializeMenuAnimationVariables, which chooses the
                // step count and interval from animationStyle.
                this.EstablishMenuAnimationStyle( );

                // if we are using the Random style, establish what the random style is
                // set the animation vars like timer etc
                this.InitializeMenuAnimationVariables( );

                // Restarts counting from the first step before the timer runs.
                this.animationStepCurrent = 1;

                // setup the timer and start it
                this.AnimationTimer.Interval = this.animationTimerInterval;
                // This paint draws nothing itself; the first visible frame comes from the first
                // timer tick.
                this.AnimationTimer.Enabled = true;
            }
        }
        #endregion OnPaint

        #endregion Base Overrides

        #region MainElement

        /// <summary>
        /// Return the primary uielement associated with this control
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get 
            {
                // Created on first access only, so every caller gets the same element instance.
                if ( this.mainElement == null )
                    this.mainElement = this.GetControlUIElement();

                return this.mainElement;
            }
        }

        #endregion MainElement

        #region ControlElement
        internal ControlUIElementBase ControlElement
        {
            get
            {
                return this.ControlUIElement;
            }
        }
        #endregion ControlElement

        #region InitialSize

        protected internal virtual Size InitialSize
        {
            get
            {
                // An animating popup reports a zero initial size so the drop-down starts empty and
                // grows with each step; otherwise it uses the current size.
                if ( this.SupportsAnimationResolved )
                    return new Size(0, 0);
                
                return this.Size;
            }
        }

        #endregion InitialSize

        #region MenuAgent

        /// <summary>
        /// The MenuAgent associated with this PopupContainer
        /// </summary>
        internal MenuAgentBase MenuAgent
        {
            get
            {
                return this.menuAgent;
            }
        }

        #endregion MenuAgent

        #region SupportsAnimation
        /// <summary>
        /// Indicates whether or not this control supports animation.
        /// </summary>
        protected internal virtual bool SupportsAnimation
        {
            get
            {
                // The base class opts out; subclasses override this to allow animation.
                return false;
            }
        }
        #endregion SupportsAnimation

        #region SupportsAnimationResolved
        internal bool SupportsAnimationResolved
        {
            get
            {
                // All four conditions must hold; any one failing makes OnPaint take the plain
                // painting path.
                return this.SupportsAnimation && 
						this.IsAnimationActiveOnPopupToolOwner &&
                           this.ToolbarsManager.MenuAnimationEnabled &&
                    this.ToolbarsManager.MenuAnimationStyle != MenuAnimationStyle.None;
            }
        }
        #endregion SupportsAnimationResolved

        #region ToolbarsManager
        internal UltraToolbarsManager ToolbarsManager
        {
            get
            {
                return this.MenuAgent.ToolbarsManager;
            }
        }
        #endregion ToolbarsManager

		#region AnimationTimer
		private Timer AnimationTimer
		{
			get
			{
				if ( null == this.animationTimer )
				{
					// Created on first use, disabled, with the tick handler attached; because
					// AnimationCleanup disposes the timer and clears the field, a later access
					// builds a fresh one.
					this.animationTimer = Utilities.CreateTimer( );

					this.animationTimer.Enabled = false;
					this.animationTimer.Tick += new EventHandler( this.AnimationTimerTick );
				}

				return this.animationTimer;
			}
		}

		#endregion

		#region IsAnimationActiveOnPopupToolOwner

		protected internal virtual bool IsAnimationActiveOnPopupToolOwner
		{ 
			get 
			{
				// This flag lives on the menu agent, and ResetOwnerAnimationStatus clears it when
				// the animation finishes.
				return this.MenuAgent.IsMenuAnimationActive;
			}
		}

		#endregion IsAnimationActiveOnPopupToolOwner

		#region Methods

        #region InitControlStyles
        /// <summary>
        /// The popup cannot be selected and is not a tab stop, so it does not take focus;
        /// ResizeRedraw repaints it whenever its size changes.
        /// </summary>
        protected void InitControlStyles()
        {
            // set the styles
            this.SetStyle( ControlStyles.Selectable, false );
            this.SetStyle( ControlStyles.ContainerControl, true );
            this.SetStyle( ControlStyles.DoubleBuffer, false );
            this.SetStyle( ControlStyles.ResizeRedraw, true );
            this.SetStyle( ControlStyles.UserMouse, true );
            this.SetStyle( ControlStyles.StandardClick, true );
            this.SetStyle( ControlStyles.StandardDoubleClick, true );
            this.SetStyle( ControlStyles.FixedHeight, true );
            this.SetStyle( ControlStyles.FixedWidth, true );

            this.TabStop = false;            
        }
        #endregion InitControlStyles

		internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
		{
			// Skips notification once the control is disposed or being disposed.
			if(this.IsDisposed || this.Disposing)
				return;

			this.AccessibilityNotifyClients(accEvent, childID);
		}

		#region AnimationCleanup
		/// <summary>
		/// The timer part can run more than once, since the field is cleared after the timer is
		/// disposed.
		/// </summary>
		private void AnimationCleanup( )
        {
            if ( null != this.animationTimer )
            {
                this.animationTimer.Enabled = false;
                // Detaching before disposal keeps a pending tick from reaching this control
                // through the handler.
                this.animationTimer.Tick -= new EventHandler( this.AnimationTimerTick );
                
                this.animationTimer.Dispose( );
                this.animationTimer = null;
            } 

            if ( null != this.animationImage )
                this.animationImage.Dispose( );
        }
        #endregion AnimationCleanup
        
        #region AnimationTimerTick
        private void AnimationTimerTick( object source, EventArgs e )
        {
			// Ignores ticks that arrive after the timer has been disabled.
			if(this.AnimationTimer.Enabled == false)
				return;

			// Marks this paint as timer-driven; the finally block clears the flag even if a step
			// throws.
			this.inAnimationTimerTick = true;

			try
			{
				this.SetRectsForNextAnimation();    

				// The drop-down takes the size of this step's rectangle.
				this.MenuAgent.ResizeDropDown(this.animationDestRect.Size);

				// Shifts the control up and left so its bottom-right part fills the drop-down; a
				// 200x300 control with a 200x75 destination sits at (0, -225).
				this.Location = new Point ( this.animationDestRect.Width - this.Size.Width,
					this.animationDestRect.Height - this.Size.Height);          

				// Repaint (this will result in a "next animation step");
				this.Invalidate();

				try
				{
					// A fade sets the form's opacity to step over total, so step 3 of 10 gives
					// 0.3, and the last step gives 1.0.
					if (this.animationStyle == MenuAnimationStyle.Fade)
					{
						try
						{
							// Changing form opacity asserts the all-windows UI permission; if that
							// raises a SecurityException, the fade goes on without changing
							// opacity.
							UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );
							permission.Assert();

							Form f = this.FindForm();

							if (f != null && f.Disposing==false && f.IsDisposed==false)
							{
								if (this.animationStepCurrent >= this.animationStepTotal)
									f.Opacity = 1.0;
								else
								{
									f.Opacity = (double)Convert.ToDouble(this.animationStepCurrent) / Convert.ToDouble(this.animationStepTotal);
								}
							}
						}
						catch ( System.Security.SecurityException )
						{
						}
					}

					// Forces the pending paint to run now, while inAnimationTimerTick is still
					// true, so OnPaint treats it as an animation step; an ObjectDisposedException
					// thrown because the control was disposed mid-animation is swallowed.
					this.Update();
				}
				catch (System.ObjectDisposedException)
				{
				}
			}
			finally
			{
				this.inAnimationTimerTick = false;
			}
        }
        #endregion AnimationTimerTick

        #region EstablishMenuAnimationStyle
        private void EstablishMenuAnimationStyle( )
        {
            // Fade, Slide and Unfold are copied as they are, and Random draws a value between 2
            // and 5 from the manager; any other manager style leaves animationStyle unchanged.
            switch ( this.ToolbarsManager.MenuAnimationStyle )
            {
                case MenuAnimationStyle.Fade:                    
                    this.animationStyle = MenuAnimationStyle.Fade;
                    break;

                case MenuAnimationStyle.Random:                    
                    this.animationStyle = (MenuAnimationStyle)this.ToolbarsManager.GetNextRandomNumber( 2, 5 );
                    break;

                case MenuAnimationStyle.Slide:                    
                    this.animationStyle = MenuAnimationStyle.Slide;
                    break;

                case MenuAnimationStyle.Unfold:                    
                    this.animationStyle = MenuAnimationStyle.Unfold;
                    break;
            }

        }
        #endregion EstablishMenuAnimationStyle
        
        #region InitializeMenuAnimationVariables
		/// <summary>
		/// Sets the step count and tick interval; for example, a fade runs 10 steps at 24 ms, about
		/// 240 ms. XP and 2003 styles use 12 steps at 15 ms for slide and unfold; otherwise a slide
		/// takes 10 steps at 16 ms and an unfold 15 steps at 15 ms.
		/// </summary>
		private void InitializeMenuAnimationVariables( )
        {
            switch ( this.animationStyle )
            {
                case MenuAnimationStyle.Fade:
                    this.animationStepTotal = 10;
                    this.animationTimerInterval = 24;
                    break;

                case MenuAnimationStyle.Random:
                case MenuAnimationStyle.Slide:
					if (this.ToolbarsManager.IsXpOr2003Style)
					{
						this.animationStepTotal = 12;
						this.animationTimerInterval = 15;
					}
					else
					{
						this.animationStepTotal = 10;
						this.animationTimerInterval = 16;
					}

					break;

                case MenuAnimationStyle.Unfold:
					if (this.ToolbarsManager.IsXpOr2003Style)
					{
						this.animationStepTotal = 12;
						this.animationTimerInterval = 15;
					}
					else
					{
						this.animationStepTotal = 15;
						this.animationTimerInterval = 15;
					}
                    break;
            }
        }
        #endregion InitializeMenuAnimationVariables

        #region PerformNextAnimationStep
        /// <summary>
        /// All three step methods draw the whole snapshot at the origin; how the steps look differs
        /// only through the drop-down size and control offset set in the tick.
        /// </summary>
        private void PerformNextAnimationStep( System.Windows.Forms.PaintEventArgs pe )
        {
            switch( this.animationStyle )
            {
                case MenuAnimationStyle.Fade:
                    this.PerformNextFadeAnimationStep( pe );
                    break;

                // Don't need to do anything extra for slide. We've already
                // figured out how to move the window.
                case MenuAnimationStyle.Random:
                case MenuAnimationStyle.Slide:
                    this.PerformNextSlideAnimationStep( pe );
                    break;
                
                case MenuAnimationStyle.Unfold:                  
                    this.PerformNextUnfoldAnimationStep( pe );
                    break;
            }
        }
        #endregion PerformNextAnimationStep

        #region PerformNextFadeAnimationStep
        private void PerformNextFadeAnimationStep( System.Windows.Forms.PaintEventArgs pe )
        {
			// The snapshot is drawn only when the control sits on a form.
			Form f = this.FindForm();

            if ( null != f )
            {
                Rectangle clipRect = new Rectangle ( new Point ( 0, 0 ), this.Size );

                pe.Graphics.DrawImage ( this.animationImage, clipRect, clipRect,
                    GraphicsUnit.Pixel );
            }

        }
        #endregion PerformNextFadeAnimationStep

        #region PerformNextSlideAnimationStep
        private void PerformNextSlideAnimationStep( System.Windows.Forms.PaintEventArgs pe )
        {
            // Just BitBLt the whole menu.
            Rectangle clipRect = new Rectangle ( new Point ( 0, 0 ), this.Size );
            pe.Graphics.DrawImage ( this.animationImage, clipRect, clipRect,
                                   GraphicsUnit.Pixel );
        }
        #endregion PerformNextSlideAnimationStep
        
        #region PerformNextUnfoldAnimationStep
        private void PerformNextUnfoldAnimationStep( System.Windows.Forms.PaintEventArgs pe )
        {
            Rectangle clipRect = new Rectangle ( new Point ( 0, 0 ), this.Size );

            pe.Graphics.DrawImage ( this.animationImage, clipRect, clipRect,
                GraphicsUnit.Pixel );
        }
        #endregion PerformNextUnfoldAnimationStep
        
        #region ResetOwnerAnimationStatus
        private void ResetOwnerAnimationStatus( )
        {
            // Clearing the agent's flag makes SupportsAnimationResolved false, so later paints
            // skip animation.
            this.MenuAgent.IsMenuAnimationActive = false;
        }
        #endregion ResetOwnerAnimationStatus
        
        #region SetRectsForNextAnimation
        /// <summary>
        /// Random is handled like Slide here, as it is in PerformNextAnimationStep.
        /// </summary>
        private void SetRectsForNextAnimation( )
        {
            switch ( this.animationStyle )
            {
                case MenuAnimationStyle.Fade :
                    this.SetRectsForNextFadeAnimation( );
                    break;

                case MenuAnimationStyle.Random:
                case MenuAnimationStyle.Slide:
                    this.SetRectsForNextSlideAnimation( );
                    break;

                case MenuAnimationStyle.Unfold:
                    this.SetRectsForNextUnfoldAnimation( );
                    break;
            }

        }
        #endregion SetRectsForNextAnimation

        #region SetRectsForNext...Animation

        // Each step sets the part of the popup that the drop-down shows next: the tick sizes the
        // drop-down to animationDestRect and offsets the control so its bottom right part shows.

        private void SetRectsForNextFadeAnimation( )
        {
            // A fade shows the whole popup at every step; the opacity grows instead.
            this.animationDestRect = new Rectangle( Point.Empty, this.Size );
            this.animationSourceRect = this.animationDestRect;
        }

        /// <summary>
        /// For example, a height of 300 at step 3 of 12 gives 75; the minimum of 1 keeps the
        /// drop-down from collapsing on early steps.
        /// </summary>
        private void SetRectsForNextSlideAnimation( )
        {
            // A slide grows the height by one step's share.
            int height = this.Size.Height * this.animationStepCurrent / Math.Max( 1, this.animationStepTotal );
            this.animationDestRect = new Rectangle( 0, 0, this.Size.Width, Math.Max( 1, height ) );
            // The source is the bottom strip of the control, matching the part that the tick's
            // offset makes visible.
            this.animationSourceRect = new Rectangle( 0, this.Size.Height - this.animationDestRect.Height, this.animationDestRect.Width, this.animationDestRect.Height );
        }

        private void SetRectsForNextUnfoldAnimation( )
        {
            // An unfold grows the width and the height together.
            int width = this.Size.Width * this.animationStepCurrent / Math.Max( 1, this.animationStepTotal );
            // For example, a 200x300 control at step 6 of 12 gives 100x150, so the tick places the
            // control at (-100, -150).
            int height = this.Size.Height * this.animationStepCurrent / Math.Max( 1, this.animationStepTotal );
            this.animationDestRect = new Rectangle( 0, 0, Math.Max( 1, width ), Math.Max( 1, height ) );
            this.animationSourceRect = new Rectangle( this.Size.Width - this.animationDestRect.Width, this.Size.Height - this.animationDestRect.Height,
                this.animationDestRect.Width, this.animationDestRect.Height );
        }

        #endregion SetRectsForNext...Animation
        #endregion Methods

		/// <summary>
		/// Accessible object that reports the popup as a menu popup and passes hit tests through to
		/// its main element.
		/// </summary>
		private class PopupControlAccessibleObject : Control.ControlAccessibleObject
		{
			private PopupControlBase popupControl;
			private AccessibleObject mainElementAccessibleObject;

			internal PopupControlAccessibleObject(PopupControlBase popupControl) : base(popupControl )
			{
				popupControl.AccessibleRole = AccessibleRole.MenuPopup;
				this.popupControl = popupControl;
				// Wraps the control's main element so hit tests can reach the element tree.
				AccessibleObjectWrapper wrapper = new UIElementAccessibleObject(popupControl.GetControlUIElement(), 
					AccessibleRole.MenuPopup);

				this.mainElementAccessibleObject = wrapper.AccessibleObject;
			}

			public override AccessibleObject HitTest(int x, int y)
			{
				// When only the control itself or nothing is hit, the hit test is retried on the
				// main element's accessible object.
				AccessibleObject ret = base.HitTest (x, y);

				// There is only one child. If the root control is hit, return it.
				if (ret == this || ret == null)
					ret = this.mainElementAccessibleObject.HitTest(x,y);

				return ret;
			}

		}
    }

	#region AddRemoveButtonsPopupControl
	/// <summary>
	/// A popup control for QuickCustomize
	/// </summary>
	internal sealed class AddRemoveButtonsPopupControl : PopupControlBase
	{

		#region Private Vars

		/// <summary>
		/// Element cache separate from the base class's cache; the base getter also receives this
		/// instance through GetControlUIElement.
		/// </summary>
		private AddRemoveButtonsPopupControlUIElement mainElement = null;

		#endregion 

		#region Constructor

		internal AddRemoveButtonsPopupControl( AddRemoveButtonsAgent agent ) : base( agent ) { }

		#endregion Constructor

		#region Base Overrides
		/// <summary>
		/// Built on first call, so the base class and the accessible object share the same element.
		/// </summary>
		protected internal override ControlUIElementBase GetControlUIElement()
		{
			if ( null == this.mainElement)
				this.mainElement = new AddRemoveButtonsPopupControlUIElement( this );

			return this.mainElement;
		}
		#endregion //Base Overrides

		#region Properties

		internal AddRemoveButtonsAgent AddRemoveButtonsAgent
		{
			// Cast with as, giving null when the agent is of another type.
			get{ return this.MenuAgent as AddRemoveButtonsAgent; }
		}

		internal UltraToolbar Toolbar
		{
			// Reaches the toolbar through the agent's quick-customize tool.
			get{ return this.AddRemoveButtonsAgent.QuickCustomizeTool.Toolbar; }
		}

		#endregion Properties

	}
	#endregion AddRemoveButtonsPopupControl
}
