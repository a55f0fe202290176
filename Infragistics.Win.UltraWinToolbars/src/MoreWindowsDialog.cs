/*
 * Shows the windows held by an MdiWindowListTool in a multi-select list and lets the user activate
 * one, close or minimize windows, or tile, cascade and arrange them. On Load, InitDialog hides
 * buttons according to the tool's display settings and tabbed MDI state, fills the list, and sets
 * which buttons are enabled. Each list row index equals the index of the matching entry in
 * ListToolItems, and the close and activate handlers rely on that. Activate does not switch
 * windows itself: it closes the dialog and records the chosen index, which is exposed through
 * IndexToActivate.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Summary description for MoreWindowsDialog.
	/// </summary>
	internal class MoreWindowsDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdCloseWindows;
		private System.Windows.Forms.Button cmdTileHorizontally;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Button cmdTileVertically;
		private System.Windows.Forms.Button cmdActivate;
		private System.Windows.Forms.ListBox lstWindows;
		private System.Windows.Forms.Button cmdCascade;
		private System.Windows.Forms.Button cmdArrangeIcons;
        private System.Windows.Forms.Button cmdMinimize;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private UltraToolbarsManager	toolbarsManager  = null;
		private MdiWindowListTool		mdiWindowListTool = null;

		/// <summary>
		/// Stays -1 unless Activate or a double-click ran with exactly one row selected, so -1
		/// means no window was chosen.
		/// </summary>
		private int						indexToActivate  = -1;

		#region Constructors

		/// <summary>
		/// The resource strings are applied after InitializeComponent so they replace the
		/// designer's literal captions.
		/// </summary>
		internal MoreWindowsDialog(UltraToolbarsManager toolbarsManager, MdiWindowListTool mdiWindowListTool)
		{
			// Required designer variable.
			InitializeComponent();

			// Initialize the strings to the windows forms in the current (sub)language settings.
			this.InitializeDialogStrings();
		
			this.toolbarsManager = toolbarsManager;
			this.mdiWindowListTool = mdiWindowListTool;

			// Set the basic initialization behavior
			this.MaximizeBox	= true;
			this.MinimizeBox	= true;
			// This overrides the designer's ControlBox = false, while the later assignments keep
			// the maximize and minimize boxes off and the border fixed.
			this.ControlBox		= true;
			this.FormBorderStyle	= FormBorderStyle.FixedDialog;
			this.MaximizeBox	= false;
			this.MinimizeBox	= false;
		}

		#endregion Constructors


		#region Dispose

        protected override void Dispose( bool disposing )
        {
			// The components container is disposed only on an explicit Dispose, not during
			// finalization.
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

            base.Dispose( disposing );
        }

		#endregion Dispose
			

		#region Windows Forms Designer generated code

        private void InitializeComponent()
        {
        this.cmdCloseWindows = new System.Windows.Forms.Button();
        this.cmdTileHorizontally = new System.Windows.Forms.Button();
        this.cmdClose = new System.Windows.Forms.Button();
        this.cmdTileVertically = new System.Windows.Forms.Button();
        this.cmdActivate = new System.Windows.Forms.Button();
        this.lstWindows = new System.Windows.Forms.ListBox();
        this.cmdCascade = new System.Windows.Forms.Button();
        this.cmdArrangeIcons = new System.Windows.Forms.Button();
        this.cmdMinimize = new System.Windows.Forms.Button();
        this.SuspendLayout();
        // 
        // cmdCloseWindows
        // 
        this.cmdCloseWindows.Enabled = false;
        this.cmdCloseWindows.Location = new System.Drawing.Point(272, 50);
        this.cmdCloseWindows.Name = "cmdCloseWindows";
        this.cmdCloseWindows.Size = new System.Drawing.Size(184, 25);
        this.cmdCloseWindows.TabIndex = 2;
        this.cmdCloseWindows.Text = "&Close Window(s)";
        this.cmdCloseWindows.Click += new System.EventHandler(this.cmdCloseWindows_Click);
        // 
        // cmdTileHorizontally
        // 
        this.cmdTileHorizontally.Enabled = false;
        this.cmdTileHorizontally.Location = new System.Drawing.Point(272, 121);
        this.cmdTileHorizontally.Name = "cmdTileHorizontally";
        this.cmdTileHorizontally.Size = new System.Drawing.Size(184, 25);
        this.cmdTileHorizontally.TabIndex = 3;
        this.cmdTileHorizontally.Text = "Tile &Horizontally";
        this.cmdTileHorizontally.Click += new System.EventHandler(this.cmdTileHorizontally_Click);
        // 
        // cmdClose
        // 
        this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cmdClose.Location = new System.Drawing.Point(272, 249);
        this.cmdClose.Name = "cmdClose";
        this.cmdClose.Size = new System.Drawing.Size(184, 25);
        this.cmdClose.TabIndex = 6;
        this.cmdClose.Text = "C&lose";
        this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
        // 
        // cmdTileVertically
        // 
        this.cmdTileVertically.Enabled = false;
        this.cmdTileVertically.Location = new System.Drawing.Point(272, 150);
        this.cmdTileVertically.Name = "cmdTileVertically";
        this.cmdTileVertically.Size = new System.Drawing.Size(184, 25);
        this.cmdTileVertically.TabIndex = 4;
        this.cmdTileVertically.Text = "Tile &Vertically";
        this.cmdTileVertically.Click += new System.EventHandler(this.cmdTileVertically_Click);
        // 
        // cmdActivate
        // 
        this.cmdActivate.Enabled = false;
        this.cmdActivate.Location = new System.Drawing.Point(272, 11);
        this.cmdActivate.Name = "cmdActivate";
        this.cmdActivate.Size = new System.Drawing.Size(184, 25);
        this.cmdActivate.TabIndex = 1;
        this.cmdActivate.Text = "&Activate";
        this.cmdActivate.Click += new System.EventHandler(this.cmdActivate_Click);
        // 
        // lstWindows
        // 
        this.lstWindows.IntegralHeight = false;
        this.lstWindows.Location = new System.Drawing.Point(8, 11);
        this.lstWindows.Name = "lstWindows";
        this.lstWindows.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
        this.lstWindows.Size = new System.Drawing.Size(256, 264);
        this.lstWindows.TabIndex = 0;
        this.lstWindows.DoubleClick += new System.EventHandler(this.lstWindows_DoubleClick);
        this.lstWindows.SelectedIndexChanged += new System.EventHandler(this.lstWindows_SelectedIndexChanged);
        // 
        // cmdCascade
        // 
        this.cmdCascade.Location = new System.Drawing.Point(272, 179);
        this.cmdCascade.Name = "cmdCascade";
        this.cmdCascade.Size = new System.Drawing.Size(184, 25);
        this.cmdCascade.TabIndex = 5;
        this.cmdCascade.Text = "Casca&de";
        this.cmdCascade.Click += new System.EventHandler(this.cmdCascade_Click);
        // 
        // cmdArrangeIcons
        // 
        this.cmdArrangeIcons.Enabled = false;
        this.cmdArrangeIcons.Location = new System.Drawing.Point(272, 208);
        this.cmdArrangeIcons.Name = "cmdArrangeIcons";
        this.cmdArrangeIcons.Size = new System.Drawing.Size(184, 25);
        this.cmdArrangeIcons.TabIndex = 5;
        this.cmdArrangeIcons.Text = "Arrange Icons";
        this.cmdArrangeIcons.Click += new System.EventHandler(this.cmdArrangeIcons_Click);
        // 
        // cmdMinimize
        // 
        this.cmdMinimize.Enabled = false;
        this.cmdMinimize.Location = new System.Drawing.Point(272, 79);
        this.cmdMinimize.Name = "cmdMinimize";
        this.cmdMinimize.Size = new System.Drawing.Size(184, 25);
        this.cmdMinimize.TabIndex = 2;
        this.cmdMinimize.Text = "Minimize Window(s)";
        this.cmdMinimize.Click += new System.EventHandler(this.cmdMinimize_Click);
        // 
        // MoreWindowsDialog
        // 
        this.AcceptButton = this.cmdActivate;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
        this.CancelButton = this.cmdClose;
        this.ClientSize = new System.Drawing.Size(466, 285);
        this.ControlBox = false;
        this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                      this.lstWindows,
                                                                      this.cmdCloseWindows,
                                                                      this.cmdTileHorizontally,
                                                                      this.cmdClose,
                                                                      this.cmdTileVertically,
                                                                      this.cmdActivate,
                                                                      this.cmdCascade,
                                                                      this.cmdArrangeIcons,
                                                                      this.cmdMinimize});
        this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "MoreWindowsDialog";
        this.Text = "More Windows...";
        this.Load += new System.EventHandler(this.MoreWindowsDialog_Load);
        this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Initialize Form's Strings
		/// </summary>		
		private void InitializeDialogStrings()
		{
			// Set the form's (control's) captions
			this.cmdCloseWindows.Text		= Shared.SR.GetString("MoreWindowsDlgCloseWindows");	// "&Close Window(s)";
			this.cmdTileHorizontally.Text	= Shared.SR.GetString("MoreWindowsDlgTileHorz");		// "Tile &Horizontally";
			this.cmdClose.Text				= Shared.SR.GetString("MoreWindowsDlgClose");			// "C&lose";
			this.cmdTileVertically.Text		= Shared.SR.GetString("MoreWindowsDlgTileVert");		// "Tile &Vertically";
			this.cmdActivate.Text			= Shared.SR.GetString("MoreWindowsDlgActivate");		// "&Activate";
			this.cmdCascade.Text			= Shared.SR.GetString("MoreWindowsDlgCascade");			// "Casca&de";
			this.cmdArrangeIcons.Text		= Shared.SR.GetString("MoreWindowsDlgArrangeIcons");	// "Arrange Icons";
			this.cmdMinimize.Text			= Shared.SR.GetString("MoreWindowsDlgMinWindows");		// "Minimize Window(s)";

			// On Load, InitDialog replaces this caption with the tool's MoreItemsText.
			this.Text						= Shared.SR.GetString("MoreWindowsDlgMoreWindows");		// "More Windows...";
		}

		private void MoreWindowsDialog_Load(object sender, System.EventArgs e)
		{
			InitDialog();
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void cmdActivate_Click(object sender, System.EventArgs e)
		{
			// With zero or several rows selected the click does nothing, so indexToActivate keeps
			// its previous value.
			if ( lstWindows.SelectedIndices.Count == 1 )
			{
				this.Close();

				this.indexToActivate = lstWindows.SelectedIndex; 
			}
		}

		private void cmdCloseWindows_Click(object sender, System.EventArgs e)
		{
			// Row index i maps to ListToolItems[i]. Entries whose Value is not a Form are skipped
			// rather than closed.
			foreach( int index in lstWindows.SelectedIndices )
			{
				Form form = this.mdiWindowListTool.ListToolItems[ index ].Value as Form;

				if( form != null )
					form.Close();
			}
			// Refreshing the tool and rebuilding the list realigns the rows with ListToolItems
			// after forms have closed.
			mdiWindowListTool.RefreshWindowList();
			LoadWindowList();
		}

		private void cmdTileHorizontally_Click(object sender, System.EventArgs e)
		{
			mdiWindowListTool.TileWindowsHorizontally();
		}

		private void cmdTileVertically_Click(object sender, System.EventArgs e)
		{
			mdiWindowListTool.TileWindowsVertically();
		}

		private void cmdMinimize_Click(object sender, System.EventArgs e)
		{

		    mdiWindowListTool.MinimizeAllWindows();
		}

		private void cmdCascade_Click(object sender, System.EventArgs e)
		{
			mdiWindowListTool.CascadeWindows();
		}

		private void cmdArrangeIcons_Click(object sender, System.EventArgs e)
		{
			mdiWindowListTool.ArrangeIcons();
		}

		private void lstWindows_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ResetCommandButtonsEnabledStatus();
		}

		private void lstWindows_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click follows the same single-selection rule as the Activate button.
			cmdActivate_Click( cmdActivate, new EventArgs() );
		}

		
		#region Private Methods

		private void InitDialog()
		{
			// Set the text to that of mdiWindowListTool.MoreItemsText (just incase someone has changed it )
			this.Text = this.mdiWindowListTool.MoreItemsText;	

			// In tabbed MDI every arrange and minimize button is hidden whatever its display
			// style. The close-windows button ignores the tabbed state and is shown whenever its
			// style includes the dialog.
			bool isTabbedMdi = this.toolbarsManager.IsTabbedMdi;

			// Hide command buttons which are not enabled
			if ( isTabbedMdi ||
				(this.mdiWindowListTool.DisplayArrangeIconsCommand != MdiWindowListCommandDisplayStyle.DisplayOnDialog &&
				this.mdiWindowListTool.DisplayArrangeIconsCommand  != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog) )
				this.cmdArrangeIcons.Visible = false;

			if ( isTabbedMdi ||
				(this.mdiWindowListTool.DisplayCascadeCommand != MdiWindowListCommandDisplayStyle.DisplayOnDialog &&
				this.mdiWindowListTool.DisplayCascadeCommand  != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog) )
				this.cmdCascade.Visible = false;

			if (this.mdiWindowListTool.DisplayCloseWindowsCommand != MdiWindowListCommandDisplayStyle.DisplayOnDialog &&
				this.mdiWindowListTool.DisplayCloseWindowsCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)
				this.cmdCloseWindows.Visible = false;

			if ( isTabbedMdi ||
				(this.mdiWindowListTool.DisplayTileHorizontalCommand != MdiWindowListCommandDisplayStyle.DisplayOnDialog &&
				this.mdiWindowListTool.DisplayTileHorizontalCommand  != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog) )
				this.cmdTileHorizontally.Visible = false;

			if ( isTabbedMdi ||
				(this.mdiWindowListTool.DisplayTileVerticalCommand != MdiWindowListCommandDisplayStyle.DisplayOnDialog &&
				this.mdiWindowListTool.DisplayTileVerticalCommand  != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog) )
				this.cmdTileVertically.Visible = false;

			if ( isTabbedMdi ||
				(this.mdiWindowListTool.DisplayMinimizeCommand != MdiWindowListCommandDisplayStyle.DisplayOnDialog &&
			    this.mdiWindowListTool.DisplayMinimizeCommand  != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog) )
				this.cmdMinimize.Visible = false;

			// The list is filled before the enabled states are set, because the arrange buttons
			// depend on the item count.
			LoadWindowList();
			ResetCommandButtonsEnabledStatus();
		}

		private void LoadWindowList()
		{
			// Clearing first keeps rows matched one-to-one with ListToolItems when this is called
			// again after closing windows.
			lstWindows.Items.Clear();

            foreach (ListToolItem listToolItem in this.mdiWindowListTool.ListToolItems)
            {
                // A Form's current caption is preferred over the item's stored Text, so a retitled
                // window shows its new name.
                Form f = listToolItem.Value as Form;

                if (null != f)
                    lstWindows.Items.Add(f.Text);
                else
                    lstWindows.Items.Add(listToolItem.Text);
            }
		}

		private void ResetCommandButtonsEnabledStatus()
		{
			// Activate needs exactly one selected row, while closing needs at least one. For
			// example, with three rows selected Activate is disabled and Close Window(s) is
			// enabled.
			if ( lstWindows.SelectedIndices.Count < 1 )
			{
				this.cmdActivate.Enabled = false;
				this.cmdCloseWindows.Enabled = false;
			}
			else
			{
				this.cmdActivate.Enabled = ( lstWindows.SelectedIndices.Count == 1 );
				this.cmdCloseWindows.Enabled = true;
			}

			bool isTabbedMdi = this.toolbarsManager.IsTabbedMdi;

			// The arrange buttons depend only on tabbed mode and on the list being non-empty, not
			// on the selection. Visibility set in InitDialog is separate, so enabling a hidden
			// button does not show it.
			if ( isTabbedMdi || lstWindows.Items.Count < 1 )
			{
				this.cmdTileHorizontally.Enabled = false;
				this.cmdTileVertically.Enabled   = false;
				this.cmdMinimize.Enabled   = false;
				this.cmdArrangeIcons.Enabled   = false;
				this.cmdCascade.Enabled   = false;
			}
			else
			{
				this.cmdTileHorizontally.Enabled = true;
				this.cmdTileVertically.Enabled   = true;
				this.cmdMinimize.Enabled         = true;
				this.cmdArrangeIcons.Enabled     = true;
				this.cmdCascade.Enabled          = true;
			}
		}

		#endregion Private Methods


		#region Private Properties

		/// <summary>
		/// Holds the index of the row chosen through Activate, or -1 if none was chosen.
		/// </summary>
		internal int IndexToActivate
		{
			get { return this.indexToActivate; }
		}

		#endregion Private Properties

	}
}
