/*
 * Builds a skeleton tool-click handler for tools the user picks from the toolbars manager, either
 * a C# switch or a VB Select Case on e.Tool.Key, and shows it colour-coded in a rich text box for
 * selecting and copying. On Load, stored settings are read from the current user's registry key,
 * and then the category combo is filled. Picking a category refills the tool list, and any change
 * to the tool selection, language or comment option rebuilds the code. The suppressCodeGeneration
 * flag is shared between the bulk select/clear handlers and the generator, so a bulk change
 * produces one rebuild. Window geometry, splitter position and the option settings are written
 * back to the registry when the form closes.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Security.Permissions;
	using System.Text;
	using Microsoft.Win32;
	using System.Drawing.Imaging;
	using Infragistics.Shared;


	/// <summary>
	/// Used by a CustomizeDialog to generate code for the user.
	/// </summary>
	internal class CustomizeDialogGenerateCode : System.Windows.Forms.Form
	{
		#region Private Variables
		/// <summary>
		/// The form is split into a left panel with the language options and the tool list, a
		/// splitter, a filling panel with the code box and its two buttons, and a bottom strip
		/// holding Close.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.RadioButton opVB;
		private System.Windows.Forms.Button cmdCopyToClipboard;
		private System.Windows.Forms.Button cmdSelectAllCode;
		private System.Windows.Forms.Button cmdSelectAllTools;
		private System.Windows.Forms.Button cmdClearAllTools;
		private System.Windows.Forms.ComboBox coCategories;
		private System.Windows.Forms.ListBox lstTools;
		private System.Windows.Forms.ContextMenu contextMenuTools;
		private System.Windows.Forms.MenuItem mnuSortTools;		
		private System.Windows.Forms.RichTextBox rtfGeneratedCode;
		private System.Windows.Forms.Splitter spMain;
        private System.Windows.Forms.RadioButton opCSharp;
		private System.Windows.Forms.CheckBox chGenerateComments;
		private System.Windows.Forms.MenuItem mnuShowToolKeys;
		/// <summary>
		/// Starts hidden; GenerateCodeForSelectedTools moves it over the code box, sized to match,
		/// while the text is rebuilt and recoloured.
		/// </summary>
		private System.Windows.Forms.PictureBox picCoverup;
		private System.Windows.Forms.Label lblViewGeneratedCode;
		private System.Windows.Forms.Label lblSelectTools;
		private System.Windows.Forms.Label lblSelectLanguageOptions;
		#endregion //Private Variables


		// Required designer variable.
		private System.ComponentModel.Container components = null;

		// Instance of Ultratoolbars associated with this dialog.
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarsManager = null;

        /// <summary>
        /// While true, GenerateCodeForSelectedTools returns at once; the bulk selection handlers
        /// set it around their loops so the SelectedIndexChanged events raised per item do not each
        /// rebuild the code.
        /// </summary>
        private bool suppressCodeGeneration = false;

		#region Constructor

		public CustomizeDialogGenerateCode(Infragistics.Win.UltraWinToolbars.UltraToolbarsManager toolbarsManager)
		{
			// Must run before InitializeDialogStrings, which writes the Text of controls created
			// here.
			InitializeComponent();

			InitializeDialogStrings();

			// Kept for category loading, tool enumeration and owner drawing of the tool list.
			this.toolbarsManager = toolbarsManager;

			// ControlBox overrides the false set in InitializeComponent; the two box flags are set
			// false again below, leaving a close button without minimize or maximize.
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;

			// Allow the dialog to be resized as a tool window
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;

			//set the minimize and maximize boxes on the title bar to false
			//we don't want the user to maximize this dialog to full screen
			//we also don't want them minimizing it to the task bar
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}
		#endregion //Constructor

		#region InitializeDialogStrings
		/// <summary>
		/// Replaces the designer captions with strings fetched by key; the title set here is
		/// replaced again in the Load handler under a different key.
		/// </summary>
		private void InitializeDialogStrings()
		{
			// Generate Code Dialog Title
			this.Text = SR.GetString("CustomizeDlgGenerateCode_Title");

			// 1. Select language options
			this.lblSelectLanguageOptions.Text = SR.GetString("CustomizeDlgGenerateCode_SelectLanguageOptions");

			// C#
			this.opCSharp.Text = SR.GetString("CustomizeDlgGenerateCode_CSharp");

			// VB.NET
			this.opVB.Text = SR.GetString("CustomizeDlgGenerateCode_VB");

			// Generate comments
			this.chGenerateComments.Text = SR.GetString("CustomizeDlgGenerateCode_GenerateComments");

			// 2. Select Tools
			this.lblSelectTools.Text = SR.GetString("CustomizeDlgGenerateCode_SelectTools");

			// Select all tools
			this.cmdSelectAllTools.Text = SR.GetString("CustomizeDlgGenerateCode_SelectAllTools");

			// Clear all
			this.cmdClearAllTools.Text = SR.GetString("CustomizeDlgGenerateCode_ClearAllTools");

			// 3. View generated Code
			this.lblViewGeneratedCode.Text = SR.GetString("CustomizeDlgGenerateCode_ViewGeneratedCode");

			// Select All Code
			this.cmdSelectAllCode.Text = SR.GetString("CustomizeDlgGenerateCode_SelectAllCode");

			// Copy To Clipboard
			this.cmdCopyToClipboard.Text = SR.GetString("CustomizeDlgGenerateCode_CopyToClipboard");

			// Close
			this.cmdClose.Text = SR.GetString("CustomizeDlgGenerateCode_Close");
		}
		#endregion InitializeDialogStrings

		#region Dispose

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion Dispose

		#region InitializeComponent

		/// <summary>
		/// Both code buttons start disabled and are enabled by the code box's TextChanged and
		/// SelectionChanged handlers; lstTools is owner-drawn with variable height and extended
		/// multi-select; cmdClose returns Cancel and is the CancelButton, so Escape also closes.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1 = new System.Windows.Forms.Panel();
			this.picCoverup = new System.Windows.Forms.PictureBox();
			this.cmdClose = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.rtfGeneratedCode = new System.Windows.Forms.RichTextBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.cmdCopyToClipboard = new System.Windows.Forms.Button();
			this.cmdSelectAllCode = new System.Windows.Forms.Button();
			this.lblViewGeneratedCode = new System.Windows.Forms.Label();
			this.panel6 = new System.Windows.Forms.Panel();
			this.chGenerateComments = new System.Windows.Forms.CheckBox();
			this.coCategories = new System.Windows.Forms.ComboBox();
			this.cmdClearAllTools = new System.Windows.Forms.Button();
			this.cmdSelectAllTools = new System.Windows.Forms.Button();
			this.lblSelectTools = new System.Windows.Forms.Label();
			this.opVB = new System.Windows.Forms.RadioButton();
			this.lstTools = new System.Windows.Forms.ListBox();
			this.contextMenuTools = new System.Windows.Forms.ContextMenu();
			this.mnuSortTools = new System.Windows.Forms.MenuItem();
			this.mnuShowToolKeys = new System.Windows.Forms.MenuItem();
			this.lblSelectLanguageOptions = new System.Windows.Forms.Label();
			this.opCSharp = new System.Windows.Forms.RadioButton();
			this.spMain = new System.Windows.Forms.Splitter();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel6.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.picCoverup,
                                                                                 this.cmdClose});
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 288);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(544, 40);
			this.panel1.TabIndex = 15;
			// 
			// picCoverup
			// 
			this.picCoverup.BackColor = System.Drawing.SystemColors.Window;
			this.picCoverup.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picCoverup.Location = new System.Drawing.Point(256, 8);
			this.picCoverup.Name = "picCoverup";
			this.picCoverup.Size = new System.Drawing.Size(72, 24);
			this.picCoverup.TabIndex = 14;
			this.picCoverup.TabStop = false;
			this.picCoverup.Visible = false;
			// 
			// cmdClose
			// 
			this.cmdClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(462, 8);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(72, 24);
			this.cmdClose.TabIndex = 13;
			this.cmdClose.Text = "Close";
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.panel3});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(215, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(329, 288);
			this.panel2.TabIndex = 17;
			// 
			// panel3
			// 
			this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.rtfGeneratedCode,
                                                                                 this.panel4});
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(329, 288);
			this.panel3.TabIndex = 0;
			// 
			// rtfGeneratedCode
			// 
			this.rtfGeneratedCode.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.rtfGeneratedCode.Font = new System.Drawing.Font("Courier New", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rtfGeneratedCode.HideSelection = false;
			this.rtfGeneratedCode.Location = new System.Drawing.Point(6, 65);
			this.rtfGeneratedCode.Name = "rtfGeneratedCode";
			this.rtfGeneratedCode.Size = new System.Drawing.Size(315, 222);
			this.rtfGeneratedCode.TabIndex = 12;
			this.rtfGeneratedCode.Text = "";
			this.rtfGeneratedCode.WordWrap = false;
			this.rtfGeneratedCode.TextChanged += new System.EventHandler(this.rtfGeneratedCode_TextChanged);
			this.rtfGeneratedCode.SelectionChanged += new System.EventHandler(this.rtfGeneratedCode_SelectionChanged);
			// 
			// panel4
			// 
			this.panel4.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.cmdCopyToClipboard,
                                                                                 this.cmdSelectAllCode,
                                                                                 this.lblViewGeneratedCode});
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(329, 64);
			this.panel4.TabIndex = 14;
			// 
			// cmdCopyToClipboard
			// 
			this.cmdCopyToClipboard.Enabled = false;
			this.cmdCopyToClipboard.Location = new System.Drawing.Point(142, 40);
			this.cmdCopyToClipboard.Name = "cmdCopyToClipboard";
			this.cmdCopyToClipboard.Size = new System.Drawing.Size(178, 24);
			this.cmdCopyToClipboard.TabIndex = 11;
			this.cmdCopyToClipboard.Text = "&Copy To Clipboard";
			this.cmdCopyToClipboard.Click += new System.EventHandler(this.cmdCopyToClipboard_Click);
			// 
			// cmdSelectAllCode
			// 
			this.cmdSelectAllCode.Enabled = false;
			this.cmdSelectAllCode.Location = new System.Drawing.Point(6, 40);
			this.cmdSelectAllCode.Name = "cmdSelectAllCode";
			this.cmdSelectAllCode.Size = new System.Drawing.Size(128, 24);
			this.cmdSelectAllCode.TabIndex = 10;
			this.cmdSelectAllCode.Text = "&Select All";
			this.cmdSelectAllCode.Click += new System.EventHandler(this.cmdSelectAllCode_Click);
			// 
			// lblViewGeneratedCode
			// 
			this.lblViewGeneratedCode.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblViewGeneratedCode.Location = new System.Drawing.Point(4, 16);
			this.lblViewGeneratedCode.Name = "lblViewGeneratedCode";
			this.lblViewGeneratedCode.Size = new System.Drawing.Size(308, 16);
			this.lblViewGeneratedCode.TabIndex = 9;
			this.lblViewGeneratedCode.Text = "3. &View Generated Code";
			// 
			// panel6
			// 
			this.panel6.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.chGenerateComments,
                                                                                 this.coCategories,
                                                                                 this.cmdClearAllTools,
                                                                                 this.cmdSelectAllTools,
                                                                                 this.lblSelectTools,
                                                                                 this.opVB,
                                                                                 this.lstTools,
                                                                                 this.lblSelectLanguageOptions,
                                                                                 this.opCSharp});
			this.panel6.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(215, 288);
			this.panel6.TabIndex = 16;
			// 
			// chGenerateComments
			// 
			this.chGenerateComments.Checked = true;
			this.chGenerateComments.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chGenerateComments.Location = new System.Drawing.Point(32, 60);
			this.chGenerateComments.Name = "chGenerateComments";
			this.chGenerateComments.Size = new System.Drawing.Size(176, 16);
			this.chGenerateComments.TabIndex = 3;
			this.chGenerateComments.Text = "&Generate comments";
			this.chGenerateComments.CheckedChanged += new System.EventHandler(this.chGenerateComments_CheckedChanged);
			// 
			// coCategories
			// 
			this.coCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.coCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coCategories.Location = new System.Drawing.Point(24, 104);
			this.coCategories.Name = "coCategories";
			this.coCategories.Size = new System.Drawing.Size(191, 21);
			this.coCategories.TabIndex = 5;
			this.coCategories.SelectedIndexChanged += new System.EventHandler(this.coCategories_SelectedIndexChanged);
			// 
			// cmdClearAllTools
			// 
			this.cmdClearAllTools.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.cmdClearAllTools.Location = new System.Drawing.Point(120, 264);
			this.cmdClearAllTools.Name = "cmdClearAllTools";
			this.cmdClearAllTools.Size = new System.Drawing.Size(88, 24);
			this.cmdClearAllTools.TabIndex = 8;
			this.cmdClearAllTools.Text = "Clear All";
			this.cmdClearAllTools.Click += new System.EventHandler(this.cmdClearAllTools_Click);
			// 
			// cmdSelectAllTools
			// 
			this.cmdSelectAllTools.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.cmdSelectAllTools.Location = new System.Drawing.Point(24, 264);
			this.cmdSelectAllTools.Name = "cmdSelectAllTools";
			this.cmdSelectAllTools.Size = new System.Drawing.Size(88, 24);
			this.cmdSelectAllTools.TabIndex = 7;
			this.cmdSelectAllTools.Text = "Select All";
			this.cmdSelectAllTools.Click += new System.EventHandler(this.cmdSelectAllTools_Click);
			// 
			// lblSelectTools
			// 
			this.lblSelectTools.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSelectTools.Location = new System.Drawing.Point(8, 88);
			this.lblSelectTools.Name = "lblSelectTools";
			this.lblSelectTools.Size = new System.Drawing.Size(200, 16);
			this.lblSelectTools.TabIndex = 4;
			this.lblSelectTools.Text = "2. Select &Tools";
			// 
			// opVB
			// 
            this.opVB.Location = new System.Drawing.Point(104, 35);
			this.opVB.Name = "opVB";
			this.opVB.Size = new System.Drawing.Size(72, 16);
			this.opVB.TabIndex = 2;
			this.opVB.Text = "&VB .NET";
			this.opVB.Click += new System.EventHandler(this.opVB_Click);
			// 
			// lstTools
			// 
			this.lstTools.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lstTools.ContextMenu = this.contextMenuTools;
			this.lstTools.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lstTools.IntegralHeight = false;
			this.lstTools.Location = new System.Drawing.Point(24, 128);
			this.lstTools.Name = "lstTools";
			this.lstTools.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstTools.Size = new System.Drawing.Size(191, 128);
			this.lstTools.TabIndex = 6;
			this.lstTools.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lstTools_MeasureItem);
			this.lstTools.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstTools_DrawItem);
			this.lstTools.SelectedIndexChanged += new System.EventHandler(this.lstTools_SelectedIndexChanged);
			// 
			// contextMenuTools
			// 
			this.contextMenuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                             this.mnuSortTools,
                                                                                             this.mnuShowToolKeys});
			// 
			// mnuSortTools
			// 
			this.mnuSortTools.Index = 0;
			this.mnuSortTools.Text = "&Sort Tools Alphabetically";
			this.mnuSortTools.Click += new System.EventHandler(this.mnuSortTools_Click);
			// 
			// mnuShowToolKeys
			// 
			this.mnuShowToolKeys.Index = 1;
			this.mnuShowToolKeys.Text = "Show Tool &Keys";
			this.mnuShowToolKeys.Click += new System.EventHandler(this.mnuShowToolKeys_Click);
			// 
			// lblSelectLanguageOptions
			// 
			this.lblSelectLanguageOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblSelectLanguageOptions.Location = new System.Drawing.Point(8, 16);
			this.lblSelectLanguageOptions.Name = "lblSelectLanguageOptions";
			this.lblSelectLanguageOptions.Size = new System.Drawing.Size(192, 16);
			this.lblSelectLanguageOptions.TabIndex = 0;
			this.lblSelectLanguageOptions.Text = "1. S&elect language  options";
			// 
			// opCSharp
			// 
			this.opCSharp.Checked = true;
			this.opCSharp.Location = new System.Drawing.Point(32, 35);
			this.opCSharp.Name = "opCSharp";
			this.opCSharp.Size = new System.Drawing.Size(64, 16);
			this.opCSharp.TabIndex = 1;
			this.opCSharp.TabStop = true;
			this.opCSharp.Text = "C&#";
			this.opCSharp.Click += new System.EventHandler(this.opCSharp_Click);
			// 
			// spMain
			// 
			this.spMain.Location = new System.Drawing.Point(215, 0);
			this.spMain.MinSize = 215;
			this.spMain.Name = "spMain";
			this.spMain.Size = new System.Drawing.Size(6, 288);
			this.spMain.TabIndex = 18;
			this.spMain.TabStop = false;
			// 
			// CustomizeDialogGenerateCode
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(544, 328);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.spMain,
                                                                          this.panel2,
                                                                          this.panel6,
                                                                          this.panel1});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(552, 336);
			this.Name = "CustomizeDialogGenerateCode";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Generate Tool Click Code";
			this.Load += new System.EventHandler(this.CustomizeDialogGenerateCode_Load);
			this.Closed += new System.EventHandler(this.CustomizeDialogGenerateCode_Closed);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion // InitializeComponent

		#region ApplySettingsFromRegistry
		/// <summary>
		/// Each value falls back to the current location, the minimum size or a fixed default when
		/// absent; if any conversion throws, the empty catch skips the remaining values, which keep
		/// their designer state.
		/// </summary>
		private void ApplySettingsFromRegistry()
		{
			try
			{
				// Need permissions to create registry keys, etc., so need to assert.
				RegistryPermission registryPermission = new System.Security.Permissions.RegistryPermission(System.Security.Permissions.RegistryPermissionAccess.AllAccess,Registry.CurrentUser.Name);
				// The assertion holds until this method returns, so callers up the stack need no
				// registry permission of their own.
				registryPermission.Assert();

				// Retrieve UltraToolbars settings that we will apply to this dialog.
				// If they are not found, there is a default value we'll use,
				// so we never leave this method without setting these objects properly.
				RegistryKey settingsRegKey = Registry.CurrentUser.CreateSubKey(CustomizeDialog.REG_KEY);
				if( settingsRegKey != null )
				{
					// Apply size and position
					this.Location = new Point(Convert.ToInt32(settingsRegKey.GetValue( "GenerateCodeDialogX", this.Location.X )),Convert.ToInt32(settingsRegKey.GetValue( "GenerateCodeDialogY", this.Location.Y )));
					this.Size = new Size(Convert.ToInt32(settingsRegKey.GetValue( "GenerateCodeDialogWidth", this.MinimumSize.Width )),Convert.ToInt32(settingsRegKey.GetValue( "GenerateCodeDialogHeight", this.MinimumSize.Height )));

					// Apply splitter position
					this.spMain.SplitPosition = Convert.ToInt32(settingsRegKey.GetValue( "GenerateCodeSplitterPosition", this.spMain.SplitPosition ));

					// Apply language setting
					string language = Convert.ToString(settingsRegKey.GetValue( "Language", "C#" ));
					// Exact, case-sensitive match; a missing value or anything other than "VB",
					// such as "vb", selects C#.
					if(language == "VB")
						this.opVB.Checked = true;
					else
						this.opCSharp.Checked = true;

					// Apply generate comments
					this.chGenerateComments.Checked = Convert.ToBoolean(settingsRegKey.GetValue("GenerateCodeComments",true));

					// Apply sort tools setting
					this.mnuSortTools.Checked = Convert.ToBoolean(settingsRegKey.GetValue("SortTools",false));

					// Apply show tool keys setting
					this.mnuShowToolKeys.Checked = Convert.ToBoolean(settingsRegKey.GetValue("GenerateCodeShowKeys",false));
				}
			}
			catch
			{
			}
		}
		#endregion //ApplySettingsFromRegistry

		#region InitCategoriesAndCommandsLists
		private void InitCategoriesAndCommandsLists()
		{
			// Clear the list box and combo box, and then load up
			// the combo box appropriately with all the categories
			coCategories.Items.Clear();
			lstTools.Items.Clear();
			// Only fills the combo; the tool list is filled when the selection is set below.
			CustomizeDialog.LoadCategoriesIntoControl(toolbarsManager, coCategories, false, true);

			// Select the 'All Commands' category, causing the list box to be filled appropriately.
			int index = CustomizeDialog.FindCategoryInListControl(CategoryType.AllCommands, string.Empty, coCategories);
			// Setting SelectedIndex raises coCategories_SelectedIndexChanged, which fills lstTools
			// and selects its first tool; if the all-commands entry is not found, the first
			// category is used.
			if (index > -1)
				coCategories.SelectedIndex = index;
			else
				coCategories.SelectedIndex = 0;
		}
		#endregion //InitCategoriesAndCommandsLists

		#region GenerateCodeForSelectedTools
		/// <summary>
		/// Example, C# with comments on and one selected tool keyed "Open": "switch (e.Tool.Key)",
		/// "{", the line case "Open": followed by // and the tool's type name, the indented
		/// placeholder comment, "break;", a blank line, then "}". VB emits Case "Open" with a '
		/// comment, no break, and ends with End Select.
		/// </summary>
		private void GenerateCodeForSelectedTools()
		{
            if (this.suppressCodeGeneration)
                return;

			// Cleared before the empty check, so an empty selection leaves an empty box, which
			// also disables Select All through TextChanged.
			rtfGeneratedCode.Text = "";
			if(lstTools.SelectedItems.Count < 1)return;


			// Hide the code until it's regenerated
			this.picCoverup.Parent = this.rtfGeneratedCode.Parent;
			this.picCoverup.Location = this.rtfGeneratedCode.Location;
			this.picCoverup.Size = this.rtfGeneratedCode.Size;
			this.picCoverup.BringToFront();
			this.picCoverup.Visible = true;
			Cursor.Current = Cursors.WaitCursor;

			// Build a string
			System.Text.StringBuilder code = new StringBuilder();

			// Add the first line
			if(opVB.Checked)code.Append( "Select Case e.Tool.Key\r\n" );
			else
			{
				code.Append( "switch (e.Tool.Key)\r\n" );
				code.Append( "{\r\n" );
			}

			// Add the cases
			foreach(ToolWrapper toolWrapper in lstTools.SelectedItems)
			{
				if(toolWrapper != null)
				{
					// If the language is VB, then add the tool as a Select Case
					if(opVB.Checked)
					{
						code.Append( "    Case \"" );
						code.Append(toolWrapper.Tool.Key);
						code.Append("\"");

						if(chGenerateComments.Checked)
						{
							code.Append( "    ' " );
							code.Append(toolWrapper.Tool.GetType().Name);
						}

						code.Append("\r\n");

						if(chGenerateComments.Checked)
						{
							code.Append("        ");
							code.Append(SR.GetString("CustomizeDlgGenerateCode_PlaceCodeHereComment_VB"));
							code.Append("\r\n");
						}

						// VB cases need no terminator, so only the blank separator line is added;
						// the C# branch adds break before its blank line.
						code.Append("\r\n");

					}
					else // otherwise it's C#, so we need a case polymorph
					{
						code.Append( "    case \"" );
						code.Append(toolWrapper.Tool.Key);
						code.Append("\":");

						if(chGenerateComments.Checked)
						{
							code.Append( "    // " );
							code.Append(toolWrapper.Tool.GetType().Name);
						}

						code.Append("\r\n");

						if(chGenerateComments.Checked)
						{
							code.Append("        ");
							code.Append(SR.GetString("CustomizeDlgGenerateCode_PlaceCodeHereComment_CSharp"));
							code.Append("\r\n");

						}

						code.Append("        break;\r\n");
						code.Append("\r\n");
					}
				}
			}

			// Add the last line
			if(opVB.Checked)code.Append("End Select\r\n");
			else
			{
				code.Append( "}\r\n" );
			}

			// Set the generated code into the result textbox
			rtfGeneratedCode.Text = code.ToString();

			// Color the code
			if(opVB.Checked)
			{
				// Comments are coloured last so that green overrides any keyword colour that
				// matched inside comment text.
				SetTextColor("Select Case",Color.Blue);
				SetTextColor("Case",Color.Blue);
				SetTextColor("End Select",Color.Blue);
				SetCommentColor("'");
			}
			else
			{
				SetTextColor( "switch", Color.Blue );
				SetTextColor( "case", Color.Blue );
				SetTextColor( "break", Color.Blue );
				SetCommentColor( @"//" );
			}

			// Call select to make sure the first character is visible
			this.rtfGeneratedCode.SelectionLength = 0;

			// Bring the code back to visibility
			this.picCoverup.Visible = false;
			Cursor.Current = Cursors.Arrow;
			// Pumps pending messages so the area under the hidden cover is repainted before the
			// forced redraw.
			Application.DoEvents();
			this.rtfGeneratedCode.Refresh();
		}
		#endregion //GenerateCodeForSelectedTools	
	
		#region SaveSettingsToRegistry
		/// <summary>
		/// OpenSubKey does not create the key, so nothing is written when it is missing; Language
		/// is stored as "C#" or "VB", the values ApplySettingsFromRegistry reads back.
		/// </summary>
		private void SaveSettingsToRegistry()
		{
			try
			{
				// Need permissions to create registry keys, etc., so need to assert.
				RegistryPermission registryPermission = new System.Security.Permissions.RegistryPermission(System.Security.Permissions.RegistryPermissionAccess.AllAccess,Registry.CurrentUser.Name);
				registryPermission.Assert();

				// Write UltraToolbars settings before closing the dialog, if there's anywhere to persist those settings.
				RegistryKey settingsRegKey = Registry.CurrentUser.OpenSubKey(CustomizeDialog.REG_KEY, true);	// true = writable	
				if( settingsRegKey != null )
				{
					// Persist size and position
					settingsRegKey.SetValue("GenerateCodeDialogX",this.Location.X);
					settingsRegKey.SetValue("GenerateCodeDialogY",this.Location.Y);
					settingsRegKey.SetValue("GenerateCodeDialogWidth",this.Size.Width);
					settingsRegKey.SetValue("GenerateCodeDialogHeight",this.Size.Height);

					// Persist splitter position
					settingsRegKey.SetValue("GenerateCodeSplitterPosition",this.spMain.SplitPosition);

					// Persist language settings
					settingsRegKey.SetValue("Language",opCSharp.Checked==true?"C#":"VB");

					// Persist generate comments setting
					settingsRegKey.SetValue("GenerateCodeComments",this.chGenerateComments.Checked);

					// Persist sort tools setting
					settingsRegKey.SetValue("SortTools",this.mnuSortTools.Checked);

					// Persist show tool keys setting
					settingsRegKey.SetValue("GenerateCodeShowKeys",this.mnuShowToolKeys.Checked);
				}
			}	
			catch
			{
			}
		}
		#endregion //SaveSettingsToRegistry

		#region SetCommentColor
		/// <summary>
		/// Colours everything from each match of the marker to the end of its line in green.
		/// Example: a marker at index 20 on a line whose last character is at index 24 selects
		/// indexes 20 to 23, length 4, and the next search starts at 26.
		/// </summary>
		void SetCommentColor(string commentCharacter)
		{
			// Search for the first index of the commentCharacter
			int prevIndex = 0;
			int index = -1;
			while(true)
			{
				index = rtfGeneratedCode.Find(commentCharacter,prevIndex,RichTextBoxFinds.NoHighlight|RichTextBoxFinds.MatchCase|RichTextBoxFinds.WholeWord);
				if(index == -1)break;

				// Found it index, so select text off of it and format it
				int line = rtfGeneratedCode.GetLineFromCharIndex(index);
				int endLine = index;
				// Walks forward one character at a time until GetLineFromCharIndex reports a new
				// line; stepping back one gives the last character of the match's line.
				for(;endLine<this.rtfGeneratedCode.Text.Length;endLine++)
				{
					if(rtfGeneratedCode.GetLineFromCharIndex(endLine) != line)
						break;
				}
				endLine--;

				// Format Found Area
				if(endLine > index)
				{
					this.rtfGeneratedCode.SelectionStart = index;
					this.rtfGeneratedCode.SelectionLength = endLine - index;
					this.rtfGeneratedCode.SelectionColor = Color.Green;

					// For next find
					prevIndex = endLine + "\r\n".Length;
				}
				else
				{
					// No text follows the marker on its line, so the search just moves past the
					// marker.
					prevIndex = index + commentCharacter.Length;
				}

				// Finding next match
			}
		}
		#endregion //SetCommentColor

		#region SetTextColor
		/// <summary>
		/// Colours every whole-word, case-sensitive match; a tool key such as "showcase" is
		/// therefore not coloured by the "case" pass, and in VB "Case" also matches the Case inside
		/// "Select Case".
		/// </summary>
		void SetTextColor(string text, System.Drawing.Color color)
		{
			// Search for the first index of the text
			int prevIndex = 0;
			int index = -1;
			while(true)
			{
				index = rtfGeneratedCode.Find(text,prevIndex,RichTextBoxFinds.NoHighlight|RichTextBoxFinds.MatchCase|RichTextBoxFinds.WholeWord);
				if(index == -1)break;

				// Format Found Area
				this.rtfGeneratedCode.SelectionStart = index;
				this.rtfGeneratedCode.SelectionLength = text.Length;
				this.rtfGeneratedCode.SelectionColor = color;

				// For next find
				prevIndex = index + text.Length;

				// Finding next match
			}
		}
		#endregion // SetTextColor

		#region EventHandlers

		#region CustomizeDialogGenerateCode_Load
		/// <summary>
		/// Settings load before the lists so the show-keys flag is in place when the tool wrappers
		/// are built; filling the lists last sets off category fill, selection of the first tool
		/// and the first code build.
		/// </summary>
		private void CustomizeDialogGenerateCode_Load(object sender, System.EventArgs e)
		{
			this.Text = SR.GetString("CustomizeDialogGenerateToolClickCodeTitle");

			// Apply settings from registry.
			ApplySettingsFromRegistry();

			// Load the lists (causes events to fire)
			InitCategoriesAndCommandsLists();
		}
		#endregion // CustomizeDialogGenerateCode_Load
		
		#region coCategories_SelectedIndexChanged
		private void coCategories_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is chosen.
			if(coCategories.SelectedIndex < 0) return;

			// Clear the list before adding new commands to it
			lstTools.Items.Clear();

			// Return if it's not the right type of object
			CategoryWrapper category=null;			
			category = coCategories.Items[coCategories.SelectedIndex] as CategoryWrapper;		

			// Return if we couldn't get the object selected in the cagetory box
			if(category == null) return;

			// Go through and see if any commands belong to the category selected
			// response will record our answer
			ToolWrapper tool = null;
			foreach(ToolBase t  in this.toolbarsManager.Tools)
			{
				// Includes every tool for all commands, tools with an empty category for
				// unassigned, and tools whose category equals the entry's text ignoring case under
				// the current culture for user-defined.
				if(category.Type == CategoryType.AllCommands                                                   //All Commands
					||(category.Type == CategoryType.UnassignedCommands && t.SharedProps.Category == string.Empty)  //Unassigned commands && unassigned Categroy
					||(category.Type == CategoryType.UserDefined && t.SharedProps.Category.ToUpper(System.Globalization.CultureInfo.CurrentCulture) == category.ToString().ToUpper(System.Globalization.CultureInfo.CurrentCulture)))	
				{
					// Skips tools hidden by MDI merge, merge tools with no underlying tool, and
					// control container tools.
					if(!t.IsHiddenByMdiMerge && (!t.IsMdiMergeTool || t.UnderlyingTool != null) && !(t is ControlContainerTool))
					{
						tool = new ToolWrapper(t);
						tool.IncludeKeyInToString = this.mnuShowToolKeys.Checked;
						lstTools.Items.Add(tool);
					}
				}
			}

			// Select the first tool in the list
			if(lstTools.Items.Count > 0)
				this.lstTools.SelectedIndex = 0;
		}
		#endregion // coCategories_SelectedIndexChanged

		#region mnuSortTools
		private void mnuSortTools_Click(object sender, System.EventArgs e)
		{
			// Sorted sorts the items already in the list; turning it off does not restore their
			// original order, so the list is refilled from the manager, which also resets the
			// selection to the first tool.
			this.mnuSortTools.Checked = !mnuSortTools.Checked;

			// Sort on or off
			this.lstTools.Sorted = mnuSortTools.Checked;

			// Set categories again if it's been turned off
			if(false == mnuSortTools.Checked)
				this.coCategories_SelectedIndexChanged(this.coCategories,new System.EventArgs());
		}
		#endregion // mnuSortTools

		#region mnuShowToolKeys
		private void mnuShowToolKeys_Click(object sender, System.EventArgs e)
		{
			// Each wrapper copied the flag when it was made, so the list is rebuilt to change the
			// displayed text; the selection then resets to the first tool.
			mnuShowToolKeys.Checked = !mnuShowToolKeys.Checked;

			// Set categories again
			this.coCategories_SelectedIndexChanged(this.coCategories,new System.EventArgs());
		}
		#endregion // mnuShowToolKeys

		#region cmdSelectAllTools_Click
		private void cmdSelectAllTools_Click(object sender, System.EventArgs e)
		{
            this.suppressCodeGeneration = true;

            this.lstTools.SuspendLayout();

			for(int i=0; i<this.lstTools.Items.Count; i++)
				this.lstTools.SetSelected(i, true);

            this.lstTools.ResumeLayout();

            this.suppressCodeGeneration = false;

			// Runs after the flag is cleared, giving one rebuild covering every selected tool.
			GenerateCodeForSelectedTools();
		}
		#endregion // cmdSelectAllTools_Click

		#region cmdClearAllTools_Click
		private void cmdClearAllTools_Click(object sender, System.EventArgs e)
		{
            this.suppressCodeGeneration = true;

			for(int i=0; i<this.lstTools.Items.Count; i++)
				this.lstTools.SetSelected(i, false);

            this.suppressCodeGeneration = false;

			// Nothing is selected now, so the rebuild clears the code box and returns early.
			GenerateCodeForSelectedTools();
		}
		#endregion // cmdClearAllTools_Click

		#region lstTools_SelectedIndexChanged
		private void lstTools_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			GenerateCodeForSelectedTools();
		}
		#endregion // lstTools_SelectedIndexChanged

		#region opCSharp_Click
		private void opCSharp_Click(object sender, System.EventArgs e)
		{
			// Doesn't hurt to regenerate if it's already been chosen
			GenerateCodeForSelectedTools();
		}
		#endregion // opCSharp_Click

		#region opVB_Click
		private void opVB_Click(object sender, System.EventArgs e)
		{
			// Doesn't hurt to regenerate if it's already been chosen
			GenerateCodeForSelectedTools();
		}
		#endregion // opVB_Click

		#region cmdSelectAllCode_Click
		private void cmdSelectAllCode_Click(object sender, System.EventArgs e)
		{
			this.rtfGeneratedCode.SelectionStart = 0;
			this.rtfGeneratedCode.SelectionLength = this.rtfGeneratedCode.Text.Length;
		}
		#endregion // cmdSelectAllCode_Click

		#region cmdCopyToClipboard_Click
		private void cmdCopyToClipboard_Click(object sender, System.EventArgs e)
		{
			// Put the selected text into the clipboard
			Clipboard.SetDataObject(rtfGeneratedCode.SelectedText, false);
		}
		#endregion // cmdCopyToClipboard_Click

		#region lstTools_MeasureItem
		private void lstTools_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			// Item height and drawing come from shared routines that take the manager and this
			// form.
			CustomizeDialog.ProcessMeasureItem( this.toolbarsManager, this, sender, e );
		}
		#endregion // lstTools_MeasureItem
		
		#region lstTools_DrawItem
		private void lstTools_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			CustomizeDialog.ProcessDrawItem(this.toolbarsManager, this, sender, e);
		}
		#endregion // lstTools_DrawItem

		#region rtfGeneratedCode_SelectionChanged
		private void rtfGeneratedCode_SelectionChanged(object sender, System.EventArgs e)
		{
			// Only turn on copy if we have a valid selection length
			this.cmdCopyToClipboard.Enabled = rtfGeneratedCode.SelectionLength > 0;
		}
		#endregion // rtfGeneratedCode_SelectionChanged

		#region rtfGeneratedCode_TextChanged
		private void rtfGeneratedCode_TextChanged(object sender, System.EventArgs e)
		{
			// Only turn on select all if there is any code
			this.cmdSelectAllCode.Enabled = rtfGeneratedCode.Text != System.String.Empty;
		}
		#endregion  // rtfGeneratedCode_TextChanged

		#region CustomizeDialogGenerateCode_Closed
		private void CustomizeDialogGenerateCode_Closed(object sender, System.EventArgs e)
		{
			// Saves the location and size the form has at the moment it closes.
			SaveSettingsToRegistry();
		}
		#endregion // CustomizeDialogGenerateCode_Closed

		#region chGenerateComments_CheckedChanged
		private void chGenerateComments_CheckedChanged(object sender, System.EventArgs e)
		{
			// Also raised when ApplySettingsFromRegistry sets Checked during Load.
			GenerateCodeForSelectedTools();
		}
		#endregion // chGenerateComments_CheckedChanged

		#endregion EventHandlers	
	}
}
