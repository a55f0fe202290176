/*
 * Binds one security user to the username, password, confirm-password and resource inputs, and
 * shows each role from Roles.GetRoles as a check-box node whose check state adds or removes that
 * role on the user. Loading a user (constructor or DisplayUser) attaches the change handler, opens
 * an edit level, binds the object and fills the role tree while _loadingTree mutes AfterCheck.
 * Saving works on a clone: the clone commits its edit and is saved, and on success the returned
 * object becomes _user, gets a fresh edit level, is rebound and UserSaved is raised. The Save
 * button and the Leave prompt both go through SaveUser.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using EltaRia.BusinessLayer;
using EltaRia.BusinessLayer.Admin.Security;
using EltaRia.WindowsControls;
using Csla;
using Csla.Core;
using Csla.Validation;
using SecurityUser = EltaRia.BusinessLayer.Admin.Security.User;

namespace EltaRia.WindowsUI
{
    /// <summary>
    /// Edits one security user through data binding, and tracks unsaved changes in _userHasChanged
    /// so that leaving the control can prompt to save.
    /// </summary>
    public class SecurityUserControl : WinPart
    {
        #region declarations
        
        /// <summary>
        /// The bound business object. After each successful save it is replaced by the object Save
        /// returns, so a reference taken earlier from User points at the old instance.
        /// </summary>
        private SecurityUser _user;
        private IContainer components;
        private GroupBox roleGroupBox;
        private Infragistics.Win.UltraWinTree.UltraTree userRolesTree;
        private GroupBox userDetailsGroupBox;
        private TextBox confirmPasswordTextBox;
        private EltaRiaUltraCombo resourceCombo;
        private TextBox usernameTextBox;
        private BindingSource resourceBindingSource;
        private BindingSource userBindingSource;
        private Button saveButton;
        private TextBox passwordTextBox;
        internal ErrorProvider userErrorProvider;
        private ImageList mainImageList;
        private LinkLabel deSelectAllLabel;
        private LinkLabel selectAllLink;
        /// <summary>
        /// While true, AfterCheck ignores check changes, so setting check states from code does not
        /// change the user's roles.
        /// </summary>
        private bool _loadingTree;
        /// <summary>
        /// Set by user property changes and by role checks. Cleared after a successful save and
        /// when the control is left.
        /// </summary>
        private bool _userHasChanged;
        
        #endregion declarations

        # region Construction and Dispose

        /// <summary>
        /// Disposes the designer-created components along with the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is the container for the image list, both binding sources and the error
            // provider, so disposing it releases them all.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and the bindings: Username, Password and ConfirmPassword go to the
        /// text boxes' Text, and ResourceId goes to the combo's Value, which stores the Id column
        /// while showing Name. The binding sources get types here; the constructor and DisplayUser
        /// swap in real objects.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label passwordConfirmLabel;
            System.Windows.Forms.Label resourceIdLabel;
            System.Windows.Forms.Label passwordLabel;
            System.Windows.Forms.Label usernameLabel;
            Infragistics.Win.UltraWinTree.Override UltraTreeSettings1 = new Infragistics.Win.UltraWinTree.Override();
            Infragistics.Win.Appearance NodeAppearance1 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecurityUserControl));
            Infragistics.Win.UltraWinGrid.UltraGridBand ResourceInfo = new Infragistics.Win.UltraWinGrid.UltraGridBand("ResourceInfo", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Code");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FirstName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LastName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Position");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Email");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StartDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Rate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MobileNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column15 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Schedulable");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Assignments");
            Infragistics.Win.UltraWinGrid.UltraGridBand Assignments = new Infragistics.Win.UltraWinGrid.UltraGridBand("Assignments", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimeId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledStart");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledEnd");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeStart");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeEnd");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimeBarStyleIndex");
            Infragistics.Win.UltraWinGrid.UltraGridLayout MainLayout = new Infragistics.Win.UltraWinGrid.UltraGridLayout("MainLayout");
            Infragistics.Win.UltraWinGrid.UltraGridBand ResourceInfo2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ResourceInfo", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Rate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("LastName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MobileNumber");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Code");
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Position");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Appearance = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Assignments");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column27 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("FirstName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column28 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Name");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column30 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StartDate");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column31 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Email");
            Infragistics.Win.UltraWinGrid.UltraGridBand Assignments2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Assignments", 0);
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column32 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeEnd");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column33 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledStart");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column34 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledTimeStart");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column35 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column36 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column37 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ScheduledEnd");
            Infragistics.Win.UltraWinGrid.UltraGridColumn Column38 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimeId");
            this.roleGroupBox = new System.Windows.Forms.GroupBox();
            this.userRolesTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.mainImageList = new System.Windows.Forms.ImageList(this.components);
            this.userDetailsGroupBox = new System.Windows.Forms.GroupBox();
            this.confirmPasswordTextBox = new System.Windows.Forms.TextBox();
            this.userBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.resourceCombo = new EltaRia.WindowsControls.EltaRiaUltraCombo();
            this.resourceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.usernameTextBox = new System.Windows.Forms.TextBox();
            this.saveButton = new System.Windows.Forms.Button();
            this.userErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.deSelectAllLabel = new System.Windows.Forms.LinkLabel();
            this.selectAllLink = new System.Windows.Forms.LinkLabel();
            passwordConfirmLabel = new System.Windows.Forms.Label();
            resourceIdLabel = new System.Windows.Forms.Label();
            passwordLabel = new System.Windows.Forms.Label();
            usernameLabel = new System.Windows.Forms.Label();
            this.roleGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userRolesTree)).BeginInit();
            this.userDetailsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourceCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourceBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.userErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // passwordConfirmLabel
            // 
            passwordConfirmLabel.AutoSize = true;
            passwordConfirmLabel.Location = new System.Drawing.Point(19, 74);
            passwordConfirmLabel.Name = "passwordConfirmLabel";
            passwordConfirmLabel.Size = new System.Drawing.Size(94, 13);
            passwordConfirmLabel.TabIndex = 8;
            passwordConfirmLabel.Text = "Confirm Password:";
            // 
            // resourceIdLabel
            // 
            resourceIdLabel.AutoSize = true;
            resourceIdLabel.Location = new System.Drawing.Point(19, 101);
            resourceIdLabel.Name = "resourceIdLabel";
            resourceIdLabel.Size = new System.Drawing.Size(56, 13);
            resourceIdLabel.TabIndex = 4;
            resourceIdLabel.Text = "Resource:";
            // 
            // passwordLabel
            // 
            passwordLabel.AutoSize = true;
            passwordLabel.Location = new System.Drawing.Point(19, 48);
            passwordLabel.Name = "passwordLabel";
            passwordLabel.Size = new System.Drawing.Size(81, 13);
            passwordLabel.TabIndex = 2;
            passwordLabel.Text = "New Password:";
            // 
            // usernameLabel
            // 
            usernameLabel.AutoSize = true;
            usernameLabel.Location = new System.Drawing.Point(19, 23);
            usernameLabel.Name = "usernameLabel";
            usernameLabel.Size = new System.Drawing.Size(58, 13);
            usernameLabel.TabIndex = 0;
            usernameLabel.Text = "Username:";
            // 
            // roleGroupBox
            // 
            this.roleGroupBox.Controls.Add(this.deSelectAllLabel);
            this.roleGroupBox.Controls.Add(this.selectAllLink);
            this.roleGroupBox.Controls.Add(this.userRolesTree);
            this.roleGroupBox.Location = new System.Drawing.Point(3, 157);
            this.roleGroupBox.Name = "roleGroupBox";
            this.roleGroupBox.Size = new System.Drawing.Size(279, 281);
            this.roleGroupBox.TabIndex = 76;
            this.roleGroupBox.TabStop = false;
            this.roleGroupBox.Text = "Roles";
            // 
            // userRolesTree
            // 
            this.userRolesTree.HideSelection = false;
            this.userRolesTree.ImageList = this.mainImageList;
            this.userRolesTree.Location = new System.Drawing.Point(16, 44);
            this.userRolesTree.Name = "userRolesTree";
            NodeAppearance1.Image = 18;
            UltraTreeSettings1.NodeAppearance = NodeAppearance1;
            UltraTreeSettings1.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
            UltraTreeSettings1.ReserveCheckBoxSpace = Infragistics.Win.DefaultableBoolean.True;
            UltraTreeSettings1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
            this.userRolesTree.Override = UltraTreeSettings1;
            this.userRolesTree.Size = new System.Drawing.Size(246, 223);
            this.userRolesTree.TabIndex = 74;
            this.userRolesTree.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.userRolesTree_AfterCheck);
            // 
            // mainImageList
            // 
            this.mainImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("mainImageList.ImageStream")));
            this.mainImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.mainImageList.Images.SetKeyName(0, "");
            this.mainImageList.Images.SetKeyName(1, "");
            this.mainImageList.Images.SetKeyName(2, "");
            this.mainImageList.Images.SetKeyName(3, "");
            this.mainImageList.Images.SetKeyName(4, "");
            this.mainImageList.Images.SetKeyName(5, "");
            this.mainImageList.Images.SetKeyName(6, "");
            this.mainImageList.Images.SetKeyName(7, "");
            this.mainImageList.Images.SetKeyName(8, "");
            this.mainImageList.Images.SetKeyName(9, "");
            this.mainImageList.Images.SetKeyName(10, "");
            this.mainImageList.Images.SetKeyName(11, "");
            this.mainImageList.Images.SetKeyName(12, "");
            this.mainImageList.Images.SetKeyName(13, "");
            this.mainImageList.Images.SetKeyName(14, "");
            this.mainImageList.Images.SetKeyName(15, "");
            this.mainImageList.Images.SetKeyName(16, "");
            this.mainImageList.Images.SetKeyName(17, "User 2 16 n i32.ico");
            this.mainImageList.Images.SetKeyName(18, "User Group 2 16 n i32.ico");
            // 
            // userDetailsGroupBox
            // 
            this.userDetailsGroupBox.Controls.Add(passwordConfirmLabel);
            this.userDetailsGroupBox.Controls.Add(this.confirmPasswordTextBox);
            this.userDetailsGroupBox.Controls.Add(this.resourceCombo);
            this.userDetailsGroupBox.Controls.Add(resourceIdLabel);
            this.userDetailsGroupBox.Controls.Add(passwordLabel);
            this.userDetailsGroupBox.Controls.Add(this.passwordTextBox);
            this.userDetailsGroupBox.Controls.Add(usernameLabel);
            this.userDetailsGroupBox.Controls.Add(this.usernameTextBox);
            this.userDetailsGroupBox.Location = new System.Drawing.Point(3, 11);
            this.userDetailsGroupBox.Name = "userDetailsGroupBox";
            this.userDetailsGroupBox.Size = new System.Drawing.Size(279, 140);
            this.userDetailsGroupBox.TabIndex = 75;
            this.userDetailsGroupBox.TabStop = false;
            this.userDetailsGroupBox.Text = "User Details";
            // 
            // confirmPasswordTextBox
            // 
            this.confirmPasswordTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.userBindingSource, "ConfirmPassword", true));
            this.confirmPasswordTextBox.Location = new System.Drawing.Point(117, 71);
            this.confirmPasswordTextBox.Name = "confirmPasswordTextBox";
            this.confirmPasswordTextBox.PasswordChar = '*';
            this.confirmPasswordTextBox.Size = new System.Drawing.Size(145, 20);
            this.confirmPasswordTextBox.TabIndex = 7;
            // 
            // userBindingSource
            // 
            this.userBindingSource.AllowNew = true;
            this.userBindingSource.DataSource = typeof(EltaRia.BusinessLayer.Admin.Security.User);
            // 
            // resourceCombo
            // 
            this.resourceCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.resourceCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.resourceCombo.Cursor = System.Windows.Forms.Cursors.Default;
            this.resourceCombo.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.userBindingSource, "ResourceId", true));
            this.resourceCombo.DataSource = this.resourceBindingSource;
            // 
            // resourceCombo.DisplayLayout
            // 
            this.resourceCombo.DisplayLayout.AutoFitColumns = true;
            Column1.Header.VisiblePosition = 0;
            Column1.Hidden = true;
            Column1.Width = 17;
            Column2.Header.VisiblePosition = 1;
            Column2.Width = 159;
            Column3.Header.VisiblePosition = 2;
            Column3.Width = 159;
            Column8.Header.VisiblePosition = 3;
            Column8.Hidden = true;
            Column8.Width = 34;
            Column9.Header.VisiblePosition = 4;
            Column9.Hidden = true;
            Column9.Width = 34;
            Column10.Header.VisiblePosition = 5;
            Column10.Hidden = true;
            Column10.Width = 20;
            Column11.Header.VisiblePosition = 6;
            Column11.Hidden = true;
            Column11.Width = 34;
            Column12.Header.VisiblePosition = 7;
            Column12.Hidden = true;
            Column12.Width = 22;
            Column13.Header.VisiblePosition = 8;
            Column13.Hidden = true;
            Column13.Width = 28;
            Column14.Header.VisiblePosition = 9;
            Column14.Hidden = true;
            Column14.Width = 34;
            Column15.Header.VisiblePosition = 10;
            Column15.Hidden = true;
            Column15.Width = 27;
            Column16.Header.VisiblePosition = 11;
            ResourceInfo.Columns.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridColumn[] {
            Column1,
            Column2,
            Column3,
            Column8,
            Column9,
            Column10,
            Column11,
            Column12,
            Column13,
            Column14,
            Column15,
            Column16});
            Column17.Header.VisiblePosition = 0;
            Column18.Header.VisiblePosition = 1;
            Column19.Header.VisiblePosition = 2;
            Column20.Header.VisiblePosition = 3;
            Column21.Header.VisiblePosition = 4;
            Column22.Header.VisiblePosition = 5;
            Column23.Header.VisiblePosition = 6;
            Column24.Header.VisiblePosition = 7;
            Assignments.Columns.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridColumn[] {
            Column17,
            Column18,
            Column19,
            Column20,
            Column21,
            Column22,
            Column23,
            Column24});
            this.resourceCombo.DisplayLayout.BandsSerializer.Add(ResourceInfo);
            this.resourceCombo.DisplayLayout.BandsSerializer.Add(Assignments);
            this.resourceCombo.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.resourceCombo.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.resourceCombo.DisplayMember = "Name";
            this.resourceCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.resourceCombo.DropDownWidth = 337;
            this.resourceCombo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // resourceCombo.Layouts
            // 
            MainLayout.AutoFitColumns = true;
            Column5.Header.VisiblePosition = 2;
            Column5.Hidden = true;
            Column6.Header.VisiblePosition = 3;
            Column6.Hidden = true;
            Column7.Header.VisiblePosition = 4;
            Column7.Hidden = true;
            appearance9.TextHAlign = Infragistics.Win.HAlign.Left;
            Column4.Header.Appearance = appearance9;
            Column4.Header.VisiblePosition = 0;
            Column4.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(59, 0);
            Column4.Width = 159;
            Column25.Header.VisiblePosition = 5;
            Column25.Hidden = true;
            Appearance.Header.VisiblePosition = 10;
            Column26.Header.VisiblePosition = 6;
            Column26.Hidden = true;
            Column27.Header.VisiblePosition = 7;
            Column27.Hidden = true;
            appearance1.TextHAlign = Infragistics.Win.HAlign.Left;
            Column28.Header.Appearance = appearance1;
            Column28.Header.VisiblePosition = 1;
            Column28.Width = 159;
            Column30.Header.VisiblePosition = 8;
            Column30.Hidden = true;
            Column31.Header.VisiblePosition = 9;
            Column31.Hidden = true;
            ResourceInfo2.Columns.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridColumn[] {
            Column5,
            Column6,
            Column7,
            Column4,
            Column25,
            Appearance,
            Column26,
            Column27,
            Column28,
            Column30,
            Column31});
            ResourceInfo2.UseRowLayout = true;
            Column32.Header.VisiblePosition = 0;
            Column33.Header.VisiblePosition = 1;
            Column34.Header.VisiblePosition = 2;
            Column35.Header.VisiblePosition = 3;
            Column36.Header.VisiblePosition = 4;
            Column37.Header.VisiblePosition = 5;
            Column38.Header.VisiblePosition = 6;
            Assignments2.Columns.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridColumn[] {
            Column32,
            Column33,
            Column34,
            Column35,
            Column36,
            Column37,
            Column38});
            MainLayout.BandsSerializer.Add(ResourceInfo2);
            MainLayout.BandsSerializer.Add(Assignments2);
            MainLayout.Key = "MainLayout";
            MainLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            MainLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.resourceCombo.Layouts.Add(MainLayout);
            this.resourceCombo.Location = new System.Drawing.Point(117, 97);
            this.resourceCombo.Name = "resourceCombo";
            this.resourceCombo.Size = new System.Drawing.Size(145, 21);
            this.resourceCombo.TabIndex = 6;
            this.resourceCombo.ValueMember = "Id";
            // 
            // resourceBindingSource
            // 
            this.resourceBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ResourceInfo);
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.userBindingSource, "Password", true));
            this.passwordTextBox.Location = new System.Drawing.Point(117, 45);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Size = new System.Drawing.Size(145, 20);
            this.passwordTextBox.TabIndex = 3;
            // 
            // usernameTextBox
            // 
            this.usernameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.userBindingSource, "Username", true));
            this.usernameTextBox.Location = new System.Drawing.Point(117, 20);
            this.usernameTextBox.Name = "usernameTextBox";
            this.usernameTextBox.Size = new System.Drawing.Size(145, 20);
            this.usernameTextBox.TabIndex = 1;
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(207, 444);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 77;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // userErrorProvider
            // 
            this.userErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.userErrorProvider.ContainerControl = this;
            this.userErrorProvider.DataSource = this.userBindingSource;
            // 
            // deSelectAllLabel
            // 
            this.deSelectAllLabel.AutoSize = true;
            this.deSelectAllLabel.Location = new System.Drawing.Point(199, 28);
            this.deSelectAllLabel.Name = "deSelectAllLabel";
            this.deSelectAllLabel.Size = new System.Drawing.Size(63, 13);
            this.deSelectAllLabel.TabIndex = 78;
            this.deSelectAllLabel.TabStop = true;
            this.deSelectAllLabel.Text = "Unselect All";
            this.deSelectAllLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.deSelectAllLabel_LinkClicked);
            // 
            // selectAllLink
            // 
            this.selectAllLink.AutoSize = true;
            this.selectAllLink.Location = new System.Drawing.Point(142, 28);
            this.selectAllLink.Name = "selectAllLink";
            this.selectAllLink.Size = new System.Drawing.Size(51, 13);
            this.selectAllLink.TabIndex = 77;
            this.selectAllLink.TabStop = true;
            this.selectAllLink.Text = "Select All";
            this.selectAllLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectAllLink_LinkClicked);
            // 
            // SecurityUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.roleGroupBox);
            this.Controls.Add(this.userDetailsGroupBox);
            this.Name = "SecurityUserControl";
            this.Size = new System.Drawing.Size(289, 482);
            this.Leave += new System.EventHandler(this.SecurityUserControl_Leave);
            this.roleGroupBox.ResumeLayout(false);
            this.roleGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userRolesTree)).EndInit();
            this.userDetailsGroupBox.ResumeLayout(false);
            this.userDetailsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.userBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourceCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resourceBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.userErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region properties

        /// <summary>
        /// Gets a reference to the underlying business object
        /// </summary>
        public SecurityUser User
        {
            // After a save this returns the object Save produced, not the one passed to the
            // constructor or DisplayUser.
            get { return _user; }
        }

        #endregion properties

        #region construction

        /// <summary>
        /// Constructor for the designer. _user stays null, so handlers that touch it must not run
        /// until a user is supplied.
        /// </summary>
        public SecurityUserControl()
        {
            // Loads no resources or roles and does not call ApplyFrontEndSecurity, so the inputs
            // keep their designer Enabled values.
            InitializeComponent();
        }

        /// <summary>
        /// Configures the user control from an object reference
        /// </summary>
        public SecurityUserControl(SecurityUser user)
        {
            // Controls must exist before binding. The user must be assigned before
            // PopulateRoleTree, which reads _user.Roles.
            InitializeComponent();
            _user = user;
            // Every property change on this user sets _userHasChanged. The update mode set below
            // pushes each edit to the object as it is typed, so the flag is set before focus
            // leaves a box.
            _user.PropertyChanged += _user_PropertyChanged;
            // Opens an edit level so that SaveUser can commit it with ApplyEdit on the clone.
            _user.BeginEdit();
            userBindingSource.DataSource = _user;
            resourceBindingSource.DataSource = ResourceList.GetResourceList();
            Roles roles = Roles.GetRoles();
            // Each role becomes a node, and it is checked when _user.Roles already holds it.
            PopulateRoleTree(roles);
            (usernameTextBox.DataBindings[0]).DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            (passwordTextBox.DataBindings[0]).DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            (confirmPasswordTextBox.DataBindings[0]).DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            (resourceCombo.DataBindings[0]).DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            // Run last, so permission settings override any Enabled values set during binding.
            ApplyFrontEndSecurity();
        }

        /// <summary>
        /// Only the edit permission is applied. Every input and the Save button share it.
        /// </summary>
        private void ApplyFrontEndSecurity()
        {
            // These are static checks on the User type, so the result is the same whichever user
            // is shown.
            bool canEdit = EltaRia.BusinessLayer.Admin.Security.User.CanEditObject();
            bool canGet = EltaRia.BusinessLayer.Admin.Security.User.CanGetObject();
            bool canAdd = EltaRia.BusinessLayer.Admin.Security.User.CanAddObject();
            bool canDelete = EltaRia.BusinessLayer.Admin.Security.User.CanDeleteObject();

            saveButton.Enabled = canEdit;
            userRolesTree.Enabled = canEdit;
            usernameTextBox.Enabled = canEdit;
            passwordTextBox.Enabled = canEdit;
            confirmPasswordTextBox.Enabled = canEdit;
            resourceCombo.Enabled = canEdit;
        }

        #endregion construction

        #region public functions
        /// <summary>
        /// Raised by the user currently held in _user, and also by any earlier instance the handler
        /// was attached to.
        /// </summary>
        private void _user_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _userHasChanged = true;
        }

        /// <summary>
        /// Rebinds the control to another user. Unlike the constructor, this lists only schedulable
        /// resources.
        /// </summary>
        public void DisplayUser(SecurityUser user)
        {
            // _userHasChanged is left as it is, and permissions are not applied again here; the
            // inputs keep the Enabled values they already had.
            _user = user;
            _user.PropertyChanged += _user_PropertyChanged;
            _user.BeginEdit();
            userBindingSource.DataSource = _user;
            resourceBindingSource.DataSource = ResourceList.GetSchedulableResourceList();
            Roles roles = Roles.GetRoles();
            PopulateRoleTree(roles);
        }

        /// <summary>
        /// Returns a constant, so every instance of this control has the same id value.
        /// </summary>
        protected internal override object GetIdValue()
        {
            return "SecurityUserControl";
        }
        #endregion public functions

        #region private functions
        private void PopulateRoleTree(Roles roles)
        {
            // Clearing first means a repeated call from DisplayUser replaces the nodes rather than
            // adding a second set.
            userRolesTree.Nodes.Clear();
            foreach (Role role in roles)
            {
                // The node key is the role Id as text. Check handlers convert it back with
                // Convert.ToInt32.
                userRolesTree.Nodes.Add(role.Id.ToString(), role.Description);
            }

            // Set only around the check loop, because the Add calls above raise no check events.
            _loadingTree = true;
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in userRolesTree.Nodes)
            {
                node.CheckedState = CheckState.Unchecked;
                // GetItem returns null when the user lacks the role. Example: for roles 1, 2 and 3
                // and a user holding only role 2, nodes "1" and "3" stay unchecked and node "2" is
                // checked.
                UserRole userRole = _user.Roles.GetItem(Convert.ToInt32(node.Key));
                if (userRole != null)
                {
                    node.CheckedState = CheckState.Checked;
                }
                else
                {
                    node.CheckedState = CheckState.Unchecked;
                }

            }
            _loadingTree = false;
        }

        /// <summary>
        /// rebind is needed because Save returns a new object, and the binding source would
        /// otherwise keep the old instance.
        /// </summary>
        private void SaveUser(bool rebind)
        {
            // Stops binding notifications while _user is swapped. The finally block always turns
            // them back on.
            userBindingSource.RaiseListChangedEvents = false;
            
            // save a clone in case the save operation fails
            EltaRia.BusinessLayer.Admin.Security.User savedUser = _user.Clone();
            // Commits the edit level on the clone only. If the save fails, _user keeps its pending
            // edits.
            savedUser.ApplyEdit();
            try
            {
                // On success the returned object is treated as a different instance from the
                // clone, so the handler and edit level below are set up on it again.
                _user = savedUser.Save();
                // Needed again because the handler was attached to the previous instance, not to
                // this one.
                _user.PropertyChanged += _user_PropertyChanged;
                // Opens a new edit level on the saved object, matching the state set up when a
                // user is loaded.
                _user.BeginEdit();
                if (rebind)
                {
                    // Setting null first forces the controls to rebind to the new instance.
                    userBindingSource.DataSource = null;
                    userBindingSource.DataSource = _user;
                }
                // Reached only when Save did not throw, so subscribers hear only about saves that
                // succeeded.
                OnUserSaved();
            }
            catch (DataPortalException ex)
            {
                // Shows the wrapped business exception rather than the data portal wrapper.
                MessageBox.Show(ex.BusinessException.ToString(), Properties.Resources.DataPortalSaveException,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (ValidationException)
            {
                // _user is still the unsaved object here, so its broken rules describe the failed
                // values.
                ValidationMessageBox.Show(_user.BrokenRulesCollection);
            }
            catch (Exception ex)
            {
                // ToString includes the exception type and stack trace, so the message box shows
                // the full details.
                System.Windows.Forms.MessageBox.Show(ex.ToString(), Properties.Resources.DataPortalSaveException,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // make sure changed object's events are raised again.
                userBindingSource.RaiseListChangedEvents = true;
            }

        }

        #endregion private functions

        #region event handlers
        private void saveButton_Click(object sender, EventArgs e)
        {
            SecurityUser userBeforeSave = _user;
            SaveUser(true);
            // The changed flag is cleared only when the save replaced the user, that is when it
            // succeeded.
            if (!ReferenceEquals(_user, userBeforeSave))
                _userHasChanged = false;
        }

        /// <summary>
        /// Each check change a person makes edits _user.Roles directly. It does not wait for Save,
        /// so the role list and the other edits are saved together.
        /// </summary>
        private void userRolesTree_AfterCheck(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
        {
            // Skips changes made while PopulateRoleTree is loading check states.
            if (_loadingTree) return;
            if (e.TreeNode.CheckedState == CheckState.Checked)
            {
                // The key is the role Id text written by PopulateRoleTree; for example, key "7"
                // assigns role 7.
                _user.Roles.Assign(Convert.ToInt32(e.TreeNode.Key));
            }
            else
            {
                _user.Roles.Remove(Convert.ToInt32(e.TreeNode.Key));
            }
            _userHasChanged = true;
        }

        /// <summary>
        /// Raised after each successful save, both from the Save button and from the save offered
        /// when the control is left.
        /// </summary>
        public event EventHandler UserSaved;

        protected void OnUserSaved()
        {
            // With no subscribers, nothing happens.
            if (UserSaved != null)
            {
                UserSaved(this, EventArgs.Empty);
            }
        }

        private void SecurityUserControl_Leave(object sender, EventArgs e)
        {
            // Asks only when something changed. The flag is then cleared either way, so declining
            // discards the prompt.
            if (_userHasChanged)
            {
                if (MessageBox.Show("User has changed, do you wish to save?", "Save User", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                {
                    // If this save fails, its message box is shown, but the flag is still cleared
                    // below, so the same pending edits are not offered again on the next Leave.
                    SaveUser(true);
                }
            }
            _userHasChanged = false;
        }

        private void selectAllLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link labels are not among the controls ApplyFrontEndSecurity sets, so their
            // Enabled state does not follow the edit permission.
            foreach(Infragistics.Win.UltraWinTree.UltraTreeNode node in userRolesTree.Nodes)
            {
                // Each change raises AfterCheck, which assigns the role and marks the user
                // changed.
                node.CheckedState = CheckState.Checked;
            }

        }

        /// <summary>
        /// Through AfterCheck, each unchecked node also sets _userHasChanged.
        /// </summary>
        private void deSelectAllLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in userRolesTree.Nodes)
            {
                // Each change raises AfterCheck, which removes the role from the user.
                node.CheckedState = CheckState.Unchecked;
            }
        }
        #endregion event handlers
    }
}
