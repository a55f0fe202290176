/*
 * Hosts a ConnectionSettingsControl in a fixed dialog whose Close button also answers Escape.
 */
using System;
using System.Windows.Forms;

namespace EltaRia.WindowsUI
{
    /// <summary>
    /// Tools > Options: the settings of the open practice, edited and saved in its
    /// ConnectionSettingsControl.
    /// </summary>
    public class OptionsForm : Form
    {
        private ConnectionSettingsControl connectionSettingsControl;
        private Button closeButton;

        public OptionsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The window takes the control's own size plus a 35-pixel strip for the button.
        /// </summary>
        private void InitializeComponent()
        {
            this.connectionSettingsControl = new EltaRia.WindowsUI.ConnectionSettingsControl();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // connectionSettingsControl
            // 
            this.connectionSettingsControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.connectionSettingsControl.Location = new System.Drawing.Point(0, 0);
            this.connectionSettingsControl.Name = "connectionSettingsControl";
            this.connectionSettingsControl.TabIndex = 0;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(this.connectionSettingsControl.Width,
                this.connectionSettingsControl.Height + 35);
            this.closeButton.Location = new System.Drawing.Point(this.ClientSize.Width - 87, this.ClientSize.Height - 29);
            this.connectionSettingsControl.Size = new System.Drawing.Size(this.ClientSize.Width, this.ClientSize.Height - 35);
            this.Controls.Add(this.connectionSettingsControl);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.ResumeLayout(false);
        }
    }
}
