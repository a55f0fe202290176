/*
 * Creates the form's controls, opens their initialization and suspends layout, then calls five
 * further setup methods in order.
 */
using System.Windows.Forms;
using System.ComponentModel;

using Csla.Windows;

using EltaRia.WindowsControls;

namespace EltaRia.WindowsUI
{
	public partial class ProjectEditForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox projectHistoryGroupBox;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			this.invoiceTypeCombo = new EltaRiaUltraCombo();
			this.invoiceTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.projectMilestoneCombo = new EltaRiaUltraCombo();
			this.projectMilestoneBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.projectTypeGridCombo = new EltaRiaUltraCombo();
			this.projectTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.projectStatusGridCombo = new EltaRiaUltraCombo();
			this.projectStatusListBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.projectEditTabControl = new System.Windows.Forms.TabControl();
			this.detailsTab = new System.Windows.Forms.TabPage();
			this.detailsGroupBox = new System.Windows.Forms.GroupBox();
			this.partnerCombo = new EltaRiaUltraCombo();
			this.projectBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.partnerBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.newEngagementPartnerButton = new System.Windows.Forms.Button();
			this.engagementPartnerLabel = new System.Windows.Forms.Label();
			this.newResourceButton = new System.Windows.Forms.Button();
			this.fiscalYearCombo = new EltaRiaUltraCalendarCombo();
			this.locationCombo = new EltaRiaCombo();
			this.locationBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.fiscalYearLabel = new System.Windows.Forms.Label();
			this.locationLabel = new System.Windows.Forms.Label();
			this.inChargeLabel = new System.Windows.Forms.Label();
			this.inChargeCombo = new EltaRiaUltraCombo();
			this.resourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.projectGroupBox = new System.Windows.Forms.GroupBox();
			this.milestoneDueDateCombo = new EltaRiaUltraCalendarCombo();
			this.milestoneStartDateCombo = new EltaRiaUltraCalendarCombo();
			this.milestoneLabel = new System.Windows.Forms.Label();
			this.milestoneCombo = new EltaRiaCombo();
			this.projectMilestoneListBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.completeDateCombo = new EltaRiaUltraCalendarCombo();
			this.newProjectTypeButton = new System.Windows.Forms.Button();
			this.isCompleteCheckBox = new System.Windows.Forms.CheckBox();
			this.statusLabel = new System.Windows.Forms.Label();
			this.assignmentTypeCombo = new EltaRiaCombo();
			this.statusCombo = new EltaRiaCombo();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.nameLabel = new System.Windows.Forms.Label();
			this.assignmentTypeLabel = new System.Windows.Forms.Label();
			this.clientGroupBox = new System.Windows.Forms.GroupBox();
			this.newClientButton = new System.Windows.Forms.Button();
			this.clientCombo = new EltaRiaUltraCombo();
			this.clientBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.notifyClientButton = new System.Windows.Forms.Button();
			this.clientLabel = new System.Windows.Forms.Label();
			this.datesTab = new System.Windows.Forms.TabPage();
			this.nextScheduledGroupBox = new System.Windows.Forms.GroupBox();
			this.setScheduledDateButton = new System.Windows.Forms.Button();
			this.nextScheduledStartCombo = new EltaRiaUltraCalendarCombo();
			this.preferredDatesGroupBox = new System.Windows.Forms.GroupBox();
			this.preferredStartCombo = new EltaRiaUltraCalendarCombo();
			this.preferredEndCombo = new EltaRiaUltraCalendarCombo();
			this.preferredStartLabel = new System.Windows.Forms.Label();
			this.preferredEndLabel = new System.Windows.Forms.Label();
			this.milestonesGroupBox = new System.Windows.Forms.GroupBox();
			this.debtorsScheduleButton = new System.Windows.Forms.Button();
			this.mainImageList = new System.Windows.Forms.ImageList(this.components);
			this.inventoryScheduleButton = new System.Windows.Forms.Button();
			this.reportingScheduleButton = new System.Windows.Forms.Button();
			this.otherDate6Label = new System.Windows.Forms.Label();
			this.practiceBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.otherDate5Label = new System.Windows.Forms.Label();
			this.otherDate4Label = new System.Windows.Forms.Label();
			this.otherDate3Label = new System.Windows.Forms.Label();
			this.otherDate2Label = new System.Windows.Forms.Label();
			this.otherDate1Label = new System.Windows.Forms.Label();
			this.otherDate4Combo = new EltaRiaUltraCalendarCombo();
			this.otherDate3Combo = new EltaRiaUltraCalendarCombo();
			this.otherDate6Combo = new EltaRiaUltraCalendarCombo();
			this.otherDate5Combo = new EltaRiaUltraCalendarCombo();
			this.otherDate2Combo = new EltaRiaUltraCalendarCombo();
			this.otherDate1Combo = new EltaRiaUltraCalendarCombo();
			this.debtorsCirculationCombo = new EltaRiaUltraCalendarCombo();
			this.debtorsCirculationLabel = new System.Windows.Forms.Label();
			this.reportingCombo = new EltaRiaUltraCalendarCombo();
			this.inventoryCountCombo = new EltaRiaUltraCalendarCombo();
			this.reportingLabel = new System.Windows.Forms.Label();
			this.inventoryCountLabel = new System.Windows.Forms.Label();
			this.scheduledDatesGroupBox = new System.Windows.Forms.GroupBox();
			this.scheduledStartCombo = new EltaRiaUltraCalendarCombo();
			this.scheduledEndCombo = new EltaRiaUltraCalendarCombo();
			this.scheduledStartLabel = new System.Windows.Forms.Label();
			this.scheduledEndLabel = new System.Windows.Forms.Label();
			this.budgetTab = new System.Windows.Forms.TabPage();
			this.budgetGroupBox = new System.Windows.Forms.GroupBox();
			this.estimatedFeeTextBox = new System.Windows.Forms.TextBox();
			this.scheduledFeeTextBox = new System.Windows.Forms.TextBox();
			this.priorFeeTextBox = new System.Windows.Forms.TextBox();
			this.scheduledHoursTextBox = new System.Windows.Forms.TextBox();
			this.estimatedHoursTextBox = new System.Windows.Forms.TextBox();
			this.priorHoursTextBox = new System.Windows.Forms.TextBox();
			this.scheduledHoursLabel = new System.Windows.Forms.Label();
			this.estimatedHoursLabel = new System.Windows.Forms.Label();
			this.scheduledFeeLabel = new System.Windows.Forms.Label();
			this.priorFeeLabel = new System.Windows.Forms.Label();
			this.estimatedFeeLabel = new System.Windows.Forms.Label();
			this.priorHoursLabel = new System.Windows.Forms.Label();
			this.invoicesTab = new System.Windows.Forms.TabPage();
			this.invoiceTotalLabel = new System.Windows.Forms.Label();
			this.invoiceTotalTextBox = new System.Windows.Forms.TextBox();
			this.removeInvoiceButton = new System.Windows.Forms.Button();
			this.addInvoiceButton = new System.Windows.Forms.Button();
			this.projectInvoicesGrid = new EltaRiaUltraGrid();
			this.projectInvoicesBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.contactTab = new System.Windows.Forms.TabPage();
			this.notesGroupBox = new System.Windows.Forms.GroupBox();
			this.notesTextBox = new System.Windows.Forms.TextBox();
			this.phoneGroupBox = new System.Windows.Forms.GroupBox();
			this.emailLabel = new System.Windows.Forms.Label();
			this.phoneTextBox = new System.Windows.Forms.TextBox();
			this.emailtextBox = new System.Windows.Forms.TextBox();
			this.phoneLabel = new System.Windows.Forms.Label();
			this.mobileLabel = new System.Windows.Forms.Label();
			this.faxTextBox = new System.Windows.Forms.TextBox();
			this.mobileTextBox = new System.Windows.Forms.TextBox();
			this.faxLabel = new System.Windows.Forms.Label();
			this.contactGroupBox = new System.Windows.Forms.GroupBox();
			this.lastNameTextBox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.firstNameTextBox = new System.Windows.Forms.TextBox();
			this.firstNameLabel = new System.Windows.Forms.Label();
			this.resourcesTab = new System.Windows.Forms.TabPage();
			this.timeCombo = new EltaRiaUltraCombo();
			this.timeBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.notifyResourcesButton = new System.Windows.Forms.Button();
			this.removeButton = new System.Windows.Forms.Button();
			this.scheduleButton = new System.Windows.Forms.Button();
			this.resourceDropDown = new EltaRiaUltraDropDown();
			this.resourceGrid = new EltaRiaUltraGrid();
			this.resourcesBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.projectLogTab = new System.Windows.Forms.TabPage();
			this.removeProjectLogButton = new System.Windows.Forms.Button();
			this.addProjectLogButton = new System.Windows.Forms.Button();
			this.projectLogGrid = new EltaRiaUltraGrid();
			this.projectLogsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.projectHistoryTab = new System.Windows.Forms.TabPage();
			this.projectHistoryGrid = new EltaRiaUltraGrid();
			this.projectHistoryBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.applyButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.projectErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.projectReportButton = new System.Windows.Forms.Button();
			this.projectBindingSourceRefresh = new Csla.Windows.BindingSourceRefresh(this.components);
			this.projectReadWriteAuthorization = new Csla.Windows.ReadWriteAuthorization(this.components);
			this.deleteButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.invoiceTypeCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.invoiceTypeBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.projectMilestoneCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.projectMilestoneBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.projectTypeGridCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.projectTypeBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.projectStatusGridCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.projectStatusListBindingSource)).BeginInit();
			this.projectEditTabControl.SuspendLayout();
			this.detailsTab.SuspendLayout();
			this.detailsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.partnerCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.projectBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.partnerBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fiscalYearCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.locationBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.inChargeCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceBindingSource)).BeginInit();
			this.projectGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.milestoneDueDateCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.milestoneStartDateCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.projectMilestoneListBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.completeDateCombo)).BeginInit();
			this.clientGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.clientCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.clientBindingSource)).BeginInit();
			this.datesTab.SuspendLayout();
			this.nextScheduledGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nextScheduledStartCombo)).BeginInit();
			this.preferredDatesGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.preferredStartCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.preferredEndCombo)).BeginInit();
			this.milestonesGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.practiceBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.otherDate4Combo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.otherDate3Combo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.otherDate6Combo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.otherDate5Combo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.otherDate2Combo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.otherDate1Combo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.debtorsCirculationCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reportingCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.inventoryCountCombo)).BeginInit();
			this.scheduledDatesGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.scheduledStartCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.scheduledEndCombo)).BeginInit();
			this.budgetTab.SuspendLayout();
			this.budgetGroupBox.SuspendLayout();
			this.invoicesTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.projectInvoicesGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.projectInvoicesBindingSource)).BeginInit();
			this.contactTab.SuspendLayout();
			this.notesGroupBox.SuspendLayout();
			this.phoneGroupBox.SuspendLayout();
			this.contactGroupBox.SuspendLayout();
			this.resourcesTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.timeCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timeBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceDropDown)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resourcesBindingSource)).BeginInit();
			this.projectLogTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.projectLogGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.projectLogsBindingSource)).BeginInit();
			this.projectHistoryTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.projectHistoryGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.projectHistoryBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.projectErrorProvider)).BeginInit();
			this.SuspendLayout();
			this.InitializeComponentPart2();
			this.InitializeComponentPart3();
			this.InitializeComponentPart4();
			this.InitializeComponentPart5();
			this.InitializeComponentPart6();
		}
	}
}
