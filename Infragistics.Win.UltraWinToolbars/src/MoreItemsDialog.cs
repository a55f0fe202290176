/*
 * Shows the items of a list tool in a modal dialog so the user can pick one. When the form loads,
 * it sets the title to the list tool's MoreItemsText and fills the list box with each item's text,
 * in collection order. OK stays disabled until an item is selected. OK, or a double-click on the
 * list, writes the selected position back to the list tool's SelectedItemIndex and closes the
 * dialog. Close shuts it without changing the list tool.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	internal class MoreItemsDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.ListBox lstItems;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Member Variables

		private UltraToolbarsManager toolbarsManager = null;
		private ListTool listTool = null;

		#endregion //Member Variables

		#region Constructor

		internal MoreItemsDialog( UltraToolbarsManager toolbarsManager, ListTool listTool )
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			// The localized strings replace the literal texts that InitializeComponent assigned,
			// so InitializeComponent must run first.
			this.cmdClose.Text = Shared.SR.GetString( "MoreItemsDlgClose" );
			this.cmdOK.Text = Shared.SR.GetString( "MoreItemsDlgTitleOK" );
			this.Text = Shared.SR.GetString( "MoreItemsDlgTitle" );
			
			this.toolbarsManager = toolbarsManager;
			this.listTool = listTool;

			this.MaximizeBox = true;
			this.MinimizeBox = true;
			this.ControlBox = true;

			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
		}

		#endregion //Constructor

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion //Dispose

		#region Windows Forms Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{


            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.lstItems = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.Location = new System.Drawing.Point(296, 40);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(80, 23);
            this.cmdClose.TabIndex = 2;
            this.cmdClose.Text = "&Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Enabled = false;
            this.cmdOK.Location = new System.Drawing.Point(296, 11);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(80, 23);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "&OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // lstItems
            // 
            this.lstItems.IntegralHeight = false;
            this.lstItems.Location = new System.Drawing.Point(10, 11);
            this.lstItems.Name = "lstItems";
            this.lstItems.Size = new System.Drawing.Size(278, 197);
            this.lstItems.TabIndex = 0;
            this.lstItems.DoubleClick += new System.EventHandler(this.lstItems_DoubleClick);
            this.lstItems.SelectedIndexChanged += new System.EventHandler(this.lstItems_SelectedIndexChanged);
            // 
            // MoreItemsDialog
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(384, 217);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {this.lstItems,
                                                                          this.cmdClose,
                                                                          this.cmdOK});
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MoreItemsDialog";
            this.Text = "More Items...";
            this.Load += new System.EventHandler(this.MoreItemsDialog_Load);
            this.ResumeLayout(false);

		}
		#endregion

		#region MoreItemsDialog_Load

		private void MoreItemsDialog_Load(object sender, System.EventArgs e)
		{
			InitDialog();
		}

		#endregion //MoreItemsDialog_Load

		#region cmdClose_Click

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		#endregion // cmdClose_Click

		#region cmdOK_Click

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// The list box index equals the position in ListToolItems because InitDialog adds the
			// item texts in collection order.
			this.listTool.SelectedItemIndex = this.lstItems.SelectedIndex;
			Close();
		}

		#endregion // cmdOK_Click	
	
		#region lstItems_SelectedIndexChanged

		private void lstItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is selected, which keeps OK disabled until the user
			// picks an item.
			this.cmdOK.Enabled = this.lstItems.SelectedIndex > -1;
		}

		#endregion // lstItems_SelectedIndexChanged

		#region lstItems_DoubleClick

		private void lstItems_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click goes through the same path as OK, so it applies the selection and
			// closes the dialog.
			cmdOK_Click(cmdOK, new EventArgs() );
		}

		#endregion //lstItems_DoubleClick

		#region InitDialog

		private void InitDialog()
		{
			// Load runs after the constructor, so this title replaces the localized title set
			// there.
			this.Text = this.listTool.MoreItemsText;
			foreach( ListToolItem item in this.listTool.ListToolItems )
			{
				this.lstItems.Items.Add( item.Text );
			}
		}

		#endregion //InitDialog
	}
}
