namespace EltaRia.WindowsUI
{
    partial class MainLeaveScheduleForm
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
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("LeaveInfo", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TypeId");
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton1 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton2 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("LeaveResource", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn35 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimeId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn36 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ResourceId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn37 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FirstName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn38 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LastName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn39 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Email");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn40 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FullName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn41 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledStart");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn42 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledEnd");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn43 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeStart");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn44 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeEnd");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn45 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WorkingHours");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn46 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WorkingValue");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            this.leaveGroupBox = new System.Windows.Forms.GroupBox();
            this.newProjectButton = new System.Windows.Forms.Button();
            this.leaveCombo = new EltaRia.WindowsControls.EltaRiaUltraCombo();
            this.leaveBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.leavesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.leaveLabel = new System.Windows.Forms.Label();
            this.assignmentGroupBox = new System.Windows.Forms.GroupBox();
            this.resourceNameTextBox = new System.Windows.Forms.TextBox();
            this.endTimeCombo = new EltaRia.WindowsControls.EltaRiaCombo();
            this.leaveResourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.endTimeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.startTimeCombo = new EltaRia.WindowsControls.EltaRiaCombo();
            this.startTimeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.endDateCombo = new EltaRia.WindowsControls.EltaRiaUltraCalendarCombo();
            this.startDateCombo = new EltaRia.WindowsControls.EltaRiaUltraCalendarCombo();
            this.endTimeLabel = new System.Windows.Forms.Label();
            this.startTimeLabel = new System.Windows.Forms.Label();
            this.resourceGroupBox = new System.Windows.Forms.GroupBox();
            this.removeButton = new System.Windows.Forms.Button();
            this.scheduleButton = new System.Windows.Forms.Button();
            this.resourceGrid = new EltaRia.WindowsControls.EltaRiaUltraGrid();
            this.resourcesBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.applyButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.leaveGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leaveCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leaveBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leavesBindingSource)).BeginInit();
            this.assignmentGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leaveResourceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endTimeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTimeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endDateCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDateCombo)).BeginInit();
            this.resourceGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.resourceGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourcesBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // leaveGroupBox
            // 
            this.leaveGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.leaveGroupBox.Controls.Add(this.newProjectButton);
            this.leaveGroupBox.Controls.Add(this.leaveCombo);
            this.leaveGroupBox.Controls.Add(this.leaveLabel);
            this.leaveGroupBox.Location = new System.Drawing.Point(12, 96);
            this.leaveGroupBox.Name = "leaveGroupBox";
            this.leaveGroupBox.Size = new System.Drawing.Size(484, 59);
            this.leaveGroupBox.TabIndex = 0;
            this.leaveGroupBox.TabStop = false;
            this.leaveGroupBox.Text = "Leave";
            // 
            // newProjectButton
            // 
            this.newProjectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.newProjectButton.Location = new System.Drawing.Point(319, 19);
            this.newProjectButton.Name = "newProjectButton";
            this.newProjectButton.Size = new System.Drawing.Size(24, 21);
            this.newProjectButton.TabIndex = 26;
            this.newProjectButton.Text = "...";
            this.newProjectButton.UseVisualStyleBackColor = true;
            // 
            // leaveCombo
            // 
            this.leaveCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.leaveCombo.Cursor = System.Windows.Forms.Cursors.Default;
            this.leaveCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.leaveBindingSource, "Id", true));
            this.leaveCombo.DataSource = this.leavesBindingSource;
            // 
            // 
            // 
            this.leaveCombo.DisplayLayout.AutoFitColumns = true;
            ultraGridBand1.AddButtonCaption = "ProjectInfo";
            ultraGridColumn24.Header.VisiblePosition = 2;
            ultraGridColumn24.Hidden = true;
            ultraGridColumn25.Header.VisiblePosition = 1;
            ultraGridColumn25.Width = 225;
            ultraGridColumn26.Header.VisiblePosition = 0;
            ultraGridColumn26.Hidden = true;
            ultraGridColumn26.Width = 46;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn24,
            ultraGridColumn25,
            ultraGridColumn26});
            this.leaveCombo.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.leaveCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.leaveCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.leaveCombo.DisplayMember = "Name";
            this.leaveCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.leaveCombo.DropDownWidth = 244;
            this.leaveCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.leaveCombo.Location = new System.Drawing.Point(67, 19);
            this.leaveCombo.Name = "leaveCombo";
            this.leaveCombo.Size = new System.Drawing.Size(244, 21);
            this.leaveCombo.TabIndex = 3;
            this.leaveCombo.ValueMember = "Id";
            this.leaveCombo.ValueChanged += new System.EventHandler(this.leaveCombo_ValueChanged);
            // 
            // leaveBindingSource
            // 
            this.leaveBindingSource.DataSource = typeof(EltaRia.BusinessLayer.Leave);
            // 
            // leavesBindingSource
            // 
            this.leavesBindingSource.DataSource = typeof(EltaRia.BusinessLayer.LeaveList);
            // 
            // leaveLabel
            // 
            this.leaveLabel.AutoSize = true;
            this.leaveLabel.Location = new System.Drawing.Point(21, 22);
            this.leaveLabel.Name = "leaveLabel";
            this.leaveLabel.Size = new System.Drawing.Size(40, 13);
            this.leaveLabel.TabIndex = 1;
            this.leaveLabel.Text = "Leave:";
            // 
            // assignmentGroupBox
            // 
            this.assignmentGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.assignmentGroupBox.Controls.Add(this.resourceNameTextBox);
            this.assignmentGroupBox.Controls.Add(this.endTimeCombo);
            this.assignmentGroupBox.Controls.Add(this.startTimeCombo);
            this.assignmentGroupBox.Controls.Add(this.endDateCombo);
            this.assignmentGroupBox.Controls.Add(this.startDateCombo);
            this.assignmentGroupBox.Controls.Add(this.endTimeLabel);
            this.assignmentGroupBox.Controls.Add(this.startTimeLabel);
            this.assignmentGroupBox.Location = new System.Drawing.Point(12, 12);
            this.assignmentGroupBox.Name = "assignmentGroupBox";
            this.assignmentGroupBox.Size = new System.Drawing.Size(484, 78);
            this.assignmentGroupBox.TabIndex = 2;
            this.assignmentGroupBox.TabStop = false;
            this.assignmentGroupBox.Text = "Assigned Time";
            // 
            // resourceNameTextBox
            // 
            this.resourceNameTextBox.Location = new System.Drawing.Point(24, 46);
            this.resourceNameTextBox.Name = "resourceNameTextBox";
            this.resourceNameTextBox.ReadOnly = true;
            this.resourceNameTextBox.Size = new System.Drawing.Size(214, 20);
            this.resourceNameTextBox.TabIndex = 6;
            this.resourceNameTextBox.Text = "Resource Name";
            // 
            // endTimeCombo
            // 
            this.endTimeCombo.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.leaveResourceBindingSource, "ScheduledTimeEnd", true));
            this.endTimeCombo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.leaveResourceBindingSource, "ScheduledTimeEnd", true));
            this.endTimeCombo.DataSource = this.endTimeBindingSource;
            this.endTimeCombo.DisplayMember = "Value";
            this.endTimeCombo.FormattingEnabled = true;
            this.endTimeCombo.Location = new System.Drawing.Point(472, 46);
            this.endTimeCombo.Name = "endTimeCombo";
            this.endTimeCombo.Size = new System.Drawing.Size(121, 21);
            this.endTimeCombo.TabIndex = 5;
            this.endTimeCombo.ValueMember = "Value";
            this.endTimeCombo.Visible = false;
            // 
            // leaveResourceBindingSource
            // 
            this.leaveResourceBindingSource.DataSource = typeof(EltaRia.BusinessLayer.LeaveResource);
            // 
            // endTimeBindingSource
            // 
            this.endTimeBindingSource.DataSource = typeof(EltaRia.BusinessLayer.TimeList);
            // 
            // startTimeCombo
            // 
            this.startTimeCombo.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.leaveResourceBindingSource, "ScheduledTimeStart", true));
            this.startTimeCombo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.leaveResourceBindingSource, "ScheduledTimeStart", true));
            this.startTimeCombo.DataSource = this.startTimeBindingSource;
            this.startTimeCombo.DisplayMember = "Value";
            this.startTimeCombo.FormatString = "t";
            this.startTimeCombo.FormattingEnabled = true;
            this.startTimeCombo.Location = new System.Drawing.Point(472, 19);
            this.startTimeCombo.Name = "startTimeCombo";
            this.startTimeCombo.Size = new System.Drawing.Size(121, 21);
            this.startTimeCombo.TabIndex = 4;
            this.startTimeCombo.ValueMember = "Value";
            this.startTimeCombo.Visible = false;
            // 
            // startTimeBindingSource
            // 
            this.startTimeBindingSource.DataSource = typeof(EltaRia.BusinessLayer.TimeList);
            // 
            // endDateCombo
            // 
            this.endDateCombo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.leaveResourceBindingSource, "ScheduledEnd", true));
            this.endDateCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.leaveResourceBindingSource, "ScheduledEnd", true));
            dateButton1.Caption = "Today";
            this.endDateCombo.DateButtons.Add(dateButton1);
            this.endDateCombo.Location = new System.Drawing.Point(326, 46);
            this.endDateCombo.Name = "endDateCombo";
            this.endDateCombo.NonAutoSizeHeight = 21;
            this.endDateCombo.Size = new System.Drawing.Size(140, 21);
            this.endDateCombo.TabIndex = 3;
            // 
            // startDateCombo
            // 
            this.startDateCombo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.leaveResourceBindingSource, "ScheduledStart", true));
            this.startDateCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.leaveResourceBindingSource, "ScheduledStart", true));
            dateButton2.Caption = "Today";
            this.startDateCombo.DateButtons.Add(dateButton2);
            this.startDateCombo.Location = new System.Drawing.Point(326, 19);
            this.startDateCombo.Name = "startDateCombo";
            this.startDateCombo.NonAutoSizeHeight = 21;
            this.startDateCombo.Size = new System.Drawing.Size(140, 21);
            this.startDateCombo.TabIndex = 2;
            // 
            // endTimeLabel
            // 
            this.endTimeLabel.AutoSize = true;
            this.endTimeLabel.Location = new System.Drawing.Point(265, 52);
            this.endTimeLabel.Name = "endTimeLabel";
            this.endTimeLabel.Size = new System.Drawing.Size(55, 13);
            this.endTimeLabel.TabIndex = 1;
            this.endTimeLabel.Text = "End Time:";
            // 
            // startTimeLabel
            // 
            this.startTimeLabel.AutoSize = true;
            this.startTimeLabel.Location = new System.Drawing.Point(263, 24);
            this.startTimeLabel.Name = "startTimeLabel";
            this.startTimeLabel.Size = new System.Drawing.Size(58, 13);
            this.startTimeLabel.TabIndex = 0;
            this.startTimeLabel.Text = "Start Time:";
            // 
            // resourceGroupBox
            // 
            this.resourceGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.resourceGroupBox.Controls.Add(this.removeButton);
            this.resourceGroupBox.Controls.Add(this.scheduleButton);
            this.resourceGroupBox.Controls.Add(this.resourceGrid);
            this.resourceGroupBox.Location = new System.Drawing.Point(12, 198);
            this.resourceGroupBox.Name = "resourceGroupBox";
            this.resourceGroupBox.Size = new System.Drawing.Size(484, 2);
            this.resourceGroupBox.TabIndex = 3;
            this.resourceGroupBox.TabStop = false;
            this.resourceGroupBox.Text = "Resources";
            this.resourceGroupBox.Visible = false;
            // 
            // removeButton
            // 
            this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeButton.Location = new System.Drawing.Point(403, 48);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(75, 23);
            this.removeButton.TabIndex = 19;
            this.removeButton.Text = "Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // scheduleButton
            // 
            this.scheduleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.scheduleButton.Location = new System.Drawing.Point(403, 19);
            this.scheduleButton.Name = "scheduleButton";
            this.scheduleButton.Size = new System.Drawing.Size(75, 23);
            this.scheduleButton.TabIndex = 18;
            this.scheduleButton.Text = "Add";
            this.scheduleButton.UseVisualStyleBackColor = true;
            // 
            // resourceGrid
            // 
            this.resourceGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.resourceGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.resourceGrid.DataSource = this.resourcesBindingSource;
            // 
            // 
            // 
            this.resourceGrid.DisplayLayout.AutoFitColumns = true;
            ultraGridBand2.AddButtonCaption = "BindingList`1";
            ultraGridColumn35.Header.VisiblePosition = 3;
            ultraGridColumn35.Width = 24;
            ultraGridColumn36.Header.VisiblePosition = 8;
            ultraGridColumn36.Width = 17;
            ultraGridColumn37.Header.VisiblePosition = 2;
            ultraGridColumn37.Width = 39;
            ultraGridColumn38.Header.VisiblePosition = 11;
            ultraGridColumn38.Width = 23;
            ultraGridColumn39.Header.VisiblePosition = 4;
            ultraGridColumn39.Width = 46;
            ultraGridColumn40.Header.VisiblePosition = 5;
            ultraGridColumn40.Width = 46;
            ultraGridColumn41.Header.VisiblePosition = 0;
            ultraGridColumn41.Width = 23;
            ultraGridColumn42.Header.VisiblePosition = 1;
            ultraGridColumn42.Width = 23;
            ultraGridColumn43.Header.VisiblePosition = 9;
            ultraGridColumn43.Width = 40;
            ultraGridColumn44.Header.VisiblePosition = 10;
            ultraGridColumn44.Width = 29;
            ultraGridColumn45.Header.VisiblePosition = 6;
            ultraGridColumn45.Width = 31;
            ultraGridColumn46.Header.VisiblePosition = 7;
            ultraGridColumn46.Width = 26;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn35,
            ultraGridColumn36,
            ultraGridColumn37,
            ultraGridColumn38,
            ultraGridColumn39,
            ultraGridColumn40,
            ultraGridColumn41,
            ultraGridColumn42,
            ultraGridColumn43,
            ultraGridColumn44,
            ultraGridColumn45,
            ultraGridColumn46});
            this.resourceGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            appearance1.BackColor = System.Drawing.Color.Navy;
            appearance1.BorderColor = System.Drawing.Color.Black;
            appearance1.ForeColor = System.Drawing.Color.White;
            this.resourceGrid.DisplayLayout.Override.ActiveRowAppearance = appearance1;
            this.resourceGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
            this.resourceGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.RaisedSoft;
            appearance2.BorderColor = System.Drawing.Color.LightGray;
            this.resourceGrid.DisplayLayout.Override.CellAppearance = appearance2;
            this.resourceGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.resourceGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance3.BackColor = System.Drawing.Color.White;
            appearance3.BorderColor = System.Drawing.Color.LightGray;
            this.resourceGrid.DisplayLayout.Override.RowAppearance = appearance3;
            this.resourceGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.resourceGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFixed;
            this.resourceGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.resourceGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.resourceGrid.Location = new System.Drawing.Point(9, 19);
            this.resourceGrid.Name = "resourceGrid";
            this.resourceGrid.Size = new System.Drawing.Size(388, 111);
            this.resourceGrid.TabIndex = 2;
            // 
            // resourcesBindingSource
            // 
            this.resourcesBindingSource.DataMember = "Resources";
            this.resourcesBindingSource.DataSource = this.leaveBindingSource;
            // 
            // applyButton
            // 
            this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.applyButton.Location = new System.Drawing.Point(259, 161);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(75, 23);
            this.applyButton.TabIndex = 13;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Visible = false;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(178, 161);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 12;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Visible = false;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(421, 161);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 11;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.Location = new System.Drawing.Point(340, 161);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 10;
            this.okButton.Text = "Save";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // MainLeaveScheduleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(508, 200);
            this.Controls.Add(this.applyButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.resourceGroupBox);
            this.Controls.Add(this.assignmentGroupBox);
            this.Controls.Add(this.leaveGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimumSize = new System.Drawing.Size(514, 228);
            this.Name = "MainLeaveScheduleForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Leave Scheduling";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainProjectScheduleForm_FormClosing);
            this.leaveGroupBox.ResumeLayout(false);
            this.leaveGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leaveCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leaveBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leavesBindingSource)).EndInit();
            this.assignmentGroupBox.ResumeLayout(false);
            this.assignmentGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.leaveResourceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endTimeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTimeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endDateCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startDateCombo)).EndInit();
            this.resourceGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resourceGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourcesBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox leaveGroupBox;
        private System.Windows.Forms.Label leaveLabel;
        private System.Windows.Forms.GroupBox assignmentGroupBox;
        private System.Windows.Forms.Label endTimeLabel;
        private System.Windows.Forms.Label startTimeLabel;
        private System.Windows.Forms.GroupBox resourceGroupBox;
        private EltaRia.WindowsControls.EltaRiaUltraGrid resourceGrid;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button scheduleButton;
        private EltaRia.WindowsControls.EltaRiaUltraCombo leaveCombo;
        private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo endDateCombo;
        private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo startDateCombo;
        private System.Windows.Forms.BindingSource leavesBindingSource;
        private System.Windows.Forms.BindingSource leaveBindingSource;
        private System.Windows.Forms.BindingSource resourcesBindingSource;
        private EltaRia.WindowsControls.EltaRiaCombo endTimeCombo;
        private EltaRia.WindowsControls.EltaRiaCombo startTimeCombo;
        private System.Windows.Forms.TextBox resourceNameTextBox;
        private System.Windows.Forms.BindingSource startTimeBindingSource;
        private System.Windows.Forms.BindingSource endTimeBindingSource;
        private System.Windows.Forms.BindingSource leaveResourceBindingSource;
        private System.Windows.Forms.Button newProjectButton;
    }
}
