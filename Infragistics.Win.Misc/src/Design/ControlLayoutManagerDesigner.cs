#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Win.Misc;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.Misc.Design
{
	#region ControlLayoutManager Designer
	
	/// <summary>
	/// Designer for the Control Layout Manager.
	/// </summary>
	public class ControlLayoutManagerDesigner :	UltraComponentDesigner
	{
		#region Constructor

		public ControlLayoutManagerDesigner()
		{
		}

		#endregion // Constructor

		#region SuppresControlContainerResolveDialog

		/// <summary>
		/// Gets or sets a flag indicating whether to suppress the resolve container control 
		/// dialog when the component is dropped onto a form.
		/// </summary>
		internal static bool SuppresControlContainerResolveDialog
		{
			get
			{
				// Defaults to false, so the dialog is shown whenever the setting is absent or
				// cannot be read.
				bool ret = false;

				try
				{
					RegistryPermission perm = new RegistryPermission(RegistryPermissionAccess.Read | RegistryPermissionAccess.Write,
						Microsoft.Win32.Registry.CurrentUser.Name );
					perm.Assert();

					// CreateSubKey is used so that a first read creates the key, which lets the
					// setter's OpenSubKey succeed later.
					Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey( ControlLayoutManagerBase.BaseRegistryKey );
					if ( null != key )
						ret = Convert.ToBoolean( key.GetValue( "SuppressContainerControlResolutionDialog", false ) );
				}
				catch ( Exception )
				{
				}

				return ret;
			}
			set
			{
				try
				{
					RegistryPermission perm = new RegistryPermission(RegistryPermissionAccess.Read | RegistryPermissionAccess.Write,
						Microsoft.Win32.Registry.CurrentUser.Name );
					perm.Assert();

					Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey( ControlLayoutManagerBase.BaseRegistryKey, true );
					if ( null != key )
					{
						key.SetValue( "SuppressContainerControlResolutionDialog", value );
					}
				}
				catch ( Exception )
				{
				}
			}
		}

		#endregion // SuppresControlContainerResolveDialog

		#region ShowDialog

		private DialogResult ShowDialog( Form form )
		{
			IUIService svc = this.GetService( typeof( IUIService ) ) as IUIService;
            
			if ( null != svc )
				return svc.ShowDialog( form );

			return form.ShowDialog( );
		}

		#endregion // ShowDialog

		#region HookComponentChangeService

		private void HookComponentChangeService( )
		{

			IComponentChangeService cs = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;

			if ( null != cs )
				cs.ComponentRemoving	+= new ComponentEventHandler( this.OnComponentRemoving );
		
		}

		#endregion // HookComponentChangeService

		#region UnhookComponentChangeService

		private void UnhookComponentChangeService( )
		{

			IComponentChangeService cs = this.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;

			if ( null != cs )
				cs.ComponentRemoving	-= new ComponentEventHandler( this.OnComponentRemoving );
		
		}

		#endregion // UnhookComponentChangeService

		#region OnComponentRemoving

		private void OnComponentRemoving( object sender, ComponentEventArgs e )
		{
			ControlLayoutManagerBase controlLayoutManager = this.Component as ControlLayoutManagerBase;
            
			// Clear the container control when it is being removed
			if ( controlLayoutManager.ContainerControl == e.Component )
			{
				// Setting through the property descriptor lets the designer record the change for
				// undo and serialization. A direct assignment is used only when the descriptor is
				// not found.
				PropertyDescriptorCollection props = TypeDescriptor.GetProperties( controlLayoutManager );
				PropertyDescriptor pd = null == props ? null : props["ContainerControl"];
                
				if ( null != pd )
					pd.SetValue( controlLayoutManager, null );
				else 
					controlLayoutManager.ContainerControl = null;
                
			}
			else if ( controlLayoutManager == e.Component )
				controlLayoutManager.ContainerControl = null;
		}

		#endregion // OnComponentRemoving

		#region Basic Overrides
		
		public override void Initialize( IComponent component )
		{
			
			base.Initialize (component);

			this.HookComponentChangeService( );
		}


		#region OnSetComponentDefaults

		// When the component is dropped from the toolbox, display the
		// ResolveControlContainerDialog to pick the container control.
		//
		public override void OnSetComponentDefaults( )
		{
			if ( ! SuppresControlContainerResolveDialog )
			{
				// The dialog is disposed whether or not OK was chosen. The container is assigned
				// only on OK.
				ResolveControlContainerDialog dlg = new ResolveControlContainerDialog( (ControlLayoutManagerBase)this.Component, true );
				if ( DialogResult.OK == this.ShowDialog( dlg ) )
				{
					((ControlLayoutManagerBase)this.Component).ContainerControl = dlg.ContainerControl;
				}
				dlg.Dispose( );
			}

			base.OnSetComponentDefaults( );
		}

		#endregion // OnSetComponentDefaults
		
		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				this.UnhookComponentChangeService( );

				ControlLayoutManagerBase controlLayoutManager = this.Component as ControlLayoutManagerBase;
				// Clearing the container here unregisters the extender provider while the
				// designer's services are still available.
				if ( null != controlLayoutManager )
					controlLayoutManager.ContainerControl = null;
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose

        #region InitializeNonDefault

        public override void InitializeNonDefault()
        {
            // This step runs after the component has been completely deserialized.
            base.InitializeNonDefault();

            // Reload the list of controls. This has to be done after the component
            // has been completely deserialized.
			// 
            ((ControlLayoutManagerBase)this.Component).InternalReloadControlList();
        }
        #endregion // InitializeNonDefault

		#endregion // Basic Overrides
	}

	#endregion // ControlLayoutManager Designer

	#region LayoutContainerTypeConverter

	/// <summary>
	/// Type converter for the ContainerControl property of a control layout manager.
	/// </summary>
	public class LayoutControlContainerTypeConverter : ReferenceConverter
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public LayoutControlContainerTypeConverter() : base(typeof(Control))
		{
		}

		/// <summary>
		/// Returns a value indicating whether this converter's GetStandardValues methodshould be called to determine the valid standard values for this type.
		/// </summary>
		/// <param name="context">The contextual information</param>
		/// <returns>False</returns>
		public override bool GetStandardValuesSupported( ITypeDescriptorContext context )
		{
			// False, so the property grid offers no drop-down list of controls for this property.
			return false;
		}


		/// <summary>
		/// Return true if the value is of the correct type and isn't a circular reference to the instance being edited.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		protected override bool IsValueAllowed(ITypeDescriptorContext context, object value) 
		{
			// Any instance that is not a layout manager, such as multiple selection, rejects every
			// value. A null value is still allowed, to clear the container.
			ControlLayoutManagerBase manager = context.Instance as ControlLayoutManagerBase;

			if ( manager == null )
				return false;

			if (value == null)
				return true;

			Control control = value as Control;

			if (control == null)
				return false;

			// False here, so this check ignores whether another layout manager already manages the
			// control.
			return manager.IsValidControlContainer( control, false );
		}
	}

	#endregion // LayoutContainerTypeConverter
}
