/*
 * Dialog that hosts the data source designer control for one UltraDataSource and wraps the editing
 * in a designer transaction. The constructor builds the UI and then begins the transaction: it
 * takes the change service and designer host from the data source's Site, opens a transaction,
 * raises change notifications and turns off the component's designer change notifications. OK
 * commits after pushing pending grid edits into the data source, Apply commits and then opens a
 * new transaction, and Cancel resets the data source and cancels the transaction. The dialog's
 * position and client size are read from the current user's registry on load and written back on
 * closing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using Microsoft.Win32;

using Infragistics.Win.Misc;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinDataSource.Design
{
	#region UltraDataSourceDesignerForm Class

	public partial class UltraDataSourceDesignerForm : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraButton ultraButtonOK;
		private Infragistics.Win.Misc.UltraButton ultraButtonApply;
		private Infragistics.Win.Misc.UltraButton ultraButtonCancel;
		private System.Windows.Forms.Panel panel1;
		private Infragistics.Win.UltraLabelEx lblTitle;
		private System.Windows.Forms.Panel panel2;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Created in InitializeUI rather than InitializeComponent; CommitTransaction pushes grid
		/// edits through it.
		/// </summary>
		private UltraDataSourceDesignerControl ultraDataSourceDesigner1 = null;
		private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSource = null;
		private IComponentChangeService componentService = null;
		private IDesignerHost designerHostService = null;
		/// <summary>
		/// Stays null when the data source has no site or host, and is set to null after a
		/// successful commit; Apply uses that null to decide whether to open a new one.
		/// </summary>
		private DesignerTransaction transaction = null;


		#region Constructor & Destructor
		public UltraDataSourceDesignerForm( UltraDataSource ultraDataSource )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.ultraDataSource = ultraDataSource;
			this.InitializeUI();

			// Each form instance starts with an open edit, ended by OK, Cancel or each Apply.
			this.BeginTransaction();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			
			base.Dispose( disposing );
		}
		#endregion Constructor & Destructor

		#region Data operation

		private void InitializeUI() 
		{
			#region ultraDataSource
			this.ultraDataSourceDesigner1 = new UltraDataSourceDesignerControl( this.ultraDataSource );
			// The Apply button follows the control's dirty flag through this handler.
			this.ultraDataSourceDesigner1.DirtyStateChanged += new UltraDataSourceDesignerControl.DirtyStateChangedEventHandler( ultraDataSourceDesignerControl1_DirtyStateChanged );
			this.ultraDataSourceDesigner1.Dock = DockStyle.Fill;
			this.panel2.Controls.Add( this.ultraDataSourceDesigner1 );
			#endregion ultraDataSource
		
			#region UI localization
			this.Text = SR.GetString( "DesignerForm_Title" );
			this.lblTitle.Text = SR.GetString( "DesignerForm_Title2" );
			this.ultraButtonOK.Text = SR.GetString( "DesignerForm_BtnOK" );
			this.ultraButtonApply.Text = SR.GetString( "DesignerForm_BtnApply" );
			this.ultraButtonCancel.Text = SR.GetString( "DesignerForm_BtnCacnel" );
			#endregion UI localization
		}

		private void BeginTransaction() 
		{
			// Site is null when the data source is not on a design surface; then no services are
			// found, no transaction is opened and only the notification switch below changes.
			IServiceProvider provider = this.ultraDataSource.Site;

			// Get necessary services
			if( provider != null ) 
			{
				this.componentService = provider.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
				this.designerHostService = provider.GetService( typeof( IDesignerHost ) ) as IDesignerHost;
			}

			// Create 
			if( this.designerHostService != null )
				this.transaction = designerHostService.CreateTransaction( SR.GetString( "DesignerTransactionName" ) );

			// tell the change service that we are about to make a change
			if( this.componentService != null ) 
			{
				// Raising changing and changed at once, with no member, records the whole
				// component as modified inside the open transaction.
				this.componentService.OnComponentChanging( this.ultraDataSource, null );
				this.componentService.OnComponentChanged( this.ultraDataSource, null, null, null );
			}

			// Turn off designer change notifications while editing.
			((IUltraComponent)this.ultraDataSource).DesignerChangeNotificationsEnabled = false;
		}

		private void CommitTransaction() 
		{
			try
			{
				// If pushing the grid's pending edits throws, the message box is shown and the
				// return leaves the transaction open and notifications off, so the user can
				// correct the data and try again.
				ultraDataSourceDesigner1.ultraGridDataEntry.UpdateData();
				ultraDataSourceDesigner1.IsDirty = false;
			}
			catch
			{
				MessageBox.Show( this.FindForm(),
					SR.GetString( "UltraDataSourceDesigner_FailedToUpdateDataMessage" ),
					SR.GetString( "UltraDataSourceDesigner_FailedToUpdateDataTitle" ),
					MessageBoxButtons.OK, MessageBoxIcon.Error );
				return;
			}

			((IUltraComponent)this.ultraDataSource).DesignerChangeNotificationsEnabled = true;

			// Commits only when a designer host supplied a transaction.
			if( transaction != null )
				transaction.Commit();
			// Cleared even when no host supplied a transaction, so after a successful commit Apply
			// always sees null.
			transaction = null;
		}

		private void CancelTransaction() 
		{
			IDataSourceDesignInfo data = this.ultraDataSource;
			// Initializing is forced on around the reset and the previous value is put back in the
			// finally block, even if Reset or Cancel throws.
			bool wasInitializing = data.Initializing;
			data.Initializing = true;

			try
			{
				((IUltraComponent)this.ultraDataSource).DesignerChangeNotificationsEnabled = true;
				this.ultraDataSource.Reset();
				if( transaction != null )
					transaction.Cancel();
			}
			finally
			{
				data.Initializing = wasInitializing;
			}
		}
		#endregion Data operation


		#region Dialog size
		internal const string REG_KEY = @"Software\Infragistics\UltraWinDataSource\DesignerDialog";

		private void ApplySettingsFromRegistry() 
		{
			RegistryKey subKey = null;

			try 
			{
				subKey = Registry.CurrentUser.OpenSubKey( UltraDataSourceDesignerForm.REG_KEY );

				if( subKey != null ) 
				{
					// A missing value falls back to the form's current Left, Top, Width or Height,
					// so the first run keeps the layout from InitializeComponent.
					int x = Convert.ToInt32( subKey.GetValue( "DialogX", this.Left ) );
					int y = Convert.ToInt32( subKey.GetValue( "DialogY", this.Top ) );
					Point pos = new Point( x, y );

					// make sure we are within the virtual screen bounds
					// this function will pick a sensible screen anyway.
					Screen s = Screen.FromPoint( pos );
					// The saved point is used only if it lies inside the screen nearest to it; a
					// point outside it is ignored, while the saved size is applied regardless.
					if ( s.Bounds.Contains( pos ) )
						this.Location = pos;

					int width = Convert.ToInt32( subKey.GetValue( "DialogWidth", this.Width ) );
					int height = Convert.ToInt32( subKey.GetValue( "DialogHeight", this.Height ) );
					// Size is saved and restored as client size, so the window border is not
					// counted into it.
					this.ClientSize = new Size( width, height );
				}
			} 
			finally 
			{
				if( subKey != null )
					subKey.Close();
			}
		}

		private void SaveSettingsToRegistry() 
		{
			RegistryKey subKey = null;

			try 
			{
				subKey = Registry.CurrentUser.CreateSubKey( UltraDataSourceDesignerForm.REG_KEY );

				if( subKey != null ) 
				{
					subKey.SetValue( "DialogX", this.Location.X );
					subKey.SetValue( "DialogY", this.Location.Y );
					subKey.SetValue( "DialogWidth", this.ClientSize.Width );
					subKey.SetValue( "DialogHeight", this.ClientSize.Height );
				}
			} 
			finally 
			{
				if( subKey != null )
					subKey.Close();
			}
		}
		#endregion Dialog size

		#region Event handlers
		private void UltraDataSourceDesignerForm_Load( object sender, System.EventArgs e )
		{
			this.ApplySettingsFromRegistry();
		}

		private void ultraButtonOK_Click( object sender, System.EventArgs e )
		{
			this.CommitTransaction();
		}

		private void ultraButtonApply_Click( object sender, System.EventArgs e )
		{
			this.CommitTransaction();
			// After a failed commit the transaction is still open and no second one is started;
			// after a success a new transaction begins and notifications are switched off again.
			if( this.transaction == null )
				this.BeginTransaction();
		}

		private void ultraButtonCancel_Click( object sender, System.EventArgs e )
		{
			this.CancelTransaction();
		}

		private void ultraDataSourceDesignerControl1_DirtyStateChanged( object sender, UltraDataSourceDesignerControl.DirtyStateChangedEventArgs e )
		{
			ultraButtonApply.Enabled = e.DirtyState;
		}
		#endregion Event handlers

		/// <summary>
		/// Runs on every close path, including OK, Cancel and the close box, and also lets the
		/// designer control store its own settings.
		/// </summary>
		private void UltraDataSourceDesignerForm_Closing( object sender, System.ComponentModel.CancelEventArgs e )
		{
			this.SaveSettingsToRegistry();

			if( this.ultraDataSourceDesigner1 != null )
				this.ultraDataSourceDesigner1.SaveSettingsToRegistry();
		}
	}

	#endregion  UltraDataSourceDesignerForm Class
}
