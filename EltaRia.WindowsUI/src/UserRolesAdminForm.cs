/*
 * Edits one security user in a dialog. The username and password boxes bind to the user through
 * userBindingSource, a combo lists resources by Name with Id as its value, and two trees split the
 * roles into those the user holds and the rest. The constructor binds the user, fills the combo,
 * then fills both trees in a fixed order. The arrow buttons move the selected node between trees
 * and at once call Assign or Remove on the user's role list, so every change lives on _user until
 * it is saved. Save works on a clone and keeps the returned object as the new _user; if it fails,
 * the dialog stays open.
 */
namespace EltaRia.WindowsUI
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;

	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Win.UltraWinTree;

	using EltaRia.WindowsControls;
	using EltaRia.BusinessLayer;
	using FW = Csla;	
	using SW = EltaRia.BusinessLayer.Admin.Security;


	/// <summary>
	/// The UserRolesAdminForm is used to edit a user's details and
	/// to assign or remove the roles of that user.
	/// </summary>
	public class UserRolesAdminForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Owns both binding sources, so disposing it in Dispose releases them along with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private BindingSource userBindingSource;
		private System.Windows.Forms.TextBox passwordTextBox;
		private System.Windows.Forms.TextBox usernameTextBox;
		private System.Windows.Forms.Button saveButton;
		private GroupBox detailsGroupBox;
		private TabControl rolesTabControl;
		private TabPage rolesTabPage;
		private EltaRiaUltraCombo resourceCombo;
		private BindingSource resourceBindingSource;
		private Button moveLeftButton;
		private Button moveRightbutton;
		private System.Windows.Forms.GroupBox assignedRolesGroupBox;
		private Infragistics.Win.UltraWinTree.UltraTree assignedRolesTree;
		private System.Windows.Forms.GroupBox availableRolesGroupBox;
		private Infragistics.Win.UltraWinTree.UltraTree availableRolesTree;

		/// <summary>
		/// Replaced after each successful save by the object that Save returns. The move buttons
		/// read this field each time, so they always act on the current instance.
		/// </summary>
		private SW.User _user;

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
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
			System.Windows.Forms.Label passwordLabel;
			System.Windows.Forms.Label resourceIdLabel;
			System.Windows.Forms.Label usernameLabel;
			Infragistics.Win.UltraWinTree.Override overRide01 = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.UltraWinTree.Override overRide02 = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ResourceInfo", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Code");
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FirstName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LastName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Position");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Email");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StartDate");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Rate");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MobileNumber");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Schedulable");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Assignments");
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Assignments", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimeId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledStart");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledEnd");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeStart");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeEnd");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimeBarStyleIndex");
			Infragistics.Win.UltraWinGrid.UltraGridLayout ultraGridLayout1 = new Infragistics.Win.UltraWinGrid.UltraGridLayout("MainLayout");
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ResourceInfo", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn33 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Rate");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn32 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LastName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn31 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MobileNumber");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Code");
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn30 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Position");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn29 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Assignments");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn28 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FirstName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StartDate");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Email");
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Assignments", 0);
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn34 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeEnd");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn35 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledStart");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn36 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeStart");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn37 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn38 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn39 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledEnd");
			Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn40 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimeId");
			passwordLabel = new System.Windows.Forms.Label();
			this.passwordTextBox = new System.Windows.Forms.TextBox();
			this.usernameTextBox = new System.Windows.Forms.TextBox();
			resourceIdLabel = new System.Windows.Forms.Label();
			usernameLabel = new System.Windows.Forms.Label();
			this.saveButton = new System.Windows.Forms.Button();
			this.detailsGroupBox = new System.Windows.Forms.GroupBox();
			this.rolesTabControl = new System.Windows.Forms.TabControl();
			this.rolesTabPage = new System.Windows.Forms.TabPage();
			this.assignedRolesGroupBox = new System.Windows.Forms.GroupBox();
			this.assignedRolesTree = new Infragistics.Win.UltraWinTree.UltraTree();
			this.availableRolesGroupBox = new System.Windows.Forms.GroupBox();
			this.availableRolesTree = new Infragistics.Win.UltraWinTree.UltraTree();
			this.moveLeftButton = new System.Windows.Forms.Button();
			this.moveRightbutton = new System.Windows.Forms.Button();
			this.resourceCombo = new EltaRia.WindowsControls.EltaRiaUltraCombo();
			this.resourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.userBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.detailsGroupBox.SuspendLayout();
			this.rolesTabControl.SuspendLayout();
			this.rolesTabPage.SuspendLayout();
			this.assignedRolesGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.assignedRolesTree)).BeginInit();
			this.availableRolesGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.availableRolesTree)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceCombo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// passwordLabel
			// 
			passwordLabel.AutoSize = true;
			passwordLabel.Location = new System.Drawing.Point(304, 36);
			passwordLabel.Name = "passwordLabel";
			passwordLabel.Size = new System.Drawing.Size(56, 13);
			passwordLabel.TabIndex = 3;
			passwordLabel.Text = "Password:";
			// 
			// passwordTextBox
			// 
			this.passwordTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.userBindingSource, "Password", true));
			this.passwordTextBox.Location = new System.Drawing.Point(366, 33);
			this.passwordTextBox.Name = "passwordTextBox";
			this.passwordTextBox.PasswordChar = '*';
			this.passwordTextBox.Size = new System.Drawing.Size(227, 20);
			this.passwordTextBox.TabIndex = 4;
			// 
			// usernameTextBox
			// 
			this.usernameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.userBindingSource, "Username", true));
			this.usernameTextBox.Location = new System.Drawing.Point(71, 33);
			this.usernameTextBox.Name = "usernameTextBox";
			this.usernameTextBox.Size = new System.Drawing.Size(227, 20);
			this.usernameTextBox.TabIndex = 8;
			// 
			// resourceIdLabel
			// 
			resourceIdLabel.AutoSize = true;
			resourceIdLabel.Location = new System.Drawing.Point(9, 66);
			resourceIdLabel.Name = "resourceIdLabel";
			resourceIdLabel.Size = new System.Drawing.Size(56, 13);
			resourceIdLabel.TabIndex = 5;
			resourceIdLabel.Text = "Resource:";
			// 
			// usernameLabel
			// 
			usernameLabel.AutoSize = true;
			usernameLabel.Location = new System.Drawing.Point(7, 36);
			usernameLabel.Name = "usernameLabel";
			usernameLabel.Size = new System.Drawing.Size(58, 13);
			usernameLabel.TabIndex = 7;
			usernameLabel.Text = "Username:";
			// 
			// saveButton
			// 
			this.saveButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.saveButton.Location = new System.Drawing.Point(557, 444);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(75, 23);
			this.saveButton.TabIndex = 9;
			this.saveButton.Text = "Save";
			this.saveButton.UseVisualStyleBackColor = true;
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// detailsGroupBox
			// 
			this.detailsGroupBox.Controls.Add(this.resourceCombo);
			this.detailsGroupBox.Controls.Add(this.usernameTextBox);
			this.detailsGroupBox.Controls.Add(usernameLabel);
			this.detailsGroupBox.Controls.Add(resourceIdLabel);
			this.detailsGroupBox.Controls.Add(passwordLabel);
			this.detailsGroupBox.Controls.Add(this.passwordTextBox);
			this.detailsGroupBox.Location = new System.Drawing.Point(12, 12);
			this.detailsGroupBox.Name = "detailsGroupBox";
			this.detailsGroupBox.Size = new System.Drawing.Size(620, 103);
			this.detailsGroupBox.TabIndex = 10;
			this.detailsGroupBox.TabStop = false;
			this.detailsGroupBox.Text = "User Details";
			// 
			// rolesTabControl
			// 
			this.rolesTabControl.Controls.Add(this.rolesTabPage);
			this.rolesTabControl.Location = new System.Drawing.Point(12, 121);
			this.rolesTabControl.Name = "rolesTabControl";
			this.rolesTabControl.SelectedIndex = 0;
			this.rolesTabControl.Size = new System.Drawing.Size(620, 313);
			this.rolesTabControl.TabIndex = 11;
			// 
			// rolesTabPage
			// 
			this.rolesTabPage.AutoScroll = true;
			this.rolesTabPage.Controls.Add(this.assignedRolesGroupBox);
			this.rolesTabPage.Controls.Add(this.availableRolesGroupBox);
			this.rolesTabPage.Controls.Add(this.moveLeftButton);
			this.rolesTabPage.Controls.Add(this.moveRightbutton);
			this.rolesTabPage.Location = new System.Drawing.Point(4, 22);
			this.rolesTabPage.Name = "rolesTabPage";
			this.rolesTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.rolesTabPage.Size = new System.Drawing.Size(612, 287);
			this.rolesTabPage.TabIndex = 0;
			this.rolesTabPage.Text = "Roles";
			this.rolesTabPage.UseVisualStyleBackColor = true;
			// 
			// assignedRolesGroupBox
			// 
			this.assignedRolesGroupBox.Controls.Add(this.assignedRolesTree);
			this.assignedRolesGroupBox.Location = new System.Drawing.Point(324, 6);
			this.assignedRolesGroupBox.Name = "assignedRolesGroupBox";
			this.assignedRolesGroupBox.Size = new System.Drawing.Size(277, 275);
			this.assignedRolesGroupBox.TabIndex = 80;
			this.assignedRolesGroupBox.TabStop = false;
			this.assignedRolesGroupBox.Text = "Assigned Roles";
			// 
			// assignedRolesTree
			// 
			this.assignedRolesTree.Location = new System.Drawing.Point(18, 26);
			this.assignedRolesTree.Name = "assignedRolesTree";
			overRide01.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
			this.assignedRolesTree.Override = overRide01;
			this.assignedRolesTree.Size = new System.Drawing.Size(248, 228);
			this.assignedRolesTree.TabIndex = 77;
			// 
			// availableRolesGroupBox
			// 
			this.availableRolesGroupBox.Controls.Add(this.availableRolesTree);
			this.availableRolesGroupBox.Location = new System.Drawing.Point(8, 6);
			this.availableRolesGroupBox.Name = "availableRolesGroupBox";
			this.availableRolesGroupBox.Size = new System.Drawing.Size(277, 275);
			this.availableRolesGroupBox.TabIndex = 79;
			this.availableRolesGroupBox.TabStop = false;
			this.availableRolesGroupBox.Text = "Available Roles";
			// 
			// availableRolesTree
			// 
			this.availableRolesTree.Location = new System.Drawing.Point(14, 26);
			this.availableRolesTree.Name = "availableRolesTree";
			overRide02.SelectionType = Infragistics.Win.UltraWinTree.SelectType.Single;
			this.availableRolesTree.Override = overRide02;
			this.availableRolesTree.Size = new System.Drawing.Size(248, 228);
			this.availableRolesTree.TabIndex = 75;
			// 
			// moveLeftButton
			// 
			this.moveLeftButton.Location = new System.Drawing.Point(291, 151);
			this.moveLeftButton.Name = "moveLeftButton";
			this.moveLeftButton.Size = new System.Drawing.Size(27, 23);
			this.moveLeftButton.TabIndex = 78;
			this.moveLeftButton.Text = "<<";
			this.moveLeftButton.UseVisualStyleBackColor = true;
			this.moveLeftButton.Click += new System.EventHandler(this.moveLeftButton_Click);
			// 
			// moveRightbutton
			// 
			this.moveRightbutton.Location = new System.Drawing.Point(291, 122);
			this.moveRightbutton.Name = "moveRightbutton";
			this.moveRightbutton.Size = new System.Drawing.Size(27, 23);
			this.moveRightbutton.TabIndex = 76;
			this.moveRightbutton.Text = ">>";
			this.moveRightbutton.UseVisualStyleBackColor = true;
			this.moveRightbutton.Click += new System.EventHandler(this.moveRightbutton_Click);
			// 
			// resourceCombo
			// 
			this.resourceCombo.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.resourceCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
			this.resourceCombo.Cursor = System.Windows.Forms.Cursors.Default;
			this.resourceCombo.DataSource = this.resourceBindingSource;
			this.resourceCombo.DisplayLayout.AutoFitColumns = true;
			ultraGridColumn22.Header.VisiblePosition = 6;
			ultraGridColumn22.Hidden = true;
			appearance1.TextHAlign = Infragistics.Win.HAlign.Left;
			ultraGridColumn21.Header.Appearance = appearance1;
			ultraGridColumn21.Header.VisiblePosition = 0;
			ultraGridColumn21.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(59, 0);
			ultraGridColumn21.Width = 159;
			appearance2.TextHAlign = Infragistics.Win.HAlign.Left;
			ultraGridColumn10.Header.Appearance = appearance2;
			ultraGridColumn10.Header.VisiblePosition = 1;
			ultraGridColumn10.Width = 159;
			ultraGridColumn1.Header.VisiblePosition = 7;
			ultraGridColumn1.Hidden = true;
			ultraGridColumn2.Header.VisiblePosition = 3;
			ultraGridColumn2.Hidden = true;
			ultraGridColumn3.Header.VisiblePosition = 5;
			ultraGridColumn3.Hidden = true;
			ultraGridColumn4.Header.VisiblePosition = 9;
			ultraGridColumn4.Hidden = true;
			ultraGridColumn5.Header.VisiblePosition = 8;
			ultraGridColumn5.Hidden = true;
			ultraGridColumn6.Header.VisiblePosition = 2;
			ultraGridColumn6.Hidden = true;
			ultraGridColumn7.Header.VisiblePosition = 4;
			ultraGridColumn7.Hidden = true;
			ultraGridColumn8.Header.VisiblePosition = 10;
			ultraGridColumn9.Header.VisiblePosition = 11;
			ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn22,
            ultraGridColumn21,
            ultraGridColumn10,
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
			ultraGridColumn12.Header.VisiblePosition = 6;
			ultraGridColumn13.Header.VisiblePosition = 4;
			ultraGridColumn14.Header.VisiblePosition = 3;
			ultraGridColumn15.Header.VisiblePosition = 1;
			ultraGridColumn16.Header.VisiblePosition = 5;
			ultraGridColumn17.Header.VisiblePosition = 2;
			ultraGridColumn18.Header.VisiblePosition = 0;
			ultraGridColumn19.Header.VisiblePosition = 7;
			ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn12,
            ultraGridColumn13,
            ultraGridColumn14,
            ultraGridColumn15,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19});
			this.resourceCombo.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.resourceCombo.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
			this.resourceCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.resourceCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.resourceCombo.DisplayMember = "Name";
			this.resourceCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
			this.resourceCombo.DropDownWidth = 337;
			this.resourceCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			ultraGridLayout1.AutoFitColumns = true;
			ultraGridColumn33.Header.VisiblePosition = 2;
			ultraGridColumn33.Hidden = true;
			ultraGridColumn32.Header.VisiblePosition = 3;
			ultraGridColumn32.Hidden = true;
			ultraGridColumn31.Header.VisiblePosition = 4;
			ultraGridColumn31.Hidden = true;
			appearance3.TextHAlign = Infragistics.Win.HAlign.Left;
			ultraGridColumn20.Header.Appearance = appearance3;
			ultraGridColumn20.Header.VisiblePosition = 0;
			ultraGridColumn20.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(59, 0);
			ultraGridColumn20.Width = 159;
			ultraGridColumn30.Header.VisiblePosition = 5;
			ultraGridColumn30.Hidden = true;
			ultraGridColumn29.Header.VisiblePosition = 10;
			ultraGridColumn28.Header.VisiblePosition = 6;
			ultraGridColumn28.Hidden = true;
			ultraGridColumn23.Header.VisiblePosition = 7;
			ultraGridColumn23.Hidden = true;
			appearance4.TextHAlign = Infragistics.Win.HAlign.Left;
			ultraGridColumn24.Header.Appearance = appearance4;
			ultraGridColumn24.Header.VisiblePosition = 1;
			ultraGridColumn24.Width = 159;
			ultraGridColumn25.Header.VisiblePosition = 8;
			ultraGridColumn25.Hidden = true;
			ultraGridColumn26.Header.VisiblePosition = 9;
			ultraGridColumn26.Hidden = true;
			ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn33,
            ultraGridColumn32,
            ultraGridColumn31,
            ultraGridColumn20,
            ultraGridColumn30,
            ultraGridColumn29,
            ultraGridColumn28,
            ultraGridColumn23,
            ultraGridColumn24,
            ultraGridColumn25,
            ultraGridColumn26});
			ultraGridBand3.UseRowLayout = true;
			ultraGridColumn34.Header.VisiblePosition = 0;
			ultraGridColumn35.Header.VisiblePosition = 1;
			ultraGridColumn36.Header.VisiblePosition = 2;
			ultraGridColumn37.Header.VisiblePosition = 3;
			ultraGridColumn38.Header.VisiblePosition = 4;
			ultraGridColumn39.Header.VisiblePosition = 5;
			ultraGridColumn40.Header.VisiblePosition = 6;
			ultraGridBand4.Columns.AddRange(new object[] {
            ultraGridColumn34,
            ultraGridColumn35,
            ultraGridColumn36,
            ultraGridColumn37,
            ultraGridColumn38,
            ultraGridColumn39,
            ultraGridColumn40});
			ultraGridLayout1.BandsSerializer.Add(ultraGridBand3);
			ultraGridLayout1.BandsSerializer.Add(ultraGridBand4);
			ultraGridLayout1.Key = "MainLayout";
			ultraGridLayout1.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			ultraGridLayout1.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.resourceCombo.Layouts.Add(ultraGridLayout1);
			this.resourceCombo.Location = new System.Drawing.Point(71, 62);
			this.resourceCombo.Name = "resourceCombo";
			this.resourceCombo.Size = new System.Drawing.Size(227, 21);
			this.resourceCombo.TabIndex = 12;
			this.resourceCombo.ValueMember = "Id";
			// 
			// resourceBindingSource
			// 
			this.resourceBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ResourceInfo);
			// 
			// userBindingSource
			// 
			this.userBindingSource.DataSource = typeof(EltaRia.BusinessLayer.Admin.Security.User);
			// 
			// UserRolesAdminForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(644, 479);
			this.Controls.Add(this.rolesTabControl);
			this.Controls.Add(this.detailsGroupBox);
			this.Controls.Add(this.saveButton);
			this.Name = "UserRolesAdminForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "User Roles";
			this.detailsGroupBox.ResumeLayout(false);
			this.detailsGroupBox.PerformLayout();
			this.rolesTabControl.ResumeLayout(false);
			this.rolesTabPage.ResumeLayout(false);
			this.assignedRolesGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.assignedRolesTree)).EndInit();
			this.availableRolesGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.availableRolesTree)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The passed user is edited in place until a save replaces _user, so the caller's object
		/// carries any unsaved edits.
		/// </summary>
		public UserRolesAdminForm(SW.User user)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_user = user;
			// The binding source holds the same instance as _user, so field edits go straight into
			// it.
			this.userBindingSource.DataSource = _user;

			// Populate the resource combo
			this.resourceBindingSource.DataSource = ResourceList.GetResourceList();

			//Disable buttons based on security
			this.moveLeftButton.Enabled = SW.Roles.CanGetObject();
			// The move buttons need the same permission that fills the trees. Without it both
			// trees stay empty.
			this.moveRightbutton.Enabled = SW.Roles.CanGetObject();

			PopulateAssignedRolesTree();
			// The assigned tree must be filled first, because the available tree leaves out any
			// role whose id is already a key there. In the other order every role would show in
			// both trees.
			PopulateAvailableRolesTree();

		}

		#region Roles Tree Subroutines

		private void PopulateAssignedRolesTree()
		{
			// Clearing first keeps a repeated call from adding duplicate nodes.
			this.assignedRolesTree.Nodes.Clear();
			try
			{
				// Without read permission the tree is left empty and no message is shown.
				if (SW.Roles.CanGetObject())
				{
					SW.UserRoles userRoleList = _user.Roles;
					foreach (SW.UserRole userRole in userRoleList)
					{
						// Node keys are role ids as strings. The move buttons convert them back
						// with Convert.ToInt32, so keys must stay numeric.
						this.assignedRolesTree.Nodes.Add(userRole.RoleId.ToString(), userRole.RoleDescription);
					}
				}
			}
			catch (FW.DataPortalException ex)
			{
				// For a data portal failure the inner business exception is shown, not the
				// wrapper.
				MessageBox.Show(ex.BusinessException.ToString(), EltaRia.WindowsUI.Properties.Resources.DataPortalSaveException, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
			catch (Exception ex)
			{
				// Any other failure is shown in full under the same caption. Nodes added before
				// the failure stay in the tree.
				MessageBox.Show(ex.ToString(), EltaRia.WindowsUI.Properties.Resources.DataPortalSaveException, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}

		private void PopulateAvailableRolesTree()
		{
			this.availableRolesTree.Nodes.Clear();
			try
			{
				if (SW.Roles.CanGetObject())
				{
					SW.Roles roles = SW.Roles.GetRoles();
					foreach (SW.Role role in roles)
					{						
						// Exists looks up node keys. For example, with roles 1, 2 and 3 where role
						// 2 is assigned, the available tree gets nodes 1 and 3 only.
						if (!this.assignedRolesTree.Nodes.Exists(role.Id.ToString()))
						{
							this.availableRolesTree.Nodes.Add(role.Id.ToString(), role.Description);
						}
					}					
				}
			}
			catch (FW.DataPortalException ex)
			{
				MessageBox.Show(ex.BusinessException.ToString(), EltaRia.WindowsUI.Properties.Resources.DataPortalSaveException, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(), EltaRia.WindowsUI.Properties.Resources.DataPortalSaveException, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}
		#endregion

		/// <summary>
		/// The button's DialogResult is OK, so the form closes after this handler unless SaveUser
		/// sets DialogResult to None on failure.
		/// </summary>
		private void saveButton_Click(object sender, EventArgs e)
		{
			// Passing false leaves the binding source pointing at the object from before the save.
			SaveUser(false);
		}

		private void SaveUser(bool rebind)
		{
			// List change events stay off while the user is cloned and saved. The finally block
			// turns them back on even when Save throws.
			this.userBindingSource.RaiseListChangedEvents = false;
			// The save runs on a clone, so a failed save leaves _user and its pending edits as
			// they were. _user is replaced only by the object that Save returns.
			SW.User tempUser = _user.Clone();

			// Fix problem with New not applying edits
			tempUser.ApplyEdit();

			try
			{               
				// Save the user
				_user = tempUser.Save();
				
				// Fix problem with New not applying edits
				_user.BeginEdit();

				// With false, the controls stay bound to the old instance even though _user now
				// holds the saved object.
				if (rebind)
				{
				    // Rebind the user for the form's benefit
					this.userBindingSource.DataSource = null;
					this.userBindingSource.DataSource = _user;
				}
			}
			catch (FW.DataPortalException ex)
			{
				MessageBox.Show(ex.BusinessException.ToString(), EltaRia.WindowsUI.Properties.Resources.DataPortalSaveException, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				// Setting None keeps the dialog open. _user still holds the unsaved edits, so the
				// user can correct them and save again.
				this.DialogResult = System.Windows.Forms.DialogResult.None;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(), EltaRia.WindowsUI.Properties.Resources.DataPortalSaveException, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				this.DialogResult = System.Windows.Forms.DialogResult.None;
			}
			finally
			{
				this.userBindingSource.RaiseListChangedEvents = true;
			}
		}

		private void moveRightbutton_Click(object sender, EventArgs e)
		{
			foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in this.availableRolesTree.SelectedNodes)
			{
				// Both trees allow single selection only, so this loop handles at most one node.
				// The clone is added and the role list updated before the original node is
				// removed.
				Infragistics.Win.UltraWinTree.UltraTreeNode newNode = (Infragistics.Win.UltraWinTree.UltraTreeNode)node.Clone();
				this.assignedRolesTree.Nodes.Add(newNode);
				// The trees only mirror the change. The role change that gets saved is the one
				// made here on _user.Roles.
				_user.Roles.Assign(Convert.ToInt32(newNode.Key));
				// The clone keeps the original key, so moving it back later still converts to the
				// same role id.
				node.Remove();
			}
		}

		private void moveLeftButton_Click(object sender, EventArgs e)
		{
			// Reverse of moveRightbutton_Click: the selected assigned node goes back to the
			// available tree, and its role is removed from _user.Roles by id.
			foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in this.assignedRolesTree.SelectedNodes)
			{
				Infragistics.Win.UltraWinTree.UltraTreeNode newNode = (Infragistics.Win.UltraWinTree.UltraTreeNode)node.Clone();
				this.availableRolesTree.Nodes.Add(newNode);
				_user.Roles.Remove(Convert.ToInt32(newNode.Key));
				node.Remove();
			}
		}
	}
}
