/*
 * Composes and sends an HTML email about a project. The constructor loads the client email
 * templates into the combo and applies the selected one. Applying a template runs client, project
 * and practice property mappers over it, then fills the From address, To, Subject and Body. The
 * user can add recipients from a list dialog and pick attachments. On Send, the form checks that
 * To is filled, builds a MailMessage and sends it through the practice's SMTP server. Any failure
 * sets DialogResult back to None so the form stays open. _isLoading is shared by the constructor
 * and the combo handler.
 */
#region Using Statements

using System;
using System.ComponentModel;
using System.Net.Mail;
using System.Windows.Forms;
using EltaRia.BusinessLayer;
using EltaRia.BusinessLayer.EmailTemplates;
using EltaRia.BusinessLayer.EmailTemplates.Mapping;
using EltaRia.WindowsUI.Properties;
using MailTemplates = EltaRia.BusinessLayer.ProjectResources.MailTemplates;

#endregion

namespace EltaRia.WindowsUI
{
    public class EmailForm : Form
    {
        public EmailForm(Project project)
        {
            // Setting the binding source below raises SelectedValueChanged; this flag makes the
            // handler skip it, so the template is applied once, explicitly, after the list is
            // bound.
            _isLoading = true;

            InitializeComponent();

            _project = project;
            // _client is cached before SelectTemplate runs, because SelectTemplate compares the
            // project contact email against _client.Email.
            _client = Client.GetClient(_project.ClientId);

            // The list holds only templates in the client-template category. Binding it selects
            // the first item, and that item is the one applied below.
            emailTemplateBindingSource.DataSource =
                EmailTemplateList.GetEmailTemplateList(Convert.ToInt32(MailTemplates.ClientTemplate));

            // With an empty template list SelectedValue is null, and Convert.ToInt32(null) gives
            // 0, which SelectTemplate ignores.
            SelectTemplate(Convert.ToInt32(emailTemplateCombo.SelectedValue));

            // The default CC is set only here. SelectTemplate never writes the CC box, so changing
            // template later keeps whatever CC the user has.
            ccTextBox.Text = Practice.GetPractice().EmailDefaultCC;

            _isLoading = false;
        }

        public EmailForm(string mailFrom, string mailRecipient, string mailSubject, string mailBody)
        {
            InitializeComponent();
        }

        #region Private Methods

        /// <summary>
        /// A templateId of 0 means nothing is selected, and the method then changes nothing.
        /// Otherwise it overwrites To, Subject, Body and _mailFrom every time it runs.
        /// </summary>
        private void SelectTemplate(int templateId)
        {
            if (templateId != 0)
            {
                EmailTemplate template = EmailTemplate.GetEmailTemplate(templateId);

                PropertyMapper clientMapper = new PropertyMapper(EltaRia.BusinessLayer.Client.GetClient(_project.ClientId));
                PropertyMapper projectMapper = new PropertyMapper(_project);
                PropertyMapper practiceMapper = new PropertyMapper(Practice.GetPractice());

                // All three mappers act on the same template object in turn, in the order client,
                // project, practice, before its From, Subject and Body are read.
                clientMapper.MapTemplate(template);
                projectMapper.MapTemplate(template);
                practiceMapper.MapTemplate(template);

                // Parsing through MailAddress throws FormatException if the template's From is not
                // a valid address.
                _mailFrom = new MailAddress(template.From).ToString();

                string toaddr = "";
                // Example: a project contact of a@x and a client email of b@y shows the notice and
                // gives a To of "a@x, b@y". When the two are equal, only the project contact is
                // used.
                if (_project.ContactEmail != _client.Email)
                {
                    MessageBox.Show(string.Format("The following email addresses have been added to the 'To Address' field:\n\r\n\rClient contact email: {0}\n\rProject contact email: {1}", _client.Email, _project.ContactEmail), Resources.MessageBoxHeader, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    toaddr = string.Format("{0}, {1}", _project.ContactEmail, _client.Email);
                }
                else
                    toaddr = _project.ContactEmail;

                string subject = template.Subject;
                string body = template.Body;

                toTextBox.Text = toaddr;
                subjectTextBox.Text = subject;
                emailBodyTextBox.Text = body;
            }
        }

        /// <summary>
        /// Reads the To, CC, Subject, Body and attachment controls directly. Error reporting goes
        /// through DialogResult, which sendButton_Click checks afterwards.
        /// </summary>
        private void SendMail()
        {
            if (Practice.GetPractice().EmailServer != String.Empty)
            {
                try
                {
                    // Disposing the MailMessage also disposes its attachments, so the attached
                    // files are released once the send finishes or fails.
                    using (var email = new MailMessage())
                    {
                    // _mailFrom is empty if no template was ever applied. MailAddress then throws,
                    // and the catch below reports it.
                    email.From = new MailAddress(_mailFrom);
                    string toaddr = toTextBox.Text;
                    string ccaddr = ccTextBox.Text;

                    // MailAddressCollection.Add accepts a comma-separated list, so "a@x; b@y"
                    // becomes "a@x, b@y" and adds two recipients.
                    toaddr = toaddr.Replace(";", ",");
                    ccaddr = ccaddr.Replace(";", ",");

                    email.To.Add(toaddr);
                    // Add throws ArgumentException on an empty string, so an empty CC box must be
                    // skipped.
                    if(ccaddr != "")
                        email.CC.Add(ccaddr);
                    email.Subject=subjectTextBox.Text;
                    // The body editor holds HTML.
                    email.IsBodyHtml = true;

                    // Creating an Attachment opens the file, so a path that no longer exists
                    // throws here and is reported by the catch.
                    if (attachmentListBox.Items.Count != 0)
                    {
                        foreach (object attachment in attachmentListBox.Items)
                        {
                            // Each list item is a full file path taken from the file dialog.
                            var attach = new Attachment(attachment.ToString());
                            email.Attachments.Add(attach);
                        }
                    }

                    email.Body = emailBodyTextBox.Text;

                    // The host comes from the practice settings, and SmtpClient uses its default
                    // port for it.
                    using (var smtp = new SmtpClient(Practice.GetPractice().EmailServer))
                    {
                        // The send is synchronous, so SMTP failures reach the catch below.
                        smtp.Send(email);
                    }
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Resources.MessageBoxHeader,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                    // The Send button carries DialogResult.OK. Resetting it to None keeps the form
                    // open, and sendButton_Click checks this value before closing.
                    DialogResult = DialogResult.None;
                }
            }
            else
            {
                // With no server configured nothing is sent, and the form stays open so the text
                // entered is kept.
                MessageBox.Show("Email cannot be sent. No email server is specified.\n\rPlease enter an email server in Tools -> Options.", Resources.MessageBoxHeader,
                       MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Appends the addresses chosen in the dialog to the given box. A cancelled dialog leaves
        /// the box unchanged.
        /// </summary>
        private void ShowRecipientListForm(TextBox txtBox)
        {
            RecipientListForm form = new RecipientListForm();
            if (form.ShowDialog() == DialogResult.OK)
            {
                if (txtBox.Text != String.Empty)
                {
                    // New recipients are appended after a comma separator so the existing
                    // addresses are kept.
                    txtBox.Text += String.Format(", {0}", form.RecipientList);
                }
                else
                {
                    // On an empty box this is the same as assigning the list, with no leading
                    // separator.
                    txtBox.Text += form.RecipientList;
                }
            }
        }
        #endregion

        #region Private Events

        private void toButton_Click(object sender, EventArgs e)
        {
            ShowRecipientListForm(toTextBox);
        }

        private void ccButton_Click(object sender, EventArgs e)
        {
            ShowRecipientListForm(ccTextBox);
        }

        /// <summary>
        /// Multiselect is on, so several files can be added at once. Duplicates are not filtered,
        /// and the same path added twice gives two attachments.
        /// </summary>
        private void attachButton_Click(object sender, EventArgs e)
        {
            if (attachmentDialog.ShowDialog() != DialogResult.OK)
                return;

            foreach (string fileName in attachmentDialog.FileNames)
            {
                attachmentListBox.Items.Add(fileName);
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            // Removing shifts later items and renumbers CheckedIndices, so removal runs from the
            // highest checked index down.
            for (int i = attachmentListBox.CheckedIndices.Count - 1; i >= 0; i--)
            {
                // Example: with indices 1 and 3 checked, index 3 is removed first, so index 1
                // still points at the right item.
                attachmentListBox.Items.RemoveAt(attachmentListBox.CheckedIndices[i]);
            }
        }

        /// <summary>
        /// The Send button's DialogResult is already OK when this runs. Setting it to None cancels
        /// the close.
        /// </summary>
        private void sendButton_Click(object sender, EventArgs e)
        {
            // MailRecipient is recorded before validation and sending, so it holds the To text
            // even when the send fails.
            _mailRecipient = toTextBox.Text;

            // An empty To would make MailAddressCollection.Add throw, so it is rejected here and
            // the form stays open.
            if (toTextBox.Text == String.Empty)
            {
                MessageBox.Show("Please enter a recipient to address.", Resources.MessageBoxHeader,
                   MessageBoxButtons.OK, MessageBoxIcon.Information);
                toTextBox.Focus();
                DialogResult = DialogResult.None;
                return;
            }

            SendMail();

            // DialogResult is still OK only if SendMail succeeded. Closing then returns OK to
            // whoever showed the form.
            if(DialogResult!=DialogResult.None)
                Close();
        }

        /// <summary>
        /// SelectedValue is the template Id, because the combo's ValueMember is Id.
        /// </summary>
        private void emailTemplateCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            if(!_isLoading)
                SelectTemplate(Convert.ToInt32(emailTemplateCombo.SelectedValue));
        }
        #endregion

        //Private fields
        private Project _project;
        private string _filename = string.Empty;
        private Client _client;
        /// <summary>
        /// True only while the constructor binds the template list.
        /// </summary>
        private bool _isLoading;

        /// <summary>
        /// Holds the To text from the last Send click and stays empty until Send is pressed.
        /// </summary>
        public string MailRecipient
        {
            get
            {
                return _mailRecipient;
            }
        }

        /// <summary>
        /// Written by SelectTemplate and read by SendMail as the sender address.
        /// </summary>
        string _mailFrom = string.Empty;
        string _mailRecipient = string.Empty;
        string _mailSubject = string.Empty;
        string _mailBody = string.Empty;

        /// <summary>
        /// Disposes the components container, which owns the binding source and the context menu,
        /// before the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.removeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.attachmentDialog = new System.Windows.Forms.OpenFileDialog();
            this.sendButton = new System.Windows.Forms.Button();
            this.emailTemplateGroupBox = new System.Windows.Forms.GroupBox();
            this.emailTemplateLabel = new System.Windows.Forms.Label();
            this.emailTemplateCombo = new EltaRia.WindowsControls.EltaRiaCombo();
            this.emailTemplateBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.subjectTextBox = new System.Windows.Forms.TextBox();
            this.emailBodyTextBox = new GvS.Controls.HtmlTextbox();
            this.removeButton = new System.Windows.Forms.Button();
            this.attachmentListBox = new System.Windows.Forms.CheckedListBox();
            this.attachTextBox = new System.Windows.Forms.TextBox();
            this.attachButton = new System.Windows.Forms.Button();
            this.ccTextBox = new System.Windows.Forms.TextBox();
            this.toTextBox = new System.Windows.Forms.TextBox();
            this.subjectLabel = new System.Windows.Forms.Label();
            this.ccButton = new System.Windows.Forms.Button();
            this.toButton = new System.Windows.Forms.Button();
            this.contextMenu.SuspendLayout();
            this.emailTemplateGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emailTemplateBindingSource)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeToolStripMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(125, 26);
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            this.removeToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
            this.removeToolStripMenuItem.Text = "Remove";
            // 
            // attachmentDialog
            // 
            this.attachmentDialog.Filter = "All files|*.*";
            this.attachmentDialog.Multiselect = true;
            // 
            // sendButton
            // 
            this.sendButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sendButton.Location = new System.Drawing.Point(742, 565);
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new System.Drawing.Size(65, 23);
            this.sendButton.TabIndex = 19;
            this.sendButton.Text = "Send";
            this.sendButton.UseVisualStyleBackColor = true;
            this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
            // 
            // emailTemplateGroupBox
            // 
            this.emailTemplateGroupBox.Controls.Add(this.emailTemplateLabel);
            this.emailTemplateGroupBox.Controls.Add(this.emailTemplateCombo);
            this.emailTemplateGroupBox.Location = new System.Drawing.Point(12, 2);
            this.emailTemplateGroupBox.Name = "emailTemplateGroupBox";
            this.emailTemplateGroupBox.Size = new System.Drawing.Size(794, 63);
            this.emailTemplateGroupBox.TabIndex = 23;
            this.emailTemplateGroupBox.TabStop = false;
            this.emailTemplateGroupBox.Text = "Email Template";
            // 
            // emailTemplateLabel
            // 
            this.emailTemplateLabel.AutoSize = true;
            this.emailTemplateLabel.Location = new System.Drawing.Point(14, 27);
            this.emailTemplateLabel.Name = "emailTemplateLabel";
            this.emailTemplateLabel.Size = new System.Drawing.Size(158, 13);
            this.emailTemplateLabel.TabIndex = 27;
            this.emailTemplateLabel.Text = "Please select an email template:";
            // 
            // emailTemplateCombo
            // 
            this.emailTemplateCombo.DataSource = this.emailTemplateBindingSource;
            this.emailTemplateCombo.DisplayMember = "Description";
            this.emailTemplateCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.emailTemplateCombo.FormattingEnabled = true;
            this.emailTemplateCombo.Location = new System.Drawing.Point(178, 24);
            this.emailTemplateCombo.Name = "emailTemplateCombo";
            this.emailTemplateCombo.Size = new System.Drawing.Size(296, 21);
            this.emailTemplateCombo.TabIndex = 26;
            this.emailTemplateCombo.ValueMember = "Id";
            this.emailTemplateCombo.SelectedValueChanged += new System.EventHandler(this.emailTemplateCombo_SelectedValueChanged);
            // 
            // emailTemplateBindingSource
            // 
            this.emailTemplateBindingSource.DataSource = typeof(EltaRia.BusinessLayer.EmailTemplates.EmailTemplate);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.subjectTextBox);
            this.groupBox1.Controls.Add(this.emailBodyTextBox);
            this.groupBox1.Controls.Add(this.removeButton);
            this.groupBox1.Controls.Add(this.attachmentListBox);
            this.groupBox1.Controls.Add(this.attachTextBox);
            this.groupBox1.Controls.Add(this.attachButton);
            this.groupBox1.Controls.Add(this.ccTextBox);
            this.groupBox1.Controls.Add(this.toTextBox);
            this.groupBox1.Controls.Add(this.subjectLabel);
            this.groupBox1.Controls.Add(this.ccButton);
            this.groupBox1.Controls.Add(this.toButton);
            this.groupBox1.Location = new System.Drawing.Point(11, 71);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(795, 488);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Email";
            // 
            // subjectTextBox
            // 
            this.subjectTextBox.Location = new System.Drawing.Point(86, 80);
            this.subjectTextBox.Name = "subjectTextBox";
            this.subjectTextBox.Size = new System.Drawing.Size(696, 20);
            this.subjectTextBox.TabIndex = 28;
            // 
            // emailBodyTextBox
            // 
            this.emailBodyTextBox.Fonts = new string[] {
        "Corbel",
        "Corbel, Verdana, Arial, Helvetica, sans-serif",
        "Georgia, Times New Roman, Times, serif",
        "Consolas, Courier New, Courier, monospace"};
            this.emailBodyTextBox.IllegalPatterns = new string[] {
        "<script.*?>",
        "<\\w+\\s+.*?(j|java|vb|ecma)script:.*?>",
        "<\\w+(\\s+|\\s+.*?\\s+)on\\w+\\s*=.+?>"};
            this.emailBodyTextBox.Location = new System.Drawing.Point(15, 167);
            this.emailBodyTextBox.Name = "emailBodyTextBox";
            this.emailBodyTextBox.Padding = new System.Windows.Forms.Padding(1);
            this.emailBodyTextBox.ShowHtmlSource = false;
            this.emailBodyTextBox.Size = new System.Drawing.Size(768, 305);
            this.emailBodyTextBox.TabIndex = 33;
            this.emailBodyTextBox.ToolbarStyle = GvS.Controls.ToolbarStyles.Default;
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(15, 138);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(65, 23);
            this.removeButton.TabIndex = 32;
            this.removeButton.Text = "Remove...";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // attachmentListBox
            // 
            this.attachmentListBox.CheckOnClick = true;
            this.attachmentListBox.FormattingEnabled = true;
            this.attachmentListBox.Location = new System.Drawing.Point(86, 112);
            this.attachmentListBox.Name = "attachmentListBox";
            this.attachmentListBox.Size = new System.Drawing.Size(697, 49);
            this.attachmentListBox.TabIndex = 31;
            // 
            // attachTextBox
            // 
            this.attachTextBox.Location = new System.Drawing.Point(87, 80);
            this.attachTextBox.Name = "attachTextBox";
            this.attachTextBox.Size = new System.Drawing.Size(696, 20);
            this.attachTextBox.TabIndex = 30;
            // 
            // attachButton
            // 
            this.attachButton.Location = new System.Drawing.Point(15, 110);
            this.attachButton.Name = "attachButton";
            this.attachButton.Size = new System.Drawing.Size(65, 23);
            this.attachButton.TabIndex = 29;
            this.attachButton.Text = "Attach...";
            this.attachButton.UseVisualStyleBackColor = true;
            this.attachButton.Click += new System.EventHandler(this.attachButton_Click);
            // 
            // ccTextBox
            // 
            this.ccTextBox.Location = new System.Drawing.Point(86, 50);
            this.ccTextBox.Name = "ccTextBox";
            this.ccTextBox.Size = new System.Drawing.Size(696, 20);
            this.ccTextBox.TabIndex = 27;
            // 
            // toTextBox
            // 
            this.toTextBox.Location = new System.Drawing.Point(86, 21);
            this.toTextBox.Name = "toTextBox";
            this.toTextBox.Size = new System.Drawing.Size(696, 20);
            this.toTextBox.TabIndex = 26;
            // 
            // subjectLabel
            // 
            this.subjectLabel.AutoSize = true;
            this.subjectLabel.Location = new System.Drawing.Point(15, 83);
            this.subjectLabel.Name = "subjectLabel";
            this.subjectLabel.Size = new System.Drawing.Size(46, 13);
            this.subjectLabel.TabIndex = 25;
            this.subjectLabel.Text = "Subject:";
            // 
            // ccButton
            // 
            this.ccButton.Location = new System.Drawing.Point(15, 48);
            this.ccButton.Name = "ccButton";
            this.ccButton.Size = new System.Drawing.Size(65, 23);
            this.ccButton.TabIndex = 24;
            this.ccButton.Text = "Cc...";
            this.ccButton.UseVisualStyleBackColor = true;
            this.ccButton.Click += new System.EventHandler(this.ccButton_Click);
            // 
            // toButton
            // 
            this.toButton.Location = new System.Drawing.Point(15, 19);
            this.toButton.Name = "toButton";
            this.toButton.Size = new System.Drawing.Size(65, 23);
            this.toButton.TabIndex = 23;
            this.toButton.Text = "To...";
            this.toButton.UseVisualStyleBackColor = true;
            this.toButton.Click += new System.EventHandler(this.toButton_Click);
            // 
            // EmailForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(819, 598);
            this.Controls.Add(this.emailTemplateGroupBox);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.sendButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "EmailForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Email";
            this.contextMenu.ResumeLayout(false);
            this.emailTemplateGroupBox.ResumeLayout(false);
            this.emailTemplateGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emailTemplateBindingSource)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        private IContainer components;
        private OpenFileDialog attachmentDialog;
        private Button sendButton;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem removeToolStripMenuItem;
        private GroupBox emailTemplateGroupBox;
        private GroupBox groupBox1;
        private GvS.Controls.HtmlTextbox emailBodyTextBox;
        private Button removeButton;
        /// <summary>
        /// CheckOnClick is set, so one click checks an item and marks it for the Remove button.
        /// </summary>
        private System.Windows.Forms.CheckedListBox attachmentListBox;
        private TextBox attachTextBox;
        private Button attachButton;
        private TextBox subjectTextBox;
        private TextBox ccTextBox;
        private TextBox toTextBox;
        private Label subjectLabel;
        private Button ccButton;
        private Button toButton;
        private EltaRia.WindowsControls.EltaRiaCombo emailTemplateCombo;
        private Label emailTemplateLabel;
        private BindingSource emailTemplateBindingSource;
        #endregion

    }
}
