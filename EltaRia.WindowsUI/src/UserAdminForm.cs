using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using EltaRia.BusinessLayer.Admin.Security;
using Infragistics.Win.UltraWinGrid;
using EltaRia.WindowsUI.Properties;
using Csla;


namespace EltaRia.WindowsUI
{
	/// <summary>
	/// Edits the users in a grid: rows are added, renamed and deleted in the list, and Save writes
	/// them all at once. The saved user of the active row is edited, with its roles, in the
	/// SecurityUserControl beside the grid.
	/// </summary>
	public partial class UserAdminForm : Form
    {
		private Users _users;
		private SecurityUserControl _userControl;

        #region Constructors
        public UserAdminForm()
        {
            InitializeComponent();
            // Security runs after loading because it overrides the designer's add, update and
            // delete settings.
            LoadUsers();
            ApplyFrontEndSecurity();
		}
        #endregion

        #region Control Events

        private void addButton_Click(object sender, EventArgs e)
        {
            // The new row is activated, made the one selected row and the grid focused, so that typing
            // goes into the new row and Delete acts on it.
            UltraGridRow row = usersGrid.DisplayLayout.Bands[0].AddNew();
            usersGrid.Selected.Rows.Clear();
            row.Selected = true;
            usersGrid.Focus();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            RemoveUser();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (_users == null)
                return;

            // Grid updates are paused while saving. The finally block always turns them back on.
            usersBindingSource.RaiseListChangedEvents = false;

            // Save runs on a clone, and only its result replaces _users. If Save throws, the
            // bound list still holds the user's edits.
            Users saved = _users.Clone();
            try
            {
                _users = saved.Save();
                this.Close();
            }
            catch (DataPortalException ex)
            {
                System.Exception baseEx = ex.GetBaseException();
                // Error 547 here means an item marked for deletion is still in use.
                if (baseEx.GetType() == typeof(SqlException) && ((SqlException)baseEx).Number == 547)	// FK violation
                {
                    MessageBox.Show(Resources.ForeignKeyDeleteError,
                        Resources.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Every unsaved edit is dropped, not just the failed delete, and the list is
                    // read again.
                    usersBindingSource.RaiseListChangedEvents = true;
                    LoadUsers();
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
                usersBindingSource.RaiseListChangedEvents = true;
            }
        }

        private void usersGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // A new row is edited in the grid only; it gets its own editor once it is saved.
            User user = usersGrid.Selected.Rows.Count == 0 ? null : usersGrid.Selected.Rows[0].ListObject as User;
            if (user == null || user.IsNew)
            {
                if (_userControl != null) _userControl.Visible = false;
                return;
            }
            // Selecting the row already shown keeps the editor and its unsaved changes.
            if (_userControl != null && _userControl.Visible && _userControl.User.Id == user.Id) return;
            try
            {
                User edited = User.GetUser(user.Id);
                if (_userControl == null)
                {
                    _userControl = new SecurityUserControl(edited);
                    _userControl.Dock = DockStyle.Fill;
                    _userControl.UserSaved += userControl_UserSaved;
                    userPanel.Controls.Add(_userControl);
                }
                else
                {
                    _userControl.DisplayUser(edited);
                }
                _userControl.Visible = true;
            }
            catch (DataPortalException ex)
            {
                MessageBox.Show(ex.BusinessException.ToString(),
                    "Data load error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(),
                    "Data load error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void userControl_UserSaved(object sender, EventArgs e)
        {
            // The list is read again so the grid shows what the editor saved.
            LoadUsers();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Private Methods

        private void LoadUsers()
        {
            try
            {
                _users = Users.GetUsers();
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
            if (_users != null) usersBindingSource.DataSource = _users;
        }

        private void ApplyFrontEndSecurity()
        {
            addButton.Enabled = Users.CanAddObject();
            saveButton.Enabled = Users.CanEditObject();
            deleteButton.Enabled = Users.CanDeleteObject();
            usersGrid.DisplayLayout.Bands["User"].Override.AllowUpdate = Users.CanEditObject()
                ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;
        }

        private void RemoveUser()
        {
            if (usersGrid.Selected.Rows.Count > 0)
            {
                int id = int.Parse(usersGrid.Selected.Rows[0].Cells["Id"].Value.ToString());
                // An item still in use is rejected only when Save runs, not here.
                _users.Remove(id);
            }
        }
        #endregion

    }
}
