/*
 * Designer dialog that converts a standard Windows Forms TabControl into the UltraTabControl
 * passed to the constructor. The constructor climbs from that control's parent to the topmost
 * control and recursively lists every TabControl below it in the combo box. On OK, DoConversion
 * copies control-level settings inside one designer transaction and then calls ConvertTabPage for
 * each TabPage, which reuses or creates a matching UltraTab and can move the page's child controls
 * across. The checkboxes choose the steps, and unchecking reparenting also clears and disables the
 * delete option.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinTabControl.Design
{
	/// <summary>
	/// Summary description for ConvertTabControlDialog.
	/// </summary>
	internal class ConvertTabControlDialog : System.Windows.Forms.Form
	{
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControl;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.CheckBox chkReparent;
		private System.Windows.Forms.Label lblTabControl;
		private System.Windows.Forms.ComboBox cmbTabControl;
		private System.Windows.Forms.GroupBox grpOptions;
		private System.Windows.Forms.CheckBox chkDeleteTabControl;
		private System.Windows.Forms.CheckBox chkSetKeyValues;
		/// <summary>
		/// Used to destroy the converted TabPages and the old TabControl when deletion is chosen.
		/// </summary>
		private System.ComponentModel.Design.IDesignerHost designerHost;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ConvertTabControlDialog(Infragistics.Win.UltraWinTabControl.UltraTabControl tabControl, IDesignerHost designerHost)
		{
			this.tabControl = tabControl;
			this.designerHost = designerHost;

			this.InitializeComponent();

			this.lblTabControl.Text = SR.GetString("ConvertTabControlDlgLabelTabControl" );
			this.grpOptions.Text = SR.GetString("ConvertTabControlDlgOptions" );
			this.chkSetKeyValues.Text = SR.GetString("ConvertTabControlDlgSetKeyValues" );
			this.chkDeleteTabControl.Text = SR.GetString("ConvertTabControlDlgDeleteTabControl" );
			this.chkReparent.Text = SR.GetString("ConvertTabControlDlgReparent" );
			this.cmdCancel.Text = SR.GetString("ConvertTabControlDlgCancel" );
			this.cmdOK.Text = SR.GetString("ConvertTabControlDlgOk" );
			this.Text = SR.GetString("ConvertTabControlDlgTitle" );
			try
			{
				// The title resource can hold a format placeholder that is filled with the
				// control's name; a malformed string is swallowed, so the unformatted title stays.
				this.Text = string.Format( this.Text, this.tabControl.Name );
			}
			catch ( System.FormatException )
			{
			}

			// With no parent the combo is never filled, so nothing can be selected and
			// DoConversion returns without changes.
			Control start = this.tabControl.Parent;
			if ( start == null )
				return;

			// make sure we start the process from the form
			//
			while ( start.Parent != null )
				start = start.Parent;

			this.PopulateTabControlCombo( start );

			if ( this.cmbTabControl.Items.Count > 0 )
			{
				// Setting the index raises SelectedIndexChanged, which enables the options group.
				this.cmbTabControl.SelectedIndex = 0;
				this.cmdOK.Enabled = true;
			}
			else
			{
				// disable ok button
				//
				this.cmdOK.Enabled = false;
			}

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

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.lblTabControl = new System.Windows.Forms.Label();
			this.cmbTabControl = new System.Windows.Forms.ComboBox();
			this.grpOptions = new System.Windows.Forms.GroupBox();
			this.chkSetKeyValues = new System.Windows.Forms.CheckBox();
			this.chkDeleteTabControl = new System.Windows.Forms.CheckBox();
			this.chkReparent = new System.Windows.Forms.CheckBox();
			this.grpOptions.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(314, 250);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(128, 24);
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(178, 250);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(128, 24);
			this.cmdOK.TabIndex = 3;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// lblTabControl
			// 
			this.lblTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.lblTabControl.Location = new System.Drawing.Point(8, 8);
			this.lblTabControl.Name = "lblTabControl";
			this.lblTabControl.Size = new System.Drawing.Size(434, 24);
			this.lblTabControl.TabIndex = 0;
			this.lblTabControl.Text = "Select &TabControl to convert:";
			this.lblTabControl.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// cmbTabControl
			// 
			this.cmbTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.cmbTabControl.Location = new System.Drawing.Point(24, 40);
			this.cmbTabControl.Name = "cmbTabControl";
			this.cmbTabControl.Size = new System.Drawing.Size(418, 21);
			this.cmbTabControl.TabIndex = 1;
			this.cmbTabControl.SelectedIndexChanged += new System.EventHandler(this.cmbTabControl_SelectedIndexChanged);
			// 
			// grpOptions
			// 
			this.grpOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.grpOptions.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.chkSetKeyValues,
																					 this.chkDeleteTabControl,
																					 this.chkReparent});
			this.grpOptions.Enabled = false;
			this.grpOptions.Location = new System.Drawing.Point(16, 80);
			this.grpOptions.Name = "grpOptions";
			this.grpOptions.Size = new System.Drawing.Size(426, 152);
			this.grpOptions.TabIndex = 2;
			this.grpOptions.TabStop = false;
			this.grpOptions.Text = "&Options";
			// 
			// chkSetKeyValues
			// 
			this.chkSetKeyValues.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.chkSetKeyValues.Checked = true;
			this.chkSetKeyValues.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSetKeyValues.Location = new System.Drawing.Point(24, 32);
			this.chkSetKeyValues.Name = "chkSetKeyValues";
			this.chkSetKeyValues.Size = new System.Drawing.Size(392, 24);
			this.chkSetKeyValues.TabIndex = 3;
			this.chkSetKeyValues.Text = "Set UltraTab \'&Key\' properties to TabPage \'Text\' properties";
			// 
			// chkDeleteTabControl
			// 
			this.chkDeleteTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.chkDeleteTabControl.Checked = true;
			this.chkDeleteTabControl.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkDeleteTabControl.Location = new System.Drawing.Point(24, 100);
			this.chkDeleteTabControl.Name = "chkDeleteTabControl";
			this.chkDeleteTabControl.Size = new System.Drawing.Size(392, 24);
			this.chkDeleteTabControl.TabIndex = 1;
			this.chkDeleteTabControl.Text = "&Delete TabControl after conversion is completed.";
			// 
			// chkReparent
			// 
			this.chkReparent.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.chkReparent.Checked = true;
			this.chkReparent.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkReparent.Location = new System.Drawing.Point(24, 66);
			this.chkReparent.Name = "chkReparent";
			this.chkReparent.Size = new System.Drawing.Size(392, 24);
			this.chkReparent.TabIndex = 0;
			this.chkReparent.Text = "Re-&parent child controls from each TabPage";
			this.chkReparent.CheckedChanged += new System.EventHandler(this.chkReparent_CheckedChanged);
			// 
			// ConvertTabControlDialog
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(458, 288);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.grpOptions,
																		  this.cmdCancel,
																		  this.cmdOK,
																		  this.lblTabControl,
																		  this.cmbTabControl});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConvertTabControlDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Convert Tab Control";
			this.Load += new System.EventHandler(this.ConvertTabControlDialog_Load);
			this.grpOptions.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Deleting the old TabControl is only offered when its pages' child controls are moved
		/// first.
		/// </summary>
		private void chkReparent_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( !this.chkReparent.Checked )
				this.chkDeleteTabControl.Checked = false;

			this.chkDeleteTabControl.Enabled = this.chkReparent.Checked;
		}

		private void cmbTabControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The options group starts disabled and is usable only while a TabControl is selected.
			this.grpOptions.Enabled = this.cmbTabControl.SelectedItem != null;
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Conversion runs before the result is set; in design mode DoConversion swallows
			// errors, so the dialog still closes with OK.
			this.DoConversion();

			this.DialogResult = DialogResult.OK;

			this.Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Merges one TabPage into an UltraTab. The first existing tab whose Key equals the page
		/// text wins, or, earlier in the array, an unkeyed tab whose Text matches. For example,
		/// with tabs [A(Key "", Text "General"), B(Key "General")] and page "General", A is picked
		/// because the loop breaks at index 0.
		/// </summary>
		private void ConvertTabPage(System.Windows.Forms.TabControl inboxTabControl, System.Windows.Forms.TabPage tabPage, UltraTab[] existingTabs)
		{
			// lets see if there was an existingTab that was created with the Tab.Key == TabPage.Text
			//
			UltraTab newTab = null;
			for ( int i = 0; i < existingTabs.Length; i ++ )
			{
				if ( existingTabs[i].Key == tabPage.Text )
				{
					newTab = existingTabs[i];
					break;
				}

				// if this tab didn't have a key and the text property is matching then use this for merge
				// the next tab with a key, or text that matches will take precedence though
				// this is a back up to chuck on finding a valid tab
				//
				if ( existingTabs[i].Key == null || existingTabs[i].Key.Length < 1 )
					if ( existingTabs[i].Text == tabPage.Text )
					{
						newTab = existingTabs[i];
						break;
					}
			}
			
			if ( newTab == null )
			{
				// Add(text) gives the new tab the page text as its key; otherwise the tab has no
				// key.
				if ( this.chkSetKeyValues.Checked )
					newTab = this.tabControl.Tabs.Add( tabPage.Text );		// create and add to collection
				else
					newTab = this.tabControl.Tabs.Add( );					// create and add to collection

				newTab.Text = tabPage.Text;
				// Reading TabPage forces the tab's page control to be created; the size itself is
				// discarded.
				System.Drawing.Size ctrlSize = newTab.TabPage.Size;			// create the Tab Page control
			}

			// always update text from page if it has it
			//
			if ( tabPage.Text != null && tabPage.Text.Length > 0 && newTab.Text.Length < 1 )
				newTab.Text = tabPage.Text;
				
			// always update tooltip text
			//
			if ( tabPage.ToolTipText != null && tabPage.ToolTipText.Length > 0 && newTab.ToolTipText.Length < 1 )
				newTab.ToolTipText = tabPage.ToolTipText;
												

			// As with Text and ToolTipText above, page values only fill empty tab values, so a
			// merged tab keeps its own settings.
			if ( tabPage.Tag != null && newTab.Tag == null )
				newTab.Tag = tabPage.Tag;

			if ( inboxTabControl.ImageList != null )
			{
				// The index is copied only when it is in range. DoConversion has already given the
				// UltraTabControl the same ImageList, so the index points to the same image.
				if ( tabPage.ImageIndex >= 0 &&
					 tabPage.ImageIndex < inboxTabControl.ImageList.Images.Count )
				{
					if ( newTab.Appearance.Image == null )
						newTab.Appearance.Image = tabPage.ImageIndex;
				}
			}

			if ( tabPage.BackgroundImage != null )
				if ( newTab.Appearance.ImageBackground == null )
					newTab.Appearance.ImageBackground = tabPage.BackgroundImage;

			// this all code is for reparenting the child cotnrols from here
			//
			if ( this.chkReparent.Checked )
			{
				// move contents out of TabPage into the property page offset
				while( tabPage.Controls.Count > 0 )
				{
					// Setting Parent removes the control from tabPage.Controls, so index 0 moves
					// on each pass and the loop ends when the page is empty.
					tabPage.Controls[0].Parent = newTab.TabPage;
				}

			}

		}
		
		private void DoConversion()
		{

			// The combo holds the TabControl objects themselves, so the selected item is the
			// control to convert.
			System.Windows.Forms.TabControl tabControlToConvert = cmbTabControl.SelectedItem as System.Windows.Forms.TabControl;
			
			if ( tabControlToConvert == null )
				return;

			// All changes are grouped in one transaction. The catch block cancels it and clears
			// the reference, so the finally block commits only on success.
			DesignerTransaction transaction = this.tabControl.CreateTransaction( SR.GetString("ConvertTabControlTransaction" ) );
			try
			{

				IComponentChangeService changeService = null;
				System.ComponentModel.ISite site = this.tabControl.Site;

				changeService = site.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;

				if ( changeService != null )
				{
					// Tells the designer that both controls changed before they are modified.
					changeService.OnComponentChanging( this.tabControl, null );
					changeService.OnComponentChanged( this.tabControl, null, null, null );
					changeService.OnComponentChanging( tabControlToConvert, null );
					changeService.OnComponentChanged( tabControlToConvert, null, null, null );
				}

				// save the existing tabs so we don't add tabs with the same name from the TabControl
				// (if user selects to 'reparent child controls from tab page' and wants to delete original)
				//
				UltraTab[] existingTabs = new UltraTab[this.tabControl.Tabs.Count];
				// Only tabs that existed before conversion can be merged into. Tabs created for
				// earlier pages are not matched, so two pages with the same text yield two tabs.
				if ( this.tabControl.Tabs.Count > 0 )
					this.tabControl.Tabs.CopyTo( existingTabs, 0 );

				// Set for the whole conversion and reset in the finally block even on error.
				this.tabControl.ConvertingInboxTab = true;

				// do top down - move tab pages into new structure as we go - modifyign the actual tab control)
				this.tabControl.Size = tabControlToConvert.Size;
				this.tabControl.ImageList = tabControlToConvert.ImageList;
				this.tabControl.Enabled = tabControlToConvert.Enabled;
				this.tabControl.Visible = tabControlToConvert.Visible;
				this.tabControl.HotTrack = tabControlToConvert.HotTrack;

				// Docking and anchoring are copied only when the old control will be removed, and
				// they are set again after the parent changes below.
				if ( this.chkDeleteTabControl.Checked )
				{
					this.tabControl.Dock = tabControlToConvert.Dock;
					this.tabControl.Anchor	= tabControlToConvert.Anchor;
				}

				if ( tabControlToConvert.Tag != null && this.tabControl.Tag == null )
					this.tabControl.Tag = tabControlToConvert.Tag;

				// Normal maps to property-page style; both button appearances map to state
				// buttons, and FlatButtons also makes them flat and borderless.
				switch ( tabControlToConvert.Appearance )
				{
					case System.Windows.Forms.TabAppearance.Normal:
						this.tabControl.Style = UltraTabControlStyle.PropertyPage;
						break;
					case System.Windows.Forms.TabAppearance.FlatButtons:
						this.tabControl.Style = UltraTabControlStyle.StateButtons;
						this.tabControl.TabButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
						break;
					case System.Windows.Forms.TabAppearance.Buttons:
						this.tabControl.Style = UltraTabControlStyle.StateButtons;
						break;
				}

				switch ( tabControlToConvert.Alignment )
				{
						case System.Windows.Forms.TabAlignment.Top:
						this.tabControl.TabOrientation = TabOrientation.TopLeft;
						break;
						case System.Windows.Forms.TabAlignment.Bottom:
						this.tabControl.TabOrientation = TabOrientation.BottomLeft;
						break;
						case System.Windows.Forms.TabAlignment.Left:
						this.tabControl.TabOrientation = TabOrientation.LeftTop;
						break;
						case System.Windows.Forms.TabAlignment.Right:
						this.tabControl.TabOrientation = TabOrientation.RightTop;
						break;
				}

				// SizeMode and Multiline together pick one of six layouts; for example, Fixed with
				// Multiline gives MultiRowFixed and Fixed without it gives SingleRowFixed.
				switch ( tabControlToConvert.SizeMode )
				{
					case System.Windows.Forms.TabSizeMode.FillToRight:
						if ( tabControlToConvert.Multiline )
							this.tabControl.TabLayoutStyle = TabLayoutStyle.MultiRowSizeToFit;
						else
							this.tabControl.TabLayoutStyle = TabLayoutStyle.SingleRowSizeToFit;
						break;
					case System.Windows.Forms.TabSizeMode.Fixed:
						if ( tabControlToConvert.Multiline )
							this.tabControl.TabLayoutStyle = TabLayoutStyle.MultiRowFixed;
						else
							this.tabControl.TabLayoutStyle = TabLayoutStyle.SingleRowFixed;
						break;
					case System.Windows.Forms.TabSizeMode.Normal:
						if ( tabControlToConvert.Multiline )
							this.tabControl.TabLayoutStyle = TabLayoutStyle.MultiRowAutoSize;
						else
							this.tabControl.TabLayoutStyle = TabLayoutStyle.SingleRowAutoSize;
						break;
				}
	
				// The first page's size is used for all tab pages.
				if ( tabControlToConvert.TabPages.Count > 0)
				{
					// use first page for tabpage size
					this.tabControl.TabPageSize = tabControlToConvert.TabPages[0].Size;


					// convert all the TabPages to UltraTabs
					foreach ( System.Windows.Forms.TabPage p in tabControlToConvert.TabPages )
					{
						// Each page is reported as changed before its contents are moved or it is
						// destroyed.
						if ( changeService != null )
						{
							changeService.OnComponentChanging( p, null );
							changeService.OnComponentChanged( p, null, null, null );
						}

						// Each page is converted and then, if deletion is chosen, destroyed
						// through the designer host.
						this.ConvertTabPage( tabControlToConvert, p, existingTabs );

						// if selected to destroy contained control do so here
						//
						if ( this.chkDeleteTabControl.Checked )
							this.designerHost.DestroyComponent( p );
					}
				}

				// now delete the inbox component if desired
				//
				if ( this.chkDeleteTabControl.Checked )
				{
					// new we need to transfer loction and docking & parent to the new UltraTabControl control
					//
					this.tabControl.Parent = tabControlToConvert.Parent;
					// The parent is set before the location, so the location is taken in the new
					// parent's coordinates.
					this.tabControl.Location = tabControlToConvert.Location;
					this.tabControl.Dock	= tabControlToConvert.Dock;		
					this.tabControl.Anchor	= tabControlToConvert.Anchor;

					// Runs after every page has been converted and destroyed.
					this.designerHost.DestroyComponent( tabControlToConvert );
				}

			}
			catch ( System.Exception )
			{
				if ( transaction != null )
				{
					transaction.Cancel();
					transaction = null;
				}

				// Outside design mode the error is rethrown; in design mode it is swallowed after
				// the rollback.
				if ( this.tabControl.IsDesignMode == false )
					throw;

			}
			finally
			{
				// Whether or not conversion succeeded, the first tab is selected, or the shared
				// controls page is shown when there are no tabs.
				this.tabControl.ConvertingInboxTab = false;

				if ( this.tabControl.Tabs.Count > 0 )
					this.tabControl.SelectedTab = this.tabControl.Tabs[0];
				else
					this.tabControl.ShowSharedControlsPage();
	
				if (transaction != null)
					transaction.Commit();

			}
		}
	
		/// <summary>
		/// Depth-first walk over every control, including the TabControls themselves, so nested
		/// TabControls are listed too, in control-collection order.
		/// </summary>
		private void PopulateTabControlCombo( Control container )
		{
			foreach( Control c in container.Controls )
			{
				if ( c is System.Windows.Forms.TabControl )
					this.cmbTabControl.Items.Add( c );

				// recurse
				this.PopulateTabControlCombo( c );
			}
		}

		/// <summary>
		/// Empty handler wired to the Load event.
		/// </summary>
		private void ConvertTabControlDialog_Load(object sender, System.EventArgs e)
		{
		}
	}
	
}
