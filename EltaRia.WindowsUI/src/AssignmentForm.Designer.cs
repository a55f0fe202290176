using EltaRia.WindowsControls;

namespace EltaRia.WindowsUI
{
	partial class AssignmentForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.BindingSource itemBindingSource;
		private System.Windows.Forms.GroupBox assignmentGroupBox;
		private System.Windows.Forms.Label itemLabel;
		private EltaRiaUltraCombo itemCombo;
		private System.Windows.Forms.BindingSource startTimeBindingSource;
		private System.Windows.Forms.BindingSource endTimeBindingSource;
		private System.Windows.Forms.Label startLabel;
		private EltaRiaUltraCalendarCombo startDateCombo;
		private EltaRiaCombo startTimeCombo;
		private System.Windows.Forms.Label endLabel;
		private EltaRiaUltraCalendarCombo endDateCombo;
		private EltaRiaCombo endTimeCombo;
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
			this.itemBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.assignmentGroupBox = new System.Windows.Forms.GroupBox();
			this.itemLabel = new System.Windows.Forms.Label();
			this.itemCombo = new EltaRiaUltraCombo();
			this.startTimeBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.endTimeBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.startLabel = new System.Windows.Forms.Label();
			this.startDateCombo = new EltaRiaUltraCalendarCombo();
			this.startTimeCombo = new EltaRiaCombo();
			this.endLabel = new System.Windows.Forms.Label();
			this.endDateCombo = new EltaRiaUltraCalendarCombo();
			this.endTimeCombo = new EltaRiaCombo();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.itemBindingSource)).BeginInit();
			this.assignmentGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.itemCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startTimeBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.endTimeBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startDateCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.endDateCombo)).BeginInit();
			this.SuspendLayout();
			// 
			// assignmentGroupBox
			// 
			this.assignmentGroupBox.Controls.Add(this.itemLabel);
			this.assignmentGroupBox.Controls.Add(this.itemCombo);
			this.assignmentGroupBox.Controls.Add(this.startLabel);
			this.assignmentGroupBox.Controls.Add(this.startDateCombo);
			this.assignmentGroupBox.Controls.Add(this.startTimeCombo);
			this.assignmentGroupBox.Controls.Add(this.endLabel);
			this.assignmentGroupBox.Controls.Add(this.endDateCombo);
			this.assignmentGroupBox.Controls.Add(this.endTimeCombo);
			this.assignmentGroupBox.Location = new System.Drawing.Point(8, 8);
			this.assignmentGroupBox.Size = new System.Drawing.Size(340, 100);
			this.assignmentGroupBox.TabStop = false;
			this.assignmentGroupBox.Name = "assignmentGroupBox";
			// 
			// itemLabel
			// 
			this.itemLabel.AutoSize = true;
			this.itemLabel.Location = new System.Drawing.Point(10, 23);
			this.itemLabel.Name = "itemLabel";
			this.itemLabel.TabIndex = 0;
			// 
			// itemCombo
			// 
			this.itemCombo.DataSource = this.itemBindingSource;
			this.itemCombo.ValueMember = "Id";
			this.itemCombo.DisplayMember = "Name";
			this.itemCombo.Location = new System.Drawing.Point(100, 20);
			this.itemCombo.Size = new System.Drawing.Size(220, 21);
			this.itemCombo.Name = "itemCombo";
			this.itemCombo.TabIndex = 1;
			// 
			// startTimeBindingSource
			// 
			this.startTimeBindingSource.DataSource = typeof(EltaRia.BusinessLayer.TimeList);
			// 
			// endTimeBindingSource
			// 
			this.endTimeBindingSource.DataSource = typeof(EltaRia.BusinessLayer.TimeList);
			// 
			// startLabel
			// 
			this.startLabel.AutoSize = true;
			this.startLabel.Location = new System.Drawing.Point(10, 49);
			this.startLabel.Text = "Start:";
			this.startLabel.Name = "startLabel";
			this.startLabel.TabIndex = 2;
			// 
			// startDateCombo
			// 
			this.startDateCombo.Location = new System.Drawing.Point(100, 46);
			this.startDateCombo.Size = new System.Drawing.Size(120, 21);
			this.startDateCombo.Name = "startDateCombo";
			this.startDateCombo.TabIndex = 3;
			// 
			// startTimeCombo
			// 
			this.startTimeCombo.DataSource = this.startTimeBindingSource;
			this.startTimeCombo.DisplayMember = "Value";
			this.startTimeCombo.ValueMember = "Key";
			this.startTimeCombo.Location = new System.Drawing.Point(230, 46);
			this.startTimeCombo.Size = new System.Drawing.Size(90, 21);
			this.startTimeCombo.Name = "startTimeCombo";
			this.startTimeCombo.TabIndex = 4;
			// 
			// endLabel
			// 
			this.endLabel.AutoSize = true;
			this.endLabel.Location = new System.Drawing.Point(10, 75);
			this.endLabel.Text = "End:";
			this.endLabel.Name = "endLabel";
			this.endLabel.TabIndex = 5;
			// 
			// endDateCombo
			// 
			this.endDateCombo.Location = new System.Drawing.Point(100, 72);
			this.endDateCombo.Size = new System.Drawing.Size(120, 21);
			this.endDateCombo.Name = "endDateCombo";
			this.endDateCombo.TabIndex = 6;
			// 
			// endTimeCombo
			// 
			this.endTimeCombo.DataSource = this.endTimeBindingSource;
			this.endTimeCombo.DisplayMember = "Value";
			this.endTimeCombo.ValueMember = "Key";
			this.endTimeCombo.Location = new System.Drawing.Point(230, 72);
			this.endTimeCombo.Size = new System.Drawing.Size(90, 21);
			this.endTimeCombo.Name = "endTimeCombo";
			this.endTimeCombo.TabIndex = 7;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(194, 116);
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Name = "okButton";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(275, 116);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			// 
			// AssignmentForm
			// 
			this.Controls.Add(this.assignmentGroupBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(356, 147);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AssignmentForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			((System.ComponentModel.ISupportInitialize)(this.itemBindingSource)).EndInit();
			this.assignmentGroupBox.ResumeLayout(false);
			this.assignmentGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.itemCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startTimeBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.endTimeBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startDateCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.endDateCombo)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
