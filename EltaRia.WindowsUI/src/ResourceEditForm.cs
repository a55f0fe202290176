/*
 * Edits one resource in a dialog. The constructor opens an edit level on the resource and binds
 * the header fields, the position list and the assignment and leave grids to it. OK and Apply
 * first check the licensed schedulable limit and the business rules. They then save a clone and
 * swap the saved object into `_resource`, so every later handler works on that new instance.
 * Cancel rolls back to the last edit level. The Projects and Leave tabs add entries through
 * dialogs that ask before a clash, remove rows by id plus start and end text, and reselect the
 * first row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Csla;
using Csla.Core;
using Csla.Windows;
using EltaRia.BusinessLayer;
using EltaRia.WindowsUI.Properties;

namespace EltaRia.WindowsUI
{
    /// <summary>
    /// Every handler reads and writes the resource through `_resource`, and a successful save
    /// replaces that field with a new object.
    /// </summary>
    public class ResourceEditForm : Form
    {			
		#region Initialization

        /// <summary>
        /// Holds the binding sources, the ErrorProvider and the Csla extenders created with it, so
        /// Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox projectGroupBox;
		private System.Windows.Forms.Label codeLabel;
		private System.Windows.Forms.TextBox codeTextBox;
		private EltaRia.WindowsControls.EltaRiaUltraCalendarCombo startDateCombo;
		private System.Windows.Forms.Label startDateLabel;
		private System.Windows.Forms.Label preNameLabel;
		private System.Windows.Forms.Label postNameLabel;
		private System.Windows.Forms.TextBox postNameTextBox;
		private System.Windows.Forms.Label lastNameLabel;
		private System.Windows.Forms.TextBox lastNameTextBox;
		private System.Windows.Forms.Label firstNameLabel;
		private System.Windows.Forms.TextBox firstNameTextBox;
		private System.Windows.Forms.TabControl resourceTabControl;
		private System.Windows.Forms.TabPage detailsTab;
		private System.Windows.Forms.TabPage projectsTab;
		private System.Windows.Forms.GroupBox addressGroupBox;
		private System.Windows.Forms.GroupBox phoneGroupBox;
		private System.Windows.Forms.TextBox emailTextBox;
		private System.Windows.Forms.TextBox mobileTextBox;
		private System.Windows.Forms.TextBox phoneTextBox;
		private System.Windows.Forms.Label emailLabel;
		private System.Windows.Forms.Label faxLabel;
		private System.Windows.Forms.Label phoneLabel;
		private System.Windows.Forms.Label countryLabel;
		private System.Windows.Forms.Label provinceLabel;
		private System.Windows.Forms.Label cityLabel;
		private System.Windows.Forms.Label address1Label;
		private System.Windows.Forms.Label postalCodeLabel;
		private System.Windows.Forms.TextBox postalCodeTextBox;
		private System.Windows.Forms.TextBox provinceTextBox;
		private System.Windows.Forms.TextBox countryTextBox;
		private System.Windows.Forms.TextBox cityTextBox;
		private System.Windows.Forms.TextBox address2TextBox;
		private System.Windows.Forms.TextBox address1TextBox;
		private System.Windows.Forms.BindingSource resourceBindingSource;
		private System.Windows.Forms.Button applyButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Button okButton;
		/// <summary>
		/// Every control is given SetApplyAuthorization false, so this extender changes nothing on
		/// its own. Access is set by ApplyFrontEndSecurity instead.
		/// </summary>
		internal Csla.Windows.ReadWriteAuthorization resourceReadWriteAuthorization;
		/// <summary>
		/// Each binding source is registered with SetReadValuesOnChange false.
		/// </summary>
		internal Csla.Windows.BindingSourceRefresh resourceBindingSourceRefresh;
		/// <summary>
		/// Bound to resourceBindingSource, so errors reported by the bound resource show beside the
		/// controls bound to the failing properties.
		/// </summary>
		internal System.Windows.Forms.ErrorProvider resourceErrorProvider;
		private EltaRia.WindowsControls.EltaRiaUltraGrid projectGrid;
		private System.Windows.Forms.Button removeButton;
		private System.Windows.Forms.Button scheduleButton;
		private System.Windows.Forms.BindingSource projectsBindingSource;
		private System.Windows.Forms.Label rateLabel;
		private System.Windows.Forms.TextBox rateTextBox;
		private EltaRia.WindowsControls.EltaRiaCombo resourcePositionCombo;
		private System.Windows.Forms.BindingSource resourcePositionBindingSource;
		private System.Windows.Forms.Label resourcePositionLabel;
		private EltaRia.WindowsControls.EltaRiaCombo preNameCombo;
		private System.Windows.Forms.TabPage leaveTab;
		private System.Windows.Forms.Button leaveRemoveButton;
		private System.Windows.Forms.Button leaveScheduleButton;
		private EltaRia.WindowsControls.EltaRiaUltraGrid leaveGrid;
		private System.Windows.Forms.BindingSource leaveBindingSource;
		private System.Windows.Forms.CheckBox schedulableCheckBox;
		private System.Windows.Forms.Button deleteButton;
		private System.Windows.Forms.CheckBox inChargeCheckBox;
		private System.Windows.Forms.CheckBox partnerCheckBox;
		private System.Windows.Forms.Button newPositionButton;

        /// <summary>
        /// Disposing the container releases the components registered with it. base.Dispose then
        /// disposes the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		
        /// <summary>
        /// Builds and binds the controls. Each field binds to a resourceBindingSource property.
        /// Rate uses OnValidation with format C2, so it is written back only when the box loses
        /// focus. The child sources chain to "Assignments" and "Leave", which the constructor then
        /// replaces with direct lists. Grid column keys such as TimeId, ProjectId, LeaveId,
        /// ScheduledStart and ScheduledEnd are read by key in the remove and double-click handlers,
        /// so renaming them breaks those handlers. okButton and deleteButton carry DialogResult OK,
        /// which closes the form after their handlers unless those handlers reset it.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.Label schedulableLabel;
			Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton dateButton1 = new Infragistics.Win.UltraWinSchedule.CalendarCombo.DateButton();
			System.Windows.Forms.Label partnerLabel;
			System.Windows.Forms.Label inChargeLabel;
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ResourceAssignment", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimeId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectName");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledStart");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledEnd");
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeStart");
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeEnd");
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WorkingHours");
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WorkingValue");
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ResourceLeave", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimeId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LeaveId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LeaveName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledStart");
			Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledEnd");
			Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeStart");
			Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeEnd");
			Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WorkingHours");
			Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WorkingValue");
			Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridLayout ultraGridLayout1 = new Infragistics.Win.UltraWinGrid.UltraGridLayout("MainLayout");
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ResourceLeave", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledStart");
			Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LeaveName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledEnd");
			Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimeId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WorkingHours");
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("WorkingValue");
			Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeStart");
			Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn27 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeEnd");
			Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn28 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LeaveId");
			Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResourceEditForm));
			this.projectGroupBox = new System.Windows.Forms.GroupBox();
			this.inChargeCheckBox = new System.Windows.Forms.CheckBox();
			this.resourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.partnerCheckBox = new System.Windows.Forms.CheckBox();
			this.schedulableCheckBox = new System.Windows.Forms.CheckBox();
			this.preNameCombo = new EltaRia.WindowsControls.EltaRiaCombo();
			this.resourcePositionLabel = new System.Windows.Forms.Label();
			this.resourcePositionCombo = new EltaRia.WindowsControls.EltaRiaCombo();
			this.resourcePositionBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.rateLabel = new System.Windows.Forms.Label();
			this.rateTextBox = new System.Windows.Forms.TextBox();
			this.postNameLabel = new System.Windows.Forms.Label();
			this.postNameTextBox = new System.Windows.Forms.TextBox();
			this.lastNameLabel = new System.Windows.Forms.Label();
			this.lastNameTextBox = new System.Windows.Forms.TextBox();
			this.firstNameLabel = new System.Windows.Forms.Label();
			this.firstNameTextBox = new System.Windows.Forms.TextBox();
			this.preNameLabel = new System.Windows.Forms.Label();
			this.startDateCombo = new EltaRia.WindowsControls.EltaRiaUltraCalendarCombo();
			this.startDateLabel = new System.Windows.Forms.Label();
			this.codeTextBox = new System.Windows.Forms.TextBox();
			this.codeLabel = new System.Windows.Forms.Label();
			this.resourceTabControl = new System.Windows.Forms.TabControl();
			this.detailsTab = new System.Windows.Forms.TabPage();
			this.phoneGroupBox = new System.Windows.Forms.GroupBox();
			this.emailTextBox = new System.Windows.Forms.TextBox();
			this.mobileTextBox = new System.Windows.Forms.TextBox();
			this.phoneTextBox = new System.Windows.Forms.TextBox();
			this.emailLabel = new System.Windows.Forms.Label();
			this.faxLabel = new System.Windows.Forms.Label();
			this.phoneLabel = new System.Windows.Forms.Label();
			this.addressGroupBox = new System.Windows.Forms.GroupBox();
			this.postalCodeTextBox = new System.Windows.Forms.TextBox();
			this.provinceTextBox = new System.Windows.Forms.TextBox();
			this.countryTextBox = new System.Windows.Forms.TextBox();
			this.cityTextBox = new System.Windows.Forms.TextBox();
			this.address2TextBox = new System.Windows.Forms.TextBox();
			this.address1TextBox = new System.Windows.Forms.TextBox();
			this.postalCodeLabel = new System.Windows.Forms.Label();
			this.countryLabel = new System.Windows.Forms.Label();
			this.provinceLabel = new System.Windows.Forms.Label();
			this.cityLabel = new System.Windows.Forms.Label();
			this.address1Label = new System.Windows.Forms.Label();
			this.projectsTab = new System.Windows.Forms.TabPage();
			this.removeButton = new System.Windows.Forms.Button();
			this.scheduleButton = new System.Windows.Forms.Button();
			this.projectGrid = new EltaRia.WindowsControls.EltaRiaUltraGrid();
			this.projectsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.leaveTab = new System.Windows.Forms.TabPage();
			this.leaveRemoveButton = new System.Windows.Forms.Button();
			this.leaveScheduleButton = new System.Windows.Forms.Button();
			this.leaveGrid = new EltaRia.WindowsControls.EltaRiaUltraGrid();
			this.leaveBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.applyButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.closeButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.resourceBindingSourceRefresh = new Csla.Windows.BindingSourceRefresh(this.components);
			this.resourceReadWriteAuthorization = new Csla.Windows.ReadWriteAuthorization(this.components);
			this.deleteButton = new System.Windows.Forms.Button();
			this.resourceErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.newPositionButton = new System.Windows.Forms.Button();
			schedulableLabel = new System.Windows.Forms.Label();
			partnerLabel = new System.Windows.Forms.Label();
			inChargeLabel = new System.Windows.Forms.Label();
			this.projectGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.resourceBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resourcePositionBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startDateCombo)).BeginInit();
			this.resourceTabControl.SuspendLayout();
			this.detailsTab.SuspendLayout();
			this.phoneGroupBox.SuspendLayout();
			this.addressGroupBox.SuspendLayout();
			this.projectsTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.projectGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.projectsBindingSource)).BeginInit();
			this.leaveTab.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.leaveGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.leaveBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// schedulableLabel
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(schedulableLabel, false);
			schedulableLabel.AutoSize = true;
			schedulableLabel.Location = new System.Drawing.Point(491, 23);
			schedulableLabel.Name = "schedulableLabel";
			schedulableLabel.Size = new System.Drawing.Size(69, 13);
			schedulableLabel.TabIndex = 25;
			schedulableLabel.Text = "Schedulable:";
			// 
			// partnerLabel
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(partnerLabel, false);
			partnerLabel.AutoSize = true;
			partnerLabel.Location = new System.Drawing.Point(516, 47);
			partnerLabel.Name = "partnerLabel";
			partnerLabel.Size = new System.Drawing.Size(44, 13);
			partnerLabel.TabIndex = 26;
			partnerLabel.Text = "Partner:";
			// 
			// inChargeLabel
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(inChargeLabel, false);
			inChargeLabel.AutoSize = true;
			inChargeLabel.Location = new System.Drawing.Point(504, 72);
			inChargeLabel.Name = "inChargeLabel";
			inChargeLabel.Size = new System.Drawing.Size(56, 13);
			inChargeLabel.TabIndex = 27;
			inChargeLabel.Text = "In Charge:";
			// 
			// projectGroupBox
			// 
			this.projectGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.projectGroupBox, false);
			this.projectGroupBox.Controls.Add(this.newPositionButton);
			this.projectGroupBox.Controls.Add(inChargeLabel);
			this.projectGroupBox.Controls.Add(this.inChargeCheckBox);
			this.projectGroupBox.Controls.Add(partnerLabel);
			this.projectGroupBox.Controls.Add(this.partnerCheckBox);
			this.projectGroupBox.Controls.Add(schedulableLabel);
			this.projectGroupBox.Controls.Add(this.schedulableCheckBox);
			this.projectGroupBox.Controls.Add(this.preNameCombo);
			this.projectGroupBox.Controls.Add(this.resourcePositionLabel);
			this.projectGroupBox.Controls.Add(this.resourcePositionCombo);
			this.projectGroupBox.Controls.Add(this.rateLabel);
			this.projectGroupBox.Controls.Add(this.rateTextBox);
			this.projectGroupBox.Controls.Add(this.postNameLabel);
			this.projectGroupBox.Controls.Add(this.postNameTextBox);
			this.projectGroupBox.Controls.Add(this.lastNameLabel);
			this.projectGroupBox.Controls.Add(this.lastNameTextBox);
			this.projectGroupBox.Controls.Add(this.firstNameLabel);
			this.projectGroupBox.Controls.Add(this.firstNameTextBox);
			this.projectGroupBox.Controls.Add(this.preNameLabel);
			this.projectGroupBox.Controls.Add(this.startDateCombo);
			this.projectGroupBox.Controls.Add(this.startDateLabel);
			this.projectGroupBox.Controls.Add(this.codeTextBox);
			this.projectGroupBox.Controls.Add(this.codeLabel);
			this.projectGroupBox.Location = new System.Drawing.Point(4, 3);
			this.projectGroupBox.Name = "projectGroupBox";
			this.projectGroupBox.Size = new System.Drawing.Size(782, 164);
			this.projectGroupBox.TabIndex = 10;
			this.projectGroupBox.TabStop = false;
			this.projectGroupBox.Text = "Resource";
			// 
			// inChargeCheckBox
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.inChargeCheckBox, false);
			this.inChargeCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.resourceBindingSource, "InCharge", true));
			this.inChargeCheckBox.Location = new System.Drawing.Point(566, 67);
			this.inChargeCheckBox.Name = "inChargeCheckBox";
			this.inChargeCheckBox.Size = new System.Drawing.Size(104, 24);
			this.inChargeCheckBox.TabIndex = 28;
			this.inChargeCheckBox.UseVisualStyleBackColor = true;
			// 
			// resourceBindingSource
			// 
			this.resourceBindingSource.DataSource = typeof(EltaRia.BusinessLayer.Resource);
			this.resourceBindingSourceRefresh.SetReadValuesOnChange(this.resourceBindingSource, false);
			// 
			// partnerCheckBox
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.partnerCheckBox, false);
			this.partnerCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.resourceBindingSource, "Partner", true));
			this.partnerCheckBox.Location = new System.Drawing.Point(566, 42);
			this.partnerCheckBox.Name = "partnerCheckBox";
			this.partnerCheckBox.Size = new System.Drawing.Size(104, 24);
			this.partnerCheckBox.TabIndex = 27;
			this.partnerCheckBox.UseVisualStyleBackColor = true;
			// 
			// schedulableCheckBox
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.schedulableCheckBox, false);
			this.schedulableCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.resourceBindingSource, "Schedulable", true));
			this.schedulableCheckBox.Location = new System.Drawing.Point(566, 18);
			this.schedulableCheckBox.Name = "schedulableCheckBox";
			this.schedulableCheckBox.Size = new System.Drawing.Size(104, 24);
			this.schedulableCheckBox.TabIndex = 26;
			// 
			// preNameCombo
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.preNameCombo, false);
			this.preNameCombo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.resourceBindingSource, "PreName", true));
			this.preNameCombo.FormattingEnabled = true;
			this.preNameCombo.Items.AddRange(new object[] {
            "Mr",
            "Miss",
            "Dr",
            "Prof",
            "Rev",
            "Mrs",
            "Ms"});
			this.preNameCombo.Location = new System.Drawing.Point(105, 45);
			this.preNameCombo.Name = "preNameCombo";
			this.preNameCombo.Size = new System.Drawing.Size(100, 21);
			this.preNameCombo.TabIndex = 2;
			// 
			// resourcePositionLabel
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.resourcePositionLabel, false);
			this.resourcePositionLabel.AutoSize = true;
			this.resourcePositionLabel.Location = new System.Drawing.Point(513, 100);
			this.resourcePositionLabel.Name = "resourcePositionLabel";
			this.resourcePositionLabel.Size = new System.Drawing.Size(47, 13);
			this.resourcePositionLabel.TabIndex = 25;
			this.resourcePositionLabel.Text = "Position:";
			// 
			// resourcePositionCombo
			// 
			this.resourcePositionCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.resourcePositionCombo, false);
			this.resourcePositionCombo.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this.resourceBindingSource, "PositionId", true));
			this.resourcePositionCombo.DataSource = this.resourcePositionBindingSource;
			this.resourcePositionCombo.DisplayMember = "Value";
			this.resourcePositionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.resourcePositionCombo.FormattingEnabled = true;
			this.resourcePositionCombo.Location = new System.Drawing.Point(566, 97);
			this.resourcePositionCombo.Name = "resourcePositionCombo";
			this.resourcePositionCombo.Size = new System.Drawing.Size(161, 21);
			this.resourcePositionCombo.TabIndex = 5;
			this.resourcePositionCombo.ValueMember = "Key";
			// 
			// resourcePositionBindingSource
			// 
			this.resourcePositionBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ResourcePositionList);
			this.resourceBindingSourceRefresh.SetReadValuesOnChange(this.resourcePositionBindingSource, false);
			// 
			// rateLabel
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.rateLabel, false);
			this.rateLabel.AutoSize = true;
			this.rateLabel.Location = new System.Drawing.Point(527, 127);
			this.rateLabel.Name = "rateLabel";
			this.rateLabel.Size = new System.Drawing.Size(33, 13);
			this.rateLabel.TabIndex = 23;
			this.rateLabel.Text = "Rate:";
			// 
			// rateTextBox
			// 
			this.rateTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.rateTextBox, false);
			this.rateTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.resourceBindingSource, "Rate", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "C2"));
			this.rateTextBox.Location = new System.Drawing.Point(566, 124);
			this.rateTextBox.Name = "rateTextBox";
			this.rateTextBox.Size = new System.Drawing.Size(161, 20);
			this.rateTextBox.TabIndex = 7;
			this.rateTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// postNameLabel
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.postNameLabel, false);
			this.postNameLabel.AutoSize = true;
			this.postNameLabel.Location = new System.Drawing.Point(38, 127);
			this.postNameLabel.Name = "postNameLabel";
			this.postNameLabel.Size = new System.Drawing.Size(62, 13);
			this.postNameLabel.TabIndex = 21;
			this.postNameLabel.Text = "Post Name:";
			// 
			// postNameTextBox
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.postNameTextBox, false);
			this.postNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.resourceBindingSource, "PostName", true));
			this.postNameTextBox.Location = new System.Drawing.Point(105, 124);
			this.postNameTextBox.Name = "postNameTextBox";
			this.postNameTextBox.Size = new System.Drawing.Size(338, 20);
			this.postNameTextBox.TabIndex = 6;
			// 
			// lastNameLabel
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.lastNameLabel, false);
			this.lastNameLabel.AutoSize = true;
			this.lastNameLabel.Location = new System.Drawing.Point(38, 101);
			this.lastNameLabel.Name = "lastNameLabel";
			this.lastNameLabel.Size = new System.Drawing.Size(61, 13);
			this.lastNameLabel.TabIndex = 19;
			this.lastNameLabel.Text = "Last Name:";
			// 
			// lastNameTextBox
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.lastNameTextBox, false);
			this.lastNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.resourceBindingSource, "LastName", true));
			this.lastNameTextBox.Location = new System.Drawing.Point(105, 98);
			this.lastNameTextBox.Name = "lastNameTextBox";
			this.lastNameTextBox.Size = new System.Drawing.Size(338, 20);
			this.lastNameTextBox.TabIndex = 4;
			// 
			// firstNameLabel
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.firstNameLabel, false);
			this.firstNameLabel.AutoSize = true;
			this.firstNameLabel.Location = new System.Drawing.Point(37, 75);
			this.firstNameLabel.Name = "firstNameLabel";
			this.firstNameLabel.Size = new System.Drawing.Size(60, 13);
			this.firstNameLabel.TabIndex = 17;
			this.firstNameLabel.Text = "First Name:";
			// 
			// firstNameTextBox
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.firstNameTextBox, false);
			this.firstNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.resourceBindingSource, "FirstName", true));
			this.firstNameTextBox.Location = new System.Drawing.Point(105, 72);
			this.firstNameTextBox.Name = "firstNameTextBox";
			this.firstNameTextBox.Size = new System.Drawing.Size(338, 20);
			this.firstNameTextBox.TabIndex = 3;
			// 
			// preNameLabel
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.preNameLabel, false);
			this.preNameLabel.AutoSize = true;
			this.preNameLabel.Location = new System.Drawing.Point(37, 49);
			this.preNameLabel.Name = "preNameLabel";
			this.preNameLabel.Size = new System.Drawing.Size(57, 13);
			this.preNameLabel.TabIndex = 15;
			this.preNameLabel.Text = "Pre Name:";
			// 
			// startDateCombo
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.startDateCombo, false);
			this.startDateCombo.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.resourceBindingSource, "StartDate", true));
			dateButton1.Caption = "Today";
			this.startDateCombo.DateButtons.Add(dateButton1);
			this.startDateCombo.Location = new System.Drawing.Point(303, 19);
			this.startDateCombo.Name = "startDateCombo";
			this.startDateCombo.NonAutoSizeHeight = 21;
			this.startDateCombo.Size = new System.Drawing.Size(140, 21);
			this.startDateCombo.TabIndex = 1;
			this.startDateCombo.Value = new System.DateTime(2008, 2, 7, 0, 0, 0, 0);
			// 
			// startDateLabel
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.startDateLabel, false);
			this.startDateLabel.AutoSize = true;
			this.startDateLabel.Location = new System.Drawing.Point(239, 23);
			this.startDateLabel.Name = "startDateLabel";
			this.startDateLabel.Size = new System.Drawing.Size(58, 13);
			this.startDateLabel.TabIndex = 12;
			this.startDateLabel.Text = "Start Date:";
			// 
			// codeTextBox
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.codeTextBox, false);
			this.codeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.resourceBindingSource, "Code", true));
			this.codeTextBox.Location = new System.Drawing.Point(105, 20);
			this.codeTextBox.Name = "codeTextBox";
			this.codeTextBox.Size = new System.Drawing.Size(100, 20);
			this.codeTextBox.TabIndex = 0;
			// 
			// codeLabel
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.codeLabel, false);
			this.codeLabel.AutoSize = true;
			this.codeLabel.Location = new System.Drawing.Point(59, 23);
			this.codeLabel.Name = "codeLabel";
			this.codeLabel.Size = new System.Drawing.Size(35, 13);
			this.codeLabel.TabIndex = 5;
			this.codeLabel.Text = "Code:";
			// 
			// resourceTabControl
			// 
			this.resourceTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.resourceTabControl, false);
			this.resourceTabControl.Controls.Add(this.detailsTab);
			this.resourceTabControl.Controls.Add(this.projectsTab);
			this.resourceTabControl.Controls.Add(this.leaveTab);
			this.resourceTabControl.Location = new System.Drawing.Point(4, 170);
			this.resourceTabControl.Name = "resourceTabControl";
			this.resourceTabControl.SelectedIndex = 0;
			this.resourceTabControl.Size = new System.Drawing.Size(782, 279);
			this.resourceTabControl.TabIndex = 11;
			this.resourceTabControl.TabStop = false;
			// 
			// detailsTab
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.detailsTab, false);
			this.detailsTab.Controls.Add(this.phoneGroupBox);
			this.detailsTab.Controls.Add(this.addressGroupBox);
			this.detailsTab.Location = new System.Drawing.Point(4, 22);
			this.detailsTab.Name = "detailsTab";
			this.detailsTab.Padding = new System.Windows.Forms.Padding(3);
			this.detailsTab.Size = new System.Drawing.Size(774, 253);
			this.detailsTab.TabIndex = 0;
			this.detailsTab.Text = "Details";
			this.detailsTab.UseVisualStyleBackColor = true;
			// 
			// phoneGroupBox
			// 
			this.phoneGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.phoneGroupBox, false);
			this.phoneGroupBox.Controls.Add(this.emailTextBox);
			this.phoneGroupBox.Controls.Add(this.mobileTextBox);
			this.phoneGroupBox.Controls.Add(this.phoneTextBox);
			this.phoneGroupBox.Controls.Add(this.emailLabel);
			this.phoneGroupBox.Controls.Add(this.faxLabel);
			this.phoneGroupBox.Controls.Add(this.phoneLabel);
			this.phoneGroupBox.Location = new System.Drawing.Point(6, 152);
			this.phoneGroupBox.Name = "phoneGroupBox";
			this.phoneGroupBox.Size = new System.Drawing.Size(762, 85);
			this.phoneGroupBox.TabIndex = 1;
			this.phoneGroupBox.TabStop = false;
			this.phoneGroupBox.Text = "Phone";
			// 
			// emailTextBox
			// 
			this.emailTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.emailTextBox, false);
			this.emailTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.resourceBindingSource, "Email", true));
			this.emailTextBox.Location = new System.Drawing.Point(75, 49);
			this.emailTextBox.Name = "emailTextBox";
			this.emailTextBox.Size = new System.Drawing.Size(513, 20);
			this.emailTextBox.TabIndex = 16;
			// 
			// mobileTextBox
			// 
			this.mobileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.mobileTextBox, false);
			this.mobileTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.resourceBindingSource, "Mobile", true));
			this.mobileTextBox.Location = new System.Drawing.Point(454, 19);
			this.mobileTextBox.Name = "mobileTextBox";
			this.mobileTextBox.Size = new System.Drawing.Size(134, 20);
			this.mobileTextBox.TabIndex = 15;
			// 
			// phoneTextBox
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.phoneTextBox, false);
			this.phoneTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.resourceBindingSource, "Phone", true));
			this.phoneTextBox.Location = new System.Drawing.Point(75, 23);
			this.phoneTextBox.Name = "phoneTextBox";
			this.phoneTextBox.Size = new System.Drawing.Size(100, 20);
			this.phoneTextBox.TabIndex = 14;
			// 
			// emailLabel
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.emailLabel, false);
			this.emailLabel.AutoSize = true;
			this.emailLabel.Location = new System.Drawing.Point(27, 52);
			this.emailLabel.Name = "emailLabel";
			this.emailLabel.Size = new System.Drawing.Size(35, 13);
			this.emailLabel.TabIndex = 2;
			this.emailLabel.Text = "Email:";
			// 
			// faxLabel
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.faxLabel, false);
			this.faxLabel.AutoSize = true;
			this.faxLabel.Location = new System.Drawing.Point(406, 26);
			this.faxLabel.Name = "faxLabel";
			this.faxLabel.Size = new System.Drawing.Size(41, 13);
			this.faxLabel.TabIndex = 1;
			this.faxLabel.Text = "Mobile:";
			// 
			// phoneLabel
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.phoneLabel, false);
			this.phoneLabel.AutoSize = true;
			this.phoneLabel.Location = new System.Drawing.Point(27, 31);
			this.phoneLabel.Name = "phoneLabel";
			this.phoneLabel.Size = new System.Drawing.Size(41, 13);
			this.phoneLabel.TabIndex = 0;
			this.phoneLabel.Text = "Phone:";
			// 
			// addressGroupBox
			// 
			this.addressGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.addressGroupBox, false);
			this.addressGroupBox.Controls.Add(this.postalCodeTextBox);
			this.addressGroupBox.Controls.Add(this.provinceTextBox);
			this.addressGroupBox.Controls.Add(this.countryTextBox);
			this.addressGroupBox.Controls.Add(this.cityTextBox);
			this.addressGroupBox.Controls.Add(this.address2TextBox);
			this.addressGroupBox.Controls.Add(this.address1TextBox);
			this.addressGroupBox.Controls.Add(this.postalCodeLabel);
			this.addressGroupBox.Controls.Add(this.countryLabel);
			this.addressGroupBox.Controls.Add(this.provinceLabel);
			this.addressGroupBox.Controls.Add(this.cityLabel);
			this.addressGroupBox.Controls.Add(this.address1Label);
			this.addressGroupBox.Location = new System.Drawing.Point(6, 6);
			this.addressGroupBox.Name = "addressGroupBox";
			this.addressGroupBox.Size = new System.Drawing.Size(762, 140);
			this.addressGroupBox.TabIndex = 0;
			this.addressGroupBox.TabStop = false;
			this.addressGroupBox.Text = "Address";
			// 
			// postalCodeTextBox
			// 
			this.postalCodeTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.postalCodeTextBox, false);
			this.postalCodeTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.resourceBindingSource, "PostalCode", true));
			this.postalCodeTextBox.Location = new System.Drawing.Point(454, 106);
			this.postalCodeTextBox.Name = "postalCodeTextBox";
			this.postalCodeTextBox.Size = new System.Drawing.Size(134, 20);
			this.postalCodeTextBox.TabIndex = 13;
			// 
			// provinceTextBox
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.provinceTextBox, false);
			this.provinceTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.resourceBindingSource, "Province", true));
			this.provinceTextBox.Location = new System.Drawing.Point(76, 102);
			this.provinceTextBox.Name = "provinceTextBox";
			this.provinceTextBox.Size = new System.Drawing.Size(100, 20);
			this.provinceTextBox.TabIndex = 12;
			// 
			// countryTextBox
			// 
			this.countryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.countryTextBox, false);
			this.countryTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.resourceBindingSource, "Country", true));
			this.countryTextBox.Location = new System.Drawing.Point(454, 79);
			this.countryTextBox.Name = "countryTextBox";
			this.countryTextBox.Size = new System.Drawing.Size(134, 20);
			this.countryTextBox.TabIndex = 11;
			// 
			// cityTextBox
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.cityTextBox, false);
			this.cityTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.resourceBindingSource, "City", true));
			this.cityTextBox.Location = new System.Drawing.Point(75, 75);
			this.cityTextBox.Name = "cityTextBox";
			this.cityTextBox.Size = new System.Drawing.Size(100, 20);
			this.cityTextBox.TabIndex = 10;
			// 
			// address2TextBox
			// 
			this.address2TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.address2TextBox, false);
			this.address2TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.resourceBindingSource, "Address2", true));
			this.address2TextBox.Location = new System.Drawing.Point(75, 49);
			this.address2TextBox.Name = "address2TextBox";
			this.address2TextBox.Size = new System.Drawing.Size(513, 20);
			this.address2TextBox.TabIndex = 9;
			// 
			// address1TextBox
			// 
			this.address1TextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.address1TextBox, false);
			this.address1TextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.resourceBindingSource, "Address1", true));
			this.address1TextBox.Location = new System.Drawing.Point(75, 22);
			this.address1TextBox.Name = "address1TextBox";
			this.address1TextBox.Size = new System.Drawing.Size(513, 20);
			this.address1TextBox.TabIndex = 8;
			// 
			// postalCodeLabel
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.postalCodeLabel, false);
			this.postalCodeLabel.AutoSize = true;
			this.postalCodeLabel.Location = new System.Drawing.Point(381, 109);
			this.postalCodeLabel.Name = "postalCodeLabel";
			this.postalCodeLabel.Size = new System.Drawing.Size(67, 13);
			this.postalCodeLabel.TabIndex = 10;
			this.postalCodeLabel.Text = "Postal Code:";
			// 
			// countryLabel
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.countryLabel, false);
			this.countryLabel.AutoSize = true;
			this.countryLabel.Location = new System.Drawing.Point(402, 82);
			this.countryLabel.Name = "countryLabel";
			this.countryLabel.Size = new System.Drawing.Size(46, 13);
			this.countryLabel.TabIndex = 9;
			this.countryLabel.Text = "Country:";
			// 
			// provinceLabel
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.provinceLabel, false);
			this.provinceLabel.AutoSize = true;
			this.provinceLabel.Location = new System.Drawing.Point(17, 109);
			this.provinceLabel.Name = "provinceLabel";
			this.provinceLabel.Size = new System.Drawing.Size(52, 13);
			this.provinceLabel.TabIndex = 8;
			this.provinceLabel.Text = "Province:";
			// 
			// cityLabel
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.cityLabel, false);
			this.cityLabel.AutoSize = true;
			this.cityLabel.Location = new System.Drawing.Point(42, 82);
			this.cityLabel.Name = "cityLabel";
			this.cityLabel.Size = new System.Drawing.Size(27, 13);
			this.cityLabel.TabIndex = 7;
			this.cityLabel.Text = "City:";
			// 
			// address1Label
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.address1Label, false);
			this.address1Label.AutoSize = true;
			this.address1Label.Location = new System.Drawing.Point(20, 30);
			this.address1Label.Name = "address1Label";
			this.address1Label.Size = new System.Drawing.Size(48, 13);
			this.address1Label.TabIndex = 6;
			this.address1Label.Text = "Address:";
			// 
			// projectsTab
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.projectsTab, false);
			this.projectsTab.Controls.Add(this.removeButton);
			this.projectsTab.Controls.Add(this.scheduleButton);
			this.projectsTab.Controls.Add(this.projectGrid);
			this.projectsTab.Location = new System.Drawing.Point(4, 22);
			this.projectsTab.Name = "projectsTab";
			this.projectsTab.Padding = new System.Windows.Forms.Padding(3);
			this.projectsTab.Size = new System.Drawing.Size(774, 253);
			this.projectsTab.TabIndex = 1;
			this.projectsTab.Text = "Projects";
			this.projectsTab.UseVisualStyleBackColor = true;
			// 
			// removeButton
			// 
			this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.removeButton, false);
			this.removeButton.Location = new System.Drawing.Point(659, 36);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(75, 23);
			this.removeButton.TabIndex = 17;
			this.removeButton.TabStop = false;
			this.removeButton.Text = "Remove";
			this.removeButton.UseVisualStyleBackColor = true;
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// scheduleButton
			// 
			this.scheduleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.scheduleButton, false);
			this.scheduleButton.Location = new System.Drawing.Point(659, 7);
			this.scheduleButton.Name = "scheduleButton";
			this.scheduleButton.Size = new System.Drawing.Size(75, 23);
			this.scheduleButton.TabIndex = 16;
			this.scheduleButton.TabStop = false;
			this.scheduleButton.Text = "Schedule";
			this.scheduleButton.UseVisualStyleBackColor = true;
			this.scheduleButton.Click += new System.EventHandler(this.scheduleButton_Click);
			// 
			// projectGrid
			// 
			this.projectGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.projectGrid, false);
			this.projectGrid.Cursor = System.Windows.Forms.Cursors.Default;
			this.projectGrid.DataSource = this.projectsBindingSource;
			this.projectGrid.DisplayLayout.AutoFitColumns = true;
			ultraGridColumn1.Header.VisiblePosition = 2;
			ultraGridColumn1.Hidden = true;
			ultraGridColumn1.RowLayoutColumnInfo.OriginX = 6;
			ultraGridColumn1.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn1.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn1.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn1.Width = 45;
			ultraGridColumn2.Header.VisiblePosition = 4;
			ultraGridColumn2.Hidden = true;
			ultraGridColumn2.RowLayoutColumnInfo.OriginX = 8;
			ultraGridColumn2.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn2.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn2.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn2.Width = 46;
			appearance2.TextHAlign = Infragistics.Win.HAlign.Left;
			ultraGridColumn3.Header.Appearance = appearance2;
			ultraGridColumn3.Header.VisiblePosition = 3;
			ultraGridColumn3.RowLayoutColumnInfo.OriginX = 0;
			ultraGridColumn3.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn3.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn3.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn3.Width = 76;
			appearance4.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn4.CellAppearance = appearance4;
			appearance3.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn4.Header.Appearance = appearance3;
			ultraGridColumn4.Header.Caption = "Start Date";
			ultraGridColumn4.Header.VisiblePosition = 0;
			ultraGridColumn4.RowLayoutColumnInfo.OriginX = 6;
			ultraGridColumn4.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn4.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn4.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn4.Width = 76;
			appearance6.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn5.CellAppearance = appearance6;
			appearance5.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn5.Header.Appearance = appearance5;
			ultraGridColumn5.Header.Caption = "End Date";
			ultraGridColumn5.Header.VisiblePosition = 1;
			ultraGridColumn5.RowLayoutColumnInfo.OriginX = 10;
			ultraGridColumn5.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn5.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn5.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn5.Width = 76;
			appearance8.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn6.CellAppearance = appearance8;
			appearance7.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn6.Header.Appearance = appearance7;
			ultraGridColumn6.Header.Caption = "Start Time";
			ultraGridColumn6.Header.VisiblePosition = 7;
			ultraGridColumn6.RowLayoutColumnInfo.OriginX = 8;
			ultraGridColumn6.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn6.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn6.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn6.Width = 86;
			appearance10.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn7.CellAppearance = appearance10;
			appearance9.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn7.Header.Appearance = appearance9;
			ultraGridColumn7.Header.Caption = "End Time";
			ultraGridColumn7.Header.VisiblePosition = 8;
			ultraGridColumn7.RowLayoutColumnInfo.OriginX = 12;
			ultraGridColumn7.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn7.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn7.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn7.Width = 88;
			appearance12.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn8.CellAppearance = appearance12;
			appearance11.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn8.Header.Appearance = appearance11;
			ultraGridColumn8.Header.Caption = "Hours";
			ultraGridColumn8.Header.VisiblePosition = 5;
			ultraGridColumn8.RowLayoutColumnInfo.OriginX = 2;
			ultraGridColumn8.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn8.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn8.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn8.Width = 66;
			appearance14.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn9.CellAppearance = appearance14;
			ultraGridColumn9.Format = "C";
			appearance13.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn9.Header.Appearance = appearance13;
			ultraGridColumn9.Header.Caption = "Value";
			ultraGridColumn9.Header.VisiblePosition = 6;
			ultraGridColumn9.RowLayoutColumnInfo.OriginX = 4;
			ultraGridColumn9.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn9.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn9.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn9.Width = 66;
			ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn9});
			ultraGridBand1.UseRowLayout = true;
			this.projectGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			appearance16.BackColor = System.Drawing.Color.Navy;
			appearance16.BorderColor = System.Drawing.Color.Black;
			appearance16.ForeColor = System.Drawing.Color.White;
			this.projectGrid.DisplayLayout.Override.ActiveRowAppearance = appearance16;
			this.projectGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Solid;
			this.projectGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance15.BorderColor = System.Drawing.Color.LightGray;
			this.projectGrid.DisplayLayout.Override.CellAppearance = appearance15;
			this.projectGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.projectGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			appearance17.BackColor = System.Drawing.Color.White;
			appearance17.BorderColor = System.Drawing.Color.LightGray;
			this.projectGrid.DisplayLayout.Override.RowAppearance = appearance17;
			this.projectGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			this.projectGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
			this.projectGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.projectGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			this.projectGrid.Location = new System.Drawing.Point(7, 7);
			this.projectGrid.Name = "projectGrid";
			this.projectGrid.Size = new System.Drawing.Size(646, 238);
			this.projectGrid.TabIndex = 0;
			this.projectGrid.TabStop = false;
			this.projectGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.projectGrid_InitializeLayout);
			this.projectGrid.DoubleClick += new System.EventHandler(this.projectGrid_DoubleClick);
			// 
			// projectsBindingSource
			// 
			this.projectsBindingSource.DataMember = "Assignments";
			this.projectsBindingSource.DataSource = this.resourceBindingSource;
			this.resourceBindingSourceRefresh.SetReadValuesOnChange(this.projectsBindingSource, false);
			// 
			// leaveTab
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.leaveTab, false);
			this.leaveTab.Controls.Add(this.leaveRemoveButton);
			this.leaveTab.Controls.Add(this.leaveScheduleButton);
			this.leaveTab.Controls.Add(this.leaveGrid);
			this.leaveTab.Location = new System.Drawing.Point(4, 22);
			this.leaveTab.Name = "leaveTab";
			this.leaveTab.Padding = new System.Windows.Forms.Padding(3);
			this.leaveTab.Size = new System.Drawing.Size(774, 253);
			this.leaveTab.TabIndex = 2;
			this.leaveTab.Text = "Leave";
			this.leaveTab.UseVisualStyleBackColor = true;
			// 
			// leaveRemoveButton
			// 
			this.leaveRemoveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.leaveRemoveButton, false);
			this.leaveRemoveButton.Location = new System.Drawing.Point(659, 35);
			this.leaveRemoveButton.Name = "leaveRemoveButton";
			this.leaveRemoveButton.Size = new System.Drawing.Size(75, 23);
			this.leaveRemoveButton.TabIndex = 20;
			this.leaveRemoveButton.TabStop = false;
			this.leaveRemoveButton.Text = "Remove";
			this.leaveRemoveButton.UseVisualStyleBackColor = true;
			this.leaveRemoveButton.Click += new System.EventHandler(this.leaveRemoveButton_Click);
			// 
			// leaveScheduleButton
			// 
			this.leaveScheduleButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.leaveScheduleButton, false);
			this.leaveScheduleButton.Location = new System.Drawing.Point(659, 6);
			this.leaveScheduleButton.Name = "leaveScheduleButton";
			this.leaveScheduleButton.Size = new System.Drawing.Size(75, 23);
			this.leaveScheduleButton.TabIndex = 19;
			this.leaveScheduleButton.TabStop = false;
			this.leaveScheduleButton.Text = "Schedule";
			this.leaveScheduleButton.UseVisualStyleBackColor = true;
			this.leaveScheduleButton.Click += new System.EventHandler(this.leaveScheduleButton_Click);
			// 
			// leaveGrid
			// 
			this.leaveGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.leaveGrid, false);
			this.leaveGrid.Cursor = System.Windows.Forms.Cursors.Default;
			this.leaveGrid.DataSource = this.leaveBindingSource;
			this.leaveGrid.DisplayLayout.AutoFitColumns = true;
			ultraGridBand2.AddButtonCaption = "ResourceAssignment";
			ultraGridColumn10.Header.VisiblePosition = 5;
			ultraGridColumn10.Hidden = true;
			ultraGridColumn10.RowLayoutColumnInfo.OriginX = 6;
			ultraGridColumn10.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn10.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn10.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn10.Width = 45;
			ultraGridColumn11.Header.VisiblePosition = 8;
			ultraGridColumn11.Hidden = true;
			ultraGridColumn13.Header.Caption = "Leave";
			ultraGridColumn13.Header.VisiblePosition = 0;
			ultraGridColumn13.Width = 115;
			appearance18.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn14.CellAppearance = appearance18;
			appearance19.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn14.Header.Appearance = appearance19;
			ultraGridColumn14.Header.Caption = "Start Date";
			ultraGridColumn14.Header.VisiblePosition = 1;
			ultraGridColumn14.RowLayoutColumnInfo.OriginX = 6;
			ultraGridColumn14.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn14.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn14.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn14.Width = 89;
			appearance21.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn15.CellAppearance = appearance21;
			appearance20.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn15.Header.Appearance = appearance20;
			ultraGridColumn15.Header.Caption = "End Date";
			ultraGridColumn15.Header.VisiblePosition = 3;
			ultraGridColumn15.RowLayoutColumnInfo.OriginX = 10;
			ultraGridColumn15.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn15.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn15.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn15.Width = 83;
			appearance23.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn16.CellAppearance = appearance23;
			appearance22.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn16.Header.Appearance = appearance22;
			ultraGridColumn16.Header.Caption = "Start Time";
			ultraGridColumn16.Header.VisiblePosition = 2;
			ultraGridColumn16.RowLayoutColumnInfo.OriginX = 8;
			ultraGridColumn16.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn16.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn16.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn16.Width = 96;
			appearance25.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn17.CellAppearance = appearance25;
			appearance24.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn17.Header.Appearance = appearance24;
			ultraGridColumn17.Header.Caption = "End Time";
			ultraGridColumn17.Header.VisiblePosition = 4;
			ultraGridColumn17.RowLayoutColumnInfo.OriginX = 12;
			ultraGridColumn17.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn17.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn17.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn17.Width = 98;
			appearance27.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn18.CellAppearance = appearance27;
			appearance26.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn18.Header.Appearance = appearance26;
			ultraGridColumn18.Header.Caption = "Hours";
			ultraGridColumn18.Header.VisiblePosition = 6;
			ultraGridColumn18.RowLayoutColumnInfo.OriginX = 2;
			ultraGridColumn18.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn18.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn18.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn18.Width = 72;
			appearance29.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn19.CellAppearance = appearance29;
			ultraGridColumn19.Format = "C";
			appearance28.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn19.Header.Appearance = appearance28;
			ultraGridColumn19.Header.Caption = "Value";
			ultraGridColumn19.Header.VisiblePosition = 7;
			ultraGridColumn19.RowLayoutColumnInfo.OriginX = 4;
			ultraGridColumn19.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn19.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn19.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn19.Width = 72;
			ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19});
			this.leaveGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
			appearance31.BackColor = System.Drawing.Color.Navy;
			appearance31.BorderColor = System.Drawing.Color.Black;
			appearance31.ForeColor = System.Drawing.Color.White;
			this.leaveGrid.DisplayLayout.Override.ActiveRowAppearance = appearance31;
			this.leaveGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Solid;
			this.leaveGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance30.BorderColor = System.Drawing.Color.LightGray;
			this.leaveGrid.DisplayLayout.Override.CellAppearance = appearance30;
			this.leaveGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.leaveGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			appearance32.BackColor = System.Drawing.Color.White;
			appearance32.BorderColor = System.Drawing.Color.LightGray;
			this.leaveGrid.DisplayLayout.Override.RowAppearance = appearance32;
			this.leaveGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			this.leaveGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
			this.leaveGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.leaveGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			this.leaveGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			ultraGridLayout1.AutoFitColumns = true;
			ultraGridBand3.AddButtonCaption = "ResourceAssignment";
			appearance33.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn20.CellAppearance = appearance33;
			appearance34.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn20.Header.Appearance = appearance34;
			ultraGridColumn20.Header.Caption = "Start Date";
			ultraGridColumn20.Header.VisiblePosition = 1;
			ultraGridColumn20.RowLayoutColumnInfo.OriginX = 6;
			ultraGridColumn20.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn20.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn20.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn20.Width = 89;
			ultraGridColumn21.Header.Caption = "Leave";
			ultraGridColumn21.Header.VisiblePosition = 0;
			ultraGridColumn21.Width = 115;
			appearance35.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn22.CellAppearance = appearance35;
			appearance36.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn22.Header.Appearance = appearance36;
			ultraGridColumn22.Header.Caption = "End Date";
			ultraGridColumn22.Header.VisiblePosition = 3;
			ultraGridColumn22.RowLayoutColumnInfo.OriginX = 10;
			ultraGridColumn22.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn22.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn22.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn22.Width = 83;
			ultraGridColumn23.Header.VisiblePosition = 5;
			ultraGridColumn23.Hidden = true;
			ultraGridColumn23.RowLayoutColumnInfo.OriginX = 6;
			ultraGridColumn23.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn23.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn23.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn23.Width = 45;
			appearance37.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn24.CellAppearance = appearance37;
			appearance38.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn24.Header.Appearance = appearance38;
			ultraGridColumn24.Header.Caption = "Hours";
			ultraGridColumn24.Header.VisiblePosition = 6;
			ultraGridColumn24.RowLayoutColumnInfo.OriginX = 2;
			ultraGridColumn24.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn24.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn24.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn24.Width = 72;
			appearance40.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn25.CellAppearance = appearance40;
			ultraGridColumn25.Format = "C";
			appearance39.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn25.Header.Appearance = appearance39;
			ultraGridColumn25.Header.Caption = "Value";
			ultraGridColumn25.Header.VisiblePosition = 7;
			ultraGridColumn25.RowLayoutColumnInfo.OriginX = 4;
			ultraGridColumn25.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn25.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn25.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn25.Width = 72;
			appearance42.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn26.CellAppearance = appearance42;
			appearance41.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn26.Header.Appearance = appearance41;
			ultraGridColumn26.Header.Caption = "Start Time";
			ultraGridColumn26.Header.VisiblePosition = 2;
			ultraGridColumn26.RowLayoutColumnInfo.OriginX = 8;
			ultraGridColumn26.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn26.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn26.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn26.Width = 96;
			appearance44.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn27.CellAppearance = appearance44;
			appearance43.TextHAlign = Infragistics.Win.HAlign.Right;
			ultraGridColumn27.Header.Appearance = appearance43;
			ultraGridColumn27.Header.Caption = "End Time";
			ultraGridColumn27.Header.VisiblePosition = 4;
			ultraGridColumn27.RowLayoutColumnInfo.OriginX = 12;
			ultraGridColumn27.RowLayoutColumnInfo.OriginY = 0;
			ultraGridColumn27.RowLayoutColumnInfo.SpanX = 2;
			ultraGridColumn27.RowLayoutColumnInfo.SpanY = 2;
			ultraGridColumn27.Width = 98;
			ultraGridColumn28.Header.VisiblePosition = 8;
			ultraGridColumn28.Hidden = true;
			ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn20,
            ultraGridColumn21,
            ultraGridColumn22,
            ultraGridColumn23,
            ultraGridColumn24,
            ultraGridColumn25,
            ultraGridColumn26,
            ultraGridColumn27,
            ultraGridColumn28});
			ultraGridLayout1.BandsSerializer.Add(ultraGridBand3);
			ultraGridLayout1.Key = "MainLayout";
			appearance45.BackColor = System.Drawing.Color.Navy;
			appearance45.BorderColor = System.Drawing.Color.Black;
			appearance45.ForeColor = System.Drawing.Color.White;
			ultraGridLayout1.Override.ActiveRowAppearance = appearance45;
			ultraGridLayout1.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Solid;
			ultraGridLayout1.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance46.BorderColor = System.Drawing.Color.LightGray;
			ultraGridLayout1.Override.CellAppearance = appearance46;
			ultraGridLayout1.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			ultraGridLayout1.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			appearance47.BackColor = System.Drawing.Color.White;
			appearance47.BorderColor = System.Drawing.Color.LightGray;
			ultraGridLayout1.Override.RowAppearance = appearance47;
			ultraGridLayout1.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			ultraGridLayout1.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
			ultraGridLayout1.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			ultraGridLayout1.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			this.leaveGrid.Layouts.Add(ultraGridLayout1);
			this.leaveGrid.Location = new System.Drawing.Point(7, 6);
			this.leaveGrid.Name = "leaveGrid";
			this.leaveGrid.Size = new System.Drawing.Size(646, 238);
			this.leaveGrid.TabIndex = 18;
			this.leaveGrid.TabStop = false;
			this.leaveGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.leaveGrid_InitializeLayout);
			this.leaveGrid.DoubleClick += new System.EventHandler(this.leaveGrid_DoubleClick);
			// 
			// leaveBindingSource
			// 
			this.leaveBindingSource.AllowNew = true;
			this.leaveBindingSource.DataMember = "Leave";
			this.leaveBindingSource.DataSource = this.resourceBindingSource;
			this.resourceBindingSourceRefresh.SetReadValuesOnChange(this.leaveBindingSource, false);
			// 
			// applyButton
			// 
			this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.applyButton, false);
			this.applyButton.Location = new System.Drawing.Point(548, 455);
			this.applyButton.Name = "applyButton";
			this.applyButton.Size = new System.Drawing.Size(75, 23);
			this.applyButton.TabIndex = 23;
			this.applyButton.Text = "Apply";
			this.applyButton.UseVisualStyleBackColor = true;
			this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.cancelButton, false);
			this.cancelButton.Location = new System.Drawing.Point(629, 455);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 24;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.closeButton, false);
			this.closeButton.Location = new System.Drawing.Point(710, 455);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 25;
			this.closeButton.Text = "Close";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.okButton, false);
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(467, 455);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 22;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// deleteButton
			// 
			this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.deleteButton, false);
			this.deleteButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.deleteButton.Location = new System.Drawing.Point(24, 455);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Size = new System.Drawing.Size(75, 23);
			this.deleteButton.TabIndex = 38;
			this.deleteButton.Text = "Delete";
			this.deleteButton.UseVisualStyleBackColor = true;
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// resourceErrorProvider
			// 
			this.resourceErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.resourceErrorProvider.ContainerControl = this;
			this.resourceErrorProvider.DataSource = this.resourceBindingSource;
			// 
			// newPositionButton
			// 
			this.newPositionButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this.newPositionButton, false);
			this.newPositionButton.Location = new System.Drawing.Point(733, 97);
			this.newPositionButton.Name = "newPositionButton";
			this.newPositionButton.Size = new System.Drawing.Size(24, 21);
			this.newPositionButton.TabIndex = 29;
			this.newPositionButton.TabStop = false;
			this.newPositionButton.Text = "...";
			this.newPositionButton.UseVisualStyleBackColor = true;
			this.newPositionButton.Click += new System.EventHandler(this.newPositionButton_Click);
			// 
			// ResourceEditForm
			// 
			this.resourceReadWriteAuthorization.SetApplyAuthorization(this, false);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(790, 488);
			this.Controls.Add(this.deleteButton);
			this.Controls.Add(this.applyButton);
			this.Controls.Add(this.resourceTabControl);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.projectGroupBox);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(764, 516);
			this.Name = "ResourceEditForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Resource";
			this.projectGroupBox.ResumeLayout(false);
			this.projectGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.resourceBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resourcePositionBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startDateCombo)).EndInit();
			this.resourceTabControl.ResumeLayout(false);
			this.detailsTab.ResumeLayout(false);
			this.phoneGroupBox.ResumeLayout(false);
			this.phoneGroupBox.PerformLayout();
			this.addressGroupBox.ResumeLayout(false);
			this.addressGroupBox.PerformLayout();
			this.projectsTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.projectGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.projectsBindingSource)).EndInit();
			this.leaveTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.leaveGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.leaveBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceErrorProvider)).EndInit();
			this.ResumeLayout(false);

		}

        #endregion

		#region Show/Close

		/// <summary>
		/// okButton_Click compares this reference before and after a save to tell whether the save
		/// succeeded.
		/// </summary>
		private EltaRia.BusinessLayer.Resource _resource;

		/// <summary>
		/// After a successful save this returns the saved instance, not the object passed to the
		/// constructor.
		/// </summary>
		public EltaRia.BusinessLayer.Resource Resource
		{
			get { return _resource; }
		}
		
		/// <summary>
		/// InitializeComponent must run first, because the lines below set data sources on the
		/// binding sources it creates.
		/// </summary>
		public ResourceEditForm(EltaRia.BusinessLayer.Resource resource)
        {
            // This call is required by the Windows Form Designer.
            this.InitializeComponent();
            
            _resource = resource;
			// Editing starts here, so Cancel can return the resource to its state when the form
			// opened.
			_resource.BeginEdit();            
            
			// Dirty-state changes trigger a refresh of the bound controls.
			_resource.PropertyChanged += new PropertyChangedEventHandler(mResource_PropertyChanged);
			// set binding source
			resourcePositionBindingSource.DataSource = ResourcePositionList.GetList();
            resourceBindingSource.DataSource = _resource;
			// The child lists are bound directly, as after a save: Mono's BindingSource drops a
			// DataMember set on a source chained to a parent that is not yet bound.
			projectsBindingSource.DataSource = _resource.Assignments;
			leaveBindingSource.DataSource = _resource.Leave;
			// Runs after binding, so any disabling applies to controls that are already bound.
			ApplyFrontEndSecurity();
        }
		/// <summary>
		/// Reads the static permission checks on Resource. Cancel is tied to edit rights together
		/// with OK and Apply, so a user who cannot edit has no way to start or undo changes.
		/// </summary>
		private void ApplyFrontEndSecurity()
		{
            bool canEdit = EltaRia.BusinessLayer.Resource.CanEditObject();
            bool canGet = EltaRia.BusinessLayer.Resource.CanGetObject();
            bool canAdd = EltaRia.BusinessLayer.Resource.CanAddObject();
            bool canDelete = EltaRia.BusinessLayer.Resource.CanDeleteObject();

            okButton.Enabled = canEdit;
            applyButton.Enabled = canEdit;
            cancelButton.Enabled = canEdit;
            deleteButton.Enabled = canDelete;
            scheduleButton.Enabled = canEdit;
            removeButton.Enabled = canEdit;
            leaveScheduleButton.Enabled = canEdit;
            leaveRemoveButton.Enabled = canEdit;

			// Without edit rights, every group box control is disabled as well as the buttons.
			if(!canEdit)
            {
				FormControl.DisableGroupBoxControls(this);
			}
		}

        #endregion

		#region Save/Cancel

		/// <summary>
		/// Saves a clone rather than `_resource` itself. If Save throws, `_resource` is still the
		/// same object with its edit level open, so the user can keep editing or cancel.
		/// </summary>
		private void SaveResource(bool rebind)
		{
			// List-change events stay off while the clone is saved and the objects are swapped, so
			// the bound grids do not react to a half-replaced resource. The finally block turns
			// them back on even when the save fails.
			resourceBindingSource.RaiseListChangedEvents = false;
			
			//Get clone for editing
			EltaRia.BusinessLayer.Resource tmpResource = _resource.Clone();
			// Closes the clone's edit level before Save. The original keeps its own open level.
			tmpResource.ApplyEdit();
			try
			{
				// Save returns a new object, which becomes `_resource` only when no exception is
				// thrown.
				_resource = tmpResource.Save();
				// Editing is reopened on the saved object, so a later Cancel rolls back only to
				// this save.
				_resource.BeginEdit();
				// Only Apply rebinds. OK closes the form straight after saving, so the controls
				// are left on the old object.
				if(rebind)
				{
					//Map object back to UI
					resourceBindingSource.DataSource = null;
					resourceBindingSource.DataSource = _resource;
					// After an Apply, the child grids bind straight to the new lists instead of
					// through resourceBindingSource.
					projectsBindingSource.DataSource = _resource.Assignments;
					leaveBindingSource.DataSource = _resource.Leave;
				}
			}
			catch (DataPortalException ex)
			{
				// Shows the exception carried inside the DataPortalException rather than the
				// wrapper.
				MessageBox.Show(ex.BusinessException.ToString(), Resources.DataPortalSaveException, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.ToString(), Resources.DataPortalSaveException, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				resourceBindingSource.RaiseListChangedEvents = true;
			}
		}
		/// <summary>
		/// Because okButton has DialogResult OK, every path that should keep the form open must set
		/// None, including the licence path inside NotifyResourceLimitReached.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			// The licence limit is checked before the business rules, so a resource over the limit
			// is stopped even if it is otherwise valid.
			if(ScheduledResourceLimitReached())
			{
				NotifyResourceLimitReached();
				return;
			}
			if(_resource.BrokenRulesCollection.Count == 0)
			{
				// Kept so the reference check below can detect a failed save.
				EltaRia.BusinessLayer.Resource unsavedResource = _resource;
				SaveResource(false);
				// A failed save leaves the same object in place, so the form stays open.
				if(_resource == unsavedResource)
				{
					DialogResult = DialogResult.None;
					return;
				}
				DialogResult = DialogResult.OK;
				Close();
			}
			else
			{
				ValidationMessageBox.Show(_resource.BrokenRulesCollection);
				// Setting None keeps the form open so the broken rules can be fixed.
				DialogResult = DialogResult.None;
			}
		}
		/// <summary>
		/// Same checks as OK, but the form stays open either way. A failed save is reported only by
		/// SaveResource's message box.
		/// </summary>
		private void applyButton_Click(object sender, EventArgs e)
		{
			if(ScheduledResourceLimitReached())
			{
				NotifyResourceLimitReached();
				return;
			}
			if(_resource.BrokenRulesCollection.Count == 0)
			{
				SaveResource(true);
			}
			else
			{
				ValidationMessageBox.Show(_resource.BrokenRulesCollection);
			}
		}
		/// <summary>
		/// The message is formatted with License.LicensedResources.
		/// </summary>
		private void NotifyResourceLimitReached()
		{
			MessageBox.Show(
				string.Format(Resources.LicensedResourceLimitMessage, License.LicensedResources), 
				Resources.EltaRiaHeader, 
				MessageBoxButtons.OK, 
				MessageBoxIcon.Information);
			// The flag is cleared on both the checkbox and the object, so the screen matches what
			// a later save would store.
			schedulableCheckBox.Checked = false;
			_resource.Schedulable = false;
			// okButton has DialogResult OK, so the form would close after this handler. Setting
			// None keeps it open.
			DialogResult = DialogResult.None;
		}
		/// <summary>
		/// CountSchedulable is called first on every check, even when this resource is not
		/// schedulable, because &amp;&amp; evaluates its operands left to right.
		/// </summary>
		private bool ScheduledResourceLimitReached()
		{
			// Blocks saving when this resource is schedulable, the application is licensed, and
			// the schedulable count already meets the licence. For example, a licence of 5 with 5
			// counted blocks the save. With 4 counted, it passes.
			return ((ResourceList.CountSchedulable() >= Convert.ToInt32(License.LicensedResources))
			        && _resource.Schedulable && License.IsApplicationLicensed());
		}
		/// <summary>
		/// Does not close the form. Reopening editing right away keeps one open level, so a later
		/// Cancel or save works the same way.
		/// </summary>
		private void cancelButton_Click(object sender, EventArgs e)
		{
			// Reverts to the last BeginEdit, which is either when the form opened or the last
			// successful Apply.
			_resource.CancelEdit();  
			_resource.BeginEdit();
		}
		private void closeButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion
	
		#region Events
		
		/// <summary>
		/// This handler is attached in the constructor to the object passed in.
		/// </summary>
		private void mResource_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "IsDirty")
			{		
				// Both sources re-read all values when the dirty state flips, so the fields and
				// the assignments grid show the object's current state.
				resourceBindingSource.ResetBindings(true);
				projectsBindingSource.ResetBindings(true);
			}
		}
		
		#endregion

		#region Projects

		/// <summary>
		/// Opens an empty assignment dialog and acts only on OK. The new assignment is added under
		/// `_resource.Id`.
		/// </summary>
		private void scheduleButton_Click(object sender, EventArgs e)
		{
			ProjectAssignmentForm projectAssignmentForm = new ProjectAssignmentForm();
			if (projectAssignmentForm.ShowDialog() == DialogResult.OK)
			{
				try
				{
					// When the range clashes, the assignment is made only if the user answers Yes.
					// No leaves the list unchanged.
					if (_resource.Assignments.HasConflicts(projectAssignmentForm.ScheduledStart, projectAssignmentForm.ScheduledEnd))
					{
						DialogResult dialogResult;
						// The resource text stores line breaks as a literal backslash and n, and
						// this turns them into real newlines.
						dialogResult = MessageBox.Show(Resources.ResourceConflictMessage.Replace("\\n","\n"), Resources.EltaRiaHeader,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if (dialogResult == DialogResult.Yes)
						{
							// Runs only after the user accepts the clash. SelectGridRow then moves
							// the selection to the first row.
							_resource.Assignments.AssignTo(projectAssignmentForm.ProjectId, projectAssignmentForm.ScheduledStart, projectAssignmentForm.ScheduledEnd, _resource.Id);
							SelectGridRow();
						}
					}
					else
					{
						_resource.Assignments.AssignTo(projectAssignmentForm.ProjectId, projectAssignmentForm.ScheduledStart, projectAssignmentForm.ScheduledEnd, _resource.Id);
						SelectGridRow();
					}
				}
				catch(InvalidOperationException ex)
				{
					// Schedule rule errors show only their message as information. Any other
					// failure shows the full exception.
					MessageBox.Show(ex.Message, "Error Scheduling", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.ToString(), "Error Scheduling", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Only the first selected row is used, and nothing happens with no selection.
		/// </summary>
		private void removeButton_Click(object sender, EventArgs e)
		{
			if (projectGrid.Selected.Rows.Count > 0)
			{
				// only one row should be selected
				int projectId = int.Parse(projectGrid.Selected.Rows[0].Cells["ProjectId"].Value.ToString());
				// Start and end are passed as their ToString text, so their form follows the
				// current culture.
				string scheduledStart = projectGrid.Selected.Rows[0].Cells["ScheduledStart"].Value.ToString();
				string scheduledEnd = projectGrid.Selected.Rows[0].Cells["ScheduledEnd"].Value.ToString();
				// The assignment is identified by project id plus its start and end as text.
				_resource.Assignments.Remove(projectId, scheduledStart, scheduledEnd);
				SelectGridRow();
			}
		}

		/// <summary>
		/// Selection always goes back to the first row, not to the row just added or removed.
		/// Nothing happens on an empty grid.
		/// </summary>
		private void SelectGridRow()
		{
			if (projectGrid.Rows.Count > 0)
			{
				projectGrid.ActiveRow = projectGrid.Rows[0];
				// The old selection is cleared so only the first row stays selected.
				projectGrid.Selected.Rows.Clear();
				projectGrid.Rows[0].Selected = true;
			}
		}
		/// <summary>
		/// Works like SelectGridRow, but on the leave grid.
		/// </summary>
		private void SelectLeaveGridRow()
		{
			if (leaveGrid.Rows.Count > 0)
			{
				leaveGrid.ActiveRow = leaveGrid.Rows[0];
				leaveGrid.Selected.Rows.Clear();
				leaveGrid.Rows[0].Selected = true;
			}
		}
		/// <summary>
		/// This runs when the grid's data source is set, so the first row is preselected on open
		/// and after a rebind.
		/// </summary>
		private void projectGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			SelectGridRow();
		}
		#endregion

		#region Leave

		/// <summary>
		/// Mirrors scheduleButton_Click for leave. The only difference is that an
		/// InvalidOperationException here shows its full ToString rather than just the message.
		/// </summary>
		private void leaveScheduleButton_Click(object sender, EventArgs e)
		{
			LeaveAssignmentForm leaveAssignmentForm = new LeaveAssignmentForm();
			if (leaveAssignmentForm.ShowDialog() == DialogResult.OK)
			{
				try
				{
					if (_resource.Leave.HasConflicts(leaveAssignmentForm.ScheduledStart, leaveAssignmentForm.ScheduledEnd))
					{
						DialogResult dialogResult;
						dialogResult = MessageBox.Show(Resources.ResourceConflictMessage.Replace("\\n", "\n"), Resources.EltaRiaHeader,
							MessageBoxButtons.YesNo, MessageBoxIcon.Question);
						if (dialogResult == DialogResult.Yes)
						{
							_resource.Leave.AssignTo(leaveAssignmentForm.LeaveId, leaveAssignmentForm.ScheduledStart, leaveAssignmentForm.ScheduledEnd, _resource.Id);
							SelectLeaveGridRow();
						}
					}
					else
					{
						_resource.Leave.AssignTo(leaveAssignmentForm.LeaveId, leaveAssignmentForm.ScheduledStart, leaveAssignmentForm.ScheduledEnd, _resource.Id);
						SelectLeaveGridRow();
					}
				}
				catch (InvalidOperationException ex)
				{
					MessageBox.Show(ex.ToString(), "Error Scheduling", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.ToString(), "Error Scheduling", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Mirrors removeButton_Click, but keyed by LeaveId, ScheduledStart and ScheduledEnd.
		/// </summary>
		private void leaveRemoveButton_Click(object sender, EventArgs e)
		{
			if (leaveGrid.Selected.Rows.Count > 0)
			{
				// only one row should be selected
				int leaveId = int.Parse(leaveGrid.Selected.Rows[0].Cells["LeaveId"].Value.ToString());
				string scheduledStart = leaveGrid.Selected.Rows[0].Cells["ScheduledStart"].Value.ToString();
				string scheduledEnd = leaveGrid.Selected.Rows[0].Cells["ScheduledEnd"].Value.ToString();
				_resource.Leave.Remove(leaveId, scheduledStart, scheduledEnd);
				SelectLeaveGridRow();
			}
		}
		/// <summary>
		/// Preselects the first leave row whenever the grid's layout is initialized.
		/// </summary>
		private void leaveGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			SelectLeaveGridRow();
		}
		#endregion

		/// <summary>
		/// Uses ActiveRow rather than the selection. With no active row, nothing happens.
		/// </summary>
		private void projectGrid_DoubleClick(object sender, EventArgs e)
		{
			// Double-click editing is allowed only with edit rights, matching the disabled
			// buttons.
			if (EltaRia.BusinessLayer.Resource.CanEditObject())
			{
				Infragistics.Win.UltraWinGrid.UltraGridRow selectedRow = projectGrid.ActiveRow;
				if (selectedRow == null)
				{
					return;
				}
				// The hidden TimeId column is the key used to find the underlying item.
				ResourceAssignment resourceAssignment = _resource.Assignments.GetItem(Convert.ToInt32(selectedRow.Cells["TimeId"].Value));
				// The dialog is given the existing item, and its result is ignored.
				ProjectAssignmentForm projectAssignmentForm = new ProjectAssignmentForm(resourceAssignment);
				projectAssignmentForm.ShowDialog();
			}
		}

		/// <summary>
		/// Mirrors projectGrid_DoubleClick for leave entries.
		/// </summary>
		private void leaveGrid_DoubleClick(object sender, EventArgs e)
		{
			if (EltaRia.BusinessLayer.Resource.CanEditObject())
			{
				Infragistics.Win.UltraWinGrid.UltraGridRow selectedRow = leaveGrid.ActiveRow;
				if (selectedRow == null)
				{
					return;
				}
				// Looks up the leave item by the hidden TimeId cell.
				ResourceLeave resourceLeave = _resource.Leave.GetItem(Convert.ToInt32(selectedRow.Cells["TimeId"].Value));
				LeaveAssignmentForm leaveAssignmentForm = new LeaveAssignmentForm(resourceLeave);
				leaveAssignmentForm.ShowDialog();
			}
		}

		/// <summary>
		/// Deletes by Id through a static call, without touching `_resource`'s edit level or saving
		/// it.
		/// </summary>
		private void deleteButton_Click(object sender, EventArgs e)
		{
			DialogResult result = MessageBox.Show(string.Format(
                "All related {0}\nwill be deleted if you delete this resource.\n\nAre you sure you wish to delete?", 
                "projects"), Resources.EltaRiaHeader, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
			
			if (result == DialogResult.Yes)
			{
				// Answering Yes leaves the form's DialogResult at OK, so the form closes after the
				// delete.
				EltaRia.BusinessLayer.Resource.DeleteResource(_resource.Id);
			}
			else
			{
				// deleteButton also has DialogResult OK, so answering No must reset it or the form
				// closes anyway.
				DialogResult = DialogResult.None;
			}
		}

        private void newPositionButton_Click(object sender, EventArgs e)
        {
            ShowNewPosition();
        }

        /// <summary>
        /// The using block disposes the admin dialog after it closes, whatever it returns.
        /// </summary>
        private void ShowNewPosition()
        {
            using (ResourcePositionAdminForm positionAdminForm = new ResourcePositionAdminForm())
            {
                DialogResult result = positionAdminForm.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // The list is reloaded only when the admin dialog returns OK, so newly added
                    // positions appear in the combo.
                    resourcePositionBindingSource.DataSource = ResourcePositionList.GetList();
                }
            }
        }
	}
}
