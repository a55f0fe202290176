/*
 * Builds a fresh practice database with a known booking, then drives the scheduling screens
 * against it through reflection and simulated mouse input. ScheduleFixture is made per test class
 * by xUnit, dropping and recreating the database each time and saving the resources, project type,
 * client, booking and leave that tests look up by id. SchedulingTests hosts the scheduling control
 * in a main form, reads the schedule control's rows and bars, and finds screen points by moving
 * the pointer until ScheduleOver reports the wanted row and bar. Modal forms are answered by
 * Dialogs, whose steps are queued before the action that shows them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxCTSCHEDULELib;
using EltaRia.BusinessLayer;
using EltaRia.BusinessLayer.Admin;
using EltaRia.BusinessLayer.Security;
using EltaRia.Settings;
using EltaRia.WindowsUI;
using Infragistics.Win.UltraWinSchedule;
using Xunit;
using static Scheduling.Tests.SchedulingTests;

namespace Scheduling.Tests
{
    /// <summary>
    /// Creates the practice database that the test config names, after dropping the one a previous
    /// run left, with a schedulable resource booked on a client's project today from 9:00 to 12:00,
    /// a resource that is not schedulable, and a leave.
    /// </summary>
    public class ScheduleFixture
    {
        /// <summary>
        /// A schedulable resource, which shows as a schedule row, and one saved as not schedulable,
        /// which must not.
        /// </summary>
        public readonly Resource Ann, Hidden;
        /// <summary>
        /// The client's project on which the schedulable resource is booked today from 9:00 to
        /// 12:00.
        /// </summary>
        public readonly Project Audit;
        /// <summary>
        /// The leave that saving the leave type creates under the type's name; the leave tests add
        /// resources to it.
        /// </summary>
        public readonly Leave Holiday;
        /// <summary>
        /// The one client, which owns every project Book makes and whose id is the row data of last
        /// year's schedule.
        /// </summary>
        public readonly int ClientId;
        /// <summary>
        /// Looked up after the type is saved; Book reads it, so it must be set before the first
        /// booking.
        /// </summary>
        private readonly int _typeId;
        /// <summary>
        /// Counter behind resource codes, so that codes do not repeat within one fixture.
        /// </summary>
        private int _resources;

        /// <summary>
        /// The order matters: the database is dropped and recreated, admin logs in and a practice
        /// row is saved, and only then come the resources, type and client that the booking needs.
        /// </summary>
        public ScheduleFixture()
        {
            // Parses the practice connection string to reuse its server, catalog and credentials.
            SqlConnectionStringBuilder practice = new SqlConnectionStringBuilder(Database.SWConnection);
            // A second connection string on the same server and credentials, used to list
            // databases and to drop the practice one from outside it.
            string master = EltaRiaDatabase.BuildConnectionString(practice.DataSource, practice.InitialCatalog,
                practice.UserID, practice.Password, false, true);
            // Names are compared ignoring case, so a catalog listed in another case still counts
            // as present and is dropped.
            if (DatabaseList.GetDatabaseList(master).Any(d => string.Equals(d.Name, practice.InitialCatalog, StringComparison.OrdinalIgnoreCase)))
            {
                using (SqlConnection cn = new SqlConnection(master))
                using (SqlCommand cm = new SqlCommand("DROP DATABASE [" + practice.InitialCatalog + "]", cn))
                {
                    cn.Open();
                    cm.ExecuteNonQuery();
                }
                // The drop ended the pooled connections of a fixture made before this one.
                SqlConnection.ClearAllPools();
            }
            // Creates the practice database afresh on the practice connection.
            new EltaRiaDatabase().CreateDatabase(Database.SWConnection);
            // Logs in as admin before any business object is saved or read.
            Assert.True(EltaRiaPrincipal.LoginWindows("admin"));
            // The practice row is read back later through Practice.GetPractice for its working
            // hours.
            Practice row = Practice.NewPractice();
            row.PracticeName = "Tests";
            row.Save();

            Ann = NewResource("Ann", "Smith", true);
            Hidden = NewResource("Zed", "Hidden", false);

            // The type is added through the list's IBindingList.AddNew and saved with the list.
            ProjectTypes types = ProjectTypes.GetProjectTypes();
            ProjectType type = (ProjectType)((System.ComponentModel.IBindingList)types).AddNew();
            type.Description = "Audit";
            types.Save();
            // Clears the cached type list so that the lookup by description below sees the new
            // type.
            ProjectTypeList.InvalidateCache();

            Client client = Client.NewClient();
            client.Code = "C001";
            client.Name = "Beta plc";
            client.Email = "beta@example.com";
            // Save returns the saved object, so the local is replaced to read its id.
            client = client.Save();

            ClientId = client.Id;
            // Single fails if no type named Audit, or more than one, is in the list.
            _typeId = ProjectTypeList.GetList().Single(t => t.Value == "Audit").Key;
            // Books the schedulable resource today from 9:00 to 12:00.
            Audit = Book(Ann, "Beta audit");

            LeaveTypes leaveTypes = LeaveTypes.GetLeaveTypes();
            LeaveType leaveType = (LeaveType)((System.ComponentModel.IBindingList)leaveTypes).AddNew();
            leaveType.Description = "Annual leave";
            // The list returned by Save is kept because its items carry the ids the save gave
            // them.
            leaveTypes = leaveTypes.Save();
            // The type's own leave, which its save makes under its name.
            int typeId = leaveTypes.Cast<LeaveType>().Single(t => t.Description == "Annual leave").Id;
            // Single also fails if the save made no leave for the type, or more than one.
            Holiday = Leave.GetLeave(LeaveList.GetLeaveList(typeId).Cast<LeaveInfo>().Single().Id);
        }

        /// <summary>A project of the client with the resource booked on it today (or so many days on) from 9:00 to 12:00.</summary>
        public Project Book(Resource resource, string name, int days = 0)
        {
            // Each project belongs to the fixture's client, has the saved type and the booked
            // resource in charge.
            Project project = Project.NewProject();
            project.ClientId = ClientId;
            project.TypeId = _typeId;
            project.InChargeId = resource.Id;
            project.Name = name;
            // Start and end are on the same date, so a booking never spans days; with days 2 it
            // runs from 9:00 to 12:00 two days after today.
            project.Resources.Assign(resource.Id, DateTime.Today.AddDays(days).AddHours(9), DateTime.Today.AddDays(days).AddHours(12));
            // Returns the saved project, which carries the ids the tests query with.
            return project.Save();
        }

        public Resource NewResource(string first, string last, bool schedulable)
        {
            Resource resource = Resource.NewResource();
            // Prefix increment: the first resource of a fixture is R1, the second R2.
            resource.Code = "R" + ++_resources;
            resource.FirstName = first;
            resource.LastName = last;
            resource.Schedulable = schedulable;
            // Returns the saved resource, whose Id is the row data on the schedule.
            return resource.Save();
        }
    }

    /// <summary>
    /// The scheduling view as MainForm shows it, in a window of its own size, with the mouse
    /// worked on the schedule control.
    /// </summary>
    public class SchedulingTests : IClassFixture<ScheduleFixture>, IDisposable
    {
        private readonly ScheduleFixture _fixture;
        private readonly MainForm _main;
        private readonly SchedulingControl _view;
        private readonly AxctSchedule _schedule;
        /// <summary>
        /// Row index and bar number last reported by ScheduleOver; bar 0 is used for the empty part
        /// of a row.
        /// </summary>
        private short _overIndex, _overBar;

        /// <summary>
        /// Each test gets a new main form with the scheduling control docked into its main panel,
        /// as the main form places it.
        /// </summary>
        public SchedulingTests(ScheduleFixture fixture)
        {
            _fixture = fixture;
            Assert.True(EltaRiaPrincipal.LoginWindows("admin"));
            _main = new MainForm();
            _view = new SchedulingControl { Name = "SchedulingControl", Dock = DockStyle.Fill };
            Private<Panel>(_main, "mainPanel").Controls.Add(_view);
            _main.WindowState = FormWindowState.Normal;
            // A fixed client size of 1000 by 700, so the schedule has room to lay out its bars.
            _main.ClientSize = new Size(1000, 700);
            // Forces layout so that the docked control and the schedule inside it have their sizes
            // before points are measured.
            _main.PerformLayout();
            _schedule = Private<AxctSchedule>(_view, "mainSchedule");
            // Records what the pointer is over on each move; PointsOver reads these fields right
            // after each simulated move.
            _schedule.ScheduleOver += (sender, e) => { _overIndex = e.nIndex; _overBar = e.nBar; };
        }

        public void Dispose()
        {
            // Disposing the main form also disposes the scheduling control added to its panel.
            _main.Dispose();
        }

        /// <summary>
        /// Reads a non-public instance field declared on the owner's own type; fields declared on
        /// base types are not found this way, which is why the leave assignment test reads okButton
        /// through AssignmentForm.
        /// </summary>
        internal static T Private<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>The rows of the schedule: each item's text, data and bars (key, data, text).</summary>
        private List<Tuple<string, int, List<Tuple<string, int, string>>>> Rows()
        {
            // Reads the main schedule; the static overload also serves last year's schedule.
            return Rows(_schedule);
        }

        /// <summary>
        /// Walks items from 1 upwards until get_ItemText throws ArgumentOutOfRangeException, which
        /// marks the end; with no items the list comes back empty. Item and bar indexes are both
        /// 1-based.
        /// </summary>
        private static List<Tuple<string, int, List<Tuple<string, int, string>>>> Rows(AxctSchedule schedule)
        {
            List<Tuple<string, int, List<Tuple<string, int, string>>>> rows = new List<Tuple<string, int, List<Tuple<string, int, string>>>>();
            for (short i = 1; ; i++)
            {
                string text;
                try { text = schedule.get_ItemText(i); }
                catch (ArgumentOutOfRangeException) { return rows; }
                List<Tuple<string, int, string>> bars = new List<Tuple<string, int, string>>();
                // A row with no bars gives an empty bar list.
                for (short b = 1; b <= schedule.get_BarCount(i); b++)
                    bars.Add(Tuple.Create(schedule.get_BarKeyID(i, b), schedule.get_BarData(i, b), schedule.get_BarText(i, b)));
                rows.Add(Tuple.Create(text, schedule.get_ItemData(i), bars));
            }
        }

        /// <summary>
        /// The schedule's first child control, which receives the simulated mouse input.
        /// </summary>
        private Control Hosted { get { return _schedule.Controls[0]; } }

        /// <summary>
        /// Calls the protected Control handler named by on, such as OnMouseDown, directly on the
        /// hosted control, so no real pointer or focus is needed; the wheel delta is always 0.
        /// </summary>
        private void Mouse(string on, MouseButtons button, Point p, int clicks = 1)
        {
            typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Hosted, new object[] { new MouseEventArgs(button, clicks, p.X, p.Y, 0) });
        }

        /// <summary>The points over a bar, or over the empty part of a row, found with the pointer.</summary>
        private List<Point> PointsOver(short index, short bar)
        {
            // Scans the hosted control every 2 pixels across and 4 down, moving the pointer to
            // each point and keeping those where ScheduleOver reported the wanted row and bar; a
            // 1000-pixel-wide area takes 500 moves per scanned line.
            List<Point> points = new List<Point>();
            for (int y = 0; y < Hosted.ClientSize.Height; y += 4)
                for (int x = 0; x < Hosted.ClientSize.Width; x += 2)
                {
                    Mouse("OnMouseMove", MouseButtons.None, new Point(x, y));
                    if (_overIndex == index && _overBar == bar)
                        points.Add(new Point(x, y));
                }
            return points;
        }

        /// <summary>
        /// Turns a resource id into the control's 1-based row; an id not shown gives FindIndex -1
        /// and so row 0.
        /// </summary>
        private short RowOf(int resourceId)
        {
            return (short)(Rows().FindIndex(r => r.Item2 == resourceId) + 1);
        }

        private static ProjectResource Booking(Project project)
        {
            // Reloads the project so the booking is the saved one, and Single requires exactly one
            // booking.
            return Project.GetProject(project.Id).Resources.Cast<ProjectResource>().Single();
        }

        /// <summary>A new resource booked on a new project, shown as MainForm shows a saved booking.</summary>
        private Tuple<Resource, Project> Booked(string name)
        {
            // Each call makes a fresh resource and project, then redisplays the schedule so the
            // new row and its bar exist before points are searched.
            Resource resource = _fixture.NewResource(name, "Booked", true);
            Project project = _fixture.Book(resource, name + "'s audit");
            _view.DisplaySchedule();
            return Tuple.Create(resource, project);
        }

        [Fact]
        public void SchedulableResourcesAreRowsAndTheirAssignmentsBars()
        {
            ProjectResource booking = Booking(_fixture.Audit);
            var ann = Rows().Single(r => r.Item2 == _fixture.Ann.Id);
            // The bar's key is the project id, its data the booking's TimeId and its text the
            // project name.
            Assert.Equal(Tuple.Create(_fixture.Audit.Id.ToString(), booking.TimeId, "Beta audit"), ann.Item3.Single());
            Assert.DoesNotContain(Rows(), r => r.Item2 == _fixture.Hidden.Id);

            short row = RowOf(_fixture.Ann.Id);
            // The bar's start date is the whole-day part of today's OLE Automation date; times are
            // minutes from midnight, 540 and 720 for 9:00 and 12:00.
            Assert.Equal((int)DateTime.Today.ToOADate(), _schedule.get_BarDateStart(row, 1));
            Assert.Equal(9 * 60, _schedule.get_BarTimeStart(row, 1));
            Assert.Equal(12 * 60, _schedule.get_BarTimeEnd(row, 1));
        }

        [Fact]
        public void LastYearsScheduleShowsClientsAsRowsAndTheirProjectsAsBars()
        {
            // Last year's schedule has client ids as row data and project ids as both the bar key
            // and the bar data.
            var client = Rows(Private<AxctSchedule>(_view, "mainScheduleLastYear")).Single(r => r.Item2 == _fixture.ClientId);
            Assert.Equal("Beta plc", client.Item1);
            Assert.Contains(Tuple.Create(_fixture.Audit.Id.ToString(), _fixture.Audit.Id, "Beta audit"), client.Item3);
        }

        [Fact]
        public void TheScheduleLoadsWhenAProjectsScheduledDatesWereCleared()
        {
            // As the project form's Dates tab leaves a project whose scheduled dates are emptied.
            Project undated = Project.NewProject();
            undated.ClientId = _fixture.ClientId;
            undated.TypeId = _fixture.Audit.TypeId;
            undated.InChargeId = _fixture.Ann.Id;
            undated.Name = "Undated audit";
            // Empty strings stand for scheduled dates that were cleared.
            undated.ScheduledStart = "";
            undated.ScheduledEnd = "";
            undated = undated.Save();
            // The finally deletes the undated project so that it does not reach later tests
            // sharing the database.
            try
            {
                // Dialogs answers any message box the new control shows while loading and keeps
                // its text, so an empty list means loading raised none.
                using (Dialogs dialogs = new Dialogs())
                using (SchedulingControl view = new SchedulingControl())
                {
                    Assert.Empty(dialogs.Messages);
                    var client = Rows(Private<AxctSchedule>(view, "mainScheduleLastYear")).Single(r => r.Item2 == _fixture.ClientId);
                    Assert.Contains(Tuple.Create(_fixture.Audit.Id.ToString(), _fixture.Audit.Id, "Beta audit"), client.Item3);
                }
            }
            finally
            {
                Project.DeleteProject(undated.Id);
            }
        }

        [Fact]
        public void AKeyPressedInTheScheduleGoesToTheWindowsOwnKeyHandling()
        {
            // As the message loop hands the schedule a key when it has the focus after a click.
            Message down = Message.Create(_schedule.Handle, 0x0100, (IntPtr)Keys.Down, IntPtr.Zero);
            // False means PreProcessMessage did not consume the key, which then goes on to the
            // window's own handling.
            Assert.False(_schedule.PreProcessMessage(ref down));
        }

        [Fact]
        public void ABarDraggedAnHourLaterReschedulesItsAssignment()
        {
            Tuple<Resource, Project> booked = Booked("Bea");
            short row = RowOf(booked.Item1.Id);
            List<Point> bar = PointsOver(row, 1);
            Assert.NotEmpty(bar);
            // Three hours wide: an hour is a third of it.
            int hour = (bar.Max(p => p.X) - bar.Min(p => p.X)) / 3;
            // Grabs the bar at its horizontal middle, 2 pixels below the first scanned line over
            // it.
            Point from = new Point((bar.Max(p => p.X) + bar.Min(p => p.X)) / 2, bar[0].Y + 2);

            // The step is queued before the drag so that the timer finds the ScheduleForm the drop
            // opens and clicks OK.
            using (Dialogs dialogs = new Dialogs().Click<ScheduleForm>("OK"))
            {
                Mouse("OnMouseDown", MouseButtons.Left, from);
                // Moves in two steps to the drop point, one hour right of the grab point.
                Mouse("OnMouseMove", MouseButtons.Left, new Point(from.X + hour / 2, from.Y));
                Mouse("OnMouseMove", MouseButtons.Left, new Point(from.X + hour, from.Y));
                Mouse("OnMouseUp", MouseButtons.Left, new Point(from.X + hour, from.Y));
                // Exactly one ScheduleForm was answered, so the drop opened the dialog once.
                Assert.Equal(new[] { typeof(ScheduleForm) }, dialogs.Answered);
            }

            ProjectResource booking = Booking(booked.Item2);
            // Dates and times are stored as separate strings and joined to compare; an hour later
            // turns 9:00 to 12:00 into 10:00 to 13:00.
            Assert.Equal(DateTime.Today.AddHours(10), Convert.ToDateTime(booking.ScheduledStart + " " + booking.ScheduledTimeStart));
            Assert.Equal(DateTime.Today.AddHours(13), Convert.ToDateTime(booking.ScheduledEnd + " " + booking.ScheduledTimeEnd));
            // The bar in the control shows the new start, 600 minutes.
            Assert.Equal(10 * 60, _schedule.get_BarTimeStart(RowOf(booked.Item1.Id), 1));
        }

        [Fact]
        public void ABarDraggedAndCancelledReturnsToItsAssignment()
        {
            Tuple<Resource, Project> booked = Booked("Ben");
            short row = RowOf(booked.Item1.Id);
            List<Point> bar = PointsOver(row, 1);
            Point from = new Point((bar.Max(p => p.X) + bar.Min(p => p.X)) / 2, bar[0].Y + 2);
            int hour = (bar.Max(p => p.X) - bar.Min(p => p.X)) / 3;

            // Cancel is clicked on the dialog the drop opens, so nothing is saved.
            using (Dialogs dialogs = new Dialogs().Click<ScheduleForm>("Cancel"))
            {
                Mouse("OnMouseDown", MouseButtons.Left, from);
                Mouse("OnMouseMove", MouseButtons.Left, new Point(from.X + hour, from.Y));
                Mouse("OnMouseUp", MouseButtons.Left, new Point(from.X + hour, from.Y));
                Assert.Equal(new[] { typeof(ScheduleForm) }, dialogs.Answered);
            }

            // After the cancel the bar is back at 540 minutes, 9:00.
            Assert.Equal(9 * 60, _schedule.get_BarTimeStart(RowOf(booked.Item1.Id), 1));
        }

        [Fact]
        public void ABarDoubleClickedOpensItsAssignment()
        {
            Tuple<Resource, Project> booked = Booked("Cal");
            ProjectResource booking = Booking(booked.Item2);
            short row = RowOf(booked.Item1.Id);
            // Any point over the bar serves; the click count of 2 goes into the event arguments.
            Point over = PointsOver(row, 1).First();
            ScheduleForm opened = null;
            // The answer keeps the form so that its fields can be read after it is cancelled.
            using (Dialogs dialogs = new Dialogs().Answer<ScheduleForm>(form => { opened = form; return "Cancel"; }))
            {
                Mouse("OnMouseDoubleClick", MouseButtons.Left, over, 2);
                Assert.Equal(new[] { typeof(ScheduleForm) }, dialogs.Answered);
            }
            // The form opened on the bar's project and on the booking's TimeId, read from its
            // private fields.
            Assert.Equal(booked.Item2.Id, Private<Control>(opened, "projectCombo").GetType().GetProperty("Value").GetValue(Private<Control>(opened, "projectCombo")));
            Assert.Equal(booking.TimeId, Private<int>(opened, "_timeId"));
        }

        [Fact]
        public void ABarDrawnOutsideTheDayViewBooksWholeWorkingDaysUpToItsEnd()
        {
            Resource eve = _fixture.NewResource("Eve", "Free", true);
            // Week view from today for seven days, redisplayed so that the new resource's row
            // exists.
            _view.ScheduleView = ScheduleView.Week;
            _view.SetView(DateTime.Today, DateTime.Today.AddDays(6));
            _view.DisplaySchedule();
            // Ann's booking, 9:00 to 12:00 today, is an eighth of a day wide and starts three of its
            // widths into the day.
            List<Point> bar = PointsOver(RowOf(_fixture.Ann.Id), 1);
            int width = bar.Max(p => p.X) - bar.Min(p => p.X);
            // Example: with a width of 30 pixels, a day is 240 pixels and today starts 90 pixels
            // left of the bar's left edge.
            int today = bar.Min(p => p.X) - 3 * width, day = 8 * width;
            // Any point over the new resource's empty row gives the height to draw at.
            int y = PointsOver(RowOf(eve.Id), 0).First().Y;

            DateTime start = DateTime.MinValue, end = DateTime.MinValue;
            // The answer reads the dates the form opened with and cancels it.
            using (Dialogs dialogs = new Dialogs().Answer<ScheduleForm>(form =>
            {
                start = (DateTime)Private<Control>(form, "startDateCombo").GetType().GetProperty("Value").GetValue(Private<Control>(form, "startDateCombo"));
                end = (DateTime)Private<Control>(form, "endDateCombo").GetType().GetProperty("Value").GetValue(Private<Control>(form, "endDateCombo"));
                return "Cancel";
            }))
            {
                // From early today to late tomorrow: the bar covers today and tomorrow.
                Mouse("OnMouseDown", MouseButtons.Left, new Point(today + day / 4, y));
                // With a day of 240 pixels the points are today plus 60, 240 and 420: a quarter
                // into today, the start of tomorrow and three quarters into tomorrow.
                Mouse("OnMouseMove", MouseButtons.Left, new Point(today + day, y));
                Mouse("OnMouseMove", MouseButtons.Left, new Point(today + day * 7 / 4, y));
                Mouse("OnMouseUp", MouseButtons.Left, new Point(today + day * 7 / 4, y));
                Assert.Equal(new[] { typeof(ScheduleForm) }, dialogs.Answered);
            }
            // Though drawn from 6:00 today to 18:00 tomorrow, the form gets the whole dates of
            // today and tomorrow.
            Assert.Equal(DateTime.Today, start);
            Assert.Equal(DateTime.Today.AddDays(1), end);
            // The bar drawn for the cancelled entry is not kept.
            Assert.Empty(Rows()[RowOf(eve.Id) - 1].Item3);
        }

        [Fact]
        public void LeaveEnteredFromAResourceRowShowsOnItsSchedule()
        {
            Resource dan = _fixture.NewResource("Dan", "Away", true);
            _view.DisplaySchedule();
            short row = RowOf(dan.Id);
            // The last free point in the new row; moving there leaves that row as the one last
            // reported when the menu is clicked.
            Point free = PointsOver(row, 0).Last();
            Mouse("OnMouseMove", MouseButtons.None, free);
            // Dates entered in place of the day the form opens with.
            DateTime start = DateTime.Today.AddDays(15), end = DateTime.Today.AddDays(16);
            // The answer picks the fixture's leave, types both dates into the calendar combos,
            // moves focus away and then has Save clicked.
            using (Dialogs dialogs = new Dialogs().Answer<MainLeaveScheduleForm>(form =>
            {
                Control leave = Private<Control>(form, "leaveCombo");
                leave.GetType().GetProperty("Value").SetValue(leave, _fixture.Holiday.Id);
                ResourceScheduleFormTests.Pick(Private<UltraCalendarCombo>(form, "startDateCombo"), start);
                ResourceScheduleFormTests.Pick(Private<UltraCalendarCombo>(form, "endDateCombo"), end);
                // Focus leaves the end combo so that its typed text is taken before Save.
                Private<Control>(form, "startTimeCombo").Focus();
                return "Save";
            }))
            {
                // The click shows the leave form modally, and the timer answers it meanwhile.
                Private<ToolStripMenuItem>(_view, "scheduleTimeOffMenu").PerformClick();
                Assert.Equal(new[] { typeof(MainLeaveScheduleForm) }, dialogs.Answered);
            }

            LeaveResource entry = Leave.GetLeave(_fixture.Holiday.Id).Resources.Cast<LeaveResource>().Single(r => r.ResourceId == dan.Id);
            // The times default to the practice working hours, kept as minutes from midnight and
            // added to each date.
            Assert.Equal(start.AddMinutes(Practice.GetPractice().ResourceStart), Convert.ToDateTime(entry.ScheduledStart + " " + entry.ScheduledTimeStart));
            Assert.Equal(end.AddMinutes(Practice.GetPractice().ResourceEnd), Convert.ToDateTime(entry.ScheduledEnd + " " + entry.ScheduledTimeEnd));
            Assert.True(entry.WorkingHours > 0);
            // The leave shows as a bar on the resource's row: key the leave id, data the entry's
            // TimeId, text the leave type name.
            Assert.Contains(Tuple.Create(_fixture.Holiday.Id.ToString(), entry.TimeId, "Annual leave"), Rows()[row - 1].Item3);
            // Moved to another resource, as the leave form does, it takes that resource's name.
            entry.ResourceId = _fixture.Ann.Id;
            Assert.Equal("Smith", entry.LastName);
        }

        [Fact]
        public void SaveAfterARefusedLeaveTypeClosesTheFormAndKeepsTheEntry()
        {
            Resource kim = _fixture.NewResource("Kim", "Away", true);
            DateTime start = DateTime.Today.AddMinutes(Practice.GetPractice().ResourceStart);
            Leave holiday = Leave.GetLeave(_fixture.Holiday.Id);
            // The resource already has the leave for today's working hours before the form opens.
            holiday.Resources.Assign(kim.Id, start, DateTime.Today.AddMinutes(Practice.GetPractice().ResourceEnd));
            holiday.Save();
            _view.DisplaySchedule();
            Mouse("OnMouseMove", MouseButtons.None, PointsOver(RowOf(kim.Id), 0).Last());
            List<string> messages = null;
            DialogResult saved = DialogResult.None;
            using (Dialogs dialogs = new Dialogs().Answer<MainLeaveScheduleForm>(form =>
            {
                // The form's message boxes show while this answer runs, so a timer of their own
                // answers them; Save is clicked here so that what it throws reaches the test.
                using (Dialogs shown = new Dialogs())
                {
                    Control leave = Private<Control>(form, "leaveCombo");
                    leave.GetType().GetProperty("Value").SetValue(leave, _fixture.Holiday.Id);
                    // OK runs the form's save inside this answer while the nested timer records
                    // the message box text.
                    Private<Button>(form, "okButton").PerformClick();
                    // The result is read right away, before the outer timer acts on the form.
                    saved = form.DialogResult;
                    messages = shown.Messages;
                }
                // The outer timer then clicks Save, or closes the form if it has no enabled Save
                // button.
                return "Save";
            }))
            {
                Private<ToolStripMenuItem>(_view, "scheduleTimeOffMenu").PerformClick();
                Assert.Equal(new[] { typeof(MainLeaveScheduleForm) }, dialogs.Answered);
            }
            // Exactly one message box was shown, with this text.
            Assert.Equal(new[] { "Kim Away is already assigned to this project for these dates" }, messages);
            Assert.Equal(DialogResult.OK, saved);
            LeaveResource entry = Leave.GetLeave(_fixture.Holiday.Id).Resources.Cast<LeaveResource>().Single(r => r.ResourceId == kim.Id);
            // The entry made before the form opened is still there, with its start unchanged.
            Assert.Equal(start, Convert.ToDateTime(entry.ScheduledStart + " " + entry.ScheduledTimeStart));
        }
    
        [Fact]
        public void ALeaveTypeWithLeaveScheduledIsRefusedOnDeleteAndItsLeaveAndOtherTypesStay()
        {
            // Tools > Admin > Resource > Leave Types: "Jury" and "Jury duty" added (each gets its leave),
            // leave of Jury scheduled, then Jury deleted and saved.
            LeaveTypes types = LeaveTypes.GetLeaveTypes();
            ((LeaveType)((System.ComponentModel.IBindingList)types).AddNew()).Description = "Jury";
            ((LeaveType)((System.ComponentModel.IBindingList)types).AddNew()).Description = "Jury duty";
            // Saving both types gives each its own leave, found below by type id.
            types = types.Save();
            LeaveType jury = types.Cast<LeaveType>().Single(t => t.Description == "Jury");
            Leave leave = Leave.GetLeave(LeaveList.GetLeaveList(jury.Id).Single().Id);
            // A resource is booked on the first type's leave, so that type has leave scheduled.
            leave.Resources.Assign(_fixture.NewResource("Lee", "Court", true).Id, DateTime.Today, DateTime.Today);
            leave.Save();

            types.Remove(jury);
            // The save fails with a data portal exception whose innermost error is a SqlException
            // with the number checked below.
            Csla.DataPortalException refused = Assert.Throws<Csla.DataPortalException>(() => types.Save());
            Assert.Equal(547, ((SqlException)refused.GetBaseException()).Number);
            // The failed save leaves the booked entry, and the other type's leave, as they were.
            Assert.Single(Leave.GetLeave(leave.Id).Resources.Cast<LeaveResource>());
            int duty = LeaveTypes.GetLeaveTypes().Cast<LeaveType>().Single(t => t.Description == "Jury duty").Id;
            Assert.Single(LeaveList.GetLeaveList(duty).Cast<LeaveInfo>());
        }

        [Fact]
        public void AnUnscheduledProjectOpensFromItsTreeAndItsScheduleEntryFromTheMenu()
        {
            Project project = Project.NewProject();
            project.ClientId = _fixture.ClientId;
            project.TypeId = _fixture.Audit.TypeId;
            project.InChargeId = _fixture.Ann.Id;
            project.Name = "Unbooked audit";
            // A project saved with no resource assigned, so it has no booking.
            project = project.Save();
            // As MainForm does when it is shown.
            typeof(MainForm).GetField("_practice", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_main, Practice.GetPractice());
            // Fills the tree from the practice set just above.
            typeof(MainForm).GetMethod("PopulateUnscheduledProjectTree", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_main, null);
            Infragistics.Win.UltraWinTree.UltraTree tree = Private<Infragistics.Win.UltraWinTree.UltraTree>(_main, "unscheduledProjectTree");
            // As a right click on the project's node selects it.
            tree.Nodes.Cast<Infragistics.Win.UltraWinTree.UltraTreeNode>().SelectMany(n => n.Nodes.Cast<Infragistics.Win.UltraWinTree.UltraTreeNode>())
                .Single(n => n.Key == project.Id.ToString()).Selected = true;

            object opened = null, scheduled = null;
            // Steps run in order: the edit menu opens ProjectEditForm first, and only after it
            // closes does the schedule menu open ScheduleForm; each answer stores the project id
            // its form shows.
            using (Dialogs dialogs = new Dialogs()
                .Answer<ProjectEditForm>(form => { opened = Private<Project>(form, "_project").Id;
                    // As its Cancel button, whose DialogResult closes it.
                    form.DialogResult = DialogResult.Cancel;
                    return "Cancel"; })
                .Answer<ScheduleForm>(form => { scheduled = Private<Control>(form, "projectCombo").GetType().GetProperty("Value").GetValue(Private<Control>(form, "projectCombo")); return "Cancel"; }))
            {
                Private<ToolStripMenuItem>(_main, "editProjectMenu").PerformClick();
                Private<ToolStripMenuItem>(_main, "scheduleProjectMenu").PerformClick();
            }
            Assert.Equal(project.Id, opened);
            Assert.Equal(project.Id, scheduled);
        }

        [Fact]
        public void ProjectNotesListTheNotesOfTheMonthShown()
        {
            Tuple<Resource, Project> booked = Booked("Nel");
            Project project = Project.GetProject(booked.Item2.Id);
            // Adds one log for the booked resource on the project and saves it.
            project.Logs.Assign(booked.Item1.Id, 0, "Planning meeting held", 60);
            project.Save();
            // As MainForm shows the month of today.
            DateTime first = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // Both schedules cover the whole current month, its last day being the first of next
            // month less one day.
            _view.SetView(first, first.AddMonths(1).AddDays(-1));
            _view.SetLastYearView(first, first.AddMonths(1).AddDays(-1));
            _view.DisplaySchedule();
            short row = RowOf(booked.Item1.Id);
            // Moves the pointer over the bar so the control reports it.
            Mouse("OnMouseMove", MouseButtons.None, PointsOver(row, 1).First());
            // The selected row and bar are set in the control's fields as a right click on the bar
            // would set them.
            typeof(SchedulingControl).GetField("_selectedBarIndex", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_view, row);
            typeof(SchedulingControl).GetField("_selectedBar", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_view, (short)1);

            int listed = -1;
            // Counts the logs the form lists for the month shown; one, the log added above.
            using (Dialogs dialogs = new Dialogs().Answer<ProjectLogForm>(form => { listed = Private<BindingSource>(form, "projectLogsBindingSource").Count; return "Close"; }))
                Private<ToolStripMenuItem>(_view, "projectLogMenu").PerformClick();
            Assert.Equal(1, listed);
        }

        [Fact]
        public void AnAssignmentRemovedInTheProjectOpenedFromABarLeavesTheSchedule()
        {
            Tuple<Resource, Project> booked = Booked("Gil");
            short row = RowOf(booked.Item1.Id);
            // As a right click on the bar selects it.
            typeof(SchedulingControl).GetField("_selectedBarIndex", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_view, row);
            typeof(SchedulingControl).GetField("_selectedBar", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_view, (short)1);
            // The answer opens the Resources tab, removes the booking and clicks OK to save.
            using (Dialogs dialogs = new Dialogs().Answer<ProjectEditForm>(form =>
            {
                Private<TabControl>(form, "projectEditTabControl").SelectedTab = Private<TabPage>(form, "resourcesTab");
                // DoEvents lets the tab switch finish before the remove button is used.
                Application.DoEvents();
                Private<Button>(form, "removeButton").PerformClick();
                return "OK";
            }))
            {
                Private<ToolStripMenuItem>(_view, "projectMenu").PerformClick();
                Assert.Equal(new[] { typeof(ProjectEditForm) }, dialogs.Answered);
            }
            Assert.Empty(Project.GetProject(booked.Item2.Id).Resources);
            // The booking is gone both from the saved project and from the resource's row.
            Assert.Empty(Rows()[RowOf(booked.Item1.Id) - 1].Item3);
        }

        [Fact]
        public void AProjectSavedAgainAddsNoHistory_ReopenedIsScheduledAgain_AndItsBookingMovedTakesTheNewName()
        {
            Project project = _fixture.Book(_fixture.NewResource("Ivy", "Booked", true), "Ivy's audit");
            // The history count before a save that changes only the contact notes.
            int entries = project.History.Count;
            project.ContactNotes = "Call first";
            project = project.Save();
            Assert.Equal(entries, Project.GetProject(project.Id).History.Count);

            project.IsComplete = true;
            // Setting complete and then clearing it brings the status back to scheduled.
            project.IsComplete = false;
            Assert.Equal((int)ProjectStatus.Scheduled, project.StatusId);

            ProjectResource booking = project.Resources.Cast<ProjectResource>().Single();
            // Moving the booking to another resource takes its full name from that resource.
            booking.ResourceId = _fixture.Ann.Id;
            Assert.Equal("Ann Smith", booking.FullName);
        }

        [Fact]
        public void AScheduleEntryWithoutAProjectOrAResourceSaysWhichIsMissing()
        {
            DateTime start = DateTime.Today.AddDays(20).AddHours(9);
            using (Dialogs dialogs = new Dialogs())
            using (ScheduleForm form = new ScheduleForm(start, start.AddHours(3)))
            {
                form.Show();
                Application.DoEvents();
                // The first OK, with neither chosen, gives the first message; the second, after a
                // project is set, gives the second.
                Private<Button>(form, "okButton").PerformClick();
                Control project = Private<Control>(form, "projectCombo");
                project.GetType().GetProperty("Value").SetValue(project, _fixture.Audit.Id);
                Private<Button>(form, "okButton").PerformClick();
                Assert.Equal(new[] { "Please select a project.", "Please select a resource." }, dialogs.Messages);
            }
        }

        [Fact]
        public void TabFromTheClientOntoTheProjectListLetsDownPickTheProject()
        {
            DateTime start = DateTime.Today.AddDays(20).AddHours(9);
            // Internal Windows Forms types reached by reflection, XplatUI and its Msg enum, used
            // to post a key to the focused native window.
            Type xplat = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI"), msg = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
            // As Schedule Project in a resource's row opens it: a client picked with the mouse, then Tab and Down.
            using (ScheduleForm form = new ScheduleForm(_fixture.Ann.Id, start, start.AddHours(3)))
            {
                form.Show();
                Application.DoEvents();
                Control client = Private<Control>(form, "clientCombo"), project = Private<Control>(form, "projectCombo");
                // The client control holds one inner ComboBox, and Tab is taken from it.
                ComboBox clientList = client.Controls.OfType<ComboBox>().Single();
                clientList.Select();
                client.GetType().GetProperty("Value").SetValue(client, _fixture.ClientId);
                // What Tab does: the next control is selected.
                form.SelectNextControl(clientList, true, true, true, true);
                // Down as the keyboard brings it, to the window that has the keyboard.
                IntPtr focus = (IntPtr)xplat.GetMethod("GetFocus", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                xplat.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null)
                    .Invoke(null, new object[] { focus, Enum.ToObject(msg, 0x0100), (IntPtr)(int)Keys.Down, IntPtr.Zero });
                // Posting only queues the key; DoEvents delivers it before the project's value is
                // checked.
                Application.DoEvents();
                // A non-null value means Down picked a project.
                Assert.NotNull(project.GetType().GetProperty("Value").GetValue(project));
            }
        }

        [Fact]
        public void LeaveAssignedWithoutALeaveChosenAsksForIt()
        {
            using (Dialogs dialogs = new Dialogs())
            using (LeaveAssignmentForm form = new LeaveAssignmentForm())
            {
                form.Show();
                Application.DoEvents();
                ((Button)typeof(AssignmentForm).GetField("okButton", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form)).PerformClick();
                Assert.Equal(new[] { "Please select a leave type." }, dialogs.Messages);
            }
        }
    }

    /// <summary>
    /// The Projects view as MainForm shows it, beside the Selected Project pane of its navigation bar.
    /// </summary>
    public class ProjectListTests : IClassFixture<ScheduleFixture>
    {
        private readonly ScheduleFixture _fixture;

        public ProjectListTests(ScheduleFixture fixture)
        {
            _fixture = fixture;
            Assert.True(EltaRiaPrincipal.LoginWindows("admin"));
        }

        [Fact]
        public void AProjectPickedInTheListIsShownInTheSelectedProjectPane()
        {
            using (MainForm main = new MainForm())
            {
                ProjectListControl list = new ProjectListControl { Dock = DockStyle.Fill };
                Private<Panel>(main, "mainPanel").Controls.Add(list);
                Infragistics.Win.UltraWinGrid.UltraGrid grid = Private<Infragistics.Win.UltraWinGrid.UltraGrid>(list, "projectGrid");
                // Clearing the active row first makes the next assignment a change even if that
                // row was already active.
                grid.ActiveRow = null;
                // The grid's rows are walked by index, and the fixture project's row is picked by
                // its Id cell.
                grid.ActiveRow = Enumerable.Range(0, grid.Rows.Count).Select(i => grid.Rows[i])
                    .Single(r => Convert.ToInt32(r.Cells["Id"].Value) == _fixture.Audit.Id);
                // Activating the row updated the main form's project binding source.
                Assert.Equal(_fixture.Audit.Id, ((Project)Private<BindingSource>(main, "projectBindingSource").Current).Id);
            }
        }
    }
}
