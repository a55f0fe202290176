/*
 * Shows a fixed-size dialog in which the user renames one UltraToolbar. On load, the text box is
 * filled with the toolbar's current Text. OK is enabled only while the box is non-empty. OK writes
 * the box text to the toolbar and closes with DialogResult.OK. If that assignment throws, a
 * warning naming the entered text appears and the dialog stays open. Captions are replaced from SR
 * resources after InitializeComponent builds the controls.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Infragistics.Shared;

	/// <summary>
	/// Summary description for RenameToolBar.
	/// </summary>
	public class CustomizeDialogRenameToolbar : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtToolbarName;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;

		// references to related objects
		private UltraToolbarsManager toolbarsManager   = null;
		private UltraToolbar		 toolbar = null;

		#region Constructor

		internal CustomizeDialogRenameToolbar( UltraToolbarsManager toolbarsManager, UltraToolbar toolbar )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Must follow InitializeComponent, because it writes into the label and buttons that
			// InitializeComponent creates.
			this.InitializeDialogStrings();

			this.toolbarsManager = toolbarsManager;
			this.toolbar = toolbar;

			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;

			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}	
		#endregion //Constructor

		#region InitializeDialogStrings

		private void InitializeDialogStrings()
		{
			this.label1.Text	= SR.GetString( "CustomDlgRenameToolBarTBName" );
			this.cmdOK.Text		= SR.GetString( "CustomDlgNewToolBarTBOK" );
			this.cmdCancel.Text = SR.GetString( "CustomDlgNewToolBarCancel" );
			this.Text			= SR.GetString( "CustomDlgRenameToolBarTitle" );
		}	
		#endregion //InitializeDialogStrings
			
		#region Finalize
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container owns imageList1, so disposing it also disposes the image list.
			if( disposing && this.components != null )
			{
				this.components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion // Finalize

		#region InitializeComponent
		private void InitializeComponent()
		{ 
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.txtToolbarName = new System.Windows.Forms.TextBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList( this.components );
			this.SuspendLayout();

			// label1
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(160, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "&Toolbar name:";

			// txtToolbarName
			this.txtToolbarName.Location = new System.Drawing.Point(8, 24);
			this.txtToolbarName.Name = "txtToolbarName";
			this.txtToolbarName.Size = new System.Drawing.Size(256, 21);
			this.txtToolbarName.TabIndex = 1;
			this.txtToolbarName.Text = "";
			this.txtToolbarName.TextChanged += new System.EventHandler(this.txtToolbarName_TextChanged);

			// cmdOK
			this.cmdOK.Enabled		= false;
			this.cmdOK.Location     = new System.Drawing.Point(112, 56);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(72, 24);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);

			// cmdCancel
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location     = new System.Drawing.Point(192, 56);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 24);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);

			// imageList1
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;

			// CustomizeDialogRenameToolbar
			this.AcceptButton			= this.cmdOK;
			this.AutoScaleBaseSize		= new System.Drawing.Size(5, 14);
			this.CancelButton			= this.cmdCancel;
			this.ClientSize				= new System.Drawing.Size(272, 87);
			this.Controls.AddRange(		new System.Windows.Forms.Control[] {this.cmdCancel, this.cmdOK, this.txtToolbarName, this.label1});
			this.Font					= new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle		= System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox			= false;
			this.MinimizeBox			= false;
			this.Name					= "CustomizeDialogRenameToolbar";
			this.StartPosition			= System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text					= "Rename Toolbar";
			this.Load					+= new EventHandler(CustomizeDialogRenameToolbar_Load);
			this.ResumeLayout(false);
		}
		#endregion //InitializeComponent

		#region CustomizeDialogRenameToolbar_Load

		private void CustomizeDialogRenameToolbar_Load(object sender, System.EventArgs e)
		{
			// The caption set by InitializeDialogStrings is replaced here by a different resource
			// string once the form loads.
			this.Text = SR.GetString ("CustomizeRenameToolbarTitle");

			// Assigning the text fires TextChanged, which enables OK when the toolbar already has
			// a non-empty name. The toolbar passed to the constructor must not be null here.
			this.txtToolbarName.Text = toolbar.Text;
		}	
		#endregion // CustomizeDialogRenameToolbar_Load

		#region cmdCancel_Click

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// cmdCancel's DialogResult is Cancel, so the form already reports Cancel when this
			// closes it.
			this.Close( );
		}	
		#endregion // cmdCancel_Click

		#region cmdOK_Click

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// DialogResult is set only after the toolbar accepts the new text, so a rejected name
			// leaves the form open for another try.
			try 
			{
				this.toolbar.Text = this.txtToolbarName.Text;
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch
			{
				string s = SR.GetString( "CustomizeRenameToolbarError", this.txtToolbarName.Text );
				MessageBox.Show( this, s, SR.GetString( "CustomizeRenameToolbarErrorTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}	
		#endregion // cmdOK_Click

		#region txtToolbarName_TextChanged

		private void txtToolbarName_TextChanged(object sender, System.EventArgs e)
		{
			// An empty box disables OK, so an empty name cannot be applied from this button.
			this.cmdOK.Enabled = ( this.txtToolbarName.Text.Length > 0 );
		}	
		#endregion // txtToolbarName_TextChanged
	}
}
