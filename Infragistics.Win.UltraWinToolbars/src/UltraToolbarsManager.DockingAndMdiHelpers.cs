using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using Microsoft.Win32;
using System.Collections;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Imaging;
using Design = Infragistics.Win.UltraWinToolbars.Design;
using System.Runtime.CompilerServices;
using Infragistics.Win.UltraWinDock;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A component which provides a menu and docking UI for a collection of toolbars and tools.
	/// </summary>
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase, 
                                        Infragistics.Shared.IUltraLicensedComponent, 
                                        ISupportInitialize, 
                                        IToolsCollectionOwner, 
                                        IExtenderProvider,
                                        System.Windows.Forms.IMessageFilter,
                                        IImageListProvider,
                                        IPopupItemProvider		
	{
        #region RefreshStatusBar

        /// <summary>
        /// Updates the status bar based on the currently active tool.
        /// </summary>
        private void RefreshStatusBar()
        {
            if (IsDesignMode)
                return;

            if (this.DockWithinContainer == null)
                return;

            bool autoSense = false;
            string text = null;

            if (this.Customizing)
                text = string.Empty;
            else if (this.ActiveTool != null)
                text = this.ActiveTool.ToolTipTextResolved;
            else
                autoSense = true;

            // Every IStatusBar child of the container is updated. Auto-sense is on only when there
            // is no tool text to show, and customizing blanks the text.
            foreach (Control ctl in this.DockWithinContainer.Controls)
            {
                IStatusBar statusBar = ctl as IStatusBar;

                if (statusBar != null)
                {
                    statusBar.AutoSense = autoSense;

                    if (!autoSense)
                        statusBar.StatusText = text;
                }
            }
        }

        #endregion //RefreshStatusBar

        #region RemoveToolbarFromDockArea

        internal void RemoveToolbarFromDockArea( UltraToolbar toolbar )
		{
			if ( toolbar.DockedPosition == DockedPosition.Floating )
			{
				FloatingToolbarWindowBase floatingWindow = this.GetFloatingWindow( toolbar );

				if ( null != floatingWindow )
				{
					// While the toolbar is being dragged, the floating window is only hidden and
					// its controls reparented, so the drag can carry on. Otherwise the window's
					// location and size are saved to the toolbar before the window is destroyed.
					if ( this.IsToolbarBeingDragged( toolbar ) )
					{
						floatingWindow.DockArea.ReparentContainedControls( toolbar, false );

						try
						{
							// Moves activation back to the owner form before the active floating
							// window is hidden. If the check throws, activation is still forced.
							if ( floatingWindow == Form.ActiveForm )
								this.ActivateForm();
						}
						catch
						{
							this.ActivateForm();
						}						
						
						floatingWindow.Hide();
					}
					else
					{
						// Put the toolbar back in the location and size it was in while in the dock area
						toolbar.InternalSetFloatingLocation( floatingWindow.Location );
						toolbar.InternalSetFloatingSize( floatingWindow.DockArea.Size );

						floatingWindow.DockArea.RemoveToolbar( toolbar );

						floatingWindow.Close();
						floatingWindow.Dispose();
					}
				}


				return;
			}
            
            
            // A DockedPosition value other than Floating indexes the four-slot dockAreas array
            // directly. A null slot means that area was never created.
            int dockAreaIndex = (int)toolbar.DockedPosition;
            
            if ( null == this.dockAreas[ dockAreaIndex ] )
                return;

            this.dockAreas[ dockAreaIndex ].RemoveToolbar( toolbar );
        }

        #endregion //RemoveToolbarFromDockArea

		#region ReparentControl
		/// <summary>
		/// Removes or reparents a control contained in a tool to or from the owning UltraToolbarsManager's form. 
		/// </summary>
		/// <param name="control">Control which is reparented.</param>
		/// <param name="newParent">Control's new parent. If this argument is null, the control is removed from the owning UltraToolbarsManager's form.</param>
		/// <param name="rootTool">Tool which contains the control.</param>
		internal void ReparentControl(Control control, Control newParent, ToolBase rootTool )
		{
			if ( this.DesignMode )
				return;			

			// A null newParent means "remove": the control is hidden and parked on the manager's
			// form. Otherwise it is shown under the new parent.
			bool visibleChange = null != newParent;
			
			try
			{
				// The assert grants SafeTopLevelWindows UI permission for the reparenting calls.
				// Any exception in the whole operation is swallowed.
				new UIPermission( UIPermissionWindow.SafeTopLevelWindows ).Assert();

				Control controlParent = control.Parent;

				// If the control's parent is already set to the new parent, don't reparent it.
				if ( controlParent == newParent )
					return;

				if ( !visibleChange )
					control.Visible = false;

				if ( null != controlParent )
				{
					Form form = controlParent.FindForm();

					// Focus moves off the control or its descendants before removal, so the form
					// does not keep an ActiveControl that is no longer its child.
					if ( null != form )
						if ( form.ActiveControl == control || control.Contains( form.ActiveControl ) )
							try { form.ActiveControl = control.Parent; } catch {}

					controlParent.Controls.Remove( control );							
				}

				if ( !visibleChange )
				{
					control.Visible = false;
					newParent = rootTool.UnderlyingTool.ToolbarsManager.FindForm();
				}

				if ( null != newParent)
				{		
					// Layout on the parent and its form is suspended around the add, and resumed
					// without a layout pass, to avoid resizing twice.
					if ( visibleChange )
						newParent.SuspendLayout();
                    
					Form form = newParent.FindForm();

					if ( visibleChange && null != form )
						form.SuspendLayout();

					control.Dock = DockStyle.None;
					
					// Ensure toolbar has a window handle so that the resize events are postponed
					// until it has already created it's window. We don't want to resize twice.
					if ( !control.IsHandleCreated )
					{
						// Reading Handle forces the window to be created before the control is
						// added, so resize events come after creation.
						IntPtr dummy = control.Handle;
						control.CreateControl();
					}
		
					newParent.Controls.Add( control );
					control.Parent = newParent;

					if ( visibleChange )
						control.Visible = true;
						
					if (control is TreeView)
						NativeWindowMethods.ResetTreeTooltips(control as TreeView);
						
					if (control is TreeView)
						NativeWindowMethods.ResetTreeTooltips(control as TreeView);

					if ( visibleChange )
					{
						if ( null != form )
						{
							newParent.ResumeLayout( false );

							if ( visibleChange )
							{
								form.ResumeLayout( false );
								form.Activate();
							}
						}
						else
							newParent.ResumeLayout( false );
					}
				}
				else
					control.Parent = null;
			}
			catch ( Exception )
			{
			}
		}
		#endregion ReparentControl

		#region RepositionToolbar


		// Allows the toolbar to be repositioned
		// without having to call the SetTabGroupLocation method on the toolbar since that
		// has the side effect of moving the group to the appropriate place. It doesn't allow
		// for the new position to be specified in the event handler.
		internal void RepositionToolbar(	UltraToolbar		toolbar, 
											DockedPosition		newDockPosition, 
											int					newDockRow, 
											int					newDockColumn,
											bool				exclusiveOnRow)
		{
			// if the new dock position is different then our current one
			// just update our properties
			if ( newDockPosition != toolbar.DockedPosition )
			{
				// update the toolbar's properties so that they don't fire PropChanged
				// notifications
				toolbar.InternalSetDockedRow( newDockRow );
				toolbar.InternalSetDockedColumn( newDockColumn );

				toolbar.DockedPosition		 = newDockPosition;

				return;
			}

            // No need to reposition if we haven't initialized our dock areas yet
            if (!this.dockAreaToolbarsInitialized)
                return;

			// Floating toolbars have no dock-area slot, so there is nothing to reposition.
			if ( toolbar.DockedPosition == DockedPosition.Floating )
				return;

			UltraToolbarsDockArea dockArea = this.dockAreas[ (int)toolbar.DockedPosition ];

			if ( dockArea != null )
			{
				dockArea.RepositionToolbar( toolbar, newDockRow, newDockColumn, exclusiveOnRow );
				dockArea.ControlElement.DirtyChildElements();
			}
		}

		#endregion RepositionToolbar

		#region ResolveMergeType
		/// <summary>
		/// Resolves the MergeType for a root and child tool based
		/// on the MergeType of the 2 and their defaults.
		/// </summary>
		/// <param name="parentTool">The parent tool.</param>
		/// <param name="childTool">The child tool.</param>
		/// <returns>The resolved merge type.</returns>
		internal static MenuMergeType ResolveMergeType( ToolBase parentTool, ToolBase childTool )
		{
			// Resolution order is child, then parent, then the child's built-in default. The first
			// value that is not Default wins.
			MenuMergeType mergeType = childTool.SharedProps.MergeType;

			if ( mergeType == MenuMergeType.Default )
				mergeType = parentTool.SharedProps.MergeType;
			
			if ( mergeType == MenuMergeType.Default )
				mergeType = childTool.DefaultMergeType;

			return mergeType;
		}
		#endregion ResolveMergeType

		#region RestoreMenus

		/// <summary>
        /// This method restores the normal menu that was displayed when an Mdi child window was maximized.
        /// </summary>
		internal void RestoreMenus()
		{
			if ( IntPtr.Zero != this.cachedParentMenu )
			{
				try
				{
					new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ).Assert();

					NativeWindowMethods.SetMenuApi(this.FindContainer().Handle, this.cachedParentMenu );

					// dirty all the elements so they repaint themselves
					DirtyChildElements();
				}
				catch {}

				// Cleared even when SetMenu throws, so a later maximize caches a fresh handle. Any
				// failure of SetMenu is swallowed silently.
				this.cachedParentMenu = IntPtr.Zero;
			}

			// Resets the cached state, so the next CheckMdiChildWindowState sees a change and
			// processes it again.
			this.cachedMdiChildWindowState = FormWindowState.Normal;

			if ( this.systemMenu != null )
			{
				this.systemMenu = null;

				// Clears an active system-menu action tool, because the system menu it came from
				// has just been dropped.
				if ( this.ActiveTool != null && this.ActiveTool.UnderlyingTool is SystemActionTool )
					this.ActiveTool = null;
			}
			if ( this.systemMenuImage != null )
			{
				this.systemMenuImage.Dispose();
				this.systemMenuImage = null;
			}
			if ( this.systemMenuImageStream != null )
			{
				this.systemMenuImageStream.Close();
				this.systemMenuImageStream = null;
			}
		}

		#endregion //RestoreMenus	
	
		#region SerializationHelper

		/// <summary>
        /// Serializes the UltraToolbarsManager
        /// </summary>
        protected internal virtual void SerializationHelper( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( this.ShouldSerializeAppearances() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Appearances", this.appearances );

			if ( this.ShouldSerializeDockAreaAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "DockAreaAppearance", this.dockAreaAppearanceHolder );

			if ( this.ShouldSerializeDockAreaVerticalAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "DockAreaVerticalAppearance", this.dockAreaVerticalAppearanceHolder );

			if ( this.ShouldSerializeAlwaysShowFullMenus() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AlwaysShowFullMenus", this.alwaysShowFullMenus );
			
			if ( this.ShouldSerializeFloatingToolbarFadeDelay() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "FloatingToolbarFadeDelay", this.floatingToolbarFadeDelay );

			if ( this.ShouldSerializeImageTransparentColor() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ImageTransparentColor", this.imageTransparentColor );

			if ( this.ShouldSerializeLockToolbars() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "LockToolbars", this.lockToolbars );

			if ( this.ShouldSerializeMdiMergeable() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MdiMergeable", this.mdiMergeable );
			
			if ( this.ShouldSerializeMenuAnimationStyle() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MenuAnimationStyle", this.menuAnimationStyle );
			
			if ( this.ShouldSerializeMenuSettings() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MenuSettings", this.menuSettings );

			if ( this.ShouldSerializeMergedTools() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MergedTools", this.mergedTools );
			
			if ( this.ShouldSerializeOptionSets() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "OptionSets", this.optionSets );

			if ( this.rightAlignedMenus != DefaultableBoolean.Default )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "RightAlignedMenus", this.rightAlignedMenus );
			
			if ( this.ShouldSerializeShowFontNamesInFont() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ShowFontNamesInFont", this.showFontNamesInFont );

			if ( this.ShouldSerializeShowFullMenusDelay() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ShowFullMenusDelay", this.showFullMenusDelay );

			if ( this.ShouldSerializeShowMenuShadows() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ShowMenuShadows", this.showMenuShadows );

			if ( this.ShouldSerializeShowQuickCustomizeButton() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ShowQuickCustomizeButton", this.showQuickCustomizeButton );
			
			if ( this.ShouldSerializeShowShortcutsInToolTips() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ShowShortcutsInToolTips", this.showShortcutsInToolTips );

			if ( this.ShouldSerializeShowToolTips() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ShowToolTips", this.showToolTips );
			
			if ( this.ShouldSerializeStyle() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Style", this.style );

			if ( this.ShouldSerializeToolbars() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Toolbars", this.toolbars );

			if ( this.ShouldSerializeTools() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Tools", this.tools );

			if ( this.ShouldSerializeUseLargeImagesOnMenu() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "UseLargeImagesOnMenu", this.useLargeImagesOnMenu );

			if ( this.ShouldSerializeUseLargeImagesOnToolbar() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "UseLargeImagesOnToolbar", this.useLargeImagesOnToolbar );
		}
	
		#endregion //SerializationHelper

		#region ShouldScaleImage

		internal bool ShouldScaleImage( Size imageSize, Size requiredSize )
		{
			// Returns true when the image picker may use or scale this image. Small requests
			// accept images larger than small in both dimensions; large requests accept images no
			// larger than small in both.
			if ( imageSize == requiredSize )
				return true;

			// if we are being asked for 16X16 images and the size of the image
			// is large but not too big then let the image picker scale it to the
			// smaller size.
			if ( requiredSize == ImageSizeSmall )
			{
				if ( imageSize.Width > ImageSizeSmall.Width &&
					 imageSize.Height > ImageSizeSmall.Height )
					return true;
			}

			if ( requiredSize == ImageSizeLarge )
			{
				if ( imageSize.Width <= ImageSizeSmall.Width &&
					 imageSize.Height <= ImageSizeSmall.Height )
					return true;
			}

			return false;
		}

		#endregion //ShouldScaleImage	

		/// <summary>
		/// Verifies whether the ActiveMdiChild has changed.
		/// </summary>
		/// <param name="previousActiveMdiChild">The Form that was active prior to the call to Active or ActivateForm.</param>
		internal void VerifyActiveMdiChildHasChanged( Form previousActiveMdiChild )
		{
			Form owner = this.DockWithinContainer as Form;

			if ( owner != null && owner.IsMdiContainer )
			{
				Form activeMdiChild = owner.ActiveMdiChild;

				// If the active form has not changed ensure we cache away SystemMenu correctly
				if ( previousActiveMdiChild != null && 
					!previousActiveMdiChild.IsDisposed &&
					!previousActiveMdiChild.Disposing &&
					owner.ActiveMdiChild == previousActiveMdiChild )
				{
					this.CheckMdiChildWindowState();
				}

					// since there was no previousActiveMdiChild, the WM_MDIACTIVATE message was never recieved (assuming
					// no menubar was ever displayed), so someone must be calling an Activate method directly somewhere
				else if ( previousActiveMdiChild == null )
					this.CheckMdiChildWindowState();
			}
		}
        #region AccessibilityHelpers

        #region CreateAccessibilityInstanceOverride

        /// <summary>
        /// Creates a new <see cref="System.Windows.Forms.AccessibleObject"/> instance
        /// </summary>
        protected internal virtual System.Windows.Forms.AccessibleObject CreateAccessibilityInstance( object relatedObject )
        {
            if ( relatedObject is ToolBase )
                return new ToolBase.ToolAccessibleObject( relatedObject as ToolBase ).AccessibleObject;

            if ( relatedObject is UltraToolbar )
                return new UltraToolbar.ToolbarAccessibleObject( relatedObject as UltraToolbar ).AccessibleObject;

            if ( relatedObject is UltraToolbarsDockArea )
                return new UltraToolbarsManager.DockAreaAccessibleObject( relatedObject as UltraToolbarsDockArea );

            return null;
        }

        #endregion //CreateAccessibilityInstanceOverride

        #endregion //AccessibilityHelpers

        #region Initialization hooks

        #region OnBeginInit

        /// <summary>
        /// Called when the ISupportInitialize.BeginInit method is called.
        /// </summary>
        protected virtual void OnBeginInit()
        {
        }

        #endregion //OnBeginInit

        #region OnEndInit

        /// <summary>
        /// Called when the ISupportInitialize.EndInit method is called.
        /// </summary>
        protected virtual void OnEndInit()
        {
        }

        #endregion //OnEndInit

        #endregion //Initialization hooks

        #region AddMessageFilter
        internal void AddMessageFilter()
		{
			// The filter is registered at most once, and never at design time or during
			// initialization. If registration fails, messageFilterActive stays false and a later
			// call tries again.
			if ( !this.messageFilterActive && !this.DesignMode && !this.Initializing )
			{
				try
				{
					new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ).Assert();

					UltraToolbarsManager.MessageFilterManager.AddManager( this );
					this.messageFilterActive = true;

					CodeAccessPermission.RevertAssert();
				}
				catch
				{
				}
			}
		}
		#endregion // AddMessageFilter

		#region AddToolbarsToDockArea
		private void AddToolbarsToDockArea( DockedPosition targetDockArea )
		{
			ArrayList toolbarsList = null;

			// Floating toolbars are added in collection order. Docked ones are sorted first so
			// rows and columns are inserted in relative order.
			foreach ( UltraToolbar toolbar in this.Toolbars )
			{
				if (toolbar.VisibleResolved && 
					toolbar.DockedPosition == targetDockArea)
				{
					// in the floating case just add the toolbars
					if ( targetDockArea == DockedPosition.Floating )
					{
						this.AddToolbarToDockArea( toolbar );
						toolbar.SaveDockedPosition();
					}
						// in the dock case first add them to a list so that we can 
						// insert them in their correct relative order.
					else
					{
						if ( toolbarsList == null )
							toolbarsList = new ArrayList( this.Toolbars.Count );
					
						toolbarsList.Add( toolbar );
					}
				}
			}

			if ( toolbarsList == null || toolbarsList.Count < 1 )
				return;

			// Sort the toolbars by their docked position
			if (toolbarsList.Count > 1)
				toolbarsList.Sort( new UltraToolbar.ToolbarDockPositionComparer() );
					
			foreach ( UltraToolbar toolbar in toolbarsList )
			{
				this.AddToolbarToDockArea( toolbar );
				toolbar.SaveDockedPosition();
			}
		}
		#endregion // AddToolbarsToDockArea

		#region CheckForFillControl
		private void CheckForFillControl( Control containerControl )
		{
			// The fill-panel prompt only appears at design time after initialization, and only
			// when no control is already docked Fill.
			if ( !this.DesignMode || !this.Initialized )
				return;

			IDesignerHost host = this.DesignerHost;
			if (host == null)
				return;

			// skip form's that are mdi containers
			if ( containerControl is Form && ((Form)containerControl).IsMdiContainer )
				return;

			foreach ( Control control in containerControl.Controls )
			{
				if ( control.Dock == DockStyle.Fill )
					return;
			}

			string message;
			if ( containerControl is Form )
				message = Infragistics.Shared.SR.GetString( "CreateFillPanelMessageTextForForms", ((Form)containerControl).Name );
			else
				message = Infragistics.Shared.SR.GetString( "CreateFillPanelMessageTextForControls", containerControl.Name );

			DialogResult result = MessageBox.Show( message, Infragistics.Shared.SR.GetString( "CreateFillPanelMessageTitle" ), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1 );
            if ( result == DialogResult.No )
                return;

			// Generate a unique name for the fill panel. The try/catch on CreateComponent was put
			// in place because there is no method on IDesignerHost to see if a name is already
			// in use, only a dump of all objects that exist in the current container.
			string panelName = containerControl.Name + "_Fill_Panel";
			Panel fillPanel = null;
			int tries = 0;
			// Retries with a new suffix after each failed name, for example "Form1_Fill_Panel"
			// then "Form1_Fill_Panel_1". The suffixes add up, so the next try is
			// "Form1_Fill_Panel_1_2". It gives up after ten failed tries and leaves fillPanel
			// null.
			while (fillPanel == null)
			{
				try
				{
					tries++;
					fillPanel = host.CreateComponent(typeof(Panel), panelName) as Panel;
				}
				catch (Exception)
				{
					if (tries > 9)
						break;
					
					panelName = panelName + "_" + tries.ToString();
				}
			}

			if (fillPanel == null)
				return;

			fillPanel.Size = containerControl.ClientRectangle.Size;
			containerControl.SuspendLayout();

			try
			{
				// The controls are gathered into an array first, because Controls cannot be
				// changed while it is being enumerated.
				Control[] controlsToBeMoved = new Control[ containerControl.Controls.Count ];
				int cnt = 0;
				foreach ( Control control in containerControl.Controls )
				{
					// Docked toolbar and dock areas, and controls with a nonzero docking priority
					// level, stay on the container. Only the rest move into the panel.
					if ( control.Dock != DockStyle.None && control is IDockingArea )
						continue;
						
					if ( UltraWinDock.DockingAreaManager.GetPriorityLevel( control ) != 0 )
						continue;

					controlsToBeMoved[cnt] = control;
					cnt++;
				}

				if ( cnt > 0 )
				{
					for ( int i = 0; i < cnt; i++)
					{
						containerControl.Controls.Remove( controlsToBeMoved[i] );
						fillPanel.Controls.Add( controlsToBeMoved[i] );
						controlsToBeMoved[i].Parent = fillPanel;
					}
				}

				fillPanel.Visible = true;
				fillPanel.Dock = DockStyle.Fill;
				fillPanel.Enabled = containerControl.Enabled;
				fillPanel.Cursor = containerControl.Cursor;
				fillPanel.ContextMenu = containerControl.ContextMenu;
				fillPanel.BackgroundImage = containerControl.BackgroundImage;
				// The background image moves to the panel, so it is not drawn behind the panel a
				// second time. Scrolling also moves to the panel, and the container stops
				// scrolling.
				containerControl.BackgroundImage = null;

				ScrollableControl sc = containerControl as ScrollableControl;
				if (sc != null)
				{
					fillPanel.AutoScroll = sc.AutoScroll;
					fillPanel.AutoScrollMargin = sc.AutoScrollMargin;
					fillPanel.AutoScrollMinSize = sc.AutoScrollMinSize;
					fillPanel.AutoScrollPosition = sc.AutoScrollPosition;
					sc.AutoScroll = false;
				}

				containerControl.Controls.Add( fillPanel );
				// BringToFront puts the panel at the front of the z-order, so the Fill panel is
				// docked last and takes only the space the docked bars leave.
				fillPanel.BringToFront();
			}
			finally
			{
				containerControl.ResumeLayout();
			}
		}
		#endregion // CheckForFillControl

		#region CheckIfMdiClientSubclasserNeeded
		private void CheckIfMdiClientSubclasserNeeded(Form form)
		{
			bool createSubClassers = false;
			// Subclassers exist only for the runtime MDI parent this manager docks within, once
			// its handle exists. Whenever that stops being true they are torn down.
			if ( form != null && 
				form == this.dockWithinContainer && 
				form.IsMdiContainer && 
				!form.Disposing && 
				!form.IsDisposed && 
				form.IsHandleCreated &&
				!this.DesignMode )
			{
				createSubClassers = true;
			}

			if ( createSubClassers )
			{
				if ( this.mdiClientSubClasser != null )
					return;
			}
			else
			{
				if ( this.mdiClientSubClasser == null )
					return;
			}
			
			try
			{
				PermissionSet ps = new PermissionSet(null);
				ps.AddPermission( new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ) );
				ps.AddPermission( new UIPermission( UIPermissionWindow.SafeTopLevelWindows ) );
				ps.Assert();

				if ( !createSubClassers )
					this.DeactivateMdiSubClassers();
				else
					this.CreateMdiSubClassers( form );

				CodeAccessPermission.RevertAssert();
				// RevertAssert is called twice, and any failure while creating or tearing down the
				// subclassers is ignored.
				CodeAccessPermission.RevertAssert();
			}
			catch
			{
			}
		}
		#endregion // CheckIfMdiClientSubclasserNeeded

		#region CheckMdiChildWindowState
		private void CheckMdiChildWindowState()
		{
			Form activeChildForm = this.ActiveMdiChildForm;

			// With no active child, or no main menu bar to host the merged items, the parent's own
			// menu must come back.
			if ( activeChildForm == null || this.MainMenuBar == null )
			{
				this.RestoreMenus();
				return;
			}

			// Each change of window state is handled only once. Only a change into or out of
			// Maximized goes on to swap the menus.
			if ( activeChildForm.WindowState == this.cachedMdiChildWindowState )
				return;

			// cache away the state of the form so that it doesn't get processed again
			this.cachedMdiChildWindowState = activeChildForm.WindowState;

			if ( activeChildForm.WindowState != FormWindowState.Maximized )
			{
				this.RestoreMenus();

				// Re-cache the FormWindowState - the RestoreMenus method reseted the
				// cachedMdiChildWindowState
				this.cachedMdiChildWindowState = activeChildForm.WindowState;
				return;
			}
			try
			{
				new SecurityPermission( SecurityPermissionFlag.UnmanagedCode ).Assert();

				IntPtr childSysMenu = NativeWindowMethods.GetSystemMenuApi( activeChildForm.Handle, false );
				if ( childSysMenu != IntPtr.Zero )
					InitializeSystemMenu( childSysMenu );

				Form parentForm = this.FindForm();

				if ( parentForm.Handle != System.IntPtr.Zero )
				{
					// cache away the old menu
					this.cachedParentMenu = NativeWindowMethods.GetMenuApi( parentForm.Handle );

					// if the old menu wasn't empty process the change
					if ( this.cachedParentMenu != IntPtr.Zero )
					{
						// suspend redrawing unless a system command is being processed
						//
						if ( !this.processingSysCommand )
						{
							// Redraw is turned off before the menu is removed so the frame does
							// not paint twice. It is skipped during a system command, and then the
							// TRUE message and the RedrawWindow call below are skipped as well.
							NativeWindowMethods.SendMessageApi(parentForm.Handle, NativeWindowMethods.WM_SETREDRAW, NativeWindowMethods.FALSE, IntPtr.Zero); 
						}

						NativeWindowMethods.SetMenuApi( parentForm.Handle, IntPtr.Zero );

						// and repaint the window to get it to show up
						if ( !this.processingSysCommand )
						{
							NativeWindowMethods.SendMessageApi(parentForm.Handle, NativeWindowMethods.WM_SETREDRAW, NativeWindowMethods.TRUE, IntPtr.Zero); 
							NativeWindowMethods.RedrawWindowApi(parentForm.Handle, IntPtr.Zero, IntPtr.Zero, NativeWindowMethods.RDW_FRAME | NativeWindowMethods.RDW_ERASENOW |
								NativeWindowMethods.RDW_ALLCHILDREN | NativeWindowMethods.RDW_ERASE | NativeWindowMethods.RDW_INTERNALPAINT | NativeWindowMethods.RDW_INVALIDATE);
						}
					}
				}
			}
			catch
			{
			}
		}
		#endregion // CheckMdiChildWindowState

		#region ClearBitmapCache
        private void ClearBitmapCache(bool disposing)
		{
			// unless disposing, keep the 5 images that we use when 
			// an MDI child is maximized
			//
            int length = 33;

            for (int i = 0; i < length; i++)
			{
                if (!disposing)
                {
                    switch ((CachedBitmapIndex)i)
                    {
                        case CachedBitmapIndex.CloseWindow:
                        case CachedBitmapIndex.RestoreWindow:
                        case CachedBitmapIndex.MinimizeWindow:
                        case CachedBitmapIndex.MaximizeWindow:
                        case CachedBitmapIndex.DefaultForm:
                            continue;
                    }
                }

                if (this.cachedBitmaps[i] != null)
                {
                    this.cachedBitmaps[i].Dispose();
                    this.cachedBitmaps[i] = null;
                }

                if (this.cachedBitmapStreams[i] != null)
                {
                    this.cachedBitmapStreams[i].Close();
                    this.cachedBitmapStreams[i] = null;
                }
            }
        }
		#endregion // ClearBitmapCache

		#region CreateMdiSubClassers
		private void CreateMdiSubClassers(Form form)
		{
			// The parent subclasser is created only after an MdiClient subclasser exists. A form
			// with no MdiClient gets neither.
			if ( null == this.mdiClientSubClasser )
			{
				foreach ( Control ctl in form.Controls )
				{
					if ( ctl is MdiClient )
					{
						this.mdiClientSubClasser = new MdiClientSubClasser( this, ctl.Handle );
						break;
					}
				}
			}

			if ( null != this.mdiClientSubClasser && null == this.mdiParentSubClasser )
				this.mdiParentSubClasser = new MdiParentSubClasser( this, form.Handle );
		}
		#endregion // CreateMdiSubClassers

		#region DeactivateMdiSubClassers
		private void DeactivateMdiSubClassers()
		{
			MdiClientSubClasser mdiClient = this.mdiClientSubClasser as MdiClientSubClasser;
			if ( null != mdiClient )
			{
				// The field is cleared before Deactivate, so re-entrant calls during deactivation
				// see no subclasser.
				this.mdiClientSubClasser = null;
				mdiClient.Deactivate();
			}

			MdiParentSubClasser mdiParent = this.mdiParentSubClasser as MdiParentSubClasser;
			if ( null != mdiParent )
			{
				this.mdiParentSubClasser = null;
				mdiParent.Deactivate();
			}
		}
		#endregion // DeactivateMdiSubClassers

		#region DisposeToolTipHelper
		private static void DisposeToolTipHelper( ToolTip toolTip )
		{
			if ( toolTip != null )
				toolTip.Dispose();
		}
		#endregion // DisposeToolTipHelper

		#region DockAreaElementFromScreenPoint
		private ControlUIElementBase DockAreaElementFromScreenPoint(Point screenPoint)
		{
			// get the window handle from the point
			//
			IntPtr windowFromPoint = WindowFromPoint ( screenPoint );
		
			// Points over the customize dialog never count as a hit on a dock area.
			if ( null != this.customizeDialog )
			{
				Rectangle rect = this.customizeDialog.RectangleToScreen( this.customizeDialog.DisplayRectangle );
				
				if ( rect.Contains( screenPoint ) )
					return null;
			}

			if ( this.FloatingWindows != null )
			{
				foreach (FloatingToolbarWindowBase window in this.FloatingWindows)
				{
					if ( window != null && !window.IsDisposed && !window.Disposing )
					{
						// Floating windows are tested only when the window under the point is that
						// window or one of its children, so an overlapping window hides the window
						// below it.
						if ( window.Handle == windowFromPoint || IsDescendantOf( windowFromPoint, window.Handle ) )
						{
							// First check the dock area
							Rectangle r = window.DockArea.RectangleToScreen(window.DockArea.ControlElement.Rect);
							if (r.Contains(screenPoint)) 
							{
								return window.DockArea.ControlElement;
							}

							// Now check against the overall floating window area
							r = window.RectangleToScreen(window.UIElement.Rect);
							if (r.Contains(screenPoint)) 
							{
								return window.UIElement;
							}
						}
					}
				}
			}

			foreach (PopupControlBase control in this.PopupControls)
			{
				// act on popups that contain a dock area
				if ( control.Controls.Count == 1 && control.Controls[0].GetType() == typeof(UltraToolbarsDockArea)) 
				{
					UltraToolbarsDockArea dockArea = control.Controls[0] as UltraToolbarsDockArea;

					if ( dockArea != null && !dockArea.IsDisposed && !dockArea.Disposing )
					{
						Rectangle r = control.Controls[0].RectangleToScreen(dockArea.ControlElement.Rect);

						if (r.Contains(screenPoint)) 
						{
							return dockArea.ControlElement;
						}
					}
				}
			}

			// Since we don't have any popup dock area we need to test against our docking areas
			for (int i = 0; i < 4; i++)
			{
				if ( this.dockAreas[i] != null && !this.dockAreas[i].IsDisposed && !this.dockAreas[i].Disposing )
				{
					Rectangle r = this.dockAreas[i].RectangleToScreen(this.dockAreas[i].ControlElement.Rect);

					if (r.Contains(screenPoint)) 
					{
						// if a popup menu was part of the same window handle the toolbar being dragged don't return the
						// dockArea's control element since the dragging code will interpret hitting over a docking area
						// as a hit on the toolbar
						foreach (object item in this.PopupControls)
						{
							PopupControlBase popup = item as PopupControlBase;

							if ( popup.Handle == windowFromPoint || IsDescendantOf( windowFromPoint, popup.Handle ) )
								return null;
						}

						return this.dockAreas[i].ControlElement;
					}
				}
			}

			return null;
		}
		#endregion // DockAreaElementFromScreenPoint

		#region CreateCustomizeDialog
		private CustomizeDialog CreateCustomizeDialog()
		{
			// To determine whether we should create a CustomizeDialogEx class or a CustimizeDialog class,
			// we shall check assembly level permissions on SecurityPermission - the FullTrust should be
			// using CustomizeDialogEx. We DO NOT need to enumerate required attributes as
			// CustomizeDialogEx will have them all anyway.
			//
			SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
			try
			{
				// Full unmanaged-code permission selects CustomizeDialogEx. With only
				// SafeTopLevelWindows the plain dialog is used, and with neither the result is
				// null, so callers must handle null.
				sp.Assert();
				sp.Demand();
			}
			catch
			{
				CodeAccessPermission.RevertAssert();
				// And then if we don't have unrestricted security, shall we
				// try for UIPermission?
				UIPermission up = new UIPermission(UIPermissionWindow.SafeTopLevelWindows);
				try
				{
					up.Assert();
					up.Demand();
				}
				catch
				{
					// Give up
					//
					return null;
				}
				return new CustomizeDialog(this, this.DesignMode);
			}

			return CreateCustomizeDialogEx();
		}


		private CustomizeDialog CreateCustomizeDialogEx()
		{
			return new CustomizeDialogEx(this, this.DesignMode);
		}
        #endregion //CreateCustomizeDialog
    }
}
