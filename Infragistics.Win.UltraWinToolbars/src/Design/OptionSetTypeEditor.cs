/*
 * Supplies a drop-down property editor that lets a state button tool's option set be picked,
 * created or deleted. EditValue gets the StateButtonTool from the context instance, either
 * directly or through a CustomizeToolSurrogate's Tool. It then hosts an OptionSetTypeEditorForm,
 * which lists the toolbars manager's option sets, inside the editor service's drop-down. The form
 * adds and removes sets directly in the manager's OptionSets collection. When the form closes,
 * OnEditorFormClosing copies the selected key into the editor and closes the drop-down. EditValue
 * then re-fetches that set by key and returns it.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.Serialization.Formatters;
using Infragistics.Win;


namespace Infragistics.Win.UltraWinToolbars.Design
{
	#region OptionSetTypeEditor
	/// <summary>
	/// Provides support for the <see cref="OptionSetTypeEditor"/> override of <see cref="System.Drawing.Design.UITypeEditor"/>
	/// used to provide the UI for editing a <see cref="OptionSet"/>.
	/// </summary>
	/// <seealso cref="OptionSet"/>
	/// <seealso cref="OptionSetTypeEditorForm"/>
	/// <seealso cref="OptionSetsCollectionTypeEditor"/>
	public sealed class OptionSetTypeEditor : System.Drawing.Design.UITypeEditor
	{
		/// <summary>
		/// Kept in a field so the form's Closing handler can call CloseDropDown. It is reassigned
		/// on every EditValue call.
		/// </summary>
		private IWindowsFormsEditorService edSvc = null;
		/// <summary>
		/// Key captured when the form closes. Empty means no row was selected, and EditValue then
		/// returns the incoming value unchanged.
		/// </summary>
		private string selectedOptionSet = string.Empty;
		/// <summary>
		/// Form of the current drop-down session; OnEditorFormClosing reads its SelectedOptionSet.
		/// </summary>
		private OptionSetTypeEditorForm editorForm = null;

		/// <summary>
		/// Returns the edit style supported by the <see cref="OptionSetTypeEditor"/>. Returns UITypeEditorEditStyle.DropDown.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <returns>UITypeEditorEditStyle.DropDown</returns>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// DropDown makes the property grid show an arrow button and call EditValue when it is
			// pressed.
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Handles requests to edit the value of a property using a drop down.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <param name="provider">IServiceProvider used to obtain the IWindowsFormsEditorService.</param>
		/// <param name="value">OptionSet</param>
		/// <returns>Returns the new value of the OptionSet.</returns>
		public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
		{
			// If the context, its instance or the provider is null, no UI is shown and the value
			// is returned as passed in.
			if (context != null && context.Instance != null && provider != null)
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				if (edSvc != null)
				{
					StateButtonTool stateButtonTool = null;

					// grab the instance from the context. This value could either be a StateButtonTool instance
					// or a CustomizeToolSurrogate instance
					//
					if ( context.Instance is StateButtonTool )
						stateButtonTool = context.Instance as StateButtonTool;
					else if ( context.Instance is CustomizeToolSurrogate )	
                        stateButtonTool = ((CustomizeToolSurrogate)context.Instance).Tool as StateButtonTool;

					// Any other instance type yields null, not the original value.
					if ( stateButtonTool == null )
						return null;

					OptionSet optionSet = value as OptionSet;

					// A null or non-OptionSet value passes an empty key, so no row in the list is
					// preselected.
					this.editorForm = new OptionSetTypeEditorForm( stateButtonTool.ToolbarsManager, optionSet == null ? string.Empty : optionSet.Key );

					// A form must be non-top-level before the editor service can host it as a
					// child control in the drop-down.
					this.editorForm.TopLevel = false;
					// This subscription is the only path by which the form's selection reaches the
					// editor.
					this.editorForm.Closing += new CancelEventHandler( this.OnEditorFormClosing );
					// Reset so a key left over from an earlier drop-down cannot be applied to this
					// edit.
					this.selectedOptionSet = string.Empty;

					// DropDownControl does not return until CloseDropDown is called, which happens
					// in OnEditorFormClosing.
					edSvc.DropDownControl( this.editorForm );
					
					// if an option set was selected then re-fetch it from
					// the toolbars manager and assign it to the proper value.	
					//
					if ( this.selectedOptionSet != string.Empty )
						value = stateButtonTool.ToolbarsManager.OptionSets[ this.selectedOptionSet ];
				}
			}

			return value;
		}

		/// <summary>
		/// Runs on every close path: the Close button, the Enter button, or a left-click release on
		/// the list.
		/// </summary>
		private void OnEditorFormClosing( object sender, CancelEventArgs e )
		{
			if( this.edSvc == null )
				return;

			// Read before CloseDropDown so the list still holds its selection.
			this.selectedOptionSet = this.editorForm.SelectedOptionSet;
			this.edSvc.CloseDropDown( );	
		}
	}
	#endregion OptionSetTypeEditor
}

namespace Infragistics.Win.UltraWinToolbars
{
	#region OptionSetTypeEditorForm
	/// <summary>
	/// Provides support for the OptionSetTypeEditor override of System.Drawing.Design.UITypeEditor
	/// used to provide the UI for editing an option set
	/// </summary>
	/// <seealso cref="OptionSetsCollectionTypeEditorForm"/>
	internal class OptionSetTypeEditorForm : System.Windows.Forms.Form
	{
		#region Private Vars

		private System.Windows.Forms.Button cmdNew;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.ColumnHeader name;
		private System.Windows.Forms.ColumnHeader AllowAllUp;
		private System.Windows.Forms.ListView lvOptionSets;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chAllowAllUp;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Panel pnlAddNew;
		private System.Windows.Forms.Button cmdEnter;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnuRemoveOptionSet;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container	components = null;

		/// <summary>
		/// Both the source of the list and the target of every add and remove. Changes reach the
		/// collection immediately, not when the drop-down closes.
		/// </summary>
		private UltraToolbarsManager ultraToolbarsManager = null;


		#endregion Private Vars

		#region Constructors


		/// <summary>
		/// existingOptionSet is the key to preselect; an empty string selects nothing.
		/// </summary>
		internal OptionSetTypeEditorForm( UltraToolbarsManager ultraToolbarsManager, string existingOptionSet )
		{
			InitializeComponent();

			// Localized texts replace the designer defaults, so InitializeComponent must run first
			// to create the controls.
			this.cmdNew.Text				= Shared.SR.GetString("OptionSetTypeEditFrmAddNew");				//	"&Add New Option Set";
			this.cmdClose.Text				= Shared.SR.GetString("OptionSetTypeEditFrmClose");					//	"Close";
			this.name.Text					= Shared.SR.GetString("OptionSetTypeEditFrmNameColHeader");			//	"Name";
			this.AllowAllUp.Text			= Shared.SR.GetString("OptionSetTypeEditFrmAllowAllUpNoSpace");		//	"AllowAllUp";
			this.chAllowAllUp.Text			= Shared.SR.GetString("OptionSetTypeEditFrmAllowAllUp");			//	"Allow All &Up";
			this.label1.Text				= Shared.SR.GetString("OptionSetTypeEditFrmName");					//	"&Name";
			this.cmdEnter.Text				= Shared.SR.GetString("OptionSetTypeEditFrmEnter");					//	"Enter";

			this.ultraToolbarsManager	= ultraToolbarsManager;

			// Runs after the manager is stored, because LoadOptionSets enumerates its OptionSets.
			LoadOptionSets( existingOptionSet );
		}

		#endregion Constructors

		#region Disposed

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion Disposed

		#region MainForm Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.cmdNew = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.lvOptionSets = new System.Windows.Forms.ListView();
            this.name = new System.Windows.Forms.ColumnHeader();
            this.AllowAllUp = new System.Windows.Forms.ColumnHeader();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.mnuRemoveOptionSet = new System.Windows.Forms.MenuItem();
            this.chAllowAllUp = new System.Windows.Forms.CheckBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlAddNew = new System.Windows.Forms.Panel();
            this.cmdEnter = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlAddNew.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdNew
            // 
            this.cmdNew.Enabled = false;
            this.cmdNew.Location = new System.Drawing.Point(8, 48);
            this.cmdNew.Name = "cmdNew";
            this.cmdNew.Size = new System.Drawing.Size(224, 24);
            this.cmdNew.TabIndex = 4;
            this.cmdNew.Text = "&Add New Option Set";
            this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdClose.Location = new System.Drawing.Point(128, 240);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(80, 24);
            this.cmdClose.TabIndex = 1;
            this.cmdClose.TabStop = false;
            this.cmdClose.Text = "Close";
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // lvOptionSets
            // 
            this.lvOptionSets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                            this.name,
                                                                                            this.AllowAllUp});
            this.lvOptionSets.ContextMenu = this.contextMenu1;
            this.lvOptionSets.FullRowSelect = true;
            this.lvOptionSets.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvOptionSets.HideSelection = false;
            this.lvOptionSets.Location = new System.Drawing.Point(8, 8);
            this.lvOptionSets.MultiSelect = false;
            this.lvOptionSets.Name = "lvOptionSets";
            this.lvOptionSets.Size = new System.Drawing.Size(240, 96);
            this.lvOptionSets.TabIndex = 0;
            this.lvOptionSets.View = System.Windows.Forms.View.Details;
            this.lvOptionSets.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvOptionSets_MouseUp);
            this.lvOptionSets.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvOptionSets_KeyUp);
            // 
            // name
            // 
            this.name.Text = "Name";
            this.name.Width = 115;
            // 
            // AllowAllUp
            // 
            this.AllowAllUp.Text = "AllowAllUp";
            this.AllowAllUp.Width = 120;
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                          this.mnuRemoveOptionSet});
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
            // 
            // mnuRemoveOptionSet
            // 
            this.mnuRemoveOptionSet.Index = 0;
            this.mnuRemoveOptionSet.Text = "Remove OptionSet...";
            this.mnuRemoveOptionSet.Click += new System.EventHandler(this.mnuRemoveOptionSet_Click);
            // 
            // chAllowAllUp
            // 
            this.chAllowAllUp.Checked = true;
            this.chAllowAllUp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chAllowAllUp.Enabled = false;
            this.chAllowAllUp.Location = new System.Drawing.Point(104, 21);
            this.chAllowAllUp.Name = "chAllowAllUp";
            this.chAllowAllUp.Size = new System.Drawing.Size(128, 16);
            this.chAllowAllUp.TabIndex = 3;
            this.chAllowAllUp.Text = "Allow All &Up";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(8, 19);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(88, 20);
            this.txtName.TabIndex = 2;
            this.txtName.Text = "";
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "&Name";
            // 
            // pnlAddNew
            // 
            this.pnlAddNew.BackColor = System.Drawing.SystemColors.Control;
            this.pnlAddNew.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.chAllowAllUp,
                                                                                    this.cmdNew,
                                                                                    this.txtName,
                                                                                    this.label1});
            this.pnlAddNew.Location = new System.Drawing.Point(8, 120);
            this.pnlAddNew.Name = "pnlAddNew";
            this.pnlAddNew.Size = new System.Drawing.Size(240, 80);
            this.pnlAddNew.TabIndex = 7;
            // 
            // cmdEnter
            // 
            this.cmdEnter.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.cmdEnter.Location = new System.Drawing.Point(16, 240);
            this.cmdEnter.Name = "cmdEnter";
            this.cmdEnter.Size = new System.Drawing.Size(88, 24);
            this.cmdEnter.TabIndex = 8;
            this.cmdEnter.TabStop = false;
            this.cmdEnter.Text = "Enter";
            this.cmdEnter.Click += new System.EventHandler(this.cmdEnter_Click);
            // 
            // label2
            // 
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(0, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(247, 1);
            this.label2.TabIndex = 9;
            // 
            // OptionSetTypeEditorForm
            // 
            this.AcceptButton = this.cmdEnter;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdClose;
            this.ClientSize = new System.Drawing.Size(256, 208);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.label2,
                                                                          this.cmdEnter,
                                                                          this.pnlAddNew,
                                                                          this.lvOptionSets,
                                                                          this.cmdClose});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximumSize = new System.Drawing.Size(256, 208);
            this.Name = "OptionSetTypeEditorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.OptionSetTypeEditorForm_Load);
            this.pnlAddNew.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion MainForm	Designer generated code

		#region  Public Methods

		/// <summary>
		/// Obtain the name of the selected option set.
		/// </summary>
		internal string SelectedOptionSet
		{
			get 
			{
				// MultiSelect is false, so there is at most one selection. With none, an empty
				// string tells the editor to keep its value.
				if ( this.lvOptionSets.SelectedIndices.Count < 1 )
					return string.Empty;

				// The first column holds the option set key.
				return lvOptionSets.Items[ lvOptionSets.SelectedIndices[0] ].Text;
			}
		}

		#endregion Public Methods

		#region  Private Methods

		// Called from both the add new button and the Enter button.
		private void AddOptionSet()
		{
			//------------------------------
			// Validate the name
			//------------------------------
			if ( this.txtName.Text == string.Empty || this.txtName.Text == "" )
			{
				// An empty name shows a message, returns focus to the box and adds nothing.
				string message = Shared.SR.GetString("OptionSetEditorNameError");
				MessageBox.Show( this, message, Shared.SR.GetString("OptionSetEditorNameErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				this.txtName.Focus();
				return;
			}

			//-----------------------------------
			// Add the new option set to the collection
			//-----------------------------------
			if ( this.ultraToolbarsManager.OptionSets.Exists( this.txtName.Text ) )
			{
				// The duplicate check runs before Add so an existing name gets its own message
				// rather than the generic add error.
				string message = Shared.SR.GetString("OptionSetEditorNameExistsError", this.txtName.Text );
				MessageBox.Show( this, message, Shared.SR.GetString("OptionSetEditorNameExistsErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
				this.txtName.Focus();
				return;
			}

			// Any exception from Add is reported and the method returns before touching the list,
			// so the list never shows a set the collection lacks.
			try
			{
				this.ultraToolbarsManager.OptionSets.Add( this.chAllowAllUp.Checked, this.txtName.Text );
			}
			catch
			{
				string message = Shared.SR.GetString("OptionSetEditorAddError");
				MessageBox.Show( this, message, Shared.SR.GetString("OptionSetEditorAddErrorTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error );
				this.txtName.Focus();
				return;
			}

			//------------------------------
			// Add the new option set to the list view
			//-----------------------------------
			ListViewItem item = this.lvOptionSets.Items.Add( this.txtName.Text );
			// The second column shows the flag as "True" or "False", the same format
			// LoadOptionSets uses.
			item.SubItems.Add( this.chAllowAllUp.Checked.ToString() );
			// Selecting the new row makes it what SelectedOptionSet returns if the form closes
			// now.
			item.Selected = true;
			this.lvOptionSets.EnsureVisible( item.Index );
			// Clearing the box fires txtName_TextChanged, which disables the add button and the
			// checkbox again.
			this.txtName.Text = "";
		}

		private System.Drawing.Color DarkenColor( System.Drawing.Color color, int amount )
		{
			// Subtracts amount from each color channel, clamping at 0, and keeps alpha. For
			// example, (240,240,240) with 20 becomes (220,220,220), and a channel of 10 becomes 0.
			return System.Drawing.Color.FromArgb( (int) color.A, Math.Max( color.R - amount, 0 ), Math.Max( color.G - amount, 0 ), Math.Max( color.B - amount, 0 ) );
		}

		private void LoadOptionSets( string existingOptionSet )
		{
			// Suspends repainting while rows are added; EndUpdate runs in the finally block even
			// if enumeration throws.
			this.lvOptionSets.BeginUpdate();

			try
			{
				foreach ( OptionSet optionSet in this.ultraToolbarsManager.OptionSets )
				{
					ListViewItem item = this.lvOptionSets.Items.Add( optionSet.Key );
					item.SubItems.Add( optionSet.AllowAllUp.ToString() );

					// Preselects the row whose key equals the existing set; an empty key matches
					// nothing.
					if ( existingOptionSet != string.Empty && existingOptionSet == optionSet.Key )
						item.Selected = true;
				}

				// Ascending sorting orders rows by their first-column text, the key.
				this.lvOptionSets.Sorting = SortOrder.Ascending;
				this.lvOptionSets.Sort();
			}
			finally
			{
				try
				{
					this.lvOptionSets.EndUpdate();
				}
				catch
				{
				}
			}
		}

		private void RemoveOptionSet()
		{
			// Acts only when exactly one row is selected, which is the same condition that enables
			// the context menu item.
			if ( this.lvOptionSets.SelectedItems.Count != 1 )
				return;

			// The removal is performed only if the user confirms with OK.
			string message = Shared.SR.GetString("OptionSetEditorConfirmDelete", this.lvOptionSets.SelectedItems[0].Text );
			DialogResult dlgResult = MessageBox.Show( this, message, Shared.SR.GetString("OptionSetEditorConfirmDeleteTitle"), MessageBoxButtons.OKCancel, MessageBoxIcon.Question );
			if ( dlgResult == DialogResult.OK )
			{
				// The set is removed from the collection by the selected row's key before the row
				// is removed.
				this.ultraToolbarsManager.OptionSets.Remove( this.ultraToolbarsManager.OptionSets[ this.lvOptionSets.SelectedItems[0].Text ] );
				// The index is captured before removal to choose the next selection.
				int indexToSelect = this.lvOptionSets.SelectedIndices[0];

				this.lvOptionSets.Items.RemoveAt( this.lvOptionSets.SelectedIndices[0] );

				// For 3 rows, removing index 1 leaves 2, and 2 <= 2 selects the row that moved
				// into index 1. Removing index 2 leaves 2, and 3 <= 2 fails, so the last row
				// (index 1) is selected. Removing the only row selects nothing.
				if ( indexToSelect + 1 <= this.lvOptionSets.Items.Count )
				{
					this.lvOptionSets.Items[ indexToSelect ].Selected = true;
				}
				else
				{
					if ( this.lvOptionSets.Items.Count > 0 )
						this.lvOptionSets.Items[ this.lvOptionSets.Items.Count - 1 ].Selected = true;
				}
			}
		}

		#endregion Private Methods

		#region  Event Handlers
		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			// Close raises Closing, which the editor handles to capture the selection and close
			// the drop-down.
			this.Close( );
		}

		private void OptionSetTypeEditorForm_Load(object sender, System.EventArgs e)
		{
			// Widens the second column to take the client width left over from the first.
			this.lvOptionSets.Columns[1].Width = lvOptionSets.ClientRectangle.Width - this.lvOptionSets.Columns[0].Width;

			// Set the panel backcolor to a darker shade
			this.pnlAddNew.BackColor = this.DarkenColor( this.pnlAddNew.BackColor, 20 );

			// With no option sets, focus starts in the name box so a new set can be typed right
			// away.
			if ( this.lvOptionSets.Items.Count < 1 )
				this.txtName.Focus();

			// The menu item text is set here rather than in the constructor.
			this.mnuRemoveOptionSet.Text = Shared.SR.GetString("RemoveOptionSetContextMenuItem");
		}

		private void cmdNew_Click(object sender, System.EventArgs e)
		{
			AddOptionSet();
		}

		private void lvOptionSets_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A left-button release both selects a row and commits it, since closing hands the
			// selection to the editor. A right-click leaves the form open for the context menu.
			if ( e.Button == MouseButtons.Left )
				this.Close();
		}

		/// <summary>
		/// cmdEnter is the AcceptButton, so pressing Enter anywhere on the form runs this handler.
		/// </summary>
		private void cmdEnter_Click(object sender, System.EventArgs e)
		{
			// If the edit box, checkbox or add new button have focus and there is some text
			// in the edit box, add the option set; otherwise close.
			if ( ( this.txtName.Focused || this.chAllowAllUp.Focused || this.cmdNew.Focused ) && this.txtName.Text.ToString().Length > 0 )
			{
				AddOptionSet();
			}
			else
			{
				this.Close();
			}
		}

		/// <summary>
		/// The designer starts the add button and checkbox disabled; this keeps them disabled
		/// whenever the name box is empty.
		/// </summary>
		private void txtName_TextChanged(object sender, System.EventArgs e)
		{
			// Disable the add new button and the all up checkbox if the text edit box is empty.
			this.cmdNew.Enabled = this.chAllowAllUp.Enabled = this.txtName.Text.ToString().Length > 0;
		}
		#endregion

		#region Context Menu Event Handlers

		private void contextMenu1_Popup(object sender, System.EventArgs e)
		{
			// The menu item is enabled only when exactly one row is selected, matching the guard
			// in RemoveOptionSet.
			this.mnuRemoveOptionSet.Enabled = this.lvOptionSets.SelectedItems.Count == 1;
		}

		private void mnuRemoveOptionSet_Click(object sender, System.EventArgs e)
		{
			this.RemoveOptionSet();
		}

		private void lvOptionSets_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Delete on the list goes through the same confirmation as the context menu.
			if ( e.KeyCode == Keys.Delete )
				this.RemoveOptionSet();
		}
		#endregion Context Menu Event Handlers
	}
	#endregion OptionSetTypeEditorForm
}
