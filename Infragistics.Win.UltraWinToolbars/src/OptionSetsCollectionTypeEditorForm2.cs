/*
 * Runs a modal dialog that creates one option set in an OptionSetsCollection from a name and an
 * AllowAllUp checkbox. OK rejects an empty or existing name and then adds the set. On success it
 * sets DialogResult to OK and closes; on any failure it shows a message and stays open. Cancel
 * closes with DialogResult.Cancel, because that result is assigned to the button.
 */
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region OptionSetsCollectionTypeEditorForm2


	internal class OptionSetsCollectionTypeEditorForm2 : System.Windows.Forms.Form
	{
		#region Private Vars

		// OptionSetsCollection does not implement IComponent, so a Component Designer Dialog
		// cannot be used directly. This dialog provides its own OK and Cancel buttons.
		private System.Windows.Forms.CheckBox chAllowAllUp;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// OptionSet Collection
		/// </summary>
		private OptionSetsCollection optionSetsCollection = null;

		#endregion Private Vars

		#region Constructors

		/// <summary>
		/// The collection is only written by cmdOK_Click, and only after validation passes.
		/// </summary>
		internal OptionSetsCollectionTypeEditorForm2( OptionSetsCollection optionSetsCollection )
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			// Localized texts replace the designer defaults, so they must be set after
			// InitializeComponent.
			this.chAllowAllUp.Text	=	Shared.SR.GetString("OptionSetTypeEditorDlg2AllowAllUp");	//	"&Allow all buttons in the set to be in the up position";
			this.label1.Text		=	Shared.SR.GetString("OptionSetTypeEditorDlg2Name");			//	"&Name";
			this.cmdOK.Text			=	Shared.SR.GetString("OptionSetTypeEditorDlg2Ok");
			this.cmdCancel.Text		=	Shared.SR.GetString("OptionSetTypeEditorDlg2Cancel");
			this.Text				=	Shared.SR.GetString("OptionSetTypeEditorDlg2New");			//	"New OptionSet";

			this.optionSetsCollection = optionSetsCollection;
		}

		#endregion Constructors

		#region Disposed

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

		#endregion Disposed

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.chAllowAllUp = new System.Windows.Forms.CheckBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chAllowAllUp
            // 
            this.chAllowAllUp.Checked = true;
            this.chAllowAllUp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chAllowAllUp.Location = new System.Drawing.Point(8, 56);
            this.chAllowAllUp.Name = "chAllowAllUp";
            this.chAllowAllUp.Size = new System.Drawing.Size(320, 16);
            this.chAllowAllUp.TabIndex = 2;
            this.chAllowAllUp.Text = "&Allow all buttons in the set to be in the up position";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(8, 24);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(312, 20);
            this.txtName.TabIndex = 1;
            this.txtName.Text = "";
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "&Name";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(248, 88);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(72, 24);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Enabled = false;
            this.cmdOK.Location = new System.Drawing.Point(168, 88);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(72, 24);
            this.cmdOK.TabIndex = 3;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // OptionSetsCollectionTypeEditorForm2
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(330, 120);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.cmdCancel,
                                                                          this.cmdOK,
                                                                          this.txtName,
                                                                          this.label1,
                                                                          this.chAllowAllUp});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "OptionSetsCollectionTypeEditorForm2";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New OptionSet";
            this.ResumeLayout(false);

        }
		#endregion Component Designer generated code

		#region  Private Methods

		/// <summary>
		/// The button's DialogResult of Cancel is what the caller sees after Close.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close( );
		}

		/// <summary>
		/// As AcceptButton, OK is also triggered by Enter, and it starts disabled until a name is
		/// typed.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			//------------------------------
			// Validate the name
			//------------------------------
			if ( this.txtName.Text == string.Empty || this.txtName.Text == "" )
			{
				// An empty name shows a message, refocuses the box and keeps the dialog open.
				string message = Shared.SR.GetString("OptionSetEditorNameError");
				MessageBox.Show( this, message, Shared.SR.GetString("OptionSetEditorNameErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				this.txtName.Focus();
				return;
			}

			//-----------------------------------
			// Make sure the name is not already in use
			//-----------------------------------
			if ( this.optionSetsCollection.Exists( this.txtName.Text ) )
			{
				// An existing name is rejected before Add is called, with a message naming it.
				string message = Shared.SR.GetString("OptionSetEditorNameExistsError", this.txtName.Text );
				MessageBox.Show( this, message, Shared.SR.GetString("OptionSetEditorNameExistsErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				this.txtName.Focus();
				return;
			}


			// An exception from Add is reported and the dialog stays open with DialogResult
			// unchanged.
			try
			{
				// Add the new OptionSet.
				this.optionSetsCollection.Add( this.chAllowAllUp.Checked, this.txtName.Text );
			}
			catch
			{
				string message = Shared.SR.GetString("OptionSetEditorAddError");
				MessageBox.Show( this, message, Shared.SR.GetString("OptionSetEditorAddErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				this.txtName.Focus();
				return;
			}

			// Indicate success.
			this.DialogResult = DialogResult.OK;
			// DialogResult is set to OK before closing so the caller can tell a set was added.
			this.Close();
		}

		private void txtName_TextChanged(object sender, System.EventArgs e)
		{
			// OK is enabled only while the name box has text.
			this.cmdOK.Enabled = this.txtName.Text.Length > 0;
		}
		#endregion Private Methods


	}
	#endregion OptionSetsCollectionTypeEditorForm2
}
