using EltaRia.WindowsControls;

namespace EltaRia.WindowsUI
{
	public partial class ProjectEditForm
	{
		/// <summary>
		/// Sets up the binding sources, the grid columns' combos, the tab control and the Details tab; called from InitializeComponent in order.
		/// </summary>
		private void InitializeComponentPart2()
		{
			this.Controls.Add(this.invoiceTypeCombo);
			this.Controls.Add(this.projectMilestoneCombo);
			this.Controls.Add(this.projectTypeGridCombo);
			this.Controls.Add(this.projectStatusGridCombo);
			// 
			// projectBindingSource
			// 
			this.projectBindingSource.DataSource = typeof(EltaRia.BusinessLayer.Project);
			// 
			// resourcesBindingSource
			// 
			this.resourcesBindingSource.DataMember = "Resources";
			this.resourcesBindingSource.DataSource = this.projectBindingSource;
			// 
			// projectLogsBindingSource
			// 
			this.projectLogsBindingSource.DataMember = "Logs";
			this.projectLogsBindingSource.DataSource = this.projectBindingSource;
			// 
			// projectInvoicesBindingSource
			// 
			this.projectInvoicesBindingSource.DataMember = "Invoices";
			this.projectInvoicesBindingSource.DataSource = this.projectBindingSource;
			// 
			// clientBindingSource
			// 
			this.clientBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ClientList);
			// 
			// resourceBindingSource
			// 
			this.resourceBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ResourceList);
			// 
			// partnerBindingSource
			// 
			this.partnerBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ResourceList);
			// 
			// locationBindingSource
			// 
			this.locationBindingSource.DataSource = typeof(EltaRia.BusinessLayer.LocationList);
			// 
			// projectTypeBindingSource
			// 
			this.projectTypeBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ProjectTypeList);
			// 
			// timeBindingSource
			// 
			this.timeBindingSource.DataSource = typeof(EltaRia.BusinessLayer.TimeList);
			// 
			// invoiceTypeBindingSource
			// 
			this.invoiceTypeBindingSource.DataSource = typeof(EltaRia.BusinessLayer.InvoiceTypeList);
			// 
			// projectStatusListBindingSource
			// 
			this.projectStatusListBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ProjectStatusList);
			// 
			// projectMilestoneBindingSource
			// 
			this.projectMilestoneBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ProjectMilestoneList);
			// 
			// projectMilestoneListBindingSource
			// 
			this.projectMilestoneListBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ProjectMilestoneList);
			// 
			// practiceBindingSource
			// 
			this.practiceBindingSource.DataSource = typeof(EltaRia.BusinessLayer.Practice);
			// 
			// invoiceTypeCombo
			// 
			this.invoiceTypeCombo.DataSource = this.invoiceTypeBindingSource;
			this.invoiceTypeCombo.ValueMember = "Key";
			this.invoiceTypeCombo.DisplayMember = "Value";
			this.invoiceTypeCombo.Location = new System.Drawing.Point(0, 0);
			this.invoiceTypeCombo.Size = new System.Drawing.Size(100, 21);
			this.invoiceTypeCombo.Visible = false;
			this.invoiceTypeCombo.Name = "invoiceTypeCombo";
			// 
			// projectMilestoneCombo
			// 
			this.projectMilestoneCombo.DataSource = this.projectMilestoneBindingSource;
			this.projectMilestoneCombo.ValueMember = "Key";
			this.projectMilestoneCombo.DisplayMember = "Value";
			this.projectMilestoneCombo.Location = new System.Drawing.Point(0, 0);
			this.projectMilestoneCombo.Size = new System.Drawing.Size(100, 21);
			this.projectMilestoneCombo.Visible = false;
			this.projectMilestoneCombo.Name = "projectMilestoneCombo";
			// 
			// projectTypeGridCombo
			// 
			this.projectTypeGridCombo.DataSource = this.projectTypeBindingSource;
			this.projectTypeGridCombo.ValueMember = "Key";
			this.projectTypeGridCombo.DisplayMember = "Value";
			this.projectTypeGridCombo.Location = new System.Drawing.Point(0, 0);
			this.projectTypeGridCombo.Size = new System.Drawing.Size(100, 21);
			this.projectTypeGridCombo.Visible = false;
			this.projectTypeGridCombo.Name = "projectTypeGridCombo";
			// 
			// projectStatusGridCombo
			// 
			this.projectStatusGridCombo.DataSource = this.projectStatusListBindingSource;
			this.projectStatusGridCombo.ValueMember = "Key";
			this.projectStatusGridCombo.DisplayMember = "Value";
			this.projectStatusGridCombo.Location = new System.Drawing.Point(0, 0);
			this.projectStatusGridCombo.Size = new System.Drawing.Size(100, 21);
			this.projectStatusGridCombo.Visible = false;
			this.projectStatusGridCombo.Name = "projectStatusGridCombo";
			// 
			// projectEditTabControl
			// 
			this.projectEditTabControl.Controls.Add(this.detailsTab);
			this.projectEditTabControl.Controls.Add(this.datesTab);
			this.projectEditTabControl.Controls.Add(this.budgetTab);
			this.projectEditTabControl.Controls.Add(this.invoicesTab);
			this.projectEditTabControl.Controls.Add(this.contactTab);
			this.projectEditTabControl.Controls.Add(this.resourcesTab);
			this.projectEditTabControl.Controls.Add(this.projectLogTab);
			this.projectEditTabControl.Controls.Add(this.projectHistoryTab);
			this.projectEditTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.projectEditTabControl.Location = new System.Drawing.Point(3, 3);
			this.projectEditTabControl.SelectedIndex = 0;
			this.projectEditTabControl.Size = new System.Drawing.Size(805, 357);
			this.projectEditTabControl.Name = "projectEditTabControl";
			// 
			// detailsTab
			// 
			this.detailsTab.Controls.Add(this.clientGroupBox);
			this.detailsTab.Controls.Add(this.projectGroupBox);
			this.detailsTab.Controls.Add(this.detailsGroupBox);
			this.detailsTab.Location = new System.Drawing.Point(4, 22);
			this.detailsTab.Padding = new System.Windows.Forms.Padding(3);
			this.detailsTab.Size = new System.Drawing.Size(797, 331);
			this.detailsTab.Text = "Details";
			this.detailsTab.UseVisualStyleBackColor = true;
			this.detailsTab.Name = "detailsTab";
			this.detailsTab.TabIndex = 0;
			// 
			// clientGroupBox
			// 
			this.clientGroupBox.Controls.Add(this.clientLabel);
			this.clientGroupBox.Controls.Add(this.clientCombo);
			this.clientGroupBox.Controls.Add(this.newClientButton);
			this.clientGroupBox.Controls.Add(this.notifyClientButton);
			this.clientGroupBox.Location = new System.Drawing.Point(6, 6);
			this.clientGroupBox.Size = new System.Drawing.Size(785, 50);
			this.clientGroupBox.TabStop = false;
			this.clientGroupBox.Text = "Client";
			this.clientGroupBox.Name = "clientGroupBox";
			this.clientGroupBox.TabIndex = 0;
			// 
			// clientLabel
			// 
			this.clientLabel.AutoSize = true;
			this.clientLabel.Location = new System.Drawing.Point(10, 23);
			this.clientLabel.Text = "Client:";
			this.clientLabel.Name = "clientLabel";
			this.clientLabel.TabIndex = 0;
			// 
			// clientCombo
			// 
			this.clientCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "ClientId", true));
			this.clientCombo.DataSource = this.clientBindingSource;
			this.clientCombo.ValueMember = "Id";
			this.clientCombo.DisplayMember = "Name";
			this.clientCombo.Location = new System.Drawing.Point(120, 20);
			this.clientCombo.Size = new System.Drawing.Size(400, 21);
			this.clientCombo.Name = "clientCombo";
			this.clientCombo.TabIndex = 1;
			this.clientCombo.ValueChanged += new System.EventHandler(this.clientCombo_ValueChanged);
			// 
			// newClientButton
			// 
			this.newClientButton.Location = new System.Drawing.Point(526, 19);
			this.newClientButton.Size = new System.Drawing.Size(26, 23);
			this.newClientButton.Text = "...";
			this.newClientButton.UseVisualStyleBackColor = true;
			this.newClientButton.Name = "newClientButton";
			this.newClientButton.TabIndex = 2;
			this.newClientButton.Click += new System.EventHandler(this.newClientButton_Click);
			// 
			// notifyClientButton
			// 
			this.notifyClientButton.Location = new System.Drawing.Point(660, 19);
			this.notifyClientButton.Size = new System.Drawing.Size(110, 23);
			this.notifyClientButton.Text = "Email Client";
			this.notifyClientButton.UseVisualStyleBackColor = true;
			this.notifyClientButton.Name = "notifyClientButton";
			this.notifyClientButton.TabIndex = 3;
			this.notifyClientButton.Click += new System.EventHandler(this.notifyClientButton_Click);
			// 
			// projectGroupBox
			// 
			this.projectGroupBox.Controls.Add(this.nameLabel);
			this.projectGroupBox.Controls.Add(this.nameTextBox);
			this.projectGroupBox.Controls.Add(this.assignmentTypeLabel);
			this.projectGroupBox.Controls.Add(this.assignmentTypeCombo);
			this.projectGroupBox.Controls.Add(this.newProjectTypeButton);
			this.projectGroupBox.Controls.Add(this.statusLabel);
			this.projectGroupBox.Controls.Add(this.statusCombo);
			this.projectGroupBox.Controls.Add(this.isCompleteCheckBox);
			this.projectGroupBox.Controls.Add(this.completeDateCombo);
			this.projectGroupBox.Controls.Add(this.milestoneLabel);
			this.projectGroupBox.Controls.Add(this.milestoneCombo);
			this.projectGroupBox.Controls.Add(this.milestoneStartDateCombo);
			this.projectGroupBox.Controls.Add(this.milestoneDueDateCombo);
			this.projectGroupBox.Location = new System.Drawing.Point(6, 60);
			this.projectGroupBox.Size = new System.Drawing.Size(785, 135);
			this.projectGroupBox.TabStop = false;
			this.projectGroupBox.Text = "Project";
			this.projectGroupBox.Name = "projectGroupBox";
			this.projectGroupBox.TabIndex = 1;
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSize = true;
			this.nameLabel.Location = new System.Drawing.Point(10, 23);
			this.nameLabel.Text = "Name:";
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.TabIndex = 0;
			// 
			// nameTextBox
			// 
			this.nameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectBindingSource, "Name", true));
			this.nameTextBox.Location = new System.Drawing.Point(120, 20);
			this.nameTextBox.Size = new System.Drawing.Size(400, 20);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.TabIndex = 1;
			// 
			// assignmentTypeLabel
			// 
			this.assignmentTypeLabel.AutoSize = true;
			this.assignmentTypeLabel.Location = new System.Drawing.Point(10, 49);
			this.assignmentTypeLabel.Text = "Project Type:";
			this.assignmentTypeLabel.Name = "assignmentTypeLabel";
			this.assignmentTypeLabel.TabIndex = 2;
			// 
			// assignmentTypeCombo
			// 
			this.assignmentTypeCombo.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.projectBindingSource, "TypeId", true));
			this.assignmentTypeCombo.DataSource = this.projectTypeBindingSource;
			this.assignmentTypeCombo.DisplayMember = "Value";
			this.assignmentTypeCombo.ValueMember = "Key";
			this.assignmentTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.assignmentTypeCombo.Location = new System.Drawing.Point(120, 46);
			this.assignmentTypeCombo.Size = new System.Drawing.Size(200, 21);
			this.assignmentTypeCombo.Name = "assignmentTypeCombo";
			this.assignmentTypeCombo.TabIndex = 3;
			// 
			// newProjectTypeButton
			// 
			this.newProjectTypeButton.Location = new System.Drawing.Point(326, 45);
			this.newProjectTypeButton.Size = new System.Drawing.Size(26, 23);
			this.newProjectTypeButton.Text = "...";
			this.newProjectTypeButton.UseVisualStyleBackColor = true;
			this.newProjectTypeButton.Name = "newProjectTypeButton";
			this.newProjectTypeButton.TabIndex = 4;
			this.newProjectTypeButton.Click += new System.EventHandler(this.newProjectTypeButton_Click);
			// 
			// statusLabel
			// 
			this.statusLabel.AutoSize = true;
			this.statusLabel.Location = new System.Drawing.Point(10, 75);
			this.statusLabel.Text = "Status:";
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.TabIndex = 5;
			// 
			// statusCombo
			// 
			this.statusCombo.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.projectBindingSource, "StatusId", true));
			this.statusCombo.DataSource = this.projectStatusListBindingSource;
			this.statusCombo.DisplayMember = "Value";
			this.statusCombo.ValueMember = "Key";
			this.statusCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.statusCombo.Location = new System.Drawing.Point(120, 72);
			this.statusCombo.Size = new System.Drawing.Size(200, 21);
			this.statusCombo.Name = "statusCombo";
			this.statusCombo.TabIndex = 6;
			this.statusCombo.SelectedIndexChanged += new System.EventHandler(this.statusCombo_SelectedIndexChanged);
			// 
			// isCompleteCheckBox
			// 
			this.isCompleteCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.projectBindingSource, "IsComplete", true));
			this.isCompleteCheckBox.AutoSize = true;
			this.isCompleteCheckBox.Location = new System.Drawing.Point(400, 74);
			this.isCompleteCheckBox.Text = "Complete";
			this.isCompleteCheckBox.Name = "isCompleteCheckBox";
			this.isCompleteCheckBox.TabIndex = 7;
			this.isCompleteCheckBox.CheckedChanged += new System.EventHandler(this.isCompleteCheckBox_CheckedChanged);
			// 
			// completeDateCombo
			// 
			this.completeDateCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "Completed", true));
			this.completeDateCombo.Location = new System.Drawing.Point(500, 72);
			this.completeDateCombo.Size = new System.Drawing.Size(120, 21);
			this.completeDateCombo.Name = "completeDateCombo";
			this.completeDateCombo.TabIndex = 8;
			// 
			// milestoneLabel
			// 
			this.milestoneLabel.AutoSize = true;
			this.milestoneLabel.Location = new System.Drawing.Point(10, 101);
			this.milestoneLabel.Text = "Milestone:";
			this.milestoneLabel.Name = "milestoneLabel";
			this.milestoneLabel.TabIndex = 9;
			// 
			// milestoneCombo
			// 
			this.milestoneCombo.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.projectBindingSource, "MilestoneId", true));
			this.milestoneCombo.DataSource = this.projectMilestoneListBindingSource;
			this.milestoneCombo.DisplayMember = "Value";
			this.milestoneCombo.ValueMember = "Key";
			this.milestoneCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.milestoneCombo.Location = new System.Drawing.Point(120, 98);
			this.milestoneCombo.Size = new System.Drawing.Size(200, 21);
			this.milestoneCombo.Name = "milestoneCombo";
			this.milestoneCombo.TabIndex = 10;
			// 
			// milestoneStartDateCombo
			// 
			this.milestoneStartDateCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "MilestoneStartDate", true));
			this.milestoneStartDateCombo.Location = new System.Drawing.Point(400, 98);
			this.milestoneStartDateCombo.Size = new System.Drawing.Size(120, 21);
			this.milestoneStartDateCombo.Name = "milestoneStartDateCombo";
			this.milestoneStartDateCombo.TabIndex = 11;
			// 
			// milestoneDueDateCombo
			// 
			this.milestoneDueDateCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "MilestoneDueDate", true));
			this.milestoneDueDateCombo.Location = new System.Drawing.Point(530, 98);
			this.milestoneDueDateCombo.Size = new System.Drawing.Size(120, 21);
			this.milestoneDueDateCombo.Name = "milestoneDueDateCombo";
			this.milestoneDueDateCombo.TabIndex = 12;
			// 
			// detailsGroupBox
			// 
			this.detailsGroupBox.Controls.Add(this.inChargeLabel);
			this.detailsGroupBox.Controls.Add(this.inChargeCombo);
			this.detailsGroupBox.Controls.Add(this.newResourceButton);
			this.detailsGroupBox.Controls.Add(this.engagementPartnerLabel);
			this.detailsGroupBox.Controls.Add(this.partnerCombo);
			this.detailsGroupBox.Controls.Add(this.newEngagementPartnerButton);
			this.detailsGroupBox.Controls.Add(this.locationLabel);
			this.detailsGroupBox.Controls.Add(this.locationCombo);
			this.detailsGroupBox.Controls.Add(this.fiscalYearLabel);
			this.detailsGroupBox.Controls.Add(this.fiscalYearCombo);
			this.detailsGroupBox.Location = new System.Drawing.Point(6, 199);
			this.detailsGroupBox.Size = new System.Drawing.Size(785, 105);
			this.detailsGroupBox.TabStop = false;
			this.detailsGroupBox.Text = "Details";
			this.detailsGroupBox.Name = "detailsGroupBox";
			this.detailsGroupBox.TabIndex = 2;
			// 
			// inChargeLabel
			// 
			this.inChargeLabel.AutoSize = true;
			this.inChargeLabel.Location = new System.Drawing.Point(10, 23);
			this.inChargeLabel.Text = "In Charge:";
			this.inChargeLabel.Name = "inChargeLabel";
			this.inChargeLabel.TabIndex = 0;
			// 
			// inChargeCombo
			// 
			this.inChargeCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "InChargeId", true));
			this.inChargeCombo.DataSource = this.resourceBindingSource;
			this.inChargeCombo.ValueMember = "Id";
			this.inChargeCombo.DisplayMember = "Name";
			this.inChargeCombo.Location = new System.Drawing.Point(120, 20);
			this.inChargeCombo.Size = new System.Drawing.Size(250, 21);
			this.inChargeCombo.Name = "inChargeCombo";
			this.inChargeCombo.TabIndex = 1;
			// 
			// newResourceButton
			// 
			this.newResourceButton.Location = new System.Drawing.Point(376, 19);
			this.newResourceButton.Size = new System.Drawing.Size(26, 23);
			this.newResourceButton.Text = "...";
			this.newResourceButton.UseVisualStyleBackColor = true;
			this.newResourceButton.Name = "newResourceButton";
			this.newResourceButton.TabIndex = 2;
			this.newResourceButton.Click += new System.EventHandler(this.newResourceButton_Click);
			// 
			// engagementPartnerLabel
			// 
			this.engagementPartnerLabel.AutoSize = true;
			this.engagementPartnerLabel.Location = new System.Drawing.Point(10, 49);
			this.engagementPartnerLabel.Text = "Engagement Partner:";
			this.engagementPartnerLabel.Name = "engagementPartnerLabel";
			this.engagementPartnerLabel.TabIndex = 3;
			// 
			// partnerCombo
			// 
			this.partnerCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "EngagementPartnerId", true));
			this.partnerCombo.DataSource = this.partnerBindingSource;
			this.partnerCombo.ValueMember = "Id";
			this.partnerCombo.DisplayMember = "Name";
			this.partnerCombo.Location = new System.Drawing.Point(120, 46);
			this.partnerCombo.Size = new System.Drawing.Size(250, 21);
			this.partnerCombo.Name = "partnerCombo";
			this.partnerCombo.TabIndex = 4;
			// 
			// newEngagementPartnerButton
			// 
			this.newEngagementPartnerButton.Location = new System.Drawing.Point(376, 45);
			this.newEngagementPartnerButton.Size = new System.Drawing.Size(26, 23);
			this.newEngagementPartnerButton.Text = "...";
			this.newEngagementPartnerButton.UseVisualStyleBackColor = true;
			this.newEngagementPartnerButton.Name = "newEngagementPartnerButton";
			this.newEngagementPartnerButton.TabIndex = 5;
			this.newEngagementPartnerButton.Click += new System.EventHandler(this.newEngagementPartnerButton_Click);
			// 
			// locationLabel
			// 
			this.locationLabel.AutoSize = true;
			this.locationLabel.Location = new System.Drawing.Point(10, 75);
			this.locationLabel.Text = "Location:";
			this.locationLabel.Name = "locationLabel";
			this.locationLabel.TabIndex = 6;
			// 
			// locationCombo
			// 
			this.locationCombo.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.projectBindingSource, "LocationId", true));
			this.locationCombo.DataSource = this.locationBindingSource;
			this.locationCombo.DisplayMember = "Value";
			this.locationCombo.ValueMember = "Key";
			this.locationCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.locationCombo.Location = new System.Drawing.Point(120, 72);
			this.locationCombo.Size = new System.Drawing.Size(250, 21);
			this.locationCombo.Name = "locationCombo";
			this.locationCombo.TabIndex = 7;
			// 
			// fiscalYearLabel
			// 
			this.fiscalYearLabel.AutoSize = true;
			this.fiscalYearLabel.Location = new System.Drawing.Point(430, 23);
			this.fiscalYearLabel.Text = "Fiscal Year:";
			this.fiscalYearLabel.Name = "fiscalYearLabel";
			this.fiscalYearLabel.TabIndex = 8;
			// 
			// fiscalYearCombo
			// 
			this.fiscalYearCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "FiscalYear", true));
			this.fiscalYearCombo.Location = new System.Drawing.Point(530, 20);
			this.fiscalYearCombo.Size = new System.Drawing.Size(120, 21);
			this.fiscalYearCombo.Name = "fiscalYearCombo";
			this.fiscalYearCombo.TabIndex = 9;
		}

		/// <summary>
		/// Sets up the Dates tab; called from InitializeComponent in order.
		/// </summary>
		private void InitializeComponentPart3()
		{
			// 
			// datesTab
			// 
			this.datesTab.Controls.Add(this.preferredDatesGroupBox);
			this.datesTab.Controls.Add(this.scheduledDatesGroupBox);
			this.datesTab.Controls.Add(this.nextScheduledGroupBox);
			this.datesTab.Controls.Add(this.milestonesGroupBox);
			this.datesTab.Location = new System.Drawing.Point(4, 22);
			this.datesTab.Padding = new System.Windows.Forms.Padding(3);
			this.datesTab.Size = new System.Drawing.Size(797, 331);
			this.datesTab.Text = "Dates";
			this.datesTab.UseVisualStyleBackColor = true;
			this.datesTab.Name = "datesTab";
			this.datesTab.TabIndex = 1;
			// 
			// preferredDatesGroupBox
			// 
			this.preferredDatesGroupBox.Controls.Add(this.preferredStartLabel);
			this.preferredDatesGroupBox.Controls.Add(this.preferredStartCombo);
			this.preferredDatesGroupBox.Controls.Add(this.preferredEndLabel);
			this.preferredDatesGroupBox.Controls.Add(this.preferredEndCombo);
			this.preferredDatesGroupBox.Location = new System.Drawing.Point(6, 6);
			this.preferredDatesGroupBox.Size = new System.Drawing.Size(390, 75);
			this.preferredDatesGroupBox.TabStop = false;
			this.preferredDatesGroupBox.Text = "Preferred Dates";
			this.preferredDatesGroupBox.Name = "preferredDatesGroupBox";
			this.preferredDatesGroupBox.TabIndex = 0;
			// 
			// preferredStartLabel
			// 
			this.preferredStartLabel.AutoSize = true;
			this.preferredStartLabel.Location = new System.Drawing.Point(10, 23);
			this.preferredStartLabel.Text = "Preferred Start:";
			this.preferredStartLabel.Name = "preferredStartLabel";
			this.preferredStartLabel.TabIndex = 0;
			// 
			// preferredStartCombo
			// 
			this.preferredStartCombo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectBindingSource, "PreferredStart", true));
			this.preferredStartCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "PreferredStart", true));
			this.preferredStartCombo.Location = new System.Drawing.Point(120, 20);
			this.preferredStartCombo.Size = new System.Drawing.Size(120, 21);
			this.preferredStartCombo.Name = "preferredStartCombo";
			this.preferredStartCombo.TabIndex = 1;
			// 
			// preferredEndLabel
			// 
			this.preferredEndLabel.AutoSize = true;
			this.preferredEndLabel.Location = new System.Drawing.Point(10, 49);
			this.preferredEndLabel.Text = "Preferred End:";
			this.preferredEndLabel.Name = "preferredEndLabel";
			this.preferredEndLabel.TabIndex = 2;
			// 
			// preferredEndCombo
			// 
			this.preferredEndCombo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectBindingSource, "PreferredEnd", true));
			this.preferredEndCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "PreferredEnd", true));
			this.preferredEndCombo.Location = new System.Drawing.Point(120, 46);
			this.preferredEndCombo.Size = new System.Drawing.Size(120, 21);
			this.preferredEndCombo.Name = "preferredEndCombo";
			this.preferredEndCombo.TabIndex = 3;
			// 
			// scheduledDatesGroupBox
			// 
			this.scheduledDatesGroupBox.Controls.Add(this.scheduledStartLabel);
			this.scheduledDatesGroupBox.Controls.Add(this.scheduledStartCombo);
			this.scheduledDatesGroupBox.Controls.Add(this.scheduledEndLabel);
			this.scheduledDatesGroupBox.Controls.Add(this.scheduledEndCombo);
			this.scheduledDatesGroupBox.Location = new System.Drawing.Point(400, 6);
			this.scheduledDatesGroupBox.Size = new System.Drawing.Size(390, 75);
			this.scheduledDatesGroupBox.TabStop = false;
			this.scheduledDatesGroupBox.Text = "Scheduled Dates";
			this.scheduledDatesGroupBox.Name = "scheduledDatesGroupBox";
			this.scheduledDatesGroupBox.TabIndex = 1;
			// 
			// scheduledStartLabel
			// 
			this.scheduledStartLabel.AutoSize = true;
			this.scheduledStartLabel.Location = new System.Drawing.Point(10, 23);
			this.scheduledStartLabel.Text = "Scheduled Start:";
			this.scheduledStartLabel.Name = "scheduledStartLabel";
			this.scheduledStartLabel.TabIndex = 0;
			// 
			// scheduledStartCombo
			// 
			this.scheduledStartCombo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectBindingSource, "ScheduledStart", true));
			this.scheduledStartCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "ScheduledStart", true));
			this.scheduledStartCombo.Location = new System.Drawing.Point(120, 20);
			this.scheduledStartCombo.Size = new System.Drawing.Size(120, 21);
			this.scheduledStartCombo.Name = "scheduledStartCombo";
			this.scheduledStartCombo.TabIndex = 1;
			// 
			// scheduledEndLabel
			// 
			this.scheduledEndLabel.AutoSize = true;
			this.scheduledEndLabel.Location = new System.Drawing.Point(10, 49);
			this.scheduledEndLabel.Text = "Scheduled End:";
			this.scheduledEndLabel.Name = "scheduledEndLabel";
			this.scheduledEndLabel.TabIndex = 2;
			// 
			// scheduledEndCombo
			// 
			this.scheduledEndCombo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectBindingSource, "ScheduledEnd", true));
			this.scheduledEndCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "ScheduledEnd", true));
			this.scheduledEndCombo.Location = new System.Drawing.Point(120, 46);
			this.scheduledEndCombo.Size = new System.Drawing.Size(120, 21);
			this.scheduledEndCombo.Name = "scheduledEndCombo";
			this.scheduledEndCombo.TabIndex = 3;
			// 
			// nextScheduledGroupBox
			// 
			this.nextScheduledGroupBox.Controls.Add(this.nextScheduledStartCombo);
			this.nextScheduledGroupBox.Controls.Add(this.setScheduledDateButton);
			this.nextScheduledGroupBox.Location = new System.Drawing.Point(6, 85);
			this.nextScheduledGroupBox.Size = new System.Drawing.Size(390, 50);
			this.nextScheduledGroupBox.TabStop = false;
			this.nextScheduledGroupBox.Text = "Next Scheduled Start";
			this.nextScheduledGroupBox.Name = "nextScheduledGroupBox";
			this.nextScheduledGroupBox.TabIndex = 2;
			// 
			// nextScheduledStartCombo
			// 
			this.nextScheduledStartCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "NextScheduledStart", true));
			this.nextScheduledStartCombo.Location = new System.Drawing.Point(120, 20);
			this.nextScheduledStartCombo.Size = new System.Drawing.Size(120, 21);
			this.nextScheduledStartCombo.Enabled = false;
			this.nextScheduledStartCombo.Name = "nextScheduledStartCombo";
			this.nextScheduledStartCombo.TabIndex = 0;
			// 
			// setScheduledDateButton
			// 
			this.setScheduledDateButton.Location = new System.Drawing.Point(250, 19);
			this.setScheduledDateButton.Size = new System.Drawing.Size(100, 23);
			this.setScheduledDateButton.Text = "Set Scheduled";
			this.setScheduledDateButton.UseVisualStyleBackColor = true;
			this.setScheduledDateButton.Name = "setScheduledDateButton";
			this.setScheduledDateButton.TabIndex = 1;
			this.setScheduledDateButton.Click += new System.EventHandler(this.setScheduledDateButton_Click);
			// 
			// milestonesGroupBox
			// 
			this.milestonesGroupBox.Controls.Add(this.reportingLabel);
			this.milestonesGroupBox.Controls.Add(this.reportingCombo);
			this.milestonesGroupBox.Controls.Add(this.reportingScheduleButton);
			this.milestonesGroupBox.Controls.Add(this.inventoryCountLabel);
			this.milestonesGroupBox.Controls.Add(this.inventoryCountCombo);
			this.milestonesGroupBox.Controls.Add(this.inventoryScheduleButton);
			this.milestonesGroupBox.Controls.Add(this.debtorsCirculationLabel);
			this.milestonesGroupBox.Controls.Add(this.debtorsCirculationCombo);
			this.milestonesGroupBox.Controls.Add(this.debtorsScheduleButton);
			this.milestonesGroupBox.Controls.Add(this.otherDate1Label);
			this.milestonesGroupBox.Controls.Add(this.otherDate1Combo);
			this.milestonesGroupBox.Controls.Add(this.otherDate2Label);
			this.milestonesGroupBox.Controls.Add(this.otherDate2Combo);
			this.milestonesGroupBox.Controls.Add(this.otherDate3Label);
			this.milestonesGroupBox.Controls.Add(this.otherDate3Combo);
			this.milestonesGroupBox.Controls.Add(this.otherDate4Label);
			this.milestonesGroupBox.Controls.Add(this.otherDate4Combo);
			this.milestonesGroupBox.Controls.Add(this.otherDate5Label);
			this.milestonesGroupBox.Controls.Add(this.otherDate5Combo);
			this.milestonesGroupBox.Controls.Add(this.otherDate6Label);
			this.milestonesGroupBox.Controls.Add(this.otherDate6Combo);
			this.milestonesGroupBox.Location = new System.Drawing.Point(6, 139);
			this.milestonesGroupBox.Size = new System.Drawing.Size(785, 130);
			this.milestonesGroupBox.TabStop = false;
			this.milestonesGroupBox.Text = "Milestones";
			this.milestonesGroupBox.Name = "milestonesGroupBox";
			this.milestonesGroupBox.TabIndex = 3;
			// 
			// reportingLabel
			// 
			this.reportingLabel.AutoSize = true;
			this.reportingLabel.Location = new System.Drawing.Point(10, 23);
			this.reportingLabel.Text = "Reporting:";
			this.reportingLabel.Name = "reportingLabel";
			this.reportingLabel.TabIndex = 0;
			// 
			// reportingCombo
			// 
			this.reportingCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "Reporting", true));
			this.reportingCombo.Location = new System.Drawing.Point(120, 20);
			this.reportingCombo.Size = new System.Drawing.Size(120, 21);
			this.reportingCombo.Name = "reportingCombo";
			this.reportingCombo.TabIndex = 1;
			// 
			// reportingScheduleButton
			// 
			this.reportingScheduleButton.Location = new System.Drawing.Point(250, 19);
			this.reportingScheduleButton.Size = new System.Drawing.Size(70, 23);
			this.reportingScheduleButton.Text = "Schedule";
			this.reportingScheduleButton.UseVisualStyleBackColor = true;
			this.reportingScheduleButton.Name = "reportingScheduleButton";
			this.reportingScheduleButton.TabIndex = 2;
			this.reportingScheduleButton.Click += new System.EventHandler(this.reportingScheduleButton_Click);
			// 
			// inventoryCountLabel
			// 
			this.inventoryCountLabel.AutoSize = true;
			this.inventoryCountLabel.Location = new System.Drawing.Point(10, 49);
			this.inventoryCountLabel.Text = "Inventory Count:";
			this.inventoryCountLabel.Name = "inventoryCountLabel";
			this.inventoryCountLabel.TabIndex = 3;
			// 
			// inventoryCountCombo
			// 
			this.inventoryCountCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "InventoryCount", true));
			this.inventoryCountCombo.Location = new System.Drawing.Point(120, 46);
			this.inventoryCountCombo.Size = new System.Drawing.Size(120, 21);
			this.inventoryCountCombo.Name = "inventoryCountCombo";
			this.inventoryCountCombo.TabIndex = 4;
			// 
			// inventoryScheduleButton
			// 
			this.inventoryScheduleButton.Location = new System.Drawing.Point(250, 45);
			this.inventoryScheduleButton.Size = new System.Drawing.Size(70, 23);
			this.inventoryScheduleButton.Text = "Schedule";
			this.inventoryScheduleButton.UseVisualStyleBackColor = true;
			this.inventoryScheduleButton.Name = "inventoryScheduleButton";
			this.inventoryScheduleButton.TabIndex = 5;
			this.inventoryScheduleButton.Click += new System.EventHandler(this.inventoryScheduleButton_Click);
			// 
			// debtorsCirculationLabel
			// 
			this.debtorsCirculationLabel.AutoSize = true;
			this.debtorsCirculationLabel.Location = new System.Drawing.Point(10, 75);
			this.debtorsCirculationLabel.Text = "Debtors Circulation:";
			this.debtorsCirculationLabel.Name = "debtorsCirculationLabel";
			this.debtorsCirculationLabel.TabIndex = 6;
			// 
			// debtorsCirculationCombo
			// 
			this.debtorsCirculationCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "DebtorsCirculation", true));
			this.debtorsCirculationCombo.Location = new System.Drawing.Point(120, 72);
			this.debtorsCirculationCombo.Size = new System.Drawing.Size(120, 21);
			this.debtorsCirculationCombo.Name = "debtorsCirculationCombo";
			this.debtorsCirculationCombo.TabIndex = 7;
			// 
			// debtorsScheduleButton
			// 
			this.debtorsScheduleButton.Location = new System.Drawing.Point(250, 71);
			this.debtorsScheduleButton.Size = new System.Drawing.Size(70, 23);
			this.debtorsScheduleButton.Text = "Schedule";
			this.debtorsScheduleButton.UseVisualStyleBackColor = true;
			this.debtorsScheduleButton.Name = "debtorsScheduleButton";
			this.debtorsScheduleButton.TabIndex = 8;
			this.debtorsScheduleButton.Click += new System.EventHandler(this.debtorsScheduleButton_Click);
			// 
			// otherDate1Label
			// 
			this.otherDate1Label.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "ProjectOtherDate1", true));
			this.otherDate1Label.Location = new System.Drawing.Point(335, 23);
			this.otherDate1Label.Size = new System.Drawing.Size(62, 13);
			this.otherDate1Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.otherDate1Label.Name = "otherDate1Label";
			this.otherDate1Label.TabIndex = 9;
			// 
			// otherDate1Combo
			// 
			this.otherDate1Combo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "OtherDate1", true));
			this.otherDate1Combo.Location = new System.Drawing.Point(400, 20);
			this.otherDate1Combo.Size = new System.Drawing.Size(110, 21);
			this.otherDate1Combo.Name = "otherDate1Combo";
			this.otherDate1Combo.TabIndex = 10;
			// 
			// otherDate2Label
			// 
			this.otherDate2Label.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "ProjectOtherDate2", true));
			this.otherDate2Label.Location = new System.Drawing.Point(335, 49);
			this.otherDate2Label.Size = new System.Drawing.Size(62, 13);
			this.otherDate2Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.otherDate2Label.Name = "otherDate2Label";
			this.otherDate2Label.TabIndex = 11;
			// 
			// otherDate2Combo
			// 
			this.otherDate2Combo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "OtherDate2", true));
			this.otherDate2Combo.Location = new System.Drawing.Point(400, 46);
			this.otherDate2Combo.Size = new System.Drawing.Size(110, 21);
			this.otherDate2Combo.Name = "otherDate2Combo";
			this.otherDate2Combo.TabIndex = 12;
			// 
			// otherDate3Label
			// 
			this.otherDate3Label.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "ProjectOtherDate3", true));
			this.otherDate3Label.Location = new System.Drawing.Point(335, 75);
			this.otherDate3Label.Size = new System.Drawing.Size(62, 13);
			this.otherDate3Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.otherDate3Label.Name = "otherDate3Label";
			this.otherDate3Label.TabIndex = 13;
			// 
			// otherDate3Combo
			// 
			this.otherDate3Combo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "OtherDate3", true));
			this.otherDate3Combo.Location = new System.Drawing.Point(400, 72);
			this.otherDate3Combo.Size = new System.Drawing.Size(110, 21);
			this.otherDate3Combo.Name = "otherDate3Combo";
			this.otherDate3Combo.TabIndex = 14;
			// 
			// otherDate4Label
			// 
			this.otherDate4Label.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "ProjectOtherDate4", true));
			this.otherDate4Label.Location = new System.Drawing.Point(535, 23);
			this.otherDate4Label.Size = new System.Drawing.Size(62, 13);
			this.otherDate4Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.otherDate4Label.Name = "otherDate4Label";
			this.otherDate4Label.TabIndex = 15;
			// 
			// otherDate4Combo
			// 
			this.otherDate4Combo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "OtherDate4", true));
			this.otherDate4Combo.Location = new System.Drawing.Point(600, 20);
			this.otherDate4Combo.Size = new System.Drawing.Size(110, 21);
			this.otherDate4Combo.Name = "otherDate4Combo";
			this.otherDate4Combo.TabIndex = 16;
			// 
			// otherDate5Label
			// 
			this.otherDate5Label.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "ProjectOtherDate5", true));
			this.otherDate5Label.Location = new System.Drawing.Point(535, 49);
			this.otherDate5Label.Size = new System.Drawing.Size(62, 13);
			this.otherDate5Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.otherDate5Label.Name = "otherDate5Label";
			this.otherDate5Label.TabIndex = 17;
			// 
			// otherDate5Combo
			// 
			this.otherDate5Combo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "OtherDate5", true));
			this.otherDate5Combo.Location = new System.Drawing.Point(600, 46);
			this.otherDate5Combo.Size = new System.Drawing.Size(110, 21);
			this.otherDate5Combo.Name = "otherDate5Combo";
			this.otherDate5Combo.TabIndex = 18;
			// 
			// otherDate6Label
			// 
			this.otherDate6Label.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "ProjectOtherDate6", true));
			this.otherDate6Label.Location = new System.Drawing.Point(535, 75);
			this.otherDate6Label.Size = new System.Drawing.Size(62, 13);
			this.otherDate6Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.otherDate6Label.Name = "otherDate6Label";
			this.otherDate6Label.TabIndex = 19;
			// 
			// otherDate6Combo
			// 
			this.otherDate6Combo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.projectBindingSource, "OtherDate6", true));
			this.otherDate6Combo.Location = new System.Drawing.Point(600, 72);
			this.otherDate6Combo.Size = new System.Drawing.Size(110, 21);
			this.otherDate6Combo.Name = "otherDate6Combo";
			this.otherDate6Combo.TabIndex = 20;
		}

		/// <summary>
		/// Sets up the Budget, Invoices and Contact tabs; called from InitializeComponent in order.
		/// </summary>
		private void InitializeComponentPart4()
		{
			// 
			// budgetTab
			// 
			this.budgetTab.Controls.Add(this.budgetGroupBox);
			this.budgetTab.Location = new System.Drawing.Point(4, 22);
			this.budgetTab.Padding = new System.Windows.Forms.Padding(3);
			this.budgetTab.Size = new System.Drawing.Size(797, 331);
			this.budgetTab.Text = "Budget";
			this.budgetTab.UseVisualStyleBackColor = true;
			this.budgetTab.Name = "budgetTab";
			this.budgetTab.TabIndex = 2;
			// 
			// budgetGroupBox
			// 
			this.budgetGroupBox.Controls.Add(this.estimatedHoursLabel);
			this.budgetGroupBox.Controls.Add(this.estimatedHoursTextBox);
			this.budgetGroupBox.Controls.Add(this.scheduledHoursLabel);
			this.budgetGroupBox.Controls.Add(this.scheduledHoursTextBox);
			this.budgetGroupBox.Controls.Add(this.priorHoursLabel);
			this.budgetGroupBox.Controls.Add(this.priorHoursTextBox);
			this.budgetGroupBox.Controls.Add(this.estimatedFeeLabel);
			this.budgetGroupBox.Controls.Add(this.estimatedFeeTextBox);
			this.budgetGroupBox.Controls.Add(this.scheduledFeeLabel);
			this.budgetGroupBox.Controls.Add(this.scheduledFeeTextBox);
			this.budgetGroupBox.Controls.Add(this.priorFeeLabel);
			this.budgetGroupBox.Controls.Add(this.priorFeeTextBox);
			this.budgetGroupBox.Location = new System.Drawing.Point(6, 6);
			this.budgetGroupBox.Size = new System.Drawing.Size(785, 100);
			this.budgetGroupBox.TabStop = false;
			this.budgetGroupBox.Text = "Budget";
			this.budgetGroupBox.Name = "budgetGroupBox";
			this.budgetGroupBox.TabIndex = 0;
			// 
			// estimatedHoursLabel
			// 
			this.estimatedHoursLabel.AutoSize = true;
			this.estimatedHoursLabel.Location = new System.Drawing.Point(10, 23);
			this.estimatedHoursLabel.Text = "Estimated Hours:";
			this.estimatedHoursLabel.Name = "estimatedHoursLabel";
			this.estimatedHoursLabel.TabIndex = 0;
			// 
			// estimatedHoursTextBox
			// 
			this.estimatedHoursTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectBindingSource, "EstimatedHours", true));
			this.estimatedHoursTextBox.Location = new System.Drawing.Point(120, 20);
			this.estimatedHoursTextBox.Size = new System.Drawing.Size(120, 20);
			this.estimatedHoursTextBox.Name = "estimatedHoursTextBox";
			this.estimatedHoursTextBox.TabIndex = 1;
			this.estimatedHoursTextBox.Click += new System.EventHandler(this.estimatedHoursTextBox_Click);
			// 
			// scheduledHoursLabel
			// 
			this.scheduledHoursLabel.AutoSize = true;
			this.scheduledHoursLabel.Location = new System.Drawing.Point(10, 49);
			this.scheduledHoursLabel.Text = "Scheduled Hours:";
			this.scheduledHoursLabel.Name = "scheduledHoursLabel";
			this.scheduledHoursLabel.TabIndex = 2;
			// 
			// scheduledHoursTextBox
			// 
			this.scheduledHoursTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectBindingSource, "ScheduledHours", true));
			this.scheduledHoursTextBox.Location = new System.Drawing.Point(120, 46);
			this.scheduledHoursTextBox.Size = new System.Drawing.Size(120, 20);
			this.scheduledHoursTextBox.ReadOnly = true;
			this.scheduledHoursTextBox.Name = "scheduledHoursTextBox";
			this.scheduledHoursTextBox.TabIndex = 3;
			// 
			// priorHoursLabel
			// 
			this.priorHoursLabel.AutoSize = true;
			this.priorHoursLabel.Location = new System.Drawing.Point(10, 75);
			this.priorHoursLabel.Text = "Prior Hours:";
			this.priorHoursLabel.Name = "priorHoursLabel";
			this.priorHoursLabel.TabIndex = 4;
			// 
			// priorHoursTextBox
			// 
			this.priorHoursTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectBindingSource, "PriorHours", true));
			this.priorHoursTextBox.Location = new System.Drawing.Point(120, 72);
			this.priorHoursTextBox.Size = new System.Drawing.Size(120, 20);
			this.priorHoursTextBox.Name = "priorHoursTextBox";
			this.priorHoursTextBox.TabIndex = 5;
			this.priorHoursTextBox.Click += new System.EventHandler(this.priorHoursTextBox_Click);
			// 
			// estimatedFeeLabel
			// 
			this.estimatedFeeLabel.AutoSize = true;
			this.estimatedFeeLabel.Location = new System.Drawing.Point(300, 23);
			this.estimatedFeeLabel.Text = "Estimated Fee:";
			this.estimatedFeeLabel.Name = "estimatedFeeLabel";
			this.estimatedFeeLabel.TabIndex = 6;
			// 
			// estimatedFeeTextBox
			// 
			this.estimatedFeeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectBindingSource, "EstimatedFee", true));
			this.estimatedFeeTextBox.Location = new System.Drawing.Point(410, 20);
			this.estimatedFeeTextBox.Size = new System.Drawing.Size(120, 20);
			this.estimatedFeeTextBox.Name = "estimatedFeeTextBox";
			this.estimatedFeeTextBox.TabIndex = 7;
			this.estimatedFeeTextBox.Click += new System.EventHandler(this.estimatedFeeTextBox_Click);
			// 
			// scheduledFeeLabel
			// 
			this.scheduledFeeLabel.AutoSize = true;
			this.scheduledFeeLabel.Location = new System.Drawing.Point(300, 49);
			this.scheduledFeeLabel.Text = "Scheduled Fee:";
			this.scheduledFeeLabel.Name = "scheduledFeeLabel";
			this.scheduledFeeLabel.TabIndex = 8;
			// 
			// scheduledFeeTextBox
			// 
			this.scheduledFeeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectBindingSource, "ScheduledFee", true));
			this.scheduledFeeTextBox.Location = new System.Drawing.Point(410, 46);
			this.scheduledFeeTextBox.Size = new System.Drawing.Size(120, 20);
			this.scheduledFeeTextBox.ReadOnly = true;
			this.scheduledFeeTextBox.Name = "scheduledFeeTextBox";
			this.scheduledFeeTextBox.TabIndex = 9;
			// 
			// priorFeeLabel
			// 
			this.priorFeeLabel.AutoSize = true;
			this.priorFeeLabel.Location = new System.Drawing.Point(300, 75);
			this.priorFeeLabel.Text = "Prior Fee:";
			this.priorFeeLabel.Name = "priorFeeLabel";
			this.priorFeeLabel.TabIndex = 10;
			// 
			// priorFeeTextBox
			// 
			this.priorFeeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectBindingSource, "PriorFee", true));
			this.priorFeeTextBox.Location = new System.Drawing.Point(410, 72);
			this.priorFeeTextBox.Size = new System.Drawing.Size(120, 20);
			this.priorFeeTextBox.Name = "priorFeeTextBox";
			this.priorFeeTextBox.TabIndex = 11;
			this.priorFeeTextBox.Click += new System.EventHandler(this.priorFeeTextBox_Click);
			// 
			// invoicesTab
			// 
			this.invoicesTab.Controls.Add(this.projectInvoicesGrid);
			this.invoicesTab.Controls.Add(this.addInvoiceButton);
			this.invoicesTab.Controls.Add(this.removeInvoiceButton);
			this.invoicesTab.Controls.Add(this.invoiceTotalLabel);
			this.invoicesTab.Controls.Add(this.invoiceTotalTextBox);
			this.invoicesTab.Location = new System.Drawing.Point(4, 22);
			this.invoicesTab.Padding = new System.Windows.Forms.Padding(3);
			this.invoicesTab.Size = new System.Drawing.Size(797, 331);
			this.invoicesTab.Text = "Invoices";
			this.invoicesTab.UseVisualStyleBackColor = true;
			this.invoicesTab.Name = "invoicesTab";
			this.invoicesTab.TabIndex = 3;
			// 
			// projectInvoicesGrid
			// 
			this.projectInvoicesGrid.DataSource = this.projectInvoicesBindingSource;
			this.projectInvoicesGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.projectInvoicesGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.projectInvoicesGrid.Location = new System.Drawing.Point(6, 6);
			this.projectInvoicesGrid.Size = new System.Drawing.Size(785, 285);
			this.projectInvoicesGrid.Name = "projectInvoicesGrid";
			this.projectInvoicesGrid.TabIndex = 0;
			this.projectInvoicesGrid.DoubleClick += new System.EventHandler(this.projectInvoicesGrid_DoubleClick);
			// 
			// addInvoiceButton
			// 
			this.addInvoiceButton.Location = new System.Drawing.Point(6, 297);
			this.addInvoiceButton.Size = new System.Drawing.Size(75, 23);
			this.addInvoiceButton.Text = "Add";
			this.addInvoiceButton.UseVisualStyleBackColor = true;
			this.addInvoiceButton.Name = "addInvoiceButton";
			this.addInvoiceButton.TabIndex = 1;
			this.addInvoiceButton.Click += new System.EventHandler(this.addInvoiceButton_Click);
			// 
			// removeInvoiceButton
			// 
			this.removeInvoiceButton.Location = new System.Drawing.Point(87, 297);
			this.removeInvoiceButton.Size = new System.Drawing.Size(75, 23);
			this.removeInvoiceButton.Text = "Remove";
			this.removeInvoiceButton.UseVisualStyleBackColor = true;
			this.removeInvoiceButton.Name = "removeInvoiceButton";
			this.removeInvoiceButton.TabIndex = 2;
			this.removeInvoiceButton.Click += new System.EventHandler(this.removeInvoiceButton_Click);
			// 
			// invoiceTotalLabel
			// 
			this.invoiceTotalLabel.AutoSize = true;
			this.invoiceTotalLabel.Location = new System.Drawing.Point(560, 300);
			this.invoiceTotalLabel.Text = "Total:";
			this.invoiceTotalLabel.Name = "invoiceTotalLabel";
			this.invoiceTotalLabel.TabIndex = 3;
			// 
			// invoiceTotalTextBox
			// 
			this.invoiceTotalTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectBindingSource, "InvoiceTotal", true));
			this.invoiceTotalTextBox.Location = new System.Drawing.Point(610, 297);
			this.invoiceTotalTextBox.Size = new System.Drawing.Size(180, 20);
			this.invoiceTotalTextBox.ReadOnly = true;
			this.invoiceTotalTextBox.Name = "invoiceTotalTextBox";
			this.invoiceTotalTextBox.TabIndex = 4;
			// 
			// contactTab
			// 
			this.contactTab.Controls.Add(this.contactGroupBox);
			this.contactTab.Controls.Add(this.phoneGroupBox);
			this.contactTab.Controls.Add(this.notesGroupBox);
			this.contactTab.Location = new System.Drawing.Point(4, 22);
			this.contactTab.Padding = new System.Windows.Forms.Padding(3);
			this.contactTab.Size = new System.Drawing.Size(797, 331);
			this.contactTab.Text = "Contact";
			this.contactTab.UseVisualStyleBackColor = true;
			this.contactTab.Name = "contactTab";
			this.contactTab.TabIndex = 4;
			// 
			// contactGroupBox
			// 
			this.contactGroupBox.Controls.Add(this.firstNameLabel);
			this.contactGroupBox.Controls.Add(this.firstNameTextBox);
			this.contactGroupBox.Controls.Add(this.label1);
			this.contactGroupBox.Controls.Add(this.lastNameTextBox);
			this.contactGroupBox.Location = new System.Drawing.Point(6, 6);
			this.contactGroupBox.Size = new System.Drawing.Size(390, 75);
			this.contactGroupBox.TabStop = false;
			this.contactGroupBox.Text = "Contact";
			this.contactGroupBox.Name = "contactGroupBox";
			this.contactGroupBox.TabIndex = 0;
			// 
			// firstNameLabel
			// 
			this.firstNameLabel.AutoSize = true;
			this.firstNameLabel.Location = new System.Drawing.Point(10, 23);
			this.firstNameLabel.Text = "First Name:";
			this.firstNameLabel.Name = "firstNameLabel";
			this.firstNameLabel.TabIndex = 0;
			// 
			// firstNameTextBox
			// 
			this.firstNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectBindingSource, "ContactFirstName", true));
			this.firstNameTextBox.Location = new System.Drawing.Point(100, 20);
			this.firstNameTextBox.Size = new System.Drawing.Size(280, 20);
			this.firstNameTextBox.Name = "firstNameTextBox";
			this.firstNameTextBox.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 49);
			this.label1.Text = "Last Name:";
			this.label1.Name = "label1";
			this.label1.TabIndex = 2;
			// 
			// lastNameTextBox
			// 
			this.lastNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectBindingSource, "ContactLastName", true));
			this.lastNameTextBox.Location = new System.Drawing.Point(100, 46);
			this.lastNameTextBox.Size = new System.Drawing.Size(280, 20);
			this.lastNameTextBox.Name = "lastNameTextBox";
			this.lastNameTextBox.TabIndex = 3;
			// 
			// phoneGroupBox
			// 
			this.phoneGroupBox.Controls.Add(this.phoneLabel);
			this.phoneGroupBox.Controls.Add(this.phoneTextBox);
			this.phoneGroupBox.Controls.Add(this.faxLabel);
			this.phoneGroupBox.Controls.Add(this.faxTextBox);
			this.phoneGroupBox.Controls.Add(this.mobileLabel);
			this.phoneGroupBox.Controls.Add(this.mobileTextBox);
			this.phoneGroupBox.Controls.Add(this.emailLabel);
			this.phoneGroupBox.Controls.Add(this.emailtextBox);
			this.phoneGroupBox.Location = new System.Drawing.Point(400, 6);
			this.phoneGroupBox.Size = new System.Drawing.Size(390, 127);
			this.phoneGroupBox.TabStop = false;
			this.phoneGroupBox.Text = "Phone";
			this.phoneGroupBox.Name = "phoneGroupBox";
			this.phoneGroupBox.TabIndex = 1;
			// 
			// phoneLabel
			// 
			this.phoneLabel.AutoSize = true;
			this.phoneLabel.Location = new System.Drawing.Point(10, 23);
			this.phoneLabel.Text = "Phone:";
			this.phoneLabel.Name = "phoneLabel";
			this.phoneLabel.TabIndex = 0;
			// 
			// phoneTextBox
			// 
			this.phoneTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectBindingSource, "ContactPhone", true));
			this.phoneTextBox.Location = new System.Drawing.Point(100, 20);
			this.phoneTextBox.Size = new System.Drawing.Size(280, 20);
			this.phoneTextBox.Name = "phoneTextBox";
			this.phoneTextBox.TabIndex = 1;
			// 
			// faxLabel
			// 
			this.faxLabel.AutoSize = true;
			this.faxLabel.Location = new System.Drawing.Point(10, 49);
			this.faxLabel.Text = "Fax:";
			this.faxLabel.Name = "faxLabel";
			this.faxLabel.TabIndex = 2;
			// 
			// faxTextBox
			// 
			this.faxTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectBindingSource, "ContactFax", true));
			this.faxTextBox.Location = new System.Drawing.Point(100, 46);
			this.faxTextBox.Size = new System.Drawing.Size(280, 20);
			this.faxTextBox.Name = "faxTextBox";
			this.faxTextBox.TabIndex = 3;
			// 
			// mobileLabel
			// 
			this.mobileLabel.AutoSize = true;
			this.mobileLabel.Location = new System.Drawing.Point(10, 75);
			this.mobileLabel.Text = "Mobile:";
			this.mobileLabel.Name = "mobileLabel";
			this.mobileLabel.TabIndex = 4;
			// 
			// mobileTextBox
			// 
			this.mobileTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectBindingSource, "ContactMobile", true));
			this.mobileTextBox.Location = new System.Drawing.Point(100, 72);
			this.mobileTextBox.Size = new System.Drawing.Size(280, 20);
			this.mobileTextBox.Name = "mobileTextBox";
			this.mobileTextBox.TabIndex = 5;
			// 
			// emailLabel
			// 
			this.emailLabel.AutoSize = true;
			this.emailLabel.Location = new System.Drawing.Point(10, 101);
			this.emailLabel.Text = "Email:";
			this.emailLabel.Name = "emailLabel";
			this.emailLabel.TabIndex = 6;
			// 
			// emailtextBox
			// 
			this.emailtextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectBindingSource, "ContactEmail", true));
			this.emailtextBox.Location = new System.Drawing.Point(100, 98);
			this.emailtextBox.Size = new System.Drawing.Size(280, 20);
			this.emailtextBox.Name = "emailtextBox";
			this.emailtextBox.TabIndex = 7;
			// 
			// notesGroupBox
			// 
			this.notesGroupBox.Controls.Add(this.notesTextBox);
			this.notesGroupBox.Location = new System.Drawing.Point(6, 137);
			this.notesGroupBox.Size = new System.Drawing.Size(785, 160);
			this.notesGroupBox.TabStop = false;
			this.notesGroupBox.Text = "Notes";
			this.notesGroupBox.Name = "notesGroupBox";
			this.notesGroupBox.TabIndex = 2;
			// 
			// notesTextBox
			// 
			this.notesTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.projectBindingSource, "ContactNotes", true));
			this.notesTextBox.Location = new System.Drawing.Point(10, 20);
			this.notesTextBox.Size = new System.Drawing.Size(765, 130);
			this.notesTextBox.Multiline = true;
			this.notesTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.notesTextBox.Name = "notesTextBox";
			this.notesTextBox.TabIndex = 0;
		}

		/// <summary>
		/// Sets up the Resources, Project Log and History tabs; called from InitializeComponent in order.
		/// </summary>
		private void InitializeComponentPart5()
		{
			// 
			// resourcesTab
			// 
			this.resourcesTab.Controls.Add(this.resourceGrid);
			this.resourcesTab.Controls.Add(this.timeCombo);
			this.resourcesTab.Controls.Add(this.resourceDropDown);
			this.resourcesTab.Controls.Add(this.scheduleButton);
			this.resourcesTab.Controls.Add(this.removeButton);
			this.resourcesTab.Controls.Add(this.notifyResourcesButton);
			this.resourcesTab.Location = new System.Drawing.Point(4, 22);
			this.resourcesTab.Padding = new System.Windows.Forms.Padding(3);
			this.resourcesTab.Size = new System.Drawing.Size(797, 331);
			this.resourcesTab.Text = "Resources";
			this.resourcesTab.UseVisualStyleBackColor = true;
			this.resourcesTab.Name = "resourcesTab";
			this.resourcesTab.TabIndex = 5;
			// 
			// resourceGrid
			// 
			this.resourceGrid.DataSource = this.resourcesBindingSource;
			// Updates allowed: a resource's RequiresEmail is ticked here for the notice e-mail.
			this.resourceGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
			this.resourceGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.resourceGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.resourceGrid.Location = new System.Drawing.Point(6, 6);
			this.resourceGrid.Size = new System.Drawing.Size(785, 285);
			this.resourceGrid.Name = "resourceGrid";
			this.resourceGrid.TabIndex = 0;
			this.resourceGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.resourceGrid_InitializeLayout);
			this.resourceGrid.DoubleClick += new System.EventHandler(this.resourceGrid_DoubleClick);
			// 
			// timeCombo
			// 
			this.timeCombo.DataSource = this.timeBindingSource;
			this.timeCombo.ValueMember = "Key";
			this.timeCombo.DisplayMember = "Value";
			this.timeCombo.Location = new System.Drawing.Point(0, 0);
			this.timeCombo.Size = new System.Drawing.Size(100, 21);
			this.timeCombo.Visible = false;
			this.timeCombo.Name = "timeCombo";
			this.timeCombo.TabIndex = 1;
			// 
			// resourceDropDown
			// 
			this.resourceDropDown.DataSource = this.resourceBindingSource;
			this.resourceDropDown.ValueMember = "Id";
			this.resourceDropDown.DisplayMember = "Name";
			this.resourceDropDown.Visible = false;
			this.resourceDropDown.Name = "resourceDropDown";
			this.resourceDropDown.TabIndex = 2;
			// 
			// scheduleButton
			// 
			this.scheduleButton.Location = new System.Drawing.Point(6, 297);
			this.scheduleButton.Size = new System.Drawing.Size(75, 23);
			this.scheduleButton.Text = "Add";
			this.scheduleButton.UseVisualStyleBackColor = true;
			this.scheduleButton.Name = "scheduleButton";
			this.scheduleButton.TabIndex = 3;
			this.scheduleButton.Click += new System.EventHandler(this.scheduleButton_Click);
			// 
			// removeButton
			// 
			this.removeButton.Location = new System.Drawing.Point(87, 297);
			this.removeButton.Size = new System.Drawing.Size(75, 23);
			this.removeButton.Text = "Remove";
			this.removeButton.UseVisualStyleBackColor = true;
			this.removeButton.Name = "removeButton";
			this.removeButton.TabIndex = 4;
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// notifyResourcesButton
			// 
			this.notifyResourcesButton.Location = new System.Drawing.Point(660, 297);
			this.notifyResourcesButton.Size = new System.Drawing.Size(130, 23);
			this.notifyResourcesButton.Text = "Email Resources";
			this.notifyResourcesButton.UseVisualStyleBackColor = true;
			this.notifyResourcesButton.Name = "notifyResourcesButton";
			this.notifyResourcesButton.TabIndex = 5;
			this.notifyResourcesButton.Click += new System.EventHandler(this.notifyResourcesButton_Click);
			// 
			// projectLogTab
			// 
			this.projectLogTab.Controls.Add(this.projectLogGrid);
			this.projectLogTab.Controls.Add(this.addProjectLogButton);
			this.projectLogTab.Controls.Add(this.removeProjectLogButton);
			this.projectLogTab.Location = new System.Drawing.Point(4, 22);
			this.projectLogTab.Padding = new System.Windows.Forms.Padding(3);
			this.projectLogTab.Size = new System.Drawing.Size(797, 331);
			this.projectLogTab.Text = "Project Log";
			this.projectLogTab.UseVisualStyleBackColor = true;
			this.projectLogTab.Name = "projectLogTab";
			this.projectLogTab.TabIndex = 6;
			// 
			// projectLogGrid
			// 
			this.projectLogGrid.DataSource = this.projectLogsBindingSource;
			this.projectLogGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.projectLogGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.projectLogGrid.Location = new System.Drawing.Point(6, 6);
			this.projectLogGrid.Size = new System.Drawing.Size(785, 285);
			this.projectLogGrid.Name = "projectLogGrid";
			this.projectLogGrid.TabIndex = 0;
			this.projectLogGrid.DoubleClick += new System.EventHandler(this.projectLogGrid_DoubleClick);
			// 
			// addProjectLogButton
			// 
			this.addProjectLogButton.Location = new System.Drawing.Point(6, 297);
			this.addProjectLogButton.Size = new System.Drawing.Size(75, 23);
			this.addProjectLogButton.Text = "Add";
			this.addProjectLogButton.UseVisualStyleBackColor = true;
			this.addProjectLogButton.Name = "addProjectLogButton";
			this.addProjectLogButton.TabIndex = 1;
			this.addProjectLogButton.Click += new System.EventHandler(this.addProjectLogButton_Click);
			// 
			// removeProjectLogButton
			// 
			this.removeProjectLogButton.Location = new System.Drawing.Point(87, 297);
			this.removeProjectLogButton.Size = new System.Drawing.Size(75, 23);
			this.removeProjectLogButton.Text = "Remove";
			this.removeProjectLogButton.UseVisualStyleBackColor = true;
			this.removeProjectLogButton.Name = "removeProjectLogButton";
			this.removeProjectLogButton.TabIndex = 2;
			this.removeProjectLogButton.Click += new System.EventHandler(this.removeProjectLogButton_Click);
			// 
			// projectHistoryTab
			// 
			this.projectHistoryTab.Controls.Add(this.projectHistoryGrid);
			this.projectHistoryTab.Location = new System.Drawing.Point(4, 22);
			this.projectHistoryTab.Padding = new System.Windows.Forms.Padding(3);
			this.projectHistoryTab.Size = new System.Drawing.Size(797, 331);
			this.projectHistoryTab.Text = "History";
			this.projectHistoryTab.UseVisualStyleBackColor = true;
			this.projectHistoryTab.Name = "projectHistoryTab";
			this.projectHistoryTab.TabIndex = 7;
		}
	}
}
