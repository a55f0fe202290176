using EltaRia.WindowsControls;

namespace EltaRia.WindowsUI
{
	partial class ProjectLogForm
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.BindingSource projectLogsBindingSource;
		private EltaRiaUltraGrid projectLogGrid;
		private System.Windows.Forms.Button addProjectLogButton;
		private System.Windows.Forms.Button closeButton;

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
			this.projectLogsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.projectLogGrid = new EltaRiaUltraGrid();
			this.addProjectLogButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.projectLogsBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.projectLogGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// projectLogsBindingSource
			// 
			this.projectLogsBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ProjectLogs);
			// 
			// projectLogGrid
			// 
			this.projectLogGrid.DataSource = this.projectLogsBindingSource;
			this.projectLogGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.projectLogGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.projectLogGrid.Location = new System.Drawing.Point(8, 8);
			this.projectLogGrid.Size = new System.Drawing.Size(560, 260);
			this.projectLogGrid.DisplayLayout.AutoFitColumns = true;
			this.projectLogGrid.Name = "projectLogGrid";
			// 
			// addProjectLogButton
			// 
			this.addProjectLogButton.Location = new System.Drawing.Point(8, 276);
			this.addProjectLogButton.Size = new System.Drawing.Size(75, 23);
			this.addProjectLogButton.Text = "Add";
			this.addProjectLogButton.UseVisualStyleBackColor = true;
			this.addProjectLogButton.Name = "addProjectLogButton";
			this.addProjectLogButton.Click += new System.EventHandler(this.addProjectLogButton_Click);
			// 
			// closeButton
			// 
			this.closeButton.Location = new System.Drawing.Point(493, 276);
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.Text = "Close";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.closeButton.Name = "closeButton";
			// 
			// ProjectLogForm
			// 
			this.Controls.Add(this.projectLogGrid);
			this.Controls.Add(this.addProjectLogButton);
			this.Controls.Add(this.closeButton);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(576, 307);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProjectLogForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Project Log";
			this.CancelButton = this.closeButton;
			((System.ComponentModel.ISupportInitialize)(this.projectLogsBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.projectLogGrid)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
