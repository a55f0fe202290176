/*
 * Fills a fixed About dialog with the product header and version, plus the licence holder,
 * resource count and expiry when License reports a licence, otherwise an evaluation notice.
 */
using System;
using System.Windows.Forms;

namespace EltaRia.WindowsUI
{
    /// <summary>
    /// Help > About: the program's name and version, and the licence it runs under (License).
    /// </summary>
    public class AboutForm : Form
    {
        private Label productLabel;
        private Label licenseLabel;
        private Button okButton;

        public AboutForm()
        {
            // Creates the labels, so it must run before their texts are set.
            InitializeComponent();

            productLabel.Text = string.Format("{0} {1}", Properties.Resources.EltaRiaHeader, Application.ProductVersion);
            if (License.IsApplicationLicensed())
            {
                // The d format shows the expiry as a short date.
                licenseLabel.Text = string.Format("Licensed to {0}\r\nLicensed resources: {1}\r\nExpires: {2:d}",
                    License.LicensedTo, License.LicensedResources, License.ExpiryDate);
            }
            else
            {
                licenseLabel.Text = "Unlicensed: evaluation version";
            }
        }

        /// <summary>
        /// OK is both accept and cancel button, so Enter and Escape close with OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.productLabel = new System.Windows.Forms.Label();
            this.licenseLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // productLabel
            // 
            this.productLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.productLabel.Location = new System.Drawing.Point(12, 12);
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new System.Drawing.Size(300, 20);
            this.productLabel.TabIndex = 0;
            // 
            // licenseLabel
            // 
            this.licenseLabel.Location = new System.Drawing.Point(12, 40);
            this.licenseLabel.Name = "licenseLabel";
            this.licenseLabel.Size = new System.Drawing.Size(300, 50);
            this.licenseLabel.TabIndex = 1;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(237, 96);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // AboutForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(324, 131);
            this.Controls.Add(this.productLabel);
            this.Controls.Add(this.licenseLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
        }
    }
}
