/*
 * Adds design-time verbs for an UltraToolbarsManager and keeps their enabled and checked states in
 * step with the manager. The Verbs getter creates the six verbs once and refreshes their states
 * through SetVerbsEnabledStatus on every read. Initialize and OnManagerPropertyChanged also
 * refresh them, the latter after a Tools or DockWithinContainer change. Initialize subscribes to
 * the manager's PropertyChanged and Dispose unsubscribes, with previousToolbarsManager holding the
 * subscribed instance in between. Each verb handler calls the manager or opens a modal dialog, and
 * discards any exception.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using Infragistics.Win.Design;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars.Design
{

	/// <summary>
	/// Designer class for UltraToolbarsManager
	/// </summary>
	public class UltraToolbarsManagerDesigner : UltraComponentManagerDesigner
	{
        /// <summary>
        /// Gets the design-time verbs supported by the component that is associated with the designer.
        /// </summary>
        /// <returns>
        /// A <see cref="DesignerVerbCollection"/> that contains the verbs supported by the collection.
        /// </returns>
        public override DesignerVerbCollection Verbs
		{
			// The verbs are built on the first read and reused afterwards, while their states are
			// refreshed on each read so they follow the manager's current properties.
			get
			{
				DesignerVerbCollection verbs = base.Verbs;

				if (!this.verbsAdded)
				{
					if (verbs != null)
					{
						// Only a toolbars manager gets the six verbs. For any other component the
						// flag is still set, so the base verbs come back unchanged on every later
						// read.
						if( this.Component is UltraToolbarsManager )
						{   
							this.verbCustomize = new DesignerVerb( SR.GetString("DesigntimeVerbCustomize"), new EventHandler( this.Customize ) );
							verbs.Add( this.verbCustomize );

							this.verbImportMainMenu = new DesignerVerb( SR.GetString("DesigntimeVerbImportMainMenu"), new EventHandler( this.ImportMainMenu ) );
							verbs.Add( this.verbImportMainMenu );
			
							this.verbImportToolbarControls = new DesignerVerb( SR.GetString("DesigntimeVerbImportToolbarControls"), new EventHandler( this.ImportToolbarControls ) );
							verbs.Add( this.verbImportToolbarControls );

							this.verbHideToolbars = new DesignerVerb( SR.GetString("DesigntimeVerbHideToolbars"), new EventHandler( this.HideToolbars ) );
							verbs.Add( this.verbHideToolbars );

							this.verbLoadSaveConfiguration = new DesignerVerb( SR.GetString("DesigntimeVerbLoadSaveConfiguration"), new EventHandler( this.LoadSaveConfiguration ) );
							verbs.Add( this.verbLoadSaveConfiguration );

							this.verbGenerateToolClickCode = new DesignerVerb( SR.GetString("DesigntimeVerbGenerateToolClickCode"), new EventHandler( this.GenerateToolClickCode ) );
							verbs.Add( this.verbGenerateToolClickCode );
						}

						this.verbsAdded = true;
					}
				}

				this.SetVerbsEnabledStatus( this.Component as UltraToolbarsManager );

				return verbs;
			}
		}

		/// <summary>
		/// Gets the collection associated with this component.
		/// </summary>
		/// <returns>
		/// The collection associated with this component.
		/// </returns>
		public override ICollection AssociatedComponents
		{
			// The manager's dock areas are reported when GetDockAreas returns an array whose first
			// slot is filled; otherwise the base list is used.
			get
			{
				UltraToolbarsManager ultraManager = (UltraToolbarsManager)this.Component;

				if (ultraManager != null)
				{
					UltraToolbarsDockArea [] dockAreaArray = ultraManager.GetDockAreas();

					if (dockAreaArray != null && dockAreaArray[0] != null )
						return dockAreaArray;
				}

				return base.AssociatedComponents;
			}
		}

        /// <summary>
        /// Verb handlers below catch and discard any exception, so a failing call leaves the
        /// designer unchanged and shows no message.
        /// </summary>
        private void Customize( object sender, EventArgs e )
		{
			try 
			{
				UltraToolbarsManager manager = (UltraToolbarsManager)this.Component;

				manager.Customize();
				
			}
			catch( Exception )
			{
			}
		}

        private void ImportMainMenu( object sender, EventArgs e )
		{
			try 
			{
				UltraToolbarsManager manager = (UltraToolbarsManager)this.Component;

				manager.ImportMainMenu();
			}
			catch( Exception )
			{
			}
		}

        private void ImportToolbarControls(object sender, EventArgs e)
		{
			try 
			{
				UltraToolbarsManager manager = (UltraToolbarsManager)this.Component;

				manager.ImportToolbarControls();
			}
			catch( Exception )
			{
			}
		}

		/// <summary>
		/// Initializes the designer with the specified component.
		/// </summary>
		/// <param name="component">The <see cref="System.ComponentModel.IComponent"/> to associate with the <see cref="ComponentDesigner"/>.</param>
		public override void Initialize(IComponent component)
		{
			base.Initialize(component);

			UltraToolbarsManager newManager = component as UltraToolbarsManager;

			// On a new designer the verbs do not exist yet, so this call returns at its first
			// check.
			this.SetVerbsEnabledStatus( newManager );

			// Moves the PropertyChanged subscription from the previous manager to the new one, so
			// at most one manager notifies this designer. A null component only drops the old
			// subscription.
			if( this.previousToolbarsManager != newManager )
			{
				if( this.previousToolbarsManager != null )
					this.previousToolbarsManager.PropertyChanged -= new PropertyChangedEventHandler(this.OnManagerPropertyChanged);
	
				this.previousToolbarsManager = newManager;

				if( newManager != null )				
					newManager.PropertyChanged += new PropertyChangedEventHandler(this.OnManagerPropertyChanged);
			}
		}


        private void HideToolbars( object sender, EventArgs e )
		{
			try 
			{
				UltraToolbarsManager manager = (UltraToolbarsManager)this.Component;

				manager.HideToolbars = !manager.HideToolbars;

				this.verbHideToolbars.Checked = manager.HideToolbars;
			}
			catch( Exception )
			{
			}
		}

        private void LoadSaveConfiguration( object sender, EventArgs e )
		{
			try 
			{
				UltraToolbarsManager manager = (UltraToolbarsManager)this.Component;

				CustomizeDialogLoadSave customizeDialog = new CustomizeDialogLoadSave( manager );

				// The dialog is owned by the dock container when one is set; otherwise it is shown
				// without an owner.
				if( manager.DockWithinContainer != null )
				{
					customizeDialog.ShowDialog( manager.DockWithinContainer );
				}
				else
				{
					customizeDialog.ShowDialog();
				}
			}
			catch( Exception )
			{
			}
		}

        private void GenerateToolClickCode(object sender, EventArgs e)
		{
			try 
			{
				UltraToolbarsManager manager = (UltraToolbarsManager)this.Component;

				CustomizeDialogGenerateCode customizeDialog = new CustomizeDialogGenerateCode( manager );

				if( manager.DockWithinContainer != null )
				{
					customizeDialog.ShowDialog( manager.DockWithinContainer );
				}
				else
				{
					customizeDialog.ShowDialog();
				}
			}
			catch( Exception )
			{
			}
		}

		private void OnManagerPropertyChanged( object sender, PropertyChangedEventArgs e )
		{
			// Change notifications can carry other kinds of ids, so only PropertyIds values are
			// examined.
			if( e.ChangeInfo.PropId is PropertyIds )
			{
				switch( (PropertyIds)e.ChangeInfo.PropId )
				{
					// These two properties are the only ones here whose change triggers a refresh.
					case PropertyIds.Tools:
					case PropertyIds.DockWithinContainer:
						try
						{
							this.SetVerbsEnabledStatus( this.Component as UltraToolbarsManager );
						}
						catch {}
						break;

					default:
						break;
				}
			}
		}

		private void SetVerbsEnabledStatus( UltraToolbarsManager toolbarsManager )
		{
			// All six verbs are created together, so a null verbCustomize means that none exist
			// yet.
			if( this.verbCustomize == null )
				return;

			if( toolbarsManager == null )
				return;

			// Without a dock container, four verbs are disabled; with one, each import verb also
			// needs its source form. Example: container set, FormMainMenu null and zero tools
			// gives Customize and HideToolbars enabled, ImportMainMenu and GenerateToolClickCode
			// disabled.
			if( toolbarsManager.DockWithinContainer == null )
			{
				this.verbCustomize.Enabled = false;
				this.verbImportMainMenu.Enabled = false;
				this.verbHideToolbars.Enabled = false;
				this.verbImportToolbarControls.Enabled = false;
			}
			else
			{
				this.verbCustomize.Enabled = true;
				this.verbImportMainMenu.Enabled = ( toolbarsManager.FormMainMenu != null );
				this.verbHideToolbars.Enabled = true;
				this.verbImportToolbarControls.Enabled = ( toolbarsManager.FormToolbarControls != null );
			}

			// Set whatever the container: load/save is disabled on an inherited component, and
			// code generation needs at least one tool.
			this.verbLoadSaveConfiguration.Enabled = ! this.Inherited;
			this.verbHideToolbars.Checked = toolbarsManager.HideToolbars;
			this.verbGenerateToolClickCode.Enabled = toolbarsManager.Tools.Count > 0;
		}

		/// <summary>
		/// Becomes true once verbs have been added, even when a non-manager component got none.
		/// </summary>
		private bool verbsAdded = false;
		private DesignerVerb verbCustomize = null;
        private DesignerVerb verbImportMainMenu = null;
        private DesignerVerb verbHideToolbars = null;
        private DesignerVerb verbGenerateToolClickCode = null;
        private DesignerVerb verbImportToolbarControls = null;
        private DesignerVerb verbLoadSaveConfiguration = null;
        private UltraToolbarsManager previousToolbarsManager = null;

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.ComponentModel.Design.ComponentDesigner"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><see langword="true"/> to release both managed and unmanaged resources; <see langword="false"/> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Removes the handler from the manager and clears the field, so a second call does
            // nothing.
            if (disposing)
            {
                if (this.previousToolbarsManager != null)
                {
                    this.previousToolbarsManager.PropertyChanged -= new PropertyChangedEventHandler(this.OnManagerPropertyChanged);
                    this.previousToolbarsManager = null;
                }
            }

        }
	}
}
