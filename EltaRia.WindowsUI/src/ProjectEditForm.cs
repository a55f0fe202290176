/*
 * Declares the controls, tab pages, binding sources and CSLA data-binding helpers that make up a
 * tabbed form for editing a project, along with the business object being edited. The only
 * behaviour here is disposal: when the form is disposed explicitly, it releases the shared
 * component container first and then lets the base form release its own resources. The tabs cover
 * details, log, resources, contact, budget, dates, invoices and history.
 */
using System.ComponentModel;
using System.Windows.Forms;
using EltaRia.Settings;
using EltaRia.BusinessLayer;
using Csla.Windows;
using Csla.Collections;
using Infragistics.Win.UltraWinGrid;
using EltaRia.WindowsControls;
using EltaRia.Utility;

namespace EltaRia.WindowsUI
{
	public partial class ProjectEditForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Container for non-control components such as binding sources, providers and image lists,
		/// so they can be released together; it may be null, which Dispose checks for.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Hosts the tab pages below; each page groups one area of the project's data.
		/// </summary>
		private System.Windows.Forms.TabControl projectEditTabControl;
		private System.Windows.Forms.TabPage detailsTab;
		private System.Windows.Forms.TabPage projectLogTab;
		private System.Windows.Forms.TabPage resourcesTab;
		private System.Windows.Forms.TabPage contactTab;
		private System.Windows.Forms.TabPage budgetTab;
		private System.Windows.Forms.TabPage datesTab;
		private System.Windows.Forms.TabPage invoicesTab;
		/// <summary>
		/// The dialog buttons OK, Cancel, Apply and Close are separate fields, so each can carry
		/// its own handler and enabled state.
		/// </summary>
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button applyButton;
		private System.Windows.Forms.Button closeButton;

		private System.Windows.Forms.GroupBox projectGroupBox;
		private System.Windows.Forms.GroupBox clientGroupBox;

		/// <summary>
		/// Internal rather than private, so other types in the same assembly can reach the error
		/// provider and the two CSLA helpers below.
		/// </summary>
		internal System.Windows.Forms.ErrorProvider projectErrorProvider;
		/// <summary>
		/// CSLA helper that makes a BindingSource refresh bound controls after a bound value
		/// changes, so edits made by business rules show up in the UI.
		/// </summary>
		internal Csla.Windows.BindingSourceRefresh projectBindingSourceRefresh;
		/// <summary>
		/// CSLA extender that enables, disables or masks bound controls according to the read and
		/// write authorization rules of the bound business object.
		/// </summary>
		internal Csla.Windows.ReadWriteAuthorization projectReadWriteAuthorization;

		/// <summary>
		/// Separate binding sources for the project and for each lookup list, so every combo can
		/// bind to its own list while the selected value still binds through the project source.
		/// </summary>
		private System.Windows.Forms.BindingSource projectBindingSource;
		private System.Windows.Forms.BindingSource clientBindingSource;
		private System.Windows.Forms.BindingSource resourceBindingSource;
		private System.Windows.Forms.BindingSource locationBindingSource;
		private System.Windows.Forms.BindingSource projectTypeBindingSource;

		/// <summary>
		/// Binding sources for the resource and time lists and the invoice types, kept apart from
		/// the lookup sources above.
		/// </summary>
		private System.Windows.Forms.BindingSource resourcesBindingSource;
		private System.Windows.Forms.BindingSource timeBindingSource;
		private System.Windows.Forms.BindingSource invoiceTypeBindingSource;

		private System.Windows.Forms.GroupBox budgetGroupBox;

		private System.Windows.Forms.GroupBox detailsGroupBox;
		private System.Windows.Forms.Label preferredEndLabel;
		private System.Windows.Forms.GroupBox preferredDatesGroupBox;
		private System.Windows.Forms.GroupBox scheduledDatesGroupBox;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox lastNameTextBox;
		private System.Windows.Forms.Label firstNameLabel;
		private System.Windows.Forms.TextBox firstNameTextBox;
		private System.Windows.Forms.GroupBox contactGroupBox;
		private System.Windows.Forms.GroupBox phoneGroupBox;
		private System.Windows.Forms.Label phoneLabel;
		private System.Windows.Forms.TextBox phoneTextBox;
		private System.Windows.Forms.Label emailLabel;
		private System.Windows.Forms.TextBox emailtextBox;
		private System.Windows.Forms.Label mobileLabel;
		private System.Windows.Forms.TextBox faxTextBox;
		private System.Windows.Forms.TextBox mobileTextBox;
		private System.Windows.Forms.Label faxLabel;
		private System.Windows.Forms.Label scheduledStartLabel;
		private System.Windows.Forms.Label scheduledEndLabel;
		private System.Windows.Forms.Label debtorsCirculationLabel;
		private System.Windows.Forms.Label reportingLabel;
		private System.Windows.Forms.Label inventoryCountLabel;
		private System.Windows.Forms.Label fiscalYearLabel;
		private System.Windows.Forms.Label locationLabel;
		private System.Windows.Forms.Label assignmentTypeLabel;
		private System.Windows.Forms.Label inChargeLabel;
		private System.Windows.Forms.Label clientLabel;
		private System.Windows.Forms.Label scheduledHoursLabel;
		private System.Windows.Forms.Label estimatedHoursLabel;
		private System.Windows.Forms.Label scheduledFeeLabel;
		private System.Windows.Forms.Label priorFeeLabel;
		private System.Windows.Forms.Label estimatedFeeLabel;
		private System.Windows.Forms.Label priorHoursLabel;
		private System.Windows.Forms.Label otherDate4Label;
		private System.Windows.Forms.Label otherDate3Label;
		private System.Windows.Forms.Label otherDate2Label;
		private System.Windows.Forms.Label otherDate1Label;
		private System.Windows.Forms.Label otherDate6Label;
		private System.Windows.Forms.Label otherDate5Label;
		private System.Windows.Forms.Label invoiceTotalLabel;
		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.Label milestoneLabel;
		private System.Windows.Forms.Label engagementPartnerLabel;

		private System.Windows.Forms.TextBox scheduledHoursTextBox;
		private System.Windows.Forms.TextBox estimatedHoursTextBox;
		private System.Windows.Forms.TextBox priorHoursTextBox;
		private System.Windows.Forms.TextBox notesTextBox;
		private System.Windows.Forms.TextBox estimatedFeeTextBox;
		private System.Windows.Forms.TextBox scheduledFeeTextBox;
		private System.Windows.Forms.TextBox priorFeeTextBox;

		private System.Windows.Forms.GroupBox notesGroupBox;
		private System.Windows.Forms.GroupBox milestonesGroupBox;

		/// <summary>
		/// EltaRia wrappers around standard and Infragistics combos; the calendar variants are used
		/// for every date field on the form.
		/// </summary>
		private EltaRia.WindowsControls.EltaRiaCombo locationCombo;
		private EltaRia.WindowsControls.EltaRiaCombo assignmentTypeCombo;
		private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo fiscalYearCombo;
		private EltaRia.WindowsControls.EltaRiaUltraCombo inChargeCombo;
		private EltaRia.WindowsControls.EltaRiaUltraCombo clientCombo;
		private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo reportingCombo;
		private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo inventoryCountCombo;
		private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo debtorsCirculationCombo;
		private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo preferredEndCombo;
		private System.Windows.Forms.Label preferredStartLabel;
		private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo scheduledStartCombo;
		private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo scheduledEndCombo;
		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.Label nameLabel;
		private EltaRia.WindowsControls.EltaRiaUltraCombo timeCombo;

		/// <summary>
		/// Drop-down that a grid column can use as its value list; it is declared separately from
		/// the grid that shows it.
		/// </summary>
		private EltaRia.WindowsControls.EltaRiaUltraDropDown resourceDropDown;
		
		/// <summary>
		/// Grid of resources assigned to the project, paired with the schedule and remove buttons
		/// that follow.
		/// </summary>
		private EltaRia.WindowsControls.EltaRiaUltraGrid resourceGrid;
		private System.Windows.Forms.Button scheduleButton;
		private System.Windows.Forms.Button removeButton;

		/// <summary>
		/// Project log grid with its own add and remove buttons and a binding source declared next
		/// to them.
		/// </summary>
		private EltaRia.WindowsControls.EltaRiaUltraGrid projectLogGrid;
		private System.Windows.Forms.Button removeProjectLogButton;
		private System.Windows.Forms.Button addProjectLogButton;
		private System.Windows.Forms.BindingSource projectLogsBindingSource;
		private EltaRia.WindowsControls.EltaRiaUltraCombo projectMilestoneCombo;
		private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo otherDate4Combo;
		private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo otherDate3Combo;
		private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo otherDate6Combo;
		private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo otherDate5Combo;
		private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo otherDate2Combo;
		private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo otherDate1Combo;
		/// <summary>
		/// Lookup sources for milestones and practices; the new-resource, new-type and new-client
		/// buttons sit beside the combos they feed.
		/// </summary>
		private System.Windows.Forms.BindingSource projectMilestoneBindingSource;
		private System.Windows.Forms.BindingSource practiceBindingSource;
		private System.Windows.Forms.Button newResourceButton;
		private System.Windows.Forms.Button newProjectTypeButton;
		private System.Windows.Forms.Button newClientButton;
		private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo preferredStartCombo;

		/// <summary>
		/// Invoice grid, its add and remove buttons, its binding source, the invoice type combo and
		/// the read-only style total box form one group on the invoices tab.
		/// </summary>
		private EltaRia.WindowsControls.EltaRiaUltraGrid projectInvoicesGrid;
		private System.Windows.Forms.Button removeInvoiceButton;
		private System.Windows.Forms.Button addInvoiceButton;
		private System.Windows.Forms.BindingSource projectInvoicesBindingSource;
		private EltaRia.WindowsControls.EltaRiaUltraCombo invoiceTypeCombo;
		private System.Windows.Forms.TextBox invoiceTotalTextBox;
		private System.Windows.Forms.Button notifyResourcesButton;
		private System.Windows.Forms.Button notifyClientButton;
		private System.Windows.Forms.Button projectReportButton;
		private EltaRia.WindowsControls.EltaRiaCombo statusCombo;
		/// <summary>
		/// Completion flag and completion date are separate controls, so the date can be shown or
		/// edited independently of the checkbox.
		/// </summary>
		private System.Windows.Forms.CheckBox isCompleteCheckBox;
		private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo completeDateCombo;
		private System.Windows.Forms.Button reportingScheduleButton;
		private System.Windows.Forms.Button inventoryScheduleButton;
		private System.Windows.Forms.Button debtorsScheduleButton;
		private System.Windows.Forms.Button newEngagementPartnerButton;
		/// <summary>
		/// Group for choosing the next scheduled start and applying it through its button.
		/// </summary>
		private System.Windows.Forms.GroupBox nextScheduledGroupBox;
		private System.Windows.Forms.Button setScheduledDateButton;
		private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo nextScheduledStartCombo;
		private System.Windows.Forms.Button deleteButton;
		private EltaRia.WindowsControls.EltaRiaCombo milestoneCombo;
		private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo milestoneStartDateCombo;
		private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo milestoneDueDateCombo;
		/// <summary>
		/// History tab with a read-only style grid; the status and type grid combos are used as
		/// value lists inside grid columns.
		/// </summary>
		private System.Windows.Forms.TabPage projectHistoryTab;
		private EltaRia.WindowsControls.EltaRiaUltraGrid projectHistoryGrid;
		private System.Windows.Forms.BindingSource projectHistoryBindingSource;
		private EltaRia.WindowsControls.EltaRiaUltraCombo projectStatusGridCombo;
		private EltaRia.WindowsControls.EltaRiaUltraCombo projectTypeGridCombo;
		private EltaRia.WindowsControls.EltaRiaUltraCombo partnerCombo;
		private System.Windows.Forms.BindingSource partnerBindingSource;
		private System.Windows.Forms.BindingSource projectStatusListBindingSource;
		private System.Windows.Forms.BindingSource projectMilestoneListBindingSource;
		/// <summary>
		/// Image list held in the component container, so it is disposed along with the other
		/// components.
		/// </summary>
		private System.Windows.Forms.ImageList mainImageList;

		/// <summary>
		/// The project business object the form edits; it is declared here but never assigned in
		/// this code.
		/// </summary>
		private EltaRia.BusinessLayer.Project _project;

		/// <summary>
		/// Standard Windows Forms dispose pattern: disposing is true for an explicit Dispose call
		/// and false when run from the finalizer.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose, because during
			// finalization they may already have been collected; the null check covers a form
			// whose container was never created.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			// Called last, and in both cases, so the base Form still releases its window handle
			// and child controls after this class's own cleanup.
			base.Dispose( disposing );
		}
	}
}
