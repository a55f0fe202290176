using System;
using System.Windows.Forms;
using EltaRia.BusinessLayer.EmailTemplates;
using Csla;
using Csla.Validation;


namespace EltaRia.WindowsUI
{
	/// <summary>
	/// Edits one e-mail template: its description, group, sender, subject and HTML body. Save
	/// closes the form with OK once the template is saved.
	/// </summary>
	public partial class EmailTemplateEditForm : Form
    {
        private EmailTemplate _template;

        public EmailTemplateEditForm(EmailTemplate template)
        {
            InitializeComponent();
            _template = template;
            groupBindingSource.DataSource = EmailTemplateGroupList.GetList();
            // A new template belongs to the first group until another is chosen.
            if (_template.IsNew && _template.GroupId == 0)
                _template.GroupId = EmailTemplateGroupList.DefaultEmailTemplateGroup();
            emailTemplateBindingSource.DataSource = _template;
            bodyTextBox.Text = _template.Body;
            saveButton.Enabled = EmailTemplate.CanEditObject();
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            this.Validate();
            emailTemplateBindingSource.EndEdit();
            _template.Body = bodyTextBox.Text;
            // Save runs on a clone, so a failed save leaves the form's template as it was.
            try
            {
                _template = _template.Clone().Save();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (ValidationException)
            {
                ValidationMessageBox.Show(_template.BrokenRulesCollection);
            }
            catch (DataPortalException ex)
            {
                MessageBox.Show(ex.BusinessException.ToString(), "Error saving", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error saving", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
