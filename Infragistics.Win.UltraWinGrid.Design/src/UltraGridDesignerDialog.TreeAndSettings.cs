using System.Resources;
using System.IO;
using Infragistics.Win.UltraWinGrid.Design;
namespace Infragistics.Win.UltraWinGrid.Design
{
	internal partial class UltraGridDesignerDialog : System.Windows.Forms.Form
	{
        #region Common

        /// <summary>
        /// Builds the navigation tree. Basic Settings is the first root and holds Data Schema,
        /// Presets, Feature Picker and Appearance Browser, with Manage Presets under Presets. Band
        /// and Column Settings and Control Settings follow as roots, then the website root. Every
        /// node's Tag is a NodeInfo holding its NodeType and an optional payload.
        /// </summary>
        private void PopulateTree()
        {
			// The selected-node look is set once on the tree-wide override. Each node's own
			// override sets only its image, spacing and bold font.
			this.treeView1.Override.SelectedNodeAppearance.BackColor   = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientLight;
			this.treeView1.Override.SelectedNodeAppearance.BackColor2  = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientDark;
			this.treeView1.Override.SelectedNodeAppearance.ForeColor   = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderForecolor;
			this.treeView1.Override.SelectedNodeAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			this.treeView1.Override.SelectedNodeAppearance.FontData.Bold			 = Infragistics.Win.DefaultableBoolean.True;

			this.nodeBasicSettings = new Infragistics.Win.UltraWinTree.UltraTreeNode(null, Infragistics.Shared.SR.GetString("UltraGridDesignerNavTreeNodeBasicSettings"));
			this.nodeBasicSettings.Override.NodeAppearance.Image						= 3;
			this.nodeBasicSettings.Override.SelectedNodeAppearance.Image				= 3;
			this.nodeBasicSettings.Override.NodeSpacingBefore						= 8;
			this.nodeBasicSettings.Override.NodeAppearance.FontData.Bold			= Infragistics.Win.DefaultableBoolean.True;
			this.nodeBasicSettings.Tag =  new NodeInfo( NodeType.BasicSettings, null );
			this.treeView1.Nodes.Add(this.nodeBasicSettings);

			this.nodeDataSchema = new Infragistics.Win.UltraWinTree.UltraTreeNode(null, Infragistics.Shared.SR.GetString("UltraGridDesignerNavTreeNodeDataSchema"));
			this.nodeDataSchema.Override.NodeAppearance.Image					= 3;
			this.nodeDataSchema.Override.SelectedNodeAppearance.Image			= 3;
			this.nodeDataSchema.Override.NodeSpacingBefore						= 8;
			this.nodeDataSchema.Override.NodeAppearance.FontData.Bold			= Infragistics.Win.DefaultableBoolean.True;
			this.nodeDataSchema.Tag				= new NodeInfo( NodeType.DataSchema, null);
			// Expanded state comes from the registry setting fields. SaveSettingsToRegistry writes
			// it back under "DataStructureNodeExpanded", so the two names must stay paired.
			this.nodeDataSchema.Expanded		= this.registrySettingDataStructureNodeExpanded;
			this.nodeBasicSettings.Nodes.Add(this.nodeDataSchema);

			//	Add a node for presets
			this.nodePresets						= new Infragistics.Win.UltraWinTree.UltraTreeNode(null, Infragistics.Shared.SR.GetString("UltraGridDesignerNavTreeNodePresets"));
			this.nodePresets.Override.NodeAppearance.Image			= 3;
			this.nodePresets.Override.SelectedNodeAppearance.Image	= 3;
			this.nodePresets.Override.NodeSpacingBefore			= 8;
			this.nodePresets.Override.NodeAppearance.FontData.Bold	= Infragistics.Win.DefaultableBoolean.True;
			this.nodePresets.Tag				= new NodeInfo( NodeType.Presets, null);
			this.nodePresets.Expanded			= this.registrySettingPresetsNodeExpanded;
			this.nodeBasicSettings.Nodes.Add(this.nodePresets);

			this.nodeFeaturePicker				= new Infragistics.Win.UltraWinTree.UltraTreeNode(null, Infragistics.Shared.SR.GetString("UltraGridDesignerNavTreeNodeFeaturePicker"));
			this.nodeFeaturePicker.Override.NodeAppearance.Image			= 3;
			this.nodeFeaturePicker.Override.SelectedNodeAppearance.Image	= 3;
			this.nodeFeaturePicker.Override.NodeSpacingBefore				= 8;
			this.nodeFeaturePicker.Override.NodeAppearance.FontData.Bold	= Infragistics.Win.DefaultableBoolean.True;
			this.nodeFeaturePicker.Tag										= new NodeInfo( NodeType.FeaturePicker, null);
			this.nodeBasicSettings.Nodes.Add(this.nodeFeaturePicker);	

			// Unlike its siblings, this node sets no NodeSpacingBefore and no bold font, so it
			// shows as a plain child of Presets.
			this.nodeManagePresets = new Infragistics.Win.UltraWinTree.UltraTreeNode(null, Infragistics.Shared.SR.GetString("UltraGridDesignerNavTreeNodeManagePresets"));
			this.nodeManagePresets.Override.NodeAppearance.Image			= 3;
			this.nodeManagePresets.Override.SelectedNodeAppearance.Image	= 3;
			this.nodeManagePresets.Tag										= new NodeInfo( NodeType.ManagePresets, null);
			this.nodePresets.Nodes.Add(this.nodeManagePresets);

			this.nodeAppearanceBrowser = new Infragistics.Win.UltraWinTree.UltraTreeNode(null, Infragistics.Shared.SR.GetString("UltraGridDesignerNavTreeNodeAppearanceBrowser"));
			this.nodeAppearanceBrowser.Override.NodeAppearance.Image = 3;
			this.nodeAppearanceBrowser.Override.SelectedNodeAppearance.Image = 3;
			this.nodeAppearanceBrowser.Override.NodeSpacingBefore = 8;
			this.nodeAppearanceBrowser.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
			this.nodeAppearanceBrowser.Tag =  new NodeInfo( NodeType.AppearanceBrowser, null);
			this.nodeBasicSettings.Nodes.Add(this.nodeAppearanceBrowser);

			// Its children are built from the grid's bands by PopulateTreeWithBands, clearing any
			// existing children first.
			this.nodeBandColumnSettings	= new Infragistics.Win.UltraWinTree.UltraTreeNode(null, Infragistics.Shared.SR.GetString("UltraGridDesignerNavTreeNodeBandAndColumnSettings"));
			this.nodeBandColumnSettings.Override.NodeAppearance.Image	= 3;
			this.nodeBandColumnSettings.Override.SelectedNodeAppearance.Image = 3;
			this.nodeBandColumnSettings.Override.NodeSpacingBefore = 8;
			this.nodeBandColumnSettings.Tag = new NodeInfo( NodeType.BandAndColumnSettings, null);
			this.nodeBandColumnSettings.Override.NodeAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
			this.treeView1.Nodes.Add( this.nodeBandColumnSettings );

			//	Fill the band tree
			this.PopulateTreeWithBands( nodeBandColumnSettings, true );

			this.nodeControlSettings				= new Infragistics.Win.UltraWinTree.UltraTreeNode(null, Infragistics.Shared.SR.GetString("UltraGridDesignerNavTreeNodeControlSettings"));
			this.nodeControlSettings.Override.NodeAppearance.Image			= 0;
			this.nodeControlSettings.Override.SelectedNodeAppearance.Image	= 0;
			this.nodeControlSettings.Override.NodeSpacingBefore				= 8;
			this.nodeControlSettings.Override.NodeAppearance.FontData.Bold	= Infragistics.Win.DefaultableBoolean.True;
			// This is the only node here whose NodeInfo payload is the grid itself. The other
			// settings nodes pass null.
			this.nodeControlSettings.Tag				= new NodeInfo( NodeType.ControlSettings, gridBeingDesigned );
			this.nodeControlSettings.Expanded			= this.registrySettingControlSettingsNodeExpanded;
			this.treeView1.Nodes.Add(this.nodeControlSettings);

			string		infragisticsDotCom = Infragistics.Shared.SR.GetString("UltraGridDesignerNavTreeNodeInfragisticsDotCom");

			// The website node and its children exist only when the resource string is non-empty.
			// Otherwise nodeInfragisticsDotCom stays null, which SaveSettingsToRegistry checks
			// for.
			if (infragisticsDotCom != null && infragisticsDotCom.Length > 0)
			{
				this.nodeInfragisticsDotCom				= new Infragistics.Win.UltraWinTree.UltraTreeNode(null, infragisticsDotCom);
				this.nodeInfragisticsDotCom.Override.NodeAppearance.Image					= 4;
				this.nodeInfragisticsDotCom.Override.SelectedNodeAppearance.Image			= 4;
				// A spacing of 40, against 8 elsewhere, sets the website group apart from the
				// settings roots.
				this.nodeInfragisticsDotCom.Override.NodeSpacingBefore					= 40;
				this.nodeInfragisticsDotCom.Override.NodeAppearance.FontData.Bold		= Infragistics.Win.DefaultableBoolean.True;
				// The payload is the redirect page key followed by the key of the page to open.
				// Each child below uses the same prefix with its own page key.
				this.nodeInfragisticsDotCom.Tag			= new NodeInfo( NodeType.InfragisticsWebsite, UltraGridDesignerDialog.IG_WEB_REDIRECT_KEY_REDIRECT_PAGE + 
																									 UltraGridDesignerDialog.IG_WEB_REDIRECT_KEY_HOMEPAGE);
				this.nodeInfragisticsDotCom.Expanded	= this.registrySettingInfragisticsDotComNodeExpanded;
				this.treeView1.Nodes.Add(this.nodeInfragisticsDotCom);

				//	Add the child nodes
				Infragistics.Win.UltraWinTree.UltraTreeNode	nodeTemp = new Infragistics.Win.UltraWinTree.UltraTreeNode(null, Infragistics.Shared.SR.GetString("UltraGridDesignerNavTreeNodeKnowledgeBase"));
				nodeTemp.Override.NodeAppearance.Image						= 4;
				nodeTemp.Override.SelectedNodeAppearance.Image				= 4;
				nodeTemp.Override.NodeSpacingBefore							= 8;
				nodeTemp.Override.NodeAppearance.FontData.Bold				= Infragistics.Win.DefaultableBoolean.True;
				nodeTemp.Tag				= new NodeInfo( NodeType.InfragisticsWebsiteKB, UltraGridDesignerDialog.IG_WEB_REDIRECT_KEY_REDIRECT_PAGE + 
																							UltraGridDesignerDialog.IG_WEB_REDIRECT_KEY_KB);
				this.nodeInfragisticsDotCom.Nodes.Add(nodeTemp);

				nodeTemp = new Infragistics.Win.UltraWinTree.UltraTreeNode(null, Infragistics.Shared.SR.GetString("UltraGridDesignerNavTreeNodeCodeSamples"));
				nodeTemp.Override.NodeAppearance.Image						= 4;
				nodeTemp.Override.SelectedNodeAppearance.Image				= 4;
				nodeTemp.Override.NodeSpacingBefore							= 8;
				nodeTemp.Override.NodeAppearance.FontData.Bold				= Infragistics.Win.DefaultableBoolean.True;
				nodeTemp.Tag				= new NodeInfo( NodeType.InfragisticsWebsiteCodeSamples, UltraGridDesignerDialog.IG_WEB_REDIRECT_KEY_REDIRECT_PAGE + 
																									UltraGridDesignerDialog.IG_WEB_REDIRECT_KEY_CODESAMPLES);
				this.nodeInfragisticsDotCom.Nodes.Add(nodeTemp);

				nodeTemp = new Infragistics.Win.UltraWinTree.UltraTreeNode(null, Infragistics.Shared.SR.GetString("UltraGridDesignerNavTreeNodeNewsGroup"));
				nodeTemp.Override.NodeAppearance.Image						= 4;
				nodeTemp.Override.SelectedNodeAppearance.Image				= 4;
				nodeTemp.Override.NodeSpacingBefore							= 8;
				nodeTemp.Override.NodeAppearance.FontData.Bold				= Infragistics.Win.DefaultableBoolean.True;
				nodeTemp.Tag				= new NodeInfo( NodeType.InfragisticsWebsiteNewsGroup, UltraGridDesignerDialog.IG_WEB_REDIRECT_KEY_REDIRECT_PAGE + 
																   UltraGridDesignerDialog.IG_WEB_REDIRECT_KEY_NEWSGROUP);
				this.nodeInfragisticsDotCom.Nodes.Add(nodeTemp);

				nodeTemp = new Infragistics.Win.UltraWinTree.UltraTreeNode(null, Infragistics.Shared.SR.GetString("UltraGridDesignerNavTreeNodeTutorials"));
				nodeTemp.Override.NodeAppearance.Image						= 4;
				nodeTemp.Override.SelectedNodeAppearance.Image				= 4;
				nodeTemp.Override.NodeSpacingBefore							= 8;
				nodeTemp.Override.NodeAppearance.FontData.Bold				= Infragistics.Win.DefaultableBoolean.True;
				nodeTemp.Tag				= new NodeInfo( NodeType.InfragisticsWebsiteTutorials, UltraGridDesignerDialog.IG_WEB_REDIRECT_KEY_REDIRECT_PAGE + 
																		   UltraGridDesignerDialog.IG_WEB_REDIRECT_KEY_TUTORIALS);
				this.nodeInfragisticsDotCom.Nodes.Add(nodeTemp);

				nodeTemp = new Infragistics.Win.UltraWinTree.UltraTreeNode(null, Infragistics.Shared.SR.GetString("UltraGridDesignerNavTreeNodeDevCenter"));
				nodeTemp.Override.NodeAppearance.Image						= 4;
				nodeTemp.Override.SelectedNodeAppearance.Image				= 4;
				nodeTemp.Override.NodeSpacingBefore							= 8;
				nodeTemp.Override.NodeAppearance.FontData.Bold				= Infragistics.Win.DefaultableBoolean.True;
				nodeTemp.Tag				= new NodeInfo( NodeType.InfragisticsWebsiteDevCenter, UltraGridDesignerDialog.IG_WEB_REDIRECT_KEY_REDIRECT_PAGE + 
																			UltraGridDesignerDialog.IG_WEB_REDIRECT_KEY_DEVCENTER);
				this.nodeInfragisticsDotCom.Nodes.Add(nodeTemp);
			}
		}

		/// <summary>
		/// Fills in the treenode with the bands and the respective child columns
		/// </summary>
		/// <param name="parentNode"></param>
		private void PopulateTreeWithBands( Infragistics.Win.UltraWinTree.UltraTreeNode parentNode, bool clearCollection )
		{
			// Tree events are off while nodes are cleared and added, so handlers do not run once
			// per node. The finally block turns them back on even after the early return or an
			// exception.
			try
			{
				this.treeView1.EventManager.AllEventsEnabled = false;

				// With clearCollection false, the band nodes are appended after whatever children
				// parentNode already has.
				if ( true == clearCollection )
				{
					parentNode.Nodes.Clear();
				}

				// With no data structure, the node is left empty, or keeps its old children if
				// clearing was not asked for.
				if ( false == Utility.DoesGridHaveDataStructure( this.gridBeingDesigned ) )
				{ 
					return;
				}

				// Nested mode builds a hierarchy rooted at band 0. Otherwise every band becomes a
				// sibling under parentNode, in collection order.
				if ( true == this.displayNestedBands )
				{
					this.PopulateTreeWithBandsHelper( parentNode, gridBeingDesigned.DisplayLayout.Bands[0] );
				}
				else
				{
					UltraGridBand band;

					//	Just add a top level node per band
					foreach( Infragistics.Win.UltraWinGrid.UltraGridBand tempBand in this.gridBeingDesigned.DisplayLayout.Bands )
					{
						band		 = tempBand;
						this.AddBandRelatedNodesToTree( parentNode, band );
					}
				}
			}
			finally
			{
				this.treeView1.EventManager.AllEventsEnabled = true;
			}
		}


		/// <summary>
		/// Adds the band's nodes, then recurses depth first into each band whose ParentBand is this
		/// band. Children are found by scanning the whole band collection at every level.
		/// </summary>
		private void PopulateTreeWithBandsHelper( Infragistics.Win.UltraWinTree.UltraTreeNode parentNode, Infragistics.Win.UltraWinGrid.UltraGridBand band )
		{
			// This parses as false == (grid is UltraGrid). For any other UltraGridBase, only band
			// 0 is shown and its descendants are never visited.
			if ( false == this.gridBeingDesigned is UltraGrid && band.Index > 0 )
			{
				return;
			}

			Infragistics.Win.UltraWinTree.UltraTreeNode newParentNode	= this.AddBandRelatedNodesToTree( parentNode, band );

			foreach( Infragistics.Win.UltraWinGrid.UltraGridBand childBand in this.gridBeingDesigned.DisplayLayout.Bands )
			{
				if ( childBand.ParentBand == band )
				{
					this.PopulateTreeWithBandsHelper( newParentNode, childBand );
				}
			}
        }

        #endregion //Common

        #region Registry

		/// <summary>
		/// Writes the dialog's layout and options under DESIGNER_REG_KEY in HKEY_CURRENT_USER.
		/// CreateSubKey opens the key if it already exists. Integers are stored as DWORD values and
		/// booleans as "True"/"False" strings, so readers must parse them.
		/// </summary>
		private void SaveSettingsToRegistry()
		{
			Microsoft.Win32.RegistryKey key = null;

			try
			{
				key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(DESIGNER_REG_KEY);

				if (key != null)
				{
					key.SetValue("DialogX", this.Location.X);
					key.SetValue("DialogY", this.Location.Y);
					// The client size is stored, not the outer size, so a restore must set
					// ClientSize to get the same dialog.
					key.SetValue("DialogWidth", this.ClientSize.Width);
					key.SetValue("DialogHeight", this.ClientSize.Height);
					key.SetValue("SplitterMainPosition", this.splitterMain.SplitPosition);
					key.SetValue("SplitterPresetsPosition", this.splitterPresets.SplitPosition);
					key.SetValue("PresetsSelectedTab", this.tabPresets.SelectedTab.Index);

					//	Node expanded values
					if (this.nodeBasicSettings != null)
						key.SetValue("BasicSettingsNodeExpanded", this.nodeBasicSettings.Expanded);
					if (this.nodeDataSchema != null)
						key.SetValue("DataStructureNodeExpanded", this.nodeDataSchema.Expanded);
					if (this.nodePresets != null)
						key.SetValue("PresetsNodeExpanded", this.nodePresets.Expanded);
					if (this.nodeBandColumnSettings != null)
						key.SetValue("BandSettingsNodeExpanded", this.nodeBandColumnSettings.Expanded);
					if (this.nodeControlSettings != null)
						key.SetValue("ControlSettingsNodeExpanded", this.nodeControlSettings.Expanded);
					if (this.nodeInfragisticsDotCom != null)
						key.SetValue("InfragisticsDotComNodeExpanded", this.nodeInfragisticsDotCom.Expanded);

					key.SetValue("ShowQuickStartOnNewControlInstance", this.showQuickStartOnNewControlInstance);
					key.SetValue("ShowQuickStartPreviousStepWarning", this.showQuickStartPreviousStepWarning);
					key.SetValue("UseDialogTransitionEffects", this.useDialogTransitionEffects);
					key.SetValue("ShowStartButton", this.showStartButton);
					key.SetValue("LastSelectedTabPage", this.lastSelectedTabPage);
					key.SetValue("PromptWhenExitingDirtyPresetsPage", this.promptWhenExitingDirtyPresetsPage);

					if (this.ultraObjectPropertiesPage != null)
						key.SetValue("PropertyGridHelpVisible", this.ultraObjectPropertiesPage.PropertyGridHelpVisible);
					key.SetValue("DisplayNestedBands", this.displayNestedBands);
				}
			}
			finally
			{
				// The key is closed even if a SetValue throws. The exception itself is not caught
				// here.
				if (key != null)
					key.Close();
			}
		}

        #endregion //Registry

        #region Presets
		//	Select the last preset edited
		private void SelectNewPresetTabAfterEdit( PresetInfo lastPresetEdited )
		{
			// A null preset leaves the tab and the combo unchanged.
			if ( null == lastPresetEdited )
				return;

			// Paired with EndUpdate at the end. The only early return happens before this call.
			this.coPresets.BeginUpdate();

			//	Select the proper tabpage
			switch( lastPresetEdited.PresetType )
			{
				// If the preset's tab is not shown, only the tab selection changes here. If it is
				// already selected, the list is reloaded directly, since the selection does not
				// change.
				case PresetType.Appearance:
					if ( this.tabPresets.SelectedTab.Key != PRESET_TABPAGE_LOOK )
					{
						this.tabPresets.Tabs[PRESET_TABPAGE_LOOK].Selected = true;
					}
					else
					{
						this.LoadPresetsCombo( -1, true );
					}
					break;

				case PresetType.Behavior:
					if ( this.tabPresets.SelectedTab.Key != PRESET_TABPAGE_BEHAVIOR )
					{
						this.tabPresets.Tabs[PRESET_TABPAGE_BEHAVIOR].Selected = true;
					}
					else
					{
						this.LoadPresetsCombo( -1, true );
					}
					break;

				// A preset with no specific type belongs on the "all" tab.
				case PresetType.NoPreset:
					if ( this.tabPresets.SelectedTab.Key != PRESET_TABPAGE_ALL )
					{
						this.tabPresets.Tabs[PRESET_TABPAGE_ALL].Selected = true;
					}
					else
					{
						this.LoadPresetsCombo( -1, true );
					}
					break;
			}

			this.coPresets.RefreshList();

			// Needs an exact name match. With no match, index is -1 and the current selection is
			// kept.
			int	index = this.coPresets.FindStringExact( lastPresetEdited.Name  );

			if ( index > -1 )
				this.coPresets.SelectedIndex = index;

			this.coPresets.EndUpdate();
		}

        #endregion //Presets

        #region Other

        private void SetButtonsEnabledStatus()
        {
            bool	shouldBeEnabled = true;
            // This evaluates to IsDirty, so Apply is enabled only while there are unapplied
            // changes.
            this.cmdApply.Enabled = this.IsDirty == shouldBeEnabled;

        }

		private void SetPresetsButtonsEnabledStatus()
		{
			//	This is based on whether a preset is selected or not.

			//	Get the selected preset
			PresetInfo	preset = null;

			//	Make sure the delete button is not enabled if we have
			//	a read-only file loaded in.
			bool	isReadOnly = true;

			// isReadOnly starts true, so Delete stays disabled when nothing is selected or the
			// preset has no FileInfo.
			if ( null != this.coPresets.SelectedItem )
			{
				preset = this.coPresets.SelectedItem.DataValue as PresetInfo;

				if ( null != preset.FileInfo )
				{	
					//	Check attributes for read-only flag
					isReadOnly = ((preset.FileInfo.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
				}
			}


			// Apply needs only a selection. Edit also excludes the default preset. Delete
			// additionally needs the preset's file to be writable.
			this.cmdApplyPreset.Enabled	= null != preset;
			this.cmdEditPreset.Enabled	= null != preset && false == preset.IsDefaultPreset;
			this.cmdDeletePreset.Enabled = ( null != preset	&& false == preset.IsDefaultPreset	&& false == isReadOnly );
		}
        #endregion Other

    }
}
