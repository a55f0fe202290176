/*
 * Shows a modal form that turns the standard WinForms ToolBar controls listed by the manager's
 * FormToolbarControls into UltraToolbar objects and tools inside an UltraToolbarsManager. The
 * constructor builds and localizes the controls, then InitDialog does two things: it picks
 * image-option defaults from which image lists the manager has, and it stacks one
 * ToolbarPickerControl per toolbar in pnlToolbars. The pickers' selection events keep the Import
 * button enabled only while some picker is selected. Clicking Import sizes the progress bar,
 * converts each selected toolbar and its buttons in ProcessSelectedToolbars, and reports success
 * or failure. Once the import starts, the form closes whether or not it fails.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace Infragistics.Win.UltraWinToolbars
{
    using Infragistics.Shared;
	/// <summary>
	/// Dialog used to import the toolbar controls of a form into the toolbars manager.
	/// </summary>
	internal class ImportToolbarControlsDialog : System.Windows.Forms.Form
	{
		// controls
		private System.Windows.Forms.Button cmdImport;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtCategory;
		private System.Windows.Forms.RadioButton opAddImagesToTool;
		private System.Windows.Forms.RadioButton opAddImagesToImagelist;
		private System.Windows.Forms.RadioButton opImageListSmall;
		private System.Windows.Forms.RadioButton opImageListLarge;
		private System.Windows.Forms.Panel pnlToolbars;
		private System.Windows.Forms.RadioButton opAssignToLargeImage;
		private System.Windows.Forms.RadioButton opAssignToSmallImage;
		private System.Windows.Forms.Panel pnlImageListOptions;
		private System.Windows.Forms.Panel pnlImageOptions;
		private System.Windows.Forms.Label lblImporting;
		private System.Windows.Forms.Label lblSelectToolbarControls;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar1;
        private System.Windows.Forms.GroupBox groupBox1;

		// member variables
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Supplies the toolbars to import and receives the created toolbars, tools and images. It
		/// must be set before InitDialog runs, because InitDialog reads its image lists and
		/// toolbars.
		/// </summary>
		private UltraToolbarsManager toolbarsManager = null;

		internal ImportToolbarControlsDialog(UltraToolbarsManager toolbarsManager)
		{
			// InitializeComponent creates the controls, so it must run before
			// InitializeDialogStrings, which overwrites their designer texts.
			InitializeComponent();
            InitializeDialogStrings();

			// store the toolbarsmanager
			this.toolbarsManager = toolbarsManager;

			// initialize the dialog
			InitDialog();

            // The net effect of these lines is a visible control box with no maximize or minimize
            // buttons and a fixed dialog border. The designer had set ControlBox to false.
            this.MaximizeBox = true;
            this.MinimizeBox = true;
            this.ControlBox = true;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
        }

        private void InitializeDialogStrings()
        {
            this.cmdImport.Text = SR.GetString( "ImportDlgImport" );
            this.cmdCancel.Text = SR.GetString( "ImportDlgCancel" );
            this.label3.Text = SR.GetString( "ImportDlgAssign" );
            // The localized text becomes the default category that ProcessSelectedToolbars stamps
            // on every imported tool.
            this.txtCategory.Text = SR.GetString( "ImportDlgImported" );
            this.groupBox1.Text = SR.GetString( "ImportDlgOptions" );
            this.Text = SR.GetString( "ImportDlgImportToolbarControls" );
            this.opAddImagesToTool.Text = SR.GetString( "ImportDlgAssignImagesToImageProp" );
            this.opAssignToSmallImage.Text = SR.GetString( "ImportDlgAssignToSmallImage" );
            this.opAssignToLargeImage.Text = SR.GetString( "ImportDlgAssignToLargeImage" );
            this.opAddImagesToImagelist.Text = SR.GetString( "ImportDlgAddImagesToImageList" );
            this.opImageListSmall.Text = SR.GetString( "ImportDlgAddToSmallImageList" );
            this.opImageListLarge.Text = SR.GetString( "ImportDlgAddToLargeImageList" );
            this.lblSelectToolbarControls.Text = SR.GetString( "ImportDlgSelectToolbarControls" );
            this.lblImporting.Text = SR.GetString( "ImportDlgImporting" );
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

				if(pnlToolbars != null && !pnlToolbars.IsDisposed)
				{
					// Casts every child of pnlToolbars to ToolbarPickerControl, which holds
					// because InitDialog adds only pickers there. Unhooking here drops the
					// pickers' references back to this form.
					foreach(ToolbarPickerControl pickerControl in pnlToolbars.Controls)
					{
						if(pickerControl != null)
							pickerControl.OnSelectionChanged -= new ToolbarPickerControl.OnSelectionChangedEventHandler(this.OnToolBarSelectionChanged);
					}
				}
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
			this.cmdImport = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.txtCategory = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.pnlImageListOptions = new System.Windows.Forms.Panel();
			this.opImageListLarge = new System.Windows.Forms.RadioButton();
			this.opImageListSmall = new System.Windows.Forms.RadioButton();
			this.opAddImagesToTool = new System.Windows.Forms.RadioButton();
			this.opAddImagesToImagelist = new System.Windows.Forms.RadioButton();
			this.pnlImageOptions = new System.Windows.Forms.Panel();
			this.opAssignToLargeImage = new System.Windows.Forms.RadioButton();
			this.opAssignToSmallImage = new System.Windows.Forms.RadioButton();
			this.lblSelectToolbarControls = new System.Windows.Forms.Label();
			this.pnlToolbars = new System.Windows.Forms.Panel();
			this.lblImporting = new System.Windows.Forms.Label();
			this.ultraProgressBar1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.groupBox1.SuspendLayout();
			this.pnlImageListOptions.SuspendLayout();
			this.pnlImageOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdImport
			// 
			this.cmdImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdImport.Enabled = false;
			this.cmdImport.Location = new System.Drawing.Point(341, 18);
			this.cmdImport.Name = "cmdImport";
			this.cmdImport.Size = new System.Drawing.Size(88, 24);
			this.cmdImport.TabIndex = 11;
			this.cmdImport.Text = "&Import";
			this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(341, 50);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(88, 24);
			this.cmdCancel.TabIndex = 12;
			this.cmdCancel.Text = "&Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// label3
			// 
			this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label3.Location = new System.Drawing.Point(16, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(280, 16);
			this.label3.TabIndex = 1;
			this.label3.Text = "&Assign the following Category to all imported tools";
			// 
			// txtCategory
			// 
			this.txtCategory.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtCategory.Location = new System.Drawing.Point(16, 48);
			this.txtCategory.Name = "txtCategory";
			this.txtCategory.Size = new System.Drawing.Size(160, 21);
			this.txtCategory.TabIndex = 2;
			this.txtCategory.Text = "Imported";
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.pnlImageListOptions,
																					this.opAddImagesToTool,
																					this.label3,
																					this.txtCategory,
																					this.opAddImagesToImagelist,
																					this.pnlImageOptions});
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(16, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(312, 284);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Options";
			// 
			// pnlImageListOptions
			// 
			this.pnlImageListOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.opImageListLarge,
																							  this.opImageListSmall});
			this.pnlImageListOptions.Location = new System.Drawing.Point(32, 224);
			this.pnlImageListOptions.Name = "pnlImageListOptions";
			this.pnlImageListOptions.Size = new System.Drawing.Size(248, 48);
			this.pnlImageListOptions.TabIndex = 9;
			// 
			// opImageListLarge
			// 
			this.opImageListLarge.Enabled = false;
			this.opImageListLarge.Location = new System.Drawing.Point(0, 24);
			this.opImageListLarge.Name = "opImageListLarge";
			this.opImageListLarge.Size = new System.Drawing.Size(232, 16);
			this.opImageListLarge.TabIndex = 8;
			this.opImageListLarge.Text = "Add to ImageListLar&ge";
			// 
			// opImageListSmall
			// 
			this.opImageListSmall.Checked = true;
			this.opImageListSmall.Enabled = false;
			this.opImageListSmall.Name = "opImageListSmall";
			this.opImageListSmall.Size = new System.Drawing.Size(232, 16);
			this.opImageListSmall.TabIndex = 7;
			this.opImageListSmall.TabStop = true;
			this.opImageListSmall.Text = "Add to ImageListS&mall";
			// 
			// opAddImagesToTool
			// 
			this.opAddImagesToTool.Location = new System.Drawing.Point(16, 88);
			this.opAddImagesToTool.Name = "opAddImagesToTool";
			this.opAddImagesToTool.Size = new System.Drawing.Size(280, 32);
			this.opAddImagesToTool.TabIndex = 3;
			this.opAddImagesToTool.Text = "Assign imported images &directly to imported tool\'s image property";
			this.opAddImagesToTool.CheckedChanged += new System.EventHandler(this.opAddImagesToTool_CheckedChanged);
			// 
			// opAddImagesToImagelist
			// 
			this.opAddImagesToImagelist.Location = new System.Drawing.Point(16, 176);
			this.opAddImagesToImagelist.Name = "opAddImagesToImagelist";
			this.opAddImagesToImagelist.Size = new System.Drawing.Size(280, 48);
			this.opAddImagesToImagelist.TabIndex = 6;
			this.opAddImagesToImagelist.Text = "A&dd imported images to imagelist and assign image index to the imported tool\'s imag" +
				"e property ";
			this.opAddImagesToImagelist.CheckedChanged += new System.EventHandler(this.opAddImagesToImagelist_CheckedChanged);
			// 
			// pnlImageOptions
			// 
			this.pnlImageOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.opAssignToLargeImage,
																						  this.opAssignToSmallImage});
			this.pnlImageOptions.Location = new System.Drawing.Point(32, 120);
			this.pnlImageOptions.Name = "pnlImageOptions";
			this.pnlImageOptions.Size = new System.Drawing.Size(248, 48);
			this.pnlImageOptions.TabIndex = 9;
			// 
			// opAssignToLargeImage
			// 
			this.opAssignToLargeImage.Location = new System.Drawing.Point(0, 24);
			this.opAssignToLargeImage.Name = "opAssignToLargeImage";
			this.opAssignToLargeImage.Size = new System.Drawing.Size(232, 16);
			this.opAssignToLargeImage.TabIndex = 5;
			this.opAssignToLargeImage.Text = "Assign To &Large Image";
			// 
			// opAssignToSmallImage
			// 
			this.opAssignToSmallImage.Checked = true;
			this.opAssignToSmallImage.Name = "opAssignToSmallImage";
			this.opAssignToSmallImage.Size = new System.Drawing.Size(232, 16);
			this.opAssignToSmallImage.TabIndex = 4;
			this.opAssignToSmallImage.TabStop = true;
			this.opAssignToSmallImage.Text = "Assign to &Small Image";
			// 
			// lblSelectToolbarControls
			// 
			this.lblSelectToolbarControls.Location = new System.Drawing.Point(16, 312);
			this.lblSelectToolbarControls.Name = "lblSelectToolbarControls";
			this.lblSelectToolbarControls.Size = new System.Drawing.Size(304, 16);
			this.lblSelectToolbarControls.TabIndex = 9;
			this.lblSelectToolbarControls.Text = "S&elect the toolbar controls you would like to import";
			// 
			// pnlToolbars
			// 
			this.pnlToolbars.AutoScroll = true;
			this.pnlToolbars.AutoScrollMinSize = new System.Drawing.Size(290, 148);
			this.pnlToolbars.BackColor = System.Drawing.SystemColors.Window;
			this.pnlToolbars.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlToolbars.Location = new System.Drawing.Point(16, 328);
			this.pnlToolbars.Name = "pnlToolbars";
			this.pnlToolbars.Size = new System.Drawing.Size(312, 152);
			this.pnlToolbars.TabIndex = 10;
			// 
			// lblImporting
			// 
			this.lblImporting.Location = new System.Drawing.Point(344, 104);
			this.lblImporting.Name = "lblImporting";
			this.lblImporting.Size = new System.Drawing.Size(88, 16);
			this.lblImporting.TabIndex = 49;
			this.lblImporting.Text = "Importing...";
			this.lblImporting.Visible = false;
			// 
			// ultraProgressBar1
			// 
			this.ultraProgressBar1.Location = new System.Drawing.Point(344, 120);
			this.ultraProgressBar1.Name = "ultraProgressBar1";
			this.ultraProgressBar1.Size = new System.Drawing.Size(80, 16);
			this.ultraProgressBar1.TabIndex = 50;
			this.ultraProgressBar1.Text = "[Formatted]";
			this.ultraProgressBar1.TextVisible = false;
			this.ultraProgressBar1.Visible = false;
			// 
			// ImportToolbarControlsDialog
			// 
			this.AcceptButton = this.cmdImport;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(442, 493);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.ultraProgressBar1,
																		  this.lblImporting,
																		  this.pnlToolbars,
																		  this.lblSelectToolbarControls,
																		  this.cmdCancel,
																		  this.cmdImport,
																		  this.groupBox1});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(448, 352);
			this.Name = "ImportToolbarControlsDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Import Toolbar Controls";
			this.groupBox1.ResumeLayout(false);
			this.pnlImageListOptions.ResumeLayout(false);
			this.pnlImageOptions.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion // Windows Form Designer generated code

		#region Private Methods
		private string GetUniqueToolName(string baseName)
		{
			// Returns the name unchanged when it is non-empty and unused. Otherwise it appends 1,
			// 2, ... up to 4999; for example, with "Save" and "Save1" taken it returns "Save2". If
			// every suffix is taken it returns an empty string.
			if(baseName != null && baseName.Length > 0 && toolbarsManager.Tools.Exists(baseName) == false)
				return baseName;

			string uniqueName = baseName;
			for(int i=1; i<5000; i++)
			{
				if(toolbarsManager.Tools.Exists(uniqueName + i.ToString()) == false)
					return(uniqueName = uniqueName + i.ToString());
			}
			return string.Empty;
		}

		/// <summary>
		/// Same suffix search as GetUniqueToolName, but checked against the manager's Toolbars
		/// collection instead of Tools.
		/// </summary>
		private string GetUniquToolbarName(string baseName)
		{
			if(baseName != null && baseName.Length > 0 && toolbarsManager.Toolbars.Exists(baseName) == false)
				return baseName;

			string uniqueName = baseName;
			for(int i=1; i<5000; i++)
			{
				if(toolbarsManager.Toolbars.Exists(uniqueName + i.ToString()) == false)
					return(uniqueName = uniqueName + i.ToString());
			}
			return string.Empty;
		}

		private int IndexOfIconInImageList(ImageList imageList, Icon icon)
		{
			for(int i =0 ; i< imageList.Images.Count; i++)
			{
				// Compares by reference, so a match is found only if the Images indexer hands back
				// the same object instance; otherwise the result is -1.
				if(object.ReferenceEquals(imageList.Images[i], icon))
					return i;
			}
			return -1;
		}

		private void InitDialog()
		{
			// check for ImageLists
			if(toolbarsManager.ImageListSmall == null && toolbarsManager.ImageListLarge == null)
			{
				// no ImageLists, so the only option is to add images to the tool
				opAddImagesToTool.Checked = true;
				// Without any image list, the image-list option and its sub-options stay disabled,
				// so images can only go onto tool appearances.
				opAddImagesToImagelist.Enabled = false;
				pnlImageListOptions.Enabled = false;
			}
			else
			{
				// at least one ImageList, so default to add images to ImageList
				opAddImagesToImagelist.Checked = true;
				// The direct-to-tool sub-options start disabled; opAddImagesToTool_CheckedChanged
				// re-enables them when that option is chosen.
				pnlImageOptions.Enabled = false;
				// check which Imagelist options are enabled
				if(toolbarsManager.ImageListSmall != null)
					opImageListSmall.Checked = true;
				else
					opImageListLarge.Checked = true;
			}

			// get the form toolbars from the manager
			ToolBar[] toolbars = toolbarsManager.FormToolbarControls;
			// With no form toolbars, no pickers are added and Import keeps its designer state of
			// disabled.
			if(toolbars == null)
				return;

			int top = 0;
			for(int i=0; i<toolbars.Length; ++i)
			{
				ToolbarPickerControl pickerControl = new ToolbarPickerControl();
				pickerControl.Initialize(toolbars[i]);
				pickerControl.Location = new Point(0, top);
				// Leaves room for the panel's vertical scrollbar so it does not cover the right
				// edge of the pickers.
				pickerControl.Width = pnlToolbars.Width - SystemInformation.VerticalScrollBarWidth;
				pnlToolbars.Controls.Add(pickerControl);
				pickerControl.Visible = true;
				top += pickerControl.Height;
				// Grows the scroll area once the stacked pickers pass the panel height. For
				// example, three 60-pixel pickers give top = 180 > 152, so AutoScrollMinSize
				// becomes (312, 180).
				if(pnlToolbars.Height < top)
				{
					pnlToolbars.AutoScrollMinSize = new Size(pnlToolbars.Width, top);
				}
				pickerControl.OnSelectionChanged += new ToolbarPickerControl.OnSelectionChangedEventHandler(this.OnToolBarSelectionChanged);
			}
		}

		private void OnToolBarSelectionChanged(object sender, EventArgs e)
		{
			// Import is enabled as soon as any one picker is selected, and disabled again when
			// none is.
			bool enabled = false;
			foreach(ToolbarPickerControl pickerControl in pnlToolbars.Controls)
			{
				if(pickerControl != null && pickerControl.Selected)
				{
					enabled = true;
					break;
				}
			}

			cmdImport.Enabled = enabled;
		}

		private void ProcessSelectedToolbars(ToolBar[] toolbars)
		{
			if(toolbars == null)
				return;

			foreach(ToolbarPickerControl pickerControl in pnlToolbars.Controls)
			{
				if(pickerControl != null && pickerControl.Selected == true && pickerControl.Toolbar != null)
				{
					// Uses the toolbar's Text, or its Name when Text is empty. Spaces are stripped
					// before the uniqueness check, and the resulting key doubles as the caption.
					string toolbarName = pickerControl.Toolbar.Text == string.Empty? pickerControl.Toolbar.Name : pickerControl.Toolbar.Text;
					UltraToolbar toolbar = new UltraToolbar(GetUniquToolbarName(toolbarName.Replace(" ", "")));
					toolbar.Text = toolbar.Key;
					toolbar.Visible = pickerControl.Toolbar.Visible;
					// Only Underneath and Right are mapped; any other alignment leaves the default
					// caption placement.
					switch(pickerControl.Toolbar.TextAlign)
					{
						case ToolBarTextAlign.Underneath:
							toolbar.Settings.CaptionPlacement = TextPlacement.BelowImage;
							break;
						case ToolBarTextAlign.Right:
							toolbar.Settings.CaptionPlacement = TextPlacement.RightOfImage;
							break;
					}

					// BorderStyle.None is not mapped and keeps the default docked border.
					switch(pickerControl.Toolbar.BorderStyle)
					{
						case BorderStyle.FixedSingle:
							toolbar.Settings.BorderStyleDocked = UIElementBorderStyle.Solid;
							break;
						case BorderStyle.Fixed3D:
							toolbar.Settings.BorderStyleDocked = UIElementBorderStyle.RaisedSoft;
							break;
					}

					// Fill and None have no matching docked position and keep the default.
					switch(pickerControl.Toolbar.Dock)
					{
						case DockStyle.Left:
							toolbar.DockedPosition = DockedPosition.Left;
							break;
						case DockStyle.Top:
							toolbar.DockedPosition = DockedPosition.Top;
							break;
						case DockStyle.Right:
							toolbar.DockedPosition = DockedPosition.Right;
							break;
						case DockStyle.Bottom:
							toolbar.DockedPosition = DockedPosition.Bottom;
							break;
					}

					// The toolbar is added before the loop so it exists in the manager while its
					// tools are attached.
					toolbarsManager.Toolbars.Add(toolbar);
					ToolBase tool = null;
					bool groupStart = false;
					string toolName = string.Empty;
					foreach(ToolBarButton button in pickerControl.Toolbar.Buttons)
					{
						toolName = string.Empty;
						
						// A tool name comes from the button text, else the designer site name,
						// else a default based on the button style in the switch below.
						if(button.Text.Length > 0)
						{
							toolName = button.Text;
						}
						else if(button.Site != null)
						{
							toolName = button.Site.Name;
						}

						switch(button.Style)
						{
							case ToolBarButtonStyle.DropDownButton:
							{
								if(toolName.Length == 0)
									toolName = "PopupMenuTool";
								tool = new PopupMenuTool(GetUniqueToolName(toolName.Replace(" ", "")));
								if(pickerControl.Toolbar.DropDownArrows)
									((PopupMenuTool)tool).DropDownArrowStyle = DropDownArrowStyle.Segmented;
								break;
							}
							case ToolBarButtonStyle.PushButton:
							{
								if(toolName.Length == 0)
									toolName = "ButtonTool";
								tool = new ButtonTool(GetUniqueToolName(toolName.Replace(" ", "")));
								break;
							}
							// A separator creates no tool. It only flags the next created tool as
							// first in its group, so consecutive separators collapse into one
							// group break. It also skips PerformStep, although SetupProgressBar
							// counted it.
							case ToolBarButtonStyle.Separator:
								groupStart = true;
								continue;
							case ToolBarButtonStyle.ToggleButton:
							{
								if(toolName.Length == 0)
									toolName = "StateButtonTool";
								tool = new StateButtonTool(GetUniqueToolName(toolName.Replace(" ", "")));
								((StateButtonTool)tool).Checked = button.Pushed;
								break;
							}
						}

						// Category, enabled state, caption, tag and tooltip go on SharedProps, so
						// they apply to the tool wherever it is placed.
						tool.SharedProps.Category = txtCategory.Text;
						tool.SharedProps.Enabled = button.Enabled;
						tool.SharedProps.Caption = button.Text;
						tool.SharedProps.Tag = button.Tag;
						tool.SharedProps.ToolTipText = button.ToolTipText;

						// An index of -1 means the button has no image. The display style switches
						// to image-and-text only when there is also a caption.
						if(button.ImageIndex > -1)
						{
							if(tool.SharedProps.Caption != null && tool.SharedProps.Caption.Length > 0)
							{
								tool.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
							}

							// Direct assignment stores the Image object itself on the chosen small
							// or large appearance.
							if(opAddImagesToTool.Checked == true)
							{
								if(opAssignToSmallImage.Checked == true)
								{
									tool.SharedProps.AppearancesSmall.Appearance.Image = pickerControl.Toolbar.ImageList.Images[button.ImageIndex];
								}
								else
								{
									tool.SharedProps.AppearancesLarge.Appearance.Image = pickerControl.Toolbar.ImageList.Images[button.ImageIndex];
								}
							}
							else
							{
								// Otherwise the image is copied into the manager's small or large
								// image list, and its index is stored as the appearance image.
								object image = pickerControl.Toolbar.ImageList.Images[button.ImageIndex];

								if(opImageListSmall.Checked == true)
								{
									if(image is Icon)
									{
										// Icons go through the icon overload without a transparent
										// color, and their index is found afterwards by reference
										// search. Other images use the overload that returns the
										// new index and keeps the source list's transparent color.
										toolbarsManager.ImageListSmall.Images.Add( (Icon)image );
										int index = IndexOfIconInImageList( toolbarsManager.ImageListSmall, (Icon) image );
										if ( index > -1 )
											tool.SharedProps.AppearancesSmall.Appearance.Image = index;
									}
									else
									{
										tool.SharedProps.AppearancesSmall.Appearance.Image = toolbarsManager.ImageListSmall.Images.Add((Image)image, pickerControl.Toolbar.ImageList.TransparentColor);
									}
								}
								else
								{
									if(image is Icon)
									{
										toolbarsManager.ImageListLarge.Images.Add( (Icon)image );
										int index = IndexOfIconInImageList( toolbarsManager.ImageListLarge, (Icon) image );
										if ( index > -1 )
											tool.SharedProps.AppearancesLarge.Appearance.Image = index;
									}
									else
									{
										tool.SharedProps.AppearancesLarge.Appearance.Image = toolbarsManager.ImageListLarge.Images.Add((Image)image, pickerControl.Toolbar.ImageList.TransparentColor);
									}
								}
							}
						}

						// The tool is registered in the manager first. Adding it to toolbar.Tools
						// then creates the instance whose per-toolbar visibility and group start
						// are set through toolbar.Tools[tool.Key].
						toolbarsManager.Tools.Add(tool);
						toolbar.Tools.Add( tool );
						toolbar.Tools[tool.Key].InstanceProps.Visible = button.Visible ? DefaultableBoolean.True : DefaultableBoolean.False;
						if(groupStart)
						{
							toolbar.Tools[tool.Key].InstanceProps.IsFirstInGroup = true;
							groupStart = false;
						}

						// Advances the bar once per created tool.
						this.ultraProgressBar1.PerformStep();
					}
				}	// pickerControl.Selected == true
			}	// foreach
		}

		private void SetupProgressBar()
		{
			// Counts all buttons, separators included, on selected pickers to set the bar's
			// maximum.
			int buttonCount = 0;
			foreach(ToolbarPickerControl pickerControl in this.pnlToolbars.Controls)
			{
				if(pickerControl != null && pickerControl.Selected == true)
					buttonCount += pickerControl.Toolbar.Buttons.Count;
			}

			this.ultraProgressBar1.Minimum = 0;
			this.ultraProgressBar1.Maximum = buttonCount;
			this.ultraProgressBar1.Value = 0;
			this.ultraProgressBar1.Step = 1;
			this.ultraProgressBar1.Visible = true;
			// Refresh paints the bar and label right away, because the import that follows runs
			// synchronously on the UI thread.
			this.ultraProgressBar1.Refresh();
			this.lblImporting.Visible = true;
			this.lblImporting.Refresh();
		}
		#endregion //Private Methods

		#region Event Handlers
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// The designer also gives this button DialogResult.Cancel and makes it the form's
			// CancelButton.
			Close();
		}

		private void cmdImport_Click(object sender, System.EventArgs e)
		{
			// get the form toolbars from the manager
			ToolBar[] toolbars = toolbarsManager.FormToolbarControls;
			// Returns without closing the form when there are no toolbars to import.
			if (toolbars == null)
				return;

			try
			{
				// change the cursor while importing
				Cursor.Current = Cursors.WaitCursor;

				// The bar is sized before processing so PerformStep has a range to advance
				// through.
				SetupProgressBar();

				// process the selected toolbars
				ProcessSelectedToolbars(toolbars);
				
				// return the cursor to normal
				Cursor.Current = Cursors.Arrow;

				// show completion message
				MessageBox.Show(this, Infragistics.Shared.SR.GetString("ImportToolbarControlsDlg_ImportSuccessful"), Infragistics.Shared.SR.GetString("ImportToolbarControlsDlg_ImportSuccessfulTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch
			{
				// return the cursor to normal
				Cursor.Current = Cursors.Arrow;

				// show error message
				MessageBox.Show(this, Infragistics.Shared.SR.GetString("ImportToolbarControlsDlg_ImportError"), Infragistics.Shared.SR.GetString("ImportToolbarControlsDlg_ImportErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			finally
			{
				// Runs after both success and failure, so the form always closes once the import
				// has been attempted.
				this.ultraProgressBar1.Visible = false;
				this.lblImporting.Visible = false;
				Close();
			}
		}

		private void opAddImagesToImagelist_CheckedChanged(object sender, System.EventArgs e)
		{
			// if checked, enable the option children
			if(opAddImagesToImagelist.Checked == false)
			{
				pnlImageListOptions.Enabled = false;
			}
			else
			{
				pnlImageListOptions.Enabled = true;
				// Each image-list sub-option is enabled only if that image list exists on the
				// manager.
				opImageListSmall.Enabled = toolbarsManager.ImageListSmall != null;
				opImageListLarge.Enabled = toolbarsManager.ImageListLarge != null;

				//  now check if neither sub-option is checked.
				if ( opImageListSmall.Enabled && opImageListLarge.Enabled 
					&& false == opImageListSmall.Checked 
					&& false == opImageListLarge.Checked )
					opImageListSmall.Checked = true;
			}
		}

		private void opAddImagesToTool_CheckedChanged(object sender, System.EventArgs e)
		{
			// if checked, enable the option children
			pnlImageOptions.Enabled = opAddImagesToTool.Checked;

			//  now check if neither sub-option is checked.
			if ( opAddImagesToTool.Checked 
				&& false == opAssignToSmallImage.Checked 
				&& false == opAssignToLargeImage.Checked )
				opAssignToSmallImage.Checked = true;
		}
		#endregion //Event Handlers
	}
}
