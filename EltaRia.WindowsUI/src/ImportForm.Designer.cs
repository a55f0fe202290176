namespace EltaRia.WindowsUI
{
    partial class ImportForm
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
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("TableName");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("VisibleName");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("TableName");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("VisibleName");
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand2 = new Infragistics.Win.UltraWinGrid.UltraGridBand("CSVMapping", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("DestinationTable");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("SystemField");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("CSVField", -1, "csvFieldDropDown");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.csvTabPage = new System.Windows.Forms.TabPage();
            this.dataSourceGroupBox = new System.Windows.Forms.GroupBox();
            this.csvFileTextBox = new System.Windows.Forms.TextBox();
            this.openCSVFileButton = new System.Windows.Forms.Button();
            this.tableCombo = new EltaRia.WindowsControls.EltaRiaUltraCombo();
            this.tableDataSource = new Infragistics.Win.UltraWinDataSource.UltraDataSource();
            this.tableLabel = new System.Windows.Forms.Label();
            this.csvFileLabel = new System.Windows.Forms.Label();
            this.mappingGroupBox = new System.Windows.Forms.GroupBox();
            this.statusDescriptionLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.importProgressBar = new System.Windows.Forms.ProgressBar();
            this.csvFieldDropDown = new Infragistics.Win.UltraWinGrid.UltraDropDown();
            this.mappingGrid = new EltaRia.WindowsControls.EltaRiaUltraGrid();
            this.mappingBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.csvFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.importButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.saveMapButton = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.csvTabPage.SuspendLayout();
            this.dataSourceGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableCombo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableDataSource)).BeginInit();
            this.mappingGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.csvFieldDropDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappingGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappingBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.csvTabPage);
            this.tabControl1.Location = new System.Drawing.Point(5, 8);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(487, 446);
            this.tabControl1.TabIndex = 0;
            // 
            // csvTabPage
            // 
            this.csvTabPage.Controls.Add(this.dataSourceGroupBox);
            this.csvTabPage.Controls.Add(this.mappingGroupBox);
            this.csvTabPage.Location = new System.Drawing.Point(4, 22);
            this.csvTabPage.Name = "csvTabPage";
            this.csvTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.csvTabPage.Size = new System.Drawing.Size(479, 420);
            this.csvTabPage.TabIndex = 0;
            this.csvTabPage.Text = "CSV Import";
            this.csvTabPage.UseVisualStyleBackColor = true;
            // 
            // dataSourceGroupBox
            // 
            this.dataSourceGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataSourceGroupBox.Controls.Add(this.csvFileTextBox);
            this.dataSourceGroupBox.Controls.Add(this.openCSVFileButton);
            this.dataSourceGroupBox.Controls.Add(this.tableCombo);
            this.dataSourceGroupBox.Controls.Add(this.tableLabel);
            this.dataSourceGroupBox.Controls.Add(this.csvFileLabel);
            this.dataSourceGroupBox.Location = new System.Drawing.Point(9, 6);
            this.dataSourceGroupBox.Name = "dataSourceGroupBox";
            this.dataSourceGroupBox.Size = new System.Drawing.Size(464, 100);
            this.dataSourceGroupBox.TabIndex = 37;
            this.dataSourceGroupBox.TabStop = false;
            this.dataSourceGroupBox.Text = "Data Sources";
            // 
            // csvFileTextBox
            // 
            this.csvFileTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.csvFileTextBox.Location = new System.Drawing.Point(131, 57);
            this.csvFileTextBox.Name = "csvFileTextBox";
            this.csvFileTextBox.Size = new System.Drawing.Size(277, 20);
            this.csvFileTextBox.TabIndex = 0;
            // 
            // openCSVFileButton
            // 
            this.openCSVFileButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.openCSVFileButton.Location = new System.Drawing.Point(414, 57);
            this.openCSVFileButton.Name = "openCSVFileButton";
            this.openCSVFileButton.Size = new System.Drawing.Size(24, 21);
            this.openCSVFileButton.TabIndex = 29;
            this.openCSVFileButton.TabStop = false;
            this.openCSVFileButton.Text = "...";
            this.openCSVFileButton.UseVisualStyleBackColor = true;
            this.openCSVFileButton.Click += new System.EventHandler(this.openCSVFileButton_Click);
            // 
            // tableCombo
            // 
            this.tableCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableCombo.CharacterCasing = System.Windows.Forms.CharacterCasing.Normal;
            this.tableCombo.DataSource = this.tableDataSource;
            this.tableCombo.DisplayLayout.AutoFitColumns = true;
            ultraGridBand1.ColHeadersVisible = false;
            ultraGridColumn1.Header.VisiblePosition = 0;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn1.Width = 93;
            ultraGridColumn2.Header.VisiblePosition = 1;
            ultraGridColumn2.Width = 189;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2});
            this.tableCombo.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.tableCombo.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.tableCombo.DisplayMember = "VisibleName";
            this.tableCombo.DropDownStyle = Infragistics.Win.UltraWinGrid.UltraComboStyle.DropDownList;
            this.tableCombo.DropDownWidth = 208;
            this.tableCombo.Location = new System.Drawing.Point(131, 30);
            this.tableCombo.Name = "tableCombo";
            this.tableCombo.Size = new System.Drawing.Size(208, 21);
            this.tableCombo.TabIndex = 34;
            this.tableCombo.ValueMember = "TableName";
            this.tableCombo.ValueChanged += new System.EventHandler(this.tableCombo_ValueChanged);
            // 
            // tableDataSource
            // 
            this.tableDataSource.Band.Columns.AddRange(new object[] {
            ultraDataColumn1,
            ultraDataColumn2});
            this.tableDataSource.Rows.AddRange(new object[] {
            new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
                        "TableName",
                        "Schedule_ClientImport",
                        "VisibleName",
                        "Client"}),
            new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[] {
                        "TableName",
                        "Schedule_ResourceImport",
                        "VisibleName",
                        "Resource"})});
            // 
            // tableLabel
            // 
            this.tableLabel.AutoSize = true;
            this.tableLabel.Location = new System.Drawing.Point(17, 34);
            this.tableLabel.Name = "tableLabel";
            this.tableLabel.Size = new System.Drawing.Size(111, 13);
            this.tableLabel.TabIndex = 32;
            this.tableLabel.Text = "EltaRia Table:";
            // 
            // csvFileLabel
            // 
            this.csvFileLabel.AutoSize = true;
            this.csvFileLabel.Location = new System.Drawing.Point(75, 61);
            this.csvFileLabel.Name = "csvFileLabel";
            this.csvFileLabel.Size = new System.Drawing.Size(50, 13);
            this.csvFileLabel.TabIndex = 30;
            this.csvFileLabel.Text = "CSV File:";
            // 
            // mappingGroupBox
            // 
            this.mappingGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mappingGroupBox.Controls.Add(this.statusDescriptionLabel);
            this.mappingGroupBox.Controls.Add(this.statusLabel);
            this.mappingGroupBox.Controls.Add(this.importProgressBar);
            this.mappingGroupBox.Controls.Add(this.csvFieldDropDown);
            this.mappingGroupBox.Controls.Add(this.mappingGrid);
            this.mappingGroupBox.Location = new System.Drawing.Point(9, 112);
            this.mappingGroupBox.Name = "mappingGroupBox";
            this.mappingGroupBox.Size = new System.Drawing.Size(464, 302);
            this.mappingGroupBox.TabIndex = 38;
            this.mappingGroupBox.TabStop = false;
            this.mappingGroupBox.Text = "Mapping";
            // 
            // statusDescriptionLabel
            // 
            this.statusDescriptionLabel.AutoSize = true;
            this.statusDescriptionLabel.Location = new System.Drawing.Point(9, 278);
            this.statusDescriptionLabel.Name = "statusDescriptionLabel";
            this.statusDescriptionLabel.Size = new System.Drawing.Size(0, 13);
            this.statusDescriptionLabel.TabIndex = 88;
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = true;
            this.statusLabel.Location = new System.Drawing.Point(420, 279);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(0, 13);
            this.statusLabel.TabIndex = 87;
            // 
            // importProgressBar
            // 
            this.importProgressBar.Location = new System.Drawing.Point(251, 273);
            this.importProgressBar.Name = "importProgressBar";
            this.importProgressBar.Size = new System.Drawing.Size(163, 23);
            this.importProgressBar.TabIndex = 89;
            // 
            // csvFieldDropDown
            // 
            this.csvFieldDropDown.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.csvFieldDropDown.DisplayMember = "";
            this.csvFieldDropDown.Location = new System.Drawing.Point(214, 114);
            this.csvFieldDropDown.Name = "csvFieldDropDown";
            this.csvFieldDropDown.Size = new System.Drawing.Size(222, 80);
            this.csvFieldDropDown.TabIndex = 36;
            this.csvFieldDropDown.Text = "ultraDropDown1";
            this.csvFieldDropDown.ValueMember = "";
            this.csvFieldDropDown.Visible = false;
            // 
            // mappingGrid
            // 
            this.mappingGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mappingGrid.DataSource = this.mappingBindingSource;
            this.mappingGrid.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            this.mappingGrid.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.SystemColors.Control;
            this.mappingGrid.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3DSolid;
            this.mappingGrid.DisplayLayout.AddNewBox.Prompt = "Add...";
            this.mappingGrid.DisplayLayout.AutoFitColumns = true;
            ultraGridColumn3.Header.VisiblePosition = 0;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn3.Width = 71;
            ultraGridColumn4.Header.VisiblePosition = 1;
            ultraGridColumn4.Hidden = true;
            ultraGridColumn4.Width = 145;
            ultraGridColumn5.Header.Caption = "EltaRia Field";
            ultraGridColumn5.Header.VisiblePosition = 2;
            ultraGridColumn5.Width = 217;
            ultraGridColumn6.Header.Caption = "CSV Field";
            ultraGridColumn6.Header.VisiblePosition = 3;
            ultraGridColumn6.Width = 214;
            ultraGridBand2.Columns.AddRange(new object[] {
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6});
            this.mappingGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand2);
            appearance1.BackColor = System.Drawing.Color.Navy;
            appearance1.BorderColor = System.Drawing.Color.Black;
            appearance1.ForeColor = System.Drawing.Color.White;
            this.mappingGrid.DisplayLayout.Override.ActiveRowAppearance = appearance1;
            this.mappingGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.mappingGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.mappingGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.mappingGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            this.mappingGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance2.BorderColor = System.Drawing.Color.LightGray;
            this.mappingGrid.DisplayLayout.Override.CellAppearance = appearance2;
            this.mappingGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.mappingGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance3.BackColor = System.Drawing.Color.White;
            appearance3.BorderColor = System.Drawing.Color.LightGray;
            this.mappingGrid.DisplayLayout.Override.RowAppearance = appearance3;
            this.mappingGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.mappingGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
            this.mappingGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.mappingGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.mappingGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mappingGrid.Location = new System.Drawing.Point(6, 19);
            this.mappingGrid.Name = "mappingGrid";
            this.mappingGrid.Size = new System.Drawing.Size(452, 248);
            this.mappingGrid.TabIndex = 35;
            // 
            // mappingBindingSource
            // 
            this.mappingBindingSource.DataSource = typeof(EltaRia.BusinessLayer.Utilities.CSVMappings);
            // 
            // csvFileDialog
            // 
            this.csvFileDialog.Filter = "CSV Files | *.csv";
            // 
            // importButton
            // 
            this.importButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.importButton.Location = new System.Drawing.Point(332, 460);
            this.importButton.Name = "importButton";
            this.importButton.Size = new System.Drawing.Size(75, 23);
            this.importButton.TabIndex = 22;
            this.importButton.Text = "Import";
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new System.EventHandler(this.importButton_Click);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(413, 460);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 23;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // saveMapButton
            // 
            this.saveMapButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.saveMapButton.Enabled = false;
            this.saveMapButton.Location = new System.Drawing.Point(9, 460);
            this.saveMapButton.Name = "saveMapButton";
            this.saveMapButton.Size = new System.Drawing.Size(75, 23);
            this.saveMapButton.TabIndex = 24;
            this.saveMapButton.Text = "Save Map";
            this.saveMapButton.UseVisualStyleBackColor = true;
            this.saveMapButton.Click += new System.EventHandler(this.saveMapButton_Click);
            // 
            // ImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 498);
            this.Controls.Add(this.saveMapButton);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.importButton);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(501, 526);
            this.Name = "ImportForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Data";
            this.Load += new System.EventHandler(this.ImportForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.csvTabPage.ResumeLayout(false);
            this.dataSourceGroupBox.ResumeLayout(false);
            this.dataSourceGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tableCombo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tableDataSource)).EndInit();
            this.mappingGroupBox.ResumeLayout(false);
            this.mappingGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.csvFieldDropDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappingGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mappingBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage csvTabPage;
        private System.Windows.Forms.OpenFileDialog csvFileDialog;
        private System.Windows.Forms.TextBox csvFileTextBox;
        private System.Windows.Forms.Button openCSVFileButton;
        private System.Windows.Forms.Label csvFileLabel;
        private System.Windows.Forms.Button importButton;
        private System.Windows.Forms.Label tableLabel;
        private System.Windows.Forms.Button closeButton;
        private EltaRia.WindowsControls.EltaRiaUltraCombo tableCombo;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource tableDataSource;
        private System.Windows.Forms.BindingSource mappingBindingSource;
        private EltaRia.WindowsControls.EltaRiaUltraGrid mappingGrid;
        private Infragistics.Win.UltraWinGrid.UltraDropDown csvFieldDropDown;
        private System.Windows.Forms.Button saveMapButton;
        private System.Windows.Forms.GroupBox dataSourceGroupBox;
        private System.Windows.Forms.GroupBox mappingGroupBox;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Label statusDescriptionLabel;
        private System.Windows.Forms.ProgressBar importProgressBar;
    }
}
