using EltaRia.WindowsControls;

namespace EltaRia.WindowsUI
{
	partial class ProjectInvoiceEditForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.BindingSource invoiceTypeBindingSource;
		private System.Windows.Forms.GroupBox invoiceGroupBox;
		private System.Windows.Forms.Label invoiceTypeLabel;
		private EltaRiaCombo invoiceTypeCombo;
		private System.Windows.Forms.Label invoiceNumberLabel;
		private System.Windows.Forms.TextBox invoiceNumberTextBox;
		private System.Windows.Forms.Label invoiceAmountLabel;
		private System.Windows.Forms.TextBox invoiceAmountTextBox;
		private System.Windows.Forms.Label invoiceDateLabel;
		private EltaRiaUltraCalendarCombo invoiceDateCombo;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.invoiceTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.invoiceGroupBox = new System.Windows.Forms.GroupBox();
			this.invoiceTypeLabel = new System.Windows.Forms.Label();
			this.invoiceTypeCombo = new EltaRiaCombo();
			this.invoiceNumberLabel = new System.Windows.Forms.Label();
			this.invoiceNumberTextBox = new System.Windows.Forms.TextBox();
			this.invoiceAmountLabel = new System.Windows.Forms.Label();
			this.invoiceAmountTextBox = new System.Windows.Forms.TextBox();
			this.invoiceDateLabel = new System.Windows.Forms.Label();
			this.invoiceDateCombo = new EltaRiaUltraCalendarCombo();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.invoiceTypeBindingSource)).BeginInit();
			this.invoiceGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.invoiceDateCombo)).BeginInit();
			this.SuspendLayout();
			// 
			// invoiceTypeBindingSource
			// 
			this.invoiceTypeBindingSource.DataSource = typeof(EltaRia.BusinessLayer.InvoiceTypeList);
			// 
			// invoiceGroupBox
			// 
			this.invoiceGroupBox.Controls.Add(this.invoiceTypeLabel);
			this.invoiceGroupBox.Controls.Add(this.invoiceTypeCombo);
			this.invoiceGroupBox.Controls.Add(this.invoiceNumberLabel);
			this.invoiceGroupBox.Controls.Add(this.invoiceNumberTextBox);
			this.invoiceGroupBox.Controls.Add(this.invoiceAmountLabel);
			this.invoiceGroupBox.Controls.Add(this.invoiceAmountTextBox);
			this.invoiceGroupBox.Controls.Add(this.invoiceDateLabel);
			this.invoiceGroupBox.Controls.Add(this.invoiceDateCombo);
			this.invoiceGroupBox.Location = new System.Drawing.Point(8, 8);
			this.invoiceGroupBox.Size = new System.Drawing.Size(340, 124);
			this.invoiceGroupBox.TabStop = false;
			this.invoiceGroupBox.Text = "Invoice";
			this.invoiceGroupBox.Name = "invoiceGroupBox";
			// 
			// invoiceTypeLabel
			// 
			this.invoiceTypeLabel.AutoSize = true;
			this.invoiceTypeLabel.Location = new System.Drawing.Point(10, 23);
			this.invoiceTypeLabel.Text = "Invoice Type:";
			this.invoiceTypeLabel.Name = "invoiceTypeLabel";
			this.invoiceTypeLabel.TabIndex = 0;
			// 
			// invoiceTypeCombo
			// 
			this.invoiceTypeCombo.DataSource = this.invoiceTypeBindingSource;
			this.invoiceTypeCombo.DisplayMember = "Value";
			this.invoiceTypeCombo.ValueMember = "Key";
			this.invoiceTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.invoiceTypeCombo.Location = new System.Drawing.Point(110, 20);
			this.invoiceTypeCombo.Size = new System.Drawing.Size(220, 21);
			this.invoiceTypeCombo.Name = "invoiceTypeCombo";
			this.invoiceTypeCombo.TabIndex = 1;
			// 
			// invoiceNumberLabel
			// 
			this.invoiceNumberLabel.AutoSize = true;
			this.invoiceNumberLabel.Location = new System.Drawing.Point(10, 49);
			this.invoiceNumberLabel.Text = "Number:";
			this.invoiceNumberLabel.Name = "invoiceNumberLabel";
			this.invoiceNumberLabel.TabIndex = 2;
			// 
			// invoiceNumberTextBox
			// 
			this.invoiceNumberTextBox.Location = new System.Drawing.Point(110, 46);
			this.invoiceNumberTextBox.Size = new System.Drawing.Size(220, 20);
			this.invoiceNumberTextBox.Name = "invoiceNumberTextBox";
			this.invoiceNumberTextBox.TabIndex = 3;
			// 
			// invoiceAmountLabel
			// 
			this.invoiceAmountLabel.AutoSize = true;
			this.invoiceAmountLabel.Location = new System.Drawing.Point(10, 75);
			this.invoiceAmountLabel.Text = "Amount:";
			this.invoiceAmountLabel.Name = "invoiceAmountLabel";
			this.invoiceAmountLabel.TabIndex = 4;
			// 
			// invoiceAmountTextBox
			// 
			this.invoiceAmountTextBox.Location = new System.Drawing.Point(110, 72);
			this.invoiceAmountTextBox.Size = new System.Drawing.Size(120, 20);
			this.invoiceAmountTextBox.Name = "invoiceAmountTextBox";
			this.invoiceAmountTextBox.TabIndex = 5;
			// 
			// invoiceDateLabel
			// 
			this.invoiceDateLabel.AutoSize = true;
			this.invoiceDateLabel.Location = new System.Drawing.Point(10, 101);
			this.invoiceDateLabel.Text = "Date:";
			this.invoiceDateLabel.Name = "invoiceDateLabel";
			this.invoiceDateLabel.TabIndex = 6;
			// 
			// invoiceDateCombo
			// 
			this.invoiceDateCombo.Location = new System.Drawing.Point(110, 98);
			this.invoiceDateCombo.Size = new System.Drawing.Size(120, 21);
			this.invoiceDateCombo.Name = "invoiceDateCombo";
			this.invoiceDateCombo.TabIndex = 7;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(194, 140);
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Name = "okButton";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(275, 140);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			// 
			// ProjectInvoiceEditForm
			// 
			this.Controls.Add(this.invoiceGroupBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(356, 171);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProjectInvoiceEditForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Project Invoice";
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			((System.ComponentModel.ISupportInitialize)(this.invoiceTypeBindingSource)).EndInit();
			this.invoiceGroupBox.ResumeLayout(false);
			this.invoiceGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.invoiceDateCombo)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
