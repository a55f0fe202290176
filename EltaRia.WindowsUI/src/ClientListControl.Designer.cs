using EltaRia.WindowsControls;

namespace EltaRia.WindowsUI
{
	partial class ClientListControl
	{
		private System.ComponentModel.IContainer components = null;
		private EltaRiaUltraGrid clientGrid;
		private System.Windows.Forms.BindingSource clientBindingSource;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
		private System.Windows.Forms.ToolStripMenuItem exportToExcelMenu;
		private System.Windows.Forms.ToolStripMenuItem newProjectMenu;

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
			this.clientGrid = new EltaRiaUltraGrid();
			this.clientBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.exportToExcelMenu = new System.Windows.Forms.ToolStripMenuItem();
			this.newProjectMenu = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.clientGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.clientBindingSource)).BeginInit();
			this.contextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// clientGrid
			// 
			this.clientGrid.ContextMenuStrip = this.contextMenu;
			this.clientGrid.DataSource = this.clientBindingSource;
			this.clientGrid.DisplayLayout.AutoFitColumns = true;
			this.clientGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.clientGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.clientGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.clientGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clientGrid.Name = "clientGrid";
			this.clientGrid.TabIndex = 0;
			this.clientGrid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.clientGrid_DoubleClickRow);
			// 
			// clientBindingSource
			// 
			this.clientBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ClientInfo);
			// 
			// contextMenu
			// 
			this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.newProjectMenu,
			this.exportToExcelMenu});
			this.contextMenu.Name = "contextMenu";
			// 
			// exportToExcelMenu
			// 
			this.exportToExcelMenu.Name = "exportToExcelMenu";
			this.exportToExcelMenu.Text = "Export to Excel...";
			this.exportToExcelMenu.Click += new System.EventHandler(this.exportToExcelMenu_Click);
			// 
			// newProjectMenu
			// 
			this.newProjectMenu.Name = "newProjectMenu";
			this.newProjectMenu.Text = "New Project...";
			this.newProjectMenu.Click += new System.EventHandler(this.newProjectMenu_Click);
			// 
			// ClientListControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.clientGrid);
			this.Name = "ClientListControl";
			this.Size = new System.Drawing.Size(600, 400);
			((System.ComponentModel.ISupportInitialize)(this.clientGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.clientBindingSource)).EndInit();
			this.contextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
