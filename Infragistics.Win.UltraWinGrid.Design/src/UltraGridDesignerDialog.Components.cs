// Written for this build: the designer dialog's InitializeComponent, which the first commit calls and does
// not hold. It creates the dialog's controls, places them on the pages of the mode tab control (designer
// and quick start) and of the designer's page tab control (keys A to O, chosen from the navigation tree),
// and wires the handlers the dialog's files hold. The page texts are set by InitializeDialogStrings.
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;

namespace Infragistics.Win.UltraWinGrid.Design
{
	internal partial class UltraGridDesignerDialog
	{
		/// <summary>
		/// BeginInit on the three tab controls and SuspendLayout bracket all the construction, so
		/// layout runs once at the end. The EndInit calls come in reverse order of the BeginInit
		/// calls. In each AddRange the filling control is listed first, so the docked neighbours
		/// listed after it are laid out before it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblTitle = new Infragistics.Win.UltraLabelEx();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.cmdOK = new Infragistics.Win.Misc.UltraButton();
			this.cmdApply = new Infragistics.Win.Misc.UltraButton();
			this.cmdCancel = new Infragistics.Win.Misc.UltraButton();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.pnlNavigation = new System.Windows.Forms.Panel();
			this.treeView1 = new Infragistics.Win.UltraWinTree.UltraTree();
			this.pnlFrames = new System.Windows.Forms.Panel();
			this.tabMainDesigner = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.pnlBasicSettings = new System.Windows.Forms.Panel();
			this.pictureBox7 = new System.Windows.Forms.PictureBox();
			this.cmdDataSchema = new Infragistics.Win.Misc.UltraButton();
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl4 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl6 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.pnlBandColumnSettingsOK = new System.Windows.Forms.Panel();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pnlBandColumnSettingsNG = new System.Windows.Forms.Panel();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.ultraTabPageControl7 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl8 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl9 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl10 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.propertyGrid1 = new Infragistics.Shared.UltraPropPagePropertyGrid();
			this.pictureBox8 = new System.Windows.Forms.PictureBox();
			this.cmdDataSchema2 = new Infragistics.Win.Misc.UltraButton();
			this.pictureBox9 = new System.Windows.Forms.PictureBox();
			this.label39 = new System.Windows.Forms.Label();
			this.label43 = new System.Windows.Forms.Label();
			this.label48 = new System.Windows.Forms.Label();
			this.ultraTabPageControl11 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.cmdDesignColumnArrangement = new Infragistics.Win.Misc.UltraButton();
			this.pictureBox10 = new System.Windows.Forms.PictureBox();
			this.label37 = new System.Windows.Forms.Label();
			this.label49 = new System.Windows.Forms.Label();
			this.pictureBox14 = new System.Windows.Forms.PictureBox();
			this.pictureBox6 = new System.Windows.Forms.PictureBox();
			this.pictureBox11 = new System.Windows.Forms.PictureBox();
			this.pictureBox12 = new System.Windows.Forms.PictureBox();
			this.pictureBox16 = new System.Windows.Forms.PictureBox();
			this.pictureBox17 = new System.Windows.Forms.PictureBox();
			this.pictureBox18 = new System.Windows.Forms.PictureBox();
			this.pictureBox19 = new System.Windows.Forms.PictureBox();
			this.pictureBox21 = new System.Windows.Forms.PictureBox();
			this.lblColumnArrangementOverviewTitle = new Infragistics.Win.UltraLabelEx();
			this.lblBasicSettingsTitle = new Infragistics.Win.UltraLabelEx();
			this.lblDataSchemaTitle = new Infragistics.Win.UltraLabelEx();
			this.lblBandAndColumnSettingsOverviewTitle = new Infragistics.Win.UltraLabelEx();
			this.pnlPropertyGrid = new System.Windows.Forms.Panel();
			this.lblPropertyGridTitle = new Infragistics.Win.UltraLabelEx();
			this.cmdEditSchema = new Infragistics.Win.Misc.UltraButton();
			this.cmdBindToDataSource = new Infragistics.Win.Misc.UltraButton();
			this.label21 = new System.Windows.Forms.Label();
			this.pictureBox29 = new System.Windows.Forms.PictureBox();
			this.pictureBox30 = new System.Windows.Forms.PictureBox();
			this.ultraTabPageControl14 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.pnlPresets = new System.Windows.Forms.Panel();
			this.pictureBox32 = new System.Windows.Forms.PictureBox();
			this.pictureBox34 = new System.Windows.Forms.PictureBox();
			this.cmdPresets = new Infragistics.Win.Misc.UltraButton();
			this.ultraTabPageControl15 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.opColumnArrangementMode = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.gridPresetPreview = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl16 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl17 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl18 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.tabPresets = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.txtPresetDescription = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.coPresets = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.cmdApplyPreset = new Infragistics.Win.Misc.UltraButton();
			this.imageListPresets = new System.Windows.Forms.ImageList(this.components);
			this.lblPresetPreviewTitle = new Infragistics.Win.UltraLabelEx();
			this.cmdManagePresets = new Infragistics.Win.Misc.UltraButton();
			this.pnlLayoutsMain = new System.Windows.Forms.Panel();
			this.pictureBox15 = new System.Windows.Forms.PictureBox();
			this.pnlLayoutsTop = new System.Windows.Forms.Panel();
			this.ultraTabPageControl5 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.lblPresetsTitle = new Infragistics.Win.UltraLabelEx();
			this.lblManageControlLayoutsTitle = new Infragistics.Win.UltraLabelEx();
			this.lblManagePresetsTitle = new Infragistics.Win.UltraLabelEx();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.pnlPresetPreview = new System.Windows.Forms.Panel();
			this.pnlPresetLeft = new System.Windows.Forms.Panel();
			this.pnlControlSettingsTop = new System.Windows.Forms.Panel();
			this.pictureBox13 = new System.Windows.Forms.PictureBox();
			this.pictureBox31 = new System.Windows.Forms.PictureBox();
			this.pnlControlSettingsMain = new System.Windows.Forms.Panel();
			this.splitterMain = new System.Windows.Forms.Splitter();
			this.splitterPresets = new System.Windows.Forms.Splitter();
			this.tabMain = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage3 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.ultraTabPageControl19 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraTabPageControl20 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.pnlDesignerNavButtons = new System.Windows.Forms.Panel();
			this.cmdPreferences = new Infragistics.Win.Misc.UltraButton();
			this.opPresetMode = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
			this.imageListPresets2 = new System.Windows.Forms.ImageList(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmdNewPreset = new Infragistics.Win.Misc.UltraButton();
			this.cmdDeletePreset = new Infragistics.Win.Misc.UltraButton();
			this.cmdPresetsMoreOptions = new Infragistics.Win.Misc.UltraButton();
			this.cmdEditPreset = new Infragistics.Win.Misc.UltraButton();
			this.lblCurrentSchema = new System.Windows.Forms.Label();
			this.lblEditSchemaNote = new System.Windows.Forms.Label();
			this.lblBindToDataSourceNote = new System.Windows.Forms.Label();
			this.ultraTabPageControl12 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraLabelEx2 = new Infragistics.Win.UltraLabelEx();
			this.pnlFeaturePicker = new System.Windows.Forms.Panel();
			this.ultraTabPageControl13 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.ultraLabelEx3 = new Infragistics.Win.UltraLabelEx();
			this.pnlAppearanceBrowser = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.cmdFeaturePicker = new Infragistics.Win.Misc.UltraButton();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label11 = new System.Windows.Forms.Label();
			this.pictureBox20 = new System.Windows.Forms.PictureBox();
			this.pictureBox22 = new System.Windows.Forms.PictureBox();
			this.cmdAppearanceBrowser = new Infragistics.Win.Misc.UltraButton();
			this.cmdOpenInBrowser = new Infragistics.Win.Misc.UltraButton();
			this.pictureBox23 = new System.Windows.Forms.PictureBox();
			this.pictureBox24 = new System.Windows.Forms.PictureBox();
			this.lblBeforeApplyPreset = new Infragistics.Win.Misc.UltraLabel();
			this.lblBasicSettings1 = new System.Windows.Forms.Label();
			this.lblBasicSettingsHeading4 = new System.Windows.Forms.Label();
			this.lblBasicSettingsHeading1 = new System.Windows.Forms.Label();
			this.lblBasicSettingsHeading2 = new System.Windows.Forms.Label();
			this.lblBasicSettingsHeading1_1 = new System.Windows.Forms.Label();
			this.lblBasicSettingsHeading1_2 = new System.Windows.Forms.Label();
			this.lblBasicSettingsHeading2_1 = new System.Windows.Forms.Label();
			this.lblBasicSettingsHeading2_2 = new System.Windows.Forms.Label();
			this.lblBasicSettingsHeading3_2 = new System.Windows.Forms.Label();
			this.lblBasicSettingsHeading3 = new System.Windows.Forms.Label();
			this.lblBasicSettingsHeading3_1 = new System.Windows.Forms.Label();
			this.lblBasicSettingsHeading4_1 = new System.Windows.Forms.Label();
			this.lblBasicSettingsHeading4_2 = new System.Windows.Forms.Label();
			this.lblColumnArrangementHeading3_1 = new System.Windows.Forms.Label();
			this.lblColumnArrangementHeading3 = new System.Windows.Forms.Label();
			this.lblColumnArrangementHeading2 = new System.Windows.Forms.Label();
			this.lblColumnArrangementHeading1 = new System.Windows.Forms.Label();
			this.lblColumnArrangementOverview1 = new System.Windows.Forms.Label();
			this.lblColumnArrangementHeading1_1 = new System.Windows.Forms.Label();
			this.lblColumnArrangementHeading1_2 = new System.Windows.Forms.Label();
			this.lblColumnArrangementHeading2_1 = new System.Windows.Forms.Label();
			this.lblDataSchema1 = new System.Windows.Forms.Label();
			this.lblDataSchemaHeading1 = new System.Windows.Forms.Label();
			this.lblDataSchemaHeading1_3 = new System.Windows.Forms.Label();
			this.lblDataSchemaHeading1_1 = new System.Windows.Forms.Label();
			this.lblDataSchemaHeading1_2 = new System.Windows.Forms.Label();
			this.lblDataSchemaHeading2 = new System.Windows.Forms.Label();
			this.lblBandAndColumnSettingsHeading6 = new System.Windows.Forms.Label();
			this.lblBandAndColumnSettingsHeading1 = new System.Windows.Forms.Label();
			this.lblBandAndColumnSettingsHeading5 = new System.Windows.Forms.Label();
			this.lblBandAndColumnSettingsHeading3 = new System.Windows.Forms.Label();
			this.lblBandAndColumnSettingsHeading2 = new System.Windows.Forms.Label();
			this.lblBandAndColumnSettingsHeading4 = new System.Windows.Forms.Label();
			this.lblBandAndColumnSettingsHeading7 = new System.Windows.Forms.Label();
			this.lblBandAndColumnSettingsHeading8 = new System.Windows.Forms.Label();
			this.lblControlSettingsHeading1 = new System.Windows.Forms.Label();
			this.lblControlSettingsHeading2 = new System.Windows.Forms.Label();
			this.lblControlSettingsTitle = new Infragistics.Win.UltraLabelEx();
			this.lblManagePresetsHeading1 = new System.Windows.Forms.Label();
			this.lblPresetsHeading1 = new System.Windows.Forms.Label();
			this.lblPresetsHeading5 = new System.Windows.Forms.Label();
			this.lblPresetsHeading4 = new System.Windows.Forms.Label();
			this.lblPresetsHeading3 = new System.Windows.Forms.Label();
			this.lblPresetsHeading2 = new System.Windows.Forms.Label();
			this.lblManageControlLayoutsHeading1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)this.tabMain).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.tabMainDesigner).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.tabPresets).BeginInit();
			this.SuspendLayout();

			// The mode tabs: the designer (A) and the quick start (B), switched by code.
			AddTabs(this.tabMain, this.ultraTabSharedControlsPage3, true,
				new string[] { MODE_TABPAGE_DESIGNER, MODE_TABPAGE_QUICKSTART }, new UltraTabPageControl[] { this.ultraTabPageControl19, this.ultraTabPageControl20 });
			this.tabMain.Dock = DockStyle.Fill;

			// The designer pages, one per navigation node kind.
			AddTabs(this.tabMainDesigner, this.ultraTabSharedControlsPage1, true,
				new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O" },
				new UltraTabPageControl[] { this.ultraTabPageControl1, this.ultraTabPageControl2, this.ultraTabPageControl3, this.ultraTabPageControl4,
					this.ultraTabPageControl6, this.ultraTabPageControl7, this.ultraTabPageControl8, this.ultraTabPageControl9, this.ultraTabPageControl10,
					this.ultraTabPageControl11, this.ultraTabPageControl14, this.ultraTabPageControl15, this.ultraTabPageControl5, this.ultraTabPageControl12,
					this.ultraTabPageControl13 });
			this.tabMainDesigner.Dock = DockStyle.Fill;
			this.tabMainDesigner.SelectedTabChanging += new SelectedTabChangingEventHandler(this.tabMainDesigner_SelectedTabChanging);
			this.tabMainDesigner.SelectedTabChanged += new SelectedTabChangedEventHandler(this.tabMainDesigner_SelectedTabChanged);

			// The designer: title, navigation tree, pages and the dialog buttons.
			this.lblTitle.Dock = DockStyle.Top;
			this.lblTitle.Height = 32;
			this.treeView1.Dock = DockStyle.Fill;
			this.treeView1.BeforeSelect += new Infragistics.Win.UltraWinTree.BeforeNodeSelectEventHandler(this.treeView1_BeforeSelect);
			this.treeView1.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.treeView1_AfterSelect);
			this.treeView1.AfterExpand += new Infragistics.Win.UltraWinTree.AfterNodeChangedEventHandler(this.treeView1_AfterExpand);
			this.pnlNavigation.Dock = DockStyle.Left;
			this.pnlNavigation.Width = 230;
			this.pnlNavigation.Controls.Add(this.treeView1);
			this.splitterMain.Dock = DockStyle.Left;
			this.pnlFrames.Dock = DockStyle.Fill;
			this.pnlFrames.Controls.Add(this.tabMainDesigner);
			this.pnlMain.Dock = DockStyle.Fill;
			this.pnlMain.Controls.AddRange(new Control[] { this.pnlFrames, this.splitterMain, this.pnlNavigation });
			this.pnlDesignerNavButtons.Dock = DockStyle.Bottom;
			this.pnlDesignerNavButtons.Height = 40;
			Stack(this.pnlDesignerNavButtons, FlowDirection.RightToLeft, this.cmdApply, this.cmdCancel, this.cmdOK, this.cmdPreferences);
			this.ultraTabPageControl19.Controls.AddRange(new Control[] { this.pnlMain, this.pnlDesignerNavButtons, this.lblTitle });
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
			this.cmdApply.Click += new EventHandler(this.cmdApply_Click);
			this.cmdPreferences.Click += new EventHandler(this.cmdPreferences_Click);

			// A: basic settings.
			Stack(this.pnlBasicSettings, FlowDirection.TopDown, this.lblBasicSettingsTitle, this.lblBasicSettings1,
				this.lblBasicSettingsHeading1, this.lblBasicSettingsHeading1_1, this.lblBasicSettingsHeading1_2, this.cmdDataSchema,
				this.lblBasicSettingsHeading2, this.lblBasicSettingsHeading2_1, this.lblBasicSettingsHeading2_2, this.cmdPresets,
				this.lblBasicSettingsHeading3, this.lblBasicSettingsHeading3_1, this.lblBasicSettingsHeading3_2, this.label10, this.cmdFeaturePicker,
				this.lblBasicSettingsHeading4, this.lblBasicSettingsHeading4_1, this.lblBasicSettingsHeading4_2, this.label11, this.cmdAppearanceBrowser);
			this.ultraTabPageControl1.Controls.Add(this.pnlBasicSettings);
			this.cmdDataSchema.Click += new EventHandler(this.cmdDataSchema_Click);
			this.cmdPresets.Click += new EventHandler(this.cmdPresets_Click);
			this.cmdFeaturePicker.Click += new EventHandler(this.cmdFeaturePicker_Click);
			this.cmdAppearanceBrowser.Click += new EventHandler(this.cmdAppearanceBrowser_Click);

			// B: column arrangement overview; its options are the row layout (0) and groups and levels (1).
			this.opColumnArrangementMode.Items.Add(0, "Row Layout");
			this.opColumnArrangementMode.Items.Add(1, "Groups and Levels");
			this.opColumnArrangementMode.Height = 50;
			this.opColumnArrangementMode.ValueChanged += new EventHandler(this.opColumnArrangementMode_ValueChanged);
			this.cmdDesignColumnArrangement.Click += new EventHandler(this.cmdDesignColumnArrangement_Click);
			StackPage(this.ultraTabPageControl2, this.lblColumnArrangementOverviewTitle, this.lblColumnArrangementOverview1,
				this.lblColumnArrangementHeading1, this.lblColumnArrangementHeading1_1, this.lblColumnArrangementHeading1_2,
				this.lblColumnArrangementHeading2, this.lblColumnArrangementHeading2_1, this.lblColumnArrangementHeading3,
				this.lblColumnArrangementHeading3_1, this.label37, this.label49, this.opColumnArrangementMode, this.cmdDesignColumnArrangement);

			// D: data schema.
			this.cmdEditSchema.Click += new EventHandler(this.cmdEditSchema_Click);
			this.cmdBindToDataSource.Click += new EventHandler(this.cmdBindToDataSource_Click);
			this.cmdDataSchema2.Click += new EventHandler(this.cmdDataSchema_Click);
			StackPage(this.ultraTabPageControl4, this.lblDataSchemaTitle, this.lblDataSchema1, this.lblCurrentSchema,
				this.lblDataSchemaHeading1, this.lblDataSchemaHeading1_1, this.lblDataSchemaHeading1_2, this.lblDataSchemaHeading1_3,
				this.cmdEditSchema, this.lblEditSchemaNote, this.lblDataSchemaHeading2, this.cmdBindToDataSource, this.lblBindToDataSourceNote,
				this.label21, this.label39, this.label43, this.label48);

			// E: band and column settings overview, with and without data structure.
			Stack(this.pnlBandColumnSettingsOK, FlowDirection.TopDown, this.lblBandAndColumnSettingsHeading1, this.lblBandAndColumnSettingsHeading2,
				this.lblBandAndColumnSettingsHeading3, this.lblBandAndColumnSettingsHeading4, this.lblBandAndColumnSettingsHeading5,
				this.lblBandAndColumnSettingsHeading6, this.lblBandAndColumnSettingsHeading7);
			Stack(this.pnlBandColumnSettingsNG, FlowDirection.TopDown, this.lblBandAndColumnSettingsHeading8, this.cmdDataSchema2);
			this.lblBandAndColumnSettingsOverviewTitle.Dock = DockStyle.Top;
			this.ultraTabPageControl6.Controls.AddRange(new Control[] { this.pnlBandColumnSettingsOK, this.pnlBandColumnSettingsNG, this.lblBandAndColumnSettingsOverviewTitle });

			// G: control settings.
			this.pnlControlSettingsTop.Dock = DockStyle.Top;
			this.pnlControlSettingsTop.Height = 90;
			Stack(this.pnlControlSettingsTop, FlowDirection.TopDown, this.lblControlSettingsTitle, this.lblControlSettingsHeading1, this.lblControlSettingsHeading2);
			this.ultraTabPageControl8.Controls.AddRange(new Control[] { this.pnlControlSettingsMain, this.pnlControlSettingsTop });
			this.pnlControlSettingsMain.Dock = DockStyle.Fill;

			// H: manage presets; the preset tabs (look, behavior, all), the chosen preset and the preview grid.
			AddTabs(this.tabPresets, this.ultraTabSharedControlsPage2, false,
				new string[] { PRESET_TABPAGE_LOOK, PRESET_TABPAGE_BEHAVIOR, PRESET_TABPAGE_ALL },
				new UltraTabPageControl[] { this.ultraTabPageControl16, this.ultraTabPageControl17, this.ultraTabPageControl18 });
			this.tabPresets.Tabs[PRESET_TABPAGE_LOOK].Text = "Look";
			this.tabPresets.Tabs[PRESET_TABPAGE_BEHAVIOR].Text = "Behavior";
			this.tabPresets.Tabs[PRESET_TABPAGE_ALL].Text = "All";
			this.tabPresets.Height = 28;
			this.tabPresets.SelectedTabChanging += new SelectedTabChangingEventHandler(this.tabPresets_SelectedTabChanging);
			this.tabPresets.SelectedTabChanged += new SelectedTabChangedEventHandler(this.tabPresets_SelectedTabChanged);
			this.coPresets.DropDownStyle = DropDownStyle.DropDownList;
			this.coPresets.ValueChanged += new EventHandler(this.coPresets_ValueChanged);
			this.coPresets.SelectionChanged += new EventHandler(this.coPresets_SelectionChanged);
			this.txtPresetDescription.Height = 60;
			this.opPresetMode.Items.Add(0, "Reset existing settings");
			this.opPresetMode.Items.Add(1, "Keep existing settings");
			this.opPresetMode.CheckedIndex = 0;
			this.opPresetMode.Height = 50;
			this.opPresetMode.ValueChanged += new EventHandler(this.opPresetMode_ValueChanged);
			this.cmdApplyPreset.Click += new EventHandler(this.cmdApplyPreset_Click);
			this.cmdNewPreset.Click += new EventHandler(this.cmdNewPreset_Click);
			this.cmdEditPreset.Click += new EventHandler(this.cmdEditPreset_Click);
			this.cmdDeletePreset.Click += new EventHandler(this.cmdDeletePreset_Click);
			this.cmdPresetsMoreOptions.Click += new EventHandler(this.cmdPresetsMoreOptions_Click);
			this.panel1.Size = new System.Drawing.Size(290, 36);
			Stack(this.panel1, FlowDirection.LeftToRight, this.cmdNewPreset, this.cmdEditPreset, this.cmdDeletePreset, this.cmdPresetsMoreOptions);
			Stack(this.pnlPresetLeft, FlowDirection.TopDown, this.lblManagePresetsTitle, this.lblManagePresetsHeading1, this.tabPresets, this.coPresets,
				this.txtPresetDescription, this.lblBeforeApplyPreset, this.opPresetMode, this.cmdApplyPreset, this.panel1);
			this.pnlPresetLeft.Dock = DockStyle.Left;
			this.pnlPresetLeft.Width = 300;
			this.pnlPresetLeft.Resize += new EventHandler(this.pnlLookLeft_Resize);
			this.splitterPresets.Dock = DockStyle.Left;
			this.lblPresetPreviewTitle.Dock = DockStyle.Top;
			this.gridPresetPreview.Dock = DockStyle.Fill;
			this.pnlPresetPreview.Dock = DockStyle.Fill;
			this.pnlPresetPreview.Controls.AddRange(new Control[] { this.gridPresetPreview, this.lblPresetPreviewTitle });
			this.pnlPresets.Dock = DockStyle.Fill;
			this.pnlPresets.Controls.AddRange(new Control[] { this.pnlPresetPreview, this.splitterPresets, this.pnlPresetLeft });
			this.ultraTabPageControl9.Controls.Add(this.pnlPresets);

			// I: the property grid of a band.
			this.lblPropertyGridTitle.Dock = DockStyle.Top;
			this.propertyGrid1.Dock = DockStyle.Fill;
			this.pnlPropertyGrid.Dock = DockStyle.Fill;
			this.pnlPropertyGrid.Controls.AddRange(new Control[] { this.propertyGrid1, this.lblPropertyGridTitle });
			this.ultraTabPageControl10.Controls.Add(this.pnlPropertyGrid);

			// K: presets overview.
			this.cmdManagePresets.Click += new EventHandler(this.cmdManagePresets_Click);
			StackPage(this.ultraTabPageControl14, this.lblPresetsTitle, this.lblPresetsHeading1, this.lblPresetsHeading2, this.lblPresetsHeading3,
				this.lblPresetsHeading4, this.lblPresetsHeading5, this.cmdManagePresets);

			// L: manage layouts; the page control is added to pnlLayoutsMain when first shown.
			this.pnlLayoutsTop.Dock = DockStyle.Top;
			this.pnlLayoutsTop.Height = 70;
			Stack(this.pnlLayoutsTop, FlowDirection.TopDown, this.lblManageControlLayoutsTitle, this.lblManageControlLayoutsHeading1);
			this.pnlLayoutsMain.Dock = DockStyle.Fill;
			this.ultraTabPageControl15.Controls.AddRange(new Control[] { this.pnlLayoutsMain, this.pnlLayoutsTop });

			// M: web site; the browser is added when first shown.
			this.cmdOpenInBrowser.Dock = DockStyle.Bottom;
			this.cmdOpenInBrowser.Click += new EventHandler(this.cmdOpenInBrowser_Click);
			this.ultraTabPageControl5.Controls.Add(this.cmdOpenInBrowser);

			// N and O: the feature picker and the appearance browser, added to their panels when first shown.
			this.ultraLabelEx2.Dock = this.ultraLabelEx3.Dock = DockStyle.Top;
			this.pnlFeaturePicker.Dock = this.pnlAppearanceBrowser.Dock = DockStyle.Fill;
			this.ultraTabPageControl12.Controls.AddRange(new Control[] { this.pnlFeaturePicker, this.ultraLabelEx2 });
			this.ultraTabPageControl13.Controls.AddRange(new Control[] { this.pnlAppearanceBrowser, this.ultraLabelEx3 });

			// The dialog.
			this.ClientSize = new System.Drawing.Size(960, 680);
			this.MinimumSize = new System.Drawing.Size(800, 560);
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.HelpButton_Clicked);
			this.Controls.Add(this.tabMain);
			this.Load += new EventHandler(this.UltraGridDesignerDialog_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.UltraGridDesignerDialog_Closing);
			((System.ComponentModel.ISupportInitialize)this.tabPresets).EndInit();
			((System.ComponentModel.ISupportInitialize)this.tabMainDesigner).EndInit();
			((System.ComponentModel.ISupportInitialize)this.tabMain).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>Gives <paramref name="tabControl"/> a tab per key on the given pages; a wizard-style control shows no tab headers.</summary>
		private static void AddTabs(UltraTabControl tabControl, UltraTabSharedControlsPage sharedPage, bool wizard, string[] keys, UltraTabPageControl[] pages)
		{
			// The shared controls page is assigned and added before any tab page.
			tabControl.SharedControlsPage = sharedPage;
			tabControl.Controls.Add(sharedPage);
			UltraTab[] tabs = new UltraTab[keys.Length];
			// keys and pages are parallel, and pages must hold at least keys.Length items. Tab i
			// takes keys[i] both as its key and as its initial text.
			for (int i = 0; i < keys.Length; i++)
			{
				tabControl.Controls.Add(pages[i]);
				tabs[i] = new UltraTab();
				tabs[i].Key = keys[i];
				tabs[i].Text = keys[i];
				tabs[i].TabPage = pages[i];
			}
			tabControl.Tabs.AddRange(tabs);
			if (wizard)
				tabControl.Style = UltraTabControlStyle.Wizard;
		}

		/// <summary>Lines the controls up in <paramref name="panel"/> in the given direction; text labels take the panel's width.</summary>
		private static void Stack(Panel panel, FlowDirection direction, params Control[] controls)
		{
			FlowLayoutPanel flow = new FlowLayoutPanel();
			flow.Dock = DockStyle.Fill;
			flow.FlowDirection = direction;
			flow.WrapContents = false;
			// Only top-down stacks scroll. Horizontal rows rely on their panel's size, such as the
			// 290 by 36 size given to panel1.
			flow.AutoScroll = direction == FlowDirection.TopDown;
			flow.Padding = new Padding(8);
			foreach (Control control in controls)
			{
				if (control is Label || control is UltraLabelEx || control is Infragistics.Win.Misc.UltraLabel)
				{
					// Every label gets a fixed 600 by 20 size, whatever its text is.
					control.Width = 600;
					control.Height = 20;
				}
				else if (direction == FlowDirection.TopDown && !(control is Panel))
					control.Width = Math.Max(control.Width, 240);
				flow.Controls.Add(control);
			}
			// A top-down stack in an undocked panel makes that panel fill its parent. Panels
			// already docked, such as pnlControlSettingsTop, keep their dock.
			if (direction == FlowDirection.TopDown && panel.Dock == DockStyle.None)
				panel.Dock = DockStyle.Fill;
			panel.Controls.Add(flow);
		}

		/// <summary>Lines the controls of a designer page up from its top.</summary>
		private static void StackPage(UltraTabPageControl page, params Control[] controls)
		{
			// The new panel fills the page and holds the scrolling stack.
			Panel panel = new Panel();
			panel.Dock = DockStyle.Fill;
			Stack(panel, FlowDirection.TopDown, controls);
			page.Controls.Add(panel);
		}
	}
}
