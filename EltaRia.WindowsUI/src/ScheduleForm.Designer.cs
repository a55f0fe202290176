using EltaRia.WindowsControls;

namespace EltaRia.WindowsUI
{
	partial class ScheduleForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.BindingSource clientBindingSource;
		private System.Windows.Forms.BindingSource projectBindingSource;
		private System.Windows.Forms.BindingSource resourceBindingSource;
		private System.Windows.Forms.GroupBox scheduleGroupBox;
		private System.Windows.Forms.Label clientLabel;
		private EltaRiaUltraCombo clientCombo;
		private System.Windows.Forms.Label projectLabel;
		private EltaRiaUltraCombo projectCombo;
		private System.Windows.Forms.Label resourceLabel;
		private EltaRiaUltraCombo resourceCombo;
		private System.Windows.Forms.BindingSource startTimeBindingSource;
		private System.Windows.Forms.BindingSource endTimeBindingSource;
		private System.Windows.Forms.Label startLabel;
		private EltaRiaUltraCalendarCombo startDateCombo;
		private EltaRiaCombo startTimeCombo;
		private System.Windows.Forms.Label endLabel;
		private EltaRiaUltraCalendarCombo endDateCombo;
		private EltaRiaCombo endTimeCombo;
		private System.Windows.Forms.Button leaveButton;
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
			this.clientBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.projectBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.resourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.scheduleGroupBox = new System.Windows.Forms.GroupBox();
			this.clientLabel = new System.Windows.Forms.Label();
			this.clientCombo = new EltaRiaUltraCombo();
			this.projectLabel = new System.Windows.Forms.Label();
			this.projectCombo = new EltaRiaUltraCombo();
			this.resourceLabel = new System.Windows.Forms.Label();
			this.resourceCombo = new EltaRiaUltraCombo();
			this.startTimeBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.endTimeBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.startLabel = new System.Windows.Forms.Label();
			this.startDateCombo = new EltaRiaUltraCalendarCombo();
			this.startTimeCombo = new EltaRiaCombo();
			this.endLabel = new System.Windows.Forms.Label();
			this.endDateCombo = new EltaRiaUltraCalendarCombo();
			this.endTimeCombo = new EltaRiaCombo();
			this.leaveButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.clientBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.projectBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceBindingSource)).BeginInit();
			this.scheduleGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.clientCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.projectCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startTimeBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.endTimeBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startDateCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.endDateCombo)).BeginInit();
			this.SuspendLayout();
			// 
			// clientBindingSource
			// 
			this.clientBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ClientList);
			// 
			// projectBindingSource
			// 
			this.projectBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ProjectList);
			// 
			// resourceBindingSource
			// 
			this.resourceBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ResourceList);
			// 
			// scheduleGroupBox
			// 
			this.scheduleGroupBox.Controls.Add(this.clientLabel);
			this.scheduleGroupBox.Controls.Add(this.clientCombo);
			this.scheduleGroupBox.Controls.Add(this.projectLabel);
			this.scheduleGroupBox.Controls.Add(this.projectCombo);
			this.scheduleGroupBox.Controls.Add(this.resourceLabel);
			this.scheduleGroupBox.Controls.Add(this.resourceCombo);
			this.scheduleGroupBox.Controls.Add(this.startLabel);
			this.scheduleGroupBox.Controls.Add(this.startDateCombo);
			this.scheduleGroupBox.Controls.Add(this.startTimeCombo);
			this.scheduleGroupBox.Controls.Add(this.endLabel);
			this.scheduleGroupBox.Controls.Add(this.endDateCombo);
			this.scheduleGroupBox.Controls.Add(this.endTimeCombo);
			this.scheduleGroupBox.Location = new System.Drawing.Point(8, 8);
			this.scheduleGroupBox.Size = new System.Drawing.Size(340, 152);
			this.scheduleGroupBox.TabStop = false;
			this.scheduleGroupBox.Text = "Schedule";
			this.scheduleGroupBox.Name = "scheduleGroupBox";
			// 
			// clientLabel
			// 
			this.clientLabel.AutoSize = true;
			this.clientLabel.Location = new System.Drawing.Point(10, 23);
			this.clientLabel.Text = "Client:";
			this.clientLabel.Name = "clientLabel";
			this.clientLabel.TabIndex = 0;
			// 
			// clientCombo
			// 
			this.clientCombo.DataSource = this.clientBindingSource;
			this.clientCombo.ValueMember = "Id";
			this.clientCombo.DisplayMember = "Name";
			this.clientCombo.Location = new System.Drawing.Point(100, 20);
			this.clientCombo.Size = new System.Drawing.Size(220, 21);
			this.clientCombo.Name = "clientCombo";
			this.clientCombo.TabIndex = 1;
			this.clientCombo.ValueChanged += new System.EventHandler(this.clientCombo_ValueChanged);
			// 
			// projectLabel
			// 
			this.projectLabel.AutoSize = true;
			this.projectLabel.Location = new System.Drawing.Point(10, 49);
			this.projectLabel.Text = "Project:";
			this.projectLabel.Name = "projectLabel";
			this.projectLabel.TabIndex = 2;
			// 
			// projectCombo
			// 
			this.projectCombo.DataSource = this.projectBindingSource;
			this.projectCombo.ValueMember = "Id";
			this.projectCombo.DisplayMember = "Name";
			this.projectCombo.Location = new System.Drawing.Point(100, 46);
			this.projectCombo.Size = new System.Drawing.Size(220, 21);
			this.projectCombo.Name = "projectCombo";
			this.projectCombo.TabIndex = 3;
			// 
			// resourceLabel
			// 
			this.resourceLabel.AutoSize = true;
			this.resourceLabel.Location = new System.Drawing.Point(10, 75);
			this.resourceLabel.Text = "Resource:";
			this.resourceLabel.Name = "resourceLabel";
			this.resourceLabel.TabIndex = 4;
			// 
			// resourceCombo
			// 
			this.resourceCombo.DataSource = this.resourceBindingSource;
			this.resourceCombo.ValueMember = "Id";
			this.resourceCombo.DisplayMember = "Name";
			this.resourceCombo.Location = new System.Drawing.Point(100, 72);
			this.resourceCombo.Size = new System.Drawing.Size(220, 21);
			this.resourceCombo.Name = "resourceCombo";
			this.resourceCombo.TabIndex = 5;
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
			this.startLabel.Location = new System.Drawing.Point(10, 101);
			this.startLabel.Text = "Start:";
			this.startLabel.Name = "startLabel";
			this.startLabel.TabIndex = 6;
			// 
			// startDateCombo
			// 
			this.startDateCombo.Location = new System.Drawing.Point(100, 98);
			this.startDateCombo.Size = new System.Drawing.Size(120, 21);
			this.startDateCombo.Name = "startDateCombo";
			this.startDateCombo.TabIndex = 7;
			// 
			// startTimeCombo
			// 
			this.startTimeCombo.DataSource = this.startTimeBindingSource;
			this.startTimeCombo.DisplayMember = "Value";
			this.startTimeCombo.ValueMember = "Key";
			this.startTimeCombo.Location = new System.Drawing.Point(230, 98);
			this.startTimeCombo.Size = new System.Drawing.Size(90, 21);
			this.startTimeCombo.Name = "startTimeCombo";
			this.startTimeCombo.TabIndex = 8;
			// 
			// endLabel
			// 
			this.endLabel.AutoSize = true;
			this.endLabel.Location = new System.Drawing.Point(10, 127);
			this.endLabel.Text = "End:";
			this.endLabel.Name = "endLabel";
			this.endLabel.TabIndex = 9;
			// 
			// endDateCombo
			// 
			this.endDateCombo.Location = new System.Drawing.Point(100, 124);
			this.endDateCombo.Size = new System.Drawing.Size(120, 21);
			this.endDateCombo.Name = "endDateCombo";
			this.endDateCombo.TabIndex = 10;
			// 
			// endTimeCombo
			// 
			this.endTimeCombo.DataSource = this.endTimeBindingSource;
			this.endTimeCombo.DisplayMember = "Value";
			this.endTimeCombo.ValueMember = "Key";
			this.endTimeCombo.Location = new System.Drawing.Point(230, 124);
			this.endTimeCombo.Size = new System.Drawing.Size(90, 21);
			this.endTimeCombo.Name = "endTimeCombo";
			this.endTimeCombo.TabIndex = 11;
			// 
			// leaveButton
			// 
			this.leaveButton.Location = new System.Drawing.Point(8, 168);
			this.leaveButton.Size = new System.Drawing.Size(75, 23);
			this.leaveButton.Text = "Leave...";
			this.leaveButton.UseVisualStyleBackColor = true;
			this.leaveButton.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this.leaveButton.Visible = false;
			this.leaveButton.Name = "leaveButton";
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(194, 168);
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Name = "okButton";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(275, 168);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			// 
			// ScheduleForm
			// 
			this.Controls.Add(this.scheduleGroupBox);
			this.Controls.Add(this.leaveButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(356, 199);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScheduleForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Scheduling";
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			((System.ComponentModel.ISupportInitialize)(this.clientBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.projectBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceBindingSource)).EndInit();
			this.scheduleGroupBox.ResumeLayout(false);
			this.scheduleGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.clientCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.projectCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startTimeBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.endTimeBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startDateCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.endDateCombo)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
