/*
 * Shows the project types in an editable grid and saves the whole list at once when Save is
 * pressed. The constructor loads the list into the binding source, then turns adding, saving,
 * deleting and cell editing on or off according to the collection's permission checks.
 * Right-clicking a row selector selects that row and opens the context menu. Delete removes the
 * row's item from the in-memory list by its Id, so nothing reaches storage until Save. Save works
 * on a clone, and _projectTypes is replaced only when that save succeeds.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using EltaRia.BusinessLayer.Admin;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using EltaRia.WindowsUI.Properties;
using Csla;


namespace EltaRia.WindowsUI
{
	public partial class ProjectTypeAdminForm : Form
    {
		/// <summary>
		/// Stays null until a load succeeds. Save returns early while it is null, and
		/// LoadProjectTypes binds it only when it is set.
		/// </summary>
		private ProjectTypes _projectTypes;

        #region Constructors
        public ProjectTypeAdminForm()
        {
            InitializeComponent();
            LoadProjectTypes();
            // Must run after InitializeComponent, because it reads the grid band "ProjectType" and
            // the "deleteMenu" item that InitializeComponent creates.
            ApplyFrontEndSecurity();
		}
        #endregion

        #region Control Events




        private void saveButton_Click(object sender, EventArgs e)
        {
            if (_projectTypes == null)
                return;

            // Stops list-change notifications to the grid while the list is cloned and saved. The
            // finally block turns them back on whatever the outcome.
            projectTypeBindingSource.RaiseListChangedEvents = false;

            // Saving a clone means a thrown save leaves _projectTypes and the grid holding the
            // user's unsaved edits.
            ProjectTypes pt = _projectTypes.Clone();
            try
            {
                _projectTypes = pt.Save();
                MainForm.Instance.RefreshSchedule();
                this.Close();
            }
            catch (DataPortalException ex)
            {
                System.Exception baseEx = ex.GetBaseException();
                if (baseEx.GetType() == typeof(SqlException) && ((SqlException)baseEx).Number == 547)	// FK violation
                {
                    // Here the pending changes are thrown away. Notifications are restored first
                    // so the grid sees the Clear, then the list is reloaded and rebound.
                    MessageBox.Show(Resources.ProjectTypeDeleteError,
                        Resources.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    projectTypeBindingSource.RaiseListChangedEvents = true;
                    _projectTypes.Clear();
                    LoadProjectTypes();
                }
                else
                {
                    // Other data portal failures keep the edits, so the user can correct them and
                    // save again.
                    MessageBox.Show(ex.BusinessException.ToString(), "Error saving", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error saving", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                projectTypeBindingSource.RaiseListChangedEvents = true;
            }

        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void projectTypeGrid_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Infragistics.Win.UIElement element;
                Point myPoint = new Point(e.X, e.Y);
                RowSelectorUIElement rowSelectorElement = null;
                UltraGridRow row = null;

                // Hit-tests in grid coordinates. The exact type check means a right-click on a
                // cell or header shows no menu.
                element = this.projectTypeGrid.DisplayLayout.UIElement.ElementFromPoint(myPoint);

                if (element == null) return;
                if (element.GetType() != typeof(RowSelectorUIElement)) return;

                rowSelectorElement = (RowSelectorUIElement)element;
                row = rowSelectorElement.Row;
                // Selecting the row makes it Selected.Rows[0], which is the row RemoveProjectType
                // deletes.
                row.Selected = true;
                row.Activate();

                contextMenu.Show(projectTypeGrid, myPoint);
            }
        }

        private void deleteMenu_Click(object sender, EventArgs e)
        {
            RemoveProjectType();
        }


        #endregion

        #region Private Methods


        private void LoadProjectTypes()
        {
            try
            {
                _projectTypes = ProjectTypes.GetProjectTypes();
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
            // If loading failed, the binding source keeps whatever DataSource it already had.
            if (_projectTypes != null) projectTypeBindingSource.DataSource = _projectTypes;
        }

        private void ApplyFrontEndSecurity()
        {
            bool canEdit = ProjectTypes.CanEditObject();
            // Uses the same permission check as canEdit.
            bool canEditItem = ProjectTypes.CanEditObject();
            bool canAdd = ProjectTypes.CanAddObject();
            bool canDelete = ProjectTypes.CanDeleteObject();

            if (canAdd)
            {
                projectTypeGrid.DisplayLayout.AddNewBox.Hidden = false;
            }
            else
            {
                projectTypeGrid.DisplayLayout.AddNewBox.Hidden = true;
            }

            if (canEdit)
            {
                saveButton.Enabled = true;
            }
            else
            {
                saveButton.Enabled = false;
            }

            if (canDelete)
            {
                contextMenu.Items["deleteMenu"].Enabled = true;
            }
            else
            {
                contextMenu.Items["deleteMenu"].Enabled = false;
            }

            if (canEditItem)
            {
                projectTypeGrid.DisplayLayout.Bands["ProjectType"].Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            }
            else
            {
                projectTypeGrid.DisplayLayout.Bands["ProjectType"].Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            }
        }
        private void RemoveProjectType()
        {
            if (projectTypeGrid.Selected.Rows.Count > 0)
            {
                // The Id cell value is converted to text and parsed back to an int for Remove. If
                // no row is selected, the method does nothing.
                int projectTypeId = int.Parse(projectTypeGrid.Selected.Rows[0].Cells["Id"].Value.ToString());
                _projectTypes.Remove(projectTypeId);
            }
        }
        #endregion

    }
}
