namespace EltaRia.WindowsUI
{
  partial class AttachFilesForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.attachFilesGroupBox = new System.Windows.Forms.GroupBox();
            this.removeButton = new System.Windows.Forms.Button();
            this.attachmentListBox = new System.Windows.Forms.CheckedListBox();
            this.attachButton = new System.Windows.Forms.Button();
            this.attachmentDialog = new System.Windows.Forms.OpenFileDialog();
            this.okButton = new System.Windows.Forms.Button();
            this.emailTemplateGroupBox = new System.Windows.Forms.GroupBox();
            this.ccButton = new System.Windows.Forms.Button();
            this.ccTextBox = new System.Windows.Forms.TextBox();
            this.mailBodyEditor = new GvS.Controls.HtmlTextbox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.emailTemplateLabel = new System.Windows.Forms.Label();
            this.emailTemplateBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.emailTemplateCombo = new EltaRia.WindowsControls.EltaRiaCombo();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.attachFilesGroupBox.SuspendLayout();
            this.emailTemplateGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emailTemplateBindingSource)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // attachFilesGroupBox
            // 
            this.attachFilesGroupBox.Controls.Add(this.removeButton);
            this.attachFilesGroupBox.Controls.Add(this.attachmentListBox);
            this.attachFilesGroupBox.Controls.Add(this.attachButton);
            this.attachFilesGroupBox.Location = new System.Drawing.Point(14, 88);
            this.attachFilesGroupBox.Name = "attachFilesGroupBox";
            this.attachFilesGroupBox.Size = new System.Drawing.Size(698, 86);
            this.attachFilesGroupBox.TabIndex = 0;
            this.attachFilesGroupBox.TabStop = false;
            this.attachFilesGroupBox.Text = "Attach Files";
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(8, 45);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(65, 23);
            this.removeButton.TabIndex = 24;
            this.removeButton.Text = "Remove...";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // attachmentListBox
            // 
            this.attachmentListBox.CheckOnClick = true;
            this.attachmentListBox.FormattingEnabled = true;
            this.attachmentListBox.Location = new System.Drawing.Point(80, 19);
            this.attachmentListBox.Name = "attachmentListBox";
            this.attachmentListBox.Size = new System.Drawing.Size(612, 49);
            this.attachmentListBox.TabIndex = 23;
            // 
            // attachButton
            // 
            this.attachButton.Location = new System.Drawing.Point(8, 17);
            this.attachButton.Name = "attachButton";
            this.attachButton.Size = new System.Drawing.Size(65, 23);
            this.attachButton.TabIndex = 22;
            this.attachButton.Text = "Attach...";
            this.attachButton.UseVisualStyleBackColor = true;
            this.attachButton.Click += new System.EventHandler(this.attachButton_Click);
            // 
            // attachmentDialog
            // 
            this.attachmentDialog.Filter = "All files|*.*";
            this.attachmentDialog.Multiselect = true;
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(556, 556);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 11;
            this.okButton.Text = "Send";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // emailTemplateGroupBox
            // 
            this.emailTemplateGroupBox.Controls.Add(this.ccButton);
            this.emailTemplateGroupBox.Controls.Add(this.ccTextBox);
            this.emailTemplateGroupBox.Controls.Add(this.mailBodyEditor);
            this.emailTemplateGroupBox.Location = new System.Drawing.Point(14, 180);
            this.emailTemplateGroupBox.Name = "emailTemplateGroupBox";
            this.emailTemplateGroupBox.Size = new System.Drawing.Size(698, 362);
            this.emailTemplateGroupBox.TabIndex = 12;
            this.emailTemplateGroupBox.TabStop = false;
            this.emailTemplateGroupBox.Text = "Email";
            // 
            // ccButton
            // 
            this.ccButton.Enabled = false;
            this.ccButton.Location = new System.Drawing.Point(9, 19);
            this.ccButton.Name = "ccButton";
            this.ccButton.Size = new System.Drawing.Size(65, 20);
            this.ccButton.TabIndex = 28;
            this.ccButton.Text = "Cc...";
            this.ccButton.UseVisualStyleBackColor = true;
            // 
            // ccTextBox
            // 
            this.ccTextBox.Location = new System.Drawing.Point(80, 19);
            this.ccTextBox.Name = "ccTextBox";
            this.ccTextBox.Size = new System.Drawing.Size(612, 20);
            this.ccTextBox.TabIndex = 29;
            // 
            // mailBodyEditor
            // 
            this.mailBodyEditor.Enabled = false;
            this.mailBodyEditor.Fonts = new string[] {
        "Corbel",
        "Corbel, Verdana, Arial, Helvetica, sans-serif",
        "Georgia, Times New Roman, Times, serif",
        "Consolas, Courier New, Courier, monospace"};
            this.mailBodyEditor.IllegalPatterns = new string[] {
        "<script.*?>",
        "<\\w+\\s+.*?(j|java|vb|ecma)script:.*?>",
        "<\\w+(\\s+|\\s+.*?\\s+)on\\w+\\s*=.+?>"};
            this.mailBodyEditor.Location = new System.Drawing.Point(8, 45);
            this.mailBodyEditor.Name = "mailBodyEditor";
            this.mailBodyEditor.Padding = new System.Windows.Forms.Padding(1);
            this.mailBodyEditor.ShowHtmlSource = false;
            this.mailBodyEditor.Size = new System.Drawing.Size(684, 311);
            this.mailBodyEditor.TabIndex = 0;
            this.mailBodyEditor.ToolbarStyle = GvS.Controls.ToolbarStyles.CustomFull;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(637, 556);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 13;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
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
            this.emailTemplateCombo.SelectedIndexChanged += new System.EventHandler(this.emailTemplateCombo_SelectedIndexChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.emailTemplateLabel);
            this.groupBox1.Controls.Add(this.emailTemplateCombo);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(700, 70);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Email Template";
            // 
            // AttachFilesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(724, 588);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.emailTemplateGroupBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.attachFilesGroupBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "AttachFilesForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Email Resources";
            this.attachFilesGroupBox.ResumeLayout(false);
            this.emailTemplateGroupBox.ResumeLayout(false);
            this.emailTemplateGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.emailTemplateBindingSource)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

    }
    #endregion

    public EltaRia.BusinessLayer.Utilities.MailAttachments Attachments
    {
      get { return attachmentCollection; }
    }
    private EltaRia.BusinessLayer.Utilities.MailAttachments attachmentCollection = new EltaRia.BusinessLayer.Utilities.MailAttachments();
      private System.Windows.Forms.GroupBox attachFilesGroupBox;
    private System.Windows.Forms.Button removeButton;
    private System.Windows.Forms.CheckedListBox attachmentListBox;
    private System.Windows.Forms.Button attachButton;
    private System.Windows.Forms.OpenFileDialog attachmentDialog;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.GroupBox emailTemplateGroupBox;
    private System.Windows.Forms.Button cancelButton;
    private GvS.Controls.HtmlTextbox mailBodyEditor;
    private System.Windows.Forms.Label emailTemplateLabel;
    private System.Windows.Forms.BindingSource emailTemplateBindingSource;
    private EltaRia.WindowsControls.EltaRiaCombo emailTemplateCombo;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Button ccButton;
    private System.Windows.Forms.TextBox ccTextBox;

    /// <summary>
    /// email ccs
    /// </summary>
    private string _mailCC = string.Empty;

    /// <summary>
    /// A list of ccs
    /// </summary>
    public string MailCC
    {
      get { return _mailCC; }
    }

    /// <summary>
    /// Id of selected template
    /// </summary>
    private int _templateId = 0;

    /// <summary>
    /// Returns the id of the selected email template
    /// </summary>
    public int TemplateId
    {
      get { return _templateId; }
    }
  }
}
