/*
 * Event handlers and helper properties for the grid designer dialog: buttons, the navigation tree,
 * the presets page, the tab controls, and the form's Load and Closing events. Shared state runs
 * through all of them. IsDirty's setter refreshes the button states, presetsPageDirty records a
 * preset previewed but not applied, and dialogLoadingCompleted holds back work until Load
 * finishes. At Load the dialog restores registry settings, initialises designer or quick-start
 * mode and, in designer mode only, opens a designer transaction. Closing saves settings, then
 * commits or cancels that transaction depending on the dirty state and the user's answer.
 */
using System;
using System.IO;
using System.ComponentModel;
using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Diagnostics;
using System.Xml.Serialization;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinDataSource.Design;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;

namespace Infragistics.Win.UltraWinGrid.Design
{
	internal partial class UltraGridDesignerDialog : System.Windows.Forms.Form
	{
		#region Evaluation Type

		#region Variables

		/// <summary>
		/// Read-only accessors that expose the designer and the grid being edited to other code in
		/// the assembly.
		/// </summary>
		internal UltraGridDesigner Designer { get { return this.ultraGridDesigner; } }

		internal UltraGridBase GridBeingDesigned { get { return this.gridBeingDesigned; } }
		#endregion // Variables
		#endregion // Evaluation Type

		#region Event Handlers
		#region Button.Click
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			this.Close( );
		}
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.Close( );
		}
		/// <summary>
		/// Apply commits only when there are changes; otherwise it just re-syncs the button states,
		/// which may have drifted.
		/// </summary>
		private void cmdApply_Click(object sender, System.EventArgs e)
		{
			if (this.IsDirty == false)
			{
				SetButtonsEnabledStatus();
				return;
			}

			// The true argument distinguishes this mid-session commit from the commit made while
			// closing, which passes false.
			CommitDesignerTransaction(true);
		}

		/// <summary>
		/// Applies the selected preset to the real grid being designed, unlike the combo handler,
		/// which only applies it to the preview grid.
		/// </summary>
		private void cmdApplyPreset_Click(object sender, System.EventArgs e)
		{
			if (this.coPresets.SelectedItem == null)
				return;

			PresetInfo presetInfo = this.coPresets.SelectedItem.DataValue as PresetInfo;
			if (presetInfo == null)
			{
				MessageBox.Show(this, SR.GetString("UltraGridDesignerCantApplyPresetMessage"), SR.GetString("UltraGridDesignerCantApplyPresetTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			try 
			{
				// A default preset has no file to load, so applying it means clearing presets of
				// its PresetType from the grid.
				if (presetInfo.IsDefaultPreset)
				{
					if (this.gridBeingDesigned != null)
					{
						Infragistics.Win.ISupportPresets presetsGrid = this.gridBeingDesigned as Infragistics.Win.ISupportPresets;
						if (presetsGrid != null)
						{
							Infragistics.Win.PresetSerializer.ClearPresets(presetsGrid, presetInfo.PresetType);
							this.IsDirty = true;
						}
					}
				}
				else
				{
					Infragistics.Win.PresetSerializer preset = Infragistics.Win.PresetSerializer.FromXml(presetInfo.FileInfo.FullName);
					if (preset != null)
					{
						// Option index 0 of opPresetMode means existing settings are reset before
						// the preset is applied.
						preset.Apply(this.gridBeingDesigned, (this.opPresetMode.CheckedIndex == 0)); 
						this.IsDirty = true;
					}
				}
			}
			catch(Exception ex)
			{
				MessageBox.Show(this, SR.GetString("UltraGridDesignerApplyPresetErrorMessage", ex.Message), SR.GetString("UltraGridDesignerApplyPresetErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			// Cleared even when applying failed, so leaving the presets page afterwards does not
			// prompt again for this selection.
			this.presetsPageDirty = false;
		}
		#endregion

		#region editPreset.Click
		/// <summary>
		/// After the edit dialog closes, the preset tab and combo move to the edited preset only if
		/// it was actually saved; the dialog is disposed in either case.
		/// </summary>
		private void cmdEditPreset_Click(object sender, System.EventArgs e)
		{
			EditPresetDialog editPresetDlg = new EditPresetDialog(this.coPresets.SelectedItem.DataValue as PresetInfo, false, UltraGridDesignerDialog.DESIGNER_REG_KEY + @"\" + UltraGridDesignerDialog.USERDEFINED_PRESETSFOLDERS_REG_KEY, this, PresetsPlatform.Win);
			editPresetDlg.ShowDialog(this);

			if (editPresetDlg.PresetUpdatedAndSaved)
			{
				SelectNewPresetTabAfterEdit(editPresetDlg.LastPresetEdited);
			}

			editPresetDlg.Dispose();
			editPresetDlg = null;
		}
		#endregion

		#region newPreset.Click
		private void cmdNewPreset_Click(object sender, System.EventArgs e)
		{
			// A new preset starts as an empty PresetInfo whose type follows the currently selected
			// presets tab; the true flag marks it as a new preset rather than an edit.
			EditPresetDialog editPresetDlg = new EditPresetDialog(new PresetInfo(null, string.Empty, string.Empty, GetPresetTypeBasedOnSelectedPresetTab(this.tabPresets)), true, UltraGridDesignerDialog.DESIGNER_REG_KEY + @"\" + UltraGridDesignerDialog.USERDEFINED_PRESETSFOLDERS_REG_KEY, this, PresetsPlatform.Win);
			editPresetDlg.ShowDialog(this);

			if (editPresetDlg.PresetUpdatedAndSaved)
			{
				SelectNewPresetTabAfterEdit(editPresetDlg.LastPresetEdited);
			}

			editPresetDlg.Dispose();
			editPresetDlg = null;
		}
		#endregion

		#region cmdDeletePreset.Click
		private void cmdDeletePreset_Click(object sender, System.EventArgs e)
		{
			PresetInfo presetInfo = this.coPresets.SelectedItem.DataValue as PresetInfo;
			if (presetInfo != null)
			{ 
				// A read-only file gets a differently worded confirmation, but a Yes answer
				// deletes it the same way after the attribute is cleared.
				bool isPresetReadOnly = 0 != (presetInfo.FileInfo.Attributes & FileAttributes.ReadOnly);
				string messageBoxPrompt = string.Empty;
				if (isPresetReadOnly)
				{
					messageBoxPrompt = SR.GetString("UltraGridDesignerDeleteReadOnlyPresetMessage", presetInfo.Name);
				}
				else
				{
					messageBoxPrompt = SR.GetString("UltraGridDesignerDeletePresetMessage", presetInfo.Name);
				}

				DialogResult dlgResult = MessageBox.Show(this, messageBoxPrompt, SR.GetString("UltraGridDesignerDeletePresetTitle"), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
				if (dlgResult == DialogResult.Yes)
				{ 
					// read-only files need the attribute cleared before deleting
					//
					presetInfo.FileInfo.Attributes = presetInfo.FileInfo.Attributes & ~FileAttributes.ReadOnly;

					presetInfo.FileInfo.Delete();

					// Reload keeping the same position; Math.Max turns a -1 (nothing selected)
					// into 0, so the first item is chosen.
					this.LoadPresetsCombo(Math.Max(this.coPresets.SelectedIndex, 0), true);
				}
			}
		}
		#endregion

		#region cmdPresetsMoreOptions_Click
		private void cmdPresetsMoreOptions_Click(object sender, System.EventArgs e)
		{
			// The options dialog works on the real grid, filtered to the preset type of the active
			// presets tab.
			Infragistics.Win.PresetType presetType = GetPresetTypeBasedOnSelectedPresetTab(this.tabPresets);

			PresetsOptionsDialog presetsOptionsDlg = new PresetsOptionsDialog(this.gridBeingDesigned, presetType, PresetsPlatform.Win, UltraGridDesignerDialog.DESIGNER_REG_KEY + @"\" + UltraGridDesignerDialog.USERDEFINED_PRESETSFOLDERS_REG_KEY, false, true);
			presetsOptionsDlg.ShowDialog(this);

			// Reload the presets so we reflect any new preset saved in the PresetsOptions dialog.
			//
			if (presetsOptionsDlg.PresetSaved)
				if (presetsOptionsDlg.LastPresetTypeSaved == GetPresetTypeBasedOnSelectedPresetTab(this.tabPresets))
					LoadPresetsCombo(presetsOptionsDlg.LastPresetNameSaved, true);
				else
					LoadPresetsCombo(Math.Max(this.coPresets.SelectedIndex, 0), true);
			else
				LoadPresetsCombo(Math.Max(this.coPresets.SelectedIndex, 0), true);

			presetsOptionsDlg.Dispose();
			presetsOptionsDlg = null;
		}
		#endregion

		#region Catetory Buttons

		#region cmdPresets
		/// <summary>
		/// The category buttons only navigate: selecting the tree node drives the page switch
		/// through treeView1_AfterSelect.
		/// </summary>
		private void cmdPresets_Click(object sender, System.EventArgs e)
		{
			nodePresets.Selected = true;
			nodePresets.BringIntoView();
		}
		#endregion 

		#region cmdManagePresets
		private void cmdManagePresets_Click(object sender, System.EventArgs e)
		{
			nodeManagePresets.Selected = true;
			nodeManagePresets.BringIntoView();
		}
		#endregion 

		#region cmdDataSchema
		private void cmdDataSchema_Click(object sender, System.EventArgs e)
		{
			nodeDataSchema.Selected = true;
			nodeDataSchema.BringIntoView();
		}
		#endregion 
 
		#region cmdDesignColumnArrangement
		private void cmdDesignColumnArrangement_Click(object sender, System.EventArgs e)
		{			
			// Scans the children of the selected tree node for the column arrangement designer
			// node, expands the parent if needed, and selects the first match.
			foreach (UltraTreeNode childNode in this.treeView1.SelectedNodes[0].Nodes)
			{
				UltraGridDesignerDialog.NodeInfo nodeInfo = childNode.Tag as UltraGridDesignerDialog.NodeInfo;
				if (nodeInfo != null && nodeInfo.NodeType == UltraGridDesignerDialog.NodeType.ColumnArrangementDesigner)
				{
					if (!this.treeView1.SelectedNodes[0].Expanded)
						this.treeView1.SelectedNodes[0].Expanded = true;

					childNode.Selected = true;
					break;
				}
			}			
		}
		#endregion 

		#region cmdBindToDataSource Click
		/// <summary>
		/// The warning appears only when the grid is unbound yet carries a data structure, because
		/// binding would replace that schema; with an existing DataSource, no prompt is shown.
		/// </summary>
		private void cmdBindToDataSource_Click(object sender, System.EventArgs e)
		{
			// We should warn user if grid has data structure
			if (this.gridBeingDesigned.DataSource == null && Utility.DoesGridHaveDataStructure(this.gridBeingDesigned))
			{
				DialogResult dlgResult = MessageBox.Show(
					this,
					SR.GetString("UltraGridDesignerDiscardSchemaPrompt"),
					SR.GetString("UltraGridDesignerDiscardSchemaTitle"),
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button1);

				if (dlgResult == DialogResult.No)
					return;
			}

			SelectDataSourceDialog dlg = new SelectDataSourceDialog(this.gridBeingDesigned, this.gridBeingDesigned.DataSource, this.gridBeingDesigned.DataMember);
			if (dlg != null)
			{
				dlg.ShowDialog(this);

				if (dlg.DialogResult == DialogResult.OK)
				{
					// DataSource is assigned before DataMember so the member is resolved against
					// the new source.
					this.gridBeingDesigned.DataSource = dlg.SelectedDataSource;

					this.gridBeingDesigned.DataMember = dlg.SelectedDataMember;
					this.IsDirty = true;

					// The schema page and the band/column subtree are rebuilt from the new
					// binding, and then the node that was selected beforehand is reselected.
					this.SetupDataSchemaPage();

					// we should preserve the selected tree node.
					//
					UltraTreeNode prevSelectedNode = null;
					if (this.treeView1.SelectedNodes.Count > 0)
						prevSelectedNode = this.treeView1.SelectedNodes[0]; 

					this.PopulateTreeWithBands(nodeBandColumnSettings, true);

					if (null != prevSelectedNode)
						prevSelectedNode.Selected = true;
				}
				
				dlg.Dispose( );
				dlg = null;
			}
		}
		#endregion

		#region cmdEditSchema Click
		private void cmdEditSchema_Click(object sender, System.EventArgs e)
		{
			// When the grid is bound, the user must first agree to copy the bound schema into the
			// grid; declining aborts the edit.
			if (this.gridBeingDesigned.DataSource != null)
			{
				if (!this.ConfirmSchemaTransferral())
					return;
			}

			EditSchemaDialog dlg = new EditSchemaDialog(this, this.gridBeingDesigned);

			if (dlg != null)
			{
				dlg.ShowDialog();

				// The tree and schema page are refreshed only if the edit dialog reports changes
				// and that those changes were applied.
				if (dlg.IsDirty)
				{
					if (dlg.UpdatesApplied)
					{
						// preserve selection state of bands/columns
						this.treeView1.EventManager.AllEventsEnabled = false;
						this.PopulateTreeWithBands( this.nodeBandColumnSettings, true );
						this.treeView1.EventManager.AllEventsEnabled = true;

						// Raises the dirty-state notification directly, because the edit dialog
						// changed the grid outside this form's IsDirty setter.
						this.OnDirtyStateChanged( null, System.EventArgs.Empty );

						SetupDataSchemaPage();
					}
				}

				dlg.Dispose();
				dlg = null;
			}
		}
		#endregion

		#region ConfirmSchemaTransferral

		/// <summary>
		/// Returns false only when the user answers No; otherwise it returns true, including when
		/// the grid does not implement IGridDesignInfo or the extraction throws.
		/// </summary>
		private bool ConfirmSchemaTransferral()
		{
			string msg = SR.GetString("UltraGridDesignerConfirmSchemaTransferralPrompt");
			string capt = SR.GetString("UltraGridDesignerConfirmSchemaTransferralTitle");

			DialogResult result = MessageBox.Show(this, msg, capt, 
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, 
				MessageBoxDefaultButton.Button1);

			if (result == DialogResult.No)
				return false;

			IGridDesignInfo gdi = this.gridBeingDesigned as IGridDesignInfo;

			if (gdi != null)
			{
				try
				{
					// Save away the state
					UltraGridLayout prevLayout = this.gridBeingDesigned.DisplayLayout.Clone( PropertyCategories.All ) as UltraGridLayout;
					gdi.ExtractDataStructure(
						this.gridBeingDesigned.DataSource,
						this.gridBeingDesigned.DataMember );

					// Restore the state
					if ( null != prevLayout )
					{
						this.gridBeingDesigned.DisplayLayout.CopyFrom(
							prevLayout, PropertyCategories.All );
					}
				}
				catch (Exception)
				{
					// It was a long shot anyway
				}
			}

			return true;
		}
		#endregion

		#region cmdFeaturePicker Click
		private void cmdFeaturePicker_Click(object sender, System.EventArgs e)
		{
			nodeFeaturePicker.Selected = true;
			nodeFeaturePicker.BringIntoView();
		}
		#endregion

		#region cmdAppearanceBrowser Click
		private void cmdAppearanceBrowser_Click(object sender, System.EventArgs e)
		{
			nodeAppearanceBrowser.Selected = true;
			nodeAppearanceBrowser.BringIntoView();
		}
		#endregion

		#region cmdOpenInBrowser_Click
		/// <summary>
		/// Starts the URL stored in the web-link node's NodeData through the shell, which normally
		/// opens it in the default browser.
		/// </summary>
		private void cmdOpenInBrowser_Click(object sender, System.EventArgs e)
		{
			if (this.IsSelectedTreeNodeWebLink)
			{
				NodeInfo ni = this.treeView1.SelectedNodes[0].Tag as NodeInfo;

				if (ni != null)
				{
					string webSiteURL = ni.NodeData as string;
					Process.Start(webSiteURL );
				}
			}
		}
		#endregion

		#region cmdPreferences_Clicked
		private void cmdPreferences_Click(object sender, System.EventArgs e)
		{
			this.ShowPreferencesDialog();
		}
		#endregion

		#endregion // Button.Click

		#region Presets UI
		#region coPresets
		/// <summary>
		/// Refreshes the description and preview for the selected preset; it is also re-run by
		/// opPresetMode_ValueChanged and coPresets_SelectionChanged.
		/// </summary>
		private void coPresets_ValueChanged(object sender, System.EventArgs e)
		{
			this.SetPresetsButtonsEnabledStatus( );

			if (this.coPresets.SelectedItem == null)
			{
				this.txtPresetDescription.Text = "";
				this.lblPresetPreviewTitle.Text = "";
				return;
			}

			// The wait cursor is restored only by the call that set it, so a nested call does not
			// clear a cursor an outer call still needs.
			bool showWaitCursor = false;
			try
			{
				if (this.Cursor != Cursors.WaitCursor)	
				{
					this.Cursor = Cursors.WaitCursor;
					showWaitCursor = true;
				}
			
				PresetInfo presetInfo = this.coPresets.SelectedItem.DataValue as PresetInfo;
				if (presetInfo != null)
				{
					// The preview is rebuilt from the designed grid on every change, so previewing
					// never touches the real grid.
					this.ApplyPresetToPreview(this.gridPresetPreview, this.gridBeingDesigned, presetInfo, (this.opPresetMode.CheckedIndex == 0)); // reset existing settings
					
					this.txtPresetDescription.Text = presetInfo.Description;

					// Presets backed by a file get the file's full path appended below the
					// description.
					if (presetInfo.FileInfo != null)
					{
						this.txtPresetDescription.Text += "     \r\n\r\n";
						this.txtPresetDescription.Text += SR.GetString("UltraGridDesignerPresetDescriptionLiteral", presetInfo.FileInfo.FullName);
					}

					// Enable/disable the before apply preset radio buttons and labels appropriately.
					//
					this.lblBeforeApplyPreset.Enabled = this.opPresetMode.Enabled = !presetInfo.IsDefaultPreset;
                    if (this.opPresetMode.Enabled && this.opPresetMode.CheckedIndex <0)
                        this.opPresetMode.CheckedIndex = 1;
	
					this.lblPresetPreviewTitle.Text = SR.GetString("UltraGridDesignerPresetPreviewTitle", presetInfo.Name);
				}
				else
				{
					this.txtPresetDescription.Text = "";
					this.lblPresetPreviewTitle.Text = "";

				}
			}
			finally
			{
				if (showWaitCursor)
				{
					this.Cursor = Cursors.Default;
				}
			}
			

			 

			// Mark the presets page dirty instead of applying the preset to the grid immediately.
			//
			if (this.dialogLoadingCompleted)
			{
				this.presetsPageDirty = true;
			}
		}
		#endregion // coPresets

		#region coPresets_SelectionChanged
		private void coPresets_SelectionChanged(object sender, System.EventArgs e)
		{
			// call value changed handler
			coPresets_ValueChanged(sender, e);
		}
		#endregion // coPresets_SelectionChanged
		#endregion // Presets UI

		#region GetHelpLink
		private void HelpButton_Clicked(object sender, System.EventArgs e)
		{
			MessageBox.Show(this, "Link to Help Topic not yet established.", "Help Topic Link Unavailable", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		#endregion // GetHelpLink

		#region opColumnArrangementMode_ValueChanged
		private void opColumnArrangementMode_ValueChanged(object sender, System.EventArgs e)
		{
			// The selection message is always sent out so ignore it.
			//
			if ( this.ignoreColumnArrangementTypeSelection )
				return;

			// Assumes a tree node is selected; its NodeData must be a band for the mode choice to
			// take effect.
			NodeInfo ni = this.treeView1.SelectedNodes[0].Tag as NodeInfo;

			if (ni != null)
			{
				UltraGridBand band = ni.NodeData as UltraGridBand;

				if (band != null)
				{
					// Index 0 turns row layout on and index 1 turns it off; any other index, such
					// as -1, changes nothing and leaves the dirty flag alone.
					switch(this.opColumnArrangementMode.CheckedIndex)
					{
						case 0:
							band.UseRowLayout = true;
							this.IsDirty = true;
							break;
						case 1:
							band.UseRowLayout = false;
							this.IsDirty = true;
							break;
					}
				}
			}
		}

		#endregion // opColumnArrangementMode_ValueChanged

		#region opPresetMode_ValueChanged
		private void opPresetMode_ValueChanged(object sender, System.EventArgs e)
		{
			this.coPresets_ValueChanged( this.coPresets, System.EventArgs.Empty );
		}
		#endregion // opPresetMode_ValueChanged

		#region pnlLookLeft_Resize
		private void pnlLookLeft_Resize(object sender, System.EventArgs e)
		{
			this.AdjustSizeOfPresetsControls();
		}
		#endregion // pnlLookLeft_Resize

		#region propertyGrid1_PropertyValueChanged
		private void propertyGrid1_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			this.IsDirty = true;
		}
		#endregion // propertyGrid1_PropertyValueChanged

		#region tabPresets SelectedTabChanging
		/// <summary>
		/// Remembers the combo index of the tab being left, clamped to at least 0, so returning to
		/// that tab restores its selection.
		/// </summary>
		private void tabPresets_SelectedTabChanging(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventArgs e)
		{
			if ( null != this.tabPresets.SelectedTab )
			{
				switch (this.tabPresets.SelectedTab.Key)
				{
					case PRESET_TABPAGE_LOOK:
						this.cachedLookPresetSelection = Math.Max(0, this.coPresets.SelectedIndex);
						break;
					case PRESET_TABPAGE_BEHAVIOR:
						this.cachedBehaviorPresetSelection = Math.Max(0, this.coPresets.SelectedIndex);
						break;
					case PRESET_TABPAGE_ALL:
						this.cachedCombinedPresetSelection = Math.Max(0, this.coPresets.SelectedIndex);
						break;
				}
			}
		}
		#endregion

		#region tabPresets SelectedTabChanged
		private void tabPresets_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			// The combo is reloaded only while the manage presets node is the selected tree node;
			// otherwise the cached index just waits.
			bool managePresetsIsSelected = this.treeView1.SelectedNodes.Count > 0 && this.treeView1.SelectedNodes[0] == this.nodeManagePresets;

			switch (this.tabPresets.SelectedTab.Key)
			{
				case PRESET_TABPAGE_LOOK:
					if (managePresetsIsSelected)
						this.LoadPresetsCombo(this.cachedLookPresetSelection, true);
					break;
				case PRESET_TABPAGE_BEHAVIOR:
					 if (managePresetsIsSelected)
						this.LoadPresetsCombo(this.cachedBehaviorPresetSelection, true);
					break;
				case PRESET_TABPAGE_ALL:
					if (managePresetsIsSelected)
						this.LoadPresetsCombo(this.cachedCombinedPresetSelection, true);
					break;
			}
		}
		#endregion

		#region tabMainDesigner SelectedTabChanged
		private void tabMainDesigner_SelectedTabChanged(
			object sender,
			Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			if (e.Tab == null)
				return;

			// lastSelectedTabPage records the key, which the registry save on closing may use.
			this.lastSelectedTabPage = e.Tab.Key;

			this.TabFadeIn(this.tabMainDesigner);

			// Only the tab keyed "N" triggers this; it completes the feature picker page's
			// initialisation if that page has been created.
			if (e.Tab.Key == "N")
			{
				if (null != this.featurePickerPageControl)
				{
					this.featurePickerPageControl.InitializeEnd();
				}
			}
		}
		#endregion // tabMainDesigner SelectedTabChanged

		#region tabMainDesigner SelectedTabChanging

		/// <summary>
		/// occurs when the selected tab is about to change
		/// </summary>
		private void tabMainDesigner_SelectedTabChanging(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventArgs e)
		{
			if (e.Tab == null)
				return;

			// Before the dialog actually loads, TabFadeOut sometimes causes problems since forms are fooling around with 
			// the Cursor class, either at design time or in their app.
			if (this.dialogLoadingCompleted)
				this.TabFadeOut( this.tabMainDesigner );
		}

		#endregion // tabMainDesigner SelectedTabChanging 

		#region treeView1 BeforeSelect
		/// <summary>
		/// Two checks run before the selection moves: web-link nodes cannot be selected while
		/// disabled, and leaving the manage presets page with an unapplied preset may prompt.
		/// </summary>
		private void treeView1_BeforeSelect(object sender, Infragistics.Win.UltraWinTree.BeforeSelectEventArgs e)
		{
			UltraTreeNode currentSelectedNode = this.treeView1.SelectedNodes.Count > 0 ? this.treeView1.SelectedNodes[0] : null;
			UltraTreeNode newSelectedNode = e.NewSelections.Count > 0 ? e.NewSelections[0] : null;
			// When web links are turned off, cancel the selection of the web link nodes.
			//
			bool isOkayToSelectWebLinks = this.UpdateEnabledStateOfWebSiteTreeNodes( );
			if ( !isOkayToSelectWebLinks )
			{
				if ( newSelectedNode == this.nodeInfragisticsDotCom ||
					this.nodeInfragisticsDotCom.IsAncestorOf( newSelectedNode ) )
				{
					e.Cancel = true;
					return;
				}
			}
			if (currentSelectedNode != null)
			{
				if (currentSelectedNode.Key == this.nodeManagePresets.Key)
				{
					if (this.presetsPageDirty && this.promptWhenExitingDirtyPresetsPage)
					{
						DirtyPresetsPromptDialog dlg = new DirtyPresetsPromptDialog();
						DialogResult dlgResult = dlg.ShowDialog(this);

						// Cancel keeps the current node, Yes applies the preset (which clears
						// presetsPageDirty), and No moves on with the preset unapplied.
						if (dlgResult == DialogResult.Cancel)
						{
							e.Cancel = true;
						}
						else if (dlgResult == DialogResult.Yes)
						{
							cmdApplyPreset_Click(cmdApplyPreset, System.EventArgs.Empty);
						}

						// The dialog's suppress option is read for every answer, so once it is
						// ticked, later exits do not prompt.
						this.promptWhenExitingDirtyPresetsPage = !dlg.SuppressPrompt;

						dlg.Close();
						dlg.Dispose();
					}
				}
			}
		}
		#endregion

		#region treeView1 AfterSelect
		private void treeView1_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
		{
			// An empty selection is not allowed to persist: the basic settings node is reselected,
			// which re-enters this handler with a node.
			if ( e.NewSelections.Count > 0 )
				this.SetTabPageFromTreeNode( e.NewSelections[0] );
			else
				// If nothing is selected then select the basic settings node.
				//
				this.nodeBasicSettings.Selected = true;

			// The open-in-browser button shows only while the selection is inside the web-link
			// subtree.
			this.cmdOpenInBrowser.Visible = this.IsSelectedTreeNodeWebLink;
		}
		#endregion

		#region AfterExpand
		/// <summary>
		/// The three top-level groups act like an accordion: expanding one collapses the other two.
		/// </summary>
		private void treeView1_AfterExpand(object sender, Infragistics.Win.UltraWinTree.NodeEventArgs e)
		{
			if ( e.TreeNode == this.nodeBasicSettings )
			{
				if ( this.nodeBandColumnSettings.Expanded )
					this.nodeBandColumnSettings.Expanded = false;

				if ( this.nodeControlSettings.Expanded )
					this.nodeControlSettings.Expanded = false;

				// The expanded group node is selected unless the current selection is already
				// inside that group, so expanding never leaves a page from another group showing.
				if ( this.treeView1.SelectedNodes.Count == 0 || !this.nodeBasicSettings.IsAncestorOf( this.treeView1.SelectedNodes[0] ) )
					this.nodeBasicSettings.Selected = true;
			}
			else if ( e.TreeNode == this.nodeBandColumnSettings )
			{

				if ( this.nodeBasicSettings.Expanded ) 
					this.nodeBasicSettings.Expanded = false;

				if ( this.nodeControlSettings.Expanded )
					this.nodeControlSettings.Expanded = false;

				if ( this.treeView1.SelectedNodes.Count == 0 || !this.nodeBandColumnSettings.IsAncestorOf( this.treeView1.SelectedNodes[0] ) )
					this.nodeBandColumnSettings.Selected = true;
			}
			else if ( e.TreeNode == this.nodeControlSettings ) 
			{
				if ( this.nodeBasicSettings.Expanded ) 
					this.nodeBasicSettings.Expanded = false;

				if ( this.nodeBandColumnSettings.Expanded )
					this.nodeBandColumnSettings.Expanded = false;

				if ( this.treeView1.SelectedNodes.Count == 0 || !this.nodeControlSettings.IsAncestorOf( this.treeView1.SelectedNodes[0] ) )
					this.nodeControlSettings.Selected = true;
			}
		}
		#endregion

		#region dialog Load
		private void UltraGridDesignerDialog_Load(object sender, System.EventArgs e)
		{	
			// Registry settings load first because they decide the mode tested below.
			this.ApplySettingsFromRegistry();

			// use the restored dialog mode setting to determine what mode 
			// we need to init at load
			//
			if (this.ModeIsDesigner)
			{
				this.tabMain.SelectedTab = this.tabMain.Tabs[UltraGridDesignerDialog.MODE_TABPAGE_DESIGNER];
				InitializeDesignerMode();
			}
			else
			{
				this.tabMain.SelectedTab = this.tabMain.Tabs[UltraGridDesignerDialog.MODE_TABPAGE_QUICKSTART];
				InitializeQuickStartMode();
			}

			// Only designer mode opens a designer transaction; quick-start mode works without one.
			if (this.ModeIsDesigner)
			{
				this.CreateDesignerTransaction();
			}

			this.InitializeDialogStrings();

			// set the loading completed form flag so we know whether its 
			// okay to perform some functions
			this.dialogLoadingCompleted = true;
		}
		#endregion // dialog Load

		#region dialog Closing

		private void UltraGridDesignerDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// persist the settings to the registry
			this.SaveSettingsToRegistry();

			if (this.manageLayoutsPageControl != null)
				this.manageLayoutsPageControl.SaveSettingsToRegistry();

			if (this.columnEditorPageControl != null)
				this.columnEditorPageControl.SaveSettingsToRegistry();

			if (this.rowLayoutPageControl != null)
				this.rowLayoutPageControl.SaveSettingsToRegistry();

			if (this.featurePickerPageControl != null)
				this.featurePickerPageControl.SaveSettingsToRegistry();

			if (this.appearanceBrowserPageControl != null)
				this.appearanceBrowserPageControl.SaveSettingsToRegistry();

			if (this.quickStartControl != null)
				this.quickStartControl.SaveSettingsToRegistry();

			// In quick-start mode the quick-start control may veto closing if it cannot commit its
			// dirty forms; the designer transaction logic below is skipped.
			if (this.ModeIsQuickStart)
			{
				if (this.quickStartControl != null)
				{
					bool allDirtyFormsCommitted = this.quickStartControl.OnFormClosing();

					if (!allDirtyFormsCommitted)
						e.Cancel = true;
				}

				// dont prompt to cancel or apply any changes since there aren't any to cancel.
				return;
			}

			// Prompt for saving changes only if the grid is dirty.
			//
			if (this.IsDirty)
			{
				DialogResult dlgResult;
				// When the form's DialogResult is already OK, the changes are committed without
				// asking.
				if ( DialogResult == DialogResult.OK )
				{
					dlgResult = DialogResult.Yes;
				}
				else
				{
					// The prompt text depends on the grid type; for any other UltraGridBase the
					// message stays empty.
					string msg = string.Empty;
					if ( this.gridBeingDesigned is UltraGrid )
						msg = SR.GetString( "UltraGridDesignerSaveChangesToUltraGridPromptMessage" );
					else if ( this.gridBeingDesigned is UltraCombo )
						msg = SR.GetString( "UltraGridDesignerSaveChangesToUltraComboPromptMessage" );
					else if ( this.gridBeingDesigned is UltraDropDown )
						msg = SR.GetString( "UltraGridDesignerSaveChangesToUltraDropDownPromptMessage" );

					dlgResult = MessageBox.Show( this, msg, 
						SR.GetString( "UltraGridDesignerSaveChangesPromptTitle" ), 
						MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question );
				}

				// Yes commits and returns, skipping the cancel below; Cancel stops the form from
				// closing.
				if ( dlgResult == DialogResult.Yes )
				{
					this.CommitDesignerTransaction( false );
					return;
				}
				else if ( dlgResult == DialogResult.Cancel )
				{
					e.Cancel = true;
					return;
				}
			}

			// Reached when the grid is not dirty or the user answered No, so uncommitted
			// transaction changes are rolled back.
			this.CancelDesignerTransaction( false );
		}
		#endregion // dialog Closing

		#endregion // Event Handlers

		#region Methods

		#region ApplyPreset
		// This method applies a preset to a given grid. It also accomodates the reset existing settings option.
		internal void ApplyPresetToPreview(UltraGrid gridPreview, UltraGridBase gridBaseline, PresetInfo presetInfo, bool resetExistingSettings)
		{
			if (presetInfo == null)
				return;

			try
			{
				// The preview first takes all layout properties of the designed grid, so the
				// preset is shown against the current design rather than stale preview state.
				if (gridPreview != null && gridBaseline != null)
				{
					// Before applying the preset, set the properties of gridPreview to the grid baseline being designed.
					Utility.CopyDisplayLayout(gridBaseline, gridPreview, PropertyCategories.All);
				}

				if (presetInfo.IsDefaultPreset)
				{
					if (gridPreview != null)
					{
						Infragistics.Win.ISupportPresets presetsGrid = gridPreview as Infragistics.Win.ISupportPresets;
						if (presetsGrid != null)
							Infragistics.Win.PresetSerializer.ClearPresets(presetsGrid, presetInfo.PresetType);		
					}
				}
				else
				{
					Infragistics.Win.PresetSerializer preset = Infragistics.Win.PresetSerializer.FromXml(presetInfo.FileInfo.FullName);
					if (preset != null && gridPreview != null)
						preset.Apply(gridPreview, resetExistingSettings);
				}
			}
			catch (Exception ex)
			{				
				// Errors are reported in a warning box and not rethrown, so a bad preset file does
				// not break the combo's value-changed handling.
				MessageBox.Show(this, SR.GetString("UltraGridDesignerApplyPresetToPreviewErrorMessage", ex.Message), SR.GetString("UltraGridDesignerApplyPresetToPreviewErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion // ApplyPreset

		#region PresetsManager
		/// <summary>
		/// Created on first access and reused afterwards.
		/// </summary>
		private PresetsManager PresetsManager
		{
			get
			{
				if (this.presetsManager == null)
					this.presetsManager = new PresetsManager();

				return this.presetsManager;
			}
		}
		#endregion // PresetsManager

		#region DesignerDirtyState
		private bool IsDesignerTransactionActive
		{
			get
			{
				return (null != this.designerTransaction);
			}
		}

		/// <summary>
		/// Every assignment, even one that does not change the value, re-evaluates which buttons
		/// are enabled.
		/// </summary>
		private bool IsDirty
		{
			get { return this.isDirty; }
			set
			{
				this.isDirty = value;

				// set the state of the buttons so they are automatically
				// enabled/disabled when the dirty state changes.
				this.SetButtonsEnabledStatus();
			}
		}
		#endregion // DesignerDirtyState

		#region FaderForm
		/// <summary>
		/// Created lazily with the system control colour and kept for later tab fades.
		/// </summary>
		private FaderForm FaderForm
		{
			get
			{
				if (this.faderForm == null)
					this.faderForm = new FaderForm(SystemColors.Control);

				return this.faderForm;
			}
		}
		#endregion // FaderForm

		internal bool ShowQuickStartPreviousStepWarning
		{
			get
			{
				return this.showQuickStartPreviousStepWarning;
			}
			set
			{
				this.showQuickStartPreviousStepWarning = value;
			}
		}

		/// <summary>
		/// True when the web-link root node is selected or is an ancestor of the first selected
		/// node; false when that root node does not exist.
		/// </summary>
		private bool IsSelectedTreeNodeWebLink
		{
			get
			{
				if ( null != nodeInfragisticsDotCom ) 
				{
					if ( nodeInfragisticsDotCom.Selected ||
						( this.treeView1.SelectedNodes.Count > 0 &&
						nodeInfragisticsDotCom.IsAncestorOf( this.treeView1.SelectedNodes[0] ) ) )
					{
						return true;
					}
				}

				return false;
			}
		}
		#endregion // Methods

		#region Mode Properties
		/// <summary>
		/// Both mode properties read the same isQuickStartMode flag, so exactly one of them is true
		/// at any time.
		/// </summary>
		private bool ModeIsDesigner
		{
			get { return !this.isQuickStartMode; }
		}

		private bool ModeIsQuickStart
		{
			get { return this.isQuickStartMode; }
		}
		#endregion // Mode Properties
	}
}
