/*
 * Copies the form's MainMenu into the toolbars manager as toolbar tools. The constructor fills a
 * tree view with the menu hierarchy as a preview. The Import button creates or reuses a main menu
 * bar toolbar, then walks the menu items recursively. Each item becomes a popup, MDI window list
 * or button tool, which is added to the manager's Tools collection and to its parent toolbar or
 * popup. The text box supplies the Category of every created tool, and "-" items mark the next
 * tool as the first in its group.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

#endregion

namespace Infragistics.Win.UltraWinToolbars
{
	internal class ImportMainMenuDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdImport;
		private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.TreeView tvMenus;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtCategory;
		private System.Windows.Forms.Label lblImporting;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar1;
        private System.Windows.Forms.GroupBox groupBox1;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Source of FormMainMenu and target of the created tools and toolbars; InitMenuTree
		/// dereferences it during construction, so it must not be null.
		/// </summary>
		private UltraToolbarsManager toolbarsManager = null;

		internal ImportMainMenuDialog( UltraToolbarsManager toolbarsManager )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            
            // Initialize the localized dialog strings.
            //
            this.InitializeDialogStrings( );

			// Must be assigned before InitMenuTree, which reads FormMainMenu from it.
			this.toolbarsManager = toolbarsManager;
			InitMenuTree();
			// The later assignments override the earlier ones: the control box is shown (the
			// designer turned it off) with no maximize or minimize buttons.
			MaximizeBox = true;
			MinimizeBox = true;
            ControlBox = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
		}

        /// <summary>
        /// Runs after InitializeComponent so the localized texts replace the designer's default
        /// texts.
        /// </summary>
        private void InitializeDialogStrings()
        {

            label1.Text = Shared.SR.GetString( "ImportDlgMenuImport" );
            cmdImport.Text = Shared.SR.GetString( "ImportDlgImport" );
            cmdCancel.Text = Shared.SR.GetString( "ImportDlgCancel" );
            label3.Text = Shared.SR.GetString( "ImportDlgAssign" );
            txtCategory.Text = Shared.SR.GetString( "ImportDlgImported" );
            groupBox1.Text = Shared.SR.GetString( "ImportDlgOptions" );
            
            //
            // Messages
            //
            this.Text = Shared.SR.GetString( "ImportDlgImportMainMenu" );
            this.lblImporting.Text = Shared.SR.GetString( "ImportDlgImporting" );

        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if(components != null)
				{
					components.Dispose();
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
			this.tvMenus = new System.Windows.Forms.TreeView();
			this.label1 = new System.Windows.Forms.Label();
			this.cmdImport = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
            this.txtCategory = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblImporting = new System.Windows.Forms.Label();
            this.ultraProgressBar1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvMenus
            // 
            this.tvMenus.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tvMenus.ImageIndex = -1;
            this.tvMenus.Location = new System.Drawing.Point(16, 136);
            this.tvMenus.Name = "tvMenus";
            this.tvMenus.SelectedImageIndex = -1;
            this.tvMenus.Size = new System.Drawing.Size(312, 176);
            this.tvMenus.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 120);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(288, 16);
            this.label1.TabIndex = 23;
            this.label1.Text = "&The following menu structure will be imported:";
            // 
            // cmdImport
            // 
            this.cmdImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdImport.Location = new System.Drawing.Point(341, 18);
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(88, 24);
            this.cmdImport.TabIndex = 45;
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
            this.cmdCancel.TabIndex = 4;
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
            this.txtCategory.TabIndex = 7;
            this.txtCategory.Text = "Imported";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.label3,
                                                                                    this.txtCategory});
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(16, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(312, 88);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Options";
            // 
            // lblImporting
            // 
            this.lblImporting.Location = new System.Drawing.Point(344, 104);
            this.lblImporting.Name = "lblImporting";
            this.lblImporting.Size = new System.Drawing.Size(88, 16);
            this.lblImporting.TabIndex = 51;
            this.lblImporting.Text = "Importing...";
            this.lblImporting.Visible = false;
            // 
            // ultraProgressBar1
            // 
            this.ultraProgressBar1.Location = new System.Drawing.Point(344, 120);
            this.ultraProgressBar1.Name = "ultraProgressBar1";
            this.ultraProgressBar1.Size = new System.Drawing.Size(80, 16);
            this.ultraProgressBar1.TabIndex = 52;
            this.ultraProgressBar1.Text = "[Formatted]";
            this.ultraProgressBar1.TextVisible = false;
            this.ultraProgressBar1.Visible = false;
            // 
            // ImportMainMenuDialog
            // 
            this.AcceptButton = this.cmdImport;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(442, 346);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.ultraProgressBar1,
                                                                          this.lblImporting,
                                                                          this.cmdCancel,
                                                                          this.cmdImport,
                                                                          this.groupBox1,
                                                                          this.label1,
                                                                          this.tvMenus});
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(448, 352);
            this.Name = "ImportMainMenuDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Main Menu";
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// With no main menu the tree stays empty; otherwise one fixed root node holds the whole
		/// hierarchy.
		/// </summary>
		private void InitMenuTree()
		{
			tvMenus.Nodes.Clear();

			if ( toolbarsManager.FormMainMenu == null )
				return;

			TreeNode parentNode = tvMenus.Nodes.Add( "Main Menu Bar" );
			ProcessMenuItemsAndLoadTree( toolbarsManager.FormMainMenu.MenuItems, parentNode, true );
			parentNode.Expand();
		}

		/// <summary>
		/// Each node's Tag holds its MenuItem, and the method recurses into items that have
		/// children; a null parentNode puts items at the tree root.
		/// </summary>
		private void ProcessMenuItemsAndLoadTree( Menu.MenuItemCollection menuItems, TreeNode parentNode, bool isMainMenuCollection )
		{
			MainMenu mainMenu = toolbarsManager.FormMainMenu;
			foreach ( MenuItem menu in menuItems )
			{			
				// Only on the top-level call: items whose Parent is not the form's main menu are
				// skipped.
				if ( isMainMenuCollection && ( menu.Parent != mainMenu ) )
					continue;

				TreeNode node = null;
				if ( parentNode != null )
				{
					node = parentNode.Nodes.Add( menu.Text );
					node.Tag = menu;
				}
				else
				{
					node = tvMenus.Nodes.Add( menu.Text );
					node.Tag = menu;
				}

				if ( menu.IsParent && node != null )
					ProcessMenuItemsAndLoadTree( menu.MenuItems, node, false );
			}
		}

		/// <summary>
		/// Mirrors ProcessMenuItemsAndLoadTree but creates tools; toolsOwner is the toolbar on the
		/// first call and the parent tool on recursive calls.
		/// </summary>
		private void ProcessMenuItemsAndCreateTools( Menu.MenuItemCollection menuItems, object toolsOwner, bool isMainMenuCollection )
		{
			MainMenu mainMenu = toolbarsManager.FormMainMenu;
			// Set by a "-" item and consumed by the next tool added, which gets IsFirstInGroup.
			// For Open, -, Exit, the Exit tool starts a group. Consecutive separators collapse
			// into one group break. The flag is local, so it never carries across submenus.
			bool itemIncremented = false;
			
			foreach ( MenuItem menu in menuItems )
			{
				if ( isMainMenuCollection && ( menu.Parent != mainMenu ) )
					continue;

                if (menu.Text == "-")
                {
                    itemIncremented = true;
                    continue;
                }

				ToolBase tool = null;
				string menuName = string.Empty;

				// A sited item uses its designer name, otherwise its text. Spaces are stripped and
				// the name is made unique, so the text "Save As" becomes "SaveAs", or "SaveAs1" if
				// that name is taken.
				if ( menu.Site != null && menu.Site.Name != string.Empty )
					menuName = menu.Site.Name;
				else
					menuName = menu.Text;		

				string toolName = GetUniqueToolName( menuName.Replace( " ", string.Empty ) );

				// Items with children and all top-level items become popups, even a top-level item
				// with no children.
				if ( menu.IsParent || ( menu.Parent.GetType() == typeof( MainMenu ) ) )
					tool = new PopupMenuTool( toolName );
				else if ( menu.MdiList )
					tool = new MdiWindowListTool( toolName );
				else
					tool = new ButtonTool( toolName );

				
				tool.SharedProps.Category		= txtCategory.Text;
				tool.SharedProps.Caption		= menu.Text;
				tool.SharedProps.Shortcut		= menu.Shortcut;
				tool.SharedProps.Visible		= menu.Visible;
				tool.SharedProps.Enabled		= menu.Enabled;
				tool.SharedProps.MergeOrder     = menu.MergeOrder;
				// Replace, MergeItems and Remove map directly; any other value becomes Add.
				tool.SharedProps.MergeType      = menu.MergeType == MenuMerge.Replace ? MenuMergeType.Replace : menu.MergeType == MenuMerge.MergeItems ? MenuMergeType.MergeItems : menu.MergeType == MenuMerge.Remove ? MenuMergeType.Remove : MenuMergeType.Add;

				// The tool is registered with the manager first, and then an instance is placed on
				// the owner, whose InstanceProps carry IsFirstInGroup.
				toolbarsManager.Tools.Add( tool );

				// If the main menu was specified as Owner,
				//
				if ( toolsOwner is UltraToolbar )
				{
					( toolsOwner as UltraToolbar ).Tools.Add( tool );

					if ( itemIncremented )
					{						
						( toolsOwner as UltraToolbar ).Tools[ tool.Key ].InstanceProps.IsFirstInGroup = true;
						itemIncremented = false;
					}
				}
					// else if it is a sub-menu of the main menu...
					//
				else if ( toolsOwner is ToolBase )
				{
					ToolBase parentTool = toolsOwner as ToolBase;
                    // Every recursive call passes a popup tool here, because items with children
                    // were made PopupMenuTools above.
                    if (parentTool != null && parentTool.UnderlyingTool != null && parentTool.UnderlyingTool is PopupMenuTool)
                    {
						( parentTool.UnderlyingTool as PopupMenuTool ).Tools.Add( tool );

						if ( itemIncremented )
						{							
							( parentTool.UnderlyingTool as PopupMenuTool ).Tools[ tool.Key ].InstanceProps.IsFirstInGroup = true;
							itemIncremented = false;                        
						}                        
					}
				}
				
				// Steps once per created tool at any depth, while SetupProgressBar sets Maximum to
				// the count of top-level items only.
				ultraProgressBar1.PerformStep();

				// Recursively add sub items if any
				//
                if (menu.IsParent)
					ProcessMenuItemsAndCreateTools( menu.MenuItems, tool, false );
			}
		}
		
		/// <summary>
		/// Returns baseName if it is non-empty and unused; otherwise it appends the first free
		/// suffix from 1 to 4999. If "Open" and "Open1" exist, the result is "Open2", and an empty
		/// base yields "1". It returns an empty string when every suffix is taken.
		/// </summary>
		private string GetUniqueToolName( string baseName )
		{
			if ( baseName != string.Empty && ( !toolbarsManager.Tools.Exists( baseName ) ) )
				return baseName;

			string tempName = baseName;
			for ( int i = 1 ; i < 5000 ; i++ )
			{
				if ( !toolbarsManager.Tools.Exists( tempName + i.ToString() ) )
					return tempName = tempName + i.ToString();
			}
			return string.Empty;
		}

		/// <summary>
		/// Same scheme as GetUniqueToolName, checked against the Toolbars collection.
		/// </summary>
		private string GetUniquToolbarName( string baseName )
		{
			if ( baseName != string.Empty && ( !toolbarsManager.Toolbars.Exists( baseName ) ) )
				return baseName;

			string tempName = baseName;
			for ( int i = 1 ; i < 5000 ; i++ )
			{
				if ( !toolbarsManager.Toolbars.Exists( tempName + i.ToString() ) )
					return tempName = tempName + i.ToString();
			}
			return string.Empty;
		}

		private void SetupProgressBar()
		{
			int itemCount = 0;
			MainMenu mainMenu = toolbarsManager.FormMainMenu;
            if (mainMenu != null)
                itemCount = mainMenu.MenuItems.Count;

			ultraProgressBar1.Minimum = 0;
			ultraProgressBar1.Maximum = itemCount;
			ultraProgressBar1.Step = 1;

			ultraProgressBar1.Value = 0;		
			ultraProgressBar1.Visible = true;

			
			// Repaints at once, because the import that follows runs on the UI thread without
			// returning to the message loop.
			ultraProgressBar1.Refresh();
            


			lblImporting.Visible = true;
			lblImporting.Refresh();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void cmdImport_Click(object sender, System.EventArgs e)
		{
			MainMenu mainMenu = toolbarsManager.FormMainMenu;
			// Returns without closing the dialog when there is no main menu.
			if ( mainMenu == null )
				return;

			try
			{
				Cursor.Current = Cursors.WaitCursor;

				SetupProgressBar();

				// An existing main menu bar is reused; otherwise a uniquely named one is created,
				// with its caption set to its key.
				UltraToolbar menuToolbar = toolbarsManager.MainMenuBar;
				if (menuToolbar  == null)
					{
					menuToolbar = new UltraToolbar( GetUniquToolbarName( "ImportedMainMenuBar" ) );
					menuToolbar.IsMainMenuBar = true;

					menuToolbar.Text = menuToolbar.Key;
					toolbarsManager.Toolbars.Add( menuToolbar );
					}

				ProcessMenuItemsAndCreateTools( mainMenu.MenuItems, menuToolbar, true );

				Cursor.Current = Cursors.Arrow;
				MessageBox.Show( this, Shared.SR.GetString( "ImportMainMenuDlg_ImportSuccessful" ), Shared.SR.GetString( "ImportMainMenuDlg_ImportSuccessfulTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Information );
			}
			catch 
			{
				Cursor.Current = Cursors.Arrow;
				// Any exception ends the import, and the tools added before the failure stay in
				// the manager.
				MessageBox.Show( this, Shared.SR.GetString( "ImportMainMenuDlg_ImportError" ), Shared.SR.GetString( "ImportMainMenuDlg_ImportErrorTitle" ), MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
			finally
			{
				ultraProgressBar1.Visible = false;                
				lblImporting.Visible = false;
				// Runs after success or failure, so the dialog closes once an import has been
				// attempted.
				Close();
			}
		}
	}
}
