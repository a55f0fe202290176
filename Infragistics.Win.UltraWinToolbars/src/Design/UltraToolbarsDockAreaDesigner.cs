#region Using directives
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Security.Permissions;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars.Design 
{
	/// <summary>
	/// Designer for the UltraToolbarsDockArea control. 
    /// </summary>
	public class UltraToolbarsDockAreaDesigner : UltraControlDesigner
	{
		#region AllowContextMenu

		/// <summary>
		/// Gets a boolean value indicating whether the context menu can be invoked.
		/// </summary>
		public override bool AllowContextMenu
		{
			get
			{
				// Customizing only matters when a manager is attached; a dock area with no manager
				// always allows the context menu.
				UltraToolbarsDockArea dockArea = this.Control as UltraToolbarsDockArea;
				
				// Since we now support customization in the designer, suppress the context menu when customizing
				if ( dockArea != null &&
					dockArea.ToolbarsManager != null &&
					dockArea.ToolbarsManager.Customizing )
					return false;

				return true;
			}
        }

		#endregion AllowContextMenu

		#region DockArea

        /// <summary>
        /// Returns the associated UltraToolbarsDockArea instance.
        /// </summary>
        public UltraToolbarsDockArea DockArea
		{
			get
			{
                return this.Control as UltraToolbarsDockArea;
			}
		}

        #endregion DockArea

        #region DoDefaultAction

        /// <summary>
        /// Performs the default IOleCommandTarget.Exec call.
        /// </summary>
		public override void DoDefaultAction()
		{
			// Direct cast, so a component that is not a dock area throws here instead of falling
			// through to the base action.
			UltraToolbarsDockArea dockArea = (UltraToolbarsDockArea)this.Component;

			// If the toolbars manager is available forward the request to it's designer
			//
			if ( dockArea != null && 
				dockArea.ToolbarsManager != null && 
				dockArea.ToolbarsManager.DesignerHost != null )
			{
				// Asking the host for the manager's designer routes a double-click on the dock
				// area to whatever default action the manager's designer defines.
				IDesigner manaerDesigner = dockArea.ToolbarsManager.DesignerHost.GetDesigner( dockArea.ToolbarsManager );

				if ( manaerDesigner != null )
				{
					manaerDesigner.DoDefaultAction();
					return;
				}
			}

			// Reached when there is no manager, no host, or the host returns no designer for the
			// manager.
			base.DoDefaultAction ();
		}

		#endregion DoDefaultAction

		#region ToolbarsManager

		/// <summary>
		/// Gets the associated toolbars manager.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				// When the control is not a dock area, the component itself may be the manager;
				// otherwise this yields null.
				if ( this.DockArea != null )
				{
					return this.DockArea.ToolbarsManager;
				}
				else
				{
					return this.Component as UltraToolbarsManager;
				}
			}
		}

        #endregion ToolbarsManager

		#region SelectionRules

		/// <summary>
		/// Gets the SelectionRules for the designer.
		/// </summary>
		public override SelectionRules SelectionRules
		{
			get
			{
				// Locked so that the control cannot be moved on the form in the designer
				return SelectionRules.Locked; 
			}
		}

		#endregion SelectionRules
		
		#region Initialize/Dispose
		
		/// <summary>
		/// Called after the designer initializes.
		/// </summary>
		/// <param name="component">Component the designer is associated with.</param>
        public override void Initialize(IComponent component)
		{
			base.Initialize(component);
			
			// The handler is hooked only when the service exists; Dispose looks the service up
			// again and unhooks the same method.
			ISelectionService selection = (ISelectionService)this.GetService(typeof(ISelectionService));
			
			if ( selection != null )
				selection.SelectionChanged += new EventHandler(this.OnSelectionChanging);
		}

		/// <summary>
		/// Called when the designer is being disposed.
		/// </summary>
		/// <param name="disposing">True if the control is disposing.</param>
		protected override void Dispose( bool disposing )
		{
			// Unhooking before base.Dispose keeps the handler from firing against a designer whose
			// component is gone.
			ISelectionService selection = (ISelectionService)this.GetService(typeof(ISelectionService));

			if ( selection != null )
				selection.SelectionChanged -= new EventHandler(this.OnSelectionChanging);

			base.Dispose( disposing );
		}
		
        #endregion Initialize/Dispose

		#region DefaultSelection

        private System.ComponentModel.Component DefaultSelection
        {
            get
            {

				UltraToolbarsDockArea dockArea = this.Control as UltraToolbarsDockArea;

				if ( dockArea != null &&
					dockArea.ToolbarsManager != null )
					return dockArea.ToolbarsManager;

                // Return the first component in our site container.
                if ( this.Component.Site != null &&
                     this.Component.Site.Container != null &&
                     this.Component.Site.Container.Components.Count > 0 )
                {
                    // The count check above guarantees MoveNext lands on an element, so Current is
                    // valid.
                    IEnumerator enumerator = this.Component.Site.Container.Components.GetEnumerator();
                    enumerator.MoveNext ();
                    return enumerator.Current as System.ComponentModel.Component;
                }

                // The last resort is to return the parent form.
                return this.Control.FindForm();
            }
        }

		#endregion DefaultSelection

		#region OnSelectionChanging

		private void OnSelectionChanging(object sender, EventArgs e)
		{
			// Nothing is redirected when the manager is not docking within a container.
			if ( this.ToolbarsManager == null ||
				this.ToolbarsManager.DockWithinContainer == null )
				return; 

			ISelectionService selectionService = this.GetService( typeof(ISelectionService ) ) as ISelectionService;

			ICollection selectedComponents = selectionService.GetSelectedComponents();

			bool selectionContainsDockArea = false;

			UltraToolbarsManager manager = null;
			// Stops at the first selected dock area that has a manager; dock areas without one
			// still set the flag.
			foreach ( object component in selectedComponents )
			{
				UltraToolbarsDockArea dockArea = component as UltraToolbarsDockArea;

				if ( dockArea != null )
				{
					selectionContainsDockArea = true;
					manager = dockArea.ToolbarsManager;

					if ( manager != null )
						break;
				}
			}

			// Leaves the selection alone unless a dock area was picked, which also keeps the
			// replace below from re-entering this handler forever.
			if ( selectionContainsDockArea == false )
				return; 

			ArrayList newSelection = new ArrayList( selectedComponents );

			// Removing from the end keeps indices of remaining items valid.
			for ( int i = newSelection.Count - 1; i >= 0; i-- )
			{
				if ( newSelection[ i ] is UltraToolbarsDockArea )
					newSelection.RemoveAt( i );
			}
			// If only dock areas were selected, the manager is selected in their place so the
			// selection never becomes empty.
			if ( newSelection.Count == 0 )
			{
				if ( manager == null )
					manager = this.ToolbarsManager;
				
				newSelection.Add( manager );
			}
			// Replace raises SelectionChanged again; the new list holds no dock area, so the
			// second call returns early.
			selectionService.SetSelectedComponents( newSelection, SelectionTypes.Replace );		
		}

		#endregion OnSelectionChanging
    }
}
