/*
 * A designer page that lists a grid's bands and, for the selected band, its non-chaptered columns,
 * and shows the selection in a property grid. Initialize must be called with the target grid
 * before the lists fill. It decides whether the band list reads from a preview grid set up from
 * the target or from the target itself. RefreshPreviewGrid reloads the band list and reselects a
 * band. That selection fills the column list through lbBands_SelectedIndexChanged, and a column
 * selection then retargets the property grid. Property edits raise DirtyStateChanged. Splitter
 * positions are kept under a current-user registry key: restored on Load and saved only when
 * SaveSettingsToRegistry is called.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;

using System.Design;
using System.ComponentModel.Design;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.Design;
using Infragistics.Win.UltraWinDataSource.Design;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid.Design
{
	#region BandsAndColumnsPageControl 

	/// <summary>
	/// Summary description for Bands_and_ColumnsPage.
	/// </summary>
	internal class BandsAndColumnsPageControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Sub-key of the designer dialog's key, opened under HKEY_CURRENT_USER by both registry
		/// methods.
		/// </summary>
		private static readonly string BANDSANDCOLUMNS_REG_KEY = UltraGridDesignerDialog.DESIGNER_REG_KEY + "\\" + "BandsAndColumnsPage";
		private System.Windows.Forms.Panel					pnlMain;
		private System.Windows.Forms.Splitter				splitterHorz;
		private System.Windows.Forms.Panel					pnlPreview;
		private System.Windows.Forms.Panel					pnlBands;
		private System.Windows.Forms.Splitter				splitterBands;
		private System.Windows.Forms.Panel					pnlColumns;
		private System.Windows.Forms.Splitter				splitterColumns;
		private System.Windows.Forms.Panel					pnlProperties;
		private System.Windows.Forms.ListBox				lbColumns;
		private System.Windows.Forms.ListBox				lbBands;
		private Infragistics.Shared.UltraPropPagePropertyGrid			propertyGrid;
		private UltraLabelEx								lblBands;
		private UltraLabelEx								lblColumns;
		private UltraLabelEx								lblProperties;
		
		private UltraGridBase							gridTarget;
		private System.Type								typeOfGridBeingDesigned;
		private UltraGrid								previewGrid;
		private bool									showPreviewGrid;
		/// <summary>
		/// True when the target's first band has no columns; it then limits the band list to one
		/// entry and keeps the column list empty.
		/// </summary>
		private bool									hasDummyDataSchema;
		/// <summary>
		/// Backing delegate for DirtyStateChanged, invoked by propertyGrid_PropertyValueChanged.
		/// </summary>
		private System.EventHandler						dirtyStateChangedHandler;		
		private System.ComponentModel.Container			components = null;

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public BandsAndColumnsPageControl()
		{
			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();

			((IGridDesignInfo)this.previewGrid).DesignMode = true;

			this.lblColumns.Text = SR.GetString( "BandsAndColumnsColumnsHeader" );
			this.lblBands.Text = SR.GetString( "BandsAndColumnsBandsHeader" ); 
		}

		/// <summary>
		/// Dispose
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// OnLoad
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(System.EventArgs e)
		{
			// base.OnLoad raises Load, which runs BandsAndColumnsPageControl_Load, so splitter
			// positions are restored before the lists are filled.
			base.OnLoad(e);

			this.RefreshPreviewGrid();
		}
		#endregion

		#region DirtyStateChangedEvent
		/// <summary>
		/// Event that is fired when the dirty state of the form changes.
		/// </summary>
		public event System.EventHandler DirtyStateChanged
		{
			// Synchronized instance accessors lock on this page, so concurrent add and remove
			// calls cannot lose a handler.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				this.dirtyStateChangedHandler += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				this.dirtyStateChangedHandler -= value;
			}
		}
		#endregion // End of DirtyStateChangedEvent

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.  This method
		/// is designed to allow you to quickly add event handlers, etc.
		/// </summary>
		private void InitializeComponent() 
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.pnlProperties = new System.Windows.Forms.Panel();
			this.lblProperties = new Infragistics.Win.UltraLabelEx();
			this.propertyGrid = new Infragistics.Shared.UltraPropPagePropertyGrid();
			this.splitterColumns = new System.Windows.Forms.Splitter();
			this.pnlColumns = new System.Windows.Forms.Panel();
			this.lblColumns = new Infragistics.Win.UltraLabelEx();
			this.lbColumns = new System.Windows.Forms.ListBox();
			this.splitterBands = new System.Windows.Forms.Splitter();
			this.pnlBands = new System.Windows.Forms.Panel();
			this.lblBands = new Infragistics.Win.UltraLabelEx();
			this.lbBands = new System.Windows.Forms.ListBox();
			this.splitterHorz = new System.Windows.Forms.Splitter();
			this.pnlPreview = new System.Windows.Forms.Panel();
			this.previewGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.pnlMain.SuspendLayout();
			this.pnlProperties.SuspendLayout();
			this.pnlColumns.SuspendLayout();
			this.pnlBands.SuspendLayout();
			this.pnlPreview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.previewGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.pnlProperties,
																				  this.splitterColumns,
																				  this.pnlColumns,
																				  this.splitterBands,
																				  this.pnlBands});
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(840, 322);
			this.pnlMain.TabIndex = 1;
			// 
			// pnlProperties
			// 
			this.pnlProperties.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.lblProperties,
																						this.propertyGrid});
			this.pnlProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlProperties.Location = new System.Drawing.Point(286, 0);
			this.pnlProperties.Name = "pnlProperties";
			this.pnlProperties.Size = new System.Drawing.Size(554, 322);
			this.pnlProperties.TabIndex = 4;
			// 
			// lblProperties
			// 
			appearance1.FontData.BoldAsString = "True";
			appearance1.ForeColor = System.Drawing.SystemColors.ControlText;
			appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.lblProperties.Appearance = appearance1;
			this.lblProperties.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblProperties.Name = "lblProperties";
			this.lblProperties.Padding = new System.Drawing.Size(2, 0);
			this.lblProperties.Size = new System.Drawing.Size(554, 24);
			this.lblProperties.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
			this.lblProperties.TabIndex = 3;
			this.lblProperties.Text = "Properties";
			// 
			// propertyGrid
			// 
			this.propertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.propertyGrid.CommandsVisibleIfAvailable = true;
			this.propertyGrid.LargeButtons = false;
			this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid.Location = new System.Drawing.Point(0, 26);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.CategorizedAlphabetical;
			this.propertyGrid.Size = new System.Drawing.Size(554, 294);
			this.propertyGrid.TabIndex = 0;
			this.propertyGrid.Text = "propertyGrid1";
			this.propertyGrid.ToolbarVisible = false;
			this.propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
			// 
			// splitterColumns
			// 
			this.splitterColumns.Location = new System.Drawing.Point(280, 0);
			this.splitterColumns.Name = "splitterColumns";
			this.splitterColumns.Size = new System.Drawing.Size(6, 322);
			this.splitterColumns.TabIndex = 3;
			this.splitterColumns.TabStop = false;
			// 
			// pnlColumns
			// 
			this.pnlColumns.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.lblColumns,
																					 this.lbColumns});
			this.pnlColumns.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlColumns.Location = new System.Drawing.Point(142, 0);
			this.pnlColumns.Name = "pnlColumns";
			this.pnlColumns.Size = new System.Drawing.Size(138, 322);
			this.pnlColumns.TabIndex = 2;
			// 
			// lblColumns
			// 
			appearance2.FontData.BoldAsString = "True";
			appearance2.ForeColor = System.Drawing.SystemColors.ControlText;
			appearance2.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.lblColumns.Appearance = appearance2;
			this.lblColumns.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblColumns.Name = "lblColumns";
			this.lblColumns.Padding = new System.Drawing.Size(2, 0);
			this.lblColumns.Size = new System.Drawing.Size(138, 24);
			this.lblColumns.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
			this.lblColumns.TabIndex = 3;
			this.lblColumns.Text = "Columns";
			// 
			// lbColumns
			// 
			this.lbColumns.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lbColumns.HorizontalScrollbar = true;
			this.lbColumns.IntegralHeight = false;
			this.lbColumns.Location = new System.Drawing.Point(0, 26);
			this.lbColumns.Name = "lbColumns";
			this.lbColumns.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lbColumns.Size = new System.Drawing.Size(138, 294);
			this.lbColumns.TabIndex = 0;
			this.lbColumns.SelectedIndexChanged += new System.EventHandler(this.lbColumns_SelectedIndexChanged);
			// 
			// splitterBands
			// 
			this.splitterBands.Location = new System.Drawing.Point(136, 0);
			this.splitterBands.Name = "splitterBands";
			this.splitterBands.Size = new System.Drawing.Size(6, 322);
			this.splitterBands.TabIndex = 1;
			this.splitterBands.TabStop = false;
			// 
			// pnlBands
			// 
			this.pnlBands.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.lblBands,
																				   this.lbBands});
			this.pnlBands.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlBands.Name = "pnlBands";
			this.pnlBands.Size = new System.Drawing.Size(136, 322);
			this.pnlBands.TabIndex = 0;
			// 
			// lblBands
			// 
			appearance3.FontData.BoldAsString = "True";
			appearance3.ForeColor = System.Drawing.SystemColors.ControlText;
			appearance3.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.lblBands.Appearance = appearance3;
			this.lblBands.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblBands.Name = "lblBands";
			this.lblBands.Padding = new System.Drawing.Size(2, 0);
			this.lblBands.Size = new System.Drawing.Size(136, 24);
			this.lblBands.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
			this.lblBands.TabIndex = 2;
			this.lblBands.Text = "Bands";
			// 
			// lbBands
			// 
			this.lbBands.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lbBands.HorizontalScrollbar = true;
			this.lbBands.IntegralHeight = false;
			this.lbBands.Location = new System.Drawing.Point(0, 26);
			this.lbBands.Name = "lbBands";
			this.lbBands.Size = new System.Drawing.Size(136, 294);
			this.lbBands.TabIndex = 0;
			this.lbBands.SelectedIndexChanged += new System.EventHandler(this.lbBands_SelectedIndexChanged);
			// 
			// splitterHorz
			// 
			this.splitterHorz.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitterHorz.Location = new System.Drawing.Point(0, 322);
			this.splitterHorz.Name = "splitterHorz";
			this.splitterHorz.Size = new System.Drawing.Size(840, 6);
			this.splitterHorz.TabIndex = 2;
			this.splitterHorz.TabStop = false;
			// 
			// pnlPreview
			// 
			this.pnlPreview.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.previewGrid});
			this.pnlPreview.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlPreview.Location = new System.Drawing.Point(0, 328);
			this.pnlPreview.Name = "pnlPreview";
			this.pnlPreview.Size = new System.Drawing.Size(840, 152);
			this.pnlPreview.TabIndex = 3;
			// 
			// previewGrid
			// 
			this.previewGrid.Cursor = System.Windows.Forms.Cursors.Default;
			this.previewGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.previewGrid.Name = "previewGrid";
			this.previewGrid.Size = new System.Drawing.Size(840, 152);
			this.previewGrid.TabIndex = 0;
			this.previewGrid.Text = "Preview";
			// 
			// BandsAndColumnsPageControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.splitterHorz,
																		  this.pnlPreview});
			this.Name = "BandsAndColumnsPageControl";
			this.Size = new System.Drawing.Size(840, 480);
			this.Load += new System.EventHandler(this.BandsAndColumnsPageControl_Load);
			this.pnlMain.ResumeLayout(false);
			this.pnlProperties.ResumeLayout(false);
			this.pnlColumns.ResumeLayout(false);
			this.pnlBands.ResumeLayout(false);
			this.pnlPreview.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.previewGrid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion // End of Component Designer generated code 

		#region Private Properties

		/// <summary>
		/// Source of the bands shown in the list: the preview grid when previews are on, otherwise
		/// the target grid.
		/// </summary>
		private UltraGridBase GridToUpdate
		{
			get
			{
				if ( this.showPreviewGrid )
					return this.PreviewGrid;
				else
					return this.gridTarget;
			}
		}

		#endregion //Private Properties

		#region Internal Properties

		internal Infragistics.Win.UltraWinGrid.UltraGrid PreviewGrid
		{
			get
			{
				return this.previewGrid;
			}
		}
		#endregion //Internal Properties	

		#region Internal Methods

		/// <summary>
		/// Stores the target and mode. gridTarget must be non-null and have at least one band,
		/// because Bands[0] is read.
		/// </summary>
		internal void Initialize( UltraGridBase gridTarget, 
			                      Type typeOfGridBeingDesigned, 
								  bool showPreviewGrid )
		{
			this.gridTarget = gridTarget;
			this.typeOfGridBeingDesigned = typeOfGridBeingDesigned;
			this.showPreviewGrid = showPreviewGrid;

			// For example, a target whose first band has zero columns sets the flag to true.
			hasDummyDataSchema = gridTarget.DisplayLayout.Bands[0].Columns.Count == 0;
			
			if ( ! this.showPreviewGrid )
			{
				this.splitterHorz.Visible = false;
				this.pnlPreview.Visible = false;
			}
			else
				Utility.SetupPreviewGridFromGrid( this.previewGrid, this.gridTarget, true );

			// Before the handle exists, nothing is loaded here; OnLoad performs the refresh later.
			if ( this.IsHandleCreated )
				this.RefreshPreviewGrid();
		}

		/// <summary>
		/// Hands the designed grid to the property grid as its component.
		/// </summary>
		internal void InitializePropertyPrid( UltraGridBase gridBeingDesigned )
		{
			this.propertyGrid.Initialize( (IComponent)gridBeingDesigned );				    
		}

		internal void RefreshPreviewGrid()
		{
			// Does nothing until Initialize has supplied a target.
			if ( null != this.gridTarget )
			{
				int selectedBandIndex = this.lbBands.SelectedIndex;

				this.LoadBandListBox();

				// Keeps the user's band selection across the reload when that index still exists.
				// For example, index 2 with only two bands left falls back to 0.
				if ( selectedBandIndex >= 0 && selectedBandIndex < this.lbBands.Items.Count )
					this.lbBands.SelectedIndex = selectedBandIndex;
				else
					this.lbBands.SelectedIndex = 0;
			}
		}

		internal void ResetSelection()
		{
			// Index -1 clears the selection. The change handler then empties the column list and
			// resets the properties caption.
			this.lbBands.SelectedIndex = -1;
		}

		internal void SaveSettingsToRegistry()
		{
			// Store the splitter positions of this page in the registry.
			//
			RegistryKey regKey = null;
			
			try 
			{
				// CreateSubKey opens the key or creates it. The finally block closes it even if a
				// write throws.
				regKey = Registry.CurrentUser.CreateSubKey( BANDSANDCOLUMNS_REG_KEY );
				if ( null != regKey )
				{
					regKey.SetValue( "SplitterHorzPosition", this.splitterHorz.SplitPosition );
					regKey.SetValue( "SplitterColumnsPosition", this.splitterColumns.SplitPosition );
					regKey.SetValue( "SplitterBandsPosition", this.splitterBands.SplitPosition );
				}
			}
			finally
			{
				if ( regKey != null )
					regKey.Close();
			}
		}

		private void ApplySettingsFromRegistry()
		{
			// Restore the splitter positions of this page from the registry.
			//
			RegistryKey regKey = null;
			
			try 
			{
				regKey = Registry.CurrentUser.CreateSubKey( BANDSANDCOLUMNS_REG_KEY );
				if ( null != regKey )
				{
					// Each read defaults to the splitter's current position, so a missing value
					// leaves that splitter unchanged.
					int val = Convert.ToInt32( regKey.GetValue( "SplitterBandsPosition", this.splitterBands.SplitPosition ) );
					this.splitterBands.SplitPosition = val;

					val = Convert.ToInt32( regKey.GetValue( "SplitterColumnsPosition", this.splitterColumns.SplitPosition ) );
					this.splitterColumns.SplitPosition = val;

					val = Convert.ToInt32( regKey.GetValue( "SplitterHorzPosition", this.splitterHorz.SplitPosition ) );
					this.splitterHorz.SplitPosition = val;
				}
			}
			finally
			{
				if ( regKey != null )
					regKey.Close();
			}
		}
		
		private void LoadBandListBox()
		{
			// The list is cleared before the null check, so a missing grid leaves it empty.
			this.lbBands.Items.Clear ();

			if ( null != this.GridToUpdate ) 
			{
				int nBands = this.GridToUpdate.DisplayLayout.Bands.Count;

				// Don't put any bands when the grid being designed doesn't
				// have a chance of connecting to a data source.
				//
				if ( this.hasDummyDataSchema || this.typeOfGridBeingDesigned != typeof( Infragistics.Win.UltraWinGrid.UltraGrid ) )
					nBands = Math.Min( 1, nBands );				

				for(int i = 0; i < nBands; i++)
					this.lbBands.Items.Add( this.GridToUpdate.DisplayLayout.Bands[i] );
			}
		}

		#endregion //Internal Methods

		#region Event Handlers

		/// <summary>
		/// Rebuilds the column list for the newly selected band and points the property grid at
		/// that band.
		/// </summary>
		private void lbBands_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.lbColumns.Items.Clear ();

			UltraGridBand band = this.lbBands.SelectedItem as UltraGridBand;

			if ( null != band )
			{
				// The dummy-schema check in the loop condition lists no columns, but the band
				// itself still goes to the property grid.
				for( int i = 0; ! this.hasDummyDataSchema && i < band.Columns.Count; i++ )
				{
					UltraGridColumn column = band.Columns[i];
					
					// Columns whose IsChaptered is true are left out of the list.
					if( ! column.IsChaptered )
						this.lbColumns.Items.Add( column );
				}

				this.propertyGrid.SelectedObject = band;
				// With no band selected, the property grid keeps its previous object and only the
				// caption resets.
				this.lblProperties.Text = SR.GetString( "BandsAndColumnsBandProperties", band.ToString() );;
			}
			else
				this.lblProperties.Text = SR.GetString( "BandsAndColumnsProperties" );
		}

		// Let the user select multiple columns and set the property grid
		// to be multi-selectable.
		//
		private void lbColumns_SelectedIndexChanged( object sender, System.EventArgs e )
		{		
			// The array is empty when nothing is selected, so the property grid is given no
			// objects.
			object[] selectedColumns = new object[this.lbColumns.SelectedItems.Count];

			this.lbColumns.SelectedItems.CopyTo( selectedColumns, 0 );

			this.propertyGrid.SelectedObjects = selectedColumns;

			// Only set the single column caption if only one item is selected.
			//
			UltraGridColumn column = null;
			// Only exactly one selection gets the named caption. For example, selecting zero or
			// two columns both show the multi-column caption.
			if ( 1 == selectedColumns.Length )
				column = selectedColumns[ 0 ] as UltraGridColumn;

			if ( null != column )
				this.lblProperties.Text = SR.GetString( "BandsAndColumnsSingleColumnProperties", column.ToString() );
			else
				this.lblProperties.Text = SR.GetString( "BandsAndColumnsMultiColumnProperties" );			
		}

		/// <summary>
		/// Any property edit, to a band or to columns, raises DirtyStateChanged with this page as
		/// sender.
		/// </summary>
		private void propertyGrid_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			if(this.dirtyStateChangedHandler != null) 
				this.dirtyStateChangedHandler(this, System.EventArgs.Empty);
		}

		
		/// <summary>
		/// Load handler that restores the saved splitter positions.
		/// </summary>
		private void BandsAndColumnsPageControl_Load(object sender, System.EventArgs e)
		{
			this.ApplySettingsFromRegistry();
		}
	
		#endregion //Event Handlers

	}
	#endregion
}
