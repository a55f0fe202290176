namespace EltaRia.WindowsUI
{
    #region Using Directives.

    using System;
    using System.IO;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using EltaRia.BusinessLayer;
    using EltaRia.Settings;
    using Csla;

    #endregion

    /// <summary>
    /// Wizard to allow users to create new practices within EltaRia.
    /// </summary>
    public partial class PracticeWizardForm : Form
    {
        #region Private fields.

        private Practice _practice;
        /// <summary>
        /// Set by GetCasewareFilePath and copied to the practice when a CaseWare file is chosen.
        /// </summary>
        private string _casewareFilePath;
        private string _casewarePrefix;
        /// <summary>
        /// Filled when the database details page is shown. It is null until then.
        /// </summary>
        private DatabaseList databaseList;
        /// <summary>
        /// Set when the practice has been created and saved.
        /// </summary>
        private bool _practiceSaved;

        #endregion

        #region Init and Dispose.

        /// <summary>
        /// Releases the unmanaged resources used by the form and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing"><see langword="true"/> to release both managed and unmanaged resources; 
        /// <see langword="false"/> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PracticeWizardForm"/> class.
        /// </summary>
        public PracticeWizardForm(Practice practice)
        {
            // This must run before the binding source is used, because InitializeComponent creates
            // practiceBindingSource.
            InitializeComponent();

             // Setup the business object.
            _practice = practice;
            // Edits made through the bindings go into this open edit. SavePractice applies it only
            // on a clone.
            _practice.BeginEdit();

            // Update the user interface.
            practiceBindingSource.DataSource = _practice;
        }    
    
        /// <summary>
        /// Raises the <see cref="Form.Shown"/> event.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> that contains the event data.</param>
        protected override void OnShown(EventArgs e)
        {
            // Call the base class.
            base.OnShown(e);

            // Set initial focus to the practice name.
            this.practiceNameTextBox.Focus();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Gets the practice business object.
        /// </summary>
        public Practice Practice
        {
            // After a successful save, this is the object Save returned. Otherwise it is the
            // object passed to the constructor, still being edited.
            get { return _practice; }
        }

        #endregion

        #region Private methods.
     
        /// <summary>
        /// Saves the practice.
        /// If the 'rebind' parameter is set to true the databinding will be done again.
        /// </summary>
        private void SavePractice(bool rebind)
        {
            // Generate the connection string.
            string connectionString = EltaRiaDatabase.BuildConnectionString(
                this.sqlServerCombo.Text, this.databaseNameTextBox.Text, this.loginNameTextBox.Text, this.passwordTextBox.Text, this.windowsIntegratedCheckBox.Checked, false);

            // Disable list change notification.
            this.practiceBindingSource.RaiseListChangedEvents = false;

            // Clone the business object.
            Practice newPractice = this.Practice.Clone();

            // Apply the edit on the cloned business object.
            newPractice.ApplyEdit();

            // The physical practice is created before the business object is saved, so a failure
            // in CreatePractice means Save is never reached. Errors are shown and not rethrown; only
            // a save that succeeds sets _practiceSaved, which the caller checks.
            try
            {
                // Create the Practice physical and database details.
                EltaRiaPractice schedulerWarePractice = new EltaRiaPractice();

                // Register event handler.
                schedulerWarePractice.ScheduleDatabase.DatabaseProgress += new EltaRiaDatabaseEventHandler(ScheduleDatabase_DatabaseProgress);

                // Create the physical practice.
                schedulerWarePractice.CreatePractice(practicePathTextBox.Text, practiceNameTextBox.Text, databaseNameTextBox.Text, connectionString);
    
                // Save the business object to create the practice.
                this._practice = newPractice.Save();
                _practiceSaved = true;
                // This reopens an edit on the saved object, so the form holds an object in the
                // same editing state the constructor set up.
                this._practice.BeginEdit();

                // Check if should rebind and create the bindings.
                if (rebind)
                {
                    // Clearing DataSource first makes the binding source let go of the old object
                    // before it binds the saved one.
                    practiceBindingSource.DataSource = null;
                    practiceBindingSource.DataSource = this._practice;
                }
            }
            catch (DataPortalException ex)
            {
                // Display the error message.
                MessageBox.Show(ex.BusinessException.ToString(), EltaRia.WindowsUI.Properties.Resources.DataPortalSaveException, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                // Display the error message.
                MessageBox.Show(ex.ToString(), EltaRia.WindowsUI.Properties.Resources.DataPortalSaveException, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Reenable notification.
                practiceBindingSource.RaiseListChangedEvents = true;
            }
        }

        /// <summary>
        /// Handles the DatabaseProgress event of the ScheduleDatabase control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EltaRiaDatabase.EltaRiaDatabaseEventArgs"/> instance containing the event data.</param>
        private void ScheduleDatabase_DatabaseProgress(object sender, EltaRiaDatabase.EltaRiaDatabaseEventArgs e)
        {
            // Refresh repaints each control at once, so progress shows while the caller is still
            // busy creating the practice.
            this.statusLabel.Text = String.Format("{0}%", e.Progress);
            this.statusLabel.Refresh();

            // An empty message keeps the previous description on screen.
            if (e.Message != String.Empty)
            {
                this.statusDescriptionLabel.Text = e.Message;
                this.statusDescriptionLabel.Refresh();
            }

            // Progress must stay within the bar's Minimum and Maximum, which default to 0 and 100.
            // A value outside that range makes the setter throw.
            databaseProgressBar.Value = e.Progress;
            databaseProgressBar.Refresh();
        }

        #endregion

        #region Event handling.

        /// <summary>
        /// Handles the OnMoveNext event of the practiceWizard control.
        /// </summary>
        /// <param name="NextWizPanel">The page being moved to.</param>
        private void practiceWizard_OnMoveNext(GNWizardFrameWork.WizardPage NextWizPanel)
        {
            // Generate the connection string.
            string connectionString = EltaRiaDatabase.BuildConnectionString(this.sqlServerCombo.Text, this.databaseNameTextBox.Text, this.loginNameTextBox.Text, this.passwordTextBox.Text, this.windowsIntegratedCheckBox.Checked, true);

            // Next stays hidden on this page until testSQLConnectionButton_Click reports a
            // successful connection.
            if (NextWizPanel == sqlServerWizardPage)
            {
                sqlServerWizardPage.HasNextButton = false;
                sqlServerWizardPage.HasPreviousButton = true;
            }
            //Set the next button on the database page according to validity of the input
            if (NextWizPanel == databaseDetailsWizardPage)
            {
                databaseDetailsWizardPage.HasPreviousButton = true;
                databaseDetailsWizardPage.HasNextButton = false;

                // Populate database list box.
                databaseListBindingSource.DataSource = DatabaseList.GetDatabaseList(connectionString);
                databaseList = (DatabaseList)databaseListBindingSource.DataSource;

                databaseNameTextBox.Focus();

            }

            // The practice is created on the move to the finish page, not on the Finish click. If
            // the practice is not valid, the page is still shown but nothing is saved.
            if (NextWizPanel == finishWizardPage)
            {
                // Validate the form before proceeding.
                if (this.Practice.IsValid)
                {
                    // Save the business object.
                    this.SavePractice(false);

                    // Update the user interface.
                    // Once creation has succeeded, Previous and Cancel are hidden, so Finish is the
                    // only way out.
                    if (_practiceSaved)
                    {
                        finishWizardPage.HasPreviousButton = false;
                        finishWizardPage.HasCancelButton = false;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the practicePathButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void practicePathButton_Click(object sender, EventArgs e)
        {
            // Show the file browser.
            if (folderBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                    // Update the text.
                    practicePathTextBox.Text = folderBrowserDialog.SelectedPath;

                    // Change the cursor focus.
                    practicePathTextBox.Focus();
            }
        }

        /// <summary>
        /// Handles the Click event of the casewareFileButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void casewareFileButton_Click(object sender, EventArgs e)
        {
            // Show the file browser.
            if (openCasewareFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Get the CaseWare File Path.
                GetCasewareFilePath(this.openCasewareFileDialog.FileName);

                // Update the text.
                casewareFilePathTextBox.Text = _casewareFilePath;

                // Save.
                this._practice.CaseWareFilePath = _casewareFilePath;

                // Check if CaseWare is integrated, the practice directory is the CaseWare file directory.
                if (casewareIntegratedCheckBox.Checked)
                {
                    // With integration on, the practice folder follows the folder of the chosen
                    // CaseWare file.
                    practicePathTextBox.Text = _casewareFilePath;

                    // Save.
                    this._practice.PracticeFilePath = _casewareFilePath;
                }

                // Update the CaseWare prefix.
                casewarePrefixTextBox.Text = _casewarePrefix;

                // Save.
                this._practice.CaseWarePrefix = _casewarePrefix;
            }
        }

        /// <summary>
        /// Gets the case ware path.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        private void GetCasewareFilePath(string fileName)
        {
            // Worked example: "C:\Data\Client.ar" gives the folder "C:\Data" (no trailing
            // backslash) and the prefix "Client", the file name without its extension.
            int indexLastSlash = fileName.LastIndexOf("\\");
            _casewareFilePath = fileName.Substring(0, indexLastSlash);

            // The prefix is the text between the last backslash and the last dot, so a name with
            // several dots keeps every part except the final extension.
            int indexLastDot = fileName.LastIndexOf(".");
            indexLastSlash = indexLastSlash + 1;
            int length = indexLastDot - indexLastSlash;
            _casewarePrefix = fileName.Substring(indexLastSlash, length);
        }

        /// <summary>
        /// Handles the CancelClick event of the practiceWizard control.
        /// </summary>
        private void practiceWizard_CancelClick()
        {
            //Close form
            this.Close();
        }

        /// <summary>
        /// Enables and Disables the 'Next' button of the wizard,
        /// depending on the validity of the information entered.
        /// </summary>
        /// <param name="sender">Standard system Parameter in all events</param>
        /// <param name="e">Standard system Parameter in all events</param>
        private void ValidatePracticeDetails(object sender, EventArgs e)
        {
            // Make sure the user has entered all the information
            if (practiceNameTextBox.Text != string.Empty && (practicePathTextBox.Text != string.Empty) && !casewareIntegratedCheckBox.Checked)
            {
                // Without CaseWare integration, only the practice name and path are needed.
                practiceDetailsWizardPage.HasNextButton = true;
            }
            else
            {
                practiceDetailsWizardPage.HasNextButton = false;
            }

            // If CaseWare is integrated.
            if (casewareIntegratedCheckBox.Checked)
            {
                // With integration, Next also needs the CaseWare file path and prefix. The line
                // above has already set Next to false for this case.
                if (casewareFilePathTextBox.Text != string.Empty &&
                    casewarePrefixTextBox.Text != string.Empty && practiceNameTextBox.Text != string.Empty && practicePathTextBox.Text != string.Empty)
                {
                    practiceDetailsWizardPage.HasNextButton = true;
                }
            }

            // If CaseWare is integrated.
            if (casewareIntegratedCheckBox.Checked)
            {
                casewareFilePathTextBox.Enabled = true;
                casewarePrefixTextBox.Enabled = true;
                casewareFileButton.Enabled = true;

                // When integrated, the practice folder comes from the CaseWare file's folder, so
                // the practice path controls are turned off.
                practicePathTextBox.Enabled = false;
                practicePathButton.Enabled = false;

                // The file path is only set through the browse button. It is read-only but painted
                // with the window colour so it looks like an active field.
                casewareFilePathTextBox.ReadOnly = true;
                casewareFilePathTextBox.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Window);
            }
            else
            {
                casewareFilePathTextBox.Enabled = false;
                casewarePrefixTextBox.Enabled = false;
                casewareFileButton.Enabled = false;

                practicePathTextBox.Enabled = true;
                practicePathButton.Enabled = true;

                // ReadOnly is left true. The box is disabled anyway.
                casewareFilePathTextBox.BackColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.Control);
            }
        }

        /// <summary>
        /// Handles the Click event of the testSQLConnectionButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void testSQLConnectionButton_Click(object sender, EventArgs e)
        {
            // Generate the connection string. It names master: the practice's database does not
            // exist yet, so only the server and the login are tested.
            string connectionString = EltaRiaDatabase.BuildConnectionString(
                this.sqlServerCombo.Text, this.databaseNameTextBox.Text, this.loginNameTextBox.Text, this.passwordTextBox.Text, this.windowsIntegratedCheckBox.Checked, true);

            // Check SQL connection.
            if (EltaRiaDatabase.CanConnect(connectionString))
            {
                // Display message.
                MessageBox.Show("Connection to the specified SQL Server Successful.", "SQL Server Connection.",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                // Enable the next button.
                sqlServerWizardPage.HasPreviousButton = true;
                // This handler is the only place that turns Next on for the SQL Server page.
                sqlServerWizardPage.HasNextButton = true;

            }
            else
            {
                // Display message.
                MessageBox.Show("Unable to connect to the specified SQL Server.", "SQL Server Connection.",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                
                // Disable the next button.
                sqlServerWizardPage.HasPreviousButton = true;
                sqlServerWizardPage.HasNextButton = false;
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the windowsIntegratedCheckBox control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void windowsIntegratedCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (windowsIntegratedCheckBox.Checked)
            {
                loginNameTextBox.Enabled = false;
                passwordTextBox.Enabled = false;
            }
            else
            {
                loginNameTextBox.Enabled = true;
                passwordTextBox.Enabled = true;
            }
        }


        private void databaseNameTextBox_Leave(object sender, EventArgs e)
        {
            // Check to see if database exists.
            if (DatabaseNameExists())
            {
                MessageBox.Show("This database name already exists.\nPlease type a new database name.", "Existing Database", MessageBoxButtons.OK, MessageBoxIcon.Error);

                databaseNameTextBox.Focus();
                databaseDetailsWizardPage.HasNextButton = false;
                databaseDetailsWizardPage.HasPreviousButton = true;
            }
        }

        /// <summary>
        /// This runs on every repaint, so the page's buttons are reset from the database name field
        /// whenever the page is drawn.
        /// </summary>
        private void databaseDetailsWizardPage_Paint(object sender, PaintEventArgs e)
        {
            EnableDisableDetailsPage();
        }

        /// <summary>
        /// Enables or disables the buttons of the database details page.
        /// </summary>
        private void EnableDisableDetailsPage()
        {
            // Check the database name field.
            if (databaseNameTextBox.Text != String.Empty && !DatabaseNameExists())
            {
                // Previous is always available here. Only Next depends on a database name being
                // entered.
                databaseDetailsWizardPage.HasNextButton = true;
                databaseDetailsWizardPage.HasPreviousButton = true;
            }
            else
            {
                databaseDetailsWizardPage.HasNextButton = false;
                databaseDetailsWizardPage.HasPreviousButton = true;
            }
        }

        /// <summary>
        /// Checks whether the entered database name is already in the database list. The comparison
        /// ignores case, so "Sched" matches an existing "SCHED".
        /// </summary>
        private bool DatabaseNameExists()
        {
            if (databaseList == null)
            {
                return false;
            }
            foreach (DatabaseInfo info in databaseList)
            {
                if (info.Name.ToUpper() == databaseNameTextBox.Text.ToUpper())
                {
                    return true;
                }
            }
            return false;
        }

        private void practiceWizard_FinishClick()
        {
            // An OK result tells the caller the practice was saved. The caller reads the
            // Practice property for the result.
            if (_practiceSaved)
            {
                this.DialogResult = DialogResult.OK;
            }
            this.Close();
        }

        #endregion

        private void databaseNameTextBox_TextChanged(object sender, EventArgs e)
        {
            EnableDisableDetailsPage();
        }
    }
}
