namespace EltaRia.WindowsUI
{
	partial class ReportControl
	{
		private System.ComponentModel.IContainer components = null;
		private Microsoft.Reporting.WinForms.ReportViewer reportViewer;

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
			this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
			this.SuspendLayout();
			// 
			// reportViewer
			// 
			this.reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportViewer.Name = "reportViewer";
			this.reportViewer.TabIndex = 0;
			// 
			// ReportControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.reportViewer);
			this.Name = "ReportControl";
			this.Size = new System.Drawing.Size(600, 400);
			this.ResumeLayout(false);
		}
	}
}
