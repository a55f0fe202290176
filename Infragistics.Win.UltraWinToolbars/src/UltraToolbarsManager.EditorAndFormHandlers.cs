/*
 * Merges an MDI child manager's toolbars, toolbar tools and popup menu tools into this parent
 * manager, and handles events raised by embeddable editors hosted in tools, by the hosting form,
 * by floating toolbar windows, by context menus and by the designer host. In the merge path,
 * MergeMdiChildToolbars pairs each child toolbar with a parent toolbar by key, cloning one when
 * there is no usable match. MergeMdiChildToolbarTools then merges each parent toolbar's tools with
 * those of the toolbar it was linked to. MergeMdiChildMenuTools does the same for popup menu
 * tools. The editor handlers find the owning ToolBase through the edited element's GetContext and
 * turn editor events into toolbar events. Shared state includes ActiveMdiChildManager, the tool
 * being edited, the floating window list, the customizing flag and mdiParentManager.
 */
using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
    public partial class UltraToolbarsManager : UltraComponentControlManagerBase,
										Infragistics.Shared.IUltraLicensedComponent,
                                        System.ComponentModel.ISupportInitialize,
                                        Infragistics.Win.UltraWinToolbars.IToolsCollectionOwner,
                                        System.ComponentModel.IExtenderProvider,
                                        System.Windows.Forms.IMessageFilter,
                                        IImageListProvider,
                                        IPopupItemProvider
    {
		#region Methods

            #region Non-Public Methods

        #region MergeMdiChildToolbars

		/// <summary>
		/// Links each standard, non-main-menu child toolbar to a parent toolbar with the same key.
		/// If the key belongs to the parent's main menu bar, the child is linked to the reserved
		/// MDI child toolbar when that exists, or else to a clone added under the reserved key. If
		/// the key is free, a clone is added under it. If the key belongs to another parent
		/// toolbar, the child is linked to that toolbar. Main menu bars are handled after the loop.
		/// A final pass hides every merge toolbar that is not linked to the active child.
		/// </summary>
		private void MergeMdiChildToolbars( UltraToolbarsManager childToolbarsManager )
		{
			// reset 
			foreach ( UltraToolbar tb in this.Toolbars )
			{
				// Only toolbars flagged as MDI merge toolbars get the reset, so toolbars designed
				// on the parent are not reset here.
				if ( tb.IsMdiMergeToolbar )
					tb.OnBeforeMdiMerge();
			}

			// The toolbars are copied into a separate list so that sorting does not reorder the
			// child's own collection. Clones are then added to the parent in dock-position order.
			System.Collections.ArrayList sortedToolbars = new System.Collections.ArrayList( childToolbarsManager.Toolbars );

			// A list of zero or one toolbars needs no sort.
			if ( sortedToolbars.Count > 1 )
				sortedToolbars.Sort( new UltraToolbar.ToolbarDockPositionComparer( ) );
			
            foreach ( UltraToolbar childToolbar in sortedToolbars )
			{
				// Only dockable toolbars are merged.
				//
				if ( !childToolbar.IsMainMenuBar && ToolbarType.Standard == childToolbar.ToolbarType )
				{
			        // IndexOf returns a negative value when the parent has no toolbar with this
			        // key, which is the case tested further down.
			        int index = this.Toolbars.IndexOf( childToolbar.Key );

					// The test is whether the parent's toolbar with this key is the parent's main
					// menu bar; the child's toolbar is already known not to be a main menu bar.
					bool childIsMainMenuBar = index >= 0 && this.Toolbars[index].IsMainMenuBar;

					// If the child toolbar has the key of the main menu bar then merge it 
					// into the toolbar with the reserved mdi child toolbar key.
					// 
					if ( childIsMainMenuBar && this.Toolbars.Exists( ToolbarsCollection.MDI_CHILD_TOOLBAR_RESERVED_KEY ) )
					{
						// The child's content is shown through the reserved toolbar. Its settings
						// are replaced only when it is itself a merge toolbar, so a reserved
						// toolbar designed on the parent keeps its own settings.
						UltraToolbar tbar = this.Toolbars[ ToolbarsCollection.MDI_CHILD_TOOLBAR_RESERVED_KEY ];
						if ( tbar.IsMdiMergeToolbar )
							tbar.InternalSetToolbarSettings( childToolbar.Settings );
						tbar.InternalSetUnderlyingToolbar( childToolbar );

						continue;
					}

					// A clone is needed when no parent toolbar has the key, or when the key is
					// held by the main menu bar and no reserved toolbar exists.
					if ( index < 0 || childIsMainMenuBar )
					{
						// The clone is flagged as a merge toolbar, takes the child's settings, and
						// is marked for a pending initial dock, so it is docked later rather than
						// here.
						UltraToolbar tbar = childToolbar.Clone( );
						tbar.IsMdiMergeToolbar = true;
						tbar.InternalSetToolbarSettings( childToolbar.Settings );
						tbar.InitialDockPending = true;

						if ( childIsMainMenuBar )
						{
							// The key is taken by the main menu bar so the clone gets the
							// reserved mdi child toolbar key.
							//
							tbar.Key = ToolbarsCollection.MDI_CHILD_TOOLBAR_RESERVED_KEY;
							// Two toolbars cannot share a key, so the clone is renamed to the
							// reserved key before it is added with InternalAdd.
							this.Toolbars.InternalAdd( tbar, true );
						}
						else
						{
							this.Toolbars.Add( tbar );
						}

						tbar.InternalSetUnderlyingToolbar( childToolbar );
					}
					else
					{
						// In this branch the parent toolbar with the key is not the main menu bar,
						// because that case was handled above.
						UltraToolbar merger = this.Toolbars[ index ];
						
						if ( !merger.IsMainMenuBar )
						{
							// Settings are overwritten only on toolbars that were created by a
							// merge. A parent-designed toolbar keeps its settings but is still
							// linked to the child toolbar.
							if ( merger.IsMdiMergeToolbar )
								merger.InternalSetToolbarSettings( childToolbar.Settings );
							merger.InternalSetUnderlyingToolbar( childToolbar );
						}
					}
				}
			}			

            // The loop above skips main menu bars, so the child's main menu bar is paired with the
            // parent's here.
            UltraToolbar childMenuBar = childToolbarsManager.MainMenuBar;

            if ( null != childMenuBar )
            {
                UltraToolbar menuBar = this.MainMenuBar;

                if ( null != menuBar )
                {
                    // The parent's main menu bar is always unhidden. It is relinked only when it
                    // is a merge toolbar, that is, a clone from an earlier merge.
                    menuBar.IsHiddenByMdiMerge = false;

                    if ( menuBar.IsMdiMergeToolbar )
                        menuBar.InternalSetUnderlyingToolbar( childMenuBar );
                }
                else
                {
                    // The parent has no main menu bar, so the child's bar is cloned under the
                    // reserved main menu key and linked back to the child's bar.
                    UltraToolbar tbar = childMenuBar.Clone();
                    tbar.IsMdiMergeToolbar = true;
                    tbar.InternalSetToolbarSettings( childMenuBar.Settings );
                    tbar.Key = ToolbarsCollection.MDI_MAIN_MENU_RESERVED_KEY;
                    this.Toolbars.InternalAdd( tbar, true );
                    tbar.InternalSetUnderlyingToolbar( childMenuBar );
                }
            }

            // Example: toolbar "Edit" was cloned for a previous child and the new active child has
            // no "Edit". Its underlying toolbar still belongs to the old manager, so this pass
            // hides it.
            foreach (UltraToolbar t in this.Toolbars)
            {
                if (t.IsMdiMergeToolbar)
                {
                    // get the toolbar for in the case we were merging with
                    // a reserved toolbar
                    //
                    UltraToolbar tUnderlying = t.UnderlyingToolbar;

                    // If we didn't find an underlying toolbar or its owner is no 
                    // longer the active mdi child mgr then it should be hidden
                    //
                    if ( tUnderlying == null || 
						 tUnderlying.ToolbarsManager != ActiveMdiChildManager )
                        t.IsHiddenByMdiMerge = true;
                    else
                    {
						// If the toolbar is hidden by merge then we need to
						// unhide it. We also need to put it back in the dock area
						// so that the parenting will get re-done.
						//
						if ( t.IsHiddenByMdiMerge )
							t.IsHiddenByMdiMerge = false;

						// Only toolbars that resolve as visible are put back into a dock area,
						// which makes their controls get parented again.
						if ( t.VisibleResolved )
							this.AddToolbarToDockArea( t );
                    }
                }
            }
		}
        #endregion // MergeMdiChildToolbars

        #region MergeMdiChildToolbarTools

		/// <summary>
		/// Merges the tools collection of each parent toolbar with the tools of its linked child
		/// toolbar. Passing null makes a collection merge against nothing. ActiveMdiChildManager is
		/// dereferenced without a check when the parent has a main menu bar, so it must be set when
		/// this runs.
		/// </summary>
		private void MergeMdiChildToolbarTools()
		{
			if ( null != this.MainMenuBar )
			{
				if ( null != this.ActiveMdiChildManager.MainMenuBar )
					this.MainMenuBar.Tools.MergeMdiChildTools( this.ActiveMdiChildManager.MainMenuBar.Tools );
				else
					this.MainMenuBar.Tools.MergeMdiChildTools( null );

				// Merging changes which tools the main menu bar holds, so the controls of its
				// tools are reparented in its dock area.
				UltraToolbarsDockArea dockArea = this.GetToolbarDockArea( this.MainMenuBar );
				if ( null != dockArea )
					dockArea.ReparentContainedControls( this.MainMenuBar, true );
			}
            
			// The main menu bar was handled above and is skipped here. Every other toolbar merges
			// against the UnderlyingToolbar link that MergeMdiChildToolbars assigns.
			foreach (UltraToolbar toolbar in this.Toolbars)
			{
                if ( toolbar.IsMainMenuBar )
                    continue;

				if (null != toolbar.UnderlyingToolbar)
					toolbar.Tools.MergeMdiChildTools(toolbar.UnderlyingToolbar.Tools);
				else
					toolbar.Tools.MergeMdiChildTools(null);

                // Re-attach the popup and tearaway toolbars to their owning tools.
                //
                if ( null != toolbar.TearawayToolOwner && null != toolbar.TearawayToolOwner.PopupTool )
                {
                    // Popup toolbars and tearaway toolbars are re-attached by different calls. Any
                    // other toolbar type is left as it is.
                    switch ( toolbar.ToolbarType )
                    {
                        case ToolbarType.Popup:
                            toolbar.TearawayToolOwner.PopupTool.ReattachPopupToolbarOnMerge( toolbar );
                            break;
                        case ToolbarType.Tearaway:
                            ((TearawayToolBase)toolbar.TearawayToolOwner.PopupTool).ReattachTearawayToolbar( toolbar );
                            break;
                    }
                }
				
				// Controls are reparented only for toolbars that resolve as visible and that have
				// a dock area.
				if ( toolbar.VisibleResolved )
				{
					UltraToolbarsDockArea dockArea = this.GetToolbarDockArea( toolbar );
					if ( null != dockArea )
						dockArea.ReparentContainedControls( toolbar, true );		
				}
			}

		}
        #endregion // MergeMdiChildToolbarTools

        #region MergeMdiChildMenuTools

		/// <summary>
		/// Runs two passes. The first merges each merged popup menu tool with its underlying child
		/// tool. The second goes over the parent's own popup menu tools. For each one it finds a
		/// child counterpart and merges its items, subject to the resolved merge type.
		/// </summary>
		private void MergeMdiChildMenuTools()
		{
			// Go through the merged tools and propagate tools from the underlying tool to the tools 
			// collection of the merged tool.
			//
			foreach ( ToolBase tool in this.MergedTools )
			{
				// Only popup menu tools hold child tool collections to merge. Other merged tools
				// are skipped.
				if ( tool is PopupMenuTool )
				{
					PopupMenuTool sharedMenuTool = tool as PopupMenuTool;
                    PopupMenuTool underlyingMenuTool = tool.UnderlyingTool as PopupMenuTool;

					if ( null != sharedMenuTool && null != underlyingMenuTool )
						sharedMenuTool.Tools.MergeMdiChildTools( underlyingMenuTool.Tools );
				}
			}

			// Go through the tools in the parent manager's tools collection and put
			// tools from the active mdi child manager's corresponding menu tools collection
			// into this parent manager's menu tools.
			//
			foreach ( ToolBase tool in this.Tools )
			{
				if ( tool is PopupMenuTool )
				{
					PopupMenuTool menuTool = tool as PopupMenuTool;

					if ( !menuTool.IsHiddenByMdiMerge )
					{
						// The underlying tool counts as a separate active tool only when it is not
						// the menu tool itself.
						PopupMenuTool activeTool = menuTool != menuTool.UnderlyingTool 
							? menuTool.UnderlyingTool as PopupMenuTool
							: null;

						if (activeTool == null)
						{
							// The shared merged tool is looked up by lowercase key together with
							// the popup menu tool type ID, so a merged tool of another type with
							// the same key is not found.
							PopupMenuTool sharedTool = this.MergedTools[((Infragistics.Shared.IKeyedSubObjectEx)tool).KeyLowercaseInterned, ToolTypeID.GetToolTypeIDFromType(typeof(PopupMenuTool))] 
								as PopupMenuTool;
							// The child manager's tools are searched by key only when no shared
							// tool exists or the shared tool is hidden. Example: the parent has a
							// visible "File" menu and no shared "File". If the child defines a
							// "File" popup menu, that tool becomes activeTool.
							if ( null == sharedTool || sharedTool.IsHiddenByMdiMerge )
							{
								if (null != ActiveMdiChildManager)
								{
									int index = ActiveMdiChildManager.Tools.IndexOf(menuTool.Key);

									if (index >= 0)
										activeTool = ActiveMdiChildManager.Tools[index] as PopupMenuTool;
								}
							}
						}

						if (null != activeTool && activeTool != menuTool)
						{
							// Only merge the tools collection if the merge type is either 
							// merge items or replace.
							//
							MenuMergeType mergeType = ResolveMergeType( menuTool, activeTool );

							if (mergeType == MenuMergeType.MergeItems || mergeType == MenuMergeType.Replace)
							{
								menuTool.InternalSetUnderlyingTool( activeTool );
								menuTool.Tools.MergeMdiChildTools( activeTool.Tools );
							}
						}
						else
							menuTool.Tools.MergeMdiChildTools( null );
					}
				}
			}
		}

        #endregion // MergeMdiChildMenuTools

        #region NotifyFloatingWindowsOfToolbarFadeTimerChange
        
        /// <summary>
        /// Does nothing until the floating window list has been created. Otherwise every floating
        /// window gets the fade timer tick.
        /// </summary>
        private void NotifyFloatingWindowsOfToolbarFadeTimerChange()
		{
			if ( null != this.floatingWindows )
			{
				foreach ( FloatingToolbarWindowBase floater in this.floatingWindows )
				{
					floater.OnFloatingToolbarFadeTimer();
				}
			}
		}

		#endregion // NotifyFloatingWindowsOfToolbarFadeTimerChange

        #region NotifyToolsOfCustomizeModeChange

        /// <summary>
        /// The parent's tools are always notified. Merged tools are notified only when the
        /// mergedTools field has been created.
        /// </summary>
        private void NotifyToolsOfCustomizeModeChange()
        {
            this.NotifyToolsOfCustomizeModeChangeHelper( this.Tools );

            if ( null != this.mergedTools )
                this.NotifyToolsOfCustomizeModeChangeHelper( this.mergedTools );
        }

        /// <summary>
        /// The customizing field is read for each tool and each instance, so it must already hold
        /// the new mode before this runs. Each tool and every instance in its
        /// SharedProps.ToolInstances gets either OnCustomizeModeBegin or OnCustomizeModeEnd.
        /// </summary>
        private void NotifyToolsOfCustomizeModeChangeHelper( ToolsCollectionBase tools )
        {
            foreach ( ToolBase tool in tools )
            {
                if ( this.customizing )
                    tool.OnCustomizeModeBegin();
                else
                    tool.OnCustomizeModeEnd();

                foreach ( ToolBase instance in tool.SharedProps.ToolInstances )
                {
                    if ( this.customizing )
                        instance.OnCustomizeModeBegin();
                    else
                        instance.OnCustomizeModeEnd();
                }
            }
        }

        #endregion // NotifyToolsOfCustomizeModeChange

        #region OnActivationChanged
        private void OnActivationChanged(object sender, DropDownManager.ActivationChangedEventArgs e)
        {
			// Avoid recursive calls to this event
            //
            if ( this.inOnActivationChanged )
                return;

            // The flag is cleared in the finally block, so an early return or an exception cannot
            // leave later activation changes ignored.
            this.inOnActivationChanged = true;

            try
            {
                if (this.Customizing)
                {
                    if (this.customizeDialog != null)
                        // Do nothing
                        return;
                }

            }
            finally
            {
                this.inOnActivationChanged = false;
            }
        }
        #endregion

        #region OnActiveMdiChildResize

		/// <summary>
		/// A resize of the active MDI child can change its window state, which is why the state is
		/// checked again.
		/// </summary>
		private void OnActiveMdiChildResize(object sender, System.EventArgs e)
		{
			this.CheckMdiChildWindowState( );
		}
        #endregion // OnActiveMdiChildResize
        
        #region OnActiveMdiChildDisposed

		private void OnActiveMdiChildDisposed(object sender, System.EventArgs e)
		{
			// Once the active child form is disposed, the active MDI child manager is cleared.
			this.InternalSetActiveMdiChildManager( null, true );
		}
        #endregion // OnActiveMdiChildDisposed

        #region OnComponentRemoving
        /// <summary>
        /// Only the removal of this manager reacts here. Removing any other component is ignored.
        /// </summary>
        private void OnComponentRemoving( object sender, System.ComponentModel.Design.ComponentEventArgs e )
		{
			if ( e.Component == this )
			{
				this.UnhookComponentChangeService();
				this.DestroyDockingAreas();
				// Clear dockWithinContainer in case manager level autodrag is in use
				this.UnregisterDockWithinContainer();
				// The field is cleared only after UnregisterDockWithinContainer, which may still
				// need the container.
				this.dockWithinContainer = null;
			}
		}
        #endregion // OnComponentRemoving

        #region OnComponentRename

		/// <summary>
		/// Reacts only when the container itself is renamed, and only after the dock areas exist.
		/// The loop expects exactly four dock areas.
		/// </summary>
		private void OnComponentRename(object sender, System.ComponentModel.Design.ComponentRenameEventArgs e)
		{
			if ( e.Component == this.dockWithinContainer )
			{
				if ( null == this.dockAreas )
					return;

				for ( int i = 0; i < 4; i++ )
				{
					// Example: for container "Form1" and a dock area docked Top, the new name is
					// "_Form1" followed by DOCK_AREA_NAME_SUFFIX and then "Top".
					string newname = string.Format( "_{0}{1}{2}", this.dockWithinContainer.Name,
						DOCK_AREA_NAME_SUFFIX, this.dockAreas[i].Dock.ToString( ) );
					this.dockAreas[i].Site.Name = newname;
				}
			}
		}

        #endregion // OnComponentRename

        #region OnContextMenuPopup

		/// <summary>
		/// Shows the popup tool registered for a Windows Forms context menu. The key comes from the
		/// source control or its nearest ancestor that has one. Without a source control, it comes
		/// from the registration whose menu is this one, and that registration may belong to a
		/// control or to a NotifyIcon.
		/// </summary>
		private void OnContextMenuPopup( object sender, System.EventArgs e )
		{
			System.Windows.Forms.ContextMenu ctxMenu = sender as System.Windows.Forms.ContextMenu;

			if ( null == ctxMenu )
				return;

			System.Windows.Forms.NotifyIcon notifyIcon = null;
			System.Windows.Forms.Control control = ctxMenu.SourceControl;
			string key = null;
			if ( null != control )
			{
				key = this.GetContextMenuUltra( control );
				if ( null == key )
				{
					// Ancestors are searched from the nearest outward, so the closest registered
					// parent's popup is used.
					for ( System.Windows.Forms.Control parent = control.Parent; null != parent; parent = parent.Parent )
					{
						key = this.GetContextMenuUltra( parent );
						if ( null != key )
							break;
					}
				}
			}
			else if ( null != this.contextMenuUltras )
			{
				// The scan stops at the first entry whose menu matches, whether its owner is a
				// control or a notify icon.
				System.Collections.IDictionaryEnumerator e2 = this.contextMenuUltras.GetEnumerator( );
				while ( e2.MoveNext( ) )
				{
					System.Collections.DictionaryEntry de = (System.Collections.DictionaryEntry)e2.Current;

					UltraToolbarsManager.ContextMenuUltraData data = de.Value as UltraToolbarsManager.ContextMenuUltraData;

					if ( null != data && data.Menu == ctxMenu )
					{
						key = data.Key;
						control = de.Key as System.Windows.Forms.Control;
						if ( null != control )
							break;

						notifyIcon = de.Key as System.Windows.Forms.NotifyIcon;
						break;
					}
				}
			}

			// Without a registered key nothing is shown.
			if ( null == key )
				return;

			// Every exception raised while showing the popup is swallowed.
			try
			{
				// The notify icon's popup tool is displayed in its own hidden form since
				// it doesn't exist within any other form.
				//
				if ( null != notifyIcon )
				{
					// The popup is shown only when the key names a tool that is a PopupToolBase.
					// Otherwise the notify icon path ends without showing anything.
					PopupToolBase popupTool = null;
					if ( this.Tools.Exists( key ) )
						popupTool = this.Tools[ key ] as PopupToolBase;

					if ( null != popupTool )
					{
						// The owner form is placed far off screen at (-10000, -10000), kept out of
						// the taskbar, and made topmost and active, so the popup has a form to
						// belong to without anything visible appearing.
						NotifyIconOwnerForm notifyIconOwner = new NotifyIconOwnerForm( popupTool );
						notifyIconOwner.ShowInTaskbar = false;
						notifyIconOwner.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
						notifyIconOwner.Location = new Point( -10000, -10000 );
						notifyIconOwner.TopMost = true;

						notifyIconOwner.Show( );
						notifyIconOwner.Activate( );
						
						// A 2x2 rectangle at the cursor is the area the popup is told to avoid.
						Rectangle excluded = new Rectangle( System.Windows.Forms.Control.MousePosition, new Size( 2, 2 ) );
						this.ShowPopup( key, System.Windows.Forms.Control.MousePosition,
							null, excluded, DropDownPosition.LeftAlignRight, notifyIconOwner, true );
					}

					return;
				}

				if ( this.contextMenuShiftF10KeyPending )
				{
					// When the context menu was invoked via shift-F10, position it in the 
					// middle of the control.
					//
					Rectangle controlRect = control.RectangleToScreen( control.ClientRectangle );
					// Example: a control whose client area on screen spans left 100, right 300,
					// top 50 and bottom 150 gets its popup at (200, 100).
					Point pt = new Point( ( controlRect.Left + controlRect.Right ) / 2, ( controlRect.Top + controlRect.Bottom) / 2 );
					this.ShowPopup( key, pt, control );
				}
				else
				{
					// show the context menu right where the mouse pointer is
					this.ShowPopup( key, System.Windows.Forms.Control.MousePosition, control );
				}
			}
			catch
			{
			}
		}
        #endregion // OnContextMenuPopup

        #region OnDesignerHost_Activated

        /// <summary>
        /// Floating windows are shown again only when the toolbars do not resolve as hidden.
        /// </summary>
        private void OnDesignerHost_Activated(object sender, System.EventArgs e)
		{
			if ( !this.HideToolbarsResolved )
				this.ShowFloatingWindows( true );
		}
        #endregion // OnDesignerHost_Activated

        #region OnDesignerHost_Deactivated

        private void OnDesignerHost_Deactivated(object sender, System.EventArgs e)
		{			
			// Floating windows are always hidden when the designer host deactivates.
			this.ShowFloatingWindows( false );
		}
        #endregion // OnDesignerHost_Deactivated

        #region OnEditor_AfterEnterEditMode
        /// <summary>
        /// Runs after an editor enters edit mode. If the editor cannot take focus, it tries to
        /// activate the hosting form and focus the control, then returns if that ended edit mode.
        /// It then finds the owning tool, copies a font list tool's MRU list into a font name
        /// editor, records the toolbar for capture restore, and makes the tool active. The tool is
        /// recorded as being edited only if edit mode is still on.
        /// </summary>
        private void OnEditor_AfterEnterEditMode(object sender, System.EventArgs e)
		{
			// The flag is reset on entering edit mode, as it is again in
			// OnEditor_AfterExitEditMode.
			this.editorWantedLastKeyDown = false;

			// Make sure the cast actually works (there can be editors that
			// don't derive from EmbeddableEditorBase)
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

			if (editor == null)
				return;

            // If the editor isn't already in edit mode ignore this event
            if (!editor.IsInEditMode)
                return;

			if (!editor.CanFocus)
			{
				Infragistics.Win.UIElement uiElem = editor.ElementBeingEdited;

				if (uiElem != null)
				{
					try
					{
                        // The window permission is only asserted when the hosting control
                        // carries the same public key as this library.
                        //
						System.Security.Permissions.UIPermission uiPerm = null;
						if(Infragistics.Shared.DisposableObject.HasSamePublicKey(uiElem.Control.GetType()))
						{
							uiPerm = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);
						   	uiPerm.Assert();
						}

						if (!editor.CanFocus)
						{
							uiElem.Control.FindForm().Activate();
							uiElem.Control.Focus();
						}
					}
					catch (Exception)
					{}
				}
				
				// Activating the form or focusing the control can end edit mode, and then there is
				// nothing more to set up.
				if (!editor.IsInEditMode)
				    return;
			}

			// This GetContext lookup is how every editor handler below finds the tool that hosts
			// the editor. A null result means the editor is not hosted in a toolbar tool.
			ToolBase tool = editor.ElementBeingEdited.GetContext( typeof( ToolBase ) ) as ToolBase;

			if ( tool == null )
				return;

			// Refresh the editor's MRU list with that of the tool.
			//
			FontNameEditor    fontNameEditor = editor as FontNameEditor;
			FontListTool    fontListTool   = tool   as FontListTool;

			if (fontNameEditor != null && fontListTool != null)
				fontNameEditor.MRUList = fontListTool.MruItems.All;

            // Store the toolbar so when capture gets lost, we can restore it.
            //
            if ( null != tool.OwningToolbar )
            {
                this.ToolbarWithCapture = tool.OwningToolbar;
            }

            // Making the tool active can itself end edit mode, which is why edit mode is checked
            // again before the tool is recorded.
            this.InternalSetActiveTool( tool, true, true );

            // cache our tool in case we need to force it out
			//
			if ( editor.IsInEditMode )
				this.InternalSetToolBeingEdited( tool );
        }

        #endregion // OnEditor_AfterEnterEditMode

        #region OnEditor_AfterCloseup

		/// <summary>
		/// Runs after an editor closes up and decides whether to close the drop down as well. The
		/// point from ResumeAutoCloseUp is tested against the owner chain of the control's form. If
		/// the active form is in that chain and the point lies inside one of the chain's forms, the
		/// drop down stays open. In every case AfterToolCloseup is fired when a tool is found.
		/// </summary>
		private void OnEditor_AfterCloseup(object sender, System.EventArgs e)
		{
            // If ResumeAutoCloseUp returns an empty point then the closeup is ignored.
            // 
            System.Drawing.Point loc = DropDownManager.ResumeAutoCloseUp( );

			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			
			if ( null == editor )
			{
				// A sender that is not an embeddable editor still closes any open drop down.
				DropDownManager.CloseDropDown( null );

				return;
			}

            bool closeDropDown = true;

            if ( loc == System.Drawing.Point.Empty )
            {
                closeDropDown = false;
            }
            else
            {
                Infragistics.Win.UIElement combo = editor.ElementBeingEdited;
                try
                {
                    if ( null != combo )
                    {
                        System.Windows.Forms.Control control = combo.Control;
                        if ( null != control )
                        {
                            System.Windows.Forms.Form comboForm = System.Windows.Forms.Form.ActiveForm;
                            System.Windows.Forms.Form controlForm = control.FindForm( );
                            System.Windows.Forms.Form parentForm = controlForm;

                            bool formIsParent = false;
                            bool popupFormAboveParentForm = false;

                            // The loop tests each form that has an owner, starting with the
                            // control's form. The last owner, which has no owner of its own, is
                            // never tested.
                            for ( ; null != parentForm.Owner; parentForm = parentForm.Owner )
                            {
                                if ( parentForm == comboForm )
                                    formIsParent = true;

                                if ( parentForm.Bounds.Contains( loc ) )
                                    popupFormAboveParentForm = true;
                            }

                            // Both conditions must hold to keep the drop down open. Example: an
                            // active owner form whose bounds do not contain the point still lets
                            // the drop down close.
                            bool mouseIsOnControlsForm = formIsParent && popupFormAboveParentForm;
                            if ( mouseIsOnControlsForm )
                                closeDropDown = false;
                        }
                    }
                }
                catch ( Exception ) { }
            }

			ToolBase tool = editor.ElementBeingEdited.GetContext( typeof( ToolBase ) ) as ToolBase;

            if ( closeDropDown )
                DropDownManager.CloseDropDown( null );

			if ( null == tool )
				return;

			// The event fires even when the drop down was kept open.
			FireEvent(ToolbarEventIds.AfterToolCloseup, new ToolDropdownEventArgs(tool, null));
		}
        #endregion // OnEditor_AfterCloseup

        #region OnEditor_AfterDropdown

		/// <summary>
		/// Suspends auto close-up before raising AfterToolDropdown. OnEditor_AfterCloseup resumes
		/// it. When the sender is not an editor or no tool is found, auto close-up is not
		/// suspended.
		/// </summary>
		private void OnEditor_AfterDropdown(object sender, System.EventArgs e)
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			
			if ( null == editor )
				return;

			ToolBase tool = editor.ElementBeingEdited.GetContext( typeof( ToolBase ) ) as ToolBase;
			if ( null == tool )
				return;

            DropDownManager.SuspendAutoCloseUp( );

			FireEvent(ToolbarEventIds.AfterToolDropdown, new ToolDropdownEventArgs(tool, null));
		}
		#endregion // OnEditor_AfterDropdown

		#region OnEditor_AfterExitEditMode
		/// <summary>
		/// Performs the exit tasks for the tool being edited. The tool stays recorded as edited if
		/// its editor is still in edit mode afterwards.
		/// </summary>
		private void OnEditor_AfterExitEditMode(object sender, System.EventArgs e)
		{
			this.editorWantedLastKeyDown = false;

			if ( null != this.ToolBeingEdited )
			{
				// The editor is read before the exit tasks run, and its state is checked after
				// they finish.
				EmbeddableEditorBase editor = this.ToolBeingEdited.Editor;
				this.PerformExitEditModeTasks( );

				if ( null == editor || ! editor.IsInEditMode )
					this.InternalSetToolBeingEdited( null );
			}
        }
        #endregion // OnEditor_AfterExitEditMode

        #region OnEditor_BeforeDropDown
		/// <summary>
		/// Raises BeforeToolDropdown and copies the handler's Cancel back, so a handler can stop
		/// the editor from dropping down.
		/// </summary>
		private void OnEditor_BeforeDropDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			
			if ( null == editor )
				return;

			ToolBase tool = editor.ElementBeingEdited.GetContext( typeof( ToolBase ) ) as ToolBase;
			if ( null == tool )
				return;

			BeforeToolDropdownEventArgs eventArgs = new BeforeToolDropdownEventArgs( tool, null );
			FireEvent(ToolbarEventIds.BeforeToolDropdown, eventArgs);

			e.Cancel = eventArgs.Cancel;
		}
        #endregion

        #region OnEditor_BeforeEnterEditMode
        /// <summary>
        /// Before edit mode begins, finishes any edit still in progress and makes this tool active.
        /// Edit mode is cancelled if the tool did not become active, for example because setting
        /// ActiveTool threw. The click count goes up only when edit mode proceeds.
        /// </summary>
        private void OnEditor_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			
			if ( null == editor )
				return;

			ToolBase tool = editor.ElementBeingEdited.GetContext( typeof( ToolBase ) ) as ToolBase;
			if ( null == tool )
				return;

            if ( null != this.toolBeingEdited )
            {
                this.PerformExitEditModeTasks();
            }

            // If the tool is not active on enter edit mode then activate it.
            // 
            if ( ! ( tool == this.ActiveTool ) )
            {
                try
                {
                    // Exceptions from activation are swallowed. The check below decides the
                    // outcome from whether the tool actually became active.
                    this.ActiveTool = tool;
                }
                catch { }
            }

            // Don't enter edit mode if the tool could not be activated.
            //
            e.Cancel = !( tool == this.ActiveTool );

			// increment clicks count
			//
			if ( ! e.Cancel )
				tool.IncrementClickCount( );
		}
        #endregion

        #region OnEditor_KeyDown

        /// <summary>
        /// ToolKeyDown is raised first with the active tool, and a Handled result stops all further
        /// processing. Escape cancels the edit unless the editor is not in edit mode, is dropped
        /// down or treats the key as input. Return counts as a click on the editor's tool and
        /// closes all popups when the tool sits in a menu.
        /// </summary>
        private void OnEditor_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			ToolKeyEventArgs args = new ToolKeyEventArgs(this.ActiveTool, e.KeyData);

            // fire the KeyDown event
            this.FireEvent(ToolbarEventIds.ToolKeyDown, args);

			if (args.Handled)
			{
				e.Handled = true;
				return;
			}

			if	(e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			
				if ( null == editor )
					return;
				
				// don't do anything if the editor isn't in edit mode or its dropped down or
				// its a key the editor uses
				if (!editor.IsInEditMode || editor.IsDroppedDown || editor.IsInputKey(e.KeyData) )
					return;

				// cancel the edit since we are trying to escape out of the editor
				editor.ExitEditMode(true, false);
					
				e.Handled = true;
			}
			else if  (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				// The Return path does not check whether the editor is in edit mode.
				EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			
				if ( null == editor )
					return;

				ToolBase tool = editor.ElementBeingEdited.GetContext( typeof( ToolBase ) ) as ToolBase;
				if ( null == tool )
					return;
						
				// call the tools onToolClick  
				tool.IncrementClickCount();
				// IncrementClickCount is called before OnToolClick, as in
				// OnEditor_BeforeEnterEditMode.
				tool.OnToolClick();

				e.Handled = true;

				// close up the popups if this is a menu tool
				if (tool.OwnerIsMenu)
                    this.PopupManager.CloseAllPopups();
			}
		}
        #endregion // OnEditor_KeyDown

        #region OnEditor_KeyPress

		private void OnEditor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Raises ToolKeyPress for the active tool and marks the key handled only when a
			// handler did.
			ToolKeyPressEventArgs args = new ToolKeyPressEventArgs(this.ActiveTool, e.KeyChar);

			// fire the KeyPress event
			this.FireEvent(ToolbarEventIds.ToolKeyPress, args);

			if (args.Handled)
			{
				e.Handled = true;
				return;
			}
		}
        #endregion // OnEditor_KeyPress

        #region OnEditor_KeyUp
        private void OnEditor_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
			// fire the KeyUp event
			ToolKeyEventArgs args = new ToolKeyEventArgs(this.ActiveTool, e.KeyData);

			// Raises ToolKeyUp and copies only a true Handled value back to the editor's event.
			this.FireEvent(ToolbarEventIds.ToolKeyUp, args);

			if (args.Handled)
			{
				e.Handled = true;
				return;
			}
        }
        #endregion //OnEditor_KeyUp

        #region OnEditor_SelectionChanged
        private void OnEditor_SelectionChanged( object sender, System.EventArgs e )
		{
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

			if ( null == editor || null == editor.ElementBeingEdited )
				return;

            // Forwards selection changes to the hosting tool. It returns early when the editor has
            // no element being edited.
            ToolBase tool = editor.ElementBeingEdited.GetContext( typeof( ToolBase ) ) as ToolBase;
            if ( null == tool )
                return;

			tool.OnSelectionChanged();
        }
        #endregion //OnEditor_SelectionChanged

        #region OnEditor_ValueChanged
        private void OnEditor_ValueChanged( object sender, System.EventArgs e )
        {
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

			if ( null == editor )
				return;

			ToolBase tool = editor.ElementBeingEdited.GetContext( typeof( ToolBase ) ) as ToolBase;
            if ( null == tool )
                return;

            // Forwards value changes to the hosting tool. This handler does not check for a null
            // edited element first.
            tool.OnValueChanged( );
        }
        #endregion //OnEditor_ValueChanged
        
        #region OnFloatingWindowClosed

		private void OnFloatingWindowClosed(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Form floater = sender as System.Windows.Forms.Form;

			// The window is removed from the list before its handler is detached. Each handler
			// detaches only itself, so the window's other subscription stays in place.
			this.FloatingWindows.Remove( floater );

			if ( null != floater )
				floater.Closed -= new System.EventHandler( this.OnFloatingWindowClosed );
		}

        #endregion // OnFloatingWindowClosed

        #region OnFloatingWindowDisposed

		private void OnFloatingWindowDisposed( object sender, System.EventArgs e )
		{
			System.Windows.Forms.Form floater = sender as System.Windows.Forms.Form;

			// The disposed counterpart of OnFloatingWindowClosed, using the same
			// remove-then-detach order.
			this.FloatingWindows.Remove( floater );

			if ( null != floater )
				floater.Disposed -= new System.EventHandler( this.OnFloatingWindowDisposed );
		}

        #endregion // OnFloatingWindowDisposed

        #region OnFormActivated

        private void OnFormActivated(object sender, System.EventArgs e)
        {
            // Activating the form always forces any edit to end. Floating windows follow the
            // manager's visibility only when this manager is not merged into an MDI parent.
            this.ForceExitEditMode(true);

            if ( this.mdiParentManager == null )
                this.ShowFloatingWindows( this.Visible );
		}
        #endregion // OnFormActivated

        #region OnFormLocationChanged

        private void OnFormLocationChanged(object sender, System.EventArgs e)
        {
			// Popups are closed when the form moves, but not while the message filter is active or
			// when this manager is merged into a parent.
			if ( ! this.messageFilterActive && null == this.mdiParentManager )
				this.PopupManager.CloseAllPopups( );
        }
        #endregion //OnFormLocationChanged

        #region OnFormSizeChanged

        private void OnFormSizeChanged(object sender, System.EventArgs e)
        {
            // Close the popups when the form is resized and the message filter is not active.
            //
            if ( !this.messageFilterActive && null == this.mdiParentManager )
                this.PopupManager.CloseAllPopups( );

            System.Windows.Forms.Form form = sender as System.Windows.Forms.Form;
            // Floating window visibility changes only when the window state changes. Example:
            // Normal to Minimized hides them. Minimized to Normal shows them only if the form is
            // active.
            if ( null != form && this.cachedFormWindowState != form.WindowState )
            {
                this.cachedFormWindowState = form.WindowState;
                
                // Minimized windows should not have their floating windows shown.
                //
                if ( form.Visible && form.WindowState != System.Windows.Forms.FormWindowState.Minimized )
                {
                    if ( this.IsFormActive )
                        this.ShowFloatingWindows( true );
                }
                else
                    this.ShowFloatingWindows( false );
            }
        }
        #endregion //OnFormSizeChanged

        #region OnFormClosed

        /// <summary>
        /// When the non-managed active MDI child closes, only that reference is cleared. When the
        /// form itself closes, the parent manager restores its menus, the edit is ended and the
        /// floating windows are destroyed.
        /// </summary>
        private void OnFormClosed(object sender, System.EventArgs e)
        {
			// If the closed form is the non managed active mdi child form then reset it.
			//
			if ( sender == this.nonManagedActiveMdiChildForm )
			{
				SetNonManagedActiveMdiChildForm( null );
				return;
			}

			// If we are closing then we need to restore the 
			// parent manager so that it can correctly toggle
			// its toolbars back on.
			if (this.MdiParentManager != null)
				this.MdiParentManager.RestoreMenus();

			this.ForceExitEditMode();

            this.DestroyFloatingWindows();
        }
        #endregion // OnFormClosed

        #region OnFormDeactivate

		private void OnFormDeactivate(object sender, System.EventArgs e)
		{
			// When the form deactivates, the active form is checked again.
			this.CheckActiveForm();
		}
         #endregion // OnFormDeactivate
        
        #region OnFormLayout

		/// <summary>
		/// A layout of the non-managed active child checks the window state. For a merged child,
		/// the parent checks the window state when this manager is its active child and no child is
		/// initializing. The parent restores its menus when this manager is the child being
		/// initialized.
		/// </summary>
		private void OnFormLayout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			if ( sender == this.nonManagedActiveMdiChildForm )
			{
				this.CheckMdiChildWindowState( );
			}
			else if ( null != this.mdiParentManager )
			{
				if ( null == this.mdiParentManager.NewMdiChildInitializing && this.mdiParentManager.ActiveMdiChildManager == this )
				{
					this.mdiParentManager.CheckMdiChildWindowState( );
				}
				else if ( this.mdiParentManager.NewMdiChildInitializing == this )
				{
					this.mdiParentManager.RestoreMenus();
				}
			}
		}
        #endregion // OnFormLayout

        #region OnFormLoad
        /// <summary>
        /// Runs once per Form or UserControl, since it unhooks itself from Load. A mergeable form
        /// whose MDI parent has a mergeable manager leaves dock area setup to the merge. Otherwise
        /// dock areas are created, elements are dirtied and the message filter is added.
        /// formLoadProcessingDone is set in the finally block, so it also becomes true on the early
        /// return or after an exception.
        /// </summary>
        private void OnFormLoad(object sender, System.EventArgs e)
        {
            try
            {
                // Unhook the Load event here, so we dont invoke OnFormLoad again later.
                //
                if (sender is System.Windows.Forms.Form)
                    ((System.Windows.Forms.Form)sender).Load -= new System.EventHandler(this.OnFormLoad);
                else if (sender is System.Windows.Forms.UserControl)
                    ((System.Windows.Forms.UserControl)sender).Load -= new System.EventHandler(this.OnFormLoad);

                // Form events that were deferred until load are hooked here, once.
                if (this.isHookFormEventsPending)
                {
                    this.HookFormEvents();
                    this.isHookFormEventsPending = false;
                }

                System.Windows.Forms.Form form = sender as System.Windows.Forms.Form;
                // With a UserControl as sender, the form is found from the manager instead, and
                // the MDI client check is skipped.
                if (null == form)
                    form = this.FindForm();
                else
                {
                    // Create the mdi client subclass if neccesary
                    //
                    this.CheckIfMdiClientSubclasserNeeded(form);
                }

                // If this mergeable manager's form is an mdi child of a form with a mergeable
                // manager then the dock areas are not set up here.
                //
                if (null != form && this.MdiMergeable && form == this.dockWithinContainer)
                {
                    try
                    {
                        // The permission is asserted to read MdiParent. Any exception is
                        // swallowed, and the method then goes on to the normal dock area setup.
                        System.Security.Permissions.UIPermission uiPerm = new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.SafeTopLevelWindows);
                        uiPerm.Assert();
                        System.Windows.Forms.Form parent = form.MdiParent;
                        if (null != parent)
                        {
                            UltraToolbarsManager parentToolbarsMgr = UltraToolbarsManager.FromForm(parent);
                            if (null != parentToolbarsMgr && parentToolbarsMgr.MdiMergeable)
                            {
                                this.hasBeenMergedAtLeastOnce = true;
                                return;
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // Create the dock areas if they haven't been created yet.
                //
                this.InitializeDockAreaToolbars();

                // Dock areas may have just been created, so all elements are dirtied.
                this.DirtyAllElements();

                this.AddMessageFilter();

				// If a modal form is being displayed then toggle the enabled flag on the current
				// floaters that are hosted by the ToolbarsManager's dockwithincontainer form.
				//
				if ( null != form && form.Modal && null != this.floatingWindows && this.floatingWindows.Count > 0 )
					// Do this in the BeginInvoke to ensure that it gets called before the call
					// to dialog result is made.
					//
					this.dockWithinContainer.BeginInvoke( new System.Windows.Forms.MethodInvoker( this.ToggleFloatingWindowEnabledSettings ) );
            }
            finally
            {
                // Set even when the method returned early for a merged child form.
                this.formLoadProcessingDone = true;
            }
        }
        #endregion // OnFormLoad

        #region OnFormMdiChildActivated
        /// <summary>
        /// Indicates that the mdi child has been activated. The active mdi child manager is re-evaluated.
        /// </summary>
        /// <param name="sender">the mdi child</param>
        /// <param name="e">the event</param>
        private void OnFormMdiChildActivated(object sender, System.EventArgs e)
        {
            // Only a Form container can have MDI children, so other containers are ignored.
            if (!(this.dockWithinContainer is System.Windows.Forms.Form))
                return;

			// Suspend the layout so this activation doesn't result in
			// intermediate screen updates.
			//
            System.Windows.Forms.Control control = this.dockWithinContainer;
            // Layout is suspended for the whole re-evaluation and resumed with a layout pass
            // afterwards.
            control.SuspendLayout();
			// Set a flag indicating that we are doing an mdi child activate.
			//
			this.isInMdiChildActivate = true;
			try
			{
				// The flag is cleared in the finally block, so an exception here does not leave
				// the manager thinking an activation is still in progress.
				this.InternalSetActiveMdiChildManager(null, true);
			}
			finally
			{
				this.isInMdiChildActivate = false;
			}

            control.ResumeLayout(true);
        }
        #endregion //OnFormMdiChildActivated
        
        #region OnFormMenuStart

		private void OnFormMenuStart(object sender, System.EventArgs e)
		{
			// Opening the form's menu forces any edit to end, as moving or resizing the form also
			// does.
			this.ForceExitEditMode();
		}
        #endregion // OnFormMenuStart
        
        #region OnFormMove

		private void OnFormMove(object sender, System.EventArgs e)
		{
			this.ForceExitEditMode();
		}
        #endregion // OnFormMove

        #region OnFormPaint

        private void OnFormPaint(object sender, System.Windows.Forms.PaintEventArgs pe)
		{
			// Every paint of the form re-evaluates toolbar visibility.
			this.EvaluateToolbarVisibility();
		}

        #endregion // OnFormPaint

        #region OnFormParentChanged
        /// <summary>
        /// Checks neccessary conditions for mdi merge and if satisfied merges into its mdi parent.
        /// </summary>
        private void OnFormParentChanged( object sender, System.EventArgs e )
        {
            // A manager already merged into a parent does nothing more here.
            if ( null != this.mdiParentManager )
                return;

            System.Windows.Forms.Form form = sender as System.Windows.Forms.Form;
            if ( null != form )
            {
				try
				{
					System.Security.Permissions.UIPermission uiPerm = new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.SafeTopLevelWindows );
					uiPerm.Assert( );

					// Need to know when the mdi parent toolbar has been changed. Subscribe to the activation
					// events of the parent form.
					// 
					if ( null != form.MdiParent )
					{
						// The same handler is attached to the parent's MdiChildActivate, Activated
						// and Deactivate events.
						form.MdiParent.MdiChildActivate += new System.EventHandler( this.OnMdiParentFormActivationChanged );
						form.MdiParent.Activated += new System.EventHandler( this.OnMdiParentFormActivationChanged );
						form.MdiParent.Deactivate += new System.EventHandler( this.OnMdiParentFormActivationChanged );
					}

					// Merging is considered only when the form sits in an MdiClient whose handle
					// exists, since that handle is passed to the parent manager.
					if ( form.Parent is System.Windows.Forms.MdiClient && form.Parent.IsHandleCreated )
					{
						System.Windows.Forms.Form parentForm = form.MdiParent;
						if ( null != parentForm )
						{
							UltraToolbarsManager parentToolbarsMgr = UltraToolbarsManager.FromForm( parentForm );
							if ( null != parentToolbarsMgr )
							{
                                // The parent link is set only when both managers are mergeable.
                                // The parent is still told about the initializing child in either
                                // case.
                                if ( this.mdiMergeable && parentToolbarsMgr.MdiMergeable )
                                    this.mdiParentManager = parentToolbarsMgr;

								// Notify the mdi parent manager as to which mdi child manager is being initialized.
								//
								parentToolbarsMgr.OnNewMdiChildInitializing( this, form.Parent.Handle );
							}
						}
					}
				}
				catch
				{
				}
			}
        }
        #endregion // OnFormParentChanged
        
        #region OnFormResize

		private void OnFormResize(object sender, System.EventArgs e)
		{
			this.ForceExitEditMode();
		}
        #endregion // OnFormResize

        #region OnFloatingToolbarFadeTimer

		private void OnFloatingToolbarFadeTimer(object sender, System.EventArgs e)
		{
            // The timer state is checked before every floating window is notified of the tick.
            CheckFloatingToolbarFadeTimerState( );
			this.NotifyFloatingWindowsOfToolbarFadeTimerChange();
		}
        #endregion //OnFloatingToolbarFadeTimer

			#endregion Non-Public Methods

		#endregion Methods
    }
}
