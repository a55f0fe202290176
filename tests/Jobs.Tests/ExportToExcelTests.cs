using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EltaRia.BusinessLayer.Security;
using EltaRia.WindowsUI;
using ExcelDataReader;
using Xunit;

namespace Jobs.Tests
{
    /// <summary>
    /// The job tests' practice, built again for this class: the pooled connections of the other class's
    /// practice are closed first, and this one's after, as each practice drops the database of the last.
    /// </summary>
    public class ExportPractice : IDisposable
    {
        public readonly PracticeFixture Practice;

        public ExportPractice()
        {
            SqlConnection.ClearAllPools();
            Practice = new PracticeFixture();
        }

        public void Dispose()
        {
            SqlConnection.ClearAllPools();
        }
    }

    public class ExportToExcelTests : IClassFixture<ExportPractice>
    {
        private readonly PracticeFixture _fixture;

        public ExportToExcelTests(ExportPractice fixture)
        {
            _fixture = fixture.Practice;
            Assert.True(EltaRiaPrincipal.LoginWindows("admin"));
        }

        private static IEnumerable<Control> Descendants(Control parent)
        {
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
            answer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == "Save As");
                if (dialog == null)
                    return;
                answer.Stop();
                ComboBox fileName = Descendants(dialog).OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                proposed = fileName.Text;
                if (path != null)
                    fileName.Text = path;
                Descendants(dialog).OfType<Button>().Single(b => b.Text == (path == null ? "Cancel" : "Save")).PerformClick();
            };
            answer.Start();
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
            using (MainForm main = new MainForm())
            {
                // The Clients group of the navigation pane, as MainForm shows it.
                typeof(MainForm).GetMethod("ShowListControl", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(main, new object[] { "Clients" });
                Control view = Descendants(main).OfType<ClientListControl>().Single();

                Assert.Equal("Jobs_Clients", Export(view, null));
                Assert.Empty(Directory.GetFiles(folder));

                Export(view, path);
            }

            List<string[]> rows = new List<string[]>();
            using (FileStream stream = File.OpenRead(path))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateBinaryReader(stream))
                while (reader.Read())
                    rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i))).ToArray());
            Assert.Contains("Code", rows[0]);
            Assert.Contains(rows, r => r.Contains("J001") && r.Contains("Jay One"));
            Assert.Contains(rows, r => r.Contains("J002") && r.Contains("Jay Two"));
        }
    }
}
