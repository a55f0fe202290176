/*
 * Shows the templates in a read-only grid that is refilled from EmailTemplateList after each
 * successful edit and after every delete attempt. Add and Edit both go through EditEmailTemplate,
 * which opens the edit form modally and reloads the list only when that form returns OK. Edit and
 * Delete find their template from the hidden Id cell of the selected row, with 0 meaning nothing
 * is selected. Permissions are read once in the constructor to enable the buttons.
 */
using System;
using System.Windows.Forms;
using EltaRia.BusinessLayer.EmailTemplates;
using EltaRia.WindowsUI.Properties;
using Csla;


namespace EltaRia.WindowsUI
{
	/// <summary>
	/// Lists the e-mail templates. Add and Edit open a template in the EmailTemplateEditForm, which
	/// saves it; Delete removes the selected template at once.
	/// </summary>
	public partial class EmailTemplateListForm : Form
    {
        #region Constructors
        public EmailTemplateListForm()
        {
            InitializeComponent();
            LoadEmailTemplates();
            ApplyFrontEndSecurity();
		}
        #endregion

        #region Control Events

        private void addButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The new template is stored only if the user saves it in the edit form; closing
                // that form with Cancel discards it.
                EditEmailTemplate(EmailTemplate.NewEmailTemplate());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Data load error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            EditSelectedEmailTemplate();
        }

        private void emailTemplateGrid_DoubleClickRow(object sender, Infragistics.Win.UltraWinGrid.DoubleClickRowEventArgs e)
        {
            // Double-click opens the editor only while the Edit button is enabled, so it follows
            // the same permission check.
            if (editButton.Enabled) EditSelectedEmailTemplate();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            int id = SelectedEmailTemplateId();
            // No selected row gives 0, so the confirmation is not shown.
            if (id == 0) return;
            if (MessageBox.Show(Resources.DeleteWarning, Resources.MessageBoxHeader,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            try
            {
                EmailTemplate.DeleteEmailTemplate(id);
            }
            catch (DataPortalException ex)
            {
                MessageBox.Show(ex.BusinessException.ToString(), "Error saving", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error saving", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // Reloading runs even after a failed delete, so the grid shows what is actually
            // stored.
            LoadEmailTemplates();
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Private Methods

        private void LoadEmailTemplates()
        {
            try
            {
                emailTemplateBindingSource.DataSource = EmailTemplateList.GetEmailTemplateList();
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
        }

        private void ApplyFrontEndSecurity()
        {
            addButton.Enabled = EmailTemplate.CanAddObject();
            editButton.Enabled = EmailTemplate.CanEditObject();
            deleteButton.Enabled = EmailTemplate.CanDeleteObject();
        }

        private int SelectedEmailTemplateId()
        {
            // With no selection this returns 0 rather than reading a row.
            if (emailTemplateGrid.Selected.Rows.Count == 0) return 0;
            // The Id cell value goes through its text, so an Id of 17 becomes "17" and then 17.
            return int.Parse(emailTemplateGrid.Selected.Rows[0].Cells["Id"].Value.ToString());
        }

        private void EditSelectedEmailTemplate()
        {
            int id = SelectedEmailTemplateId();
            if (id == 0) return;
            try
            {
                // The template is fetched again by its id instead of being taken from the grid
                // row, which holds only list data.
                EditEmailTemplate(EmailTemplate.GetEmailTemplate(id));
            }
            catch (DataPortalException ex)
            {
                MessageBox.Show(ex.BusinessException.ToString(), "Data load error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void EditEmailTemplate(EmailTemplate template)
        {
            using (EmailTemplateEditForm form = new EmailTemplateEditForm(template))
            {
                // Any result other than OK leaves the grid unchanged, and the using block disposes
                // the form once the dialog closes.
                if (form.ShowDialog(this) == DialogResult.OK)
                    LoadEmailTemplates();
            }
        }
        #endregion

    }
}
