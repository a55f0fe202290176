/*
 * Gathers a backup folder and a practice file path, checks that both are filled in, and then asks
 * EltaRiaPractice.BackupPractice to do the backup. The two text boxes are read-only and get their
 * values from folder and file dialogs. One ErrorProvider marks an empty box, both when focus
 * leaves the box and again on the Backup click. The backup's result message, or any exception
 * message, is shown in a message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using EltaRia.Settings;

namespace EltaRia.WindowsUI
{
	public class BackupForm : System.Windows.Forms.Form
	{

		///<summary>
		/// Required designer variable.
		///</summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button backupButton;
		/// <summary>
		/// Read-only, so in this form only backupPathButton_Click sets its text; an empty string
		/// means no folder has been chosen.
		/// </summary>
		private System.Windows.Forms.TextBox backupPathTextBox;
		private System.Windows.Forms.Button backupPathButton;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
		private System.Windows.Forms.GroupBox backupFileGroupBox;
		private System.Windows.Forms.Label backupFileLabel;
		private System.Windows.Forms.Label practicePathLabel;
		private System.Windows.Forms.TextBox practiceFilePathTextBox;
		private System.Windows.Forms.Button practicePathButton;
		private System.Windows.Forms.OpenFileDialog openPracticeFileDialog;
		/// <summary>
		/// Places an error icon next to a box; setting an empty message removes the icon again.
		/// </summary>
		private System.Windows.Forms.ErrorProvider validationProvider;
		
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.backupButton = new System.Windows.Forms.Button();
			this.backupPathTextBox = new System.Windows.Forms.TextBox();
			this.backupPathButton = new System.Windows.Forms.Button();
			this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
			this.backupFileGroupBox = new System.Windows.Forms.GroupBox();
			this.practicePathLabel = new System.Windows.Forms.Label();
			this.practiceFilePathTextBox = new System.Windows.Forms.TextBox();
			this.practicePathButton = new System.Windows.Forms.Button();
			this.backupFileLabel = new System.Windows.Forms.Label();
			this.openPracticeFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.validationProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.backupFileGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.validationProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// backupButton
			// 
			this.backupButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.backupButton.Location = new System.Drawing.Point(345, 126);
			this.backupButton.Name = "backupButton";
			this.backupButton.Size = new System.Drawing.Size(75, 23);
			this.backupButton.TabIndex = 105;
			this.backupButton.Text = "Backup";
			this.backupButton.UseVisualStyleBackColor = true;
			this.backupButton.Click += new System.EventHandler(this.backupButton_Click);
			// 
			// backupPathTextBox
			// 
			this.backupPathTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.backupPathTextBox.Location = new System.Drawing.Point(9, 41);
			this.backupPathTextBox.Name = "backupPathTextBox";
			this.backupPathTextBox.ReadOnly = true;
			this.backupPathTextBox.Size = new System.Drawing.Size(348, 20);
			this.backupPathTextBox.TabIndex = 107;
			this.backupPathTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.backupPathTextBox_Validating);
			// 
			// backupPathButton
			// 
			this.backupPathButton.Location = new System.Drawing.Point(380, 40);
			this.backupPathButton.Name = "backupPathButton";
			this.backupPathButton.Size = new System.Drawing.Size(24, 21);
			this.backupPathButton.TabIndex = 108;
			this.backupPathButton.Text = "...";
			this.backupPathButton.UseVisualStyleBackColor = true;
			this.backupPathButton.Click += new System.EventHandler(this.backupPathButton_Click);
			// 
			// backupFileGroupBox
			// 
			this.backupFileGroupBox.Controls.Add(this.practicePathLabel);
			this.backupFileGroupBox.Controls.Add(this.practiceFilePathTextBox);
			this.backupFileGroupBox.Controls.Add(this.practicePathButton);
			this.backupFileGroupBox.Controls.Add(this.backupFileLabel);
			this.backupFileGroupBox.Controls.Add(this.backupPathTextBox);
			this.backupFileGroupBox.Controls.Add(this.backupPathButton);
			this.backupFileGroupBox.Location = new System.Drawing.Point(7, 7);
			this.backupFileGroupBox.Name = "backupFileGroupBox";
			this.backupFileGroupBox.Size = new System.Drawing.Size(413, 113);
			this.backupFileGroupBox.TabIndex = 109;
			this.backupFileGroupBox.TabStop = false;
			this.backupFileGroupBox.Text = "Backup Details";
			// 
			// practicePathLabel
			// 
			this.practicePathLabel.AutoSize = true;
			this.practicePathLabel.Location = new System.Drawing.Point(6, 64);
			this.practicePathLabel.Name = "practicePathLabel";
			this.practicePathLabel.Size = new System.Drawing.Size(186, 13);
			this.practicePathLabel.TabIndex = 112;
			this.practicePathLabel.Text = "Please select the practice to back up:";
			// 
			// practiceFilePathTextBox
			// 
			this.practiceFilePathTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.practiceFilePathTextBox.Location = new System.Drawing.Point(9, 80);
			this.practiceFilePathTextBox.Name = "practiceFilePathTextBox";
			this.practiceFilePathTextBox.ReadOnly = true;
			this.practiceFilePathTextBox.Size = new System.Drawing.Size(348, 20);
			this.practiceFilePathTextBox.TabIndex = 110;
			this.practiceFilePathTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.practiceFilePathTextBox_Validating);
			// 
			// practicePathButton
			// 
			this.practicePathButton.Location = new System.Drawing.Point(380, 79);
			this.practicePathButton.Name = "practicePathButton";
			this.practicePathButton.Size = new System.Drawing.Size(24, 21);
			this.practicePathButton.TabIndex = 111;
			this.practicePathButton.Text = "...";
			this.practicePathButton.UseVisualStyleBackColor = true;
			this.practicePathButton.Click += new System.EventHandler(this.practicePathButton_Click);
			// 
			// backupFileLabel
			// 
			this.backupFileLabel.AutoSize = true;
			this.backupFileLabel.Location = new System.Drawing.Point(6, 25);
			this.backupFileLabel.Name = "backupFileLabel";
			this.backupFileLabel.Size = new System.Drawing.Size(210, 13);
			this.backupFileLabel.TabIndex = 109;
			this.backupFileLabel.Text = "Please select a location for the backup file:";
			// 
			// openPracticeFileDialog
			// 
			this.openPracticeFileDialog.CheckFileExists = false;
			this.openPracticeFileDialog.DefaultExt = "scw";
			this.openPracticeFileDialog.Filter = "EltaRia Files|*.scw";
			this.openPracticeFileDialog.Title = "Select the Practice Path";
			// 
			// validationProvider
			// 
			this.validationProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.validationProvider.ContainerControl = this;
			// 
			// BackupForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(429, 155);
			this.Controls.Add(this.backupFileGroupBox);
			this.Controls.Add(this.backupButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "BackupForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Backup Practice";
			this.backupFileGroupBox.ResumeLayout(false);
			this.backupFileGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.validationProvider)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
		
		public BackupForm()
		{
			InitializeComponent();
		}

		private void backupButton_Click(object sender, EventArgs e)
		{
			// The backup runs only if both paths pass; an exception's message is shown as a
			// warning instead of escaping the handler.
			try
			{

				if (ValidateForm())
				{
					string message = EltaRiaPractice.BackupPractice(practiceFilePathTextBox.Text, backupPathTextBox.Text);

                    MessageBox.Show(message, Properties.Resources.EltaRiaHeader, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch(Exception ex)
			{
                MessageBox.Show(ex.Message, Properties.Resources.EltaRiaHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private bool ValidateForm()
		{
			bool formOK = true;

			// Both checks run before they are combined, so each box gets its icon set or cleared.
			// A short-circuiting && inside the condition would skip the backup path check whenever
			// the practice path is empty.
			bool practicePathOK = ValidatePracticePath();
			bool backupPathOK = ValidateBackupPath();

			if (practicePathOK && backupPathOK != false)
			{
				formOK = true;
			}
			else
			{
				formOK = false;
			}
			
			return formOK;
		}

		private void backupPathButton_Click(object sender, EventArgs e)
		{
			if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
			{
				backupPathTextBox.Text = folderBrowserDialog.SelectedPath;
				// Putting focus in the box means its Validating handler runs when focus leaves it,
				// which clears an old error icon.
				backupPathTextBox.Focus();
			}	
		}

		private void practicePathButton_Click(object sender, EventArgs e)
		{
			if (openPracticeFileDialog.ShowDialog(this) == DialogResult.OK)
			{
				practiceFilePathTextBox.Text = openPracticeFileDialog.FileName;
				practiceFilePathTextBox.Focus();
			}	
		}

		/// <summary>
		/// The result is discarded and e.Cancel is never set, so an empty path shows an icon but
		/// never keeps focus in the box.
		/// </summary>
		private void backupPathTextBox_Validating(object sender, CancelEventArgs e)
		{
			ValidateBackupPath();
		}

		private bool ValidateBackupPath()
		{
			bool validbackupPath = true;
			
			// For example, "" sets the icon and returns false, while a chosen folder clears the
			// icon and returns true.
			if (backupPathTextBox.Text == String.Empty)
			{
				validationProvider.SetError(backupPathTextBox, "Please select a backup path");
				validbackupPath = false;
			}
			else
			{
				validationProvider.SetError(backupPathTextBox, "");
			}

			return validbackupPath;
		}
		
		private bool ValidatePracticePath()
		{
			bool validPracticePath = true;
			
			if (practiceFilePathTextBox.Text == String.Empty)
			{
				validationProvider.SetError(practiceFilePathTextBox, "Please select a practice path");
				validPracticePath = false;
			}
			else
			{
				validationProvider.SetError(practiceFilePathTextBox, "");
			}

			return validPracticePath;
		}
		
		private void practiceFilePathTextBox_Validating(object sender, CancelEventArgs e)
		{
			ValidatePracticePath();
		}
	}
}
