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
	/// Edits the leave types in a grid: rows are added, edited and deleted in the list, and Save writes
	/// them all at once.
	/// </summary>
	public partial class LeaveTypeAdminForm : Form
    {
		private LeaveTypes _leaveTypes;

        #region Constructors
        public LeaveTypeAdminForm()
        {
            InitializeComponent();
            // Security runs after loading because it overrides the designer's add, update and
            // delete settings.
            LoadLeaveTypes();
            ApplyFrontEndSecurity();
		}
        #endregion

        #region Control Events

        private void addButton_Click(object sender, EventArgs e)
        {
            // The new row is activated, made the one selected row and the grid focused, so that typing
            // goes into the new row and Delete acts on it.
            UltraGridRow row = leaveTypesGrid.DisplayLayout.Bands[0].AddNew();
            leaveTypesGrid.Selected.Rows.Clear();
            row.Selected = true;
            leaveTypesGrid.Focus();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            RemoveLeaveType();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (_leaveTypes == null)
                return;

            // Grid updates are paused while saving. The finally block always turns them back on.
            leaveTypesBindingSource.RaiseListChangedEvents = false;

            // Save runs on a clone, and only its result replaces _leaveTypes. If Save throws, the
            // bound list still holds the user's edits.
            LeaveTypes saved = _leaveTypes.Clone();
            try
            {
                _leaveTypes = saved.Save();
                this.Close();
            }
            catch (DataPortalException ex)
            {
                System.Exception baseEx = ex.GetBaseException();
                // Error 547 here means an item marked for deletion is still in use.
                if (baseEx.GetType() == typeof(SqlException) && ((SqlException)baseEx).Number == 547)	// FK violation
                {
                    MessageBox.Show(Resources.LeaveTypeDeleteError,
                        Resources.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // Every unsaved edit is dropped, not just the failed delete, and the list is
                    // read again.
                    leaveTypesBindingSource.RaiseListChangedEvents = true;
                    LoadLeaveTypes();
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
                leaveTypesBindingSource.RaiseListChangedEvents = true;
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Private Methods

        private void LoadLeaveTypes()
        {
            try
            {
                _leaveTypes = LeaveTypes.GetLeaveTypes();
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
            if (_leaveTypes != null) leaveTypesBindingSource.DataSource = _leaveTypes;
        }

        private void ApplyFrontEndSecurity()
        {
            addButton.Enabled = LeaveTypes.CanAddObject();
            saveButton.Enabled = LeaveTypes.CanEditObject();
            deleteButton.Enabled = LeaveTypes.CanDeleteObject();
            leaveTypesGrid.DisplayLayout.Bands["LeaveType"].Override.AllowUpdate = LeaveTypes.CanEditObject()
                ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;
        }

        private void RemoveLeaveType()
        {
            if (leaveTypesGrid.Selected.Rows.Count > 0)
            {
                int id = int.Parse(leaveTypesGrid.Selected.Rows[0].Cells["Id"].Value.ToString());
                // An item still in use is rejected only when Save runs, not here.
                _leaveTypes.Remove(id);
            }
        }
        #endregion

    }
}
