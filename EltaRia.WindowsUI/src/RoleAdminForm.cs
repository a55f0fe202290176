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
	/// Edits the roles in a grid: rows are added, renamed and deleted in the list, and Save writes
	/// them all at once. The saved role of the active row is edited, with its functions, in the
	/// SecurityRoleControl beside the grid.
	/// </summary>
	public partial class RoleAdminForm : Form
    {
		private Roles _roles;
		private SecurityRoleControl _roleControl;

        #region Constructors
        public RoleAdminForm()
        {
            InitializeComponent();
            // Security runs after loading because it overrides the designer's add, update and
            // delete settings.
            LoadRoles();
            ApplyFrontEndSecurity();
		}
        #endregion

        #region Control Events

        private void addButton_Click(object sender, EventArgs e)
        {
            // The new row is activated, made the one selected row and the grid focused, so that typing
            // goes into the new row and Delete acts on it.
            UltraGridRow row = rolesGrid.DisplayLayout.Bands[0].AddNew();
            rolesGrid.Selected.Rows.Clear();
            row.Selected = true;
            rolesGrid.Focus();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            RemoveRole();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (_roles == null)
                return;

            // Grid updates are paused while saving. The finally block always turns them back on.
            rolesBindingSource.RaiseListChangedEvents = false;

            // Save runs on a clone, and only its result replaces _roles. If Save throws, the
            // bound list still holds the user's edits.
            Roles saved = _roles.Clone();
            try
            {
                _roles = saved.Save();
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
                    rolesBindingSource.RaiseListChangedEvents = true;
                    LoadRoles();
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
                rolesBindingSource.RaiseListChangedEvents = true;
            }
        }

        private void rolesGrid_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // A new row is edited in the grid only; it gets its own editor once it is saved.
            Role role = rolesGrid.Selected.Rows.Count == 0 ? null : rolesGrid.Selected.Rows[0].ListObject as Role;
            if (role == null || role.IsNew)
            {
                if (_roleControl != null) _roleControl.Visible = false;
                return;
            }
            // Selecting the row already shown keeps the editor and its unsaved changes.
            if (_roleControl != null && _roleControl.Visible && _roleControl.Role.Id == role.Id) return;
            try
            {
                Role edited = Role.GetRole(role.Id);
                if (_roleControl == null)
                {
                    _roleControl = new SecurityRoleControl(edited);
                    _roleControl.Dock = DockStyle.Fill;
                    _roleControl.RoleSaved += roleControl_RoleSaved;
                    rolePanel.Controls.Add(_roleControl);
                }
                else
                {
                    _roleControl.DisplayRole(edited);
                }
                _roleControl.Visible = true;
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

        private void roleControl_RoleSaved(object sender, EventArgs e)
        {
            // The list is read again so the grid shows what the editor saved.
            LoadRoles();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Private Methods

        private void LoadRoles()
        {
            try
            {
                _roles = Roles.GetRoles();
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
            if (_roles != null) rolesBindingSource.DataSource = _roles;
        }

        private void ApplyFrontEndSecurity()
        {
            addButton.Enabled = Roles.CanAddObject();
            saveButton.Enabled = Roles.CanEditObject();
            deleteButton.Enabled = Roles.CanDeleteObject();
            rolesGrid.DisplayLayout.Bands["Role"].Override.AllowUpdate = Roles.CanEditObject()
                ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;
        }

        private void RemoveRole()
        {
            if (rolesGrid.Selected.Rows.Count > 0)
            {
                int id = int.Parse(rolesGrid.Selected.Rows[0].Cells["Id"].Value.ToString());
                // An item still in use is rejected only when Save runs, not here.
                _roles.Remove(id);
            }
        }
        #endregion

    }
}
