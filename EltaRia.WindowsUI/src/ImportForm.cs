using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using EltaRia.WindowsUI.Properties;

using EltaRia.BusinessLayer.Utilities;
using Csla;
using EltaRia.WindowsControls;

namespace EltaRia.WindowsUI
{
    /// <summary>
    /// This form provides the ability to import a CSV file to the EltaRia Database using a user created mapping file
    /// </summary>
    public partial class ImportForm : Form
    {
        #region Private Variables

        // the mappings that will be used to map a CSV file to a EltaRia Table
        private EltaRia.BusinessLayer.Utilities.CSVMappings mappings;

        // this table will contain the csv rows being imported
        private System.Data.DataTable csvTable;

        // this table contains the fields from the CSV table
        private System.Data.DataTable csvFieldTable;

        // this table contains the fields from EltaRia
        private System.Data.DataTable systemColumnTable;

        #endregion

        #region User Interface Events

        /// <summary>
        /// This method will display the CSV Import form
        /// </summary>
        public ImportForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is called when the button is clicked to open the CSV file.  This will load the CSV into the datagrid.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void openCSVFileButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (csvFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // set the text of the csvFileTextBox and open up the file for loading
                    string Filename = csvFileDialog.FileName;
                    // Set the text box before GetMappings, which does nothing while this text is
                    // empty.
                    csvFileTextBox.Text = Filename;
                    csvFileTextBox.Focus();

                    // let's determine what folder the file is located in
                    int i = Filename.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
                    // The dialog returns a full path, so a separator is present. For example,
                    // "C:\data\clients.csv" gives path "C:\data" and file "clients.csv".
                    string path = Filename.Substring(0, i);
                    string file = Filename.Substring(i + 1, Filename.Length - (i + 1));

                    // get the mappings for the table
                    GetMappings();

                    // get the system fields
                    GetSystemFields(mappings);

                    // load the file
                    LoadCSVFile(path, file);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// This is called when the Table combo box value has changed, which should then load a new set of mappings to display
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tableCombo_ValueChanged(object sender, EventArgs e)
        {
            // Mappings reload only once a file has been chosen. The system fields and the loaded
            // rows are not refreshed here.
            GetMappings();
        }

        /// <summary>
        /// This is called when the Save Map button is clicked.  This will save the mapping file.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void saveMapButton_Click(object sender, EventArgs e)
        {
            // List change events stay off while the clone is saved, so the grid does not react to
            // the swap. The finally block turns them back on, whatever the outcome.
            mappingBindingSource.RaiseListChangedEvents = false;

            // The save runs on a clone, so if it fails the bound mappings keep their pending
            // edits.
            EltaRia.BusinessLayer.Utilities.CSVMappings editedPanel = mappings.Clone();
            editedPanel.ApplyEdit();

            try
            {
                // Save returns a new object, so the field is replaced and editing is reopened on
                // it.
                mappings = editedPanel.Save();
                mappingBindingSource.DataSource = mappings;
                mappings.BeginEdit();
            }
            catch (Csla.DataPortalException ex)
            {
                // The portal wraps the real error, so the inner business exception is shown.
                MessageBox.Show(ex.BusinessException.ToString(),
                    Resources.DataPortalSaveException,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(),
                    Resources.DataPortalSaveException,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                mappingBindingSource.RaiseListChangedEvents = true;
                mappingBindingSource.ResetBindings(false);
            }

        }

        /// <summary>
        /// This is called when the Import button is clicked, which will import the data based on the mappings and the table selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void importButton_Click(object sender, EventArgs e)
        {
            EltaRia.BusinessLayer.Utilities.CSVSQLImport import = new EltaRia.BusinessLayer.Utilities.CSVSQLImport();
            import.ImportProgress += new EltaRiaImportEventHandler(CSVSQLImport_ImportProgress);
            try
            {
                import.CopyToSQL(csvTable, mappings, tableCombo.Value.ToString());

                MessageBox.Show("Import Complete", Resources.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (System.ArgumentOutOfRangeException ao)
            {
                MessageBox.Show(ao.Message, Resources.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.InvalidOperationException io)
            {
                MessageBox.Show(io.Message, Resources.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (System.NullReferenceException nr)
            {
                MessageBox.Show(nr.Message, Resources.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This is called during the CSVSQLImport to report the progress during the import
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CSVSQLImport_ImportProgress(object sender, CSVSQLImport.EltaRiaImportEventArgs e)
        {
            statusLabel.Text = string.Format("{0}%", e.Progress);
            // Refresh repaints at once instead of waiting for the message loop.
            statusLabel.Refresh();

            // An empty message leaves the previous description on screen.
            if (e.Message != "")
            {
                statusDescriptionLabel.Text = e.Message;
                statusDescriptionLabel.Refresh();
            }

            // The designer keeps the bar's default range of 0 to 100, and a value outside it
            // throws. A progress of 45 shows "45%" and fills the bar to 45.
            importProgressBar.Value = e.Progress;
            importProgressBar.Refresh();
        }

        /// <summary>
        /// The user clicked the close button on the form, which closes the form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
        #region Helper Methods

        /// <summary>
        /// This methods will get a set of mappings based on the current table and CSV File name
        /// </summary>
        private void GetMappings()
        {
            // Mappings are looked up by the combo's display text, for example "Client". Column
            // lookups and the import use its value, for example "Schedule_ClientImport".
            if ((tableCombo.Text != string.Empty) && (csvFileTextBox.Text != string.Empty))
            {
                // retrieve the mappings
                mappings = EltaRia.BusinessLayer.Utilities.CSVMappings.GetCSVMappings(tableCombo.Text);

                // set the mapping binding to this table
                mappingBindingSource.DataSource = mappings;
                // The designer starts this button disabled, so saving is possible only after a
                // mapping set is loaded.
                saveMapButton.Enabled = true;
            }
        }

        /// <summary>
        /// This method will retrieve a set of Fields that are associated with the EltaRia Table
        /// </summary>
        /// <param name="mappings"></param>
        private void GetSystemFields(EltaRia.BusinessLayer.Utilities.CSVMappings mappings)
        {
            // Rows are seeded only when no saved mapping exists for the table, so a saved mapping
            // is never overwritten.
            if (mappings.Count == 0)
            {
                // get the column names for the selected table
                systemColumnTable = EltaRia.BusinessLayer.Utilities.CSVSQLImport.GetColumnNames(tableCombo.Value.ToString());

                foreach (System.Data.DataRow r in systemColumnTable.Rows)
                {
                    // Key columns and LastChanged are left out, so no file column can be mapped to
                    // them.
                    if ((Convert.ToBoolean(r["IsKey"]) == false) && (r["ColumnName"].ToString() != "LastChanged"))
                    {
                        // create a new row for the mapping file
                        mappings.AddMapping(tableCombo.Text, r["ColumnName"].ToString());
                    }
                }
            }
        }

        /// <summary>
        /// This method will load a CSV file from the specified folder
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="csvFile"></param>
        private void LoadCSVFile(string folderPath, string csvFile)
        {
            // create a new csv import class
            EltaRia.BusinessLayer.Utilities.CSVImport csv = new EltaRia.BusinessLayer.Utilities.CSVImport(folderPath, csvFile);

            // load the file into the csvTable
            csvTable = csv.ReadCSV();

            // load the field name into the csvFieldTable
            csvFieldTable = new System.Data.DataTable();
            // This one-column table lists the file's column names for the CSV Field drop-down in
            // the grid.
            csvFieldTable.Columns.Add("CSV Field");

            foreach (System.Data.DataColumn c in csvTable.Columns)
            {
                // One row per file column, so a file with columns Name and Phone gives two
                // choices.
                csvFieldTable.Rows.Add(c.ColumnName);
            }

            this.csvFieldDropDown.DataSource = csvFieldTable;
        }

        #endregion
        private void ImportForm_Load(object sender, EventArgs e)
        {
        }
    }
}
