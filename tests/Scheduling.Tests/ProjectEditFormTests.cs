/*
 * Each test opens a saved project in ProjectEditForm and drives it through its private controls
 * and fields, looked up with Private. Any modal form that a click opens is answered by a Dialogs
 * instance whose steps are queued before the click, so each PerformClick or double click returns
 * only after that dialog has closed. Assertions then check three things: the form's own state, the
 * dialog types and message-box texts that Dialogs recorded, and, in the scheduling tests, the
 * project loaded again after the form is disposed.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EltaRia.BusinessLayer;
using EltaRia.BusinessLayer.Admin;
using EltaRia.BusinessLayer.Security;
using EltaRia.WindowsUI;
using Infragistics.Win.UltraWinGrid;
using Xunit;
using static Scheduling.Tests.SchedulingTests;

namespace Scheduling.Tests
{
    /// <summary>
    /// A saved project opened in ProjectEditForm as the project list opens it, its resources added
    /// with the Add button and edited by a double click on their row, as the user does.
    /// </summary>
    public class ProjectEditFormTests : IClassFixture<ScheduleFixture>
    {
        /// <summary>
        /// xUnit creates one fixture for the whole class and hands it to every test, so a test that
        /// books or changes data makes its own resources and projects rather than alter the
        /// fixture's shared ones.
        /// </summary>
        private readonly ScheduleFixture _fixture;

        public ProjectEditFormTests(ScheduleFixture fixture)
        {
            _fixture = fixture;
            // xUnit constructs the class anew for each test, so the login runs before every test;
            // asserting it makes a failed login fail here rather than somewhere inside the form's
            // code.
            Assert.True(EltaRiaPrincipal.LoginWindows("admin"));
        }

        private static ProjectEditForm Open(Project project)
        {
            // Show is not modal, so the test keeps control; DoEvents lets the form's load and
            // binding work run before any control is read.
            ProjectEditForm form = new ProjectEditForm(Project.GetProject(project.Id));
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static void ShowResourcesTab(ProjectEditForm form)
        {
            // The page is selected through the tab control, and DoEvents lets its handlers run
            // before the page's grid is read.
            Private<TabControl>(form, "projectEditTabControl").SelectedTab = Private<TabPage>(form, "resourcesTab");
            Application.DoEvents();
        }

        /// <summary>Double-clicks the resource row of the form's assignment of the resource.</summary>
        private static void DoubleClickRow(ProjectEditForm form, int resourceId)
        {
            ShowResourcesTab(form);
            UltraGrid grid = Private<UltraGrid>(form, "resourceGrid");
            // The row is found through the TimeId of the resource's assignment; Single throws if
            // the resource has no assignment or more than one.
            int timeId = Private<Project>(form, "_project").Resources.Cast<ProjectResource>().Single(r => r.ResourceId == resourceId).TimeId;
            // Cell values come back as object, hence Convert.ToInt32; Single also fails if the
            // grid shows no row, or two rows, for that TimeId.
            grid.ActiveRow = Enumerable.Range(0, grid.Rows.Count).Select(i => grid.Rows[i]).Single(r => Convert.ToInt32(r.Cells["TimeId"].Value) == timeId);
            // OnDoubleClick is protected on Control and is invoked through reflection to raise
            // DoubleClick as a mouse would; the modal form it opens is answered by the queued
            // Dialogs step before Invoke returns.
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { EventArgs.Empty });
        }

        /// <summary>Picks a time in a time combo of ResourceScheduleForm, as the user does.</summary>
        private static void PickTime(ResourceScheduleForm form, string combo, int minutes)
        {
            // The combo is focused before its value is set, so the change happens while it holds
            // the focus, as when the user picks a time.
            Private<ComboBox>(form, combo).Focus();
            Private<ComboBox>(form, combo).SelectedValue = minutes;
        }

        private static DateTime Start(ProjectResource booking)
        {
            // The booking keeps its date and its time as separate texts, so they are joined and
            // parsed together with the current culture; End does the same with the end fields.
            return Convert.ToDateTime(booking.ScheduledStart + " " + booking.ScheduledTimeStart);
        }

        private static DateTime End(ProjectResource booking)
        {
            return Convert.ToDateTime(booking.ScheduledEnd + " " + booking.ScheduledTimeEnd);
        }

        [Fact]
        public void TheControlSheetOfAProjectWhoseClientHasNoPartnerOpens()
        {
            ReportForm shown = null;
            // The fixture's client has no partner.
            using (Dialogs dialogs = new Dialogs().Answer<ReportForm>(f => { shown = f; return "Close"; }))
            using (ProjectEditForm form = Open(_fixture.Audit))
            {
                // The click returns once Dialogs has clicked Close on the report; an empty
                // Messages list means no message box, and so no error, was shown on the way.
                Private<Button>(form, "projectReportButton").PerformClick();
                Assert.Empty(dialogs.Messages);
                Assert.Equal(new[] { typeof(ReportForm) }, dialogs.Answered);
            }
        }

        [Fact]
        public void AReopenedProjectShowsItsOwnStatusAndMilestone()
        {
            // The project is booked for this test alone, so the status and milestone compared are
            // its own and not the shared audit's.
            Project project = _fixture.Book(_fixture.NewResource("Ed", "Status", true), "Status audit");
            using (ProjectEditForm form = Open(project))
            {
                Assert.Equal(project.StatusId, Private<ComboBox>(form, "statusCombo").SelectedValue);
                Assert.Equal(project.MilestoneId, Private<ComboBox>(form, "milestoneCombo").SelectedValue);
                // Binding the combos must not write a value back into the project, so the loaded
                // project still holds its own StatusId.
                Assert.Equal(project.StatusId, Private<Project>(form, "_project").StatusId);
            }
        }

        [Fact]
        public void AProjectThatFailsToSaveKeepsItsFormOpenAndCancelPutsItBackEachTime()
        {
            using (Dialogs dialogs = new Dialogs())
            using (ProjectEditForm form = Open(_fixture.Audit))
            {
                // Remembered so the cancels below can be checked against the value from before the
                // failed save.
                string before = Private<Project>(form, "_project").ContactFirstName;
                // Longer than the column that keeps it: the save fails.
                Private<Project>(form, "_project").ContactFirstName = new string('a', 60);
                // The failed save shows one message box, which Dialogs answers with its first
                // button and whose text it records.
                Private<Button>(form, "okButton").PerformClick();
                Assert.Single(dialogs.Messages);
                Assert.True(form.Visible, "The form closed after its save failed");
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.Equal(new string('a', 60), Private<Project>(form, "_project").ContactFirstName);
                // Cancelled, typed again and cancelled again.
                Private<Button>(form, "cancelButton").PerformClick();
                Private<Project>(form, "_project").ContactFirstName = "Bo";
                Private<Button>(form, "cancelButton").PerformClick();
                // The second cancel must bring back the value from before the failed save, not the
                // 60 letters or "Bo", so each cancel goes back to the same point.
                Assert.Equal(before, Private<Project>(form, "_project").ContactFirstName);
            }
        }

        [Fact]
        public void ANewResourceThatFailsToSaveIsNotReportedSaved()
        {
            // Kept so that its DialogResult can be read after Dialogs has clicked OK on it.
            ResourceEditForm shown = null;
            using (Dialogs dialogs = new Dialogs().Answer<ResourceEditForm>(f =>
            {
                shown = f;
                f.Resource.Code = "LONG";
                f.Resource.LastName = "Long";
                // Longer than the column that keeps it: the save fails.
                f.Resource.FirstName = new string('a', 60);
                return "OK";
            }))
            using (ProjectEditForm form = Open(_fixture.Audit))
            {
                Private<Button>(form, "newResourceButton").PerformClick();
                Assert.Single(dialogs.Messages);
                // A save that failed must not end with OK, so the project form does not take the
                // resource as saved.
                Assert.NotEqual(DialogResult.OK, shown.DialogResult);
            }
        }

        [Fact]
        public void AProjectTypeAddedFromTheProjectFormIsOfferedInIt()
        {
            using (Dialogs dialogs = new Dialogs().Answer<ProjectTypeAdminForm>(admin =>
            {
                // A new type is added through IBindingList.AddNew on the admin form's list, as a
                // new grid row would add it.
                ProjectType type = (ProjectType)((System.ComponentModel.IBindingList)Private<ProjectTypes>(admin, "_projectTypes")).AddNew();
                type.Description = "Review";
                return "Save";
            }))
            using (ProjectEditForm form = Open(_fixture.Audit))
            {
                Private<Button>(form, "newProjectTypeButton").PerformClick();
                Assert.Equal(new[] { typeof(ProjectTypeAdminForm) }, dialogs.Answered);
                // Once the admin form closes, the project form's type list must hold the new type;
                // each pair's Value carries its description.
                Assert.Contains("Review", Private<BindingSource>(form, "projectTypeBindingSource").List.Cast<ProjectTypeList.NameValuePair>().Select(t => t.Value));
                // Offering the new type must leave the combo on the project's own type rather than
                // move it.
                Assert.Equal((object)_fixture.Audit.TypeId, Private<ComboBox>(form, "assignmentTypeCombo").SelectedValue);
            }
        }

        [Fact]
        public void ALogEntryOfAnEarlierMilestoneKeepsItWhenEdited()
        {
            // Logged while the project was unscheduled, then the project was scheduled.
            Project project = Project.NewProject();
            project.ClientId = _fixture.ClientId;
            project.TypeId = _fixture.Audit.TypeId;
            project.InChargeId = _fixture.Ann.Id;
            project.Name = "Logged audit";
            // The unscheduled project's milestone is kept so it can be compared after scheduling.
            int logged = project.MilestoneId;
            project.Logs.Assign(_fixture.Ann.Id, logged, "Before", 30);
            // Save returns the saved project, so the variable is replaced before the resource is
            // assigned to it.
            project = project.Save();
            project.Resources.Assign(_fixture.Ann.Id, DateTime.Today.AddDays(30).AddHours(9), DateTime.Today.AddDays(30).AddHours(12));
            project = project.Save();
            // Guards the test's premise: if scheduling left the milestone unchanged, the final
            // check could not tell a kept milestone from the current one.
            Assert.NotEqual(logged, project.MilestoneId);

            using (Dialogs dialogs = new Dialogs().Click<ProjectLogEditForm>("OK"))
            using (ProjectEditForm form = Open(project))
            {
                Private<TabControl>(form, "projectEditTabControl").SelectedTab = Private<TabPage>(form, "projectLogTab");
                Application.DoEvents();
                UltraGrid grid = Private<UltraGrid>(form, "projectLogGrid");
                // The project has exactly one log, so the first row is that log.
                grid.ActiveRow = grid.Rows[0];
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { EventArgs.Empty });
                Assert.Equal(new[] { typeof(ProjectLogEditForm) }, dialogs.Answered);
                Assert.Equal(logged, Private<Project>(form, "_project").Logs.Cast<ProjectLog>().Single().ProjectMilestoneId);
            }
        }

        [Fact]
        public void AnAssignmentAddedThenAppliedIsSavedWhenEditedAgain()
        {
            Resource cy = _fixture.NewResource("Cy", "Twice", true), dee = _fixture.NewResource("Dee", "Twice", true);
            Project project = _fixture.Book(_fixture.NewResource("Al", "Twice", true), "Twice audit");
            using (Dialogs dialogs = new Dialogs())
            using (ProjectEditForm form = Open(project))
            {
                ShowResourcesTab(form);
                foreach (Resource resource in new[] { cy, dee })
                {
                    // The answer is queued before each click, and it runs inside the click's modal
                    // loop while resource still holds that iteration's value; resourceCombo's
                    // Value is set through reflection on the control's own type.
                    dialogs.Answer<ResourceScheduleForm>(f => { Private<Control>(f, "resourceCombo").GetType().GetProperty("Value").SetValue(Private<Control>(f, "resourceCombo"), resource.Id); return "OK"; });
                    Private<Button>(form, "scheduleButton").PerformClick();
                }
                // This first apply saves both new assignments; the edit and apply that follow test
                // saving an assignment that has already been saved once.
                Private<Button>(form, "applyButton").PerformClick();

                // 16 * 60 is 960 minutes, that is 16:00.
                dialogs.Answer<ResourceScheduleForm>(f => { PickTime(f, "scheduledEndTimeCombo", 16 * 60); return "OK"; });
                DoubleClickRow(form, cy.Id);
                Private<Button>(form, "applyButton").PerformClick();
                // No message box means the second apply raised no error.
                Assert.Empty(dialogs.Messages);
            }
            // The project is loaded again after the form is disposed, so the check reads what was
            // stored rather than the form's copy.
            ProjectResource saved = Project.GetProject(project.Id).Resources.Cast<ProjectResource>().Single(r => r.ResourceId == cy.Id);
            Assert.Equal(16 * 60, End(saved).TimeOfDay.TotalMinutes);
        }

        [Fact]
        public void AnOpenedAssignmentShowsItsTimesAndKeepsThosePicked()
        {
            Resource eve = _fixture.NewResource("Eve", "Times", true);
            // Booked on a day other than the one the date combos start with.
            Project project = _fixture.Book(eve, "Times audit", 2);
            // -1 stays in place if the dialog never opens, so the assertion fails with visible
            // values.
            int start = -1, end = -1;
            using (Dialogs dialogs = new Dialogs().Answer<ResourceScheduleForm>(f =>
            {
                // Both times are read before PickTime changes the start.
                start = (int)Private<ComboBox>(f, "scheduledStartTimeCombo").SelectedValue;
                end = (int)Private<ComboBox>(f, "scheduledEndTimeCombo").SelectedValue;
                PickTime(f, "scheduledStartTimeCombo", 10 * 60);
                return "OK";
            }))
            using (ProjectEditForm form = Open(project))
            {
                DoubleClickRow(form, eve.Id);
                // The booking runs from 9:00 to 12:00, which is 540 and 720 minutes.
                Assert.Equal(new[] { 9 * 60, 12 * 60 }, new[] { start, end });
                Private<Button>(form, "applyButton").PerformClick();
                Assert.Empty(dialogs.Messages);
            }
            ProjectResource saved = Project.GetProject(project.Id).Resources.Cast<ProjectResource>().Single();
            // Only the start moved, to 10:00 on the booked day; the end stays at 12:00.
            Assert.Equal(DateTime.Today.AddDays(2).AddHours(10), Start(saved));
            Assert.Equal(DateTime.Today.AddDays(2).AddHours(12), End(saved));
        }
    }
}
