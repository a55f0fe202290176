namespace EltaRia.WindowsUI
{
    partial class PracticeWizardForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PracticeWizardForm));
            this.practiceWizard = new GNWizardFrameWork.WizardTemplate();
            this.practiceDetailsWizardPage = new GNWizardFrameWork.WizardPage();
            this.casewareGroupBox = new System.Windows.Forms.GroupBox();
            this.casewareFileButton = new System.Windows.Forms.Button();
            this.casewarePrefixLabel = new System.Windows.Forms.Label();
            this.casewarePrefixTextBox = new System.Windows.Forms.TextBox();
            this.practiceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.casewareFilePathLabel = new System.Windows.Forms.Label();
            this.casewareFilePathTextBox = new System.Windows.Forms.TextBox();
            this.casewareIntegratedCheckBox = new System.Windows.Forms.CheckBox();
            this.practiceDetailsGroupBox = new System.Windows.Forms.GroupBox();
            this.practicePathButton = new System.Windows.Forms.Button();
            this.practiceNameLabel = new System.Windows.Forms.Label();
            this.practicePathLabel = new System.Windows.Forms.Label();
            this.practiceNameTextBox = new System.Windows.Forms.TextBox();
            this.practicePathTextBox = new System.Windows.Forms.TextBox();
            this.practicePrefixTextBox = new System.Windows.Forms.TextBox();
            this.practicePrefixLabel = new System.Windows.Forms.Label();
            this.sqlServerWizardPage = new GNWizardFrameWork.WizardPage();
            this.windowsIntegratedCheckBox = new System.Windows.Forms.CheckBox();
            this.testSQLConnectionLabel = new System.Windows.Forms.Label();
            this.testSQLConnectionButton = new System.Windows.Forms.Button();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.loginNameTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.loginNameLabel = new System.Windows.Forms.Label();
            this.usernameEnterLabel = new System.Windows.Forms.Label();
            this.sqlServerLabel = new System.Windows.Forms.Label();
            this.sqlServerCombo = new EltaRia.WindowsControls.EltaRiaCombo();
            this.databaseServerListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.databaseDetailsWizardPage = new GNWizardFrameWork.WizardPage();
            this.existingDatabasesGroupBox = new System.Windows.Forms.GroupBox();
            this.existingDatabaseListBox = new System.Windows.Forms.ListBox();
            this.databaseListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.databaseNameGroupBox = new System.Windows.Forms.GroupBox();
            this.databaseNameLabel = new System.Windows.Forms.Label();
            this.databaseNameTextBox = new System.Windows.Forms.TextBox();
            this.summaryWizardPage = new GNWizardFrameWork.WizardPage();
            this.summaryDetailsTextBox = new System.Windows.Forms.TextBox();
            this.finishWizardPage = new GNWizardFrameWork.WizardPage();
            this.statusDescriptionLabel = new System.Windows.Forms.Label();
            this.databaseProgressBar = new System.Windows.Forms.ProgressBar();
            this.statusLabel = new System.Windows.Forms.Label();
            this.openPracticeFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.openCasewareFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.practiceErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.practiceBindingSourceRefresh = new Csla.Windows.BindingSourceRefresh(this.components);
            this.practiceWizard.SuspendLayout();
            this.practiceDetailsWizardPage.SuspendLayout();
            this.casewareGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.practiceBindingSource)).BeginInit();
            this.practiceDetailsGroupBox.SuspendLayout();
            this.sqlServerWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.databaseServerListBindingSource)).BeginInit();
            this.databaseDetailsWizardPage.SuspendLayout();
            this.existingDatabasesGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.databaseListBindingSource)).BeginInit();
            this.databaseNameGroupBox.SuspendLayout();
            this.summaryWizardPage.SuspendLayout();
            this.finishWizardPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.practiceErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // practiceWizard
            // 
            this.practiceWizard.BannerImage = null;
            this.practiceWizard.Controls.Add(this.practiceDetailsWizardPage);
            this.practiceWizard.Controls.Add(this.sqlServerWizardPage);
            this.practiceWizard.Controls.Add(this.databaseDetailsWizardPage);
            this.practiceWizard.Controls.Add(this.summaryWizardPage);
            this.practiceWizard.Controls.Add(this.finishWizardPage);
            this.practiceWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.practiceWizard.Location = new System.Drawing.Point(0, 0);
            this.practiceWizard.Name = "practiceWizard";
            this.practiceWizard.Pages.Add(this.practiceDetailsWizardPage);
            this.practiceWizard.Pages.Add(this.sqlServerWizardPage);
            this.practiceWizard.Pages.Add(this.databaseDetailsWizardPage);
            this.practiceWizard.Pages.Add(this.summaryWizardPage);
            this.practiceWizard.Pages.Add(this.finishWizardPage);
            this.practiceWizard.Size = new System.Drawing.Size(461, 343);
            this.practiceWizard.StartItemIndex = 0;
            this.practiceWizard.TabIndex = 97;
            this.practiceWizard.OnMoveNext += new GNWizardFrameWork.WizardTemplate.OnMoveNextEventHandler(this.practiceWizard_OnMoveNext);
            this.practiceWizard.CancelClick += new GNWizardFrameWork.WizardTemplate.CancelClickEventHandler(this.practiceWizard_CancelClick);
            this.practiceWizard.FinishClick += new GNWizardFrameWork.WizardTemplate.FinishClickEventHandler(this.practiceWizard_FinishClick);
            // 
            // practiceDetailsWizardPage
            // 
            this.practiceDetailsWizardPage.Controls.Add(this.casewareGroupBox);
            this.practiceDetailsWizardPage.Controls.Add(this.practiceDetailsGroupBox);
            this.practiceDetailsWizardPage.HasCancelButton = true;
            this.practiceDetailsWizardPage.HasFinishButton = false;
            this.practiceDetailsWizardPage.HasNextButton = false;
            this.practiceDetailsWizardPage.HasPreviousButton = false;
            this.practiceDetailsWizardPage.HeaderCaption = "New Practice Details";
            this.practiceDetailsWizardPage.Location = new System.Drawing.Point(0, 56);
            this.practiceDetailsWizardPage.Name = "practiceDetailsWizardPage";
            this.practiceDetailsWizardPage.PageStyle = GNWizardFrameWork.PageStyle.Standard;
            this.practiceDetailsWizardPage.Size = new System.Drawing.Size(461, 247);
            this.practiceDetailsWizardPage.SubHeaderCaption = "Complete all fields. Click next to continue.";
            this.practiceDetailsWizardPage.TabIndex = 98;
            this.practiceDetailsWizardPage.Text = "New Tab Item 1";
            // 
            // casewareGroupBox
            // 
            this.casewareGroupBox.Controls.Add(this.casewareFileButton);
            this.casewareGroupBox.Controls.Add(this.casewarePrefixLabel);
            this.casewareGroupBox.Controls.Add(this.casewarePrefixTextBox);
            this.casewareGroupBox.Controls.Add(this.casewareFilePathLabel);
            this.casewareGroupBox.Controls.Add(this.casewareFilePathTextBox);
            this.casewareGroupBox.Controls.Add(this.casewareIntegratedCheckBox);
            this.casewareGroupBox.Location = new System.Drawing.Point(12, 140);
            this.casewareGroupBox.Name = "casewareGroupBox";
            this.casewareGroupBox.Size = new System.Drawing.Size(437, 104);
            this.casewareGroupBox.TabIndex = 99;
            this.casewareGroupBox.TabStop = false;
            this.casewareGroupBox.Text = "CaseWare Integration";
            this.casewareGroupBox.Visible = false;
            // 
            // casewareFileButton
            // 
            this.casewareFileButton.Enabled = false;
            this.casewareFileButton.Location = new System.Drawing.Point(407, 41);
            this.casewareFileButton.Name = "casewareFileButton";
            this.casewareFileButton.Size = new System.Drawing.Size(24, 21);
            this.casewareFileButton.TabIndex = 7;
            this.casewareFileButton.Text = "...";
            this.casewareFileButton.UseVisualStyleBackColor = true;
            this.casewareFileButton.Click += new System.EventHandler(this.casewareFileButton_Click);
            // 
            // casewarePrefixLabel
            // 
            this.casewarePrefixLabel.AutoSize = true;
            this.casewarePrefixLabel.Location = new System.Drawing.Point(9, 71);
            this.casewarePrefixLabel.Name = "casewarePrefixLabel";
            this.casewarePrefixLabel.Size = new System.Drawing.Size(114, 13);
            this.casewarePrefixLabel.TabIndex = 6;
            this.casewarePrefixLabel.Text = "CaseWare Time prefix:";
            // 
            // casewarePrefixTextBox
            // 
            this.casewarePrefixTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "CaseWarePrefix", true));
            this.casewarePrefixTextBox.Enabled = false;
            this.casewarePrefixTextBox.Location = new System.Drawing.Point(129, 68);
            this.casewarePrefixTextBox.Name = "casewarePrefixTextBox";
            this.casewarePrefixTextBox.Size = new System.Drawing.Size(119, 20);
            this.casewarePrefixTextBox.TabIndex = 8;
            this.casewarePrefixTextBox.TextChanged += new System.EventHandler(this.ValidatePracticeDetails);
            // 
            // practiceBindingSource
            // 
            this.practiceBindingSource.DataSource = typeof(EltaRia.BusinessLayer.Practice);
            this.practiceBindingSourceRefresh.SetReadValuesOnChange(this.practiceBindingSource, false);
            // 
            // casewareFilePathLabel
            // 
            this.casewareFilePathLabel.AutoSize = true;
            this.casewareFilePathLabel.Location = new System.Drawing.Point(21, 45);
            this.casewareFilePathLabel.Name = "casewareFilePathLabel";
            this.casewareFilePathLabel.Size = new System.Drawing.Size(102, 13);
            this.casewareFilePathLabel.TabIndex = 4;
            this.casewareFilePathLabel.Text = "CaseWare Time file:";
            // 
            // casewareFilePathTextBox
            // 
            this.casewareFilePathTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "CaseWareFilePath", true));
            this.casewareFilePathTextBox.Enabled = false;
            this.casewareFilePathTextBox.Location = new System.Drawing.Point(129, 42);
            this.casewareFilePathTextBox.Name = "casewareFilePathTextBox";
            this.casewareFilePathTextBox.Size = new System.Drawing.Size(272, 20);
            this.casewareFilePathTextBox.TabIndex = 6;
            this.casewareFilePathTextBox.TextChanged += new System.EventHandler(this.ValidatePracticeDetails);
            // 
            // casewareIntegratedCheckBox
            // 
            this.casewareIntegratedCheckBox.AutoSize = true;
            this.casewareIntegratedCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.practiceBindingSource, "IsCaseWareIntegrated", true));
            this.casewareIntegratedCheckBox.Location = new System.Drawing.Point(129, 19);
            this.casewareIntegratedCheckBox.Name = "casewareIntegratedCheckBox";
            this.casewareIntegratedCheckBox.Size = new System.Drawing.Size(169, 17);
            this.casewareIntegratedCheckBox.TabIndex = 5;
            this.casewareIntegratedCheckBox.Text = "Integrate with CaseWare Time";
            this.casewareIntegratedCheckBox.UseVisualStyleBackColor = true;
            this.casewareIntegratedCheckBox.CheckedChanged += new System.EventHandler(this.ValidatePracticeDetails);
            // 
            // practiceDetailsGroupBox
            // 
            this.practiceDetailsGroupBox.Controls.Add(this.practicePathButton);
            this.practiceDetailsGroupBox.Controls.Add(this.practiceNameLabel);
            this.practiceDetailsGroupBox.Controls.Add(this.practicePathLabel);
            this.practiceDetailsGroupBox.Controls.Add(this.practiceNameTextBox);
            this.practiceDetailsGroupBox.Controls.Add(this.practicePathTextBox);
            this.practiceDetailsGroupBox.Controls.Add(this.practicePrefixTextBox);
            this.practiceDetailsGroupBox.Controls.Add(this.practicePrefixLabel);
            this.practiceDetailsGroupBox.Location = new System.Drawing.Point(13, 12);
            this.practiceDetailsGroupBox.Name = "practiceDetailsGroupBox";
            this.practiceDetailsGroupBox.Size = new System.Drawing.Size(436, 93);
            this.practiceDetailsGroupBox.TabIndex = 100;
            this.practiceDetailsGroupBox.TabStop = false;
            this.practiceDetailsGroupBox.Text = "Details";
            // 
            // practicePathButton
            // 
            this.practicePathButton.Location = new System.Drawing.Point(384, 52);
            this.practicePathButton.Name = "practicePathButton";
            this.practicePathButton.Size = new System.Drawing.Size(24, 21);
            this.practicePathButton.TabIndex = 4;
            this.practicePathButton.Text = "...";
            this.practicePathButton.UseVisualStyleBackColor = true;
            this.practicePathButton.Click += new System.EventHandler(this.practicePathButton_Click);
            // 
            // practiceNameLabel
            // 
            this.practiceNameLabel.AutoSize = true;
            this.practiceNameLabel.Location = new System.Drawing.Point(22, 33);
            this.practiceNameLabel.Name = "practiceNameLabel";
            this.practiceNameLabel.Size = new System.Drawing.Size(78, 13);
            this.practiceNameLabel.TabIndex = 75;
            this.practiceNameLabel.Text = "Practice name:";
            // 
            // practicePathLabel
            // 
            this.practicePathLabel.AutoSize = true;
            this.practicePathLabel.Location = new System.Drawing.Point(27, 55);
            this.practicePathLabel.Name = "practicePathLabel";
            this.practicePathLabel.Size = new System.Drawing.Size(73, 13);
            this.practicePathLabel.TabIndex = 10;
            this.practicePathLabel.Text = "Practice path:";
            // 
            // practiceNameTextBox
            // 
            this.practiceNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "PracticeName", true));
            this.practiceNameTextBox.Location = new System.Drawing.Point(106, 26);
            this.practiceNameTextBox.Name = "practiceNameTextBox";
            this.practiceNameTextBox.Size = new System.Drawing.Size(272, 20);
            this.practiceNameTextBox.TabIndex = 1;
            this.practiceNameTextBox.TextChanged += new System.EventHandler(this.ValidatePracticeDetails);
            // 
            // practicePathTextBox
            // 
            this.practicePathTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.practicePathTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "PracticeFilePath", true));
            this.practiceErrorProvider.SetIconPadding(this.practicePathTextBox, 20);
            this.practicePathTextBox.Location = new System.Drawing.Point(106, 52);
            this.practicePathTextBox.Name = "practicePathTextBox";
            this.practicePathTextBox.ReadOnly = true;
            this.practicePathTextBox.Size = new System.Drawing.Size(272, 20);
            this.practicePathTextBox.TabIndex = 3;
            this.practicePathTextBox.TextChanged += new System.EventHandler(this.ValidatePracticeDetails);
            // 
            // practicePrefixTextBox
            // 
            this.practicePrefixTextBox.Location = new System.Drawing.Point(106, 78);
            this.practicePrefixTextBox.Name = "practicePrefixTextBox";
            this.practicePrefixTextBox.Size = new System.Drawing.Size(119, 20);
            this.practicePrefixTextBox.TabIndex = 2;
            this.practicePrefixTextBox.Visible = false;
            this.practicePrefixTextBox.TextChanged += new System.EventHandler(this.ValidatePracticeDetails);
            // 
            // practicePrefixLabel
            // 
            this.practicePrefixLabel.AutoSize = true;
            this.practicePrefixLabel.Location = new System.Drawing.Point(23, 81);
            this.practicePrefixLabel.Name = "practicePrefixLabel";
            this.practicePrefixLabel.Size = new System.Drawing.Size(77, 13);
            this.practicePrefixLabel.TabIndex = 8;
            this.practicePrefixLabel.Text = "Practice prefix:";
            this.practicePrefixLabel.Visible = false;
            // 
            // sqlServerWizardPage
            // 
            this.sqlServerWizardPage.Controls.Add(this.windowsIntegratedCheckBox);
            this.sqlServerWizardPage.Controls.Add(this.testSQLConnectionLabel);
            this.sqlServerWizardPage.Controls.Add(this.testSQLConnectionButton);
            this.sqlServerWizardPage.Controls.Add(this.passwordTextBox);
            this.sqlServerWizardPage.Controls.Add(this.loginNameTextBox);
            this.sqlServerWizardPage.Controls.Add(this.passwordLabel);
            this.sqlServerWizardPage.Controls.Add(this.loginNameLabel);
            this.sqlServerWizardPage.Controls.Add(this.usernameEnterLabel);
            this.sqlServerWizardPage.Controls.Add(this.sqlServerLabel);
            this.sqlServerWizardPage.Controls.Add(this.sqlServerCombo);
            this.sqlServerWizardPage.HasCancelButton = true;
            this.sqlServerWizardPage.HasFinishButton = false;
            this.sqlServerWizardPage.HasNextButton = false;
            this.sqlServerWizardPage.HasPreviousButton = true;
            this.sqlServerWizardPage.HeaderCaption = "SQL Server Details";
            this.sqlServerWizardPage.Location = new System.Drawing.Point(0, 56);
            this.sqlServerWizardPage.Name = "sqlServerWizardPage";
            this.sqlServerWizardPage.PageStyle = GNWizardFrameWork.PageStyle.Standard;
            this.sqlServerWizardPage.Size = new System.Drawing.Size(461, 247);
            this.sqlServerWizardPage.SubHeaderCaption = "Complete all fields. Click next to continue.";
            this.sqlServerWizardPage.TabIndex = 96;
            this.sqlServerWizardPage.Text = "New Tab Item 2";
            // 
            // windowsIntegratedCheckBox
            // 
            this.windowsIntegratedCheckBox.AutoSize = true;
            this.windowsIntegratedCheckBox.Location = new System.Drawing.Point(23, 72);
            this.windowsIntegratedCheckBox.Name = "windowsIntegratedCheckBox";
            this.windowsIntegratedCheckBox.Size = new System.Drawing.Size(123, 17);
            this.windowsIntegratedCheckBox.TabIndex = 96;
            this.windowsIntegratedCheckBox.Text = "Windows Integration";
            this.windowsIntegratedCheckBox.UseVisualStyleBackColor = true;
            this.windowsIntegratedCheckBox.Visible = false;
            this.windowsIntegratedCheckBox.CheckedChanged += new System.EventHandler(this.windowsIntegratedCheckBox_CheckedChanged);
            // 
            // testSQLConnectionLabel
            // 
            this.testSQLConnectionLabel.AutoSize = true;
            this.testSQLConnectionLabel.Location = new System.Drawing.Point(20, 220);
            this.testSQLConnectionLabel.Name = "testSQLConnectionLabel";
            this.testSQLConnectionLabel.Size = new System.Drawing.Size(389, 13);
            this.testSQLConnectionLabel.TabIndex = 93;
            this.testSQLConnectionLabel.Text = "Select or enter a valid server, login name and password, click \"Test connection\".";
            // 
            // testSQLConnectionButton
            // 
            this.testSQLConnectionButton.Location = new System.Drawing.Point(90, 194);
            this.testSQLConnectionButton.Name = "testSQLConnectionButton";
            this.testSQLConnectionButton.Size = new System.Drawing.Size(129, 23);
            this.testSQLConnectionButton.TabIndex = 12;
            this.testSQLConnectionButton.Text = "Test connection";
            this.testSQLConnectionButton.UseVisualStyleBackColor = true;
            this.testSQLConnectionButton.Click += new System.EventHandler(this.testSQLConnectionButton_Click);
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(90, 157);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(129, 20);
            this.passwordTextBox.TabIndex = 11;
            this.passwordTextBox.Text = "<db-password>";
            // 
            // loginNameTextBox
            // 
            this.loginNameTextBox.Location = new System.Drawing.Point(90, 131);
            this.loginNameTextBox.Name = "loginNameTextBox";
            this.loginNameTextBox.Size = new System.Drawing.Size(129, 20);
            this.loginNameTextBox.TabIndex = 10;
            this.loginNameTextBox.Text = "sa";
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(29, 160);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(56, 13);
            this.passwordLabel.TabIndex = 4;
            this.passwordLabel.Text = "Password:";
            // 
            // loginNameLabel
            // 
            this.loginNameLabel.AutoSize = true;
            this.loginNameLabel.Location = new System.Drawing.Point(20, 134);
            this.loginNameLabel.Name = "loginNameLabel";
            this.loginNameLabel.Size = new System.Drawing.Size(65, 13);
            this.loginNameLabel.TabIndex = 3;
            this.loginNameLabel.Text = "Login name:";
            // 
            // usernameEnterLabel
            // 
            this.usernameEnterLabel.Location = new System.Drawing.Point(20, 103);
            this.usernameEnterLabel.Name = "usernameEnterLabel";
            this.usernameEnterLabel.Size = new System.Drawing.Size(407, 30);
            this.usernameEnterLabel.TabIndex = 94;
            this.usernameEnterLabel.Text = "Enter the login name and password that has permission to log on to the Microsoft SQL Server";
            // 
            // sqlServerLabel
            // 
            this.sqlServerLabel.AutoSize = true;
            this.sqlServerLabel.Location = new System.Drawing.Point(20, 17);
            this.sqlServerLabel.Name = "sqlServerLabel";
            this.sqlServerLabel.Size = new System.Drawing.Size(350, 13);
            this.sqlServerLabel.TabIndex = 95;
            this.sqlServerLabel.Text = "Select or type in the computer name that is running Microsoft SQL Server";
            // 
            // sqlServerCombo
            // 
            this.sqlServerCombo.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.databaseServerListBindingSource, "Key", true));
            this.sqlServerCombo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "DatabaseServerName", true));
            this.sqlServerCombo.DataSource = this.databaseServerListBindingSource;
            this.sqlServerCombo.DisplayMember = "Value";
            this.sqlServerCombo.FormattingEnabled = true;
            this.sqlServerCombo.Location = new System.Drawing.Point(23, 33);
            this.sqlServerCombo.Name = "sqlServerCombo";
            this.sqlServerCombo.Size = new System.Drawing.Size(196, 21);
            this.sqlServerCombo.TabIndex = 9;
            this.sqlServerCombo.ValueMember = "Key";
            // 
            // databaseServerListBindingSource
            // 
            this.databaseServerListBindingSource.DataSource = typeof(EltaRia.BusinessLayer.DatabaseServerList);
            this.practiceBindingSourceRefresh.SetReadValuesOnChange(this.databaseServerListBindingSource, false);
            // 
            // databaseDetailsWizardPage
            // 
            this.databaseDetailsWizardPage.Controls.Add(this.existingDatabasesGroupBox);
            this.databaseDetailsWizardPage.Controls.Add(this.databaseNameGroupBox);
            this.databaseDetailsWizardPage.HasCancelButton = true;
            this.databaseDetailsWizardPage.HasFinishButton = false;
            this.databaseDetailsWizardPage.HasNextButton = false;
            this.databaseDetailsWizardPage.HasPreviousButton = true;
            this.databaseDetailsWizardPage.HeaderCaption = "Database Details";
            this.databaseDetailsWizardPage.Location = new System.Drawing.Point(0, 56);
            this.databaseDetailsWizardPage.Name = "databaseDetailsWizardPage";
            this.databaseDetailsWizardPage.PageStyle = GNWizardFrameWork.PageStyle.Standard;
            this.databaseDetailsWizardPage.Size = new System.Drawing.Size(461, 247);
            this.databaseDetailsWizardPage.SubHeaderCaption = "Complete all fields. Click next to continue.";
            this.databaseDetailsWizardPage.TabIndex = 92;
            this.databaseDetailsWizardPage.Text = "New Tab Item 3";
            this.databaseDetailsWizardPage.Paint += new System.Windows.Forms.PaintEventHandler(this.databaseDetailsWizardPage_Paint);
            // 
            // existingDatabasesGroupBox
            // 
            this.existingDatabasesGroupBox.Controls.Add(this.existingDatabaseListBox);
            this.existingDatabasesGroupBox.Location = new System.Drawing.Point(12, 67);
            this.existingDatabasesGroupBox.Name = "existingDatabasesGroupBox";
            this.existingDatabasesGroupBox.Size = new System.Drawing.Size(437, 167);
            this.existingDatabasesGroupBox.TabIndex = 90;
            this.existingDatabasesGroupBox.TabStop = false;
            this.existingDatabasesGroupBox.Text = "Existing databases";
            // 
            // existingDatabaseListBox
            // 
            this.existingDatabaseListBox.DataSource = this.databaseListBindingSource;
            this.existingDatabaseListBox.DisplayMember = "Value";
            this.existingDatabaseListBox.FormattingEnabled = true;
            this.existingDatabaseListBox.Location = new System.Drawing.Point(20, 19);
            this.existingDatabaseListBox.Name = "existingDatabaseListBox";
            this.existingDatabaseListBox.Size = new System.Drawing.Size(394, 134);
            this.existingDatabaseListBox.TabIndex = 14;
            this.existingDatabaseListBox.ValueMember = "Key";
            // 
            // databaseListBindingSource
            // 
            this.databaseListBindingSource.DataSource = typeof(EltaRia.BusinessLayer.DatabaseList);
            this.practiceBindingSourceRefresh.SetReadValuesOnChange(this.databaseListBindingSource, false);
            // 
            // databaseNameGroupBox
            // 
            this.databaseNameGroupBox.Controls.Add(this.databaseNameLabel);
            this.databaseNameGroupBox.Controls.Add(this.databaseNameTextBox);
            this.databaseNameGroupBox.Location = new System.Drawing.Point(12, 3);
            this.databaseNameGroupBox.Name = "databaseNameGroupBox";
            this.databaseNameGroupBox.Size = new System.Drawing.Size(437, 58);
            this.databaseNameGroupBox.TabIndex = 92;
            this.databaseNameGroupBox.TabStop = false;
            this.databaseNameGroupBox.Text = "New database name";
            // 
            // databaseNameLabel
            // 
            this.databaseNameLabel.AutoSize = true;
            this.databaseNameLabel.Location = new System.Drawing.Point(17, 22);
            this.databaseNameLabel.Name = "databaseNameLabel";
            this.databaseNameLabel.Size = new System.Drawing.Size(87, 13);
            this.databaseNameLabel.TabIndex = 91;
            this.databaseNameLabel.Text = "Database Name:";
            // 
            // databaseNameTextBox
            // 
            this.databaseNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "DatabaseName", true));
            this.databaseNameTextBox.Location = new System.Drawing.Point(110, 19);
            this.databaseNameTextBox.Name = "databaseNameTextBox";
            this.databaseNameTextBox.Size = new System.Drawing.Size(304, 20);
            this.databaseNameTextBox.TabIndex = 13;
            this.databaseNameTextBox.TextChanged += new System.EventHandler(this.databaseNameTextBox_TextChanged);
            this.databaseNameTextBox.Leave += new System.EventHandler(this.databaseNameTextBox_Leave);
            // 
            // summaryWizardPage
            // 
            this.summaryWizardPage.Controls.Add(this.summaryDetailsTextBox);
            this.summaryWizardPage.HasCancelButton = true;
            this.summaryWizardPage.HasFinishButton = false;
            this.summaryWizardPage.HasNextButton = true;
            this.summaryWizardPage.HasPreviousButton = true;
            this.summaryWizardPage.HeaderCaption = "Summary Details";
            this.summaryWizardPage.Location = new System.Drawing.Point(0, 56);
            this.summaryWizardPage.Name = "summaryWizardPage";
            this.summaryWizardPage.PageStyle = GNWizardFrameWork.PageStyle.Standard;
            this.summaryWizardPage.Size = new System.Drawing.Size(461, 247);
            this.summaryWizardPage.SubHeaderCaption = "Verify details. Click next to continue.";
            this.summaryWizardPage.TabIndex = 89;
            this.summaryWizardPage.Text = "New Tab Item 4";
            // 
            // summaryDetailsTextBox
            // 
            this.summaryDetailsTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "SummaryDetails", true));
            this.summaryDetailsTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.summaryDetailsTextBox.Location = new System.Drawing.Point(3, 3);
            this.summaryDetailsTextBox.Multiline = true;
            this.summaryDetailsTextBox.Name = "summaryDetailsTextBox";
            this.summaryDetailsTextBox.Size = new System.Drawing.Size(455, 241);
            this.summaryDetailsTextBox.TabIndex = 0;
            // 
            // finishWizardPage
            // 
            this.finishWizardPage.Controls.Add(this.statusDescriptionLabel);
            this.finishWizardPage.Controls.Add(this.databaseProgressBar);
            this.finishWizardPage.Controls.Add(this.statusLabel);
            this.finishWizardPage.HasCancelButton = true;
            this.finishWizardPage.HasFinishButton = true;
            this.finishWizardPage.HasNextButton = false;
            this.finishWizardPage.HasPreviousButton = false;
            this.finishWizardPage.HeaderCaption = "Practice Creation Details";
            this.finishWizardPage.Location = new System.Drawing.Point(0, 56);
            this.finishWizardPage.Name = "finishWizardPage";
            this.finishWizardPage.PageStyle = GNWizardFrameWork.PageStyle.Standard;
            this.finishWizardPage.Size = new System.Drawing.Size(461, 247);
            this.finishWizardPage.SubHeaderCaption = "Practice Creation. Click finish to continue.";
            this.finishWizardPage.TabIndex = 88;
            this.finishWizardPage.Text = "New Tab Item 5";
            // 
            // statusDescriptionLabel
            // 
            this.statusDescriptionLabel.AutoSize = true;
            this.statusDescriptionLabel.Location = new System.Drawing.Point(12, 168);
            this.statusDescriptionLabel.Name = "statusDescriptionLabel";
            this.statusDescriptionLabel.Size = new System.Drawing.Size(0, 13);
            this.statusDescriptionLabel.TabIndex = 87;
            // 
            // databaseProgressBar
            // 
            this.databaseProgressBar.Location = new System.Drawing.Point(15, 184);
            this.databaseProgressBar.Name = "databaseProgressBar";
            this.databaseProgressBar.Size = new System.Drawing.Size(434, 23);
            this.databaseProgressBar.TabIndex = 85;
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(154, 168);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(0, 13);
            this.statusLabel.TabIndex = 86;
            // 
            // openPracticeFileDialog
            // 
            this.openPracticeFileDialog.CheckFileExists = false;
            this.openPracticeFileDialog.DefaultExt = "scw";
            this.openPracticeFileDialog.Filter = "EltaRia Files|*.scw";
            this.openPracticeFileDialog.Title = "Select the Practice Path";
            // 
            // openCasewareFileDialog
            // 
            this.openCasewareFileDialog.DefaultExt = "ar";
            this.openCasewareFileDialog.Filter = "CaseWare Files|*.ar";
            // 
            // practiceErrorProvider
            // 
            this.practiceErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.practiceErrorProvider.ContainerControl = this;
            this.practiceErrorProvider.DataSource = this.practiceBindingSource;
            // 
            // PracticeWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(461, 343);
            this.Controls.Add(this.practiceWizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PracticeWizardForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Practice Maintenance";
            this.practiceWizard.ResumeLayout(false);
            this.practiceDetailsWizardPage.ResumeLayout(false);
            this.casewareGroupBox.ResumeLayout(false);
            this.casewareGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.practiceBindingSource)).EndInit();
            this.practiceDetailsGroupBox.ResumeLayout(false);
            this.practiceDetailsGroupBox.PerformLayout();
            this.sqlServerWizardPage.ResumeLayout(false);
            this.sqlServerWizardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.databaseServerListBindingSource)).EndInit();
            this.databaseDetailsWizardPage.ResumeLayout(false);
            this.existingDatabasesGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.databaseListBindingSource)).EndInit();
            this.databaseNameGroupBox.ResumeLayout(false);
            this.databaseNameGroupBox.PerformLayout();
            this.summaryWizardPage.ResumeLayout(false);
            this.summaryWizardPage.PerformLayout();
            this.finishWizardPage.ResumeLayout(false);
            this.finishWizardPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.practiceErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private GNWizardFrameWork.WizardTemplate practiceWizard;
        private GNWizardFrameWork.WizardPage practiceDetailsWizardPage;
        private System.Windows.Forms.TextBox practiceNameTextBox;
        private System.Windows.Forms.Label practiceNameLabel;
        private System.Windows.Forms.GroupBox casewareGroupBox;
        private System.Windows.Forms.CheckBox casewareIntegratedCheckBox;
        private System.Windows.Forms.Label casewareFilePathLabel;
        private System.Windows.Forms.TextBox casewareFilePathTextBox;
        private System.Windows.Forms.Label practicePathLabel;
        private System.Windows.Forms.TextBox practicePathTextBox;
        private System.Windows.Forms.Label practicePrefixLabel;
        private System.Windows.Forms.TextBox practicePrefixTextBox;
        private System.Windows.Forms.Label casewarePrefixLabel;
        private System.Windows.Forms.TextBox casewarePrefixTextBox;
        private System.Windows.Forms.Button practicePathButton;
        private System.Windows.Forms.Button casewareFileButton;
        private System.Windows.Forms.OpenFileDialog openPracticeFileDialog;
        private System.Windows.Forms.OpenFileDialog openCasewareFileDialog;
        private GNWizardFrameWork.WizardPage sqlServerWizardPage;
        private EltaRia.WindowsControls.EltaRiaCombo sqlServerCombo;
        private System.Windows.Forms.Label usernameEnterLabel;
        private System.Windows.Forms.Label sqlServerLabel;
        private System.Windows.Forms.Label testSQLConnectionLabel;
        private System.Windows.Forms.Button testSQLConnectionButton;
        private System.Windows.Forms.TextBox passwordTextBox;
        private System.Windows.Forms.TextBox loginNameTextBox;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label loginNameLabel;
        private GNWizardFrameWork.WizardPage databaseDetailsWizardPage;
        private System.Windows.Forms.TextBox databaseNameTextBox;
        private System.Windows.Forms.GroupBox databaseNameGroupBox;
        private System.Windows.Forms.Label databaseNameLabel;
        private System.Windows.Forms.GroupBox existingDatabasesGroupBox;
        private System.Windows.Forms.ListBox existingDatabaseListBox;
        private GNWizardFrameWork.WizardPage summaryWizardPage;
        private GNWizardFrameWork.WizardPage finishWizardPage;
        private System.Windows.Forms.BindingSource practiceBindingSource;
        private System.Windows.Forms.BindingSource databaseListBindingSource;
        private System.Windows.Forms.BindingSource databaseServerListBindingSource;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.ProgressBar databaseProgressBar;
        private System.Windows.Forms.Label statusDescriptionLabel;
        private System.Windows.Forms.ErrorProvider practiceErrorProvider;
        private Csla.Windows.BindingSourceRefresh practiceBindingSourceRefresh;
        private System.Windows.Forms.CheckBox windowsIntegratedCheckBox;
        private System.Windows.Forms.TextBox summaryDetailsTextBox;
        private System.Windows.Forms.GroupBox practiceDetailsGroupBox;
    }
}
