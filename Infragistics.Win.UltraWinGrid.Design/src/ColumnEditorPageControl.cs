/*
 * Lists a band's columns, except chaptered ones, on the left and shows the selected column or
 * columns in a property grid on the right, with buttons that add and remove unbound columns. The
 * constructor builds the controls and then calls Initialize, which stores the collection, sets the
 * captions and loads the list with the first item selected. Selection changes push the chosen
 * columns into the property grid, retitle it and refresh the Remove button. Property edits,
 * additions and removals raise DirtyStateChanged, and edits to Key or Caption reload the list. The
 * splitter position is read from the current-user registry on Load and is written only when
 * SaveSettingsToRegistry is called.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid.Design
{
    #region ColumnEditorPageControl Class

    /// <summary>
	/// Summary description for ColumnEditorPageControl.
	/// </summary>
	internal class ColumnEditorPageControl : System.Windows.Forms.UserControl
	{
        private Infragistics.Shared.UltraPropPagePropertyGrid propertyGrid1;
		private System.Windows.Forms.ListView lvColumns;
		private System.Windows.Forms.ImageList imageList1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Panel pnlRight;
		private System.Windows.Forms.Panel pnlPropertyGrid;
		private System.Windows.Forms.Panel pnlLeft;
		private Infragistics.Win.UltraLabelEx lblTitle1;
		private Infragistics.Win.UltraLabelEx lblTitle2;
		private Infragistics.Win.Misc.UltraButton cmdAddUnboundColumn;
		private Infragistics.Win.Misc.UltraButton cmdRemoveUnboundColumn;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Splitter splitterMain;

		/// <summary>
		/// Set by Initialize and null until then; its Band supplies every listed column and
		/// receives the columns that Add creates.
		/// </summary>
		private ColumnsCollection columns = null;
		#region Constants

		/// <summary>
		/// Path where column editor data is saved in the registry.
		/// </summary>
		private static readonly string COLUMNEDITOR_REG_KEY = UltraGridDesignerDialog.DESIGNER_REG_KEY + "\\" + "ColumnEditorPage";

		#endregion Constants

		#region Constructor/Destructor

        /// <summary>
        /// Creates a new ColumnEditorPageControl.
        /// </summary>
        /// <param name="columns">The columns whose properties should be shown.</param>
        internal ColumnEditorPageControl(ColumnsCollection columns)
        {
            // Checked before any control is created, so a null argument leaves no half-built
            // control behind.
            if (null == columns)
                throw new ArgumentNullException("columns");

            this.InitializeComponent();

            // Must follow InitializeComponent, because Initialize writes to the labels, buttons
            // and list view that it creates.
            this.Initialize(columns);

            // The property grid is initialized with the owning grid only when both the band and
            // its layout exist; otherwise that call is skipped.
            if (columns.Band != null && columns.Band.Layout != null)
                this.propertyGrid1.Initialize(columns.Band.Layout.Grid);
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

		#endregion Constructor/Destructor

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();

            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ColumnEditorPageControl));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlPropertyGrid = new System.Windows.Forms.Panel();
            this.propertyGrid1 = new Infragistics.Shared.UltraPropPagePropertyGrid();
            this.lblTitle2 = new Infragistics.Win.UltraLabelEx();
            this.splitterMain = new System.Windows.Forms.Splitter();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.cmdAddUnboundColumn = new Infragistics.Win.Misc.UltraButton();
            this.lvColumns = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.cmdRemoveUnboundColumn = new Infragistics.Win.Misc.UltraButton();
            this.lblTitle1 = new Infragistics.Win.UltraLabelEx();
            this.pnlMain.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlPropertyGrid.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                  this.pnlRight,
                                                                                  this.splitterMain,
                                                                                  this.pnlLeft});
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 24);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(456, 328);
            this.pnlMain.TabIndex = 9;
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                   this.pnlPropertyGrid,
                                                                                   this.lblTitle2});
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlRight.Location = new System.Drawing.Point(174, 0);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(282, 328);
            this.pnlRight.TabIndex = 8;
            // 
            // pnlPropertyGrid
            // 
            this.pnlPropertyGrid.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                          this.propertyGrid1});
            this.pnlPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPropertyGrid.Location = new System.Drawing.Point(0, 24);
            this.pnlPropertyGrid.Name = "pnlPropertyGrid";
            this.pnlPropertyGrid.Size = new System.Drawing.Size(282, 304);
            this.pnlPropertyGrid.TabIndex = 14;
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.CommandsBackColor = Color.Red;
            this.propertyGrid1.CommandsVisibleIfAvailable = true;
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.propertyGrid1.LargeButtons = false;
            this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.propertyGrid1.Size = new System.Drawing.Size(282, 304);
            this.propertyGrid1.TabIndex = 0;
            this.propertyGrid1.Text = "propertyGrid1";
            this.propertyGrid1.ToolbarVisible = false;
            this.propertyGrid1.ViewBackColor = System.Drawing.SystemColors.Window;
            this.propertyGrid1.ViewForeColor = System.Drawing.SystemColors.WindowText;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // lblTitle2
            // 
            appearance1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            appearance1.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.FontData.BoldAsString = "True";
            appearance1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            appearance1.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.lblTitle2.Appearance = appearance1;
            this.lblTitle2.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle2.Name = "lblTitle2";
            this.lblTitle2.Padding = new System.Drawing.Size(3, 0);
            this.lblTitle2.Size = new System.Drawing.Size(282, 24);
            this.lblTitle2.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
            this.lblTitle2.TabIndex = 0;
            this.lblTitle2.Text = "Column 'zzz' Properties";
            // 
            // splitterMain
            // 
            this.splitterMain.BackColor = System.Drawing.SystemColors.ControlLight;
            this.splitterMain.Location = new System.Drawing.Point(168, 0);
            this.splitterMain.Name = "splitterMain";
            this.splitterMain.Size = new System.Drawing.Size(6, 328);
            this.splitterMain.TabIndex = 10;
            this.splitterMain.TabStop = false;
            // 
            // pnlLeft
            // 
            this.pnlLeft.BackColor = System.Drawing.SystemColors.Window;
            this.pnlLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                  this.cmdAddUnboundColumn,
                                                                                  this.lvColumns,
                                                                                  this.cmdRemoveUnboundColumn});
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(168, 328);
            this.pnlLeft.TabIndex = 9;
            // 
            // cmdAddUnboundColumn
            // 
            this.cmdAddUnboundColumn.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.cmdAddUnboundColumn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.cmdAddUnboundColumn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdAddUnboundColumn.Location = new System.Drawing.Point(8, 264);
            this.cmdAddUnboundColumn.Name = "cmdAddUnboundColumn";
            this.cmdAddUnboundColumn.Size = new System.Drawing.Size(152, 24);
            this.cmdAddUnboundColumn.TabIndex = 1;
            this.cmdAddUnboundColumn.Text = "Add Unbound Column";
            this.cmdAddUnboundColumn.Click += new System.EventHandler(this.cmdAddUnboundColumn_Click);
            // 
            // lvColumns
            // 
            this.lvColumns.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.lvColumns.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvColumns.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                        this.columnHeader1});
            this.lvColumns.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lvColumns.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvColumns.HideSelection = false;
            this.lvColumns.Name = "lvColumns";
            this.lvColumns.Size = new System.Drawing.Size(168, 256);
            this.lvColumns.SmallImageList = this.imageList1;
            this.lvColumns.TabIndex = 0;
            this.lvColumns.View = System.Windows.Forms.View.Details;
            this.lvColumns.Resize += new System.EventHandler(this.lvColumns_Resize);
            this.lvColumns.SelectedIndexChanged += new System.EventHandler(this.lvColumns_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Column Name";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // cmdRemoveUnboundColumn
            // 
            this.cmdRemoveUnboundColumn.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.cmdRemoveUnboundColumn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.cmdRemoveUnboundColumn.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.cmdRemoveUnboundColumn.Location = new System.Drawing.Point(8, 296);
            this.cmdRemoveUnboundColumn.Name = "cmdRemoveUnboundColumn";
            this.cmdRemoveUnboundColumn.Size = new System.Drawing.Size(152, 24);
            this.cmdRemoveUnboundColumn.TabIndex = 2;
            this.cmdRemoveUnboundColumn.Text = "Remove Unbound Column";
            this.cmdRemoveUnboundColumn.Click += new System.EventHandler(this.cmdRemoveUnboundColumn_Click);
            // 
            // lblTitle1
            // 
            appearance2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            appearance2.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.FontData.BoldAsString = "True";
            appearance2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            appearance2.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.lblTitle1.Appearance = appearance2;
            this.lblTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle1.Name = "lblTitle1";
            this.lblTitle1.Padding = new System.Drawing.Size(3, 0);
            this.lblTitle1.Size = new System.Drawing.Size(456, 24);
            this.lblTitle1.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
            this.lblTitle1.TabIndex = 0;
            this.lblTitle1.Text = "Columns in Band 'xxx'";
            // 
            // ColumnEditorPageControl
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.pnlMain,
                                                                          this.lblTitle1});
            this.Name = "ColumnEditorPageControl";
            this.Size = new System.Drawing.Size(456, 352);
            this.Load += new System.EventHandler(this.ColumnEditorPageControl_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlPropertyGrid.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

		#region Events
		/// <summary>
		/// Occurs when the dirty state of the control changes.
		/// </summary>
		public event EventHandler DirtyStateChanged;

		#endregion events

		#region Private Methods
		// Restores the position of the splitter between the columns
		// list and the property grid on the right.
		//
		private void ApplySettingsFromRegistry( )
		{
			Microsoft.Win32.RegistryKey key = null;

			try
			{
				// CreateSubKey opens the key or creates it, so on a first run an empty key is
				// returned rather than null.
				key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey( COLUMNEDITOR_REG_KEY );
				if ( null != key )
				{
					// Passing the current SplitPosition as the default keeps the designed width of
					// 168 when no value has been saved.
					int width = Convert.ToInt32( key.GetValue( "SplitterMainPosition", splitterMain.SplitPosition ) );
					splitterMain.SplitPosition = width;
				}
			}
			finally
			{
				// The key is closed in finally, so it is released even if reading or converting
				// the value throws.
				if ( null != key ) key.Close();
			}
		}
		#endregion Private Methods

		#region Public Methods

        /// <summary>
        /// Initializes the editor.
        /// </summary>
        /// <param name="columns">The columns whose properties should be shown in the editor.</param>
        /// <exception cref="ArgumentNullException">Thrown when the <paramref name="columns"/> parameter is <see langword="null"/> (Nothing in Visual Basic).</exception>
		internal void Initialize(ColumnsCollection columns)
		{
			if ( columns == null )
				throw new ArgumentNullException( "columns" );

			this.columns = columns;
			
			// Set the title strings.
			// 
			// Show the band index if there is no key.
			string key = columns.Band.Key;

            // A band without a key is titled by its index; for example, band 2 shows "2".
            if ( key == null || key.Length < 1 )
                key = columns.Band.Index.ToString();

			lblTitle1.Text = SR.GetString( "ColumnEditorPage_Title_1", key );

			// Set the button captions.
			// 
			cmdAddUnboundColumn.Text = SR.GetString( "ColumnEditorPage_AddUnbound" );
			columnHeader1.Text		 = SR.GetString( "ColumnEditorPage_ColumnHeader" );
			cmdRemoveUnboundColumn.Text = SR.GetString( "ColumnEditorPage_RemoveUnbound" );
			
			// Load the list of columns.
			// 
			LoadColumnsList( 0 );

			// Set the button states.
			//
			this.SetButtonsEnabledStatus( );
		}

		/// <summary>
		/// indexToSelect of -1 leaves nothing selected, and larger values are clamped to the last
		/// item; for example, 7 with five items selects item 4. Selecting an item raises
		/// SelectedIndexChanged, which updates the property grid.
		/// </summary>
		private void LoadColumnsList( int indexToSelect )
		{
			// Clear out old column information.
			// 
			lvColumns.Items.Clear( );

			// Add columns.
			// 
			ListViewItem		 item;
			UltraGridColumn column;
			for ( ColumnEnumerator colEnum = columns.Band.Columns.GetEnumerator( ); colEnum.MoveNext( ); )
			{
				column = colEnum.Current;
				// Chaptered columns are skipped, so a list position need not equal the column's
				// Index in the band.
				if (!column.IsChaptered)
					{
					item = new ListViewItem( Utility.FormatColumnDisplayName( column ), 0 );
					// The column is kept in Tag; the selection, button-state and remove handlers
					// all read it back from there.
					item.Tag = column;
					lvColumns.Items.Add( item );
				}
			}

			// Select the correct column in the list.
			// 
			if ( indexToSelect > -1 )
			{
				// With an empty list, the handler is called directly so the title and property
				// grid are cleared even though no item can be selected.
				if ( lvColumns.Items.Count > 0 )
				{
					if ( indexToSelect >= lvColumns.Items.Count )
						indexToSelect = lvColumns.Items.Count - 1;

					lvColumns.Items[ indexToSelect ].Selected = true;
				}
				else
					lvColumns_SelectedIndexChanged( null, null );
			}
		}

		// Stores the position of the splitter between the columns
		// list and the property grid on the right.
		//
		internal void SaveSettingsToRegistry( )
		{
			Microsoft.Win32.RegistryKey key = null;

			try
			{
				key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey( COLUMNEDITOR_REG_KEY );
				if ( null != key )
					key.SetValue( "SplitterMainPosition", splitterMain.SplitPosition );
			}
			finally
			{
				if ( null != key ) key.Close( );
			}
		}
		#endregion Public Methods

		/// <summary>
		/// Enables Remove only when at least one item is selected and every selected item holds an
		/// unbound column; one bound column disables it. The Add button is not touched here.
		/// </summary>
		private void SetButtonsEnabledStatus()
		{
			if (lvColumns.SelectedItems.Count > 0)
			{
				bool removeAllowed = true;
				foreach (ListViewItem item in lvColumns.SelectedItems)
				{
					UltraGridColumn column = item.Tag as UltraGridColumn;
					if (column == null || column.IsBound)
					{
						removeAllowed = false;
						break;
					}
				}

				this.cmdRemoveUnboundColumn.Enabled = removeAllowed;
			}
			else
				this.cmdRemoveUnboundColumn.Enabled = false;
		}

		#region Event Handlers

		private void ColumnEditorPageControl_Load(object sender, System.EventArgs e)
		{
			this.ApplySettingsFromRegistry();
		}

        private void lvColumns_SelectedIndexChanged( object sender, EventArgs e )
        {
			if (this.lvColumns.SelectedItems.Count == 1)
			{
				// A single selection shows that column and titles the grid with its key, falling
				// back to the column's index when the key is empty.
				if (this.lvColumns.SelectedItems[0].Tag is UltraGridColumn)
				{
					this.propertyGrid1.SelectedObject = lvColumns.SelectedItems[0].Tag;

					UltraGridColumn column = lvColumns.SelectedItems[0].Tag as UltraGridColumn;

					if (column != null)
					{
						string key = column.Key;            

						if ( key == null || key.Length < 1 )
						{
							int columnIndex = column.Index;
							key = columnIndex.ToString();
						}
					
						// Set the title.
						// 
						this.lblTitle2.Text = SR.GetString( "ColumnEditorPage_Title_2", key );
					}
					else
						this.lblTitle2.Text = "";
				}
			}
			else if (this.lvColumns.SelectedItems.Count > 1)
			{
				// Several selected columns are edited together, and their keys are joined with ",
				// " for the title; for example, keys A and B give "A, B".
				System.Collections.ArrayList list = new System.Collections.ArrayList(this.lvColumns.SelectedItems.Count);
				StringBuilder builder = new StringBuilder(100);

				foreach (ListViewItem item in this.lvColumns.SelectedItems)
				{
					if (item.Tag is UltraGridColumn)
					{
						list.Add(item.Tag);

						if (builder.Length > 0)
							builder.Append(", ");

						builder.Append(((UltraGridColumn)item.Tag).Key);
					}
				}

				this.propertyGrid1.SelectedObjects = list.ToArray();

				this.lblTitle2.Text = SR.GetString("ColumnEditorPage_Title_2_MultiColumns", builder.ToString());
			}
			else
			{
				// With nothing selected, the title and the property grid are both cleared.
				this.lblTitle2.Text = "";
				this.propertyGrid1.SelectedObject = null;
			}

			// Set the button enabled states.
			//
			this.SetButtonsEnabledStatus();
		}

		/// <summary>
		/// Key and Caption feed the displayed name, so changing either reloads the list and
		/// reselects the first selected position. A multi-selection collapses to one item in the
		/// process.
		/// </summary>
		private void propertyGrid1_PropertyValueChanged( object s, PropertyValueChangedEventArgs e )
		{
			// Call the dirty state changed event, to set the 'dirty' flag for this page.
			// 
			this.DirtyStateChanged( this, EventArgs.Empty );

			// If the key or caption has been modified, then reload the list of columns.
			// 
			if ( e.ChangedItem.PropertyDescriptor.Name == "Key" || 
				e.ChangedItem.PropertyDescriptor.Name == "Caption" )
			{
				if ( this.lvColumns.SelectedIndices.Count > 0 )
					this.LoadColumnsList( this.lvColumns.SelectedIndices[ 0 ] );
				else
					this.LoadColumnsList( 0 );
			}
		}

		private void cmdAddUnboundColumn_Click(object sender, EventArgs e)
		{
			// Find the first column name that doesn't exist
			//
			UltraGridBand band = this.columns.Band;
			// Tries UnboundColumn1, UnboundColumn2 and so on; if the first two exist, the new
			// column is named UnboundColumn3 and uses that name as its caption too.
			int counter = 1;
			string template = "UnboundColumn";
			string candidate = template + counter.ToString();
			while (band.Columns.Exists(candidate))
			{
				counter++;
				candidate = template + counter.ToString();
			}

			// Create a column with the unique name
			//
			band.Columns.Add(candidate, candidate);

			// Refresh our columns list to update the list and move the selection to 
			// the newly created column.
			//
			this.LoadColumnsList(-1);
			// The list is loaded with no selection, and the last item is then selected, which is
			// taken to be the column just added.
			this.lvColumns.Items[this.lvColumns.Items.Count - 1].Selected = true;

			// And finally call the dirty state changed event, to set the 'dirty' flag for this page.
			// 
			this.DirtyStateChanged(this, EventArgs.Empty);
		}

		private void cmdRemoveUnboundColumn_Click(object sender, EventArgs e)
		{
			if (this.lvColumns.SelectedItems.Count > 0)
			{
				// Remove all of the selected columns that are unbound.
				//
				int lowestRemovedIndex = 99999;
				foreach (ListViewItem item in this.lvColumns.SelectedItems)
				{
					UltraGridColumn column = item.Tag as UltraGridColumn;
					// Bound columns in the selection are skipped and stay in the band.
					if (column != null && !column.IsBound)
					{
						lowestRemovedIndex = Math.Min(lowestRemovedIndex, column.Index);

						// Remove the unbound column.
						//
						this.columns.Remove(column);
					}
				}

				// Refresh our columns list.
				//
				this.LoadColumnsList(lowestRemovedIndex);

				// And finally call the dirty state changed event, to set the 'dirty' flag for this page.
				// 
				this.DirtyStateChanged(this, EventArgs.Empty);
			}
		}

		private void lvColumns_Resize(object sender, EventArgs e)
		{
			// Set the width of the first column.
			// 
			this.lvColumns.Columns[ 0 ].Width = this.lvColumns.ClientRectangle.Width;
		}

		#endregion Event Handlers
	}
    #endregion ColumnEditorPageControl Class
}
