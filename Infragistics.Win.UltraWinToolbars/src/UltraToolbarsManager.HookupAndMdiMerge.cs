#region Usings

using System;
using System.Security.Permissions;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization;
using System.IO;
using System.Reflection;

using Microsoft.Win32;
using System.Security;
using Infragistics.Win.UltraWinToolbars.Serialization;

#endregion Usings

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase, IUltraLicensedComponent, ISupportInitialize, IToolsCollectionOwner, IExtenderProvider, IMessageFilter, IImageListProvider, IPopupItemProvider
	{
		#region Internal and Private methods

		#region HookFormEvents

		private void HookFormEvents()
		{
			if ( this.initializing )
			{
				// defer the action till EndInit is called
				this.isHookFormEventsPending = true;
				return ;
			}

			System.Windows.Forms.ContainerControl form = this.FindContainer();

			if ( null != form )
			{

				form.Layout += new LayoutEventHandler( this.OnFormLayout );
				form.Move += new System.EventHandler( this.OnFormMove );
				form.Resize += new System.EventHandler( this.OnFormResize );
				form.Paint += new System.Windows.Forms.PaintEventHandler( this.OnFormPaint );
				
				form.ParentChanged -= new System.EventHandler( this.OnFormParentChanged );
				form.ParentChanged += new System.EventHandler( this.OnFormParentChanged );
			}
				
			System.Windows.Forms.Form f = form as System.Windows.Forms.Form;

			if ( null == f )
				return;

			f.Activated += new System.EventHandler( this.OnFormActivated );
			f.Closed += new System.EventHandler( this.OnFormClosed );
			f.Deactivate += new System.EventHandler( this.OnFormDeactivate );
			f.MenuStart += new System.EventHandler( this.OnFormMenuStart );
			f.SizeChanged += new System.EventHandler( this.OnFormSizeChanged );
			f.LocationChanged += new System.EventHandler( this.OnFormLocationChanged );
			
			if ( null != f.MdiParent )
			{
				// Always unhook before hooking to avoid getting multiple event notifications.
				//
				f.MdiParent.MdiChildActivate -= new System.EventHandler( this.OnMdiParentFormActivationChanged );
				f.MdiParent.Activated -= new System.EventHandler( this.OnMdiParentFormActivationChanged );
				f.MdiParent.Deactivate -= new System.EventHandler( this.OnMdiParentFormActivationChanged );
				
				f.MdiParent.MdiChildActivate += new System.EventHandler( this.OnMdiParentFormActivationChanged );
				f.MdiParent.Activated += new System.EventHandler( this.OnMdiParentFormActivationChanged );
				f.MdiParent.Deactivate += new System.EventHandler( this.OnMdiParentFormActivationChanged );
			}

			this.cachedFormWindowState = f.WindowState;
		}

		#endregion HookFormEvents
		
		#region HookActiveMdiChildEvents
		
		private void HookActiveMdiChildEvents( Form activeMdiChild  )
		{
			this.UnhookActiveMdiChildEvents();
			
			if ( null != activeMdiChild )
			{
				activeMdiChild.Resize += new System.EventHandler( this.OnActiveMdiChildResize );
				activeMdiChild.Disposed += new System.EventHandler( this.OnActiveMdiChildDisposed );
			
				this.hookedActiveMdiChild = activeMdiChild;
			}
		}

		#endregion HookActiveMdiChildEvents

		#region HookOwnedFormDeactivateEvent

		private void HookOwnedFormDeactivateEvent()
		{
			if ( !this.IsFormActive )
				return;

			try
			{
				new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.SafeTopLevelWindows ).Assert( );

				System.Windows.Forms.Form activeForm = System.Windows.Forms.Form.ActiveForm;				

				if ( null != activeForm && activeForm != this.activeOwnedForm && activeForm != this.FindForm( ) )
				{
					if ( null != this.activeOwnedForm )
					{
						this.activeOwnedForm.Deactivate -= new System.EventHandler( this.OnOwnedFormDeactivate );
					}

					this.activeOwnedForm = activeForm;
					this.activeOwnedForm.Deactivate += new System.EventHandler( this.OnOwnedFormDeactivate );
				}
			}
			catch ( System.Security.SecurityException )
			{
			}
		}
		#endregion HookOwnedFormDeactivateEvent

		#region HookupAllSubObjects

		private void HookupAllSubObjects()
		{
			ToolEnumerator toolEnumerator = this.Tools.GetEnumerator( );

			while ( toolEnumerator.MoveNext( ) )
			{
				ToolBase tool = toolEnumerator.Current;

				PopupMenuTool popupTool = tool as PopupMenuTool;

				if ( null != popupTool )
				{
					popupTool.HookupToolsSharedProps( );
				}

				// root tools
				tool.SharedProps.InternalSetRootTool( tool );

				StateButtonTool sbTool = tool as StateButtonTool;

				if ( sbTool != null )
				{
					// Make sure the tool is added to the tools collection
					// of its option set.
					int index = this.OptionSets.IndexOf( sbTool.OptionSetKey );

					if ( index >= 0 && !this.OptionSets[index].Tools.Exists( sbTool.Key ) )
						this.OptionSets[index].Tools.Add( sbTool );
				}
			} // while ( toolEnumerator.MoveNext() )   	

			ToolbarsCollection.ToolbarEnumerator toolbarEnumerator = this.Toolbars.GetEnumerator( );

			while ( toolbarEnumerator.MoveNext( ) )
			{
				UltraToolbar toolbar = toolbarEnumerator.Current;
	
				toolbar.HookupTools( );
			}
		}
	
		#endregion HookupAllSubObjects

		#region HookupDeserializedObjects

		private void HookupDeserializedObjects()
		{
			if ( null != appearanceHolder )
			{
				this.appearanceHolder.Collection = this.Appearances;

				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.dockAreaAppearanceHolder )
			{
				dockAreaAppearanceHolder.Collection = this.Appearances;
				dockAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.dockAreaVerticalAppearanceHolder )
			{
				dockAreaVerticalAppearanceHolder.Collection = this.Appearances;
				dockAreaVerticalAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			
			if ( null != this.menuSettings )
				this.menuSettings.Initialize( this );

			if ( null != this.toolbarSettings )
				this.toolbarSettings.Initialize( this );

			// Set the root tool on all the merged tools.
			if ( null != this.mergedTools)
			{
				ToolEnumerator toolEnumerator = this.mergedTools.GetEnumerator( );

				while ( toolEnumerator.MoveNext( ) )
				{
					ToolBase tool = toolEnumerator.Current;

					PopupMenuTool popupTool = tool as PopupMenuTool;

					if ( null != popupTool )
					{
						popupTool.HookupToolsSharedProps( );
					}

					// root tools
					tool.SharedProps.InternalSetRootTool( tool );
				}
			}

			this.OptionSets.Initialize( this );
			this.Tools.Initialize( this );
			this.MergedTools.Initialize( this );
			this.Toolbars.Initialize( this );

			// Hookup the rest of the underlying objects
			this.HookupAllSubObjects();

			// Continue merge after deserialization
			//
			if ( null != this.activeMdiChildManager && this.IsMdiMerged )
			{
				this.MergeMdiChild( this.activeMdiChildManager );
			}

			// Add the toolbars to their dock areas so that the docked toolbars get their
			// properties set appropriately based on the dock area they are getting docked to.
			// 
			this.Toolbars.AddToolbarsToDockAreas( );
		}


		#endregion HookupDeserializedObjects

		#region Initialize

		private void Initialize()
		{
			// Hook into the UserPreferenceChanged event with an asserted permission and
			// ignore any exception, such as a security exception or missing platform support.
			// 
			try
			{
				new System.Security.Permissions.UIPermission( System.Security.Permissions.UIPermissionWindow.AllWindows ).Assert( );

				this.InitUserPreferenceChanged( );
			}
			catch
			{
			}
		}

		#endregion Initialize

		#region InitializeDockWithinContainer

		private void InitializeDockWithinContainer( Control newDockWithinContainer )
		{
			if ( this.dockWithinContainer == newDockWithinContainer )
				return;
		
			this.dockWithinContainer = newDockWithinContainer;
			DockingAreaManager.RegisterDockingAreaParent( this.dockWithinContainer );
			this.HookComponentChangeService();
			this.HookFormEvents();
		}
	

		#endregion InitializeDockWithinContainer

		#region InitializeDockAreaToolbars

		private void InitializeDockAreaToolbars()
		{
			// Flag to avoid initializing objects on dock-area that were deserialized twice
			this.dockAreaToolbarsInitialized = true;
			
			for ( int i = 0; i < 5; i++ )
			{
				this.AddToolbarsToDockArea( (DockedPosition)i );
			}
		}

		#endregion InitializeDockAreaToolbars

		#region InitializeFrom

		private void InitializeFrom( UltraToolbarsStreamer uts )
		{
			if ( null != this.appearances )
				this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.appearances = uts.appearances;

			if ( null != uts.appearances )
			{
				this.appearances.Initialize( this );
				this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.appearanceHolder )
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.appearanceHolder = uts.appearanceHolder;

			if ( null != uts.appearanceHolder )
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.dockAreaAppearanceHolder )
				this.dockAreaAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.dockAreaAppearanceHolder = uts.dockAreaAppearanceHolder;

			if ( null != uts.dockAreaAppearanceHolder )
				this.dockAreaAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.dockAreaVerticalAppearanceHolder )
				this.dockAreaVerticalAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.dockAreaVerticalAppearanceHolder = uts.dockAreaVerticalAppearanceHolder;

			if ( null != uts.dockAreaVerticalAppearanceHolder )
				this.dockAreaVerticalAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.alwaysShowFullMenus = uts.alwaysShowFullMenus;
			this.floatingToolbarFadeDelay = uts.floatingToolbarFadeDelay;
			this.imageTransparentColor = uts.imageTransparentColor;
			this.lockToolbars = uts.lockToolbars;
			this.mdiMergeable = uts.mdiMergeable;
			this.menuAnimationStyle = uts.menuAnimationStyle;
			
			if ( null != menuSettings )
				this.menuSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.menuSettings = uts.menuSettings;

			if ( null != uts.menuSettings )
				this.menuSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.mergedTools )
				this.mergedTools.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.mergedTools = uts.mergedTools;

			if ( null != uts.mergedTools )
				this.mergedTools.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.optionSets )
				this.optionSets.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.optionSets = uts.optionSets;

			if ( null != uts.optionSets )
				this.optionSets.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.rightAlignedMenus = uts.rightAlignedMenus;
			this.showFontNamesInFont = uts.showFontNamesInFont;
			this.showFullMenusDelay = uts.showFullMenusDelay;
			this.showMenuShadows = uts.showMenuShadows;
			this.showQuickCustomizeButton = uts.showQuickCustomizeButton;
			this.showShortcutsInToolTips = uts.showShortcutsInToolTips;
			this.showToolTips = uts.showToolTips;
			this.style = uts.style;
			
			if ( null != this.toolbars )
				this.toolbars.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.toolbars = uts.toolbars;

			if ( null != uts.toolbars )
				this.toolbars.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.tools )
				this.tools.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.tools = uts.tools;

			if ( null != uts.tools )
				this.tools.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.useLargeImagesOnMenu = uts.useLargeImagesOnMenu;
			this.useLargeImagesOnToolbar = uts.useLargeImagesOnToolbar;
		}


		#endregion InitializeFrom

		#region InitializeSystemMenu

		internal void InitializeSystemMenu( IntPtr hMenu )
		{
			Form mdiChildForm = this.ActiveMdiChildForm;

			// Get rid of the previously created image since a new one is going to be created.
			//
			if ( null != this.systemMenuImage )
			{
				this.systemMenuImage.Dispose( );
				this.systemMenuImage = null;
			}

			// we must keep the file stream around until we are done with the image
			if ( this.systemMenuImageStream != null )
			{
				this.systemMenuImageStream.Close( );
				this.systemMenuImageStream = null;
			}

			if ( this.MainMenuBar == null )
				return;

			// convert form icon into the image of the proper size.
			// the icon was already checked before we call into 
			// here so we know it is valid if it's not null
			System.Drawing.Icon ic = mdiChildForm.Icon;

			if ( null != ic )
			{
				try
				{    
					// the restore image for the system menu tool must be the same size as the toolbar images
					bool imageSaved = true;
					if ( ic.Size != this.ImageSizeToolbarResolved )
					{
						try
						{
							// If creating the sized icon fails, just skip it.
							//
							System.Drawing.Icon cloneIcon = new System.Drawing.Icon( ic, this.ImageSizeToolbarResolved );
							if ( cloneIcon.Size != ic.Size )
							{
								this.systemMenuImage = cloneIcon.ToBitmap( );
								imageSaved = false;
							}

							if ( cloneIcon != ic )
								cloneIcon.Dispose( );
						}
						catch
						{
						}
					}
					
					if ( imageSaved )
					{
						this.systemMenuImageStream = new MemoryStream( );
						ic.Save( this.systemMenuImageStream );
						this.systemMenuImageStream.Position = 0;
						
						try
						{
							this.systemMenuImage = System.Drawing.Image.FromStream( this.systemMenuImageStream );
						}
						catch
						{
							// Not a true icon, so close the memory stream.
							this.systemMenuImageStream.Close( );
							this.systemMenuImageStream = null;

							// Fall back to a 16x16 copy of a larger icon.
							// 
							System.Drawing.Icon icTmp = null;
							if ( ic.Size.Width > 16 )
							{
								try
								{
									icTmp = new System.Drawing.Icon( ic, new Size( 16, 16 ) );
								}
								catch
								{
								}
							}
							
							if ( null != icTmp )
							{
								this.systemMenuImage = icTmp.ToBitmap( );
								icTmp.Dispose( );
							}
							else
								this.systemMenuImage = ic.ToBitmap( );
						}
					}
				}
				catch
				{
				}
			}
			
			try
			{
				if ( null != this.systemMenu 
					&& this.systemMenu.OwnerInternal == this.MainMenuBar 
					&& this.systemMenu.Handle == hMenu )
					return;
				
				// create the systemMenu and associated its members to those in the MDIChild's SystemMenu
				systemMenu = new SystemMenuTool( this.MainMenuBar, hMenu );
				systemMenu.PopuplateMenu( false );
			}
			finally
			{
				if ( null != this.systemMenu )
				{
					// If the icon has been previously set, then take that one as opposed to
					// the default one.
					//
					if ( null != systemMenuImage )
						systemMenu.SharedProps.AppearancesSmall.Appearance.Image = this.systemMenuImage;
					else
						systemMenu.SharedProps.AppearancesSmall.Appearance.Image = this.GetCachedBitmap( UltraToolbarsManager.CachedBitmapIndex.DefaultForm );
				}

				
				this.DirtyChildElements();
			}
		}

		#endregion InitializeSystemMenu
	
		#region InitUserPreferenceChanged

		private void InitUserPreferenceChanged()
		{
			this.userPreferenceChangedHandler = new UserPreferenceChangedEventHandler(OnUserPreferenceChanged);
			SystemEvents.UserPreferenceChanged += this.userPreferenceChangedHandler;
		}

		#endregion InitUserPreferenceChanged

		#region InternalSetActiveMdiChildManager

		private void InternalSetActiveMdiChildManager( UltraToolbarsManager newActiveMdiChildManager, bool calledFromMdiChildActivate )
		{
			this.InternalSetActiveMdiChildManager( newActiveMdiChildManager, calledFromMdiChildActivate, false );
		}

		private void InternalSetActiveMdiChildManager( UltraToolbarsManager newActiveMdiChildManager, bool calledFromMdiChildActivate, bool remergeIfUnchanged )
		{
			UltraToolbarsManager oldActiveManager = this.activeMdiChildManager;

			bool fixedLayout = false;
			// set this flag, because if this has never been merged with another manager then 
			// when the other manager merges into this one, then the EvaluateMdiMergeable
			// method will get called again and hence we will lose the app state such as
			// the PopupMenuTool.IsMdiChildMenu = true assignments on it.
			//
			this.hasBeenMergedAtLeastOnce = true;

			Form mdiForm = this.FindForm();
			System.Windows.Forms.Form activeMdiChild = null;

			if ( null != mdiForm && mdiForm.IsMdiContainer )
			{
				activeMdiChild = mdiForm.ActiveMdiChild;

				if ( !this.formLoadProcessingDone )
					this.OnFormLoad( mdiForm, EventArgs.Empty ); 
			}

			try
			{
				this.ForceExitEditMode();
				this.PopupManager.CloseAllPopups();
				toolbarWithCapture = null;
			
				// Remove stuff merged earlier
				//
				if ( null != this.activeMdiChildManager )
				{
					// do this only if the call is not being called from OnMdiChildActivate or if 
					// MdiMergeable is true on this manager.
					// 
					if ( !calledFromMdiChildActivate || this.mdiMergeable )
					{
                        this.DisconnectMergedTools();

						Form form = this.activeMdiChildManager.FindForm();
						
						if ( null != form )
							form.ResumeLayout( true );					

						// Detach the old manager from this one unless its form is still an MDI child.
						// 
						if ( null == form || null == form.MdiParent )
							this.activeMdiChildManager.InternalSetMdiParentManager( null );

						if ( !this.MdiMergeable || !this.activeMdiChildManager.MdiMergeable )
							this.activeMdiChildManager.ShowFloatingWindows( null == mdiForm || !mdiForm.IsMdiContainer );

						// Dirty all elements of the old manager so that its toolbars don't
						// appear at some odd position once it gets back into action.
						// 
						if ( null != this.activeMdiChildManager.DockWithinContainer )
							this.activeMdiChildManager.DirtyAllElements( );

						this.activeMdiChildManager = null;

						fixedLayout = true;
					}
				}

				if ( !calledFromMdiChildActivate )
				{
					this.activeMdiChildManager = newActiveMdiChildManager;
				} 
				else if ( null != activeMdiChild )
				{
					// Only use the manager of the active child if MDI merging is enabled.
					//
					if ( this.MdiMergeable )
					{
						this.activeMdiChildManager = FromForm( activeMdiChild ); 

						if ( null != this.activeMdiChildManager )
						{
							// If the child doesn't have MdiMergeable set to true, then 
							// don't use it, and leave stuff as is.
							if ( !this.activeMdiChildManager.MdiMergeable )
								this.activeMdiChildManager = null;
						}						
					}
				}
				else
				{
					this.SetNonManagedActiveMdiChildForm( null );
				
					// There is no active child anymore, so restore the menus.
					// 
					RestoreMenus();

					if ( null != this.MainMenuBar && null != this.MainMenuBar.UIElement )
						this.MainMenuBar.UIElement.DirtyChildElements( true );

					return;		
				}							
			
				if ( null == this.activeMdiChildManager )
				{
					this.SetNonManagedActiveMdiChildForm( activeMdiChild );
					this.CheckMdiChildWindowState( );

					return;
				}

	
				if ( calledFromMdiChildActivate && !this.activeMdiChildManager.MdiMergeable )
					this.SetNonManagedActiveMdiChildForm( activeMdiChild );
				else
					this.HookActiveMdiChildEvents( activeMdiChild );

				// do nothing if the old active manager is the new one and we were not asked
				// to remerge it.
				// 
				if ( ! remergeIfUnchanged && oldActiveManager == this.activeMdiChildManager )
				{
					this.CheckMdiChildWindowState();

					return;
				}


				this.activeMdiChildManager.InternalSetMdiParentManager( this );				
				this.CheckMdiChildWindowState();				

				this.MergeMdiChild( this.activeMdiChildManager );
				
				if (calledFromMdiChildActivate)
				{
					if ( !this.MdiMergeable || !this.activeMdiChildManager.MdiMergeable )
					{
						this.activeMdiChildManager.ShowFloatingWindows( true );
					}
				}
				else
				{
					this.activeMdiChildManager.ShowFloatingWindows( false );
				}

				this.activeMdiChildManager.DirtyChildElements( false );

				// Add the visible floating toolbars that don't have a floating window to their dock area.
				ToolbarsCollection.ToolbarEnumerator enumerator = this.Toolbars.GetEnumerator();

				while (enumerator.MoveNext())
				{
					UltraToolbar toolbar = enumerator.Current;

					if ( toolbar.VisibleResolved && toolbar.DockedPosition == DockedPosition.Floating &&
						null == this.GetFloatingWindow( toolbar ) )
					{
						this.AddToolbarToDockArea( toolbar );
					}
				}
				fixedLayout = true;
			}
			finally
			{
				if(fixedLayout)
				{
					this.DirtyChildElements();

					if ( null != this.newMdiChildInitializing && null != this.newMdiChildInitializing.DockWithinContainer )
					{
						// Resume the layout of the newly initialized child manager's container.
						// 
						this.newMdiChildInitializing.DockWithinContainer.ResumeLayout( true );

						if ( null == this.DockWithinContainer 
							|| null == activeMdiChild 
							|| System.Windows.Forms.FormWindowState.Maximized != activeMdiChild.WindowState )
						{
							this.ToggleContainerWidth( );
						}

						Form dockForm = this.DockWithinContainer as Form;
						ITabbedMdiManager tabbedMdiManager = null != dockForm
							? Infragistics.Win.UltraWinTabs.MdiParentManager.GetTabbedMdiManager( dockForm )
							: null;

						if ( null != tabbedMdiManager && tabbedMdiManager.Enabled )
							this.DockWithinContainer.BeginInvoke( new MethodInvoker( this.ResetDockContainerRedrawState ) );
						else
							this.SetRedraw( true );
					}

					// For a maximized child, toggle the container width in the next message loop cycle.
					// 
					if ( null != this.DockWithinContainer 
						&& null != activeMdiChild 
						&& System.Windows.Forms.FormWindowState.Maximized == activeMdiChild.WindowState )
					{
						this.DockWithinContainer.BeginInvoke( new MethodInvoker( this.ToggleContainerWidth ) );
					}
				}

				this.newMdiChildInitializing = null;
			}
		}

		#endregion InternalSetActiveMdiChildManager

		#region IsEditorOnActiveForm

		private bool IsEditorOnActiveForm( EmbeddableEditorBase editor )
		{
			if ( !this.IsFormActive )
				return false;

			if ( !editor.IsInEditMode )
				return false;

			EmbeddableUIElementBase elem = editor.ElementBeingEdited;

			Control control = null != elem ? elem.Control : null;

			if ( null == control )
				return false;

			return Utilities.IsActiveFormRelated( control );
		}

		#endregion IsEditorOnActiveForm

		#region IsDescendantOf				
		private bool IsDescendantOf( IntPtr potentialDescendant, IntPtr potentialAncestor )
		{			
			Control c = Control.FromHandle( potentialDescendant );
			Control p = Control.FromHandle( potentialAncestor );


			// Added null checks to avoid null reference exceptions from being thrown.
			//
			if ( null == c || null == p )
				return false;
			
			Control walker = c.Parent;

			while ( null != walker && walker.Handle != potentialAncestor )
				walker = walker.Parent;				

			return null != walker && walker.Handle == potentialAncestor;
		}

		#endregion IsDescendantOf		

		#region LoadHelper

		private void LoadHelper(Stream stream, bool loadAsBinary) 
		{
			UltraToolbarsStreamer uts = null;
			IFormatter formatter = null;

			Form container = this.FindForm( );
			
			// Temporarily suspend layout while loading.
			// 
			if ( null != container )
				container.SuspendLayout( );

			try 
			{
				loading = true;

				// unparent any control that we may have parented
				// in case the deserialization goes havoc and we need to restore the form back.
				// we may get this problem if two toolbarsmanagers on a form result in loading
				// a PopupToolPopupControlContainer object, which cannot be ctored up
				// without a control.
				if ( null != container )
					this.ReparentContainedControls( false );

				// close all popups
				//
				this.PopupManager.CloseAllPopups( );

				// close all toolbar submenus
				// 
				this.CloseAllOpenToolbarSubmenus( );

				if (loadAsBinary) 
				{
					BinaryFormatter binaryFormatter = new BinaryFormatter();

					binaryFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
					
					formatter = binaryFormatter;
					
				} 
				else 
				{
					SoapFormatter soapFormatter = new SoapFormatter();
					
					soapFormatter.AssemblyFormat = FormatterAssemblyStyle.Simple;

					formatter = soapFormatter;
				}

				formatter.Binder = new Serialization.Binder( );

				try 
				{
					uts = formatter.Deserialize(stream) as UltraToolbarsStreamer;
				} 
				catch ( Exception e ) 
				{
					throw new System.ApplicationException(SR.GetString( "LE_V2_Exception_108"), e);
				}
	
				if (null != uts) 
				{
					// Remove each toolbar from its dock area.  Doing this 
					// assures that the current docks of the toolbars in
					// the Toolbars collection are destroyed before we destroy all
					// dock areas.
					//
					UltraToolbar t;
					ToolbarsCollection.ToolbarEnumerator e2 = toolbars.GetEnumerator( );

					while ( e2.MoveNext( ) )
					{
						t = e2.Current;
						this.RemoveToolbarFromDockArea( t );
					}

					this.InitializeFrom( uts );
				}

				// Hookup the rest of the underlying objects
				this.HookupDeserializedObjects();

				// Make sure a change in the hide toolbars setting gets detected.
				//
				this.lastHideToolbarsSetting = !this.HideToolbarsResolved;

				// We need to call this to evaluate the toolbars visibility and accordingly
				// set the visibility of the windows.
				//
				this.EvaluateToolbarVisibility( );

				this.DirtyChildElements();
			}
			finally
			{
				loading = false;

				if ( null != container )
				{
					try
					{
						// reparent any control that we unparented earlier in case the
						// deserialization goes havoc
						// 
						this.ReparentContainedControls( true );
					}
					catch ( Exception )
					{
						// ignore exceptions from it.
						// 
					}

					container.ResumeLayout( true );
				}

				// Notify DesignEnvironment that there is a potential change
				base.NotifyDesignEnvironmentOfChange( );
			}
		}
	

		#endregion LoadHelper

		#region MergeMdiChild

		private void MergeMdiChild( UltraToolbarsManager childToolbarsManager )
		{
			// First, the Root Tools get merged
			this.MergeMdiChildRootTools( childToolbarsManager );

			// Next, merge the toolbars
			this.MergeMdiChildToolbars( childToolbarsManager );

			// Next, merge the tools on all ToolbarCollections - including the Manager's tools
			// this must occur after the menus are merged.
			this.MergeMdiChildToolbarTools(  );

			//now merge up the PopupMenus
			this.MergeMdiChildMenuTools( );

			// Show any floating toolbars that were hidden when the floating window was
			// rebuilt as a result of the merge
			foreach ( FloatingToolbarWindowBase fwindow in this.FloatingWindows )
			{
				if ( false == fwindow.Visible && 
					fwindow.Toolbar.VisibleResolved && 
					fwindow.Toolbar.DockedPosition == DockedPosition.Floating )
				{
					fwindow.ShowNoActivate( );
				}
			}
		}

		#endregion MergeMdiChild
	
		#region MergeMdiChildRootTools

		private void MergeMdiChildRootTools( UltraToolbarsManager childToolbarsManager )
		{
			ArrayList parentTools = this.CachedToolsList;
			ArrayList childTools = childToolbarsManager.CachedToolsList;

			ArrayList newTools = new ArrayList( childTools.Count );

			int parentIndex = 0;
			int childIndex = 0;

			IComparer comp = new UltraToolbarsManager.ToolListComparer( );

			bool parentToolsExpended = false;

			// Go through the child tools, resolving the merge with the matching parent tools
			// and collecting the child tools that need to be added to the merged tools.

			for ( parentIndex = 0; parentIndex < childTools.Count; parentIndex++ )
			{
				ToolBase childTool = (ToolBase)childTools[parentIndex];

				if ( !parentToolsExpended && parentIndex < childTools.Count )
				{
					// Check for the inner loop condition first before calling compare. Otherwise
					// we will get index out of bounds exception.
					//
					while ( childIndex < parentTools.Count && comp.Compare( parentTools[ childIndex ], childTool ) < 0 )
					{
						ToolBase parentTool = (ToolBase)parentTools[ childIndex ];

						if ( parentTool is PopupMenuTool )
						{
							((PopupMenuTool)parentTool).IsReplacedByMdiChildMenu = false;

							parentTool.InternalSetUnderlyingTool( null );
						}

						parentTool.IsHiddenByMdiMerge = false;
						
						childIndex++;
					}
				}

				if ( childIndex >= parentTools.Count )
					parentToolsExpended = true;

				if ( !parentToolsExpended && 
					0 == comp.Compare( parentTools[ childIndex ], childTool ) ) 
				{
					ToolBase parentTool = (ToolBase)parentTools[ childIndex ];

					MenuMergeType menutype = ResolveMergeType( parentTool, childTool );

					if ( parentTool is PopupMenuTool )
					{
						((PopupMenuTool)parentTool).IsReplacedByMdiChildMenu = false;
						parentTool.InternalSetUnderlyingTool( null );
					}

					switch ( menutype ) 
					{
						case MenuMergeType.Add : 
							newTools.Add( childTool);

							parentTool.IsHiddenByMdiMerge = false;
							break;
						case MenuMergeType.MergeItems : 
							parentTool.IsHiddenByMdiMerge = false;
							break;
						case MenuMergeType.Remove : 
							parentTool.IsHiddenByMdiMerge = true;
							break;
						case MenuMergeType.Replace : 
							// If it's a popup menu, then replace, otherwise just add
							//
							if ( parentTool is PopupMenuTool )
							{
								parentTool.IsHiddenByMdiMerge = false;

								((PopupMenuTool)parentTool).IsReplacedByMdiChildMenu = true;
								parentTool.InternalSetUnderlyingTool( childTool );
							}
							else
							{
								newTools.Add( childTool );
								parentTool.IsHiddenByMdiMerge = true;
							}
							break;
						case MenuMergeType.Default :
							break;
					}

					childIndex++;
				} 
				else 
				{
					// Only add the child tools whose merge type calls for it.
					//
					switch ( childTool.SharedProps.MergeType )
					{
						case MenuMergeType.Default :
						case MenuMergeType.Add :
						case MenuMergeType.Replace :
							newTools.Add( childTool );
							break ;
					}
				}
			}

			// If we do not have all the parent tools, add the rest to the tool list
			// 
			if ( !parentToolsExpended ) 
				for ( childIndex = childIndex; childIndex < parentTools.Count; childIndex++ ) 
				{
					ToolBase parentTool = (ToolBase)parentTools[ childIndex ];

					if ( parentTool is PopupMenuTool )
					{
						((PopupMenuTool)parentTool).IsReplacedByMdiChildMenu = false;
						parentTool.InternalSetUnderlyingTool( null );
					}
						
					parentTool.IsHiddenByMdiMerge = false;
				}
			

			ArrayList builtMergedTools = this.MergedTools.CloneIntoArrayList( );
            
            if (builtMergedTools.Count > 1)
				builtMergedTools.Sort( comp );

			int mergeIndex = 0;
			int toolsIndex = 0;

			bool MergedToolsExpended = false;

			for ( toolsIndex = 0; toolsIndex < newTools.Count; toolsIndex++ ) 
			{
				if ( false == MergedToolsExpended && toolsIndex < newTools.Count ) 
				{
					// Also check for whether mergeIndex is less than the builtMergedTools count.
					while ( mergeIndex < builtMergedTools.Count 
						&& comp.Compare( builtMergedTools[ mergeIndex ], newTools[ toolsIndex ] ) < 0 )
					{
						((ToolBase)builtMergedTools[ mergeIndex ]).IsHiddenByMdiMerge = true;
						mergeIndex++;
					}
				}

				if ( mergeIndex >= builtMergedTools.Count )
					MergedToolsExpended = true;

				ToolBase toolField = (ToolBase)newTools[ toolsIndex ];

				if ( !MergedToolsExpended && 0 == comp.Compare( builtMergedTools[ mergeIndex ], newTools[ toolsIndex ] ) ) 
				{
					// Duplicate, so update the underlying tool
					//
					ToolBase curTool = (ToolBase)builtMergedTools[ mergeIndex ];     
	                
					curTool.InternalSetUnderlyingTool( toolField ); 
				                     
					curTool.IsHiddenByMdiMerge = false;

					mergeIndex++;

					if ( mergeIndex >= builtMergedTools.Count )
						MergedToolsExpended = true;

				} 
				else 
				{
					ToolBase newTool;

					if ( toolField is PopupMenuTool )
					{
						newTool = new PopupMenuTool( toolField.Key );

						((PopupMenuTool)newTool).IsMdiChildMenu = true;
					}
					else
					{
						newTool = new MdiMergePlaceholderTool( toolField.Key );
					}

					this.MergedTools.InternalAdd( newTool );
					newTool.SharedProps.InternalSetRootTool( newTool );

					newTool.InternalSetUnderlyingTool( toolField );                        
				}

			}


			if ( !MergedToolsExpended ) 
				for ( mergeIndex = mergeIndex; mergeIndex < builtMergedTools.Count; mergeIndex++ ) 
				{
					((ToolBase)builtMergedTools[ mergeIndex ]).IsHiddenByMdiMerge = true;
				}
		}

		#endregion MergeMdiChildRootTools

		#endregion Internal and Private methods
    }
}
