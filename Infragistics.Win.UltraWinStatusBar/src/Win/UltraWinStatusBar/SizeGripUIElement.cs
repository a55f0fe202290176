using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// A UIElement for the sizing grip.
	/// </summary>
    public class SizeGripUIElement : UIElement
	{
        /// <summary>
        /// The default width of the size grip
        /// </summary>
        public const int DefaultWidth = 16;

		private AccessibleObject accessibleObject;

		/// <summary>
		/// Initializes a new instance of the <see cref="SizeGripUIElement"/> class.
		/// </summary>
		/// <param name="parent">Parent element</param>
        public SizeGripUIElement( UIElement parent ) : base( parent ) {}

        /// <summary>
        /// Returns the UltraStatusBar that this element is associated with.
        /// </summary>
        public UltraStatusBar StatusBar
        {
            // Null when the element is hosted by a control that is not an UltraStatusBar, so
            // callers must check before use.
            get { return this.Control as UltraStatusBar; }
        }

		/// <summary>
		/// Specifies the cursor to be used when the mouse pointer is over the UI Element.
		/// </summary>
		public override Cursor Cursor 
		{
			get 
			{
				UltraStatusBar statusBar = this.StatusBar;

				// The resize cursor is shown only when the bar can resize its container; otherwise
				// the base cursor is used.
				if ( null != statusBar && statusBar.CanResizeContainer( ) )
					return Cursors.SizeNWSE;
				else
					return base.Cursor;
			}
		}

		/// <summary>
		/// Returns true if the element is an accessible element and therefore needs to create an AccessibleObject.
		/// This generally requires one to explicitly call the routine whereby it is created.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get { return true; }
		}

		/// <summary>
		/// Returns the accessibility object for this element.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get 
			{
				// Created lazily once and cached; this assumes StatusBar is not null when
				// accessibility is first queried.
				if ( null == this.accessibleObject )
					this.accessibleObject = this.StatusBar.CreateAccessibilityInstance(this);

				return this.accessibleObject;
			}
		}

		/// <summary>
		/// Draws the background using system themes if they are enabled.
		/// </summary>
		/// <param name="drawParams">Parameter object that specifies drawing surface, clipping, etc.</param>
		/// <returns>True if the element was drawn using themes, false otherwise.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// The background is drawn first so the grip is painted over it; its result is ignored
			// because the grip result decides whether themes were used.
			XPThemes.StatusBar.DrawStatusBarItem( ThemedStatusBar.StatusBarItem.SizeGripBackground, ref drawParams, this.Rect, drawParams.InvalidRect );

			// If the grip itself cannot be drawn with themes, return false so the non-themed
			// drawing path runs instead.
			if ( !XPThemes.StatusBar.DrawStatusBarItem( ThemedStatusBar.StatusBarItem.SizeGrip, ref drawParams, this.Rect, drawParams.InvalidRect ) )
				return false;

			return true;
		}

		/// <summary>
		/// Draws the foreground of the element.
		/// </summary>
		/// <param name="drawParams">Parameter object that specifies drawing surface, clipping, etc.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// Use the resolved appearance backcolor
			//
			Color color = drawParams.GetAlphaBlendColor( drawParams.AppearanceData.GetBackColor( this.Enabled ) );

			// The grip lines are drawn in the resolved back color after alpha blending.
			ControlPaint.DrawSizeGrip( drawParams.Graphics, 
				color,
				this.Rect );
		}


		/// <summary>
		/// Draws the background under the foreground.
		/// </summary>
		/// <param name="drawParams">Parameter object that specifies drawing surface, clipping, etc.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// Returns true only when a native container resize was started, which tells OnMouseDown to
		/// stop further mouse handling.
		/// </summary>
		private bool ResizeForm( MouseEventArgs e )
		{
			// ignore if not a left click event
			//
			if ( 0 == ( e.Button & MouseButtons.Left ) )
				return false;

			UltraStatusBar statusBar = this.Control as UltraStatusBar;

			if ( null == statusBar )
				return false;

			// ignore if there is no parent form
			//
			if ( !statusBar.CanResizeContainer() )
				return false;

			// fire the pre-event to allow the developer to cancel the resize operation
			CancelEventArgs cea = new CancelEventArgs();
			// A handler can set Cancel to keep the resize from starting, in which case normal
			// mouse-down processing continues.
			statusBar.FireEvent(StatusBarEventIds.BeforeDragSizeGrip, cea);
			if (cea.Cancel)
				return false;

			// The PropertyGrid uses the resizable form approah for when the user wants to resize the description panel. We need
			// to capture the mouse on the parent control to prevent incorrect hit testing of the PropertyGrid's control parts.
			Control parent = this.Control.Parent;
			// Mouse capture is released before the native resize starts so the resize loop, not
			// this control, receives mouse input.
			this.Control.Capture = false;

			Cursor.Current = Cursors.SizeNWSE;

			// An HRESULT of zero means success; any other value makes the method return false.
			int hr = NativeWindowMethods.StartContainerResize(parent);

			return ( 0 == hr );
		}

		/// <summary>
		/// Called when the left mouse button is pressed.
		/// </summary>
		/// <param name="e">Parameter object that includes properties like the position of the mouse pointer.</param>
		/// <param name="adjustableArea">True if the mouse is in an adjustable area of a resizable container like a docked pane. Set this to false if it the mouse shouldn't cause resizing of a pane to occur.</param>
		/// <param name="captureMouseForElement">Element that should have the captureMouseForElement during the current mouse down operation. This parameter is passed by reference (ref).</param>
		/// <returns>True if the operation performed by this routine causes further processing within the UltraGrid's mouse handling routines to be aborted.</returns>
		protected override bool OnMouseDown( 
			MouseEventArgs e,
			bool adjustableArea,
			ref UIElement captureMouseForElement )
		{
			// A started resize consumes the mouse-down, so the base handler is skipped.
			if ( this.ResizeForm( e ) )
				return true;

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// Used to navigate from the SizeGripAccessibleObject to other accessible elements.
		/// </summary>
		/// <param name="navdir">Element that identifies the item that the SizeGripAccessibleObject is to be navigated too.</param>
		/// <returns>An AccessibleObject</returns>
		public override AccessibleObject Navigate(AccessibleNavigation navdir) 
		{
			UltraStatusBar statusBar = this.StatusBar;

			switch ( navdir ) 
			{
				case AccessibleNavigation.Previous:
				// Moving back from the grip goes to the last panel when the bar has at least one
				// panel.
				case AccessibleNavigation.Left:

					if ( statusBar != null && statusBar.Panels.Count > 0 )
						return statusBar.Panels[ statusBar.Panels.Count - 1 ].AccessibilityObject;

					break;
				}

			// Other directions, and the case with no status bar, use the default navigation.
			return base.Navigate( navdir );
		}

		/// <summary>
		/// Accessibility object for a UltraStatusBar SizeGripUIElement.
		/// </summary>
		public class SizeGripAccessibleObject : Infragistics.Win.UIElementAccessibleObject
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="SizeGripAccessibleObject"/> class.
			/// </summary>
			/// <param name="element"><see cref="SizeGripUIElement"/> with which the accessible object should be associated.</param>
			public SizeGripAccessibleObject( SizeGripUIElement element )
				: base(element, Infragistics.Shared.SR.GetString("AccessibleName_SizeGrip"), Infragistics.Shared.SR.GetString("AccessibleDesc_SizeGrip"))
			{
			}

			/// <summary>
			/// Returns the AccessibleRole.Grip constant
			/// </summary>
			public override AccessibleRole Role
			{
				get { return AccessibleRole.Grip; }
			}
		}
	}
}
