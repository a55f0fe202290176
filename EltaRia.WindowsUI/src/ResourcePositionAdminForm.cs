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
	/// Edits the resource positions in a grid: rows are added, edited and deleted in the list, and Save writes
	/// them all at once.
	/// </summary>
	public partial class ResourcePositionAdminForm : Form
    {
		private ResourcePositions _resourcePositions;

        #region Constructors
        public ResourcePositionAdminForm()
        {
            InitializeComponent();
            // Security runs after loading because it overrides the designer's add, update and
            // delete settings.
            LoadResourcePositions();
            ApplyFrontEndSecurity();
		}
        #endregion

        #region Control Events

        private void addButton_Click(object sender, EventArgs e)
        {
            // The new row is activated, made the one selected row and the grid focused, so that typing
            // goes into the new row and Delete acts on it.
            UltraGridRow row = resourcePositionsGrid.DisplayLayout.Bands[0].AddNew();
            resourcePositionsGrid.Selected.Rows.Clear();
            row.Selected = true;
            resourcePositionsGrid.Focus();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            RemoveResourcePosition();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (_resourcePositions == null)
                return;

            // Grid updates are paused while saving. The finally block always turns them back on.
            resourcePositionsBindingSource.RaiseListChangedEvents = false;

            // Save runs on a clone, and only its result replaces _resourcePositions. If Save throws, the
            // bound list still holds the user's edits.
            ResourcePositions saved = _resourcePositions.Clone();
            try
            {
                _resourcePositions = saved.Save();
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
                    resourcePositionsBindingSource.RaiseListChangedEvents = true;
                    LoadResourcePositions();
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
                resourcePositionsBindingSource.RaiseListChangedEvents = true;
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Private Methods

        private void LoadResourcePositions()
        {
            try
            {
                _resourcePositions = ResourcePositions.GetResourcePositions();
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
            if (_resourcePositions != null) resourcePositionsBindingSource.DataSource = _resourcePositions;
        }

        private void ApplyFrontEndSecurity()
        {
            addButton.Enabled = ResourcePositions.CanAddObject();
            saveButton.Enabled = ResourcePositions.CanEditObject();
            deleteButton.Enabled = ResourcePositions.CanDeleteObject();
            resourcePositionsGrid.DisplayLayout.Bands["ResourcePosition"].Override.AllowUpdate = ResourcePositions.CanEditObject()
                ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;
        }

        private void RemoveResourcePosition()
        {
            if (resourcePositionsGrid.Selected.Rows.Count > 0)
            {
                int id = int.Parse(resourcePositionsGrid.Selected.Rows[0].Cells["Id"].Value.ToString());
                // An item still in use is rejected only when Save runs, not here.
                _resourcePositions.Remove(id);
            }
        }
        #endregion

    }
}
