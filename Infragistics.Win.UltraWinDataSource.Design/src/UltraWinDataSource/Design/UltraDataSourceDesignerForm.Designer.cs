namespace Infragistics.Win.UltraWinDataSource.Design
{
	public partial class UltraDataSourceDesignerForm
	{
		/// <summary>
		/// The dialog's controls: a title, the designer control's panel, and OK, Apply and Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.ultraButtonOK = new Infragistics.Win.Misc.UltraButton();
			this.ultraButtonApply = new Infragistics.Win.Misc.UltraButton();
			this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lblTitle = new Infragistics.Win.UltraLabelEx();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			//
			// panel1
			//
			this.panel1.Controls.Add(this.ultraButtonOK);
			this.panel1.Controls.Add(this.ultraButtonApply);
			this.panel1.Controls.Add(this.ultraButtonCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Height = 40;
			this.panel1.Name = "panel1";
			//
			// ultraButtonOK, ultraButtonApply, ultraButtonCancel
			//
			this.ultraButtonOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.ultraButtonOK.Location = new System.Drawing.Point(366, 8);
			this.ultraButtonOK.Name = "ultraButtonOK";
			this.ultraButtonOK.Size = new System.Drawing.Size(75, 23);
			this.ultraButtonOK.TabIndex = 0;
			this.ultraButtonOK.Click += new System.EventHandler(this.ultraButtonOK_Click);
			this.ultraButtonApply.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.ultraButtonApply.Enabled = false;
			this.ultraButtonApply.Location = new System.Drawing.Point(447, 8);
			this.ultraButtonApply.Name = "ultraButtonApply";
			this.ultraButtonApply.Size = new System.Drawing.Size(75, 23);
			this.ultraButtonApply.TabIndex = 1;
			this.ultraButtonApply.Click += new System.EventHandler(this.ultraButtonApply_Click);
			this.ultraButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.ultraButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.ultraButtonCancel.Location = new System.Drawing.Point(528, 8);
			this.ultraButtonCancel.Name = "ultraButtonCancel";
			this.ultraButtonCancel.Size = new System.Drawing.Size(75, 23);
			this.ultraButtonCancel.TabIndex = 2;
			this.ultraButtonCancel.Click += new System.EventHandler(this.ultraButtonCancel_Click);
			//
			// lblTitle
			//
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Height = 24;
			this.lblTitle.Name = "lblTitle";
			//
			// panel2
			//
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Name = "panel2";
			//
			// UltraDataSourceDesignerForm
			//
			this.CancelButton = this.ultraButtonCancel;
			this.ClientSize = new System.Drawing.Size(612, 420);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.panel1);
			this.Name = "UltraDataSourceDesignerForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.UltraDataSourceDesignerForm_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.UltraDataSourceDesignerForm_Closing);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
