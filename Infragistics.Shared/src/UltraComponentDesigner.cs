using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Windows.Forms.Design;

namespace Infragistics.Shared
{
	/// <summary>
	/// Ultra winforms designer extension class
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class UltraComponentDesigner : ComponentDesigner
	{
		public UltraComponentDesigner()  : base()
		{
		}

		#region AddVerbs
		/// <summary>
		/// Provides an opportunity to add/replace/group verbs
		/// </summary>
		public override System.ComponentModel.Design.DesignerVerbCollection Verbs
		{
			get
			{
				// base.Verbs may return the same collection on every call. The flag below keeps
				// the verbs from being added again each time the property is read.
				DesignerVerbCollection verbs = base.Verbs;

				// add a new verb and then set the local flag so we don't add it every time
				if ( ! this.customVerbsAdded && null != verbs )
				{
                    // We can have an extender property on an ultra toolbar manager even
                    // though the toolbar manager is not licensed with the IUltraLicensedComponent
                    // interface.
                    //
					if ( null != this.Component as IUltraLicensedComponent 
						&& DisposableObject.HasSamePublicKey( this.Component.GetType( ) ) )
						verbs.Add(new DesignerVerb(SR.GetString("UltraComponentDesignerVerbAbout"), new EventHandler( this.ShowAboutBox )));
										
					// The custom properties verb is added for every component, unlike the About
					// verb, which needs a licensed component whose key matches this assembly.
					string sCustomProp = SR.GetString( "UltraComponentDesignerVerbCustomPropertyPage" );					
					verbs.Add( new DesignerVerb( sCustomProp, new EventHandler( this.ShowCustomPropertiesDialog ) ) );
					
					// mark we've already added the verb
					this.customVerbsAdded = true;
				}

				return verbs;
			}
		}
		#endregion //AddVerbs

		#region ShowAboutBox
		private void ShowAboutBox( object sender, EventArgs e )
		{
			IUltraLicensedComponent component = this.Component as IUltraLicensedComponent;
			
			if (null != component)
			{
				AboutDialog dlg = new AboutDialog(component);
				dlg.ShowDialog();
				dlg.Dispose();
			}
		}
		#endregion //ShowAboutBox

		#region ShowCustomPropertiesDialog

		private void ShowCustomPropertiesDialog(object sender, System.EventArgs e)
		{
			if ( this.Component == null )
				return;

			// This dialog is not disposed here, unlike the About dialog.
			UltraPropertyPageDialog dialog = new UltraPropertyPageDialog( this.Component );

			// let the UI service pick/show the owner
			IUIService uiService = GetService(typeof(IUIService)) as IUIService;

			// let the user interface service handle the dialog modality			
			if ( null != uiService )
				uiService.ShowDialog(dialog);
			else
				dialog.ShowDialog();
		}
		#endregion ShowCustomPropertiesDialog
        
		#region DesignerChangeNotificationsEnabled
		/// <summary>
		/// Used to enable/disable whether or not the change notifications are enabled.
		/// </summary>
		protected bool DesignerChangeNotificationsEnabled
		{
			get
			{
				// For components that do not implement IUltraComponent, this reads as false and
				// setting it does nothing.
				IUltraComponent ultraComponent = this.Component as IUltraComponent;
			
				if (null != ultraComponent)
					return ultraComponent.DesignerChangeNotificationsEnabled;
				else
					return false;				
			}
			set
			{
				IUltraComponent ultraComponent = this.Component as IUltraComponent;
			
				if (null != ultraComponent)
					ultraComponent.DesignerChangeNotificationsEnabled = value;				
			}
		}
		#endregion //DesignerChangeNotificationsEnabled

		#region Member Variables
		private bool customVerbsAdded = false;
	
		#endregion
	}
}
