// Written for this build: the designer's web page view, which the first commit names and does not hold.
// Under Mono no browser engine is at hand, so it shows the address it is sent to as plain text with a
// link that opens it in the system's browser.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid.Design
{
	internal class IGWebBrowser : System.Windows.Forms.UserControl, ISupportInitialize
	{
		private readonly LinkLabel lnkAddress = new LinkLabel();

		internal IGWebBrowser()
		{
			this.lnkAddress.Dock = DockStyle.Top;
			this.lnkAddress.Height = 40;
			this.lnkAddress.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkAddress_LinkClicked);
			this.Controls.Add(this.lnkAddress);
		}

		public void BeginInit() { this.SuspendLayout(); }

		public void EndInit() { this.ResumeLayout(); }

		/// <summary>Shows <paramref name="url"/>; null shows nothing.</summary>
		internal void Navigate(string url)
		{
			this.lnkAddress.Text = url ?? string.Empty;
		}

		private void lnkAddress_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (this.lnkAddress.Text.Length > 0)
				Process.Start(this.lnkAddress.Text);
		}
	}
}
