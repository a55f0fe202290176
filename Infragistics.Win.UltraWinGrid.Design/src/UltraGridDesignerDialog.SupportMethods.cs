/*
 * Supports the grid designer dialog. It plays optional fade effects around tab changes and fills a
 * presets combo from standard and user-defined folders, giving each entry an icon index. It also
 * round-trips the preferences dialog, builds the navigation-tree nodes for a band, restores layout
 * and preferences from the current user's registry key, manages the designer transaction, names
 * data sources and initializes designer mode once. The useDialogTransitionEffects field gates both
 * fades, and TabFadeIn acts only while the faderForm field is set, so it follows TabFadeOut. A
 * transaction is opened with change notifications turned off, and Commit or Cancel turns them back
 * on before ending it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabControl.Design;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Microsoft.Win32;

namespace Infragistics.Win.UltraWinGrid.Design
{
	#region UltraGridDesignerDialog Class
	internal partial class UltraGridDesignerDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Fades the overlay from opaque to transparent over the tab control's screen rectangle,
		/// revealing the tab beneath. Then it closes, disposes and clears the fader, so a second
		/// call does nothing until the field is set again.
		/// </summary>
		internal void TabFadeIn(UltraTabControl tabControl)
		{
			if (false == this.useDialogTransitionEffects)
				return;

			if (null != this.faderForm)
			{
				// Repaints the tab now so its new contents are already drawn under the overlay
				// before it fades away.
				tabControl.Refresh();

				this.FaderForm.Show();
				this.FaderForm.DoFade(FaderForm.FadeType.OpaqueToTransparent,
					FaderForm.FadeSpeed.Fast,
					tabControl.PointToScreen(new Point(0, 0)),
					tabControl.Size);

				// The fader is released only after the fade, because DoFade drew over the tab
				// control's area.
				this.FaderForm.Close();
				this.FaderForm.Dispose();
				this.faderForm = null;
			}
		}

		/// <summary>
		/// Shows the overlay and fades it from transparent to opaque over the tab control, covering
		/// it. The fader is left open here, and TabFadeIn later closes it.
		/// </summary>
		internal void TabFadeOut(UltraTabControl tabControl)
		{
			if (false == this.useDialogTransitionEffects)
				return;

			this.FaderForm.Show();
			this.FaderForm.DoFade(FaderForm.FadeType.TransparentToOpaque,
				FaderForm.FadeSpeed.Fast,
				tabControl.PointToScreen(new Point(0, 0)),
				tabControl.Size);
		}

		#region Internal Support Methods

		/// <summary>
		/// The "all" tab and any unrecognized key both map to PresetType.Unknown.
		/// </summary>
		internal Infragistics.Win.PresetType GetPresetTypeBasedOnSelectedPresetTab(Infragistics.Win.UltraWinTabControl.UltraTabControl tabControl)
		{
			switch (tabControl.SelectedTab.Key)
			{
				case PRESET_TABPAGE_LOOK:
					return PresetType.Visual;
				case PRESET_TABPAGE_BEHAVIOR:
					return PresetType.Layout;
				case PRESET_TABPAGE_ALL:
					return PresetType.Unknown;
				default:
					return PresetType.Unknown;
			}
		}

		/// <summary>
		/// Makes three passes. Pass 0 asks for presets in the standard location only, pass 1
		/// repeats the query with that restriction off, and pass 2 reads the user-defined folders
		/// listed under the designer registry key. Each entry's image is a base index by type
		/// (Layout 0, Visual 1, Unknown 2) plus an offset: 6 for the standard folder, 3 for a
		/// read-only file, 0 otherwise. For example, a read-only Visual preset outside the standard
		/// folder gets 1 + 3 = 4.
		/// </summary>
		internal void LoadPresetsCombo(Infragistics.Win.UltraWinEditors.UltraComboEditor presetsCombo, PresetType presetType, bool includeDefaultPresetEntry)
		{
			// This method will populate the specified combo editor with whatever presets files
			// are found.  will look at designer registry settings, standard ultra location etc.
			//

			// For consistency reasons, we need to clear the items first
			presetsCombo.Items.Clear();

			// Grab the grid being designed and cast it as a presets interface for later use
			//
			ISupportPresets gridWithPresetsToLoad = this.gridBeingDesigned as ISupportPresets;

			// FIRST GRAB THE PRESET FILES YOU CAN EXPECT TO FIND AMONG THE STANDARD LOCATIONS
			ArrayList alPresets = new ArrayList(0);
			// Holds repainting while the three passes add items, until EndUpdate at the end.
			presetsCombo.BeginUpdate();
			// Now add all the users presets
			for (int i = 0; i < 3; i++)
			{
				switch (i)
				{
					case 0:
					case 1:
					{
						// Pass 0 passes true and pass 1 passes false.
						bool stdLocationOnly = (i == 0);
						alPresets = this.PresetsManager.GetPresetsFiles(gridWithPresetsToLoad.GetPresetTargetTypeName(), presetType,
							PresetsPlatform.Win, stdLocationOnly);
						break;
					}
					case 2:
					{
						// Pass 2 passes a folder list instead of the standard-location flag, and
						// the folders come from the registry subkey named here.
						alPresets = this.PresetsManager.GetPresetsFiles(
							gridWithPresetsToLoad.GetPresetTargetTypeName(),
							presetType, this.PresetsManager.GetUserDefinedPresetsFolders(
							DESIGNER_REG_KEY+"\\"+ USERDEFINED_PRESETSFOLDERS_REG_KEY,
							true, true, false));
						break;
					}
				}

				// Get the names from the presets found and load them into the combo
				//
				if (null != alPresets && 1 <= alPresets.Count)
				{
					foreach (PresetInfo presetInfo in alPresets)
					{
						// The PresetInfo object becomes the item's data value, and its Name
						// becomes the display text.
						ValueListItem valueListItem= presetsCombo.Items.Add(presetInfo, presetInfo.Name);
						int increment = 0;
						// The standard-folder test is checked first, so a read-only file in the
						// standard folder still gets offset 6, not 3.
						if (this.PresetsManager.IsPresetInStandardFolder(presetInfo, PresetsPlatform.Win,
							gridWithPresetsToLoad.GetPresetTargetTypeName()))
						{
							increment = 6;
						}
						else if ((FileAttributes.ReadOnly & presetInfo.FileInfo.Attributes) == FileAttributes.ReadOnly)
						{
							increment = 3;
						}
						else
						{
							increment = 0;
						}

						// A Layout preset in the standard folder gets 0 + 6 = 6, and a read-only
						// Unknown preset gets 2 + 3 = 5. A type outside these three cases gets no
						// image.
						switch (presetInfo.PresetType)
						{
							case Infragistics.Win.PresetType.Layout:
								valueListItem.Appearance.Image = increment;
								break;
							case Infragistics.Win.PresetType.Visual:
								valueListItem.Appearance.Image = 1 + increment;
								break;
							case Infragistics.Win.PresetType.Unknown:
								valueListItem.Appearance.Image = 2 + increment;
								break;
						}
					}
				}
			}
			// Sort the presets combobox.
			//
			presetsCombo.SortStyle = ValueListSortStyle.Ascending;
			// Sorting is on only for this refresh. Setting it back to None keeps the order fixed,
			// so the default entry inserted next at index 0 stays at the top instead of being
			// sorted among the others.
			presetsCombo.RefreshList();
			presetsCombo.SortStyle = ValueListSortStyle.None;

			// WE OFFER A "NONE" ENTRY WHEN includeDefaultPresetEntry IS SET.
			//
			if (includeDefaultPresetEntry)
			{
				// The default entry uses images 3, 4 and 5 for Layout, Visual and Unknown. These
				// are the same indices that read-only files of those types receive.
				PresetInfo presetInfo = PresetInfo.GetDefault(presetType);
				ValueListItem valueListItem = presetsCombo.Items.Insert(0, presetInfo, presetInfo.Name);
				switch (presetType)
				{
					case Infragistics.Win.PresetType.Layout:
						valueListItem.Appearance.Image = 3;
						break;
					case Infragistics.Win.PresetType.Visual:
						valueListItem.Appearance.Image = 4;
						break;
					case Infragistics.Win.PresetType.Unknown:
						valueListItem.Appearance.Image = 5;
						break;
				}
			}

			presetsCombo.EndUpdate();
		}

		internal void MakeDirty()
		{
			this.IsDirty = true;
		}

		#endregion // Internal Support Methods

		#region Other Methods

		// Shows the designer preferences dialog
		internal void ShowPreferencesDialog( )
		{
			// Copies six preference fields into the dialog and copies them back only on OK. Any
			// other result leaves every field unchanged.
			PreferencesDialog preferencesDialog = new PreferencesDialog( );
			preferencesDialog.UseDialogTransitionEffects = this.useDialogTransitionEffects;
			preferencesDialog.ShowQuickStartOnNewControlInstance = this.showQuickStartOnNewControlInstance;
			preferencesDialog.ShowQuickStartPreviousStepWarning = this.showQuickStartPreviousStepWarning;
			preferencesDialog.ShowStartButton = this.showStartButton;
			preferencesDialog.PromptWhenExitingDirtyPresetsPage = this.promptWhenExitingDirtyPresetsPage;
			preferencesDialog.DisplayNestedBands = this.displayNestedBands;


			DialogResult dr = preferencesDialog.ShowDialog( this );
			if ( dr == DialogResult.OK )
			{
				this.useDialogTransitionEffects = preferencesDialog.UseDialogTransitionEffects;
				this.showQuickStartOnNewControlInstance = preferencesDialog.ShowQuickStartOnNewControlInstance;
				this.showQuickStartPreviousStepWarning = preferencesDialog.ShowQuickStartPreviousStepWarning;
				this.showStartButton = preferencesDialog.ShowStartButton;
				this.promptWhenExitingDirtyPresetsPage = preferencesDialog.PromptWhenExitingDirtyPresetsPage;
				// The band nodes are rebuilt only when the nested-bands setting actually changed,
				// since the other preferences do not affect the tree.
				if ( this.displayNestedBands != preferencesDialog.DisplayNestedBands )
				{
					this.displayNestedBands = preferencesDialog.DisplayNestedBands;
					UltraTreeNode selectedNode;
					// A selection under the band settings node is replaced by that node itself,
					// since PopulateTreeWithBands is rerun on it. A selection elsewhere is kept,
					// and with no selection the band settings node is used.
					if ( this.treeView1.SelectedNodes.Count > 0 &&
						this.nodeBandColumnSettings.IsAncestorOf( this.treeView1.SelectedNodes[0] ) )
					{
						selectedNode = this.nodeBandColumnSettings;
					}
					else if ( this.treeView1.SelectedNodes.Count > 0 )
					{
						selectedNode = this.treeView1.SelectedNodes[0];
					}
					else
					{
						selectedNode = this.nodeBandColumnSettings;
					}

					this.PopulateTreeWithBands(this.nodeBandColumnSettings, true);
					// Reselects the chosen node after the repopulation.
					selectedNode.Selected = true;
				}
			}
		}

		#endregion // Other Methods

		#region Event Handlers

		/// <summary>
		/// Any property change on the grid marks the dialog dirty, the same as MakeDirty.
		/// </summary>
		private void OnGridPropertyChanged( object sender, Infragistics.Win.PropertyChangedEventArgs e)
		{
			this.IsDirty = true;
		}

		#endregion // Event Handlers	
	
		#region Non-Public Methods

		/// <summary>
		/// When the designed control is not an UltraGrid, only band 0 gets nodes and later bands
		/// return null. Otherwise it adds a bold band node (image 1, 8 pixels of spacing before it)
		/// to parentNode. Under the band go a Columns node and a Column Arrangement Overview node,
		/// and the Column Arrangement Designer node is nested under the overview. It returns the
		/// band node.
		/// </summary>
		private UltraTreeNode AddBandRelatedNodesToTree( UltraTreeNode parentNode, UltraGridBand band )
		{
			if (!(this.gridBeingDesigned is UltraGrid) && band.Index > 0)
				return null;

			// create node representing the band
			//
			UltraTreeNode bandNode = new UltraTreeNode( null, Utility.FormatBandDisplayName( band ) );
			bandNode.Override.NodeAppearance.Image = 1;				// band icon
			bandNode.Override.SelectedNodeAppearance.Image = 1;		// band icon
			bandNode.Override.NodeSpacingBefore = 8;
			bandNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;
			// The tag pairs the node type with the band object the node stands for.
			bandNode.Tag = new NodeInfo( NodeType.Band, band );

			// add it to the tree
			//
			parentNode.Nodes.Add( bandNode );

			// add a pseudo-node that represents the columns (this facilitate nav tree drag/drop)
			//
			UltraTreeNode columnsNode = new UltraTreeNode();
			columnsNode.Text = SR.GetString( "UltraGridDesignerNavTreeNodeColumns" );
			columnsNode.Override.NodeAppearance.Image = 3;				// column icon
			columnsNode.Override.SelectedNodeAppearance.Image = 3;		// column icon
			// This tag holds the band's column collection rather than the band.
			columnsNode.Tag = new NodeInfo( NodeType.Columns, band.Columns );
			bandNode.Nodes.Add( columnsNode );

			// Column Arrangement Overview
			UltraTreeNode overviewNode = new UltraTreeNode();
			overviewNode.Text = SR.GetString( "UltraGridDesignerNavTreeNodeColumnArrangementOverview" );
			// Same image for both selected and unselected states.
			overviewNode.Override.NodeAppearance.Image = 3;				// column icon
			overviewNode.Override.SelectedNodeAppearance.Image = 3;		// column icon
			overviewNode.Tag = new NodeInfo( NodeType.ColumnArrangementOverview, band );
			bandNode.Nodes.Add( overviewNode );

			// add a pseudo-node that represents the column arrangement designer. If we don't add
			// this artificial node, drag and drop won't function correctly.
			UltraTreeNode designerNode = new UltraTreeNode( string.Empty,
				SR.GetString( "UltraGridDesignerNavTreeNodeColumnArrangementDesigner" ) );
			designerNode.Override.NodeAppearance.Image = 3;				// column icon
			designerNode.Override.SelectedNodeAppearance.Image = 3;		// column icon
			designerNode.Tag = new NodeInfo( NodeType.ColumnArrangementDesigner, band );
			// This node is a child of the overview node, not of the band node.
			overviewNode.Nodes.Add( designerNode );

			return bandNode;
		}

		/// <summary>
		/// Opens HKCU DESIGNER_REG_KEY, creating it if absent. Each value is read with the current
		/// setting as its default, so a missing entry leaves that setting unchanged. There is no
		/// catch, so a value that cannot be converted throws out of the method, but the finally
		/// block still closes the key.
		/// </summary>
		private void ApplySettingsFromRegistry()
		{
			Microsoft.Win32.RegistryKey designerKey = null;

			try
			{
				// Create/open our designer key
				//

				designerKey = Registry.CurrentUser.CreateSubKey(DESIGNER_REG_KEY);

				if (null != designerKey)
				{
					// Read the size and location values, set defaults if they don't exist
					//
					int nNewDlgLeft = Convert.ToInt32(designerKey.GetValue("DialogX", this.Left));
					int nNewDlgTop = Convert.ToInt32(designerKey.GetValue("DialogY", this.Top));
					Point pt = new Point(nNewDlgLeft, nNewDlgTop);
					// Screen.FromPoint still returns a screen for a point outside every display.
					// The Contains check is what sends such a saved position back to (0,0).
					Screen scr = Screen.FromPoint(pt);
					if (scr.Bounds.Contains(pt))
						this.Location = pt;
					else
						this.Location = new Point(0, 0);

					int nNewDlgWidth = Convert.ToInt32(designerKey.GetValue("DialogWidth", this.Width));
					int nNewDlgHeight = Convert.ToInt32(designerKey.GetValue("DialogHeight", this.Height));
					this.ClientSize = new Size(nNewDlgWidth, nNewDlgHeight);

					// nNewDlgLeft is reused here for the splitter positions and then for the tab
					// index.
					nNewDlgLeft = Convert.ToInt32(designerKey.GetValue("SplitterMainPosition", this.splitterMain.SplitPosition));
					this.splitterMain.SplitPosition = nNewDlgLeft;

					nNewDlgLeft = Convert.ToInt32(designerKey.GetValue("SplitterPresetsPosition", this.splitterPresets.SplitPosition));
					this.splitterPresets.SplitPosition = nNewDlgLeft;

					nNewDlgLeft = Convert.ToInt32(designerKey.GetValue("PresetsSelectedTab", this.tabPresets.SelectedTab.Index));
					// The stored index is applied only if it lies in 0..Count-1. For example, a
					// stored 5 with three tabs keeps the current tab.
					if (nNewDlgLeft < this.tabPresets.Tabs.Count && nNewDlgLeft > -1)
						this.tabPresets.SelectedTab = this.tabPresets.Tabs[nNewDlgLeft];

					// Preserve Tree expansion state
					// handle the "Basic Settings" expansion state
					this.registrySettingBasicSettingsNodeExpanded = Convert.ToBoolean(designerKey.GetValue("BasicSettingsNodeExpanded",   this.registrySettingBasicSettingsNodeExpanded));

					// handle the "Data Schema" expansion state
					this.registrySettingDataStructureNodeExpanded = Convert.ToBoolean(designerKey.GetValue("DataStructureNodeExpanded",  this.registrySettingDataStructureNodeExpanded));

					// handle the "Preset Settings" expansion state
					this.registrySettingPresetsNodeExpanded = Convert.ToBoolean(designerKey.GetValue("PresetsNodeExpanded",  this.registrySettingPresetsNodeExpanded));
                    
					// handle the "Band & Column Settings" expansion state
					this.registrySettingBandSettingsNodeExpanded = Convert.ToBoolean(designerKey.GetValue("BandSettingsNodeExpanded",  this.registrySettingBandSettingsNodeExpanded));

					// handle the "Control Settings" expansion state
					this.registrySettingControlSettingsNodeExpanded = Convert.ToBoolean(designerKey.GetValue("ControlSettingsNodeExpanded",  this.registrySettingControlSettingsNodeExpanded));

					// handle the "Infragistics.com" expansion state
					this.registrySettingInfragisticsDotComNodeExpanded = Convert.ToBoolean(designerKey.GetValue("InfragisticsDotComNodeExpanded",  this.registrySettingInfragisticsDotComNodeExpanded));
					
					// Read "Quick Start" usability settings from registry
					this.showQuickStartOnNewControlInstance = Convert.ToBoolean(designerKey.GetValue("ShowQuickStartOnNewControlInstance", this.showQuickStartOnNewControlInstance));
					this.showQuickStartPreviousStepWarning = Convert.ToBoolean(designerKey.GetValue("ShowQuickStartPreviousStepWarning", this.showQuickStartPreviousStepWarning));

                    this.useDialogTransitionEffects = Convert.ToBoolean(designerKey.GetValue("UseDialogTransitionEffects", this.useDialogTransitionEffects));
                    this.showStartButton = Convert.ToBoolean(designerKey.GetValue("ShowStartButton", this.showStartButton));

					// Only 0 or 1 is accepted, and any other stored number resets the option set
					// to index 0.
					int selectedIndex = Convert.ToInt32(designerKey.GetValue("PresetsMode", this.opPresetMode.CheckedIndex));
					if ((selectedIndex == 0 || selectedIndex == 1))
						this.opPresetMode.CheckedIndex = selectedIndex;
					else
						this.opPresetMode.CheckedIndex = 0;

					this.promptWhenExitingDirtyPresetsPage = Convert.ToBoolean(designerKey.GetValue("PromptWhenExitingDirtyPresetsPage", this.promptWhenExitingDirtyPresetsPage ));

					this.propertyGridHelpVisible = Convert.ToBoolean(designerKey.GetValue("PropertyGridHelpVisible", this.propertyGridHelpVisible));
					// The help setting is pushed to the properties page only if that page already
					// exists.
					if (null != this.ultraObjectPropertiesPage)
						this.ultraObjectPropertiesPage.PropertyGridHelpVisible = this.propertyGridHelpVisible;

					this.displayNestedBands = Convert.ToBoolean(designerKey.GetValue("DisplayNestedBands", this.displayNestedBands ));
				}
			}
			finally
			{
				if (null != designerKey)
					designerKey.Close();
			}
		}

		private void AdjustSizeOfPresetsControls()
		{
			// `a == b == false` parses as `(a == b) == false`, so each width is set only when it
			// differs from the description box width.
			if (this.cmdApplyPreset.Width == this.txtPresetDescription.Width == false )
				this.cmdApplyPreset.Width = this.txtPresetDescription.Width;

			if (this.coPresets.Width == this.txtPresetDescription.Width == false )
				this.coPresets.Width = this.txtPresetDescription.Width;
		}

		/// <summary>
		/// If the host is present, opens a named transaction, clears IsDirty, reports the grid as
		/// changing and changed, and then disables the designer's own change notifications. Any
		/// exception is swallowed, which can leave designerTransaction null, and then Commit and
		/// Cancel skip the transaction step.
		/// </summary>
		private void CreateDesignerTransaction()
		{
			try
			{
				IDesignerHost  designerHost = this.ultraGridDesigner.InternalGetService(typeof(IDesignerHost)) as IDesignerHost;
				if(designerHost != null) // can be null when in Modal-Mode
				{
					this.designerTransaction = designerHost.CreateTransaction(SR.GetString("Transaction_UltraGridDesigner"));
                    IsDirty = false;

                    // We should call OnComponentChanging and OnComponentChanged event handlers
                    // to get the graphical designer manipulate the serialization destination stream
                    // before and after we do our job
                    IComponentChangeService changeService  = this.ultraGridDesigner.InternalGetService(typeof(IComponentChangeService)) as IComponentChangeService;
                    if (changeService != null)
                    {
                        // Passing a null member and null values reports the grid as changed as a
                        // whole rather than a single property.
                        changeService.OnComponentChanging(this.gridBeingDesigned, null);
                        changeService.OnComponentChanged(this.gridBeingDesigned, null, null, null);
                    }

					// Notifications are turned off only once the transaction exists, and Commit
					// and Cancel turn them back on first.
					this.ultraGridDesigner.InternalDesignerChangeNotificationsDisabled = true;
				}                
			}
			catch
			{
				// ignore the errors
			}
		}

		/// <summary>
		/// IsDirty is cleared only if Commit does not throw, but the field is nulled either way.
		/// With createNewTransaction true, later edits are recorded in a fresh transaction.
		/// </summary>
		private void CommitDesignerTransaction(bool createNewTransaction)
		{
            this.ultraGridDesigner.InternalDesignerChangeNotificationsDisabled = false;

            if(this.designerTransaction != null)
            {
                try 
                {
                    this.designerTransaction.Commit();
                    IsDirty = false;
                }
                catch
                {
                    // ignore the errors.
                }
                finally
                {
                    this.designerTransaction = null;
                }
            }

            if (createNewTransaction)
                this.CreateDesignerTransaction();
		}

		/// <summary>
		/// Unlike Commit, this leaves IsDirty as it was. Cancel rolls back the changes recorded in
		/// the transaction.
		/// </summary>
		private void CancelDesignerTransaction(bool createNewTransaction)
		{
            this.ultraGridDesigner.InternalDesignerChangeNotificationsDisabled = false;

            if(this.designerTransaction != null)
            {
                try 
                {
                    this.designerTransaction.Cancel();
                }
                catch
                {
                    // ignore the errors.
                }
                finally
                {
                    this.designerTransaction = null;
                }
            }

            if (createNewTransaction)
                this.CreateDesignerTransaction();
		}

		/// <summary>
		/// A null data source gives the localized empty literal. A sited UltraDataSource, Component
		/// or Control with a non-empty site name gives that name, while an unsited or unnamed one
		/// keeps the placeholder. Any other object gives its runtime type name, for example
		/// "List`1" for a List&lt;int&gt;.
		/// </summary>
		private string GetDataSourceName( object dataSource )
		{
			string name = "?????";

			if (null == dataSource)
			{
				name = SR.GetString("UltraGridDesignerEmptyDataSourceLiteral");
			}
			else if ( dataSource is UltraDataSource )
			{
				UltraDataSource ds = dataSource as UltraDataSource;
                if (ds != null && ds.Site != null && ds.Site.Name.Length > 0)
                    name = ds.Site.Name;
			}
			else if ( dataSource is Component )
			{
				Component component = dataSource as Component;
				if (component != null && component.Site != null && component.Site.Name.Length > 0)
				{
					name = component.Site.Name;
				}
			}
			else if ( dataSource is Control )
			{
				Control control = dataSource as Control;
				if (control != null && control.Site != null && control.Site.Name.Length > 0)
				{
					name = control.Site.Name;
				}
			}
			else
			{
				name = dataSource.GetType().Name;
			}

			return name;
		}

        /// <summary>
        /// Runs once, guarded by modeDesignerInitialized. If the grid had no structure when the
        /// designer started, it selects and expands Basic Settings. Otherwise it restores the page
        /// recorded in the registry as LastSelectedTabPage and falls back to the current field
        /// value.
        /// </summary>
        private void InitializeDesignerMode()
        {
            if (this.modeDesignerInitialized)
                return ;

            // populate the tree
            PopulateTree();

			// Select proper tree nodes.
			//
			if (false == this.gridHadStructureWhenDesignerStarted)
			{
				this.nodeBasicSettings.Selected = true;
				this.nodeBasicSettings.Expanded = true;
			}
			else
			{
				Microsoft.Win32.RegistryKey designerKey = null;

				try
				{
					// Create/open our designer key
					//

					designerKey = Registry.CurrentUser.CreateSubKey( DESIGNER_REG_KEY );

					if (null != designerKey)
					{
						// Reads the stored code, keeping the current field value as the default
						// when no value is stored.
						this.lastSelectedTabPage = Convert.ToString(designerKey.GetValue("LastSelectedTabPage", this.lastSelectedTabPage));
					}
				}
				finally
				{
					if (null != designerKey)
						designerKey.Close();
				}

				// A code that matches none of these cases selects no node.
				switch ( this.lastSelectedTabPage )
				{
					case "A": // Basic settings tab
						this.nodeBasicSettings.BringIntoView(true);
						this.nodeBasicSettings.Selected = true;
						this.nodeBasicSettings.Expanded = true;
						break;
					case "N": // Feature picker tab
						this.nodeFeaturePicker.BringIntoView(true);
						this.nodeFeaturePicker.Selected = true;
						this.nodeFeaturePicker.Expanded = true;
						break;
					case "H": // Manage presets tab
						this.nodeManagePresets.BringIntoView(true);
						this.nodeManagePresets.Selected = true;
						this.nodeManagePresets.Expanded = true;
						break;
					case "K":  // Presets tab
						this.nodePresets.BringIntoView(true);
						this.nodePresets.Selected = true;
						this.nodePresets.Expanded = true;
						break;
					case "D": // Data Schema tab
						this.nodeDataSchema.BringIntoView(true);
						this.nodeDataSchema.Selected = true;
						this.nodeDataSchema.Expanded = true;
						break;
					case "O": // Appearance Browser tab
						this.nodeAppearanceBrowser.BringIntoView(true);
						this.nodeAppearanceBrowser.Selected = true;
						this.nodeAppearanceBrowser.Expanded = true;
						break;

					// All of these codes map to the band and column settings node rather than to a
					// node of their own.
					case "E":
					case "B":
					case "C":
					case "F":
					case "I":
					case "J": // Band, column, group and column arrangement nodes
						this.nodeBandColumnSettings.BringIntoView(true);
						this.nodeBandColumnSettings.Selected = true;
						this.nodeBandColumnSettings.Expanded = true;
						break;
					case "G": // Grid node
						this.nodeControlSettings.BringIntoView(true);
						this.nodeControlSettings.Selected = true;
						this.nodeControlSettings.Expanded = true;
						break;
					case "L": // Layouts
						this.nodeManageLayouts.BringIntoView(true);
						this.nodeManageLayouts.Selected = true;
						this.nodeManageLayouts.Expanded = true;
						break;
					case "M": // Infragistics.Com node
						this.nodeInfragisticsDotCom.BringIntoView(true);
						this.nodeInfragisticsDotCom.Selected = true;
						this.nodeInfragisticsDotCom.Expanded = true;
						break;
				}
			}

			// Hide the property grid's commands and show its help
			//
			this.propertyGrid1.CommandsVisibleIfAvailable = false;
			this.propertyGrid1.HelpVisible = true;
        
            // The flag is set last, so an exception earlier in the method lets the next call run
            // initialization again.
            this.modeDesignerInitialized = true;
        } //InitializeDesignerMode
		#endregion
	} // end of class UltraGridDesignerDialog
	#endregion //UltraGridDesignerDialog Class
}
