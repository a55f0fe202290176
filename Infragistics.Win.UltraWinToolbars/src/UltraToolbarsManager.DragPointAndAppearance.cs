/*
 * Part of the toolbars manager component. It keeps dock areas and floating windows in step with
 * the manager's visibility, forces relayouts by nudging sizes, and moves keyboard highlight onto
 * the main menu bar. It runs the tooltip delay timer and detaches handlers from editors, forms,
 * MDI children and the designer change service. During a customize drag,
 * UpdateToolDragPointInfo(Point) hit-tests a screen point against the four dock areas, then
 * floating windows, then popups, and works out the tool under the point and the insertion slot. It
 * hands that result to an overload that stores it in ToolDragPointInfo and repaints only what
 * changed. The Resolve methods layer appearances: explicit appearance objects are merged first,
 * then style defaults fill requested properties, each cleared from requestedProps once supplied.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.Remoting;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars.Design;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Soap;
using System.Text;

namespace Infragistics.Win.UltraWinToolbars
{
	#region UltraToolbarsManager Class
	
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, IToolsCollectionOwner, System.ComponentModel.IExtenderProvider, System.Windows.Forms.IMessageFilter, IImageListProvider, IPopupItemProvider
	{
		#region Internal members (of UltraToolbarsManager)

		/// <summary>
		/// Copies the manager's Visible value onto each existing fixed dock area and onto the
		/// floating windows; without a container there is nothing to sync and the floating windows
		/// are left alone too.
		/// </summary>
		private void SyncAssociatedObjectsVisibleState()
		{
			// Associated dock areas (all toolbars dock area and the 4 Left, Top, Right, Bottom dock areas)
			//
			//   Setting the UltraToolbarsManager.Visible to false, hides all underlying toolbars and their accompanying dock areas
			//	 Previously the toolbars got into a weird state when the UTM.visible was toggled to false and true
			//
			if (this.dockWithinContainer == null)
				return;

			// Suspending layout makes the up to four visibility changes cost one relayout; the
			// finally guarantees ResumeLayout(true) runs even if a Visible setter throws, so the
			// container is never left suspended.
			this.dockWithinContainer.SuspendLayout();
			try
			{
				// Only slots 0 to 3 of dockAreas are visited; a null slot is an area that does not
				// exist yet and is skipped.
				for (int i = 0; i < 4; ++i)
				{
					if (this.dockAreas[i] != null)
						this.dockAreas[i].Visible = this.Visible;
				}
			}
			finally
			{
				this.dockWithinContainer.ResumeLayout(true);
			}
			// Floating windows are shown or hidden after layout has resumed, outside the try
			// block.
			this.ShowFloatingWindows(this.Visible);
		}

		/// <summary>
		/// Forces the container to lay itself out again by changing a width; with no
		/// DockWithinContainer nothing happens.
		/// </summary>
		private void ToggleContainerWidth()
		{
			if ( this.DockWithinContainer != null)
			{
				Form form = this.DockWithinContainer as Form;
	
				if (form != null && form.IsMdiContainer == true)
				{
					// In an MDI container, the first MdiClient found among the form's controls is
					// grown by one pixel and the method returns at once, so that client keeps the
					// extra pixel and the form itself is not touched.
					foreach (Control control in form.Controls)
					{
						MdiClient mdiClient = control as MdiClient;

						if (mdiClient != null)
						{
							mdiClient.Width +=1;
							return;
						}
					}
				}
				// For any other container the width is shrunk and then restored, so the net size
				// is unchanged but two size changes are raised; for example 800 becomes 799 and
				// then 800 again.
				DockWithinContainer.Width -=1;
				DockWithinContainer.Width +=1;
			}
		}

		/// <summary>
		/// Select menu bar and first menu item.
		/// </summary>
		private bool ToggleFirstMenuItemFocus( )
		{
			// If popup tool is open then just return.
			// 
			if ( null != this.CurrentPopupControl )
				return false;

			// Returns true only when the highlight was moved onto or taken off a menu tool; false
			// means no popup was open check passed but there was no menu bar or no visible tool.
			UltraToolbar mainMenuBar = this.MainMenuBar;

			// If mainMenuBar is not null then proceed further.
			// 
			if ( null != mainMenuBar )
			{
				// Get the first/next visible tool in the menu bar.
				// 
				ToolBase firstTool = mainMenuBar.Tools.GetNextTool( null, true, true, false, false );

				// If it's a system menu then get the next visible tool.
				// 
				if ( firstTool is SystemMenuTool )
				{
					// A system menu tool is skipped in favour of the next visible tool, but it is
					// kept when it is the only visible tool on the bar.
					ToolBase nextTool = mainMenuBar.Tools.GetNextTool( firstTool, 
						true, true, false, false );

					if ( null != nextTool )
						firstTool = nextTool;
				}

				// If the firstTool is not null then proceed further.
				// 
				if ( null != firstTool )
				{
					// If the active tool is already the first tool then dehighlight
					// the first tool.
					// 
					if ( firstTool == this.ActiveTool )
					{
						// Calling this while the first tool is already active works as a toggle:
						// capture is released and no tool stays active.
						this.ToolbarWithCapture = null;
						this.InternalSetActiveTool( null, false, false );
					}
					else
					{
						// AutoDropDownMode is switched off and the menu bar takes capture before
						// the first tool is made active.
						mainMenuBar.AutoDropDownMode = false;
						this.ToolbarWithCapture = mainMenuBar;
						this.InternalSetActiveTool( firstTool, true, false );
					}

					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Disabling and then re-enabling every floating window makes each one pass through an
		/// Enabled change; afterwards each window is enabled whatever its earlier state was.
		/// </summary>
		private void ToggleFloatingWindowEnabledSettings()
		{
			if ( floatingWindows != null && floatingWindows.Count > 0)
			{
				foreach ( FloatingToolbarWindowBase floatingWindow in floatingWindows )
				{
					floatingWindow.Enabled = false;
					floatingWindow.Enabled = true;
				}
			}
		}
		/// <summary>
		/// Tick handler for the tooltip delay timer. A tick that arrives after the timer was
		/// disabled is ignored, and the timer is switched off so it fires only once per start.
		/// </summary>
		private void ToolTipDisplayModeDelayTimerExpired(object source, EventArgs e)
		{
            if (!this.ToolTipDisplayModeDelayTimer.Enabled)
                return;

            this.ToolTipDisplayModeDelayTimer.Enabled = false;

            // get the object that's under the mouse pointer. If it's a ToolBase instance and
            // it ShouldDisplayToolTip, then it's time to display the tool tip
            //
            UltraToolbarsDockArea dockArea = this.DockAreaFromDragPoint(Cursor.Position);

            // A dock area that is disposed or being disposed is not hit-tested; the method then
            // falls through and leaves immediate tooltip mode.
            if (dockArea != null &&
                dockArea.IsDisposed == false &&
                dockArea.Disposing == false)
            {
                // Cursor.Position is in screen coordinates, so it is converted to the dock area's
                // client coordinates before the element hit test.
                UIElement element = dockArea.ControlElement.ElementFromPoint(dockArea.PointToClient(Cursor.Position));
                if (element != null)
                {
                    object contextObject = element.GetContext(typeof(ToolBase));
                    if (contextObject != null)
                    {
                        ToolBase tool = contextObject as ToolBase;
                        if (tool.ShouldDisplayToolTip)
                        {
                            // After a tooltip is shown the method returns early, so
                            // immediateToolTipDisplayMode keeps its current value only in that
                            // case.
                            tool.DisplayToolTip();
                            return;
                        }
                    }

                }
            }

            // Reached when no tool under the pointer wants a tooltip; immediate tooltip display
            // mode is ended.
            this.immediateToolTipDisplayMode = false;
		}
		/// <summary>
		/// Removes both handlers from the recorded MDI child and clears the field, so a second call
		/// does nothing.
		/// </summary>
		private void UnhookActiveMdiChildEvents()
		{
			if (hookedActiveMdiChild != null)
			{
				hookedActiveMdiChild.Resize -= new EventHandler(OnActiveMdiChildResize);
				hookedActiveMdiChild.Disposed -= new EventHandler(OnActiveMdiChildDisposed);

				hookedActiveMdiChild = null;
			}
		}

		/// <summary>
		/// The hooked flag is cleared only when the service is found; if GetService returns null
		/// the flag stays true and a later call can try to unhook again.
		/// </summary>
		private void UnhookComponentChangeService()
		{
			if (this.hookedIntoComponentChangeService == true)
			{
                IComponentChangeService service = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                
                if (service != null)
                {
					this.hookedIntoComponentChangeService = false;

                    service.ComponentRemoving -= new ComponentEventHandler(OnComponentRemoving);
                    service.ComponentRename -= new ComponentRenameEventHandler(OnComponentRename);
                }
            }
        }

		/// <summary>
		/// Detaches the seven editor events that every editor has; the four drop-down events are
		/// detached only when the editor reports SupportsDropDown.
		/// </summary>
		private void UnhookEditorEvents(EmbeddableEditorBase editor)
		{
			editor.AfterEnterEditMode -= new EventHandler(OnEditor_AfterEnterEditMode);
			editor.AfterExitEditMode -= new EventHandler(OnEditor_AfterExitEditMode);
			editor.BeforeEnterEditMode -= new CancelEventHandler(OnEditor_BeforeEnterEditMode);
			editor.KeyDown -= new KeyEventHandler(OnEditor_KeyDown);
			editor.KeyPress -= new KeyPressEventHandler(OnEditor_KeyPress);
			editor.KeyUp	 -= new KeyEventHandler(OnEditor_KeyUp);
			editor.ValueChanged -= new EventHandler(OnEditor_ValueChanged);

			if (editor.SupportsDropDown)
			{
				editor.BeforeDropDown -= new CancelEventHandler(OnEditor_BeforeDropDown);
				editor.AfterDropDown -= new EventHandler(OnEditor_AfterDropdown);
				editor.AfterCloseUp -= new EventHandler(OnEditor_AfterCloseup);
				editor.SelectionChanged -= new EventHandler(OnEditor_SelectionChanged);;
			}
		}

		/// <summary>
		/// Detaches three groups of handlers: ParentChanged on the recorded form, layout, move,
		/// resize and paint on the container found by FindContainer, and the form-only events when
		/// that container is a Form.
		/// </summary>
		private void UnhookFormEvents()
		{
			if (onParentChangedForm != null)
			{
				onParentChangedForm.ParentChanged -= new EventHandler(OnFormParentChanged);
				onParentChangedForm = null;
			}

			ContainerControl container = this.FindContainer();

			if (container != null)
			{
				container.Layout -= new LayoutEventHandler(OnFormLayout);
				container.Move -= new EventHandler(OnFormMove);
				container.Resize -= new EventHandler(OnFormResize);
				container.Paint -= new PaintEventHandler(OnFormPaint);
			}

			Form form = container as Form;

            if (form != null)
            {
				form.Activated -= new EventHandler(OnFormActivated);
				form.Closed -= new EventHandler(OnFormClosed);
				form.Deactivate -= new EventHandler(OnFormDeactivate);
				form.MdiChildActivate -= new EventHandler(OnFormMdiChildActivated);
				form.MenuStart -= new EventHandler(OnFormMenuStart);
                form.SizeChanged -= new EventHandler(OnFormSizeChanged);
                form.LocationChanged -= new EventHandler(OnFormLocationChanged);
                // The cached window state goes back to Normal whenever form events are unhooked.
                this.cachedFormWindowState = FormWindowState.Normal;

                // The MDI parent's handlers can only be reached while the form still has an
                // MdiParent; all three events share one handler.
                if (form.MdiParent != null)
                {
                    form.MdiParent.MdiChildActivate -= new EventHandler(OnMdiParentFormActivationChanged);
                    form.MdiParent.Activated -= new EventHandler(OnMdiParentFormActivationChanged);
                    form.MdiParent.Deactivate -= new EventHandler(OnMdiParentFormActivationChanged);
                }
			}
		}


		/// <summary>
		/// Any exception from unregistering is swallowed, so the method can run while the container
		/// is being torn down.
		/// </summary>
		private void UnregisterDockWithinContainer()
		{
			if (this.dockWithinContainer != null)
			{
				try
				{
					DockingAreaManager.UnregisterDockingAreaParent(this.dockWithinContainer);
				}
				catch
				{
					// Migth have been disposed already
				}
			}
		}

		/// <summary>
		/// The point is in screen coordinates. The search stops at the first match in this order:
		/// fixed dock areas, floating windows, popup controls. Every exit reports through the
		/// overload below, with a no-drop result whenever no valid target is found.
		/// </summary>
		private void UpdateToolDragPointInfo( Point point )
		{
			// Rectangle containment alone can match a window that is covered by another, so the
			// native handle of the topmost window under the point is used to tell which one is
			// really on top.
			IntPtr hWndUnderCursor = this.WindowFromPoint(point);

			// Let's assume that dragging should not affect anything unless the
			// toolbar/menu item being dragged is visible in the toolbar/menu.
			// Let's get the value before entering the loop since the toolbars
			// get redrawn within the loop in which case the element will be null
			// and we check the e.g IsVisibleOnToolbars which has to do with visibility
			// in toolbars. We want it to work for menus as well.
			// 
			bool currentElemNotVisibleInAreasWeAreWorkingWith = false;

            if (this.Customizing && this.customizeDialog != null)
			{
				// First check whether the mouse is over the tab of the customize dialog.
				// If so, then don't do anything.
				//
				Rectangle customizeDialogRect = new Rectangle(customizeDialog.Location, customizeDialog.Size);

				// Both the dialog's screen rectangle and the top window handle must match before
				// the point counts as over the customize dialog; then it is reported as a no-drop
				// zone.
				if (customizeDialogRect.Contains(point) == true && hWndUnderCursor == this.CustomizeDialog.Handle)
				{
					UpdateToolDragPointInfo(point, null, null, false, false, true);
					return;
				}
			}

			ControlUIElementBase elem = null;
			Point hitTestPt = Point.Empty;

            int i;
            Rectangle areaScreenRect;
            bool areaUnderPopup;
            PopupControlBase popupControl;

            for(i = 0; i < 4; i++)
			{
				if (this.dockAreas[i] != null)
				{	
					// ControlElement.Rect is client-relative, so it is mapped to screen
					// coordinates to compare it with the drag point.
					areaScreenRect = dockAreas[i].RectangleToScreen(dockAreas[i].ControlElement.Rect);  

					// The dragPoint parameter is screen relative, so check to see if its in the
					// boundaries of this dockarea first.
					//
					if (areaScreenRect.Contains(point) == true) 
					{
						// There is a problem when two floating windows
						// are stacked such that there point of the top
						// window overlaps a dock area of the lower
						// window. For example, if there is a dock area
						// left or right of a floating window, the corner
						// of the top window will overlap the dock area.
						// In this case, we end up setting the elem to
						// the dock area of the lower window if the user
						// drags over that corner of the top floating window.
						// Here we need to check if the window is under a
						// popup window and we should skip it if so.
						//
						areaUnderPopup = false;

						// we need to just check the hwnd of the area against
						// the window handle. if it applies to a popup, then 
						// the hWndUnderCursor will match either the popup
						// or the top menu's hwnd since it then draws into 
						// their hwnd!
						//
						foreach ( object control in this.PopupControls ) 
						{ 
							popupControl = control as PopupControlBase; 

							if (popupControl != null && popupControl.Handle == hWndUnderCursor)
							{
								areaUnderPopup = true;
								break;
							}
						}

						// Breaking out leaves elem null, so the search goes on to floating windows
						// and popups instead of the covered dock area.
						if (areaUnderPopup == true)
							break;

						// The no-drop flag is set, but the dock area is still chosen so the rest
						// of the method can work out the position.
						if (!toolBeingDragged.IsVisibleOnToolbars)
							currentElemNotVisibleInAreasWeAreWorkingWith = true;

						elem = dockAreas[i].ControlElement;
						hitTestPt = dockAreas[i].PointToClient(point);
						break;
					}
				}
			}

			if (elem == null && floatingWindows != null)
			{
                Rectangle areaRect;
				// A floating window matches only when the top window is the window itself or its
				// dock area, and the point also lies inside that dock area's screen rectangle.
				foreach ( FloatingToolbarWindowBase floatingWindow in floatingWindows ) 
				{ 
					// This check ensures that we are over a floating window 
					//
					if (floatingWindow.Handle == hWndUnderCursor || 
						floatingWindow.DockArea.Handle == hWndUnderCursor)
					{
						areaRect = floatingWindow.DockArea.RectangleToScreen(floatingWindow.DockArea.ControlElement.Rect);  
						
						if (areaRect.Contains(point) == true) 
						{
							elem = floatingWindow.DockArea.ControlElement;
							hitTestPt = floatingWindow.DockArea.PointToClient(point);
							break;
						}
					}
				}
			}

			if (elem == null)
			{

				foreach ( object obj in this.PopupControls )
				{
					popupControl = obj as PopupControlBase;

                    IntPtr ultraDockAreaHWND = IntPtr.Zero;

					if (popupControl != null)
					{
						// A popup that hosts a toolbars dock area as its first child is compared
						// by that dock area's handle; any other popup is compared by its own
						// handle.
						if (popupControl.Controls.Count > 0 && popupControl.Controls[0].GetType() == typeof(UltraToolbarsDockArea))
							ultraDockAreaHWND = ((UltraToolbarsDockArea)popupControl.Controls[0]).Handle;
						else
							ultraDockAreaHWND = popupControl.Handle;
					}
				
					if (ultraDockAreaHWND == hWndUnderCursor)
					{
						// Popups are menus, so a dragged tool that is not visible on menus makes
						// the point a no-drop zone and ends the popup search.
						if (!toolBeingDragged.IsVisibleOnMenus)
						{
							currentElemNotVisibleInAreasWeAreWorkingWith = true;
							break;
						}

						// A popup hosting a dock area shows a toolbar, so the dragged tool must
						// also be visible on toolbars.
						if (popupControl.Controls.Count > 0 && popupControl.Controls[0].GetType() == typeof(UltraToolbarsDockArea))
						{
							if (!toolBeingDragged.IsVisibleOnToolbars)
							{
								currentElemNotVisibleInAreasWeAreWorkingWith = true;
								break;
							}

							elem = ((UltraToolbarsDockArea)popupControl.Controls[0]).ControlElement;
							hitTestPt = ((UltraToolbarsDockArea)popupControl.Controls[0]).PointToClient(point);
							break;
						}
						else
						{
							elem = popupControl.ControlElement;
							hitTestPt = popupControl.PointToClient(point);
							break;
						}
					}
				}
			}
            
			if (elem == null)
			{
				UpdateToolDragPointInfo(point, null, null, false, false, true);
				return;
			}

			// We've got the area that we're in.  Now hit test to figure out what part
			// of it we're in..

			UIElement localElement = elem.ElementFromPoint(hitTestPt);

			// The quick customize element and anything inside it are never drop targets.
			if (localElement == null || localElement is QuickCustomizeToolUIElement || localElement.GetAncestor(typeof(QuickCustomizeToolUIElement)) != null)
			{
				UpdateToolDragPointInfo(point, null, null, false, false, true);
				return;
			}

			ToolBase tool = null;
			IProvideToolCustomizeInfo iCustTool = null;

			// Context objects of the exact ToolBase or MenuItemBase type fail IsSubclassOf; when
			// both tests are written, a menu item context takes over because its test runs second.
			if (localElement.GetContext().GetType().IsSubclassOf(typeof(ToolBase)))
				tool = localElement.GetContext() as ToolBase;

			if (localElement.GetContext().GetType().IsSubclassOf(typeof(MenuItemBase)))
				tool = ((MenuItemBase)localElement.GetContext()).Tool;

			// Elements that are not tools can still be targets when they implement
			// IProvideToolCustomizeInfo.
			if (tool == null)
				iCustTool = localElement as IProvideToolCustomizeInfo;

			if (tool == null && iCustTool == null)
			{
				UpdateToolDragPointInfo(point, null, null, false, false, true);
				return;
			}

			// Hovering over the dragged tool itself is flagged both as over the dragged tool and
			// as a no-drop zone.
			if (tool == toolBeingDragged)
			{
				UpdateToolDragPointInfo(point, null, null, false, true, true);
				return;
			}

			VirtualTool vToolUnderPoint = null;

			if (tool != null)
				vToolUnderPoint = new VirtualTool(tool);
			else // iCustTool != null
				vToolUnderPoint = new VirtualTool(iCustTool);

			// A tool hidden on vertical toolbars cannot be dropped onto a vertical toolbar.
			if (vToolUnderPoint.OwnerIsToolbar && vToolUnderPoint.OwningToolbar.IsVertical && !toolBeingDragged.IsVisibleOnVerticalToolbars)
			{
				UpdateToolDragPointInfo(point, null, null, false, false, true);
				return;
			}

			if (vToolUnderPoint.OwnerIsToolbar && vToolUnderPoint.OwningToolbar.SettingsResolved.AllowCustomizeResolved == false)
			{
				UpdateToolDragPointInfo(point, null, null, false, false, true);
				return;
			}

			// Climbs to the element that is a direct child of the toolbar or popup item area, so
			// its Rect is the whole tool slot and its index among siblings can be found; if none
			// is found it is a no-drop.
			while (localElement != null &&
				!(localElement.Parent is ToolbarUIElement) &&
				!(localElement.Parent is PopupMenuItemAreaUIElement))
				localElement = localElement.Parent;

			if (localElement == null)
			{
				UpdateToolDragPointInfo(point, null, null, false, false, true);
				return;
			}

			int childIndex;
			Infragistics.Win.UIElementsCollection elements;
			Infragistics.Win.UIElement nextToLocalElement;
			Infragistics.Win.UltraWinToolbars.ToolBase nextTool;
			VirtualTool vToolContainingInsertionPoint = vToolUnderPoint;

			bool pointIsInFarHalf = false;
			Rectangle localElementRect = localElement.Rect;
			bool drawInsertionPointAtFarEnd = false;

			// Only real tools get near or far half handling; other targets keep the insertion
			// point on the element under the pointer.
			if (vToolUnderPoint.IsTool)
			{
				// A vertical insertion line means tools run side by side, so X is compared with
				// the slot's midpoint; for example Left 100 and Width 40 give 120, and X 125 is in
				// the far half.
				if (vToolUnderPoint.DrawInsertionPointVertically)
					pointIsInFarHalf = hitTestPt.X > localElementRect.Left + localElementRect.Width / 2;
				else
					pointIsInFarHalf = hitTestPt.Y > localElementRect.Top + localElementRect.Height / 2;

				// In the far half the insertion point moves before the next sibling's tool. With
				// no usable next tool, such as when the slot is last or is followed by the quick
				// customize element, the marker goes at the far end of the tool under the point.
				if (pointIsInFarHalf == true)
				{
					childIndex = localElement.Parent.ChildElements.IndexOf(localElement);
					elements = localElement.Parent.ChildElements;

					nextToLocalElement = null;
					nextTool = null;

					if ((childIndex + 1) < elements.Count)
					{
						nextToLocalElement = elements[childIndex + 1];
						// The exact-type test excludes the quick customize element, whose context
						// is not a tool.
						if (nextToLocalElement.GetType() != typeof(QuickCustomizeToolUIElement))
						{
							if (nextToLocalElement.GetContext().GetType().IsSubclassOf(typeof(ToolBase)))
								nextTool = nextToLocalElement.GetContext() as ToolBase;

							else if (nextToLocalElement.GetContext().GetType().IsSubclassOf(typeof(MenuItemBase)))
								nextTool = ((MenuItemBase)nextToLocalElement.GetContext()).Tool;
						}
					}

					if (nextTool != null)
						vToolContainingInsertionPoint = new VirtualTool(nextTool);
					else
					{
						drawInsertionPointAtFarEnd = true;
					}
				}
			}

			this.UpdateToolDragPointInfo
				( 
				point,
				vToolUnderPoint, 
				vToolContainingInsertionPoint, 
				drawInsertionPointAtFarEnd,
				false,
				currentElemNotVisibleInAreasWeAreWorkingWith
				);
		}

		/// <summary>
		/// Stores the drag result in ToolDragPointInfo and repaints only the areas whose insertion
		/// marker changed. The old values are read before the writes so they can be compared.
		/// </summary>
		private void UpdateToolDragPointInfo
			(
			Point dragPoint, 
			VirtualTool vtoolUnderPoint,
			VirtualTool vtoolContainingInsertionPoint,
			bool drawInsertionPointAtFarEnd,
			bool isOverToolBeingDragged,
			bool isOverNoDropZone
			)
		{
			VirtualTool oldVToolContainingInsertionPoint = this.ToolDragPointInfo.VToolContainingInsertionPoint;
			bool oldDrawInsertionPointAtFarEnd = this.ToolDragPointInfo.DrawInsertionPointAtFarEnd;

			this.ToolDragPointInfo.DragPoint = dragPoint;
			this.ToolDragPointInfo.VToolUnderDragPoint = vtoolUnderPoint;
			this.ToolDragPointInfo.VToolContainingInsertionPoint = vtoolContainingInsertionPoint;
			this.ToolDragPointInfo.DrawInsertionPointAtFarEnd = drawInsertionPointAtFarEnd;
			this.ToolDragPointInfo.IsOverToolBeingDragged = isOverToolBeingDragged;
			this.ToolDragPointInfo.IsOverNoDropZone = isOverNoDropZone;

			// When the insertion tool changes, the old tool's parent is invalidated to erase its
			// marker and the new one's parent to draw it; either side is skipped when it is null
			// or has no element.
			if (this.ToolDragPointInfo.VToolContainingInsertionPoint != oldVToolContainingInsertionPoint)
			{
				if (oldVToolContainingInsertionPoint != null &&	oldVToolContainingInsertionPoint.UIElement != null)
				{
					oldVToolContainingInsertionPoint.UIElement.Parent.Invalidate();
				}

				if (this.ToolDragPointInfo.VToolContainingInsertionPoint != null && this.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement != null)
				{
					this.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement.Parent.Invalidate();
				}
			}
			else if (this.ToolDragPointInfo.DrawInsertionPointAtFarEnd != oldDrawInsertionPointAtFarEnd)
			{
				if (this.ToolDragPointInfo.VToolContainingInsertionPoint != null &&
					this.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement != null)
				{
					this.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement.Parent.Invalidate();
				}
			}
		}
		/// <summary>
		/// Throws NotSupportedException when another manager in this component's container, or in
		/// the designer host's container, already docks within the same control. The designer host
		/// is searched only when the first search found nothing.
		/// </summary>
		private void VerifyNotAlreadyManaged(System.Windows.Forms.Control containerControl)
		{
			bool alreadyManaged = false;

            if (this.container != null)
            {
				foreach (IComponent comp in this.container.Components)
				{
					UltraToolbarsManager temp = comp as UltraToolbarsManager;

					if (temp != null && temp != this && temp.DockWithinContainer == containerControl)
					{
						alreadyManaged = true;
						break;
					}
				}
			}

			if (alreadyManaged == false)
			{
	
				IDesignerHost host = this.DesignerHost;

				if (host != null)
				{
					for (int i = 0; i < host.Container.Components.Count; ++i)
					{
						UltraToolbarsManager temp = host.Container.Components[i] as UltraToolbarsManager;

						if (temp != null && temp != this && temp.DockWithinContainer == containerControl)
						{
							alreadyManaged = true;
							break;
						}
					}
				}
			}

			if (alreadyManaged == true)
				throw new NotSupportedException(SR.GetString("LE_V2_Exception_110"));
		}

		/// <summary>
		/// Only acts while a redraw restore is pending. It turns redraw back on, and when the
		/// active MDI child manager's form is maximized it also resumes that form's layout.
		/// </summary>
		private void VerifyRedrawOn()
		{
			if (setRedrawPending == true)
			{
				SetRedraw(true);

				if (this.ActiveMdiChildManager != null)
				{
					Form form = this.ActiveMdiChildManager.FindForm();
                    
					if (form != null && form.WindowState == FormWindowState.Maximized)
						form.ResumeLayout(true);
				}
			}
		}

		/// <summary>
		/// Asserts unmanaged code permission only around the native call. Any exception gives
		/// IntPtr.Zero, which callers treat as a handle that matches no known window.
		/// </summary>
		private IntPtr WindowFromPoint(Point point)
		{
			try
			{
				SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

				perm.Assert();
				
				IntPtr retValue = NativeWindowMethods.WindowFromPointApi(point);
				
				SecurityPermission.RevertAssert();

				return retValue;
			}
			catch
			{
				return IntPtr.Zero;
			}
		}
	
		#endregion // Internal members (of UltraToolbarsManager)


		#region Internal methods (of UltraToolbarsManager)

		#region Resolve... methods

		/// <summary>
		/// Merges the manager's own Appearance, then fills BackColor and ForeColor from the
		/// defaults only if each is still requested and unset. Clearing a bit from requestedProps
		/// tells later layers it is resolved; for example, an unset requested BackColor becomes
		/// DefaultBackColor and only ForeColor stays requested.
		/// </summary>
		public void ResolveAppearance(ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			if (this.HasAppearance)
				this.Appearance.MergeData(ref appearance, ref requestedProps);
	
			if ( 0 != (requestedProps & AppearancePropFlags.BackColor) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = this.DefaultBackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		
			if ( 0 != (requestedProps & AppearancePropFlags.ForeColor) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) )
			{
				appearance.ForeColor = this.DefaultForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		/// <summary>
		/// A floating area is resolved entirely as a toolbar appearance with a null toolbar and
		/// skips every dock area layer.
		/// </summary>
		public void ResolveDockAreaAppearance(DockedPosition dockedPosition, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
            if ( dockedPosition == DockedPosition.Floating )
            {
                // A floating dock area is responsible for the floating window
                // appearance so just invoke the resolve for that purpose.
                this.ResolveToolbarAppearance(null, ref appearance, ref requestedProps);
                return;
            }

            switch (dockedPosition)
            {
                // Left and right areas merge the vertical appearance before the general dock area
                // appearance, so the HasPropertyBeenSet checks below skip any values it set.
                case DockedPosition.Left:
                case DockedPosition.Right:
				    if (this.HasDockAreaVerticalAppearance)
					    this.DockAreaVerticalAppearance.MergeData(ref appearance, ref requestedProps);
                    break;
            }

	        if (this.HasDockAreaAppearance)
			    this.DockAreaAppearance.MergeData(ref appearance, ref requestedProps);

			// The Office2003 style fills the four unset gradient properties, giving a
			// dark-to-light horizontal gradient over the client area.
			if ( 0 != (requestedProps & AppearancePropFlags.BackColor) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) &&
				this.Style == ToolbarStyle.Office2003)
			{
				appearance.BackColor = Office2003Colors.DockAreaGradientDark;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.BackColor2) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2) &&
				this.Style == ToolbarStyle.Office2003)
			{
				appearance.BackColor2 = Office2003Colors.DockAreaGradientLight;
				requestedProps &= ~AppearancePropFlags.BackColor2;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.BackGradientStyle) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle) &&
				this.Style == ToolbarStyle.Office2003 )
			{
				appearance.BackGradientStyle = GradientStyle.Horizontal;
				requestedProps &= ~AppearancePropFlags.BackGradientStyle;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.BackGradientAlignment) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientAlignment) &&
				this.Style == ToolbarStyle.Office2003 )
			{
				appearance.BackGradientAlignment = GradientAlignment.Client;
				requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
			}
		
			// The manager-level resolve runs last for whatever is still requested, such as
			// ForeColor, or BackColor outside the Office2003 style.
			this.ResolveAppearance(ref appearance, ref requestedProps);
		}  

		/// <summary>
		/// Hot track appearances apply only when drawing as active and not in the Office2000 style,
		/// and the tool's settings are merged before the manager's. The pressed appearance is
		/// merged in every case.
		/// </summary>
		public void ResolveMenuItemCheckMarkAppearance(PopupMenuTool popupMenuTool, 
			ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, bool drawAsActive)
		{
			MenuSettings menuSettings = null;
			if ( null != popupMenuTool )
				menuSettings = popupMenuTool.Settings;

			// Apply hot track appearance only if the drawAsActive flag is true.
			//
			if ( drawAsActive && this.Style != ToolbarStyle.Office2000 )
			{
				if ( null != menuSettings && menuSettings.HasHotTrackAppearance )
					menuSettings.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );

				if ( this.MenuSettings.HasHotTrackAppearance )
					this.MenuSettings.HotTrackAppearance.MergeData( ref appearance, ref requestedProps );
			}

			if ( null != menuSettings && menuSettings.HasPressedAppearance )
				menuSettings.PressedAppearance.MergeData( ref appearance, ref requestedProps );

			// Don't do the following for Office2000
			if ( this.IsXpOr2003Style )
			{
				// In these style branches each default is written whenever its bit is still
				// requested; HasPropertyBeenSet is not consulted.
				if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
				{
				    // IsXpOr2003Style is true here, so any style other than OfficeXP gets the
				    // Office2003 colors.
				    if ( this.Style == ToolbarStyle.OfficeXP )
				    {
					    if ( drawAsActive )
						    appearance.BackColor = XPItemColor.HighlightMouseOver;
					    else
						    appearance.BackColor = XPItemColor.HighlightStateToolPressed;
				    }
				    else
				    {
					    if ( drawAsActive )
						    appearance.BackColor = Office2003Colors.MenuItemCheckmarkHighlight;
					    else
						    appearance.BackColor = Office2003Colors.MenuItemCheckmark;
				    }

					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.None;

					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if ( 0 != ( requestedProps & AppearancePropFlags.BorderColor ) )
				{
				    if ( this.Style == ToolbarStyle.OfficeXP )
					    appearance.BorderColor = XPItemColor.HighlightBorder;
				    else
					    appearance.BorderColor = Office2003Colors.ToolBorder;

					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
			}
			else // not xp and office2003 style, i.e. office2000 style
			{
				if ( 0 != (requestedProps & AppearancePropFlags.BackColor) )
				{
					appearance.BackColor = SystemColors.Control;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( 0 != (requestedProps & AppearancePropFlags.BorderColor3DBase) )
				{
					appearance.BorderColor3DBase = SystemColors.Control;
					requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
				}

				if ( 0 != ( requestedProps & AppearancePropFlags.BackGradientStyle ) )
				{
					appearance.BackGradientStyle = GradientStyle.None;

					requestedProps &= ~AppearancePropFlags.BackGradientStyle;
				}

				if ( !drawAsActive )
				{
					if ( 0 != ( requestedProps & AppearancePropFlags.BackColor2 ) )
					{
						appearance.BackColor2 = Color.White;

						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ( 0 != (requestedProps & AppearancePropFlags.BackHatchStyle) )
					{
						appearance.BackHatchStyle = BackHatchStyle.Percent50;
						requestedProps &= ~AppearancePropFlags.BackHatchStyle;
					}
				}
			}
		}

		/// <summary>
		/// Layers a popup's appearance: first the container tool's PopupAppearance, or else the
		/// menu tool's own settings appearance, then the manager's menu appearance, and last the
		/// style defaults.
		/// </summary>
		public void ResolvePopupAppearance(ToolBase popupTool, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps)
		{
			if (popupTool != null)
			{
				// Check if popup appearance is specified for a popup tool.
				//
				PopupControlContainerToolBase containerTool = popupTool.UnderlyingTool as PopupControlContainerToolBase;

				if (containerTool != null)
				{
					if (containerTool.HasPopupAppearance)
						containerTool.PopupAppearance.MergeData(ref appearance, ref requestedProps);
                }
				else
				{
					PopupMenuTool menuTool = popupTool as PopupMenuTool;
                    
					if (menuTool != null && menuTool.Settings.HasAppearance == true)
						menuTool.Settings.Appearance.MergeData(ref appearance, ref requestedProps);
				}
			}

			// Then check if menu appearance is specified for the control.
			//
			if ( this.MenuSettings.HasAppearance )
				this.MenuSettings.Appearance.MergeData( ref appearance, ref requestedProps );
		
			// The default back color by style: OfficeXP and Office2003 use their dropped menu
			// colors, and every other style uses SystemColors.Control.
			if ( 0 != (requestedProps & AppearancePropFlags.BackColor) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				if (this.Style == ToolbarStyle.OfficeXP)
				{
					appearance.BackColor = XPItemColor.MenuDroppedBackColor;
				}
				else
					if (this.Style == ToolbarStyle.Office2003)
				{
					appearance.BackColor = Office2003Colors.MenuDroppedBackColor;
				}
				else
				{
					appearance.BackColor = SystemColors.Control;
				}

				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		
			if ( 0 != (requestedProps & AppearancePropFlags.ForeColor) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor) )
			{
				appearance.ForeColor = SystemColors.MenuText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			// The default border color follows the same style split, and other styles fall back to
			// DefaultForeColor.
			if ( 0 != (requestedProps & AppearancePropFlags.BorderColor) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor) )
			{
				if (this.Style == ToolbarStyle.OfficeXP)
				{
					appearance.BorderColor = XPItemColor.MenuDroppedBorder;;
				}
				else
					if (this.Style == ToolbarStyle.Office2003)
				{
					appearance.BorderColor = Office2003Colors.PopupMenuBorder;;
				}
				else
				{
					appearance.BorderColor = this.DefaultForeColor;
				}

				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			// The default alignments center the image and left-align the text, with both
			// vertically centered; each applies only if still requested and unset.
			if ( 0 != (requestedProps & AppearancePropFlags.ImageHAlign) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) )
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.ImageVAlign) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.TextHAlign) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) )
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( 0 != (requestedProps & AppearancePropFlags.TextVAlign) &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}
		}
		#endregion Resolve... methods

		#endregion // Internal methods (of UltraToolbarsManager)
	}
	#endregion UltraToolbarsManager Class
} // namespace Infragistics.Win.UltraWinToolbars
