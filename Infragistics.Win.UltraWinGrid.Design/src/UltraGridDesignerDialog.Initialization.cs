/*
 * Fills in the designer dialog's localized text and builds its presets list. The title comes from
 * two things: whether the dialog is in designer or quick-start mode, and the runtime type of the
 * control being designed. Every other caption, heading, option item, tab caption and tooltip is
 * set from a fixed resource key through SR.GetString. The quick-start panel is created on demand
 * and docked into its tab. The two LoadPresetsCombo overloads refill the presets combo for the
 * selected presets tab, pick an entry either by position or by name, and then refresh the preset
 * buttons.
 */
using System;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;

using System.ComponentModel.Design;

using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Shared.Serialization;





namespace Infragistics.Win.UltraWinGrid.Design
{
	/// <summary>
	/// Summary description for UltraGridDesignerDialog.
	/// </summary>
	internal partial class UltraGridDesignerDialog : System.Windows.Forms.Form
	{

		#region "General Implementation/Initialization"

		#region "initialize menu for designer or quickStart mode"

		/// <summary>
		/// Chooses the title key by checking ModeIsDesigner first and then the type of
		/// gridBeingDesigned. The UltraGrid check runs before UltraCombo and UltraDropDown, and the
		/// first check that matches wins. If gridBeingDesigned is none of the three types, or is
		/// null, both the form caption and lblTitle keep whatever text they already had. Everything
		/// after the title block runs the same way in both modes.
		/// </summary>
		private void InitializeDialogStrings()
		{
			if (ModeIsDesigner)
			{
				// set title for the designer
				if (this.gridBeingDesigned is UltraGrid)
				{
					// The form caption and the in-dialog title label always get the same string,
					// so a change to one key shows in both places.
					this.Text = Infragistics.Shared.SR.GetString("UltraGridDesignerTitle");
					this.lblTitle.Text = Infragistics.Shared.SR.GetString("UltraGridDesignerTitle");
				}
				else if (this.gridBeingDesigned is UltraCombo)
				{
					this.Text = Infragistics.Shared.SR.GetString("UltraComboDesignerTitle");
					this.lblTitle.Text = Infragistics.Shared.SR.GetString("UltraComboDesignerTitle");

				}
				else if (this.gridBeingDesigned is UltraDropDown)
				{
					this.Text = Infragistics.Shared.SR.GetString("UltraDropDownDesignerTitle");
					this.lblTitle.Text = Infragistics.Shared.SR.GetString("UltraDropDownDesignerTitle");

				}
			}
			else
			{
				// set title for the quickstart
				if (this.gridBeingDesigned is UltraGrid)
				{
					// The quick-start branch uses its own set of title keys, so designer mode and
					// quick-start mode can show different captions for the same control type.
					this.Text = Infragistics.Shared.SR.GetString("QuickStart_UltraGridTitle");
					this.lblTitle.Text = Infragistics.Shared.SR.GetString("QuickStart_UltraGridTitle");
				}
				else if (this.gridBeingDesigned is UltraCombo)
				{
					this.Text = Infragistics.Shared.SR.GetString("QuickStart_UltraComboTitle");
					this.lblTitle.Text = Infragistics.Shared.SR.GetString("QuickStart_UltraComboTitle");
				}
				else if (this.gridBeingDesigned is UltraDropDown)
				{
					this.Text = Infragistics.Shared.SR.GetString("QuickStart_UltraDropDownTitle");
					this.lblTitle.Text = Infragistics.Shared.SR.GetString("QuickStart_UltraDropDownTitle");
				}
			}

			
			#region "Set static text for all controls"
			// From here on the text does not depend on the mode or the control type, so every
			// page's labels are filled even if that page is never shown in the current mode.
			this.cmdOK.Text				= Infragistics.Shared.SR.GetString("UltraGridDesigner_btn_OK");
			this.cmdCancel.Text			= Infragistics.Shared.SR.GetString("UltraGridDesigner_btn_Cancel");
			this.cmdPreferences.Text	= Infragistics.Shared.SR.GetString("UltraGridDesigner_btn_Preferences");
			this.cmdOpenInBrowser.Text	= Infragistics.Shared.SR.GetString("UltraGridDesigner_btn_OpenInBrowser");
			this.cmdApply.Text			= Infragistics.Shared.SR.GetString("UltraGridDesigner_btn_Apply");

			this.cmdDataSchema.Text				= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_btn_DataSchema");
			this.cmdPresets.Text				= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_btn_Presets");
			this.cmdFeaturePicker.Text			= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_btn_FeaturePicker");
			this.cmdAppearanceBrowser.Text		= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_btn_AppearanceBrowser");
			this.lblBasicSettingsTitle.Text		= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_lbl_Title");
			this.lblBasicSettings1.Text			= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_lbl_SubTitle");
			this.lblBasicSettingsHeading1.Text	= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_lbl_Heading1");
			this.lblBasicSettingsHeading1_1.Text= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_lbl_Heading1_1");
			this.lblBasicSettingsHeading1_2.Text= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_lbl_Heading1_2");
			this.lblBasicSettingsHeading2.Text	= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_lbl_Heading2");
			this.lblBasicSettingsHeading2_1.Text= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_lbl_Heading2_1");
			this.lblBasicSettingsHeading2_2.Text= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_lbl_Heading2_2");
			this.lblBasicSettingsHeading3.Text	= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_lbl_Heading3");
			this.lblBasicSettingsHeading3_1.Text= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_lbl_Heading3_1");
			this.lblBasicSettingsHeading3_2.Text= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_lbl_Heading3_2");
			this.lblBasicSettingsHeading4.Text	= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_lbl_Heading4");
			this.lblBasicSettingsHeading4_1.Text= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_lbl_Heading4_1");
			this.lblBasicSettingsHeading4_2.Text= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_lbl_Heading4_2");
			// ultraLabelEx2 and ultraLabelEx3 reuse the Heading3 and Heading4 keys, so they always
			// show the same text as lblBasicSettingsHeading3 and lblBasicSettingsHeading4.
			this.ultraLabelEx2.Text				= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_lbl_Heading3");
			this.ultraLabelEx3.Text				= Infragistics.Shared.SR.GetString("UltraGridDesignerBasicSettings_lbl_Heading4");

			this.cmdDesignColumnArrangement.Text		= Infragistics.Shared.SR.GetString("UltraGridDesignerColArrangement_btn_DesignNow");
			this.lblColumnArrangementOverviewTitle.Text	= Infragistics.Shared.SR.GetString("UltraGridDesignerColArrangement_lbl_Title");
			this.lblColumnArrangementOverview1.Text		= Infragistics.Shared.SR.GetString("UltraGridDesignerColArrangement_lbl_SubTitle");
			this.lblColumnArrangementHeading1.Text		= Infragistics.Shared.SR.GetString("UltraGridDesignerColArrangement_lbl_Heading1");
			this.lblColumnArrangementHeading1_1.Text	= Infragistics.Shared.SR.GetString("UltraGridDesignerColArrangement_lbl_Heading1_1");
			this.lblColumnArrangementHeading1_2.Text	= Infragistics.Shared.SR.GetString("UltraGridDesignerColArrangement_lbl_Heading1_2");
			this.lblColumnArrangementHeading2.Text		= Infragistics.Shared.SR.GetString("UltraGridDesignerColArrangement_lbl_Heading2");
			this.lblColumnArrangementHeading2_1.Text	= Infragistics.Shared.SR.GetString("UltraGridDesignerColArrangement_lbl_Heading2_1");
			this.lblColumnArrangementHeading3.Text		= Infragistics.Shared.SR.GetString("UltraGridDesignerColArrangement_lbl_Heading3");
			this.lblColumnArrangementHeading3_1.Text	= Infragistics.Shared.SR.GetString("UltraGridDesignerColArrangement_lbl_Heading3_1");
			// The option items are reached by position, so opColumnArrangementMode must already
			// hold at least two items when this runs. Position 0 gets the row-layout text and
			// position 1 gets the groups-and-levels text, and reordering the items would swap the
			// labels.
			this.opColumnArrangementMode.Items[0].DisplayText	= Infragistics.Shared.SR.GetString("UltraGridDesignerColArrangement_opt_RowLayoutMode");
			this.opColumnArrangementMode.Items[1].DisplayText	= Infragistics.Shared.SR.GetString("UltraGridDesignerColArrangement_opt_GroupsAndLevelsMode");


			this.cmdBindToDataSource.Text		= Infragistics.Shared.SR.GetString("UltraGridDesignerDataSchema_btn_Bind");
			this.cmdEditSchema.Text				= Infragistics.Shared.SR.GetString("UltraGridDesignerDataSchema_btn_Edit");
			this.lblDataSchemaTitle.Text		= Infragistics.Shared.SR.GetString("UltraGridDesignerDataSchema_lbl_Title");
			this.lblDataSchema1.Text			= Infragistics.Shared.SR.GetString("UltraGridDesignerDataSchema_lbl_SubTitle");
			this.lblDataSchemaHeading1.Text		= Infragistics.Shared.SR.GetString("UltraGridDesignerDataSchema_lbl_Heading1");
			this.lblDataSchemaHeading1_1.Text	= Infragistics.Shared.SR.GetString("UltraGridDesignerDataSchema_lbl_Heading1_1");
			this.lblDataSchemaHeading1_2.Text	= Infragistics.Shared.SR.GetString("UltraGridDesignerDataSchema_lbl_Heading1_2");
			this.lblDataSchemaHeading1_3.Text	= Infragistics.Shared.SR.GetString("UltraGridDesignerDataSchema_lbl_Heading1_3");
			this.lblDataSchemaHeading2.Text		= Infragistics.Shared.SR.GetString("UltraGridDesignerDataSchema_lbl_Heading2");

			this.cmdDataSchema2.Text							= Infragistics.Shared.SR.GetString("UltraGridDesignerBandsAndColumns_btn_DataSchema");
			this.lblBandAndColumnSettingsOverviewTitle.Text		= Infragistics.Shared.SR.GetString("UltraGridDesignerBandsAndColumns_lbl_Title");
			this.lblBandAndColumnSettingsHeading1.Text			= Infragistics.Shared.SR.GetString("UltraGridDesignerBandsAndColumns_lbl_Heading1");
			this.lblBandAndColumnSettingsHeading2.Text			= Infragistics.Shared.SR.GetString("UltraGridDesignerBandsAndColumns_lbl_Heading2");
			this.lblBandAndColumnSettingsHeading3.Text			= Infragistics.Shared.SR.GetString("UltraGridDesignerBandsAndColumns_lbl_Heading3");
			this.lblBandAndColumnSettingsHeading4.Text			= Infragistics.Shared.SR.GetString("UltraGridDesignerBandsAndColumns_lbl_Heading4");
			this.lblBandAndColumnSettingsHeading5.Text			= Infragistics.Shared.SR.GetString("UltraGridDesignerBandsAndColumns_lbl_Heading5");
			this.lblBandAndColumnSettingsHeading6.Text			= Infragistics.Shared.SR.GetString("UltraGridDesignerBandsAndColumns_lbl_Heading6");
			this.lblBandAndColumnSettingsHeading7.Text			= Infragistics.Shared.SR.GetString("UltraGridDesignerBandsAndColumns_lbl_Heading7");
			this.lblBandAndColumnSettingsHeading8.Text			= Infragistics.Shared.SR.GetString("UltraGridDesignerBandsAndColumns_lbl_Heading8");

			this.lblControlSettingsTitle.Text		= Infragistics.Shared.SR.GetString("UltraGridDesignerControlSettingsTitle");
			this.lblControlSettingsHeading1.Text	= Infragistics.Shared.SR.GetString("UltraGridDesignerControlSettingsHeading1");
			this.lblControlSettingsHeading2.Text	= Infragistics.Shared.SR.GetString("UltraGridDesignerControlSettingsHeading2");


			this.lblManagePresetsTitle.Text					= Infragistics.Shared.SR.GetString("UltraGridDesignerManagePresets_lbl_Title");
			this.lblManagePresetsHeading1.Text				= Infragistics.Shared.SR.GetString("UltraGridDesignerManagePresets_lbl_Heading1");
			// The tabs are looked up through the PRESET_TABPAGE_* constants, so these constants
			// have to match the tabs defined on tabPresets or the lookup fails.
			this.tabPresets.Tabs[PRESET_TABPAGE_LOOK].Text	= Infragistics.Shared.SR.GetString("UltraGridDesignerManagePresets_tab_Look");
			this.tabPresets.Tabs[PRESET_TABPAGE_BEHAVIOR].Text	= Infragistics.Shared.SR.GetString("UltraGridDesignerManagePresets_tab_Behavior");
			this.tabPresets.Tabs[PRESET_TABPAGE_ALL].Text	= Infragistics.Shared.SR.GetString("UltraGridDesignerManagePresets_tab_Combined");
			this.cmdNewPreset.Text							= Infragistics.Shared.SR.GetString("UltraGridDesignerManagePresets_btn_New");
			this.cmdEditPreset.Text							= Infragistics.Shared.SR.GetString("UltraGridDesignerManagePresets_btn_Edit");
			this.cmdDeletePreset.Text						= Infragistics.Shared.SR.GetString("UltraGridDesignerManagePresets_btn_Delete");
			this.cmdPresetsMoreOptions.Text					= Infragistics.Shared.SR.GetString("UltraGridDesignerManagePresets_btn_Options");
			this.cmdApplyPreset.Text						= Infragistics.Shared.SR.GetString("UltraGridDesignerManagePresets_btn_ApplyPreset");
			this.lblBeforeApplyPreset.Text					= Infragistics.Shared.SR.GetString("UltraGridDesignerManagePresets_lbl_BeforeApplyPreset");
			// As with the column-arrangement options, the text is tied to item position: position
			// 0 gets the reset text and position 1 gets the leave text.
			this.opPresetMode.Items[0].DisplayText			= Infragistics.Shared.SR.GetString("UltraGridDesignerManagePresets_opt_Reset");
			this.opPresetMode.Items[1].DisplayText			= Infragistics.Shared.SR.GetString("UltraGridDesignerManagePresets_opt_Leave");

			// These tooltips are registered with the toolTip1 component against each button.
			// Calling SetToolTip again for the same button replaces its text, so running this
			// method twice does not stack tooltips.
			this.toolTip1.SetToolTip(this.cmdNewPreset, Infragistics.Shared.SR.GetString("UltraGridDesignerManagePresets_btn_New_Tooltip"));
			this.toolTip1.SetToolTip(this.cmdEditPreset, Infragistics.Shared.SR.GetString("UltraGridDesignerManagePresets_btn_Edit_Tooltip"));
			this.toolTip1.SetToolTip(this.cmdDeletePreset, Infragistics.Shared.SR.GetString("UltraGridDesignerManagePresets_btn_Delete_Tooltip"));
			this.toolTip1.SetToolTip(this.cmdPresetsMoreOptions, Infragistics.Shared.SR.GetString("UltraGridDesignerManagePresets_btn_Options_Tooltip"));
			this.toolTip1.SetToolTip(this.cmdApplyPreset, Infragistics.Shared.SR.GetString("UltraGridDesignerManagePresets_btn_ApplyPreset_Tooltip"));
			

			this.cmdManagePresets.Text					= Infragistics.Shared.SR.GetString("UltraGridDesignerPresets_btn_ManagePresets");
			this.lblPresetsTitle.Text					= Infragistics.Shared.SR.GetString("UltraGridDesignerPresets_lbl_Title");
			this.lblPresetsHeading1.Text				= Infragistics.Shared.SR.GetString("UltraGridDesignerPresets_lbl_Heading1");
			this.lblPresetsHeading2.Text				= Infragistics.Shared.SR.GetString("UltraGridDesignerPresets_lbl_Heading2");
			this.lblPresetsHeading3.Text				= Infragistics.Shared.SR.GetString("UltraGridDesignerPresets_lbl_Heading3");
			this.lblPresetsHeading4.Text				= Infragistics.Shared.SR.GetString("UltraGridDesignerPresets_lbl_Heading4");
			this.lblPresetsHeading5.Text				= Infragistics.Shared.SR.GetString("UltraGridDesignerPresets_lbl_Heading5");

			this.lblManageControlLayoutsTitle.Text		= Infragistics.Shared.SR.GetString("UltraGridDesignerManageControlLayouts_Title");
			this.lblManageControlLayoutsHeading1.Text	= Infragistics.Shared.SR.GetString("UltraGridDesignerManageControlLayouts_Heading1");
			#endregion
              

		}

		/// <summary>
		/// Can be called more than once; only the first call does any work. A later call finds
		/// quickStartControl already set and leaves the existing panel in place.
		/// </summary>
		private void InitializeQuickStartMode()
		{
			if (this.quickStartControl == null)
			{
				// The control receives both the control being designed and this dialog, so it can
				// work on the same target as the rest of the designer.
				this.quickStartControl = new QuickStartControl(this.gridBeingDesigned, this);

				// add into quickStart tabpage
				this.tabMain.Tabs[MODE_TABPAGE_QUICKSTART].TabPage.Controls.Add(this.quickStartControl);

				// Fill docking makes the quick-start panel take up the whole tab page and resize
				// along with it.
				quickStartControl.Dock = DockStyle.Fill;
			}
		}

		#endregion


		#endregion







		#region "Manage Presets Implementation"






		/// <summary>
		/// Selects a preset by position after a reload. The combo is refilled with presets of the
		/// type chosen from the tab currently selected in tabPresets, and the description box is
		/// cleared before any selection is made. A negative index, or an empty combo, leaves
		/// nothing selected. The button states are refreshed last, so they match whatever selection
		/// is finally in place.
		/// </summary>
		private void LoadPresetsCombo(int indexToSelect, bool includeDefaultPresetEntry)
		{
			// determine which types of presets to load based on the user's preferences
			LoadPresetsCombo(coPresets, GetPresetTypeBasedOnSelectedPresetTab(this.tabPresets), includeDefaultPresetEntry);


			// clear the prestDescription text box
			txtPresetDescription.Text = "";

			// if the combo contains any preset entries, select the item
			// at the specified index (assuming it is in range).
			// if not in range or no entries in the combo, do nothing.
			if (coPresets.Items.Count > 0 && indexToSelect > -1)
			{
				// An index past the end is clamped to the last entry rather than ignored. For
				// example, with 3 entries and indexToSelect 5, Count - 1 gives 2, so the last
				// entry is selected. With indexToSelect 1, the second entry is selected directly.
				if (indexToSelect >= (coPresets.Items.Count))
				{
					coPresets.SelectedIndex = coPresets.Items.Count - 1;
				}
				else
				{
					coPresets.SelectedIndex = indexToSelect;
				}
			}

			// enable/disabled buttons (mainly just for DeletePreset button)
			this.SetPresetsButtonsEnabledStatus();

		}

		/// <summary>
		/// Selects a preset by its display name after the same reload and clear as the index
		/// overload. presetNameToSelect must not be null, because its Length is read. An empty name
		/// skips the search. If no entry matches, the combo keeps whatever selection the reload
		/// left it with.
		/// </summary>
		private void LoadPresetsCombo(string presetNameToSelect, bool includeDefaultPresetEntry)
		{
			// determine which types of presets to load based on the user's preferences
			LoadPresetsCombo(coPresets, GetPresetTypeBasedOnSelectedPresetTab(this.tabPresets), includeDefaultPresetEntry);

			// clear the prestDescription text box
			txtPresetDescription.Text = "";

			// if the combo contains any preset entries, 
			// select the item that matches the specified preset name.
			// if not found, or no entries in the combo, do nothing.
			if (coPresets.Items.Count > 0 && presetNameToSelect.Length > 0)
			{
				// The search walks the items in order, so if two entries share a name that differs
				// only in case, the first one wins.
				foreach (ValueListItem item in coPresets.Items)
				{
					// case-insensitive compare
					if (0 == string.Compare(item.DisplayText, presetNameToSelect, true))
					{
						coPresets.SelectedItem = item;
						// The loop stops at the first match, so later entries are never compared
						// once a selection has been made.
						break;
					}
				}
			}

			// enable/disabled buttons (mainly just for DeletePreset button)
			this.SetPresetsButtonsEnabledStatus();

		}


		#endregion







	}
}
