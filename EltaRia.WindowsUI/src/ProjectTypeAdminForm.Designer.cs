using EltaRia.WindowsControls;
using System.Windows.Forms;
namespace EltaRia.WindowsUI
{
    partial class ProjectTypeAdminForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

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

        /// <summary>
        /// Method required for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ProjectType", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn2 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Description");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn3 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsClientSchedulable");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn4 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BarStyleId");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn5 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("BarStyleIndex");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn6 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StyleBarHeight");
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn7 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StyleFillType");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn8 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StyleFont");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn11 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StyleStartImage");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn12 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StyleEndImage");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StyleBackColor");
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StyleForeColor");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StyleBorderColor");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StyleGradColorFrom");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StyleGradColorTo");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StyleMilestone");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StyleEndFront");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StyleStartFront");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("StyleVertOffset");
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            this.colorPicker = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.projectTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.cancelButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.projectTypeGrid = new EltaRia.WindowsControls.EltaRiaUltraGrid();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteMenu = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.colorPicker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectTypeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectTypeGrid)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // colorPicker
            // 
            this.colorPicker.AutoSize = true;
            this.colorPicker.DefaultColor = System.Drawing.Color.Red;
            this.colorPicker.DisplayStyle = Infragistics.Win.EmbeddableElementDisplayStyle.Office2007;
            this.colorPicker.Location = new System.Drawing.Point(13, 328);
            this.colorPicker.Name = "colorPicker";
            this.colorPicker.Size = new System.Drawing.Size(144, 21);
            this.colorPicker.TabIndex = 10;
            this.colorPicker.Text = "Red";
            this.colorPicker.Visible = false;
            // 
            // projectTypeBindingSource
            // 
            this.projectTypeBindingSource.AllowNew = true;
            this.projectTypeBindingSource.DataSource = typeof(EltaRia.BusinessLayer.Admin.ProjectTypes);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(490, 329);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 5;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.saveButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.saveButton.Location = new System.Drawing.Point(409, 329);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(75, 23);
            this.saveButton.TabIndex = 4;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // projectTypeGrid
            // 
            this.projectTypeGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.projectTypeGrid.DataSource = this.projectTypeBindingSource;
            this.projectTypeGrid.DisplayLayout.AddNewBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.projectTypeGrid.DisplayLayout.AddNewBox.ButtonConnectorColor = System.Drawing.SystemColors.Control;
            this.projectTypeGrid.DisplayLayout.AddNewBox.ButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005ButtonSquare;
            this.projectTypeGrid.DisplayLayout.AddNewBox.Hidden = false;
            this.projectTypeGrid.DisplayLayout.AddNewBox.Prompt = "Add...";
            this.projectTypeGrid.DisplayLayout.AutoFitColumns = true;
            ultraGridBand1.AddButtonCaption = "Project Type";
            ultraGridColumn1.Header.VisiblePosition = 10;
            ultraGridColumn1.Hidden = true;
            ultraGridColumn1.Width = 16;
            appearance13.TextHAlign = Infragistics.Win.HAlign.Left;
            ultraGridColumn2.Header.Appearance = appearance13;
            ultraGridColumn2.Header.Caption = "Project Type";
            ultraGridColumn2.Header.VisiblePosition = 0;
            ultraGridColumn2.Width = 152;
            ultraGridColumn3.Header.VisiblePosition = 13;
            ultraGridColumn3.Hidden = true;
            ultraGridColumn3.Width = 32;
            ultraGridColumn4.Header.VisiblePosition = 9;
            ultraGridColumn4.Hidden = true;
            ultraGridColumn4.Width = 19;
            ultraGridColumn5.Header.VisiblePosition = 12;
            ultraGridColumn5.Hidden = true;
            ultraGridColumn5.Width = 24;
            appearance15.TextHAlign = Infragistics.Win.HAlign.Right;
            ultraGridColumn6.CellAppearance = appearance15;
            appearance16.TextHAlign = Infragistics.Win.HAlign.Right;
            ultraGridColumn6.Header.Appearance = appearance16;
            ultraGridColumn6.Header.Caption = "Bar Height";
            ultraGridColumn6.Header.VisiblePosition = 1;
            ultraGridColumn6.Width = 79;
            ultraGridColumn7.Header.VisiblePosition = 11;
            ultraGridColumn7.Hidden = true;
            ultraGridColumn7.Width = 22;
            ultraGridColumn8.Header.VisiblePosition = 15;
            ultraGridColumn8.Hidden = true;
            ultraGridColumn8.Width = 17;
            ultraGridColumn11.Header.VisiblePosition = 18;
            ultraGridColumn11.Hidden = true;
            ultraGridColumn11.Width = 26;
            ultraGridColumn12.Header.VisiblePosition = 14;
            ultraGridColumn12.Hidden = true;
            ultraGridColumn12.Width = 25;
            appearance18.TextHAlign = Infragistics.Win.HAlign.Left;
            ultraGridColumn16.Header.Appearance = appearance18;
            ultraGridColumn16.Header.Caption = "Bar Back Color";
            ultraGridColumn16.Header.VisiblePosition = 3;
            ultraGridColumn16.Width = 107;
            ultraGridColumn17.EditorControl = this.colorPicker;
            appearance19.TextHAlign = Infragistics.Win.HAlign.Left;
            ultraGridColumn17.Header.Appearance = appearance19;
            ultraGridColumn17.Header.Caption = "Bar Fore Color";
            ultraGridColumn17.Header.VisiblePosition = 2;
            ultraGridColumn17.Width = 81;
            appearance24.TextHAlign = Infragistics.Win.HAlign.Left;
            ultraGridColumn18.Header.Appearance = appearance24;
            ultraGridColumn18.Header.Caption = "Bar Border Color";
            ultraGridColumn18.Header.VisiblePosition = 4;
            ultraGridColumn18.Width = 113;
            ultraGridColumn19.Header.VisiblePosition = 16;
            ultraGridColumn19.Hidden = true;
            ultraGridColumn19.Width = 32;
            ultraGridColumn20.Header.VisiblePosition = 7;
            ultraGridColumn20.Hidden = true;
            ultraGridColumn20.Width = 29;
            ultraGridColumn21.Header.VisiblePosition = 8;
            ultraGridColumn21.Hidden = true;
            ultraGridColumn21.Width = 24;
            ultraGridColumn22.Header.VisiblePosition = 6;
            ultraGridColumn22.Hidden = true;
            ultraGridColumn22.Width = 24;
            ultraGridColumn23.Header.VisiblePosition = 5;
            ultraGridColumn23.Hidden = true;
            ultraGridColumn23.Width = 25;
            ultraGridColumn24.Header.VisiblePosition = 17;
            ultraGridColumn24.Hidden = true;
            ultraGridColumn24.Width = 25;
            ultraGridBand1.Columns.AddRange(new object[] {
            ultraGridColumn1,
            ultraGridColumn2,
            ultraGridColumn3,
            ultraGridColumn4,
            ultraGridColumn5,
            ultraGridColumn6,
            ultraGridColumn7,
            ultraGridColumn8,
            ultraGridColumn11,
            ultraGridColumn12,
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20,
            ultraGridColumn21,
            ultraGridColumn22,
            ultraGridColumn23,
            ultraGridColumn24});
            ultraGridBand1.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            ultraGridBand1.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            ultraGridBand1.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            ultraGridBand1.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
            this.projectTypeGrid.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            appearance12.BackColor = System.Drawing.Color.Navy;
            appearance12.BorderColor = System.Drawing.Color.Black;
            appearance12.ForeColor = System.Drawing.Color.White;
            this.projectTypeGrid.DisplayLayout.Override.ActiveRowAppearance = appearance12;
            this.projectTypeGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.projectTypeGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
            this.projectTypeGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.projectTypeGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Solid;
            this.projectTypeGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance25.BorderColor = System.Drawing.Color.LightGray;
            this.projectTypeGrid.DisplayLayout.Override.CellAppearance = appearance25;
            this.projectTypeGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.projectTypeGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance14.BackColor = System.Drawing.Color.White;
            appearance14.BorderColor = System.Drawing.Color.LightGray;
            this.projectTypeGrid.DisplayLayout.Override.RowAppearance = appearance14;
            this.projectTypeGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
            this.projectTypeGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFixed;
            this.projectTypeGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.projectTypeGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.projectTypeGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.projectTypeGrid.Location = new System.Drawing.Point(12, 12);
            this.projectTypeGrid.Name = "projectTypeGrid";
            this.projectTypeGrid.Size = new System.Drawing.Size(553, 311);
            this.projectTypeGrid.TabIndex = 9;
            this.projectTypeGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.projectTypeGrid_MouseDown);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteMenu});
            this.contextMenu.Name = "contextMenuStrip1";
            this.contextMenu.Size = new System.Drawing.Size(108, 26);
            // 
            // deleteMenu
            // 
            this.deleteMenu.Name = "deleteMenu";
            this.deleteMenu.Size = new System.Drawing.Size(107, 22);
            this.deleteMenu.Text = "Delete";
            this.deleteMenu.Click += new System.EventHandler(this.deleteMenu_Click);
            // 
            // ProjectTypeAdminForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(577, 368);
            this.Controls.Add(this.colorPicker);
            this.Controls.Add(this.projectTypeGrid);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.saveButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Location = new System.Drawing.Point(336, 357);
            this.MinimumSize = new System.Drawing.Size(583, 396);
            this.Name = "ProjectTypeAdminForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Project Types";
            ((System.ComponentModel.ISupportInitialize)(this.colorPicker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectTypeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.projectTypeGrid)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button saveButton;
        internal System.Windows.Forms.BindingSource projectTypeBindingSource;
        private EltaRiaUltraGrid projectTypeGrid;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker colorPicker;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem deleteMenu;

    }
}
