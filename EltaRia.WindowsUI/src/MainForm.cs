/*
 * Hosts the application's main window. It starts the process, checks the license, opens the
 * current practice behind a login and switches the work area between the scheduling, client,
 * project, resource and report views. Each view is a WinPart kept inside mainPanel. The
 * Show...WinPart methods bring an existing part to the front or add a new one, and record the view
 * in _selectedView, which ShowEditByView reads to pick the matching create form. The edit and
 * schedule methods open a modal form over a business object and, on OK, look up the matching part
 * in mainPanel to redraw it. ClosePractice disposes the parts and hides the navigation, and
 * OpenPracticeView must follow a successful login to bring it back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;

using Csla;

using Infragistics.Win.Misc;

using EltaRia.Settings;

using EltaRia.BusinessLayer;

namespace EltaRia.WindowsUI
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Set to this form by SetMainFormDisplayProperties during construction and returned by
        /// Instance, so other classes can reach the main window; it stays null until a constructor
        /// has run.
        /// </summary>
        static MainForm _mainForm;
        /// <summary>
        /// The practice currently open. OnShown, ShowPracticeWizard and ShowOpenPractice replace
        /// it, and the form reads its name and its ResourceStart/ResourceEnd minute offsets.
        /// </summary>
        Practice _practice;
        /// <summary>
        /// The view last shown by a Show...WinPart method; ShowEditByView switches on it to decide
        /// which kind of object a new entry creates.
        /// </summary>
        SelectedView _selectedView;

        /// <summary>
        /// Controls and components created by InitializeComponent. StatusBar and the three option
        /// sets are public, so code holding Instance can change them directly.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Splitter BottomSplit;
        public Infragistics.Win.UltraWinStatusBar.UltraStatusBar StatusBar;
        private UltraLabel TopLabel;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar ExplorerBarMain;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl1;
        private System.Windows.Forms.Panel SelectedAssignmentPanel;
        private UltraLabel SelectedAssignmentLabel;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl3;
        private UltraTree EmployeeTree;
        private UltraLabel EmployeesCurrentViewLabel;
        public UltraOptionSet EmployeeViewOption;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl2;
        private UltraTree ClientTree;
        private UltraLabel ClientsCurrentViewLabel;
        public UltraOptionSet ClientViewOption;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl4;
        private UltraTree AssignmentTree;
        private UltraLabel AssignmentsCurrentViewLabel;
        public UltraOptionSet ProjectViewOption;
        private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarContainerControl ultraExplorerBarContainerControl5;
        private System.Windows.Forms.Splitter LeftSplit;
        private System.Windows.Forms.Splitter TopSplit;
        private System.Windows.Forms.Splitter RightSplit;
        private System.Windows.Forms.Panel mainPanel;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolBarManager;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _MainForm_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.BindingSource practiceBindingSource;
        private System.Windows.Forms.OpenFileDialog openPracticeFileDialog;
        private Infragistics.Win.UltraWinSchedule.UltraMonthViewMulti scheduleMonthView;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarLook mainCalendarLook;
        private Infragistics.Win.UltraWinSchedule.UltraCalendarInfo mainCalendarInfo;
        private System.Windows.Forms.ImageList mainImageList;
        private System.Windows.Forms.ImageList largeImageList;
        private UltraTree reportTree;
        private System.Windows.Forms.BindingSource projectBindingSource;
        private Infragistics.Win.UltraWinGrid.UltraGrid AssignmentGrid;
        private UltraTree unscheduledProjectTree;
        private System.Windows.Forms.Panel panel1;
        private UltraTree calendarTree;
        private System.Windows.Forms.BindingSource projectTypeBindingSource;
        private EltaRia.WindowsControls.EltaRiaUltraDropDown projectTypeDropDown;
        private System.Windows.Forms.Panel ProjectGridPanel;
        private System.Windows.Forms.Panel ProjectMainPanel;
        private System.Windows.Forms.Panel ResourceMainPanel;
        private UltraLabel ProjectsCurrentViewLabel;
        private Infragistics.Win.UltraWinGrid.ExcelExport.UltraGridExcelExporter gridExcelExporter;
        private System.Windows.Forms.SaveFileDialog exportToExcelFileDialog;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem editProjectMenu;
        private System.Windows.Forms.ToolStripMenuItem scheduleProjectMenu;

        /// <summary>
        /// Null until the first MainForm constructor has run SetMainFormDisplayProperties.
        /// </summary>
        internal static MainForm Instance 
        { 
            get { return _mainForm; } 
        }

        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment for COM-based features
        /// such as common dialogs, the clipboard and drag and drop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created, which is why it comes before the license
            // check that may build the form.
            Application.SetCompatibleTextRenderingDefault(false);
            DialogButtons.Install();

            // The license check also starts the message loop, so Main returns only after the main
            // form closes or the check refuses to continue.
            EvaluateLicense();
        }

        static void EvaluateLicense()
        {
            // Only Continue lets the application start; Exit or a failure stops it before the
            // message loop begins.
            EvaluationResult result = License.EvaluateLicense();

            if (result != EvaluationResult.Continue)
            {
                // No message loop is running yet, so returning here lets Main finish and the
                // process end without the form ever being built.
                Application.Exit();
                return;
            }

            // Blocks until the main form closes. The constructor only builds the window; the
            // practice is loaded later in OnShown, once the window is on screen.
            Application.Run(new MainForm());    
        }

        public MainForm()
        {
            // Must come first because the following lines use LeftSplit and the form's properties,
            // which InitializeComponent creates.
            InitializeComponent();
            // Mono's Splitter looks for the control it resizes only when its own size changes; showing
            // the navigation pane moves it beside the pane without that, so each move has it look again.
            LeftSplit.Move += delegate { LeftSplit.PerformLayout(); };

            SetMainFormDisplayProperties();
        }

        private void SetMainFormDisplayProperties()
        {
            // Records this form for Instance before any other code can ask for it.
            _mainForm = this;
            _mainForm.WindowState = FormWindowState.Maximized;
            // The format is given no arguments, so the resource must not contain placeholders such
            // as {0}. OpenPracticeView later replaces this title with one that carries the
            // practice name.
            this.Text = String.Format(Properties.Resources.EltaRiaHeader);
        }

        /// <summary>
        /// At start the practice that the settings name ("EltaRia") is opened behind the login, as
        /// after File > Open. If it can't be read, the window stays closed until one is opened or
        /// created.
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            try
            {
                // Any exception here ends OnShown silently, with no message, so on the first
                // showing _practice stays null and no view opens.
                _practice = Practice.GetPractice();
            }
            catch (Exception)
            {
                return;
            }

            // When DoLogin returns false, the practice stays loaded but no view is opened and the
            // navigation stays as designed.
            if (DoLogin())
            {
                // ApplicationBusy is disposed at the end of the block, so its busy state and
                // opening message cover both the view setup and the first schedule load.
                using (new ApplicationBusy(Properties.Resources.PracticeOpening))
                {
                    OpenPracticeView();
                    // OpenPracticeView runs first so the navigation, explorer bar and title are
                    // ready before scheduling, the start view, is shown.
                    ShowSchedulingWinPart();
                }
            }
        }

        #region WinPart Display Methods

        private void AddWinPart(WinPart part)
        {
            // Subscribes before the part joins the panel, so a part can remove itself by raising
            // CloseWinPart; every part added here is later unhooked and disposed through
            // CloseWinPart.
            part.CloseWinPart += new EventHandler(CloseWinPart);
            part.BackColor = this.BackColor;
            mainPanel.Controls.Add(part);
            ShowWinPart(part);
        }

        private void ShowWinPart(WinPart part)
        {
            // Parts are not removed when the view changes. Each one fills mainPanel, and
            // BringToFront puts the chosen part above the others, which stay docked behind it.
            part.Dock = DockStyle.Fill;
            part.Visible = true;
            part.BringToFront();
            // The part's ToString text is both the header caption and the key looked up in
            // mainImageList, so a part's ToString must match an image key for the header to get an
            // icon.
            TopLabel.Text = part.ToString();
            TopLabel.Appearance.Image = mainImageList.Images[part.ToString()];
        }

        private void CloseWinPart(object sender, EventArgs e)
        {
            // Serves as the handler for a part's CloseWinPart event and is also called directly by
            // ClosePractice; the sender must be a WinPart or the cast throws. Unhooking first
            // stops the form from keeping a reference to the disposed part through the event.
            WinPart part = (WinPart)sender;
            part.CloseWinPart -= new EventHandler(CloseWinPart);
            part.Visible = false;
            // Removing a part changes mainPanel.Controls, which is why ClosePractice walks a copy
            // of that collection.
            mainPanel.Controls.Remove(part);
            part.Dispose();
        }


        private void ShowListControl(string key)
        {
            // The key is an explorer bar group key, and unknown keys do nothing. The show methods
            // pass the same strings to SelectExplorerBarGroup, so these case labels must match the
            // group keys.
            switch (key)
            {
                case "Scheduling": 
                    ShowSchedulingWinPart(); 
                    break;
                case "Clients": 
                    ShowClientsWinPart(); 
                    break;
                case "Projects": 
                    ShowProjectsWinPart();
                    break;
                case "Resources": 
                    ShowResourcesWinPart(); 
                    break;
                case "Reports":
                    // The report tree is folded before the report part is rebuilt, so it opens
                    // collapsed on every visit.
                    this.reportTree.CollapseAll(); 
                    ShowReportsWinPart();
                    break;
                default:
                    break;
            }
        }

        private void ShowClientsWinPart()
        {
            // The shared newDefault tool borrows the icon of the view's own new tool and is
            // enabled only when the business class allows adding. For example, Clients gives it
            // newClient's icon and Client.CanAddObject decides whether it is enabled.
            this.toolBarManager.Tools["newDefault"].SharedProps.AppearancesSmall.Appearance.Image =
                this.toolBarManager.Tools["newClient"].SharedProps.AppearancesSmall.Appearance.Image;
            this.toolBarManager.Tools["newDefault"].SharedProps.Enabled = 
                EltaRia.BusinessLayer.Client.CanAddObject();

            // ClientTree needs at least one node here. Selecting the first node also gives
            // ShowEditClient a SelectedNodes[0] key when it reloads the list.
            ClientTree.Nodes[0].Selected = true;

            _selectedView = SelectedView.Clients;

            SelectExplorerBarGroup("Clients");

            // Only one ClientListControl is kept. An existing one is brought forward and its list
            // reloaded, and the method returns before SetClientView, so SetClientView runs only
            // when the part is first created.
            foreach (System.Windows.Forms.Control control in this.mainPanel.Controls)
            {
                if (control is ClientListControl)
                {
                    ShowWinPart((WinPart)control);
                    ((ClientListControl)control).DisplayList();

                    return;
                }
            }

            AddWinPart(new ClientListControl());

            SetClientView();
        }

        private void ShowProjectsWinPart()
        {
            this.toolBarManager.Tools["newDefault"].SharedProps.AppearancesSmall.Appearance.Image =
                this.toolBarManager.Tools["newProject"].SharedProps.AppearancesSmall.Appearance.Image;
            this.toolBarManager.Tools["newDefault"].SharedProps.Enabled = 
                EltaRia.BusinessLayer.Project.CanAddObject();

            _selectedView = SelectedView.Projects;

            SelectExplorerBarGroup("Projects");

            // Same reuse-or-create pattern as Clients, but no tree node is selected for projects,
            // and SetProjectView runs only for a newly added part.
            foreach (System.Windows.Forms.Control control in this.mainPanel.Controls)
            {
                if (control is ProjectListControl)
                {
                    ShowWinPart((WinPart)control);
                    ((ProjectListControl)control).DisplayList();

                    return;
                }
            }

            AddWinPart(new ProjectListControl());

            SetProjectView();
        }

        private void ShowResourcesWinPart()
        {
            this.toolBarManager.Tools["newDefault"].SharedProps.AppearancesSmall.Appearance.Image =
                this.toolBarManager.Tools["newResource"].SharedProps.AppearancesSmall.Appearance.Image;
            this.toolBarManager.Tools["newDefault"].SharedProps.Enabled = 
                EltaRia.BusinessLayer.Resource.CanAddObject();

            _selectedView = SelectedView.Resources;

            SelectExplorerBarGroup("Resources");

            // Same reuse-or-create pattern; SetResourceView runs only when the part is first
            // created.
            foreach (System.Windows.Forms.Control control in this.mainPanel.Controls)
            {
                if (control is ResourceListControl)
                {
                    ShowWinPart((WinPart)control);
                    ((ResourceListControl)control).DisplayList();

                    return;
                }
            }

            AddWinPart(new ResourceListControl());

            SetResourceView();
        }

        public void RefreshSchedule()
        {
            // Restyles the time bars of the first SchedulingControl in mainPanel, and does nothing
            // if scheduling has never been shown.
            foreach (System.Windows.Forms.Control control in this.mainPanel.Controls)
            {
                if (control is SchedulingControl)
                {
                    ((SchedulingControl)control).SetTimeBarStyles();

                    return;
                }
            }
        }

        private void ShowSchedulingWinPart()
        {
            // The unscheduled project tree is rebuilt on every visit, before the part is looked
            // up, whether or not the part already exists.
            PopulateUnscheduledProjectTree();

            this.toolBarManager.Tools["newDefault"].SharedProps.AppearancesSmall.Appearance.Image =
                this.toolBarManager.Tools["newScheduleEntry"].SharedProps.AppearancesSmall.Appearance.Image;
            // New schedule entries are gated by Project.CanAddObject rather than by a separate
            // scheduling check.
            this.toolBarManager.Tools["newDefault"].SharedProps.Enabled = 
                EltaRia.BusinessLayer.Project.CanAddObject();

            _selectedView = SelectedView.Scheduling;

            SelectExplorerBarGroup("Scheduling");

            // ResetStatusBar is called only when this view is shown.
            ResetStatusBar();

            foreach (System.Windows.Forms.Control control in this.mainPanel.Controls)
            {
                // An existing part is redrawn with DisplaySchedule and then SetScheduleControlView
                // is applied; a newly added part gets neither call from this method.
                if (control is SchedulingControl)
                {
                    ShowWinPart((WinPart)control);
                    ((SchedulingControl)control).DisplaySchedule();

                    SetScheduleControlView();

                    return;
                }
            }

            AddWinPart(new SchedulingControl());
        }

        private void ShowReportsWinPart()
        {
            // Reports reuse newClient's icon and leave the tool's Enabled state as the previous
            // view set it. ShowEditByView has no Reports case, so it does nothing in this view.
            this.toolBarManager.Tools["newDefault"].SharedProps.AppearancesSmall.Appearance.Image =
                this.toolBarManager.Tools["newClient"].SharedProps.AppearancesSmall.Appearance.Image;

            _selectedView = SelectedView.Reports;

            SelectExplorerBarGroup("Reports");

            // Unlike the other views, reports are never reused: any ReportControl found in the
            // panel is taken out and a new one is added on every visit.
            foreach (System.Windows.Forms.Control control in this.mainPanel.Controls)
            {
                if (control is ReportControl)
                    this.mainPanel.Controls.Remove(control);
            }

            AddWinPart(new ReportControl());
        }

        private void ExplorerBarMain_GroupClick(object sender, Infragistics.Win.UltraWinExplorerBar.GroupEventArgs e)
        {
            ShowListControl(e.Group.Key);
        }

        private void SelectExplorerBarGroup(string selectedGroup)
        {
            this.ExplorerBarMain.Groups[selectedGroup].Selected = true;
        }

        #endregion

        #region ShowObject Methods

        /// <summary>
        /// Opens the create form for the current view, because each parameterless overload called
        /// here builds a new business object. Reports, and any other value, fall through without
        /// action.
        /// </summary>
        public void ShowEditByView()
        {
            switch (_selectedView)
            {
                case SelectedView.Scheduling: 
                    ShowEditSchedule(); 
                    break;
                case SelectedView.Projects: 
                    ShowEditProject(); 
                    break;
                case SelectedView.Clients: 
                    ShowEditClient(); 
                    break;
                case SelectedView.Resources: 
                    ShowEditResource(); 
                    break;
            }
        }

        public void ShowEditSchedule()
        {
            // The proposed slot runs today from ResourceStart to ResourceEnd, both counted in
            // minutes after midnight. For example, 480 and 1020 give 08:00 to 17:00.
            DateTime start = DateTime.Today;
            
            using (ScheduleForm form = new ScheduleForm(
                start.AddMinutes(_practice.ResourceStart), 
                DateTime.Today.AddMinutes(_practice.ResourceEnd)))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // After OK, the first SchedulingControl is redrawn and the unscheduled tree
                    // rebuilt. If no scheduling part is in the panel, neither is refreshed,
                    // because both calls sit inside the loop.
                    foreach (System.Windows.Forms.Control control in this.mainPanel.Controls)
                    {
                        if (control is SchedulingControl)
                        {
                            SchedulingControl schedulingControl = (SchedulingControl)control;
                            schedulingControl.DisplaySchedule();

                            PopulateUnscheduledProjectTree();

                            return;
                        }   
                    }
                }
            }
        }

        public void ShowEditClient(int clientId)
        {
            // The client is loaded by id before the form opens; this method has no catch, so a
            // failure while loading reaches the caller.
            using (ClientEditForm form =
                new ClientEditForm(EltaRia.BusinessLayer.Client.GetClient(clientId)))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    foreach (System.Windows.Forms.Control control in this.mainPanel.Controls)
                    {
                        if (control is ClientListControl)
                        {
                            ClientListControl listControl = (ClientListControl)control;
                            // The reload is keyed by the node selected in ClientTree, so a node
                            // must be selected at this point; ShowClientsWinPart selects the first
                            // one.
                            listControl.DisplayList(ClientTree.SelectedNodes[0].Key);

                            return;
                        }
                    }
                }
            }
        }

        public void ShowEditClient()
        {
            // Same flow as the id overload, but the form edits a new object from Client.NewClient.
            using (ClientEditForm form =
                new ClientEditForm(EltaRia.BusinessLayer.Client.NewClient()))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    foreach (System.Windows.Forms.Control control in this.mainPanel.Controls)
                    {
                        if (control is ClientListControl)
                        {
                            ClientListControl listControl = (ClientListControl)control;
                            listControl.DisplayList(ClientTree.SelectedNodes[0].Key);

                            return;
                        }
                    }
                }
            }
        }

        public void ShowEditProject(int projectId)
        {
            using (ProjectEditForm form =
                new ProjectEditForm(EltaRia.BusinessLayer.Project.GetProject(projectId)))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Project edits refresh both the project list and the unscheduled project
                    // tree. If no ProjectListControl is in the panel, neither is refreshed.
                    foreach (System.Windows.Forms.Control control in this.mainPanel.Controls)
                    {
                        if (control is ProjectListControl)
                        {
                            ProjectListControl listControl = (ProjectListControl)control;
                            listControl.DisplayList();

                            PopulateUnscheduledProjectTree();

                            return;
                        }
                    }
                }
            }
        }

        public void ShowEditProject()
        {
            // The try covers building the project, the dialog and the refresh. A Csla
            // DataPortalException shows the text of its BusinessException, the exception raised by
            // the business code, and any other exception shows its full text.
            try
            {
                using (ProjectEditForm form =
                    new ProjectEditForm(EltaRia.BusinessLayer.Project.NewProject()))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        foreach (System.Windows.Forms.Control control in this.mainPanel.Controls)
                        {
                            if (control is ProjectListControl)
                            {
                                ProjectListControl listControl = (ProjectListControl)control;
                                listControl.DisplayList();
                                PopulateUnscheduledProjectTree();

                                return;
                            }
                        }
                    }
                }
            }
            catch (Csla.DataPortalException ex)
            {
                MessageBox.Show(ex.BusinessException.ToString(),
                    Properties.Resources.DataPortalLoadlException, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString(),
                    Properties.Resources.DataPortalLoadlException, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }

        public void ShowProjectWithClient(int clientId)
        {
            try
            {
                // The new project gets the given client preset before the form opens. On OK only
                // the project list is reloaded, not the unscheduled tree.
                Project project = Project.NewProject();
                project.ClientId = clientId;

                using (ProjectEditForm form =
                    new ProjectEditForm(project))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        foreach (System.Windows.Forms.Control control in this.mainPanel.Controls)
                        {
                            if (control is ProjectListControl)
                            {
                                ProjectListControl listControl = (ProjectListControl)control;
                                listControl.DisplayList();

                                return;
                            }
                        }
                    }
                }
            }
            catch (Csla.DataPortalException ex)
            {
                MessageBox.Show(ex.BusinessException.ToString(),
                    Properties.Resources.DataPortalLoadlException, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString(),
                    Properties.Resources.DataPortalLoadlException, MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }

        public void ShowEditResource(int resourceId)
        {
            using (ResourceEditForm form =
                new ResourceEditForm(EltaRia.BusinessLayer.Resource.GetResource(resourceId)))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // After OK, the resource list is reloaded without a selection key, unlike the
                    // client list.
                    foreach (System.Windows.Forms.Control control in this.mainPanel.Controls)
                    {
                        if (control is ResourceListControl)
                        {
                            ResourceListControl listControl = (ResourceListControl)control;
                            listControl.DisplayList();

                            return;
                        }
                    }
                }
            }
        }

        public void ShowEditResource()
        {
            using (ResourceEditForm form =
                new ResourceEditForm(EltaRia.BusinessLayer.Resource.NewResource()))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    foreach (System.Windows.Forms.Control control in this.mainPanel.Controls)
                    {
                        if (control is ResourceListControl)
                        {
                            ResourceListControl listControl = (ResourceListControl)control;
                            listControl.DisplayList();

                            return;
                        }
                    }
                }
            }
        }

        private void ShowProjectTypeAdminForm()
        {
            // The admin forms are modal and disposed when closed; none of them refreshes the main
            // views afterwards.
            using (ProjectTypeAdminForm form = new ProjectTypeAdminForm())
                form.ShowDialog();
        }

        private void ShowProjectSubStatusAdminForm()
        {
            using (ProjectSubStatusAdminForm form = new ProjectSubStatusAdminForm())
                form.ShowDialog();
        }

        private void ShowLeaveTypeAdminForm()
        {
            using (LeaveTypeAdminForm form = new LeaveTypeAdminForm())
                form.ShowDialog();
        }

        private void ShowProjectMilestoneAdminForm()
        {
            using (ProjectMilestoneAdminForm form = new ProjectMilestoneAdminForm())
                form.ShowDialog();
        }

        private void ShowResourcePositionAdminForm()
        {
            using (ResourcePositionAdminForm form = new ResourcePositionAdminForm())
                form.ShowDialog();
        }

        private void ShowInvoiceTypeAdminForm()
        {
            using (InvoiceTypeAdminForm form = new InvoiceTypeAdminForm())
                form.ShowDialog();
        }

        private void ShowPublicHolidayAdminForm()
        {
            using (PublicHolidayAdminForm form = new PublicHolidayAdminForm())
                form.ShowDialog();
        }

        private void ShowClientGroupAdminForm()
        {
            using (ClientGroupAdminForm form = new ClientGroupAdminForm())
                form.ShowDialog();
        }

        private void ShowUserAdminForm()
        {
            using (UserAdminForm form = new UserAdminForm())
                form.ShowDialog();
        }

        private void ShowRoleAdminForm()
        {
            using (RoleAdminForm form = new RoleAdminForm())
                form.ShowDialog();
        }

        private void ShowFunctionAdminForm()
        {
            using (FunctionAdminForm form = new FunctionAdminForm())
                form.ShowDialog();
        }

        private void ShowOptionsForm()
        {
            using (OptionsForm form = new OptionsForm())
                form.ShowDialog();
        }

        public void ShowMainProjectSchedule(int resourceId, DateTime startDate, DateTime endDate)
        {
            using (ScheduleForm form = 
                new ScheduleForm(resourceId, startDate, endDate))
            {
                // DialogResult.Abort acts as a switch here: when the schedule form returns it, the
                // same resource and date range are opened in the leave form instead.
                DialogResult result = form.ShowDialog();

                if (result == DialogResult.OK)
                {
                    foreach (System.Windows.Forms.Control control in this.mainPanel.Controls)
                    {
                        if (control is SchedulingControl)
                        {
                            SchedulingControl schedulingControl = (SchedulingControl)control;
                            schedulingControl.DisplaySchedule();

                            PopulateUnscheduledProjectTree();

                            return;
                        }   
                    }
                }
                else if (result == DialogResult.Abort)
                    ShowMainLeaveSchedule(resourceId, startDate, endDate);
            }
        }

        public void ShowMainLeaveSchedule(int resourceId, DateTime startDate, DateTime endDate)
        {
            // Loads the resource by id for the leave form; on OK only the schedule is redrawn, and
            // the unscheduled project tree is left as it is.
            using (MainLeaveScheduleForm form =
                new MainLeaveScheduleForm(Resource.GetResource(resourceId), startDate, endDate))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    foreach (System.Windows.Forms.Control control in this.mainPanel.Controls)
                    {
                        if (control is SchedulingControl)
                        {
                            SchedulingControl schedulingControl = (SchedulingControl)control;
                            schedulingControl.DisplaySchedule();
                        
                            return;
                        }   
                    }
                }
            }
        }

        public void ShowMainProjectSchedule(int clientId, int projectId, DateTime startDate, 
            DateTime endDate)
        {
            // The client handed to ScheduleForm is read from the project loaded by id.
            Project project = Project.GetProject(projectId);

            using (ScheduleForm form =
               new ScheduleForm(project.ClientId, projectId, startDate, endDate))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    foreach (System.Windows.Forms.Control control in this.mainPanel.Controls)
                    {
                        if (control is SchedulingControl)
                        {
                            SchedulingControl schedulingControl = (SchedulingControl)control;
                            schedulingControl.DisplaySchedule();

                            PopulateUnscheduledProjectTree();

                            return;
                        }   
                    }
                }
            }
        }

        public void ShowMainProjectSchedule(int projectId, int resourceId, int timeId, 
            DateTime startDate, DateTime endDate)
        {
            // Opens an existing entry identified by timeId. projectId also serves as a leave id: a
            // loaded project with ClientId above zero is treated as a project booking for
            // ScheduleForm. Otherwise, for ClientId 0 or less, the same id goes to Leave.GetLeave
            // and the leave form opens.
            Project project = Project.GetProject(projectId);

            if (project.ClientId > 0)
            {
                using (ScheduleForm form =
                   new ScheduleForm(project.ClientId, projectId, resourceId, timeId, startDate, endDate))
                {
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        foreach (System.Windows.Forms.Control control in this.mainPanel.Controls)
                        {
                            if (control is SchedulingControl)
                            {
                                SchedulingControl schedulingControl = (SchedulingControl)control;
                                schedulingControl.DisplaySchedule();

                                PopulateUnscheduledProjectTree();

                                return;
                            }   
                        }
                    }
                }
            }
            else
            {
                using (MainLeaveScheduleForm form =
                    new MainLeaveScheduleForm(EltaRia.BusinessLayer.Leave.GetLeave(projectId), 
                        Resource.GetResource(resourceId), timeId, startDate, endDate))
                {
                    // As with ShowMainLeaveSchedule, only the schedule is redrawn after a leave
                    // edit.
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        foreach (System.Windows.Forms.Control control in this.mainPanel.Controls)
                        {
                            if (control is SchedulingControl)
                            {
                                SchedulingControl schedulingControl = (SchedulingControl)control;
                                schedulingControl.DisplaySchedule();
                            
                                return;
                            }   
                        }
                    }
                }
            }
        }

        #endregion

        #region File Methods

        private void ShowImportForm()
        {
            // Modal import dialog; no view is refreshed after it closes.
            using (ImportForm form = new ImportForm())
                form.ShowDialog();
        }

        public void ShowPracticeWizard()
        {
            PracticeWizardForm form;

            // The busy indicator covers building the new Practice and its wizard form; the wizard
            // is shown after the indicator ends, with this window as its owner.
            using (new ApplicationBusy(Properties.Resources.PracticeWizardLoading))
            {
                _practice = Practice.NewPractice();
                form = new PracticeWizardForm(_practice);
            }

            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // The open views are closed before the login for the new practice, so no part from
                // the previous practice stays in the panel.
                ClosePractice();

                if (DoLogin())
                {
                    using (new ApplicationBusy(Properties.Resources.PracticeOpening))
                    {
                        OpenPracticeView();
                        ShowSchedulingWinPart();
                    }
                }
            }
        }

        private void ShowOpenPractice()
        {
            // The current practice closes before the file dialog opens, so cancelling leaves the
            // window with no views and the navigation hidden.
            ClosePractice();

            if (openPracticeFileDialog.ShowDialog() == DialogResult.OK)
            {
                using (new ApplicationBusy(Properties.Resources.PracticeOpening))
                {
                    string result = 
                        EltaRia.BusinessLayer.Database.SWConnection;

                    EltaRiaPractice swPractice = new EltaRiaPractice();
                    // Progress events raised while the schedule database opens are passed to
                    // ScheduleDatabase_DatabaseProgress.
                    swPractice.ScheduleDatabase.DatabaseProgress +=
                        new EltaRiaDatabaseEventHandler(
                        ScheduleDatabase_DatabaseProgress);

                    swPractice.OpenPractice(openPracticeFileDialog.FileName);

                    // Reloaded only after OpenPractice returns, and it replaces the practice read
                    // earlier.
                    _practice = Practice.GetPractice();

                    if (DoLogin())
                    {
                        using (new ApplicationBusy(Properties.Resources.PracticeOpening))
                        {
                            OpenPracticeView();
                            ShowSchedulingWinPart();
                        }
                    }
                }
            }
        }

        private void ChangeUser()
        {
            // When Logout returns true, the view is set up again and scheduling is shown.
            // ClosePractice is not called, so existing parts stay in the panel and the scheduling
            // part is reused.
            if (Logout())
            {
                using (new ApplicationBusy(Properties.Resources.PracticeOpening))
                {
                    OpenPracticeView();
                    ShowSchedulingWinPart();
                }
            }
        }

        private void ClosePractice()
        {
            // CloseWinPart removes each part from mainPanel.Controls, so the loop walks a copied
            // array rather than the live collection it changes.
            System.Windows.Forms.Control[] controls = new System.Windows.Forms.Control[this.mainPanel.Controls.Count];
            this.mainPanel.Controls.CopyTo(controls, 0);

            foreach (System.Windows.Forms.Control control in controls)
            {
                // Only WinPart controls are closed and disposed; any other control in the panel
                // stays.
                if (control is WinPart)
                    CloseWinPart(control, null);
            }

            // Menus that need an open practice are disabled. OpenPracticeView, as shown here, does
            // not set these Enabled flags back itself.
            this.toolBarManager.Tools["View"].SharedProps.Enabled = false;
            this.toolBarManager.Tools["Go"].SharedProps.Enabled = false;
            this.toolBarManager.Tools["Tools"].SharedProps.Enabled = false;
            this.toolBarManager.Tools["fileImport"].SharedProps.Enabled = false;
            this.toolBarManager.Tools["fileChangeUser"].SharedProps.Enabled = false;

            // The splitters that OpenPracticeView shows are not hidden here.
            this.toolBarManager.Toolbars["NavigationMenu"].Visible = false;
            this.ExplorerBarMain.Visible = false;
            this.TopLabel.Visible = false;

            this.Text = "EltaRia";
        }

        private void OpenPracticeView()
        {
            // Runs on each call, so it runs again after ChangeUser and after every new login.
            ApplyFrontEndSecurity();

            this.toolBarManager.Toolbars["NavigationMenu"].Visible = true;
            this.ExplorerBarMain.Visible = true;
            this.TopSplit.Visible = true;
            this.LeftSplit.Visible = true;
            this.RightSplit.Visible = true;

            TopLabel.Visible = true;
            this.Text = string.Format(Properties.Resources.MainFormHeader, _practice.PracticeName);

            // Report files are read from a Reports folder under the application's startup path,
            // with null passed as the second argument.
            string reportDirectory = System.IO.Path.Combine(
                    System.Windows.Forms.Application.StartupPath, "Reports");
            PopulateReportTree(reportDirectory, null);

            // Panels[3] is the fourth status bar panel, so the status bar needs at least four
            // panels. The name comes from the Csla principal that the login has set.
            this.StatusBar.Panels[3].Text = "Logged in as: " + Csla.ApplicationContext.User.Identity.Name;
        }
        #endregion
    }
}
