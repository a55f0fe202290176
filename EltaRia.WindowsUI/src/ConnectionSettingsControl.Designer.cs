namespace EltaRia.WindowsUI
{
    partial class ConnectionSettingsControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.practiceBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.nameLabel = new System.Windows.Forms.Label();
            this.filePathLabel = new System.Windows.Forms.Label();
            this.connectionStringLabel = new System.Windows.Forms.Label();
            this.dbVersionLabel = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.filePathTextBox = new System.Windows.Forms.TextBox();
            this.connectionStringTextBox = new System.Windows.Forms.TextBox();
            this.dbVersionTextBox = new System.Windows.Forms.TextBox();
            this.emailServerLabel = new System.Windows.Forms.Label();
            this.emailServerTextBox = new System.Windows.Forms.TextBox();
            this.practiceGroupBox = new System.Windows.Forms.GroupBox();
            this.caseWareFileLabel = new System.Windows.Forms.Label();
            this.caseWarePrefixLabel = new System.Windows.Forms.Label();
            this.caseWareIntegratedCheckBox = new System.Windows.Forms.CheckBox();
            this.caseWareFileTextBox = new System.Windows.Forms.TextBox();
            this.caseWarePrefixTextBox = new System.Windows.Forms.TextBox();
            this.integrationGroupBox = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.practiceBindingSource)).BeginInit();
            this.practiceGroupBox.SuspendLayout();
            this.integrationGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // practiceBindingSource
            // 
            this.practiceBindingSource.DataSource = typeof(EltaRia.BusinessLayer.Practice);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(72, 27);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(38, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "Name:";
            // 
            // filePathLabel
            // 
            this.filePathLabel.AutoSize = true;
            this.filePathLabel.Location = new System.Drawing.Point(60, 53);
            this.filePathLabel.Name = "filePathLabel";
            this.filePathLabel.Size = new System.Drawing.Size(50, 13);
            this.filePathLabel.TabIndex = 1;
            this.filePathLabel.Text = "File path:";
            // 
            // connectionStringLabel
            // 
            this.connectionStringLabel.AutoSize = true;
            this.connectionStringLabel.Location = new System.Drawing.Point(18, 75);
            this.connectionStringLabel.Name = "connectionStringLabel";
            this.connectionStringLabel.Size = new System.Drawing.Size(92, 13);
            this.connectionStringLabel.TabIndex = 2;
            this.connectionStringLabel.Text = "Connection string:";
            // 
            // dbVersionLabel
            // 
            this.dbVersionLabel.AutoSize = true;
            this.dbVersionLabel.Location = new System.Drawing.Point(16, 101);
            this.dbVersionLabel.Name = "dbVersionLabel";
            this.dbVersionLabel.Size = new System.Drawing.Size(94, 13);
            this.dbVersionLabel.TabIndex = 3;
            this.dbVersionLabel.Text = "Database Version:";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "PracticeName", true));
            this.nameTextBox.Location = new System.Drawing.Point(116, 20);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(306, 20);
            this.nameTextBox.TabIndex = 4;
            // 
            // filePathTextBox
            // 
            this.filePathTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.filePathTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "PracticeFilePath", true));
            this.filePathTextBox.Location = new System.Drawing.Point(116, 46);
            this.filePathTextBox.Name = "filePathTextBox";
            this.filePathTextBox.Size = new System.Drawing.Size(306, 20);
            this.filePathTextBox.TabIndex = 5;
            // 
            // connectionStringTextBox
            // 
            this.connectionStringTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.connectionStringTextBox.Location = new System.Drawing.Point(116, 72);
            this.connectionStringTextBox.Name = "connectionStringTextBox";
            this.connectionStringTextBox.Size = new System.Drawing.Size(306, 20);
            this.connectionStringTextBox.TabIndex = 6;
            // 
            // dbVersionTextBox
            // 
            this.dbVersionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dbVersionTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "DatabaseVersion", true));
            this.dbVersionTextBox.Location = new System.Drawing.Point(116, 98);
            this.dbVersionTextBox.Name = "dbVersionTextBox";
            this.dbVersionTextBox.Size = new System.Drawing.Size(306, 20);
            this.dbVersionTextBox.TabIndex = 7;
            // 
            // emailServerLabel
            // 
            this.emailServerLabel.AutoSize = true;
            this.emailServerLabel.Location = new System.Drawing.Point(37, 127);
            this.emailServerLabel.Name = "emailServerLabel";
            this.emailServerLabel.Size = new System.Drawing.Size(73, 13);
            this.emailServerLabel.Text = "E-mail server:";
            // 
            // emailServerTextBox
            // 
            this.emailServerTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.emailServerTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "EmailServer", true));
            this.emailServerTextBox.Location = new System.Drawing.Point(116, 124);
            this.emailServerTextBox.Name = "emailServerTextBox";
            this.emailServerTextBox.Size = new System.Drawing.Size(306, 20);
            this.emailServerTextBox.TabIndex = 10;
            // 
            // practiceGroupBox
            // 
            this.practiceGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.practiceGroupBox.Controls.Add(this.emailServerTextBox);
            this.practiceGroupBox.Controls.Add(this.emailServerLabel);
            this.practiceGroupBox.Controls.Add(this.dbVersionTextBox);
            this.practiceGroupBox.Controls.Add(this.connectionStringTextBox);
            this.practiceGroupBox.Controls.Add(this.filePathTextBox);
            this.practiceGroupBox.Controls.Add(this.nameTextBox);
            this.practiceGroupBox.Controls.Add(this.dbVersionLabel);
            this.practiceGroupBox.Controls.Add(this.connectionStringLabel);
            this.practiceGroupBox.Controls.Add(this.filePathLabel);
            this.practiceGroupBox.Controls.Add(this.nameLabel);
            this.practiceGroupBox.Location = new System.Drawing.Point(3, 3);
            this.practiceGroupBox.Name = "practiceGroupBox";
            this.practiceGroupBox.Size = new System.Drawing.Size(449, 165);
            this.practiceGroupBox.TabIndex = 0;
            this.practiceGroupBox.TabStop = false;
            this.practiceGroupBox.Text = "Practice";
            // 
            // caseWareFileLabel
            // 
            this.caseWareFileLabel.AutoSize = true;
            this.caseWareFileLabel.Location = new System.Drawing.Point(6, 55);
            this.caseWareFileLabel.Name = "caseWareFileLabel";
            this.caseWareFileLabel.Size = new System.Drawing.Size(103, 13);
            this.caseWareFileLabel.TabIndex = 1;
            this.caseWareFileLabel.Text = "CaseWare File path:";
            // 
            // caseWarePrefixLabel
            // 
            this.caseWarePrefixLabel.AutoSize = true;
            this.caseWarePrefixLabel.Location = new System.Drawing.Point(6, 77);
            this.caseWarePrefixLabel.Name = "caseWarePrefixLabel";
            this.caseWarePrefixLabel.Size = new System.Drawing.Size(88, 13);
            this.caseWarePrefixLabel.TabIndex = 2;
            this.caseWarePrefixLabel.Text = "CaseWare prefix:";
            // 
            // caseWareIntegratedCheckBox
            // 
            this.caseWareIntegratedCheckBox.AutoSize = true;
            this.caseWareIntegratedCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.practiceBindingSource, "IsCaseWareIntegrated", true));
            this.caseWareIntegratedCheckBox.Location = new System.Drawing.Point(116, 25);
            this.caseWareIntegratedCheckBox.Name = "caseWareIntegratedCheckBox";
            this.caseWareIntegratedCheckBox.Size = new System.Drawing.Size(127, 17);
            this.caseWareIntegratedCheckBox.TabIndex = 3;
            this.caseWareIntegratedCheckBox.Text = "CaseWare Integrated";
            this.caseWareIntegratedCheckBox.UseVisualStyleBackColor = true;
            // 
            // caseWareFileTextBox
            // 
            this.caseWareFileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.caseWareFileTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "CaseWareFilePath", true));
            this.caseWareFileTextBox.Location = new System.Drawing.Point(116, 48);
            this.caseWareFileTextBox.Name = "caseWareFileTextBox";
            this.caseWareFileTextBox.Size = new System.Drawing.Size(306, 20);
            this.caseWareFileTextBox.TabIndex = 8;
            // 
            // caseWarePrefixTextBox
            // 
            this.caseWarePrefixTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.caseWarePrefixTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.practiceBindingSource, "CaseWarePrefix", true));
            this.caseWarePrefixTextBox.Location = new System.Drawing.Point(116, 74);
            this.caseWarePrefixTextBox.Name = "caseWarePrefixTextBox";
            this.caseWarePrefixTextBox.Size = new System.Drawing.Size(306, 20);
            this.caseWarePrefixTextBox.TabIndex = 9;
            // 
            // integrationGroupBox
            // 
            this.integrationGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.integrationGroupBox.Controls.Add(this.caseWarePrefixTextBox);
            this.integrationGroupBox.Controls.Add(this.caseWareFileTextBox);
            this.integrationGroupBox.Controls.Add(this.caseWareIntegratedCheckBox);
            this.integrationGroupBox.Controls.Add(this.caseWarePrefixLabel);
            this.integrationGroupBox.Controls.Add(this.caseWareFileLabel);
            this.integrationGroupBox.Location = new System.Drawing.Point(3, 174);
            this.integrationGroupBox.Name = "integrationGroupBox";
            this.integrationGroupBox.Size = new System.Drawing.Size(449, 112);
            this.integrationGroupBox.TabIndex = 1;
            this.integrationGroupBox.TabStop = false;
            this.integrationGroupBox.Text = "Integration";
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Location = new System.Drawing.Point(377, 292);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "Save";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ConnectionSettingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.integrationGroupBox);
            this.Controls.Add(this.practiceGroupBox);
            this.Controls.Add(this.button1);
            this.Name = "ConnectionSettingsControl";
            this.Size = new System.Drawing.Size(468, 321);
            ((System.ComponentModel.ISupportInitialize)(this.practiceBindingSource)).EndInit();
            this.practiceGroupBox.ResumeLayout(false);
            this.practiceGroupBox.PerformLayout();
            this.integrationGroupBox.ResumeLayout(false);
            this.integrationGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.BindingSource practiceBindingSource;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Label filePathLabel;
        private System.Windows.Forms.Label connectionStringLabel;
        private System.Windows.Forms.Label dbVersionLabel;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.TextBox filePathTextBox;
        private System.Windows.Forms.TextBox connectionStringTextBox;
        private System.Windows.Forms.TextBox dbVersionTextBox;
        private System.Windows.Forms.Label emailServerLabel;
        private System.Windows.Forms.TextBox emailServerTextBox;
        private System.Windows.Forms.GroupBox practiceGroupBox;
        private System.Windows.Forms.Label caseWareFileLabel;
        private System.Windows.Forms.Label caseWarePrefixLabel;
        private System.Windows.Forms.CheckBox caseWareIntegratedCheckBox;
        private System.Windows.Forms.TextBox caseWareFileTextBox;
        private System.Windows.Forms.TextBox caseWarePrefixTextBox;
        private System.Windows.Forms.GroupBox integrationGroupBox;
        private System.Windows.Forms.Button button1;
    }
}
