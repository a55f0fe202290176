namespace EltaRia.WindowsUI
{
    partial class ResourceScheduleForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            Infragistics.Win.UltraWinGrid.UltraGridBand resourceInfoBand = new Infragistics.Win.UltraWinGrid.UltraGridBand("ResourceInfo", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn idColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn codeColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Code");
            Infragistics.Win.UltraWinGrid.UltraGridColumn nameColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn firstNameColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FirstName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn lastNameColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LastName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn positionColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Position");
            Infragistics.Win.UltraWinGrid.UltraGridColumn emailColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Email");
            Infragistics.Win.UltraWinGrid.UltraGridColumn startDateColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StartDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn rateColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Rate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn mobileNumberColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MobileNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn schedulableColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Schedulable");
            Infragistics.Win.UltraWinGrid.UltraGridColumn partnerColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Partner");
            Infragistics.Win.UltraWinGrid.UltraGridColumn inChargeColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("InCharge");
            Infragistics.Win.UltraWinGrid.UltraGridColumn statusColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Status");
            Infragistics.Win.UltraWinGrid.UltraGridColumn assignmentsColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Assignments");
            Infragistics.Win.UltraWinGrid.UltraGridBand assignmentsBand = new Infragistics.Win.UltraWinGrid.UltraGridBand("Assignments", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn timeIdColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimeId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn projectIdColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn projectNameColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn scheduledStartColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledStart");
            Infragistics.Win.UltraWinGrid.UltraGridColumn scheduledEndColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledEnd");
            Infragistics.Win.UltraWinGrid.UltraGridColumn scheduledTimeStartColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeStart");
            Infragistics.Win.UltraWinGrid.UltraGridColumn scheduledTimeEndColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeEnd");
            Infragistics.Win.UltraWinGrid.UltraGridColumn timeBarStyleIndexColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimeBarStyleIndex");
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton endTodayButton1 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton endTodayButton2 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton startTodayButton = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
            this.scheduledStartLabel = new System.Windows.Forms.Label();
            this.scheduledEndLabel = new System.Windows.Forms.Label();
            this.resourceLabel = new System.Windows.Forms.Label();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.resourceCombo = new EltaRia.WindowsControls.EltaRiaUltraCombo();
            this.projectResourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.resourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.scheduledEndCombo = new EltaRia.WindowsControls.EltaRiaUltraCalendarCombo();
            this.scheduledStartCombo = new EltaRia.WindowsControls.EltaRiaUltraCalendarCombo();
            this.scheduledStartTimeCombo = new EltaRia.WindowsControls.EltaRiaCombo();
            this.startTimeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.scheduledEndTimeCombo = new EltaRia.WindowsControls.EltaRiaCombo();
            this.endTimeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.projectResourceErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.resourceCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectResourceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scheduledEndCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scheduledStartCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTimeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endTimeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectResourceErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // scheduledStartLabel
            // 
            this.scheduledStartLabel.AutoSize = true;
            this.scheduledStartLabel.Location = new System.Drawing.Point(22, 48);
            this.scheduledStartLabel.Name = "scheduledStartLabel";
            this.scheduledStartLabel.Size = new System.Drawing.Size(86, 13);
            this.scheduledStartLabel.TabIndex = 2;
            this.scheduledStartLabel.Text = "Scheduled Start:";
            // 
            // scheduledEndLabel
            // 
            this.scheduledEndLabel.AutoSize = true;
            this.scheduledEndLabel.Location = new System.Drawing.Point(25, 75);
            this.scheduledEndLabel.Name = "scheduledEndLabel";
            this.scheduledEndLabel.Size = new System.Drawing.Size(83, 13);
            this.scheduledEndLabel.TabIndex = 3;
            this.scheduledEndLabel.Text = "Scheduled End:";
            // 
            // resourceLabel
            // 
            this.resourceLabel.AutoSize = true;
            this.resourceLabel.Location = new System.Drawing.Point(52, 21);
            this.resourceLabel.Name = "resourceLabel";
            this.resourceLabel.Size = new System.Drawing.Size(56, 13);
            this.resourceLabel.TabIndex = 5;
            this.resourceLabel.Text = "Resource:";
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(341, 107);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 10;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(260, 107);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 9;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // resourceCombo
            // 
            this.resourceCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.resourceCombo.Cursor = System.Windows.Forms.Cursors.Default;
            this.resourceCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectResourceBindingSource, "ResourceId", true));
            this.resourceCombo.DataSource = this.resourceBindingSource;
            idColumn.Header.VisiblePosition = 7;
            idColumn.Hidden = true;
            codeColumn.Header.VisiblePosition = 1;
            nameColumn.Header.VisiblePosition = 0;
            nameColumn.Width = 200;
            firstNameColumn.Header.VisiblePosition = 8;
            firstNameColumn.Hidden = true;
            lastNameColumn.Header.VisiblePosition = 3;
            lastNameColumn.Hidden = true;
            positionColumn.Header.VisiblePosition = 6;
            positionColumn.Hidden = true;
            emailColumn.Header.VisiblePosition = 10;
            emailColumn.Hidden = true;
            startDateColumn.Header.VisiblePosition = 5;
            startDateColumn.Hidden = true;
            rateColumn.Header.VisiblePosition = 2;
            mobileNumberColumn.Header.VisiblePosition = 9;
            mobileNumberColumn.Hidden = true;
            schedulableColumn.Header.VisiblePosition = 11;
            partnerColumn.Header.VisiblePosition = 12;
            inChargeColumn.Header.VisiblePosition = 13;
            statusColumn.Header.VisiblePosition = 14;
            assignmentsColumn.Header.VisiblePosition = 4;
            resourceInfoBand.Columns.AddRange(new object[] {
            idColumn,
            codeColumn,
            nameColumn,
            firstNameColumn,
            lastNameColumn,
            positionColumn,
            emailColumn,
            startDateColumn,
            rateColumn,
            mobileNumberColumn,
            schedulableColumn,
            partnerColumn,
            inChargeColumn,
            statusColumn,
            assignmentsColumn});
            timeIdColumn.Header.VisiblePosition = 6;
            projectIdColumn.Header.VisiblePosition = 4;
            projectNameColumn.Header.VisiblePosition = 3;
            scheduledStartColumn.Header.VisiblePosition = 1;
            scheduledEndColumn.Header.VisiblePosition = 5;
            scheduledTimeStartColumn.Header.VisiblePosition = 2;
            scheduledTimeEndColumn.Header.VisiblePosition = 0;
            timeBarStyleIndexColumn.Header.VisiblePosition = 7;
            assignmentsBand.Columns.AddRange(new object[] {
            timeIdColumn,
            projectIdColumn,
            projectNameColumn,
            scheduledStartColumn,
            scheduledEndColumn,
            scheduledTimeStartColumn,
            scheduledTimeEndColumn,
            timeBarStyleIndexColumn});
            this.resourceCombo.DisplayLayout.BandsSerializer.Add(resourceInfoBand);
            this.resourceCombo.DisplayLayout.BandsSerializer.Add(assignmentsBand);
            this.resourceCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.resourceCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.resourceCombo.DisplayMember = "Name";
            this.resourceCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.resourceCombo.DropDownWidth = 300;
            this.resourceCombo.Location = new System.Drawing.Point(116, 12);
            this.resourceCombo.Name = "resourceCombo";
            this.resourceCombo.Size = new System.Drawing.Size(300, 21);
            this.resourceCombo.TabIndex = 4;
            this.resourceCombo.ValueMember = "Id";
            // 
            // projectResourceBindingSource
            // 
            this.projectResourceBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ProjectResource);
            // 
            // resourceBindingSource
            // 
            this.resourceBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ResourceInfo);
            // 
            // scheduledEndCombo
            // 
            this.scheduledEndCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectResourceBindingSource, "ScheduledEnd", true));
            endTodayButton1.Caption = "Today";
            endTodayButton2.Caption = "Today";
            this.scheduledEndCombo.DateButtons.Add(endTodayButton1);
            this.scheduledEndCombo.DateButtons.Add(endTodayButton2);
            this.scheduledEndCombo.Location = new System.Drawing.Point(116, 67);
            this.scheduledEndCombo.Name = "scheduledEndCombo";
            this.scheduledEndCombo.NonAutoSizeHeight = 21;
            this.scheduledEndCombo.Size = new System.Drawing.Size(140, 21);
            this.scheduledEndCombo.TabIndex = 1;
            this.scheduledEndCombo.ValueChanged += new System.EventHandler(this.scheduledEndCombo_ValueChanged);
            this.scheduledEndCombo.Leave += new System.EventHandler(this.scheduledEndCombo_Leave);
            // 
            // scheduledStartCombo
            // 
            this.scheduledStartCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectResourceBindingSource, "ScheduledStart", true));
            startTodayButton.Caption = "Today";
            this.scheduledStartCombo.DateButtons.Add(startTodayButton);
            this.scheduledStartCombo.Location = new System.Drawing.Point(116, 40);
            this.scheduledStartCombo.Name = "scheduledStartCombo";
            this.scheduledStartCombo.NonAutoSizeHeight = 21;
            this.scheduledStartCombo.Size = new System.Drawing.Size(140, 21);
            this.scheduledStartCombo.TabIndex = 0;
            this.scheduledStartCombo.ValueChanged += new System.EventHandler(this.scheduledStartCombo_ValueChanged);
            this.scheduledStartCombo.Leave += new System.EventHandler(this.scheduledStartCombo_Leave);
            // 
            // scheduledStartTimeCombo
            // 
            this.scheduledStartTimeCombo.DataSource = this.startTimeBindingSource;
            this.scheduledStartTimeCombo.DisplayMember = "Value";
            this.scheduledStartTimeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scheduledStartTimeCombo.FormattingEnabled = true;
            this.scheduledStartTimeCombo.Location = new System.Drawing.Point(276, 40);
            this.scheduledStartTimeCombo.Name = "scheduledStartTimeCombo";
            this.scheduledStartTimeCombo.Size = new System.Drawing.Size(140, 21);
            this.scheduledStartTimeCombo.TabIndex = 11;
            this.scheduledStartTimeCombo.ValueMember = "Key";
            this.scheduledStartTimeCombo.SelectedIndexChanged += new System.EventHandler(this.scheduledStartTimeCombo_SelectedIndexChanged);
            // 
            // startTimeBindingSource
            // 
            this.startTimeBindingSource.DataSource = typeof(EltaRia.BusinessLayer.TimeList);
            // 
            // scheduledEndTimeCombo
            // 
            this.scheduledEndTimeCombo.DataSource = this.endTimeBindingSource;
            this.scheduledEndTimeCombo.DisplayMember = "Value";
            this.scheduledEndTimeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.scheduledEndTimeCombo.FormattingEnabled = true;
            this.scheduledEndTimeCombo.Location = new System.Drawing.Point(276, 67);
            this.scheduledEndTimeCombo.Name = "scheduledEndTimeCombo";
            this.scheduledEndTimeCombo.Size = new System.Drawing.Size(140, 21);
            this.scheduledEndTimeCombo.TabIndex = 12;
            this.scheduledEndTimeCombo.ValueMember = "Key";
            this.scheduledEndTimeCombo.SelectedIndexChanged += new System.EventHandler(this.scheduledEndTimeCombo_SelectedIndexChanged);
            // 
            // endTimeBindingSource
            // 
            this.endTimeBindingSource.DataSource = typeof(EltaRia.BusinessLayer.TimeList);
            // 
            // projectResourceErrorProvider
            // 
            this.projectResourceErrorProvider.ContainerControl = this;
            this.projectResourceErrorProvider.DataSource = this.projectResourceBindingSource;
            // 
            // ResourceScheduleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(429, 139);
            this.Controls.Add(this.scheduledEndTimeCombo);
            this.Controls.Add(this.scheduledStartTimeCombo);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.resourceLabel);
            this.Controls.Add(this.resourceCombo);
            this.Controls.Add(this.scheduledEndLabel);
            this.Controls.Add(this.scheduledStartLabel);
            this.Controls.Add(this.scheduledEndCombo);
            this.Controls.Add(this.scheduledStartCombo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ResourceScheduleForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Schedule Resource";
            this.Load += new System.EventHandler(this.ResourceScheduleForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.resourceCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectResourceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scheduledEndCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scheduledStartCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.startTimeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endTimeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectResourceErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo scheduledStartCombo;
        private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo scheduledEndCombo;
        private System.Windows.Forms.Label scheduledStartLabel;
        private System.Windows.Forms.Label scheduledEndLabel;
        private EltaRia.WindowsControls.EltaRiaUltraCombo resourceCombo;
        private System.Windows.Forms.Label resourceLabel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.BindingSource resourceBindingSource;
        private System.Windows.Forms.BindingSource projectResourceBindingSource;
        private EltaRia.WindowsControls.EltaRiaCombo scheduledStartTimeCombo;
        private System.Windows.Forms.BindingSource startTimeBindingSource;
        private EltaRia.WindowsControls.EltaRiaCombo scheduledEndTimeCombo;
        private System.Windows.Forms.BindingSource endTimeBindingSource;
        private System.Windows.Forms.ErrorProvider projectResourceErrorProvider;
    }
}
