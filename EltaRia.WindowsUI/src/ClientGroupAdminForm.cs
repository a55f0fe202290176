using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using EltaRia.BusinessLayer.Admin;
using Infragistics.Win.UltraWinGrid;
using EltaRia.WindowsUI.Properties;
using Csla;


namespace EltaRia.WindowsUI
{
	/// <summary>
	/// Edits the client groups in a grid: rows are added, edited and deleted in the list, and Save writes
	/// them all at once.
	/// </summary>
	public partial class ClientGroupAdminForm : Form
    {
		private ClientGroups _clientGroups;

        #region Constructors
        public ClientGroupAdminForm()
        {
            InitializeComponent();
            // Security runs after loading because it overrides the designer's add, update and
            // delete settings.
            LoadClientGroups();
            ApplyFrontEndSecurity();
		}
        #endregion

        #region Control Events

        private void addButton_Click(object sender, EventArgs e)
        {
            // The new row is activated, made the one selected row and the grid focused, so that typing
            // goes into the new row and Delete acts on it.
            UltraGridRow row = clientGroupsGrid.DisplayLayout.Bands[0].AddNew();
            clientGroupsGrid.Selected.Rows.Clear();
            row.Selected = true;
            clientGroupsGrid.Focus();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            RemoveClientGroup();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (_clientGroups == null)
                return;

            // Grid updates are paused while saving. The finally block always turns them back on.
            clientGroupsBindingSource.RaiseListChangedEvents = false;

            // Save runs on a clone, and only its result replaces _clientGroups. If Save throws, the
            // bound list still holds the user's edits.
            ClientGroups saved = _clientGroups.Clone();
            try
            {
                _clientGroups = saved.Save();
                this.Close();
            }
            catch (DataPortalException ex)
            {
                System.Exception baseEx = ex.GetBaseException();
                // Error 547 here means an item marked for deletion is still in use.
                if (baseEx.GetType() == typeof(SqlException) && ((SqlException)baseEx).Number == 547)	// FK violation
                {
                    MessageBox.Show(Resources.ClientGroupDeleteError,
                        Resources.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Every unsaved edit is dropped, not just the failed delete, and the list is
                    // read again.
                    clientGroupsBindingSource.RaiseListChangedEvents = true;
                    LoadClientGroups();
                }
                else
                {
                    MessageBox.Show(ex.BusinessException.ToString(), "Error saving", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error saving", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                clientGroupsBindingSource.RaiseListChangedEvents = true;
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Private Methods

        private void LoadClientGroups()
        {
            try
            {
                _clientGroups = ClientGroups.GetClientGroups();
            }
            catch (DataPortalException ex)
            {
                MessageBox.Show(ex.BusinessException.ToString(),
                    "Data load error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.ToString(),
                    "Data load error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // If loading fails, the list already bound stays bound. Null is never bound.
            if (_clientGroups != null) clientGroupsBindingSource.DataSource = _clientGroups;
        }

        private void ApplyFrontEndSecurity()
        {
            addButton.Enabled = ClientGroups.CanAddObject();
            saveButton.Enabled = ClientGroups.CanEditObject();
            deleteButton.Enabled = ClientGroups.CanDeleteObject();
            clientGroupsGrid.DisplayLayout.Bands["ClientGroup"].Override.AllowUpdate = ClientGroups.CanEditObject()
                ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;
        }

        private void RemoveClientGroup()
        {
            if (clientGroupsGrid.Selected.Rows.Count > 0)
            {
                int id = int.Parse(clientGroupsGrid.Selected.Rows[0].Cells["Id"].Value.ToString());
                // An item still in use is rejected only when Save runs, not here.
                _clientGroups.Remove(id);
            }
        }
        #endregion

    }
}
