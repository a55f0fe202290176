/*
 * Lets a user view, add, edit and delete project milestones in a grid and save them as one batch.
 * The constructor builds the controls, loads the milestone list and two lookup lists into binding
 * sources, then turns controls on or off from the business layer's permission checks. Two hidden
 * combos act as dropdown editors for the status and fill style columns: rows store a lookup's Key,
 * and the combo displays its Value. A right-click on a row selector selects that row and opens a
 * menu whose Delete item removes the milestone by Id; nothing reaches the data store until Save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EltaRia.BusinessLayer;
using EltaRia.BusinessLayer.Admin;
using Csla;
using System.Data.SqlClient;


namespace EltaRia.WindowsUI
{
	public class ProjectMilestoneAdminForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button saveButton;
        private WindowsControls.EltaRiaUltraGrid projectMilestoneGrid;
		private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem deleteMenu;

        #region <WinFormsDesigner>
        /// <summary>
        /// The designer binds this to the ProjectMilestones type so the grid columns exist before
        /// any data arrives; LoadProjectMilestones later swaps in the loaded list.
        /// </summary>
        internal System.Windows.Forms.BindingSource projectMilestoneBindingSource;
        /// <summary>
        /// Hidden on the form and used only as the editor of the Project Status column, displaying
        /// Value and storing Key.
        /// </summary>
        private WindowsControls.EltaRiaUltraCombo projectStatusCombo;
        private System.Windows.Forms.BindingSource projectStatusListBindingSource;
        private System.Windows.Forms.BindingSource timebarStyleListBindingSource;
        /// <summary>
        /// Hidden on the form and used only as the editor of the Bar Fill Style column, displaying
        /// Value and storing Key.
        /// </summary>
        private WindowsControls.EltaRiaUltraCombo timebarFillStyleCombo;
        #endregion

        /// <summary>
        /// Read by load, save and remove; it stays null when loading failed, and Save then returns
        /// without doing anything.
        /// </summary>
        private ProjectMilestones _projectMilestones;

        #region "  Constructor and Dispose.  "
        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		# region "  Windows Form Designer generated code  "

		/// <summary>
		/// Band and column keys here name the bound item type and its properties (ProjectMilestone,
		/// NameValuePair, Id, Description and so on), so they must match the business layer's names
		/// for columns to bind.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("NameValuePair", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Key");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ProjectMilestone", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Description");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectStatusId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MilestoneOrder");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimeBarFillStyle");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridLayout gridLayout = new Infragistics.Win.UltraWinGrid.UltraGridLayout("MainLayout");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ProjectMilestone", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn9 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Description");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn10 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectStatusId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MilestoneOrder");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TimeBarFillStyle");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("NameValuePair", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn13 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Key");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn14 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Value");
            this.cancelButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.timebarStyleListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.projectStatusListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.projectMilestoneBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.projectStatusCombo = new EltaRia.WindowsControls.EltaRiaUltraCombo();
            this.projectMilestoneGrid = new EltaRia.WindowsControls.EltaRiaUltraGrid();
            this.timebarFillStyleCombo = new EltaRia.WindowsControls.EltaRiaUltraCombo();
            this.contextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timebarStyleListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectStatusListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectMilestoneBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectStatusCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectMilestoneGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.timebarFillStyleCombo)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(305, 331);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 14;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.Location = new System.Drawing.Point(224, 331);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 13;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteMenu});
            this.contextMenu.Name = "contextMenuStrip1";
            this.contextMenu.Size = new System.Drawing.Size(108, 26);
            // 
            // deleteMenu
            // 
            this.deleteMenu.Name = "deleteMenu";
            this.deleteMenu.Size = new System.Drawing.Size(107, 22);
            this.deleteMenu.Text = "Delete";
            this.deleteMenu.Click += new System.EventHandler(this.deleteMenu_Click);
            // 
            // timebarStyleListBindingSource
            // 
            this.timebarStyleListBindingSource.DataSource = typeof(EltaRia.BusinessLayer.TimeBarStyleList);
            // 
            // projectStatusListBindingSource
            // 
            this.projectStatusListBindingSource.DataSource = typeof(EltaRia.BusinessLayer.ProjectStatusList);
            // 
            // projectMilestoneBindingSource
            // 
            this.projectMilestoneBindingSource.AllowNew = true;
            this.projectMilestoneBindingSource.DataSource =typeof(EltaRia.BusinessLayer.Admin.ProjectMilestones);
            // 
            // projectStatusCombo
            // 
            this.projectStatusCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.projectStatusCombo.DataSource = this.projectStatusListBindingSource;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn2.Header.Caption = "Status";
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 150;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            this.projectStatusCombo.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.projectStatusCombo.DisplayMember = "Value";
            this.projectStatusCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.projectStatusCombo.DropDownWidth = 153;
            this.projectStatusCombo.Location = new System.Drawing.Point(12, 331);
            this.projectStatusCombo.Name = "projectStatusCombo";
            this.projectStatusCombo.Size = new System.Drawing.Size(206, 21);
            this.projectStatusCombo.TabIndex = 16;
            this.projectStatusCombo.ValueMember = "Key";
            this.projectStatusCombo.Visible = false;
            // 
            // projectMilestoneGrid
            // 
            this.projectMilestoneGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.projectMilestoneGrid.DataSource = this.projectMilestoneBindingSource;
            this.projectMilestoneGrid.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.projectMilestoneGrid.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.SystemColors.Control;
            this.projectMilestoneGrid.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Borderless;
            this.projectMilestoneGrid.DisplayLayout.AddNewBox.Hidden = false;
            this.projectMilestoneGrid.DisplayLayout.AddNewBox.Prompt = "Add...";
            this.projectMilestoneGrid.DisplayLayout.AutoFitColumns = true;
            ultraGridBand2.AddButtonCaption = "Project Milestone";
            ultraGridColumn3.Header.VisiblePosition = 0;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn3.Width = 44;
            ultraGridColumn4.Header.VisiblePosition = 1;
            ultraGridColumn4.Width = 91;
            ultraGridColumn5.EditorControl = this.projectStatusCombo;
            ultraGridColumn5.Header.Caption = "Project Status";
            ultraGridColumn5.Header.VisiblePosition = 2;
            ultraGridColumn5.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            ultraGridColumn5.Width = 83;
            ultraGridColumn6.Header.Caption = "Order";
            ultraGridColumn6.Header.VisiblePosition = 3;
            ultraGridColumn6.Width = 84;
            ultraGridColumn7.EditorControl = this.timebarFillStyleCombo;
            ultraGridColumn7.Header.Caption = "Bar Fill Style";
            ultraGridColumn7.Header.VisiblePosition = 4;
            ultraGridColumn7.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            ultraGridColumn7.Width = 89;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7});
            ultraGridBand2.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            this.projectMilestoneGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            appearance22.BackColor = System.Drawing.Color.Navy;
            appearance22.BorderColor = System.Drawing.Color.Black;
            appearance22.ForeColor = System.Drawing.Color.White;
            this.projectMilestoneGrid.DisplayLayout.Override.ActiveRowAppearance = appearance22;
            this.projectMilestoneGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.projectMilestoneGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.projectMilestoneGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.projectMilestoneGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Solid;
            this.projectMilestoneGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance23.BorderColor = System.Drawing.Color.LightGray;
            this.projectMilestoneGrid.DisplayLayout.Override.CellAppearance = appearance23;
            this.projectMilestoneGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.projectMilestoneGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance24.BackColor = System.Drawing.Color.White;
            appearance24.BorderColor = System.Drawing.Color.LightGray;
            this.projectMilestoneGrid.DisplayLayout.Override.RowAppearance = appearance24;
            this.projectMilestoneGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.projectMilestoneGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
            this.projectMilestoneGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.projectMilestoneGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.projectMilestoneGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            gridLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            gridLayout.AddNewBox.ButtonConnectorColor = System.Drawing.SystemColors.Control;
            gridLayout.AddNewBox.Hidden = false;
            gridLayout.AddNewBox.Prompt = "Add...";
            gridLayout.AutoFitColumns = true;
            ultraGridBand3.AddButtonCaption = "Project Milestone";
            ultraGridColumn8.Header.VisiblePosition = 0;
            ultraGridColumn8.Hidden = true;
            ultraGridColumn8.Width = 44;
            ultraGridColumn9.Header.VisiblePosition = 1;
            ultraGridColumn9.Width = 91;
            ultraGridColumn10.EditorControl = this.projectStatusCombo;
            ultraGridColumn10.Header.Caption = "Project Status";
            ultraGridColumn10.Header.VisiblePosition = 2;
            ultraGridColumn10.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
            ultraGridColumn10.Width = 83;
            ultraGridColumn11.Header.Caption = "Order";
            ultraGridColumn11.Header.VisiblePosition = 3;
            ultraGridColumn11.Width = 84;
            ultraGridColumn12.EditorControl = this.timebarFillStyleCombo;
            ultraGridColumn12.Header.Caption = "Bar Fill Style";
            ultraGridColumn12.Header.VisiblePosition = 4;
            ultraGridColumn12.Width = 89;
            ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn8,
            ultraGridColumn9,
            ultraGridColumn10,
            ultraGridColumn11,
            ultraGridColumn12});
            ultraGridBand3.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            gridLayout.BandsSerializer.Add(ultraGridBand3);
            gridLayout.Key = "MainLayout";
            appearance27.BackColor = System.Drawing.Color.Navy;
            appearance27.BorderColor = System.Drawing.Color.Black;
            appearance27.ForeColor = System.Drawing.Color.White;
            gridLayout.Override.ActiveRowAppearance = appearance27;
            gridLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            gridLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            gridLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            gridLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Solid;
            gridLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance28.BorderColor = System.Drawing.Color.LightGray;
            gridLayout.Override.CellAppearance = appearance28;
            gridLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            gridLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance30.BackColor = System.Drawing.Color.White;
            appearance30.BorderColor = System.Drawing.Color.LightGray;
            gridLayout.Override.RowAppearance = appearance30;
            gridLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            gridLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
            gridLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            gridLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.projectMilestoneGrid.Layouts.Add(gridLayout);
            this.projectMilestoneGrid.Location = new System.Drawing.Point(12, 12);
            this.projectMilestoneGrid.Name = "projectMilestoneGrid";
            this.projectMilestoneGrid.Size = new System.Drawing.Size(368, 313);
            this.projectMilestoneGrid.TabIndex = 15;
            this.projectMilestoneGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.projectMilestoneGrid_MouseDown);
            // 
            // timebarFillStyleCombo
            // 
            this.timebarFillStyleCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.timebarFillStyleCombo.DataSource = this.timebarStyleListBindingSource;
            ultraGridColumn13.Header.VisiblePosition = 0;
            ultraGridColumn13.Hidden = true;
            ultraGridColumn14.Header.VisiblePosition = 1;
            ultraGridBand4.Columns.AddRange(new object[] {
            ultraGridColumn13,
            ultraGridColumn14});
            this.timebarFillStyleCombo.DisplayLayout.BandsSerializer.Add(ultraGridBand4);
            this.timebarFillStyleCombo.DisplayMember = "Value";
            this.timebarFillStyleCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.timebarFillStyleCombo.Location = new System.Drawing.Point(13, 359);
            this.timebarFillStyleCombo.Name = "timebarFillStyleCombo";
            this.timebarFillStyleCombo.Size = new System.Drawing.Size(205, 21);
            this.timebarFillStyleCombo.TabIndex = 17;
            this.timebarFillStyleCombo.ValueMember = "Key";
            this.timebarFillStyleCombo.Visible = false;
            // 
            // ProjectMilestoneAdminForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(392, 370);
            this.Controls.Add(this.timebarFillStyleCombo);
            this.Controls.Add(this.projectStatusCombo);
            this.Controls.Add(this.projectMilestoneGrid);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.saveButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimumSize = new System.Drawing.Size(398, 398);
            this.Name = "ProjectMilestoneAdminForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Project Milestones";
            this.contextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timebarStyleListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectStatusListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectMilestoneBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectStatusCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectMilestoneGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.timebarFillStyleCombo)).EndInit();
            this.ResumeLayout(false);

		}
		# endregion
        #endregion

        #region "  Constructor  "
        /// <summary>
        /// Security is applied after loading so its settings land on top of the designer layout; it
        /// reads only permission checks and the designer-built band, not the loaded data.
        /// </summary>
        public ProjectMilestoneAdminForm()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();

			//Add any initialization after the InitializeComponent() call.
			LoadProjectMilestones();
			ApplyFrontEndSecurity();
		}
        #endregion       

        #region >>  Private Methods  <<
        /// <summary>
        /// Load errors are shown and then swallowed, so the form still opens; for a
        /// DataPortalException the message shows the wrapped business exception, not the portal
        /// wrapper.
        /// </summary>
        private void LoadProjectMilestones()
        {
            try
            {
                _projectMilestones = ProjectMilestones.GetProjectMilestones();
            }
            
            catch (DataPortalException dpe)
            {
                MessageBox.Show(dpe.BusinessException.ToString(), "Data load error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Data load error", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }

            // If loading failed, the field stays null and the binding sources keep only their
            // design-time types, so the grid shows no rows.
            if (_projectMilestones != null)
            {
                projectMilestoneBindingSource.DataSource = _projectMilestones;
                // The lookup lists are fetched only after the milestone list loaded, and these two
                // calls sit outside the try, so an exception from them goes to the caller.
                projectStatusListBindingSource.DataSource = ProjectStatusList.GetList();
                timebarStyleListBindingSource.DataSource = TimeBarStyleList.GetList();
            }
        }

        private void ApplyFrontEndSecurity()
        {
            // Edit permission controls both the Save button and whether grid cells can be changed;
            // add permission hides the Add box; delete permission disables the menu item.
            bool allowEdit = ProjectMilestones.CanEditObject();
            bool allowRemove = ProjectMilestones.CanEditObject();
            bool allowCreate = ProjectMilestones.CanAddObject();
            bool allowDelete = ProjectMilestones.CanDeleteObject();

            //apply security to all user controls here
            projectMilestoneGrid.DisplayLayout.AddNewBox.Hidden = !allowCreate;
            saveButton.Enabled = allowEdit;
            // The menu item is found by its Name, so renaming deleteMenu in the designer breaks
            // this lookup.
            contextMenu.Items["deleteMenu"].Enabled = allowDelete;

            // This band-level setting overrides the layout-level AllowUpdate = True set in the
            // designer.
            if (allowEdit)
                projectMilestoneGrid.DisplayLayout.Bands["ProjectMilestone"].Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            else
                projectMilestoneGrid.DisplayLayout.Bands["ProjectMilestone"].Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;

        } 
        #endregion

        #region "  Button Events  "
        /// <summary>
        /// Three outcomes: success closes the form; a constraint violation keeps it open with
        /// freshly loaded data; any other failure shows the error and closes it.
        /// </summary>
        private void saveButton_Click(object sender, System.EventArgs e)
        {
            if (_projectMilestones == null)
                return;

            // Stops the binding source from notifying the grid while saving; the finally block
            // turns notifications back on whatever path is taken.
            projectMilestoneBindingSource.RaiseListChangedEvents = false;

            // Save runs on a clone, and _projectMilestones is replaced only when Save returns; if
            // it throws, the field still holds the list as it was before the call.
            ProjectMilestones projectMilestonesClone = _projectMilestones.Clone();

            try
            {
                // Save returns the saved list, which replaces the field before the form closes.
                _projectMilestones = projectMilestonesClone.Save();
                Close();
            }
            catch (DataPortalException dpe)
            {
                // GetBaseException follows the InnerException chain to its innermost exception, so
                // a SqlException is found however deeply the portal wrapped it.
                Exception baseException = dpe.GetBaseException();
                // Error 547 is treated as an attempt to delete a milestone still in use. The user
                // is warned and the list is reloaded from the data store, which discards every
                // unsaved edit.
                if (baseException.GetType() == typeof(SqlException)
                    && ((SqlException)baseException).Number == 547) //547 sql server error number for constraint violations
                {
                    MessageBox.Show(Properties.Resources.ProjectMilestoneDeleteError, Properties.Resources.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Notifications are restored before the reload so the grid sees the list being
                    // cleared and rebound.
                    projectMilestoneBindingSource.RaiseListChangedEvents = true;
                    _projectMilestones.Clear();
                    LoadProjectMilestones();
                    
                }
                else
                {
                    // Any other save failure closes the form, and unsaved edits are lost.
                    MessageBox.Show(dpe.BusinessException.ToString(), "Error saving", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error saving", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Close();
            }
            finally
            {
                projectMilestoneBindingSource.RaiseListChangedEvents = true;
            }
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        #endregion

        #region "  Events  "

        private void deleteMenu_Click(object sender, EventArgs e)
        {
            RemoveProjectMilestone();
        }

        /// <summary>
        /// Left and middle clicks fall through, so the grid keeps its normal selection and editing
        /// behaviour.
        /// </summary>
        private void projectMilestoneGrid_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Infragistics.Win.UIElement element;
                Point point = new Point(e.X, e.Y);
                Infragistics.Win.UltraWinGrid.RowSelectorUIElement rowSelectorUIElement = null;
                Infragistics.Win.UltraWinGrid.UltraGridRow row = null;

                // The mouse coordinates are relative to the grid, so the same point serves both
                // for hit testing and for placing the menu.
                element = this.projectMilestoneGrid.DisplayLayout.UIElement.ElementFromPoint(point);

                if (element == null)
                    return;

                // The menu opens only for a right-click on a row selector, and the type must match
                // exactly.
                if (element.GetType() != typeof(Infragistics.Win.UltraWinGrid.RowSelectorUIElement))
                    return;

                rowSelectorUIElement = (Infragistics.Win.UltraWinGrid.RowSelectorUIElement)element;

                row = rowSelectorUIElement.Row;

                // The row is selected and activated so that RemoveProjectMilestone, which reads
                // the first selected row, acts on the row that was clicked.
                row.Selected = true;

                row.Activate();

                // Passing the grid as the owner control makes the menu open at the click point in
                // grid coordinates.
                contextMenu.Show(projectMilestoneGrid, point);

            }
        }
        #endregion

        #region "  Methods  "

        /// <summary>
        /// Called only from the Delete menu item; it changes the in-memory list only, and nothing
        /// is written until Save is clicked.
        /// </summary>
        private void RemoveProjectMilestone()
        {
            if (this.projectMilestoneGrid.Selected.Rows.Count > 0)
            {
                // Removal goes by the Id cell, not by grid position. Only one row is ever removed
                // because SelectTypeRow is Single.
                int id = int.Parse(this.projectMilestoneGrid.Selected.Rows[0].Cells["Id"].Value.ToString());
                // For example, an Id cell holding 12 is turned into the string "12" and then the
                // int 12, which Remove uses to find the milestone.
                _projectMilestones.Remove(id);

            }
        }
        #endregion
    }
}
