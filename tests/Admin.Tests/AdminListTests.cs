using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EltaRia.BusinessLayer;
using EltaRia.BusinessLayer.Admin;
using EltaRia.BusinessLayer.Admin.Security;
using EltaRia.BusinessLayer.EmailTemplates;
using EltaRia.BusinessLayer.Security;
using EltaRia.WindowsUI;
using Infragistics.Win.UltraWinGrid;
using Csla;
using Xunit;

namespace AdminTests
{
    /// <summary>
    /// Creates the practice database that the test config names through EltaRiaDatabase, after
    /// dropping the one a previous run left.
    /// </summary>
    public class AdminDatabaseFixture
    {
        public AdminDatabaseFixture()
        {
            SqlConnectionStringBuilder practice = new SqlConnectionStringBuilder(Database.SWConnection);
            string master = EltaRiaDatabase.BuildConnectionString(practice.DataSource, practice.InitialCatalog,
                practice.UserID, practice.Password, false, true);
            if (DatabaseList.GetDatabaseList(master).Any(d => string.Equals(d.Name, practice.InitialCatalog, StringComparison.OrdinalIgnoreCase)))
            {
                using (SqlConnection cn = new SqlConnection(master))
                using (SqlCommand cm = new SqlCommand("DROP DATABASE [" + practice.InitialCatalog + "]", cn))
                {
                    cn.Open();
                    cm.ExecuteNonQuery();
                }
            }
            new EltaRiaDatabase().CreateDatabase(Database.SWConnection);
        }
    }

    [CollectionDefinition("Admin database")]
    public class AdminDatabaseCollection : ICollectionFixture<AdminDatabaseFixture> { }

    /// <summary>
    /// The admin lists as their forms join them: rows added through the bound list's AddNew, edited,
    /// removed by id, and the list saved through a clone, then fetched again.
    /// </summary>
    [Collection("Admin database")]
    public class AdminListTests
    {
        public AdminListTests(AdminDatabaseFixture fixture)
        {
            // The seeded administrator, logged in as MainForm does for the Windows account.
            Assert.True(EltaRiaPrincipal.LoginWindows("admin"));
        }

        /// <summary>
        /// Adds two items, saves, renames the first and deletes the second, saves, and checks what a
        /// fresh fetch holds.
        /// </summary>
        private static void AddRenameDeleteSaveFetch<L, C>(Func<L> fetch, Action<C, string> setName, Func<C, string> name,
            Func<C, int> id, Action<L, int> remove)
            where L : BusinessListBase<L, C> where C : Csla.Core.IEditableBusinessObject
        {
            string tag = typeof(C).Name.Substring(0, 4);
            L list = fetch();
            setName((C)((IBindingList)list).AddNew(), tag + " one");
            setName((C)((IBindingList)list).AddNew(), tag + " two");
            list = list.Clone().Save();

            list = fetch();
            setName(list.Single(c => name(c) == tag + " one"), tag + " renamed");
            remove(list, id(list.Single(c => name(c) == tag + " two")));
            list.Clone().Save();

            string[] names = fetch().Select(name).ToArray();
            Assert.Contains(tag + " renamed", names);
            Assert.DoesNotContain(tag + " one", names);
            Assert.DoesNotContain(tag + " two", names);
        }

        [Fact]
        public void ProjectSubStatuses()
        {
            AddRenameDeleteSaveFetch<ProjectSubStatuses, ProjectSubStatus>(EltaRia.BusinessLayer.Admin.ProjectSubStatuses.GetProjectSubStatuses,
                (c, n) => c.Description = n, c => c.Description, c => c.Id, (l, i) => l.Remove(i));
        }

        [Fact]
        public void LeaveTypes()
        {
            AddRenameDeleteSaveFetch<LeaveTypes, LeaveType>(EltaRia.BusinessLayer.Admin.LeaveTypes.GetLeaveTypes,
                (c, n) => c.Description = n, c => c.Description, c => c.Id, (l, i) => l.Remove(i));
            // The renamed type's leave takes its new description.
            string[] leave = LeaveList.GetLeaveList().Cast<LeaveInfo>().Select(l => l.Name).ToArray();
            Assert.Contains("Leav renamed", leave);
            Assert.DoesNotContain("Leav one", leave);
        }

        [Fact]
        public void ResourcePositions()
        {
            AddRenameDeleteSaveFetch<ResourcePositions, ResourcePosition>(EltaRia.BusinessLayer.Admin.ResourcePositions.GetResourcePositions,
                (c, n) => c.Description = n, c => c.Description, c => c.Id, (l, i) => l.Remove(i));
        }

        [Fact]
        public void InvoiceTypes()
        {
            AddRenameDeleteSaveFetch<InvoiceTypes, InvoiceType>(EltaRia.BusinessLayer.Admin.InvoiceTypes.GetInvoiceTypes,
                (c, n) => c.Description = n, c => c.Description, c => c.Id, (l, i) => l.Remove(i));
        }

        [Fact]
        public void PublicHolidays()
        {
            AddRenameDeleteSaveFetch<PublicHolidays, PublicHoliday>(EltaRia.BusinessLayer.Admin.PublicHolidays.GetPublicHolidays,
                (c, n) => { c.Description = n; c.StartDate = "2026-12-25"; }, c => c.Description, c => c.Id, (l, i) => l.Remove(i));
        }

        [Fact]
        public void ClientGroups()
        {
            AddRenameDeleteSaveFetch<ClientGroups, ClientGroup>(EltaRia.BusinessLayer.Admin.ClientGroups.GetClientGroups,
                (c, n) => { c.Code = "G"; c.Name = n; }, c => c.Name, c => c.Id, (l, i) => l.Remove(i));
        }

        [Fact]
        public void Functions()
        {
            AddRenameDeleteSaveFetch<Functions, Function>(EltaRia.BusinessLayer.Admin.Security.Functions.GetFunctions,
                (c, n) => c.Description = n, c => c.Description, c => c.Id, (l, i) => l.Remove(i));
        }

        [Fact]
        public void Users()
        {
            AddRenameDeleteSaveFetch<Users, User>(EltaRia.BusinessLayer.Admin.Security.Users.GetUsers,
                (c, n) => c.Username = n, c => c.Username, c => c.Id, (l, i) => l.Remove(i));
        }

        [Fact]
        public void Roles()
        {
            AddRenameDeleteSaveFetch<Roles, Role>(EltaRia.BusinessLayer.Admin.Security.Roles.GetRoles,
                (c, n) => c.Description = n, c => c.Description, c => c.Id, (l, i) => l.Remove(i));
        }

        /// <summary>
        /// The template list form adds and edits through EmailTemplateEditForm (a clone saved) and
        /// deletes by id.
        /// </summary>
        [Fact]
        public void EmailTemplates()
        {
            EmailTemplate template = EmailTemplate.NewEmailTemplate();
            template.Description = "Reminder";
            template.GroupId = EmailTemplateGroupList.DefaultEmailTemplateGroup();
            template.Subject = "Your audit";
            template.Body = "<b>Dear client</b>";
            template = template.Clone().Save();

            EmailTemplate fetched = EmailTemplate.GetEmailTemplate(template.Id);
            Assert.Equal("<b>Dear client</b>", fetched.Body);
            fetched.Description = "Reminder letter";
            fetched.Clone().Save();
            Assert.Contains(EmailTemplateList.GetEmailTemplateList(1).Cast<EmailTemplateInfo>(), t => t.Description == "Reminder letter");

            EmailTemplate.DeleteEmailTemplate(template.Id);
            Assert.DoesNotContain(EmailTemplateList.GetEmailTemplateList().Cast<EmailTemplateInfo>(), t => t.Id == template.Id);
        }
    }

    /// <summary>The admin forms as a user works them: rows typed into their grids, then saved.</summary>
    [Collection("Admin database")]
    public class AdminFormTests
    {
        public AdminFormTests(AdminDatabaseFixture fixture)
        {
            Assert.True(EltaRiaPrincipal.LoginWindows("admin"));
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Types into a cell of the grid's view, then presses a key as the form hands it on.</summary>
        private static void TypeAndPress(DataGridView view, int row, string text, Keys key)
        {
            view.CurrentCell = view.Rows[row].Cells[0];
            // A click in the current cell of the focused grid has begun its edit already.
            Assert.True(view.IsCurrentCellInEditMode || view.BeginEdit(true));
            view.EditingControl.Text = text;
            typeof(DataGridView).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { key });
        }

        /// <summary>A key as the keyboard brings it: posted to the control and read by the form's loop.</summary>
        private static void Press(Control control, Keys key, int message = 0x0100)
        {
            Type msg = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
            typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic, null,
                new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                .Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, message), (IntPtr)key, IntPtr.Zero });
        }

        /// <summary>Letters typed: each one's key, then its character.</summary>
        private static void Type(Control control, string text)
        {
            foreach (char letter in text)
            {
                Press(control, (Keys)char.ToUpperInvariant(letter));
                Press(control, (Keys)letter, 0x0102);
            }
        }

        /// <summary>
        /// The admin form as its menu item shows it (MainForm.HandleMenuClick, modal); each tick of a timer, once the
        /// form is up, hands the form, its grid, the grid's view and the tick's number to step.
        /// </summary>
        private static void ShowFromMenu<TForm>(string menuItem, string gridName, Action<TForm, UltraGrid, DataGridView, int> step) where TForm : Form
        {
            int next = 0;
            using (MainForm main = new MainForm())
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    TForm form = Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible);
                    if (form == null) return;
                    UltraGrid grid = Find<UltraGrid>(form, gridName);
                    step(form, grid, grid.Controls.OfType<DataGridView>().Single(), next++);
                };
                timer.Start();
                typeof(MainForm).GetMethod("HandleMenuClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { menuItem });
            }
        }

        /// <summary>
        /// Two rows added with the form's Add button, a name typed in each, Enter and Tab to move on, Save:
        /// the form closes and the list read again holds both. (The form is left open when a step fails:
        /// Mono's view hangs as a half-failed edit is closed.)
        /// </summary>
        [Fact]
        public void LeaveTypesTypedInTheGridAreSaved()
        {
            LeaveTypeAdminForm form = new LeaveTypeAdminForm();
            form.Show();
            Button add = Find<Button>(form, "addButton");
            add.PerformClick();
            add.PerformClick();
            DataGridView view = Find<UltraGrid>(form, "leaveTypesGrid").Controls.OfType<DataGridView>().Single();
            int first = view.RowCount - 2;

            TypeAndPress(view, first, "Jury service", Keys.Enter);
            Assert.Equal(first + 1, view.CurrentCellAddress.Y);
            TypeAndPress(view, first + 1, "Study leave", Keys.Tab);
            Find<Button>(form, "saveButton").PerformClick();

            Assert.True(form.IsDisposed);
            string[] names = LeaveTypes.GetLeaveTypes().Cast<LeaveType>().Select(t => t.Description).ToArray();
            Assert.Contains("Jury service", names);
            Assert.Contains("Study leave", names);
        }

        /// <summary>
        /// Positions added one after another: Add, a name typed, Add again (the focus leaves the grid and
        /// its rows are rebuilt), a click in the new row and a name typed there, Save: both are saved,
        /// and no blank one beside them.
        /// </summary>
        [Fact]
        public void ResourcePositionsAddedOneAfterAnotherAreAllSaved()
        {
            ResourcePositionAdminForm form = new ResourcePositionAdminForm();
            form.Show();
            Button add = Find<Button>(form, "addButton");
            add.PerformClick();
            DataGridView view = Find<UltraGrid>(form, "resourcePositionsGrid").Controls.OfType<DataGridView>().Single();
            int first = view.RowCount - 1;
            view.CurrentCell = view.Rows[first].Cells[0];
            Assert.True(view.BeginEdit(true));
            view.EditingControl.Text = "Senior";
            add.Focus();
            add.PerformClick();

            System.Drawing.Rectangle cell = view.GetCellDisplayRectangle(0, first + 1, false);
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view,
                new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 5, cell.Y + 5, 0) });
            Assert.True(view.ContainsFocus);
            TypeAndPress(view, first + 1, "Partner", Keys.Tab);
            Find<Button>(form, "saveButton").PerformClick();

            Assert.True(form.IsDisposed);
            string[] names = ResourcePositions.GetResourcePositions().Select(p => p.Description).ToArray();
            Assert.Contains("Senior", names);
            Assert.Contains("Partner", names);
            Assert.DoesNotContain(names, string.IsNullOrEmpty);
        }

        /// <summary>
        /// A milestone added with the grid's add-new box, a name typed, a status picked by its text in
        /// the Project Status drop-down, Save: the milestone is saved with that status's id.
        /// </summary>
        [Fact]
        public void AMilestoneAddedInTheAddBoxIsSavedWithTheStatusPickedInItsDropDown()
        {
            ProjectMilestoneAdminForm form = new ProjectMilestoneAdminForm();
            form.Show();
            UltraGrid grid = Find<UltraGrid>(form, "projectMilestoneGrid");
            DataGridView view = grid.Controls.OfType<DataGridView>().Single();
            int rows = view.RowCount;
            Button add = grid.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single();
            Assert.Equal("Project Milestone", add.Text);
            add.PerformClick();
            Assert.Equal(rows + 1, view.RowCount);

            TypeAndPress(view, rows, "Sign-off", Keys.Tab);
            DataGridViewComboBoxColumn status = (DataGridViewComboBoxColumn)view.Columns[view.CurrentCellAddress.X];
            Assert.True(view.BeginEdit(true));
            Assert.Contains("Completed", status.Items.Cast<object>());
            // A message box (a value that could not be written, a save refused) is closed as it shows.
            using (Timer answer = new Timer { Interval = 100 })
            {
                answer.Tick += (sender, e) =>
                {
                    foreach (Form shown in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                        shown.Close();
                };
                answer.Start();
                view.CurrentCell.Value = "Completed";
                view.EndEdit();
                Find<Button>(form, "saveButton").PerformClick();
            }

            Assert.True(form.IsDisposed);
            int completed = EltaRia.BusinessLayer.ProjectStatusList.GetList().Single(s => s.Value == "Completed").Key;
            Assert.Equal(completed, ProjectMilestones.GetProjectMilestones().Single(m => m.Description == "Sign-off").ProjectStatusId);
        }

        /// <summary>
        /// Project Milestones as the menu opens it, the Scheduled row's Project Status list opened with F4: Down moves
        /// in the list, which stays open, and the row stays current; Return takes Completed into the cell and
        /// the row stays current.
        /// </summary>
        [Fact]
        public void DownInAnOpenStatusListMovesInTheListAndReturnTakesItsItem()
        {
            int scheduled = -1, rowAfterDown = -1, rowAfterReturn = -1;
            ComboBox list = null;
            bool openAfterF4 = false, openAfterDown = false, openAfterReturn = true;
            object cellAfterReturn = null;
            ShowFromMenu<ProjectMilestoneAdminForm>("adminProjectMilestones", "projectMilestoneGrid", (form, grid, view, step) =>
            {
                switch (step)
                {
                    case 2:
                        // F4 in the row's status cell: its edit begins and its list opens, as on .NET.
                        scheduled = grid.Rows.Cast<UltraGridRow>().Single(r => ((ProjectMilestone)r.ListObject).Description == "Scheduled").Index;
                        view.CurrentCell = view.Rows[scheduled].Cells.Cast<DataGridViewCell>().Single(c => c.OwningColumn.HeaderText == "Project Status");
                        Press(view, Keys.F4);
                        break;
                    case 3:
                        list = view.EditingControl as ComboBox;
                        openAfterF4 = list != null && list.DroppedDown;
                        Press(view, Keys.Down);
                        break;
                    case 4:
                        rowAfterDown = view.CurrentCellAddress.Y;
                        openAfterDown = list.DroppedDown;
                        Press(view, Keys.Return);
                        break;
                    case 5:
                        rowAfterReturn = view.CurrentCellAddress.Y;
                        openAfterReturn = list.DroppedDown;
                        cellAfterReturn = view.Rows[scheduled].Cells[view.CurrentCellAddress.X].FormattedValue;
                        form.Close();
                        break;
                }
            });

            Assert.True(openAfterF4);
            Assert.Equal(scheduled, rowAfterDown);
            Assert.True(openAfterDown);
            Assert.Equal(scheduled, rowAfterReturn);
            Assert.False(openAfterReturn);
            Assert.Equal("Completed", cellAfterReturn);
        }

        /// <summary>
        /// Project Milestones as the menu opens it, U typed in the Scheduled row's closed Project Status cell and
        /// Down pressed: as on .NET the key acts on the cell's item only, the row stays current, and Tab stores
        /// the item that the cell shows.
        /// </summary>
        [Fact]
        public void DownInATypedStatusCellStaysInTheRowAndStoresWhatTheCellShows()
        {
            int scheduled = -1, rowAfterDown = -1;
            string shown = null;
            int stored = -1;
            ShowFromMenu<ProjectMilestoneAdminForm>("adminProjectMilestones", "projectMilestoneGrid", (form, grid, view, step) =>
            {
                switch (step)
                {
                    case 2:
                        scheduled = grid.Rows.Cast<UltraGridRow>().Single(r => ((ProjectMilestone)r.ListObject).Description == "Scheduled").Index;
                        view.CurrentCell = view.Rows[scheduled].Cells.Cast<DataGridViewCell>().Single(c => c.OwningColumn.HeaderText == "Project Status");
                        Type(view, "U");
                        Press(view, Keys.Down);
                        break;
                    case 3:
                        rowAfterDown = view.CurrentCellAddress.Y;
                        shown = view.EditingControl == null ? null : view.EditingControl.Text;
                        Press(view, Keys.Tab);
                        break;
                    case 4:
                        stored = ((ProjectMilestone)grid.Rows[scheduled].ListObject).ProjectStatusId;
                        form.Close();
                        break;
                }
            });

            Assert.Equal(scheduled, rowAfterDown);
            Assert.Equal(EltaRia.BusinessLayer.ProjectStatusList.GetList().Single(s => s.Value == shown).Key, stored);
        }

        /// <summary>
        /// E-mail Templates as the menu opens it with no template: the focus starts in the empty grid, and Tab
        /// takes it on to the Add button, as on .NET.
        /// </summary>
        [Fact]
        public void TabLeavesAnEmptyGrid()
        {
            int rows = -1;
            bool startsInGrid = false;
            string focusedAfterTab = null;
            ShowFromMenu<EmailTemplateListForm>("adminEmailTemplates", "emailTemplateGrid", (form, grid, view, step) =>
            {
                switch (step)
                {
                    case 2:
                        rows = view.RowCount;
                        startsInGrid = view.Focused;
                        Press(view, Keys.Tab);
                        break;
                    case 3:
                        focusedAfterTab = form.ActiveControl.Name;
                        form.Close();
                        break;
                }
            });

            Assert.Equal(0, rows);
            Assert.True(startsInGrid);
            Assert.Equal("addButton", focusedAfterTab);
        }

        /// <summary>
        /// Project Types as the menu opens it: Blue typed in a type's Bar Fore Color cell (a colour picker column),
        /// Tab and Save: the type is stored with a blue bar fore colour.
        /// </summary>
        [Fact]
        public void AColourTypedInBarForeColorIsSaved()
        {
            ProjectTypes types = ProjectTypes.GetProjectTypes();
            ((ProjectType)((IBindingList)types).AddNew()).Description = "Coloured";
            types.Clone().Save();
            ShowFromMenu<ProjectTypeAdminForm>("adminProjectTypes", "projectTypeGrid", (form, grid, view, step) =>
            {
                switch (step)
                {
                    case 2:
                        view.CurrentCell = view.Rows[grid.Rows.Cast<UltraGridRow>().Single(r => ((ProjectType)r.ListObject).Description == "Coloured").Index]
                            .Cells.Cast<DataGridViewCell>().Single(c => c.OwningColumn.HeaderText == "Bar Fore Color");
                        Type(view, "Blue");
                        Press(view, Keys.Tab);
                        break;
                    case 3:
                        Find<Button>(form, "saveButton").PerformClick();
                        if (!form.IsDisposed) form.Close();
                        break;
                }
            });

            Assert.Equal(System.Drawing.Color.Blue.ToArgb(), ProjectTypes.GetProjectTypes().Cast<ProjectType>().Single(t => t.Description == "Coloured").StyleForeColor.ToArgb());
        }

        /// <summary>
        /// A milestone that a project is at, deleted in the form and saved: the form warns, stays open
        /// and keeps it; an unused one deleted then is saved.
        /// </summary>
        [Fact]
        public void AMilestoneInUseIsNotDeleted()
        {
            ProjectMilestones milestones = ProjectMilestones.GetProjectMilestones();
            foreach (string name in new[] { "Fieldwork", "Spare" })
            {
                ProjectMilestone added = (ProjectMilestone)((IBindingList)milestones).AddNew();
                added.Description = name;
                added.ProjectStatusId = 1;
            }
            milestones = milestones.Clone().Save();
            ProjectTypes types = ProjectTypes.GetProjectTypes();
            ((ProjectType)((IBindingList)types).AddNew()).Description = "Audit";
            types = types.Clone().Save();
            Project project = AdminRuleTests.NewProject("200", types.Cast<ProjectType>().Single(t => t.Description == "Audit").Id, 0);
            project.MilestoneId = milestones.Single(m => m.Description == "Fieldwork").Id;
            project.Save();

            ProjectMilestoneAdminForm form = new ProjectMilestoneAdminForm();
            form.Show();
            UltraGrid grid = Find<UltraGrid>(form, "projectMilestoneGrid");
            ToolStripMenuItem delete = (ToolStripMenuItem)typeof(ProjectMilestoneAdminForm).GetField("deleteMenu",
                BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            int warnings = 0;
            using (Timer answer = new Timer { Interval = 100 })
            {
                answer.Tick += (sender, e) =>
                {
                    foreach (Form shown in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                    {
                        warnings++;
                        shown.Close();
                    }
                };
                answer.Start();
                foreach (string name in new[] { "Fieldwork", "Spare" })
                {
                    grid.Selected.Rows.Clear();
                    grid.Rows.Cast<UltraGridRow>().Single(r => ((ProjectMilestone)r.ListObject).Description == name).Selected = true;
                    delete.PerformClick();
                    Find<Button>(form, "saveButton").PerformClick();
                    Assert.Equal(name == "Spare", form.IsDisposed);
                }
            }

            Assert.Equal(1, warnings);
            string[] names = ProjectMilestones.GetProjectMilestones().Select(m => m.Description).ToArray();
            Assert.Contains("Fieldwork", names);
            Assert.DoesNotContain("Spare", names);
        }

        /// <summary>
        /// Add, then typing at once, as with the grid's add-new box: the new row is the current and the
        /// one selected row of the focused grid, takes what is typed, and is saved.
        /// </summary>
        [Fact]
        public void WhatIsTypedAfterAddGoesIntoTheNewRow()
        {
            InvoiceTypeAdminForm form = new InvoiceTypeAdminForm();
            form.Show();
            Button add = Find<Button>(form, "addButton");
            add.Focus();
            add.PerformClick();
            UltraGrid grid = Find<UltraGrid>(form, "invoiceTypesGrid");
            DataGridView view = grid.Controls.OfType<DataGridView>().Single();
            Assert.True(view.ContainsFocus);
            Assert.Equal(view.RowCount - 1, view.CurrentCellAddress.Y);
            Assert.Equal(new[] { grid.ActiveRow }, grid.Selected.Rows.Cast<UltraGridRow>());
            Assert.True(view.BeginEdit(true));
            view.EditingControl.Text = "Interim";
            view.EndEdit();
            Find<Button>(form, "saveButton").PerformClick();

            Assert.True(form.IsDisposed);
            Assert.Contains(InvoiceTypes.GetInvoiceTypes().Cast<InvoiceType>(), t => t.Description == "Interim");
        }

        /// <summary>
        /// The resource form's "..." beside Position: a position added in the admin form and saved is
        /// offered in the form's Position combo.
        /// </summary>
        [Fact]
        public void APositionAddedFromTheResourceFormIsOfferedInIt()
        {
            using (ResourceEditForm form = new ResourceEditForm(Resource.NewResource()))
            using (Timer answer = new Timer { Interval = 100 })
            {
                answer.Tick += (sender, e) =>
                {
                    ResourcePositionAdminForm admin = Application.OpenForms.OfType<ResourcePositionAdminForm>().FirstOrDefault(f => f.Modal);
                    if (admin == null) return;
                    answer.Stop();
                    ((ResourcePosition)((BindingSource)typeof(ResourcePositionAdminForm).GetField("resourcePositionsBindingSource",
                        BindingFlags.NonPublic | BindingFlags.Instance).GetValue(admin)).AddNew()).Description = "Manager";
                    Find<Button>(admin, "saveButton").PerformClick();
                };
                answer.Start();
                form.Show();
                Find<Button>(form, "newPositionButton").PerformClick();
                BindingSource positions = (BindingSource)typeof(ResourceEditForm).GetField("resourcePositionBindingSource",
                    BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.Contains("Manager", positions.List.Cast<ResourcePositionList.NameValuePair>().Select(p => p.Value));
            }
        }

        /// <summary>
        /// A leave type added and deleted again before Save (never stored) is dropped, and the rest
        /// is saved.
        /// </summary>
        [Fact]
        public void ALeaveTypeAddedThenDeletedBeforeSaveIsDropped()
        {
            LeaveTypeAdminForm form = new LeaveTypeAdminForm();
            form.Show();
            BindingSource types = (BindingSource)typeof(LeaveTypeAdminForm).GetField("leaveTypesBindingSource",
                BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            ((LeaveType)types.AddNew()).Description = "Maternity";
            ((LeaveType)types.AddNew()).Description = "Mistake";
            UltraGrid grid = Find<UltraGrid>(form, "leaveTypesGrid");
            grid.Selected.Rows.Clear();
            grid.Rows.Cast<UltraGridRow>().Single(r => ((LeaveType)r.ListObject).Description == "Mistake").Selected = true;
            Find<Button>(form, "deleteButton").PerformClick();
            using (Timer answer = new Timer { Interval = 100 })
            {
                answer.Tick += (sender, e) =>
                {
                    foreach (Form shown in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                        shown.Close();
                };
                answer.Start();
                Find<Button>(form, "saveButton").PerformClick();
            }

            Assert.True(form.IsDisposed);
            string[] names = LeaveTypes.GetLeaveTypes().Cast<LeaveType>().Select(t => t.Description).ToArray();
            Assert.Contains("Maternity", names);
            Assert.DoesNotContain("Mistake", names);
        }

        /// <summary>
        /// A user whose role may only view resource positions gets their form with Add, Delete and Save
        /// off, and a grid that takes no typing.
        /// </summary>
        [Fact]
        public void AViewOnlyRoleGetsTheResourcePositionsReadOnly()
        {
            ResourcePositions positions = ResourcePositions.GetResourcePositions();
            ((ResourcePosition)((IBindingList)positions).AddNew()).Description = "Auditor";
            positions.Clone().Save();
            Role role = AdminRuleTests.SavedRoleWith("Viewer", "View Resource Positions");
            Users users = Users.GetUsers();
            ((User)((IBindingList)users).AddNew()).Username = "viewer";
            users = users.Clone().Save();
            User user = User.GetUser(users.Single(u => u.Username == "viewer").Id);
            user.Password = "secret";
            user.ConfirmPassword = "secret";
            user.Roles.Assign(role.Id);
            user.Save();
            Assert.True(EltaRiaPrincipal.Login("viewer", "secret"));

            ResourcePositionAdminForm form = new ResourcePositionAdminForm();
            form.Show();
            Assert.False(Find<Button>(form, "addButton").Enabled);
            Assert.False(Find<Button>(form, "deleteButton").Enabled);
            Assert.False(Find<Button>(form, "saveButton").Enabled);
            DataGridView view = Find<UltraGrid>(form, "resourcePositionsGrid").Controls.OfType<DataGridView>().Single();
            view.CurrentCell = view.Rows[0].Cells[0];
            Assert.False(view.BeginEdit(true));
            form.Dispose();
        }
    }

    /// <summary>The rules the admin forms rest on.</summary>
    [Collection("Admin database")]
    public class AdminRuleTests
    {
        public AdminRuleTests(AdminDatabaseFixture fixture)
        {
            Assert.True(EltaRiaPrincipal.LoginWindows("admin"));
        }

        /// <summary>A new role with one function, saved.</summary>
        internal static Role SavedRoleWith(string description, string function)
        {
            Roles roles = Roles.GetRoles();
            ((Role)((IBindingList)roles).AddNew()).Description = description;
            roles = roles.Clone().Save();
            Role role = Role.GetRole(roles.Single(r => r.Description == description).Id);
            role.Functions.Assign(Function.GetFunction(function).Id);
            return role.Save();
        }

        /// <summary>A new user given the role before its first save (password "secret"), logged in.</summary>
        internal static void LogInAsNewUserWith(string username, Role role)
        {
            User user = User.NewUser();
            user.Username = username;
            user.Password = "secret";
            user.ConfirmPassword = "secret";
            user.Roles.Assign(role.Id);
            user.Save();
            Assert.True(EltaRiaPrincipal.Login(username, "secret"));
        }

        private static int SqlErrorNumber(Action save)
        {
            DataPortalException e = Assert.Throws<DataPortalException>(save);
            SqlException sql = Assert.IsType<SqlException>(e.GetBaseException());
            return sql.Number;
        }

        [Fact]
        public void DuplicateUserAndFunctionNamesAreRefused()
        {
            Users users = Users.GetUsers();
            ((User)((IBindingList)users).AddNew()).Username = "admin";
            Assert.Equal(2627, SqlErrorNumber(() => users.Clone().Save()));

            Functions functions = Functions.GetFunctions();
            ((Function)((IBindingList)functions).AddNew()).Description = "Import Data";
            Assert.Equal(2627, SqlErrorNumber(() => functions.Clone().Save()));
        }

        /// <summary>
        /// A project of the given type, not yet saved, for a new client in the given group and a new
        /// in-charge resource, all coded by code.
        /// </summary>
        internal static Project NewProject(string code, int typeId, int clientGroupId)
        {
            Client client = Client.NewClient();
            client.Code = "C" + code;
            client.Name = code + " Ltd";
            client.Email = code + "@example.com";
            client.ClientGroupId = clientGroupId;
            client = client.Save();

            Resource resource = Resource.NewResource();
            resource.Code = "R" + code;
            resource.FirstName = "Ann";
            resource.LastName = "Lee";
            resource = resource.Save();

            Project project = Project.NewProject();
            project.ClientId = client.Id;
            project.InChargeId = resource.Id;
            project.TypeId = typeId;
            project.Name = code + " project";
            return project;
        }

        /// <summary>
        /// The forms show their "still in use" message on SQL error 547: a project type that a project
        /// uses, and a client group that a client belongs to.
        /// </summary>
        [Fact]
        public void DeleteOfAnItemInUseIsRefused()
        {
            ProjectTypes types = ProjectTypes.GetProjectTypes();
            ((ProjectType)((IBindingList)types).AddNew()).Description = "Review";
            types = types.Clone().Save();
            int typeId = types.Cast<ProjectType>().Single(t => t.Description == "Review").Id;

            ClientGroups groups = ClientGroups.GetClientGroups();
            ClientGroup group = (ClientGroup)((IBindingList)groups).AddNew();
            group.Code = "GRP";
            group.Name = "In use";
            groups = groups.Clone().Save();
            int groupId = groups.Single(g => g.Name == "In use").Id;

            NewProject("100", typeId, groupId).Save();

            types = ProjectTypes.GetProjectTypes();
            types.Remove(typeId);
            Assert.Equal(547, SqlErrorNumber(() => types.Clone().Save()));
            Assert.Contains(ProjectTypes.GetProjectTypes().Cast<ProjectType>(), t => t.Id == typeId);

            groups = ClientGroups.GetClientGroups();
            groups.Remove(groupId);
            Assert.Equal(547, SqlErrorNumber(() => groups.Clone().Save()));
        }

        /// <summary>
        /// A role given functions in SecurityRoleControl, and a user given that role in
        /// SecurityUserControl, grant the user those functions from the next login.
        /// </summary>
        [Fact]
        public void ARolesFunctionsGrantAccessAfterTheNextLogin()
        {
            Role role = AdminRuleTests.SavedRoleWith("Clerk", "View Client Groups");

            Users users = Users.GetUsers();
            ((User)((IBindingList)users).AddNew()).Username = "clerk";
            users = users.Clone().Save();
            User user = User.GetUser(users.Single(u => u.Username == "clerk").Id);
            user.Password = "secret";
            user.ConfirmPassword = "secret";
            user.Save();

            Assert.True(EltaRiaPrincipal.Login("clerk", "secret"));
            Assert.False(ClientGroups.CanGetObject());

            Assert.True(EltaRiaPrincipal.LoginWindows("admin"));
            user = User.GetUser(user.Id);
            user.Roles.Assign(role.Id);
            user.Save();

            Assert.True(EltaRiaPrincipal.Login("clerk", "secret"));
            Assert.True(ClientGroups.CanGetObject());
            Assert.False(ClientGroups.CanAddObject());
            Assert.False(EltaRia.BusinessLayer.Admin.Security.Users.CanGetObject());
        }

        /// <summary>
        /// A user whose role holds no security rights may not give a function to a role, nor add one.
        /// </summary>
        [Fact]
        public void FunctionsAreChangedOnlyWithTheSecurityRoleRights()
        {
            Role role = AdminRuleTests.SavedRoleWith("Planner", "View Projects");
            AdminRuleTests.LogInAsNewUserWith("planner", role);

            Function function = Function.GetFunction("Import Data");
            function.Roles.Assign(role.Id);
            Assert.Throws<System.Security.SecurityException>(() => function.Save());
            Assert.Throws<System.Security.SecurityException>(() => ((IBindingList)Functions.GetFunctions()).AddNew());
            Assert.False(Function.GetFunction("Import Data").Roles.Cast<FunctionRole>().Any(r => r.RoleDescription == "Planner"));
        }

        /// <summary>
        /// A new user given a role before its first save holds it from the first login; a role that may
        /// add resource positions but not delete them has a removal refused on save.
        /// </summary>
        [Fact]
        public void ANewUsersRoleIsSavedAndARemovalNeedsTheDeleteRight()
        {
            ResourcePositions positions = ResourcePositions.GetResourcePositions();
            ((ResourcePosition)((IBindingList)positions).AddNew()).Description = "Junior";
            positions.Clone().Save();
            Role role = AdminRuleTests.SavedRoleWith("Adder", "Add Resource Positions");
            AdminRuleTests.LogInAsNewUserWith("adder", role);

            Assert.True(ResourcePositions.CanEditObject());
            positions = ResourcePositions.GetResourcePositions();
            positions.Remove(positions.Single(p => p.Description == "Junior").Id);
            Assert.Throws<System.Security.SecurityException>(() => positions.Clone().Save());
            Assert.Contains(ResourcePositions.GetResourcePositions(), p => p.Description == "Junior");
        }
    }
}
