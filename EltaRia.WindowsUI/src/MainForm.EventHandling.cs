/*
 * Routes toolbar clicks to dialogs, views and admin forms, and turns toolbar tools and navigation
 * groups on or off from business-object permission checks. It keeps the calendar selection in
 * mainCalendarInfo in step with whichever SchedulingControl sits in mainPanel. Each view change
 * first rewrites the selected date ranges, then pushes every range to that control. It also fills
 * the report and unscheduled-project trees, relays database progress to the status bar, and runs
 * the login sequence: Windows login first, then the login form.
 */
using System;
using System.Windows.Forms;
using Csla;
using EltaRia.BusinessLayer;
using EltaRia.BusinessLayer.Security;
using EltaRia.Settings;
using System.IO;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinTree;
using Admin = EltaRia.BusinessLayer.Admin;
using Utilities = EltaRia.BusinessLayer.Utilities;
using Day = Infragistics.Win.UltraWinSchedule.Day;

namespace EltaRia.WindowsUI {
  public partial class MainForm : System.Windows.Forms.Form {

    #region Windows Form Dispose method

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // disposing is true only when called through Dispose(), so components is released only then;
      // the base class is called in both cases.
      if (disposing) {
        if (components != null)
          components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    /// <summary>
    /// Each tool and group is set from a static Can* check on its business class, read at the
    /// moment of the call. Tools not named here keep whatever enabled state they already had.
    /// </summary>
    internal void ApplyFrontEndSecurity() {

      // root level toolbars are always visible
      toolBarManager.Tools["View"].SharedProps.Enabled = true;
      toolBarManager.Tools["Go"].SharedProps.Enabled = true;
      toolBarManager.Tools["Tools"].SharedProps.Enabled = true;
      toolBarManager.Tools["fileChangeUser"].SharedProps.Enabled = true;

      // Import is gated by the importer's own CanImport check rather than a CanGetObject call.
      toolBarManager.Tools["fileImport"].SharedProps.Enabled =
        Utilities.CSVSQLImport.CanImport();

      toolBarManager.Tools["adminProjectTypes"].SharedProps.Enabled =
        Admin.ProjectTypes.CanGetObject();
      toolBarManager.Tools["adminProjectMilestones"].SharedProps.Enabled =
        Admin.ProjectMilestones.CanGetObject();
      toolBarManager.Tools["adminInvoiceTypes"].SharedProps.Enabled =
        Admin.InvoiceTypes.CanGetObject();
      toolBarManager.Tools["adminResourcePositions"].SharedProps.Enabled =
        Admin.ResourcePositions.CanGetObject();
      toolBarManager.Tools["adminLeaveTypes"].SharedProps.Enabled =
        Admin.LeaveTypes.CanGetObject();
      toolBarManager.Tools["adminPublicHolidays"].SharedProps.Enabled =
        Admin.PublicHolidays.CanGetObject();
      toolBarManager.Tools["adminClientGroups"].SharedProps.Enabled =
        Admin.ClientGroups.CanGetObject();
      toolBarManager.Tools["adminEmailTemplates"].SharedProps.Enabled =
        EltaRia.BusinessLayer.EmailTemplates.EmailTemplate.CanGetObject();
      toolBarManager.Tools["adminUsers"].SharedProps.Enabled =
        Admin.Security.Users.CanGetObject();
      toolBarManager.Tools["adminRoles"].SharedProps.Enabled =
        Admin.Security.Roles.CanGetObject();
      toolBarManager.Tools["adminFunctions"].SharedProps.Enabled =
        Admin.Security.Functions.CanGetObject();

      // new buttons
      toolBarManager.Tools["newProject"].SharedProps.Enabled =
        Project.CanAddObject();
      toolBarManager.Tools["newClient"].SharedProps.Enabled =
        Client.CanAddObject();
      toolBarManager.Tools["newResource"].SharedProps.Enabled =
        Resource.CanAddObject();

      // adjust browser visibility - getobject
      toolBarManager.Tools["goScheduling"].SharedProps.Enabled = true;

      toolBarManager.Tools["goProjects"].SharedProps.Enabled =
        Project.CanGetObject();

      toolBarManager.Tools["goClients"].SharedProps.Enabled =
        Client.CanGetObject();

      toolBarManager.Tools["goResources"].SharedProps.Enabled =
        Resource.CanGetObject();

      // nav bar
      ExplorerBarMain.Groups["Scheduling"].Enabled = true;
      // Scheduling and Reports are always enabled; the other groups use the same CanGetObject
      // checks as their Go toolbar buttons.
      ExplorerBarMain.Groups["Projects"].Enabled = Project.CanGetObject();
      ExplorerBarMain.Groups["Clients"].Enabled = Client.CanGetObject();
      ExplorerBarMain.Groups["Resources"].Enabled = Resource.CanGetObject();
      ExplorerBarMain.Groups["Reports"].Enabled = true;
    }

    #region Local Methods

    /// <summary>
    /// Dispatches on the clicked tool's Key. Keys with no case, such as the root "View", "Go" and
    /// "Tools" tools, do nothing. fileExit calls Close, which raises FormClosing and so reaches
    /// MainForm_FormClosing.
    /// </summary>
    private void HandleMenuClick(string key) {

      switch (key) {

        case "fileNew":
          ShowPracticeWizard();
          break;
        case "fileOpen":
          ShowOpenPractice();
          break;
        case "fileImport":
          ShowImportForm();
          break;
        case "fileExit":
          Close();
          break;
        case "fileChangeUser":
          ChangeUser();
          break;
        case "fileBackup":
          ShowBackupForm();
          break;
        case "fileRestore":
          ShowRestoreForm();
          break;

        case "goScheduling":
          ShowSchedulingWinPart();
          break;
        case "goProjects":
          ShowProjectsWinPart();
          break;
        case "goClients":
          ShowClientsWinPart();
          break;
        case "goResources":
          ShowResourcesWinPart();
          break;

        // newDefault opens an editor chosen by ShowEditByView, while the other new keys each open
        // a fixed editor.
        case "newDefault":
          ShowEditByView();
          break;
        case "newScheduleEntry":
          ShowEditSchedule();
          break;
        case "newClient":
          ShowEditClient();
          break;
        case "newProject":
          ShowEditProject();
          break;
        case "newResource":
          ShowEditResource();
          break;

        case "viewNavigationPane":
          ToggleNavigationPane();
          break;
        case "viewStatusBar":
          ToggleStatusBar();
          break;

        case "adminProjectSubStatuses":
          ShowProjectSubStatusAdminForm();
          break;
        case "adminProjectTypes":
          ShowProjectTypeAdminForm();
          break;
        case "adminProjectMilestones":
          ShowProjectMilestoneAdminForm();
          break;
        case "adminLeaveTypes":
          ShowLeaveTypeAdminForm();
          break;
        case "adminResourcePositions":
          ShowResourcePositionAdminForm();
          break;
        case "adminInvoiceTypes":
          ShowInvoiceTypeAdminForm();
          break;
        case "adminPublicHolidays":
          ShowPublicHolidayAdminForm();
          break;
        case "adminClientGroups":
          ShowClientGroupAdminForm();
          break;
        case "adminEmailTemplates":
          ShowEmailTemplateListForm();
          break;
        case "adminUsers":
          ShowUserAdminForm();
          break;
        case "adminRoles":
          ShowRoleAdminForm();
          break;
        case "adminFunctions":
          ShowFunctionAdminForm();
          break;

        case "toolsOptions":
          ShowOptionsForm();
          break;
        case "toolsLicense":
          License.ShowLicenseInstallForm();
          break;

        case "helpAbout":
          ShowHelpAboutForm();
          break;
      }
    }

    /// <summary>
    /// Forms shown with ShowDialog are not disposed when closed, so each modal form here is wrapped
    /// in a using block that disposes it once the dialog returns.
    /// </summary>
    private void ShowRestoreForm() {
      using (RestoreForm f = new RestoreForm()) {
        f.ShowDialog();
      }
    }

    private void ShowBackupForm() {
      using (BackupForm f = new BackupForm()) {
        f.ShowDialog();
      }
    }

    private void ShowEmailTemplateListForm() {
      using (EmailTemplateListForm f = new EmailTemplateListForm()) {
        f.ShowDialog();
      }
    }

    private void ShowHelpAboutForm() {
      using (AboutForm f = new AboutForm()) {
        f.ShowDialog();
      }
    }

    /// <summary>
    /// Visibility copies the state button's Checked value instead of flipping it, so the bar and
    /// button cannot drift apart. The cast throws if the tool is not a StateButtonTool.
    /// </summary>
    private void ToggleStatusBar() {
      Infragistics.Win.UltraWinToolbars.StateButtonTool t =
        (Infragistics.Win.UltraWinToolbars.StateButtonTool)
          toolBarManager.Tools["viewStatusBar"];

      if (t.Checked) {
        StatusBar.Visible = true;
      } else {
        StatusBar.Visible = false;
      }
    }

    private void ToggleNavigationPane() {
      Infragistics.Win.UltraWinToolbars.StateButtonTool t =
        (Infragistics.Win.UltraWinToolbars.StateButtonTool)
          toolBarManager.Tools["viewNavigationPane"];

      if (t.Checked) {
        ExplorerBarMain.Visible = true;
      } else {
        ExplorerBarMain.Visible = false;
      }
    }

    /// <summary>
    /// Every toolbar tool click goes through this one handler, keyed by the tool's Key.
    /// </summary>
    private void toolBarManager_ToolClick(object sender,
      Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e) {

      HandleMenuClick(e.Tool.Key);
    }

    #endregion

    #region Employee Control Handling

    private void ProjectViewOption_ValueChanged(object sender, System.EventArgs e) {
      SetProjectView();
    }

    /// <summary>
    /// Only the first ProjectListControl in mainPanel is updated; if none is loaded, nothing
    /// happens. The option's value is passed as text.
    /// </summary>
    private void SetProjectView() {

      foreach (Control c in mainPanel.Controls) {
        if (c is ProjectListControl) {
          ProjectListControl ctl = (ProjectListControl)c;
          ctl.ChangeView(ProjectViewOption.Value.ToString());
          break;
        }
      }
    }

    private void ClientViewOption_ValueChanged(object sender, System.EventArgs e) {
      SetClientView();
    }

    private void SetClientView() {

      foreach (Control c in mainPanel.Controls) {
        if (c is ClientListControl) {
          ClientListControl ctl = (ClientListControl)c;
          ctl.ChangeView(ClientViewOption.Value.ToString());
          break;
        }
      }
    }

    private void EmployeeViewOption_ValueChanged(object sender, System.EventArgs e) {
      SetResourceView();
    }

    private void SetResourceView() {

      foreach (Control c in mainPanel.Controls) {
        if (c is ResourceListControl) {
          ResourceListControl ctl = (ResourceListControl)c;
          ctl.ChangeView(EmployeeViewOption.Value.ToString());
          break;
        }
      }
    }

    /// <summary>
    /// An empty message leaves the previous status text in place. The progress panel is shown on
    /// the first event and hidden again by ResetStatusBar. Refresh repaints the bar immediately
    /// rather than waiting for the next paint message.
    /// </summary>
    private void ScheduleDatabase_DatabaseProgress(object sender,
      EltaRiaDatabase.EltaRiaDatabaseEventArgs e) {

      if (e.Message != String.Empty) {
        this.StatusBar.Panels[0].Text = String.Format("{0}", e.Message);
      }

      if (!this.StatusBar.Panels[1].Visible) {
        this.StatusBar.Panels[1].Visible = true;
      }

      this.StatusBar.Panels[1].ProgressBarInfo.Value = e.Progress;
      this.StatusBar.Refresh();
    }

    /// <summary>
    /// Restores the idle state after progress events: "Ready" text and the progress panel hidden.
    /// </summary>
    private void ResetStatusBar() {
      this.StatusBar.Panels[0].Text = "Ready";
      this.StatusBar.Panels[1].Visible = false;
    }

    #endregion

    #region SchedulingControl

    /// <summary>
    /// Rewrites the selection for the chosen view first, then SetScheduleControlView pushes the
    /// result to the control. fromSchedule true forces Day, Month and Year to select their full
    /// span. False lets Day keep a multi-day selection, and makes Month and Year fall back to the
    /// Day rule. Week and WorkWeek ignore the flag.
    /// </summary>
    public void SetCalendarView(ScheduleView scheduleView, bool fromSchedule) {

      switch (scheduleView) {
        case ScheduleView.Day:
          this.SetDay(fromSchedule);
          break;
        case ScheduleView.Week:
          this.SetWeek();
          break;
        case ScheduleView.WorkWeek:
          this.SetWorkWeek();
          break;
        case ScheduleView.Month:
          this.SetMonth(fromSchedule);
          break;
        case ScheduleView.Year:
          this.SetYear(fromSchedule);
          break;
      }

      SetScheduleControlView();
    }

    private void SetDay(bool fromSchedule) {
      // The selection collapses to the active day only when exactly one day is selected or
      // fromSchedule is set. For example, a three-day drag with fromSchedule false is left as
      // three days.
      if ((mainCalendarInfo.SelectedDateRanges.SelectedDaysCount == 1) ||
        (fromSchedule)) {

        mainCalendarInfo.SelectedDateRanges.Clear();
        mainCalendarInfo.ActiveDay.Selected = true;
      }
    }

    private void SetWorkWeek() {

      // Walks the seven days from the active week's first date and selects only work days. If work
      // days are not contiguous, the selection splits into several ranges.
      mainCalendarInfo.SelectedDateRanges.Clear();

      DateTime firstDate = mainCalendarInfo.ActiveDay.Week.FirstDate;

      for (int i = 0; i <= 6; i++) {

        DateTime dateTimeIndex = firstDate.AddDays(i);

        Day day = mainCalendarInfo.GetDay(dateTimeIndex, true);
        if (day.DayOfWeek.IsWorkDay) {
          day.Selected = true;
        } else {
          day.Selected = false;
        }
      }
    }

    private void SetWeek() {

      mainCalendarInfo.SelectedDateRanges.Clear();
      DateTime dt = mainCalendarInfo.ActiveDay.Week.FirstDate;
      // The second argument is the number of days after the start, so 6 yields seven days;
      // SetMonth passes numberOfDays - 1 the same way.
      mainCalendarInfo.SelectedDateRanges.Add(dt, 6);
    }

    private void SetMonth(bool fromSchedule) {

      if (fromSchedule) {

        mainCalendarInfo.SelectedDateRanges.Clear();

        DateTime start;
        int numberOfDays = mainCalendarInfo.ActiveDay.Month.DaysInMonth;
        // Backs up to the 1st of the month. For an active day of the 17th, DayNumber is 17, so
        // AddDays(-16) lands on the 1st. A 30-day month then adds 29 more days, ending on the
        // 30th.
        start = mainCalendarInfo.ActiveDay.Date.AddDays(1 - mainCalendarInfo.ActiveDay.DayNumber);
        mainCalendarInfo.SelectedDateRanges.Add(start, numberOfDays - 1);

      } else {

        SetDay(false);
      }
    }

    private void SetYear(bool fromSchedule) {

      if (fromSchedule) {

        // Selects 1 January through 31 December of the active day's year. Unlike the other views,
        // no Clear precedes this Add.
        DateTime start = new DateTime(mainCalendarInfo.ActiveDay.Month.Year.YearNumber, 1, 1);
        DateTime end = new DateTime(mainCalendarInfo.ActiveDay.Month.Year.YearNumber, 12, 31);
        mainCalendarInfo.SelectedDateRanges.Add(start, end);
      } else {

        // Outside a schedule-driven change, Year behaves like Day with fromSchedule false.
        SetDay(false);
      }
    }

    /// <summary>
    /// Only the first SchedulingControl in mainPanel is updated. Each selected range is sent to
    /// both SetView and SetLastYearView. TopLabel is rewritten for every range, so with several
    /// ranges the last one shows. Comparing long date strings makes a single-day range show one
    /// date instead of "X - X".
    /// </summary>
    private void SetScheduleControlView() {
      foreach (Control c in mainPanel.Controls) {
        if (c is SchedulingControl) {
          SchedulingControl ctl = (SchedulingControl)c;
          foreach (DateRange dr in mainCalendarInfo.SelectedDateRanges) {
            ctl.SetView(dr.StartDate, dr.EndDate);
            ctl.SetLastYearView(dr.StartDate, dr.EndDate);
            string msg = string.Empty;
            if (dr.StartDate.ToLongDateString() ==
              dr.EndDate.ToLongDateString()) {

              msg = string.Format("  ({0})", dr.StartDate.ToLongDateString());
            } else {

              msg = string.Format("  ({0} - {1})",
                dr.StartDate.ToLongDateString(),
                dr.EndDate.ToLongDateString());
            }

            this.TopLabel.Text = ctl.ToString() + msg;
          }
          break;
        }
      }
    }

    #endregion

    #region Monthly Calendar Event Handling

    /// <summary>
    /// Clicking a day in the month view switches a Month or Year schedule to Day, since a clicked
    /// day cannot drive those views. Day, Week and WorkWeek are kept and rebuilt around the clicked
    /// day with fromSchedule false. The control is found by its Name, so a missing control gives
    /// null and nothing happens.
    /// </summary>
    private void scheduleMonthView_MouseUp(object sender,
      System.Windows.Forms.MouseEventArgs e) {

      Day day = scheduleMonthView.GetDayFromPoint(e.Location);
      if (day != null) {

        SchedulingControl ctl =
          (SchedulingControl)mainPanel.Controls["SchedulingControl"];

        if (ctl != null) {

          ScheduleView scheduleView = ctl.ScheduleView;
          if ((scheduleView == ScheduleView.Month) ||
            (scheduleView == ScheduleView.Year)) {

            scheduleView = ScheduleView.Day;
            ctl.ScheduleView = ScheduleView.Day;
          }

          SetCalendarView(scheduleView, false);
        }
      }
    }

    /// <summary>
    /// Moves the active day to the same day-of-month in the first visible month, clamped to that
    /// month's length. For example, the 31st scrolled into a 28-day month becomes the 28th.
    /// Activating the new range's first day makes it the ActiveDay that SetCalendarView builds
    /// from. Passing true then reselects whole months or years.
    /// </summary>
    private void scheduleMonthView_AfterMonthScroll(object sender, EventArgs e) {

      DateTime t = mainCalendarInfo.ActiveDay.Date;
      UltraMonthViewMulti m = (UltraMonthViewMulti)sender;

      int month = m.VisibleMonths[0].Month.MonthNumber;
      int year = m.VisibleMonths[0].Month.Year.YearNumber;
      int daysInMonth = m.VisibleMonths[0].Month.DaysInMonth;

      if (daysInMonth < t.Day) {
        t = new DateTime(year, month, daysInMonth);
      } else {
        t = new DateTime(year, month, t.Day);
      }

      mainCalendarInfo.SelectedDateRanges.Clear();
      DateRange dateRange = mainCalendarInfo.SelectedDateRanges.Add(t);
      dateRange.FirstDay.Activated = true;

      SchedulingControl ctl =
        (SchedulingControl)mainPanel.Controls["SchedulingControl"];

      if (ctl != null) {

        ScheduleView scheduleView = ctl.ScheduleView;
        SetCalendarView(scheduleView, true);
      }
    }

    #endregion

    #region Report Handling

    /// <summary>
    /// Any click on the report tree opens a new ReportParameterForm modally.
    /// </summary>
    private void reportTree_Click(object sender, EventArgs e) {

      ReportParameterForm r = new ReportParameterForm();
      r.ShowDialog();
    }

    /// <summary>
    /// A null rootNode marks the top-level call, which clears the tree first. Folder and file nodes
    /// are keyed by full path, which reportTree_AfterActivate later hands to the report control.
    /// Files are listed only inside subfolders of reportPath, never directly in it. Subfolders are
    /// added before a folder's files. Replace strips ".rdlc" wherever it appears in the name; other
    /// extensions stay visible.
    /// </summary>
    private void PopulateReportTree(string reportPath,
      UltraTreeNode rootNode) {

      if (rootNode == null) {
        reportTree.Nodes.Clear();
      }

      DirectoryInfo reportDi = new DirectoryInfo(reportPath);

      if (reportDi.Exists) {

        foreach (DirectoryInfo subDi in reportDi.GetDirectories()) {

          UltraTreeNode node =
            new UltraTreeNode(subDi.FullName, subDi.Name);

          node.Override.NodeAppearance.Image =
            mainImageList.Images[14];

          node.Override.ExpandedNodeAppearance.Image =
            mainImageList.Images[15];

          if (rootNode == null) {
            reportTree.Nodes.Add(node);
          } else {
            rootNode.Nodes.Add(node);
          }

          if (subDi.GetDirectories().Length != 0) {
            this.PopulateReportTree(subDi.FullName, node);
          }

          foreach (FileInfo fileInfo in subDi.GetFiles()) {

            UltraTreeNode fileNode =
              new UltraTreeNode(fileInfo.FullName, fileInfo.Name.Replace(".rdlc", string.Empty));

            fileNode.Override.NodeAppearance.Image =
              mainImageList.Images[13];

            node.Nodes.Add(fileNode);
          }
        }
      }
    }

    /// <summary>
    /// ShowReportsWinPart runs first so a control named ReportControl is in mainPanel before the
    /// lookup. The node's Key (a file or folder path) and Text are passed through unchanged.
    /// </summary>
    private void reportTree_AfterActivate(object sender,
      NodeEventArgs e) {

      ShowReportsWinPart();

      ReportControl r =
        (ReportControl)mainPanel.Controls["ReportControl"];

      r.InitializeReport(e.TreeNode.Key, e.TreeNode.Text);
    }

    #endregion

    #region Client Handling

    /// <summary>
    /// Relies on a control named ClientListControl already being in mainPanel; the node's Key is
    /// what selects the list.
    /// </summary>
    private void ClientTree_AfterActivate(object sender,
      NodeEventArgs e) {

      ClientListControl c =
        (ClientListControl)mainPanel.Controls["ClientListControl"];

      c.DisplayList(e.TreeNode.Key);
    }

    #endregion

    #region Unscheduled Projects Navigation

    /// <summary>
    /// Groups projects under month-year text from the "y" format of StartDate. groupNode changes
    /// only when a new group is created, so projects must arrive ordered by month; otherwise a
    /// project joins the most recently created group. Project nodes are keyed by Id, which lets the
    /// handlers below tell them from group nodes with int.TryParse.
    /// </summary>
    private void PopulateUnscheduledProjectTree() {
      this.unscheduledProjectTree.Nodes.Clear();
      ProjectList projectList =
        ProjectList.GetProjectListByStatus(ProjectStatus.Unscheduled);

      UltraTreeNode groupNode = null;

      foreach (ProjectInfo projectInfo in projectList) {

        if (!this.unscheduledProjectTree.Nodes.Exists(
          projectInfo.StartDate.Date.ToString("y"))) {

          groupNode = this.unscheduledProjectTree.Nodes.Add(
            projectInfo.StartDate.Date.ToString("y"),
            projectInfo.StartDate.Date.ToString("y"));
        }

        UltraTreeNode projectNode = groupNode.Nodes.Add(
          projectInfo.Id.ToString(),
          string.Format("{0} ({1})", projectInfo.Name,
          projectInfo.StartDate));

        projectNode.Override.NodeAppearance.Image = mainImageList.Images[16];
      }
    }

    /// <summary>
    /// Does nothing without edit rights or a selection, and does nothing on group nodes, whose keys
    /// do not parse as integers. After the editor returns, the group is looked up again by key
    /// rather than through the held node. If it still exists, it is expanded and its first project
    /// is selected and activated.
    /// </summary>
    private void unscheduledProjectTree_DoubleClick(object sender,
      EventArgs e) {

      if (!Project.CanEditObject()) return;

      if (unscheduledProjectTree.SelectedNodes.Count == 0) return;
      UltraTreeNode projectNode = unscheduledProjectTree.SelectedNodes[0];

      int id = 0;

      if (int.TryParse(projectNode.Key, out id)) {

        UltraTreeNode projectGroupNode = projectNode.Parent;
        this.ShowEditProject(Convert.ToInt32(projectNode.Key));
        bool groupExists = unscheduledProjectTree.Nodes.Exists(projectGroupNode.Key);

        if (groupExists) {
          unscheduledProjectTree.Nodes[projectGroupNode.Key].ExpandAll();
          if (projectGroupNode.HasNodes) {
            unscheduledProjectTree.Nodes[projectGroupNode.Key].Nodes[0].Selected = true;
            unscheduledProjectTree.ActiveNode = unscheduledProjectTree.Nodes[projectGroupNode.Key].Nodes[0];
          }
        }
      }
    }

    #endregion

    #region Project Control Handling

    /// <summary>
    /// Both binding sources are refetched on every call: the project type list first, then the
    /// project with the given id.
    /// </summary>
    public void SelectProject(int projectId) {

      this.projectTypeBindingSource.DataSource = ProjectTypeList.GetList();
      this.projectBindingSource.DataSource = Project.GetProject(projectId);
    }

    #endregion

    #region Application Utilities

    /// <summary>
    /// The suggested file name is the practice name, an underscore, then fileName. The grid is
    /// exported only if the user confirms the save dialog.
    /// </summary>
    public void ExportGridToExcel(Infragistics.Win.UltraWinGrid.UltraGrid grid, string fileName) {

      exportToExcelFileDialog.FileName =
        EltaRia.BusinessLayer.Practice.GetPractice().PracticeName + "_" + fileName;

      // set the filename
      if (this.exportToExcelFileDialog.ShowDialog() == DialogResult.OK) {
        // export to excel
        gridExcelExporter.Export(grid, exportToExcelFileDialog.FileName);
      }
    }

    #endregion

    #region Login/Logout

    /// <summary>
    /// Logs in a user using the application logon dialogs.
    /// </summary>
    /// <returns><see langword="true" /> if the user is logged in.</returns>
    private bool DoLogin() {

      // Clears any existing principal so a failed attempt cannot leave the previous user signed
      // in. Then tries the current Windows account before falling back to the login form.
      EltaRiaPrincipal.Logout();

      if (LoginWindows()) return true;

      return FormsLogin();
    }

    /// <summary>
    /// Unlike DoLogin, this skips Windows login and goes straight to the form.
    /// </summary>
    private bool Logout() {

      EltaRiaPrincipal.Logout();
      return FormsLogin();
    }

    /// <summary>
    /// An OK with a principal that is still not authenticated starts over through DoLogin, which
    /// logs out and tries Windows login again before showing a fresh form, and returns what that
    /// retry yields.
    /// </summary>
    private bool FormsLogin() {

      LoginForm frm = new LoginForm();

      if (frm.ShowDialog(this) == DialogResult.OK) {

        System.Security.Principal.IPrincipal user = Csla.ApplicationContext.User;
        if (user.Identity.IsAuthenticated) {
          return true;
        } else {
          return DoLogin();
        }
      }

      // Cancelling or closing the login form returns false with no principal set.
      return false;
    }

    private bool LoginWindows() {

      bool result = false;

      // The ApplicationBusy scope covers only the credential check and ends before the result is
      // returned.
      using (new ApplicationBusy("Verifying credentials...")) {
        result = EltaRiaPrincipal.LoginWindows(
          System.Security.Principal.WindowsIdentity.GetCurrent().Name);
      }

      return result;
    }

    #endregion

    /// <summary>
    /// Calls CloseControl on every list control in mainPanel. Unlike the view setters, it does not
    /// stop at the first match.
    /// </summary>
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {

      foreach (Control c in mainPanel.Controls) {
        if (c is ClientListControl) ((ClientListControl)c).CloseControl();
        if (c is ProjectListControl) ((ProjectListControl)c).CloseControl();
        if (c is ResourceListControl) ((ResourceListControl)c).CloseControl();
      }
    }

    #region Context Menu Handling

    /// <summary>
    /// A right-click selects the node under the cursor. The menu opens at that point only for
    /// project nodes, whose keys parse as integers. Without edit rights the click is ignored.
    /// </summary>
    private void unscheduledProjectTree_MouseDown(object sender,
      System.Windows.Forms.MouseEventArgs e) {

      if (!Project.CanEditObject()) return;

      if (e.Button == System.Windows.Forms.MouseButtons.Right) {

        System.Drawing.Point pt = new System.Drawing.Point(e.X, e.Y);
        UltraTreeNode node = null;
        node = unscheduledProjectTree.GetNodeFromPoint(pt);

        if (node == null) return;
        node.Selected = true;

        int id = 0;
        if (int.TryParse(this.unscheduledProjectTree.SelectedNodes[0].Key, out id)) {
          this.contextMenu.Show(this.unscheduledProjectTree, pt);
        }
      }
    }

    /// <summary>
    /// Edits the first selected node. The menu is shown only for project nodes, so its key parses.
    /// </summary>
    private void editProjectMenu_Click(object sender, EventArgs e) {

      if (!Project.CanEditObject()) return;

      if (this.unscheduledProjectTree.SelectedNodes.Count != 0) {
        this.ShowEditProject(
            Convert.ToInt32(this.unscheduledProjectTree.SelectedNodes[0].Key));
      }
    }

    /// <summary>
    /// Schedules the selected project for today. ResourceStart and ResourceEnd are read as minutes
    /// after midnight, so 480 would give 08:00. The first argument is passed as 0.
    /// </summary>
    private void scheduleProjectMenu_Click(object sender, EventArgs e) {

      if (!Project.CanEditObject()) return;

      if (this.unscheduledProjectTree.SelectedNodes.Count != 0) {
        this.ShowMainProjectSchedule(0,
          Convert.ToInt32(this.unscheduledProjectTree.SelectedNodes[0].Key),
          DateTime.Today.AddMinutes(_practice.ResourceStart),
          DateTime.Today.AddMinutes(_practice.ResourceEnd));
      }
    }

    #endregion
  }
}
