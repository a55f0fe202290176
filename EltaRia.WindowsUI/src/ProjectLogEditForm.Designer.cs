using EltaRia.WindowsControls;

namespace EltaRia.WindowsUI
{
	partial class ProjectLogEditForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.BindingSource resourceBindingSource;
		private System.Windows.Forms.BindingSource milestoneBindingSource;
		private System.Windows.Forms.BindingSource timeBindingSource;
		private System.Windows.Forms.GroupBox logGroupBox;
		private System.Windows.Forms.Label resourceLabel;
		private EltaRiaUltraCombo resourceCombo;
		private System.Windows.Forms.Label milestoneLabel;
		private EltaRiaCombo milestoneCombo;
		private System.Windows.Forms.Label completeTimeLabel;
		private EltaRiaCombo completeTimeCombo;
		private System.Windows.Forms.Label commentsLabel;
		private System.Windows.Forms.TextBox commentsTextBox;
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
			this.resourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.milestoneBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.timeBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.logGroupBox = new System.Windows.Forms.GroupBox();
			this.resourceLabel = new System.Windows.Forms.Label();
			this.resourceCombo = new EltaRiaUltraCombo();
			this.milestoneLabel = new System.Windows.Forms.Label();
			this.milestoneCombo = new EltaRiaCombo();
			this.completeTimeLabel = new System.Windows.Forms.Label();
			this.completeTimeCombo = new EltaRiaCombo();
			this.commentsLabel = new System.Windows.Forms.Label();
			this.commentsTextBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.resourceBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.milestoneBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timeBindingSource)).BeginInit();
			this.logGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.resourceCombo)).BeginInit();
			this.SuspendLayout();
			// 
			// resourceBindingSource
			// 
			this.resourceBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ResourceList);
			// 
			// milestoneBindingSource
			// 
			this.milestoneBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ProjectMilestoneList);
			// 
			// timeBindingSource
			// 
			this.timeBindingSource.DataSource = typeof(EltaRia.BusinessLayer.TimeList);
			// 
			// logGroupBox
			// 
			this.logGroupBox.Controls.Add(this.resourceLabel);
			this.logGroupBox.Controls.Add(this.resourceCombo);
			this.logGroupBox.Controls.Add(this.milestoneLabel);
			this.logGroupBox.Controls.Add(this.milestoneCombo);
			this.logGroupBox.Controls.Add(this.completeTimeLabel);
			this.logGroupBox.Controls.Add(this.completeTimeCombo);
			this.logGroupBox.Controls.Add(this.commentsLabel);
			this.logGroupBox.Controls.Add(this.commentsTextBox);
			this.logGroupBox.Location = new System.Drawing.Point(8, 8);
			this.logGroupBox.Size = new System.Drawing.Size(400, 200);
			this.logGroupBox.TabStop = false;
			this.logGroupBox.Text = "Project Log";
			this.logGroupBox.Name = "logGroupBox";
			// 
			// resourceLabel
			// 
			this.resourceLabel.AutoSize = true;
			this.resourceLabel.Location = new System.Drawing.Point(10, 23);
			this.resourceLabel.Text = "Resource:";
			this.resourceLabel.Name = "resourceLabel";
			this.resourceLabel.TabIndex = 0;
			// 
			// resourceCombo
			// 
			this.resourceCombo.DataSource = this.resourceBindingSource;
			this.resourceCombo.ValueMember = "Id";
			this.resourceCombo.DisplayMember = "Name";
			this.resourceCombo.Location = new System.Drawing.Point(110, 20);
			this.resourceCombo.Size = new System.Drawing.Size(280, 21);
			this.resourceCombo.Name = "resourceCombo";
			this.resourceCombo.TabIndex = 1;
			// 
			// milestoneLabel
			// 
			this.milestoneLabel.AutoSize = true;
			this.milestoneLabel.Location = new System.Drawing.Point(10, 49);
			this.milestoneLabel.Text = "Milestone:";
			this.milestoneLabel.Name = "milestoneLabel";
			this.milestoneLabel.TabIndex = 2;
			// 
			// milestoneCombo
			// 
			this.milestoneCombo.DataSource = this.milestoneBindingSource;
			this.milestoneCombo.DisplayMember = "Value";
			this.milestoneCombo.ValueMember = "Key";
			this.milestoneCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.milestoneCombo.Location = new System.Drawing.Point(110, 46);
			this.milestoneCombo.Size = new System.Drawing.Size(280, 21);
			this.milestoneCombo.Name = "milestoneCombo";
			this.milestoneCombo.TabIndex = 3;
			// 
			// completeTimeLabel
			// 
			this.completeTimeLabel.AutoSize = true;
			this.completeTimeLabel.Location = new System.Drawing.Point(10, 75);
			this.completeTimeLabel.Text = "Time:";
			this.completeTimeLabel.Name = "completeTimeLabel";
			this.completeTimeLabel.TabIndex = 4;
			// 
			// completeTimeCombo
			// 
			this.completeTimeCombo.DataSource = this.timeBindingSource;
			this.completeTimeCombo.DisplayMember = "Value";
			this.completeTimeCombo.ValueMember = "Key";
			this.completeTimeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.completeTimeCombo.Location = new System.Drawing.Point(110, 72);
			this.completeTimeCombo.Size = new System.Drawing.Size(120, 21);
			this.completeTimeCombo.Name = "completeTimeCombo";
			this.completeTimeCombo.TabIndex = 5;
			// 
			// commentsLabel
			// 
			this.commentsLabel.AutoSize = true;
			this.commentsLabel.Location = new System.Drawing.Point(10, 101);
			this.commentsLabel.Text = "Comments:";
			this.commentsLabel.Name = "commentsLabel";
			this.commentsLabel.TabIndex = 6;
			// 
			// commentsTextBox
			// 
			this.commentsTextBox.Location = new System.Drawing.Point(110, 98);
			this.commentsTextBox.Size = new System.Drawing.Size(280, 90);
			this.commentsTextBox.Multiline = true;
			this.commentsTextBox.Name = "commentsTextBox";
			this.commentsTextBox.TabIndex = 7;
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(254, 216);
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Name = "okButton";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(335, 216);
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Name = "cancelButton";
			// 
			// ProjectLogEditForm
			// 
			this.Controls.Add(this.logGroupBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(416, 247);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProjectLogEditForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Project Log";
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			((System.ComponentModel.ISupportInitialize)(this.resourceBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.milestoneBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timeBindingSource)).EndInit();
			this.logGroupBox.ResumeLayout(false);
			this.logGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.resourceCombo)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
