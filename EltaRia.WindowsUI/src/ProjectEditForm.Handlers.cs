/*
 * Drives the dialog that edits one Project business object and its resources, logs, invoices and
 * history. The constructor binds the project and its child lists to binding sources, opens an undo
 * level with BeginEdit, fills the lookup combos and then enables controls by permission. Add,
 * remove and edit actions open modal sub-dialogs and change the child collections in memory;
 * nothing reaches the store until SaveProject runs. SaveProject saves a clone and swaps the result
 * into _project, so every handler reads the field afresh rather than keeping its own reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Csla;
using EltaRia.BusinessLayer;
using EltaRia.WindowsControls;
using EltaRia.Settings;
using Infragistics.Win.UltraWinGrid;
using Microsoft.Win32;
using EltaRia.WindowsUI.Properties;
using Admin = EltaRia.BusinessLayer.Admin;

namespace EltaRia.WindowsUI
{
    public partial class ProjectEditForm : Form
    {
        /// <summary>
        /// Written only by SaveProject and read by okButton_Click straight after the call.
        /// SaveProject resets it to false first, so a true left over from an earlier Apply cannot
        /// close the form after a failed save.
        /// </summary>
        private bool _saveSucceeded;

        /// <summary>
        /// Returns whatever _project holds now, which is a new instance after each successful save,
        /// so a caller reading this after the dialog closes gets the saved object.
        /// </summary>
        public Project Project
        {
            get { return _project; }
        }

        /// <summary>
        /// InitializeComponent must run first because LoadProjectForm uses the designer-created
        /// binding sources, and _project must be set before the load reads it.
        /// </summary>
        public ProjectEditForm(Project project)
        {
            InitializeComponent();
            _project = project;
            LoadProjectForm();
        }

        /// <summary>
        /// The client id is set after LoadProjectForm has called BeginEdit and bound everything, so
        /// the change falls inside the open edit level that cancelButton_Click rolls back.
        /// </summary>
        public ProjectEditForm(Project project, Client client)
            : this(project)
        {
            _project.ClientId = client.Id;
        }

        private void LoadProjectForm()
        {
            // Opened before any binding so that edits made through the controls can be undone by
            // CancelEdit; SaveProject opens a fresh level on each saved instance.
            _project.BeginEdit();

            projectBindingSource.DataSource = _project;
            // The child lists are bound directly, as after a save: Mono's BindingSource drops a
            // DataMember set on a source chained to a parent that is not yet bound.
            resourcesBindingSource.DataSource = _project.Resources;
            projectLogsBindingSource.DataSource = _project.Logs;
            projectInvoicesBindingSource.DataSource = _project.Invoices;
            projectHistoryBindingSource.DataSource = _project.History;

            // Only an exact empty string disables the button, and nothing in this file enables it
            // again.
            if (_project.NextScheduledStart == string.Empty)
                setScheduledDateButton.Enabled = false;

            // client list
            ClientList clientList = ClientList.GetClientList();
            // The client combo gets a sorted view ordered by ShortName; ShowNewClient later binds
            // the plain list without this sort.
            SortedBindingList<ClientInfo> sortClientList = new SortedBindingList<ClientInfo>(clientList);
            sortClientList.ApplySort("ShortName", ListSortDirection.Ascending);
            clientBindingSource.DataSource = sortClientList;

            // disable combo if it already has an engagement #
            DisableClientCombo();

            // resources list
            resourceBindingSource.DataSource = ResourceList.GetInChargeResourceList();

            // engagement partners
            partnerBindingSource.DataSource = ResourceList.GetPartnerResourceList();
            // Runs after partnerBindingSource has its data so that the combo's band and columns
            // exist when they are indexed.
            SetPartnerComboColumns();

            // locations list
            locationBindingSource.DataSource = LocationList.GetList();

            // project types list
            projectTypeBindingSource.DataSource = ProjectTypeList.GetList();

            // time list
            timeBindingSource.DataSource = TimeList.GetList();

            // invoice types list
            invoiceTypeBindingSource.DataSource = InvoiceTypeList.GetList();

            // project statuses list
            projectStatusListBindingSource.DataSource = ProjectStatusList.GetList();

            // get project milestone list
            ProjectMilestoneList.InvalidateCache();
            projectMilestoneBindingSource.DataSource = ProjectMilestoneList.GetList();

            // get milestones by current status
            GetProjectMilestoneByStatus();

            // get other project dates
            Practice practice = Practice.GetPractice();
            // Each of the six caption strings on the fetched practice object gets Resources.Colon
            // appended in memory before binding, so labels bound to practiceBindingSource show the
            // suffixed text; the object is not saved from this form.
            practice.ProjectOtherDate1 += Resources.Colon;
            practice.ProjectOtherDate2 += Resources.Colon;
            practice.ProjectOtherDate3 += Resources.Colon;
            practice.ProjectOtherDate4 += Resources.Colon;
            practice.ProjectOtherDate5 += Resources.Colon;
            practice.ProjectOtherDate6 += Resources.Colon;

            practiceBindingSource.DataSource = practice;

            // clear all selections
            resourceGrid.Selected.Rows.Clear();

            // disable Assignment Control button for new projects
            if (_project.Id <= 0)
            {
                projectReportButton.Enabled = false;
            }

            // Sets the complete-date combo to match the bound checkbox state on first display.
            ToggleCompleteDate();

            // With OnPropertyChanged each change is written to the project at once, not when the
            // control loses focus, so broken rules and the status-filtered milestone list see the
            // current value when OK or Apply is pressed.
            isCompleteCheckBox.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            preferredEndCombo.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            preferredStartCombo.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            scheduledStartCombo.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            scheduledEndCombo.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            // The four date combos each carry a second binding, and these get the same update mode
            // as their first.
            preferredEndCombo.DataBindings[1].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            preferredStartCombo.DataBindings[1].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            scheduledStartCombo.DataBindings[1].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            scheduledEndCombo.DataBindings[1].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            statusCombo.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            milestoneCombo.DataBindings[0].DataSourceUpdateMode = DataSourceUpdateMode.OnPropertyChanged;
            // Mono's Binding drops the formattingEnabled that its constructor is given. Set again,
            // a date typed a character at a time is not written while it does not parse.
            foreach (Control control in new Control[] { isCompleteCheckBox, preferredEndCombo, preferredStartCombo,
                scheduledStartCombo, scheduledEndCombo, statusCombo, milestoneCombo })
                foreach (Binding binding in control.DataBindings)
                    binding.FormattingEnabled = true;

            // Runs last so that permission checks decide the final enabled state of the buttons
            // set up above.
            ApplyFrontEndSecurity();
        }

        /// <summary>
        /// Reads _project.StatusId at call time, so the list shows the milestones for the status
        /// the project has at that moment.
        /// </summary>
        private void GetProjectMilestoneByStatus()
        {
            projectMilestoneListBindingSource.DataSource = ProjectMilestoneList.GetList(_project.StatusId);
        }

        /// <summary>
        /// Columns are addressed by position in the partner list's bound schema: 0 and 3 to 13 are
        /// hidden and only 1 (width 60) and 2 (width 159) stay visible. The band must have at least
        /// 14 columns or the indexing throws.
        /// </summary>
        private void SetPartnerComboColumns()
        {
            // ID column
            // Visible = false
            partnerCombo.DisplayLayout.Bands[0].Columns[0].Hidden = true;

            // Erep ColumnSize
            partnerCombo.DisplayLayout.Bands[0].Columns[1].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
            partnerCombo.DisplayLayout.Bands[0].Columns[1].Width = 60;

            // Name column
            partnerCombo.DisplayLayout.Bands[0].Columns[2].Header.Appearance.TextHAlign = Infragistics.Win.HAlign.Left;
            partnerCombo.DisplayLayout.Bands[0].Columns[2].Width = 159;

            // Initial column
            // Visible = false
            partnerCombo.DisplayLayout.Bands[0].Columns[3].Hidden = true;

            // LastName column
            // Visible = false
            partnerCombo.DisplayLayout.Bands[0].Columns[4].Hidden = true;

            // FirstName column
            // Visible = false
            partnerCombo.DisplayLayout.Bands[0].Columns[5].Hidden = true;

            // Description column
            // Visible = false
            partnerCombo.DisplayLayout.Bands[0].Columns[6].Hidden = true;

            // IsInCharge column
            // Visible = false
            partnerCombo.DisplayLayout.Bands[0].Columns[7].Hidden = true;

            // IsPartner column
            // Visible = false
            partnerCombo.DisplayLayout.Bands[0].Columns[8].Hidden = true;

            // IsTeamLead column
            // Visible = false
            partnerCombo.DisplayLayout.Bands[0].Columns[9].Hidden = true;

            // IsContractor column
            // Visible = false
            partnerCombo.DisplayLayout.Bands[0].Columns[10].Hidden = true;

            // WindowsUserName column
            // Visible = false
            partnerCombo.DisplayLayout.Bands[0].Columns[11].Hidden = true;

            // Security Role column
            // Visible = false
            partnerCombo.DisplayLayout.Bands[0].Columns[12].Hidden = true;

            // Security Role Id column
            // Visible = false
            partnerCombo.DisplayLayout.Bands[0].Columns[13].Hidden = true;
        }

        /// <summary>
        /// Maps permission checks onto the buttons. Project edit rights gate saving, cancelling,
        /// scheduling, logs, invoices and notifications; delete has its own check. Resource add
        /// rights cover both the new-resource and new-partner buttons, and clients and project
        /// types each have their own check. The close button is left alone, so the user can always
        /// leave.
        /// </summary>
        private void ApplyFrontEndSecurity()
        {
            bool canEdit = Project.CanEditObject();
            bool canGet = Project.CanGetObject();
            bool canAdd = Project.CanAddObject();
            bool canDelete = Project.CanDeleteObject();

            okButton.Enabled = canEdit;
            applyButton.Enabled = canEdit;
            cancelButton.Enabled = canEdit;
            deleteButton.Enabled = canDelete;

            bool canAddResources = Resource.CanAddObject();
            newResourceButton.Enabled = canAddResources;
            newEngagementPartnerButton.Enabled = canAddResources;
            newClientButton.Enabled = Client.CanAddObject();
            newProjectTypeButton.Enabled = Admin.ProjectTypes.CanAddObject();
            scheduleButton.Enabled = canEdit;
            removeButton.Enabled = canEdit;
            addInvoiceButton.Enabled = canEdit;
            removeInvoiceButton.Enabled = canEdit;
            addProjectLogButton.Enabled = canEdit;
            removeProjectLogButton.Enabled = canEdit;
            notifyClientButton.Enabled = canEdit;
            notifyResourcesButton.Enabled = canEdit;
            reportingScheduleButton.Enabled = canEdit;
            inventoryScheduleButton.Enabled = canEdit;
            debtorsScheduleButton.Enabled = canEdit;

            // if user couldn't edit the project    
            if (!canEdit)
            {
                FormControl.DisableGroupBoxControls(this);
                resourceGrid.DisplayLayout.Bands[0].Columns["RequiresEmail"].CellActivation = Activation.NoEdit;
            }
        }

        /// <summary>
        /// Locks the client once the project exists in the store. It is called at load and after
        /// each rebinding save, so the first Apply on a new project locks it. It only ever
        /// disables.
        /// </summary>
        private void DisableClientCombo()
        {
            if (!_project.IsNew)
                clientCombo.Enabled = false;
        }
        
        /// <summary>
        /// Focus is set in OnShown rather than the constructor because a control cannot take focus
        /// before the form is visible.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            nameTextBox.Focus();
        }

        /// <summary>
        /// Saves only when the project has no broken rules and closes only if the save succeeded.
        /// Setting DialogResult to None keeps the modal form open, since any other value set during
        /// the click would close it. No rebind is requested because the form is about to close.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (_project.BrokenRulesCollection.Count == 0)
            {
                SaveProject(false);
                if (_saveSucceeded)
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
                else
                    DialogResult = DialogResult.None;
            }
            else
            {
                ValidationMessageBox.Show(_project.BrokenRulesCollection);
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Saves with rebinding because the form stays open and must show the saved instance;
        /// broken rules are listed instead of saving.
        /// </summary>
        private void applyButton_Click(object sender, EventArgs e)
        {
            if (_project.BrokenRulesCollection.Count == 0)
                SaveProject(true);
            else
                ValidationMessageBox.Show(_project.BrokenRulesCollection);
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Rolls back the edit level opened in LoadProjectForm and opens a new one, since the
            // form stays open after this.
            _project.CancelEdit();
            // After a save this undoes only the changes made since SaveProject reopened editing on
            // the new instance.
            _project.BeginEdit();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saving a clone keeps _project and its open edit level unchanged if Save throws, so the
        /// user's edits survive a failed save. On success the returned object replaces _project and
        /// gets a new edit level. List-changed events are off on all five binding sources while the
        /// objects are swapped, and the finally block turns them back on whatever happens.
        /// </summary>
        private void SaveProject(bool rebind)
        {
            _saveSucceeded = false;
            projectBindingSource.RaiseListChangedEvents = false;
            resourcesBindingSource.RaiseListChangedEvents = false;
            projectLogsBindingSource.RaiseListChangedEvents = false;
            projectInvoicesBindingSource.RaiseListChangedEvents = false;
            projectHistoryBindingSource.RaiseListChangedEvents = false;

            try
            {
                Project tmpProject = _project.Clone();
                // ApplyEdit commits the clone's open edit level, which it carries over from
                // _project, before Save.
                tmpProject.ApplyEdit();
                // Save returns a new instance, which must replace the field; the clone is not used
                // again.
                _project = tmpProject.Save();
                _project.BeginEdit();

                if (rebind)
                {
                    // remove data bindings before refreshing the child lists.
                    // this is necessary to clear cache so grids are not 
                    // showing removed items.
                    projectBindingSource.DataSource = null;
                    resourcesBindingSource.DataSource = null;
                    projectLogsBindingSource.DataSource = null;

                    // Child sources are bound to the new lists before the parent source, in the
                    // same order LoadProjectForm uses.
                    resourcesBindingSource.DataSource = _project.Resources;
                    projectLogsBindingSource.DataSource = _project.Logs;
                    projectInvoicesBindingSource.DataSource = _project.Invoices;
                    projectHistoryBindingSource.DataSource = _project.History;

                    projectBindingSource.DataSource = _project;
                    DisableClientCombo();
                }

                _saveSucceeded = true;
            }
            catch (DataPortalException dpe)
            {
                // BusinessException is the exception raised inside the data portal; the wrapper's
                // own message is not shown. Both catch blocks leave _saveSucceeded false.
                MessageBox.Show(dpe.BusinessException.ToString(), Resources.DataPortalSaveException,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), Resources.DataPortalSaveException,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                projectBindingSource.RaiseListChangedEvents = true;
                resourcesBindingSource.RaiseListChangedEvents = true;
                projectLogsBindingSource.RaiseListChangedEvents = true;
                projectInvoicesBindingSource.RaiseListChangedEvents = true;
                projectHistoryBindingSource.RaiseListChangedEvents = true;
            }
        }

        private void scheduleButton_Click(object sender, EventArgs e)
        {
            ShowResourceScheduleForm();
        }
        
        /// <summary>
        /// Opens the schedule dialog pre-filled with the project's preferred range, or empty if
        /// either date is an empty string. The dates are parsed with Convert.ToDateTime, which uses
        /// the current culture. On OK a conflict for the chosen resource and dates is checked
        /// first. If there is one, the user confirms with Yes to assign anyway or No to drop the
        /// assignment. Each assignment then selects the first grid row again.
        /// </summary>
        private void ShowResourceScheduleForm()
        {
            ResourceScheduleForm resourceScheduleForm;
            if (_project.PreferredStart == string.Empty ||
                _project.PreferredEnd == string.Empty)
            {
                resourceScheduleForm = new ResourceScheduleForm();
            }
            else
            {
                resourceScheduleForm = new ResourceScheduleForm(
                    Convert.ToDateTime(_project.PreferredStart),
                    Convert.ToDateTime(_project.PreferredEnd));
            }

            if (resourceScheduleForm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    if (_project.Resources.HasConflicts(resourceScheduleForm.ResourceId,
                        resourceScheduleForm.ScheduledStart,
                        resourceScheduleForm.ScheduledEnd))
                    {
                        DialogResult result =
                            MessageBox.Show(Resources.ResourceConflictMessage.Replace("\\n", "\n"),
                                            Resources.EltaRiaHeader,
                                            MessageBoxButtons.YesNo,
                                            MessageBoxIcon.Question);

                        if (result == DialogResult.Yes)
                        {
                            _project.Resources.Assign(resourceScheduleForm.ResourceId,
                                resourceScheduleForm.ScheduledStart,
                                resourceScheduleForm.ScheduledEnd);
                            SelectGridRow();
                        }
                    }
                    else
                    {
                        _project.Resources.Assign(resourceScheduleForm.ResourceId,
                            resourceScheduleForm.ScheduledStart,
                            resourceScheduleForm.ScheduledEnd);
                        SelectGridRow();
                    }
                }
                catch (InvalidOperationException ioe)
                {
                    // InvalidOperationException shows only its message with an information icon;
                    // any other exception shows its full text.
                    MessageBox.Show(ioe.Message, "Error Scheduling", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), "Error Scheduling", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);

                }
            }
        }

        /// <summary>
        /// Opens the schedule dialog with a given range and assigns on OK. Unlike the overload
        /// above, it does not check for conflicts or reselect a grid row.
        /// </summary>
        private void ShowResourceScheduleForm(System.DateTime startDate, System.DateTime endDate)
        {
            ResourceScheduleForm resourceScheduleForm =
                new ResourceScheduleForm(startDate, endDate);

            if (resourceScheduleForm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    _project.Resources.Assign(resourceScheduleForm.ResourceId,
                                              resourceScheduleForm.ScheduledStart,
                                              resourceScheduleForm.ScheduledEnd);
                }
                catch (InvalidOperationException ioe)
                {
                    MessageBox.Show(ioe.ToString(), "Error Scheduling", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), "Error Scheduling", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);

                }
            }
        }

        /// <summary>
        /// Removes the resource time entry in the first selected row. It is found by the TimeId
        /// cell parsed from its text, and row 0 is reselected afterwards.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            if (resourceGrid.Selected.Rows.Count > 0)
            {
                UltraGridRow selRow = resourceGrid.Selected.Rows[0];
                int timeId = int.Parse(selRow.Cells["TimeId"].Value.ToString());

                _project.Resources.Remove(timeId);
                SelectGridRow();
            }
        }

        /// <summary>
        /// The log dialog gets the project so it can offer its data. On OK the entered resource,
        /// milestone, comment and time become a new log entry in memory.
        /// </summary>
        private void addProjectLogButton_Click(object sender, EventArgs e)
        {
            ProjectLogEditForm pef = new ProjectLogEditForm(_project);
            if (pef.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    _project.Logs.Assign(pef.ResourceId, pef.ProjectMilestoneId, pef.Comments, pef.CompleteTime);
                }
                catch (InvalidOperationException ioe)
                {
                    MessageBox.Show(ioe.ToString(), "Error adding project log", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), "Error adding project log", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);

                }
            }
        }

        /// <summary>
        /// The permission check is repeated here because disabling the group boxes does not stop
        /// double-clicks on the grid. The dialog is given the existing log item from _project.Logs,
        /// found by the Id cell, and its result is not checked.
        /// </summary>
        private void projectLogGrid_DoubleClick(object sender, EventArgs e)
        {
            if (Project.CanEditObject() && projectLogGrid.ActiveRow != null)
            {
                UltraGridRow selRow = projectLogGrid.ActiveRow;

                ProjectLog pl = _project.Logs.GetItem(Convert.ToInt32(selRow.Cells["Id"].Value));

                ProjectLogEditForm pef = new ProjectLogEditForm(pl, _project);
                pef.ShowDialog();
            }
        }

        /// <summary>
        /// Removes the log whose Id is in the first selected row. Unlike the resource grid, no row
        /// is reselected.
        /// </summary>
        private void removeProjectLogButton_Click(object sender, EventArgs e)
        {
            if (projectLogGrid.Selected.Rows.Count > 0)
            {
                UltraGridRow selRow = projectLogGrid.Selected.Rows[0];
                int projectLogId = int.Parse(selRow.Cells["Id"].Value.ToString());

                _project.Logs.Remove(projectLogId);
            }
        }

        private void newResourceButton_Click(object sender, EventArgs e)
        {
            ShowNewResource();
        }

        /// <summary>
        /// On OK both resource lists are reloaded, because a new resource may belong in the
        /// in-charge list, the partner list or both. The using block disposes the dialog.
        /// </summary>
        private void ShowNewResource()
        {
            using (ResourceEditForm form = new ResourceEditForm(Resource.NewResource()))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    resourceBindingSource.DataSource = ResourceList.GetInChargeResourceList();
                    partnerBindingSource.DataSource = ResourceList.GetPartnerResourceList();
                }
            }
        }

        private void newProjectTypeButton_Click(object sender, EventArgs e)
        {
            ShowNewProjectType();
        }

        /// <summary>
        /// The type list is reloaded only when the admin dialog returns OK.
        /// </summary>
        private void ShowNewProjectType()
        {
            using (ProjectTypeAdminForm form = new ProjectTypeAdminForm())
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    projectTypeBindingSource.DataSource = ProjectTypeList.GetList();
                    // The reloaded list drops the combo's row: it shows the project's own type again.
                    assignmentTypeCombo.DataBindings["SelectedValue"].ReadValue();
                }
            }
        }

        private void newClientButton_Click(object sender, EventArgs e)
        {
            ShowNewClient();
        }

        /// <summary>
        /// On OK the client list is reloaded so the new client can be picked; this rebinding
        /// replaces the sorted view set up at load.
        /// </summary>
        private void ShowNewClient()
        {
            using (ClientEditForm form = new ClientEditForm(Client.NewClient()))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    clientBindingSource.DataSource = ClientList.GetClientList();
                }
            }
        }

        /// <summary>
        /// Selects the first row whenever the grid lays itself out, for example after SaveProject
        /// rebinds the resources.
        /// </summary>
        private void resourceGrid_InitializeLayout(object sender,
            Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            SelectGridRow();
        }

        /// <summary>
        /// Leaves exactly row 0 active and selected, so removeButton_Click, which acts on the first
        /// selected row, has a target. An empty grid is left as it is.
        /// </summary>
        private void SelectGridRow()
        {
            if (resourceGrid.Rows.Count > 0)
            {
                // clear all selections
                resourceGrid.ActiveRow = resourceGrid.Rows[0];
                resourceGrid.Selected.Rows.Clear();
                resourceGrid.Rows[0].Selected = true;
            }
        }

        /// <summary>
        /// A blank invoice dialog; on OK its type, number, amount and date become a new invoice in
        /// memory.
        /// </summary>
        private void addInvoiceButton_Click(object sender, EventArgs e)
        {
            ProjectInvoiceEditForm pef = new ProjectInvoiceEditForm();
            if (pef.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    _project.Invoices.Assign(pef.ProjectInvoiceTypeId, pef.InvoiceNumber, pef.InvoiceAmount, pef.InvoiceDate);
                }
                catch (InvalidOperationException ioe)
                {
                    MessageBox.Show(ioe.ToString(), "Error adding project invoice", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), "Error adding project invoice", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);

                }
            }
        }

        /// <summary>
        /// Removes the invoice whose Id is in the first selected row of the invoice grid.
        /// </summary>
        private void removeInvoiceButton_Click(object sender, EventArgs e)
        {
            if (projectInvoicesGrid.Selected.Rows.Count > 0)
            {
                UltraGridRow selRow = projectInvoicesGrid.Selected.Rows[0];
                int invoiceId = int.Parse(selRow.Cells["Id"].Value.ToString());

                _project.Invoices.Remove(invoiceId);
            }
        }

        /// <summary>
        /// Same permission gate as the log grid; the dialog gets the existing invoice found by the
        /// Id cell, and its result is not checked.
        /// </summary>
        private void projectInvoicesGrid_DoubleClick(object sender, EventArgs e)
        {
            if (Project.CanEditObject() && projectInvoicesGrid.ActiveRow != null)
            {
                UltraGridRow selRow = projectInvoicesGrid.ActiveRow;

                ProjectInvoice pi = _project.Invoices.GetItem(Convert.ToInt32(selRow.Cells["Id"].Value));

                ProjectInvoiceEditForm pef = new ProjectInvoiceEditForm(pi);
                pef.ShowDialog();
            }
        }

        /// <summary>
        /// A ClientId above zero means a client has been chosen; otherwise the user is asked to
        /// pick one.
        /// </summary>
        private void notifyClientButton_Click(object sender, EventArgs e)
        {
            // does the project have a client
            if (_project.ClientId > 0)
                ShowEmailForm(_project);
            else
                MessageBox.Show("Please select a client to email.", Resources.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ShowEmailForm(Project project)
        {
            // logic in constructor relies on datasource
            EmailForm ef = new EmailForm(project);

            if (ef.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Records the sent mail as a log entry with zero for the resource, milestone
                    // and time arguments and the recipient in the comment; like other log changes
                    // it is stored only when the project is saved.
                    _project.Logs.Assign(0, 0, string.Format("Client email sent to {0}", ef.MailRecipient), 0);
                }
                catch (InvalidOperationException ioe)
                {
                    MessageBox.Show(ioe.ToString(), "Error adding project log", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString(), "Error adding project log", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);

                }
            }
        }

        /// <summary>
        /// Mail goes out only when the resource list allows it. After a successful send, one log
        /// entry is added for each resource with RequiresEmail set. For example, three resources
        /// with two flagged give two entries. If the send throws, the loop does not run, so no
        /// entries are added.
        /// </summary>
        private void notifyResourcesButton_Click(object sender, EventArgs e)
        {
            if (_project.Resources.CanEmailResources())
            {
                AttachFilesForm attachForm = new AttachFilesForm();

                if (attachForm.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        _project.Resources.EmailResources(_project.Id, attachForm.Attachments, attachForm.TemplateId, attachForm.MailCC);

                        // email sent, log as a project log, comments include the emailed addresses
                        foreach (ProjectResource resource in _project.Resources)
                        {
                            if (resource.RequiresEmail)
                                _project.Logs.Assign(0, 0, string.Format("Resource email sent to {0} ({1})", resource.FullName, resource.Email), 0);
                        }

                        MessageBox.Show(Resources.ResourcesEmailed, Resources.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message, Resources.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        // Clearing DialogResult stops the failure from closing the dialog.
                        DialogResult = DialogResult.None;
                    }
                }
            }
            else
            {
                MessageBox.Show(Resources.SelectResourcesForEmail, Resources.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Builds a semicolon-separated list of resource addresses, each followed by "; ". Before
        /// appending, the accumulated string is searched for the address, so two resources sharing
        /// "a@b" give "a@b; " once.
        /// </summary>
        private string GetProjectResources()
        {
            string emails = string.Empty;

            foreach (ProjectResource resource in _project.Resources)
            {
                if (!emails.Contains(resource.Email))
                    emails += resource.Email + "; ";
            }

            return emails;
        }

        /// <summary>
        /// Builds the report inputs in a fixed order: project, client, project type, in-charge
        /// resource, partner (or null) and location. The report definition is named by its embedded
        /// resource path.
        /// </summary>
        private void projectReportButton_Click(object sender, EventArgs e)
        {
            try
            {
                //get information for report.

                ArrayList parameters = new ArrayList();

                // The report loads fresh copies from the store, so unsaved edits on the form are
                // not included. The partner comes from the client's PartnerId rather than from the
                // project; a client without one gives none, as a project without a location does.
                parameters.Add(Project.GetProject(_project.Id));
                parameters.Add(Client.GetClient(_project.ClientId));
                parameters.Add(Admin.ProjectTypes.GetProjectTypes().GetProjectTypeById(_project.TypeId));
                parameters.Add(Resource.GetResource(_project.InChargeId));
                int partnerId = Client.GetClient(_project.ClientId).PartnerId;
                parameters.Add(partnerId > 0 ? Resource.GetResource(partnerId) : null);
                parameters.Add(Admin.Locations.GetLocations().GetLocationById(_project.LocationId));

                ReportForm rf = new ReportForm(parameters, "EltaRia.WindowsUI.Reports.AssignmentControl.rdlc");
                rf.ShowDialog();
            }
            catch (DataPortalException dpe)
            {
                // Load failures reuse the save-exception caption; other errors show the full
                // exception text.
                MessageBox.Show(dpe.BusinessException.ToString(), Resources.DataPortalSaveException,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Same permission gate as the other grids. The schedule dialog opens for the existing
        /// resource entry found by TimeId, and its result is not checked.
        /// </summary>
        private void resourceGrid_DoubleClick(object sender, EventArgs e)
        {
            if (Project.CanEditObject() && resourceGrid.ActiveRow != null)
            {
                UltraGridRow row = resourceGrid.ActiveRow;

                ProjectResource resource = this._project.Resources.GetItem(
                                            Convert.ToInt32(row.Cells["TimeId"].Value));

                ResourceScheduleForm resourceSchedForm = new ResourceScheduleForm(resource);
                resourceSchedForm.ShowDialog();
            }
        }

        private void isCompleteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ToggleCompleteDate();
        }

        /// <summary>
        /// Enables the complete-date combo only while the checkbox is ticked. Because that binding
        /// updates on property change, the project's flag changes at the same moment.
        /// </summary>
        private void ToggleCompleteDate()
        {
            if (isCompleteCheckBox.Checked)
            {
                completeDateCombo.Enabled = true;
            }
            else
            {
                completeDateCombo.Enabled = false;
            }
        }

        /// <summary>
        /// Selecting all on click lets a typed value replace the whole field instead of being
        /// inserted into it.
        /// </summary>
        private void priorFeeTextBox_Click(object sender, EventArgs e)
        {
            priorFeeTextBox.SelectAll();
        }

        private void estimatedFeeTextBox_Click(object sender, EventArgs e)
        {
            estimatedFeeTextBox.SelectAll();

        }

        private void priorHoursTextBox_Click(object sender, EventArgs e)
        {
            priorHoursTextBox.SelectAll();
        }

        private void estimatedHoursTextBox_Click(object sender, EventArgs e)
        {
            estimatedHoursTextBox.SelectAll();
        }

        /// <summary>
        /// With a reporting date chosen, the schedule dialog opens with start and end both on that
        /// date, using the overload that skips the conflict check. Without one, it falls back to
        /// the preferred-date version.
        /// </summary>
        private void reportingScheduleButton_Click(object sender, EventArgs e)
        {
            if (reportingCombo.Value.ToString() != string.Empty)
            {
                ShowResourceScheduleForm(
                    Convert.ToDateTime(reportingCombo.Value),
                    Convert.ToDateTime(reportingCombo.Value));
            }
            else
                ShowResourceScheduleForm();
        }
    }
}
