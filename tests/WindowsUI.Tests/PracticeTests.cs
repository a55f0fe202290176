/*
 * Builds a fresh practice database and practice file for a test class, then tests the login form,
 * the main window's login with a retry, and opening, backing up and restoring that practice. The
 * fixture first drops any database left by an earlier run, both the practice's and the restored
 * copy. It then creates the practice and saves its Practice record. The tests share
 * Database.SWConnection, which opening a practice file changes, so any test that opens another
 * file reopens the fixture's file at the end.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EltaRia.BusinessLayer;
using EltaRia.Settings;
using EltaRia.WindowsUI;
using Xunit;

namespace WindowsUI.Tests
{
    /// <summary>
    /// Creates the practice that the test config names as the practice wizard does (the practice
    /// and its file through EltaRiaPractice, then the practice saved), after dropping what a
    /// previous run left.
    /// </summary>
    public class PracticeFixture
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "eltaria-windowsui-tests");
        public readonly string PracticeFile;

        public PracticeFixture()
        {
            // Each test class makes the practice again: the pooled connections to the one it drops go first.
            SqlConnection.ClearAllPools();
            SqlConnectionStringBuilder practice = new SqlConnectionStringBuilder(Database.SWConnection);
            // A connection string for the same server, used to list the databases and drop them.
            string master = EltaRiaDatabase.BuildConnectionString(practice.DataSource, practice.InitialCatalog,
                practice.UserID, practice.Password, false, true);
            // The restored copy is dropped too, since
            // APracticeIsOpenedFromItsFileAndRestoredFromItsBackup creates it under this suffixed
            // name.
            foreach (string name in new[] { practice.InitialCatalog, practice.InitialCatalog + "_restored" })
            {
                // Only databases that exist are dropped, and names are compared without regard to
                // case.
                if (DatabaseList.GetDatabaseList(master).Any(d => string.Equals(d.Name, name, StringComparison.OrdinalIgnoreCase)))
                {
                    using (SqlConnection cn = new SqlConnection(master))
                    using (SqlCommand cm = new SqlCommand("DROP DATABASE [" + name + "]", cn))
                    {
                        cn.Open();
                        cm.ExecuteNonQuery();
                    }
                }
            }
            // The folder is deleted recursively, so no file from an earlier run survives.
            if (Directory.Exists(Folder)) Directory.Delete(Folder, true);
            Directory.CreateDirectory(Folder);

            new EltaRiaPractice().CreatePractice(Folder, "Tests", practice.InitialCatalog, Database.SWConnection);
            Practice created = Practice.NewPractice();
            created.PracticeName = "Tests";
            created.Save();
            // The file CreatePractice wrote, named after the practice, whose text the tests
            // compare with the connection string.
            PracticeFile = Path.Combine(Folder, "Tests.scw");
        }
    }

    public class PracticeTests : IClassFixture<PracticeFixture>
    {
        private readonly PracticeFixture _fixture;

        public PracticeTests(PracticeFixture fixture)
        {
            _fixture = fixture;
        }

        [Fact]
        public void LoginFormLogsInTheFirstUserWithItsPasswordAndRefusesAWrongOne()
        {
            // A wrong password must leave no one authenticated; Login logs out first, so no
            // earlier login can pass this check.
            Assert.False(Login("admin", "wrong"));
            Assert.False(Csla.ApplicationContext.User.Identity.IsAuthenticated);

            Assert.True(Login("admin", "admin"));
            Assert.True(Csla.ApplicationContext.User.Identity.IsAuthenticated);
            Assert.Equal("admin", Csla.ApplicationContext.User.Identity.Name);
        }

        [Fact]
        public void AWrongPasswordThenTheRightOneLogsTheUserIntoTheMainWindow()
        {
            // MainForm's login as its start and File > Change User run it: the login form answered
            // first with a wrong password, then, shown again, with the right one.
            Queue<string> passwords = new Queue<string>(new[] { "wrong", "admin" });
            // Ticks run inside the login form's modal loop while DoLogin waits; each tick that
            // finds the form visible uses the next password, and the queue empties after two.
            Timer answer = new Timer { Interval = 50 };
            answer.Tick += (sender, e) =>
            {
                LoginForm form = Application.OpenForms.OfType<LoginForm>().FirstOrDefault(f => f.Visible);
                if (form == null || passwords.Count == 0) return;
                form.Controls["usernameTextBox"].Text = "admin";
                form.Controls["passwordTextBox"].Text = passwords.Dequeue();
                ((Button)form.Controls["okButton"]).PerformClick();
            };
            // Not disposed: the program's busy messages go to the main window's status bar.
            MainForm main = new MainForm();
            answer.Start();
            // DoLogin is private, so it is called by reflection and its result is read as a bool.
            bool loggedIn = (bool)typeof(MainForm).GetMethod("DoLogin", System.Reflection.BindingFlags.NonPublic
                | System.Reflection.BindingFlags.Instance).Invoke(main, null);
            answer.Dispose();
            // An empty queue shows the login form was shown twice: once refused, once accepted.
            Assert.Empty(passwords);
            Assert.True(loggedIn);
            Assert.Equal("admin", Csla.ApplicationContext.User.Identity.Name);
        }

        // Fills in and confirms the login form as MainForm shows it; OK closes it either way.
        private static bool Login(string username, string password)
        {
            EltaRia.BusinessLayer.Security.EltaRiaPrincipal.Logout();
            using (LoginForm form = new LoginForm())
            {
                // Show rather than ShowDialog, so PerformClick returns here and the form's state
                // can be checked.
                form.Show();
                form.Controls["usernameTextBox"].Text = username;
                form.Controls["passwordTextBox"].Text = password;
                ((Button)form.Controls["okButton"]).PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.False(form.Visible);
            }
            return Csla.ApplicationContext.User.Identity.IsAuthenticated;
        }

        [Fact]
        public void APracticeIsOpenedFromItsFileAndRestoredFromItsBackup()
        {
            string connection = Database.SWConnection;
            // The practice file holds exactly the connection string and nothing else.
            Assert.Equal(connection, File.ReadAllText(_fixture.PracticeFile));

            // Opening runs only the scripts the database lacks: none.
            List<string> messages = new List<string>();
            EltaRiaPractice opened = new EltaRiaPractice();
            opened.ScheduleDatabase.DatabaseProgress += (sender, e) => messages.Add(e.Message);
            opened.OpenPractice(_fixture.PracticeFile);
            // A single "Database ready" message means no scripts ran on an up-to-date database.
            Assert.Equal(new[] { "Database ready" }, messages);

            string backups = Path.Combine(_fixture.Folder, "backups");
            string restored = Path.Combine(_fixture.Folder, "restored");
            Directory.CreateDirectory(backups);
            Directory.CreateDirectory(restored);
            string backupFile = Path.Combine(backups, "Tests.scb");
            // The backup is named after the practice and written to the given folder; the returned
            // list includes its path.
            Assert.Contains(backupFile, EltaRiaPractice.BackupPractice(_fixture.PracticeFile, backups));
            Assert.Equal(connection, EltaRiaPractice.GetConnectionFromBackup(backupFile));

            SqlConnectionStringBuilder target = new SqlConnectionStringBuilder(connection);
            // The same server under a suffixed name, which the fixture drops on the next run.
            target.InitialCatalog += "_restored";
            EltaRiaPractice.RestorePractice(restored, target.ConnectionString, backupFile);
            try
            {
                // Opening the restored practice's file switches Database.SWConnection to the
                // restored database.
                new EltaRiaPractice().OpenPractice(Path.Combine(restored, "Tests.scw"));
                Assert.Equal(target.ConnectionString, Database.SWConnection);
                Assert.Equal("Tests", Practice.GetPractice().PracticeName);
            }
            finally
            {
                // Reopened in finally so later tests use the fixture's practice even when an
                // assertion above fails.
                new EltaRiaPractice().OpenPractice(_fixture.PracticeFile);
            }
            Assert.Equal(connection, Database.SWConnection);
        }

        [Fact]
        public void AfterARestoreOverTheOpenPracticeItsListsComeFromTheRestoredData()
        {
            // As File > Restore does in the running program: the practice's connections are in the pool.
            Assert.True(EltaRia.BusinessLayer.Security.EltaRiaPrincipal.LoginWindows("admin"));
            string backups = Path.Combine(_fixture.Folder, "before-client");
            Directory.CreateDirectory(backups);
            // The backup is taken before the client exists, so the restore must remove the client.
            EltaRiaPractice.BackupPractice(_fixture.PracticeFile, backups);
            Client client = Client.NewClient();
            client.Code = "C001";
            client.Name = "Acme Ltd";
            client.Email = "acme@example.com";
            client = client.Save();
            Assert.Contains(ClientList.GetClientList().Cast<ClientInfo>(), c => c.Id == client.Id);

            // Restored over the same connection that is open, with pooled connections to it still
            // in use.
            EltaRiaPractice.RestorePractice(_fixture.Folder, Database.SWConnection, Path.Combine(backups, "Tests.scb"));
            Assert.DoesNotContain(ClientList.GetClientList().Cast<ClientInfo>(), c => c.Id == client.Id);
        }
    }
}
