/*
 * Tracks which tool is active and runs the three mouse-drag operations this manager supports:
 * pulling a tearaway dropdown off into a floating toolbar, moving or copying tools while the
 * customize dialog is open, and moving toolbars between dock rows. Each drag keeps its state in
 * fields (tearawayBeingDragged, toolBeingDragged, toolbarBeingDragged and their capture points and
 * pending flags). A Begin method sets these fields, Move methods read them, and End methods clear
 * them, so Begin must run before Move or End. Customize dialog mouse events are routed to the
 * matching Move or End handler by checking which of these fields is set. Helpers for form
 * activity, string measurement and accessibility notification support these paths.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Resources;
using System.Reflection.Emit;
using System.Runtime.Serialization.Formatters.Soap;
using System.ComponentModel.Design.Serialization;
using System.CodeDom.Compiler;
using System.CodeDom;
using System.Security.Permissions;


using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraWinToolbars
{
	#region UltraToolbarsManager

	/// <summary>
	/// Component used to display and manage toolbars and menus.
	/// </summary>
	public partial class UltraToolbarsManager	: UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, IToolsCollectionOwner, IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider
	{
		#region ImportToolbarControls

		/// <summary>
		/// Shows the import dialog modally, owned by the container that FindContainer returns, and
		/// returns only after the dialog closes.
		/// </summary>
		internal void ImportToolbarControls( )
		{
			ImportToolbarControlsDialog dialog = new ImportToolbarControlsDialog( this );
			dialog.ShowDialog( this.FindContainer( ) );
		}

		#endregion //ImportToolbarControls

		#region InternalGetService

		/// <summary>
		/// Exposes the component's protected GetService to other types in the assembly.
		/// </summary>
		internal object InternalGetService( Type service )
		{
			return this.GetService( service );
		}

		#endregion //InternalGetService

		#region InternalSetActiveTool

		/// <summary>
		/// This overload never clears ToolbarWithCapture, so a capturing toolbar with a different
		/// owner blocks activation instead of losing capture.
		/// </summary>
		internal void InternalSetActiveTool( ToolBase tool, bool setOn, bool clearToolBeingEdited )
		{
			this.InternalSetActiveTool( tool, setOn, clearToolBeingEdited, false );
		}

		/// <summary>
		/// Early returns come first: turning on a disabled tool, design mode outside customizing,
		/// another tool being edited, an open toolbar list menu, or a capture conflict all stop the
		/// call. Then BeforeToolActivate may cancel, the old tool is deactivated with
		/// AfterToolDeactivate, the new one is stored with AfterToolActivate, and elements are
		/// dirtied. Special tools raise none of these events. Passing setOn false clears the active
		/// tool.
		/// </summary>
		internal void InternalSetActiveTool( ToolBase tool, bool setOn, bool clearToolBeingEdited, bool clearToolbarWithCaptureIfNecessary )
		{
			if ( setOn && tool != null && !tool.EnabledResolved )
				return;

			// This clear happens before the design-mode check, so the edit lock is dropped even
			// when the method then returns early.
			if ( clearToolBeingEdited && this.toolBeingEdited != null )
				this.toolBeingEdited = null;

			if ( this.DesignMode && !this.Customizing )
				return;

			// While a tool is being edited, only calls for that same tool get past this point.
			if ( this.toolBeingEdited != null && this.toolBeingEdited != tool )
				return;

			if ( setOn && this.ToolbarListMenuAgent.IsOpen )
				return;

			// Close any open submenus of the quick customize menu when a tool on its toolbar is activated.
			if ( tool != null )
			{
				if ( setOn &&
					 tool.OwnerIsToolbar &&
					 tool.OwningToolbar.MainRootToolbar != null &&
					 tool.OwningToolbar.MainRootToolbar.QuickCustomizeTool.IsOpen )
				{
					MenuItemBase menuItem = tool.OwningToolbar.MainRootToolbar.QuickCustomizeTool.MenuAgent.GetMenuItemFromTool( tool );
					tool.OwningToolbar.MainRootToolbar.QuickCustomizeTool.MenuAgent.CloseOpenSubmenuTools( menuItem, true );
				}
			}

			// With a capturing toolbar, a tool owned by something else is activated only if the
			// caller asks to clear the capture. Tools on tearaway or root toolbars skip this
			// check.
			if ( this.ToolbarWithCapture != null )
			{
				if ( setOn )
				{
					object owner = tool.UltimateOwner;
					UltraToolbar ownerToolbar = owner as UltraToolbar;

					bool isTearawayOrRootToolbar = ownerToolbar != null &&
						( ownerToolbar.TearawayToolOwner != null || ownerToolbar.RootToolbars != null );

					if ( !isTearawayOrRootToolbar )
					{
						if ( owner == null || !owner.Equals( this.ToolbarWithCapture ) )
						{
							if ( clearToolbarWithCaptureIfNecessary )
								this.ToolbarWithCapture = null;
							else
								return;
						}
					}
				}
			}

			if ( setOn )
			{
				// Activating the tool that is already active is a no-op, so activation events
				// never fire twice for it.
				if ( this.activeTool == tool )
					return;

				if ( tool != null && !tool.IsSpecialTool )
				{
					CancelableToolEventArgs args = new CancelableToolEventArgs( tool );
					this.FireEvent( ToolbarEventIds.BeforeToolActivate, args );

					if ( args.Cancel )
						return;
				}
			}

			// The current tool is deactivated on both paths: before a new tool is stored, or when
			// setOn is false.
			if ( this.activeTool != null )
			{
				ToolBase previousTool = this.activeTool;

				this.activeTool.OnDeactivate( );

				if ( !previousTool.IsSpecialTool )
					this.FireEvent( ToolbarEventIds.AfterToolDeactivate, new ToolEventArgs( previousTool ) );
			}

			if ( setOn )
			{
				// A toolbar tool becoming active cancels any dropdown that was requested but not
				// yet shown.
				if ( tool != null && tool.OwnerIsToolbar )
					this.DropdownCloseupManager.CancelPendingDropdownRequest( );

				this.activeTool = tool;

				if ( tool != null && !tool.IsSpecialTool )
					this.FireEvent( ToolbarEventIds.AfterToolActivate, new ToolEventArgs( tool ) );
			}
			else
			{
				this.activeTool = null;
			}

			// The repaint scope depends on the owner. Menu tools dirty only their own element's
			// children, and toolbar tools dirty their owner's elements.
			if ( tool != null )
			{
				tool.AttachToUnderlyingTool( );

				if ( tool.OwnerIsMenu )
				{
					UIElement element = tool.UIElement;

					if ( element != null )
						element.DirtyChildElements( );
				}
				else if ( tool.OwnerIsToolbar )
				{
					tool.DirtyOwnerElements( );
				}
			}

			// The status bar and accessibility focus are refreshed on every path that reaches
			// here, including deactivation.
			this.RefreshStatusBar( );
			this.NotifyAccessibilityFocusChange( );
		}

		#endregion //InternalSetActiveTool

		#region InternalSetMdiParentManager

		/// <summary>
		/// A non-null parent only records that a merge happened. Passing null detaches every root
		/// tool and every instance that shares its properties.
		/// </summary>
		internal void InternalSetMdiParentManager( UltraToolbarsManager mdiParentManager )
		{
			this.mdiParentManager = mdiParentManager;

			if ( mdiParentManager != null )
			{
				this.hasBeenMergedAtLeastOnce = true;
				return;
			}

			foreach ( ToolBase rootTool in this.Tools )
			{
				rootTool.InternalDetach( );

				foreach ( ToolBase instance in rootTool.SharedProps.ToolInstances )
					instance.InternalDetach( );
			}
		}

		#endregion //InternalSetMdiParentManager

		#region InternalSetToolBeingEdited

		/// <summary>
		/// Sets the edit lock checked by InternalSetActiveTool. Null releases it.
		/// </summary>
		internal void InternalSetToolBeingEdited( ToolBase tool )
		{
			this.toolBeingEdited = tool;
		}

		#endregion //InternalSetToolBeingEdited

		#region InternalSetToolWithControlHelper

		/// <summary>
		/// Chooses which instance of a control-container root tool hosts the shared control, and
		/// reparents the control. Returns null if the root tool has no control or is not a
		/// container, or if the tool belongs to different shared props. If a dock area is given and
		/// the tool's element lives in another control, the current holder is returned unchanged.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		internal ToolBase InternalSetToolWithControlHelper( ToolBase tool, ToolBase rootTool, UltraToolbarsDockArea dockArea )
		{
			if ( rootTool == null || rootTool.Control == null || !rootTool.IsControlContainer )
				return null;

			if ( tool != null && tool.SharedProps != rootTool.SharedProps )
				return null;

			ToolBase currentToolWithControl = rootTool.ToolWithContainedControl;
			ToolBase toolWithControl = tool;

			if ( toolWithControl != null )
			{
				UIElement element = toolWithControl.UIElement;

				// With no UI element, the tool cannot host the control, so the dock area is
				// cleared and the code below drops it as host.
				if ( element == null )
				{
					dockArea = null;
				}
				else if ( dockArea != null )
				{
					if ( element.Control != dockArea )
						return currentToolWithControl;
				}
				else
				{
					dockArea = element.Control as UltraToolbarsDockArea;
				}

				if ( dockArea == null )
				{
					toolWithControl = null;
				}
				else
				{
					this.ReparentControl( toolWithControl.Control, dockArea, rootTool );

					// Popup container tools place the control just inside the menu border.
					// Vertical ControlContainerTools move it to (-10000, -10000), outside the
					// visible area.
					if ( toolWithControl != null && toolWithControl.PopupTool is PopupControlContainerToolBase && toolWithControl.Control != null )
						toolWithControl.Control.Location = new Point( this.Metrics.MenuBorderThickness, this.Metrics.MenuBorderThickness );
					else if ( toolWithControl is ControlContainerTool && toolWithControl.IsVertical )
						toolWithControl.Control.Location = new Point( -10000, -10000 );
				}
			}

			// When no instance hosts the control, it is reparented with a null dock area.
			if ( toolWithControl == null )
				this.ReparentControl( rootTool.Control, null, rootTool );

			return toolWithControl;
		}

		#endregion //InternalSetToolWithControlHelper

		#region IsDesignMode

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		#endregion //IsDesignMode

		#region IsFormActive

		/// <summary>
		/// True when the active form is this manager's form, its MDI parent with this form as the
		/// active child, one of the floating toolbar windows, or a non-modal form owned at any
		/// depth by this form. Ancestor checks follow. The permission assert allows reading
		/// Form.ActiveForm, and any exception gives false.
		/// </summary>
		internal bool IsFormActive
		{
			get
			{
				try
				{
					UIPermission permission = new UIPermission( UIPermissionWindow.SafeTopLevelWindows );
					permission.Assert( );

					Form activeForm = Form.ActiveForm;

					if ( activeForm != null )
					{
						Form form = this.FindForm( );

						if ( activeForm == form )
							return true;

						if ( form != null && activeForm == form.MdiParent && activeForm.ActiveMdiChild == form )
							return true;

						if ( this.floatingWindows != null )
						{
							foreach ( FloatingToolbarWindowBase floatingWindow in this.floatingWindows )
							{
								if ( floatingWindow == activeForm )
									return true;
							}
						}

						// The owner chain is checked only for non-modal active forms.
						if ( !activeForm.Modal )
						{
							for ( Form owner = activeForm.Owner; owner != null; owner = owner.Owner )
							{
								if ( owner == form )
									return true;
							}
						}

						// For an MDI container, the result is true only if some form in this
						// form's ParentForm chain has the active MDI child as its parent.
						// Otherwise the result is false, and the plain-ancestor check below is
						// skipped.
						if ( activeForm.IsMdiContainer )
						{
							Form activeMdiChild = activeForm.ActiveMdiChild;

							for ( ; form != null; form = form.ParentForm )
							{
								if ( form.ParentForm == activeMdiChild )
									return true;
							}

							return false;
						}

						// Walks up the ParentForm chain and returns true when the active form is
						// an ancestor of this form.
						for ( ; form != null; form = form.ParentForm )
						{
							if ( form.ParentForm == activeForm )
								return true;
						}
					}
				}
				catch ( Exception )
				{
				}

				return false;
			}
		}

		#endregion //IsFormActive

		#region IsNotifyIconOwnerFormActive

		/// <summary>
		/// True when the active form is a NotifyIconOwnerForm, or is owned at any depth by one. Any
		/// exception gives false.
		/// </summary>
		internal bool IsNotifyIconOwnerFormActive
		{
			get
			{
				try
				{
					UIPermission permission = new UIPermission( UIPermissionWindow.SafeTopLevelWindows );
					permission.Assert( );

					Form activeForm = Form.ActiveForm;

					if ( activeForm != null )
					{
						this.FindForm( );

						if ( activeForm is NotifyIconOwnerForm )
							return true;

						for ( Form owner = activeForm.Owner; owner != null; owner = owner.Owner )
						{
							if ( owner is NotifyIconOwnerForm )
								return true;
						}
					}
				}
				catch ( Exception )
				{
				}

				return false;
			}
		}

		#endregion //IsNotifyIconOwnerFormActive

		#region IsToolbarBeingDragged

		/// <summary>
		/// Because the field must be non-null, a null argument always gives false.
		/// </summary>
		internal bool IsToolbarBeingDragged( UltraToolbar toolbar )
		{
			return this.toolbarBeingDragged != null && this.toolbarBeingDragged == toolbar;
		}

		#endregion //IsToolbarBeingDragged

		#region IsTearawayBeingDragged

		internal bool IsTearawayBeingDragged( TearawayToolBase tearaway )
		{
			return this.tearawayBeingDragged != null && this.tearawayBeingDragged == tearaway;
		}

		#endregion //IsTearawayBeingDragged

		#region IsToolBeingDragged

		internal bool IsToolBeingDragged( )
		{
			return this.toolBeingDragged != null;
		}

		/// <summary>
		/// A null argument always gives false, even while a drag is in progress.
		/// </summary>
		internal bool IsToolBeingDragged( ToolBase tool )
		{
			return this.toolBeingDragged != null && this.toolBeingDragged == tool;
		}

		#endregion //IsToolBeingDragged

		#region LightenColor

		internal static Color LightenColor( Color color )
		{
			return LightenColor( color, 5 );
		}

		/// <summary>
		/// Adds amount to R, G and B, caps each at 255, and keeps alpha. For example, (250,100,0)
		/// with 5 becomes (255,105,5).
		/// </summary>
		internal static Color LightenColor( Color color, int amount )
		{
			return Color.FromArgb( color.A,
				Math.Min( color.R + amount, 255 ),
				Math.Min( color.G + amount, 255 ),
				Math.Min( color.B + amount, 255 ) );
		}

		#endregion //LightenColor

		#region MeasureString

		/// <summary>
		/// The font is chosen in this order: the explicit font; Control.DefaultFont when there is
		/// no container; or a font the appearance builds from MenuFont, falling back to MenuFont
		/// itself. Only the font built here is disposed afterwards.
		/// </summary>
		internal Size MeasureString( AppearanceData appearance, Font font, string stringToMeasure )
		{
			Graphics graphics = DrawUtility.GetCachedGraphics( this.DockWithinContainer );

			Font fontToUse;
			bool disposeFont = false;

			if ( font != null )
			{
				fontToUse = font;
			}
			else if ( this.DockWithinContainer == null )
			{
				fontToUse = Control.DefaultFont;
			}
			else
			{
				fontToUse = appearance.CreateFont( this.MenuFont );

				if ( fontToUse == null )
					fontToUse = this.MenuFont;
				else
					disposeFont = true;
			}

			Size size;
			StringFormat stringFormat = new StringFormat( );
			// Showing the hotkey prefix lets mnemonic ampersands affect the measured width the
			// same way they do when drawn.
			stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;

			// The size is rounded up and padded. For example, 40.2 wide becomes 41, then 44, or 51
			// for a bold font. The 10000 layout width lets the text stay on one line.
			size = Size.Ceiling( graphics.MeasureString( stringToMeasure, fontToUse, 10000, stringFormat ) );
			size.Width += 3;

			if ( fontToUse.Bold )
				size.Width += 7;

			// The cached graphics object is released before the font is disposed and before
			// returning.
			DrawUtility.ReleaseCachedGraphics( graphics );

			if ( disposeFont )
				fontToUse.Dispose( );

			return size;
		}

		#endregion //MeasureString

		#region NotifyAccessibilityFocusChange

		/// <summary>
		/// A Focus event is raised only when some accessible object currently has focus.
		/// </summary>
		internal void NotifyAccessibilityFocusChange( )
		{
			if ( !this.HasFocusedAccessibleObject( ) )
				return;

			this.NotifyAccessibilityClients( AccessibleEvents.Focus );
		}

		#endregion //NotifyAccessibilityFocusChange

		#region NotifyAccessibilityClients

		/// <summary>
		/// Only top-docked dock areas are notified, each with its own toolbar count as the child
		/// id.
		/// </summary>
		internal void NotifyAccessibilityClients( AccessibleEvents eventID )
		{
			if ( this.dockAreas != null )
			{
				foreach ( UltraToolbarsDockArea dockArea in this.dockAreas )
				{
					if ( dockArea != null && dockArea.DockedPosition == DockedPosition.Top )
						dockArea.AccessibilityNotifyClientsInternal( eventID, dockArea.ToolbarCount );
				}
			}
		}

		#endregion //NotifyAccessibilityClients

		#region OnCustomizeDialogMouseDown

		internal void OnCustomizeDialogMouseDown( MouseEventArgs e )
		{
		}

		#endregion //OnCustomizeDialogMouseDown

		#region OnCustomizeDialogMouseMove

		/// <summary>
		/// Moves are routed in priority order: tool drag, then tool resize, then toolbar drag. At
		/// most one handler runs per move.
		/// </summary>
		internal void OnCustomizeDialogMouseMove( MouseEventArgs e )
		{
			if ( this.toolBeingDragged != null )
			{
				this.OnDragToolMove( );
				return;
			}

			if ( this.toolBeingResized != null )
			{
				this.OnResizeToolMove( );
				return;
			}

			if ( this.toolbarBeingDragged != null )
				this.OnDragToolbarMove( );
		}

		#endregion //OnCustomizeDialogMouseMove

		#region OnCustomizeDialogMouseUp

		/// <summary>
		/// Ends use the same priority order as moves, so only the operation in progress is
		/// finished.
		/// </summary>
		internal void OnCustomizeDialogMouseUp( MouseEventArgs e )
		{
			if ( this.toolBeingDragged != null )
			{
				this.OnDragToolEnd( );
				return;
			}

			if ( this.toolBeingResized != null )
			{
				this.OnResizeToolEnd( );
				return;
			}

			if ( this.toolbarBeingDragged != null )
				this.OnDragToolbarEnd( );
		}

		#endregion //OnCustomizeDialogMouseUp

		#region OnDragTearawayBegin

		/// <summary>
		/// Saves the capturing toolbar so OnDragTearawayEnd can restore it, deactivates the active
		/// tool, and records the offset, start point and threshold rectangle. Dropdown auto
		/// close-up stays suspended until OnDragTearawayEnd resumes it.
		/// </summary>
		internal void OnDragTearawayBegin( TearawayToolBase tearaway, Point tearawayDragOffset, Rectangle tearawayDragThreshholdRect )
		{
			this.holdToolbarWithCapture = this.toolbarWithCapture;
			this.toolbarWithCapture = null;

			this.InternalSetActiveTool( null, true, true );

			this.tearawayDragOffset = tearawayDragOffset;
			this.tearawayBeingDragged = tearaway;
			this.tearawayCapturePoint = Control.MousePosition;
			this.tearawayDragThreshholdRect = tearawayDragThreshholdRect;
			// The drag stays pending until the mouse leaves the threshold rectangle, so a small
			// twitch does not tear the dropdown off.
			this.tearawayDragIsPending = true;

			DropDownManager.SuspendAutoCloseUp( );

			this.FireEvent( ToolbarEventIds.ToolbarModified, new ToolbarModifiedEventArgs( tearaway.TearawayToolbar, ToolbarChangeType.StartDrag ) );
		}

		#endregion //OnDragTearawayBegin

		#region OnDragTearawayMove

		/// <summary>
		/// Has three phases. While pending, leaving the threshold rectangle turns the tearaway
		/// toolbar into a visible floating toolbar, hides the dropdown and reparents its controls.
		/// Re-entering the rectangle undoes this, and the phase applies only to tearaways owned by
		/// a menu or toolbar. Otherwise the floating window follows the mouse.
		/// </summary>
		internal void OnDragTearawayMove( )
		{
			Point location = Point.Empty;

			if ( this.tearawayBeingDragged == null )
				return;

			Point mousePosition = Control.MousePosition;

			// If the mouse has not moved from where the drag began, nothing changes.
			if ( mousePosition == this.tearawayCapturePoint )
				return;

			if ( this.tearawayDragIsPending )
			{
				if ( !this.tearawayDragThreshholdRect.Contains( mousePosition ) )
				{
					this.tearawayDragIsPending = false;

					UltraToolbar toolbar = this.tearawayBeingDragged.TearawayToolbar;

					if ( !toolbar.VisibleResolved || toolbar.DockedPosition != DockedPosition.Floating )
						toolbar.SetDockedPosition( DockedPosition.Floating );

					// The window sits at the mouse position minus the grab offset. For example,
					// mouse (300,200) with offset (10,5) puts the window at (290,195).
					location = mousePosition;
					location.Offset( -this.tearawayDragOffset.X, -this.tearawayDragOffset.Y );
					this.GetFloatingWindow( toolbar ).Location = location;

					if ( !toolbar.VisibleResolved )
						toolbar.Visible = true;

					this.tearawayBeingDragged.MenuAgent.HideDropDown( );

					UltraToolbarsDockArea dockArea = this.GetToolbarDockArea( toolbar );

					if ( dockArea != null )
						dockArea.ReparentContainedControls( toolbar, true );
				}

				return;
			}

			// Moving back into the threshold rect restores the dropdown.
			if ( this.tearawayBeingDragged.OwnerIsMenu || this.tearawayBeingDragged.OwnerIsToolbar )
			{
				if ( this.tearawayDragThreshholdRect.Contains( mousePosition ) )
				{
					UltraToolbar toolbar = this.tearawayBeingDragged.TearawayToolbar;

					// The flag is raised only around hiding the toolbar and unhiding the dropdown.
					// The finally block resets it even if either call throws.
					this.isUnhidingTearawayDropdown = true;

					try
					{
						toolbar.Visible = false;
						this.tearawayBeingDragged.MenuAgent.UnHideDropDown( );
					}
					finally
					{
						this.isUnhidingTearawayDropdown = false;
					}

					this.tearawayDragIsPending = true;
					return;
				}
			}

			location = mousePosition;
			location.Offset( -this.tearawayDragOffset.X, -this.tearawayDragOffset.Y );
			this.GetFloatingWindow( this.tearawayBeingDragged.TearawayToolbar ).Location = location;
		}

		#endregion //OnDragTearawayMove

		#region OnDragTearawayEnd

		/// <summary>
		/// Requires a prior OnDragTearawayBegin, because the tearaway is read without a null check.
		/// A dropdown that is still hidden means the toolbar was torn off, so popups close and
		/// capture is dropped. Otherwise the saved capture is restored.
		/// </summary>
		internal void OnDragTearawayEnd( )
		{
			Cursor.Current = Cursors.Default;

			DropDownManager.ResumeAutoCloseUp( );

			this.FireEvent( ToolbarEventIds.ToolbarModified, new ToolbarModifiedEventArgs( this.tearawayBeingDragged.TearawayToolbar, ToolbarChangeType.EndDrag ) );

			if ( this.tearawayBeingDragged.MenuAgent.IsDropDownHidden )
			{
				this.PopupManager.CloseAllPopups( );
				this.toolbarWithCapture = null;
			}
			else
			{
				this.toolbarWithCapture = this.holdToolbarWithCapture;
			}

			// Only toolbar-owned tearaways save their owning toolbar's docked position.
			if ( this.tearawayBeingDragged.OwnerIsToolbar )
				this.tearawayBeingDragged.OwningToolbar.SaveDockedPosition( );

			this.tearawayBeingDragged = null;
		}

		#endregion //OnDragTearawayEnd

		#region OnDragToolBegin

		/// <summary>
		/// Does nothing unless the customize dialog is open. Mouse capture goes through the dialog,
		/// and the drag stays pending until the mouse moves past the threshold.
		/// </summary>
		internal void OnDragToolBegin( ToolBase tool )
		{
			if ( this.customizeDialog == null )
				return;

			this.SetCustomizeDialogCapture( true );
			this.customizeDialog.DragToolStart( );

			this.toolBeingDragged = tool;
			this.toolCapturePoint = Control.MousePosition;
			this.toolDragIsPending = true;

			this.UpdateToolDragPointInfo( Control.MousePosition );
		}

		#endregion //OnDragToolBegin

		#region OnDragToolMove

		/// <summary>
		/// Skips work when the mouse has not moved. Drag point info is refreshed on every move,
		/// including while the drag is pending.
		/// </summary>
		internal void OnDragToolMove( )
		{
			if ( this.toolBeingDragged == null )
				return;

			Point mousePosition = Control.MousePosition;

			if ( mousePosition == this.toolCapturePoint )
				return;

			this.UpdateToolDragPointInfo( mousePosition );

			if ( this.toolDragIsPending )
			{
				// The rectangle spans capture ±2 with width 4, and Contains excludes the right and
				// bottom edges. From (100,100), the drag starts at x=102 or y=102, or at x=97 or
				// y=97. A move to (101,101) stays pending.
				int dragThreshold = 2;
				Rectangle thresholdRect = new Rectangle( this.toolCapturePoint.X - dragThreshold,
					this.toolCapturePoint.Y - dragThreshold,
					dragThreshold * 2,
					dragThreshold * 2 );

				if ( !thresholdRect.Contains( mousePosition ) )
				{
					this.toolDragIsPending = false;
					this.SetToolDragCursor( mousePosition );

					PopupToolBase popupTool = this.toolBeingDragged.PopupTool;

					// An open dropdown on the dragged tool is closed once the drag really starts.
					if ( popupTool != null && popupTool.IsOpen )
						popupTool.CloseDropDown( false );
				}

				return;
			}

			// For tools that can appear on menus, hovering a closed popup menu tool closes its
			// siblings' submenus and may open that menu so the tool can be dropped inside it.
			// Hovering any other tool closes the open submenus of its owner.
			if ( this.toolBeingDragged != null && this.toolBeingDragged.IsVisibleOnMenus )
			{
				PopupMenuTool menuToolUnderDragPoint = this.ToolDragPointInfo.VToolUnderDragPoint == null
					? null
					: this.ToolDragPointInfo.VToolUnderDragPoint.Tool as PopupMenuTool;

				if ( menuToolUnderDragPoint != null && !menuToolUnderDragPoint.IsOpen )
				{
					if ( menuToolUnderDragPoint.OwnerIsToolbar )
					{
						if ( menuToolUnderDragPoint.OwningToolbar.IsMainMenuBar )
							this.CloseAllOpenToolbarSubmenus( );
						else
							menuToolUnderDragPoint.OwningToolbar.CloseOpenSubmenuTools( null );
					}
					else if ( menuToolUnderDragPoint.OwnerIsMenu )
					{
						menuToolUnderDragPoint.OwningMenu.MenuAgent.CloseOpenSubmenuTools( null, false );
					}

					IPopupElement popupElement = menuToolUnderDragPoint.UIElement as IPopupElement;

					// Menus on toolbars open only when the toolbar allows customizing. Menus
					// inside other menus open whenever they are hovered.
					if ( menuToolUnderDragPoint.OwnerIsToolbar &&
						 menuToolUnderDragPoint.OwningToolbar != null &&
						 menuToolUnderDragPoint.OwningToolbar.SettingsResolved.AllowCustomizeResolved )
					{
						if ( popupElement != null && menuToolUnderDragPoint.OwnerIsToolbar )
						{
							// Only open the dropdown when the mouse is over the middle third of the tool.
							Rectangle screenRect = menuToolUnderDragPoint.UIElement.Control.RectangleToScreen( menuToolUnderDragPoint.UIElement.Rect );

							// For example, a horizontal tool 90 pixels wide loses 30 pixels on
							// each side, so only its central 30 pixels open it. Vertical toolbars
							// trim the height instead.
							if ( menuToolUnderDragPoint.OwningToolbar != null && menuToolUnderDragPoint.OwningToolbar.IsVertical )
								screenRect.Inflate( 0, -( screenRect.Height / 3 ) );
							else
								screenRect.Inflate( -( screenRect.Width / 3 ), 0 );

							if ( screenRect.Contains( mousePosition ) )
								popupElement.ShowDropdown( false );
						}
					}
					else if ( menuToolUnderDragPoint.OwnerIsMenu )
					{
						popupElement.ShowDropdown( false );
					}
				}

				if ( menuToolUnderDragPoint == null && this.ToolDragPointInfo.VToolUnderDragPoint != null )
				{
					if ( this.ToolDragPointInfo.VToolUnderDragPoint.OwnerIsToolbar )
					{
						if ( this.ToolDragPointInfo.VToolUnderDragPoint.OwningToolbar.IsMainMenuBar )
							this.CloseAllOpenToolbarSubmenus( );
						else
							this.ToolDragPointInfo.VToolUnderDragPoint.OwningToolbar.CloseOpenSubmenuTools( null );
					}
					else if ( this.ToolDragPointInfo.VToolUnderDragPoint.OwnerIsMenu )
					{
						this.ToolDragPointInfo.VToolUnderDragPoint.OwningMenu.MenuAgent.CloseOpenSubmenuTools( null, false );
					}
				}
			}

			// The cursor is updated on every move once the drag is past its pending phase.
			this.SetToolDragCursor( mousePosition );
		}

		#endregion //OnDragToolMove

		#region OnDragToolEnd

		/// <summary>
		/// Does nothing to the tools if the drop is on the dragged tool itself or the drag was
		/// cancelled. Otherwise the tool is moved, or copied when Control is held, to the insertion
		/// point, or removed from its collection when dropped outside any target. Design mode
		/// writes InstanceProps and run time writes Customized values. Drag state, capture and the
		/// dialog's drag mode are always reset at the end.
		/// </summary>
		internal void OnDragToolEnd( )
		{
			Cursor.Current = Cursors.Default;

			if ( !this.ToolDragPointInfo.IsOverToolBeingDragged && !this.ToolDragPointInfo.DragCancelled )
			{
				// Holding the control key copies the tool instead of moving it.
				bool isMove = ( Control.ModifierKeys & Keys.Control ) != Keys.Control;

				// Root tools have no parent collection, so the code below never removes them from
				// one.
				ToolsCollectionBase sourceCollection = this.toolBeingDragged.IsRootTool ? null : this.toolBeingDragged.ParentCollection;

				// When a group-starting tool is moved away, the group start passes to the tool
				// that followed it, if there is one.
				if ( ( this.DesignMode && this.toolBeingDragged.InstanceProps != null && this.toolBeingDragged.InstanceProps.IsFirstInGroup && isMove ) ||
					 ( !this.DesignMode && this.toolBeingDragged.IsFirstInGroupResolved && isMove ) )
				{
					if ( this.DesignMode )
						this.toolBeingDragged.InstanceProps.IsFirstInGroup = false;
					else
						this.toolBeingDragged.CustomizedIsFirstInGroup = DefaultableBoolean.False;

					int sourceIndex = sourceCollection.IndexOf( this.toolBeingDragged );

					if ( sourceIndex + 1 < sourceCollection.Count )
					{
						if ( this.DesignMode )
							sourceCollection[ sourceIndex + 1 ].InstanceProps.IsFirstInGroup = true;
						else
							sourceCollection[ sourceIndex + 1 ].CustomizedIsFirstInGroup = DefaultableBoolean.True;
					}
				}

				if ( this.ToolDragPointInfo.VToolContainingInsertionPoint != null && !this.ToolDragPointInfo.IsOverNoDropZone )
				{
					bool insertAtFarEnd = this.ToolDragPointInfo.DrawInsertionPointAtFarEnd;
					ToolsCollectionBase targetCollection = this.ToolDragPointInfo.VToolContainingInsertionPoint.ParentCollection;

					// The insertion index is the target tool's index, or 0 when the insertion
					// point is not on a tool. It is then increased by one for the far side. For
					// example, the far side of the tool at index 2 gives 3.
					int insertIndex = this.ToolDragPointInfo.VToolContainingInsertionPoint.IsTool
						? targetCollection.IndexOf( this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool )
						: 0;

					if ( insertAtFarEnd )
						insertIndex++;

					// A popup menu dropped into its own Tools collection is left where it was.
					bool isDroppedOnOwnTools = this.ToolBeingDragged is PopupMenuTool &&
						( (PopupMenuTool)this.ToolBeingDragged ).Tools == targetCollection;

					if ( !isDroppedOnOwnTools && targetCollection != null )
					{
						if ( sourceCollection == targetCollection )
						{
							int currentIndex = sourceCollection.IndexOf( this.toolBeingDragged );
							// Moving an earlier item to a later slot shifts the target left by one
							// once the item is removed; e.g. moving index 1 to insert point 4
							// lands it at index 3. A copy takes the index it was inserted at.
							int newIndex = currentIndex < insertIndex ? insertIndex - 1 : insertIndex;

							if ( isMove )
								sourceCollection.ChangeIndexOf( this.toolBeingDragged, newIndex );
							else
								newIndex = targetCollection.InternalInsertAt( this.toolBeingDragged, insertIndex, false );

							// Dropping just before a group-starting tool moves the group start
							// onto the dropped tool, so the group boundary stays in front of it.
							if ( this.ToolDragPointInfo.VToolContainingInsertionPoint.IsTool &&
								 !this.ToolDragPointInfo.DrawInsertionPointAtFarEnd &&
								 this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool.IsFirstInGroupResolved )
							{
								if ( this.DesignMode )
								{
									targetCollection[ newIndex ].InstanceProps.IsFirstInGroup = true;
									this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool.InstanceProps.IsFirstInGroup = false;
								}
								else
								{
									targetCollection[ newIndex ].CustomizedIsFirstInGroup = DefaultableBoolean.True;
									this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool.CustomizedIsFirstInGroup = DefaultableBoolean.False;
								}
							}

							this.RefreshToolCollectionDropDownContents( sourceCollection );
							this.ToolBeingCustomized = targetCollection[ newIndex ];
						}
						else
						{
							bool inserted = true;

							// An insert failure is shown in a message box with a localized title
							// instead of being thrown. In that case no group or removal changes
							// are made.
							try
							{
								insertIndex = targetCollection.InternalInsertAt( this.toolBeingDragged, insertIndex, false );
							}
							catch ( Exception ex )
							{
								inserted = false;
								MessageBox.Show( ex.Message, Infragistics.Shared.SR.GetString( "DragToolErrorTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
							}

							if ( inserted )
							{
								if ( this.ToolDragPointInfo.VToolContainingInsertionPoint.IsTool &&
									 !this.ToolDragPointInfo.DrawInsertionPointAtFarEnd &&
									 this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool.IsFirstInGroupResolved )
								{
									if ( this.DesignMode )
									{
										targetCollection[ insertIndex ].InstanceProps.IsFirstInGroup = true;
										this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool.InstanceProps.IsFirstInGroup = false;
									}
									else
									{
										targetCollection[ insertIndex ].CustomizedIsFirstInGroup = DefaultableBoolean.True;
										this.ToolDragPointInfo.VToolContainingInsertionPoint.Tool.CustomizedIsFirstInGroup = DefaultableBoolean.False;
									}
								}

								this.RefreshToolCollectionDropDownContents( targetCollection );
								this.ToolBeingCustomized = targetCollection[ insertIndex ];

								// For a move to another collection, the source instance is removed
								// only when the tool allows multiple instances.
								if ( isMove && sourceCollection != null && this.toolBeingDragged.AllowMultipleInstancesResolved )
								{
									sourceCollection.RemoveHelper( this.toolBeingDragged, false );
									this.RefreshToolCollectionDropDownContents( sourceCollection );
								}
							}
						}
					}
				}
				else if ( !this.toolDragIsPending && sourceCollection != null )
				{
					sourceCollection.RemoveHelper( this.toolBeingDragged, false );
					this.RefreshToolCollectionDropDownContents( sourceCollection );
				}
			}

			// This cleanup runs on every path, including cancelled drops and drops on the tool
			// itself. Afterwards ToolDragPointInfo will be rebuilt.
			this.toolBeingDragged = null;
			this.toolDragPointInfo = null;

			this.SetCustomizeDialogCapture( false );
			this.customizeDialog.DragToolEnd( );

			this.DirtyChildElements( );
		}

		#endregion //OnDragToolEnd

		#region OnDragToolbarBegin

		/// <summary>
		/// At run time a disabled manager ignores toolbar drags. Location snapshots are cleared on
		/// all dock areas and capture is dropped. The form is activated if needed, and the active
		/// tool is cleared before the drag points are recorded.
		/// </summary>
		internal void OnDragToolbarBegin( UltraToolbar toolbar, Point toolbarDragOffset )
		{
			if ( !this.Enabled && !this.DesignMode )
				return;

			if ( this.dockAreas != null )
			{
				for ( int i = 0; i < this.dockAreas.Length; i++ )
				{
					if ( this.dockAreas[ i ] != null )
						this.dockAreas[ i ].ClearLocationSnaphot( );
				}
			}

			this.toolbarWithCapture = null;

			if ( !this.IsFormActive )
				this.ActivateForm( );

			this.InternalSetActiveTool( null, true, true );

			this.toolbarDragOffset = toolbarDragOffset;
			this.toolbarBeingDragged = toolbar;
			this.toolbarCapturePoint = Control.MousePosition;
			this.toolbarLastDragPoint = this.toolbarCapturePoint;
			this.originalCapturePoint = this.toolbarCapturePoint;
			// A drag starts as a four-way drag. Docked toolbars start with the drag type still
			// pending, and floating toolbars start already decided.
			this.toolbarDragTypeFourWay = true;

			if ( toolbar.DockedPosition != DockedPosition.Floating )
				this.toolbarDragTypePending = true;
			else
				this.toolbarDragTypePending = false;

			this.toolbarDragStartDragEventFired = false;

			this.floatingWindowBeingDragged = this.GetFloatingWindow( toolbar );

			if ( this.Customizing && this.customizeDialog != null )
				this.SetCustomizeDialogCapture( true );

			if ( this.floatingWindowBeingDragged != null )
				this.floatingWindowBeingDragged.OnFloatingToolbarFadeTimer( );

			Cursor.Current = Cursors.SizeAll;

			UltraToolbarsDockArea dockArea = this.GetToolbarDockArea( toolbar );

			if ( dockArea != null )
				dockArea.ReparentContainedControls( toolbar, true );

			// A docked toolbar saves its target position in its dock row. A floating one stores
			// -1.
			if ( toolbar.DockedPosition != DockedPosition.Floating )
			{
				this.holdToolbarTargetPositionInDockRow = toolbar.TargetPositionInDockedRow;
				return;
			}

			this.holdToolbarTargetPositionInDockRow = -1;
		}

		#endregion //OnDragToolbarBegin

		#region CreateNewDockRowAtTopHelper

		/// <summary>
		/// Moves the dragged toolbar into a new row inserted at index 0. Every other toolbar moves
		/// down one row, and toolbars after it in its old row move left one column, never below 0.
		/// For example, in [A, dragged, B], B goes from column 2 to column 1. Returns whether the
		/// dragged toolbar is docked at this dock area's position.
		/// </summary>
		private bool CreateNewDockRowAtTopHelper( UltraToolbarsDockArea dockArea )
		{
			bool containsDraggedToolbar;

			foreach ( DockRow dockRow in dockArea.DockRows )
			{
				containsDraggedToolbar = false;

				foreach ( UltraToolbar toolbar in dockRow.Toolbars )
				{
					if ( toolbar == this.toolbarBeingDragged )
					{
						containsDraggedToolbar = true;
					}
					else
					{
						toolbar.InternalSetDockedRow( toolbar.DockedRow + 1, false );

						if ( containsDraggedToolbar )
							toolbar.InternalSetDockedColumn( Math.Max( 0, toolbar.DockedColumn - 1 ), false );
					}
				}

				if ( containsDraggedToolbar )
					dockRow.Toolbars.Remove( this.toolbarBeingDragged );
			}

			DockRow newDockRow = new DockRow( dockArea );
			dockArea.DockRows.Insert( 0, newDockRow );
			newDockRow.Toolbars.Add( this.toolbarBeingDragged );

			this.toolbarBeingDragged.InternalSetDockedRow( 0, false );
			this.toolbarBeingDragged.InternalSetDockedColumn( 0, false );

			dockArea.DirtyChildElements( );
			dockArea.Update( );

			return this.toolbarBeingDragged.DockedPosition == dockArea.DockedPosition;
		}

		#endregion //CreateNewDockRowAtTopHelper

		#region CheckForEmptyRowAtTopHelper

		/// <summary>
		/// Undoes a lone top row. If the dragged toolbar sits alone in row 0 and at least one more
		/// row exists, row 0 is removed, the other rows shift up, and the dragged toolbar is placed
		/// in the new row 0 at dockedColumn. This is skipped when row 1 holds a single fill-row
		/// toolbar or when the dragged toolbar fills its row.
		/// </summary>
		private bool CheckForEmptyRowAtTopHelper( UltraToolbarsDockArea dockArea, int dockedColumn )
		{
			if ( dockArea.DockRows.Count < 2 ||
				 ( (DockRow)dockArea.DockRows[ 0 ] ).Toolbars.Count > 1 ||
				 ( (DockRow)dockArea.DockRows[ 0 ] ).Toolbars[ 0 ] != this.toolbarBeingDragged )
				return false;

			if ( dockArea.DockRows.Count > 1 &&
				 ( (DockRow)dockArea.DockRows[ 1 ] ).Toolbars.Count == 1 &&
				 ( (UltraToolbar)( (DockRow)dockArea.DockRows[ 1 ] ).Toolbars[ 0 ] ).SettingsResolved.FillEntireRowResolved )
				return false;

			if ( this.toolbarBeingDragged.SettingsResolved.FillEntireRowResolved )
				return false;

			if ( ( (DockRow)dockArea.DockRows[ 0 ] ).Toolbars.Count == 1 &&
				 ( (UltraToolbar)( (DockRow)dockArea.DockRows[ 0 ] ).Toolbars[ 0 ] ).SettingsResolved.FillEntireRowResolved )
				return false;

			for ( int i = 1; i < dockArea.DockRows.Count; i++ )
			{
				DockRow dockRow = dockArea.DockRows[ i ] as DockRow;

				foreach ( UltraToolbar toolbar in dockRow.Toolbars )
					toolbar.InternalSetDockedRow( toolbar.DockedRow - 1, false );
			}

			dockArea.DockRows.RemoveAt( 0 );

			this.toolbarBeingDragged.InternalSetDockedRow( 0, false );
			this.toolbarBeingDragged.InternalSetDockedColumn( dockedColumn, false );

			dockArea.RepositionToolbar( this.toolbarBeingDragged, 0, dockedColumn, false );
			dockArea.DirtyChildElements( );
			dockArea.Update( );

			return this.toolbarBeingDragged.DockedPosition == dockArea.DockedPosition;
		}

		#endregion //CheckForEmptyRowAtTopHelper

		#region OnDragToolbarMove

		/// <summary>
		/// Passes the move straight to OnDragToolbarMoveHelper.
		/// </summary>
		internal void OnDragToolbarMove( )
		{
			this.OnDragToolbarMoveHelper( );
		}

		#endregion //OnDragToolbarMove

		#region VerifyDockedRows

		/// <summary>
		/// ConditionalAttribute removes calls to this method outside DEBUG builds. For each dock
		/// area it counts the visible toolbars docked at that position and the toolbars held across
		/// the area's dock rows.
		/// </summary>
		[ Conditional( "DEBUG" ) ]
		private void VerifyDockedRows( )
		{
			if ( this.dockAreas == null )
				return;

			int visibleToolbarCount;
			int dockRowToolbarCount;

			foreach ( UltraToolbarsDockArea dockArea in this.dockAreas )
			{
				if ( dockArea != null )
				{
					visibleToolbarCount = 0;

					foreach ( UltraToolbar toolbar in this.Toolbars )
					{
						if ( toolbar.VisibleResolved && toolbar.DockedPosition == dockArea.DockedPosition )
							visibleToolbarCount++;
					}

					dockRowToolbarCount = 0;

					foreach ( DockRow dockRow in dockArea.DockRows )
						dockRowToolbarCount += dockRow.Toolbars.Count;
				}
			}
		}

		#endregion //VerifyDockedRows
	}

	#endregion //UltraToolbarsManager
}
