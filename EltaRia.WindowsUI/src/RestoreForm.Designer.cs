namespace EltaRia.WindowsUI
{
    partial class RestoreForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.databaseDetailsGroupBox = new System.Windows.Forms.GroupBox();
            this.databaseNameLabel = new System.Windows.Forms.Label();
            this.databaseNameTextBox = new System.Windows.Forms.TextBox();
            this.sqlServerLabel = new System.Windows.Forms.Label();
            this.testSQLConnectionLabel = new System.Windows.Forms.Label();
            this.windowsIntegratedCheckBox = new System.Windows.Forms.CheckBox();
            this.testSQLConnectionButton = new System.Windows.Forms.Button();
            this.loginNameTextBox = new System.Windows.Forms.TextBox();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.usernameEnterLabel = new System.Windows.Forms.Label();
            this.restoreFileGroupBox = new System.Windows.Forms.GroupBox();
            this.practicePathLabel = new System.Windows.Forms.Label();
            this.practiceFilePathTextBox = new System.Windows.Forms.TextBox();
            this.practicePathButton = new System.Windows.Forms.Button();
            this.backupFileLabel = new System.Windows.Forms.Label();
            this.backupPathTextBox = new System.Windows.Forms.TextBox();
            this.backupPathButton = new System.Windows.Forms.Button();
            this.restoreButton = new System.Windows.Forms.Button();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.openBackupFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.validationProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.sqlServerCombo = new EltaRia.WindowsControls.EltaRiaCombo();
            this.databaseDetailsGroupBox.SuspendLayout();
            this.restoreFileGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // databaseDetailsGroupBox
            // 
            this.databaseDetailsGroupBox.Controls.Add(this.databaseNameLabel);
            this.databaseDetailsGroupBox.Controls.Add(this.databaseNameTextBox);
            this.databaseDetailsGroupBox.Controls.Add(this.sqlServerCombo);
            this.databaseDetailsGroupBox.Controls.Add(this.sqlServerLabel);
            this.databaseDetailsGroupBox.Controls.Add(this.testSQLConnectionLabel);
            this.databaseDetailsGroupBox.Controls.Add(this.windowsIntegratedCheckBox);
            this.databaseDetailsGroupBox.Controls.Add(this.testSQLConnectionButton);
            this.databaseDetailsGroupBox.Controls.Add(this.loginNameTextBox);
            this.databaseDetailsGroupBox.Controls.Add(this.passwordTextBox);
            this.databaseDetailsGroupBox.Controls.Add(this.usernameEnterLabel);
            this.databaseDetailsGroupBox.Location = new System.Drawing.Point(8, 126);
            this.databaseDetailsGroupBox.Name = "databaseDetailsGroupBox";
            this.databaseDetailsGroupBox.Size = new System.Drawing.Size(412, 216);
            this.databaseDetailsGroupBox.TabIndex = 111;
            this.databaseDetailsGroupBox.TabStop = false;
            this.databaseDetailsGroupBox.Text = "Please confirm or update the database to restore to";
            // 
            // databaseNameLabel
            // 
            this.databaseNameLabel.AutoSize = true;
            this.databaseNameLabel.Location = new System.Drawing.Point(6, 49);
            this.databaseNameLabel.Name = "databaseNameLabel";
            this.databaseNameLabel.Size = new System.Drawing.Size(87, 13);
            this.databaseNameLabel.TabIndex = 106;
            this.databaseNameLabel.Text = "Database Name:";
            // 
            // databaseNameTextBox
            // 
            this.databaseNameTextBox.Location = new System.Drawing.Point(102, 46);
            this.databaseNameTextBox.Name = "databaseNameTextBox";
            this.databaseNameTextBox.ReadOnly = true;
            this.databaseNameTextBox.Size = new System.Drawing.Size(233, 20);
            this.databaseNameTextBox.TabIndex = 105;
            // 
            // sqlServerLabel
            // 
            this.sqlServerLabel.AutoSize = true;
            this.sqlServerLabel.Location = new System.Drawing.Point(6, 22);
            this.sqlServerLabel.Name = "sqlServerLabel";
            this.sqlServerLabel.Size = new System.Drawing.Size(90, 13);
            this.sqlServerLabel.TabIndex = 104;
            this.sqlServerLabel.Text = "Database Server:";
            // 
            // testSQLConnectionLabel
            // 
            this.testSQLConnectionLabel.AutoSize = true;
            this.testSQLConnectionLabel.Location = new System.Drawing.Point(6, 160);
            this.testSQLConnectionLabel.Name = "testSQLConnectionLabel";
            this.testSQLConnectionLabel.Size = new System.Drawing.Size(389, 13);
            this.testSQLConnectionLabel.TabIndex = 101;
            this.testSQLConnectionLabel.Text = "Select or enter a valid server, login name and password, click \"Test connection\".";
            // 
            // windowsIntegratedCheckBox
            // 
            this.windowsIntegratedCheckBox.AutoSize = true;
            this.windowsIntegratedCheckBox.Location = new System.Drawing.Point(9, 59);
            this.windowsIntegratedCheckBox.Name = "windowsIntegratedCheckBox";
            this.windowsIntegratedCheckBox.Size = new System.Drawing.Size(123, 17);
            this.windowsIntegratedCheckBox.TabIndex = 103;
            this.windowsIntegratedCheckBox.Text = "Windows Integration";
            this.windowsIntegratedCheckBox.UseVisualStyleBackColor = true;
            this.windowsIntegratedCheckBox.Visible = false;
            // 
            // testSQLConnectionButton
            // 
            this.testSQLConnectionButton.Location = new System.Drawing.Point(263, 130);
            this.testSQLConnectionButton.Name = "testSQLConnectionButton";
            this.testSQLConnectionButton.Size = new System.Drawing.Size(129, 23);
            this.testSQLConnectionButton.TabIndex = 100;
            this.testSQLConnectionButton.Text = "Test connection";
            this.testSQLConnectionButton.UseVisualStyleBackColor = true;
            this.testSQLConnectionButton.Click += new System.EventHandler(this.testSQLConnectionButton_Click);
            // 
            // loginNameTextBox
            // 
            this.loginNameTextBox.Location = new System.Drawing.Point(84, 107);
            this.loginNameTextBox.Name = "loginNameTextBox";
            this.loginNameTextBox.Size = new System.Drawing.Size(129, 20);
            this.loginNameTextBox.TabIndex = 98;
            this.loginNameTextBox.TextChanged += new System.EventHandler(this.loginNameTextBox_TextChanged);
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(84, 133);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(129, 20);
            this.passwordTextBox.TabIndex = 99;
            this.passwordTextBox.TextChanged += new System.EventHandler(this.passwordTextBox_TextChanged);
            // 
            // usernameEnterLabel
            // 
            this.usernameEnterLabel.Location = new System.Drawing.Point(6, 79);
            this.usernameEnterLabel.Name = "usernameEnterLabel";
            this.usernameEnterLabel.Size = new System.Drawing.Size(400, 30);
            this.usernameEnterLabel.TabIndex = 102;
            this.usernameEnterLabel.Text = "Enter the login name and password that has permission to log on to the Microsoft SQL Server";
            // 
            // restoreFileGroupBox
            // 
            this.restoreFileGroupBox.Controls.Add(this.practicePathLabel);
            this.restoreFileGroupBox.Controls.Add(this.practiceFilePathTextBox);
            this.restoreFileGroupBox.Controls.Add(this.practicePathButton);
            this.restoreFileGroupBox.Controls.Add(this.backupFileLabel);
            this.restoreFileGroupBox.Controls.Add(this.backupPathTextBox);
            this.restoreFileGroupBox.Controls.Add(this.backupPathButton);
            this.restoreFileGroupBox.Location = new System.Drawing.Point(8, 7);
            this.restoreFileGroupBox.Name = "restoreFileGroupBox";
            this.restoreFileGroupBox.Size = new System.Drawing.Size(413, 113);
            this.restoreFileGroupBox.TabIndex = 113;
            this.restoreFileGroupBox.TabStop = false;
            this.restoreFileGroupBox.Text = "Restore Details";
            // 
            // practicePathLabel
            // 
            this.practicePathLabel.AutoSize = true;
            this.practicePathLabel.Location = new System.Drawing.Point(6, 64);
            this.practicePathLabel.Name = "practicePathLabel";
            this.practicePathLabel.Size = new System.Drawing.Size(284, 13);
            this.practicePathLabel.TabIndex = 112;
            this.practicePathLabel.Text = "Please select the location of the practice file to be created:";
            // 
            // practiceFilePathTextBox
            // 
            this.practiceFilePathTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.practiceFilePathTextBox.Location = new System.Drawing.Point(9, 80);
            this.practiceFilePathTextBox.Name = "practiceFilePathTextBox";
            this.practiceFilePathTextBox.ReadOnly = true;
            this.practiceFilePathTextBox.Size = new System.Drawing.Size(349, 20);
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
            this.backupFileLabel.Size = new System.Drawing.Size(193, 13);
            this.backupFileLabel.TabIndex = 109;
            this.backupFileLabel.Text = "Please select the backup file to restore:";
            // 
            // backupPathTextBox
            // 
            this.backupPathTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.backupPathTextBox.Location = new System.Drawing.Point(9, 41);
            this.backupPathTextBox.Name = "backupPathTextBox";
            this.backupPathTextBox.ReadOnly = true;
            this.backupPathTextBox.Size = new System.Drawing.Size(349, 20);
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
            // restoreButton
            // 
            this.restoreButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.restoreButton.Enabled = false;
            this.restoreButton.Location = new System.Drawing.Point(346, 348);
            this.restoreButton.Name = "restoreButton";
            this.restoreButton.Size = new System.Drawing.Size(75, 23);
            this.restoreButton.TabIndex = 112;
            this.restoreButton.Text = "Restore";
            this.restoreButton.UseVisualStyleBackColor = true;
            this.restoreButton.Click += new System.EventHandler(this.restoreButton_Click);
            // 
            // openBackupFileDialog
            // 
            this.openBackupFileDialog.CheckFileExists = false;
            this.openBackupFileDialog.DefaultExt = "scb";
            this.openBackupFileDialog.Filter = "EltaRia Files|*.scb";
            this.openBackupFileDialog.Title = "Select the Backup File";
            // 
            // validationProvider
            // 
            this.validationProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.validationProvider.ContainerControl = this;
            // 
            // sqlServerCombo
            // 
            this.sqlServerCombo.DisplayMember = "Value";
            this.sqlServerCombo.FormattingEnabled = true;
            this.sqlServerCombo.Location = new System.Drawing.Point(102, 19);
            this.sqlServerCombo.Name = "sqlServerCombo";
            this.sqlServerCombo.Size = new System.Drawing.Size(125, 21);
            this.sqlServerCombo.TabIndex = 97;
            this.sqlServerCombo.ValueMember = "Key";
            this.sqlServerCombo.TextChanged += new System.EventHandler(this.sqlServerCombo_TextChanged);
            // 
            // RestoreForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(431, 377);
            this.Controls.Add(this.restoreFileGroupBox);
            this.Controls.Add(this.restoreButton);
            this.Controls.Add(this.databaseDetailsGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "RestoreForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Restore Practice";
            this.databaseDetailsGroupBox.ResumeLayout(false);
            this.databaseDetailsGroupBox.PerformLayout();
            this.restoreFileGroupBox.ResumeLayout(false);
            this.restoreFileGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.validationProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox databaseDetailsGroupBox;
        private EltaRia.WindowsControls.EltaRiaCombo sqlServerCombo;
        private System.Windows.Forms.Label sqlServerLabel;
        private System.Windows.Forms.Label testSQLConnectionLabel;
        private System.Windows.Forms.CheckBox windowsIntegratedCheckBox;
        private System.Windows.Forms.Button testSQLConnectionButton;
        private System.Windows.Forms.TextBox loginNameTextBox;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.Label usernameEnterLabel;
        private System.Windows.Forms.GroupBox restoreFileGroupBox;
        private System.Windows.Forms.Label practicePathLabel;
        private System.Windows.Forms.TextBox practiceFilePathTextBox;
        private System.Windows.Forms.Button practicePathButton;
        private System.Windows.Forms.Label backupFileLabel;
        private System.Windows.Forms.TextBox backupPathTextBox;
        private System.Windows.Forms.Button backupPathButton;
        private System.Windows.Forms.Button restoreButton;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.OpenFileDialog openBackupFileDialog;
        private System.Windows.Forms.ErrorProvider validationProvider;
        private System.Windows.Forms.Label databaseNameLabel;
        private System.Windows.Forms.TextBox databaseNameTextBox;
    }
}
