using System;
using System.Windows.Forms;
using System.ComponentModel;
using EltaRia.Settings;
using EltaRia.BusinessLayer;
using System.Data.SqlClient;
using EltaRia.WindowsUI.Properties;

namespace EltaRia.WindowsUI
{
    /// <summary>
    /// RestoreForm Class
    /// This class is the user interface used to restore a practice, the user must supply a backup file and destination
    /// </summary>
    public partial class RestoreForm : Form
    {
        #region Class Level Members
        /// <summary>
        /// Holds the connection read from the backup until a successful test replaces it with one
        /// built from the form fields. The restore uses whatever this holds at that moment.
        /// </summary>
        private string connectionString = string.Empty;
        #endregion

        #region Constructors
        /// <summary>
        /// RestoreForm
        /// Default constructor to initialize the class
        /// </summary>
        public RestoreForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// backupPathButton_Click
        /// Event handler for the backup button fired when the user clicks the ellipsis button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backupPathButton_Click(object sender, EventArgs e)
        {
            if (openBackupFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // This replaces any string stored by an earlier successful test. Filling the
                // fields below raises the TextChanged handlers, which disable Restore wherever the
                // server, login or password text actually changes.
                connectionString = EltaRiaPractice.GetConnectionFromBackup(openBackupFileDialog.FileName);
                this.PopulateDatabaseDetails(this.connectionString);
                this.backupPathTextBox.Text = openBackupFileDialog.FileName;
                backupPathTextBox.Focus();
            }
        }
        /// <summary>
        /// PopulateDatabaseDetails
        /// Populate the database connection into the correct labels
        /// </summary>
        /// <param name="connectionString"></param>
        private void PopulateDatabaseDetails(string connectionString)
        {
            // A malformed string makes this constructor throw, and nothing in the click handler
            // catches it. Keys missing from the string come back as empty text.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(connectionString);
            this.sqlServerCombo.Text = builder.DataSource;
            // The database name box is read-only, so the catalog always comes from the backup and
            // cannot be edited here.
            this.databaseNameTextBox.Text = builder.InitialCatalog;
            this.loginNameTextBox.Text = builder.UserID;
            this.passwordTextBox.Text = builder.Password;
        }

        /// <summary>
        /// practicePathButton_Click
        /// Event handler for the practice button fired when the user clicks the ellipsis button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void practicePathButton_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.practiceFilePathTextBox.Text = folderBrowserDialog.SelectedPath;
                practiceFilePathTextBox.Focus();
            }
        }
        /// <summary>
        /// testSQLConnectionButton_Click
        /// Event handler used to test the connection to the specified SQL server
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void testSQLConnectionButton_Click(object sender, EventArgs e)
        {
            string newPracticeConnectionString = EltaRiaDatabase.BuildConnectionString(sqlServerCombo.Text,
                                                                           this.databaseNameTextBox.Text,
                                                                           this.loginNameTextBox.Text,
                                                                           this.passwordTextBox.Text,
                                                                            this.windowsIntegratedCheckBox.Checked,
                                                                            false
                                                                               );

            // The test connects to master rather than the target database. It checks only the
            // server and the login, and never opens the database being restored to.
            string masterConnectionString = EltaRiaDatabase.BuildConnectionString(sqlServerCombo.Text, "master", this.loginNameTextBox.Text, this.passwordTextBox.Text,this.windowsIntegratedCheckBox.Checked,false);


            if (EltaRiaDatabase.CanConnect(masterConnectionString))
            {
                MessageBox.Show("Connection to the specified SQL Server Successful.", "SQL Server Connection.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Only a successful test swaps in the string built from the fields. A failed test
                // leaves the previous string in place, but Restore stays disabled.
                this.connectionString = newPracticeConnectionString;
                this.restoreButton.Enabled = true;
                
            }
            else
            {
                MessageBox.Show("Unable to connect to the specified SQL Server.", "SQL Server Connection.", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                this.restoreButton.Enabled = false;
            }
        }
        /// <summary>
        /// restoreButton_Click
        /// Event handler used to perform the restore of a practice
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void restoreButton_Click(object sender, EventArgs e)
        {
            try
            {
                // first validate
                if (this.ValidateForm())
                {
                    // The path boxes are read-only, so these paths come only from the file and
                    // folder dialogs.
                    EltaRiaPractice.RestorePractice(this.practiceFilePathTextBox.Text, this.connectionString, this.backupPathTextBox.Text);

                    MessageBox.Show("Practice restored successfully", EltaRia.WindowsUI.Properties.Resources.EltaRiaHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the restore is shown as a warning, and the form stays open so
                // the user can retry.
                MessageBox.Show(ex.Message, EltaRia.WindowsUI.Properties.Resources.EltaRiaHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Validation
        /// <summary>
        /// ValidateBackupPath
        /// Method used to validate the backup path
        /// </summary>
        private bool ValidateBackupPath()
        {
            bool pathValidated = true;
            if (backupPathTextBox.Text == String.Empty)
            {
                this.validationProvider.SetError(backupPathTextBox, "Please select a backup path");
                pathValidated = false;
            }
            else
            {
                this.validationProvider.SetError(backupPathTextBox, "");
            }
            return pathValidated;
        }
        /// <summary>
        /// ValidatePracticePath
        /// Method to validate the practice path
        /// </summary>
        /// <returns></returns>
        private bool ValidatePracticePath()
        {
            bool pathValidated = true;
            if (practiceFilePathTextBox.Text == String.Empty)
            {
                this.validationProvider.SetError(practiceFilePathTextBox, "Please select a practice path");
                pathValidated = false;
            }
            else
            {
                this.validationProvider.SetError(practiceFilePathTextBox, "");
            }
            return pathValidated;
        }
        /// <summary>
        /// backupPathTextBox_Validating
        /// Event fired to validate the backup file to restore
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void backupPathTextBox_Validating(object sender, CancelEventArgs e)
        {
            // The result is ignored and e.Cancel is never set, so an empty path shows an error
            // icon but does not hold focus.
            this.ValidateBackupPath();
        }
        /// <summary>
        /// practiceFilePathTextBox_Validating
        /// Event fired to validate the destination for the new practice file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void practiceFilePathTextBox_Validating(object sender, CancelEventArgs e)
        {
            this.ValidatePracticePath();
        }

        /// <summary>
        /// ValidateForm
        /// Method used to validate the form before performing the restore
        /// </summary>
        /// <returns></returns>
        private bool ValidateForm()
        {
            bool formValidated = true;
            // Both checks run before their results are combined, so an error icon appears on every
            // empty path, not just the first.
            bool pathValidated = this.ValidatePracticePath();
            bool backupValidated = this.ValidateBackupPath();
  
            if (pathValidated && backupValidated != false)
            {
                formValidated = true;
            }
            else
            {
                formValidated = false;
            }
            return formValidated;
        }

        #endregion

        /// <summary>
        /// Any edit to the server, login or password disables Restore until the connection is
        /// tested again. The hidden Windows Integration checkbox has no such handler.
        /// </summary>
        private void sqlServerCombo_TextChanged(object sender, EventArgs e)
        {
            this.restoreButton.Enabled = false;
        }

        private void loginNameTextBox_TextChanged(object sender, EventArgs e)
        {
            this.restoreButton.Enabled = false;
        }

        private void passwordTextBox_TextChanged(object sender, EventArgs e)
        {
            this.restoreButton.Enabled = false;
        }
    }
}
