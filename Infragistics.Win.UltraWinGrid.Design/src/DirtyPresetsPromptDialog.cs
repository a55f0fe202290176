/*
 * Shows a modal Yes/No/Cancel prompt about applying a selected preset and a check box for
 * suppressing it later. Each button's DialogResult closes the form with that result, and
 * SuppressPrompt reports the check box once the dialog has closed.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace Infragistics.Win.UltraWinGrid.Design
{
	/// <summary>
	/// DirtyPresetsPromptDialog
	/// </summary>
	internal class DirtyPresetsPromptDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox pictureBox1;
		private Infragistics.Win.Misc.UltraButton cmdCancel;
		/// <summary>
		/// Enter presses this button through AcceptButton, and Escape presses cmdCancel through
		/// CancelButton.
		/// </summary>
		private Infragistics.Win.Misc.UltraButton cmdYes;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.Misc.UltraButton cmdNo;
        private Infragistics.Win.UltraWinEditors.UltraCheckEditor chSuppressPrompt;

		///<summary>
		/// Required designer variable.
		///</summary>
		private System.ComponentModel.Container components = null;

		internal DirtyPresetsPromptDialog()
		{
			// Controls must exist before their Text can be set, so the designer's literal texts
			// are created first and then replaced by the localized strings below.
			InitializeComponent();

			this.Text = Shared.SR.GetString( "DirtyPresetsPrompt_Title" );
			this.cmdYes.Text = Shared.SR.GetString( "DirtyPresetsPrompt_BtnYes" );
			this.cmdCancel.Text = Shared.SR.GetString( "DirtyPresetsPrompt_BtnCancel" );			
			this.cmdNo.Text = Shared.SR.GetString( "DirtyPresetsPrompt_BtnNo" );
			this.ultraLabel1.Text = Shared.SR.GetString( "DirtyPresetsPrompt_Instruction" );
            this.chSuppressPrompt.Text = Shared.SR.GetString("DirtyPresetsPrompt_SuppressPrompt");
		}


		///<summary>
		/// Clean up any resources being used.
		///</summary>
		protected override void Dispose( bool disposing )
		{
			// The component container is released only on explicit disposal, while base.Dispose
			// runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DirtyPresetsPromptDialog));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.cmdYes = new Infragistics.Win.Misc.UltraButton();
            this.cmdCancel = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.cmdNo = new Infragistics.Win.Misc.UltraButton();
            this.chSuppressPrompt = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = (System.Drawing.Image)(resources.GetObject("pictureBox1.Image"));
            this.pictureBox1.Location = new System.Drawing.Point(16, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // cmdYes
            // 
            this.cmdYes.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdYes.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.cmdYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.cmdYes.Location = new System.Drawing.Point(80, 120);
            this.cmdYes.Name = "cmdYes";
            this.cmdYes.Size = new System.Drawing.Size(80, 24);
            this.cmdYes.TabIndex = 2;
            this.cmdYes.Text = "Yes";
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdCancel.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(248, 120);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(74, 24);
            this.cmdCancel.TabIndex = 4;
            this.cmdCancel.Text = "Cancel";
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Location = new System.Drawing.Point(64, 16);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(320, 56);
            this.ultraLabel1.TabIndex = 0;
            this.ultraLabel1.Text = "You have selected a Preset but have not clicked \'Apply Preset\'.  Do you want to Ap" +
                "ply the Preset now?";
            // 
            // cmdNo
            // 
            this.cmdNo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.cmdNo.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
            this.cmdNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.cmdNo.Location = new System.Drawing.Point(168, 120);
            this.cmdNo.Name = "cmdNo";
            this.cmdNo.Size = new System.Drawing.Size(74, 24);
            this.cmdNo.TabIndex = 3;
            this.cmdNo.Text = "No";
            // 
            // chSuppressPrompt
            // 
            this.chSuppressPrompt.Location = new System.Drawing.Point(64, 80);
            this.chSuppressPrompt.Name = "chSuppressPrompt";
            this.chSuppressPrompt.Size = new System.Drawing.Size(320, 16);
            this.chSuppressPrompt.TabIndex = 1;
            this.chSuppressPrompt.Text = "Don\'t show me this prompt again";
            // 
            // DirtyPresetsPromptDialog
            // 
            this.AcceptButton = this.cmdYes;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(410, 152);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.chSuppressPrompt,
                                                                          this.ultraLabel1,
                                                                          this.pictureBox1,
                                                                          this.cmdYes,
                                                                          this.cmdCancel,
                                                                          this.cmdNo});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DirtyPresetsPromptDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save Preset";
            this.ResumeLayout(false);

		}
		
		#endregion

        /// <summary>
        /// Reads the check box at the moment of the call, so callers read it after ShowDialog
        /// returns.
        /// </summary>
        internal bool SuppressPrompt
        {
            get
            {
                return this.chSuppressPrompt.Checked;
            }
        }
   }
}
