using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization.Formatters;
using System.Collections;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Control used to display and manage <see cref="UltraToolbar"/>s that are docked along one of the edges of a form.
	/// </summary>
	[ ToolboxItem( false ) ]
	[ Designer( typeof( Infragistics.Win.UltraWinToolbars.Design.UltraToolbarsDockAreaDesigner ) ) ]
	public class UltraToolbarsDockArea : UltraControlBase, Infragistics.Win.UltraWinDock.IDockingArea, IUltraControl
	{ 
		#region Member Variables

		private AccessibleObject accessibleObject;

		// Instance of the subclasser.
		//
		private object subclasser;

		private UltraToolbarsDockAreaUIElement mainElement = null;

		private UltraToolbarsManager toolbarsManager = null;

		/// <summary>
		/// While dragging this property is used to determine position.
		/// </summary>
		private DockedPosition dockedPosition = DockedPosition.Floating;

		// Contains all toolbars docked. Each entry represents a row docker with
		// it's own collection of toolbars in it.
		private ArrayList dockRows = new ArrayList(5);

		// Indicates whether this dock area is a popup area
		private bool isPopupArea = false;

		// This variable is used to determine whether the mouse_click event should
		// clear the active tool or not. If you click over the toolbar itself then
		// click event is not cancelled, but for eg. when user activates a tool 
		// causing a popup to show which is over the dockarea and when user clicks
		// a menu item causing the popup to go away and fire the click event and
		// it would deactivate the active tool. Therefore Dropdowns and PopupMenu set
		// this flag
		//
		private bool ignoreNextMouseClick = false;

		// For temporarily suspending the reevaluation of what to reparent to
		// the toolbars manager.
		//
		private bool repositioningToolbar = false;

		// Used to focus the embedded control only the first time it is painted.
		//
		private bool firstPaint = true;

		// For detecting when the floating form is closing
		//
		private CancelEventHandler floatingFormClosingHandler = null;

		private ToolbarLocation[] toolbarLocations = null;

		private AccessibleEvents accessiblePendingEventId = AccessibleEvents.HelpChange;
		private int accessiblePendingChildId = -2;
		private AccessibleObject lastFocusedAccessibleObject = null;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of <see cref="UltraToolbarsDockArea"/>
		/// </summary>
		public UltraToolbarsDockArea( )
		{
			this.InitControlStyles( );
		}

		/// <summary>
		/// Initializes a new instance of <see cref="UltraToolbarsDockArea"/>.
		/// </summary>
		/// <param name="dockedPosition">DockedPosition area to display.</param>
		public UltraToolbarsDockArea( DockedPosition dockedPosition )
		{
			this.InitControlStyles( );
			this.Initialize( dockedPosition );
		}

		/// <summary>
		/// Constructor used to create popup dock areas.
		/// </summary>
		/// <param name="dockStyle"></param>
		internal UltraToolbarsDockArea( DockStyle dockStyle )
		{
			this.InitControlStyles( );

			// Mark it as floating so nobody can distinguish it from regular floating
			// dock area. This is used internally though to determine whether its a 
			// popup dock area or a regular floating dock area.
			//
			this.dockedPosition = DockedPosition.Floating;
			// Popup areas are also marked Floating, so only isPopupArea tells them apart.
			base.Dock = dockStyle;
			this.isPopupArea = true;
		}

		#endregion // Constructors

		#region Base class overrides

		protected override AccessibleObject CreateAccessibilityInstance( ) 
		{
			// Without a manager there is no accessible object, and the field is left unchanged.
			if ( null == this.toolbarsManager )
				return null;

			this.accessibleObject = this.toolbarsManager.CreateAccessibilityInstance( this );
			return this.accessibleObject;
		}
		
		/// <summary>
		/// Determines which edge of the parent container a control is docked to.
		/// </summary>
		/// <value>A <see cref="DockStyle"/> that specifies which edge of the parent container the control is docked to. The default value is <see cref="DockStyle.None"/>.</value>
		[EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable( false ) ]
		public DockStyle Dock
		{
			get
			{
				return base.Dock;
			}
			set
			{ 
				// Dock is derived from DockedPosition through Initialize, which writes base.Dock
				// directly. Setting it from outside always throws.
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_89" ) );
			}
		}

		/// <summary>
		/// Gets or sets the Font used to display the text in the control.
		/// </summary>
		/// <value>The type of System.Drawing.Font to apply to the text displayed by the control. The default is the value of the Control.DefaultFont property.</value>
		[EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable( false ) ]
		public new Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				// The assigned font is ignored; RefreshDockAreaSize applies the manager's menu
				// font instead.
				return;
			}
		}

		#region IsPointDesignTimeActive

		/// <summary>
		/// Determines if the specified point is over the design time activated toolbar.
		/// </summary>
		/// <param name="pt">Screen coordinate of the point.</param>
		/// <returns></returns>
		protected override bool IsPointDesignTimeActive( Point pt )
		{
			if ( !ToolbarsManager.Customizing )
				return base.IsPointDesignTimeActive( pt );

			// While customizing, a point over a toolbar or any of its descendants is treated as
			// design time active, so the designer passes the mouse to the toolbar.
			UIElement element = this.ControlElement.ElementFromPoint( pt );

			if ( null == element )
				return base.IsPointDesignTimeActive( pt );

			if ( element is ToolbarUIElement )
				return true;

			UIElement toolbarElement = element.GetAncestor( typeof( ToolbarUIElement ) );

			if ( null != toolbarElement )
				return true;

			return base.IsPointDesignTimeActive( pt );
		}

		#endregion // IsPointDesignTimeActive

		/// <summary>
		/// Raises the Click event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void OnClick( EventArgs e )
		{
			base.OnClick( e );

			// A click on the bare area ends any toolbar capture and clears the active tool, except
			// while customizing, in popup areas, or right after a click that a drop down consumed.
			if ( !this.ignoreNextMouseClick && !this.ToolbarsManager.Customizing && !this.isPopupArea )
			{
				this.ToolbarsManager.ToolbarWithCapture = null;
				this.toolbarsManager.InternalSetActiveTool( null, false, true );
			}

			// The flag suppresses exactly one click and is cleared here whether or not it was
			// used.
			this.ignoreNextMouseClick = false;
		}

		/// <summary>
		/// Raises the CreateControl event.
		/// </summary>
		/// <see cref="System.Windows.Forms.Control.OnCreateControl"/>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			this.CreateSubclasser( );
		}

		/// <summary>
		/// Raises the OnKeyDown event.
		/// </summary>
		/// <param name="e">KeyEventArgs</param>
		/// <see cref="System.Windows.Forms.Control.OnKeyDown"/>
		protected override void OnKeyDown( System.Windows.Forms.KeyEventArgs e )
		{
			this.toolbarsManager.ForwardKeyDownToEditor( e );

			base.OnKeyDown( e );
		}

		/// <summary>
		/// Raises the OnKeyPress event.
		/// </summary>
		/// <param name="e">KeyPressEventArgs</param>
		/// <see cref="System.Windows.Forms.Control.OnKeyPress"/>
		protected override void OnKeyPress( System.Windows.Forms.KeyPressEventArgs e )
		{
			this.toolbarsManager.ForwardKeyPressToEditor( e );

			base.OnKeyPress( e );
		}

		/// <summary>
		/// Raises the OnKeyUp event.
		/// </summary>
		/// <param name="e">KeyEventArgs</param>
		/// <see cref="System.Windows.Forms.Control.OnKeyUp"/>
		protected override void OnKeyUp( System.Windows.Forms.KeyEventArgs e )
		{
			this.toolbarsManager.ForwardKeyUpToEditor( e );

			base.OnKeyUp( e );
		}

		/// <summary>
		/// Raises the Leave event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void OnLeave(EventArgs e)
		{
			// If the dock area is left behind and the active toolbar is still the
			// one that we are on, then close the drop down.
			//
			if ( null != this.toolbarsManager && null != this.toolbarsManager.ToolbarWithCapture 
				&& null != this.toolbarsManager.ToolbarWithCapture.UIElement 
				&& this.toolbarsManager.ToolbarWithCapture.UIElement.Control == this )
			{
				this.toolbarsManager.PerformExitEditModeTasks( );
				this.toolbarsManager.ToolbarWithCapture = null;
				this.toolbarsManager.InternalSetActiveTool( null, false, true );
			}

			base.OnLeave( e );

		}

		/// <summary>
		/// Raises the MouseDown event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			// Used by the toolbar customizer.
			this.ToolbarsManager.LeftButtonDownOnMenuItem = false;

			// If customizing then do the customizing handling of the scenario.
			//
			if ( this.ToolbarsManager.Customizing &&
				this.ToolbarsManager.ProcessToolbarMouseDownWhileCustomizing( this.ControlElement, e ) )
			{
				return;
			}

			base.OnMouseDown( e );

			// Mouse capture is released unless some control element still holds it, so the area
			// does not keep capturing the mouse after the base handling.
			if ( null == ControlUIElementBase.ControlElementWithMouseCapture )
				this.Capture = false;

			if ( null != this.toolbarsManager.ToolbarWithCapture )
			{
				UltraToolbar tempToolbar = this.toolbarsManager.ToolbarFromPoint( Control.MousePosition );

				// A mouse down on the toolbar that has capture sets the flag. The click that
				// follows would otherwise close its drop down.
				if ( tempToolbar == this.toolbarsManager.ToolbarWithCapture )
				{
					this.ignoreNextMouseClick = true; //on click would cause the drop down to close
				}
			}
		}

		/// <summary>
		/// Raises the MouseEnter event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void OnMouseEnter( System.EventArgs e )
		{
			// Forward the event to the floating toolbar window if we are
			// contained in it.
			if ( this.Parent is FloatingToolbarWindowBase )
				((FloatingToolbarWindowBase)this.Parent).ForwardMouseEnter( e );

			base.OnMouseEnter( e );
		}

		/// <summary>
		/// Raises the MouseLeave event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void OnMouseLeave( System.EventArgs e )
		{
			// Forward the event to the floating toolbar window if we are
			// contained in it.
			if ( this.Parent is FloatingToolbarWindowBase )
				((FloatingToolbarWindowBase)this.Parent).ForwardMouseLeave( e );

			base.OnMouseLeave( e );
		}

		/// <summary>
		/// Raises the MouseUp event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			base.OnMouseUp( e );

			// Used by the toolbar customizer.
			this.ToolbarsManager.LeftButtonDownOnMenuItem = false;
		}

		/// <summary>
		/// Raises the Paint event.
		/// </summary>
		/// <param name="pe">PaintEventArgs</param>
		/// <see cref="System.Windows.Forms.Control.OnPaint"/>
		protected override void OnPaint( PaintEventArgs pe )
		{
			this.SetDockAreaColorProps( );

			base.OnPaint( pe );

			if ( this.DockRows.Count == 1 )
			{
				// First we need to make sure that we are only containing a tearaway that
				// has a control. It must be the only tool in the only row.
				DockRow row = this.DockRows[ 0 ] as DockRow;
				if ( null != row && row.Toolbars.Count == 1 )
				{
					UltraToolbar toolbar = row.Toolbars[ 0 ] as UltraToolbar;
					ToolBase theTool = null;
					PopupControlContainerToolBase containerTool = null;

					// If this toolbar is a tearaway one and is populated then check its contents
					// for a tool that's a control container.
					//
					if ( null != toolbar.TearawayToolOwner )
					{
						theTool = toolbar.TearawayToolOwner;

						if ( null != theTool )
							containerTool = theTool.UnderlyingTool as PopupControlContainerToolBase;
					}

					// So we found a tool that is a control container that's contained in a tearaway
					// that's the only toolbar on this floating dock area. Since we're painting, 
					// show the contained control.
					//
					if ( null != containerTool && containerTool.IsControlContainer 
						&& ( this.isPopupArea || ! containerTool.IsContainedControlShared ) )
					{
                        // The control is taken over only when this tool does not already hold it,
                        // or when the control is not shared.
                        if (containerTool.ToolWithContainedControl != containerTool || !containerTool.IsContainedControlShared)
                        {
                            containerTool.PopupToolbar.Tools[0].SetToolWithContainedControl(true, this);

                            // Call Focus method of the embedded control only the first time we display the 
                            // control. In addition, we need to make sure that the form is Active because
                            // otherwise since toolbar windows are not activated and focused, if we
                            // activate that form, the focus will go to the embedded control.
                            // 
                            if (this.firstPaint)
                            {
                                try
                                {
                                    System.Security.Permissions.UIPermission uiPermission 
                                        = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);

                                    // The assert allows the hosting form to be activated and the
                                    // control focused. A SecurityException skips both and painting
                                    // continues.
                                    uiPermission.Assert();

                                    Form hostingForm = this.FindForm();
                                    // Activating the form first matters because toolbar windows
                                    // are not activated. Without it the focus would go to the
                                    // embedded control only once the form is later activated.
                                    if (null != hostingForm && hostingForm != Form.ActiveForm)
                                        hostingForm.Activate();

                                    if (!containerTool.Control.ContainsFocus)
                                        containerTool.Control.Focus();
                                }
                                catch (System.Security.SecurityException)
                                {
                                }
                            }
                        }
					}
				}
			}

			// This is cleared after every paint. The contained control is activated and focused at
			// most on the first paint, even if that paint did not show it.
			this.firstPaint = false;
		}

		/// <summary>
		/// Raises the ParentChanged event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void OnParentChanged( EventArgs e )
		{
			base.OnParentChanged( e );

			// The Closing handler is attached only once, to the first form found while floating.
			// OnFloatingFormClosing detaches it and nulls the field.
			if ( null == this.floatingFormClosingHandler )
			{
				// While designing the designer pauses when an exception is thrown here.
				// Wrapped the statement in try-catch block.
				//
				try
				{
					if ( DockedPosition.Floating == this.dockedPosition )
					{
						if ( null != this.Parent )
						{
							Form hostingForm = this.FindForm( );
							
							if ( null != hostingForm )
							{
								this.floatingFormClosingHandler 
									= new CancelEventHandler( this.OnFloatingFormClosing );

								hostingForm.Closing += this.floatingFormClosingHandler;
							}
						}
					}
				}
				catch ( Exception ) { }
			}
		}	
	
		/// <summary>
		/// Raises the Resize event.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void OnResize(EventArgs e)
		{
			// Refresh the dock area size on resize
			// so it gets called when the form being resized gets
			// restored from being minimized. This is critical in
			// cases where there are toolbars on the right side.
			//
			base.OnResize(e);

			this.RefreshDockAreaSize();
		}

		/// <summary>
		/// Processes a dialog character, generating a click event if the specified shortcut key 
		/// is a registered key for this control.
		/// </summary>
		/// <param name="charCode">The character to process.</param>
		/// <returns>True if the <see cref="KeyMapping"/> that corresponds to the key pressed did not include CommandPrompt
		/// (in which case this method is never called) and if the assigned tool is found.</returns>
		protected override bool ProcessMnemonic( char charCode )
		{
			if ( null != this.toolbarsManager && ! this.toolbarsManager.Customizing )
				return this.toolbarsManager.ProcessMnemonic( charCode );

			return base.ProcessMnemonic( charCode );
		}

		#endregion //Base class overrides

		#region ShouldSerialize methods

		/// <summary>
		/// Gets/sets the TabIndex of the control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable( false ) ]
		public new int TabIndex 
		{ 
			get
			{
				return base.TabIndex;
			}
			set
			{
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_90" ) );
			}
		}

		/// <summary>
		/// Returns whether the TabIndex should be serialized for design time.
		/// </summary>
		/// <returns>True if serialization should occur.</returns>
		protected bool ShouldSerializeTabIndex( )
		{
			return false;
		}


		/// <summary>
		/// Gets/sets the TabStop of the control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable( false ) ]
		public new bool TabStop 
		{ 
			get
			{
				// This always reports false, and InitControlStyles also makes the control
				// non-selectable.
				return false;
			}
			set
			{
				throw new NotSupportedException( SR.GetString( "LE_V2_Exception_91" ) );
			}
		}

		/// <summary>
		/// Returns whether the TabStop should be serialized for design time.
		/// </summary>
		/// <returns>True if serialization should occur.</returns>
		protected bool ShouldSerializeTabStop( )
		{
			return false;
		}

		#endregion //ShouldSerialize methods

		#region Base class overrides

		/// <summary>
		/// Represents the main user interface element of this control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{ 
			get
			{
				// The main element is created lazily and only once a manager exists. Before that,
				// ControlUIElement is null.
				if ( null == this.mainElement && null != this.toolbarsManager )
				{
					this.mainElement = new UltraToolbarsDockAreaUIElement
						( this, 
						this.isPopupArea );
				}

				return this.mainElement; 
			}
		}

		#endregion //Base class overrides

		#region Properties

		#region ToolbarsManager

		/// <summary>
		/// Returns or sets the <see cref="UltraToolbarsManager"/> to provide toolbar support.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable( false ) ]
		public UltraToolbarsManager ToolbarsManager
		{
			get{ return this.toolbarsManager; }
			set 
			{
				// The manager may be set once. Setting it again to the same manager or to null is
				// allowed, but switching to another manager throws.
				if ( null != value && null != this.toolbarsManager && this.toolbarsManager != value )
					throw new System.NotSupportedException( SR.GetString("LE_V2_Exception_92") ); //"Setting an UltraToolbarsManager is only supported once."

				this.toolbarsManager = value;

				if ( null != this.toolbarsManager )
				{
					this.SetDockAreaColorProps();					
					
					// If the toolbars manger is set then add us to the list
					// of known areas.
					//
					this.toolbarsManager.DockAreaInitialized( this );
				}
			}
		}

		/// <summary>
		/// Returns whether the ToolbarsManager should be serialized for design time.
		/// </summary>
		/// <returns>True if serialization should occur.</returns>
		protected bool ShouldSerializeToolbarsManager( )
		{
			return this.toolbarsManager != null;
		}

		#endregion //ToolbarsManager

		#region DockedPosition

		/// <summary>
		/// Gets or sets the DockedPosition orientation of the UltraToolbarsDockArea.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Browsable( false ) ]
		public DockedPosition DockedPosition
		{
			get
			{
				return this.dockedPosition;
			}
			set
			{
				this.dockedPosition = value;
				// Initialize throws for positions other than Top, Bottom, Left, Right and
				// Floating. The field is already assigned when that happens.
				this.Initialize( this.dockedPosition );
			}
		}

		/// <summary>
		/// Returns whether the DockedPosition should be serialized for design time.
		/// </summary>
		/// <returns>True if serialization should occur.</returns>
		protected bool ShouldSerializeDockedLocation( )
		{
			return true;
		}

		#endregion //DockedPosition

		#region IsVertical

		/// <summary>
		/// Returns true if this instance is one of the dock areas that are vertically matched. 
		/// In other words, this returns true if this instance's <see cref="DockedPosition"/> is dock area is either Left or Right.
		/// </summary>
		public bool IsVertical
		{
			get
			{
				return this.DockedPosition == DockedPosition.Left ||
					this.DockedPosition == DockedPosition.Right;
			}
		}

		#endregion // IsVertical 

		#region DockRows
		/// <summary>
		/// Returns the <see cref="DockRow"/> objects for the control.
		/// </summary>
		internal ArrayList DockRows
		{
			get { return this.dockRows; }
		}

		#endregion //DockRows

		#region ControlElement

		internal ControlUIElementBase ControlElement
		{
			get{ return this.ControlUIElement; }
		}

		#endregion //ControlElement

		#region IgnoreNextMouseClick

		internal bool IgnoreNextMouseClick
		{
			get{ return this.ignoreNextMouseClick; }
			set { this.ignoreNextMouseClick = value; }
		}

		#endregion //IgnoreNextMouseClick

		#region IsDesignMode

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		#endregion //IsDesignMode

		#region LogicalWidth

		internal int LogicalWidth
		{
			get
			{
				// In a vertical area the rows run along the height, so the logical width is the
				// control's Height.
				if ( this.IsVertical )
					return this.Height;
				
				return this.Width;
			}
		}

		#endregion //LogicalWidth

		#region ToolbarCount

		internal int ToolbarCount
		{
			get
			{
				int tempCount = 0;
				
				foreach( DockRow tempRow in this.DockRows )
					tempCount += tempRow.Toolbars.Count;

				return tempCount;
			}
		}

		#endregion //ToolbarCount

		#region IDockingArea.PriorityLevel

		int Infragistics.Win.UltraWinDock.IDockingArea.PriorityLevel
		{
			get
			{
				// Top and Bottom areas use the horizontal toolbar priority, and every other
				// position, including Floating, uses the vertical one.
				switch ( this.dockedPosition )
				{
					case DockedPosition.Top:
					case DockedPosition.Bottom:
						return Infragistics.Win.UltraWinDock.DockingAreaManager.PRIORITY_LEVEL_TOOLBAR_HORIZONTAL;

					default:
						return Infragistics.Win.UltraWinDock.DockingAreaManager.PRIORITY_LEVEL_TOOLBAR_VERTICAL;
				}
			}
		}

		#endregion //IDockingArea.PriorityLevel

		#endregion //Properties

		#region Methods

		private void CreateSubclasser( )
		{
			// At most one subclasser is created. It needs a window handle and is never created in
			// design mode.
			if ( null != this.subclasser )
				return;

			if ( this.IsDisposed || this.Disposing || !this.IsHandleCreated || this.DesignMode )
				return;

			try
			{
				// The code is under a try-catch block for security permission issues.
				//
				PermissionSet ps = new PermissionSet( null );
				ps.AddPermission( new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ) );
				ps.AddPermission( new UIPermission( UIPermissionWindow.AllWindows ) );

				ps.Assert( );

				this.CreateSubClasserHelper( );

				CodeAccessPermission.RevertAssert( );
				// Revert is called twice; one call clears the single assert made above.
				CodeAccessPermission.RevertAssert( );

			}
			catch ( Exception ) { }
		}


		private void CreateSubClasserHelper( )
		{
			this.subclasser  = new DockAreaSubClasser( this );
		}

		/// <summary>
		/// Calculates the dock row index from the specified point and toolbar.
		/// </summary>
		/// <param name="offset">The point to calculage from.</param>
		/// <param name="toolbar">The toolbar being dragged.</param>
		/// <param name="currentRowIndex">The current row index.</param>
		/// <returns></returns>
		private int GetRowFromOffset( int offset, UltraToolbar toolbar, int currentRowIndex )
		{
			// An offset under 5 pixels from the docked edge means "insert a new row before the
			// first one", so -1 is returned. The exception is when the dragged toolbar is already
			// the only toolbar in row 0; it stays in row 0 instead of getting a new row of its
			// own.
			if ( offset < 5 )
			{
				if ( null != this.dockRows && this.dockRows.Count > 0 )
				{
					DockRow row = (DockRow)this.dockRows[ 0 ];
					if ( row.Toolbars.Count == 1 && row.Toolbars[ 0 ] == toolbar )
						return 0;
				}
				return -1;
			}

			if ( null != this.dockRows && this.dockRows.Count > 0 )
			{
				// This flag is true when the dragged toolbar does NOT fill its entire row. Only
				// such toolbars get the padding zone below that lets them stay in their current
				// row.
				bool fillEntireRowResolved = ! toolbar.SettingsResolved.FillEntireRowResolved;
				int totalHeight = 0;
				for( int i = 0; i < this.dockRows.Count; i++ )
				{
					DockRow dockRow = this.dockRows[ i ] as DockRow;
					if ( null != dockRow )
					{						
						int currentRowHeight = dockRow.LogicalHeight;

						if ( i == currentRowIndex )
						{							
							// If the row below is a single toolbar that fills its entire row, drop
							// the padding. The dragged toolbar then moves into that neighbour's
							// slot without an extra dead zone.
							if ( fillEntireRowResolved 
								&& this.DockRows.Count > i + 1
								&& 1 == ((DockRow)this.DockRows[ i + 1 ]).Toolbars.Count 
								&& ( (UltraToolbar)((DockRow)this.DockRows[ i + 1 ]).Toolbars[ 0 ] ).SettingsResolved.FillEntireRowResolved )
							{	
								fillEntireRowResolved = false;
							}

							if ( fillEntireRowResolved 
								&& i > 0
								&& 1 == ((DockRow)this.DockRows[ i - 1 ]).Toolbars.Count 
								&& ( (UltraToolbar)((DockRow)this.DockRows[ i - 1 ]).Toolbars[ 0 ] ).SettingsResolved.FillEntireRowResolved )
							{	
								fillEntireRowResolved = false;
							}

							// The padding is a quarter of the row height, capped at 5 pixels. For
							// example, a 24 pixel row gets min(5, 6) = 5, and a 16 pixel row gets
							// 4.
							int padding = fillEntireRowResolved ? Math.Min( 5, currentRowHeight / 4 ) : 0;
							if ( offset + padding <= totalHeight + currentRowHeight )
							{
								// A toolbar that sits alone in row 0 and is dragged into the
								// middle band of that row returns index 1. Here i is 0 and equals
								// currentRowIndex, so this means "insert a row after it".
								if ( 0 == i && fillEntireRowResolved && 1 == dockRow.Toolbars.Count 
									&& dockRow.Toolbars[ 0 ] == toolbar
									&& offset + 2 * padding <= totalHeight + currentRowHeight
									&& offset - padding >= totalHeight )
								{
									return currentRowIndex + 1;
								}

								// While the offset is inside the current row, shrunk by the
								// padding at both ends, the toolbar keeps its current row.
								if ( offset - padding >= totalHeight )
									return currentRowIndex;
							}

							// Any row is chosen once the offset is less than 10 pixels past its
							// midpoint. For example, with two 24 pixel rows and an offset of 30:
							// row 0 needs offset < 0+10+12 = 22 and fails, while row 1 needs
							// offset < 24+10+12 = 46 and succeeds.
							if ( offset < totalHeight + 10 + currentRowHeight / 2 )
								return i;
						}
						else
						{
							if ( offset < totalHeight + 10 + currentRowHeight / 2 )
								return i;
						}

						totalHeight += currentRowHeight;
					}
				}

				// The offset is beyond every row, so Count is returned. AddToolbar treats any
				// index at or past Count as "append a new row".
				return dockRows.Count;
			}

			// With no rows at all, row 0 is returned; AddToolbar then creates it.
			return 0;
		}

		#region GetToolbarPositionInDockArea

		private RowCol GetToolbarPositionInDockArea( UltraToolbar toolbar )
		{
			for ( int r = 0; r < this.DockRows.Count; r++ )
			{
				DockRow dockRow = this.DockRows[ r ] as DockRow;
				if ( null != dockRow )
				{
					for ( int c = 0; c < dockRow.Toolbars.Count; c++ )
					{
						if ( dockRow.Toolbars[ c ].Equals( toolbar ) )
							return new RowCol( r, c );
					}
				}
			}

			return new RowCol( -1, -1 );
		}

		#endregion // GetToolbarPositionInDockArea

		/// <summary>
		/// Initializes the control styles.
		/// </summary>
		private void InitControlStyles( )
		{
			if ( null != this.toolbarsManager )
				base.Font = this.toolbarsManager.MenuFont;

			this.SetStyle(ControlStyles.Selectable, false);
			this.SetStyle(ControlStyles.ContainerControl, true);
			this.SetStyle(ControlStyles.DoubleBuffer, false);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserMouse, true);
			this.SetStyle(ControlStyles.StandardClick, true);
			this.SetStyle(ControlStyles.StandardDoubleClick, true);
			this.SetStyle(ControlStyles.FixedHeight, true);
			this.SetStyle(ControlStyles.FixedWidth, true);

			base.TabStop = false;

			this.SetDockAreaColorProps();

			if ( !DesignMode )
			{
				if ( this.isPopupArea )
					this.AccessibleRole = System.Windows.Forms.AccessibleRole.MenuPopup;
				else
					this.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			}
		}

		/// <summary>
		/// Called when the floating form of the floating dock area is closing.
		/// Unparents the container controls back to their original parents.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnFloatingFormClosing( Object sender,
			CancelEventArgs e )
		{
			((Form)sender).Closing -= this.floatingFormClosingHandler;
			this.floatingFormClosingHandler = null;

			// When the floating dock area is closing, return all container controls
			// in all the tearaway toolbars to their original dock area's parents.
			//
			this.ReparentContainedControls( false );
		}

		#region SnapShotToolBarLocations

		private void SnapShotToolBarLocations( )
		{
			// Allready got a toolbar list
			if ( null != this.toolbarLocations )
				return;

			int numberOfToolbars = 0;

			// Get total number of toolbars in this dock area
			foreach ( DockRow row in this.DockRows )
				numberOfToolbars += row.Toolbars.Count;


			// The array is sized from the DockRows count. Entries are filled from the
			// ToolbarUIElement children, and any slot without a matching element stays null. The
			// column search skips null entries.
			this.toolbarLocations = new ToolbarLocation[ numberOfToolbars ];
			int currentIndex = 0;

			// Store the toolbars in this array so they can be accessed later
			foreach ( UIElement child in this.ControlElement.ChildElements )
			{
				ToolbarUIElement toolbarElement = child as ToolbarUIElement;
				if( toolbarElement != null )
				{
					this.toolbarLocations[ currentIndex ] =
						new ToolbarLocation
						(
							toolbarElement.Toolbar.DockedRow,
							toolbarElement.Toolbar.DockedColumn,
							toolbarElement.Toolbar,
							toolbarElement.Rect
						);

					// Current index into array
					++currentIndex;
				}
			}
		}

		#endregion //SnapShotToolBarLocations

		internal void AccessibilityNotifyClientsInternal( AccessibleEvents accEvent, int childID )
		{
			// Notifications need a live window handle, so they are dropped when the handle is
			// missing or the control is being disposed.
			if ( this.IsDisposed || this.Disposing || ! this.IsHandleCreated )
				return;

			this.AccessibilityNotifyClientsDelayed( accEvent, childID );
		}
			
		private delegate void AccessibilityNotifyClientsDelegate( AccessibleEvents accEvent, int childID );
		private void AccessibilityNotifyClientsDelayed( AccessibleEvents accEvent, int childID )
		{
			// The handle may have been destroyed in the interldpe
			if ( this.IsDisposed || this.Disposing || ! this.IsHandleCreated )
				return;

			// Clear the pending notification request since it has been handled
			if ( accEvent == this.accessiblePendingEventId && childID == this.accessiblePendingChildId )
			{
				// HelpChange together with child id -2 means "no notification pending", as set in
				// the field initializers.
				this.accessiblePendingEventId = AccessibleEvents.HelpChange;
				this.accessiblePendingChildId = -2;
			}

			if ( AccessibleEvents.Focus == accEvent )
			{
				AccessibleObject currentFocus = null;

				if ( null != this.accessibleObject )
					currentFocus = this.accessibleObject.GetFocused();

				// Don't repeatedly notify the client that the item has focus
				if ( null != this.lastFocusedAccessibleObject && this.lastFocusedAccessibleObject == currentFocus )
					return;

				this.lastFocusedAccessibleObject = currentFocus;
			}

			base.AccessibilityNotifyClients( accEvent, childID );


		}


		#region AddToolbar

		internal RowCol AddToolbar( UltraToolbar toolbar, int row, int col )
		{
			return AddToolbar( toolbar, row, col, true, false );
		}

		/// <summary>
		/// Adds a toolbar to the specified row and location.
		/// </summary>
		/// <param name="toolbar">Toolbar to add.</param>
		/// <param name="row">Point to insert the toolbar.</param>
		/// <param name="col">Point to insert the toolbar.</param>
		/// <param name="refreshDockAreaSize">If true will refresh this dock area.</param>
		/// <param name="exclusiveOnRow">Determines how the row is to be inserted.</param>
		internal RowCol AddToolbar( UltraToolbar toolbar, int row, int col, bool refreshDockAreaSize, bool exclusiveOnRow )
		{
			// See if the toolbar being added is already in the dock area
			// and return the position that it's in.
			//
			RowCol origRowCol = this.GetToolbarPositionInDockArea( toolbar );
			// A toolbar already in this area is never added twice. Its existing position is
			// returned and nothing is refreshed.
			if ( -1 != origRowCol.Row && -1 != origRowCol.Col )
				return origRowCol;
			
			
			DockRow addtoTheseRows = null;
			int dockRow = -1; //For return value
			int dockCol = -1; //For return value
			
			// This loop only repeats for toolbars with InitialDockPending. Those walk to the next
			// row until one accepts them, or until they run past the end and a new row is
			// appended.
			while ( true )
			{
				// Going to create a new row at the end if the row selected for us
				// doesn't exist (After items have been deleted the row that the toolbar
				// was supposed to be dropped on doesnt exist).
				
				if( row < 0 || row >= dockRows.Count )
				{
					// Create a new row
					addtoTheseRows = new DockRow( this );

					this.dockRows.Add( addtoTheseRows );

					// Note Row where it was inserted
					dockRow = this.dockRows.Count - 1;

					break;
				}
					// An empty row takes the toolbar.
				else if( ((DockRow)this.dockRows[ row ]).Toolbars.Count == 0 )
				{
					addtoTheseRows = this.dockRows[ row ] as DockRow;

					// Note Row where it was inserted
					dockRow = row;
					break;
				}

				// The toolbar shares the target row if it isn't exclusive, neither it nor
				// the row's first toolbar fills the entire row, and while customizing it
				// still fits in the row.
				//
				else if ( ! exclusiveOnRow
					&& ! ((UltraToolbar)((DockRow)this.dockRows[row]).Toolbars[0]).SettingsResolved.FillEntireRowResolved
					&& ( ! toolbar.SettingsResolved.FillEntireRowResolved || ((DockRow)this.dockRows[row]).Toolbars.Count <= 0 )
					&& ! ( ToolbarsManager.Customizing 
						&& toolbar.Width + ((DockRow)this.dockRows[row]).TotalToolbarWidth > this.LogicalWidth ) )
				{
					addtoTheseRows = this.dockRows[ row ] as DockRow;

					// Note Row where it was inserted
					dockRow = row;
					break;
				}
					// A toolbar that is still waiting for its initial dock tries the next row.
				else if ( toolbar.InitialDockPending )
				{
					row++;
				}
				else
				{
					// Insert a new row at the target position.
					//
					addtoTheseRows = new DockRow( this );
					// Inserting shifts every later row down by one. The loop below rewrites each
					// shifted toolbar's docked row so the stored indexes keep matching the list
					// positions.
					this.dockRows.Insert( row, addtoTheseRows );

					// Note Row where it was inserted
					dockRow = row;
					
					// Adjust other row indexes
					//
					for( int i = dockRow + 1; i < this.dockRows.Count; i++ )
					{
						DockRow iDockRow = this.dockRows[ i ] as DockRow;
						if ( null != iDockRow )
						{
							for ( int c = 0; c < iDockRow.Toolbars.Count; c++ )
								((UltraToolbar)iDockRow.Toolbars[ c ]).InternalSetDockedRow( i );
						}
					}

					break;
				}
			}

			// Clean up the initial dock pending flag that gets set when the toolbar is
			// added in anticipation that we will some time process it and figure 
			// out where to dock it. We're doing that now, so clear the pending flag
			// because we don't want the dock area to consider this toolbar again
			// if it has been undocked and needs to be re-docked in the future.
			//
			if ( toolbar.InitialDockPending )
				toolbar.InitialDockPending = false;


			// A column of -1 or past the end of the row appends the toolbar. Only an in range
			// column inserts it, and then the later toolbars are renumbered.
			if ( col > -1 )
			{
				if ( col < addtoTheseRows.Toolbars.Count )
				{
					addtoTheseRows.Toolbars.Insert( col, toolbar );

					// Save where it was inserted
					dockCol = col;

					// Update column indexes for toolbars after the one inserted
					//
					for( int i = dockCol + 1; i < addtoTheseRows.Toolbars.Count; i++ )
					{
                        ((UltraToolbar)addtoTheseRows.Toolbars[i]).InternalSetDockedColumn(i);
					}
				}
				else
				{
					addtoTheseRows.Toolbars.Add( toolbar );
					dockCol = addtoTheseRows.Toolbars.Count - 1;
				}
			}
			else
			{
				addtoTheseRows.Toolbars.Add( toolbar );
				dockCol = addtoTheseRows.Toolbars.Count - 1;
			}

			// This will reevaluate the positions of all toolbars in this control
			// and if needed refresh the area size to accomadate them all.
			//
			if ( refreshDockAreaSize )
				this.RefreshDockAreaSize( );

			// Take over the ownership of any contained controls in the newly added toolbar.
			// Reevaluate the mapping.
			//
			if ( ! this.repositioningToolbar )
			{
				// Verify the child elemnts before reparenting the contained controls otherwise
				// the previous tool's child elements won't be cleared up by the time we
				// reparent the controls.
				//
				this.ControlUIElement.VerifyChildElements( true );

				// This is skipped while RepositionToolbar is running, because ownership of
				// contained controls does not change when a toolbar only moves within this area.
				this.ReparentContainedControls( toolbar, true );
			}
		
			return new RowCol( dockRow, dockCol );
		}

		#endregion //AddToolbar

		/// <summary>
		/// Clears out the snapshot ToolbarButton locations. Classes
		/// (like the dragging class) that are using it should call this when they are 
		/// done doing their thing.
		/// </summary>
		internal void ClearLocationSnaphot( )
		{
			this.toolbarLocations = null;
		}

		/// <summary>
		/// Verifies child elements and recalculates the row positions.
		/// Also recalculates this dock area's size if any of the toolbar locations
		/// in this dock area changed. The main purpose of this method is to 
		/// update the positions of all the toolbars and then accommadate them all by
		/// adjusting this dock area's size if needed.
		/// </summary>
		internal void DirtyChildElements( )
		{
			// If we are customizing, then make sure that we don't have any toolbars
			// not having enough room to fit in the row that they are in.
			//
			this.EnsureAllToolsAreVisibleWhileCustomizing( );


			// Recalculate this dock area's size
			//
			this.RefreshDockAreaSize( );

			// Reset the populated toolbar's backcolor to the areas backcolor
			//
			this.SetDockAreaColorProps();

			// Recalculate the positions of the toolbars and their elements.
			//
			this.ControlUIElement.DirtyChildElements( );
		}

		/// <summary>
		/// Determines the dock column given the position and toolbar of the drop point.
		/// </summary>
		/// <param name="toolbar">Toolbar being dragged.</param>
		/// <param name="point">Screen point of the drag location.</param>
		/// <param name="dockRowIndex">Target row index of the drop point.</param>
		/// <param name="currentRowIndex">Current row index of the toolbar being dropped.</param>
		/// <param name="currentColumnIndex">Current column index of the toolbar being dropped.</param>
		/// <returns>The index of the column.</returns>
		internal int DockColumnIndexFromDragPoint( UltraToolbar toolbar, Point point, int dockRowIndex, int currentRowIndex, int currentColumnIndex )
		{
			Point tempPoint = this.PointToClient( point );

			// The target row does not exist yet, so column 0 is the only valid insert point.
			if ( this.DockRows.Count <= dockRowIndex )
				return 0; // At the moment theres not even a row to insert at.

			// Snapshot the location of the toolbars if we havent already done
			// so (This preserves their original locations).
			if ( null == this.toolbarLocations )
			{
				this.Update( );
				this.SnapShotToolBarLocations( );
			}

			int selectedToolbarIndex = 0;

			DockRow actualDockRow = this.DockRows[ dockRowIndex ] as DockRow;

			// Loop through the existing toolbars and see if we can
			// Insert before even one of the other toolbars
			int pos = -1;
			int prevPos = -1;
			int start = -1;
			int end = -1;
			int pstart = -1;
			int pend = -1;
			int coord;
			ToolbarLocation prevLoc = null;

			for ( int i = 0; i < this.toolbarLocations.Length; ++i )
			{
				ToolbarLocation toolbarLocation = this.toolbarLocations[ i ];
				
				if ( null != toolbarLocation && toolbarLocation.Row == dockRowIndex )
				{
					Rectangle rect = toolbarLocation.OriginalRect;
					ToolbarLocation nextToolbarLocation = null;

					if ( i < this.toolbarLocations.Length - 1 
						&& null != this.toolbarLocations[ i + 1 ] 
						&& this.toolbarLocations[ i + 1 ].Row == toolbarLocation.Row )
						nextToolbarLocation = this.toolbarLocations[ i + 1 ];

					if ( this.IsVertical )
					{
						coord = tempPoint.Y;
						start = rect.Top;
						end = rect.Bottom;

						if ( null != nextToolbarLocation )
						{
							rect = nextToolbarLocation.OriginalRect;
							pstart = rect.Top;
							pend = rect.Bottom;
						}
					}
					else
					{
						coord = tempPoint.X;
						start = rect.Left;
						end = rect.Right;

						if ( null != nextToolbarLocation )
						{
							rect = nextToolbarLocation.OriginalRect;
							pstart = rect.Left;
							pend = rect.Right;
						}
					}

					// The dragged toolbar's own slot is handled by comparing the cursor against
					// midpoints shared with its neighbours. A small move therefore does not flip
					// its column back and forth.
					if ( currentRowIndex == dockRowIndex && toolbar == toolbarLocation.Toolbar )
					{
						// If this is our current row and we are over the toolbar being dragged.
						
						if ( nextToolbarLocation != null )
						{
							// The toolbar moves one column right only when the cursor passes the
							// midpoint of the next toolbar's original rectangle.
							if ( coord > (start + pend) / 2 && coord > (pstart + pend) / 2 )
							{
								return selectedToolbarIndex + 1;
							}
							else if ( prevLoc != null )
							{
								// pos and prevPos hold the start and end of the previous toolbar.
								// Passing its midpoint moves the dragged toolbar one column left.
								if ( coord < (pos + prevPos) / 2 && coord < (pos + end) / 2 )
									return selectedToolbarIndex - 1;
								return selectedToolbarIndex;
							}
							else
								return selectedToolbarIndex;
						}
						else if ( prevLoc != null )
						{
							if ( coord < (pos + prevPos) / 2 && coord < (pos + end) / 2 )
								return selectedToolbarIndex - 1;
							return selectedToolbarIndex;
						}
						else
							return selectedToolbarIndex;

					}
					else
					{
						// For any other toolbar, the cursor before that toolbar's midpoint means
						// "insert here". Otherwise the candidate column moves past it.
						if ( coord < (start + end) / 2 )
							return selectedToolbarIndex;
						else
						{
							prevLoc = toolbarLocation;
							pos = start;
							prevPos = end;

							selectedToolbarIndex++;
						}
					}						
				}
			}
			
			// The cursor is past every toolbar in the row, so the result is the number of toolbars
			// passed over, which is an append.
			return selectedToolbarIndex;
		}

		/// <summary>
		/// Determines the dock row index given the position and toolbar of the drop point.
		/// </summary>
		/// <param name="point">Screen point of the drag location.</param>
		/// <param name="toolbar">The toolbar being dragged.</param>
		/// <param name="currentRowIndex">Current row index of the toolbar being dropped.</param>
		/// <returns>Index of the row.</returns>
		internal int DockRowIndexFromDragPoint( Point point, UltraToolbar toolbar, int currentRowIndex )
		{
			int cordinate;
			Point tempPoint = this.PointToClient( point );
			switch ( this.dockedPosition )
			{
				case DockedPosition.Right:
					// Right and Bottom areas measure from the far client edge, so the offset is
					// always the distance from the form edge the area is docked to. This matches
					// row 0 being the row nearest that edge.
					cordinate = this.ClientRectangle.Right - tempPoint.X;
					break;
				case DockedPosition.Left:
					cordinate = tempPoint.X;
					break;
				case DockedPosition.Bottom:
					cordinate = this.ClientRectangle.Bottom - tempPoint.Y;
					break;
				case DockedPosition.Top:
				default:
					cordinate = tempPoint.Y;
					break;
			}

			return GetRowFromOffset( cordinate, toolbar, currentRowIndex );


		}

		/// <summary>
		/// Draws the control toolbar.
		/// </summary>
		/// <param name="controlToDraw">Control to be drawn.</param>
		/// <param name="graphics">Graphics cntext.</param>
		/// <param name="rect">Toolbar screen rect.</param>
		/// <param name="clipRect">Toolbar clip rectangle.</param>
		/// <param name="opacity">Opacity value.</param>
		internal void DrawContainedControl(Control controlToDraw, 
			Graphics graphics, 
			Rectangle rect, 
			Rectangle clipRect,
			float opacity )
		{
			base.DrawControl(controlToDraw, graphics, rect, clipRect, opacity );
		}

		/// <summary>
		/// While customizing, makes sure every toolbar gets enough room in its row.
		/// </summary>
		internal void EnsureAllToolsAreVisibleWhileCustomizing( )
		{
			// Only do this if we are a regular docked dock area.
			//
			if ( DockedPosition.Floating == this.DockedPosition )
				return;

			// Only do it in customize mode
			//
			if ( null == this.toolbarsManager || ! this.toolbarsManager.Customizing )
				return;

			bool rowsChanged = false;


			int areaWidthOrHeight;
			if ( this.IsVertical )
				areaWidthOrHeight = this.ClientRectangle.Height;
			else
				areaWidthOrHeight = this.ClientRectangle.Width;
		
			// Go through the rows and make sure that 
			// every toolbar in that row is getting enough space to paint itself fully.
			//
			for ( int rowIndex = 0; rowIndex < this.DockRows.Count; rowIndex++ )
			{
				DockRow row = this.DockRows[ rowIndex ] as DockRow;

				if ( null == row || row.Toolbars.Count <= 0 )
					continue;
				
				int totalWidthOrHeight = 0;
				int currWidthOrHeight = 0;

				for ( int toolbarIndex = 0; toolbarIndex < row.Toolbars.Count; toolbarIndex++ )
				{
					UltraToolbar toolbar = row.Toolbars[ toolbarIndex ] as UltraToolbar;
					if ( null == toolbar )
						continue;
					
					currWidthOrHeight = toolbar.Width;

					// if the toolbar is not gonna fit in this area
					// then move it and the ones after it to a new row.
					//
					if ( totalWidthOrHeight > 0 && currWidthOrHeight + totalWidthOrHeight > areaWidthOrHeight )
					{
						DockRow newRow  = new DockRow( this );
						// Everything from this toolbar to the end of the row moves to a new row
						// inserted right after it. The outer loop then reaches that new row and
						// splits it again if needed.
						newRow.Toolbars.AddRange( row.Toolbars.GetRange( toolbarIndex, row.Toolbars.Count - toolbarIndex ) );
						row.Toolbars.RemoveRange( toolbarIndex, row.Toolbars.Count - toolbarIndex );
						this.dockRows.Insert( rowIndex + 1, newRow );

						rowsChanged = true;

						// Set the rect of the new toolbar in the row to 0,0 to avoid any possibilty
						// of toolbars overlapping
						//
						for ( int j = 0; j < newRow.Toolbars.Count; j++ )
							((UltraToolbar)newRow.Toolbars[j]).TargetPositionInDockedRow = 0;
						
						break;
					}
					else
						totalWidthOrHeight += currWidthOrHeight;

					// fixup the docked row/col settings
					//
					toolbar.InternalSetDockedRow( rowIndex, false );
					toolbar.InternalSetDockedColumn( toolbarIndex, false );
				}
			}

			// If the rows did change, then refresh the dock area size.
			//
			if ( rowsChanged )
				this.RefreshDockAreaSize( );
		}

		#region GetToolbarAtIndex

		/// <summary>
		/// Returns a toolbar based upon its index into the total toolbar collection. 
		/// </summary>
		/// <param name="index">Index of the toolbar to locate.</param>
		/// <returns><see cref="UltraToolbar"/> instance of located toolbar. Null if not found.</returns>
		internal UltraToolbar GetToolbarAtIndex( int index )
		{
			// The index counts across rows in order. For example, with rows of 3 and 2 toolbars,
			// index 4 skips the first row (4 - 3 = 1) and returns the second toolbar of row 1.
			// Indexes past the total give null.
			int count = 0;

			foreach( DockRow row in this.DockRows )
			{
				count = row.Toolbars.Count;

				if ( index < count )
					return row.Toolbars[ index ] as UltraToolbar;

				index -= count;
			}

			return null;
		}

		#endregion //GetToolbarAtIndex

		/// <summary>
		/// Initializes this instance with the specified docked position.
		/// </summary>
		/// <param name="dockedPosition">Position of this dock area.</param>
		internal void Initialize( DockedPosition dockedPosition )
		{
			this.dockedPosition = dockedPosition;

			// Set the dock property appropriately
			//
			switch ( dockedPosition )
			{
				case DockedPosition.Top:
					base.Dock = DockStyle.Top;
					break;

				case DockedPosition.Bottom:
					base.Dock = DockStyle.Bottom;
					break;

				case DockedPosition.Left:
					base.Dock = DockStyle.Left;
					break;

				case DockedPosition.Right:
					base.Dock = DockStyle.Right;
					break;

				case DockedPosition.Floating:
					// A floating area fills the floating window that hosts it.
					base.Dock = DockStyle.Fill;


					break;

				default:
					// Only the five listed positions are accepted; any other value throws.
					throw new ArgumentOutOfRangeException( SR.GetString( "LE_V2_Exception_93" ),SR.GetString( "LE_V2_Exception_94" ) );
			}
		}

		/// <summary>
		/// Determines if the point values specified are within this toolbar dock area.
		/// </summary>
		/// <param name="point">Screen coordinate point.</param>
		/// <param name="toolbarBeingDragged">Toolbar being dragged.</param>
		/// <returns>True if this dock area is being dragged over.</returns>
		internal bool IsDragOverPoint( Point point, UltraToolbar toolbarBeingDragged )
		{
			if ( this.IsDisposed || this.Disposing )
				return false;

			Rectangle tempBounds = this.RectangleToScreen( this.ClientRectangle );

			// Extra hot zone added around the dock area.
			//
			int extraPixels = 20;

			// This takes care of the form dragging scenario where when dockarea is collapsed,
			// it will not show the toolbar that's being dragged unless the mouse is over the
			// dockarea position in between the 2 toolbars. To fix this we'll expand the hot zone
			// area when the toolbar that's being dragged is from the same dockarea.
			//
			bool isSameDockArea = false;
			if ( null != toolbarBeingDragged && toolbarBeingDragged.DockedPosition == this.dockedPosition )
			{
				isSameDockArea = true;
				// For Left and Bottom areas that own the dragged toolbar, the hot zone is widened
				// to at least the toolbar's height plus padding on both sides plus 2. For example,
				// a height of 25 with padding 2 gives 25 + 4 + 2 = 31 pixels.
				if ( this.dockedPosition == DockedPosition.Left || this.dockedPosition == DockedPosition.Bottom )
					extraPixels = Math.Max( extraPixels, toolbarBeingDragged.Height + this.toolbarsManager.DefaultToolBarPadding * 2 + 2 );
			}
			
			switch ( this.dockedPosition )
			{
				case DockedPosition.Top:

					// A collapsed top area, with height under 1, gets the extra zone twice so
					// there is still a usable target below the edge.
					if ( tempBounds.Height < 1 )
						tempBounds.Height += extraPixels;
						
					tempBounds.Height += extraPixels;
					tempBounds.Y -= extraPixels;
					break;
				case DockedPosition.Bottom:

					// Bottom areas that are collapsed, or that own the dragged toolbar, get
					// another fixed 20 pixels above the area on top of extraPixels below it.
					if ( tempBounds.Height < 1 || isSameDockArea )
					{
						tempBounds.Y -= 20;
						tempBounds.Height += 20;
					}
					
					tempBounds.Height += extraPixels;
					break;
				case DockedPosition.Left:

					if ( tempBounds.Width < 1 || isSameDockArea )
						tempBounds.Width += 20;
						
					tempBounds.Width += extraPixels;
					tempBounds.X -= extraPixels;
					break;
				case DockedPosition.Right:

					if ( tempBounds.Width < 1 || isSameDockArea )
					{
						tempBounds.X -= extraPixels;
						tempBounds.Width += extraPixels;
					}
				
					tempBounds.Width += extraPixels;

					break;
			}

			return tempBounds.Contains( point );
		}


		/// <summary>
		/// Used when a command is clicked terminate the activity.
		/// </summary>
		/// <param name="tool">Tool that was just clicked</param>
		internal void MakeRoomJustClickedTool( ToolBase tool )
		{
			if ( this.DockedPosition == DockedPosition.Floating )
				return;

			UltraToolbar toolBar = tool.OwningToolbar;
			
			if ( null == toolBar )
				return;

			// This method is only concerned with the dockarea
			// in which the tool is contained in.
			//
			if ( toolBar.DockedPosition != this.DockedPosition )
				return;

			// The toolbar's DockedRow must be a valid index into this area's rows, which is
			// guaranteed by the DockedPosition check above.
			DockRow row = this.DockRows[ toolBar.DockedRow ] as DockRow;
			if ( null == row || row.Toolbars.Count < 2 )
			{
				this.DirtyChildElements( );
				return;
			}

			// Other toolbars in the row are shifted by the clicked tool's logical width. Toolbars
			// after the owner move away by that amount, and those before it move back, never below
			// 0.
			int otherToolbarTargetPos = tool.CalculateLogicalSizeOfToolInstance( ).Width;
			bool isAfter = true;
			UltraToolbar tb;
			// The row is walked from its end. Every toolbar seen before the owning toolbar lies
			// after it in the row.
			for ( int i = row.Toolbars.Count - 1; i >= 0; i-- )
			{
				tb = row.Toolbars[ i ] as UltraToolbar;

				// Only bother with the toolbars that have already been laid out
				// in this row.
				//
				if ( null != tb )
				{
					// If its the toolbar of the tool that was just clicked, then
					// we've got all the toolbars that we care about.
					//
					if ( tb == toolBar )
					{
						isAfter = false;
						// The loop stops at the owning toolbar unless it is last in the row, in
						// which case the earlier toolbars are still adjusted.
						if ( i != row.Toolbars.Count - 1 )
							break;
					}
					// Resize toolbars accordingly
					else if ( tb.TargetPositionInDockedRow > 0 )
					{
						if ( isAfter )
						{
							tb.TargetPositionInDockedRow += otherToolbarTargetPos;
						}
						else
						{
							tb.TargetPositionInDockedRow = Math.Max( 0, tb.TargetPositionInDockedRow - otherToolbarTargetPos );
						}
					}
				}
			}

			// This may result in plenty of new row creations
			// so this may have to go onto new rows entirely
			//
			// And then toggle the calculated flag.
			//
			this.DirtyChildElements( );
		}

		/// <summary>
		/// Finds the AccessibleObject based upon a navigation direction.
		/// </summary>
		/// <param name="toolbar"></param>
		/// <param name="navdir"></param>
		/// <returns></returns>
		internal AccessibleObject NavigateToolbar( UltraToolbar toolbar, AccessibleNavigation navdir )
		{
			switch ( navdir )
			{
				case AccessibleNavigation.FirstChild:
				{
					UIElement element = null;
					for ( int i = 0; i < toolbar.Tools.Count; i++ )
					{
						ToolBase tool = toolbar.Tools[ i ];

						// Select the first visible tool
						element = tool.UIElement;
						if ( null != element )
						{
							Rectangle rect = element.Rect;
							if ( !rect.IsEmpty )
								return tool.AccessibilityObject;
						}
					}

					// With no visible tools, the quick customize tool is the fallback first child
					// when it is shown.
					if ( toolbar.ShowQuickCustomizeTool )
						return toolbar.QuickCustomizeTool.AccessibilityObject;

					return null;
				}
				case AccessibleNavigation.LastChild:
				{					
                    // The quick customize tool is always the last tool.
                    //
					if ( toolbar.ShowQuickCustomizeTool )
						return toolbar.QuickCustomizeTool.AccessibilityObject;

					UIElement element = null;
					for ( int i = toolbar.Tools.Count - 1; i >= 0; i-- )
					{
						ToolBase tool = toolbar.Tools[ i ];
						
						// Select the last visible tool

						element = tool.UIElement;
						if ( null != element )
						{
							Rectangle rect = element.Rect;
							if ( !rect.IsEmpty )
								return tool.AccessibilityObject;
						}
					}

					return null;
				}
				default:
				{
					// No toolbar navigation on floating popups
					//
					if ( toolbar.DockedPosition == DockedPosition.Floating )
						return null;

					// Get the row and column based from the toolbar given
					//
					RowCol currentPosition = this.GetToolbarPositionInDockArea( toolbar );
		
					// Didnt find the toolbar in this dock area
					//
					if ( currentPosition.Row < 0 || currentPosition.Col < 0 )
						return null;
		
					int rows = this.DockRows.Count;
					int cols = ((DockRow)this.DockRows[ currentPosition.Row ]).Toolbars.Count;
					int newRow = -1;
					int newCol = -1;

					//
					//Default orientation is on the top,
					//so navigation directions are translated for the others
					//
					// ------------------------------------------------------------
					switch ( navdir )
					{
					
						case AccessibleNavigation.Up:
						
							switch ( toolbar.DockedPosition )
							{
								case DockedPosition.Bottom:
									navdir = AccessibleNavigation.Down;
									break;

								case DockedPosition.Left:
								case DockedPosition.Right:
									navdir = AccessibleNavigation.Left;
									break;
							}
					
							break;

						case AccessibleNavigation.Down:
						
							switch ( toolbar.DockedPosition )
							{
								case DockedPosition.Bottom:
									navdir = AccessibleNavigation.Up;
									break;

								case DockedPosition.Left:
								case DockedPosition.Right:
									navdir = AccessibleNavigation.Right;
									break;
							}

							break;

						case AccessibleNavigation.Left:
						
							switch ( toolbar.DockedPosition )
							{
								case DockedPosition.Right:
									navdir = AccessibleNavigation.Down;
									break;
								case DockedPosition.Left:
									navdir = AccessibleNavigation.Up;
									break;
							}

							break;

						case AccessibleNavigation.Right:
						
							switch ( toolbar.DockedPosition )
							{
								case DockedPosition.Right:
									navdir = AccessibleNavigation.Up;
									break;
								case DockedPosition.Left:
									navdir = AccessibleNavigation.Down;
									break;
							}

							break;
					}
					// ------------------------------------------------------------

					
					switch ( navdir )
					{
						case AccessibleNavigation.Next:

							// The next is jumping from one element to another directly next to
							// it regardless of the layout. So take all the start and borders
							// into consideration
							//
							if ( currentPosition.Col < cols - 1 )
							{
								newRow = currentPosition.Row;
								newCol = currentPosition.Col + 1;
							}
							else
							{
								// Next at the end of a row wraps to the first toolbar of the
								// neighbouring row. For Right and Bottom areas that is the row
								// with the lower index, and the Previous case mirrors this.
								switch ( toolbar.DockedPosition )
								{
									case DockedPosition.Right:
									case DockedPosition.Bottom:

										if ( currentPosition.Row > 0 )
										{
											newRow = currentPosition.Row - 1;
											newCol = 0;											
										}

										break;
									
									case DockedPosition.Top:
									case DockedPosition.Left:

										if ( currentPosition.Row < rows - 1 )
										{
											newRow = currentPosition.Row + 1;
											newCol = 0;											
										}

										break;
								}
							}

							break;

						case AccessibleNavigation.Previous:
							
							// The previous is jumping from one element to another directly next to
							// it regardless of the layout. So take all the start and borders
							// into consideration
							//
							if ( currentPosition.Col > 0 )
							{
								newRow = currentPosition.Row;
								newCol = currentPosition.Col - 1;									
							}
							else
							{
								switch ( toolbar.DockedPosition )
								{
									case DockedPosition.Right:
									case DockedPosition.Bottom:

										if ( currentPosition.Row < rows - 1 )
										{
											newRow = currentPosition.Row + 1;
											// Previous at the start of a row lands on the last
											// toolbar of the neighbouring row.
											newCol = ((DockRow)DockRows[newRow]).Toolbars.Count - 1;
										}

										break;
									
									case DockedPosition.Top:
									case DockedPosition.Left:

										if ( currentPosition.Row > 0 )
										{
											newRow = currentPosition.Row - 1;
											newCol = ((DockRow)DockRows[newRow]).Toolbars.Count - 1;
										}
										
										break;
								}
							}

							break;

						case AccessibleNavigation.Down:

							if ( currentPosition.Row < rows - 1 )
							{
								newRow = currentPosition.Row + 1;
								newCol = currentPosition.Col;
							}
						
							break;

						case AccessibleNavigation.Up:
							
							if ( currentPosition.Row > 0 )
							{
								newRow = currentPosition.Row - 1;
								newCol = currentPosition.Col;
							}

							break;

						case AccessibleNavigation.Left:

							if ( currentPosition.Col > 0 )
							{
								newRow = currentPosition.Row;
								newCol = currentPosition.Col - 1;
							}

							break;

						case AccessibleNavigation.Right:

							if ( currentPosition.Col < cols - 1 )
							{
								newRow = currentPosition.Row;
								newCol = currentPosition.Col + 1;
							}

							break;
					}
					
					// Navigation is valid
					//
					if ( ( newRow >= 0 && newRow < rows ) )
					{
						// Check boundaries
						//
						newCol = Math.Min( Math.Max( 0, newCol ), ((DockRow)DockRows[newRow]).Toolbars.Count - 1 );
						return ((UltraToolbar)((DockRow)DockRows[newRow]).Toolbars[newCol]).AccessibilityObject;
					}
					
					return null;
				}
			}
		}


		#region Customizing Methods

		/// <summary>
		/// Initial preparations before customizing begins
		/// </summary>
		internal void OnBeginCustomizing( )
		{
			// No need to do any calculations for floating dock areas
			//
			if ( DockedPosition.Floating == this.DockedPosition )
				return;

			// Set the beginning area widths for this area.
			// Individual widths are set by each toolbar
			//
			foreach ( object dockRow in this.DockRows )
			{
				if ( dockRow is DockRow )
				{
					foreach ( UltraToolbar tb in ((DockRow)dockRow).Toolbars )
					{
						tb.OnCustomizeModeBegin( );						
					}
				}
			}

			this.RefreshDockAreaSize( );
		}

		/// <summary>
		/// Restore any toolbar reformatting that was done in customize mode
		/// </summary>
		internal void OnEndCustomizing( )
		{
			// No need to go any further if we are a floating dock area.
			//
			if ( this.DockedPosition == DockedPosition.Floating )
				return;


			// First get all the toolbars in this dock area out in a list.
			//
			ArrayList sortedToolbars = new ArrayList( );

			for ( int i = 0; i < this.DockRows.Count; i++ )
			{
				DockRow row = this.DockRows[ i ] as DockRow;
				if ( null != row )
				{
					for ( int j = 0; j < row.Toolbars.Count; j++ )
					{
						UltraToolbar toolbar = row.Toolbars[ j ] as UltraToolbar;

						// OnCustomizeModeEnd runs before sorting, so the comparer sees each
						// toolbar's restored row and column.
						toolbar.OnCustomizeModeEnd( );
						sortedToolbars.Add( toolbar );
					}
				}
			}

			// Now sort the toolbars in the order of docked row and docked col.
			//
			sortedToolbars.Sort( new DockedRowColSortComparer( ) );

			// The rows are rebuilt only from each toolbar's DockedRow and DockedColumn, so any
			// temporary wrapping done while customizing is undone.
			this.DockRows.Clear( );

			// Now after sorting the toolbars in the dock area, reconstruct the dock area.
			//
			int prevDockedRow = -1;
			DockRow newDockRow = null;
			for ( int i = 0; i < sortedToolbars.Count; i++ )
			{
				UltraToolbar toolbar = sortedToolbars[i] as UltraToolbar;
				
				// Because the list is sorted by docked row, toolbars with the same DockedRow are
				// next to each other. A new DockRow starts each time the value changes. Gaps in
				// DockedRow values collapse, for example rows 0, 2, 5 become 0, 1, 2.
				if ( prevDockedRow != toolbar.DockedRow )
				{
					prevDockedRow = toolbar.DockedRow;
					newDockRow = new DockRow( this );
					this.DockRows.Add( newDockRow );
				}

				newDockRow.Toolbars.Add( toolbar );
			}

			this.RefreshDockAreaSize( );
		}

		#endregion // Cusomizing Methods

		#region RefreshDockAreaSize

		/// <summary>
		/// Refreshes the dock area size by reevaluating the rows within it.
		/// </summary>
		internal void RefreshDockAreaSize( )
		{
			// The font is taken from the manager's menu font on every refresh. The public Font
			// setter is ignored, so this is the only path that changes it.
			if ( null != this.toolbarsManager )
				base.Font = this.toolbarsManager.MenuFont;

			// There is no need to go any further if we are a floating dock area.
			//
			if ( this.DockedPosition == DockedPosition.Floating )
				return;

			if ( null != this.ToolbarsManager && this.ToolbarsManager.HideToolbarsResolved )
			{
				// When the manager hides its toolbars, the area collapses to zero thickness and
				// the rows are not laid out.
				if ( this.IsVertical )
					this.Width = 0;
				else
					this.Height = 0;

				return;
			}

			// Go through all the toolbars and let them reset their positions which will leave us 
			// with new positions for each of them. Then see if that fits in this dock area and
			// if not recalulate this dock area's height/width.
			//
			int totalSize = 0;

			foreach( DockRow row in this.DockRows )
			{
				// Each row lays out its toolbars before its logical height is read. The area
				// thickness is the sum of the row heights plus padding. For example, two rows of
				// 24 with padding 2 give 52.
				row.GetToolbarLogicalPositions( );

				// Note there is no need to mess with the Width or the Height of the toolbar here.
				// We are only interested in their logical size which we use to calc the dock area
				// Size.
				//
				totalSize += row.LogicalHeight + row.Padding;
			}

			// Now that we have the total size of the dock area thats needed
			// set that as the size.
			//			
			if ( this.IsVertical )
				this.Width = totalSize;
			else
				this.Height = totalSize;
		}

		#endregion // RefreshDockAreaSize

		#region RemoveToolbar

		/// <summary>
		/// Removes the toolbar from the <see cref="DockRow"/> and repaints this dock area.
		/// </summary>
		/// <param name="toolbar">The Toolbar to remove.</param>
		/// <returns>True if removed.</returns>
		internal bool RemoveToolbar( UltraToolbar toolbar )
		{
			return RemoveToolbar( toolbar, true );
		}

		/// <summary>
		/// Removes the toolbar from the <see cref="DockRow"/> and repaints this dock area.
		/// </summary>
		/// <param name="toolbar">The Toolbar to remove.</param>
		/// <param name="refreshDockAreaSize">True to refresh the dock area size.</param>
		/// <returns>True if removed.</returns>
		internal bool RemoveToolbar( UltraToolbar toolbar, bool refreshDockAreaSize )
		{
			// Release the ownership of any contained controls in the toolbar being removed.
			//
			if ( ! this.repositioningToolbar )
				this.ReparentContainedControls( toolbar, false );

			for ( int r = 0; r < this.DockRows.Count; r++ )
			{
				DockRow dockRow = this.DockRows[ r ] as DockRow;
				if ( null != dockRow )
				{
					for ( int c = 0; c < dockRow.Toolbars.Count; c ++ )
					{
						if ( dockRow.Toolbars[ c ].Equals( toolbar ) )
						{
							dockRow.Toolbars.RemoveAt( c );

							for ( int cc = c; cc < dockRow.Toolbars.Count; cc++ )
							{
                                ((UltraToolbar)dockRow.Toolbars[cc]).InternalSetDockedColumn(cc);
							}

							// If its row is no longer taking up any space, then remove
							// that row
							//
							if ( dockRow.LogicalHeight == 0 )
							{
								// Recalc this dock areas projected size only if necessary
								//
								if ( refreshDockAreaSize )
									this.RefreshDockAreaSize( );

								// If its empty then attempt to remove it and adjust the other
								// positions
								//
								if ( dockRow.Toolbars.Count < 1 )
								{
									DockRows.RemoveAt( r );

									// Adjust other row indexes 
									//
									for ( int i = r; i < dockRows.Count; i ++ )
									{
										DockRow iDockRow = this.DockRows[ i ] as DockRow;
										if ( null != iDockRow )
										{
											for ( int ir = 0; ir < iDockRow.Toolbars.Count; ir++ )
												((UltraToolbar)iDockRow.Toolbars[ ir ]).InternalSetDockedRow( i );
										}
									}
								}
							}

							return true;
						}
					}
				}
			}

			return false;
		}

		#endregion //RemoveToolbar

		#region ReparentContainedControls

		/// <summary>
		/// Takes over/Releases the control container toolbars contained in this instance. For
		/// each control container toolbar, if no control has been set then we take ownership of
		/// the control, otherwise we will release the control to its original dock area.
		/// </summary>
		internal void ReparentContainedControls( bool takeOwnership )
		{
			foreach ( DockRow dockRow in this.DockRows )
			{
				foreach ( UltraToolbar toolbar in dockRow.Toolbars )
					this.ReparentContainedControls( toolbar, takeOwnership );
			}
		}

		/// <summary>
		/// Takes over/Releases the control container toolbars in the specified toolbar. For
		/// each control container toolbar, if no control has been set then we take ownership of
		/// the control, otherwise we will release the control to its original dock area.
		/// </summary>
		internal void ReparentContainedControls( UltraToolbar toolbar, bool takeOwnership )
		{
			ToolEnumerator tools = toolbar.Tools.GetEnumerator( );

			while ( tools.MoveNext( ) )
			{
				ToolBase tool = tools.Current;

				if ( tool.IsControlContainer )
				{					
					// Don't take over tearaway tools that are controlcontainers unless
					// the toolbar is owned by a tearaway control container tool.
					//
					if ( tool.UnderlyingTool is PopupControlContainerToolBase )
					{
						PopupControlContainerToolBase containerTool = null;
						if ( null != toolbar.TearawayToolOwner )
							containerTool = toolbar.TearawayToolOwner.UnderlyingTool as PopupControlContainerToolBase;
				
						if ( null == containerTool )
							continue;
					}

					if ( takeOwnership )
						tool.SetToolWithContainedControl( true, this );
					else 
					{
						// Release the control if this tool owns it or if the control
						// belongs to only this tool.
						//
						if ( tool.ToolWithContainedControl == tool || !tool.IsContainedControlShared )
							tool.SetToolWithContainedControl( false, null );
					}
				}
			}
		}

		#endregion //ReparentContainedControls

		#region RepositionToolbar

		/// <summary>
		/// Repositions the toolbar to the row and column specified.
		/// </summary>
		/// <param name="toolbar">Toolbar to reposition</param>
		/// <param name="newDockRow">Row to reposition at.</param>
		/// <param name="newDockColumn">Column to reposition at.</param>
		/// <param name="exclusiveOnRow">How it will be inserted.</param>
		/// <returns></returns>
		internal bool RepositionToolbar( UltraToolbar toolbar, int newDockRow, int newDockColumn, bool exclusiveOnRow )
		{
			RowCol toolPos = this.GetToolbarPositionInDockArea( toolbar );

			DockRow dockRow;

			// If its the same place then don't do anything since its the default.
			//
			if ( toolPos.Row == newDockRow && toolPos.Col == newDockColumn )
			{
				if ( ! exclusiveOnRow && ! toolbar.SettingsResolved.FillEntireRowResolved )
					return true;

				dockRow = this.DockRows[ toolPos.Row ] as DockRow;
				if ( 1 == dockRow.Toolbars.Count && dockRow.Toolbars[0] == toolbar )
					return true;
			}

			// Reparenting is suppressed only when the toolbar was already in this area. A toolbar
			// that is newly added through this path still takes ownership of its contained
			// controls.
			if ( toolPos.Row >= 0 )
				this.repositioningToolbar = true;

			RowCol newPos = new RowCol( -1, -1 );

			try
			{
				// First remove this toolbar from its location
				//
				this.RemoveToolbar( toolbar, false );

				// Then add the toolbar to its new location
				//
				newPos = this.AddToolbar( toolbar, newDockRow, newDockColumn, true, exclusiveOnRow );
			}
			finally
			{
				// The flag is reset in finally so that an exception in Remove or Add cannot leave
				// later adds and removes skipping the reparenting step.
				this.repositioningToolbar = false;
			}

			// Make sure that the toolbar's DockRow and DockCol are updated correctly.
			//
			toolbar.InternalSetDockedRow( newPos.Row );
			toolbar.InternalSetDockedColumn( newPos.Col );

			return true;
		}

		#endregion //RepositionToolbar

		#region SetDockAreaColorProps
		
		internal void SetDockAreaColorProps()
		{
			if ( null == this.toolbarsManager )
				return;

			AppearanceData data = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor;

			// In cases when we use different managers with popup toolbar style, the first
			// toolbar in a floating dock area is a tearaway toolbar which is used only to
			// determine the appearance of the PopupContainerBase tool. So if the dockarea
			// is floating and the first toolbar is a popup toolbar, get the appearance
			// from the popup menu directly.
			//
			if ( DockedPosition.Floating == this.DockedPosition )
			{
				UltraToolbar firstToolbar = null;

				// Floating areas take their colors from their first toolbar. A popup toolbar
				// resolves through its tearaway owner, and an empty area uses the plain popup
				// appearance.
				if ( this.DockRows.Count > 0 && ((DockRow)this.DockRows[0]).Toolbars.Count > 0 )
					firstToolbar = ((DockRow)this.DockRows[0]).Toolbars[0] as UltraToolbar;
				
				if ( null == firstToolbar )
					this.ToolbarsManager.ResolvePopupAppearance( null, ref data, ref requestedProps );
				else if ( ToolbarType.Popup == firstToolbar.ToolbarType )
					this.ToolbarsManager.ResolvePopupAppearance( firstToolbar.TearawayToolOwner, ref data, ref requestedProps );
				else
					this.ToolbarsManager.ResolveToolbarAppearance( firstToolbar, ref data, ref requestedProps );
			}
			else
				this.ToolbarsManager.ResolveDockAreaAppearance( this.DockedPosition, ref data, ref requestedProps );

			// A transparent resolved back color falls back to the manager default and then to
			// SystemColors.Control, so the area always paints an opaque color.
			if ( data.BackColor == Color.Transparent )
			{
				// -------------------------------------------
				if ( null != this.toolbarsManager )
					data.BackColor = this.toolbarsManager.DefaultBackColor;

				if ( data.BackColor == Color.Transparent )
					data.BackColor = SystemColors.Control;
				// -------------------------------------------
			}

			this.BackColor = data.BackColor;
			this.ForeColor = data.ForeColor;

			this.AlphaBlendMode = this.ToolbarsManager.AlphaBlendMode;
		}
		
		#endregion //SetDockAreaColorProps

		#endregion //Methods

		#region SubClasser

		/// <summary>
		/// Subclasses the dock area's window and prevents it from being activated by the mouse
		/// while the form of the toolbars manager is active. Other messages are passed on.
		/// </summary>
		[ System.Security.SuppressUnmanagedCodeSecurity( ) ]
		[ System.Runtime.InteropServices.ComVisible( false ) ]
		private class DockAreaSubClasser : NativeWindow
		{
			#region Member Variables

			private UltraToolbarsDockArea dockArea;
			private bool active;

			#endregion //Member Variables

			#region Constructor

			/// <summary>
			/// Initializes a new instance of <see cref="UltraToolbarsDockArea.DockAreaSubClasser"/>.
			/// </summary>
			/// <param name="dockArea"><see cref="UltraToolbarsDockArea"/> object that the subclasser is acting for.</param>
			internal DockAreaSubClasser( UltraToolbarsDockArea dockArea  )
			{
				this.dockArea = dockArea;

				// The subclasser attaches to the dock area's existing handle, so it must be
				// created after that handle exists.
				this.AssignHandle( this.dockArea.Handle );

				this.active = true;
			}


			#endregion //Constructor

			#region Methods

			internal void Deactivate( )
			{
				this.active = false;
			}

			#endregion //Methods

			#region Overrides

			#region WndProc

			/// <summary>
			/// Invokes the default window procedure associated with this window.
			/// </summary>
			/// <param name="m">The Windows Message to process.</param> 
			protected override void WndProc(ref Message m)
			{
				if ( this.active )
				{
					switch ( m.Msg )
					{
						case NativeWindowMethods.WM_MOUSEACTIVATE:
						
							// No mouse activations if the toolbars manager is the form active
							//
							if ( null != this.dockArea.ToolbarsManager && this.dockArea.ToolbarsManager.IsFormActive )
							{
								// MA_NOACTIVATE keeps a click on the area from activating it while
								// the manager's form is active. Other messages and inactive
								// subclassers fall through to the base WndProc.
								m.Result = new System.IntPtr(NativeWindowMethods.MA_NOACTIVATE);
								return;
							}
						
							break;
					}
				}

				base.WndProc (ref m);
			}

			#endregion //WndProc

			#endregion //Overrides
		}

		#endregion // SubClasser
	}
}
