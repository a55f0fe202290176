/*
 * Drives the practice application end to end against a SQL Server database that PracticeFixture
 * creates once and xUnit shares with every test of JobsTests. Forms are shown, and their controls
 * are found by name or their private members are reached by reflection, and their buttons are
 * clicked. Modal message boxes and file dialogs are answered by WinForms timers that poll
 * Application.OpenForms while the click that opened them is still blocking. The mail tests need
 * the practice's mail server set to loopback and a listener on port 2526. Tests that switch to
 * another practice database reopen the fixture's practice file in finally, because the open
 * connection is shared state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EltaRia.BusinessLayer;
using EltaRia.BusinessLayer.Admin;
using EltaRia.BusinessLayer.EmailTemplates;
using EltaRia.BusinessLayer.Security;
using EltaRia.BusinessLayer.Utilities;
using EltaRia.Settings;
using EltaRia.WindowsUI;
using ExcelDataReader;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Jobs.Tests
{
    /// <summary>
    /// The practice of the job tests, created as the practice wizard creates one, with two clients,
    /// a resource and a project that has the resource assigned.
    /// </summary>
    public class PracticeFixture
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "eltaria-jobs-tests");
        public readonly string PracticeFile;
        /// <summary>
        /// Read once when the fixture is built; its catalog name is the practice database the
        /// wizard call below creates.
        /// </summary>
        public readonly string Connection = Database.SWConnection;
        public readonly Resource Resource;
        public readonly Project Project;

        public PracticeFixture()
        {
            SqlConnectionStringBuilder practice = new SqlConnectionStringBuilder(Connection);
            // Drops the practice database and the names that the restore and wizard tests create,
            // so each run starts without databases left over from an earlier one.
            foreach (string name in new[] { practice.InitialCatalog, practice.InitialCatalog + "_restored", practice.InitialCatalog + "_new" })
                Drop(name);
            // The folder has a fixed name, so it is emptied by deleting and recreating it.
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            Directory.CreateDirectory(Folder);

            // Writes Jobs.scw into the folder; that file is the path kept next and reopened by
            // tests that switch practices.
            new EltaRiaPractice().CreatePractice(Folder, "Jobs", practice.InitialCatalog, Connection);
            PracticeFile = Path.Combine(Folder, "Jobs.scw");
            // The rows below are saved under the admin login, so the login has to succeed first.
            Assert.True(EltaRiaPrincipal.LoginWindows("admin"));
            Practice row = Practice.NewPractice();
            row.PracticeName = "Jobs";
            // Loopback, so the mail tests' listener on this machine receives what the application
            // sends.
            row.EmailServer = "127.0.0.1";
            row.Save();

            foreach (string[] c in new[] { new[] { "J001", "Jay One" }, new[] { "J002", "Jay Two" } })
            {
                Client client = Client.NewClient();
                client.Code = c[0];
                client.Name = c[1];
                // The address is built from the lower-cased code, so J001's address starts with
                // j001, as the project's contact address does.
                client.Email = c[0].ToLowerInvariant() + "@example.com";
                client.Save();
            }

            Resource resource = Resource.NewResource();
            resource.Code = "R100";
            resource.FirstName = "Ann";
            resource.LastName = "Smith";
            resource.Email = "ann@example.com";
            resource.Fax = "555 0100";
            resource.Schedulable = true;
            // Keeps the object that Save returns; its Id is used for the project and by the staff
            // import test.
            Resource = resource.Save();

            ProjectTypes types = ProjectTypes.GetProjectTypes();
            ((ProjectType)((System.ComponentModel.IBindingList)types).AddNew()).Description = "Audit";
            types.Save();
            // Clears the cached list so the lookup of "Audit" below finds the type just saved.
            ProjectTypeList.InvalidateCache();

            Project project = Project.NewProject();
            // Single throws if the code is missing or appears twice.
            project.ClientId = ClientList.GetClientList().Cast<ClientInfo>().Single(c => c.Code == "J001").Id;
            project.TypeId = ProjectTypeList.GetList().Single(t => t.Value == "Audit").Key;
            project.InChargeId = Resource.Id;
            project.Name = "Year end audit";
            project.ContactEmail = "j001@example.com";
            // Assigns the resource from today to tomorrow, which gives the reports their one
            // assigned row.
            project.Resources.Assign(Resource.Id, DateTime.Today, DateTime.Today.AddDays(1));
            Project = project.Save();
        }

        /// <summary>
        /// Connects to master, because a database can't be dropped over a connection that is using
        /// it. It returns early when no database of that name exists, comparing names ignoring
        /// case, so dropping a missing name does nothing.
        /// </summary>
        public static void Drop(string name)
        {
            SqlConnectionStringBuilder master = new SqlConnectionStringBuilder(Database.SWConnection);
            master.InitialCatalog = "master";
            if (!DatabaseList.GetDatabaseList(master.ConnectionString).Any(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase)))
                return;
            using (SqlConnection cn = new SqlConnection(master.ConnectionString))
            using (SqlCommand cm = new SqlCommand("DROP DATABASE [" + name + "]", cn))
            {
                cn.Open();
                cm.ExecuteNonQuery();
            }
        }
    }

    public class JobsTests : IClassFixture<PracticeFixture>
    {
        private readonly PracticeFixture _fixture;
        /// <summary>
        /// The Reports folder next to the test assembly, which holds one subfolder per report
        /// group.
        /// </summary>
        private static readonly string Reports = Path.Combine(Path.GetDirectoryName(typeof(JobsTests).Assembly.Location), "Reports");

        public JobsTests(PracticeFixture fixture)
        {
            _fixture = fixture;
            // xUnit builds a new instance for each test, and earlier tests may have switched
            // practices, so each instance logs in again.
            Assert.True(EltaRiaPrincipal.LoginWindows("admin"));
        }

        private static DataTable Shown(Control view, string dataSet)
        {
            // Searches all descendants for a grid named after the data set; gives null when there
            // is none, which the folder case asserts.
            Control[] grids = view.Controls.Find(dataSet, true);
            return grids.Length == 0 ? null : (DataTable)((DataGridView)grids[0]).DataSource;
        }

        private static string[] Column(DataTable table, string column)
        {
            // Uses "as string", so DBNull or a value that isn't a string reads as null.
            return table.Rows.Cast<DataRow>().Select(r => r[column] as string).ToArray();
        }

        [Fact]
        public void ACsvOfTwoClientsPickedInTheImportFormIsMappedInItsGridAndImported()
        {
            // The same ODBC configuration as CsvFileReadTests, because the import form reads the
            // file through the same driver.
            if (Environment.GetEnvironmentVariable("ODBCSYSINI") == null)
                Environment.SetEnvironmentVariable("ODBCSYSINI", Path.GetFullPath(Path.Combine(
                    Path.GetDirectoryName(typeof(JobsTests).Assembly.Location), "../../../../stubs/TextOdbc")));
            string folder = Path.Combine(_fixture.Folder, "import");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "two.csv"),
                "Code,Name,Mail\r\nK201,\"Kent, Ltd\",kent@example.com\r\nK202,Lane Co,lane@example.com\r\n");
            using (ImportForm form = new ImportForm())
            {
                form.Show();
                Application.DoEvents();
                // Both helpers reach private members by name; a member that doesn't exist makes
                // the lookup return null and the call fail.
                Func<string, object> field = name => typeof(ImportForm).GetField(name,
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
                Action<string, object[]> call = (name, args) => typeof(ImportForm).GetMethod(name,
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, args);

                // The Client table chosen, then the file as the form takes it from its file dialog.
                ((UltraCombo)field("tableCombo")).Value = "Schedule_ClientImport";
                ((TextBox)field("csvFileTextBox")).Text = Path.Combine(folder, "two.csv");
                // Order matters: the stored mappings are loaded, then the system fields are built
                // from them, then the file fills the CSV Field choices.
                call("GetMappings", null);
                call("GetSystemFields", new[] { field("mappings") });
                call("LoadCSVFile", new object[] { folder, "two.csv" });
                Application.DoEvents();

                // Save Map's and Import's message boxes are answered as they show.
                Timer answer = new Timer { Interval = 100 };
                answer.Tick += (sender, e) =>
                {
                    // ToArray takes a snapshot first, because closing a form changes
                    // Application.OpenForms.
                    foreach (Form shown in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Modal).ToArray())
                        shown.Close();
                };
                answer.Start();

                // Each system field gets a file column from the CSV Field drop-down of the grid; the
                // map is saved, its e-mail column chosen after that, and saved again.
                Dictionary<string, string> map = new Dictionary<string, string> {
                    { "clientintegrationlink", "Code" }, { "name", "Name" }, { "email", "Mail" } };
                // Two passes: the first maps code and name and saves, the second maps e-mail and
                // saves again. The final check then needs all three columns in the stored map.
                foreach (string[] step in new[] { new[] { "clientintegrationlink", "name" }, new[] { "email" } })
                {
                    DataGridView view = ((Control)field("mappingGrid")).Controls.OfType<DataGridView>().Single();
                    DataGridViewComboBoxColumn csvField = view.Columns.OfType<DataGridViewComboBoxColumn>().Single();
                    foreach (DataGridViewRow row in view.Rows)
                    {
                        // System field names are compared in lower case, so the case the grid
                        // shows doesn't matter.
                        string system = Convert.ToString(row.Cells[0].Value).ToLowerInvariant();
                        if (!step.Contains(system))
                            continue;
                        view.CurrentCell = row.Cells[csvField.Index];
                        // The cell must enter edit mode, and its list must offer the file's header
                        // names in the order of the file.
                        Assert.True(view.BeginEdit(true));
                        Assert.Equal(new object[] { "Code", "Name", "Mail" }, csvField.Items.Cast<object>().ToArray());
                        row.Cells[csvField.Index].Value = map[system];
                        view.EndEdit();
                    }
                    ((Button)field("saveMapButton")).PerformClick();
                    Application.DoEvents();
                }

                ((Button)field("importButton")).PerformClick();
                // Stopped once Import returns, after its message boxes were answered.
                answer.Dispose();
                // Sorted, so the check doesn't depend on the order in which the mappings are
                // stored.
                Assert.Equal(new[] { "Code", "Mail", "Name" }, CSVMappings.GetCSVMappings("Client").Cast<CSVMapping>()
                    .Where(m => map.ContainsKey(m.SystemField.ToLowerInvariant())).Select(m => m.CSVField).OrderBy(f => f));
            }
            ClientInfo kent = ClientList.GetClientList().Cast<ClientInfo>().Single(c => c.Code == "K201");
            // The quoted name keeps its comma through the import.
            Assert.Equal("Kent, Ltd", kent.Name);
            Assert.Contains(ClientList.GetClientList().Cast<ClientInfo>(), c => c.Code == "K202" && c.Name == "Lane Co");
        }

        [Fact]
        public void EachReportOfTheReportsFolderShowsItsRowsAndAFolderShowsNothing()
        {
            using (ReportControl view = new ReportControl())
            {
                view.InitializeReport(Path.Combine(Reports, "Clients"), "Clients");
                // A folder rather than a report file shows no data set grid.
                Assert.Null(Shown(view, "ClientMasterList"));

                // Every report of the tree (the files of the folders), so each data set's list reads
                // its view through the stand-in.
                foreach (string report in Directory.GetDirectories(Reports).SelectMany(d => Directory.GetFiles(d, "*.rdlc", SearchOption.AllDirectories)))
                    view.InitializeReport(report, Path.GetFileNameWithoutExtension(report));

                // After the whole tree is loaded, single reports are loaded again and their grids
                // read; both fixture clients must be listed.
                view.InitializeReport(Path.Combine(Reports, "Clients", "ClientMaster.rdlc"), "ClientMaster");
                string[] codes = Column(Shown(view, "ClientMasterList"), "ClientCode");
                Assert.Contains("J001", codes);
                Assert.Contains("J002", codes);
                view.InitializeReport(Path.Combine(Reports, "Projects", "ProjectResources.rdlc"), "ProjectResources");
                DataTable assigned = Shown(view, "ProjectMasterResourceList");
                // The fixture's one project with its one assigned resource gives exactly one row.
                Assert.Equal(new[] { "Year end audit" }, Column(assigned, "ProjectName"));
                Assert.Equal(new[] { "R100" }, Column(assigned, "ResourceCode"));
            }
        }

        [Fact]
        public void ProjectControlSheetShowsTheParametersInTheOrderOfItsDataSets()
        {
            Project project = Project.GetProject(_fixture.Project.Id);
            Client client = Client.GetClient(project.ClientId);
            ArrayList parameters = new ArrayList();
            // The list order follows the report's data sets: project, client, project type,
            // in-charge resource, then two nulls. The nulls give empty data sets such as Partner,
            // checked last.
            parameters.Add(project);
            parameters.Add(client);
            parameters.Add(ProjectTypes.GetProjectTypes().GetProjectTypeById(project.TypeId));
            parameters.Add(Resource.GetResource(project.InChargeId));
            parameters.Add(null);
            parameters.Add(null);
            using (ReportForm form = new ReportForm(parameters, "EltaRia.WindowsUI.Reports.AssignmentControl.rdlc"))
            {
                form.Show();
                Assert.Equal(new[] { "Year end audit" }, Column(Shown(form, "Project"), "Name"));
                Assert.Equal(new[] { "Jay One" }, Column(Shown(form, "Client"), "Name"));
                Assert.Equal(new[] { "Audit" }, Column(Shown(form, "ProjectType"), "Description"));
                Assert.Equal(new[] { "Ann Smith" }, Column(Shown(form, "InCharge"), "FullName"));
                Assert.Empty(Shown(form, "Partner").Rows);
            }
        }

        [Fact]
        public void ResourceNoticeWithAnAttachmentReachesTheMailServerWithItsBody()
        {
            EmailTemplate template = EmailTemplate.NewEmailTemplate();
            template.Description = "Assignment notice";
            // The enum value puts the template in the resource group, where the attach form picks
            // it from.
            template.GroupId = (int)ProjectResources.MailTemplates.ResourceTemplate;
            template.From = "office@example.com";
            template.Subject = "Your assignment";
            template.Body = "<p>You are booked on the audit.</p>";
            template = template.Save();

            string file = Path.Combine(_fixture.Folder, "schedule.txt");
            File.WriteAllText(file, "Monday and Tuesday");

            Project project = Project.GetProject(_fixture.Project.Id);
            // Every assignment is flagged, so EmailResources sends to the fixture's assigned
            // resource.
            foreach (ProjectResource assignment in project.Resources)
                assignment.RequiresEmail = true;
            // Both using blocks end before the final throw check, so no listener is on the port
            // when that check sends.
            using (SmtpListener server = new SmtpListener(2526))
            using (AttachFilesForm form = new AttachFilesForm())
            {
                // As the project form sends it once the attach form is confirmed.
                form.Show();
                form.Attachments.Add(new MailAttachment(file));
                Find<TextBox>(form, "ccTextBox").Text = "boss@example.com";
                Find<Button>(form, "okButton").PerformClick();
                // OK must leave the template saved above as the form's choice, since
                // EmailResources is called with it next.
                Assert.Equal(template.Id, form.TemplateId);
                project.Resources.EmailResources(project.Id, form.Attachments, form.TemplateId, form.MailCC);

                // Waits up to 20 seconds; null means nothing arrived.
                string message = server.Receive(TimeSpan.FromSeconds(20));
                Assert.NotNull(message);
                Assert.Contains("ann@example.com", message);
                Assert.Contains("boss@example.com", message);
                Assert.Contains("Your assignment", message);
                Assert.Contains("You are booked on the audit.", message);
                Assert.Contains("schedule.txt", message);
                // The attachment travels base64-encoded, so the text is checked in that form.
                Assert.Contains(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("Monday and Tuesday")), message);
            }
            // With no mail server listening the failure reaches the caller, which then logs no send.
            Assert.Throws<System.Net.Mail.SmtpException>(() => project.Resources.EmailResources(project.Id, new MailAttachments(), template.Id, string.Empty));
        }

        private static T Find<T>(Control form, string name) where T : Control
        {
            // Single throws if the name is missing or appears on more than one control.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Enters the text as a user does: leaving the box writes it to the bound object.</summary>
        private static void Type(Control form, string name, string text)
        {
            Control box = Find<Control>(form, name);
            box.Text = text;
            // WriteValue pushes Text to the bound object now, as leaving the box would; without it
            // the click below would see the old value.
            foreach (Binding binding in box.DataBindings)
                if (binding.PropertyName == "Text")
                    binding.WriteValue();
        }

        [Fact]
        public void TheMailServerIsSetInToolsOptions()
        {
            try
            {
                using (OptionsForm form = new OptionsForm())
                {
                    form.Show();
                    Type(form, "emailServerTextBox", "mail.example.com");
                    Find<Button>(form, "button1").PerformClick();
                }
                Assert.Equal("mail.example.com", Practice.GetPractice().EmailServer);
            }
            finally
            {
                // The other mail tests send through the fixture's server.
                Practice practice = Practice.GetPractice();
                // Restores loopback even when an assert fails, so later mail tests still reach
                // their listener.
                practice.EmailServer = "127.0.0.1";
                practice.Save();
            }
        }

        [Fact]
        public void ClientMailWithAnAttachmentReachesTheMailServerWithItsBody()
        {
            EmailTemplate template = EmailTemplate.NewEmailTemplate();
            template.Description = "Client notice";
            template.GroupId = (int)ProjectResources.MailTemplates.ClientTemplate;
            template.From = "office@example.com";
            template.Subject = "Your audit";
            template.Body = "<p>Your audit starts soon.</p>";
            template.Save();
            string file = Path.Combine(_fixture.Folder, "letter.txt");
            File.WriteAllText(file, "Dear client");

            using (SmtpListener server = new SmtpListener(2526))
            using (EmailForm form = new EmailForm(Project.GetProject(_fixture.Project.Id)))
            {
                form.Show();
                // The recipient is filled from the project's contact address before anything is
                // typed.
                Assert.Equal("j001@example.com", Find<TextBox>(form, "toTextBox").Text);
                // The file is added straight to the list, which stands in for the form's browse
                // step.
                Find<CheckedListBox>(form, "attachmentListBox").Items.Add(file);
                Find<Button>(form, "sendButton").PerformClick();

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("j001@example.com", form.MailRecipient);
                string message = server.Receive(TimeSpan.FromSeconds(20));
                Assert.NotNull(message);
                Assert.Contains("Your audit", message);
                Assert.Contains("Your audit starts soon.", message);
                Assert.Contains("letter.txt", message);
                Assert.Contains(Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("Dear client")), message);
            }
        }

        /// <summary>The mappings as the import form makes them: looked up and added under the
        /// table's display name, each then given a file column.</summary>
        private static CSVMappings ClientMappings(string codeColumn)
        {
            // Only when none are stored yet does it add one mapping per column that is neither a
            // key nor LastChanged.
            CSVMappings mappings = CSVMappings.GetCSVMappings("Client");
            if (mappings.Count == 0)
                foreach (DataRow r in CSVSQLImport.GetColumnNames("Schedule_ClientImport").Rows)
                    if (!Convert.ToBoolean(r["IsKey"]) && r["ColumnName"].ToString() != "LastChanged")
                        mappings.AddMapping("Client", r["ColumnName"].ToString());
            foreach (CSVMapping mapping in mappings)
            {
                // Names are compared ignoring case, because stored system fields may be in either
                // case; the staff test adds them in lower case.
                if (string.Equals(mapping.SystemField, "ClientIntegrationLink", StringComparison.OrdinalIgnoreCase))
                    mapping.CSVField = codeColumn;
                else if (string.Equals(mapping.SystemField, "Name", StringComparison.OrdinalIgnoreCase))
                    mapping.CSVField = "Client Name";
                else if (string.Equals(mapping.SystemField, "Email", StringComparison.OrdinalIgnoreCase))
                    mapping.CSVField = "Mail";
                else
                    mapping.CSVField = "";
            }
            return mappings;
        }

        [Fact]
        public void ImportAddsTheClientsOfTheFileAndRefusesAMappingToAMissingColumn()
        {
            DataTable csv = new DataTable("CSV");
            csv.Columns.Add("Code");
            csv.Columns.Add("Client Name");
            csv.Columns.Add("Mail");
            csv.Rows.Add("K001", "Kay One", "one@example.com");
            csv.Rows.Add("K002", "Kay Two", "two@example.com");

            // "Number" isn't a column of the table, so the copy throws, and afterwards no client
            // code starts with K, so nothing was written before the failure.
            InvalidOperationException missing = Assert.Throws<InvalidOperationException>(
                () => new CSVSQLImport().CopyToSQL(csv, ClientMappings("Number"), "Schedule_ClientImport"));
            Assert.NotEmpty(missing.Message);
            Assert.DoesNotContain(ClientList.GetClientList().Cast<ClientInfo>(), c => c.Code.StartsWith("K"));

            List<int> progress = new List<int>();
            CSVSQLImport import = new CSVSQLImport();
            import.ImportProgress += (sender, e) => progress.Add(e.Progress);
            import.CopyToSQL(csv, ClientMappings("Code"), "Schedule_ClientImport");
            Assert.Equal(new[] { "Kay One", "Kay Two" }, ClientList.GetClientList().Cast<ClientInfo>()
                .Where(c => c.Code.StartsWith("K")).OrderBy(c => c.Code).Select(c => c.Name));
            // The last progress report is 100 once the copy finishes.
            Assert.Equal(100, progress.Last());
        }

        [Fact]
        public void ImportOfStaffUpdatesTheResourceOfTheSameCodeAndKeepsItsFax()
        {
            DataTable csv = new DataTable("CSV");
            // The file has the fields that the fixture gave Ann, which the import writes over, and a
            // new phone; the import form maps them by the table's lower-case column names.
            string[] columns = { "staffintegrationlink", "firstname", "lastname", "email", "phone" };
            CSVMappings mappings = CSVMappings.GetCSVMappings("Resource");
            foreach (string column in columns)
                mappings.AddMapping("Resource", column).CSVField = csv.Columns.Add(column).ColumnName;
            csv.Rows.Add("R100", "Ann", "Smith", "ann@example.com", "555 0199");

            new CSVSQLImport().CopyToSQL(csv, mappings, "Schedule_ResourceImport");
            Resource updated = Resource.GetResource(_fixture.Resource.Id);
            Assert.Equal("555 0199", updated.Phone);
            // Fax isn't in the file, so the update leaves the fixture's value in place.
            Assert.Equal("555 0100", updated.Fax);
        }

        [Fact]
        public void BackupThenRestoreUnderANewNameGivesAPracticeWithTheSameClients()
        {
            string backups = Path.Combine(_fixture.Folder, "backups");
            string restored = Path.Combine(_fixture.Folder, "restored");
            Directory.CreateDirectory(backups);
            Directory.CreateDirectory(restored);
            // The codes are taken before the backup, sorted, and compared with the restored
            // practice's codes.
            string[] clients = ClientList.GetClientList().Cast<ClientInfo>().Select(c => c.Code).OrderBy(c => c).ToArray();
            SqlConnectionStringBuilder current = new SqlConnectionStringBuilder(_fixture.Connection);

            // Records the text of each message box shown; the one box after the backup has to name
            // the backup file.
            using (MessageBoxes boxes = new MessageBoxes())
            {
                using (BackupForm form = new BackupForm())
                {
                    form.Show();
                    Find<TextBox>(form, "practiceFilePathTextBox").Text = _fixture.PracticeFile;
                    Find<TextBox>(form, "backupPathTextBox").Text = backups;
                    Find<Button>(form, "backupButton").PerformClick();
                }
                Assert.Contains(Path.Combine(backups, "Jobs.scb"), boxes.Shown.Single());

                using (RestoreForm form = new RestoreForm())
                {
                    form.Show();
                    Find<TextBox>(form, "backupPathTextBox").Text = Path.Combine(backups, "Jobs.scb");
                    Find<TextBox>(form, "practiceFilePathTextBox").Text = restored;
                    // The connection fields are written through their bindings with Type, since
                    // the form reads them from its bound object.
                    Type(form, "sqlServerCombo", current.DataSource);
                    Type(form, "databaseNameTextBox", current.InitialCatalog + "_restored");
                    Type(form, "loginNameTextBox", current.UserID);
                    Type(form, "passwordTextBox", current.Password);
                    Find<Button>(form, "testSQLConnectionButton").PerformClick();
                    Find<Button>(form, "restoreButton").PerformClick();
                }
                Assert.Equal("Practice restored successfully", boxes.Shown.Last());
            }
            try
            {
                // Opening the restored practice file switches Database.SWConnection to the
                // restored database, which the next line checks.
                new EltaRiaPractice().OpenPractice(Path.Combine(restored, "Jobs.scw"));
                Assert.Equal(current.InitialCatalog + "_restored", new SqlConnectionStringBuilder(Database.SWConnection).InitialCatalog);
                Assert.True(EltaRiaPrincipal.LoginWindows("admin"));
                Assert.Equal(clients, ClientList.GetClientList().Cast<ClientInfo>().Select(c => c.Code).OrderBy(c => c));
            }
            finally
            {
                // Reopens the fixture's practice so later tests use the original database.
                new EltaRiaPractice().OpenPractice(_fixture.PracticeFile);
            }
        }

        [Fact]
        public void WizardCreatesANewPracticeDatabaseAndOpensIt()
        {
            SqlConnectionStringBuilder current = new SqlConnectionStringBuilder(_fixture.Connection);
            string folder = Path.Combine(_fixture.Folder, "new");
            Directory.CreateDirectory(folder);
            // Dropped by the fixture at the start of the next run.
            string database = current.InitialCatalog + "_new";
            try
            {
                using (MessageBoxes boxes = new MessageBoxes())
                using (PracticeWizardForm form = new PracticeWizardForm(Practice.NewPractice()))
                {
                    Func<string, Button> button = FillWizard(form, "New Jobs", folder, current, database);
                    // Filling the pages shows only the connection test's message.
                    Assert.Equal(new[] { "Connection to the specified SQL Server Successful." }, boxes.Shown);
                    button("&Finish").PerformClick();
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                    Assert.Equal("New Jobs", form.Practice.PracticeName);
                }

                Assert.Equal(database, new SqlConnectionStringBuilder(Database.SWConnection).InitialCatalog);
                Assert.True(EltaRiaPrincipal.LoginWindows("admin"));
                Assert.Equal("New Jobs", Practice.GetPractice().PracticeName);
                Assert.Empty(ClientList.GetClientList().Cast<ClientInfo>());

                // Reopening the practice file the wizard wrote gives the same database again.
                new EltaRiaPractice().OpenPractice(Path.Combine(folder, "New Jobs.scw"));
                Assert.Equal(database, new SqlConnectionStringBuilder(Database.SWConnection).InitialCatalog);
            }
            finally
            {
                new EltaRiaPractice().OpenPractice(_fixture.PracticeFile);
            }
        }

        [Fact]
        public void AWizardWhosePracticeCannotBeCreatedDoesNotFinishWithOK()
        {
            SqlConnectionStringBuilder current = new SqlConnectionStringBuilder(_fixture.Connection);
            // The fixture doesn't drop this name, so the finally block drops it.
            string database = current.InitialCatalog + "_nofolder";
            try
            {
                using (MessageBoxes boxes = new MessageBoxes())
                using (PracticeWizardForm form = new PracticeWizardForm(Practice.NewPractice()))
                {
                    // A practice folder that is not there: its practice file can't be written.
                    Func<string, Button> button = FillWizard(form, "No Folder", Path.Combine(_fixture.Folder, "missing"), current, database);
                    // Two boxes: the connection message and the error about the practice that
                    // couldn't be created.
                    Assert.Equal(2, boxes.Shown.Count);

                    // The error is shown, Cancel stays, and Finish gives the caller no OK.
                    Assert.NotNull(button("Cancel"));
                    button("&Finish").PerformClick();
                    Assert.NotEqual(DialogResult.OK, form.DialogResult);
                }
                // The open practice stays the fixture's own.
                Assert.Equal(current.InitialCatalog, new SqlConnectionStringBuilder(Database.SWConnection).InitialCatalog);
            }
            finally
            {
                PracticeFixture.Drop(database);
            }
        }

        /// <summary>
        /// Shows the new-practice wizard and fills its pages as a user would (the server's connection
        /// tested), Next after each, up to its finish page. Gives the wizard's shown button of a text.
        /// </summary>
        private static Func<string, Button> FillWizard(PracticeWizardForm form, string name, string folder, SqlConnectionStringBuilder server, string database)
        {
            form.Show();
            Control wizard = Find<Control>(form, "practiceWizard");
            // Only visible buttons count, so a button with the same text that is hidden on another
            // page is ignored; gives null when none matches.
            Func<string, Button> button = text => wizard.Controls.OfType<Button>().SingleOrDefault(b => b.Text == text && b.Visible);
            Type(form, "practiceNameTextBox", name);
            Type(form, "practicePathTextBox", folder);
            // Four Next clicks pass the name and folder page, the server page, the database page
            // and one more page before the finish page.
            button("&Next >").PerformClick();
            Type(form, "sqlServerCombo", server.DataSource);
            Type(form, "loginNameTextBox", server.UserID);
            Type(form, "passwordTextBox", server.Password);
            Find<Button>(form, "testSQLConnectionButton").PerformClick();
            button("&Next >").PerformClick();
            Type(form, "databaseNameTextBox", database);
            button("&Next >").PerformClick();
            button("&Next >").PerformClick();
            return button;
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
            // Depth first, with each control listed before its children.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        /// <summary>
        /// Clicks Export to Excel... in the grid's context menu of the view and answers the save dialog as
        /// a user would: the file name box read, then a path typed and Save, or Cancel. Gives the proposed name.
        /// </summary>
        private static string Export(Control view, string path)
        {
            string proposed = null;
            Timer answer = new Timer { Interval = 100 };
            // Ticks while the menu click blocks in the save dialog; it returns until the dialog is
            // visible, then stops so it acts only once.
            answer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == "Save As");
                if (dialog == null)
                    return;
                answer.Stop();
                // The file name box is the one plain ComboBox with the DropDown style; subclasses
                // are excluded by the exact type check.
                ComboBox fileName = Descendants(dialog).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                proposed = fileName.Text;
                if (path != null)
                    fileName.Text = path;
                // Cancel when no path is given, so no file is written.
                Descendants(dialog).OfType<Button>().Single(b => b.Text == (path == null ? "Cancel" : "Save")).PerformClick();
            };
            answer.Start();
            // The view must contain exactly one control that has a context menu.
            ContextMenuStrip menu = Descendants(view).Select(c => c.ContextMenuStrip).Single(m => m != null);
            menu.Items["exportToExcelMenu"].PerformClick();
            answer.Dispose();
            return proposed;
        }

        [Fact]
        public void ClientsViewOfTheMainWindowSavesItsListAsAnExcelFileOnlyWhenTheDialogIsConfirmed()
        {
            string folder = Path.Combine(_fixture.Folder, "export");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "Jobs_Clients.xls");
            // Mono's file dialogs list the desktop folder and stop at a message where a new machine has none.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            using (MainForm main = new MainForm())
            {
                // The Clients group of the navigation pane, as MainForm shows it.
                typeof(MainForm).GetMethod("ShowListControl", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { "Clients" });
                Control view = Descendants(main).OfType<ClientListControl>().Single();

                // For the practice "Jobs" and the Clients view, the proposed name is
                // "Jobs_Clients"; cancelling leaves the folder empty.
                Assert.Equal("Jobs_Clients", Export(view, null));
                Assert.Empty(Directory.GetFiles(folder));

                Export(view, path);
            }

            List<string[]> rows = new List<string[]>();
            using (FileStream stream = File.OpenRead(path))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateBinaryReader(stream))
                while (reader.Read())
                    rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i))).ToArray());
            // Cells are converted to strings so codes and names compare whatever type the reader
            // gives.
            Assert.Contains("Code", rows[0]);
            Assert.Contains(rows, r => r.Contains("J001") && r.Contains("Jay One"));
            Assert.Contains(rows, r => r.Contains("J002") && r.Contains("Jay Two"));
        }

        [Fact]
        public void LeftSplitOfTheMainWindowDraggedWidensTheNavigationPane()
        {
            // The main window as the program starts it, its login answered as admin.
            Timer login = new Timer { Interval = 50 };
            // Answers the login form that MainForm shows while it starts, returning until that
            // form is visible.
            login.Tick += delegate
            {
                LoginForm form = Application.OpenForms.OfType<LoginForm>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                form.Controls["usernameTextBox"].Text = "admin";
                form.Controls["passwordTextBox"].Text = "admin";
                ((Button)form.Controls["okButton"]).PerformClick();
            };
            login.Start();
            using (MainForm main = new MainForm())
            {
                main.Show();
                login.Dispose();
                // Both controls are direct children of the main window, found by name.
                Control split = main.Controls["LeftSplit"], pane = main.Controls["ExplorerBarMain"];
                int width = pane.Width;

                // Pressed on the splitter, dragged 100 pixels to the right and let go, as the window's
                // messages bring the mouse (down, move, up).
                MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
                // Each entry is message, wParam, x. lParam puts y = 100 in the high word and x in
                // the low word, so the press at x 2 and the move and release at x 102 make a drag
                // of 100 pixels, with wParam 1 holding the left button during the move.
                foreach (int[] m in new[] { new[] { 0x0201, 1, 2 }, new[] { 0x0200, 1, 102 }, new[] { 0x0202, 0, 102 } })
                    wndProc.Invoke(split, new object[] { Message.Create(split.Handle, m[0], (IntPtr)m[1], (IntPtr)(100 << 16 | m[2])) });

                // The pane grows by exactly the drag distance.
                Assert.Equal(width + 100, pane.Width);
            }
        }
    }
}
