using System;
using System.Collections.Generic;
using System.Windows.Forms;

using EltaRia.BusinessLayer;
using EltaRia.BusinessLayer.Utilities;
using EltaRia.BusinessLayer.EmailTemplates;
using MailTemplates = EltaRia.BusinessLayer.ProjectResources.MailTemplates;

using EltaRia.WindowsUI.Forms;
using EltaRia.WindowsControls;

namespace EltaRia.WindowsUI
{
  /// <summary>
  /// Form to attach files on to the mail sent
  /// </summary>
  public partial class AttachFilesForm : Form
  {
    /// <summary>
    /// Initializes a new instance of the AttachFilesForm
    /// </summary>
    public AttachFilesForm()
    {
      InitializeComponent();
      // Under Mono a combo binds to its data source only once it has a binding context of its own;
      // given the form's, it binds now, so SelectedValue below is the first template's id.
      emailTemplateCombo.BindingContext = BindingContext;
      emailTemplateBindingSource.DataSource = EmailTemplateList.
        GetEmailTemplateList(Convert.ToInt32(MailTemplates.ResourceTemplate));
      // Shows the body of the initially selected template. With no templates, SelectedValue is
      // null and Convert.ToInt32 yields 0.
      SelectTemplate(Convert.ToInt32(emailTemplateCombo.SelectedValue));
    }

    /// <summary>
    /// Selects an email template and shows it values
    /// </summary>
    /// <param name="templateId"></param>
    private void SelectTemplate(int templateId)
    {
      _templateId = templateId;
      // No resource template yet: there is no body to show.
      if (templateId == 0)
        return;
      EmailTemplate template = EmailTemplate.GetEmailTemplate(templateId);
      mailBodyEditor.Text = template.Body;
    }

    #region Events

    /// <summary>
    /// Opens an explorer dialog to select files to attach
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void attachButton_Click(object sender, EventArgs e)
    {
      if (attachmentDialog.ShowDialog() != DialogResult.OK)
        return;
      foreach (string s in attachmentDialog.FileNames)
      {
        attachmentListBox.Items.Add(s);
        attachmentCollection.Add(new MailAttachment(s));        
      }
    }
    
    /// <summary>
    /// Removes the checked attachments from the list
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void removeButton_Click(object sender, EventArgs e)
    {
      // Copy the indices first, because the live CheckedIndices collection changes as items are
      // removed.
      List<int> checkedIndices = new List<int>();
      foreach (int i in attachmentListBox.CheckedIndices)
        checkedIndices.Add(i);
      // Walk the checked indices from last to first, so that each removal does not shift the
      // positions of entries still to be removed.
      for (int n = checkedIndices.Count - 1; n >= 0; n--)
      {
        attachmentListBox.Items.RemoveAt(checkedIndices[n]);
        // The list box and attachmentCollection are kept index-aligned; every add and remove must
        // touch both.
        attachmentCollection.RemoveAt(checkedIndices[n]);
      }
    }
    
    /// <summary>
    /// Stores the ccs and closes the form
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void okButton_Click(object sender, EventArgs e)
    {
      // The CC list is captured only on Send; after Cancel, MailCC stays empty.
      _mailCC = ccTextBox.Text;
      this.Close();
    }

    /// <summary>
    /// Quits the form
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void cancelButton_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// Handles a changed email template selection
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void emailTemplateCombo_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      SelectTemplate(Convert.ToInt32(emailTemplateCombo.SelectedValue));
    }
    #endregion
  }
}
