/*
 * Internal helpers that the toolbar manager and its tools call for edit-mode exits, container
 * lookup, drag and selection drawing, cached images, transparency maps, accessibility, floating
 * windows, tooltips and key forwarding. Many of them start from the control the manager docks
 * within. FindForm and FindContainer climb from it to a form or container, and GetControlFromName,
 * GetFloatingWindowLocation and ImportMainMenu then use that result. The dockAreas array, indexed
 * by DockedPosition, is shared by DockAreaInitialized, GetToolbarDockArea,
 * GetDockAreaControlElement and GetUIElement, while floating toolbars are reached through the
 * floating windows list instead. The three key-forwarding methods share editorWantedLastKeyDown,
 * so KeyUp and KeyPress reach the editor only after a KeyDown that the editor accepted.
 */
using System;
using System.Security;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Text;
using System.Resources;

using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinToolbars
{
	#region UltraToolbarsManager

	public partial class UltraToolbarsManager :
		UltraComponentControlManagerBase,
		IUltraLicensedComponent,System.ComponentModel.ISupportInitialize,IExtenderProvider,System.Windows.Forms.IMessageFilter,IImageListProvider, IPopupItemProvider
		, IToolsCollectionOwner
	{
		internal void DirtyAllElements()
		{
			DirtyChildElements();
		}

		/// <summary>
		/// Passes false, so the editor leaves edit mode whichever form is active.
		/// </summary>
		internal void ForceExitEditMode()
		{
			this.ForceExitEditMode(false);
		}

		/// <summary>
		/// Calls ExitEditMode(true, false) on the active tool's editor when it is editing. When no
		/// tool is active but the toolbar holding capture has its quick-customize menu open, it
		/// does the same for each editing tool on that menu's bumped-tools toolbar. With
		/// onlyIfFormIsInActive true, editors on the active form are left alone.
		/// </summary>
		internal void ForceExitEditMode(bool onlyIfFormIsInActive)
		{
			if (this.activeTool != null)
			{
				// If onlyIfFormIsInActive is true and we are on the active form, then don't bother 
				// calling exit edit mode.
				//
				if (this.activeTool.Editor != null && this.activeTool.Editor.IsInEditMode &&
					(!onlyIfFormIsInActive || !this.IsEditorOnActiveForm(this.activeTool.Editor)))
				{
					this.activeTool.Editor.ExitEditMode(true,false);
				}
			}
			else if (this.ToolbarWithCapture != null && this.ToolbarWithCapture.QuickCustomizeTool.IsOpen)
			{
				// The as-cast yields null when the menu agent is some other type, and the next
				// check handles that case.
				QuickCustomizeAgent quickCustomizeAgent = this.ToolbarWithCapture.QuickCustomizeTool.MenuAgent as QuickCustomizeAgent;

				if (quickCustomizeAgent != null && quickCustomizeAgent.BumpedToolsToolbar != null)
				{
					ToolsCollection tools = quickCustomizeAgent.BumpedToolsToolbar.Tools;
					foreach ( ToolBase child in tools )
					{
						if (child.Editor != null && child.Editor.IsInEditMode)
						{
							// If onlyIfFormIsInActive is true and we are on the active form, then don't bother 
							// calling exit edit mode.
							//
							if (!onlyIfFormIsInActive || !this.IsEditorOnActiveForm(child.Editor))
							{
								child.Editor.ExitEditMode(true,false);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// True only while customizing and the given tool is the one being customized. ToolBase's
		/// Equals decides the match, not reference identity.
		/// </summary>
		internal bool CustomizingTool(ToolBase tool)
		{
			return this.Customizing && this.ToolBeingCustomized != null &&
				this.ToolBeingCustomized.Equals(tool);
		}

		/// <summary>
		/// Stores a docked area in the dockAreas slot for its position and, once initialization is
		/// over, fills it with its toolbars; during initialization that step is not taken here. A
		/// floating area is never stored in dockAreas.
		/// </summary>
		internal void DockAreaInitialized(UltraToolbarsDockArea dockArea)
		{
			if (dockArea.DockedPosition == DockedPosition.Floating)
			{
				// Before initialization, a floating area only makes sure the cachedDockAreas list
				// exists.
				if (!this.Initialized && this.cachedDockAreas == null)
					this.cachedDockAreas = new ArrayList();

				return;
			}

			// The enum value is the array index, so each docked position owns one slot, and a
			// later area for the same position replaces the earlier one.
			dockAreas[(int)dockArea.DockedPosition] = dockArea;

			if (this.Initializing == false)
				AddToolbarsToDockArea(dockArea.DockedPosition);
		}

		/// <summary>
		/// Acts only while a drag is in progress. It sets DragCancelled before calling
		/// OnDragToolEnd, so the flag is already set when the drag ends.
		/// </summary>
		internal void DragToolCancelled()
		{
			if (this.toolBeingDragged != null && this.toolDragPointInfo != null)
			{
				this.ToolDragPointInfo.DragCancelled = true;
				OnDragToolEnd();
			}
		}

		/// <summary>
		/// Searches in this order: the form holding the dock container; the dock container itself
		/// if it is a ContainerControl; in design mode, the first ContainerControl among the
		/// designer's components; then the nearest ContainerControl ancestor of the dock container.
		/// Returns null when none is found or the ancestor walk throws.
		/// </summary>
		internal System.Windows.Forms.ContainerControl FindContainer()
		{
			// try to find the form that we are on.
			Form parentForm = this.FindForm();

			if (null != parentForm)
				return parentForm;

			if (null == this.dockWithinContainer)
				return null;

			if (this.dockWithinContainer is System.Windows.Forms.ContainerControl)
				return this.dockWithinContainer as System.Windows.Forms.ContainerControl;

			if ( this.IsDesignMode )
			{
				ContainerControl findMe = null;
				IDesignerHost host = this.DesignerHost;
				System.ComponentModel.Design.IDesignerHost typedHost = host;
				// Takes the first ContainerControl in component order, which need not be the
				// outermost one.
				for (int i = 0; i < typedHost.Container.Components.Count; i ++ )
				{
					findMe = typedHost.Container.Components[i] as ContainerControl;
					if ( null != findMe ) break;
				}

				if (null != findMe)
					return findMe;
			}

			try 
			{ 
				// Asserts the UI window permission for the parent walk; any exception is swallowed
				// and leads to the null result below.
				System.Security.Permissions.UIPermission perm = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.SafeTopLevelWindows );
				perm.Assert();

				for (Control p = dockWithinContainer.Parent; p != null; p = p.Parent)
				{
					if (p is System.Windows.Forms.ContainerControl )
						return p as System.Windows.Forms.ContainerControl;
				} 
			}
			catch(Exception ){ }

			return null;
		}

		internal Form FindForm()
		{
			return FindFormHelper(this.dockWithinContainer);
		}

		/// <summary>
		/// A Form is returned as itself; any other control is asked for FindForm under an asserted
		/// UI permission. A null control or any exception gives null.
		/// </summary>
		private static Form FindFormHelper(Control controlOnForm)
		{
			if (controlOnForm == null)
				return null;

			if (controlOnForm is Form)
				return controlOnForm as Form;

			try 
			{
				System.Security.Permissions.UIPermission perm = new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.SafeTopLevelWindows );
				perm.Assert();
				return controlOnForm.FindForm();
			}
			catch (Exception ){ }

			return null;
		}	

		#region ToolDrawing methods

		/// <summary>
		/// Darkens each channel by 5. For example, (100, 3, 250) becomes (95, 0, 245).
		/// </summary>
		internal static Color DarkenColor(Color color)
		{
			return UltraToolbarsManager.DarkenColor(color, 5);
		}

		/// <summary>
		/// Subtracts amount from R, G and B, clamps each at 0 and keeps alpha. A negative amount
		/// brightens instead, and any result above 255 makes Color.FromArgb throw
		/// ArgumentException.
		/// </summary>
		internal static Color DarkenColor(Color color, int amount)
		{
			return Color.FromArgb(color.A,
				Math.Max(color.R - amount, 0),
				Math.Max(color.G - amount, 0),
				Math.Max(color.B - amount, 0));
		}

		/// <summary>
		/// Draws a 2-pixel line along the element with a pair of narrowing tick lines at each end.
		/// When vertical, the line runs down at x = Left + 3; when horizontal, it runs across at y
		/// = Top + 3. drawAtFarEnd moves the whole figure to the right or bottom edge.
		/// </summary>
		internal static void DrawToolDragInsertionPoint(bool drawVerticalInsertionPoint, bool drawAtFarEnd, UIElement element, ref UIElementDrawParams drawParams)
		{
			Rectangle elementRect = element.Rect;

			Point[] arrowMainLinePoints;
			Point[] arrowTipLines;

			if (drawVerticalInsertionPoint)
			{
				arrowMainLinePoints = new Point[] { new Point(elementRect.Left + 3, elementRect.Top),
					new Point(elementRect.Left + 3, elementRect.Bottom) };

				// Consecutive points form segments, two at each end, 5 and then 3 pixels wide,
				// stacked one pixel apart so each end tapers like an arrowhead.
				arrowTipLines = new Point[] { new Point(elementRect.Left,     elementRect.Top),
					new Point(elementRect.Left + 5, elementRect.Top),
					new Point(elementRect.Left + 1, elementRect.Top + 1),
					new Point(elementRect.Left + 4, elementRect.Top + 1),
					new Point(elementRect.Left,     elementRect.Bottom - 1),
					new Point(elementRect.Left + 5, elementRect.Bottom - 1),
					new Point(elementRect.Left + 1, elementRect.Bottom - 2),
					new Point(elementRect.Left + 4, elementRect.Bottom - 2) };

				if (drawAtFarEnd)
				{
					// Shifting by Width - 6 moves the 6-pixel-wide figure to the far edge. For
					// example, Left 10 and Width 20 put the main line at x = 27 instead of 13.
					for (int i = 0; i < 2; i++)
						arrowMainLinePoints[i].Offset(elementRect.Width - 6, 0);
					for (int i = 0; i < 8; i++)
						arrowTipLines[i].Offset(elementRect.Width - 6, 0);
				}
			}
			else
			{
				arrowMainLinePoints = new Point[] { new Point(elementRect.Left, elementRect.Top + 3),
					new Point(elementRect.Right, elementRect.Top + 3) };

				arrowTipLines = new Point[] { new Point(elementRect.Left, elementRect.Top),
					new Point(elementRect.Left, elementRect.Top + 5),
					new Point(elementRect.Left + 1, elementRect.Top + 1),
					new Point(elementRect.Left + 1, elementRect.Top + 4),
					new Point(elementRect.Right - 1, elementRect.Top),
					new Point(elementRect.Right - 1, elementRect.Top + 5),
					new Point(elementRect.Right - 2, elementRect.Top + 1),
					new Point(elementRect.Right - 2, elementRect.Top + 4) };

				if (drawAtFarEnd)
				{
					for (int i = 0; i < 2; i++)
						arrowMainLinePoints[i].Offset(0, elementRect.Height - 6);
					for (int i = 0; i < 8; i++)
						arrowTipLines[i].Offset(0, elementRect.Height - 6);
				}
			}

			// This pen is created per call and disposed after the main line. The tip lines use the
			// shared SystemPens pen, which must not be disposed.
			Pen arrowMainLinePen = Utilities.CreatePen(SystemColors.ControlText, 2);

			drawParams.Graphics.DrawLine(arrowMainLinePen,
				arrowMainLinePoints[0],
				arrowMainLinePoints[1]);

			arrowMainLinePen.Dispose();

			// A step of 2 draws segments 0-1, 2-3, 4-5 and 6-7.
			for (int i = 0; i < 8; i += 2)
				drawParams.Graphics.DrawLine(SystemPens.ControlText,
					arrowTipLines[i],
					arrowTipLines[i + 1]);
		}

		/// <summary>
		/// Insets the element rect by one pixel on each side before drawing. For example,
		/// (0,0,20,10) becomes (1,1,18,8).
		/// </summary>
		internal void DrawToolSelectionRect(UIElement element, ref UIElementDrawParams drawParams)
		{
			Rectangle elementRect = element.Rect;
			elementRect.Offset(1, 1);
			elementRect.Width -= 2;
			elementRect.Height -= 2;

			DrawToolSelectionRect(elementRect, ref drawParams);
		}

		internal void DrawToolSelectionRect(Rectangle rect, ref UIElementDrawParams drawParams)
		{
			// Draws nothing while a tool is being resized.
			if (this.toolBeingResized == null)
			{
				Pen selectionRectPen = Utilities.CreatePen(SystemColors.ControlText, 2);
				drawParams.Graphics.DrawRectangle(selectionRectPen, rect);
				selectionRectPen.Dispose();
			}
		}
		#endregion ToolDrawing methods

		#region GetChevronBitmap

		/// <summary>
		/// On a toolbar, the chevron points down when the toolbar is vertical and right when it is
		/// horizontal, sized by the toolbar large-image setting. Off a toolbar, it always points
		/// down and is sized by the menu setting.
		/// </summary>
		internal Image GetChevronBitmap(bool forUseOnToolbar, bool toolBarIsVertical)
		{
			CachedBitmapIndex index = CachedBitmapIndex.ChevronRightSmall;

			if (forUseOnToolbar)
			{
				if (toolBarIsVertical)
				{
					if (this.useLargeImagesOnToolbar)
						index = CachedBitmapIndex.ChevronDownLarge;
					else
						index = CachedBitmapIndex.ChevronDownSmall;
				}
				else
				{
					if (this.useLargeImagesOnToolbar)
						index = CachedBitmapIndex.ChevronRightLarge;
					else
						index = CachedBitmapIndex.ChevronRightSmall;
				}
			}
			else
			{
				if (this.UseLargeImagesOnMenu)
					index = CachedBitmapIndex.ChevronDownLarge;
				else
					index = CachedBitmapIndex.ChevronDownSmall;
			}

			return GetCachedBitmap(index);
		}

		#endregion (GetChevronBitmap)

		/// <summary>
		/// Checks each container tool in Tools for the control. For tools whose control isn't
		/// shared, it also checks every instance, since each instance can hold its own control.
		/// Returns null for a null control or no match.
		/// </summary>
		internal ToolBase GetControlContainerTool(Control containedControl)
		{
			if (null == containedControl)
				return null;

			foreach (ToolBase t in this.Tools)
			{
				if (t.IsControlContainer)
				{
					if (t.Control == containedControl)
						return t;

					if (!t.IsContainedControlShared)
					{
						foreach (ToolBase instance in t.SharedProps.ToolInstances)
						{
							if (instance.Control == containedControl)
								return instance;
						}
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Searches the FindContainer result for a control by Name under an asserted UI permission.
		/// Returns null when there is no container or the search throws.
		/// </summary>
		internal Control GetControlFromName(string name)
		{
			Control ownerContainer = this.FindContainer();

			if (null == ownerContainer) 
				return null;

			try 
			{
				System.Security.Permissions.UIPermission perm = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.SafeTopLevelWindows );
				perm.Assert();
				return this.GetControlFromNameHelper(name, ownerContainer);
			}
			catch (Exception ){ }

			return null;
		}

		/// <summary>
		/// Checks a control before its children, so the first match in depth-first pre-order wins.
		/// Names are compared case-sensitively.
		/// </summary>
		private Control GetControlFromNameHelper(string name, Control parentControl)
		{
			if (name == parentControl.Name)
				return parentControl;

			foreach (Control ctrl in parentControl.Controls)
			{
				Control foundControl = this.GetControlFromNameHelper(name, ctrl);
				if (null != foundControl)
					return foundControl;
			}

			return null;
		}

		internal UltraToolbarsDockArea[] GetDockAreas()
		{
			// Returns the field itself, so callers share its slots.
			return this.dockAreas;
		}

		/// <summary>
		/// Returns the control element of the first filled slot in index order, or null if all four
		/// slots are empty.
		/// </summary>
		internal ControlUIElementBase GetDockAreaControlElement()
		{
			for (int i = 0; i < 4; i++)
			{
				if (null != this.dockAreas[i])
					return this.dockAreas[i].ControlElement;
			}

			return null;
		}

		internal int GetNextRandomNumber(int min, int max)
		{
			return this.randomNumber.Next(min, max);
		}

		/// <summary>
		/// Floating toolbars go through their floating window's dock area, giving null when no
		/// window exists. Docked toolbars use the dockAreas slot for their position, which may also
		/// be null.
		/// </summary>
		internal UltraToolbarsDockArea GetToolbarDockArea(UltraToolbar toolbar)
		{
			if (toolbar.DockedPosition == DockedPosition.Floating)
			{
				FloatingToolbarWindowBase floatingWindow = this.GetFloatingWindow(toolbar);

				if (floatingWindow == null)
					return null;

				return floatingWindow.DockArea;
			}
			else
				return this.dockAreas[(int)toolbar.DockedPosition];
		}

		#region GetTransparentColorMap methods

		internal ColorMap GetTransparentColorMap(object image, bool toolbar)
		{
			return this.GetTransparentColorMap(image, toolbar, DefaultableBoolean.Default);
		}
		
		/// <summary>
		/// Maps a transparent color to Color.Transparent. Image objects use the manager's
		/// ImageTransparentColor. Anything else is treated as an image-list reference, and the
		/// chosen list's TransparentColor overrides the manager's color unless it is Transparent.
		/// True prefers the small list and False the large one, each falling back to the other when
		/// it is null or empty; Default uses the resolved toolbar or menu list.
		/// </summary>
		internal ColorMap GetTransparentColorMap(object image, bool toolbar, DefaultableBoolean smallImageList)	
		{
			if (image == null)
				return null;

			Color transparentColor = this.ImageTransparentColor;

			if (image is Image == false)
			{
				ImageList imagesAssignedToControl = null;

				switch (smallImageList)
				{
					case DefaultableBoolean.True:
						if (this.imageListSmall != null && this.imageListSmall.Images.Count > 0)
							imagesAssignedToControl = this.imageListSmall;
						else
							imagesAssignedToControl = this.imageListLarge;
						break;
					
					case DefaultableBoolean.False:
						if (this.imageListLarge != null && this.imageListLarge.Images.Count > 0)
							imagesAssignedToControl = this.imageListLarge;
						else
							imagesAssignedToControl = this.imageListSmall;
						break;

					default:
						if (toolbar)
							imagesAssignedToControl = this.ImageListToolbarResolved;
						else
							imagesAssignedToControl = this.ImageListMenuResolved;
						break;
				}

				if (imagesAssignedToControl != null && imagesAssignedToControl.TransparentColor != Color.Transparent)
					transparentColor = imagesAssignedToControl.TransparentColor;
			}

			// When the resolved color is already Transparent there is nothing to remap, so null is
			// returned.
			if (Color.Transparent == transparentColor)
				return null;

			ColorMap colorMap = new ColorMap();
			colorMap.NewColor = Color.Transparent;
			colorMap.OldColor = transparentColor;

			return colorMap;
		}

		internal ColorMap[] GetTransparentColorMapTable(object image, bool toolbar)
		{
			return this.GetTransparentColorMapTable(image, toolbar, DefaultableBoolean.Default);
		}
		
		/// <summary>
		/// Wraps the single map in a one-element array, the shape ImageAttributes.SetRemapTable
		/// takes; a null map stays null.
		/// </summary>
		internal ColorMap[] GetTransparentColorMapTable(object image, bool toolbar, DefaultableBoolean smallImageList)
		{
			ColorMap colorMap = this.GetTransparentColorMap(image, toolbar, smallImageList);

			if (null == colorMap)
				return null;

			ColorMap[] colorMapTable = new ColorMap[1];
			colorMapTable[0] = colorMap;

			return colorMapTable;
		}

		#endregion GetTransparentColorMap methods

		#region Accessibility methods

		/// <summary>
		/// Returns null unless the form is active. It then checks, in order: the focused child of
		/// an editing active tool's first accessible child; the active item of an open toolbar-list
		/// menu; the active item of the current popup's menu agent; and, only while a toolbar holds
		/// capture, the active tool if it has focus.
		/// </summary>
		internal System.Windows.Forms.AccessibleObject GetFocusedAccessibleObject()
		{
			if (this.IsFormActive == false)
				return null;

			ToolBase activeTool = this.ActiveTool;

			if (activeTool != null && activeTool.Editor != null && activeTool.Editor.IsInEditMode &&
				activeTool.AccessibilityObject.GetChildCount() > 0)
			{
				System.Windows.Forms.AccessibleObject ao = activeTool.AccessibilityObject.GetChild(0);

				if (ao != null)
				{
					ao = ao.GetFocused();

					if (ao != null)
						return ao;
				}
			}

			if (this.ToolbarListMenuAgent != null && this.toolbarListMenuAgent.IsOpen)
			{
				MenuItemBase item = this.ToolbarListMenuAgent.ActiveMenuItem;
				
				if (item != null)
					return item.AccessibilityObject;
			}
			
			// isolate the popup agent/popup tool states
			PopupControlBase popupControl = this.CurrentPopupControl;

			if (popupControl != null)
			{
				MenuAgentBase menuAgent = popupControl.MenuAgent;

				if (menuAgent != null)
				{
					MenuItemBase item = menuAgent.ActiveMenuItem;

					if (item != null)
						return item.AccessibilityObject;
				}
			}

			if (this.ToolbarWithCapture == null)
				return null;

			activeTool = this.ActiveTool;

			if (activeTool != null && activeTool.HasFocus)
				return activeTool.AccessibilityObject;

			return null;
		}

		/// <summary>
		/// Handles only the editing case: GetSelected on the editor's first accessible child, or
		/// null otherwise.
		/// </summary>
		internal System.Windows.Forms.AccessibleObject GetSelectedAccessibleObject()
		{
			if (this.IsFormActive == false)
				return null;

			ToolBase activeTool = this.ActiveTool;

			if (activeTool != null && activeTool.Editor != null && activeTool.Editor.IsInEditMode)
			{
				if (activeTool.AccessibilityObject.GetChildCount() > 0)
				{
					System.Windows.Forms.AccessibleObject ao = activeTool.AccessibilityObject.GetChild(0);

					if (ao != null)
					{
						ao = ao.GetSelected();

						if (ao != null)
							return ao;
					}
				}
			}

			return null;
		}
		#endregion //Accessibility methods

		#region GetFloatingWindow methods

		/// <summary>
		/// Returns null without enumerating FloatingWindows while the backing field is null;
		/// otherwise matches by toolbar reference.
		/// </summary>
		internal FloatingToolbarWindowBase GetFloatingWindow(UltraToolbar toolbar)
		{
			if (this.floatingWindows != null)
			{
				foreach (FloatingToolbarWindowBase window in this.FloatingWindows)
				{
					if (window.Toolbar == toolbar)
						return window;
				}
			}

			return null;
		}

		/// <summary>
		/// During a drag of this toolbar, the window goes at the mouse position minus the drag
		/// offset, and the mouse point is stored in toolbarCapturePoint as a side effect. Otherwise
		/// it uses FloatingLocation, treating (0,0) as unset, and cascades from a third of the way
		/// into the container. For example, a container at screen (100,100) sized 300x150 with two
		/// floating windows and caption height 18 gives (240,190).
		/// </summary>
		internal Point GetFloatingWindowLocation(UltraToolbar toolbar)
		{
			Point floatingWindowLocation = Point.Empty;

			if (this.toolbarBeingDragged == toolbar)
			{
				floatingWindowLocation = Control.MousePosition;
				this.toolbarCapturePoint = floatingWindowLocation;

				floatingWindowLocation.Offset(-this.toolbarDragOffset.X, -this.toolbarDragOffset.Y);
			}
			else
			{
				floatingWindowLocation = toolbar.FloatingLocation;

				if (floatingWindowLocation == Point.Empty)
				{
					System.Windows.Forms.ContainerControl containerControl = this.FindContainer();

					if (containerControl != null && containerControl.IsDisposed == false && containerControl.Disposing == false)
					{
						Point containerControlScreenCoords = containerControl.PointToScreen(Point.Empty);

						containerControlScreenCoords.X = containerControlScreenCoords.X + containerControl.Size.Width / 3;
						containerControlScreenCoords.Y = containerControlScreenCoords.Y + containerControl.Size.Height / 3;

						int numberOfFloatingWindows = this.FloatingWindows.Count;

						containerControlScreenCoords.X = containerControlScreenCoords.X + numberOfFloatingWindows * (this.FloatingToolbarCaptionHeight + 2);
						containerControlScreenCoords.Y = containerControlScreenCoords.Y + numberOfFloatingWindows * (this.FloatingToolbarCaptionHeight + 2);

						floatingWindowLocation = containerControlScreenCoords;
					}
				}
			}

			return floatingWindowLocation;
		}

		#endregion //GetFloatingWindow methods

		#region GetQuickCustomizeBitmap

		/// <summary>
		/// Chooses among four cached images by orientation and the toolbar large-image setting.
		/// </summary>
		internal Image GetQuickCustomize2003Bitmap(UltraToolbar toolbar)
		{
			CachedBitmapIndex index = CachedBitmapIndex.QuickCustomizeHorzSmall2003;

			if (toolbar.IsVertical)
			{
				if (this.useLargeImagesOnToolbar)
					index = CachedBitmapIndex.QuickCustomizeVertLarge2003;
				else
					index = CachedBitmapIndex.QuickCustomizeVertSmall2003;
			}
			else
			{
				if (this.useLargeImagesOnToolbar)
					index = CachedBitmapIndex.QuickCustomizeHorzLarge2003;
				else
					index = CachedBitmapIndex.QuickCustomizeHorzSmall2003;
			}

			return GetCachedBitmap(index);
		}

		/// <summary>
		/// Follows the same choice as GetQuickCustomize2003Bitmap, but uses the bumped variants.
		/// </summary>
		internal Image GetQuickCustomizeBumped2003Bitmap(UltraToolbar toolbar)
		{
			CachedBitmapIndex index = CachedBitmapIndex.QuickCustomizeHorzBumpedSmall2003;

			if (toolbar.IsVertical)
			{
				if (this.useLargeImagesOnToolbar)
					index = CachedBitmapIndex.QuickCustomizeVertBumpedLarge2003;
				else
					index = CachedBitmapIndex.QuickCustomizeVertBumpedSmall2003;
			}
			else
			{
				if (this.useLargeImagesOnToolbar)
					index = CachedBitmapIndex.QuickCustomizeHorzBumpedLarge2003;
				else
					index = CachedBitmapIndex.QuickCustomizeHorzBumpedSmall2003;
			}

			return GetCachedBitmap(index);
		}

		#endregion //GetQuickCustomizeBitmap


		/// <summary>
		/// MDI-merge tools resolve through MergedTools by interned lowercase key and underlying
		/// tool type, and other tools through Tools by key. A key missing from Tools gives null.
		/// </summary>
		internal ToolBase GetRootTool(ToolBase tool)
		{
			if (tool.IsMdiMergeTool)
			{
				return this.MergedTools[((IKeyedSubObjectEx)tool).KeyLowercaseInterned, tool.UnderlyingToolTypeID];
			}
			else
			{
				int index = this.Tools.IndexOf(tool.Key);

				if (index >= 0)
					return this.Tools[index];
			}

			return null;
		}

		/// <summary>
		/// Finds an element of the given type for a tool, toolbar or popup menu context, from most
		/// to least specific. It tries an open quick-customize menu's bumped-tools area and popup,
		/// then the toolbar's floating window or dock area. Unless a menu is involved, it tries all
		/// four dock areas and every floating window, then every popup control and a dock area
		/// hosted as its first child. Returns null when nothing matches.
		/// </summary>
		internal UIElement GetUIElement(System.Type type, object context)
		{
			UIElement re = null;
			UltraToolbar t = context as UltraToolbar;
			PopupMenuTool mt = context as PopupMenuTool;

			if (context is ToolBase)
			{
				ToolBase tool = (ToolBase)context;

				// get out of our loop for mdichildren
				if (this.mdiParentManager != null && this.IsMdiMerged && tool.AttachedParentTool != null)
					return this.mdiParentManager.GetUIElement(type, tool.AttachedParentTool);
				
				// A tool context is searched through its owning toolbar and owning menu.
				t = tool.OwningToolbar;
				mt = tool.OwningMenu;
			}

			if (t != null)
			{
				// see if the quick-customize agent is open and contains this tool?
				if (t.RootToolbars != null)
				{
					QuickCustomizeTool qct = null;
					// Only the first root toolbar with an open quick-customize tool is searched.
					for (int i = 0; i < t.RootToolbars.Length; i++)
						if (t.RootToolbars[i].QuickCustomizeTool.IsOpen) 
						{ 
							qct = t.RootToolbars[i].QuickCustomizeTool; 
							break; 
						}

					if (qct != null)
					{
						UltraToolbarsDockArea bumpedToolArea = ((QuickCustomizeAgent)qct.MenuAgent).BumpedToolsDockArea;

						if (bumpedToolArea != null)
						{
							re = bumpedToolArea.ControlElement.GetDescendant(type, context);
							if (re != null) return re;
						}

						QuickCustomizePopupControl qcpopup = qct.MenuAgent.PopupControl as QuickCustomizePopupControl;

						if (qcpopup != null)
						{
							QuickCustomizePopupControlUIElement qcpopupElem = qcpopup.UIElement;

							if (qcpopupElem != null)
							{
								re = qcpopupElem.GetDescendant(type, context);
								if (re != null) return re;
							}
						}
					}
				}
				if (t.DockedPosition == DockedPosition.Floating)
				{
					FloatingToolbarWindowBase floater = this.GetFloatingWindow(t);
					if (floater != null)
					{
						re = floater.DockArea.ControlElement.GetDescendant(type, context);
						if (re != null) return re;
						re = floater.UIElement.GetDescendant(type, context);
						if (re != null) return re;
					}
				}
				else if (this.dockAreas[(int)t.DockedPosition] != null)
				{
					re = this.dockAreas[(int)t.DockedPosition].ControlElement.GetDescendant(type, context);

					if (re != null) return re;
				}
			} // if t
			
			if (mt == null)
			{
				for (int i = 0; i < 4; i++)
				{
					if (this.dockAreas[i] != null)
					{
						re = this.dockAreas[i].ControlElement.GetDescendant( type, context );
						if (re != null) return re;
					}
				}

				foreach (FloatingToolbarWindowBase floater in this.FloatingWindows)
				{
					re = floater.DockArea.ControlElement.GetDescendant(type, context);
					if (re != null) return re;
				}
			}

			foreach (PopupControlBase c in this.PopupControls)
			{
				if (c != null)
				{
					re = c.ControlElement.GetDescendant(type, context);
					if (re != null) return re;

					if (c.Controls.Count > 0 && c.Controls[0] is UltraToolbarsDockArea)
					{
						UltraToolbarsDockArea area = c.Controls[0] as UltraToolbarsDockArea;
						if (area != null)
						{
							re = area.ControlElement.GetDescendant(type, context);

							if (re != null) return re;
						}
					} // if children
				} // if c;
			}// foreach

			return re;
		}

		#region DisplayToolTip methods

		/// <summary>
		/// Appends the shortcut in parentheses when shortcuts are shown and the tool isn't a
		/// LabelTool; for example, "Save" and "Ctrl+S" give "Save (Ctrl+S)". While a popup menu is
		/// current, only tools owned by its bumped-tools toolbar, its popup tool or that tool's
		/// popup toolbar get a tip.
		/// </summary>
		internal void DisplayToolTip(ToolBase tool)
		{
			// build the string
			//
			StringBuilder toolTipText = new StringBuilder();

			toolTipText.Append(tool.ToolTipTextResolved);

			if (this.ShowShortcutsInToolTips && tool.SharedProps.ShortcutString.Length > 0 && !(tool is LabelTool))
			{
				toolTipText.Append(" (");
				toolTipText.Append(tool.SharedProps.ShortcutString);
				toolTipText.Append(")");
			}

			// Shows nothing when both the tooltip text and the shortcut are empty.
			if (toolTipText.Length == 0)
				return;

			// if we're in menuland
			//
			PopupControlBase popupControl = this.CurrentPopupControl;

			if (popupControl != null && popupControl.MenuAgent != null)
			{
				MenuAgentBase menuAgent = popupControl.MenuAgent;

				if (menuAgent.BumpedToolsToolbar != null)
				{
					// if this is due to a popped up menu, only display
					// the tooltip for the tools on that menu...

					if (tool.Owner != menuAgent.BumpedToolsToolbar) 
						return;
				}
				else if (tool.Owner != menuAgent.PopupTool)
				{
					// if this is due to a popped up menu, only display
					// the tooltip for the tools on that menu, including any popped up menus...
					//
					if (menuAgent.PopupTool == null || !menuAgent.PopupTool.HasPopupToolbar || tool.Owner != menuAgent.PopupTool.PopupToolbar)
						return;
				}
			}

			DisplayToolTip(toolTipText.ToString());
		}

		/// <summary>
		/// Skips display when tooltips are off, the text is empty or a tool is being edited.
		/// RightMargin is 1 for text with no inner space and no trailing space, and 0 otherwise.
		/// The tip appears 20 pixels below the cursor.
		/// </summary>
		internal void DisplayToolTip(string text)
		{
			if (this.ShowToolTips == false) 
				return;

			if (text.Length == 0) 
				return;
	
			if (null != this.ToolBeingEdited)
				return;

			string textToBeDisplayed = text.Trim();

			if ((textToBeDisplayed.IndexOf(" ") < 0) && !text.EndsWith(" "))
			{
				this.ToolTip.RightMargin = 1;
			}
			else
			{
				this.ToolTip.RightMargin = 0;
			}

			this.ToolTip.ToolTipText = text;

			this.ToolTip.BackColor = SystemColors.Info;
			this.ToolTip.ForeColor = SystemColors.InfoText;
			this.ToolTip.InitialDelay = 0;
			this.ToolTip.AutoPopDelay = 0;
			this.ToolTip.BorderStyle = ToolTipBorderStyle.FixedSingle;

			Font fnt = new Font( "Tahoma",8 );
			this.ToolTip.Font = fnt;
			fnt.Dispose();

			// A failed owner lookup is ignored, which leaves the previous owner in place.
			try
			{
				this.ToolTip.Owner = this.DockWithinContainer.FindForm();
			}
			catch
			{
			}

			// The tooltip is displayed based on the cursor's position.
			//
			System.Drawing.Point toolTipLocation = System.Windows.Forms.Cursor.Position;
                
			toolTipLocation.Offset(0, 20);

			this.ToolTip.Show(toolTipLocation, this.RightAlignedMenusResolved); 
		}

		#endregion DisplayToolTip methods

		#region HideToolTip method

		/// <summary>
		/// Hides the tooltip and disposes it at once when the dock container is missing, disposing
		/// or has no handle. Otherwise disposal is queued with BeginInvoke on the container's
		/// thread.
		/// </summary>
		internal void HideToolTip()
		{
			if (this.toolTip != null)
			{
				ToolTip tip = this.toolTip; 

				this.toolTip = null;	// set this to null before disposing
											// the Form, as that will generate calls
											// to KeyDown with an empty keycode values
				tip.Hide();

				// if it's already disposing, don't bother trying to do our invoke since we 
				// clearly won't get to it before the call to Dispose...
				if (null == this.DockWithinContainer || 
					this.DockWithinContainer.Disposing || 
					!this.DockWithinContainer.IsHandleCreated)
				{
					DisposeToolTipHelper(tip);

					return;
				}	

				this.DockWithinContainer.BeginInvoke(new DisposeToolTipDelegate(DisposeToolTipHelper), new object[]{tip});
			}
		}
		#endregion HideToolTip method

		#region ImportMainMenu method

		internal void ImportMainMenu()
		{
			ImportMainMenuDialog dialog = new ImportMainMenuDialog(this);

			// Shows a modal dialog owned by the FindContainer result, which may be null.
			dialog.ShowDialog(this.FindContainer());
		}
		#endregion ImportMainMenu method

		#region CheckFloatingToolbarFadeTimerState

		/// <summary>
		/// Enables the fade timer only when the manager is outside design mode, initialized,
		/// without an MDI parent manager, not customizing, has a fade delay of at least 1 and its
		/// form is active. Only the disabling path notifies the floating windows.
		/// </summary>
		internal void CheckFloatingToolbarFadeTimerState()
		{
			// Floating Toolbars don't fade when a form doesn't have focus.
			if (this.IsDesignMode || !this.Initialized || this.mdiParentManager != null || this.Customizing || this.floatingToolbarFadeDelay < 1 ||
				this.IsFormActive == false)
			{
				this.FloatingToolbarFadeTimer.Enabled = false;
				this.NotifyFloatingWindowsOfToolbarFadeTimerChange();
				return;
			}

			this.FloatingToolbarFadeTimer.Enabled = true;
		}

		#endregion //CheckFloatingToolbarFadeTimerState

		#region CloseAllOpenToolbarSubmenus

		internal void CloseAllOpenToolbarSubmenus()
		{
			foreach (UltraToolbar toolbar in this.Toolbars)
				toolbar.CloseOpenSubmenuTools(null);
		}

		#endregion //CloseAllOpenToolbarSubmenus

		#region ForwardKeyDown/Up/PressToEditor methods

		/// <summary>
		/// The flag is reset first so each KeyDown decides afresh. Keys the editor accepts as input
		/// keys are raised on the editor owner and marked handled, provided the edited tool's
		/// editor is editing, unfocused and the key is still unhandled.
		/// </summary>
		internal void ForwardKeyDownToEditor(System.Windows.Forms.KeyEventArgs e)
		{
			this.editorWantedLastKeyDown = false;

			if (this.ToolBeingEdited != null && this.ToolBeingEdited.Editor != null && 
				this.ToolBeingEdited.Editor.IsInEditMode && !this.ToolBeingEdited.Editor.Focused && !e.Handled)
			{
				if (this.ToolBeingEdited.Editor.IsInputKey(e.KeyData))
				{
					this.editorWantedLastKeyDown = true;
					this.editorOwner.RaiseKeyDown(e);
					e.Handled = true;
				}
			}
		}

		/// <summary>
		/// Forwards only after a forwarded KeyDown, and clears the flag whether or not it forwards,
		/// so one KeyDown admits one KeyUp.
		/// </summary>
		internal void ForwardKeyUpToEditor(System.Windows.Forms.KeyEventArgs e)
		{
			if (this.editorWantedLastKeyDown)
			{

				if (this.ToolBeingEdited != null && this.ToolBeingEdited.Editor != null && 
					this.ToolBeingEdited.Editor.IsInEditMode && !this.ToolBeingEdited.Editor.Focused && !e.Handled)
				{
					this.editorOwner.RaiseKeyUp(e);
					e.Handled = true;
				}

				this.editorWantedLastKeyDown = false;
			}
		}

		/// <summary>
		/// Leaves the flag set, so every KeyPress before the matching KeyUp is forwarded.
		/// </summary>
		internal void ForwardKeyPressToEditor(System.Windows.Forms.KeyPressEventArgs e)
		{
			if (this.editorWantedLastKeyDown)
			{
				if (this.ToolBeingEdited != null && this.ToolBeingEdited.Editor != null && 
					this.ToolBeingEdited.Editor.IsInEditMode && !this.ToolBeingEdited.Editor.Focused && !e.Handled)
				{
					this.editorOwner.RaiseKeyPress(e);
					e.Handled = true;
				}
			}
		}

		#endregion //ForwardKeyDown/Up/PressToEditor methods

		#region GetAppropriateResizeCursor

		/// <summary>
		/// Returns the east-west cursor on a left or right resize edge, and the north-south cursor
		/// for anything else, including no edge.
		/// </summary>
		internal System.Windows.Forms.Cursor GetAppropriateResizeCursor(UIElement element, Point point)
		{
			if (ElementEdgeContainingPoint(element, point) == ToolResizeEdges.Left ||
				ElementEdgeContainingPoint(element, point) == ToolResizeEdges.Right)
			{
				return this.CustomizeToolResizeCursorEW;
			}
			
			return this.CustomizeToolResizeCursorNS;
		}

		#endregion //GetAppropriateResizeCursor		
	} 
	#endregion // UltraToolbarsManager 
}
