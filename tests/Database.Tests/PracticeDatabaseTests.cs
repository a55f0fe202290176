/*
 * Integration tests run against a real SQL Server practice database. xUnit builds
 * PracticeDatabaseFixture once for the test class, before any test runs. The fixture drops any
 * copy left by an earlier run, creates the database again while recording every progress event,
 * and saves the practice row. All tests then share that one database and the rows each of them
 * saves, so every test uses its own client, resource and import codes. Because of that sharing,
 * counts are checked with lower bounds rather than exact totals.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using EltaRia.BusinessLayer;
using EltaRia.BusinessLayer.Admin;
using EltaRia.BusinessLayer.Admin.Security;
using EltaRia.BusinessLayer.Security;
using EltaRia.BusinessLayer.Utilities;
using Csla;
using Xunit;

namespace DatabaseTests
{
    /// <summary>
    /// Creates the practice database that the test config names through EltaRiaDatabase, as the
    /// practice wizard does, after dropping the one a previous run left.
    /// </summary>
    public class PracticeDatabaseFixture
    {
        /// <summary>
        /// Every DatabaseProgress event raised during creation, kept in the order it arrived. The
        /// first test compares their messages with the embedded script list, and their last
        /// progress value with 100.
        /// </summary>
        public readonly List<EltaRiaDatabase.EltaRiaDatabaseEventArgs> Progress = new List<EltaRiaDatabase.EltaRiaDatabaseEventArgs>();

        public PracticeDatabaseFixture()
        {
            // Split the configured practice connection string so that its server, catalog and
            // credentials can be reused for the connection that lists and drops databases.
            SqlConnectionStringBuilder practice = new SqlConnectionStringBuilder(Database.SWConnection);
            string master = EltaRiaDatabase.BuildConnectionString(practice.DataSource, practice.InitialCatalog,
                practice.UserID, practice.Password, false, true);
            // The name is compared case-insensitively, and the drop runs only when a database of
            // that name is listed, because DROP DATABASE on a missing name raises an error.
            if (DatabaseList.GetDatabaseList(master).Any(d => string.Equals(d.Name, practice.InitialCatalog, StringComparison.OrdinalIgnoreCase)))
            {
                // DROP DATABASE takes no parameters, so the catalog name is put into the command
                // text inside square brackets.
                using (SqlConnection cn = new SqlConnection(master))
                using (SqlCommand cm = new SqlCommand("DROP DATABASE [" + practice.InitialCatalog + "]", cn))
                {
                    cn.Open();
                    cm.ExecuteNonQuery();
                }
            }

            EltaRiaDatabase database = new EltaRiaDatabase();
            // The handler is attached before CreateDatabase is called, so the first message,
            // "Creating database ...", is captured too.
            database.DatabaseProgress += (sender, e) => Progress.Add(e);
            database.CreateDatabase(Database.SWConnection);

            // The wizard saves the new practice's row right after the database is made.
            Assert.True(EltaRiaPrincipal.LoginWindows("admin"));
            // Only the name is set here. The ResourceStart of 480 that PracticeIsFetchedAndUpdated
            // expects therefore comes from the defaults that NewPractice or the schema supply.
            Practice row = Practice.NewPractice();
            row.PracticeName = "Tests";
            row.Save();
        }
    }

    public class PracticeDatabaseTests : IClassFixture<PracticeDatabaseFixture>
    {
        private readonly PracticeDatabaseFixture _fixture;

        public PracticeDatabaseTests(PracticeDatabaseFixture fixture)
        {
            // xUnit builds a new instance of this class for each test, so this login runs before
            // every test. It puts the admin user back after
            // SecurityLogsInTheSeededUserAndGrantsItsRoleFunctions has tried logins that fail.
            _fixture = fixture;
            // The seeded first user, logged in as MainForm does for the Windows account.
            Assert.True(EltaRiaPrincipal.LoginWindows("admin"));
        }

        [Fact]
        public void CreatesTheDatabaseFromTheScriptsAndUpdatesOnlyWhatIsMissing()
        {
            // The expected messages are one "Creating database" line, then one "Running" line for
            // each embedded script in the order returned here, then "Database ready".
            string[] scripts = EltaRia.DatabaseScripts.DatabaseScripts.GetEmbeddedFilesByFolder("DatabaseScripts");
            string created = "Creating database " + new SqlConnectionStringBuilder(Database.SWConnection).InitialCatalog;
            Assert.Equal(new[] { created }.Concat(scripts.Select(s => "Running " + s)).Concat(new[] { "Database ready" }),
                _fixture.Progress.Select(e => e.Message));
            Assert.Equal(100, _fixture.Progress.Last().Progress);
            // The schema version table must name every script, in the same order, and each script
            // must carry the current DBVersion written as major.minor.point.
            Assert.Equal(scripts, SchemaVersionList.GetSchemaVersionList().Select(v => v.ScriptName));
            Assert.All(SchemaVersionList.GetSchemaVersionList(),
                v => Assert.Equal(Database.DBVersion, v.MajorVersion + "." + v.MinorVersion + "." + v.PointVersion));

            List<string> messages = new List<string>();
            EltaRiaDatabase database = new EltaRiaDatabase();
            database.DatabaseProgress += (sender, e) => messages.Add(e.Message);
            // Run against the database that is already up to date, UpdateDatabase runs no script,
            // so "Database ready" is the only message.
            database.UpdateDatabase(Database.SWConnection);
            Assert.Equal(new[] { "Database ready" }, messages);

            Assert.True(EltaRiaDatabase.CanConnect(Database.SWConnection));
            // Appending "x" makes sure the password differs from the real one, so CanConnect must
            // report false instead of throwing.
            SqlConnectionStringBuilder wrong = new SqlConnectionStringBuilder(Database.SWConnection);
            Assert.False(EltaRiaDatabase.CanConnect(EltaRiaDatabase.BuildConnectionString(wrong.DataSource, wrong.InitialCatalog,
                wrong.UserID, wrong.Password + "x", false, false)));
        }

        [Fact]
        public void SecurityLogsInTheSeededUserAndGrantsItsRoleFunctions()
        {
            // An unknown Windows account and a wrong password are both refused. After these
            // attempts the seeded admin/admin login succeeds and restores the user that the later
            // checks need.
            Assert.False(EltaRiaPrincipal.LoginWindows("nobody"));
            Assert.False(EltaRiaPrincipal.Login("admin", "wrong"));
            Assert.True(EltaRiaPrincipal.Login("admin", "admin"));
            Assert.True(ApplicationContext.User.IsInRole("Administrator"));
            Assert.True(RoleAccess.HasRoleAccess("Delete Projects"));
            // The seeded "Import Data" function is granted to exactly one role, Administrator.
            Assert.Equal(new[] { "Administrator" }, Function.GetFunction("Import Data").Roles.Cast<FunctionRole>().Select(r => r.RoleDescription));
        }

        [Fact]
        public void PracticeIsFetchedAndUpdated()
        {
            // This reads the row that the fixture saved, so the name is "Tests".
            Practice fetched = Practice.GetPractice();
            Assert.Equal("Tests", fetched.PracticeName);
            Assert.Equal(480, fetched.ResourceStart);
            Assert.Equal(Database.DBVersion, fetched.DatabaseVersion);
            fetched.EmailServer = "mail";
            fetched.CaseWareAPIUser = "api";
            // Save is called on the fetched object. The two fetches below then read the stored row
            // back, not the object held in memory.
            fetched.Save();
            Assert.Equal("mail", Practice.GetPractice().EmailServer);
            // Fetch loads the API user, so a later save of the practice keeps it.
            Assert.Equal("api", Practice.GetPractice().CaseWareAPIUser);
        }

        [Fact]
        public void ClientIsSavedFetchedListedAndRefusedWhenChangedMeanwhile()
        {
            Client client = Client.NewClient();
            client.Code = "C001";
            client.Name = "Acme Ltd";
            client.Email = "acme@example.com";
            // Save returns a new object holding the generated Id, so the reference is replaced.
            // Without this, client.Id would keep the unsaved value.
            client = client.Save();

            // Two separate fetches give two copies of the same row version. The conflict check
            // below relies on this.
            Client first = Client.GetClient(client.Id);
            Client second = Client.GetClient(client.Id);
            Assert.Equal("Acme Ltd", first.Name);
            Assert.Contains(ClientList.GetClientList().Cast<ClientInfo>(), c => c.Id == client.Id && c.Code == "C001");

            first.Name = "Acme Limited";
            // The first copy saves and changes the stored row, so the second copy is now stale.
            first.Save();
            second.Name = "Acme Inc";
            // The stale save is refused. The data portal wraps the business exception, so the
            // message is read from BusinessException.
            DataPortalException e = Assert.Throws<DataPortalException>(() => second.Save());
            Assert.Contains("changed or deleted by another user", e.BusinessException.Message);
            // The row keeps the first writer's name, so the refused save wrote nothing.
            Assert.Equal("Acme Limited", Client.GetClient(client.Id).Name);
        }

        [Fact]
        public void ResourcesAndProjectsAreScheduledAndReported()
        {
            Resource resource = Resource.NewResource();
            resource.Code = "R001";
            resource.FirstName = "Ann";
            resource.LastName = "Smith";
            resource.Schedulable = true;
            resource = resource.Save();
            // A resource that has no assignments yet lists as "Available".
            Assert.Contains(ResourceList.GetResourceList().Cast<ResourceInfo>(), r => r.Id == resource.Id && r.Status == "Available");
            // A lower bound is used because other tests save schedulable resources into the same
            // shared database.
            Assert.True(ResourceList.CountSchedulable() >= 1);

            ProjectTypes types = ProjectTypes.GetProjectTypes();
            // ProjectTypes exposes AddNew through IBindingList, so the list is cast before a new
            // editable type is added.
            ProjectType type = (ProjectType)((System.ComponentModel.IBindingList)types).AddNew();
            type.Description = "Audit";
            types = types.Save();
            // The cache is cleared so that GetList reads the newly saved type. Single then depends
            // on "Audit" being used by no other test.
            ProjectTypeList.InvalidateCache();
            int typeId = ProjectTypeList.GetList().Single(t => t.Value == "Audit").Key;

            Client client = Client.NewClient();
            client.Code = "C002";
            client.Name = "Beta plc";
            client.Email = "beta@example.com";
            client = client.Save();

            Project project = Project.NewProject();
            // A new project starts as Unscheduled, with the Unscheduled milestone.
            Assert.Equal((int)ProjectStatus.Unscheduled, project.StatusId);
            Assert.Equal((int)DefaultProjectMilestone.Unscheduled, project.MilestoneId);
            project.ClientId = client.Id;
            project.TypeId = typeId;
            project.InChargeId = resource.Id;
            project.Name = "Beta audit";
            // The project is assigned one resource for three days. Once saved with this
            // assignment, the project is expected back as Scheduled.
            project.Resources.Assign(resource.Id, DateTime.Today, DateTime.Today.AddDays(2));
            project = project.Save();

            Project fetched = Project.GetProject(project.Id);
            Assert.Equal("Beta audit", fetched.Name);
            Assert.Equal((int)ProjectStatus.Scheduled, fetched.StatusId);
            Assert.Equal(resource.Id, fetched.Resources.Cast<ProjectResource>().Single().ResourceId);
            Assert.Contains(ProjectList.GetProjectList(client.Id).Cast<ProjectInfo>(), p => p.Id == project.Id);
            Assert.Single(Client.GetClient(client.Id).Projects.Cast<ClientProject>());
            // Search on "Beta" with the other two filters empty. The result joins the client name,
            // the in-charge resource's full name and the status text.
            Assert.Contains(ProjectSearchList.GetProjectSearchList("Beta", string.Empty, string.Empty).Cast<ProjectSearchInfo>(),
                p => p.ClientName == "Beta plc" && p.InChargeName == "Ann Smith" && p.ProjectStatus == "Scheduled");
        }

        /// <summary>
        /// An assignment's hours on a weekday leave out only the part of the 12:00 to 13:00 break
        /// that the period covers, and count no time outside the 08:00 to 17:00 working day.
        /// </summary>
        [Fact]
        public void AssignmentHoursLeaveOutOnlyThePartOfTheBreakThatThePeriodCovers()
        {
            Resource resource = Resource.NewResource();
            resource.Code = "R003";
            resource.FirstName = "Bo";
            resource.LastName = "Lund";
            resource = resource.Save();
            // This date is a Monday, so each offset below is counted in hours from midnight at the
            // start of that Monday. Negative offsets fall on the weekend before.
            DateTime monday = new DateTime(2026, 3, 2);
            // Each period builds a new, unsaved assignment for the saved resource, and its
            // WorkingHours is rounded to two places. The rounding keeps quarter-hour results such
            // as 2.00 comparable as exact decimals.
            Func<double, double, decimal> hours = (start, end) => Math.Round(ProjectResource.NewProjectResource(resource.Id,
                monday.AddHours(start), monday.AddHours(end)).WorkingHours, 2);

            // 12:15 to 15:00 is 2.75 hours, less the 0.75 hours from 12:15 to 13:00, which gives
            // 2.
            Assert.Equal(2m, hours(12.25, 15));
            // 9:00 to 12:15 is 3.25 hours, less the 0.25 hours of break it covers, which gives 3.
            Assert.Equal(3m, hours(9, 12.25));
            // This period ends just as the break starts, so no time is left out.
            Assert.Equal(3m, hours(9, 12));
            // Monday 12:15 to 17:00 gives 4.75 - 0.75 = 4 hours, and Tuesday 08:00 to 11:00 gives
            // 3, for a total of 7.
            Assert.Equal(7m, hours(12.25, 24 + 11));
            // Monday 15:00 to 17:00 gives 2 hours, and Tuesday 08:00 to 12:15 gives 4.25 - 0.25 =
            // 4, for a total of 6.
            Assert.Equal(6m, hours(15, 24 + 12.25));
            // Only 08:00 to 09:00 falls inside the working day, which gives 1 hour.
            Assert.Equal(1m, hours(7, 9));
            // The whole period, from Monday evening to Tuesday morning, lies outside 08:00 to
            // 17:00, so it counts no hours.
            Assert.Equal(0m, hours(18, 24 + 7));
            // Plain dates: Monday to Saturday, and Saturday to the next Friday.
            Assert.Equal(40m, hours(0, 5 * 24));
            // Saturday and Sunday count nothing. Monday to Thursday give 4 x 8 = 32 hours.
            Assert.Equal(32m, hours(-2 * 24, 4 * 24));
        }

        [Fact]
        public void ClientsAreImportedFromACsvTableThroughTheStagingTable()
        {
            DataTable csv = new DataTable();
            // The column names stand for the headers of a file, and they deliberately differ from
            // the staging table's own field names.
            csv.Columns.Add("ClientCode");
            csv.Columns.Add("ClientName");
            csv.Columns.Add("Mail");
            csv.Columns.Add("Web");
            csv.Rows.Add("I001", "Import One", "one@example.com", "one.example.com");
            // Rows.Add is given fewer values than there are columns, so this row's Web column is
            // left as DBNull.
            csv.Rows.Add("I002", "Import Two", "two@example.com");
            // The import form offers the staging table's columns, then the user maps file columns to them.
            CSVMappings mappings = CSVMappings.GetCSVMappings("Schedule_ClientImport");
            // Key columns are skipped, so that only the non-key columns of the staging table get a
            // mapping.
            foreach (DataRow r in CSVSQLImport.GetColumnNames("Schedule_ClientImport").Rows)
                if (!Convert.ToBoolean(r["IsKey"]))
                    mappings.AddMapping("Schedule_ClientImport", r["ColumnName"].ToString());
            // Each system field is matched case-insensitively and pointed at its file column. Any
            // mapping that matches none of these names keeps no file column.
            foreach (CSVMapping mapping in mappings)
            {
                if (string.Equals(mapping.SystemField, "ClientIntegrationLink", StringComparison.OrdinalIgnoreCase))
                    mapping.CSVField = "ClientCode";
                if (string.Equals(mapping.SystemField, "Name", StringComparison.OrdinalIgnoreCase))
                    mapping.CSVField = "ClientName";
                if (string.Equals(mapping.SystemField, "Email", StringComparison.OrdinalIgnoreCase))
                    mapping.CSVField = "Mail";
                if (string.Equals(mapping.SystemField, "WebSite", StringComparison.OrdinalIgnoreCase))
                    mapping.CSVField = "Web";
            }

            // The mapped rows go into the staging table, and from there become real clients.
            new CSVSQLImport().CopyToSQL(csv, mappings, "Schedule_ClientImport");

            ClientInfo[] clients = ClientList.GetClientList().Cast<ClientInfo>().ToArray();
            Assert.Contains(clients, c => c.Code == "I001" && c.Name == "Import One");
            Assert.Contains(clients, c => c.Code == "I002" && c.Name == "Import Two");
            // The staging row is saved again while its keys are mapped; its other fields go through.
            Assert.Equal("one.example.com", Client.GetClient(clients.Single(c => c.Code == "I001").Id).WebSite);
            // After the import the staging table is empty.
            Assert.Empty(ClientImportList.GetClientImportList().Cast<object>());
        }

        [Fact]
        public void StagedImportRowsAreReadWholeFoundByCodeAndDeleted()
        {
            ResourceImport staff = ResourceImport.NewResourceImport();
            staff.Code = "S700";
            staff.ResourceTypeId = "2";
            staff = staff.Save();
            // The staged row is read back with its string ResourceTypeId intact.
            Assert.Equal("2", ResourceImportList.GetResourceImportList().Cast<ResourceImportInfo>().Single(r => r.Id == staff.Id).ResourceTypeId);
            ResourceImport.DeleteResourceImport(staff.Id);

            Client client = Client.NewClient();
            client.Code = "C700";
            client.Name = "Exists Ltd";
            client.Email = "exists@example.com";
            client.Save();
            ClientImport staged = ClientImport.NewClientImport();
            staged.Code = "S701";
            staged.Name = "Staged Ltd";
            staged = staged.Save();
            // Each Exists call looks only at its own table. "C700" is found among clients and
            // "S701" only among staged imports, and neither is found in the other table.
            Assert.True(Client.Exists("C700"));
            Assert.False(Client.Exists("S701"));
            Assert.True(ClientImport.Exists("S701"));
            Assert.False(ClientImport.Exists("C700"));

            ClientImport.DeleteClientImport(staged.Id);
            // After the delete, the code is gone both from the Exists check and from the staging
            // list.
            Assert.False(ClientImport.Exists("S701"));
            Assert.DoesNotContain(ClientImportList.GetClientImportList().Cast<ClientImportInfo>(), c => c.Id == staged.Id);
        }

        [Fact]
        public void ASaveThatFailsPartWayLeavesNothingBehind()
        {
            Resource resource = Resource.NewResource();
            resource.Code = "R009";
            resource.FirstName = "Gone";
            resource.LastName = "Soon";
            resource.Schedulable = true;
            resource = resource.Save();

            Client client = Client.NewClient();
            client.Code = "C009";
            client.Name = "Rollback Ltd";
            client.Email = "rb@example.com";
            client = client.Save();

            Project project = Project.NewProject();
            project.ClientId = client.Id;
            ProjectTypes types = ProjectTypes.GetProjectTypes();
            ((ProjectType)((System.ComponentModel.IBindingList)types).AddNew()).Description = "Rollback";
            types.Save();
            ProjectTypeList.InvalidateCache();
            project.TypeId = ProjectTypeList.GetList().Single(t => t.Value == "Rollback").Key;
            project.InChargeId = resource.Id;
            project.Name = "Half saved";
            // The assignment is added while the resource still exists, and the resource is deleted
            // afterwards, before the save.
            project.Resources.Assign(resource.Id, DateTime.Today, DateTime.Today.AddDays(1));
            // The assignment's insert fails after the project's own insert, inside one transaction.
            Resource.DeleteResource(resource.Id);

            // The save fails part way through.
            Assert.Throws<DataPortalException>(() => project.Save());
            // The project row was rolled back together with the failed assignment, so the list
            // shows no project of that name.
            Assert.DoesNotContain(ProjectList.GetProjectList(client.Id).Cast<ProjectInfo>(), p => p.Name == "Half saved");
        }
    }
}
