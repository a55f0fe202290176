/*
 * Lets the user pick either a popup menu reachable from the main menu bar or a visible toolbar (or
 * one of its nested popup menus), then edit that holder's tools by inserting, removing,
 * reordering, resetting or opening the per-tool context menu. On load, two combos are filled with
 * ToolsHolder entries whose text is a caption path built by a StackEx while ProcessTools recurses.
 * The radio buttons decide which combo is enabled, and every other method finds the target
 * ToolsCollection through whichever combo is enabled. Each edit changes the ToolsCollection
 * directly, rebuilds lstTools from it and restores the selection by row index, after which
 * SetButtonsEnabledStatus works out again which buttons may be used. Modify Selection borrows the
 * CustomizeDialog's context menu and subscribes to its closed and clicked events, which OnClosed
 * removes again.
 */
namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Shared;
	using Infragistics.Win;
	using Infragistics.Win.IGControls;

	/// <summary>
	/// User can rearrange commands for menubars, popupmenus(context menus), and toolbars.
	/// </summary>	
	public class CustomizeDialogRearrangeCommands : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.Windows.Forms.Label lblChoose;
		private Infragistics.Win.IGControls.IGRadioButton opMenuBar;
		private Infragistics.Win.IGControls.IGRadioButton opToolbar;
		private System.Windows.Forms.Label label2;
		private Infragistics.Win.IGControls.IGButton cmdReset;
		private Infragistics.Win.IGControls.IGButton cmdAdd;
		private Infragistics.Win.IGControls.IGButton cmdDelete;
		private Infragistics.Win.IGControls.IGButton cmdMoveUp;
		private Infragistics.Win.IGControls.IGButton cmdMoveDown;
		private Infragistics.Win.IGControls.IGButton cmdClose;
		/// <summary>
		/// Exactly one of the two combos is enabled at a time, and that enabled state, not the
		/// radio buttons, is what the other methods test to find the target holder.
		/// </summary>
		private System.Windows.Forms.ComboBox coMenubar;
		private System.Windows.Forms.ComboBox coToolbar;
		/// <summary>
		/// Rows are ToolWrapper items filled by CustomizeDialog.AddCollectionToolsToList; a
		/// separator gets its own row whose Tool is the tool the separator belongs to.
		/// </summary>
		private System.Windows.Forms.ListBox lstTools;
		private Infragistics.Win.IGControls.IGButton cmdModifySelection;
		private System.Windows.Forms.Label lblCommands;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Its Toolbars are scanned to fill the combos, and it is passed to the owner-draw helpers
		/// and to the Add dialog.
		/// </summary>
		private UltraToolbarsManager toolbarsManager = null;
		/// <summary>
		/// Supplies DisplayToolContextMenu and the context menu events used by Modify Selection.
		/// </summary>
		private CustomizeDialog customizeDialog = null;

		// flag to indicate whether context menu closed or clicked event raised by the CustomizeDialog has been hooked
		// or not, you should hook them whenever invoking 'DisplayToolContextMenu' method (if it displays the context menu),
		// and unhook it when this form is closed.
		//
		private bool hookedCustomizeDialogContextMenuClosedOrClickedEvent = false;

		//
		// modifySelectionTool will keep reference to the tool owned by the selected item in tools listbox
		// and should be non-null only when the context menu of the 'CustomizeDialog' is displayed
		private ToolBase modifySelectionTool = null;

		#region ToolsHolder

		/// <summary>
		/// Combo item pairing a toolbar or popup menu with the caption path that leads to it; the
		/// combo shows ToString, and the editing code reads back whichever typed property is
		/// non-null.
		/// </summary>
		private class ToolsHolder
		{
			#region Declarations

			/// <summary>
			/// Captions from the outermost holder down to this one, with ampersands already removed
			/// by StackEx.ToStringArray.
			/// </summary>
			string[] toolsHolderPath;
			object toolsHolder = null; // contains Toolbar or PopupMenuTool

			#endregion //Declarations

			#region Constructors

			internal ToolsHolder( object toolsHolder , string[] toolsHolderPath )
			{
				this.toolsHolder = toolsHolder;
				this.toolsHolderPath = toolsHolderPath;
			}

			#endregion //Constructors
			
			#region Base Overrides

			/// <summary>
			/// Joins the path with " | ", so { "Standard", "Tools", "Macros" } becomes "Standard |
			/// Tools | Macros"; an empty path gives an empty string.
			/// </summary>
			public override string ToString()
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder(200);

				foreach ( string s in this.toolsHolderPath )
				{
					if ( sb.Length > 0 )
						sb.Append(" | ");

					sb.Append( s );
				}
				
				return sb.ToString();
			}

			#endregion //Base Overrides

			#region Properties

			internal PopupMenuTool PopupMenuTool
			{
				get
				{
					return this.toolsHolder as PopupMenuTool;
				}
			}

			internal UltraToolbar Toolbar
			{
				get
				{
					return this.toolsHolder as UltraToolbar;
				}
			}

			#endregion //Properties
		}
		#endregion //ToolsHolder

		#region StackEx
		/// <summary>
		/// Stack of the toolbars and popup menus currently being descended through, which
		/// ToStringArray turns into a caption path.
		/// </summary>
		private class StackEx : Stack
		{
			internal StackEx() : base()			
			{
			}

			internal string[] ToStringArray()
			{
				ArrayList list = new ArrayList( 5 );

				// Stack enumeration starts at the most recently pushed item, so captions come out
				// innermost first; objects that are neither a toolbar nor a popup menu are
				// skipped, and ampersands are stripped from each caption.
				IEnumerator enumerator = this.GetEnumerator();
				while ( enumerator.MoveNext() )
				{
					if ( enumerator.Current is UltraToolbar )
						list.Add( ((UltraToolbar)enumerator.Current).Text.Replace("&", "") );
					else if ( enumerator.Current is PopupMenuTool )
						list.Add( ((PopupMenuTool)enumerator.Current).CustomizerCaptionResolved.Replace("&", "") );
				}

				list.TrimToSize();
				
				string[] toolsHolderPath = list.ToArray( typeof(string) ) as string[];

				// push-pop stack keeps values in backward so we need to reverse
				System.Array.Reverse( toolsHolderPath );

				return toolsHolderPath;				
			}
		}

		#endregion //StackEx

		#region Constructor and Dispose

		/// <summary>
		/// Initializes a new instance of the <see cref="CustomizeDialogRearrangeCommands"/> class.
		/// </summary>
		public CustomizeDialogRearrangeCommands( UltraToolbarsManager toolbarsManager , CustomizeDialog customizeDialog )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The combos are not filled here but in the Load handler.
			this.toolbarsManager = toolbarsManager;
			this.customizeDialog = customizeDialog;

			// Overwrites the designer's literal captions with strings looked up through SR.
			this.InitializeDialogStrings();

			base.MaximizeBox = true;
			base.MinimizeBox = true;
			// Re-enables the control box that InitializeComponent turned off, while the lines
			// below keep the form a fixed dialog without maximize or minimize buttons.
			base.ControlBox  = true;

			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion //Constructor and Dispose

		#region OnClosed
		
		/// <summary>
		/// Called after the <see cref="Form.Closed"/> event is raised
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed (e);

			// The flag limits removal to the case where Modify Selection actually subscribed, and
			// clearing it lets a later Modify Selection subscribe again.
			if ( this.hookedCustomizeDialogContextMenuClosedOrClickedEvent )
			{
				this.customizeDialog.OnToolContextMenuClosed -= new System.EventHandler( this.OnToolContextMenuClosedOrClicked );
				this.customizeDialog.OnToolContextMenuClicked -= new System.EventHandler( this.OnToolContextMenuClosedOrClicked );
				this.hookedCustomizeDialogContextMenuClosedOrClickedEvent = false;
			}
		}

		#endregion //OnClosed

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CustomizeDialogRearrangeCommands));
			this.lblChoose = new System.Windows.Forms.Label();
			this.opMenuBar = new Infragistics.Win.IGControls.IGRadioButton();
			this.opToolbar = new Infragistics.Win.IGControls.IGRadioButton();
			this.coMenubar = new System.Windows.Forms.ComboBox();
			this.coToolbar = new System.Windows.Forms.ComboBox();
			this.lblCommands = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lstTools = new System.Windows.Forms.ListBox();
			this.cmdReset = new Infragistics.Win.IGControls.IGButton();
			this.cmdAdd = new Infragistics.Win.IGControls.IGButton();
			this.cmdDelete = new Infragistics.Win.IGControls.IGButton();
			this.cmdMoveUp = new Infragistics.Win.IGControls.IGButton();
			this.cmdMoveDown = new Infragistics.Win.IGControls.IGButton();
			this.cmdClose = new Infragistics.Win.IGControls.IGButton();
			this.cmdModifySelection = new Infragistics.Win.IGControls.IGButton();
			this.SuspendLayout();
			// 
			// lblChoose
			// 
			this.lblChoose.Location = new System.Drawing.Point(8, 8);
			this.lblChoose.Name = "lblChoose";
			this.lblChoose.Size = new System.Drawing.Size(304, 16);
			this.lblChoose.TabIndex = 0;
			this.lblChoose.Text = "Choose a menu or toolbar to rearrange:";
			// 
			// opMenuBar
			// 
			this.opMenuBar.Checked = true;
			this.opMenuBar.Location = new System.Drawing.Point(12, 29);
			this.opMenuBar.Name = "opMenuBar";
			this.opMenuBar.Size = new System.Drawing.Size(82, 16);
			this.opMenuBar.TabIndex = 1;
			this.opMenuBar.TabStop = true;
			this.opMenuBar.Text = "Menu &Bar:";
			this.opMenuBar.CheckedChanged += new System.EventHandler(this.opMenuBar_CheckedChanged);
			// 
			// opToolbar
			// 
			this.opToolbar.Location = new System.Drawing.Point(12, 53);
			this.opToolbar.Name = "opToolbar";
			this.opToolbar.Size = new System.Drawing.Size(82, 16);
			this.opToolbar.TabIndex = 1;
			this.opToolbar.Text = "&Toolbar:";
			this.opToolbar.CheckedChanged += new System.EventHandler(this.opToolbar_CheckedChanged);
			// 
			// coMenubar
			// 
			this.coMenubar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coMenubar.Location = new System.Drawing.Point(102, 24);
			this.coMenubar.Name = "coMenubar";
			this.coMenubar.Size = new System.Drawing.Size(224, 21);
			this.coMenubar.TabIndex = 2;
			this.coMenubar.SelectedIndexChanged += new System.EventHandler(this.coMenubar_SelectedIndexChanged);
			// 
			// coToolbar
			// 
			this.coToolbar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.coToolbar.Enabled = false;
			this.coToolbar.Location = new System.Drawing.Point(102, 48);
			this.coToolbar.Name = "coToolbar";
			this.coToolbar.Size = new System.Drawing.Size(224, 21);
			this.coToolbar.TabIndex = 2;
			this.coToolbar.SelectedIndexChanged += new System.EventHandler(this.coToolbar_SelectedIndexChanged);
			// 
			// lblCommands
			// 
			this.lblCommands.Location = new System.Drawing.Point(6, 80);
			this.lblCommands.Name = "lblCommands";
			this.lblCommands.Size = new System.Drawing.Size(66, 16);
			this.lblCommands.TabIndex = 3;
			this.lblCommands.Text = "&Commands:";
			// 
			// label2
			// 
			this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label2.Location = new System.Drawing.Point(72, 88);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(256, 2);
			this.label2.TabIndex = 4;
			// 
			// lstTools
			// 
			this.lstTools.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lstTools.IntegralHeight = false;
			this.lstTools.Location = new System.Drawing.Point(13, 102);
			this.lstTools.Name = "lstTools";
			this.lstTools.Size = new System.Drawing.Size(211, 256);
			this.lstTools.TabIndex = 5;
			this.lstTools.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lstTools_MeasureItem);
			this.lstTools.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstTools_DrawItem);
			this.lstTools.SelectedIndexChanged += new System.EventHandler(this.lstTools_SelectedIndexChanged);
			// 
			// cmdReset
			// 
			this.cmdReset.Location = new System.Drawing.Point(13, 368);
			this.cmdReset.Name = "cmdReset";
			this.cmdReset.TabIndex = 6;
			this.cmdReset.Text = "&Reset...";
			this.cmdReset.Click += new System.EventHandler(this.cmdReset_Click);
			// 
			// cmdAdd
			// 
			this.cmdAdd.Location = new System.Drawing.Point(232, 102);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(104, 23);
			this.cmdAdd.TabIndex = 6;
			this.cmdAdd.Text = "&Add...";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdDelete
			// 
			this.cmdDelete.Location = new System.Drawing.Point(232, 134);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new System.Drawing.Size(104, 23);
			this.cmdDelete.TabIndex = 6;
			this.cmdDelete.Text = "&Delete";
			this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
			// 
			// cmdMoveUp
			// 
			this.cmdMoveUp.Location = new System.Drawing.Point(232, 166);
			this.cmdMoveUp.Name = "cmdMoveUp";
			this.cmdMoveUp.Size = new System.Drawing.Size(104, 23);
			this.cmdMoveUp.TabIndex = 6;
			this.cmdMoveUp.Text = "Move &Up";
			this.cmdMoveUp.Click += new System.EventHandler(this.cmdMoveUp_Click);
			// 
			// cmdMoveDown
			// 
			this.cmdMoveDown.Location = new System.Drawing.Point(232, 198);
			this.cmdMoveDown.Name = "cmdMoveDown";
			this.cmdMoveDown.Size = new System.Drawing.Size(104, 23);
			this.cmdMoveDown.TabIndex = 6;
			this.cmdMoveDown.Text = "Move Dow&n";
			this.cmdMoveDown.Click += new System.EventHandler(this.cmdMoveDown_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(261, 368);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.TabIndex = 6;
			this.cmdClose.Text = "Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// cmdModifySelection
			// 
			this.cmdModifySelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmdModifySelection.Enabled = false;
			this.cmdModifySelection.Image = ((System.Drawing.Bitmap)(resources.GetObject("cmdModifySelection.Image")));
			this.cmdModifySelection.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cmdModifySelection.Location = new System.Drawing.Point(232, 232);
			this.cmdModifySelection.Name = "cmdModifySelection";
			this.cmdModifySelection.Size = new System.Drawing.Size(104, 24);
			this.cmdModifySelection.TabIndex = 9;
			this.cmdModifySelection.Text = "Modify Selection";
			this.cmdModifySelection.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdModifySelection.Click += new System.EventHandler(this.cmdModifySelection_Click);
			// 
			// CustomizeDialogRearrangeCommands
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(346, 398);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.cmdModifySelection,
																		  this.cmdReset,
																		  this.lstTools,
																		  this.label2,
																		  this.lblCommands,
																		  this.coMenubar,
																		  this.opMenuBar,
																		  this.lblChoose,
																		  this.opToolbar,
																		  this.coToolbar,
																		  this.cmdAdd,
																		  this.cmdDelete,
																		  this.cmdMoveUp,
																		  this.cmdMoveDown,
																		  this.cmdClose});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomizeDialogRearrangeCommands";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Rearrange Commands";
			this.Load += new System.EventHandler(this.CustomizeDialogRearrangeCommands_Load);
			this.ResumeLayout(false);

		}
		#endregion
	
		private void InitializeDialogStrings()
		{
			this.Text = SR.GetString("CustomizeDlgRearrangeCommands_Title");

			this.lblChoose.Text = SR.GetString("CustomizeDlgRearrangeCommands_Choose");
			
			this.opMenuBar.Text = SR.GetString("CustomizeDlgRearrangeCommands_MenuBar");			
			this.opToolbar.Text = SR.GetString("CustomizeDlgRearrangeCommands_Toolbar");
			
			this.lblCommands.Text = SR.GetString("CustomizeDlgRearrangeCommands_Commands");
			
			this.cmdAdd.Text = SR.GetString("CustomizeDlgRearrangeCommands_Add");
			this.cmdDelete.Text = SR.GetString("CustomizeDlgRearrangeCommands_Delete");
			this.cmdMoveUp.Text = SR.GetString("CustomizeDlgRearrangeCommands_MoveUp");
			this.cmdMoveDown.Text = SR.GetString("CustomizeDlgRearrangeCommands_MoveDown");
			this.cmdModifySelection.Text = SR.GetString("CustomizeDlgRearrangeCommands_ModifySelection");
			this.cmdReset.Text = SR.GetString("CustomizeDlgRearrangeCommands_Reset");
			this.cmdClose.Text = SR.GetString("CustomizeDlgRearrangeCommands_Close");
		}

		private void LoadMenubarCombo()
		{
			// The path starts empty and the menu bar's own caption is never pushed, so entries
			// begin at its top-level popup menus, e.g. "File" and then "File | Recent Files".
			StackEx path = new StackEx();

			foreach ( UltraToolbar toolbar in this.toolbarsManager.Toolbars )
			{
				// if current toolbar is Menubar than add, we won't consider visibility of the menubar itself
				if ( toolbar.IsMainMenuBar )
				{
					this.ProcessTools( toolbar.Tools, path, this.coMenubar );
				}
			}

			// Selecting the first entry raises SelectedIndexChanged, which loads lstTools because
			// coMenubar starts out enabled.
			if ( this.coMenubar.Items.Count > 0 )
				this.coMenubar.SelectedIndex = 0;
		}

		
		private void LoadToolbarCombo()
		{						
			StackEx path = new StackEx();

			foreach ( UltraToolbar toolbar in this.toolbarsManager.Toolbars )
			{
				if ( toolbar.VisibleResolved )
				{
					// The toolbar itself is pushed and listed first, so its popups show as
					// "Toolbar | Popup"; the main menu bar is listed here too but not descended
					// into, because its popups already fill coMenubar.
					path.Push( toolbar );

					ToolsHolder th = new ToolsHolder( toolbar, path.ToStringArray() );
					this.coToolbar.Items.Add( th );

					if ( !toolbar.IsMainMenuBar )
						this.ProcessTools( toolbar.Tools, path, this.coToolbar );

					// Popping returns the path to empty before the next toolbar.
					path.Pop();
				}
			}

			// coToolbar starts disabled, so this selection does not reload lstTools, and the list
			// keeps showing the menu bar choice until the Toolbar option is picked.
			if ( this.coToolbar.Items.Count > 0 )
				this.coToolbar.SelectedIndex = 0;
		}
		
		/// <summary>
		/// Reloads from whichever combo is enabled and has a selection; with neither, lstTools is
		/// left as it is.
		/// </summary>
		private void LoadToolsList()
		{
			if ( this.coMenubar.Enabled && this.coMenubar.SelectedIndex > -1 )
				this.LoadToolsList( this.coMenubar.Items[this.coMenubar.SelectedIndex] as ToolsHolder );
			else if ( this.coToolbar.Enabled && this.coToolbar.SelectedIndex > -1 )
				this.LoadToolsList( this.coToolbar.Items[this.coToolbar.SelectedIndex] as ToolsHolder );
		}

		/// <summary>
		/// Rebuilds lstTools from scratch, so the earlier selection is lost; callers that want to
		/// keep their place save SelectedIndex first and set it again afterwards.
		/// </summary>
		private void LoadToolsList( ToolsHolder toolsHolder )
		{
			if ( toolsHolder != null )
			{
				this.lstTools.Items.Clear();

				// create a fake category
				CategoryWrapper category = new CategoryWrapper( SR.GetString("CustomizeCategoryAllCommands") , CategoryType.AllCommands );

				// add all tools
				//
				if ( toolsHolder.PopupMenuTool != null )
					CustomizeDialog.AddCollectionToolsToList( toolsHolder.PopupMenuTool.Tools , this.lstTools , category , false , true );
				else if ( toolsHolder.Toolbar != null )
					CustomizeDialog.AddCollectionToolsToList( toolsHolder.Toolbar.Tools , this.lstTools , category , false, true );

				// Selecting row 0 raises SelectedIndexChanged and refreshes the buttons; the call
				// below also covers an empty list or a null holder.
				if ( this.lstTools.Items.Count > 0 )
					this.lstTools.SelectedIndex = 0;
			}	

			this.SetButtonsEnabledStatus();
		}

		/// <summary>
		/// Depth-first walk that lists only PopupMenuTool entries, at any depth; other tools are
		/// ignored and their children are not visited. Each popup is pushed before being listed and
		/// descended into and popped afterwards, so the path always mirrors the current depth.
		/// </summary>
		private void ProcessTools( ToolsCollection tools , StackEx currentPath , System.Windows.Forms.ComboBox combo )
		{
			foreach ( ToolBase tool in tools )
			{
				if ( tool is PopupMenuTool )
				{
					// make sure that popup menu tool doesn't have it's root menu has itself as parent
					//
					
					// sometimes the popup menu has itself as its ancestor (ex. see popup menus in Office 2000 demo)
					// by this way if we send it to 'ProcessTools' then we've entered infinite recursion so to avoid
					// use following
					bool hasRoot = false;					
					
					// Walks up the owning-menu chain, and if any ancestor has the same Key as the
					// tool, the tool and its subtree are skipped. Example: Edit owned by File,
					// which is owned by Edit; the first step compares File, the second finds Edit
					// and sets hasRoot.
					for ( PopupMenuTool popupMenu = tool as PopupMenuTool; 
						  popupMenu != null && popupMenu.OwnerIsMenu; 
						  popupMenu = popupMenu.OwningMenu )
					{
						if ( popupMenu.OwningMenu.Key == tool.Key )
						{
							hasRoot = true;
							break;
						}
					}

					if ( !hasRoot )
					{
						// OK have tool to work with
						currentPath.Push( tool );

						ToolsHolder th = new ToolsHolder( tool, currentPath.ToStringArray() );
						combo.Items.Add( th );

						this.ProcessTools( ( tool as PopupMenuTool ).Tools, currentPath, combo );

						currentPath.Pop();
					}
				}
			}
		}

		/// <summary>
		/// Recomputes every button's Enabled state from the enabled combo and the list selection;
		/// it runs after each list reload and each selection change.
		/// </summary>
		private void SetButtonsEnabledStatus()
		{
			// Add needs a target collection, so it is off while the enabled combo has nothing
			// selected.
			if ( ( this.coMenubar.Enabled && this.coMenubar.SelectedIndex < 0 ) ||
				 ( this.coToolbar.Enabled && this.coToolbar.SelectedIndex < 0 ) )
				this.cmdAdd.Enabled = false;
			else
				this.cmdAdd.Enabled = true;

			// Modify Selection is set again at the end of this method, where a separator row turns
			// it off.
			this.cmdDelete.Enabled = this.cmdModifySelection.Enabled = this.lstTools.SelectedIndex > -1;


			// update move up button enabled status
			if ( this.lstTools.SelectedIndex < 1 )
			{
				// Covers row 0 and no selection (-1).
				this.cmdMoveUp.Enabled = false;
			}
			else if ( this.lstTools.SelectedIndex == 1 )
			{
				// At row 1 the button stays off for a separator row or for a tool that starts a
				// group, and is on for any other tool.
				ToolWrapper toolWrapper = this.CurrentSelectedToolWrapper;
				if ( toolWrapper != null )
				{
					if ( !toolWrapper.IsSeparator && toolWrapper.Tool.IsFirstInGroupResolved)
						this.cmdMoveUp.Enabled = false;
					else if ( toolWrapper.IsSeparator )
						this.cmdMoveUp.Enabled = false;
					else
						this.cmdMoveUp.Enabled = true;
				}
				else
					this.cmdMoveUp.Enabled = false;
			}
			else
				this.cmdMoveUp.Enabled = true;


			// update move down button enabled status

			ToolWrapper currentSelectedToolWrapper = this.CurrentSelectedToolWrapper;
			// The last row cannot move down; with an empty list SelectedIndex -1 equals Count - 1,
			// so this branch also turns the button off.
			if ( this.lstTools.SelectedIndex == this.lstTools.Items.Count - 1 )
			{
				this.cmdMoveDown.Enabled = false;
			}
			else if ( this.lstTools.SelectedIndex == ( this.lstTools.Items.Count - 2 ) )
			{
				// On the next-to-last row a separator cannot move down, while a tool can.
				if ( currentSelectedToolWrapper != null )
				{
					if ( currentSelectedToolWrapper.IsSeparator )
						this.cmdMoveDown.Enabled = false;
					else
						this.cmdMoveDown.Enabled = true;
				}
				else
					this.cmdMoveDown.Enabled = false;
			}
			else
			{
				this.cmdMoveDown.Enabled = true;
			}


			// update modify selection enabled status also
			if ( currentSelectedToolWrapper != null )
				this.cmdModifySelection.Enabled = !currentSelectedToolWrapper.IsSeparator;
			else
				this.cmdModifySelection.Enabled = false;
		}

		/// <summary>
		/// Resolves the enabled combo's ToolsHolder to its Tools. It returns null when that combo
		/// has no selection, when neither combo is enabled, or when the holder wraps neither type.
		/// Add, Delete, Move and Reset all edit this collection directly.
		/// </summary>
		private ToolsCollection CurrentSelectedToolsCollection
		{
			get
			{
				ToolsHolder toolsHolder = null;

				if ( this.coMenubar.Enabled )
				{
					if ( this.coMenubar.SelectedIndex < 0 )
						return null;
					else
						toolsHolder = this.coMenubar.Items[this.coMenubar.SelectedIndex] as ToolsHolder;
				}
				else if ( this.coToolbar.Enabled )
				{
					if ( this.coToolbar.SelectedIndex < 0 )
						return null;
					else
						toolsHolder = this.coToolbar.Items[this.coToolbar.SelectedIndex] as ToolsHolder;
				}
				else
					return null;

				if ( toolsHolder != null )
				{
					if ( toolsHolder.PopupMenuTool != null )
						return toolsHolder.PopupMenuTool.Tools;
					else if ( toolsHolder.Toolbar != null )
						return toolsHolder.Toolbar.Tools;
				}
				
				return null;
			}
		}

		/// <summary>
		/// For a separator row this is the tool whose first-in-group flag produces that separator.
		/// </summary>
		private ToolBase CurrentSelectedTool
		{
			get
			{
				ToolWrapper toolWrapper = this.CurrentSelectedToolWrapper;
				if ( toolWrapper != null )
					return toolWrapper.Tool;

				return null;
			}
		}

		private ToolWrapper CurrentSelectedToolWrapper
		{
			get
			{
				// A row that is not a ToolWrapper also yields null because of the as cast.
				if ( this.lstTools.SelectedIndex < 0 )
					return null;
				else
					return this.lstTools.Items[this.lstTools.SelectedIndex] as ToolWrapper;
			}
		}

		/// <summary>
		/// The menubar combo is filled first so its selection loads lstTools while coMenubar is the
		/// enabled one; the toolbar combo then fills without touching the list.
		/// </summary>
		private void CustomizeDialogRearrangeCommands_Load(object sender, System.EventArgs e)
		{
			this.LoadMenubarCombo();
			this.LoadToolbarCombo();

			this.SetButtonsEnabledStatus();
		}

		/// <summary>
		/// Runs on any change of opMenuBar's Checked state without testing Checked. It swaps which
		/// combo is enabled and calls the selection handler directly, because enabling a combo
		/// raises no selection event and lstTools must switch to that combo's holder.
		/// </summary>
		private void opMenuBar_CheckedChanged(object sender, System.EventArgs e)
		{
			this.coToolbar.Enabled = false;
			this.coMenubar.Enabled = true;

			this.coMenubar_SelectedIndexChanged( this.coMenubar , new EventArgs() );
		}

		/// <summary>
		/// Mirror image of the Menu Bar option, enabling coToolbar and loading its selected holder.
		/// </summary>
		private void opToolbar_CheckedChanged(object sender, System.EventArgs e)
		{
			this.coMenubar.Enabled = false;
			this.coToolbar.Enabled = true;

			this.coToolbar_SelectedIndexChanged( this.coToolbar , new EventArgs() );
		}

		private void coMenubar_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The Enabled test keeps selection changes in a disabled combo, such as the one made
			// during LoadToolbarCombo, from replacing the list.
			if ( this.coMenubar.Enabled && this.coMenubar.SelectedIndex > -1 )
				this.LoadToolsList( this.coMenubar.Items[this.coMenubar.SelectedIndex] as ToolsHolder );
		}

		private void coToolbar_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if ( this.coToolbar.Enabled && this.coToolbar.SelectedIndex > -1 )
				this.LoadToolsList( this.coToolbar.Items[this.coToolbar.SelectedIndex] as ToolsHolder );
		}

		private void lstTools_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// lstTools is OwnerDrawVariable, so this handler and the measure handler below size
			// and paint every row by handing the work to static CustomizeDialog helpers.
			CustomizeDialog.ProcessDrawItem( this.toolbarsManager , this , sender , e );
		}

		private void lstTools_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			CustomizeDialog.ProcessMeasureItem( this.toolbarsManager , this , sender , e );
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			// Because cmdClose is the form's CancelButton, pressing Escape also leads here.
			this.Close();
		}

		private void lstTools_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.SetButtonsEnabledStatus();
		}

		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			// The command picked in this dialog goes into the current collection at the index of
			// the selected row's tool, so it lands in front of that tool; with no row selected it
			// goes to index 0.
			CustomizeDialogAddCommand dlg = new CustomizeDialogAddCommand( this.toolbarsManager );
			dlg.ShowDialog( this );

			// if user closed dialog with OK, then add the command to collection
			if ( dlg.DialogResult == DialogResult.OK )
			{
				if ( dlg.SelectedTool == null )
					return;

				ToolsCollection tools = this.CurrentSelectedToolsCollection;
				if ( tools != null )
				{
					//
					// To do it better, we keep insertion starting position to first place where
					// _CURRENTLY_SELECTED_IN_LIST_ tool is PLACED in TOOLS COLLECTION
					// and add/insert our new command to that position
					//			
					ToolBase currentTool = this.CurrentSelectedTool;
					
					// Example: if the selected tool is at index 3, the new tool is inserted at 3
					// and the old one shifts to 4; a tool not found gives -1 and nothing is
					// inserted.
					int toInsertPos = ( currentTool == null ) ? 0 : tools.IndexOf( currentTool );
					if ( toInsertPos > -1 )
					{
						try
						{
							// The saved row index is reapplied after the reload, and any exception
							// from inserting, reloading or reselecting is swallowed without a
							// message.
							int selInd = ( this.lstTools.SelectedIndex >= 0 ) ? this.lstTools.SelectedIndex : 0;
							tools.InternalInsertAt( dlg.SelectedTool , toInsertPos , false );
							this.LoadToolsList();
							this.lstTools.SelectedIndex = selInd;	
						}
						catch ( System.Exception ) 
						{
						}
					}
				}
			}			
		}

		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			// Deleting a separator row only clears its tool's first-in-group customization, while
			// deleting a tool row removes the tool from the collection.
			ToolWrapper currentWrapper = this.CurrentSelectedToolWrapper;
			if ( currentWrapper == null )
				return;

			ToolBase currentTool = this.CurrentSelectedTool;
			if ( currentTool == null )
				return;

			// if item is separator,
			// then modify IsFirstInGroup on tool owned by the separator to false (this will remove separator)
			if ( currentWrapper.IsSeparator )
			{
				try
				{
					int selInd = this.lstTools.SelectedIndex;
					currentTool.CustomizedIsFirstInGroup = DefaultableBoolean.False;
					this.LoadToolsList();
					// The owning tool followed the removed separator, so the same row index now
					// selects that tool.
					this.lstTools.SelectedIndex = selInd;
				}
				catch ( System.Exception ) 
				{
				}

				return;
			}
			
			// if not than delete/remove the tool from collection
			ToolsCollection tools = this.CurrentSelectedToolsCollection;
			if ( tools != null )
			{
				int selInd = this.lstTools.SelectedIndex;

				tools.Remove( currentTool );
				this.LoadToolsList();
				// Keeps the same row index when it still exists, otherwise takes the new last row;
				// e.g. deleting row 4 of 5 reloads 4 rows and selects row 3.
				if ( selInd < this.lstTools.Items.Count )
					this.lstTools.SelectedIndex = selInd;
				else if ( this.lstTools.Items.Count > 0 )
					this.lstTools.SelectedIndex = this.lstTools.Items.Count - 1;				
			}
		}

		private void cmdMoveUp_Click(object sender, System.EventArgs e)
		{
			// For a separator row, moving up hands the group start to the tool before its owner so
			// the separator appears one tool earlier; for a tool row the tool itself moves one
			// place earlier in the collection.
			ToolWrapper currentWrapper = this.CurrentSelectedToolWrapper;
			if ( currentWrapper == null )
				return;

			ToolBase currentTool = currentWrapper.Tool;
			if ( currentTool == null )
				return;

			ToolsCollection tools = this.CurrentSelectedToolsCollection;
			if ( tools == null )
				return;

			int toolIndex = tools.IndexOf( currentWrapper.Tool );

			// for separator, move parent tool down by one in the collection
			// if current tool is not placed at first place
			if ( currentWrapper.IsSeparator )
			{
				// Requires toolIndex above 1 so the separator never ends up in front of the tool
				// at index 0. Example: tools A, B, C with a separator before C (toolIndex 2): C's
				// flag becomes False and B's True, giving A, separator, B, C.
				if ( toolIndex > 1 )
				{
					try
					{
						int selInd = this.lstTools.SelectedIndex;
						currentTool.CustomizedIsFirstInGroup = DefaultableBoolean.False;
						tools[toolIndex - 1].CustomizedIsFirstInGroup = DefaultableBoolean.True;
						this.LoadToolsList();
						// The selection follows the separator to the row above.
						this.lstTools.SelectedIndex = selInd - 1;
					}
					catch ( System.Exception ) 
					{
					}
				}

				return;
			}
			
			// if not than move/change index of tool down by one in collection
			// if current tool is not placed at first place
			if ( toolIndex > 0 )
			{
				try
				{
					int selInd = this.lstTools.SelectedIndex;
					// E.g. the tool at index 1 moves to 0, and the selection moves up one row with
					// it.
					tools.ChangeIndexOf( currentTool , toolIndex - 1 );
					this.LoadToolsList();
					this.lstTools.SelectedIndex = selInd - 1;
				}
				catch ( System.Exception ) 
				{
				}
			}
		}

		private void cmdMoveDown_Click(object sender, System.EventArgs e)
		{
			// Mirror of Move Up: a separator row passes the group start to the tool after its
			// owner, and a tool row moves one place later.
			ToolWrapper currentWrapper = this.CurrentSelectedToolWrapper;
			if ( currentWrapper == null )
				return;

			ToolBase currentTool = currentWrapper.Tool;
			if ( currentTool == null )
				return;

			ToolsCollection tools = this.CurrentSelectedToolsCollection;
			if ( tools == null )
				return;

			int toolIndex = tools.IndexOf( currentWrapper.Tool );

			// for separator, move parent tool up by one in the collection
			// if current tool is not placed at right most pos
			if ( currentWrapper.IsSeparator )
			{
				// Example: tools A, B, C with a separator before B (toolIndex 1 of 3): B's flag
				// becomes False and C's True, giving A, B, separator, C.
				if ( toolIndex < tools.Count - 1 )
				{
					try
					{
						int selInd = this.lstTools.SelectedIndex;
						currentTool.CustomizedIsFirstInGroup = DefaultableBoolean.False;
						tools[toolIndex + 1].CustomizedIsFirstInGroup = DefaultableBoolean.True;
						this.LoadToolsList();
						this.lstTools.SelectedIndex = selInd + 1;
					}
					catch ( System.Exception ) 
					{
					}
				}

				return;
			}
			
			// if not than move/change index of tool down by one in collection
			// if current tool is not placed at first place
			if ( toolIndex < tools.Count - 1 )
			{
				try
				{
					int selInd = this.lstTools.SelectedIndex;
					tools.ChangeIndexOf( currentTool , toolIndex + 1 );
					this.LoadToolsList();
					this.lstTools.SelectedIndex = selInd + 1;
				}
				catch ( System.Exception ) 
				{
				}
			}
		}

		private void cmdModifySelection_Click(object sender, System.EventArgs e)
		{
			// Opens the CustomizeDialog's per-tool context menu for the selected tool just under
			// the button, remembering the tool so the list can be rebuilt and reselected when the
			// menu closes or an item is clicked.
			ToolBase currentTool = this.CurrentSelectedTool;
			if ( currentTool == null )
				return;

			// the position of the context menu is same as the position of the Modify Selection button
			Point popupDisplayPosition = this.cmdModifySelection.PointToScreen( new Point(0, this.cmdModifySelection.Height) );
			Rectangle popupRect = this.cmdModifySelection.RectangleToScreen( this.cmdModifySelection.ClientRectangle );

			// display tool context menu (aka 'Customize menu popup')
			//  - PopupDisplayPosition 0 should be buttom/left
			//	- keep reference to the current tool (the one that should be modified)			
			//	- hook tool context menu closed/clicked events

			this.modifySelectionTool = this.CurrentSelectedTool;

			// The flag keeps repeated clicks from adding the same handlers again, which would
			// reload the list once per subscription.
			if ( !hookedCustomizeDialogContextMenuClosedOrClickedEvent )
			{
				this.customizeDialog.OnToolContextMenuClosed += new EventHandler( this.OnToolContextMenuClosedOrClicked );
				this.customizeDialog.OnToolContextMenuClicked += new EventHandler( this.OnToolContextMenuClosedOrClicked );
				this.hookedCustomizeDialogContextMenuClosedOrClickedEvent = true;
			}

			this.customizeDialog.DisplayToolContextMenu( currentTool, popupDisplayPosition,
				popupRect, DropDownPosition.BelowExclusionRect );
		}

		private void cmdReset_Click(object sender, System.EventArgs e)
		{
			// Asks for confirmation with No as the default button; the message names the current
			// holder through the enabled combo's Text, which is that ToolsHolder's path.
			string confirmationTitle;
			string confirmationMessage;

			if ( this.coMenubar.Enabled )
			{
				confirmationTitle = SR.GetString("CustomizeDlgRearrangeCommands_ResetMenuTitle");
				confirmationMessage = SR.GetString("CustomizeDlgRearrangeCommands_ResetMenuMessage", this.coMenubar.Text );
			}
			else
			{
				confirmationTitle = SR.GetString("CustomizeDlgRearrangeCommands_ResetToolbarTitle");
				confirmationMessage = SR.GetString("CustomizeDlgRearrangeCommands_ResetToolbarMessage", this.coToolbar.Text );
			}

			DialogResult userRequest = MessageBox.Show(
					this ,
					confirmationMessage ,
					confirmationTitle ,
					MessageBoxButtons.YesNo ,
					MessageBoxIcon.Question ,
					MessageBoxDefaultButton.Button2	);

			if ( userRequest == DialogResult.Yes )
			{
				int selInd = this.lstTools.SelectedIndex;

				ToolsCollection tools = this.CurrentSelectedToolsCollection;
				if ( tools == null )
					return;

				// Discards the collection's customizations, then restores the previous row index,
				// clamped to the last row if the list got shorter.
				tools.ResetCustomizations();
				this.LoadToolsList();

				if ( selInd > -1 && this.lstTools.Items.Count > 0 )
				{
					if ( selInd < this.lstTools.Items.Count )
						this.lstTools.SelectedIndex = selInd;
					else
						this.lstTools.SelectedIndex = this.lstTools.Items.Count - 1;
				}
			}
		}

		/// <summary>
		/// Rebuilds lstTools because the menu action may have changed the tool, then selects the
		/// remembered tool's own row, skipping its separator row, which shares the same Tool; if
		/// the tool is no longer listed, row 0 from LoadToolsList stays selected.
		/// </summary>
		internal void OnToolContextMenuClosedOrClicked(object sender, EventArgs e)
		{
			this.LoadToolsList();

			if ( this.modifySelectionTool != null )
			{
				for ( int i = 0; i < this.lstTools.Items.Count; i++ )
				{
					ToolWrapper wrapper = this.lstTools.Items[i] as ToolWrapper;
					if ( wrapper != null && wrapper.Tool == this.modifySelectionTool && !wrapper.IsSeparator )
					{
						this.lstTools.SelectedIndex = i;
						break;
					}
				}
			}
		}
	}
}
