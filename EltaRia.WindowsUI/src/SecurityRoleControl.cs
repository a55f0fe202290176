/*
 * Lets the user edit one role: its description is bound to a text box, and every function from
 * Functions.GetFunctions becomes a checkbox node that is checked when the role already holds it.
 * The constructor or DisplayRole assigns _role, subscribes to its PropertyChanged, calls BeginEdit
 * and binds it, and only then fills the tree, because filling reads _role.Functions. Checking a
 * node assigns or removes that function on the role and marks it changed. Saving goes through a
 * clone, replaces _role with the object that Save returns, and raises RoleSaved. Leaving the
 * control with unsaved changes asks whether to save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using EltaRia.BusinessLayer.Admin.Security;
using Csla.Validation;
using Csla;

namespace EltaRia.WindowsUI
{
    public class SecurityRoleControl : WinPart
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox functionGroupBox;
        private Infragistics.Win.UltraWinTree.UltraTree roleFunctionsTree;
        private System.Windows.Forms.GroupBox roleDetailsGroupBox;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.BindingSource roleBindingSource;
        private System.Windows.Forms.Button saveButton;
        internal System.Windows.Forms.ErrorProvider roleErrorProvider;
        private System.Windows.Forms.LinkLabel deSelectAllLabel;
        private System.Windows.Forms.LinkLabel selectAllLink;

        private Role _role;
        /// <summary>
        /// True only while PopulateFunctionTree sets check states, so that
        /// roleFunctionsTree_AfterCheck ignores those changes instead of calling Assign or Remove
        /// and flagging the role as changed.
        /// </summary>
        private bool _loadingTree = false;
        /// <summary>
        /// Set by any role property change or user check, and read by the Leave handler to decide
        /// whether to prompt.
        /// </summary>
        private bool _roleHasChanged = false;

        public Role Role
        {
            get { return _role; }
        }

        /// <summary>
        /// Leaves _role null, so DisplayRole must run before the tree is populated or a save is
        /// attempted.
        /// </summary>
        public SecurityRoleControl()
        {
            InitializeComponent();
        }

        public SecurityRoleControl(Role role)
        {
            InitializeComponent();

            _role = role;
            _role.PropertyChanged += new PropertyChangedEventHandler(_role_PropertyChanged);

            _role.BeginEdit();
            roleBindingSource.DataSource = _role;

            // populate function tree
            Functions functions = Functions.GetFunctions();
            PopulateFunctionTree(functions);

            // DataBindings[0] is the Text binding added in InitializeComponent; OnPropertyChanged
            // pushes each keystroke into the role, which raises PropertyChanged and sets the
            // changed flag at once rather than on leaving the text box.
            descriptionTextBox.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            ApplyFrontEndSecurity();
        }

        void _role_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _roleHasChanged = true;
        }

        #region Front End Security

        /// <summary>
        /// Only the CanEditObject result decides whether the save button, tree and description box
        /// are enabled; a role the user may not edit is shown read-only.
        /// </summary>
        private void ApplyFrontEndSecurity()
        {
            bool canSave = Role.CanEditObject();
            Role.CanGetObject();
            Role.CanAddObject();
            Role.CanDeleteObject();

            saveButton.Enabled = canSave;

            roleFunctionsTree.Enabled = canSave;
            descriptionTextBox.Enabled = canSave;
        }

        #endregion

        /// <summary>
        /// Repeats the constructor's setup for another role but does not change the text box update
        /// mode or reapply front end security.
        /// </summary>
        public void DisplayRole(Role role)
        {
            _role = role;

            _role.PropertyChanged += new PropertyChangedEventHandler(_role_PropertyChanged);

            _role.BeginEdit();
            roleBindingSource.DataSource = _role;

            // populate function tree
            Functions functions = Functions.GetFunctions();

            PopulateFunctionTree(functions);

        }

        protected internal override object GetIdValue()
        {
            // A fixed string, so every instance of this control returns the same id value.
            return "SecurityRoleControl";
        }


        /// <summary>
        /// Each node's key is the function Id as a string, converted back to an int for the lookup;
        /// for example, function 7 gets key "7" and is checked when _role.Functions.GetItem(7)
        /// returns a non-null item.
        /// </summary>
        private void PopulateFunctionTree(Functions functions)
        {
            roleFunctionsTree.Nodes.Clear();

            foreach (Function function in functions)
            {
                roleFunctionsTree.Nodes.Add(function.Id.ToString(), function.Description);
            }

            _loadingTree = true;
            
            foreach (UltraTreeNode node in roleFunctionsTree.Nodes)
            {
                // clear any existing node setting
                node.CheckedState = CheckState.Unchecked;

                RoleFunction roleFunction = _role.Functions.GetItem(Convert.ToInt32(node.Key));

                if (roleFunction != null)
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
        /// The clone receives ApplyEdit and Save, so if Save throws, _role stays the original
        /// object, still inside its edit, and the user can correct it and retry. On success the
        /// returned object gets a new handler and BeginEdit so that later edits can be applied on
        /// the next save.
        /// </summary>
        private void SaveRole(bool rebind)
        {

            // suspend notification while save happens
            roleBindingSource.RaiseListChangedEvents = false;

            // clone the role to do the save since save 
            // will mark it as old
            Role newrole = _role.Clone();
            newrole.ApplyEdit();

            try
            {
                _role = newrole.Save();
                _role.PropertyChanged += new PropertyChangedEventHandler(_role_PropertyChanged);
                _role.BeginEdit();

                // have to do this to get it to rebind?
                if (rebind)
                {
                    // Clearing DataSource before reassigning it makes the binding source rebind to
                    // the new instance.
                    roleBindingSource.DataSource = null;
                    roleBindingSource.DataSource = _role;
                }

                OnRoleSaved();
            }
            catch (DataPortalException ex)
            {
                MessageBox.Show(ex.BusinessException.ToString(),
                    Properties.Resources.DataPortalSaveException, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (ValidationException)
            {
                // Shows the broken rules of _role, which is still the unsaved original at this
                // point.
                ValidationMessageBox.Show(_role.BrokenRulesCollection);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(),
                    Properties.Resources.DataPortalSaveException, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // notification allowed
                roleBindingSource.RaiseListChangedEvents = true;
            }
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            Role roleBeforeSave = _role;
            // Always rebinds, because a successful save leaves a new role object in _role.
            SaveRole(true);
            // The changed flag is cleared only when the save replaced the role, that is when it
            // succeeded.
            if (!ReferenceEquals(_role, roleBeforeSave))
                _roleHasChanged = false;
        }

        private void roleFunctionsTree_AfterCheck(object sender, NodeEventArgs e)
        {
            if (!_loadingTree)
            {
                if (e.TreeNode.CheckedState == CheckState.Checked)
                {
                    // Checked nodes assign the function whose Id is the node key, and unchecked
                    // nodes remove it.
                    _role.Functions.Assign(Convert.ToInt32(e.TreeNode.Key));
                }
                else
                {
                    _role.Functions.Remove(Convert.ToInt32(e.TreeNode.Key));
                }

                _roleHasChanged = true;
            }
        }

        /// <summary>
        /// Occurs when the Role has been saved
        /// </summary>
        public event EventHandler RoleSaved;

        /// <summary>
        /// Raises the RoleSaved event.
        /// </summary>
        protected void OnRoleSaved()
        {
            // When there are no subscribers, nothing is raised.
            if (RoleSaved != null)
                RoleSaved(this, EventArgs.Empty);
        }

        private void SecurityRoleControl_Leave(object sender, EventArgs e)
        {
            if (_roleHasChanged)
            {
                if (MessageBox.Show(
                    "Role has changed, do you wish to save?",
                    "Save Role",
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Asterisk) == DialogResult.Yes)
                {
                    SaveRole(true);
                }
            }
            // The flag is cleared whether the user answers No or the save fails, so the prompt
            // appears once per leave.
            _roleHasChanged = false;


        }

        /// <summary>
        /// Because _loadingTree is false here, each change reaches the role through
        /// roleFunctionsTree_AfterCheck, one Assign per node.
        /// </summary>
        private void selectAllLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (UltraTreeNode node in roleFunctionsTree.Nodes)
            {
                node.CheckedState = CheckState.Checked;
            }

        }

        /// <summary>
        /// Like Select All, each node goes through roleFunctionsTree_AfterCheck, here calling
        /// Remove.
        /// </summary>
        private void deSelectAllLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            foreach (UltraTreeNode node in roleFunctionsTree.Nodes)
            {
                node.CheckedState = CheckState.Unchecked;
            }

        }

        private void SecurityRoleControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer container, which owns the binding source and the error provider.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// The binding source starts typed to Role until a role instance is assigned. The error
        /// provider reads broken rules through it, and the tree override shows nodes as checkboxes
        /// with selection turned off.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label descriptionLabel;
            Infragistics.Win.UltraWinTree.Override _override1 = new Infragistics.Win.UltraWinTree.Override();
            this.functionGroupBox = new System.Windows.Forms.GroupBox();
            this.deSelectAllLabel = new System.Windows.Forms.LinkLabel();
            this.selectAllLink = new System.Windows.Forms.LinkLabel();
            this.roleFunctionsTree = new Infragistics.Win.UltraWinTree.UltraTree();
            this.roleDetailsGroupBox = new System.Windows.Forms.GroupBox();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.roleBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.saveButton = new System.Windows.Forms.Button();
            this.roleErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            descriptionLabel = new System.Windows.Forms.Label();
            this.functionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.roleFunctionsTree)).BeginInit();
            this.roleDetailsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.roleBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // descriptionLabel
            // 
            descriptionLabel.AutoSize = true;
            descriptionLabel.Location = new System.Drawing.Point(19, 23);
            descriptionLabel.Name = "descriptionLabel";
            descriptionLabel.Size = new System.Drawing.Size(63, 13);
            descriptionLabel.TabIndex = 0;
            descriptionLabel.Text = "Description:";
            // 
            // functionGroupBox
            // 
            this.functionGroupBox.Controls.Add(this.deSelectAllLabel);
            this.functionGroupBox.Controls.Add(this.selectAllLink);
            this.functionGroupBox.Controls.Add(this.roleFunctionsTree);
            this.functionGroupBox.Location = new System.Drawing.Point(3, 79);
            this.functionGroupBox.Name = "functionGroupBox";
            this.functionGroupBox.Size = new System.Drawing.Size(279, 359);
            this.functionGroupBox.TabIndex = 76;
            this.functionGroupBox.TabStop = false;
            this.functionGroupBox.Text = "Functions";
            // 
            // deSelectAllLabel
            // 
            this.deSelectAllLabel.AutoSize = true;
            this.deSelectAllLabel.Location = new System.Drawing.Point(199, 18);
            this.deSelectAllLabel.Name = "deSelectAllLabel";
            this.deSelectAllLabel.Size = new System.Drawing.Size(63, 13);
            this.deSelectAllLabel.TabIndex = 76;
            this.deSelectAllLabel.TabStop = true;
            this.deSelectAllLabel.Text = "Unselect All";
            this.deSelectAllLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.deSelectAllLabel_LinkClicked);
            // 
            // selectAllLink
            // 
            this.selectAllLink.AutoSize = true;
            this.selectAllLink.Location = new System.Drawing.Point(142, 18);
            this.selectAllLink.Name = "selectAllLink";
            this.selectAllLink.Size = new System.Drawing.Size(51, 13);
            this.selectAllLink.TabIndex = 75;
            this.selectAllLink.TabStop = true;
            this.selectAllLink.Text = "Select All";
            this.selectAllLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.selectAllLink_LinkClicked);
            // 
            // roleFunctionsTree
            // 
            this.roleFunctionsTree.HideSelection = false;
            this.roleFunctionsTree.Location = new System.Drawing.Point(16, 34);
            this.roleFunctionsTree.Name = "roleFunctionsTree";
            _override1.NodeStyle = Infragistics.Win.UltraWinTree.NodeStyle.CheckBox;
            _override1.ReserveCheckBoxSpace = Infragistics.Win.DefaultableBoolean.True;
            _override1.SelectionType = Infragistics.Win.UltraWinTree.SelectType.None;
            this.roleFunctionsTree.Override = _override1;
            this.roleFunctionsTree.Size = new System.Drawing.Size(246, 309);
            this.roleFunctionsTree.TabIndex = 74;
            this.roleFunctionsTree.AfterCheck += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.roleFunctionsTree_AfterCheck);
            // 
            // roleDetailsGroupBox
            // 
            this.roleDetailsGroupBox.Controls.Add(descriptionLabel);
            this.roleDetailsGroupBox.Controls.Add(this.descriptionTextBox);
            this.roleDetailsGroupBox.Location = new System.Drawing.Point(3, 11);
            this.roleDetailsGroupBox.Name = "roleDetailsGroupBox";
            this.roleDetailsGroupBox.Size = new System.Drawing.Size(279, 62);
            this.roleDetailsGroupBox.TabIndex = 75;
            this.roleDetailsGroupBox.TabStop = false;
            this.roleDetailsGroupBox.Text = "Role Details";
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.roleBindingSource, "Description", true));
            this.descriptionTextBox.Location = new System.Drawing.Point(117, 20);
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(145, 20);
            this.descriptionTextBox.TabIndex = 1;
            // 
            // roleBindingSource
            // 
            this.roleBindingSource.AllowNew = true;
            this.roleBindingSource.DataSource = typeof(EltaRia.BusinessLayer.Admin.Security.Role);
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
            // roleErrorProvider
            // 
            this.roleErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.roleErrorProvider.ContainerControl = this;
            this.roleErrorProvider.DataSource = this.roleBindingSource;
            // 
            // SecurityRoleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.functionGroupBox);
            this.Controls.Add(this.roleDetailsGroupBox);
            this.Name = "SecurityRoleControl";
            this.Size = new System.Drawing.Size(289, 482);
            this.Load += new System.EventHandler(this.SecurityRoleControl_Load);
            this.Leave += new System.EventHandler(this.SecurityRoleControl_Leave);
            this.functionGroupBox.ResumeLayout(false);
            this.functionGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.roleFunctionsTree)).EndInit();
            this.roleDetailsGroupBox.ResumeLayout(false);
            this.roleDetailsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.roleBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.roleErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
