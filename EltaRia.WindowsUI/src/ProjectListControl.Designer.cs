using EltaRia.WindowsControls;

namespace EltaRia.WindowsUI
{
	partial class ProjectListControl
	{
		private System.ComponentModel.IContainer components = null;
		private EltaRiaUltraGrid projectGrid;
		private System.Windows.Forms.BindingSource projectBindingSource;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem exportToExcelMenu;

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
			this.projectGrid = new EltaRiaUltraGrid();
			this.projectBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.exportToExcelMenu = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.projectGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.projectBindingSource)).BeginInit();
			this.contextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// projectGrid
			// 
			this.projectGrid.ContextMenuStrip = this.contextMenu;
			this.projectGrid.DataSource = this.projectBindingSource;
			this.projectGrid.DisplayLayout.AutoFitColumns = true;
			this.projectGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.projectGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.projectGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.projectGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.projectGrid.Name = "projectGrid";
			this.projectGrid.TabIndex = 0;
			this.projectGrid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.projectGrid_DoubleClickRow);
			this.projectGrid.AfterRowActivate += new System.EventHandler(this.projectGrid_AfterRowActivate);
			// 
			// projectBindingSource
			// 
			this.projectBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ProjectInfo);
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.exportToExcelMenu});
			this.contextMenu.Name = "contextMenu";
			// 
			// exportToExcelMenu
			// 
			this.exportToExcelMenu.Name = "exportToExcelMenu";
			this.exportToExcelMenu.Text = "Export to Excel...";
			this.exportToExcelMenu.Click += new System.EventHandler(this.exportToExcelMenu_Click);
			// 
			// ProjectListControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.projectGrid);
			this.Name = "ProjectListControl";
			this.Size = new System.Drawing.Size(600, 400);
			((System.ComponentModel.ISupportInitialize)(this.projectGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.projectBindingSource)).EndInit();
			this.contextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
