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
	/// Edits the invoice types in a grid: rows are added, edited and deleted in the list, and Save writes
	/// them all at once.
	/// </summary>
	public partial class InvoiceTypeAdminForm : Form
    {
		private InvoiceTypes _invoiceTypes;

        #region Constructors
        public InvoiceTypeAdminForm()
        {
            InitializeComponent();
            // Security runs after loading because it overrides the designer's add, update and
            // delete settings.
            LoadInvoiceTypes();
            ApplyFrontEndSecurity();
		}
        #endregion

        #region Control Events

        private void addButton_Click(object sender, EventArgs e)
        {
            // The new row is activated, made the one selected row and the grid focused, so that typing
            // goes into the new row and Delete acts on it.
            UltraGridRow row = invoiceTypesGrid.DisplayLayout.Bands[0].AddNew();
            invoiceTypesGrid.Selected.Rows.Clear();
            row.Selected = true;
            invoiceTypesGrid.Focus();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            RemoveInvoiceType();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (_invoiceTypes == null)
                return;

            // Grid updates are paused while saving. The finally block always turns them back on.
            invoiceTypesBindingSource.RaiseListChangedEvents = false;

            // Save runs on a clone, and only its result replaces _invoiceTypes. If Save throws, the
            // bound list still holds the user's edits.
            InvoiceTypes saved = _invoiceTypes.Clone();
            try
            {
                _invoiceTypes = saved.Save();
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
                    invoiceTypesBindingSource.RaiseListChangedEvents = true;
                    LoadInvoiceTypes();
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
                invoiceTypesBindingSource.RaiseListChangedEvents = true;
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Private Methods

        private void LoadInvoiceTypes()
        {
            try
            {
                _invoiceTypes = InvoiceTypes.GetInvoiceTypes();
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
            if (_invoiceTypes != null) invoiceTypesBindingSource.DataSource = _invoiceTypes;
        }

        private void ApplyFrontEndSecurity()
        {
            addButton.Enabled = InvoiceTypes.CanAddObject();
            saveButton.Enabled = InvoiceTypes.CanEditObject();
            deleteButton.Enabled = InvoiceTypes.CanDeleteObject();
            invoiceTypesGrid.DisplayLayout.Bands["InvoiceType"].Override.AllowUpdate = InvoiceTypes.CanEditObject()
                ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;
        }

        private void RemoveInvoiceType()
        {
            if (invoiceTypesGrid.Selected.Rows.Count > 0)
            {
                int id = int.Parse(invoiceTypesGrid.Selected.Rows[0].Cells["Id"].Value.ToString());
                // An item still in use is rejected only when Save runs, not here.
                _invoiceTypes.Remove(id);
            }
        }
        #endregion

    }
}
