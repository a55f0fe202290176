using EltaRia.WindowsControls;

namespace EltaRia.WindowsUI
{
	partial class ResourceListControl
	{
		private System.ComponentModel.IContainer components = null;
		private EltaRiaUltraGrid resourceGrid;
		private System.Windows.Forms.BindingSource resourceBindingSource;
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
			this.resourceGrid = new EltaRiaUltraGrid();
			this.resourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.exportToExcelMenu = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.resourceGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceBindingSource)).BeginInit();
			this.contextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// resourceGrid
			// 
			this.resourceGrid.ContextMenuStrip = this.contextMenu;
			this.resourceGrid.DataSource = this.resourceBindingSource;
			this.resourceGrid.DisplayLayout.AutoFitColumns = true;
			this.resourceGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.resourceGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.resourceGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.resourceGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.resourceGrid.Name = "resourceGrid";
			this.resourceGrid.TabIndex = 0;
			this.resourceGrid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.resourceGrid_DoubleClickRow);
			// 
			// resourceBindingSource
			// 
			this.resourceBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ResourceInfo);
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
			// ResourceListControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.resourceGrid);
			this.Name = "ResourceListControl";
			this.Size = new System.Drawing.Size(600, 400);
			((System.ComponentModel.ISupportInitialize)(this.resourceGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceBindingSource)).EndInit();
			this.contextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
