/*
 * Creates and tears down the four dock areas around a host control and the floating windows that
 * hold undocked toolbars, undoes MDI tool merging, and loads and orients the built-in icons for
 * arrows, chevrons and window buttons. Dock areas are read from the four-slot dockAreas array, and
 * floating windows from floatingWindows. The destroy paths remove the manager's Closed and
 * Disposed handlers before closing a window, so those handlers do not run during a deliberate
 * teardown. Mouse hook messages are turned into a MouseEventArgs and a MouseAction and forwarded
 * to a floating window. Icons are loaded into cachedBitmaps on first request, rotated once, and
 * later callers get the already-oriented image.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	#region Using directives.
	using System;
	using System.Collections;
	using System.IO;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Reflection;
	using System.Windows.Forms;
    using System.Windows.Forms.Design;
	using System.Runtime.InteropServices;
	using Infragistics.Win;
	using System.Security;
	using System.Security.Permissions;
	#endregion Using directives.
	
	/// <summary>
	/// Manages Toolbars and the Tools they contain.
	/// </summary>
	public partial class UltraToolbarsManager : 
        UltraComponentControlManagerBase,
        IToolsCollectionOwner
	{
		#region Methods

        #region Private Methods

        #region CreateDockingAreas

        /// <summary>
        /// Builds left, right, top and bottom dock areas and adds all four to the control in one
        /// AddRange call. Under a designer host each area is created through the host as a sited
        /// component named from the prefix below plus its side; for a control named Form1 every
        /// name starts with "_Form1", then the suffix, then the side, such as "Left". Without a
        /// host, plain instances are created. Each area gets its docked position and this manager
        /// before it is added to the control.
        /// </summary>
        private void CreateDockingAreas(Control control)
		{
			IDesignerHost host = this.DesignerHost;

			UltraToolbarsDockArea[] areas = new UltraToolbarsDockArea[ 4 ];
			// Shared name prefix for the four sited areas; only the side name appended below
			// differs, so each of the four gets a distinct component name.
			string nn = "_" + control.Name + DOCK_AREA_NAME_SUFFIX;

			if (host != null)
				areas[0] = host.CreateComponent(typeof(UltraToolbarsDockArea), nn + "Left") as UltraToolbarsDockArea;
			else
				areas[0] = new UltraToolbarsDockArea();

			areas[0].Initialize(DockedPosition.Left);
			areas[0].ToolbarsManager = this;

			if (host != null)
				areas[1] = host.CreateComponent(typeof(UltraToolbarsDockArea), nn + "Right") as UltraToolbarsDockArea;
			else
				areas[1] = new UltraToolbarsDockArea();

			areas[1].Initialize(DockedPosition.Right);
			areas[1].ToolbarsManager = this;

			if (host != null)
				areas[2] = host.CreateComponent(typeof(UltraToolbarsDockArea), nn + "Top") as UltraToolbarsDockArea;
			else
				areas[2] = new UltraToolbarsDockArea();

			areas[2].Initialize(DockedPosition.Top);
			areas[2].ToolbarsManager = this;

			if (host != null)
				areas[3] = host.CreateComponent(typeof(UltraToolbarsDockArea), nn + "Bottom") as UltraToolbarsDockArea;
			else
				areas[3] = new UltraToolbarsDockArea();

			areas[3].Initialize(DockedPosition.Bottom);
			areas[3].ToolbarsManager = this;

			// Adding the areas only after all four are initialized and linked to the manager means
			// the control never holds an area without a position or manager.
			control.Controls.AddRange(areas);
		}

		#endregion // CreateDockingAreas
		
		#region CreateFloatingToolbarWindow
		/// <summary>
		/// Creates a floating window
		/// </summary>
		/// <param name="toolbar">The toolbar for which a floating window should be created</param>
		/// <returns>The new floating toolbar window</returns>
		private FloatingToolbarWindowBase CreateFloatingToolbarWindow( UltraToolbar toolbar )
		{
			

			// The assert is wrapped so that failure to create or assert the permission falls back
			// to the base window. CreateFloatingToolbarWindowFull catches its own exceptions and
			// returns null itself, so the fallback below runs only when an exception escapes the
			// permission steps.
			try
			{
				// If we don't have the required permission, then create the base
				// floating window instead.
				//
				SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

				sp.Assert();

				return this.CreateFloatingToolbarWindowFull( toolbar );
			}
			catch ( Exception )
			{
				return this.CreateFloatingToolbarWindowBase( toolbar );
			}
		}

		/// <summary>
		/// Constructs the full floating window for the toolbar. Any exception from the constructor
		/// is swallowed, and the method then returns null.
		/// </summary>
		private FloatingToolbarWindowBase CreateFloatingToolbarWindowFull( UltraToolbar toolbar )
		{
			try
            {
                FloatingToolbarWindow window = new FloatingToolbarWindow(toolbar);

                if (window != null)
                    return window;
			}
			catch ( Exception )
			{
			}

			return null;
        }

        /// <summary>
        /// Constructs the base floating window, which the caller uses when the permission assert
        /// fails. As with the full variant, a constructor exception is swallowed and null is
        /// returned.
        /// </summary>
        private FloatingToolbarWindowBase CreateFloatingToolbarWindowBase(UltraToolbar toolbar)
        {
            try
            {
                FloatingToolbarWindowBase window = new FloatingToolbarWindowBase(toolbar);

                if (window != null)
                    return window;
            }
            catch (Exception)
            {
            }

            return null;
		}
		#endregion CreateFloatingToolbarWindow

        #region DefaultableBooleanToBool
        /// <summary>
        /// Resolves a three-state value against a fallback. Default gives defaultValue, False gives
        /// false, and every other value, True included, gives true. For example, (Default, true)
        /// returns true and (False, true) returns false.
        /// </summary>
        private bool DefaultableBooleanToBool( DefaultableBoolean defaultableBoolean, bool defaultValue )
		{
			if ( defaultableBoolean == DefaultableBoolean.Default )
				return defaultValue;

			if ( defaultableBoolean == DefaultableBoolean.False )
				return false;

			return true;
		}
		#endregion DefaultableBooleanToBool	
        
        #region DestroyDockingAreas

		/// <summary>
		/// Removes every dock area still held in dockAreas. Under a designer host, all destroy
		/// calls share one transaction, so they are committed together or cancelled together if any
		/// step throws. Without a host, each area hands back its contained controls, is removed
		/// from dockWithinContainer and is disposed. Each slot is set to null, so a second call
		/// finds nothing to do. An exception cancels the transaction and is not rethrown.
		/// </summary>
		private void DestroyDockingAreas()
		{
			IDesignerHost host = this.DesignerHost;
			UltraToolbarsDockArea area;
			DesignerTransaction trans = null;

			if (host != null)
				trans = host.CreateTransaction();

			try
			{
				for (int i = 0; i < 4; i++)
				{
					area = dockAreas[i];
					if (area != null)
					{
						// The area is detached from the manager before it is destroyed or
						// disposed.
						area.ToolbarsManager = null;

						if (host != null)
							host.DestroyComponent(area);
						else
						{
							area.ReparentContainedControls(false);
							dockWithinContainer.Controls.Remove(area);
							area.Dispose();
						}

						dockAreas[i] = null;
					}
				}
				if (trans != null)
					trans.Commit();
			}
			catch
			{
				if (trans != null)
					trans.Cancel();
			}
		}

		#endregion // DestroyDockingAreas

        #region DestroyFloatingWindowForToolbar
		/// <summary>
		/// Closes the floating window of the given toolbar, if it has one; otherwise nothing
		/// happens. The window's current location is first written back into the toolbar, so a
		/// later float can reuse the position. Unhooking Closed and Disposed before Close and
		/// Dispose keeps OnFloatingWindowClosed and OnFloatingWindowDisposed from running for this
		/// teardown. The window is removed from floatingWindows last.
		/// </summary>
		internal void DestroyFloatingWindowForToolbar(UltraToolbar toolbar)
		{
			FloatingToolbarWindowBase window = this.GetFloatingWindow(toolbar);

			if (window != null)
			{
				// if the window was moved, update the location of its toolbar
				toolbar.InternalSetFloatingLocation(window.Location); 

				window.Closed -= new EventHandler(this.OnFloatingWindowClosed);
				window.Disposed -= new EventHandler(this.OnFloatingWindowDisposed);
				window.Close();
                window.Dispose();
				floatingWindows.Remove(window);
			}
		}

		#endregion // DestroyFloatingWindowForToolbar

        #region DestroyFloatingWindows

		/// <summary>
		/// Closes and disposes all floating windows. The list is copied to an array and cleared
		/// before any window closes, so the loop walks a fixed snapshot and the list is already
		/// empty while the windows close. A null or empty list does nothing.
		/// </summary>
		private void DestroyFloatingWindows()
		{
			if (floatingWindows != null && floatingWindows.Count > 0)
			{
				FloatingToolbarWindowBase[] windows = new FloatingToolbarWindowBase[floatingWindows.Count];
				floatingWindows.CopyTo(windows);
				floatingWindows.Clear();

				foreach (FloatingToolbarWindowBase w in windows)
				{
					w.Closed -= new EventHandler(this.OnFloatingWindowClosed);
					w.Disposed -= new EventHandler(this.OnFloatingWindowDisposed);
					w.Close();
					w.Dispose();
				}
			}
		}

		#endregion // DestroyFloatingWindows

        #region DisconnectMergedTools
        /// <summary>
        /// Undoes MDI merging in passes. It resets the manager's root tools and the children of
        /// popup menus, unhooks everything in MergedTools, then notifies merge toolbars through
        /// OnBeforeMdiMergeDisconnect. After that it clears the underlying toolbar and tool links
        /// of every toolbar. Finally it destroys the floating windows of toolbars that are no
        /// longer resolved as visible. The notification loop finishes for all merge toolbars before
        /// any toolbar's underlying toolbar is cleared.
        /// </summary>
        private void DisconnectMergedTools() 
		{
			// Loop thru all the tools and unhook the tools that were created
			// by the mdi tools merging.
			//
			foreach ( ToolBase tool in this.Tools )
			{                
				PopupMenuTool popupMenuTool = tool as PopupMenuTool;
				if ( null != popupMenuTool )
				{
					popupMenuTool.IsReplacedByMdiChildMenu = false;

					foreach ( ToolBase childTool in popupMenuTool.Tools )
					{
						// Child tools that were not created by merging take their hidden state
						// from MergeAsChildTool. A child flagged to merge as a child tool
						// therefore stays hidden while no merge is active, and all other children
						// are shown.
						if ( !childTool.IsMdiMergeTool )
							childTool.IsHiddenByMdiMerge = childTool.MergeAsChildTool;
					}

					// After clearing out the menu merging bump the version of the tools
					// collection so the menu list is rebuilt.
					//
					popupMenuTool.Tools.BumpVersion( );
				}

				// Tools created by merging only lose their link to the underlying tool. All other
				// tools are made visible again and drop any link they still hold.
				if ( tool.IsMdiMergeTool )
					tool.InternalSetUnderlyingTool( null );
				else
				{					
					tool.IsHiddenByMdiMerge = false;
					if ( null != tool.UnderlyingToolRaw )
						tool.InternalSetUnderlyingTool( null );
				}
			}

			// Loop thru the tools in the MergedTools collection and unhook them from
			// the related tool which causes them to get synchronized.
			//
			foreach ( ToolBase tool in this.MergedTools )
			{						
				// if the tool in the collection is hooked into a merged tool, null that out since
				// the manager is being disconnected
				tool.InternalSetUnderlyingTool( null );
				tool.IsHiddenByMdiMerge = false;                   
			}
            foreach (UltraToolbar toolbar in this.Toolbars)
            {
                if (toolbar.IsMdiMergeToolbar)
                    toolbar.OnBeforeMdiMergeDisconnect();
            }


			foreach ( UltraToolbar toolbar in this.Toolbars )
			{                
				toolbar.InternalSetUnderlyingToolbar( null );
				toolbar.IsHiddenByMdiMerge = false;

				foreach ( ToolBase tool in toolbar.Tools )
				{
					if ( tool.IsMdiMergeTool )
						tool.InternalSetUnderlyingTool( null );
					else
					{
						// As for popup children, a toolbar's own tool stays hidden only when it is
						// flagged to merge as a child tool.
						tool.IsHiddenByMdiMerge = tool.MergeAsChildTool;
                        if (null != tool.UnderlyingToolRaw)
							tool.InternalSetUnderlyingTool( null );
					}
				}
			}


			// DestroyFloatingWindowForToolbar removes the window from floatingWindows, and the
			// following windows then shift down one slot. For windows [A, B, C] with A's toolbar
			// hidden, A is removed and B moves to slot 0. The decrement then makes the next pass
			// look at slot 0 again.
			for(int i = 0; i < FloatingWindows.Count; i++)
			{
				FloatingToolbarWindowBase window = FloatingWindows[i] as FloatingToolbarWindowBase;
				if (window != null)
				{
					if (!window.Toolbar.VisibleResolved)
					{
						this.DestroyFloatingWindowForToolbar(window.Toolbar);
						i--; // next toolbar will have same index
					}
				}
			}
		}

		#endregion // DisconnectMergedTools

        #region DisposeUserPrefChanged
        /// <summary>
        /// Unsubscribes from the static SystemEvents.UserPreferenceChanged event and clears the
        /// field, so a second call does nothing. A static event keeps its handlers, and so their
        /// target object, reachable until they are removed.
        /// </summary>
        private void DisposeUserPrefChanged()
		{
			if ( null != userPreferenceChangedHandler )
			{
				Microsoft.Win32.SystemEvents.UserPreferenceChanged -= 
					userPreferenceChangedHandler;
            
				userPreferenceChangedHandler = null;
			}
		}
		#endregion //DisposeUserPrefChanged

		#region DockAreaFromDragPoint

		/// <summary>
		/// Returns the first dock area, in array order, that reports the point as over it for the
		/// toolbar being dragged, or null if none does. When LockToolbars is set, no area is
		/// returned, so a dragged toolbar cannot find a dock target.
		/// </summary>
		private UltraToolbarsDockArea DockAreaFromDragPoint(Point point)
		{
			if (this.LockToolbars)
				return null;

			for (int i = 0; i < 4; i++)
			{
				UltraToolbarsDockArea area = dockAreas[i];
				if (area != null && area.IsDragOverPoint(point, toolbarBeingDragged))
					return area;
			}

			return null;
		}

        #endregion // DockAreaFromDragPoint

        #region ElementEdgeContainingPoint

        // Allows resizing of tool elements
        //
        internal static ToolResizeEdges ElementEdgeContainingPoint( UIElement element, System.Drawing.Point point )
        {
            // Elements that do not supply resize information have no resizable edge. The edges are
            // tested as Left, Right, Top, then Bottom, and the first match wins. A corner point
            // that lies in both a width edge and a height edge is therefore reported as Left or
            // Right.
            IProvideToolElementResizeInfo ui = element as IProvideToolElementResizeInfo;

            if ( null == ui )
                return ToolResizeEdges.Undefined;

            if ( ui.CanResizeWidth && 
                PointInToolResizeArea( ToolResizeEdges.Left, element.Rect, point ) )
                return ToolResizeEdges.Left;

            if ( ui.CanResizeWidth && 
                PointInToolResizeArea( ToolResizeEdges.Right, element.Rect, point ) )
                return ToolResizeEdges.Right;

            if ( ui.CanResizeHeight && 
                PointInToolResizeArea( ToolResizeEdges.Top, element.Rect, point ) )
                return ToolResizeEdges.Top;

            if ( ui.CanResizeHeight && 
                PointInToolResizeArea( ToolResizeEdges.Bottom, element.Rect, point ) )
                return ToolResizeEdges.Bottom;

            return ToolResizeEdges.Undefined;

        }

        #endregion ElementEdgeContainingPoint

        #region EvaluateToolbarVisibility
        /// <summary>
        /// Acts only after initialization, and only when the resolved hide setting differs from the
        /// one applied last, so repeated calls with no change do nothing. Hiding ends edit mode,
        /// closes popups and hides floating windows; showing brings the floating windows back. In
        /// both cases each dock area recalculates its size, since its toolbars' visibility changed.
        /// </summary>
        private void EvaluateToolbarVisibility()
        {
            bool hideToolbarsResolved = this.HideToolbarsResolved;

			if ( this.Initialized && hideToolbarsResolved != this.lastHideToolbarsSetting )
			{
				if ( hideToolbarsResolved )
				{
					// Edit mode and popups are ended before the floating windows are hidden, so no
					// editor or popup stays open for toolbars that are disappearing.
					this.ForceExitEditMode( );
					this.PopupManager.CloseAllPopups( );
					this.ShowFloatingWindows( false );
				}
				else
				{
					this.ShowFloatingWindows( true );
				}

				for ( int i = 0; i < 4; i++ )
				{
					UltraToolbarsDockArea area = this.dockAreas[i];
					if ( null != area )
						area.RefreshDockAreaSize( );
				}

				// The setting is recorded only when it was applied. A change made before
				// initialization is therefore still detected on the first call after the manager
				// is initialized.
				this.lastHideToolbarsSetting = hideToolbarsResolved;
			}
        }
		#endregion // EvaluateToolbarVisibility

        #region ForwardMouseHookMessageToFloatingWindow

        internal void ForwardMouseHookMessageToFloatingWindow
		(
			UltraToolbarsManager.MouseHookEventArgs	e,
			FloatingToolbarWindowBase floatingWindow
		)
		{
            // Since we may be getting messages that were queued up we
            // need to be careful that the window may have been disposed
            // during code somewhere else while this was displaying a 
            // dialog (e.g. the color picker dialog or a popup form)
			if (floatingWindow == null || floatingWindow.IsDisposed || floatingWindow.Disposing)
				return;

			// The hook supplies a screen point, and PointToClient converts it into the window's
			// client coordinates. The click count is fixed at 1 and the wheel delta at 0, and the
			// button comes from the message id.
			Point localPoint = floatingWindow.PointToClient(e.Point);

			MouseEventArgs args = new MouseEventArgs( this.GetMouseButtonFromMouseMessage(e.MessageId),
				1,
				localPoint.X,
				localPoint.Y,
				0 );

			MouseAction action = GetMouseActionFromMouseMessage(e);

			// Only down, up and move are forwarded. A MouseDoubleClick action matches no case and
			// is dropped here.
			switch ( action )
			{
				case MouseAction.MouseDown:
					floatingWindow.ForwardMouseDownMessage(args);
					break;
				case MouseAction.MouseUp:
					floatingWindow.ForwardMouseUpMessage(args);
					break;
				case MouseAction.MouseMove:					
					floatingWindow.ForwardMouseMoveMessage(args);
					break;
			}
		}


		#endregion // ForwardMouseHookMessageToFloatingWindow

        #region GetAvailableContainers

        /// <summary>
        /// Lists the controls the manager could dock within, for design time only; with no designer
        /// host it returns an empty array. It collects container controls among the host's
        /// components, skipping any that implement IDockingArea. It also gathers every other
        /// UltraToolbarsManager, then drops each control another manager already uses as its
        /// DockWithinContainer. For example, with containers X and Y where another manager docks in
        /// X, the result is [Y].
        /// </summary>
        internal Control[] GetAvailableContainers()
		{
			IDesignerHost idh = this.DesignerHost;
			if (idh == null)
				return new Control[] {};

			// Get the number of components, and also declare variables
			int numComps = idh.Container.Components.Count;
			int numControls = 0;
			int numOtherToolbars = 0;

			// Create an array for controls and containers
			Control[] controlArray = new Control[numComps];
			UltraToolbarsManager[] toolbarMgrArray = new UltraToolbarsManager[ numComps ];

			// Go through all the components
			for (int i = 0; i < numComps; i++)
			{
				// See if the component is a control
				Control control = idh.Container.Components[i] as Control;

				// if not a control ..
				if ( null == control )
				{
					//if it isn't a control, see if it's a ultraToolbers manager
					UltraToolbarsManager tm = idh.Container.Components[i] as UltraToolbarsManager;
					// This manager is excluded, so its own current container stays in the list.
					if ( null != tm && tm != this)
					{
						toolbarMgrArray[ numOtherToolbars ] = tm;
						numOtherToolbars++;
					}
				}
                else if ( control is Infragistics.Win.UltraWinDock.IDockingArea )
                {
                    // Docking area controls are left out even if they would also qualify as
                    // containers.
                    continue;
                }
				//  If it's a container control or supports acting  as a
				//  container control, add it to the list
				else if ( control is ContainerControl
					||  control is IContainerControl )
				{
					controlArray[ numControls ] = control;
					numControls++;
				}
			}


			int numToRemove = 0;

			// Go through the other ultraToolbars
			for ( int i = 0; i < numOtherToolbars; i++ )
			{
				// Go through all the controls
				for (int j = 0; j < numControls; j++)
				{
					// See if the control is being used by the other toolbar as its dock with container ...
					if ( toolbarMgrArray[i].DockWithinContainer == controlArray[j] )
					{
						// Then remove it..
						controlArray[j] = null;
						numToRemove++;
					}
				}
			}

			// Count to see the number of new controls in the new array
			int numControlsInNewArray = numControls - numToRemove;

			// Create a new array
			int currentElement = 0;
			// The result holds only the surviving controls, in the order of the host's components.
			Control[] newArrayOfControls = new Control[numControlsInNewArray];
			if ( numControlsInNewArray > 0 )
			{
				// Go through the old array of controls
				for ( int i = 0; i < numControls; i++ )
				{
					if ( null != controlArray[i] )
					{
						newArrayOfControls[ currentElement ] = controlArray[i];
						currentElement++;
					}
				}
			}

			// Return the new array
			return newArrayOfControls;
		}

		#endregion // GetAvailableContainers

        #region GetArrowBitmap
        /// <summary>
        /// Maps an arrow size and orientation to a cached bitmap index. Medium and ExtraLarge have
        /// their own sets, and any other size uses the Small set. Any orientation other than Down,
        /// Left or Up maps to Right. For example, Medium with Up gives ArrowUpMedium.
        /// </summary>
        internal Image GetArrowBitmap(ArrowUIElement.ArrowOrientation orientation,
			ArrowUIElement.ArrowSize size)
		{
			CachedBitmapIndex index;
			switch (size)
			{
				case (ArrowUIElement.ArrowSize.Medium):
					switch (orientation)
					{
						case ArrowUIElement.ArrowOrientation.Down:
							index = CachedBitmapIndex.ArrowDownMedium;
							break;

						case ArrowUIElement.ArrowOrientation.Left:
							index = CachedBitmapIndex.ArrowLeftMedium;
							break;

						case ArrowUIElement.ArrowOrientation.Up:
							index = CachedBitmapIndex.ArrowUpMedium;
							break;

						default:
							index = CachedBitmapIndex.ArrowRightMedium;
							break;
					}

					break;

				case (ArrowUIElement.ArrowSize.ExtraLarge):
					switch (orientation)
					{
						case ArrowUIElement.ArrowOrientation.Down:
							index = CachedBitmapIndex.ArrowDownExtraLarge;
							break;

						case ArrowUIElement.ArrowOrientation.Left:
							index = CachedBitmapIndex.ArrowLeftExtraLarge;
							break;

						case ArrowUIElement.ArrowOrientation.Up:
							index = CachedBitmapIndex.ArrowUpExtraLarge;
							break;

						default:
							index = CachedBitmapIndex.ArrowRightExtraLarge;
							break;
					}

					break;

				default:
					switch (orientation)
					{
						case ArrowUIElement.ArrowOrientation.Down:
							index = CachedBitmapIndex.ArrowDownSmall;
							break;

						case ArrowUIElement.ArrowOrientation.Left:
							index = CachedBitmapIndex.ArrowLeftSmall;
							break;

						case ArrowUIElement.ArrowOrientation.Up:
							index = CachedBitmapIndex.ArrowUpSmall;
							break;

						default:
							index = CachedBitmapIndex.ArrowRightSmall;
							break;
					}

					break;
			}

			return GetCachedBitmap(index);
		}
        #endregion GetArrowBitmap

        #region GetCachedBitmap

        /// <summary>
        /// Loads an image on its first request and returns the cached copy after that. The index
        /// selects an embedded icon; several indexes share one icon file, and each keeps its own
        /// rotated copy. An index with no icon returns null without caching. If the resource is not
        /// found, the slot stays null and the next call tries again.
        /// </summary>
        private Image GetCachedBitmap(CachedBitmapIndex index)
		{
			if (cachedBitmaps[(int)index] == null)
			{
				string imageFileName;

				switch (index)
				{
					case CachedBitmapIndex.DefaultForm:
						imageFileName = "DefaultForm.ico";
						break;

					case CachedBitmapIndex.CloseWindow:
						imageFileName = "CloseWindow.ico";
						break;

					case CachedBitmapIndex.RestoreWindow:
						imageFileName = "RestoreWindow.ico";
						break;

					case CachedBitmapIndex.MaximizeWindow:
						imageFileName = "MaximizeWindow.ico";
						break;

					case CachedBitmapIndex.MinimizeWindow:
						imageFileName = "MinimizeWindow.ico";
						break;

					case CachedBitmapIndex.ChevronDownSmall:
					case CachedBitmapIndex.ChevronRightSmall:
						imageFileName = "ChevronSmall.ico";
						break;

					case CachedBitmapIndex.ChevronDownLarge:
					case CachedBitmapIndex.ChevronRightLarge:
						imageFileName = "ChevronLarge.ico";
						break;

					case CachedBitmapIndex.ArrowRightSmall:
					case CachedBitmapIndex.ArrowLeftSmall:
					case CachedBitmapIndex.ArrowDownSmall:
					case CachedBitmapIndex.ArrowUpSmall:
						imageFileName = "ArrowSmall.ico";
						break;

					case CachedBitmapIndex.ArrowRightMedium:
					case CachedBitmapIndex.ArrowLeftMedium:
					case CachedBitmapIndex.ArrowDownMedium:
					case CachedBitmapIndex.ArrowUpMedium:
						imageFileName = "ArrowMedium.ico";
						break;

					case CachedBitmapIndex.ArrowRightExtraLarge:
					case CachedBitmapIndex.ArrowLeftExtraLarge:
					case CachedBitmapIndex.ArrowDownExtraLarge:
					case CachedBitmapIndex.ArrowUpExtraLarge:
						imageFileName = "ArrowExtraLarge.ico";
						break;

					case CachedBitmapIndex.CheckMark:
						imageFileName = "CheckMark.ico";
						break;

					case CachedBitmapIndex.DefaultButtonImage:
						imageFileName = "DefaultButtonImage.ico";
						break;

					case CachedBitmapIndex.DefaultVerticalTextboxToolImage:
						imageFileName = "DefaultVerticalTextboxToolImage.ico";
						break;

					case CachedBitmapIndex.DefaultPopupColorPicker:
						imageFileName = "PopupColorPicker.ico";
						break;

					case CachedBitmapIndex.QuickCustomizeHorzSmall2003:
					case CachedBitmapIndex.QuickCustomizeVertSmall2003:
						imageFileName = "QuickCustomizeSmall2003.ico";
						break;

					case CachedBitmapIndex.QuickCustomizeHorzLarge2003:
					case CachedBitmapIndex.QuickCustomizeVertLarge2003:
						imageFileName = "QuickCustomizeLarge2003.ico";
						break;

					case CachedBitmapIndex.QuickCustomizeHorzBumpedSmall2003:
					case CachedBitmapIndex.QuickCustomizeVertBumpedSmall2003:
						imageFileName = "QuickCustomizeBumpedSmall2003.ico";
						break;

					case CachedBitmapIndex.QuickCustomizeHorzBumpedLarge2003:
					case CachedBitmapIndex.QuickCustomizeVertBumpedLarge2003:
						imageFileName = "QuickCustomizeBumpedLarge2003.ico";
						break;

					default:
						return null;
				}

				Type thisType = typeof( UltraToolbarsManager ); 
				// This GetManifestResourceStream overload scopes the resource name by the
				// namespace of the given type. The stream is kept in cachedBitmapStreams because
				// an Image created from a stream needs that stream to stay open for the image's
				// lifetime.
				cachedBitmapStreams[(int)index] = thisType.Module.Assembly.GetManifestResourceStream(thisType, imageFileName);

				Stream iconStream = cachedBitmapStreams[(int)index];
				if (iconStream != null)
				{					
					cachedBitmaps[(int)index] = Image.FromStream(iconStream);

					// The rotation is applied once when the image is loaded, so every later
					// request gets the oriented copy. Starting from right-pointing icons, Rotate90
					// turns clockwise to point down, Rotate180 points left and Rotate270 points
					// up. The vertical quick-customize images are rotated 90 degrees and then
					// mirrored horizontally.
					switch (index)
					{
						case CachedBitmapIndex.ChevronRightLarge:
						case CachedBitmapIndex.ChevronRightSmall:
						case CachedBitmapIndex.ArrowRightSmall:
						case CachedBitmapIndex.ArrowRightMedium:
						case CachedBitmapIndex.ArrowRightExtraLarge:
						case CachedBitmapIndex.QuickCustomizeHorzSmall2003:
						case CachedBitmapIndex.QuickCustomizeHorzLarge2003:
						case CachedBitmapIndex.QuickCustomizeHorzBumpedSmall2003:
						case CachedBitmapIndex.QuickCustomizeHorzBumpedLarge2003:
							// These ones already point right, so we don't need to change the bitmap
							break;

						case CachedBitmapIndex.ChevronDownLarge:
						case CachedBitmapIndex.ChevronDownSmall:
						case CachedBitmapIndex.ArrowDownSmall:
						case CachedBitmapIndex.ArrowDownMedium:
						case CachedBitmapIndex.ArrowDownExtraLarge:
							cachedBitmaps[(int)index].RotateFlip(RotateFlipType.Rotate90FlipNone);
							break;

						case CachedBitmapIndex.ArrowLeftSmall:
						case CachedBitmapIndex.ArrowLeftMedium:
						case CachedBitmapIndex.ArrowLeftExtraLarge:
							cachedBitmaps[(int)index].RotateFlip(RotateFlipType.Rotate180FlipNone);
							break;

						case CachedBitmapIndex.ArrowUpSmall:
						case CachedBitmapIndex.ArrowUpMedium:
						case CachedBitmapIndex.ArrowUpExtraLarge:
							cachedBitmaps[(int)index].RotateFlip(RotateFlipType.Rotate270FlipNone);
							break;

						case CachedBitmapIndex.QuickCustomizeVertSmall2003:
						case CachedBitmapIndex.QuickCustomizeVertLarge2003:
						case CachedBitmapIndex.QuickCustomizeVertBumpedSmall2003:
						case CachedBitmapIndex.QuickCustomizeVertBumpedLarge2003:
							cachedBitmaps[(int)index].RotateFlip(RotateFlipType.Rotate90FlipX);
							break;
					}
				}
			}
			
			return cachedBitmaps[(int)index];
		}
        #endregion GetCachedBitmap

        #region GetDefaultButtonBitmap

        /// <summary>
        /// Returns the shared cached default button image, loaded on first use.
        /// </summary>
        internal Image GetDefaultButtonBitmap()
		{
			return GetCachedBitmap(CachedBitmapIndex.DefaultButtonImage);
		}
        #endregion GetDefaultButtonBitmap

        #region GetDefaultPopupColorPickerBitmap

        /// <summary>
        /// Returns the shared cached default popup color picker image, loaded on first use.
        /// </summary>
        internal Image GetDefaultPopupColorPickerBitmap()
		{
			return GetCachedBitmap(CachedBitmapIndex.DefaultPopupColorPicker);
		}
        #endregion GetDefaultPopupColorPickerBitmap

        #region GetDefaultVerticalTextboxToolBitmap

        /// <summary>
        /// Returns the shared cached default image for the vertical textbox tool, loaded on first
        /// use.
        /// </summary>
        internal Image GetDefaultVerticalTextboxToolBitmap()
		{
			return GetCachedBitmap(CachedBitmapIndex.DefaultVerticalTextboxToolImage);
		}
        #endregion GetDefaultVerticalTextboxToolBitmap
        
        #region GetMouseButtonFromMouseMessage

        /// <summary>
        /// Maps client and non-client down, up and double-click messages to their button, and move
        /// messages to None. Any other message id defaults to Left.
        /// </summary>
        internal MouseButtons GetMouseButtonFromMouseMessage(int messageID)
		{
			switch(messageID)
			{
				case NativeWindowMethods.WM_LBUTTONDOWN:
				case NativeWindowMethods.WM_NCLBUTTONDOWN:
				case NativeWindowMethods.WM_NCLBUTTONDBLCLK:
				case NativeWindowMethods.WM_LBUTTONDBLCLK:
				case NativeWindowMethods.WM_LBUTTONUP:
				case NativeWindowMethods.WM_NCLBUTTONUP:
					return MouseButtons.Left;

				case NativeWindowMethods.WM_RBUTTONDOWN:
				case NativeWindowMethods.WM_NCRBUTTONDOWN:
				case NativeWindowMethods.WM_NCRBUTTONDBLCLK:                                
				case NativeWindowMethods.WM_RBUTTONDBLCLK:
				case NativeWindowMethods.WM_RBUTTONUP:
				case NativeWindowMethods.WM_NCRBUTTONUP:
					return MouseButtons.Right;

				case NativeWindowMethods.WM_MBUTTONDOWN:
				case NativeWindowMethods.WM_NCMBUTTONDOWN:
				case NativeWindowMethods.WM_NCMBUTTONDBLCLK:
                case NativeWindowMethods.WM_MBUTTONDBLCLK:
				case NativeWindowMethods.WM_MBUTTONUP:
				case NativeWindowMethods.WM_NCMBUTTONUP:             
					return MouseButtons.Middle;

				case NativeWindowMethods.WM_MOUSEMOVE:
				case NativeWindowMethods.WM_NCMOUSEMOVE:
					return MouseButtons.None;

				default:
					return MouseButtons.Left;
			}
		}

		#endregion GetMouseButtonFromMouseMessage
		
		#region GetMouseActionFromMouseMessage

		/// <summary>
		/// Groups client and non-client messages by action. A double-click becomes MouseDoubleClick
		/// only when the hook code is 0; otherwise it is treated as a mouse up. Any unlisted
		/// message id defaults to MouseDown.
		/// </summary>
		internal MouseAction GetMouseActionFromMouseMessage(UltraToolbarsManager.MouseHookEventArgs e)
		{
			switch(e.MessageId)
			{
				case NativeWindowMethods.WM_NCMOUSEMOVE:
				case NativeWindowMethods.WM_MOUSEMOVE:
					return MouseAction.MouseMove;

                case NativeWindowMethods.WM_NCLBUTTONDOWN:
				case NativeWindowMethods.WM_NCMBUTTONDOWN:
				case NativeWindowMethods.WM_NCRBUTTONDOWN:
                case NativeWindowMethods.WM_LBUTTONDOWN:
                case NativeWindowMethods.WM_MBUTTONDOWN:
                case NativeWindowMethods.WM_RBUTTONDOWN:
					return MouseAction.MouseDown;

                case NativeWindowMethods.WM_NCLBUTTONUP:
				case NativeWindowMethods.WM_NCMBUTTONUP:
				case NativeWindowMethods.WM_NCRBUTTONUP:
                case NativeWindowMethods.WM_LBUTTONUP:
				case NativeWindowMethods.WM_MBUTTONUP:
				case NativeWindowMethods.WM_RBUTTONUP:
					return MouseAction.MouseUp;

                case NativeWindowMethods.WM_NCLBUTTONDBLCLK:
				case NativeWindowMethods.WM_NCMBUTTONDBLCLK:
				case NativeWindowMethods.WM_NCRBUTTONDBLCLK:
                case NativeWindowMethods.WM_LBUTTONDBLCLK:
				case NativeWindowMethods.WM_MBUTTONDBLCLK:
				case NativeWindowMethods.WM_RBUTTONDBLCLK:
					if ( e.HookCode == 0 )
						return MouseAction.MouseDoubleClick;
					else
						return MouseAction.MouseUp;													

				default:
					return MouseAction.MouseDown;
			}
		}

		#endregion // GetMouseActionFromMouseMessage

        #region GetToolbarControls

        /// <summary>
        /// Recursively walks the control tree depth-first and appends every
        /// System.Windows.Forms.ToolBar it finds to the list. Children of a found ToolBar are
        /// searched as well, so nested ToolBars are included in traversal order.
        /// </summary>
        private void GetToolbarControls(ArrayList toolbars, Control.ControlCollection controls)
		{
			foreach(Control c in controls)
			{
				if(c is System.Windows.Forms.ToolBar)
				{
					toolbars.Add(c);
				}
				if ( c.Controls.Count > 0 )
				{
					this.GetToolbarControls(toolbars, c.Controls);
				}
			}
		}
		#endregion GetToolbarControls
        
        #region HasFocusedAccessibleObject

		/// <summary>
		/// Reports whether the manager currently has a focused item to expose for accessibility.
		/// The form must be active. After that, any one of these is enough: a tool editor in edit
		/// mode, an open toolbar list menu with an active item, or a current popup whose menu agent
		/// has an active item. Only when a toolbar has capture does a focused active tool also
		/// count.
		/// </summary>
		internal bool HasFocusedAccessibleObject()
		{
			if ( !this.IsFormActive )
                return false;

            if ( null != this.ActiveTool && null != this.ActiveTool.Editor && this.ActiveTool.Editor.IsInEditMode )
                return true;

            if ( null != this.ToolbarListMenuAgent 
                && this.toolbarListMenuAgent.IsOpen 
                && null != this.ToolbarListMenuAgent.ActiveMenuItem )
                return true;

            PopupControlBase currentPopupControl = this.CurrentPopupControl;

			if ( null != currentPopupControl )
			{					
                MenuAgentBase ma = currentPopupControl.MenuAgent;

				if ( null != ma && null != ma.ActiveMenuItem )
					return true;
			}

			if ( null == this.ToolbarWithCapture )
				return false;

			if ( null != this.ActiveTool && this.ActiveTool.HasFocus )
				return true;			

			return false;
		}

		#endregion // HasFocusedAccessibleObject

        #region HookComponentChangeService

        /// <summary>
        /// The guard flag is set only once the service is found. An early call with no service can
        /// therefore succeed later, and handlers are never subscribed twice.
        /// </summary>
        private void HookComponentChangeService()
        {
            if (hookedIntoComponentChangeService)
                return;

            IComponentChangeService changeService = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (changeService != null)
            {
                hookedIntoComponentChangeService = true;
                changeService.ComponentRemoving += new ComponentEventHandler(this.OnComponentRemoving);
                changeService.ComponentRename += new ComponentRenameEventHandler(this.OnComponentRename);
            }
        }

        #endregion // HookComponentChangeService

        #region HookEditorEvents

        /// <summary>
        /// Subscribes to the edit mode, key and value events of every editor. The four drop-down
        /// and selection events are subscribed only when the editor reports that it supports a
        /// drop-down.
        /// </summary>
        private void HookEditorEvents(EmbeddableEditorBase editor)
		{
			// always hook in the event handlers
			editor.AfterEnterEditMode		+= new EventHandler(this.OnEditor_AfterEnterEditMode);
			editor.AfterExitEditMode		+= new EventHandler(this.OnEditor_AfterExitEditMode);
			editor.BeforeEnterEditMode		+= new System.ComponentModel.CancelEventHandler( this.OnEditor_BeforeEnterEditMode );
			editor.KeyDown					+= new System.Windows.Forms.KeyEventHandler( this.OnEditor_KeyDown );
			editor.KeyPress					+= new System.Windows.Forms.KeyPressEventHandler( this.OnEditor_KeyPress );
			editor.KeyUp					+= new System.Windows.Forms.KeyEventHandler( this.OnEditor_KeyUp );
			editor.ValueChanged				+= new System.EventHandler( this.OnEditor_ValueChanged );

			if (editor.SupportsDropDown)
			{
				editor.BeforeDropDown			+= new System.ComponentModel.CancelEventHandler( this.OnEditor_BeforeDropDown );
				editor.AfterDropDown			+= new System.EventHandler( this.OnEditor_AfterDropdown );
				editor.AfterCloseUp				+= new System.EventHandler( this.OnEditor_AfterCloseup );
				editor.SelectionChanged			+= new System.EventHandler( this.OnEditor_SelectionChanged );
			}
		}
		
		#endregion // HookEditorEvents

        #endregion // Private Methods

		#endregion // Methods
    }
}
