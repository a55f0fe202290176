using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Globalization;


using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security;
using System.Security.Permissions;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win.UltraWinDock;
using System.Collections.Generic;


namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// An ultratoolbar manager. Represents a set of toolbars.
    /// </summary>
    public partial class UltraToolbarsManager : UltraComponentControlManagerBase,
                                        Infragistics.Shared.IUltraLicensedComponent,
                                        ISupportInitialize, IToolsCollectionOwner, 
                                        IExtenderProvider,
                                        IMessageFilter,
        // SSP 11/10/03 UWT99
        // Implemented IPopupItemProvider so derived tools can return popup items.
        //
        IImageListProvider,
        IPopupItemProvider
    {
        #region ArrayList CachedToolsList Property

        private System.Collections.ArrayList CachedToolsList
        {
            get
            {
                if ( this.cachedToolsVersion != Tools.Version )
                {
                    this.cachedTools = new System.Collections.ArrayList( this.Tools.Count );

                    foreach ( ToolBase tool in this.Tools )
                        this.cachedTools.Add( tool );

                    this.cachedTools.Sort( new UltraToolbarsManager.ToolListComparer() );

                    this.cachedToolsVersion = this.Tools.Version;
                }

                return this.cachedTools;
            }
        }

        #endregion //CachedToolsList

        #region Hashtable ContextMenuUltras Property

        private System.Collections.Hashtable ContextMenuUltras
        {
            get
            {
                if ( null == this.contextMenuUltras )
                    this.contextMenuUltras = new System.Collections.Hashtable();

                return this.contextMenuUltras;
            }
        }

        #endregion //ContextMenuUltras

        #region Timer ToolTipDisplayModeDelayTimer Property

        private System.Windows.Forms.Timer ToolTipDisplayModeDelayTimer
        {
            get
            {
                if ( null == this.toolTipDisplayModeDelayTimer )
                {
                    this.toolTipDisplayModeDelayTimer = Utilities.CreateTimer();
                    this.toolTipDisplayModeDelayTimer.Enabled = false;
                    this.toolTipDisplayModeDelayTimer.Tick += new EventHandler( this.ToolTipDisplayModeDelayTimerExpired );
                }

                return this.toolTipDisplayModeDelayTimer;
            }
        }

        #endregion //ToolTipDisplayModeDelayTimer

        #region Public Methods

        #region Design-Time Only Methods

        #region Customize

        /// <summary>
        /// Displays the ultra toolbar manager's customization dialog.
        /// </summary>
        public void Customize()
        {
            // SSP 9/18/03 UWT95
            // When we move data collections to InitializeLayout, we won't need this check anymore anyways.
            //
            if ( null == this.DockWithinContainer )
                throw new InvalidOperationException( SR.GetString("LE_V2_Exception_104" ) );

            // Derived implementations (i.e. UltraGridBag) may customize the dialog
            // and throw while doing so.
            try
            {
                this.customizeDialog = this.CreateCustomizeDialog();
            }
                // catch an exception from derived implementations...i.e. UltraGridBag
            catch
            {
                BeforeDisplayCustomizeDialogEventArgs canceledEventArgs = new BeforeDisplayCustomizeDialogEventArgs( null );
                this.FireEvent( ToolbarEventIds.BeforeDisplayCustomizeDialog, canceledEventArgs );
                return;
            }

            if ( null != this.customizeDialog )
            {
                bool beginCustomizingApplied = false;

                // AS - 3/2/01
                // Save the fade delay to see if it was changed while customizing.
                //
                int prevFloatingToolbarFadeDelay = this.floatingToolbarFadeDelay;
                //

                this.ForceExitEditMode();

                try
                {
                    this.customizing = true;
                    this.RefreshStatusBar();
                    this.DockWithinContainer.SuspendLayout();

                    int dockAreaIndex;

                    for ( dockAreaIndex = 0; dockAreaIndex < 4; dockAreaIndex++ )
                    {
                        if ( null != this.dockAreas[ dockAreaIndex ] )
                            this.dockAreas[ dockAreaIndex ].OnBeginCustomizing();
                    }

                    this.DockWithinContainer.ResumeLayout(true);

                    beginCustomizingApplied = true;

                    this.NotifyToolsOfCustomizeModeChange();

                    // SSP 9/9/04 UWT2
                    // Entering customize mode or whatnot re sets the active tool so set the
                    // tool with capture to null first before resetting the active tool. This
                    // is to verify that the active tool change gets properly committed since
                    // we wouldn't want the toolbar to be unnecessarily dirtying the active tool
                    // when we are clearing the active tool now.
                    //
                    this.toolbarWithCapture = null;

                    this.InternalSetActiveTool( null, true, true );
                    this.DirtyChildElements( );

                    this.customizeDialog.StartPosition = FormStartPosition.CenterParent;

                    BeforeDisplayCustomizeDialogEventArgs e =
                        new BeforeDisplayCustomizeDialogEventArgs( this.customizeDialog );

                    this.FireEvent( ToolbarEventIds.BeforeDisplayCustomizeDialog, e );

                    if ( ! e.Cancel )
                    {
                        try
                        {
                            try
                            {
                            
                                SecurityPermission perm	= new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);																					
								perm.Assert();
								DropDownManager.ActivationChanged += new DropDownManager.ActivationChangedEventHandler(OnActivationChanged);								
								CodeAccessPermission.RevertAssert();

							}

							catch
							{

							}

							UltraToolbarsManager.MouseHook += new MouseHookEventHandler( this.OnMouseHookMessageReceived );

                            // SSP 7/8/05 BR04527
                            // Use the IUIService to display the customize dialog.
                            //
                            try
                            {
                                IUIService uiSvc = this.GetService( typeof( System.Windows.Forms.Design.IUIService ) ) as IUIService;
                                if ( null != uiSvc )
                                    uiSvc.ShowDialog( this.customizeDialog );
                                else
                                    this.customizeDialog.ShowDialog( this.FindContainer() );
                            }
                            catch
                            {
                                // Just catch exception.
                                //
                            }

                            this.FireEvent( ToolbarEventIds.AfterCustomizeDialogClosed, new EventArgs() );
                        }
                        finally
                        {
							DropDownManager.ActivationChanged -= new DropDownManager.ActivationChangedEventHandler(OnActivationChanged);																										
							
                            UltraToolbarsManager.MouseHook -= new MouseHookEventHandler( this.OnMouseHookMessageReceived );
						}
                    }
                }
                finally
                {
                    this.customizing = false;
                    this.toolBeingCustomized = null;
                    this.menuItemBeingCustomized = null;

                    this.customizeDialog = null;

                    if ( beginCustomizingApplied )
                    {
                        this.DockWithinContainer.SuspendLayout();

                        for ( int dockAreaIndex = 0; dockAreaIndex < 4; dockAreaIndex++ )
                        {
                            if ( null != this.dockAreas[ dockAreaIndex ] )
                                this.dockAreas[ dockAreaIndex ].OnEndCustomizing();
                        }

                        this.DockWithinContainer.ResumeLayout(true);
                    }

                    this.NotifyToolsOfCustomizeModeChange();

                    this.CloseAllOpenToolbarSubmenus();

                    this.DirtyChildElements();
                    this.RefreshStatusBar();
                    
                    // AS - 3/2/01
                    // Check the fade delay. If it changed, we need to check the walkaround timer
                    // since it could affect the way we deal with the floatingToolbarFadeTimerEnabled.
                    //
                    if ( floatingToolbarFadeDelay != prevFloatingToolbarFadeDelay && !this.DesignMode )
                    {
                        this.CheckFloatingToolbarFadeTimerState();
                        this.NotifyFloatingWindowsOfToolbarFadeTimerChange( );
                    }
                }
            }
        }

        #endregion // Customize

        #region FromContainer

        /// <summary>
        /// Obtains an UltraToolBarManager instance whose DockWithinContainer is the given container.
        /// </summary>
        /// <param name="container">The container whose UltraToolbarManager needs to be obtained.</param>
        /// <returns>The container's ultra toolbar manager instance.</returns>
        public static UltraToolbarsManager FromContainer( Control container )
        {
            if ( container != null && container.Controls.Count > 0 )
            {
                UltraToolbarsDockArea dockArea = null;
                foreach ( Control control in container.Controls )
                {
                    dockArea = control as UltraToolbarsDockArea;
                    if ( dockArea != null && dockArea.ToolbarsManager != null && dockArea.ToolbarsManager.DockWithinContainer == container )
                    {
                        return dockArea.ToolbarsManager;
                    }
                }
            }

            return null;
        }

        #endregion // FromContainer

        #region FromForm

        /// <summary>
        /// Obtains an UltraToolBarManager instance on the specified Form.
        /// </summary>
        /// <param name="form">The form whose UltraToolbarManager needs to be obtained.</param>
        /// <returns>The form's ultra toolbar manager instance.</returns>
        public static UltraToolbarsManager FromForm( Form form )
        {
            return UltraToolbarsManager.FromContainer( form );
        }

        #endregion // FromForm

        #region GetCategories

        /// <summary>
        /// Returns a list categories.
        /// </summary>
        public string[] GetCategories()
        {
            System.Collections.ArrayList categories = new System.Collections.ArrayList( this.Tools.Count );

            ToolsCollectionBase toolsCol = this.Tools;
            while ( null != toolsCol )
            {
                foreach ( ToolBase tool in toolsCol )
                {
                    // SSP 12/1/03 UWT77
                    // Don't return popup items or popup menus.
                    //
                    if ( tool.IsHiddenByMdiMerge )
                        continue;

                    if ( tool.CategoryResolved != string.Empty
                        && !categories.Contains( tool.CategoryResolved ) )
                        categories.Add( tool.CategoryResolved );
                }

                if ( toolsCol != this.MergedTools )
                    toolsCol = this.MergedTools;
                else
                    toolsCol = null;
            }

            categories.TrimToSize();
            return (string[])categories.ToArray( typeof( string ) );
        }

        #endregion // GetCategories

        #region GetCategoryTools

        /// <summary>
        /// Returns an array of tools in the specified category.
        /// </summary>
        public ToolBase[] GetCategoryTools( string requestedCategory )
        {
            System.Collections.ArrayList categoryTools = new System.Collections.ArrayList( this.Tools.Count );

            ToolsCollectionBase toolsCol = this.Tools;
            while ( null != toolsCol )
            {
                foreach ( ToolBase tool in toolsCol )
                {
                    // SSP 12/1/03 UWT77
                    // Don't return popup items or popup menus.
                    //
                    if ( tool.IsHiddenByMdiMerge )
                        continue;

                    if ( tool.CategoryResolved != null
                        && tool.CategoryResolved.Length > 0
                        && tool.CategoryResolved.ToUpper( CultureInfo.CurrentCulture ) == requestedCategory.ToUpper( CultureInfo.CurrentCulture ) )
                        categoryTools.Add( tool );
                }

                if ( toolsCol != this.MergedTools )
                    toolsCol = this.MergedTools;
                else
                    toolsCol = null;
            }

            categoryTools.TrimToSize();
            return (ToolBase[])categoryTools.ToArray( typeof( ToolBase ) );
        }

        #endregion // GetCategoryTools

        #region GetDockHeight

        /// <summary>
        /// Gets the height of the specified docking window container.
        /// </summary>
        /// <param name="dockArea">The docking window container whose height needs to be obtained.</param>
        /// <returns>The height of the docking area.</returns>
        public int GetDockHeight( DockedPosition dockArea )
        {
            if ( dockArea == DockedPosition.Floating )
                throw new System.ArgumentException( SR.GetString("LE_V2_Exception_105" ));

            return this.dockAreas[ (int)dockArea ].Height;
        }

        #endregion // GetDockHeight

        #region GetDockWidth

        /// <summary>
        /// Gets the width of the specified docking window container.
        /// </summary>
        /// <param name="dockArea">The docking window container whose width needs to be obtained.</param>
        /// <returns>The width of the docking area.</returns>
        public int GetDockWidth( DockedPosition dockArea )
        {
            if ( dockArea == DockedPosition.Floating )
                throw new System.ArgumentException( SR.GetString("LE_V2_Exception_106" ));

            return this.dockAreas[ (int)dockArea ].Width;
        }

        #endregion // GetDockWidth

        #region GetToolThatContainsControl

        /// <summary>
        /// Returns the ToolBase that contains the passed-in control.
        /// </summary>
        /// <param name="containedControl">A reference to the control that will be used to identify the ToolBase containing the control.</param>
        /// <returns>A reference to the ToolBase containing the specified control if it can be found; otherwise null</returns>
        public ToolBase GetToolThatContainsControl( Control containedControl )
        {
            // MRS 11/1/05 - BR06916
            // We should reject a null value here
            if (null == containedControl)
                throw new ArgumentNullException(SR.GetString("LER_Exception_13"));

            ToolBase retVal = null;

            // SSP 12/2/03 UWT77
            // Check to see if there is any MDI merged tools that contain the specified control.
            //
            if ( null != this.MdiParentManager && this.IsMdiMerged )
                retVal = this.MdiParentManager.GetToolThatContainsControl( containedControl );
            if ( null != retVal )
                return retVal;

            retVal = this.Tools.GetToolThatContainsControl( containedControl );
            if ( null != retVal )
                return retVal;

            // Look in the merged tools (tools of manager being merged with) as well.
            //
            if ( null != this.mergedTools )
                return this.mergedTools.GetToolThatContainsControl( containedControl );

            return null;
        }

        #endregion // GetToolThatContainsControl
        
        #region LoadFromBinary
        /// <summary>
        /// Loads ultra toolbar manager state into the specified stream in binary format.
        /// </summary>
        /// <param name="stream">the stream to load the state from</param>
        public void LoadFromBinary( Stream stream )
        {
            this.LoadHelper( stream, true );
        }
		#endregion //LoadFromBinary

		#region LoadFromBinary

		/// <summary>
		/// Loads UltraToolbarsManager state into the specified file.
		/// </summary>
		/// <param name="filename">the filename to save the state to</param>
		public void LoadFromBinary( string filename )
        {
            FileStream fs = new FileStream( filename, FileMode.Open, FileAccess.Read );
            try
            {
                this.LoadHelper( fs, true );
            }
            finally
            {
                fs.Close();
            }
        }
		#endregion //LoadFromBinary

		#region LoadFromXml

		/// <summary>
		/// Loads UltraToolbarsManager  state into the specified stream in xml format.
		/// </summary>
		/// <param name="stream">the stream to load the state from</param>
		public void LoadFromXml( Stream stream )
        {
            this.LoadHelper( stream, false );
        }

        #endregion //LoadFromXml

		#region LoadFromXml

		/// <summary>
		/// Loads UltraToolbarsManager  state into the specified file in xml format.
		/// </summary>
		/// <param name="filename">the filename to save the state to</param>
		public void LoadFromXml( string filename )
        {
            FileStream fs = new FileStream( filename, FileMode.Open, FileAccess.Read );
            try
            {
                this.LoadHelper( fs, false );
            }
            finally
            {
                fs.Close();
            }
        }

		#endregion //LoadFromXml

		#region OnPopupOpening

		// AS 2/28/00
		// Add this to find out when popup controls are shown so we can hook the site's change event
		// if necessary
		//
		internal void OnPopupOpening( PopupToolBase tool )
		{
			if ( this.CurrentPopupControl == null )
				this.HookOwnedFormDeactivateEvent( );
		}

		#endregion // OnPopupOpening

		#region RefreshOpenLeafMenu

		/// <summary>
		/// Refreshes the contents and the layout of the currently open popup menus.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void RefreshOpenLeafMenu( )
		{
			PopupControlBase[] popups = (PopupControlBase[])this.PopupControls.ToArray( typeof( PopupControlBase ) );

			foreach ( PopupControlBase popup in popups )
			{
				if ( null == popup || popup.IsDisposed || null == popup.ControlElement )
					continue;

				if ( null != popup.MenuAgent && null != popup.MenuAgent.PopupTool && null == this.ToolBeingEdited )
				{
					if ( null == popup.MenuAgent.ActiveMenuItem || !popup.MenuAgent.ActiveMenuItem.IsOpen )
						popup.MenuAgent.PopupTool.RefreshDropDownContents();
				}

				popup.MenuAgent.RecalculateDropdownSize();
				popup.ControlElement.DirtyChildElements();

				if ( popup.Controls.Count > 0 && popup.Controls[ 0 ].GetType() == typeof( UltraToolbarsDockArea ) )
					((UltraToolbarsDockArea)popup.Controls[ 0 ]).ControlElement.DirtyChildElements();
			}
		}

		#endregion // RefreshOpenLeafMenu

		#region RefreshMerge

		/// <summary>
		/// Makes MdiParent recalculate the current merge.
		/// <para>Note: MdiParent recalculates the merge whenever you call this method on 
		/// the MdiParent UltraToolbarsManager or any of the MDI child UltraToolbarsManager 
		/// tools merged in the current merge.</para>
		/// </summary>		
		public void RefreshMerge( )
		{
			if ( !this.IsMdiMerged )
				return;

			if ( null != this.MdiParentManager )
				this.MdiParentManager.RefreshMerge( );
			else if ( null != this.ActiveMdiChildManager )
			{
				this.SetRedraw( false );
				try
				{
					this.ActiveTool = null;
					this.InternalSetActiveMdiChildManager( this.ActiveMdiChildManager, this.MdiMergeable, true );
				}
				finally
				{
					this.SetRedraw( true );
				}

			}
		}

		#endregion // RefreshMerge

		#region RegisterCustomToolType

		/// <summary>
		/// Registers a tool with the ultra toolbar manager. This way this tool
		/// will appear in the list of available tools in the customization dialog.
		/// </summary>
		/// <param name="toolProvider">The IToolProvider instance that provides the ToolBase instance.</param>
		/// <param name="toolID">The GUID to be associate with the tool.</param>
		/// <param name="customizerDisplayName">The display name used in the customizer when this tool is listed.</param>
		/// <param name="instanceNameBase">The base name from which instances of this tool will be named.</param>
		/// <returns>Returns true if the tool was successfully registered, false otherwise.</returns>
		///
		public static bool RegisterCustomToolType( IToolProvider toolProvider,
												  Guid toolID,
												  string customizerDisplayName,
												  string instanceNameBase )
		{
			return RegisterToolType( toolProvider,
									toolID,
									customizerDisplayName,
									instanceNameBase,
									true
									);
		}

		#endregion //RegisterCustomToolType

		#region ResetState

		/// <summary>
		/// Resets the tool customizations.
		/// </summary>
		
		public void ResetState()
		{
			this.ResetUsageData();
			
			// We need to remove all none-stock non-zero docked toolbars from the _toolbars collection
			// Reset the toolbar settings and toolbar tool settings
			//
			object[] toolbars = this.Toolbars.All;
			foreach ( UltraToolbar toolbar in toolbars )
			{
				if ( false == toolbar.IsStockToolbar )
					this.Toolbars.Remove( toolbar );
				else
				{
					toolbar.Tools.ResetCustomizations();
				}
			}

			// Reset the shared props/settings of tools
			//
			foreach ( ToolBase tool in this.Tools )
			{
				tool.ResetState();

                // SSP 5/12/03 - Recently Used Tools
                // Reset the instances as well.
                //
				foreach ( ToolBase instance in tool.SharedProps.ToolInstances )
				{
					instance.ResetState( );
				}
			}
			
			this.DirtyAllElements();
		}

		#endregion // ResetState

		#region ResetToolbarsAndTools

		/// <summary>
		/// Resets the tool and toolbar customizations.
		/// </summary>
		[Obsolete("The 'ResetToolbarsAndTools' method has been deprecated. Use the 'ResetState' method instead.", false), EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetToolbarsAndTools()
		{
			this.ResetState();
		}

		#endregion // ResetToolbarsAndTools

		#region ResetUsageData

		/// <summary>
		/// Resets the usage data that is used to calculate which tools are most recently used (ie. ToolClickCount property of tools).
		/// </summary>
		public void ResetUsageData()
		{
			// Reset each tool's usage counter
			foreach ( ToolBase toolDef in this.Tools )
			{
				toolDef.ResetClickCount();

				// Reset the shared tool instances (controls) of this tool
				foreach ( ToolBase toolInstance in toolDef.SharedProps.ToolInstances )
				{
					toolInstance.ResetClickCount();
					// SSP 5/12/03 - Recently Used Tools
					// Reset the MRU setting of the instance.
					//
					toolInstance.CustomizedRecentlyUsed = DefaultableBoolean.Default;
				}
			}
		}

		#endregion // ResetUsageData

		#region SaveAsBinary

		/// <summary>
		/// Saves ultra toolbar manager customizations to the specified stream in binary format.
		/// </summary>
		/// <param name="stream">The stream to save the state to.</param>
		/// <param name="saveCustomizations">Whether to save the customizations</param>
		public void SaveAsBinary( Stream stream, bool saveCustomizations )
        {
            this.SaveHelper( stream, true, saveCustomizations );
        }

        #endregion //SaveAsBinary

		#region SaveAsBinary

		/// <summary>
		/// Saves ultra toolbar manager customizations to the specified file in binary format.
		/// </summary>
		/// <param name="filename">The filename to save the state to.</param>
		/// <param name="saveCustomizations">Whether to save the customizations</param>
		public void SaveAsBinary( string filename, bool saveCustomizations )
        {
            System.IO.FileStream fs = new FileStream( filename, FileMode.OpenOrCreate, FileAccess.Write );
            try
            {
                this.SaveHelper( fs, true, saveCustomizations );
            }
            finally
            {

				fs.Close();

            }
        }

        #endregion //SaveAsBinary

		#region SaveAsXml

		/// <summary>
		/// Saves ultra toolbar manager customizations to the specified stream in xml format.
		/// </summary>
		/// <param name="stream">The stream to save the state to.</param>
		/// <param name="saveCustomizations">Whether to save the customizations</param>
		public void SaveAsXml( Stream stream, bool saveCustomizations )
        {
            this.SaveHelper( stream, false, saveCustomizations );
        }

        #endregion //SaveAsXml

		#region SaveAsXml

		/// <summary>
		/// Saves ultra toolbar manager customizations to the specified file in xml format.
		/// </summary>
		/// <param name="filename">The filename to save the state to.</param>
		/// <param name="saveCustomizations">Whether to save the customizations</param>
		public void SaveAsXml( string filename, bool saveCustomizations )
        {

			FileStream fs = new FileStream( filename, FileMode.Create, FileAccess.Write );

			try
			{
				this.SaveHelper( fs, false, saveCustomizations );
			}
			finally
			{

				fs.Close();

			}
        }

        #endregion //SaveAsXml

        #region ShowPopup

        /// <summary>
        /// Shows the popup control associated with the specified tool key.
        /// </summary>
        /// <param name="popupToolKey">Key of the popup control tool.</param>
        public void ShowPopup( string popupToolKey )
        {
            this.ShowPopup( popupToolKey, Control.MousePosition, null );
        }

        /// <summary>
        /// Shows the popup control associated with the specified tool key.
        /// </summary>
        /// <param name="popupToolKey">Key of the popup control tool.</param>
        /// <param name="screenPoint">Location where to show the popup window.</param>
        public void ShowPopup( string popupToolKey, Point screenPoint )
        {
            this.ShowPopup( popupToolKey, screenPoint, null );
        }

        /// <summary>
        /// Shows the popup control associated with the specified tool key.
        /// </summary>
        /// <param name="popupToolKey">Key of the popup control tool.</param>
        /// <param name="owner">The <see cref="Control"/> that popup window's position is relative to.</param>
        /// <remarks>
        /// <para>
        /// The popup window will be positioned at the left side or the right side of the control.
        /// </para>
        /// </remarks>
        public void ShowPopup( string popupToolKey, Control owner )
        {
            this.ShowPopup(popupToolKey, owner, Control.MousePosition);
        }

        /// <summary>
        /// Shows the popup control associated with the specified tool key.
        /// </summary>
        /// <param name="popupToolKey">Key of the popup control tool.</param>
        /// <param name="owner">The <see cref="Control"/> that popup window's position is relative to.</param>
        /// <param name="screenPoint">Screen coordinates relative to owner where to show the popup window.</param>
        public void ShowPopup(string popupToolKey, Control owner, Point screenPoint)
        {
            this.ShowPopup(popupToolKey, screenPoint, null, System.Drawing.Rectangle.Empty, this.RightAlignedMenusResolved ? DropDownPosition.RightBottom : DropDownPosition.LeftBottom, owner);            
        }

        /// <summary>
        /// Shows the popup control associated with the specified tool key.
        /// </summary>
        /// <param name="popupToolKey">Key of the popup control tool.</param>
        /// <param name="screenPoint">Location where to show the popup window.</param>
        /// <param name="sourceControl">Control that caused the popup window to show. Use this in conjunction with the BeforePopup event on UltraToolbarManager.</param>
        public void ShowPopup( string popupToolKey, Point screenPoint, Control sourceControl )
        {
            this.ShowPopup( popupToolKey, screenPoint, sourceControl, System.Drawing.Rectangle.Empty, this.RightAlignedMenusResolved ? DropDownPosition.RightBottom : DropDownPosition.LeftBottom, null );
        }

       
        
        internal void ShowPopupHelper(PopupToolBase popupTool, Point screenPoint, Rectangle exclusionRect, DropDownPosition dropdownPosition, Control sourceControl, Control owner)
        {
            this.ShowPopupHelper(popupTool, screenPoint, exclusionRect, dropdownPosition, sourceControl, owner, this.RightAlignedMenusResolved);
        }

        internal void ShowPopupHelper(PopupToolBase popupTool, Point screenPoint, Rectangle exclusionRect, DropDownPosition dropdownPosition, Control sourceControl, Control owner, bool alignRight)
        {
            // SSP 1/10/05 BR01219
            // Set toolbarWithCapture to null because it's possible that the the mouse is currently
            // pressed on a prior popup menu item being customized in design mode in which case
            // toolbarWithCapture will get set to the tool's implementor and in MouseEnter in
            // CheckMouseDown wouldn't call CheckActivePopups thereby leaving any opened popups
            // open. To fix, set the ToolbarWithCapture to null here.
            //
            this.toolbarWithCapture = null;

            this.ForceExitEditMode();

            this.InternalSetActiveTool(null, false, true);

            // JAS v5.2 Popup Menu Positioning 4/29/05
            // If the Control is an MdiChild, activate it
            Form form = null;
            if (null != sourceControl)
                form = FindFormHelper(sourceControl);
            else
                form = FindFormHelper(owner);

            if (null != form && form.IsMdiChild)
            {
                form.Activate();
            }

            if (popupTool.IsHiddenByMdiMerge)
                return;

            if ( null == owner )
            {
                if ( null != this.MdiParentManager && this.IsMdiMerged )
                    owner = this.MdiParentManager.DockWithinContainer;
                else
                    owner = this.DockWithinContainer;

                if ( null == owner )
                    owner = sourceControl;

                if ( null == owner )
                    throw new InvalidOperationException( SR.GetString("LE_V2_Exception_120" ));
            }
            
            System.Drawing.Rectangle exclRect;
			
			if ( exclusionRect.IsEmpty )
				exclRect = new Rectangle( screenPoint.X - 1, screenPoint.Y - 1, 1, 1 );
			else
				exclRect = exclusionRect;

			popupTool.DropDown(owner, screenPoint, exclRect, dropdownPosition, false, false, alignRight, true, sourceControl);
        }


        /// <summary>
        /// Shows the popup control associated with the specified tool key.
        /// </summary>
        /// <param name="popupToolKey">Key of the popup control tool.</param>
        /// <param name="screenPoint">Location where to show the popup window.</param>
        /// <param name="sourceControl">Control that caused the popup window to show. Use this in conjunction with the BeforePopup event on UltraToolbarManager.</param>
        /// <param name="dropdownPosition">Position of the popup window.</param>
        /// <param name="exclusionRect">Rectangle that specifies the area where to keep the popup window out of.</param>
        public void ShowPopup(string popupToolKey, Point screenPoint, Control sourceControl, Rectangle exclusionRect, DropDownPosition dropdownPosition)
        {
            this.ShowPopup(popupToolKey, screenPoint, sourceControl, exclusionRect, dropdownPosition, null);
        }



		/// <summary>
		/// Shows the popup control associated with the specified tool key.
		/// </summary>
		/// <param name="popupToolKey">Key of the popup control tool.</param>
		/// <param name="screenPoint">Location where to show the popup window.</param>
		/// <param name="sourceControl">Control that caused the popup window to show. Use this in conjunction with the BeforePopup event on UltraToolbarManager.</param>
		/// <param name="dropdownPosition">Position of the popup window.</param>
		/// <param name="exclusionRect">Rectangle that specifies the area where to keep the popup window out of.</param>
        /// <param name="owner">The <see cref="Control"/> that popup window's position is relative to.</param>
		public void ShowPopup(string popupToolKey, Point screenPoint, Control sourceControl, Rectangle exclusionRect, DropDownPosition dropdownPosition, Control owner)
	    {
            this.ShowPopup(popupToolKey, screenPoint, sourceControl, exclusionRect, dropdownPosition, owner, this.RightAlignedMenusResolved);
	    }



        /// <summary>
        /// Shows the popup control associated with the specified tool key.
        /// </summary>
        /// <param name="popupToolKey">Key of the popup control tool.</param>
        /// <param name="screenPoint">Location where to show the popup window.</param>
        /// <param name="sourceControl">Control that caused the popup window to show. Use this in conjunction with the BeforePopup event on UltraToolbarManager.</param>
        /// <param name="dropdownPosition">Position of the popup window.</param>
        /// <param name="exclusionRect">Rectangle that specifies the area where to keep the popup window out of.</param>
        /// <param name="owner">The <see cref="Control"/> that popup window's position is relative to.</param>
        /// <param name="alignRight">Indicates whether popup window should be aligned right or left ( Boolean, default value is false aligns left)</param>
        public void ShowPopup(string popupToolKey, Point screenPoint, Control sourceControl, Rectangle exclusionRect, DropDownPosition dropdownPosition, Control owner, bool alignRight)
        {
            // JAS v6.1 5/12/2006 - if we're MDI merged and the current manager is not the MDIChild, pass on the call
            if (MdiParentManager != null && IsMdiMerged)
            {
                MdiParentManager.ShowPopup(popupToolKey, screenPoint, sourceControl, exclusionRect, dropdownPosition, owner, alignRight);
                return;
            }

            ToolBase tool = null;

            int index = this.Tools.IndexOf( popupToolKey );

            if ( index >= 0 )
                tool = this.Tools[ index ];

            // In case when the manager is a merged one, and we can't find a tool
            // with popupToolKey, we should look in our merged tools.
            //
            if ( null == tool || null == tool.PopupTool )
            {
                if ( null != this.mergedTools )
                {
                    string interned = string.Intern( popupToolKey.ToLower( CultureInfo.CurrentCulture ) );
                    for ( int i = 0; i < this.mergedTools.Count; i++ )
                    {
                        ToolBase t = this.mergedTools[ i ];
                        if ( object.ReferenceEquals( interned, ((IKeyedSubObjectEx)t).KeyLowercaseInterned ) && null != t.PopupTool )
                        {
                            tool = t;
                            break;
                        }
                    }
                }
            }

            if ( tool == null )
                throw new ArgumentException( SR.GetString("LER_Exception_11", popupToolKey ));

            tool.AttachToUnderlyingTool();

            PopupToolBase popup = tool.PopupTool;

            if ( null == popup )
                throw new ArgumentException(SR.GetString("LER_Exception_12", popupToolKey));

            ShowPopupHelper(popup, screenPoint, exclusionRect, dropdownPosition, sourceControl, owner, alignRight);
        }

        #endregion // ShowPopup

		#endregion // Design-Time Only Methods

		#region ShowToolbarListPopup

		/// <summary>
        /// Displays the toolbar list dropdown menu used for hiding or showing toolbars at the specified point in screen coordinates.
        /// </summary>
        /// <param name="screenPoint">The point, in screen coordinates, of the upper left corner of the dropdown.</param>
        public void ShowToolbarListPopup( Point screenPoint )
        {
            if ( null != this.MdiParentManager && this.IsMdiMerged )
            {
                this.MdiParentManager.ShowToolbarListPopup( screenPoint );
                return;
            }

			if ( this.toolbarListMenuAgent != null && this.toolbarListMenuAgent.IsOpen )
				this.toolbarListMenuAgent.CloseDropDown( false );
			
			// Fire the BeforeToolbarListDropdown event to allow the user to cancel the dropdown, 
            // or show Lock Toolbars or Customize items
            BeforeToolbarListDropdownEventArgs beforeListDropdownEventArgs = new BeforeToolbarListDropdownEventArgs(screenPoint);
            this.FireEvent(ToolbarEventIds.BeforeToolbarListDropdown, beforeListDropdownEventArgs);

            if (beforeListDropdownEventArgs.Cancel == true)
                return;

			this.PopupManager.CloseAllPopups();

			this.ForceExitEditMode();
			this.toolbarWithCapture = null;

            this.ToolbarListMenuAgent.MenuItems.Clear();

            // Add a tool for each toolbar. Note: this does not include the menu bar.
            foreach ( UltraToolbar toolbar in this.Toolbars )
            {
                if ( !toolbar.IsMainMenuBar && toolbar.ShowInToolbarList
                    && toolbar.SettingsResolved.AllowHidingResolved && !toolbar.IsHiddenByMdiMerge )
                {
                    ToolbarListMenuItem listMenuItem = new ToolbarListMenuItem( toolbar );
                    this.toolbarListMenuAgent.MenuItems.Add( listMenuItem );
                }
            }

			bool firstItemAdded = true;

			// Add a 'Lock Toolbars' item if necessary
            if ( beforeListDropdownEventArgs.ShowLockToolbarsMenuItem == true )
            {
				this.toolbarListMenuAgent.MenuItems.Add( new LockToolbarsMenuItem( this.toolbarListMenuAgent, firstItemAdded ));
				firstItemAdded = false;
			}

            // Add a 'Customize' item if necessary.
            if ( beforeListDropdownEventArgs.ShowCustomizeMenuItem == true )
                this.toolbarListMenuAgent.MenuItems.Add( new CustomizeMenuItem(this.toolbarListMenuAgent, firstItemAdded ));

            this.toolbarListMenuAgent.DropDown( this.DockWithinContainer, screenPoint, 
                this.RightAlignedMenusResolved ? 
                new Rectangle( screenPoint.X, screenPoint.Y, 1, 1 ) : 
                new Rectangle( screenPoint.X - 1, screenPoint.Y - 1, 1, 1 ),
                this.RightAlignedMenusResolved ? 
                    DropDownPosition.RightBottom :
                    DropDownPosition.LeftBottom,
                false, true, this.RightAlignedMenusResolved, true );

            // Unhighlight the Toolbar List ButtonTool
            //SSP 9/11/03 UWT81
            // Set the active tool to null as well as setting the mouseover state of its
            // button tool element to false, since the toolbar list tool may have become the
            // tracking tool during mousemove.
            //
            if ( null != activeTool )
            {
                UIElement toolElem = this.activeTool.UIElement;
                this.InternalSetActiveTool( null, false, true );
                if ( null != toolElem )
                {
                    ButtonToolUIElement buttonToolUIElem = toolElem as ButtonToolUIElement;
                    if ( null == buttonToolUIElem )
                        buttonToolUIElem = toolElem.GetDescendant( typeof( ButtonToolUIElement ) ) as ButtonToolUIElement;

                    if ( null != buttonToolUIElem )
                        buttonToolUIElem.ClearMouseOver();
                }
            }

            // SSP 11/21/03 UWT34
            // Notify AccessibilityFocusChanged whenever the active tool changes.
            // Added below line just to be safe. It's possible that the activetool may have set
            // to null in which case no event will be notified of focus change in the accessibility
            // notifiers. Calling below will handle it.
            this.NotifyAccessibilityFocusChange( );
        }

        #endregion // ShowToolbarListPopup

        #region ToolFromPoint

        /// <summary>
        /// Determines what tool is positioned at the given point.
        /// </summary>
        /// <param name="point">Screen coordinates of where to obtain the tool.</param>
        /// <returns>The tool that is positioned at the specified point.</returns>
        public ToolBase ToolFromPoint( Point point )
        {
            try
            {
            
                Control res = null;

                ControlUIElementBase dockAreaElem = this.DockAreaElementFromScreenPoint( point );

                if ( null != dockAreaElem )
                {
                    res = dockAreaElem.Control;

                    if ( null != res && !res.IsDisposed && !res.Disposing )
                    {
                        Point ptControl = res.PointToClient( point );
                        UIElement elem = dockAreaElem.ElementFromPoint( ptControl );
                        object tool = elem.GetContext( typeof( ToolBase ), true );
                        return tool as ToolBase;
                    }
                }
                else
                {
					foreach ( PopupControlBase popup in this.PopupControls )
					{
						if ( popup.Controls.Count == 1 && popup.Controls[ 0 ].GetType() == typeof( UltraToolbarsDockArea ) )
							continue;

						ControlUIElementBase ctrlElem = popup.ControlElement;

						if ( null != ctrlElem )
						{
							res = ctrlElem.Control;

							if ( null != res && !res.IsDisposed && !res.Disposing )
							{
								Point ptControl = res.PointToClient( point );
								UIElement elem = ctrlElem.ElementFromPoint( ptControl );
								while ( elem != null && elem.GetType() != typeof( PopupMenuItemUIElement ) )
									elem = elem.Parent;
								if ( null != elem && elem.GetType() == typeof( PopupMenuItemUIElement ) )
									return ((PopupMenuItemUIElement)elem).MenuItem.Tool;
							}
						}
					}
				}
            }
            catch { return null; }

            return null;
        }

        #endregion // ToolFromPoint

        #region ToolbarFromPoint

        /// <summary>
        /// Determines what toolbar is positioned at the given point.
        /// </summary>
        /// <param name="point">Screen coordinates of where to obtain the toolbar.</param>
        /// <returns>The toolbar that is positioned at the specified point.</returns>
        public UltraToolbar ToolbarFromPoint( Point point )
        {
            try
            {
                // first, get the control element w/ the specified mouse point
                ControlUIElementBase dockAreaElem = this.DockAreaElementFromScreenPoint( point );

                if ( null != dockAreaElem && null != dockAreaElem.Control && !dockAreaElem.Control.IsDisposed && !dockAreaElem.Control.Disposing )
                {
				    Control res = dockAreaElem.Control;

                    Point ptControl = res.PointToClient( point );

                    UIElement elem = dockAreaElem.ElementFromPoint( ptControl );

                    while ( elem != null && elem.GetType() != typeof( ToolbarUIElement ))
                        elem = elem.Parent;

                    if ( null != elem && elem.GetType() == typeof( ToolbarUIElement ) )
                        return ((ToolbarUIElement)elem).Toolbar;
                }
            }
            catch { return null; }
            
            return null;
        }

        #endregion // ToolbarFromPoint

        #region UIElementFromPoint

        // SSP 12/1/03 UWT77
        // Added a method to get the ultra ui element (UIElement or UltraUIElement derived)
        // from the specified point.
        //
        /// <summary>
        /// Determines what ui element (UIElement or UltraUIElement derived) is positioned at the given point.
        /// </summary>
        /// <param name="point">Screen coordinates of where to obtain the ui element.</param>
        /// <returns>The ui element that is positioned at the specified point.</returns>
        public UIElement UIElementFromPoint( Point point )
        {
            try
            {
                Control res = null;

                ControlUIElementBase dockAreaElem = this.DockAreaElementFromScreenPoint( point );

                if ( null != dockAreaElem )
                {
                    res = dockAreaElem.Control;

                    if ( null != res && !res.IsDisposed && !res.Disposing )
                    {
                        Point ptControl = res.PointToClient(point);
                        return dockAreaElem.ElementFromPoint( ptControl );
                    }
                }

                foreach ( PopupControlBase popup in this.PopupControls )
                {
                    ControlUIElementBase ctrlElem = popup.ControlElement;

                    if ( null != ctrlElem )
                    {
                        res = ctrlElem.Control;

                        if ( null != res && !res.IsDisposed && !res.Disposing )
                        {
                            Point ptControl = res.PointToClient( point );
                            return ctrlElem.ElementFromPoint( ptControl );
                        }
                    }
                }
            }
            catch { return null; }

            return null;
        }

        #endregion // UIElementFromPoint

        #region UnRegisterCustomToolType

        /// <summary>
        /// Unregisters the tool that's associated in the registry with the tool ID specifed. This means
        /// that the tool will no longer be shown in the customization dialog. Existing toolbars are not 
        /// affected, however.
        /// <p>Returns true if the tool is unregistered successfully. If the tool isn't registered prior
        /// to the call, this method will return false; re-registered tools cannot be guaranteed to have 
        /// the same settings as they had when they were unregistered.</p>
        /// </summary>
        /// <param name="toolID">GUID that identified the tool type to unregister.</param>
        /// <returns>Returns true if the tool was registered successfully, false otherwise</returns>
        public static bool UnRegisterCustomToolType( Guid toolID )
        {
            if ( !ToolTypes.Contains( toolID ) )
                return false;

            try
            {
                System.Threading.Monitor.Enter(ToolTypes);
                try
                {
                    ToolTypes.Remove(toolID);
                }
                finally
                {
                    System.Threading.Monitor.Exit(ToolTypes);
                }
            }
            catch ( Exception e )
            {
                // In windows explorer, we can't modify the registry
                // probably because we're running as a minimum trust
                //
                if ( Application.ExecutablePath == string.Empty )
                    throw e;
                return false;
            }

            return true;
        }

        #endregion // UnRegisterCustomToolType

		#endregion // Public Methods

		#region Private Methods

        #region ActivateForm
        internal void ActivateForm()
        {
            Form tlf = this.FindForm();

            if ( null == tlf )
                return;

            try
            {
                UIPermission perm = new UIPermission( UIPermissionWindow.SafeTopLevelWindows );
                perm.Assert();

                tlf.Activate();
            }
            catch 
            {
            
            }
        }
        #endregion //ActivateForm

        #region AddToolbarToDockArea
        // SSP 9/29/03 UWT98
        // Added AddToolbarToDockArea method. This method only adds the specified toolbar to
        // the doc area. Unlike InitializeDockAreaToolbars it doesn't dirty the elements. 
        // It also docks the toolbars within their corresponding docking areas.
        //
        internal void AddToolbarToDockArea( UltraToolbar toolbar )
        {
            if ( this.DesignMode && null == this.dockWithinContainer )
            {
                if ( null != this.dockAreas[ 0 ]
                    || null != this.dockAreas[ 1 ]
                    || null != this.dockAreas[ 2 ]
                    || null != this.dockAreas[ 3 ] )
                    this.DestroyDockingAreas( );
                return;
            }

            if ( DockedPosition.Floating == toolbar.DockedPosition )
            {
                toolbar.ResetToolDockedSettings( );

                // MRS 11/3/05 - BR07060
                // If we are dragging the floating toolbar, it may already be 
                // in the FloatingWindow. In this case, add the toolbar to the
                // floating window.
                if (this.IsToolbarBeingDragged(toolbar) && null != this.floatingWindowBeingDragged)
                {
                    this.floatingWindowBeingDragged.DockArea.ReparentContainedControls(toolbar, true);
                    this.floatingWindowBeingDragged.ShowNoActivate();
                    return;
                }

                // JJD 4/26/04 - VS#27652 
                // Try to locate the toolbar's floating window.
                // Only create a new one if there isn't one already.
                FloatingToolbarWindowBase floatingWindow = this.GetFloatingWindow(toolbar);

                if (floatingWindow == null)
                {
                    floatingWindow = this.CreateFloatingToolbarWindow( toolbar );
                    if ( null != floatingWindow )
                    {

						// Delegated before calling DockArea.AddToolbar to ensure the origin is 
						// set before the painting
						floatingWindow.Closed += new EventHandler( this.OnFloatingWindowClosed );
						floatingWindow.Disposed += new EventHandler( this.OnFloatingWindowDisposed );

						this.FloatingWindows.Add( floatingWindow );

						// Add the toolbar to the floating window's container
						floatingWindow.DockArea.AddToolbar( toolbar, 0, 0 );

						if ( this.IsToolbarBeingDragged( toolbar ) )
							this.floatingWindowBeingDragged = floatingWindow;

						floatingWindow.ShowNoActivate( );
				
					}
				}
				
			}
            else
            {
                int iPosition = (int)toolbar.DockedPosition;
                
                Debug.Assert( iPosition >= 0 && iPosition < this.dockAreas.Length, "Invalid dock position!" );
                
                if ( !dockAreaToolbarsInitialized || this.dockAreas[iPosition] == null || initializing )
                    return;

                // Dock the toolbar in the docking area.
                RowCol rowCol = this.dockAreas[iPosition].AddToolbar(toolbar, toolbar.DockedRow, toolbar.DockedColumn);
                // The above AddToolbar may change the specified row and column if the item is
                // not allowed in the row/col position.
                //
                // MRS 1/27/05 - BR02068
                toolbar.InternalSetDockedRow(rowCol.Row);
                toolbar.InternalSetDockedColumn( rowCol.Col );
            }

        }
        #endregion // AddToolbarToDockArea

        #region CanControlBeDockWithinContainer

        internal bool CanControlBeDockWithinContainer(object controlCandidate, bool allowNullControl)
        {

            if (null == controlCandidate)
                return allowNullControl;

            if (!(controlCandidate is Control))
                return false;

            if (controlCandidate is IDockingArea)
                return false;

            if (!(controlCandidate is System.Windows.Forms.IContainerControl || controlCandidate is ScrollableControl))
                return false;

            // check to see if any other UltraToolBarManagers are using this container for docking ref.
            IDesignerHost host = DesignerHost;
            if (host != null && !host.Loading && host.Container != null)
            {
                for (int i = 0; i < host.Container.Components.Count; i++)
                {
                    UltraToolbarsManager toolbarManager = host.Container.Components[ i ] as UltraToolbarsManager;
                    if ( toolbarManager != null && this != toolbarManager )
                    {
                        if ( toolbarManager.DockWithinContainer == controlCandidate )
                            // another UltraToolbarsManager already using this as a docking container.
                            return false;
                    }
                }
            }



			return true;
        }

		#endregion // CanControlBeDockWithinContainer

        #region CheckActiveForm
        /// <summary>
        /// Checks the state of the form, and if it's inactive, it resets state, collapses
        /// floating windows, etc. This has been refactored from timer_Tick
        /// </summary>
        internal void CheckActiveForm()
        {
            try
            {
                // if the form is active we're done antways
                if (this.IsFormActive)
                    return;

				// MRS 10/07/2005 - BR07060
				// Prevent deactivating the UltraToolbarManager if it is only
				// inactive because the form is hidden rather that the form
				// being hidden.
				if (isUnhidingTearawayDropdown)
					return;

                // Reset the new docked settings such that when the user reactivates this toolbar's form
                // the toolbar docks with its new restored docked settings.
                //
                this.ForceExitEditMode();

                // MRS 9/9/2005 - BR06113
                // If we don't do this, the tools on the toolbar
                // of the deactivated manager don't go back to normal.
                //
                this.PopupManager.CloseAllPopups();

                this.ShowFloatingWindows( false );

                // should always be null before calling GetToolFromPoint
                this.ToolbarWithCapture = null;

                if ( null != this.activeTool )
                    this.InternalSetActiveTool( null, false, false );                
            }
            catch( Exception )
            {
            }
        }
        #endregion //CheckActiveForm

		#endregion // Private Methods
    }
}
