/*
 * Runs a dialog that lists a collection's option sets by key, shows the selected one in a property
 * grid and lets the user add, remove or close. LoadOptionSets rebuilds the list from the
 * collection, and the list's selection drives the grid and the Remove button. The form listens to
 * property changes of the selected set only, moving that subscription with the selection, and
 * rebuilds the list when that set's key changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Dialog used to manage the OptionSets of an OptionSetsCollection.
	/// </summary>
	internal class OptionSetsCollectionTypeEditorForm : System.Windows.Forms.Form
	{

		/// <summary>
		/// List item wrapper: the list box shows ToString, so each entry is displayed and sorted by
		/// its option set's Key.
		/// </summary>
		private class OptionSetListEntry
		{
			private OptionSet optionSet;

			internal OptionSetListEntry( OptionSet optionSet )
			{
				this.optionSet = optionSet;
			}

			internal OptionSet OptionSet
			{ 
				get { return this.optionSet; }
			}
	
			public override string ToString( )
			{
				return this.optionSet.Key;
			}
		}
		
		/// <summary>
		/// Required designer variable.
		/// </summary>		
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ListBox liOptionSets;
		private System.Windows.Forms.Button cmdNew;
		private System.Windows.Forms.Button cmdRemove;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.Panel panel3;
		private Infragistics.Shared.UltraPropPagePropertyGrid propertyGrid1;
		private System.ComponentModel.Container components = null;

		private OptionSetsCollection optionSetsCollection = null;
		/// <summary>
		/// Set while LoadOptionSets runs; a nested call while it is set returns at once.
		/// </summary>
		private bool loadingList = false;
		/// <summary>
		/// The single option set this form is subscribed to, kept so the handler can be detached
		/// from it later.
		/// </summary>
		private OptionSet currentOptionSet = null;

		internal OptionSetsCollectionTypeEditorForm( OptionSetsCollection optionSetsCollection )
		{
			// 
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Localize
			//
			this.cmdClose.Text = SR.GetString("OptionSetTypeEditorDlgClose");
			this.cmdNew.Text = SR.GetString("OptionSetTypeEditorDlgNew");
			this.Text = SR.GetString("OptionSetTypeEditorDlgManage");
			this.cmdRemove.Text = SR.GetString("OptionSetTypeEditorDlgRemove");

			this.optionSetsCollection = optionSetsCollection;

			LoadOptionSets( null );

			// Selecting the first entry raises SelectedIndexChanged, which binds the grid, hooks
			// the listener and sets Remove; an empty collection leaves the grid empty.
			if ( this.liOptionSets.Items.Count > 0 )
			{
				this.liOptionSets.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();

				// Unhooks the listener so the selected option set keeps no delegate pointing at
				// the closed form.
				if ( this.currentOptionSet != null )
				{
					this.currentOptionSet.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnOptionSetPropChanged );
					this.currentOptionSet = null;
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
      this.liOptionSets = new System.Windows.Forms.ListBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.cmdClose = new System.Windows.Forms.Button();
      this.cmdRemove = new System.Windows.Forms.Button();
      this.cmdNew = new System.Windows.Forms.Button();
      this.panel2 = new System.Windows.Forms.Panel();
      this.splitter1 = new System.Windows.Forms.Splitter();
      this.panel3 = new System.Windows.Forms.Panel();
      this.propertyGrid1 = new Infragistics.Shared.UltraPropPagePropertyGrid();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.panel3.SuspendLayout();
      this.SuspendLayout();
      // 
      // liOptionSets
      // 
      this.liOptionSets.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
        | System.Windows.Forms.AnchorStyles.Left )
        | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.liOptionSets.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.liOptionSets.IntegralHeight = false;
      this.liOptionSets.Location = new System.Drawing.Point( 8, 8 );
      this.liOptionSets.Name = "liOptionSets";
      this.liOptionSets.Size = new System.Drawing.Size( 152, 275 );
      this.liOptionSets.TabIndex = 9;
      this.liOptionSets.SelectedIndexChanged += new System.EventHandler( this.liOptionSets_SelectedIndexChanged );
      // 
      // panel1
      // 
      this.panel1.Controls.Add( this.cmdClose );
      this.panel1.Controls.Add( this.cmdRemove );
      this.panel1.Controls.Add( this.cmdNew );
      this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel1.Location = new System.Drawing.Point( 0, 288 );
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size( 440, 40 );
      this.panel1.TabIndex = 10;
      // 
      // cmdClose
      // 
      this.cmdClose.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.cmdClose.Location = new System.Drawing.Point( 344, 8 );
      this.cmdClose.Name = "cmdClose";
      this.cmdClose.Size = new System.Drawing.Size( 88, 24 );
      this.cmdClose.TabIndex = 2;
      this.cmdClose.Text = "Close";
      this.cmdClose.Click += new System.EventHandler( this.cmdClose_Click );
      // 
      // cmdRemove
      // 
      this.cmdRemove.Location = new System.Drawing.Point( 184, 8 );
      this.cmdRemove.Name = "cmdRemove";
      this.cmdRemove.Size = new System.Drawing.Size( 152, 24 );
      this.cmdRemove.TabIndex = 1;
      this.cmdRemove.Text = "Remove...";
      this.cmdRemove.Click += new System.EventHandler( this.cmdRemove_Click );
      // 
      // cmdNew
      // 
      this.cmdNew.Location = new System.Drawing.Point( 8, 8 );
      this.cmdNew.Name = "cmdNew";
      this.cmdNew.Size = new System.Drawing.Size( 168, 24 );
      this.cmdNew.TabIndex = 0;
      this.cmdNew.Text = "New OptionSet...";
      this.cmdNew.Click += new System.EventHandler( this.cmdNew_Click );
      // 
      // panel2
      // 
      this.panel2.Controls.Add( this.liOptionSets );
      this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size( 160, 288 );
      this.panel2.TabIndex = 11;
      // 
      // splitter1
      // 
      this.splitter1.Location = new System.Drawing.Point( 160, 0 );
      this.splitter1.Name = "splitter1";
      this.splitter1.Size = new System.Drawing.Size( 4, 288 );
      this.splitter1.TabIndex = 12;
      this.splitter1.TabStop = false;
      // 
      // panel3
      // 
      this.panel3.Controls.Add( this.propertyGrid1 );
      this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel3.Location = new System.Drawing.Point( 164, 0 );
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size( 276, 288 );
      this.panel3.TabIndex = 13;
      // 
      // propertyGrid1
      // 
      this.propertyGrid1.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
        | System.Windows.Forms.AnchorStyles.Left )
        | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.propertyGrid1.CommandsVisibleIfAvailable = true;
      this.propertyGrid1.LargeButtons = false;
      this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
      this.propertyGrid1.Location = new System.Drawing.Point( 0, 8 );
      this.propertyGrid1.Name = "propertyGrid1";
      this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
      this.propertyGrid1.Size = new System.Drawing.Size( 268, 275 );
      this.propertyGrid1.TabIndex = 14;
      this.propertyGrid1.Text = "propertyGrid1";
      this.propertyGrid1.ToolbarVisible = false;
      this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Window;
      this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
      // 
      // OptionSetsCollectionTypeEditorForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
      this.ClientSize = new System.Drawing.Size( 440, 328 );
      this.ControlBox = false;
      this.Controls.Add( this.panel3 );
      this.Controls.Add( this.splitter1 );
      this.Controls.Add( this.panel2 );
      this.Controls.Add( this.panel1 );
      this.MinimumSize = new System.Drawing.Size( 448, 336 );
      this.Name = "OptionSetsCollectionTypeEditorForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Manage OptionSets";
      this.panel1.ResumeLayout( false );
      this.panel2.ResumeLayout( false );
      this.panel3.ResumeLayout( false );
      this.ResumeLayout( false );

		}
		#endregion

		private void cmdNew_Click( object sender, System.EventArgs e )
		{
			OptionSetsCollectionTypeEditorForm2 newOptionSetCollectionForm = new OptionSetsCollectionTypeEditorForm2( this.optionSetsCollection );

			newOptionSetCollectionForm.ShowDialog( this ); 

			// figure out if we actually added one
			if ( newOptionSetCollectionForm.DialogResult == DialogResult.OK )
			{
				// Treats the collection's last item as the new one and rebuilds the list with it
				// selected; on any other dialog result the list is left as it was.
				LoadOptionSets( this.optionSetsCollection[ this.optionSetsCollection.Count - 1 ] );
			}
		}

		private void liOptionSets_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			// need to detach current propchange listerners
			if ( this.currentOptionSet != null )
			{
				// remove the subobject prop change listeners
				// 
				this.currentOptionSet.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnOptionSetPropChanged );
			}		

			this.currentOptionSet = SelectedOptionSet;

			if ( this.currentOptionSet != null )
			{
				// add the subobject prop change listeners
				// 
				this.currentOptionSet.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnOptionSetPropChanged );
			}		
					
			this.propertyGrid1.SelectedObject = this.currentOptionSet;
			// Remove is disabled with no selection and for inherited option sets.
			this.cmdRemove.Enabled = ( this.currentOptionSet != null && this.currentOptionSet.Inherited == false );
		}	

		private OptionSet SelectedOptionSet 
		{
			get
			{
				OptionSetListEntry selectedEntry = null;

				// SelectedItem is read only for a real selection; an item of another type also
				// yields null.
				if ( this.liOptionSets.SelectedIndex > -1 )
					selectedEntry = this.liOptionSets.SelectedItem as OptionSetListEntry;

				if ( selectedEntry == null )
					return null;
	
				return selectedEntry.OptionSet;
			}
		}	

		private void OnOptionSetPropChanged( PropChangeInfo propChange )
		{
			// Only a Key change rebuilds the list, since the key is the entry's text and sort
			// order; passing the selected set keeps it selected.
			if ( propChange.PropId is Infragistics.Shared.SubObjectBase.NotifyId &&
				Infragistics.Shared.SubObjectBase.NotifyId.Key == (Infragistics.Shared.SubObjectBase.NotifyId)propChange.PropId )
			{
				this.LoadOptionSets( this.SelectedOptionSet );
			}
		}

		private void cmdRemove_Click( object sender, System.EventArgs e )
		{					
			OptionSet selectedOptionSet = this.SelectedOptionSet;
			
			if ( selectedOptionSet == null )
				return;

			string	confMessage = SR.GetString("OptionSetEditorConfirmDelete",selectedOptionSet.Key);
			DialogResult	result = MessageBox.Show(this,confMessage, SR.GetString("OptionSetEditorConfirmDeleteTitle"),MessageBoxButtons.OKCancel,MessageBoxIcon.Question);

			if ( result == DialogResult.OK )
			{
				// Removing from the collection also clears the option-set key on the set's state
				// button tools; the list entry is then dropped by hand rather than rebuilding the
				// list.
				this.optionSetsCollection.Remove( selectedOptionSet );

				// remove the item from the list
				int index = this.liOptionSets.SelectedIndex;
				this.liOptionSets.Items.RemoveAt( this.liOptionSets.SelectedIndex );

				// set the index to the next item or last item if we just removed the last
				if ( index + 1 > this.liOptionSets.Items.Count )
				{
					if ( this.liOptionSets.Items.Count > 0 )
						this.liOptionSets.SelectedIndex = this.liOptionSets.Items.Count - 1;
				}
				else
				{
					this.liOptionSets.SelectedIndex = index;
				}
			}		
		}

		private void cmdClose_Click( object sender, System.EventArgs e )
		{
			this.Close();
		}

		private void LoadOptionSets( OptionSet selectedOptionSet )
		{
			if ( this.loadingList == true )
				return;

			this.loadingList = true;

			OptionSet				optionSet;
			OptionSetListEntry	entry;						
			OptionSetListEntry	selectedEntry = null;
			
			try
			{
				this.liOptionSets.BeginUpdate( );
				this.liOptionSets.Items.Clear( );
				// Sorting is off while entries are added and turned on once at the end, which
				// sorts the whole list by key in one pass.
				this.liOptionSets.Sorted = false;				
								
				OptionSetsCollection.OptionSetEnumerator enumerator = this.optionSetsCollection.GetEnumerator( );								
				
				while ( enumerator.MoveNext( ) )
				{
					optionSet = enumerator.Current;
					entry = new OptionSetListEntry( optionSet );
					this.liOptionSets.Items.Add( entry );

					if ( optionSet == selectedOptionSet )
					{
						selectedEntry = entry;
					}
				}
				
				this.liOptionSets.Sorted = true;

				if ( selectedEntry != null )
				{
					// Chosen by entry rather than index, since sorting has moved the entries; when
					// the given set is null or not found, no entry is selected.
					this.liOptionSets.SelectedItem = selectedEntry;
				}
				
			}
			finally
			{
				// Ignore any failure in EndUpdate so the loading flag is always reset.
				try
				{
					this.liOptionSets.EndUpdate( );
				}
				catch {}

				// Loading is finished
				this.loadingList = false;
			}			
		}
	}
}
