/*
 * Lets a user save the target control's current settings as a preset file and edit which folders
 * are searched for presets, on two tabs that are each set up when they become the selected tab.
 * The save tab fills the preset type choice once and reloads its folder combo from the
 * user-defined folder list on every visit. The folders tab reads that list and the built-in folder
 * search flags through a lazily created PresetsManager. Folder edits go back to the registry under
 * HKEY_CURRENT_USER when the user leaves the folders tab and when the dialog closes, guarded by
 * updateRegistryWithPresetsFolders. The dialog position is restored on Load and stored on Closing,
 * and callers read PresetSaved, LastPresetNameSaved and LastPresetTypeSaved afterwards.
 */
namespace Infragistics.Win.UltraWinGrid.Design
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;
	using System.Design;
	using System.Drawing.Design;
    using System.Drawing.Imaging;
	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinTree;
	using Infragistics.Win.UltraWinTabControl;
	using Infragistics.Win.UltraWinGrid.Design;
	using Infragistics.Win.UltraWinEditors;
	using System.IO;
	using Microsoft.Win32;

	/// <summary>
	/// Dialog for saving the control's settings as a preset and for managing the presets folders.
	/// </summary>
	public class PresetsOptionsDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Closes the dialog; InitializeComponent also makes it the form's CancelButton with
		/// DialogResult.Cancel.
		/// </summary>
		private Infragistics.Win.Misc.UltraButton cmdOK;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		/// <summary>
		/// Holds two tabs whose keys are the TABPAGE_ constants; every tab lookup in this class
		/// goes by key.
		/// </summary>
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabMain;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private Infragistics.Win.Misc.UltraButton cmdSavePreset;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPresetName;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPresetDescription;
		/// <summary>
		/// Items are in the order Look, Behavior, Both, and CurrentPresetType and
		/// SetupSavePresetTab both depend on that order.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraOptionSet opPresetType;
		private System.Windows.Forms.PictureBox pictureBox8;
		private Infragistics.Win.UltraLabelEx lblPresetDescription;
		private Infragistics.Win.UltraLabelEx lblTypesToSave;
		private Infragistics.Win.UltraLabelEx lblPresetName;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private System.Windows.Forms.PictureBox pictureBox2;
		/// <summary>
		/// One entry per user-defined folder path; the check state marks whether the folder is
		/// active, and UpdateRegistryWithUserDefinedFolders stores it.
		/// </summary>
		private System.Windows.Forms.CheckedListBox liUserDefinedFolders;
		private Infragistics.Win.Misc.UltraButton cmdAddPreset;
		private Infragistics.Win.Misc.UltraButton cmdRemovePreset;
		/// <summary>
		/// Item 0 is the default-folder literal text; each later item holds a PresetFolderInfo as
		/// its data value.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraComboEditor coPresetsFolders;
		private Infragistics.Win.UltraLabelEx ultraLabelEx1;
		/// <summary>
		/// Shows the invalid-character message next to txtPresetName.
		/// </summary>
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chMakeReadOnly;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chSearchStandardFolder;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor chSearchCustomFolder;
		private Infragistics.Win.Misc.UltraLabel lblStandardFolderPath;
		private Infragistics.Win.Misc.UltraLabel lblCustomFolderPath;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Source of the settings being saved and of the type name used to find the Custom and
		/// Standard folders.
		/// </summary>
		private Infragistics.Win.ISupportPresets targetControl = null;
		private PresetsPlatform presetsPlatform = PresetsPlatform.Win;

		/// <summary>
		/// These three fields are exposed after the dialog closes; the name and type only describe
		/// a real save when presetSaved is true.
		/// </summary>
		private bool presetSaved = false;
		private Infragistics.Win.PresetType lastPresetTypeSaved = PresetType.Both;
		private string lastPresetNameSaved = String.Empty;
		/// <summary>
		/// Subkey under HKEY_CURRENT_USER holding the user-defined folder list, used both to read
		/// it through PresetsManager and to write it back.
		/// </summary>
		private string userDefinedFoldersRegKey = String.Empty;

		private bool userDefinedFoldersTabInitialized = false;
		/// <summary>
		/// Guards the one-time reset of the preset type choice and text fields in
		/// SetupSavePresetTab.
		/// </summary>
		private bool savePresetTabInitialized = false;

		/// <summary>
		/// Appended to the manager's options key to form the subkey that holds the dialog position
		/// values.
		/// </summary>
		private static readonly string PRESETSOPTIONS_REG_KEY = "PresetsOptionsDialog";

		/// <summary>
		/// These keys must match the Key values given to the tabs in InitializeComponent.
		/// </summary>
		private static readonly string TABPAGE_SAVEPRESET = "A";
		private static readonly string TABPAGE_USERDEFINEDFOLDERS = "B";

		/// <summary>
		/// Created on first use by the FolderBrowser property.
		/// </summary>
		private IGFolderBrowser folderBrowser = null;

		/// <summary>
		/// True only between loading the folder list in SetupPresetsFoldersTab and writing it back;
		/// UpdateRegistryWithUserDefinedFolders clears it.
		/// </summary>
		private bool updateRegistryWithPresetsFolders = false;

		/// <summary>
		/// Set at the end of Load; tabMain_SelectedTabChanging writes nothing while it is false.
		/// </summary>
		private bool dialogLoaded = false;

		/// <summary>
		/// Created on first use by the PresetsManager property and released in Dispose.
		/// </summary>
		private PresetsManager presetsManager = null;

		/// <summary>
		/// Both flags are applied to tab visibility in PresetsOptionsDialog_Load, not in the
		/// constructor.
		/// </summary>
		private bool showSaveSettingsAsPresetTab = true;

		private bool showUserDefinedFoldersTab = true;

		/// <summary>
		/// Read only on the first visit to the save tab.
		/// </summary>
		private Infragistics.Win.PresetType initialPresetType = PresetType.Both;

		/// <summary>
		/// targetControl must not be null. The two flags hide tabs when the form loads, and
		/// initialPresetType chooses the option selected the first time the save tab is shown.
		/// </summary>
		public PresetsOptionsDialog(Infragistics.Win.ISupportPresets targetControl,
			Infragistics.Win.PresetType initialPresetType,
			PresetsPlatform presetsPlatform,
			string userDefinedFoldersRegKey,
			bool showSaveSettingsAsPresetTab,
			bool showUserDefinedFoldersTab)
		{
			// Checked before InitializeComponent, so no controls are created for a null target.
			if (targetControl == null)
			{
				throw new ArgumentNullException("targetControl in PresetsOptionsDialog Constructor");
			}

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.targetControl = targetControl;
			this.presetsPlatform = presetsPlatform;
			this.userDefinedFoldersRegKey = userDefinedFoldersRegKey;
			this.showSaveSettingsAsPresetTab = showSaveSettingsAsPresetTab;
			this.showUserDefinedFoldersTab = showUserDefinedFoldersTab;
			this.initialPresetType = initialPresetType;

			// so they show up when we Show() this dialog - otherwise ShowInTaskbar
			// makes this window owned by the DataGrid
			//
			this.MaximizeBox = true; 
			this.MinimizeBox = true;

			this.ControlBox = true;

			// This overrides the window buttons set just above, leaving a fixed dialog with a
			// control box but no minimize or maximize buttons.
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = SR.GetString("PresetsOptions_Title");

			// Localized strings replace the text set in InitializeComponent.
			chMakeReadOnly.Text = SR.GetString("PresetsOptions_MakeReadOnly");
			lblPresetDescription.Text = SR.GetString("PresetsOptions_DescriptionLabel");
			lblTypesToSave.Text = SR.GetString("PresetsOptions_TypesToSaveLabel");
			ultraLabel3.Text = SR.GetString("PresetsOptions_Instructions");
			lblPresetName.Text = SR.GetString("PresetsOptions_NameLabel");
			cmdSavePreset.Text = SR.GetString("PresetsOptions_BtnSave");
			cmdAddPreset.Text = SR.GetString("PresetsOptions_BtnAdd");
			cmdRemovePreset.Text = SR.GetString("PresetsOptions_BtnRemove");
			cmdOK.Text = SR.GetString("PresetsOptions_BtnOK");
			ultraLabelEx1.Text = SR.GetString("PresetsOptions_BtnSavePresetHeader");
			chSearchStandardFolder.Text = SR.GetString("PresetsOptions_StandardFolderCheck");
			chSearchCustomFolder.Text = SR.GetString("PresetsOptions_CustomFolderCheck");
			ultraLabel1.Text = SR.GetString("PresetsOptions_CheckUncheckPrompt");
			ultraLabel2.Text = SR.GetString("PresetsOptions_AddRemoveEntriesPrompt");

			// The tabs are looked up by key, so the captions follow the right page whatever the
			// tab order.
			this.tabMain.Tabs[TABPAGE_SAVEPRESET].Text = SR.GetString("PresetsOptions_CurrentControlTab");
			this.tabMain.Tabs[TABPAGE_USERDEFINEDFOLDERS].Text = SR.GetString("PresetsOptions_FoldersTab");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Only the reference is dropped; the manager is not disposed here, and a later
				// PresetsManager access would create a new one.
				if (this.presetsManager != null)
				{
					this.presetsManager = null;
				}

				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PresetsOptionsDialog));
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.chMakeReadOnly = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.coPresetsFolders = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.txtPresetName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblPresetDescription = new Infragistics.Win.UltraLabelEx();
            this.lblTypesToSave = new Infragistics.Win.UltraLabelEx();
            this.txtPresetDescription = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.lblPresetName = new Infragistics.Win.UltraLabelEx();
            this.opPresetType = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.cmdSavePreset = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabelEx1 = new Infragistics.Win.UltraLabelEx();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lblStandardFolderPath = new Infragistics.Win.Misc.UltraLabel();
            this.chSearchStandardFolder = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.cmdAddPreset = new Infragistics.Win.Misc.UltraButton();
            this.liUserDefinedFolders = new System.Windows.Forms.CheckedListBox();
            this.cmdRemovePreset = new Infragistics.Win.Misc.UltraButton();
            this.chSearchCustomFolder = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
            this.lblCustomFolderPath = new Infragistics.Win.Misc.UltraLabel();
            this.cmdOK = new Infragistics.Win.Misc.UltraButton();
            this.tabMain = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.coPresetsFolders)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPresetName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPresetDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.opPresetType)).BeginInit();
            this.ultraTabPageControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
            this.tabMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.chMakeReadOnly,
            this.coPresetsFolders,
            this.pictureBox8,
            this.txtPresetName,
            this.lblPresetDescription,
            this.lblTypesToSave,
            this.txtPresetDescription,
            this.ultraLabel3,
            this.lblPresetName,
            this.opPresetType,
            this.cmdSavePreset,
            this.ultraLabelEx1});
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(580, 326);
            // 
            // chMakeReadOnly
            // 
            this.chMakeReadOnly.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            appearance7.BackColor = System.Drawing.Color.Transparent;
            this.chMakeReadOnly.Appearance = appearance7;
            this.chMakeReadOnly.BackColor = System.Drawing.Color.Transparent;
            this.chMakeReadOnly.Location = new System.Drawing.Point(32, 232);
            this.chMakeReadOnly.Name = "chMakeReadOnly";
            this.chMakeReadOnly.Size = new System.Drawing.Size(256, 16);
            this.chMakeReadOnly.TabIndex = 5;
            this.chMakeReadOnly.Text = "Mark Preset as Read-Only";
            // 
            // coPresetsFolders
            // 
            this.coPresetsFolders.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
            this.coPresetsFolders.Location = new System.Drawing.Point(320, 194);
            this.coPresetsFolders.Name = "coPresetsFolders";
            this.coPresetsFolders.Size = new System.Drawing.Size(224, 22);
            this.coPresetsFolders.TabIndex = 9;
            // 
            // pictureBox8
            // 
            this.pictureBox8.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox8.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox8.Image")));
            this.pictureBox8.Location = new System.Drawing.Point(8, 16);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(16, 16);
            this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox8.TabIndex = 69;
            this.pictureBox8.TabStop = false;
            // 
            // txtPresetName
            // 
            this.txtPresetName.Location = new System.Drawing.Point(32, 74);
            this.txtPresetName.Name = "txtPresetName";
            this.txtPresetName.Size = new System.Drawing.Size(256, 22);
            this.txtPresetName.TabIndex = 2;
            this.txtPresetName.ValueChanged += new System.EventHandler(this.txtPresetName_ValueChanged);
            // 
            // lblPresetDescription
            // 
            appearance17.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            appearance17.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance17.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlLight;
            appearance17.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblPresetDescription.Appearance = appearance17;
            this.lblPresetDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblPresetDescription.Location = new System.Drawing.Point(32, 112);
            this.lblPresetDescription.Name = "lblPresetDescription";
            this.lblPresetDescription.Padding = new System.Drawing.Size(3, 0);
            this.lblPresetDescription.Size = new System.Drawing.Size(257, 16);
            this.lblPresetDescription.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
            this.lblPresetDescription.TabIndex = 3;
            this.lblPresetDescription.Text = "Preset Description";
            // 
            // lblTypesToSave
            // 
            appearance18.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            appearance18.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance18.ForeColor = System.Drawing.SystemColors.ControlLight;
            appearance18.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblTypesToSave.Appearance = appearance18;
            this.lblTypesToSave.BackColor = System.Drawing.Color.Transparent;
            this.lblTypesToSave.Location = new System.Drawing.Point(320, 56);
            this.lblTypesToSave.Name = "lblTypesToSave";
            this.lblTypesToSave.Padding = new System.Drawing.Size(3, 0);
            this.lblTypesToSave.Size = new System.Drawing.Size(224, 16);
            this.lblTypesToSave.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
            this.lblTypesToSave.TabIndex = 6;
            this.lblTypesToSave.Text = "Property Types to Save";
            // 
            // txtPresetDescription
            // 
            this.txtPresetDescription.Location = new System.Drawing.Point(32, 130);
            this.txtPresetDescription.Multiline = true;
            this.txtPresetDescription.Name = "txtPresetDescription";
            this.txtPresetDescription.Size = new System.Drawing.Size(257, 86);
            this.txtPresetDescription.TabIndex = 4;
            this.txtPresetDescription.ValueChanged += new System.EventHandler(this.txtPresetDescription_ValueChanged);
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel3.Location = new System.Drawing.Point(32, 16);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(512, 32);
            this.ultraLabel3.TabIndex = 0;
            this.ultraLabel3.Text = "Enter the information requested below and click \'Save\' to save the control\'s curr" +
                "ent property settings as a preset.";
            // 
            // lblPresetName
            // 
            appearance19.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            appearance19.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance19.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance19.ForeColor = System.Drawing.SystemColors.ControlLight;
            appearance19.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblPresetName.Appearance = appearance19;
            this.lblPresetName.BackColor = System.Drawing.Color.Transparent;
            this.lblPresetName.Location = new System.Drawing.Point(32, 56);
            this.lblPresetName.Name = "lblPresetName";
            this.lblPresetName.Padding = new System.Drawing.Size(3, 0);
            this.lblPresetName.Size = new System.Drawing.Size(256, 16);
            this.lblPresetName.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
            this.lblPresetName.TabIndex = 1;
            this.lblPresetName.Text = "Preset Name";
            // 
            // opPresetType
            // 
            this.opPresetType.BackColor = System.Drawing.Color.Transparent;
            this.opPresetType.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.opPresetType.ItemAppearance = appearance20;
            valueListItem5.DataValue = "Default Item";
            valueListItem5.DisplayText = "Look";
            valueListItem6.DataValue = "ValueListItem1";
            valueListItem6.DisplayText = "Behavior";
            valueListItem7.DataValue = "ValueListItem2";
            valueListItem7.DisplayText = "Both";
            this.opPresetType.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem5,
            valueListItem6,
            valueListItem7});
            this.opPresetType.ItemSpacingVertical = 12;
            this.opPresetType.Location = new System.Drawing.Point(320, 72);
            this.opPresetType.Name = "opPresetType";
            this.opPresetType.Size = new System.Drawing.Size(224, 88);
            this.opPresetType.TabIndex = 7;
            this.opPresetType.ValueChanged += new System.EventHandler(this.opPresetType_ValueChanged);
            // 
            // cmdSavePreset
            // 
            this.cmdSavePreset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdSavePreset.Enabled = false;
            this.cmdSavePreset.Location = new System.Drawing.Point(448, 224);
            this.cmdSavePreset.Name = "cmdSavePreset";
            this.cmdSavePreset.Size = new System.Drawing.Size(96, 24);
            this.cmdSavePreset.TabIndex = 10;
            this.cmdSavePreset.Text = "Save";
            this.cmdSavePreset.Click += new System.EventHandler(this.cmdSavePreset_Click);
            // 
            // ultraLabelEx1
            // 
            appearance21.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            appearance21.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance21.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance21.ForeColor = System.Drawing.SystemColors.ControlLight;
            appearance21.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabelEx1.Appearance = appearance21;
            this.ultraLabelEx1.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabelEx1.Location = new System.Drawing.Point(320, 171);
            this.ultraLabelEx1.Name = "ultraLabelEx1";
            this.ultraLabelEx1.Padding = new System.Drawing.Size(3, 0);
            this.ultraLabelEx1.Size = new System.Drawing.Size(224, 16);
            this.ultraLabelEx1.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneCurrentGroupHeader;
            this.ultraLabelEx1.TabIndex = 8;
            this.ultraLabelEx1.Text = "Save Preset To...";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblStandardFolderPath,
            this.chSearchStandardFolder,
            this.pictureBox1,
            this.ultraLabel1,
            this.label1,
            this.pictureBox2,
            this.ultraLabel2,
            this.cmdAddPreset,
            this.liUserDefinedFolders,
            this.cmdRemovePreset,
            this.chSearchCustomFolder,
            this.lblCustomFolderPath});
            this.ultraTabPageControl3.Location = new System.Drawing.Point(2, 24);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(580, 326);
            // 
            // lblStandardFolderPath
            // 
            this.lblStandardFolderPath.BackColor = System.Drawing.Color.Transparent;
            this.lblStandardFolderPath.Location = new System.Drawing.Point(56, 248);
            this.lblStandardFolderPath.Name = "lblStandardFolderPath";
            this.lblStandardFolderPath.Size = new System.Drawing.Size(504, 16);
            this.lblStandardFolderPath.TabIndex = 7;
            // 
            // chSearchStandardFolder
            // 
            this.chSearchStandardFolder.BackColor = System.Drawing.Color.Transparent;
            this.chSearchStandardFolder.Location = new System.Drawing.Point(40, 232);
            this.chSearchStandardFolder.Name = "chSearchStandardFolder";
            this.chSearchStandardFolder.Size = new System.Drawing.Size(520, 16);
            this.chSearchStandardFolder.TabIndex = 6;
            this.chSearchStandardFolder.Text = "Look for Presets in the built-in \'Standard\' folder";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(16, 192);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 73;
            this.pictureBox1.TabStop = false;
            // 
            // ultraLabel1
            // 
            appearance22.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel1.Appearance = appearance22;
            this.ultraLabel1.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel1.Location = new System.Drawing.Point(40, 192);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(520, 32);
            this.ultraLabel1.SupportThemes = false;
            this.ultraLabel1.TabIndex = 5;
            this.ultraLabel1.Text = "Check/uncheck options below to indicate which of the built-in Presets folders shou" +
                "ld be searched for Presets files.";
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(40, 168);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(520, 1);
            this.label1.TabIndex = 4;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(16, 16);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 70;
            this.pictureBox2.TabStop = false;
            // 
            // ultraLabel2
            // 
            appearance23.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel2.Appearance = appearance23;
            this.ultraLabel2.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel2.Location = new System.Drawing.Point(40, 16);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(520, 40);
            this.ultraLabel2.TabIndex = 0;
            this.ultraLabel2.Text = "Add/remove entries from the list below to indicate which user-defined folders shou" +
                "ld be searched for Presets files.  To temporarily exclude a particular folder," +
                " clear its checkbox.";
            // 
            // cmdAddPreset
            // 
            this.cmdAddPreset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdAddPreset.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.cmdAddPreset.Location = new System.Drawing.Point(472, 64);
            this.cmdAddPreset.Name = "cmdAddPreset";
            this.cmdAddPreset.Size = new System.Drawing.Size(88, 24);
            this.cmdAddPreset.TabIndex = 2;
            this.cmdAddPreset.Text = "Add...";
            this.cmdAddPreset.Click += new System.EventHandler(this.cmdAddPreset_Click);
            // 
            // liUserDefinedFolders
            // 
            this.liUserDefinedFolders.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.liUserDefinedFolders.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.liUserDefinedFolders.CheckOnClick = true;
            this.liUserDefinedFolders.ForeColor = System.Drawing.SystemColors.WindowText;
            this.liUserDefinedFolders.Location = new System.Drawing.Point(40, 64);
            this.liUserDefinedFolders.Name = "liUserDefinedFolders";
            this.liUserDefinedFolders.Size = new System.Drawing.Size(416, 82);
            this.liUserDefinedFolders.TabIndex = 1;
            this.liUserDefinedFolders.ThreeDCheckBoxes = true;
            this.liUserDefinedFolders.SelectedIndexChanged += new System.EventHandler(this.liUserDefinedFolders_SelectedIndexChanged);
            // 
            // cmdRemovePreset
            // 
            this.cmdRemovePreset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdRemovePreset.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.cmdRemovePreset.Enabled = false;
            this.cmdRemovePreset.Location = new System.Drawing.Point(472, 96);
            this.cmdRemovePreset.Name = "cmdRemovePreset";
            this.cmdRemovePreset.Size = new System.Drawing.Size(88, 24);
            this.cmdRemovePreset.TabIndex = 3;
            this.cmdRemovePreset.Text = "Remove...";
            this.cmdRemovePreset.Click += new System.EventHandler(this.cmdRemovePreset_Click);
            // 
            // chSearchCustomFolder
            // 
            this.chSearchCustomFolder.BackColor = System.Drawing.Color.Transparent;
            this.chSearchCustomFolder.Location = new System.Drawing.Point(40, 280);
            this.chSearchCustomFolder.Name = "chSearchCustomFolder";
            this.chSearchCustomFolder.Size = new System.Drawing.Size(520, 16);
            this.chSearchCustomFolder.TabIndex = 8;
            this.chSearchCustomFolder.Text = "Look for Presets in the built-in \'Custom\' folder";
            // 
            // lblCustomFolderPath
            // 
            this.lblCustomFolderPath.BackColor = System.Drawing.Color.Transparent;
            this.lblCustomFolderPath.Location = new System.Drawing.Point(56, 296);
            this.lblCustomFolderPath.Name = "lblCustomFolderPath";
            this.lblCustomFolderPath.Size = new System.Drawing.Size(504, 16);
            this.lblCustomFolderPath.TabIndex = 9;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOK.Location = new System.Drawing.Point(616, 37);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(88, 24);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.ultraTabSharedControlsPage1,
            this.ultraTabPageControl1,
            this.ultraTabPageControl3});
            this.tabMain.Location = new System.Drawing.Point(16, 16);
            this.tabMain.Name = "tabMain";
            this.tabMain.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.tabMain.Size = new System.Drawing.Size(584, 352);
            this.tabMain.TabIndex = 2;
            ultraTab1.Key = "A";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Save Current Control Settings as a Preset";
            ultraTab2.Key = "B";
            ultraTab2.TabPage = this.ultraTabPageControl3;
            ultraTab2.Text = "Presets Folders";
            this.tabMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            this.tabMain.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabMain_SelectedTabChanged);
            this.tabMain.SelectedTabChanging += new Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventHandler(this.tabMain_SelectedTabChanging);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(580, 326);
            // 
            // errorProvider1
            // 
            this.errorProvider1.DataMember = null;
            // 
            // PresetsOptionsDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmdOK;
            this.ClientSize = new System.Drawing.Size(714, 376);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tabMain,
            this.cmdOK});
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PresetsOptionsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Presets Options";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PresetsOptionsDialog_Closing);
            this.Load += new System.EventHandler(this.PresetsOptionsDialog_Load);
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.coPresetsFolders)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPresetName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPresetDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.opPresetType)).EndInit();
            this.ultraTabPageControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
            this.tabMain.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Created once and reused for every Add click.
		/// </summary>
		private IGFolderBrowser FolderBrowser
		{
			get
			{
				if (this.folderBrowser == null)
				{
					this.folderBrowser = new IGFolderBrowser();
					this.folderBrowser.Description = "Select Presets Folder";
				}

				return this.folderBrowser;
			}
		}

		/// <summary>
		/// Created on first access, so every member that calls PresetsManager shares one instance
		/// until Dispose.
		/// </summary>
		private PresetsManager PresetsManager
		{
			get
			{
				if (this.presetsManager == null)
				{
					this.presetsManager = new PresetsManager();
				}

				return this.presetsManager;
			}
		}

		/// <summary>
		/// Restores the dialog position saved by SaveSettingsToRegistry; CreateSubKey also creates
		/// the key on first run so that reading never needs a separate existence check.
		/// </summary>
		private void ApplySettingsFromRegistry()
		{
			RegistryKey regKey = null;

			try
			{
				// The position values live under HKEY_CURRENT_USER beneath the presets manager's
				// options key, and the folder list lives under HKEY_CURRENT_USER at the key passed
				// in.
				regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(this.PresetsManager.PresetsUserOptionsRegistryKey + "\\" + PRESETSOPTIONS_REG_KEY);

				if (regKey != null)
				{
					// When no position is stored, the current Left and Top are the defaults, so
					// the first run keeps the position the form already has.
					int dialogX = Convert.ToInt32(regKey.GetValue("DialogX", this.Left));
					int dialogY = Convert.ToInt32(regKey.GetValue("DialogY", this.Top));

					Point dialogLocation = new Point(dialogX, dialogY);

					// Screen.FromPoint returns the nearest screen when the point lies on none,
					// which is why the Contains test below is still needed.
					Screen screen = Screen.FromPoint(dialogLocation);
					Rectangle screenRect = screen.Bounds;

					// A stored position that is on no screen's bounds, for example after a monitor
					// was removed, falls back to the top left corner so the dialog cannot open out
					// of view. Only the top left point is tested, so part of the dialog can still
					// be off screen.
					if (screenRect.Contains(dialogLocation))
					{
						this.Location = dialogLocation;
					}
					else
					{
						this.Location = new Point(0,0);
					}
				}
			}
			finally
			{
				if (regKey != null)
				{
					regKey.Close();
				}
			}
		}

		/// <summary>
		/// Saving of position and folders is left to PresetsOptionsDialog_Closing, so it runs
		/// however the form is closed.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// cmdOK is also the CancelButton with DialogResult.Cancel, so Escape closes the dialog
			// the same way and saving still happens in Closing.
			this.Close();
		}

		private void cmdSavePreset_Click(object sender, System.EventArgs e)
		{
			System.IO.DirectoryInfo presetsDirectory = null;

			// The first combo item is the default-folder literal and carries no PresetFolderInfo,
			// so it is matched by its display text and resolved through the manager. Every other
			// item carries its PresetFolderInfo as its data value.
			if (this.coPresetsFolders.SelectedItem.DisplayText == this.PresetsManager.DefaultPresetFolderLiteral)
			{
				// This resolves to the same Custom folder shown in lblCustomFolderPath on the
				// folders tab.
				presetsDirectory = this.PresetsManager.GetPresetsFolderForType(this.targetControl.GetPresetTargetTypeName(), this.presetsPlatform, true);
			}
			else
			{
				PresetFolderInfo folderInfo = this.coPresetsFolders.SelectedItem.DataValue as PresetFolderInfo;

				if (folderInfo != null)
				{
					presetsDirectory = folderInfo.DirectoryInfo;
				}
			}

			if (presetsDirectory == null)
			{
				MessageBox.Show(this, SR.GetString("EditPreset_SaveErrorText_NoFolder"), SR.GetString("EditPreset_SaveErrorCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The name and description are passed as typed, untrimmed; the read-only check box
			// maps to Yes or No.
			PresetInfo savedPresetInfo = this.PresetsManager.SavePreset(this.targetControl, this.CurrentPresetType, presetsDirectory,
									this.txtPresetName.Text, this.txtPresetDescription.Text, 
									PresetsFileExistsOption.Prompt, PresetsFileExistsOption.Prompt,
									this.chMakeReadOnly.Checked ? PresetsFileReadOnlyOption.Yes : PresetsFileReadOnlyOption.No,
									true);

			// A null result means nothing was written, for example when the overwrite prompt is
			// declined. In that case the name and description are kept so the user can change
			// them.
			if (savedPresetInfo != null)
			{
				this.presetSaved = true;
				this.lastPresetNameSaved = this.txtPresetName.Text;
				this.lastPresetTypeSaved = this.CurrentPresetType;
				// Clearing the name and description disables Save again through the ValueChanged
				// handlers, so the same preset cannot be saved twice by accident.
				this.ResetSavePresetTextFields();
			}
		}
		
		private void liUserDefinedFolders_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, which disables Remove.
			this.cmdRemovePreset.Enabled = this.liUserDefinedFolders.SelectedIndex > -1;
		}

		/// <summary>
		/// The position is saved on every close, whichever tabs were shown.
		/// </summary>
		private void PresetsOptionsDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.SaveSettingsToRegistry();

			// The flag is only set once the folders tab has loaded its list, so a dialog that
			// never showed that tab cannot overwrite the stored folders with an empty list.
			if (this.updateRegistryWithPresetsFolders)
			{
				this.UpdateRegistryWithUserDefinedFolders();
				this.UpdateRegistryWithBuiltInFolderSearchOptions();
			}
		}

		/// <summary>
		/// The position is restored before tabs are hidden, and dialogLoaded is set last so that
		/// tab changes caused by hiding a tab do not write folders.
		/// </summary>
		private void PresetsOptionsDialog_Load(object sender, System.EventArgs e)
		{
			this.ApplySettingsFromRegistry();
			this.tabMain.Tabs[TABPAGE_SAVEPRESET].Visible = this.showSaveSettingsAsPresetTab;
			this.tabMain.Tabs[TABPAGE_USERDEFINEDFOLDERS].Visible = this.showUserDefinedFoldersTab;

			this.dialogLoaded = true;
		}

		/// <summary>
		/// Stores Location so that ApplySettingsFromRegistry can restore it on the next open.
		/// </summary>
		private void SaveSettingsToRegistry()
		{
			RegistryKey regKey = null;

			try
			{
				regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(this.PresetsManager.PresetsUserOptionsRegistryKey + "\\" + PRESETSOPTIONS_REG_KEY);

				if (regKey != null)
				{
					regKey.SetValue("DialogX", this.Location.X);
					regKey.SetValue("DialogY", this.Location.Y);
					// The width and height are saved but are never read back by
					// ApplySettingsFromRegistry.
					regKey.SetValue("DialogWidth", this.ClientSize.Width);
					regKey.SetValue("DialogHeight", this.ClientSize.Height);
				}
			}
			finally
			{
				if (regKey != null)
				{
					regKey.Close();
				}
			}
		}

		/// <summary>
		/// Each tab is set up on every selection; the setup methods decide what runs only once.
		/// </summary>
		private void tabMain_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			if (this.SelectedTabIsUserDefinedFolders)
			{
				this.SetupPresetsFoldersTab();
			}
			else if (this.SelectedTabIsSavePreset)
			{
				this.SetupSavePresetTab();
			}
		}

		/// <summary>
		/// Fires before the new tab is selected, so SelectedTabIsUserDefinedFolders still describes
		/// the tab being left.
		/// </summary>
		private void tabMain_SelectedTabChanging(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventArgs e)
		{
			// Leaving the folders tab persists its edits before the save tab reloads its folder
			// combo from the registry. dialogLoaded keeps the tab selection made while the form is
			// being set up from writing anything.
			if (this.dialogLoaded && this.SelectedTabIsUserDefinedFolders && this.updateRegistryWithPresetsFolders)
			{
				this.UpdateRegistryWithUserDefinedFolders();
				this.UpdateRegistryWithBuiltInFolderSearchOptions();
			}
		}

		private void txtPresetDescription_ValueChanged(object sender, System.EventArgs e)
		{
			// The type, name and description handlers all share one rule for enabling Save.
			this.SetButtonsEnabledStatus();
		}

		private void txtPresetName_ValueChanged(object sender, System.EventArgs e)
		{
			this.SetButtonsEnabledStatus();

			// For example a name containing a question mark shows the error icon, while an empty
			// string clears it.
			if (!(PresetsManager.IsPresetNameValid(this.txtPresetName.Text)))
			{
				// The second argument is the list of characters named in the message shown to the
				// user.
				string errorText = SR.GetString("EditPreset_InvalidCharactersError", "\\/:*?<>|\"");
				this.errorProvider1.SetError(this.txtPresetName, errorText);
			}
			else
			{
				this.errorProvider1.SetError(this.txtPresetName, String.Empty);
			}
		}

		/// <summary>
		/// Rebuilds the save tab's folder combo from the registry list, so it reflects writes made
		/// when leaving the folders tab.
		/// </summary>
		private void LoadSavePresetFolderList()
		{
			// The selection is kept by position, not by folder. If the list is shorter after a
			// reload, the selection falls back to item 0, which is the default folder and is
			// always present.
			int currentIndex = this.coPresetsFolders.SelectedIndex;
			this.coPresetsFolders.Items.Clear();

			this.coPresetsFolders.Items.Add(this.PresetsManager.DefaultPresetFolderLiteral);

			PresetFolderInfo[] presetFolderInfos = this.PresetsManager.GetUserDefinedPresetsFolders(this.userDefinedFoldersRegKey, true, true, false);

			// Null entries in the returned array are skipped.
			foreach (PresetFolderInfo folderInfo in presetFolderInfos)
			{
				if (folderInfo != null)
				{
					// The PresetFolderInfo is stored as the item's data value and its full path is
					// the display text, which cmdSavePreset_Click depends on.
					this.coPresetsFolders.Items.Add(folderInfo, folderInfo.DirectoryInfo.FullName);
				}
			}

			// Example: index 3 selected before and only two folders now gives four items, so 3 is
			// kept; with one folder it falls back to 0.
			if (currentIndex > -1 && currentIndex < this.coPresetsFolders.Items.Count)
			{
				this.coPresetsFolders.SelectedIndex = currentIndex;
			}
			else
			{
				this.coPresetsFolders.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Also fires when SetupSavePresetTab sets CheckedIndex, which brings the Save state up to
		/// date.
		/// </summary>
		private void opPresetType_ValueChanged(object sender, System.EventArgs e)
		{
			this.SetButtonsEnabledStatus();
		}

		/// <summary>
		/// Only changes the list on screen; the registry is written later when the tab is left or
		/// the dialog closes.
		/// </summary>
		private void cmdAddPreset_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.DialogResult result = this.FolderBrowser.ShowDialog(this);

			// A cancelled browse or an empty path adds nothing. New folders are added checked,
			// meaning active. Duplicates are not filtered out.
			if (result == System.Windows.Forms.DialogResult.OK && this.FolderBrowser.DirectoryPath.Length > 0)
			{
				this.liUserDefinedFolders.Items.Add(this.FolderBrowser.DirectoryPath, true);
			}
		}

		private void cmdRemovePreset_Click(object sender, System.EventArgs e)
		{
			string caption = SR.GetString("PresetsOptions_ConfirmRemoveMsgCaption");
			// liUserDefinedFolders.Text is the selected entry's text, so the message names the
			// folder being removed.
			string messageText = SR.GetString("PresetsOptions_ConfirmRemoveMsgText", this.liUserDefinedFolders.Text);

			DialogResult result = MessageBox.Show(this, messageText,
				caption,
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2);

			if (result == DialogResult.Yes)
			{
				int currentIndex = this.liUserDefinedFolders.SelectedIndex;

				// The button is enabled only while an item is selected, so currentIndex is a valid
				// index here. After removal the same position is reselected, or the last item if
				// the removed one was at the end.
				this.liUserDefinedFolders.Items.RemoveAt(currentIndex);

				if (this.liUserDefinedFolders.Items.Count > 0)
				{
					if (currentIndex < this.liUserDefinedFolders.Items.Count)
					{
						this.liUserDefinedFolders.SelectedIndex = currentIndex;
					}
					else
					{
						this.liUserDefinedFolders.SelectedIndex = this.liUserDefinedFolders.Items.Count - 1;
					}
				}
			}
		}

		/// <summary>
		/// Lets the caller learn after the dialog closes whether any preset was written during the
		/// session.
		/// </summary>
		internal bool PresetSaved
		{
			get
			{
				return this.presetSaved;
			}
		}

		/// <summary>
		/// Holds the type used by the most recent successful save; it stays Both if nothing was
		/// saved.
		/// </summary>
		internal PresetType LastPresetTypeSaved
		{
			get
			{
				return this.lastPresetTypeSaved;
			}
		}

		/// <summary>
		/// Holds the name typed for the most recent successful save; it stays empty if nothing was
		/// saved.
		/// </summary>
		internal string LastPresetNameSaved
		{
			get
			{
				return this.lastPresetNameSaved;
			}
		}

		/// <summary>
		/// Reads SelectedTab.Index, so it expects a tab to be selected.
		/// </summary>
		private bool SelectedTabIsSavePreset
		{
			get
			{
				return this.TabIsSavePresetTab(this.tabMain.SelectedTab.Index);
			}
		}

		private bool SelectedTabIsUserDefinedFolders
		{
			get
			{
				return this.TabIsUserDefinedFoldersTab(this.tabMain.SelectedTab.Index);
			}
		}

		/// <summary>
		/// Compares keys, not positions, so hiding a tab or changing tab order does not change the
		/// result.
		/// </summary>
		private bool TabIsSavePresetTab(int tabIndex)
		{
			return (this.tabMain.Tabs[tabIndex].Key == TABPAGE_SAVEPRESET);
		}

		private bool TabIsUserDefinedFoldersTab(int tabIndex)
		{
			return (this.tabMain.Tabs[tabIndex].Key == TABPAGE_USERDEFINEDFOLDERS);
		}

		/// <summary>
		/// Converts the option set's CheckedIndex into the PresetType passed to SavePreset and
		/// recorded after a save.
		/// </summary>
		private Infragistics.Win.PresetType CurrentPresetType
		{
			get
			{
				// The index order Look, Behavior, Both must match the items in opPresetType and
				// the switch in SetupSavePresetTab. An unchecked set (index -1) is treated as
				// Both.
				switch(this.opPresetType.CheckedIndex)
				{
					case 0:
						return PresetType.Appearance;
					case 1:
						return PresetType.Behaviors;
					case 2:
						return PresetType.Both;
					default:
						return PresetType.Both;
				}
			}
		}

		/// <summary>
		/// Example: a name of three spaces trims to length 0, so Save stays disabled whatever else
		/// is filled in.
		/// </summary>
		private void SetButtonsEnabledStatus()
		{
			// Save needs a preset type, a name and a description that are not blank after
			// trimming, and a folder. Name validity is only flagged by the error provider and does
			// not disable the button.
			this.cmdSavePreset.Enabled = (this.opPresetType.CheckedIndex > -1)
										&& (this.txtPresetName.Text.Trim().Length > 0 && this.txtPresetDescription.Text.Trim().Length > 0)
										&& (this.coPresetsFolders.SelectedIndex > -1);
		}

		/// <summary>
		/// Opened with CreateSubKey, so the key is created if it is missing.
		/// </summary>
		private void UpdateRegistryWithUserDefinedFolders()
		{
			// Each list entry is written as value "Folder" + index, holding "1," or "0," (checked
			// or unchecked) followed by the path, e.g. "Folder0" = "1,C:\Presets". Only indexes 0
			// to Count-1 are written, and values left from a longer earlier list are deleted
			// here.
			RegistryKey regKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(this.userDefinedFoldersRegKey);

			if (regKey != null)
			{
				try
				{
					for(int i = 0 ; i < this.liUserDefinedFolders.Items.Count ; i++)
					{
						string folderNameWithActiveIndicator = this.liUserDefinedFolders.GetItemCheckState(i) == CheckState.Checked ? "1," : "0,";
						regKey.SetValue("Folder" + i.ToString(), folderNameWithActiveIndicator + this.liUserDefinedFolders.Items[i].ToString());
					}

					// Deletion walks up from Count and stops at the first missing index: with 2
					// entries now and 4 before, Folder2 and Folder3 are deleted and the loop ends
					// at Folder4.
					for(int i = this.liUserDefinedFolders.Items.Count ; regKey.GetValue("Folder" + i.ToString()) != null ; i++)
					{
						regKey.DeleteValue("Folder" + i.ToString(), false);
					}
				}
				finally 
				{
					if (regKey != null)
					{
						regKey.Close();
					}

					// Runs even if a write throws, so a failed write is not retried when the
					// dialog closes.
					this.updateRegistryWithPresetsFolders = false;
				}
			}
		}

		/// <summary>
		/// Passes the two check boxes to the manager, which stores the built-in folder search
		/// flags.
		/// </summary>
		private void UpdateRegistryWithBuiltInFolderSearchOptions()
		{
			this.PresetsManager.SetCustomFolderSearchOption(this.chSearchCustomFolder.Checked);
			this.PresetsManager.SetStandardFolderSearchOption(this.chSearchStandardFolder.Checked);
		}

		/// <summary>
		/// Fills the folders tab from the registry each time it is selected, replacing unsaved list
		/// edits unless SelectedTabChanging already wrote them.
		/// </summary>
		private void SetupPresetsFoldersTab()
		{
			if (this.userDefinedFoldersTabInitialized == false)
			{
				this.userDefinedFoldersTabInitialized = true;
			}

			PresetFolderInfo[] presetFolderInfo = this.PresetsManager.GetUserDefinedPresetsFolders(this.userDefinedFoldersRegKey, false, false, true);

			// When the read returns null, the list on screen and the write-back flag are left as
			// they were.
			if (presetFolderInfo != null)
			{
				this.liUserDefinedFolders.Items.Clear();

				foreach(PresetFolderInfo folderInfo in presetFolderInfo)
				{
					// IsActive becomes the check state, which UpdateRegistryWithUserDefinedFolders
					// writes back as the leading "1," or "0,".
					this.liUserDefinedFolders.Items.Add(folderInfo.DirectoryInfo.FullName, folderInfo.IsActive);
				}

				// Set only when the folder list was read, so the registry is rewritten only from a
				// list that was loaded from it.
				this.updateRegistryWithPresetsFolders = true;
			}

			this.chSearchCustomFolder.Checked = this.PresetsManager.GetCustomFolderSearchOption();
			this.chSearchStandardFolder.Checked = this.PresetsManager.GetStandardFolderSearchOption();

			// The third argument selects the Custom folder (true) or the Standard folder (false)
			// for this control type and platform.
			this.lblCustomFolderPath.Text = this.PresetsManager.GetPresetsFolderForType(this.targetControl.GetPresetTargetTypeName(), this.presetsPlatform, true).FullName;
			this.lblStandardFolderPath.Text = this.PresetsManager.GetPresetsFolderForType(this.targetControl.GetPresetTargetTypeName(), this.presetsPlatform, false).FullName;
		}

		private void SetupSavePresetTab()
		{
			if (this.savePresetTabInitialized == false)
			{
				// A PresetType other than these three leaves no option checked, which keeps Save
				// disabled until the user picks one.
				switch(this.initialPresetType)
				{
					case PresetType.Appearance:
						this.opPresetType.CheckedIndex = 0;
						break;
					case PresetType.Behaviors:
						this.opPresetType.CheckedIndex = 1;
						break;
					case PresetType.Both:
						this.opPresetType.CheckedIndex = 2;
						break;
				}
				
				this.ResetSavePresetTextFields();

				this.savePresetTabInitialized = true;
			}

			// Runs on every visit to the tab, so folders added on the folders tab show up in the
			// combo. Only the type choice and the text fields are reset, and only on the first
			// visit.
			this.LoadSavePresetFolderList();
		}

		/// <summary>
		/// Called on the first visit to the save tab and after each successful save.
		/// </summary>
		private void ResetSavePresetTextFields()
		{
			this.txtPresetName.Text = String.Empty;
			this.txtPresetDescription.Text = String.Empty;
		}
	}
}
