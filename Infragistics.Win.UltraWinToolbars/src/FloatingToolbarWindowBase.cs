#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	using System.Drawing.Printing;

	/// <summary>
	/// Base form that hosts a floating toolbar.
	/// </summary>
	public class FloatingToolbarWindowBase : System.Windows.Forms.Form, IUltraControlElement
	{
		#region Constants

		/// <summary>
		/// Opacity never fades below this floor while the mouse is away, so the toolbar always
		/// stays partly visible.
		/// </summary>
		internal const double MINIMUM_OPACITY	= 0.31;

		/// <summary>
		/// Fade-out step per tick. With a 50 ms tick, going from 1.0 to 0.31 takes 35 ticks, about
		/// 1.75 seconds.
		/// </summary>
		internal const double FADE_OUT_DELTA	= 0.02;

		/// <summary>
		/// Fade-in step per tick, much larger than the fade-out step. From 0.31 it needs 3 ticks
		/// (0.54, 0.77, 1.0 after clamping), about 150 ms.
		/// </summary>
		internal const double FADE_IN_DELTA		= 0.23;

		#endregion // Constants

		#region Instance Variables

		/// <summary>
		/// Container for misc objects.
		/// </summary>
		private System.ComponentModel.Container components;
		private UltraToolbar			toolbar;
		private UltraToolbarsDockArea	dockArea;
		private System.Windows.Forms.Timer fadeTimer;
		private FloatingToolbarUIElement		element;

		/// <summary>
		/// Set on mouse enter and cleared on mouse leave. It decides whether each timer tick fades
		/// in or fades out.
		/// </summary>
		private bool isMouseOver;
		/// <summary>
		/// Records that opacity was forced to the minimum during a drag, so the first check after
		/// the drag restores full opacity once.
		/// </summary>
		private bool isDraggingTranslucent;

		private int lastMouseOverTickCount;
		private int lastMouseDownTickCount;

		#endregion // Instance Variables

		#region Constructor/Destructor

		#region FloatingToolbarWindowBase

		/// <summary>
		/// The toolbar and its ToolbarsManager must both be non-null, or the constructor throws
		/// before any window state is built.
		/// </summary>
		internal FloatingToolbarWindowBase( UltraToolbar toolbar ) : base()
		{
			this.components = null;
			this.toolbar	= null;
			this.dockArea	= null;
			this.fadeTimer	= null;
			this.element	= null;

			this.isMouseOver			= false;
			this.isDraggingTranslucent	= false;
			this.lastMouseOverTickCount = 0;
			this.lastMouseDownTickCount = 0;

			if( toolbar == null )
				throw new NullReferenceException( SR.GetString( "LE_V2_Exception_4" ) );

			if( toolbar.ToolbarsManager == null )
				throw new NullReferenceException( SR.GetString( "LE_V2_Exception_5" ) );

			this.SuspendLayout();

			this.components = new System.ComponentModel.Container();

			this.toolbar = toolbar;

			this.Font = UltraToolbarsManager.FloatingCaptionFont;

			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.ContainerControl, true );
			this.SetStyle( ControlStyles.DoubleBuffer, true );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			this.SetStyle( ControlStyles.UserMouse, true );
			this.SetStyle( ControlStyles.FixedHeight, true );
			this.SetStyle( ControlStyles.FixedWidth, true );
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );

			this.ControlBox			= false;
			this.FormBorderStyle	= System.Windows.Forms.FormBorderStyle.None;
			this.HelpButton			= false;
			this.MaximizeBox		= false;
			this.MinimizeBox		= false;
			this.ShowInTaskbar		= false;		
			this.TopLevel			= true;
			this.Visible			= false;			
			
			// Only the partial-trust base sets a minimum size: three caption buttons plus 6 pixels
			// wide, and caption, padding and one default tool high.
			if ( !this.IsFullTrust )
			{
				System.Drawing.Size size= SystemInformation.ToolWindowCaptionButtonSize;
				System.Drawing.Size minSize = new System.Drawing.Size(
					size.Width * 3 + 6,
					ToolbarsManager.FloatingToolbarCaptionHeight + 
					5 +
					ToolBase.DEFAULT_TOOL_HEIGHT +
					3 );

				// The minimum size is at least the size of the caption.
				this.MinimumSize = minSize;
			}
			// Sizing needs the toolbar field set above, and it runs before the location is taken
			// from the manager.
			this.SetWindowSize();

			this.Location = this.toolbar.ToolbarsManager.GetFloatingWindowLocation( this.toolbar );
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;


			this.dockArea							= new UltraToolbarsDockArea(DockedPosition.Floating);
			this.dockArea.SuspendLayout();
			this.dockArea.Name					= "DockArea";
			this.dockArea.ToolbarsManager			= this.toolbar.ToolbarsManager;
			
			// Padding must be set before the dock area is added so that, once docked, it sits
			// below the caption area.
			this.SetDockPadding();

			this.Controls.Add( this.dockArea );

			// The window is owned by the form that hosts the manager, or by that form's
			// MdiParent if there is one, so it is layered above it without being bound
			// by its borders.
			//
			UltraToolbarsManager toolbarsManager = this.toolbar.ToolbarsManager;
			System.Windows.Forms.Form parentForm = toolbarsManager.FindForm();

			if (null != parentForm )
			{
				if ( null != parentForm.MdiParent )
					this.Owner = parentForm.MdiParent;
				else
					this.Owner = parentForm;
			}

			// The window copies the owner's TopMost so it is not hidden behind an owner that is
			// always on top.
			if ( null != this.Owner && true == this.Owner.TopMost )
				this.TopMost = true;

			
			this.dockArea.ResumeLayout(false);

			this.ResumeLayout( false );

			// Runs after layout resumes so the manager can enable its shared fade timer now that
			// this window exists.
			this.toolbar.ToolbarsManager.CheckFloatingToolbarFadeTimerState();
		}

		#endregion // FloatingToolbarWindowBase

		#endregion // Constructor/Destructor

		#region Overridden Properties

		#region Cursor
		/// <summary>
		/// Gets the cursor that is displayed when the mouse pointer is over the control.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				if( this.UIElement != null )
				{
					// A cursor supplied by the element under the mouse takes precedence. The
					// form's own cursor is used only when none is supplied.
					System.Windows.Forms.Cursor currentCursor = this.UIElement.CurrentCursor;
					if( null != currentCursor )
					{
						return currentCursor;
					}
				}
				return base.Cursor;
			}
		}
		#endregion //Cursor

		#endregion // Overridden Properties

		#region Overridden Methods

		#region Dispose

		/// <summary>
		/// Releases the resources used by the <see cref="FloatingToolbarWindowBase"/>.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( null != this.fadeTimer )
				{
					// The timer is stopped and its handler detached before disposal, so no tick
					// can reach a disposed form.
					this.fadeTimer.Enabled = false;
					this.fadeTimer.Tick -= new System.EventHandler( this.OnFadeTimer );
					this.fadeTimer.Dispose();
					this.fadeTimer = null;
				}

				// Clean up any resources being used.
				if( this.components != null )
					this.components.Dispose();
			}

			base.Dispose( disposing );

			// Force the disposal of the icon the form creates internally
			// when no icon is specified.
			this.DisposeFormIcon();
		}

		#endregion // Dispose

		#region OnMouseDown

		/// <summary>
		/// Overriden. This method is invoked when the user clicks the mouse over the control.
		/// </summary>
		/// <param name="e">A <see cref="System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			// In customize mode a double click on the caption area is processed here.
			int tickCount = Environment.TickCount;

			// Two presses within the system double-click time count as a double click. This path
			// is taken only while customizing.
			if (this.toolbar.ToolbarsManager.Customizing &&
				tickCount - this.lastMouseDownTickCount <= SystemInformation.DoubleClickTime)
			{
				FloatingToolbarCaptionAreaUIElement area = 
					this.UIElement.GetDescendant(typeof(FloatingToolbarCaptionAreaUIElement)) 
					as FloatingToolbarCaptionAreaUIElement;

				if (area != null && area.Contains(new Point(e.X, e.Y)))
				{
					area.ProcessDoubleClick();
					// The second press is consumed here, so lastMouseDownTickCount keeps the first
					// press's time.
					return;
				}
			}

			this.lastMouseDownTickCount = tickCount;

			if ( this.toolbar.ToolbarsManager.Customizing && this.toolbar.ToolbarsManager.ProcessToolbarMouseDownWhileCustomizing( this.UIElement, e ) )
			{
				// since we are in customize mode and since ProcessToolbarMouseDownWhileCustomizing
				// returns true only if in customize mode, return now.  We want to handle
				// the mouse down fully in this case.
				return;
			}

			// Clicking raises the window above other windows but does not leave it topmost.
			this.MakeTopWindow();

			base.OnMouseDown (e);
		}

		#endregion // OnMouseDown

		#region OnMouseEnter

		/// <summary>
		/// Overriden. This method is invoked when the mouse enters the control.
		/// </summary>
		/// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void OnMouseEnter(EventArgs e)
		{
			this.isMouseOver = true;
			// Recomputes the fade state at once so a faded toolbar starts fading in as soon as the
			// mouse enters.
			this.OnFloatingToolbarFadeTimer();
			
			base.OnMouseEnter( e );
		}

		#endregion // OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Overriden. This method is invoked when the mouse leaves the control.
		/// </summary>
		/// <param name="e">A <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void OnMouseLeave(EventArgs e)
		{
			this.isMouseOver = false;
			// The fade timer is not restarted here. Fading out starts on the next call to
			// OnFloatingToolbarFadeTimer.
			this.lastMouseOverTickCount = Environment.TickCount;

			base.OnMouseLeave( e );
		}

		#endregion // OnMouseLeave

		#region OnPaint

		/// <summary>
		/// Paints the specified PaintEventArgs.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			// Drawing is skipped while the manager is updating, to avoid painting half-changed
			// state.
			if ( null != this.UIElement &&
				false == this.toolbar.ToolbarsManager.IsUpdating )
			{
				this.UIElement.Draw( pe.Graphics, pe.ClipRectangle, 
					!this.GetStyle(ControlStyles.DoubleBuffer), this.toolbar.ToolbarsManager.AlphaBlendMode );
			}

			base.OnPaint (pe);
		}

		#endregion // OnPaint

		#endregion // Overridden Methods

		#region Properties

		#region Protected/Internal Properties

		#region DockArea

		// Made accesible to the caption area element.
		//
		internal UltraToolbarsDockArea DockArea
		{
			get{return this.dockArea;}
		}

		#endregion // DockArea

		#region Helpers

		/// <summary>
		/// Returns true if the assembly is fully trused
		/// </summary>
		protected virtual bool IsFullTrust
		{
			get
			{
				// The base class reports partial trust. In that case the native window calls are
				// skipped and only managed Form members are used.
				return false;
			}
		}

		#endregion //Helpers

		#region Toolbar

		public UltraToolbar Toolbar
		{
			get { return this.toolbar; }
		}

		#endregion // Toolbar

		#region ToolbarsManager

		public UltraToolbarsManager ToolbarsManager
		{
			get{ return this.toolbar.ToolbarsManager; }
		}

		#endregion // ToolbarsManager

		#region UIElement

		/// <summary>
		/// Returns the main UIElement associated with this control
		/// </summary>
		[ Browsable( false ), 
		  DesignerSerializationVisibilityAttribute( DesignerSerializationVisibility.Hidden ) ]
		public FloatingToolbarUIElement UIElement
		{
			get
			{
				if ( null == this.element )
					this.element = new FloatingToolbarUIElement( this );

				return this.element;
			}
		}

		#endregion // UIElement

		#endregion // Protected/Internal Properties

		#endregion // Properties

		#region Private Methods

		#region OnFadeTimer

		/// <summary>
		/// Called when the fade timer is enabled and ticks.
		/// </summary>
		/// <param name="sender">The sending object.</param>
		/// <param name="e">The event arguments.</param>
		private void OnFadeTimer(object sender, System.EventArgs e)
		{
			//	this "fades in" and "fades out" the Opacity
			if ( this.isMouseOver )
			{
				// Opacity cannot be set to values greater than one
				this.Opacity = Math.Min(1, this.Opacity + FloatingToolbarWindowBase.FADE_IN_DELTA );
				// The timer stops once full opacity is reached, so it only ticks while a fade is
				// in progress.
				bool enabled = (this.Opacity < 1);
				this.fadeTimer.Enabled = enabled;
			}
			else
			{
				this.Opacity = Math.Max( FloatingToolbarWindowBase.MINIMUM_OPACITY, this.Opacity - FloatingToolbarWindowBase.FADE_OUT_DELTA );
				// The timer stops once the minimum is reached. Math.Max keeps opacity from
				// dropping below MINIMUM_OPACITY.
				bool enabled = ( this.Opacity > FloatingToolbarWindowBase.MINIMUM_OPACITY );
				this.fadeTimer.Enabled = enabled;
			}
		}

		#endregion // OnFadeTimer

		#region OnDeactivate

		// This method is invoked when the floating toolbar looses focus
		// to another window. We need to make sure the editing state of
		// the toolbar is ended.
		//
		protected override void OnDeactivate( EventArgs e )
		{
			base.OnDeactivate( e );
	
			try
			{
				// Reading Form.ActiveForm needs window permission. Under partial trust the
				// SecurityException is swallowed, and editing is then ended unconditionally.
				UIPermission perm = new UIPermission(UIPermissionWindow.SafeTopLevelWindows);
				perm.Assert();

				Form ActiveForm = Form.ActiveForm;
				
				// if the active form is owned by this window or is this window, leave us up.
				if ( null != ActiveForm )
				{
					// Focus moving to a window owned by this one, such as a dropdown, must not end
					// editing on this toolbar.
					if ( ActiveForm.Owner == this || ActiveForm == this )
						return;
				}
			}
			catch (SecurityException)
			{

			}

			// if we are currently being edited, end the editing
			if ( null != this.toolbar && 
				 null != this.toolbar.ToolbarsManager &&
				this.toolbar == this.toolbar.ToolbarsManager.ToolbarWithCapture)
			{
				this.toolbar.ToolbarsManager.PerformExitEditModeTasks();
				// Capture is cleared after the exit-edit tasks run, and before the active tool is
				// reset.
				this.toolbar.ToolbarsManager.ToolbarWithCapture = null;

				this.toolbar.ToolbarsManager.InternalSetActiveTool(null, false,true);
			}


			this.toolbar.ToolbarsManager.CheckActiveForm();

		}

		#endregion // OnDeactivate

		#region SetDockPadding

		// Reserves space for the caption area along the top and for the
		// border along the other sides.
		private void SetDockPadding()
		{
			this.DockPadding.Top = 
				this.ToolbarsManager.FloatingToolbarCaptionHeight + 2;
			// These 1-pixel borders match the +2 width and the part of the height that
			// SetWindowSize adds.
			this.DockPadding.Bottom = 1;
			this.DockPadding.Left = 1;
			this.DockPadding.Right = 1;
		}

		#endregion // SetDockPadding

		// The Form may have created an internal Icon when the
		// Icon is set to null.
		// 
		#region DisposeFormIcon

		private void DisposeFormIcon()
		{
			// Only do this when the Handle has not been created and the
			// Component is Disposed.
			if ((false == this.IsHandleCreated) && 
				(true == this.IsDisposed))
			{
				// Use a try-catch to ensure that we do not
				// impact any functionality if there is an issue.
				try
				{
					// Use reflection to get the method we are concerned
					// with - we are using non-public methods (hence
					// the binding flags).
					MethodInfo mi = typeof(Form).GetMethod("ResetIcon", BindingFlags.NonPublic | BindingFlags.Instance);

					// Only call the method if it exists...
					if (null != mi)
						mi.Invoke(this, new object[0]);				
				}
				catch
				{
					// We want to noop any exception since forcing the disposal
					// of the Form's internally-created icon is not
					// all that necessary and is merely a memory optimization.
				}
			}
		}

		#endregion // DisposeFormIcon

		#endregion // Private Methods

		#region Internal Methods

		#region DirtyChildElements

		/// <summary>
		/// Besides dirtying the elements, this also resizes the window, since a change in content
		/// can change the toolbar's size.
		/// </summary>
		internal void DirtyChildElements()
		{
			this.UIElement.DirtyChildElements();
			this.DockArea.DirtyChildElements();

			this.SetWindowSize();
		}

		#endregion // DirtyChildElements

		#region ForwardMouseDownMessage

		// These methods forward messages to the window's own handlers.
		//
		internal void ForwardMouseDownMessage( MouseEventArgs e )
		{
			this.OnMouseDown( e );
		}

		#endregion // ForwardMouseDownMessage

		#region ForwardMouseEnter

		internal void ForwardMouseEnter( EventArgs e )
		{
			this.OnMouseEnter( e );
		}

		#endregion // ForwardMouseEnter

		#region ForwardMouseLeave

		internal void ForwardMouseLeave( EventArgs e )
		{
			this.OnMouseLeave( e );
		}

		#endregion // ForwardMouseLeave

		#region ForwardMouseMoveMessage

		internal void ForwardMouseMoveMessage( MouseEventArgs e )
		{
			this.OnMouseMove( e );
		}

		#endregion // ForwardMouseMoveMessage

		#region ForwardMouseUpMessage

		internal void ForwardMouseUpMessage( MouseEventArgs e )
		{
			this.OnMouseUp( e );
		}

		#endregion // ForwardMouseUpMessage

		#region MakeTopWindow
		internal void MakeTopWindow()
		{
			if ( !this.IsFullTrust )
			{
				// Toggling TopMost on and then off brings the window to the front without leaving
				// it topmost. This is the fallback when native calls are not used.
				this.TopMost = true;
				this.TopMost = false;
				return;
			}

			try
			{
				// The native calls need unmanaged-code permission. Any failure falls back to the
				// managed TopMost toggle.
				SecurityPermission permission = new SecurityPermission( System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode );
				permission.Assert();

				//	make sure the window is in the right location
				NativeWindowMethods.SetWindowPosApi( this.Handle.ToInt32(), NativeWindowMethods.HWND_TOPMOST,			//	Handle & where to insert the window
					this.Location.X, this.Location.Y,		//	X / Y position
					0, 0,									//	width / height
					NativeWindowMethods.SWP_NOSIZE | NativeWindowMethods.SWP_NOACTIVATE ); //	flags


				// we must also reposition the window as not topmost
				//
				NativeWindowMethods.SetWindowPosApi( this.Handle.ToInt32(), NativeWindowMethods.HWND_NOTOPMOST,			//	Handle & where to insert the window
					this.Location.X, this.Location.Y,		//	X / Y position
					0, 0,									//	width / height
					NativeWindowMethods.SWP_NOSIZE | NativeWindowMethods.SWP_NOACTIVATE ); //	flags

			}
			catch (System.Exception)
			{
				this.TopMost = true;
				this.TopMost = false;
			}
		}

		#endregion // MakeTopWindow

		#region OnFloatingToolbarFadeTimer

		/// <summary>
		/// Enables or disables the timer used to fade in and out the floating toolbar depending on 
		/// the current state and the ToolbarsManager.FloatingToolbarFadeDelay value.
		/// </summary>
		internal void OnFloatingToolbarFadeTimer()
		{
			UltraToolbarsManager manager	= this.toolbar.ToolbarsManager;

			// Fading is disabled if the delay is below 1, the manager's timer is off, or a tool is
			// open. In those cases the toolbar stays fully opaque.
			if ( manager.FloatingToolbarFadeDelay < 1 ||
				false == manager.FloatingToolbarFadeTimer.Enabled ||
				this.toolbar.IsAnyToolOpen )
			{
				this.Opacity		= 1.0;
				return;
			}

			// A tool of this toolbar is being edited, so the toolbar is kept opaque.
			if ( null != manager.ToolBeingEdited && 
				 manager.ToolBeingEdited.Owner == this.toolbar )
			{
				this.Opacity		= 1.0;
				return;
			}

			if ( manager.FloatingWindowBeingDragged == this )
			{
				//	if we're moving the window, keep the floating toolbar translucent regardless of the mouse position
				this.isDraggingTranslucent  = true;
				this.Opacity				= FloatingToolbarWindowBase.MINIMUM_OPACITY;
				return;
			}

			if ( this.isDraggingTranslucent )
			{
				//	once we've stopped moving the window, return it to full opacity
				this.isDraggingTranslucent	= false;
				this.Opacity				= 1.0;
				return;
			}

			// We only create this timer if it will be used.
			//
			if ( null == this.fadeTimer )
			{
				// The timer is created lazily on first use and released in Dispose. A tick of 50
				// ms together with the deltas sets the fade speed.
				this.fadeTimer					= Utilities.CreateTimer();
				this.fadeTimer.Tick			   += new System.EventHandler(this.OnFadeTimer);
				this.fadeTimer.Interval			= 50;
			}

			// The timer runs only if opacity has not yet reached the target for the current mouse
			// state.
			if ( this.isMouseOver )
				this.fadeTimer.Enabled = this.Opacity < 1.0;
			else
				this.fadeTimer.Enabled = this.Opacity > FloatingToolbarWindowBase.MINIMUM_OPACITY;
		}

		#endregion // OnFloatingToolbarFadeTimer

		#region SetWindowSize

		/// <summary>
		/// Sizes the window so that it fits the floating toolbar it holds.
		/// </summary>
		internal void SetWindowSize()
		{
			UltraToolbar toolbar = this.toolbar;

			// Sizing is skipped while this window is being dragged, and also when the toolbar is
			// not floating.
			if (toolbar.DockedPosition == DockedPosition.Floating &&
				toolbar.ToolbarsManager.FloatingWindowBeingDragged != this)
			{
				// Measures the toolbar at its floating size and stores the result back, so the
				// stored size matches what is laid out.
				Size preferred = toolbar.GetMetrics(toolbar.FloatingSize, Size.Empty).Size;

				toolbar.InternalSetFloatingSize( preferred );

				// For example, a 100x24 toolbar with caption height 14 gives a 102x43 window, or
				// 104x43 in XP/2003 style.
				preferred.Width += 2;
				preferred.Height += 2 + ToolbarsManager.FloatingToolbarCaptionHeight;

				// Always add the height for the bottom padding.
				//
				preferred.Height +=
					3;

				// Add 2 pixels for the left and right borders if we are using an XP/2003 style
				if (this.ToolbarsManager.IsXpOr2003Style)
					preferred.Width += 2;

				// Prevents painting when the size has not changed
				if ( preferred != this.Size )
				{
					this.SetDockPadding();
					this.Size = preferred;
				}
			}
		}

		#endregion //SetWindowSize

		#region ShowNoActivate

		// ShowNoActivate
		//
		internal void ShowNoActivate()
		{
			if ( false == this.IsFullTrust )
			{
				this.Visible = true;
				return;
			}

			try
			{
				SecurityPermission permission = new SecurityPermission( System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode );
				permission.Assert();

				// Puts the window at the top of the z-order and shows it with SW_SHOWNA, so the
				// window that currently has focus keeps it.
				NativeWindowMethods.SetWindowPosApi( this.Handle.ToInt32(), NativeWindowMethods.HWND_TOP,			//	Handle & where to insert the window
					this.Location.X, this.Location.Y,		//	X / Y position
					0, 0,									//	width / height
					NativeWindowMethods.SWP_NOSIZE | NativeWindowMethods.SWP_NOACTIVATE ); //	flags

				NativeWindowMethods.ShowWindowApi( this.Handle.ToInt32(), NativeWindowMethods.SW_SHOWNA );
			}
			catch (System.Exception)
			{
				this.Visible = true;
			}
		}

		#endregion // ShowNoActivate

		#endregion // Internal Methods

		#region IUltraControlElement Members

		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get
			{
				return this.UIElement;
			}
		}

		#endregion
	}
}
