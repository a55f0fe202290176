/*
 * Shows one Windows Forms ToolBar as a selectable row: a check box labelled with the toolbar's
 * site or control name, and a read-only preview ToolBar filled with copies of its buttons.
 * Initialize must be called after construction to copy the toolbar and set the label. Selected
 * reads and writes the check box, and every change to its checked state raises OnSelectionChanged.
 * When the preview resizes, the control grows taller so that the preview's bottom edge plus 3
 * pixels stays inside it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Summary description for ToolbarPickerControl.
	/// </summary>
	[ ToolboxItem(false) ]
	internal class ToolbarPickerControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.CheckBox chSelected;
		private System.Windows.Forms.ToolBar tbarDisplay;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Source toolbar stored by Initialize and exposed through the Toolbar property; it is null
		/// until Initialize runs.
		/// </summary>
		private System.Windows.Forms.ToolBar toolbar = null;

		public delegate void OnSelectionChangedEventHandler(object sender, System.EventArgs e);		
		/// <summary>
		/// Raised with this control as sender whenever the check box changes, both when the user
		/// clicks it and when the Selected setter changes it.
		/// </summary>
		public event OnSelectionChangedEventHandler OnSelectionChanged;

		public ToolbarPickerControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		#region Custom Code

		#region Private Methods

		/// <summary>
		/// Builds a new button by copying properties one at a time. DropDownMenu and Tag are
		/// reference assignments, so the clone shares those objects with the source button.
		/// </summary>
		private System.Windows.Forms.ToolBarButton CloneToolbarButton(System.Windows.Forms.ToolBarButton existingButton)
		{
			System.Windows.Forms.ToolBarButton newButton = new System.Windows.Forms.ToolBarButton();
			newButton.DropDownMenu = existingButton.DropDownMenu;
			newButton.Enabled = existingButton.Enabled;
			newButton.ImageIndex = existingButton.ImageIndex;
			newButton.PartialPush = existingButton.PartialPush;
			newButton.Pushed = existingButton.Pushed;
			newButton.Style = existingButton.Style;
			newButton.Tag = existingButton.Tag;
			newButton.Text = existingButton.Text;
			newButton.ToolTipText = existingButton.ToolTipText;
			newButton.Visible = existingButton.Visible;
			return newButton;
		}

		/// <summary>
		/// Sharing the source ImageList lets the copied ImageIndex values show the same images in
		/// the preview.
		/// </summary>
		private void InitToolbar(System.Windows.Forms.ToolBar toolbar)
		{
			tbarDisplay.ImageList = toolbar.ImageList;
			tbarDisplay.ButtonSize = toolbar.ButtonSize;
			tbarDisplay.DropDownArrows = toolbar.DropDownArrows;
			tbarDisplay.TextAlign = toolbar.TextAlign;
			tbarDisplay.Wrappable = toolbar.Wrappable;

			System.Windows.Forms.ToolBar.ToolBarButtonCollection myButtons = toolbar.Buttons;
			foreach (System.Windows.Forms.ToolBarButton tbb in myButtons)
				tbarDisplay.Buttons.Add(this.CloneToolbarButton(tbb));
		}

		#endregion Private Methods

		#region Internal Methods		

		internal bool Selected
		{
			get
			{
				return this.chSelected.Checked;
			}

			set
			{
				this.chSelected.Checked = value;
			}
		}

		/// <summary>
		/// Prefers the designer site name when the toolbar is sited, and otherwise uses the
		/// control's Name.
		/// </summary>
		internal void Initialize(System.Windows.Forms.ToolBar toolbar)
		{
			this.toolbar = toolbar;
			this.InitToolbar(toolbar);

			if (toolbar.Site != null)
				this.chSelected.Text = toolbar.Site.Name;
			else
				this.chSelected.Text = toolbar.Name;
		}

		internal System.Windows.Forms.ToolBar Toolbar
		{
			get
			{
				return this.toolbar;
			}
		}

		#endregion Internal Methods

		#endregion Custom Code

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.chSelected = new System.Windows.Forms.CheckBox();
			this.tbarDisplay = new System.Windows.Forms.ToolBar();
			this.SuspendLayout();
			// 
			// chSelected
			// 
			this.chSelected.Location = new System.Drawing.Point(8, 4);
			this.chSelected.Name = "chSelected";
			this.chSelected.Size = new System.Drawing.Size(224, 16);
			this.chSelected.TabIndex = 0;
			this.chSelected.Text = "Toolbar ?";
			this.chSelected.CheckedChanged += new System.EventHandler(this.chSelected_CheckedChanged);
			// 
			// tbarDisplay
			// 
			this.tbarDisplay.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.tbarDisplay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tbarDisplay.Divider = false;
			this.tbarDisplay.Dock = System.Windows.Forms.DockStyle.None;
			this.tbarDisplay.DropDownArrows = true;
			this.tbarDisplay.Location = new System.Drawing.Point(24, 28);
			this.tbarDisplay.Name = "tbarDisplay";
			this.tbarDisplay.ShowToolTips = true;
			this.tbarDisplay.Size = new System.Drawing.Size(208, 38);
			this.tbarDisplay.TabIndex = 1;
			this.tbarDisplay.Resize += new System.EventHandler(this.tbarDisplay_Resize);
			// 
			// ToolbarPickerControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tbarDisplay,
																		  this.chSelected});
			this.Name = "ToolbarPickerControl";
			this.Size = new System.Drawing.Size(240, 72);
			this.ResumeLayout(false);
		}
		#endregion

		#region Private Event Handlers

		private void chSelected_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.OnSelectionChanged != null)
				this.OnSelectionChanged(this, new System.EventArgs());
		}

		/// <summary>
		/// Only ever grows the control. Example: with the preview's Bottom at 70 and Height at 72,
		/// 73 exceeds 72, so Height becomes 73.
		/// </summary>
		private void tbarDisplay_Resize(object sender, System.EventArgs e)
		{
			if ( this.tbarDisplay.Bottom + 3 > this.Height )
				this.Height = this.tbarDisplay.Bottom + 3;
		}

		#endregion
	}
}
