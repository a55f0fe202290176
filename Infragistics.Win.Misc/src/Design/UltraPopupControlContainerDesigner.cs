/*
 * Keeps an UltraPopupControlContainer from pointing at a component that is deleted on the design
 * surface. Initialize subscribes to the change service's ComponentRemoving event, and Dispose
 * unsubscribes from it. When a component is being removed, OnComponentRemoving checks whether it
 * is the container's current PopupControl and, if so, sets that property to null before the
 * removal completes.
 */
using System.ComponentModel;
using System.ComponentModel.Design;

using Infragistics.Shared;

namespace Infragistics.Win.Misc.Design
{
	/// <summary>
	/// Designer for the UltraPopupControlContainer.
	/// </summary>
	public class UltraPopupControlContainerDesigner : UltraComponentDesigner
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraPopupControlContainerDesigner"/>
		/// </summary>		
		public UltraPopupControlContainerDesigner()
		{
		}
		#endregion //Constructor

		#region Initialize

		/// <summary>
		/// Initializes the designer with the specified component.
		/// </summary>
		/// <param name="component">Component to associate with the designer.</param>
		public override void Initialize(IComponent component)
		{
			// The base call stores the component first, and the service lookup in
			// HookComponentChangeService depends on it.
			base.Initialize (component);

			this.HookComponentChangeService( );
		}
		#endregion //Initialize

		#region Dispose

		// SSP 11/9/04
		// Overrode Dispose.
		// 
		protected override void Dispose( bool disposing )
		{
			// Unhook only on an explicit dispose, so the service stops calling into a dead
			// designer.
			if ( disposing )
				this.UnhookComponentChangeService( );

			base.Dispose( disposing );
		}

		#endregion // Dispose

		#region HookComponentChangeService

		private void HookComponentChangeService( )
		{
			IComponentChangeService service = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
			if ( null != service )
			{
				service.ComponentRemoving += new ComponentEventHandler(OnComponentRemoving);
			}
		}
		#endregion //HookComponentChangeService
		
		#region UnhookComponentChangeService

		private void UnhookComponentChangeService( )
		{
			IComponentChangeService service = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
			if ( null != service )
			{
				// A fresh delegate still detaches the handler, because delegate equality compares
				// target and method.
				service.ComponentRemoving -= new ComponentEventHandler(OnComponentRemoving);
			}
		}
		#endregion //UnhookComponentChangeService

		#region OnComponentRemoving

		private void OnComponentRemoving(object sender, ComponentEventArgs e)
		{
			UltraPopupControlContainer popup = this.Component as UltraPopupControlContainer;

			// If the popup control component is being removed, reset the
			// property to null.
			//
			
			if ( popup.PopupControl == e.Component )
			{
				// Setting the property through its PropertyDescriptor lets the designer record the
				// change. The direct assignment is used only when no descriptor is found.
				PropertyDescriptorCollection props = TypeDescriptor.GetProperties( popup );
				PropertyDescriptor property = null != props ? props["PopupControl"] : null;
				if ( null != property )
					property.SetValue( popup, null );
				else
					popup.PopupControl = null;				
			}
		}
		#endregion //OnComponentRemoving


	}
}
