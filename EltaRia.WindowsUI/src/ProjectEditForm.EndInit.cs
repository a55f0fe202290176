/*
 * Sets up the history grid, dialog buttons and form, then finishes component initialization and
 * resumes layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

namespace EltaRia.WindowsUI
{
	/// <summary>
	/// Edits the project.
	/// </summary>
	public partial class ProjectEditForm : Form
	{
		/// <summary>
		/// The grid's band and its "MainLayout" repeat the same column setup, so both layouts show
		/// identically.
		/// </summary>
		private void InitializeComponentPart6()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectEditForm));
			this.projectReadWriteAuthorization.SetApplyAuthorization(this.projectHistoryGrid, false);
			this.projectHistoryGrid.Cursor = System.Windows.Forms.Cursors.Arrow;
			this.projectHistoryGrid.DataSource = this.projectHistoryBindingSource;
			this.projectHistoryGrid.DisplayLayout.AutoFitColumns = true;
			this.projectHistoryGrid.DisplayLayout.Override.ActiveRowAppearance.BackColor = System.Drawing.Color.Navy;
			this.projectHistoryGrid.DisplayLayout.Override.ActiveRowAppearance.BorderColor = System.Drawing.Color.Black;
			this.projectHistoryGrid.DisplayLayout.Override.ActiveRowAppearance.ForeColor = System.Drawing.Color.White;
			this.projectHistoryGrid.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Solid;
			this.projectHistoryGrid.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
			this.projectHistoryGrid.DisplayLayout.Override.CellAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.projectHistoryGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
			this.projectHistoryGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.projectHistoryGrid.DisplayLayout.Override.RowAppearance.BackColor = System.Drawing.Color.White;
			this.projectHistoryGrid.DisplayLayout.Override.RowAppearance.BorderColor = System.Drawing.Color.LightGray;
			this.projectHistoryGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			this.projectHistoryGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
			this.projectHistoryGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.projectHistoryGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			this.projectHistoryGrid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			Infragistics.Win.UltraWinGrid.UltraGridBand prjhBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ProjectHistory", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn prjhIdCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
			Infragistics.Win.UltraWinGrid.UltraGridColumn prjhProjectIdCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn prjhProjectNameCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn prjhProjectTypeIdCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectTypeId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn prjhProjectMilestoneIdCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectMilestoneId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn prjhMilestoneStartDateCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MilestoneStartDate");
			Infragistics.Win.UltraWinGrid.UltraGridColumn prjhMilestoneDueDateCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MilestoneDueDate");
			Infragistics.Win.UltraWinGrid.UltraGridColumn prjhProjectStatusIdCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectStatusId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn prjhIsCompleteCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsComplete");
			Infragistics.Win.UltraWinGrid.UltraGridColumn prjhCompletedCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Completed");
			Infragistics.Win.UltraWinGrid.UltraGridColumn prjhModifiedByCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ModifiedBy");
			Infragistics.Win.UltraWinGrid.UltraGridColumn prjhDateCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectHistoryDate");
			prjhIdCol.Header.VisiblePosition = 0;
			prjhIdCol.Hidden = true;
			prjhIdCol.Width = 49;
			prjhProjectIdCol.Header.VisiblePosition = 1;
			prjhProjectIdCol.Hidden = true;
			prjhProjectIdCol.Width = 48;
			prjhProjectNameCol.AutoEdit = false;
			prjhProjectNameCol.Header.Caption = "Project Name";
			prjhProjectNameCol.Header.VisiblePosition = 3;
			prjhProjectNameCol.Width = 86;
			prjhProjectTypeIdCol.EditorControl = projectTypeGridCombo;
			prjhProjectTypeIdCol.Header.Caption = "Project Type";
			prjhProjectTypeIdCol.Header.VisiblePosition = 5;
			prjhProjectTypeIdCol.Width = 71;
			prjhProjectMilestoneIdCol.EditorControl = projectMilestoneCombo;
			prjhProjectMilestoneIdCol.Header.Caption = "Milestone";
			prjhProjectMilestoneIdCol.Header.VisiblePosition = 4;
			prjhProjectMilestoneIdCol.Width = 90;
			prjhMilestoneStartDateCol.Header.Caption = "Milestone Start";
			prjhMilestoneStartDateCol.Header.VisiblePosition = 6;
			prjhMilestoneStartDateCol.Width = 86;
			prjhMilestoneDueDateCol.Header.Caption = "Milestone Due";
			prjhMilestoneDueDateCol.Header.VisiblePosition = 7;
			prjhMilestoneDueDateCol.Width = 79;
			prjhProjectStatusIdCol.EditorControl = projectStatusGridCombo;
			prjhProjectStatusIdCol.Header.Caption = "Status";
			prjhProjectStatusIdCol.Header.VisiblePosition = 8;
			prjhProjectStatusIdCol.Width = 67;
			prjhIsCompleteCol.Header.Caption = "Complete";
			prjhIsCompleteCol.Header.VisiblePosition = 9;
			prjhIsCompleteCol.Width = 59;
			prjhCompletedCol.Header.Caption = "Complete Date";
			prjhCompletedCol.Header.VisiblePosition = 10;
			prjhCompletedCol.Width = 90;
			prjhModifiedByCol.Header.Caption = "Modified By";
			prjhModifiedByCol.Header.VisiblePosition = 11;
			prjhModifiedByCol.Width = 71;
			prjhDateCol.Header.Caption = "History Date";
			prjhDateCol.Header.VisiblePosition = 2;
			prjhDateCol.Width = 65;
			prjhBand1.AddButtonCaption = "ProjectLog";
			prjhBand1.Columns.AddRange(new object[] {
            prjhIdCol,
            prjhProjectIdCol,
            prjhProjectNameCol,
            prjhProjectTypeIdCol,
            prjhProjectMilestoneIdCol,
            prjhMilestoneStartDateCol,
            prjhMilestoneDueDateCol,
            prjhProjectStatusIdCol,
            prjhIsCompleteCol,
            prjhCompletedCol,
            prjhModifiedByCol,
            prjhDateCol});
			this.projectHistoryGrid.DisplayLayout.BandsSerializer.Add(prjhBand1);
			Infragistics.Win.UltraWinGrid.UltraGridLayout layout1 = new Infragistics.Win.UltraWinGrid.UltraGridLayout("MainLayout");
			Infragistics.Win.UltraWinGrid.UltraGridBand layout1Band1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("ProjectHistory", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn layout1Band1IdCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Id");
			Infragistics.Win.UltraWinGrid.UltraGridColumn layout1Band1ProjectIdCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn layout1Band1ProjectNameCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectName");
			Infragistics.Win.UltraWinGrid.UltraGridColumn layout1Band1ProjectTypeIdCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectTypeId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn layout1Band1ProjectMilestoneIdCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectMilestoneId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn layout1Band1MilestoneStartDateCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MilestoneStartDate");
			Infragistics.Win.UltraWinGrid.UltraGridColumn layout1Band1MilestoneDueDateCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("MilestoneDueDate");
			Infragistics.Win.UltraWinGrid.UltraGridColumn layout1Band1ProjectStatusIdCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectStatusId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn layout1Band1IsCompleteCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("IsComplete");
			Infragistics.Win.UltraWinGrid.UltraGridColumn layout1Band1CompletedCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("Completed");
			Infragistics.Win.UltraWinGrid.UltraGridColumn layout1Band1ModifiedByCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ModifiedBy");
			Infragistics.Win.UltraWinGrid.UltraGridColumn layout1Band1DateCol = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ProjectHistoryDate");
			layout1Band1IdCol.Header.VisiblePosition = 0;
			layout1Band1IdCol.Hidden = true;
			layout1Band1IdCol.Width = 49;
			layout1Band1ProjectIdCol.Header.VisiblePosition = 1;
			layout1Band1ProjectIdCol.Hidden = true;
			layout1Band1ProjectIdCol.Width = 48;
			layout1Band1ProjectNameCol.AutoEdit = false;
			layout1Band1ProjectNameCol.Header.Caption = "Project Name";
			layout1Band1ProjectNameCol.Header.VisiblePosition = 3;
			layout1Band1ProjectNameCol.Width = 86;
			layout1Band1ProjectTypeIdCol.EditorControl = projectTypeGridCombo;
			layout1Band1ProjectTypeIdCol.Header.Caption = "Project Type";
			layout1Band1ProjectTypeIdCol.Header.VisiblePosition = 5;
			layout1Band1ProjectTypeIdCol.Width = 71;
			layout1Band1ProjectMilestoneIdCol.EditorControl = projectMilestoneCombo;
			layout1Band1ProjectMilestoneIdCol.Header.Caption = "Milestone";
			layout1Band1ProjectMilestoneIdCol.Header.VisiblePosition = 4;
			layout1Band1ProjectMilestoneIdCol.Width = 90;
			layout1Band1MilestoneStartDateCol.Header.Caption = "Milestone Start";
			layout1Band1MilestoneStartDateCol.Header.VisiblePosition = 6;
			layout1Band1MilestoneStartDateCol.Width = 86;
			layout1Band1MilestoneDueDateCol.Header.Caption = "Milestone Due";
			layout1Band1MilestoneDueDateCol.Header.VisiblePosition = 7;
			layout1Band1MilestoneDueDateCol.Width = 79;
			layout1Band1ProjectStatusIdCol.EditorControl = projectStatusGridCombo;
			layout1Band1ProjectStatusIdCol.Header.Caption = "Status";
			layout1Band1ProjectStatusIdCol.Header.VisiblePosition = 8;
			layout1Band1ProjectStatusIdCol.Width = 67;
			layout1Band1IsCompleteCol.Header.Caption = "Complete";
			layout1Band1IsCompleteCol.Header.VisiblePosition = 9;
			layout1Band1IsCompleteCol.Width = 59;
			layout1Band1CompletedCol.Header.Caption = "Complete Date";
			layout1Band1CompletedCol.Header.VisiblePosition = 10;
			layout1Band1CompletedCol.Width = 90;
			layout1Band1ModifiedByCol.Header.Caption = "Modified By";
			layout1Band1ModifiedByCol.Header.VisiblePosition = 11;
			layout1Band1ModifiedByCol.Width = 71;
			layout1Band1DateCol.Header.Caption = "History Date";
			layout1Band1DateCol.Header.VisiblePosition = 2;
			layout1Band1DateCol.Width = 65;
			layout1Band1.AddButtonCaption = "ProjectLog";
			layout1Band1.Columns.AddRange(new object[] {
            layout1Band1IdCol,
            layout1Band1ProjectIdCol,
            layout1Band1ProjectNameCol,
            layout1Band1ProjectTypeIdCol,
            layout1Band1ProjectMilestoneIdCol,
            layout1Band1MilestoneStartDateCol,
            layout1Band1MilestoneDueDateCol,
            layout1Band1ProjectStatusIdCol,
            layout1Band1IsCompleteCol,
            layout1Band1CompletedCol,
            layout1Band1ModifiedByCol,
            layout1Band1DateCol});
			layout1.BandsSerializer.Add(layout1Band1);
			layout1.Key = "MainLayout";
			layout1.Override.ActiveRowAppearance.BackColor = System.Drawing.Color.Navy;
			layout1.Override.ActiveRowAppearance.BorderColor = System.Drawing.Color.Black;
			layout1.Override.ActiveRowAppearance.ForeColor = System.Drawing.Color.White;
			layout1.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Solid;
			layout1.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Solid;
			layout1.Override.CellAppearance.BorderColor = System.Drawing.Color.LightGray;
			layout1.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.Edit;
			layout1.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			layout1.Override.RowAppearance.BackColor = System.Drawing.Color.White;
			layout1.Override.RowAppearance.BorderColor = System.Drawing.Color.LightGray;
			layout1.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.True;
			layout1.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.AutoFree;
			layout1.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			layout1.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			layout1.AutoFitColumns = true;
			this.projectHistoryGrid.Layouts.Add(layout1);
			this.projectHistoryGrid.Location = new System.Drawing.Point(6, 6);
			this.projectHistoryGrid.Name = "projectHistoryGrid";
			this.projectHistoryGrid.Size = new System.Drawing.Size(785, 295);
			this.projectHistoryGrid.TabIndex = 2;
			this.projectHistoryGrid.TabStop = false;
			// 
			// projectHistoryBindingSource
			// 
			this.projectHistoryBindingSource.DataMember = "History";
			this.projectHistoryBindingSource.DataSource = this.projectBindingSource;
			this.projectBindingSourceRefresh.SetReadValuesOnChange(this.projectHistoryBindingSource, false);
			// 
			// applyButton
			// 
			this.applyButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.projectReadWriteAuthorization.SetApplyAuthorization(this.applyButton, false);
			this.applyButton.Location = new System.Drawing.Point(567, 366);
			this.applyButton.Name = "applyButton";
			this.applyButton.Size = new System.Drawing.Size(75, 23);
			this.applyButton.TabIndex = 34;
			this.applyButton.Text = "Apply";
			this.applyButton.UseVisualStyleBackColor = true;
			this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.projectReadWriteAuthorization.SetApplyAuthorization(this.cancelButton, false);
			this.cancelButton.Location = new System.Drawing.Point(648, 366);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 35;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// closeButton
			// 
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.projectReadWriteAuthorization.SetApplyAuthorization(this.closeButton, false);
			this.closeButton.Location = new System.Drawing.Point(729, 366);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(75, 23);
			this.closeButton.TabIndex = 36;
			this.closeButton.Text = "Close";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.projectReadWriteAuthorization.SetApplyAuthorization(this.okButton, false);
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(486, 366);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 33;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// projectErrorProvider
			// 
			this.projectErrorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			this.projectErrorProvider.ContainerControl = this;
			this.projectErrorProvider.DataSource = this.projectBindingSource;
			// 
			// projectReportButton
			// 
			this.projectReportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.projectReadWriteAuthorization.SetApplyAuthorization(this.projectReportButton, false);
			this.projectReportButton.Location = new System.Drawing.Point(7, 366);
			this.projectReportButton.Name = "projectReportButton";
			this.projectReportButton.Size = new System.Drawing.Size(119, 23);
			this.projectReportButton.TabIndex = 16;
			this.projectReportButton.TabStop = false;
			this.projectReportButton.Text = "Project Control Sheet";
			this.projectReportButton.UseVisualStyleBackColor = true;
			this.projectReportButton.Click += new System.EventHandler(this.projectReportButton_Click);
			// 
			// deleteButton
			// 
			this.deleteButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.projectReadWriteAuthorization.SetApplyAuthorization(this.deleteButton, false);
			this.deleteButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.deleteButton.Location = new System.Drawing.Point(132, 366);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Size = new System.Drawing.Size(75, 23);
			this.deleteButton.TabIndex = 37;
			this.deleteButton.Text = "Delete";
			this.deleteButton.UseVisualStyleBackColor = true;
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// ProjectEditForm
			// 
			this.projectReadWriteAuthorization.SetApplyAuthorization(this, false);
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(810, 394);
			this.Controls.Add(this.deleteButton);
			this.Controls.Add(this.projectReportButton);
			this.Controls.Add(this.applyButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.closeButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.projectEditTabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(638, 370);
			this.Name = "ProjectEditForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Project";

			((System.ComponentModel.ISupportInitialize)(this.invoiceTypeCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.invoiceTypeBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.projectMilestoneCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.projectMilestoneBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.projectTypeGridCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.projectTypeBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.projectStatusGridCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.projectStatusListBindingSource)).EndInit();
			this.projectEditTabControl.ResumeLayout(false);
			this.detailsTab.ResumeLayout(false);
			this.detailsGroupBox.ResumeLayout(false);
			this.detailsGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.partnerCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.projectBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.partnerBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fiscalYearCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.locationBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.inChargeCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceBindingSource)).EndInit();
			this.projectGroupBox.ResumeLayout(false);
			this.projectGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.milestoneDueDateCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.milestoneStartDateCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.projectMilestoneListBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.completeDateCombo)).EndInit();
			this.clientGroupBox.ResumeLayout(false);
			this.clientGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.clientCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.clientBindingSource)).EndInit();
			this.datesTab.ResumeLayout(false);
			this.nextScheduledGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nextScheduledStartCombo)).EndInit();
			this.preferredDatesGroupBox.ResumeLayout(false);
			this.preferredDatesGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.preferredStartCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.preferredEndCombo)).EndInit();
			this.milestonesGroupBox.ResumeLayout(false);
			this.milestonesGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.practiceBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.otherDate4Combo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.otherDate3Combo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.otherDate6Combo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.otherDate5Combo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.otherDate2Combo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.otherDate1Combo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.debtorsCirculationCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reportingCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.inventoryCountCombo)).EndInit();
			this.scheduledDatesGroupBox.ResumeLayout(false);
			this.scheduledDatesGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.scheduledStartCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.scheduledEndCombo)).EndInit();
			this.budgetTab.ResumeLayout(false);
			this.budgetGroupBox.ResumeLayout(false);
			this.budgetGroupBox.PerformLayout();
			this.invoicesTab.ResumeLayout(false);
			this.invoicesTab.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.projectInvoicesGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.projectInvoicesBindingSource)).EndInit();
			this.contactTab.ResumeLayout(false);
			this.notesGroupBox.ResumeLayout(false);
			this.notesGroupBox.PerformLayout();
			this.phoneGroupBox.ResumeLayout(false);
			this.phoneGroupBox.PerformLayout();
			this.contactGroupBox.ResumeLayout(false);
			this.contactGroupBox.PerformLayout();
			this.resourcesTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.timeCombo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timeBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceDropDown)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resourceGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.resourcesBindingSource)).EndInit();
			this.projectLogTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.projectLogGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.projectLogsBindingSource)).EndInit();
			this.projectHistoryTab.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.projectHistoryGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.projectHistoryBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.projectErrorProvider)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
