#region Using directives

using System;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.IO;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars.Design;
#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase, Infragistics.Shared.IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, IToolsCollectionOwner, System.ComponentModel.IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider
	{
        #region Event Helpers

        #region OnManagerAddedAfterLoad
        private void OnManagerAddedAfterLoad()
        {			
            this.dockAreaToolbarsInitialized = true;

            if (this.dockWithinContainer != null)
                return;

            Control dockWithin = null;

			IDesignerHost host = this.Site.GetService( typeof(System.ComponentModel.Design.IDesignerHost) ) as IDesignerHost;
			if ( host != null && !host.Loading )
			{
				host.Activated   += new EventHandler(this.OnDesignerHost_Activated);
				host.Deactivated += new EventHandler(this.OnDesignerHost_Deactivated);

				// The first container control in the designer becomes the default dock container.
				// Without one, no dock areas are created.
				for ( int i = 0; i < host.Container.Components.Count; ++i )
				{
					dockWithin = host.Container.Components[i] as Control;

					if ( dockWithin != null && dockWithin is ContainerControl )
						break;
				}

				if ( dockWithin == null || !( dockWithin is ContainerControl ) )
					return;

				// get managers from the host and see if this container is already used.
				// If so present a warning
				bool managerWithDockWithinContainerAlreadyExists = false;

				// A second manager on the same container would create conflicting dock areas, so
				// the user is asked to choose another container.
				for ( int i = 0; i < host.Container.Components.Count; ++i )
				{
					UltraToolbarsManager manager = host.Container.Components[i] as UltraToolbarsManager;

					if ( manager != null && manager.DockWithinContainer == dockWithin )
					{
						managerWithDockWithinContainerAlreadyExists = true;
						break;
					}
				}

				if ( managerWithDockWithinContainerAlreadyExists )
				{
					bool shouldSuppress = false;

					try
					{
						// need to request registry permissions to read key...
						RegistryPermission newPermission = new RegistryPermission( RegistryPermissionAccess.AllAccess, Microsoft.Win32.Registry.CurrentUser.Name );
						newPermission.Assert();

						Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey( UltraToolbarsManager.REG_KEY );

						// The registry value may suppress the dialog. If reading fails,
						// shouldSuppress stays false and the dialog is shown.
						if ( regKey != null )
							shouldSuppress = System.Convert.ToBoolean( regKey.GetValue( "SuppressDockWithinContainerResolutionDialog", false ) );
					}
					catch
					{
						// least restrictive... if we failed to read the registry key then 
						// assume that they *don't* want to suppress the resolution dialog...
					}						

					if ( shouldSuppress )
						return;

					ResolveDockWithinContainerDialog dlg = new ResolveDockWithinContainerDialog( this );
					dlg.ShowDialog();

					if ( null != dlg.SelectedDockWithinContainer )
					{
						dockWithin = dlg.SelectedDockWithinContainer;
						dlg.Close();
					}
					else
					{
						dlg.Close();
						// Cancelling the dialog leaves the manager without a dock container.
						return; // Cancel
					}
				}

				// These steps run in order: fill control check, then dock areas, then container
				// setup; the property change is raised last, once the container is ready.
				this.CheckForFillControl(dockWithin);

				this.CreateDockingAreas(dockWithin);
				this.InitializeDockWithinContainer(dockWithin);

				base.NotifyPropChange( PropertyIds.DockWithinContainer );
			}
        }
        
        #endregion //OnManagerAddedAfterLoad
        
        #region OnMouseHookMessageReceived

        private void OnMouseHookMessageReceived(object sender, UltraToolbarsManager.MouseHookEventArgs e)
        {
            if ( this.customizeDialog != null )
            {
				System.Windows.Forms.Form form = this.FindForm();

				// While customizing at run time, messages for the form's own window are swallowed
				// so the form does not react to clicks, and the arrow cursor is kept.
				if ( form != null && !this.DesignMode && form.Handle == e.Hwnd )
				{
					e.EatMessage = true;
					Cursor.Current = Cursors.Arrow;
				}
            }

            // The hook only acts while the customize dialog is open and no tool is being dragged
            // or resized; those operations handle the mouse themselves.
            if ( null != this.toolBeingDragged
				|| null != this.toolBeingResized
				|| null == this.customizeDialog )
                return;

            MouseAction action = this.GetMouseActionFromMouseMessage( e );

            ControlUIElementBase controlElement = this.DockAreaElementFromScreenPoint( e.Point );
            IntPtr windowUnderPoint = this.WindowFromPoint( e.Point );

			if ( action == MouseAction.MouseDown
				&& this.CustomizeDialog.IsToolContextMenuOpen
				&& this.CustomizeDialog.ToolContextMenuPopupControl != null )
			{
                if ( !this.CustomizeDialog.ToolContextMenuPopupControl.RectangleToScreen( this.CustomizeDialog.ToolContextMenuPopupControl.ClientRectangle ).Contains( e.Point ) )
				    this.CustomizeDialog.CloseToolContextMenu();
			}

			// A mouse down inside the open tool context menu belongs to that menu, so toolbar
			// customizing logic is skipped.
			if ( action == MouseAction.MouseDown
				&& this.CustomizeDialog.IsToolContextMenuOpen
				&& this.CustomizeDialog.ToolContextMenuPopupControl != null
				&& this.CustomizeDialog.ToolContextMenuPopupControl.Handle == windowUnderPoint )
				return;			

            // Avoid hit testing the customize dialog if the mouse is over it.
            // 
            if ( null != this.customizeDialog )
            {
                Rectangle customizeDialogBounds = new Rectangle( customizeDialog.Location, customizeDialog.Size );
                if ( customizeDialog.Handle == windowUnderPoint || customizeDialogBounds.Contains( e.Point ) )
                    return;

				// Determine if the point is within the dialog's current open popup
				//
				if (this.customizeDialog.IsPointInCurrentOpenSubForm(e.Point))
					return;

            }
            

            // handle mouse move processing

            if ( action == MouseAction.MouseMove
                 && this.ToolBeingDragged == null
                 && this.ToolBeingResized == null
                 && controlElement != null)
            {
                Control ctl = controlElement.Control;

                if ( ctl == null || ctl.IsDisposed || ctl.Disposing )
                    return;

                // determine if the mouse is over the top of a resize handle and we are
                // allowing resizing in tools
                UIElement element = controlElement.ElementFromPoint( ctl.PointToClient( e.Point ) );
                Point pt = ctl.PointToClient( e.Point );

                if ( element is GrabHandleUIElement )
                {
                    this.SetCustomizeDialogCapture( true );
                    Cursor.Current = element.Cursor;
                }
                else
                {
                    ToolBase tool = null;

                    // Climbs from the hit element to the dock area element, looking for the first
                    // element that carries a tool.
                    while ( element != controlElement )
                    {
                        tool = element.GetContext( typeof( ToolBase ), false ) as ToolBase;

                        if ( tool != null )
                            break;

                        element = element.Parent;
                    }

                    if ( null != tool
                         && this.CustomizingTool( tool )
                         && tool.CanSetToolWidth
						 && element.PointInAdjustableArea(pt) )
					{
                        this.SetCustomizeDialogCapture( true );

                        Cursor.Current = this.GetAppropriateResizeCursor( element, pt );
					}
					else
					{
						// Capture is released only when the left button is up, so a press that is
						// still going on keeps its capture.
						if ( this.CustomizeDialogHasCapture && 
							(Control.MouseButtons & MouseButtons.Left)
							!= MouseButtons.Left )
						{
							this.SetCustomizeDialogCapture(false);
						}
					}
                }
            }

            if ( action == MouseAction.MouseDown && controlElement != null )
            {
                Point clientPt = controlElement.Control.PointToClient( e.Point );

                this.ProcessToolbarMouseDownWhileCustomizing( controlElement,
                    new MouseEventArgs( this.GetMouseButtonFromMouseMessage( e.MessageId ), 1, clientPt.X, clientPt.Y, 0 ) );
            }

            if ( controlElement != null 
                 && this.Customizing
                 && this.CustomizeDialog != null
                 && controlElement.Control != null 
                 && !controlElement.Control.IsDisposed 
                 && !controlElement.Control.Disposing )
            {
                UIElement element = controlElement.ElementFromPoint( controlElement.Control.PointToClient( e.Point ) );

                // Walks up parents until it finds a toolbar element. A click selects that toolbar
                // in the dialog, and a double click goes to the toolbar itself.
                while ( element != null )
                {
                    if ( element is ToolbarUIElement )
                    {
                        switch ( action )
                        {
                            case MouseAction.MouseDown:
                                this.CustomizeDialog.OnToolbarClicked( (((ToolbarUIElement)element).Toolbar) );
                                break;
                            case MouseAction.MouseDoubleClick:
                                ((ToolbarUIElement)element).ProcessDoubleClick();
                                break;
                        }

                        break;
                    }
                    else
                        element = element.Parent;
                }
            }
        }
        
        #endregion //OnMouseHookMessageReceived

        #region OnMdiChildFormClosed

        private void OnMdiChildFormClosed(object sender, EventArgs e)
        {
            if ( sender == this.nonManagedActiveMdiChildForm )
				this.SetNonManagedActiveMdiChildForm( null );
        }

        #endregion OnMdiChildFormClosed

        #region OnMdiParentFormActivationChanged

        private void OnMdiParentFormActivationChanged(object sender, EventArgs e)
        {
			// if we have an mdi manager then return since this is not the manager 
			// on the mdip form
			if ( this.MdiParentManager != null )
				return;

            Form form = this.FindForm();

            if ( form == null )
                return;

            if ( form.MdiParent == null )
                return;

            if ( this.IsFormActive )
            {
                this.ForceExitEditMode();
                this.ShowFloatingWindows( this.Visible );
            }
            else
                this.CheckActiveForm();
        }

        #endregion OnMdiParentFormActivationChanged

		#region OnNewMdiChildInitializing

		private void OnNewMdiChildInitializing( UltraToolbarsManager childManager, IntPtr mdiClientHandle )
		{
			// The child manager is recorded before redraw is turned off, so code running during
			// the switch can tell which child is initializing.
			this.newMdiChildInitializing = childManager;

			// Turn off control redraw before we switch the mdi child so they don't
			// get repainted as soon as we get the LOGON message
			//
			this.SetRedraw( false );

			if ( this.mdiClientSubClasser == null )
				this.CheckIfMdiClientSubclasserNeeded( this.FindForm() );

			try
			{
				SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				permission.Assert();
			}
			catch {}

			// Use the window handle BeginInvoke the VerifyRedrawOn so it gets posted to the queue
			// for processing after logon message is processed
			//
			if (this.dockWithinContainer != null && 
				!this.dockWithinContainer.IsDisposed &&
				!this.dockWithinContainer.Disposing)
			{
				// Reading Handle forces the window handle to be created, because BeginInvoke needs
				// a handle to post to.
				if (!this.dockWithinContainer.IsHandleCreated)
					this.dockWithinContainer.Handle.ToString();

				// The call is posted rather than made directly, so VerifyRedrawOn runs only after
				// the messages already queued for the child switch, turning redraw back on after
				// the switch has been processed.
				this.dockWithinContainer.BeginInvoke(new MethodInvoker(this.VerifyRedrawOn));
			}
		}

		#endregion OnNewMdiChildInitializing

		#region OnOwnedFormDeactivate

		private void OnOwnedFormDeactivate(object sender, EventArgs e)
		{
			Form form = sender as Form;

			if ( form != null )
				form.Deactivate -= new EventHandler(this.OnOwnedFormDeactivate);

            // Set activeOwnedForm to null irrespective of whether the form argument is equal to activeOwnedForm
            // or not.
            // 
            this.activeOwnedForm = null;

			// When the form is still active, watching starts again for the next owned form.
			// Otherwise the active state is checked again, since focus may have left the
			// application.
			if ( this.IsFormActive )
				this.HookOwnedFormDeactivateEvent();
			else
				// if we do not have any owned forms then check the active form state
				// since we might lose focus and not have anything to activate
				this.CheckActiveForm();
		}

		#endregion OnOwnedFormDeactivate

        #region OnThemeChanged
        
        private void OnThemeChanged( object sender, System.EventArgs e )
        {
            // The cached expand button depends on the theme, so it is disposed and rebuilt later.
            if ( null != this.menuExpandButton2003 )
            {
                this.menuExpandButton2003.Dispose( );
                this.menuExpandButton2003 = null;
            }
        }
        
        #endregion // OnThemeChanged

		#region OnUserPreferenceChanged
		private void OnUserPreferenceChanged(object sender, Microsoft.Win32.UserPreferenceChangedEventArgs e)
		{
			// Only window-category preference changes affect menus. The cached menu font is
			// cleared so it is rebuilt on next use.
			if ( e.Category != Microsoft.Win32.UserPreferenceCategory.Window )
				return;

			this.menuFont = null;
			this.DirtyAllElements();
		}
		#endregion OnUserPreferenceChanged

		#endregion Event Helpers

		#region Rendering Helpers
		#region ProcessEscapeKey

		internal bool ProcessEscapeKey( bool passToPopupContainer )
		{
			if ( !this.IsFormActive )
				return false;

			if ( this.toolbarBeingDragged != null )
				return false;

			EmbeddableEditorBase editor = null;

			if ( this.toolBeingEdited != null )
			{
				editor = this.toolBeingEdited.Editor;
				if ( editor != null )
				{
					// An editor that takes Escape as an input key handles it itself, so the
					// manager leaves the key alone.
					if ( editor.IsInputKey( Keys.Escape ) )
						return false;

					if ( editor.IsInEditMode )
					{
						// The first Escape closes an open dropdown; only a second Escape leaves
						// edit mode.
						if ( editor.IsDroppedDown )
							editor.CloseUp();
						else
							editor.ExitEditMode(false, false );

						return true;
					}
				}
			}

			PopupControlBase popupControl = this.CurrentPopupControl;
			if ( popupControl != null )
			{
				PopupControlContainerAgent popupControlContainerAgent = popupControl.MenuAgent as PopupControlContainerAgent;
				if ( popupControlContainerAgent == null || !passToPopupContainer || !popupControlContainerAgent.ContainedControl.ContainsFocus )
				{
					MenuAgentBase menuAgent = popupControl.MenuAgent;

					PopupToolBase tool = null;
					if(menuAgent is PopupToolAgentBase)				            
                        tool = ((PopupToolAgentBase)menuAgent).PopupTool; 				

					// Capture release by the toolbar is blocked while the dropdown closes and
					// always restored in the finally block, so an exception cannot leave it
					// blocked.
					allowToolbarCaptureRelease = false;
					
					try
					{
						menuAgent.CloseDropDown(false);
					}
					finally
					{
						allowToolbarCaptureRelease = true;
					}

					// After a toolbar-owned popup closes, the keyboard stays on the toolbar. The
					// attached parent tool becomes active if there is one, otherwise the popup
					// tool does, and auto-dropdown is turned off so the menu does not reopen.
					if (tool != null && tool.OwnerIsToolbar)
					{				        					
						tool.OwningToolbar.AutoDropDownMode = false;    				
    				
						if( null != tool.AttachedParentTool )
							this.InternalSetActiveTool( tool.AttachedParentTool, 
								true, false );

						else							
							this.InternalSetActiveTool( tool, 
								true, false );							
					}

					

					return true;
				}
			}
			else
			{
				// With no popup open, Escape releases the keyboard capture held by a toolbar and
				// clears the active tool.
				if ( this.ToolbarWithCapture != null )
				{
					this.toolbarWithCapture = null;

					if ( this.activeTool != null )
						this.InternalSetActiveTool( null, false, false );

					return true;
				}
			}
			
			return false;
		}

		#endregion ProcessEscapeKey

		#region ProcessMnemonic

		internal bool ProcessMnemonic( char charCode )
		{
			// Only process if we have focus
			//
			if (this.IsFormActive == false)
				return false;

			// If we're in editmode allow the editor to process the key.
			EmbeddableEditorBase editor = null;

			if ( null != this.toolBeingEdited )
			{
				editor = this.toolBeingEdited.Editor;
				// Allow mnemonics while in edit mode *only* if the user is pressing the alt key
				//
				if ( editor != null && editor.IsInEditMode && Control.ModifierKeys != Keys.Alt )
					return false;
			}

            // If a dropdown is open, the menu agent handles the mnemonics.
            //
            PopupControlBase popupControl = this.CurrentPopupControl;
            if ( null != popupControl )
                return popupControl.MenuAgent.ProcessMnemonic( charCode );

			ArrayList toolArray = null;

			// Without Alt, mnemonics only match tools on the toolbar that holds capture. With Alt,
			// every toolbar is searched.
			if ( Control.ModifierKeys != Keys.Alt )
			{
				// CurrentPopupControl was already checked to be null above, so this returns
				// whenever no toolbar has capture, and ToolbarWithCapture below is never null.
				if ( null == this.ToolbarWithCapture && null == this.CurrentPopupControl )
					return false;
            
				toolArray = new ArrayList();
				this.ToolbarWithCapture.GetToolsThatMatchMnemonic( charCode, toolArray );
			}
			else
			{
				toolArray = new ArrayList( );
				ToolbarsCollection.ToolbarEnumerator toolbarsEnumerator = this.Toolbars.GetEnumerator( );
				while ( toolbarsEnumerator.MoveNext( ) ) 
				{
					UltraToolbar toolbar = toolbarsEnumerator.Current;
					toolbar.GetToolsThatMatchMnemonic( charCode, toolArray );
				}
			}

			if (toolArray.Count > 0)
			{
				if (toolArray.Count == 1)				
					return ((ToolBase)toolArray[0]).OnMnemonicPressed();
				else
				{
					// Multiple tools have the same mnemonic, so we need to move in a forward
					// direction from the current active tool and select the first
					// tool that has a mnemonic match.
					//
					int offset = 0;
                    if (this.activeTool != null)
					{
						// The loop stops before the last entry, so when the active tool is the
						// last match, offset stays 0 and the search wraps to the first match. For
						// example, with matches A, B, C: active B selects C, and active C selects
						// A.
						for(int i = 0; i < toolArray.Count - 1; i++)
						{
							if((ToolBase)toolArray[i] == this.activeTool)
							{
								offset = i + 1;
								break;
							}
						}
					}

					ToolBase t = toolArray[offset] as ToolBase;

					this.ToolbarWithCapture = t.OwningToolbar;

					this.InternalSetActiveTool( t, true, true);

					// Success means the chosen tool actually became active; InternalSetActiveTool
					// may refuse it.
					return t == this.ActiveTool ;
				}
			}

			return false;
		}

		#endregion ProcessMnemonic

		#region ProcessNavigationKey

		internal bool ProcessNavigationKey( Keys keyCode, bool passToPopupContainer )
		{
			// Only process if we have focus
			//
			if (this.IsFormActive == false)
				return false;

			// If we're in editmode allow the editor to process the key.
			if ( null != this.toolBeingEdited )
			{
				EmbeddableEditorBase editor = this.toolBeingEdited.Editor;
				if ( editor != null && editor.IsInputKey( keyCode ) )
				{
					// A key the editor wants goes straight to it when it cannot take focus.
					// Otherwise returning false lets normal focus routing deliver the key.
					if ( !editor.CanFocus )
					{
						KeyEventArgs e = new KeyEventArgs( keyCode );
						this.ForwardKeyDownToEditor( e );
						return e.Handled;
					}
					
					return false;
				}
			}

            PopupControlBase popupControl = this.CurrentPopupControl;
            ToolBase toolWithFocus = this.ToolWithFocus;

			if ( popupControl != null )
			{
				// Before we send any keys to the popup tool, first send them to the the tool underneith
				//
				if ( passToPopupContainer )
				{
					PopupControlContainerToolBase tool = null;

                    if ( toolWithFocus != null )
						tool = toolWithFocus.UnderlyingTool as PopupControlContainerToolBase;
					else if ( popupControl.MenuAgent != null )
					{
						PopupToolBase popupTool = popupControl.MenuAgent.PopupTool;
						if ( popupTool != null && popupTool.IsControlContainer )
							tool = popupTool.UnderlyingTool as PopupControlContainerToolBase;
					}

					// When the focused control sits inside an open popup container, the key is
					// left for that control, not used for menu navigation.
					if ( tool != null && tool.IsOpen )
					{
						PopupControlContainerAgent popupControlAgent = popupControl.MenuAgent as PopupControlContainerAgent;
						if ( popupControlAgent != null && popupControlAgent.ContainedControl != null 
							&& popupControlAgent.ContainedControl.ContainsFocus )
							return false;
					}
				}

                QuickCustomizeAgent quickCustomizeAgent = popupControl.MenuAgent as QuickCustomizeAgent;

                // The quick customize agent's bumped tools toolbar gets the navigation keys
                // when it exists and no menu item of the agent is active.
                // 
                bool useBumpedToolsToolbar = null != quickCustomizeAgent && null != quickCustomizeAgent.BumpedToolsToolbar && null == quickCustomizeAgent.ActiveMenuItem;

				bool retVal = true;

				// There are 2 ways we need to handle the navigation keys - up, down, left, and right -
				// based on whether the menu popup is showing up above the mouse or below it. If we are 
				// popping up below the mouse and pressed down arrow key, then we need to send the navigation
				// keys to the popup tool's toolbar. Otherwise we send them to the menu agent.
				//
                if ( useBumpedToolsToolbar )
                    retVal = quickCustomizeAgent.BumpedToolsToolbar.ProcessNavigationKey( toolWithFocus, keyCode );
                else
                {
					bool sendKeysToPopupToolsToolbar = false;
					if ( null == quickCustomizeAgent && PopupStyle.Toolbar == popupControl.MenuAgent.PopupStyle
						&& null != popupControl.MenuAgent.PopupTool.PopupToolbar )
					{
						PopupToolBase tool = popupControl.MenuAgent.PopupTool;

						// We only want to do the following logic if the tool is either a button tool or
						// it is not a button/menu tool and its parent tool if its parent is also
						// being popped up up/above the mouse.
						
						bool shouldPerformLogic = true;

						if ( tool.OwnerIsMenu && tool.OwningMenu.IsMenuAgentCreated 
							&& tool.OwningMenu.IsOpen )
						{
							if ( PopupStyle.Toolbar != tool.OwningMenu.MenuAgent.PopupStyle )
								shouldPerformLogic = false;
						}

						if ( shouldPerformLogic )
						{
							// When the focused tool is the popup tool itself, only Down, Up and
							// Tab move into its popup toolbar. Other keys go to the menu agent.
							if ( null != toolWithFocus && tool == toolWithFocus.UnderlyingTool )
								sendKeysToPopupToolsToolbar = Keys.Down == keyCode || Keys.Up == keyCode || Keys.Tab == keyCode;
							else
								sendKeysToPopupToolsToolbar = true;
						}
						else
						{
							// When the owning menu does not use toolbar style, only Right, or Tab
							// on the popup tool itself, goes to the popup toolbar.
							if ( null != toolWithFocus && tool == toolWithFocus.UnderlyingTool )
								sendKeysToPopupToolsToolbar = Keys.Right == keyCode || Keys.Tab == keyCode;
							else
								sendKeysToPopupToolsToolbar = Keys.Right == keyCode;
						}
					}

					if ( sendKeysToPopupToolsToolbar )
						retVal = popupControl.MenuAgent.PopupTool.PopupToolbar.ProcessNavigationKey( toolWithFocus, keyCode );
					else
                        retVal = popupControl.MenuAgent.ProcessNavigationKey( keyCode );
                }
                
                // If the popup tool is a control container and it has an operator tool navigation
                // should fail, then pass the key to the container.
                //
                if ( !retVal && !passToPopupContainer && popupControl != null )
				{				
					PopupControlContainerToolBase tool = null;

					if ( toolWithFocus != null )
						tool = toolWithFocus.UnderlyingTool as PopupControlContainerToolBase;
					else if ( popupControl.MenuAgent != null )
					{
						PopupToolBase popupTool = popupControl.MenuAgent.PopupTool;
						if ( popupTool != null && popupTool.IsControlContainer )
							tool = popupTool.UnderlyingTool as PopupControlContainerToolBase;
					}

					if ( tool != null && tool.IsOpen )
					{
                       
                        PopupControlContainerAgent popupControlAgent = popupControl.MenuAgent as PopupControlContainerAgent;
						if ( popupControlAgent != null && popupControlAgent.ContainedControl != null 
							&& popupControlAgent.ContainedControl.ContainsFocus )
							return false;
					}
				}

                // While a popup is open, navigation keys are always reported as handled, so they
                // do not reach the form.
                return true;
			}
			else if ( toolWithFocus != null && toolWithFocus.OwnerIsToolbar )
			{
				PopupToolBase popupTool = toolWithFocus.PopupTool;
				if ( null == popupTool || !popupTool.IsOpen )
                    return toolWithFocus.OwningToolbar.ProcessNavigationKey( toolWithFocus, keyCode );
			}

			return false;
		}

		#endregion ProcessNavigationKey
        
		#region ProcessPreMouseDown
		private void ProcessPreMouseDown( ref System.Windows.Forms.Message msg )
		{
			if ( null == this.ToolbarWithCapture || this.IsDesignMode )
				return;

			Form form = this.FindForm();
			if ( null == form )
				return;

			Control c = Control.FromChildHandle( msg.HWnd );
			if ( null == c )
				return;
			Form mouseDownOnForm = null;
			UltraToolbarsDockArea mouseDownDockArea = null;
			// Walks up from the clicked window, remembering the first dock area passed and
			// stopping at the first form.
			while ( null == mouseDownOnForm && null == mouseDownDockArea && null != c )
			{
				if ( null == mouseDownDockArea )
					mouseDownDockArea = c as UltraToolbarsDockArea;
				mouseDownOnForm = c as Form;
				if ( null != mouseDownOnForm )
					break;
				c = c.Parent;
			}

			// ---------------------------------------------------------------------------------
			// IF THE MOUSE DOWN WAS NOT ON THE OPEN FORM, THEN LET IT BE.
			// This is not true if the form is a mdi parent form. In that case we should not 
			// let the non managed menu point go.
			//
			if ( null == mouseDownOnForm )
				return;
			else if ( mouseDownOnForm != form && form != mouseDownOnForm.MdiParent )
				return;

			// ------------------------------------------------------------------------------
			// IF THE MOUSE DOWN ON TOOLBAR BEING DRAGGED, THEN DON'T CLOSE THE DROPDOWN.
			// ToolbarWithCapture is the toolbar being dragged.
			//
			if ( null != mouseDownDockArea && mouseDownDockArea == this.GetToolbarDockArea( this.ToolbarWithCapture ) )
				return;

			// ------------------------------------------------------------
			// OTHERWISE RELEASE THE CAPTURE AND DEACTIVATE THE ACTIVE TOOL.
			//
			this.ToolbarWithCapture = null;

			if ( this.activeTool != null )
			{
				// Edit mode is left before the active tool is cleared, so the editor is not left
				// open on a tool that is no longer active.
				if ( this.toolBeingEdited != null )
					this.ForceExitEditMode();

				this.InternalSetActiveTool( null, false, true );
			}
		}
		#endregion ProcessPreMouseDown

		#region RefreshToolCollectionDropDownContents

		/// <summary>
		/// Handles the Refreshing of the DropDownControl for PopupToolBases and Tearaway toolbars
		/// </summary>
		/// <param name="tools">The Tools Collection that has been modifed.</param>
		private void RefreshToolCollectionDropDownContents(ToolsCollectionBase tools)
		{			
			// If the collection owner is a PopupTool or inherits from PopupTool, then it could have
			// a dropped down menu
			if(tools.Owner.GetType().IsSubclassOf(typeof(PopupToolBase)))						
				((PopupToolBase)tools.Owner).RefreshDropDownContents();

			// If the owner is a Toolbar of "Popup" style (tearaway toolbar), it could have 
			// a dropped down menu
			if(tools.Owner.GetType() == typeof(UltraToolbar) 
				&& ((UltraToolbar)tools.Owner).ToolbarType == ToolbarType.Popup)
			{
				TearawayToolBase tt = ((UltraToolbar)tools.Owner).TearawayToolOwner.UnderlyingTool as TearawayToolBase;
				if(tt != null)
					tt.RefreshDropDownContents();
			}
		}
		#endregion RefreshToolCollectionDropDownContents

		#region RegisterDockWithinContainer

		private void RegisterDockWithinContainer()
		{
			// register the dock parent for this control
			if ( this.dockWithinContainer != null )
			{
				Infragistics.Win.UltraWinDock.DockingAreaManager.RegisterDockingAreaParent( this.dockWithinContainer );
			}
		}

		#endregion RegisterDockWithinContainer

		#region RegisterToolType

		private static bool RegisterToolType( IToolProvider toolProvider, Guid toolID, string customizerDisplayName, 
			string instanceNameBase, bool isCustom )
		{
			// Registering the same ID again with the same provider succeeds without adding
			// anything. A different provider for the same ID throws.
			if ( UltraToolbarsManager.ToolTypes.Contains( toolID ) )
			{
				ToolDefinition toolDefinition = UltraToolbarsManager.ToolTypes[toolID] as ToolDefinition;

				if ( toolDefinition != null )
				{
					if ( toolDefinition.ToolProvider != toolProvider )
						throw new InvalidOperationException( "Tool ID already registered by another tool provider!" );

					return true;
				}

				return false;
			}
				

			if ( toolProvider == null )
				throw new ArgumentException( "ToolProvider is null!  You must supply a reference to an object that implemenets IToolProvider." );

			// An empty instance name base is refused, and the tool type is not registered.
			if ( instanceNameBase == string.Empty )
				return false;

			// An empty display name falls back to the tool ID's GUID text.
			if ( customizerDisplayName == string.Empty )
				customizerDisplayName = toolID.ToString();

			// lock the collection before adding a new Tool definition to it...
			lock ( UltraToolbarsManager.ToolTypes )
			{
				// Spaces are removed from the instance name base.
				UltraToolbarsManager.ToolTypes.Add( toolID, new ToolDefinition( toolProvider, toolID, customizerDisplayName, instanceNameBase.Replace( " ", "" ), isCustom ) );
			}

			return true;
		}

		#endregion RegisterToolType

		#region RemoveMessageFilter
		internal void RemoveMessageFilter()
		{
			if ( this.messageFilterActive )
			{
				// It's possible that user might not have permissions to unmanaged code.
				// If that's the case, then do nothing.
				//
				try
				{
					SecurityPermission securityPermission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

					securityPermission.Assert( );

					// The flag is cleared only when removal succeeds; if the permission is denied,
					// the flag stays set.
					UltraToolbarsManager.MessageFilterManager.RemoveManager( this );
					this.messageFilterActive = false;
					CodeAccessPermission.RevertAssert();
				}
				catch
				{
				}
			}
		}
		#endregion RemoveMessageFilter

		#region ReparentContainedControls

		private void ReparentContainedControls(bool takeOwnership)
		{
			// reparent the controls contained in the dock areas
			for (int i = 0; i < 4; i++)
			{
				if (this.dockAreas[i] != null)
				{
					// Child elements are verified before taking ownership, so the dock areas know
					// their contained controls when they reparent them.
					if (takeOwnership)
						this.dockAreas[i].ControlElement.VerifyChildElements(true);
					this.dockAreas[i].ReparentContainedControls(takeOwnership);
				}
			}

			if (this.floatingWindows != null)
			{
				foreach(FloatingToolbarWindowBase window in this.floatingWindows)
				{
					if (takeOwnership)
						window.DockArea.ControlElement.VerifyChildElements(true);
					window.DockArea.ReparentContainedControls(takeOwnership);
				}
			}
		}
		#endregion ReparentContainedControls        

		#region ResetDockContainerRedrawState
		private void ResetDockContainerRedrawState()
		{
			this.SetRedraw( true );
		}
		#endregion ResetDockContainerRedrawState

		#region SaveHelper

		private void SaveHelper(
			System.IO.Stream stream, bool saveAsBinary, bool saveCustomizations)
		{
			// Floating toolbars store their current window location and size before saving, so the
			// saved layout matches the screen.
			if (this.floatingWindows != null)
			{
				foreach(FloatingToolbarWindowBase window in this.floatingWindows)
				{
					window.Toolbar.InternalSetFloatingLocation( window.Location );
					window.Toolbar.InternalSetFloatingSize( window.DockArea.Size );
				}
			}

            UltraToolbarsStreamer streamer = new UltraToolbarsStreamer ( this );

			// save the data to the stream
			if (saveAsBinary)
			{
                // The saveCustomizations flag travels in the streaming context for the streamer to
                // read. Simple assembly format stores assembly names without version, so a layout
                // can load under another build.
                BinaryFormatter formatter = new BinaryFormatter(null,new StreamingContext(StreamingContextStates.Persistence,saveCustomizations));

				formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

				try
				{
					formatter.Serialize(stream, streamer);
				}
				catch (Exception e)
				{
                    throw new ApplicationException(Infragistics.Shared.SR.GetString(Infragistics.Shared.SR.GetString("LE_V2_Exception_109")), e);
				}

			}
			else
			{
                SoapFormatter formatter = new SoapFormatter(null, new StreamingContext(StreamingContextStates.Persistence,saveCustomizations));

				formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

				try
				{
					formatter.Serialize(stream, streamer);
				}
				catch (Exception e)
				{
                    throw new ApplicationException(Infragistics.Shared.SR.GetString(Infragistics.Shared.SR.GetString("LE_V2_Exception_109")), e);
				}
			}
		}
        #endregion SaveHelper

		#region SetCustomizeDialogCapture
		private void SetCustomizeDialogCapture( bool setOn )
		{
			if ( null != this.customizeDialog )
				this.customizeDialog.Capture = this.customizeDialogHasCapture = setOn;
		}
		#endregion SetCustomizeDialogCapture

		#region SetNonManagedActiveMdiChildForm
		private void SetNonManagedActiveMdiChildForm( Form childForm )
		{
			this.HookActiveMdiChildEvents( childForm );

			// Events are hooked for every child, but the layout and closed handlers move only when
			// the active child changes, so they are never attached twice.
			if ( childForm == this.nonManagedActiveMdiChildForm )
				return;

			if ( null != this.nonManagedActiveMdiChildForm )
			{
				this.nonManagedActiveMdiChildForm.Layout -= new System.Windows.Forms.LayoutEventHandler(this.OnFormLayout);
				this.nonManagedActiveMdiChildForm.Closed -= new System.EventHandler(this.OnMdiChildFormClosed);
			}

			this.nonManagedActiveMdiChildForm = childForm;

			if ( null != this.nonManagedActiveMdiChildForm )
			{
				this.nonManagedActiveMdiChildForm.Layout += new System.Windows.Forms.LayoutEventHandler(this.OnFormLayout);
				this.nonManagedActiveMdiChildForm.Closed += new System.EventHandler(this.OnMdiChildFormClosed);
			}
		}
		#endregion SetNonManagedActiveMdiChildForm

		#region SetRedraw
		private void SetRedraw( bool setRedrawOn )
		{
			if ( null == this.DockWithinContainer )
				return;

			try
			{
				SecurityPermission securityPermission = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );

				securityPermission.Assert( );

				foreach ( Control ctl in this.DockWithinContainer.Controls )
				{
					// Only visible children get WM_SETREDRAW; hidden ones are skipped, so they
					// keep whatever redraw state they already had.
					if ( ctl.Visible )
						NativeWindowMethods.SendMessageApi( ctl.Handle, NativeWindowMethods.WM_SETREDRAW, setRedrawOn ? NativeWindowMethods.TRUE : NativeWindowMethods.FALSE, IntPtr.Zero );
				}

				// setRedrawPending stays true only after redraw was turned off, so a later check
				// knows controls are still frozen; it is cleared when redraw is turned back on.
				this.setRedrawPending = false == setRedrawOn;

				if ( setRedrawOn )
					NativeWindowMethods.RedrawWindowApi( this.DockWithinContainer.Handle, IntPtr.Zero, IntPtr.Zero, NativeWindowMethods.RDW_INVALIDATE | NativeWindowMethods.RDW_INTERNALPAINT |
						NativeWindowMethods.RDW_ERASE | NativeWindowMethods.RDW_ALLCHILDREN | NativeWindowMethods.RDW_UPDATENOW | NativeWindowMethods.RDW_ERASENOW | NativeWindowMethods.RDW_FRAME );
			}
			catch ( System.Security.SecurityException )
			{
			}
		}
		#endregion SetRedraw

		#region SetToolDragCursor

		// Set the cursor when dragging a tool.
		private void SetToolDragCursor( Point point )
		{
			if ( null == this.toolBeingDragged ) 
				return;

			// determine if we  can really drop it
			VirtualTool vToolUnderDragPoint = this.ToolDragPointInfo.VToolUnderDragPoint;

			if ( this.ToolDragPointInfo.IsOverNoDropZone
				|| 
				( null == vToolUnderDragPoint && !this.ToolDragPointInfo.IsOverToolBeingDragged ) )
				Cursor.Current = CustomizeToolNoDropCursor;
			else 
			{
				// check if the drag key for copying the tool is down
				//
				if ((Control.ModifierKeys & Keys.Control) == Keys.Control
					// For root tools if the drag key for copying
					// the tool is down, then *always* copy the tool
					&&
					(this.toolBeingDragged.IsRootTool ||
					this.toolBeingDragged.AllowMultipleInstancesResolved ||
					this.toolBeingDragged.SharedProps.ToolInstances.Count <= 0))
				{
					Cursor.Current = CustomizeToolCopyCursor;
				}
				else
					Cursor.Current = CustomizeToolMoveCursor;
			}
		}

		#endregion SetToolDragCursor

		#region ShouldKeyMessageBeEaten

		private bool ShouldKeyMessageBeEaten()
		{
			PopupControlBase popupControl = this.CurrentPopupControl;

			if ( popupControl != null )
			{
				// Before we send any keys to the popup tool, first send them to the the tool underneith
				//
				PopupControlContainerToolBase tool = this.ActiveTool as PopupControlContainerToolBase;

				// In menu agents, tool can be null, so retrieve the control container tool 
				// from the agent and use it to determine if it should process the key messages.
				//
				if ( null == tool )
				{
					PopupControlContainerAgent containerAgent = popupControl.MenuAgent as PopupControlContainerAgent;
					if ( null != containerAgent )
						tool = containerAgent.PopupControlTool;
				}

				// A focused control inside an open popup container keeps its keys, so they are not
				// eaten.
				if ( tool != null && tool.IsOpen )
				{
					PopupControlContainerAgent popupControlAgent = tool.MenuAgent as PopupControlContainerAgent;
					if ( popupControlAgent != null && popupControlAgent.ContainedControl != null 
						&& popupControlAgent.ContainedControl.ContainsFocus )
						return false;
				}

				// An editor in edit mode keeps its keys; otherwise every key is eaten while a
				// popup is open.
				if ( null != this.ActiveTool && null != this.ActiveTool.Editor && this.ActiveTool.Editor.IsInEditMode )
					return false;
					
				return true;
			}

			return false;
		}

		#endregion ShouldKeyMessageBeEaten

		#region ShowFloatingWindows

		private void ShowFloatingWindows(bool show)
		{
			// Guards against re-entry, because showing a floating window can call back into this
			// method.
			if ( this.showingFloatingWindows )
				return;

			if (show)
			{
				// Mdi parents can't float.
				// Only show windows if we are the active form and are visible
				//
				if ( null != this.mdiParentManager )
					show = false;
				else if ( !this.DesignMode )
				{
					Form form = this.FindForm();

					if (form != null )
						show = form.Visible && form.WindowState != FormWindowState.Minimized  && this.IsFormActive;
				}
			}
			// we have to set showingFloatingWindows to true before
			// we show the floating windows (since that will be detected
			// by the floating toolbar BEFORE we've finished showing all of
			// the floaters.
			//
			this.showingFloatingWindows = show;

			try
			{
				if (this.floatingWindows != null)
				{
					foreach(FloatingToolbarWindowBase window in this.floatingWindows)
					{
						if (show)
						{
							// The window being dragged is skipped, since the drag already controls
							// whether it is shown.
							if ( this.floatingWindowBeingDragged != window )
								window.ShowNoActivate();
						}
						else
						{
							// Cancel the submenu drop downs as we should.
							//
							window.Toolbar.CancelPendingSubmenuDropDowns( );
							window.Toolbar.CloseOpenSubmenuTools( null );

							window.Visible = false;
						}
					}
				}
			}
			finally 
			{
				this.showingFloatingWindows = false;

				// We need to check the floating toolbar window opacity timer
				// state whenever we are done showing the windows.
				//
				this.CheckFloatingToolbarFadeTimerState();
			}
		}
		#endregion ShowFloatingWindows

		#region SyncAssociatedObjectsEnabledState
		private void SyncAssociatedObjectsEnabledState()
		{
			if (this.dockWithinContainer == null)
				return;


			// APPLY ENABLED STATE TO DOCKAREAS
			// ---------------------------------
			this.dockWithinContainer.SuspendLayout();
			try
			{
				for (int i = 0; i < 4; i++)
					if (this.dockAreas[i] != null)
					{
						this.dockAreas[i].Enabled = this.Enabled;
					}

				// Dirty all UI elements to force a redraw
				//
				this.DirtyAllElements();
			}
			finally 
			{
				this.dockWithinContainer.ResumeLayout(true);
			}

			// APPLY ENABLED STATE TO FLOATING WINDOWS
			// ---------------------------------------
			if (this.floatingWindows != null)
			{
				foreach(FloatingToolbarWindowBase window in this.floatingWindows)
				{
					window.Enabled = this.Enabled;
				}
			}
		}
		#endregion SyncAssociatedObjectsEnabledState
		#endregion Rendering Helpers
    }
}
