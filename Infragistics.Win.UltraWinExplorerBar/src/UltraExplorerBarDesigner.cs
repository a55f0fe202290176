using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// UltraExplorerBarDesigner implements a designer for the UltraExplorerBar
	/// </summary>
	public class UltraExplorerBarDesigner : UltraParentControlDesigner
	{

		// flag to ensure custom verbs are not recreated

		private bool customVerbsAdded = false;

		/// <summary>
        /// Determines if the given component can be parented to this designer
		/// </summary>
		/// <returns>Boolean indicating if the parenting is allowed or not</returns>
		/// <param name="control">Child control</param>
		public override bool CanParent( System.Windows.Forms.Control control)
		{
			// Only container controls may be dropped onto the explorer bar.
			return( control is UltraExplorerBarContainerControl );
		}

		/// <summary>
		/// Overrided to create the new UltraExplorerBar control.
		/// </summary>
		/// <param name="tool">ToolboxItem for the tool being created</param>
		/// <param name="x">x coordinates</param>
		/// <param name="y">y coordinates</param>
		/// <param name="width">width of the control to be created</param>
		/// <param name="height">height of the control to be created</param>
		/// <param name="hasLocation">indicates if the control has a valid location to be placed</param>
		/// <param name="hasSize">indicates if the control has a valid size</param>
		/// <returns></returns>
		protected override System.ComponentModel.IComponent[] CreateToolCore(System.Drawing.Design.ToolboxItem tool,
			int x, int y,int width, int height, bool hasLocation, bool hasSize)
		{
			IDesignerHost host = GetService( typeof( IDesignerHost ) ) as IDesignerHost;
			ISelectionService ss = GetService( typeof( ISelectionService ) ) as ISelectionService;			
			System.ComponentModel.IComponent[] comps = tool.CreateComponents( host );
			try
			{
				if( comps != null )
				{
                    for (int i = 0; i < comps.GetLength(0); ++i)
                    {
                        System.Windows.Forms.Control c = comps[i] as System.Windows.Forms.Control;

						if( c != null ) 
						{
							// New tool components are added to the explorer bar's parent rather
							// than to the bar itself, and each is selected in turn, so the last
							// one stays selected.
							this.Control.Parent.Controls.Add(c);

							// Gives the new control a visible caption that matches its design-time
							// name.
							c.Text = c.Name;
							ss.SetSelectedComponents(new Component[] { c });
						}
                    }
					// A null result from CreateComponents, or any exception while adding, leaves
					// this method returning null.
					return( comps );
				}
			}
			catch
			{
				// ignore errors raised while creating the components
			}
			return( null );
		}
		/// <summary>
		/// Disposes off the designer
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// The ComponentRemoving handler is removed only on explicit disposal, matching the
			// hook made in Initialize.
			if ( disposing )
				this.UnhookComponentChangeService();
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// It was called to indicate whether the drag rectangle is displayed.
		/// Overrided to allow normal processing of mouse events 
		/// </summary>
		protected override bool EnableDragRect
		{
			get
			{
				// Returning false turns off the rubber-band drag so mouse actions reach the
				// control itself, for example to select groups and items.
				return false;
			}
		}

		/// <summary>
		/// Initializes the designer with the specified component
		/// </summary>
		/// <param name="component">The UltrExplorerBar component</param>
		public override void Initialize( System.ComponentModel.IComponent component )
		{
			base.Initialize( component );
			
			this.HookComponentChangeService();
		}
		
		/// <summary>
		/// It is called when the component is double clicked in a designer
		/// </summary>
		/// <param name="sender">Sender of the event</param>
		/// <param name="e">event arguments</param>
		protected override void OnControlDoubleClick( object sender, EventArgs e ) 
		{
			// Take over for OnControlDoubleClick in order to ignore double clicking on the groups.
			//
			UltraExplorerBar expBar = this.Control as UltraExplorerBar;
			// A double click on a group header in explorer bar style is ignored, so no default
			// event handler is created for it.
			Point ptClient = expBar.PointToClient( Control.MousePosition );
			UIElement clickedElement = expBar.UIElement.ElementFromPoint( ptClient );

			// In explorer bar view style groups do not have to have headers. When they
			// don't we don't want to attach an event handler for double click.
			//
			if ( null != clickedElement && expBar.IsExplorerBarStyle 
				&& null != clickedElement.GetAncestor( typeof( UltraExplorerBarGroupHeaderUIElement ) ) )
				return;

			base.OnControlDoubleClick( sender, e );
		}

		/// <summary>
		/// Called to handle hover style tool tips
		/// </summary>
		protected override void OnMouseHover()
		{
		}

		/// <summary>
		/// Paint special border to signify that the control is in design mode.
		/// </summary>
		/// <param name="pe">PaintEventArgs have the information regarding the graphics object to paint the UltraExplorerBar</param>
		protected override void OnPaintAdornments(System.Windows.Forms.PaintEventArgs pe)
		{
		}
	
		/// <summary>
		/// Custom Verbs are populated
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get 
			{  
				// The explorer bar verbs are appended only once per designer, but their enabled
				// state is refreshed on every read.
				DesignerVerbCollection customVerbs = base.Verbs;

				if (!customVerbsAdded && customVerbs !=null && this.ExplorerBar !=null 
					&& this.ExplorerBar.ContextMenuManager !=null)
				{
					// create the verbs to add to the collection
					this.ExplorerBar.ContextMenuManager.AddVerbsToVerbsCollection(customVerbs);
					customVerbsAdded = true;

				}

				//enable and disable verbs according to the status of the control.
				if (this.ExplorerBar !=null && this.ExplorerBar.ContextMenuManager !=null)
					this.ExplorerBar.ContextMenuManager.SetVerbsEnabledStatus();

				return customVerbs;
			}
		}

		/// <summary>
		/// Gets a reference to the UltraExplorerBar cast to the appropriate data type
		/// </summary>
		private UltraExplorerBar ExplorerBar
		{
			get
			{
				return this.Control as UltraExplorerBar;
			}
		}
		private void HookComponentChangeService()
		{
			// hook into the removing event so that we can handle the removal
			// of the explorer bar and its container controls
			IComponentChangeService changesvc = this.GetService(typeof( IComponentChangeService )) as IComponentChangeService;
			if( changesvc != null )
				changesvc.ComponentRemoving += new ComponentEventHandler( this.OnComponentRemoving );
				
		}

		// Added support for removing explorer bar containers.
		//
		private void OnComponentRemoving(object sender, ComponentEventArgs e)
		{
			UltraExplorerBarContainerControl containerControl = e.Component as UltraExplorerBarContainerControl;

			// If we are not inside the API that is trying to remove the control from within the 
			// ultra explorer bar then throw an exception in design time when the control is 
			// attempted to be deleted directly.
			//
			if ( null != containerControl && null != this.ExplorerBar && containerControl.ExplorerBar == this.ExplorerBar
				&& !this.ExplorerBar.IgnoreContainerControlRemoval )
				throw new InvalidOperationException( SR.GetString("LE_V2_Exception_44") );

			if (e.Component is UltraExplorerBar)
			{
				// Raises a changing/changed pair for the bar and its container controls, so the
				// designer treats them as modified while the bar is removed.
				IComponentChangeService changeSvc = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				if (changeSvc != null)
				{
					changeSvc.OnComponentChanging(e.Component, null);
					changeSvc.OnComponentChanged(e.Component, null, null, null);

					// send notification for the container controls
					// of this control as well
					foreach (System.Windows.Forms.Control c in ((System.Windows.Forms.Control)e.Component).Controls)
					{
						if (c is UltraExplorerBarContainerControl)
						{
							changeSvc.OnComponentChanging(c, null);
							changeSvc.OnComponentChanged(c, null, null, null);
						}
					}
				}
			}
		}
		private void UnhookComponentChangeService()
		{
			IComponentChangeService changesvc = GetService(typeof( IComponentChangeService )) as IComponentChangeService;
			if( changesvc != null )
				changesvc.ComponentRemoving -= new ComponentEventHandler( this.OnComponentRemoving );
		}

	}

}
