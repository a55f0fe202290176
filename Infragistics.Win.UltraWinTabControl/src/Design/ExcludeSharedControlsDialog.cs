/*
 * Design-time dialog for choosing, per tab of an UltraTabControlBase, which of its shared controls
 * that tab excludes. The constructor fills a checked list with the shared controls and a combo box
 * with the tabs. It then selects the current tab, which raises the combo's SelectedIndexChanged
 * handler and loads that tab's checks. ApplySettings writes the checks back into the tab's
 * ExcludedSharedControls inside a designer transaction. It runs on Apply, on OK, and before every
 * tab switch, so edits made for the previous tab are kept.
 */
namespace Infragistics.Win.UltraWinTabControl.Design
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.ComponentModel.Design;
    using Infragistics.Shared;

	/// <summary>
	/// Summary description for ExcludeSharedControlsDialog.
	/// </summary>
	internal class ExcludeSharedControlsDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.CheckedListBox	chkLstSharedControls ;
		private System.Windows.Forms.ComboBox			cmbTabs ;
		private System.Windows.Forms.Label				lblTab ;
		private System.Windows.Forms.Label				lblSharedControls;
		private System.Windows.Forms.Button				cmdCancel ;
		private System.Windows.Forms.Button				cmdOK ;
		private System.Windows.Forms.Button				cmdApply ;

		#region private variables
		/// <summary>
		/// Tab whose exclusions the list currently shows; while it is null, ApplySettings leaves
		/// the model untouched.
		/// </summary>
		private UltraTab				tabBeingEdited ;
		// we don't have to dispose the tabControl, since the dialog did not create
		// it.. let whoever created it dispose it if needed
		private UltraTabControlBase tabControl ;
		#endregion //private variables

		#region constructor

		public ExcludeSharedControlsDialog( UltraTabControlBase tabControl )
		{
			this.tabControl = tabControl ;
			this.tabBeingEdited = null ;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            this.lblTab.Text = SR.GetString( "ExcludeSharedControlsDlgLabelTab" ) ;
            this.lblSharedControls.Text = SR.GetString( "ExcludeSharedControlsDlgLabelControls" ) ;

            this.cmdApply.Text  = SR.GetString( "ExcludeSharedControlsDlgApply" ) ;
            this.cmdCancel.Text = SR.GetString( "ExcludeSharedControlsDlgCancel" ) ;
            this.cmdOK.Text     = SR.GetString( "ExcludeSharedControlsDlgOk" ) ;
            this.Text = SR.GetString( "ExcludeSharedControlsDlgTitle" ) ;

            // The localized title may hold a placeholder for the control's name; if the string is
            // not a valid format, the exception is swallowed and the unformatted title stays.
            try
            {
                this.Text = string.Format( this.Text, this.tabControl.Name) ;
            }
            catch( FormatException )
            {}

			// populate list with shared controls
            Control[] tabControlSharedCntrls = new Control[tabControl.SharedControls.Count];
			// The list items are the Control instances themselves, so ApplySettings can add them
			// straight back into the exclusion collection.
			tabControl.SharedControls.CopyTo( tabControlSharedCntrls, 0 );
			this.chkLstSharedControls.Items.AddRange( tabControlSharedCntrls );
			UltraTab[] tabCol = new UltraTab[ tabControl.Tabs.Count ];
			tabControl.Tabs.CopyTo( tabCol, 0 );
			cmbTabs.Items.AddRange( tabCol );
			// select current tab in combobox
			if ( tabControl.SelectedTab == null )
				cmbTabs.SelectedItem = tabControl.VisibleTabs.FirstSelectableTab;
			else
				cmbTabs.SelectedItem = tabControl.SelectedTab;
		}

		#endregion //constructor

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
            this.chkLstSharedControls = new System.Windows.Forms.CheckedListBox();
            this.cmbTabs = new System.Windows.Forms.ComboBox();
            this.lblTab = new System.Windows.Forms.Label();
            this.lblSharedControls = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdApply = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkLstSharedControls
            // 
            this.chkLstSharedControls.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right);
            this.chkLstSharedControls.CheckOnClick = true;
            this.chkLstSharedControls.Location = new System.Drawing.Point(32, 112);
            this.chkLstSharedControls.Name = "chkLstSharedControls";
            this.chkLstSharedControls.Size = new System.Drawing.Size(486, 169);
            this.chkLstSharedControls.TabIndex = 3;
            this.chkLstSharedControls.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chkLstSharedControls_ItemCheck);
            // 
            // cmbTabs
            // 
            this.cmbTabs.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right;
            this.cmbTabs.Location = new System.Drawing.Point(32, 40);
            this.cmbTabs.Name = "cmbTabs";
            this.cmbTabs.Size = new System.Drawing.Size(486, 21);
            this.cmbTabs.TabIndex = 1;
            this.cmbTabs.SelectedIndexChanged += new System.EventHandler(this.cmbTabs_SelectedIndexChanged);
            // 
            // lblTab
            // 
            this.lblTab.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right;
            this.lblTab.Location = new System.Drawing.Point(16, 8);
            this.lblTab.Name = "lblTab";
            this.lblTab.Size = new System.Drawing.Size(502, 24);
            this.lblTab.TabIndex = 0;
            this.lblTab.Text = "&Tab:";
            this.lblTab.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // lblSharedControls
            // 
            this.lblSharedControls.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right;
            this.lblSharedControls.Location = new System.Drawing.Point(16, 64);
            this.lblSharedControls.Name = "lblSharedControls";
            this.lblSharedControls.Size = new System.Drawing.Size(502, 40);
            this.lblSharedControls.TabIndex = 2;
            this.lblSharedControls.Text = "&List of controls that are on the shared controls page (checked items will be ex" +
                "cluded from the tab).";
            this.lblSharedControls.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(254, 310);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(128, 24);
            this.cmdCancel.TabIndex = 5;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Location = new System.Drawing.Point(118, 310);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(128, 24);
            this.cmdOK.TabIndex = 4;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdApply
            // 
            this.cmdApply.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.cmdApply.Enabled = false;
            this.cmdApply.Location = new System.Drawing.Point(390, 310);
            this.cmdApply.Name = "cmdApply";
            this.cmdApply.Size = new System.Drawing.Size(128, 24);
            this.cmdApply.TabIndex = 6;
            this.cmdApply.Text = "Apply";
            this.cmdApply.Click += new System.EventHandler(this.cmdApply_Click);
            // 
            // ExcludeSharedControlsDialog
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(528, 342);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.cmdApply,
                                                                          this.cmdCancel,
                                                                          this.cmdOK,
                                                                          this.lblSharedControls,
                                                                          this.lblTab,
                                                                          this.cmbTabs,
                                                                          this.chkLstSharedControls});
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExcludeSharedControlsDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Exclude Shared Controls";
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Any check change marks pending edits by enabling Apply; ApplySettings and a tab switch
		/// disable it again.
		/// </summary>
		private void chkLstSharedControls_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			cmdApply.Enabled = true ;
		}

		#region ApplySettings

		/// <summary>
		/// Rewrites the edited tab's exclusions to match the list exactly: existing exclusions are
		/// cleared, then every checked control is added, so unchecking an item removes its
		/// exclusion. Example: three shared controls with the second and third checked leaves
		/// ExcludedSharedControls holding exactly those two. OnPropertiesChanged is called on the
		/// control and on the tab's page both before and after the change. The transaction is
		/// committed last, so the whole edit forms one undo step.
		/// </summary>
		private void ApplySettings()
		{
			if ( tabBeingEdited != null )
			{
				// create a custom undo operation for the change
				System.ComponentModel.Design.DesignerTransaction transaction = 
					tabControl.CreateTransaction( SR.GetString( "ExcludeSharedControlsTransaction" ) );

				// get instance
				tabControl.OnPropertiesChanged();
				UltraTabPageControl tabPageControl = tabBeingEdited.TabPage;
				if ( tabPageControl != null )
					tabPageControl.OnPropertiesChanged();

				if ( tabBeingEdited.HasExcludedSharedControls )
					tabBeingEdited.ExcludedSharedControls.Clear();
				for ( int index = 0 ; index < chkLstSharedControls.Items.Count ; index ++ )
				{
					Control control = chkLstSharedControls.Items[index] as Control ;
					if ( chkLstSharedControls.GetItemChecked(index) == true )
						tabBeingEdited.ExcludedSharedControls.Add( control ) ;
				}

				// update the instance(s)
				tabControl.OnPropertiesChanged();
				if ( tabPageControl != null )
					tabPageControl.OnPropertiesChanged();

				// commit the changes to the undo operation
				if ( transaction != null )
					transaction.Commit() ;
			}
            // The list and the model now agree, so Apply is disabled; this runs even when no tab
            // is being edited.
            this.chkLstSharedControls.ClearSelected();
            this.cmdApply.Enabled = false ;

		}

		#endregion ApplySettings

		#region cmdCancel_Click

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			// Closes without applying, but changes already saved through Apply or a tab switch
			// stay in place.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		#endregion cmdCancel_Click

		#region cmdOK_Click

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Pending checks are saved before the dialog closes with OK.
			ApplySettings();
			this.DialogResult = DialogResult.OK ;
			this.Close();
		}

		#endregion cmdOK_Click

		#region cmdApply_Click

		private void cmdApply_Click(object sender, System.EventArgs e)
		{
			this.ApplySettings();
		}

		#endregion cmdApply_Click

		#region cmbTabs_SelectedIndexChanged

		private void cmbTabs_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            // Saves the outgoing tab's checks before the list is overwritten; without this,
            // switching tabs would discard edits that were not applied.
            if ( this.tabBeingEdited != null )
            {
                this.ApplySettings();
            }

			this.tabBeingEdited = cmbTabs.SelectedItem as UltraTab;
			if ( tabBeingEdited != null )
			{
				// show any previously excluded shared controls
				for ( int index = 0 ; index < this.chkLstSharedControls.Items.Count ; index++ )
				{
					Control control = chkLstSharedControls.Items[index] as Control ;
					// An item is checked only if this tab excludes it, and every other item is
					// unchecked, so no checks carry over from the previous tab.
					if ( tabBeingEdited.HasExcludedSharedControls && tabBeingEdited.ExcludedSharedControls.Contains( control ) )
						chkLstSharedControls.SetItemCheckState( index, CheckState.Checked );
					else
						chkLstSharedControls.SetItemCheckState( index, CheckState.Unchecked );
				} //for
			} //if
            this.chkLstSharedControls.ClearSelected();
            // The SetItemCheckState calls above raise ItemCheck, which enables Apply; disabling it
            // here means Apply lights up only after a user edit.
            this.cmdApply.Enabled = false ;
		}

		#endregion cmbTabs_SelectedIndexChanged
	}
}
