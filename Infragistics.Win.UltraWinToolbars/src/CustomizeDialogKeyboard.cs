/*
 * Provides a Windows Forms dialog for viewing and changing the keyboard shortcut of each tool held
 * by an UltraToolbarsManager. On Load it fills the shortcut combo with every Shortcut enum value
 * and then loads the categories. Selecting a category loads its tools into the command list.
 * Selecting a tool resets the fields and selects that tool's resolved shortcut in the combo, whose
 * change handler shows which tool already owns the chosen shortcut. Assign, Remove and Reset All
 * write through each tool's SharedProps and then rerun the command selection handler to refresh
 * the view; ShortcutWrapper supplies the combo item text.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Summary description for CustomizeDialogKeyboard.
	/// </summary>
	public class CustomizeDialogKeyboard : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Source of the Tools and MergedTools collections searched by the shortcut handlers; also
		/// passed to the CustomizeDialog helpers that fill the category and command lists.
		/// </summary>
		private UltraToolbarsManager toolbarsManager = null;
		/// <summary>
		/// Forwarded to CustomizeDialog.LoadToolsList when a category's commands are loaded.
		/// </summary>
		private bool designMode = true;

		#region Dialog Code

		/// <summary>
		/// InitializeComponent must run before InitializeDialogStrings, because the latter writes
		/// to controls the former creates. The lists are not filled here; that waits for the Load
		/// event.
		/// </summary>
		internal CustomizeDialogKeyboard( UltraToolbarsManager toolbarsManager, bool designMode )
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			InitializeDialogStrings();

			this.toolbarsManager = toolbarsManager;
			this.designMode = designMode;

			// Make it look like a typical dialog.
			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}

		/// <summary>
		/// The texts must be set before the separators are placed, because the three header labels
		/// are AutoSize and their Right edge follows the width of the localized text.
		/// </summary>
		private void InitializeDialogStrings()
		{
            #region Localizable Strings
			// Use the SR class to retrieve the strings
			this.cmdResetAll.Text			= Shared.SR.GetString("CustomizeDlgKbdResetAll");
			this.lblSpecifyCmd.Text			= Shared.SR.GetString("CustomizeDlgKbdSpecCmd");
			this.cmdClose.Text				= Shared.SR.GetString("CustomizeLoadSaveCloseButton");
			this.lblShortcut.Text			= Shared.SR.GetString("CustomizeDlgKbdSpecShrtcut");
			this.label3.Text				= Shared.SR.GetString("CustomizeDlgKbdCmd");
			this.label4.Text				= Shared.SR.GetString("CustomizeDlgKbdCat");
			this.lblDescriptionHeader.Text	= Shared.SR.GetString("CustomizeDlgKbdDesc");
			this.cmdAssign.Text				= Shared.SR.GetString("CustomizeDlgKbdAssign");
			this.cmdRemove.Text				= Shared.SR.GetString("CustomizeDlgKbdRemove&Remove");
			this.Text						= Shared.SR.GetString("CustomizeDlgKbdTitle");
            #endregion //Localizable Strings

			// Position the separator lines after the (possibly localized) header labels.
			this.lblLineDescriptionHeader.Left	= this.lblDescriptionHeader.Right + 5;
			this.lblLineShortcut.Left			= this.lblShortcut.Right + 5;
			this.lblLineSpecifyCmd.Left			= this.lblSpecifyCmd.Right + 5;

			// Each separator runs from 5 px after its header to 13 px short of the client edge.
			// For example, with width 397 and a description header ending at 70, the line starts
			// at 75 and gets width 397 - 13 - 75 = 309.
			int clientWidth = this.ClientSize.Width;
			this.lblLineDescriptionHeader.Width	= clientWidth - 13 - this.lblLineDescriptionHeader.Left;
			this.lblLineShortcut.Width			= clientWidth - 13 - this.lblLineShortcut.Left;
			this.lblLineSpecifyCmd.Width		= clientWidth - 13 - this.lblLineSpecifyCmd.Left;
		}
		#endregion Dialog Code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns imageList1, so it is disposed only on an explicit dispose, not from
			// the finalizer path.
			if( disposing )
				if (components != null)
					components.Dispose();

			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code

		private System.Windows.Forms.Button cmdResetAll;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.ListBox lstCommands;
		private System.Windows.Forms.Label lblSpecifyCmd;
		private System.Windows.Forms.Label lblShortcut;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListBox lstCategories;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblDescriptionHeader;
		private System.Windows.Forms.Button cmdAssign;
		private System.Windows.Forms.Button cmdRemove;
		private System.Windows.Forms.ComboBox coShortcut;
		private System.Windows.Forms.Label lblDescription;
		private System.Windows.Forms.Label lblAssignedTo;
		private System.Windows.Forms.Label lblLineSpecifyCmd;
		private System.Windows.Forms.Label lblLineShortcut;
		private System.Windows.Forms.Label lblLineDescriptionHeader;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cmdResetAll = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.lblSpecifyCmd = new System.Windows.Forms.Label();
			this.lblShortcut = new System.Windows.Forms.Label();
			this.lstCommands = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lstCategories = new System.Windows.Forms.ListBox();
			this.label4 = new System.Windows.Forms.Label();
			this.lblDescriptionHeader = new System.Windows.Forms.Label();
			this.coShortcut = new System.Windows.Forms.ComboBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.cmdAssign = new System.Windows.Forms.Button();
			this.cmdRemove = new System.Windows.Forms.Button();
			this.lblAssignedTo = new System.Windows.Forms.Label();
			this.lblLineSpecifyCmd = new System.Windows.Forms.Label();
			this.lblLineShortcut = new System.Windows.Forms.Label();
			this.lblLineDescriptionHeader = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cmdResetAll
			// 
			this.cmdResetAll.Location = new System.Drawing.Point(205, 389);
			this.cmdResetAll.Name = "cmdResetAll";
			this.cmdResetAll.Size = new System.Drawing.Size(87, 22);
			this.cmdResetAll.TabIndex = 10;
			this.cmdResetAll.Text = "Re&set All...";
			this.cmdResetAll.Click += new System.EventHandler(this.cmdResetAll_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(301, 389);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(87, 22);
			this.cmdClose.TabIndex = 11;
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblSpecifyCmd
			// 
			this.lblSpecifyCmd.AutoSize = true;
			this.lblSpecifyCmd.Location = new System.Drawing.Point(10, 9);
			this.lblSpecifyCmd.Name = "lblSpecifyCmd";
			this.lblSpecifyCmd.Size = new System.Drawing.Size(103, 14);
			this.lblSpecifyCmd.TabIndex = 0;
			this.lblSpecifyCmd.Text = "Specify a Command";
			// 
			// lblShortcut
			// 
			this.lblShortcut.AutoSize = true;
			this.lblShortcut.Location = new System.Drawing.Point(10, 211);
			this.lblShortcut.Name = "lblShortcut";
			this.lblShortcut.Size = new System.Drawing.Size(95, 14);
			this.lblShortcut.TabIndex = 5;
			this.lblShortcut.Text = "Speci&fy a Shortcut";
			// 
			// lstCommands
			// 
			this.lstCommands.Location = new System.Drawing.Point(188, 51);
			this.lstCommands.Name = "lstCommands";
			this.lstCommands.ScrollAlwaysVisible = true;
			this.lstCommands.Size = new System.Drawing.Size(188, 108);
			this.lstCommands.Sorted = true;
			this.lstCommands.TabIndex = 4;
			this.lstCommands.SelectedIndexChanged += new System.EventHandler(this.lstCommands_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(188, 36);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(150, 20);
			this.label3.TabIndex = 3;
			this.label3.Text = "C&ommands";
			// 
			// lstCategories
			// 
			this.lstCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left)));
			this.lstCategories.IntegralHeight = false;
			this.lstCategories.Location = new System.Drawing.Point(19, 51);
			this.lstCategories.Name = "lstCategories";
			this.lstCategories.Size = new System.Drawing.Size(150, 135);
			this.lstCategories.Sorted = true;
			this.lstCategories.TabIndex = 2;
			this.lstCategories.SelectedIndexChanged += new System.EventHandler(this.lstCategories_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(19, 36);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(103, 20);
			this.label4.TabIndex = 1;
			this.label4.Text = "&Categories:";
			// 
			// lblDescriptionHeader
			// 
			this.lblDescriptionHeader.AutoSize = true;
			this.lblDescriptionHeader.Location = new System.Drawing.Point(10, 299);
			this.lblDescriptionHeader.Name = "lblDescriptionHeader";
			this.lblDescriptionHeader.Size = new System.Drawing.Size(60, 14);
			this.lblDescriptionHeader.TabIndex = 7;
			this.lblDescriptionHeader.Text = "Description";
			// 
			// coShortcut
			// 
			this.coShortcut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coShortcut.Enabled = false;
			this.coShortcut.Location = new System.Drawing.Point(19, 235);
			this.coShortcut.Name = "coShortcut";
			this.coShortcut.Size = new System.Drawing.Size(245, 21);
			this.coShortcut.TabIndex = 6;
			this.coShortcut.SelectedIndexChanged += new System.EventHandler(this.coShortcut_SelectedIndexChanged);
			// 
			// lblDescription
			// 
			this.lblDescription.Location = new System.Drawing.Point(19, 327);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(365, 47);
			this.lblDescription.TabIndex = 15;
			// 
			// cmdAssign
			// 
			this.cmdAssign.Enabled = false;
			this.cmdAssign.Location = new System.Drawing.Point(12, 389);
			this.cmdAssign.Name = "cmdAssign";
			this.cmdAssign.Size = new System.Drawing.Size(86, 22);
			this.cmdAssign.TabIndex = 8;
			this.cmdAssign.Text = "&Assign";
			this.cmdAssign.Click += new System.EventHandler(this.cmdAssign_Click);
			// 
			// cmdRemove
			// 
			this.cmdRemove.Enabled = false;
			this.cmdRemove.Location = new System.Drawing.Point(108, 389);
			this.cmdRemove.Name = "cmdRemove";
			this.cmdRemove.Size = new System.Drawing.Size(87, 22);
			this.cmdRemove.TabIndex = 9;
			this.cmdRemove.Text = "&Remove";
			this.cmdRemove.Click += new System.EventHandler(this.cmdRemove_Click);
			// 
			// lblAssignedTo
			// 
			this.lblAssignedTo.Location = new System.Drawing.Point(19, 267);
			this.lblAssignedTo.Name = "lblAssignedTo";
			this.lblAssignedTo.Size = new System.Drawing.Size(366, 19);
			this.lblAssignedTo.TabIndex = 16;
			this.lblAssignedTo.Text = "label6";
			// 
			// lblLineSpecifyCmd
			// 
			this.lblLineSpecifyCmd.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLineSpecifyCmd.Location = new System.Drawing.Point(128, 16);
			this.lblLineSpecifyCmd.Name = "lblLineSpecifyCmd";
			this.lblLineSpecifyCmd.Size = new System.Drawing.Size(256, 2);
			this.lblLineSpecifyCmd.TabIndex = 17;
			// 
			// lblLineShortcut
			// 
			this.lblLineShortcut.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLineShortcut.Location = new System.Drawing.Point(120, 218);
			this.lblLineShortcut.Name = "lblLineShortcut";
			this.lblLineShortcut.Size = new System.Drawing.Size(264, 2);
			this.lblLineShortcut.TabIndex = 17;
			// 
			// lblLineDescriptionHeader
			// 
			this.lblLineDescriptionHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lblLineDescriptionHeader.Location = new System.Drawing.Point(88, 307);
			this.lblLineDescriptionHeader.Name = "lblLineDescriptionHeader";
			this.lblLineDescriptionHeader.Size = new System.Drawing.Size(296, 2);
			this.lblLineDescriptionHeader.TabIndex = 17;
			// 
			// CustomizeDialogKeyboard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(397, 421);
			this.Controls.Add(this.lblLineShortcut);
			this.Controls.Add(this.lblLineSpecifyCmd);
			this.Controls.Add(this.lblAssignedTo);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.coShortcut);
			this.Controls.Add(this.lstCommands);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lstCategories);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblSpecifyCmd);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdResetAll);
			this.Controls.Add(this.lblShortcut);
			this.Controls.Add(this.lblDescriptionHeader);
			this.Controls.Add(this.cmdAssign);
			this.Controls.Add(this.cmdRemove);
			this.Controls.Add(this.lblLineDescriptionHeader);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomizeDialogKeyboard";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Customize Keyboard";
			this.Load += new System.EventHandler(this.CustomizeDialogKeyboard_Load);
			this.ResumeLayout(false);

		}
		#endregion // Windows Form Designer generated code

		#region Dialog Logic

		/// <summary>
		/// The title set in InitializeDialogStrings is replaced here with a different string key.
		/// </summary>
		private void CustomizeDialogKeyboard_Load(object sender, System.EventArgs e)
		{
			#region Localizable Strings
			// Use the SR class to retrieve the strings
			this.Text = Shared.SR.GetString( "CustomizeKeyboardTitle" );
            #endregion //Localizable Strings
			
			// Runs on Load, so the lists are filled only when the dialog is first shown.
			InitDialogFields();
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			// Close the dialog.
			this.Close();	
		}

		/// <summary>
		/// Index -1 comes from deselection, such as after Items.Clear; ignoring it keeps the
		/// command list and fields unchanged.
		/// </summary>
		private void lstCategories_SelectedIndexChanged ( object sender, System.EventArgs e )
		{
			if ( this.lstCategories.SelectedIndex < 0 )
			{
				return;
			}

			this.ResetDialogFieldsToDefaults();

			this.lstCommands.Items.Clear();
			// Items come from CustomizeDialog.LoadCategoriesIntoControl, which fills the list with
			// CategoryWrapper objects.
			CategoryWrapper category = this.lstCategories.Items [ this.lstCategories.SelectedIndex ] as CategoryWrapper;
			if ( category == null )
			{
				Debug.Fail ( "The category item is not valid." );  // this should never happen
				return;
			}

			// Load the list of tools for this category
			CustomizeDialog.LoadToolsList ( this.toolbarsManager, this.lstCommands, category, this.designMode );
			
			// Select first entry in command listbox
			if ( lstCommands.Items.Count > 0 )
			{
				// This raises lstCommands_SelectedIndexChanged, which shows the first tool's
				// shortcut. If the category has no tools, the fields stay at the defaults set
				// above, with the combo disabled.
				this.lstCommands.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Also called directly by Assign, Remove and Reset All as a refresh. Everything is first
		/// reset and disabled, and controls are enabled again only for a valid wrapped tool.
		/// </summary>
		private void lstCommands_SelectedIndexChanged ( object sender, System.EventArgs e )
		{
			this.ResetDialogFieldsToDefaults();

			if ( this.lstCommands.SelectedIndex > -1 )
			{
				// The items we put in the lstCommands listbox are ToolWrappers.
				ToolWrapper toolWrapper = lstCommands.Items [ this.lstCommands.SelectedIndex ] as ToolWrapper;
				
				// Debug asserts for ToolWrapper and toolTool.
				if ( toolWrapper != null )
				{
					if ( toolWrapper.Tool != null )
					{
						// The resulting combo change lands on the tool's own shortcut, so
						// coShortcut_SelectedIndexChanged returns early with Assign disabled and
						// the owner label empty.
						this.SelectEntryInShortcutsList( toolWrapper.Tool.ShortcutResolved );						
						this.lblDescription.Text = toolWrapper.Tool.CustomizerDescriptionResolved;
						this.coShortcut.Enabled = true;
						// Remove is enabled only when the tool currently resolves to a real
						// shortcut.
						if ( toolWrapper.Tool.ShortcutResolved != Shortcut.None )
						{
							this.cmdRemove.Enabled = true;
						}
					}
					else
					{
						Debug.Fail ( "The wrapped tool is null.  Should not happen!" );
					}
				}
				else
				{
					Debug.Fail ( "The ToolWrapper is null." );
				}

				return;
			}			
		}

		/// <summary>
		/// Sets Assign's state and the owner text for the chosen shortcut. Choosing index 0
		/// ("None"), or the shortcut the tool already has, leaves Assign disabled and the label
		/// empty.
		/// </summary>
		private void coShortcut_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.lblAssignedTo.Text = string.Empty;
			this.cmdAssign.Enabled = false;

			if ( this.lstCommands.SelectedIndex < 0 )
			{
				return;
			}

			ToolWrapper toolWrapper = lstCommands.Items[this.lstCommands.SelectedIndex] as ToolWrapper;
			ShortcutWrapper shortcutWrapper = this.coShortcut.Items[this.coShortcut.SelectedIndex] as ShortcutWrapper;
			
			if ( toolWrapper == null || shortcutWrapper == null )
			{
				return;
			}

			if ( this.coShortcut.SelectedIndex == 0 || toolWrapper.Tool.ShortcutResolved == shortcutWrapper.Shortcut )
			{
				return;
			}

			// Show Assign Shortcut button
			this.cmdAssign.Enabled = true;

			if ( shortcutWrapper != null && toolWrapper != null )
			{
				ToolsCollectionBase col = this.toolbarsManager.Tools;

				// Go through the collection twice.  The first time, we only care about non-merged tools.
				// The second time through, we care about all tools.
				for ( int i = 0; i < 2; i++ )
				{
					// The Tools pass runs before the MergedTools pass, and the first underlying
					// tool whose resolved shortcut matches is reported, so an owner in Tools wins
					// over one in MergedTools. If neither pass finds a match, the label shows the
					// unassigned literal instead.
					foreach ( ToolBase tool in col )
					{
						if ( tool.UnderlyingTool != null && tool.UnderlyingTool.ShortcutResolved == shortcutWrapper.Shortcut )
						{
                            #region Localizable Strings
							// Use the SR class to retrieve the strings
							this.lblAssignedTo.Text = Shared.SR.GetString( "CustomizeKeyboardShortcutAssignedLiteral", tool.UnderlyingTool.CustomizerCaptionResolved );
                            #endregion //Localizable Strings
							
							// The shortcut was found.
							return;
						}
					}
					col = this.toolbarsManager.MergedTools;
				}
			}

            #region Localizable Strings
			// Use the SR class to retrieve the strings
			this.lblAssignedTo.Text = Shared.SR.GetString( "CustomizeKeyboardShortcutAssignedLiteral", Shared.SR.GetString( "CustomizeKeyboardShortcutUnassignedLiteral" ) );
            #endregion //Localizable Strings
			
			return;
		}

		/// <summary>
		/// Sets the customized shortcut to None rather than resetting it, so a tool with a default
		/// shortcut ends up with no shortcut at all. The selection handler then redraws the fields.
		/// </summary>
		private void cmdRemove_Click(object sender, System.EventArgs e)
		{
			if ( this.lstCommands.SelectedIndex > -1 )
			{
				ToolWrapper toolWrapper = lstCommands.Items[this.lstCommands.SelectedIndex] as ToolWrapper;
				if ( toolWrapper != null )
				{					
					if ( toolWrapper.Tool != null )
					{
						toolWrapper.Tool.SharedProps.CustomizedShortcut = Shortcut.None;
						lstCommands_SelectedIndexChanged( lstCommands, new System.EventArgs() );
					}
				}
			}
		}

		/// <summary>
		/// Frees the chosen shortcut from its current holders in Tools and then MergedTools, gives
		/// it to the selected tool as a customized shortcut, and refreshes the fields.
		/// </summary>
		private void cmdAssign_Click(object sender, System.EventArgs e)
		{
			// sanity checks on indexes.
			if ( this.lstCommands.SelectedIndex > -1 &&
				this.coShortcut.SelectedIndex > -1 )
			{
				ToolWrapper toolWrapper= this.lstCommands.Items[this.lstCommands.SelectedIndex] as ToolWrapper;
				ShortcutWrapper shortcutWrapper = this.coShortcut.Items[this.coShortcut.SelectedIndex] as ShortcutWrapper;
				
				if ( toolWrapper != null &&  toolWrapper.Tool != null && shortcutWrapper != null )
				{
					// remove the shortcut if it's already assigned to another tool.
					ToolsCollectionBase col = this.toolbarsManager.Tools;
					for ( int i = 0; i < 2; i++ )
					{
						foreach ( ToolBase tool in col )
						{
							// Each break exits only the current collection's loop, so each pass
							// clears at most the first matching tool in that collection.
							if ( tool.ShortcutResolved == shortcutWrapper.Shortcut )
							{
								// A customized shortcut is reset rather than set to None. If the
								// tool's default shortcut equals the chosen one, it falls through
								// and is overridden with None below.
								if (tool.SharedProps.IsShortcutCustomized)
								{
									tool.SharedProps.ResetCustomizedShortcut();
									// For example, a tool customized to Ctrl+S with default F2
									// gets F2 back after the reset; F2 differs from Ctrl+S, so the
									// loop stops and the tool keeps F2.
									if (tool.ShortcutResolved != shortcutWrapper.Shortcut)
										break;
								}

								tool.SharedProps.CustomizedShortcut = Shortcut.None;
								break;
							}
						}
						col = this.toolbarsManager.MergedTools;
					}

					// Assign shortcut to tool
					toolWrapper.Tool.SharedProps.CustomizedShortcut = shortcutWrapper.Shortcut;			

					lstCommands_SelectedIndexChanged( this.lstCommands, new System.EventArgs() );
				}
			}
		}

		/// <summary>
		/// If the user confirms, every underlying tool in both collections that has a customized
		/// shortcut is reset to its default; choosing Cancel changes nothing.
		/// </summary>
		private void cmdResetAll_Click(object sender, System.EventArgs e)
		{
            #region Localizable Strings
			// Use the SR class to retrieve the strings
			string message = Shared.SR.GetString("CustomizeConfirmShortcutRemoval");
            #endregion //Localizable Strings
			
			DialogResult result = MessageBox.Show(	this, 
													message, 
													Shared.SR.GetString("CustomizeConfirmShortcutRemovalTitle"),
													MessageBoxButtons.OKCancel, 
													MessageBoxIcon.Question);

			if ( result == DialogResult.OK )
			{
				// Remove all customizations
				ToolsCollectionBase col = this.toolbarsManager.Tools;
				for ( int i = 0; i < 2; i++ )
				{
					foreach ( ToolBase tool in col )
					{
						if ( tool.UnderlyingTool != null && tool.UnderlyingTool.SharedProps.IsShortcutCustomized )
						{
							tool.UnderlyingTool.SharedProps.ResetCustomizedShortcut();
						}
					}
					col = this.toolbarsManager.MergedTools;
				}

				// Fire SelectedIndex change to refresh list boxes
				if ( this.lstCommands.SelectedIndex > -1 )
				{
					// The refresh is needed because the selected tool's resolved shortcut may have
					// changed.
					this.lstCommands_SelectedIndexChanged( this.lstCommands, new System.EventArgs() );
				}
			}
		}

		private void InitDialogFields()
		{
			// The shortcut list must be filled first, because selecting the first category
			// cascades into SelectEntryInShortcutsList, which searches the combo's items.
			this.InitShortcutsList();
			this.InitCategoriesAndCommandsLists();
		}

		private void InitCategoriesAndCommandsLists()
		{
			this.lstCategories.Items.Clear();
			this.lstCommands.Items.Clear();
			
			// Load the categories in the categories list.
			CustomizeDialog.LoadCategoriesIntoControl ( this.toolbarsManager, this.lstCategories, false, true );

			// LoadCategoriesIntoControl is expected to add at least one category here, because
			// index 0 is selected next.
			Debug.Assert ( lstCategories.Items.Count > 0 );

			// Select first entry in category listbox - this will implicitly call lstCategories_SelectedIndexChanged 
			// which will load the commands list.
			this.lstCategories.SelectedIndex = 0;
		}

		private void InitShortcutsList()
		{
			Array shortcuts = Enum.GetValues( typeof ( Shortcut ) );
			
			// Each value is wrapped so the combo shows localized text. Shortcut.None has the value
			// 0 and Enum.GetValues orders values by magnitude, so None is at index 0, which every
			// handler treats as "None".
			for ( int i = 0; i < shortcuts.GetLength( 0 ); i++ )
			{
				this.coShortcut.Items.Add ( new ShortcutWrapper( (Shortcut)shortcuts.GetValue ( i ) ) );
			}

			// Select first item in list - it's always "None"
			this.coShortcut.SelectedIndex = 0;			
		}

		/// <summary>
		/// Called at the start of both list handlers. When the index actually changes, setting it
		/// to 0 raises coShortcut_SelectedIndexChanged, which clears the owner label and disables
		/// Assign as well.
		/// </summary>
		private void ResetDialogFieldsToDefaults()
		{
			// reset shortcuts combo to "None"
			this.coShortcut.SelectedIndex = 0;

			// Clear description and assigned to labels
			this.lblAssignedTo.Text = string.Empty;
			this.lblDescription.Text = string.Empty;

			// Disable buttons
			this.coShortcut.Enabled = this.cmdAssign.Enabled = this.cmdRemove.Enabled = false;
		}

		/// <summary>
		/// Assigning the index the combo already has raises no SelectedIndexChanged event. In that
		/// case the handler is called directly, so the owner label and Assign state always match
		/// the newly selected tool.
		/// </summary>
		private void SelectEntryInShortcutsList ( Shortcut shortcut )
		{
			for ( int i = 0; i < this.coShortcut.Items.Count; i++ )
			{
				ShortcutWrapper sw = this.coShortcut.Items[i] as ShortcutWrapper;
				Debug.Assert( sw != null );
				if ( sw != null && sw.Shortcut == shortcut )
				{
					if ( this.coShortcut.SelectedIndex == i )
					{
						// Force update
						this.coShortcut_SelectedIndexChanged( coShortcut, new System.EventArgs() );
						return;
					}
					
					this.coShortcut.SelectedIndex = i;
					return;
				}
			}

			// if we get here, the shortcut was not found, just select first entry, which is "None".
			this.coShortcut.SelectedIndex = 0;
		}

		#endregion Dialog Logic
	}

	/// <summary>
	/// Holds one Shortcut value for the shortcut combo; the value is fixed at construction, and
	/// ToString supplies the item's display text.
	/// </summary>
	internal class ShortcutWrapper
	{
		private Shortcut shortcut = Shortcut.None;

		internal ShortcutWrapper( Shortcut shortcut )
		{
			this.shortcut = shortcut;
		}

		internal Shortcut Shortcut
		{
			get { return this.shortcut; }
		}

		public override string ToString()
		{
			// None gets its own localized literal; every other value is formatted by
			// Utilities.GetLocalizedShortcutString.
			if ( this.shortcut == Shortcut.None )
			{
                #region Localizable Strings
				// Use the SR class to retrieve the strings
				return Shared.SR.GetString( "CustomizeShortcutNoneLiteral" );
                #endregion //Localizable Strings
			}
			
			return Utilities.GetLocalizedShortcutString( this.shortcut );
		}
	}
}
