using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Reflection;



using System.Security;
using System.Security.Permissions;



using resources = Infragistics.Shared.Resources;
using Infragistics.Win.UltraWinToolbars.Design;
using System.Xml.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Manager class for UltraToolbar tools. 
	/// </summary>
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase

										, Infragistics.Shared.IUltraLicensedComponent

										, System.ComponentModel.ISupportInitialize

										, Infragistics.Win.UltraWinToolbars.IToolsCollectionOwner
										// 8/22/03 UWT395
										// Added ContextMenuUltra property removable through the IExtenderProvider interface
										// implementation on the UltraToolbarsManager.
										//
										, IExtenderProvider
										, IMessageFilter
										, IImageListProvider
										, IPopupItemProvider
	{
		#region Events
        
        #region AfterToolDropdown
        
        // 6/12/04
        // Exposed AfterToolDropdown event for the ListTool tools.
        //
		/// <summary>
		/// Occurs after a drop down tool is dropped
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolDropdown") ]
		public event ToolDropdownEventHandler AfterToolDropdown
		{
			add
			{
				// All events are stored in the shared Events list under their own keys, so a
				// manager only pays for the handlers actually attached.
				this.Events.AddHandler( EVENT_AFTERTOOLDROPDOWN, value );
			}

			remove
			{
				this.Events.RemoveHandler( EVENT_AFTERTOOLDROPDOWN, value );
			}
		}
        
        #endregion // AfterToolDropdown
            
		#region AfterToolbarReset

		/// <summary>
		/// Occurs after a toolbar has been reset after it was moved to the list of available toolbars.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_AfterToolbarReset") ]
		public event ToolbarEventHandler AfterToolbarReset
		{
			add
			{
				this.Events.AddHandler( EVENT_AFTERTOOLBARRESET, value );
			}

			remove
			{
				this.Events.RemoveHandler( EVENT_AFTERTOOLBARRESET, value );
			}
		}

		#endregion // AfterToolbarReset

		#region BeforeComponentReset

		/// <summary>
		/// Occurs before the ResetCustomizations is called which resets the entire ToolbarsManager including the visibility of its tools.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_BeforeComponentReset") ]
		public event System.ComponentModel.CancelEventHandler BeforeComponentReset
		{
			add
			{
				this.Events.AddHandler( EVENT_BEFORECOMPONENTRESET, value );
			}

			remove
			{
				this.Events.RemoveHandler( EVENT_BEFORECOMPONENTRESET, value );
			}
		}

		#endregion // BeforeComponentReset

		#region BeforeDisplayCustomizeDialog

		/// <summary>
		/// Occurs before the customize dialog is displayed in response to the user wanting to customize the toolbars.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_BeforeDisplayCustomizeDialog") ]
		public event BeforeDisplayCustomizeDialogEventHandler BeforeDisplayCustomizeDialog
		{
			add
			{
				this.Events.AddHandler( EVENT_BEFOREDISPLAYCUSTOMIZEDIALOG, value );
			}

			remove
			{
				this.Events.RemoveHandler( EVENT_BEFOREDISPLAYCUSTOMIZEDIALOG, value );
			}
		}

		#endregion // BeforeDisplayCustomizeDialog

		#region BeforeDisplayMoreItemsDialog
		
		// 12/17/03 - Page Menus/Navigation Bar/Outlook Toolbar
		//
		/// <summary>
		/// Occurs before the drop-down for the MoreTool is displayed. You can cancel this event to prevent the drop-down from being shown.
		/// </summary>
		[ LocalizedDescription( "LD_UltraToolbarsManager_E_BeforeDisplayMoreItemsDialog" ) ]
		public event CancelableToolEventHandler BeforeDisplayMoreItemsDialog
		{
			add
			{
				this.Events.AddHandler( EVENT_BEFOREDISPLAYMOREITEMSDIALOG, value );
			}

			remove
			{
				this.Events.RemoveHandler( EVENT_BEFOREDISPLAYMOREITEMSDIALOG, value );
			}
		}

		#endregion // BeforeDisplayMoreItemsDialog

        #region BeforeShortcutKeyProcessed

        /// <summary>
        /// Occurs before the ShortcutKeyProcessed event.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbarsManager_E_BeforeShortcutKeyProcessed")]
        public event BeforeShortcutKeyProcessedEventHandler BeforeShortcutKeyProcessed
        {
            add
            {
                this.Events.AddHandler(EVENT_BEFORESHORTCUTKEYPROCESSED, value);
            }

            remove
            {
                this.Events.RemoveHandler(EVENT_BEFORESHORTCUTKEYPROCESSED, value);
            }
        }

        #endregion //BeforeShortcutKeyProcessed

        #region BeforeToolActivate

        // 5/9/03 UWT75
        // Added BeforeToolActivate event to allow the user the opportunity to cancel
        // the activation of a tool.
        //
		/// <summary>
		/// Occurs before a tool is activated. This event can be cancelled by setting the <see cref="CancelableToolEventArgs.Cancel"/> to true.
		/// </summary>
		/// <remarks>
		/// <para class="note"><B>Note:</b> To cancel the event in Visual Basic, set the e parameter's Cancel member to True. </para>
		/// <para class="note"><B>Note:</b> This event is fired for tools only that are currently visible. For instance, if a tool
		/// is on a dock area which is hidden, then this event for the tool will not be fired.</para>
		/// </remarks>
        [ LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolActivate") ]
        public event CancelableToolEventHandler BeforeToolActivate
        {
            add
            {
                this.Events.AddHandler( EVENT_BEFORETOOLACTIVATE, value );
            }

            remove
            {
                this.Events.RemoveHandler( EVENT_BEFORETOOLACTIVATE, value );
            }
        }

        #endregion // BeforeToolActivate

        #region BeforeToolbarListDropdown

        /// <summary>
        /// Occurs before the drop down list of toolbars which are available for reset is displayed.
        /// It is fired only when the ToobarSettings.UseToolbarListDropdownMenu setting is enabled.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolbarListDropdown")]
        public event BeforeToolbarListDropdownEventHandler BeforeToolbarListDropdown
        {
            add
            {
                this.Events.AddHandler(EVENT_BEFORETOOLBARLISTDROPDOWN, value);
            }

            remove
            {
                this.Events.RemoveHandler(EVENT_BEFORETOOLBARLISTDROPDOWN, value);
            }
        }

        #endregion // BeforeToolbarListDropdown

        #region BeforeToolbarReset

        /// <summary>
        /// Occurs before a toolbar has been reset after it was moved to the list of available toolbars.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolbarReset")]
        public event CancelableToolbarEventHandler BeforeToolbarReset
        {
            add
            {
                this.Events.AddHandler(EVENT_BEFORETOOLBARRESET, value);
            }

            remove
            {
                this.Events.RemoveHandler(EVENT_BEFORETOOLBARRESET, value);
            }
        }

        #endregion // BeforeToolbarReset

        #region BeforeToolDropdown

        /// <summary>
        /// Occurs before a drop down tool is dropped
        /// </summary>
        [LocalizedDescription("LD_UltraToolbarsManager_E_BeforeToolDropdown")]
        public event BeforeToolDropdownEventHandler BeforeToolDropdown
        {
            add
            {
                this.Events.AddHandler(EVENT_BEFORETOOLDROPDOWN, value);
            }

            remove
            {
                this.Events.RemoveHandler(EVENT_BEFORETOOLDROPDOWN, value);
            }
        }

        #endregion // BeforeToolDropdown

        #region TearawayToolbarCreated

        /// <summary>
        /// Event is fired after a toolbar is un-docked, that is when the toolbar is moved off a dock area, to an independent floating window.
        /// </summary>
        [ LocalizedDescription("LD_UltraToolbarsManager_E_TearawayToolbarCreated") ]
		public event TearawayToolbarCreatedEventHandler TearawayToolbarCreated
		{
			add
			{
				this.Events.AddHandler( EVENT_TEARAWAYTOOLBARCREATED, value );
			}

			remove
			{
				this.Events.RemoveHandler( EVENT_TEARAWAYTOOLBARCREATED, value );
			}
		}

		#endregion // TearawayToolbarCreated

		#region ToolbarModified

		/// <summary>
		/// Event is fired when a toolbar that was previously reset has been edited.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolbarModified") ]
		public event ToolbarModifiedEventHandler ToolbarModified
		{
			add
			{
				this.Events.AddHandler( EVENT_TOOLBARMODIFIED, value );
			}

			remove
			{
				this.Events.RemoveHandler( EVENT_TOOLBARMODIFIED, value );
			}
		}

		#endregion // ToolbarModified

		#region ToolClick

		/// <summary>
		/// Occurs when a tool is clicked.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolClick") ]
		public event ToolClickEventHandler ToolClick
		{
			add
			{
				this.Events.AddHandler( EVENT_TOOLCLICK, value );
			}

			remove
			{
				this.Events.RemoveHandler( EVENT_TOOLCLICK, value );
			}
		}

		#endregion // ToolClick

		#region ToolDoubleClick

		/// <summary>
		/// Occurs when a tool is double-clicked.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolDoubleClick") ]
		public event ToolEventHandler ToolDoubleClick
		{
			add
			{
				this.Events.AddHandler( EVENT_TOOLDOUBLECLICK, value );
			}

			remove
			{
				this.Events.RemoveHandler( EVENT_TOOLDOUBLECLICK, value );
			}
		}

		#endregion // ToolDoubleClick

		#region ToolKeyDown

		/// <summary>
		/// Occurs when a key is pressed at the time the focus is on a tool.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolKeyDown") ]
		public event ToolKeyEventHandler ToolKeyDown
		{
			add
			{
				this.Events.AddHandler( EVENT_TOOLKEYDOWN, value );
			}

			remove
			{
				this.Events.RemoveHandler( EVENT_TOOLKEYDOWN, value );
			}
		}

		#endregion // ToolKeyDown

		#region ToolKeyPress

		/// <summary>
		/// Occurs when a key is pressed at the time the focus is on a tool.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolKeyPress") ]
		public event ToolKeyPressEventHandler ToolKeyPress
		{
			add
			{
				this.Events.AddHandler( EVENT_TOOLKEYPRESS, value );
			}

			remove
			{
				this.Events.RemoveHandler( EVENT_TOOLKEYPRESS, value );
			}
		}

		#endregion // ToolKeyPress

		#region ToolKeyUp

		/// <summary>
		/// Occurs when a key is released at the time the focus is on a tool.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_E_ToolKeyUp") ]
		public event ToolKeyEventHandler ToolKeyUp
		{
			add
			{
				this.Events.AddHandler( EVENT_TOOLKEYUP, value );
			}

			remove
			{
				this.Events.RemoveHandler( EVENT_TOOLKEYUP, value );
			}
		}

        #endregion //ToolKeyUp

        #region ToolValueChanged

        /// <summary>
        /// Event is fired when a tool value changes.
        /// </summary>
        [LocalizedDescription("LD_UltraToolbarsManager_E_ToolValueChanged")]
        public event ToolEventHandler ToolValueChanged
        {
            add
            {
                this.Events.AddHandler(EVENT_TOOLVALUECHANGED, value);
            }

            remove
            {
                this.Events.RemoveHandler(EVENT_TOOLVALUECHANGED, value);
            }
        }
        #endregion //ToolValueChanged

		#endregion // Events

        #region About

        /// <summary>
        /// Displays the About dialog box.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        [Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
        [DesignOnly(true)]
        [LocalizedCategory("LC_Design")]
        [LocalizedDescription("LD_UltraToolbarsManager_P_About")]
        [ParenthesizePropertyName(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object About
        {
            get
            {
                // This always returns null. The property exists only so the designer can show the
                // About editor.
                return null;
            }
        }

        #endregion //About
        
		#region Infrastructure

		#region License

		private Infragistics.Shared.UltraLicense license = null;
		/// <summary>
		/// This is an explicit interface implementation, so the license is reachable only through
		/// IUltraLicensedComponent.
		/// </summary>
		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License { get { return this.license; } }

		#endregion // License

		// 4/6/04 - UWT754
		// Overrode ChangeControlsEnabledState method so we can update the item appearances
		// in individual managers when the control is enabled/disabled.
		//
		/// <summary>
		/// Called when the ControlsEnabled state changes.
		/// </summary>
		protected override void ChangeControlsEnabledState( )
		{
			// The enabled state is passed on to the associated objects so their item appearances
			// follow the control.
			this.SyncAssociatedObjectsEnabledState( );
		}

		// 11/17/04
		// Overrode ChangeControlsVisibleState method so we can update the item appearances
		// in individual managers when the control is shown/hidden.
		//
		/// <summary>
		/// Called when the ControlsVisible state changes.
		/// </summary>
		protected override void ChangeControlsVisibleState( )
		{
			// The visible state is passed on to the associated objects in the same way as the
			// enabled state.
			this.SyncAssociatedObjectsVisibleState( );
		}
		
		/// <summary>
		/// Called to recompute the rectangles and/or offscreen rectangles.
		/// </summary>
		protected override void DirtyChildElements()
		{
			this.DirtyChildElements( true );
		}

		// 10/25/03 - Optimizations
		// Added an overload of DirtyChildElements that takes in a parameter indicating whether
		// it should delegate to the mdi parent manager if this manager is mdi merged.
		// 
		private bool isInDirtyChildElements = false;
		private void DirtyChildElements( bool delegateToMdiParent )
		{
			// A manager that is MDI merged shows its tools through the parent manager's toolbars.
			// Dirtying only this manager's own elements would leave the merged display stale, so
			// the work goes to the parent. The parameterless overload always passes true. Calling
			// with false is how the parent side can dirty a merged child's own elements without
			// bouncing straight back to itself.
			if ( delegateToMdiParent && null != this.MdiParentManager && this.IsMdiMerged )
			{
				this.MdiParentManager.DirtyChildElements( );
				return;
			}

			// Re-entrancy guard. Dirtying a dock area or popup can call back into this method, and
			// without the flag that would recurse without end. The flag is cleared in the finally
			// block, so an early return or an exception never leaves it set.
			if ( this.isInDirtyChildElements )
				return;

			this.isInDirtyChildElements = true;
			try
			{
				// This return is inside the try, so the finally still resets
				// isInDirtyChildElements. With no container there are no dock areas to walk. While
				// updating, EndUpdate dirties everything once updating is finished.
				if ( null == this.dockWithinContainer || this.IsUpdating )
					return;

				for ( int i = 0; i < this.dockAreas.Length; i++ )
				{
					if ( null != this.dockAreas[i] )
						this.dockAreas[i].DirtyChildElements();
				}

				if ( null != this.floatingWindows )
				{
					foreach ( FloatingToolbarWindowBase floatingWindow in this.floatingWindows )
						floatingWindow.DirtyChildElements();
				}

				// 1/19/04 UWT618
				// Popup control dropdowns are not recalculated. Do that here.
				// 
				// ----------------------------------------------------------------------------------
				foreach ( PopupControlBase popup in this.PopupControls )
				{
					if ( null != popup && null != popup.ControlElement )
					{
						// 2/11/05 BR02060
						// Also recompute the dropdown rects because we don't do that when a button
						// is paint dirty rect is invalidated without dirtying the toolbars and tools.
						//
						popup.MenuAgent.RecalculateDropdownSize( );

						popup.ControlElement.DirtyChildElements( );

						// 2/18/04 UWT669
						// Menu controls that are used with menu tools have a dock area as their child so
						// the menu tools can be docked in those dock areas. Recurse into the dock area
						// to dirty its child elements.
						//
						if ( popup.Controls.Count > 0 &&
							popup.Controls[ 0 ].GetType() == typeof( UltraToolbarsDockArea ) )
							( (UltraToolbarsDockArea)popup.Controls[0] ).ControlElement.DirtyChildElements( );
					}
				}
				// ----------------------------------------------------------------------------------
				
			}
			finally
			{
				this.isInDirtyChildElements = false;
			}
		}

		/// <summary>
		/// Overridden. Releases the form hooks and the resources held by the manager.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// 1/27/05 BR01791
				// Dispose the close up manager as the toolbars manager is being disposed.
				//
				this.DropdownCloseupManager.Dispose( );

				// The timer is stopped and its Tick handler removed before disposal, so a tick
				// already queued cannot call back into a manager that is being torn down.
				if ( null != this.floatingToolbarFadeTimer )
				{
					this.floatingToolbarFadeTimer.Enabled = false;
					this.floatingToolbarFadeTimer.Tick -= new EventHandler( this.OnFloatingToolbarFadeTimer );
					this.floatingToolbarFadeTimer.Dispose( );
					this.floatingToolbarFadeTimer = null;
				}

				// The non-managed active MDI child reference is cleared so the manager no longer
				// keeps that form alive or hooked.
				this.SetNonManagedActiveMdiChildForm( null );
				
				// 4/12/05
				// Remove the message filter if one was registered.
				//
				this.RemoveMessageFilter( );

				// Deactivating the MDI subclassers needs unmanaged code permission, which is
				// asserted here. Any failure is swallowed so the rest of the cleanup still runs.
				try
				{
					SecurityPermission sp = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
					sp.Assert( );

					// 9/27/06 BR16234
					// The code for deactivating mdi client is in DeactivateMdiSubClassers method of
					// the base class. That takes into account ultra mdi clients too. We need to deactivate ultra
					// mdi clients as well since they subscribe to Form events like the UltraToolbarsManager
					// itself.
					// 
					this.DeactivateMdiSubClassers( );

					CodeAccessPermission.RevertAssert( );
				}
				catch ( Exception ) { }

				// Unhooking user preference change notifications needs window permission, which is
				// asserted here. Failures are ignored for the same reason.
				try
				{
					UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );

					uiPermission.Assert( );

					this.DisposeUserPrefChanged( );
					
					CodeAccessPermission.RevertAssert( );
				}
				catch { }
				
                // 4/12/05
                // Clear out the context menu struct which contains cached context menus.
                //
                if ( null != this.contextMenuUltras )
                {
                    foreach ( DictionaryEntry entry in this.contextMenuUltras )
                    {
						ContextMenuUltraData data = entry.Value as ContextMenuUltraData;
                        // Entries without data or without a menu are skipped. Each cached menu has
                        // its Popup handler detached before disposal, and the table is then
                        // dropped entirely.
                        if ( null != data && null != data.Menu )
                        {
                            data.Menu.Popup -= new EventHandler( this.OnContextMenuPopup );
                            data.Menu.Dispose( );
                        }
                    }

                    this.contextMenuUltras.Clear( );
                    this.contextMenuUltras = null;
                }

				if ( null != this.toolbarListMenuAgent )
				{
					this.toolbarListMenuAgent.Dispose( );
					this.toolbarListMenuAgent = null;
				}

				// The bitmap cache is cleared before the editors and tooltips are released. The
				// true argument is passed through unchanged.
				this.ClearBitmapCache( true );
				
				if ( null != this.textEditor )
				{
					// Editor events are unhooked before each editor is disposed, so disposal
					// cannot raise events into this manager.
					this.UnhookEditorEvents( this.textEditor );
					this.textEditor.Dispose( );
					this.textEditor = null;
				}

				if ( null != this.editorWithCombo )
				{
					this.UnhookEditorEvents( this.editorWithCombo );
					this.editorWithCombo.Dispose( );
					this.editorWithCombo = null;
				}

				if ( null != this.fontEditor )
				{
					this.UnhookEditorEvents( this.fontEditor );
					this.fontEditor.Dispose( );
					this.fontEditor = null;
				}

				if ( null != this.toolTip )
				{
					this.toolTip.Dispose( );
					this.toolTip = null;
				}

				if ( null != this.toolTipDisplayModeDelayTimer )
				{
					this.toolTipDisplayModeDelayTimer.Enabled = false;
					this.toolTipDisplayModeDelayTimer.Tick -= new EventHandler( this.ToolTipDisplayModeDelayTimerExpired );
					this.toolTipDisplayModeDelayTimer.Dispose( );
					this.toolTipDisplayModeDelayTimer = null;
				}
				
				// Form and component change hooks are removed before the dock container is
				// unregistered and dropped.
				this.UnhookFormEvents( );

				this.UnhookComponentChangeService( );

				// dockWithinContainer is nulled after it is unregistered. From then on
				// DirtyChildElements and InvalidateControls return early.
				if ( null != this.dockWithinContainer )
				{
					this.UnregisterDockWithinContainer( );					
					this.dockWithinContainer = null;
				}

                // 1/10/06 BR08286
                // Destroy floating toolbar windows here.
                // 
                this.DestroyFloatingWindows( );

				if ( null != this.customizeToolCopyCursor )
				{
					this.customizeToolCopyCursor.Dispose( );
					this.customizeToolCopyCursor = null;
				}

				if ( null != this.customizeToolMoveCursor )
				{
					this.customizeToolMoveCursor.Dispose( );
					this.customizeToolMoveCursor = null;
				}

				if ( null != this.customizeToolNoDropCursor )
				{
					this.customizeToolNoDropCursor.Dispose( );
					this.customizeToolNoDropCursor = null;
				}

				if ( null != this.customizeToolResizeCursorEW )
				{
					this.customizeToolResizeCursorEW.Dispose( );
					this.customizeToolResizeCursorEW = null;
				}

				if ( null != this.customizeToolResizeCursorNS )
				{
					this.customizeToolResizeCursorNS.Dispose( );
					this.customizeToolResizeCursorNS = null;
				}

				if ( null != this.systemMenuImage )
				{
					this.systemMenuImage.Dispose( );
					this.systemMenuImage = null;
				}

				// The image is disposed before its stream is closed, because the image may still
				// read from the stream.
				if ( null != this.systemMenuImageStream )
				{
					this.systemMenuImageStream.Close( );
					this.systemMenuImageStream = null;
				}

				// 12/1/03 UWT722
				// As part of fixing this bug, hooked into the transaction close.
				// Unhook from it here.
				//
				if ( this.designerHostTransactionCloseHooked )
				{
					IDesignerHost host = this.DesignerHost;
					if ( null != host )
						host.TransactionClosed -= new DesignerTransactionCloseEventHandler( this.OnDesignerHostTransactionClose );
				}

				// 7/28/03 - fxcop
				// Implement Dispose(bool) in the ContainerControl derivative
				//
				XPThemes.ThemeChanged -= new EventHandler(this.OnThemeChanged);

				if ( null != this.menuExpandButton2003 )
				{
					this.menuExpandButton2003.Dispose( );
					this.menuExpandButton2003 = null;
				}
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Overridden. Calls the base EndUpdate and if updating is completed then dirties all the child elements.
		/// </summary>
		public override void EndUpdate()
		{
			base.EndUpdate();
			
			// EndUpdate dirties the elements on every call. While an outer update is still open,
			// DirtyChildElements sees IsUpdating and returns, so nested updates cost nothing until
			// the outermost one ends.
			this.DirtyChildElements();
		}

		/// <summary>
		/// Called to invalidate the controls.
		/// </summary>
		protected override void InvalidateControls( )
		{
			// With no container there are no dock areas. Floating windows are also skipped in that
			// case.
			if ( null == this.dockWithinContainer )
				return;

			for ( int i = 0; i < this.dockAreas.Length; i++ )
			{
				if ( null != this.dockAreas[i] )
					this.dockAreas[i].Invalidate();
			}
			
			if ( null != this.floatingWindows )
			{
				// Floating windows invalidate their own dock area, not the window itself.
				foreach ( FloatingToolbarWindowBase floatingWindow in this.floatingWindows )
					floatingWindow.DockArea.Invalidate();
			}
		}

		#endregion //Infrastructure

		#region Base Class Overrides

		#region OnMouseEnterElement
		
		
		/// <summary>
		/// Invoked when the mouse enters in an element.
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnMouseEnterElement(UIElementEventArgs e)
		{
            // 4/3/03 - Page Menus/Navigation Bar/Outlook Toolbar
			// Check to see if we can fire the event.
			//
			if ( ! this.EventManager.CanFireEvent( ToolbarEventIds.MouseEnterElement ) )
				return;

			this.EventManager.IncrementInProgress( ToolbarEventIds.MouseEnterElement );

			// Wrap it in a try-finally block so if an exception occurs we decrement
			// the counter.
			//
			try
			{
				base.OnMouseEnterElement(e);
			}
			catch (Exception)
			{
				// Decrement the event in progress.
				//
				this.EventManager.DecrementInProgress( ToolbarEventIds.MouseEnterElement );

				throw;
			}

			// Decrement the event in progress.
			//
			this.EventManager.DecrementInProgress( ToolbarEventIds.MouseEnterElement );
		}

		
		#endregion OnMouseEnterElement

		#region OnMouseLeaveElement
		
		
		/// <summary>
		/// Invoked when the mouse leaves an element.
		/// </summary>
		/// <param name="e">Event args</param>
		protected override void OnMouseLeaveElement(UIElementEventArgs e)
		{
            // 4/3/03 - Page Menus/Navigation Bar/Outlook Toolbar
			// Check to see if we can fire the event.
			//
			if ( ! this.EventManager.CanFireEvent( ToolbarEventIds.MouseLeaveElement ) )
				return;

			this.EventManager.IncrementInProgress( ToolbarEventIds.MouseLeaveElement );

			// Wrap it in a try-finally block so if an exception occurs we decrement
			// the counter.
			//
			try
			{
				base.OnMouseLeaveElement(e);
			}
			catch (Exception)
			{
				// Decrement the event in progress.
				//
				this.EventManager.DecrementInProgress( ToolbarEventIds.MouseLeaveElement );

				throw;
			}

			// Decrement the event in progress.
			//
			this.EventManager.DecrementInProgress( ToolbarEventIds.MouseLeaveElement );
		}

		
		#endregion // OnMouseLeaveElement

		#region OnPropertyChanged
		
		// 6/4/03 UWT586
		// Overrode Site and added OnManagedAddedAfterLoad so we can dirty elements in the ultra
		// winforms manager when the in-place editor is deactivated and Site get set to null.
		//
		/// <summary>
		/// The site of the tools manager. This is used to identify the tools manager when
		/// in design mode. Note that the tools manager must have been dropped on a form before it
		/// can be activated. Use this property to gain access to the tools manager at design time.
		/// </summary>
		public override ISite Site
		{
			get
			{
				return base.Site;
			}
			set
			{
				// When the site is removed, the designer services and the dock container
				// registration are released first, while base.Site still holds the old site.
				if ( null == value )
				{
					this.UnhookComponentChangeService( );

					this.UnregisterDockWithinContainer( );
				}

				base.Site = value;

                // 2/6/04
                // If the manager is added after the form has been loaded, then dock the speciifed form
                // in the manager.
                //
				if ( null != value && value.DesignMode )
				{
					IDesignerHost designerHost = value.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
					if ( null != designerHost && ! designerHost.Loading &&
						null != designerHost.Container && designerHost.Container.Components.Count > 0 )
					{
						ContainerControl containerControl = designerHost.Container.Components[0] as ContainerControl;
						if ( null != containerControl )
							containerControl.BeginInvoke( new MethodInvoker( this.OnManagerAddedAfterLoad ) );
					}
				}
			}
		}


		/// <summary>
		/// Invoked when any of the properties of the component is changed.
		/// </summary>
		/// <param name="e">PropertyChanged Event Args</param>
		protected override void OnPropertyChanged(Infragistics.Win.PropertyChangedEventArgs e)
		{
			// 4/16/02
			// Since this.NotifyPropChange sets source including to this,
			// we need to check for source being this.
			//
			if ( this == e.ChangeInfo.Source )
			{
				// Check what was changed.
				//
				if ( e.ChangeInfo.PropId is PropertyIds )
				{
					// The sequence counts property changes on this manager, and consumers can
					// compare it to see whether settings changed since they last looked. It wraps
					// back to 1 instead of overflowing. For example, at int.MaxValue - 1 the next
					// change sets it to 1, so after a wrap it never takes the value 0 or
					// int.MaxValue.
					if ( this.settingsSequence < int.MaxValue - 1 )
						this.settingsSequence += 1;
					else
						this.settingsSequence = 1;

					switch ( (PropertyIds)(e.ChangeInfo.PropId) )
					{
						case PropertyIds.Appearance:
						case PropertyIds.Enabled:
						case PropertyIds.GrabHandleStyle:
						case PropertyIds.Style:
						case PropertyIds.LockToolbars:
						case PropertyIds.ShowQuickCustomizeButton:
						case PropertyIds.UseLargeImagesOnToolbar:
						case PropertyIds.ImageTransparentColor:
						case PropertyIds.ToolbarSettings:
						case PropertyIds.DockAreaAppearance:
						case PropertyIds.DockAreaVerticalAppearance:
							// Edit mode is left before the elements are dirtied. Otherwise an
							// in-place editor could stay open over a tool whose layout or look has
							// just changed.
							this.ForceExitEditMode( );
							this.DirtyChildElements( );
							break;
					}
				}
                // 8/30/04 - UltraControlPropId
                // When Enabled changes, we need to dirty the elements in the winforms
                // manager.
                //
                else if (e.ChangeInfo.PropId is UltraControlPropIds)
                {
                    this.DirtyChildElements( );
                }
			}
        
			// The base handler runs for every change, including changes whose source is a
			// sub-object, after the local handling above.
			base.OnPropertyChanged(e);
		}

		#endregion OnPropertyChanged
		#endregion Base Class Overrides

		#region Properties

		#region Public Properties

		
		#region ActiveMdiChildManager

		/// <summary>
		/// Returns or sets the UltraToolbarsManager assocaited with the active MDI child form.
		/// </summary>
		/// <remarks>
		/// By default, this property uses standard .NET MdiParent/ActiveMdiChild property to determine
		/// the active UltraToolbarsManager. Sometimes it might be appropriate to have a derived
		/// Form class that takes advantage of this property to implement proper handling of
		/// MDI children UltraToolbarsManager tool merging.
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public UltraToolbarsManager ActiveMdiChildManager
		{
			get
			{
				return this.activeMdiChildManager;
			}
			set
			{
				// A manager cannot be its own active MDI child manager, and neither side may be
				// MdiMergeable. A mergeable manager is the child in a merge, never the parent.
				if ( value == this )
					throw new InvalidOperationException( Shared.SR.GetString("LE_V2_Exception_119" ) );

				if ( this.mdiMergeable )
					throw new InvalidOperationException( Shared.SR.GetString("LE_V2_Exception_118" ) );

				if ( null != value && value.MdiMergeable )
					throw new InvalidOperationException( Shared.SR.GetString("LE_V2_Exception_118" ) );

				// Redraw is switched off while the merge changes, so intermediate states are not
				// painted. The finally turns it back on even if the set throws.
				this.SetRedraw( false );

				try
				{
					UltraToolbarsManager oldManager = this.activeMdiChildManager;

					this.InternalSetActiveMdiChildManager( value, false );

					if ( null != oldManager )
					{
						// The old child is detached only if it still points at this manager as its
						// parent. If it has already moved to another parent, that link is left
						// alone. The old child is always re-dirtied, because its tools may move
						// back onto its own toolbars.
						if ( oldManager.MdiParentManager == this )
							oldManager.InternalSetMdiParentManager( null );

						oldManager.DirtyAllElements( );
					}
				}
				finally
				{
					this.SetRedraw( true );
				}
			}
		}

		#endregion // ActiveMdiChildManager

		#region ActiveTool

		/// <summary>
		/// The currently active tool returned as a ToolBase.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public ToolBase ActiveTool
		{
			get 
			{
				// v7.2 - Document Preview
				// If we are an MditMerge child control, then return the ActiveTool
				// from the parent toolbars manager.
				//
				if( this.MdiParentManager != null && this.IsMdiMerged )
					return this.MdiParentManager.ActiveTool;

				return this.activeTool; 
			}
			set
			{
				// v7.2 - Document Preview
				// If we are an MditMerge child control, then set the ActiveTool
				// on the parent toolbars manager.
				//
				if( this.MdiParentManager != null && this.IsMdiMerged )
				{
					this.MdiParentManager.ActiveTool = value;
					return;
				}

				// Assigning the tool that is already active does nothing. No validation runs and
				// no activation is repeated.
				if ( this.activeTool != value )
				{
					if ( null != value )
					{
						// 3/21/05 - NAS 5.2 Extender Provider
						// If the tool is attached to another tool, then set that tool
						// instead.
						//
						if ( null != value.AttachedParentTool &&
							value.AttachedParentTool.ToolbarsManager == this )
						{
							this.ActiveTool = value.AttachedParentTool;
							return;
						}

						// Preconditions for a non-null tool: it is owned by this manager, it is an
						// instance rather than a root tool, and it currently has a UI element,
						// meaning it is displayed. Setting null skips every check and clears the
						// active tool.
						if ( value.ToolbarsManager != this )					
							throw new ArgumentException( Shared.SR.GetString("LE_V2_Exception_96" ) );

						if ( value.IsRootTool || null == value.InstanceProps )					
							throw new ArgumentException( Shared.SR.GetString("LE_V2_Exception_114" ) );

						if ( null == value.UIElement )
							throw new ArgumentException( Shared.SR.GetString("LE_V2_Exception_50" ) );

						// Capture is kept only when the new tool sits on the toolbar that already
						// holds it. Activating a tool on any other toolbar drops the captured
						// toolbar reference.
						if ( value.OwningToolbar != this.toolbarWithCapture )
							this.toolbarWithCapture = null;
					}

					// The second argument is true only when a tool is being activated rather than
					// cleared.
					this.InternalSetActiveTool( value, null != value, true );
				}
			}
		}

		#endregion //ActiveTool
		
		#region AlwaysShowFullMenus

		/// <summary>
		/// To always show the full menus or after the delay specified by the PopupItemFadeDelay property, specify whether to just show items which the user has recently used.
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_UltraToolbarsManager_P_AlwaysShowFullMenus") ]
		public bool AlwaysShowFullMenus
		{
			get
			{
				return this.alwaysShowFullMenus;
			}
			set
			{
				if ( value != this.alwaysShowFullMenus )
				{
					this.alwaysShowFullMenus = value;
					this.NotifyPropChange( PropertyIds.AlwaysShowFullMenus );
				}
			}
		}

		/// <summary>
		/// Returns true when AlwaysShowFullMenus differs from its default, false.
		/// </summary>
		protected bool ShouldSerializeAlwaysShowFullMenus()
		{
			return this.alwaysShowFullMenus;
		}

		/// <summary>
		/// Resets the AlwaysShowFullMenus property to its default value by clearing its value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetAlwaysShowFullMenus( )
		{
			// false is the default that ShouldSerialize and Reset assume for this property.
			this.AlwaysShowFullMenus = false;
		}

		#endregion // AlwaysShowFullMenus
		

		#region Appearance

		/// <summary>
		/// The default appearance of the toolbars and tools.
		/// </summary>
		[LocalizedDescription( "LD_UltraToolbarsManager_P_Appearance" )]
		[LocalizedCategory( "LC_Appearance" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The holder's collection is refreshed on every read. The Appearances setter can
				// swap or clear the collection, and without this refresh the holder would resolve
				// names against a stale collection.
				this.appearanceHolder.Collection = this.Appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// The set proceeds when there is no holder, when the holder has no appearance, or
				// when the value differs. This means assigning null to an empty holder still goes
				// through and raises the change notification.
				if ( null == this.appearanceHolder || ! this.appearanceHolder.HasAppearance 
					|| value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder( );
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Collection = this.Appearances;

					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns whether the Appearance property holds a non-default value.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasAppearance
		{
			get
			{
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns whether the Appearance property should be serialized.
		/// </summary>
		/// <returns>True if the appearance holder exists and needs to be persisted; otherwise false</returns>
		protected bool ShouldSerializeAppearance( )
		{
			// HasAppearance is checked first so appearanceHolder is never dereferenced when null.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the Appearance property to its default value by clearing its value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetAppearance( )
		{
			// Nothing is reset and no notification is raised when no appearance was set.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion // Appearance
		
		#region Appearances

		/// <summary>
		/// Collection of named appearances that can be reused.
		/// </summary>
		[ LocalizedDescription("LD_UltraToolbarsManager_P_Appearances") ]
		[ LocalizedCategory("LC_Appearance") ] 
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public AppearancesCollection Appearances
		{
			get
			{
				// Create an AppearancesCollection object the first time this property is called.
				//
				if ( null == this.appearances )
				{
					// The collection is created on first read, so this getter never returns null.
					// A reset only drops the collection, and the next read creates a new, empty
					// one.
					this.appearances = new AppearancesCollection( this );
					this.appearances.SubObjectPropChanged +=new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
                
				// Return the AppearancesCollection object. It is never null, so this will reference the AppearancesCollection always. 
				//
				return this.appearances;
			}
			set
            {
                if ( value != this.appearances )
                {
                    // The old collection's handler is removed before the new one is wired up.
                    // Otherwise changes in a discarded collection would still reach this manager.
                    if ( null != this.appearances )
                        this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                    this.appearances = value;

                    if ( null != this.appearances )
                        this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
            }
        }

		/// <summary>
		/// Returns whether the Appearances property should be serialized.
		/// </summary>
		/// <returns>True if the appearances exist and need to be persisted; otherwise false</returns>
		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeAppearances( ) 
		{
			// An empty collection is not persisted, the same as a missing one.
			if ( null != this.appearances && this.appearances.Count > 0 )
				return true;

			return false;
		}

		/// <summary>
		/// Resets the Appearances property by clearing its collection.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never )]
		public virtual void ResetAppearances( ) 
		{
			if ( null != this.appearances )
			{
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				// No property change notification is raised here. The appearance holders pick up
				// the newly created collection on their next read.
				this.appearances = null;
			}
		}

		#endregion //Appearances

        #region DockAreaAppearance
		
		/// <summary>
		/// The default appearance of the dock areas for toolbars. Applies to docked toolbars only and can be overridden by the DockArea.Appearance property.
		/// </summary>
		/// <remarks>
		/// <p class="body">As in the RowAppearance but for dock areas.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_UltraToolbarsManager_P_DockAreaAppearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		public AppearanceBase DockAreaAppearance
		{
			get
			{
				if ( null == this.dockAreaAppearanceHolder )
				{
					this.dockAreaAppearanceHolder = new AppearanceHolder( );
					this.dockAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.dockAreaAppearanceHolder.Collection = this.Appearances;

				return this.dockAreaAppearanceHolder.Appearance;
			}
			set
			{
				// Same rule as the Appearance setter: a holder that is missing or empty always
				// accepts the value and notifies.
				if ( null == this.dockAreaAppearanceHolder || ! this.dockAreaAppearanceHolder.HasAppearance 
					|| value != this.dockAreaAppearanceHolder.Appearance )
				{
					if ( null == this.dockAreaAppearanceHolder )
					{
						this.dockAreaAppearanceHolder = new AppearanceHolder( );
						this.dockAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					// The holder is bound to the current Appearances collection before the value
					// is assigned, so a named appearance resolves against the right collection.
					this.dockAreaAppearanceHolder.Collection = this.Appearances;

					this.dockAreaAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.DockAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Returns whether the DockAreaAppearance property holds a non-default value.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public bool HasDockAreaAppearance
		{
			get
			{
				return null != this.dockAreaAppearanceHolder && this.dockAreaAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns whether the DockAreaAppearance property should be serialized.
		/// </summary>
		/// <returns>True if the appearance holder exists and needs to be persisted; otherwise false</returns>
		protected bool ShouldSerializeDockAreaAppearance( )
		{
			return this.HasDockAreaAppearance && this.dockAreaAppearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the DockAreaAppearance property to its default value by clearing its value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetDockAreaAppearance( )
		{
			// Nothing is reset and no notification is raised when no dock area appearance was set.
			if ( this.HasDockAreaAppearance )
			{
				this.dockAreaAppearanceHolder.Reset(  );
				this.NotifyPropChange( PropertyIds.DockAreaAppearance );
			}
		}

		#endregion // DockAreaAppearance

		#endregion //Public Properties
		#endregion //Properties
	}

}
