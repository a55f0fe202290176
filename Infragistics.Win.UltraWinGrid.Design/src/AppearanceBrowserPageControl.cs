/*
 * Hosts a designer page for browsing and editing the appearance objects of an UltraGrid-family
 * control. A combo picks the layout level or one band, a tree lists the appearance properties
 * reachable from that level, and a property grid edits the Appearance object behind the selected
 * node. Initialize must run first to supply the target grid, its type and whether a preview grid
 * is used; GridToUpdate then sends all reads and writes either to the preview grid or straight to
 * the target. Choosing a combo item rebuilds the tree, choosing a node loads its object by
 * reflection into the property grid, and hovering a node shows the code path to that property as a
 * tooltip. Edits and the Support Themes check box raise DirtyStateChanged, and the two splitter
 * positions are read from and written to the current user's registry.
 */
#region Using directives

using System;
using System.ComponentModel ;
using System.Drawing;
using System.Windows.Forms ;
using System.Data;
using System.Text;
using System.Reflection;
using System.Runtime.CompilerServices;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Shared;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinScrollBar;

using Microsoft.Win32;
using Infragistics.Win;
#endregion //Using directives

namespace Infragistics.Win.UltraWinGrid.Design
{
    /// <summary>
    /// User control that lays out the appearance set combo, the appearance tree, the property grid,
    /// a description strip and an optional preview grid, and keeps them in step through the event
    /// handlers below.
    /// </summary>
    internal class AppearanceBrowserPageControl : System.Windows.Forms.UserControl
    {
        // Used to store location of various control splitter bars
        //
        private static readonly string APPEARANCEBROWSER_REG_KEY = UltraGridDesignerDialog.DESIGNER_REG_KEY + "\\" + "AppearanceBrowserPage";

		/// <summary>
		/// Runs before Initialize, so gridTarget, gridBeingDesigned and typeOfGridBeingDesigned are
		/// still null here; anything read from them must wait for Initialize or OnLoad.
		/// </summary>
		public AppearanceBrowserPageControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			((IGridDesignInfo)this.previewGrid).DesignMode = true;
			// Replaces the designer-assigned caption with the localized resource text.
			this.cbSupportThemes.Text = SR.GetString( "AppearanceBrowserSupportThemes" );
			// The same colour is applied again in OnThemeChanged, so the strip follows the current
			// theme after a theme switch.
			this.lblAppearanceDescription.BackColor = Office2003Colors.OutlookNavPaneGroupHeaderGradientLight;

			// Keeps the description strip colour in step with theme changes for the life of the
			// control.
			XPThemes.ThemeChanged += new EventHandler( this.OnThemeChanged );

			// set up our tooltip text for the various controls
			//
			StringBuilder sb = new StringBuilder();
			// ControlPrefix falls through to "grid" at this point because no grid or grid type has
			// been supplied yet, so the check box tooltip is built from "grid.SupportThemes".
			sb.Append( ControlPrefix );
			sb.Append( ".SupportThemes" );
			this.SetTooltipTextForProperty( this.cbSupportThemes, sb.ToString() );

			// make things look better -- tree items representing an UltraGridBand should be boldfaced
			//
			Appearance boldApp = this.ultraTree1.Appearances.Add( "Bold" );
			// The appearance is registered under the key "Bold" so AddOverrideAppearances can
			// fetch the same instance by name for column nodes; it must exist before any tree is
			// built.
			boldApp.FontData.Bold = DefaultableBoolean.True;
			// Level 0 means every root node of the tree is bold; coAppearanceSet_ValueChanged
			// turns this off for the two root nodes that are leaf properties rather than
			// categories.
			this.ultraTree1.NodeLevelOverrides[0].NodeAppearance = boldApp;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed cleanup runs when disposing is true; components holds toolTip1, so
			// disposing it releases the tooltip.
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Always reached, so the base control releases its handle and child controls whether
			// or not disposing is true.
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Builds the layout: pnlMain fills the top with the tree panel docked left, a vertical
		/// splitter and the property grid filling the rest; the description panel, the horizontal
		/// splitter and the preview panel dock along the bottom. Controls that dock are laid out
		/// according to the order they are added, so changing an AddRange order changes which panel
		/// claims space first.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinTree.Override override1 = new Infragistics.Win.UltraWinTree.Override();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.pnlPropertyGrid = new System.Windows.Forms.Panel();
			this.propertyGrid = new Infragistics.Shared.UltraPropPagePropertyGrid();
			this.lblAppearancePropGridHeader = new Infragistics.Win.UltraLabelEx();
			this.splitterVert = new System.Windows.Forms.Splitter();
			this.pnlTree = new System.Windows.Forms.Panel();
			this.coAppearanceSet = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.cbSupportThemes = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraTree1 = new Infragistics.Win.UltraWinTree.UltraTree();
			this.splitterPreview = new System.Windows.Forms.Splitter();
			this.pnlPreview = new System.Windows.Forms.Panel();
			this.previewGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.pnlDescription = new System.Windows.Forms.Panel();
			this.lblAppearanceDescription = new Infragistics.Win.UltraLabelEx();
			this.lblSelectedTreeItemName = new Infragistics.Win.UltraLabelEx();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pnlMain.SuspendLayout();
			this.pnlPropertyGrid.SuspendLayout();
			this.pnlTree.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.coAppearanceSet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).BeginInit();
			this.pnlPreview.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.previewGrid)).BeginInit();
			this.pnlDescription.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.pnlPropertyGrid,
																				  this.splitterVert,
																				  this.pnlTree});
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(912, 322);
			this.pnlMain.TabIndex = 2;
			// 
			// pnlPropertyGrid
			// 
			this.pnlPropertyGrid.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.propertyGrid,
																						  this.lblAppearancePropGridHeader});
			this.pnlPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlPropertyGrid.DockPadding.All = 2;
			this.pnlPropertyGrid.Location = new System.Drawing.Point(246, 0);
			this.pnlPropertyGrid.Name = "pnlPropertyGrid";
			this.pnlPropertyGrid.Size = new System.Drawing.Size(666, 322);
			this.pnlPropertyGrid.TabIndex = 2;
			// 
			// propertyGrid
			// 
			this.propertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.propertyGrid.CommandsVisibleIfAvailable = true;
			this.propertyGrid.HelpVisible = false;
			this.propertyGrid.LargeButtons = false;
			this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid.Location = new System.Drawing.Point(0, 30);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.propertyGrid.Size = new System.Drawing.Size(664, 292);
			this.propertyGrid.TabIndex = 0;
			this.propertyGrid.Text = "propertyGrid1";
			this.propertyGrid.ToolbarVisible = false;
			this.propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
			// 
			// lblAppearancePropGridHeader
			// 
			appearance1.FontData.BoldAsString = "True";
			appearance1.ForeColor = System.Drawing.SystemColors.ControlText;
			appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.lblAppearancePropGridHeader.Appearance = appearance1;
			this.lblAppearancePropGridHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblAppearancePropGridHeader.Location = new System.Drawing.Point(2, 2);
			this.lblAppearancePropGridHeader.Name = "lblAppearancePropGridHeader";
			this.lblAppearancePropGridHeader.Padding = new System.Drawing.Size(2, 0);
			this.lblAppearancePropGridHeader.Size = new System.Drawing.Size(662, 26);
			this.lblAppearancePropGridHeader.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
			this.lblAppearancePropGridHeader.TabIndex = 3;
			this.lblAppearancePropGridHeader.Text = "Properties for '{0}'";
			// 
			// splitterVert
			// 
			this.splitterVert.Location = new System.Drawing.Point(240, 0);
			this.splitterVert.Name = "splitterVert";
			this.splitterVert.Size = new System.Drawing.Size(6, 322);
			this.splitterVert.TabIndex = 1;
			this.splitterVert.TabStop = false;
			// 
			// pnlTree
			// 
			this.pnlTree.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.coAppearanceSet,
																				  this.cbSupportThemes,
																				  this.ultraTree1});
			this.pnlTree.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlTree.DockPadding.All = 2;
			this.pnlTree.Name = "pnlTree";
			this.pnlTree.Size = new System.Drawing.Size(240, 322);
			this.pnlTree.TabIndex = 0;
			// 
			// coAppearanceSet
			// 
			this.coAppearanceSet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.coAppearanceSet.DropDownListWidth = -1;
			this.coAppearanceSet.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			this.coAppearanceSet.Location = new System.Drawing.Point(2, 30);
			this.coAppearanceSet.Name = "coAppearanceSet";
			this.coAppearanceSet.Size = new System.Drawing.Size(238, 21);
			this.coAppearanceSet.TabIndex = 1;
			this.coAppearanceSet.Text = null;
			this.coAppearanceSet.ValueChanged += new System.EventHandler(this.coAppearanceSet_ValueChanged);
			// 
			// cbSupportThemes
			// 
			this.cbSupportThemes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbSupportThemes.Location = new System.Drawing.Point(8, 2);
			this.cbSupportThemes.Name = "cbSupportThemes";
			this.cbSupportThemes.Size = new System.Drawing.Size(224, 24);
			this.cbSupportThemes.TabIndex = 0;
			this.cbSupportThemes.Text = "&Support Themes";
			this.cbSupportThemes.UseMnemonics = true;
			this.cbSupportThemes.CheckedChanged += new System.EventHandler(this.cbSupportThemes_CheckedChanged);
			// 
			// ultraTree1
			// 
			this.ultraTree1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ultraTree1.HideSelection = false;
			this.ultraTree1.Location = new System.Drawing.Point(2, 54);
			this.ultraTree1.Name = "ultraTree1";
			override1.TipStyleNode = Infragistics.Win.UltraWinTree.TipStyleNode.Hide;
			this.ultraTree1.Override = override1;
			this.ultraTree1.Size = new System.Drawing.Size(238, 268);
			this.ultraTree1.TabIndex = 2;
			this.ultraTree1.AfterSelect += new Infragistics.Win.UltraWinTree.AfterNodeSelectEventHandler(this.ultraTree1_AfterSelect);
			this.ultraTree1.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.ultraTree1_MouseEnterElement);
			this.ultraTree1.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.ultraTree1_MouseLeaveElement);
			// 
			// splitterPreview
			// 
			this.splitterPreview.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitterPreview.Location = new System.Drawing.Point(0, 378);
			this.splitterPreview.Name = "splitterPreview";
			this.splitterPreview.Size = new System.Drawing.Size(912, 6);
			this.splitterPreview.TabIndex = 3;
			this.splitterPreview.TabStop = false;
			// 
			// pnlPreview
			// 
			this.pnlPreview.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.previewGrid});
			this.pnlPreview.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlPreview.Location = new System.Drawing.Point(0, 384);
			this.pnlPreview.Name = "pnlPreview";
			this.pnlPreview.Size = new System.Drawing.Size(912, 144);
			this.pnlPreview.TabIndex = 4;
			// 
			// previewGrid
			// 
			this.previewGrid.Cursor = System.Windows.Forms.Cursors.Default;
			this.previewGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.previewGrid.Name = "previewGrid";
			this.previewGrid.Size = new System.Drawing.Size(912, 144);
			this.previewGrid.TabIndex = 0;
			this.previewGrid.Text = "Preview";
			// 
			// pnlDescription
			// 
			this.pnlDescription.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.lblAppearanceDescription,
																						 this.lblSelectedTreeItemName});
			this.pnlDescription.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlDescription.DockPadding.All = 2;
			this.pnlDescription.Location = new System.Drawing.Point(0, 322);
			this.pnlDescription.Name = "pnlDescription";
			this.pnlDescription.Size = new System.Drawing.Size(912, 56);
			this.pnlDescription.TabIndex = 5;
			// 
			// lblAppearanceDescription
			// 
			appearance2.ForeColor = System.Drawing.SystemColors.ControlText;
			appearance2.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.lblAppearanceDescription.Appearance = appearance2;
			this.lblAppearanceDescription.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblAppearanceDescription.Location = new System.Drawing.Point(2, 18);
			this.lblAppearanceDescription.Name = "lblAppearanceDescription";
			this.lblAppearanceDescription.Padding = new System.Drawing.Size(2, 0);
			this.lblAppearanceDescription.Size = new System.Drawing.Size(908, 36);
			this.lblAppearanceDescription.TabIndex = 9;
			// 
			// lblSelectedTreeItemName
			// 
			appearance3.FontData.BoldAsString = "True";
			appearance3.ForeColor = System.Drawing.SystemColors.ControlText;
			appearance3.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.lblSelectedTreeItemName.Appearance = appearance3;
			this.lblSelectedTreeItemName.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblSelectedTreeItemName.Location = new System.Drawing.Point(2, 2);
			this.lblSelectedTreeItemName.Name = "lblSelectedTreeItemName";
			this.lblSelectedTreeItemName.Padding = new System.Drawing.Size(2, 0);
			this.lblSelectedTreeItemName.Size = new System.Drawing.Size(908, 16);
			this.lblSelectedTreeItemName.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
			this.lblSelectedTreeItemName.TabIndex = 8;
			// 
			// AppearanceBrowserPageControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.pnlDescription,
																		  this.splitterPreview,
																		  this.pnlPreview});
			this.Name = "AppearanceBrowserPageControl";
			this.Size = new System.Drawing.Size(912, 528);
			this.Load += new System.EventHandler(this.AppearanceBrowserPageControl_Load);
			this.pnlMain.ResumeLayout(false);
			this.pnlPropertyGrid.ResumeLayout(false);
			this.pnlTree.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.coAppearanceSet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTree1)).EndInit();
			this.pnlPreview.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.previewGrid)).EndInit();
			this.pnlDescription.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion // Component Designer generated code

		#region OnLoad

		/// <summary>
		/// base.OnLoad raises Load, whose handler restores the splitter positions from the
		/// registry, so the combo and tree are filled only after the saved layout is applied.
		/// </summary>
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			// Covers the case where Initialize ran before the handle existed and therefore skipped
			// its own refresh; if Initialize has not run at all, RefreshPreviewGrid returns at
			// once because gridTarget is null.
			this.RefreshPreviewGrid();
		}

		#endregion // OnLoad

		#region Initialize

		/// <summary>
		/// Iniatializes the dialog page
		/// </summary>
		internal void Initialize( UltraGridBase gridTarget, Type typeOfGridBeingDesigned, bool showPreviewGrid )
		{

			// set our member variables that we'll be using later on
			//
			this.gridTarget								= gridTarget;
			// Decides which categories and bands are offered: UltraGrid and derived types get
			// card, group-by, splitter and summary entries, and only an exact UltraGrid gets one
			// combo item per band.
			this.typeOfGridBeingDesigned				= typeOfGridBeingDesigned;
			// When false, edits go straight to gridTarget and the preview panel is hidden; when
			// true, GridToUpdate returns the preview grid instead.
			this.showPreviewGrid						= showPreviewGrid;

		    // A target with no columns in band 0 is treated as having no real schema, which keeps
		    // the per-column "Column Appearances" category out of the tree. This reads Bands[0]
		    // and dereferences gridTarget, so a grid must be passed in.
		    this.hasDummyDataSchema = this.gridTarget.DisplayLayout.Bands[0].Columns.Count == 0;

			// InitializePropertyPrid also initializes the property grid, with the grid being
			// designed; whichever of the two runs last decides what the property grid is bound to.
			this.propertyGrid.Initialize( this.gridTarget  );

			// Hiding both the splitter and the panel lets the description and main panels take the
			// space the preview would use.
			if ( this.showPreviewGrid == false )
			{
				this.splitterPreview.Visible = false;
				this.pnlPreview.Visible = false;
			}
			else
			{
				// setup the preview grid that we will use throughout the AppearanceBrowser
				//
				Utility.SetupPreviewGridFromGrid( this.previewGrid, this.gridTarget, true );
			}

			// Setting Checked raises CheckedChanged, but the handler finds the grid value equal to
			// the box and therefore neither writes back nor raises DirtyStateChanged.
			this.cbSupportThemes.Checked = this.GridToUpdate.SupportThemes;

			// load all of these for the combo box
			//
			if ( this.IsHandleCreated == true )
				this.RefreshPreviewGrid();
		}

		/// <summary>
		/// Stores the grid whose Name becomes the tooltip prefix; once this is set ControlPrefix no
		/// longer depends on the grid type.
		/// </summary>
		internal void InitializePropertyPrid(UltraGridBase gridBeingDesigned)
		{
			// Non-null from here on, so ControlPrefix returns this grid's Name rather than "grid",
			// "combo" or "dropdown".
			this.gridBeingDesigned = gridBeingDesigned;

			this.propertyGrid.Initialize( gridBeingDesigned );
		}

		#endregion // Initialize

		#region RefreshPreviewGrid

		/// <summary>
		/// Reloads the appearance set combo box and restores its selection
		/// </summary>
		internal void RefreshPreviewGrid()
		{
			// Allows OnLoad to call this before Initialize has supplied a grid.
			if ( this.gridTarget == null )
				return;
			
			// Captured before LoadComboBox clears the items, because clearing discards the current
			// selection.
			int selIndex = this.coAppearanceSet.SelectedIndex;

			// Rebuilds the list from GridToUpdate, so band additions or removals since the last
			// load appear here.
			this.LoadComboBox();

			// Restores the earlier index only if it still exists; for example index 3 with only
			// two items after the reload falls back to 0, the layout-level item. Setting the index
			// is what drives coAppearanceSet_ValueChanged to rebuild the tree.
			if ( selIndex >= 0 && selIndex < this.coAppearanceSet.Items.Count )
				this.coAppearanceSet.SelectedIndex = selIndex;
			else
				this.coAppearanceSet.SelectedIndex = 0;
		}

		#endregion // RefreshPreviewGrid

        #region GridToUpdate (PRIVATE)

        /// <summary>
        /// Single switch point for every read and write of appearance data, so edits land on the
        /// preview grid when one is shown and on the target otherwise.
        /// </summary>
        private UltraGridBase GridToUpdate
        {
            get
            {
                // Returns the control's own preview grid, which Initialize populated from
                // gridTarget through Utility.SetupPreviewGridFromGrid.
                if ( this.showPreviewGrid )
                    return this.PreviewGrid;

                return this.gridTarget;
            }
        }
        #endregion // GridToUpdate (PRIVATE)

        #region ControlPrefix (PRIVATE)
        /// <summary>
        /// Leading identifier for the code path shown in tooltips, such as "grid" in
        /// "grid.DisplayLayout.Override.CellAppearance".
        /// </summary>
        private string ControlPrefix
        {
            get
            {
                // A grid supplied through InitializePropertyPrid wins over any type-based default,
                // so its Name appears in tooltips.
                if ( this.gridBeingDesigned != null )
                    return this.gridBeingDesigned.Name;
                else if ( this.typeOfGridBeingDesigned == typeof( UltraCombo ) )
                    return "combo";
                else if ( this.typeOfGridBeingDesigned == typeof( UltraDropDown ) )
                    return "dropdown";

                // Also the result when no type has been supplied, which is the case during
                // construction.
                return "grid";
            }
        }


        #endregion //ControlPrefix (PRIVATE)

        #region PreviewGrid (INTERNAL
        /// <summary>
		/// Returns the grid used as a preview grid onscreen by the AppearanceBrowserPropertyPage class.
		/// </summary>
		internal UltraGrid PreviewGrid
		{
			// Exposes the preview grid to the owning page so it can read or copy settings from it.
			get
			{
				return this.previewGrid;
			}
		}

		#endregion // PreviewGrid

        #region IsUltraGridOrDerived (PRIVATE)
        private bool IsUltraGridOrDerived
        {
            get
            {
                // Uses IsAssignableFrom so subclasses of UltraGrid qualify; UltraCombo,
                // UltraDropDown and a null type all give false.
                return this.typeOfGridBeingDesigned != null && 
                       typeof( UltraGrid ).IsAssignableFrom( this.typeOfGridBeingDesigned );
            }
        }

        #endregion //IsUltraGridOrDerived (PRIVATE)

        #region AddOverrideAppearances
        /// <summary>
        /// Fills the tree with one category node per appearance group and one child per appearance
        /// property of ovr or its related objects. A null band means the layout-level override is
        /// shown, which adds layout-only groups (group-by box, scroll bars, splitter bars) and
        /// drops band-only ones (band header, columns). hasCardView limits card, group-by, splitter
        /// bar and summary entries, plus several cell and row entries, to UltraGrid and derived
        /// types.
        /// </summary>
        private void AddOverrideAppearances( UltraGridOverride ovr, UltraGridBand band )
        {
            UltraTreeNode cardCaptionNode;
            // Read once so every check below gives the same answer for the whole build.
            bool hasCardView = this.IsUltraGridOrDerived;
            if ( hasCardView )
            {
                // Category nodes carry no target or property name, so selecting one shows only its
                // description and hides the property grid.
                cardCaptionNode = this.AddTreeItem( null, new AppearanceBrowserPageControl.TreeItem( "Card Appearances",
                    SR.GetString( "AppearanceBrowser_CardAppearances_Name" ),
                    SR.GetString( "AppearanceBrowser_CardAppearances_Description" ) ) );

                // Leaf items pair a target with a property name; the resource lookup supplies the
                // visible text and the last argument is the node key, which also becomes the text
                // when the resource is missing.
                this.AddTreeItem( cardCaptionNode, new AppearanceBrowserPageControl.TreeItem( 
                    "AppearanceBrowser_ActiveCardCaptionAppearance_Name", ovr, "ActiveCardCaptionAppearance", "Active Card Caption" ) );

                this.AddTreeItem( cardCaptionNode, new AppearanceBrowserPageControl.TreeItem(
                    "AppearanceBrowser_CardAreaAppearance_Name", ovr, "CardAreaAppearance", "Card Area" ) );

                this.AddTreeItem( cardCaptionNode, new AppearanceBrowserPageControl.TreeItem(
                    "AppearanceBrowser_CardCaptionAppearance_Name", ovr, "CardCaptionAppearance", "Card Caption" ) );

                this.AddTreeItem( cardCaptionNode, new AppearanceBrowserPageControl.TreeItem(
                    "AppearanceBrowser_SelectedCardCaptionAppearance_Name", ovr, "SelectedCardCaptionAppearance", "Selected Card Caption" ) );
            }

            // The same variable is reused here to hold the cell category node; this category is
            // added for every grid type, so the tree always has a first node to select.
            cardCaptionNode = this.AddTreeItem( null, new AppearanceBrowserPageControl.TreeItem( "Cell Appearances",
                    SR.GetString( "AppearanceBrowser_CellAppearances_Name" ),
                    SR.GetString( "AppearanceBrowser_CellAppearances_Description" ) ) );

            if ( hasCardView )
            {
                this.AddTreeItem( cardCaptionNode, new AppearanceBrowserPageControl.TreeItem(
                    "AppearanceBrowser_ActiveCellAppearance_Name", ovr, "ActiveCellAppearance", "Active Cell" ) );

                this.AddTreeItem( cardCaptionNode, new AppearanceBrowserPageControl.TreeItem(
                    "AppearanceBrowser_AddRowCellAppearance_Name", ovr, "AddRowCellAppearance", "Add Row Cell" ) );
            }

            // Cell, filtered-in, filtered-out, fixed and selected cell entries are added for every
            // grid type; the conditional ones around them appear only for UltraGrid or derived
            // types.
            this.AddTreeItem( cardCaptionNode, new AppearanceBrowserPageControl.TreeItem(
                "AppearanceBrowser_CellAppearance_Name", ovr, "CellAppearance", "Cell" ) );

            if ( hasCardView )
            {
                this.AddTreeItem( cardCaptionNode, new AppearanceBrowserPageControl.TreeItem(
                    "AppearanceBrowser_CellButtonAppearance_Name", ovr, "CellButtonAppearance", "Cell Button" ) );

                this.AddTreeItem( cardCaptionNode, new AppearanceBrowserPageControl.TreeItem(
                    "AppearanceBrowser_EditCellAppearance_Name", ovr, "EditCellAppearance", "Edit Cell" ) );
            }

            this.AddTreeItem( cardCaptionNode, new AppearanceBrowserPageControl.TreeItem(
                "AppearanceBrowser_FilteredInCellAppearance_Name", ovr, "FilteredInCellAppearance", "Filtered In Cell" ) );

            this.AddTreeItem( cardCaptionNode, new AppearanceBrowserPageControl.TreeItem(
                "AppearanceBrowser_FilteredOutCellAppearance_Name", ovr, "FilteredOutCellAppearance", "Filtered Out Cell" ) );

            this.AddTreeItem( cardCaptionNode, new AppearanceBrowserPageControl.TreeItem(
                "AppearanceBrowser_FixedCellAppearance_Name", ovr, "FixedCellAppearance", "Fixed Column Cell" ) );

            this.AddTreeItem( cardCaptionNode, new AppearanceBrowserPageControl.TreeItem(
                "AppearanceBrowser_SelectedCellAppearance_Name", ovr, "SelectedCellAppearance", "Selected Cell" ) );

            if ( hasCardView )
            {
                this.AddTreeItem( cardCaptionNode, new AppearanceBrowserPageControl.TreeItem(
                    "AppearanceBrowser_TemplateAddRowCellAppearance_Name", ovr, "TemplateAddRowCellAppearance", "Template Add Row Cell" ) );
            }

            // Remains null unless the band has real columns, in which case it becomes the parent
            // of one node per non-chaptered column.
            UltraTreeNode columnsAppearanceNode = null;
            // Skipped at layout level (band null) and when Initialize found no columns in band 0.
            if ( !this.hasDummyDataSchema && band != null &&
                 band.Columns.Count > 0 )
            {
                columnsAppearanceNode = this.AddTreeItem( null, new AppearanceBrowserPageControl.TreeItem( "Column Appearances",
                    SR.GetString( "AppearanceBrowser_ColumnAppearances_Name" ),
                    SR.GetString( "AppearanceBrowser_ColumnAppearances_Description" ) ) );

                // boldface these nodes
                columnsAppearanceNode.Nodes.Override.NodeAppearance = this.ultraTree1.Appearances["Bold"];

                ColumnEnumerator colEnumerator = band.Columns.GetEnumerator();
                while ( colEnumerator.MoveNext() == true )
                {
                    UltraGridColumn col = colEnumerator.Current;

                    // Chaptered columns are left out, so they get no column node and no cell,
                    // button, header or mask literal entries.
                    if ( col.IsChaptered == false )
                    {
                        // The column key when it has one, otherwise its index as text, so a
                        // keyless column at index 2 is listed as "2".
                        string columnIndexer = this.GetColumnIndexerLiteral( col );
                        string description = SR.GetString( "AppearanceBrowser_ColumnAppearances_Description2", columnIndexer );
                        // The column node carries only a description built from the indexer and
                        // has no target, so selecting it clears the property grid like any
                        // category.
                        UltraTreeNode colNode = this.AddTreeItem( columnsAppearanceNode, new AppearanceBrowserPageControl.TreeItem( columnIndexer, columnIndexer, description ) );
                        string tmpResourceString;

                        // This text becomes the node key; the visible name comes from a resource
                        // formatted with the column indexer.
                        tmpResourceString = string.Format( "Cells in Column {0}", columnIndexer );
                        this.AddTreeItem( colNode, new AppearanceBrowserPageControl.TreeItem( col, "CellAppearance", tmpResourceString,
                            this.GetColumnTreeItemName( columnIndexer, "AppearanceBrowser_BandColumnCellAppearance_Name" ) ) );
    
                        tmpResourceString = string.Format( "Cell Buttons in Column {0}", columnIndexer );
                        this.AddTreeItem( colNode, new AppearanceBrowserPageControl.TreeItem( col, "CellButtonAppearance", tmpResourceString,
                            this.GetColumnTreeItemName( columnIndexer, "AppearanceBrowser_BandColumnCellButtonAppearance_Name" ) ) );

                        tmpResourceString = string.Format( "Header in Column {0}", columnIndexer );
                        // The header item targets col.Header rather than the column, which is why
                        // the tooltip and header label code look for a ColumnHeader and walk back
                        // to its column.
                        this.AddTreeItem( colNode, new AppearanceBrowserPageControl.TreeItem( col.Header, "Appearance", tmpResourceString,
                            this.GetColumnTreeItemName( columnIndexer, "AppearanceBrowser_BandColumnHeaderAppearance_Name" ) ) );
    
                        tmpResourceString = string.Format( "Mask Literals in Column {0}", columnIndexer );
                        this.AddTreeItem( colNode, new AppearanceBrowserPageControl.TreeItem( col, "MaskLiteralsAppearance", tmpResourceString,
                            this.GetColumnTreeItemName( columnIndexer, "AppearanceBrowser_BandColumnMaskLiteralsAppearance_Name" ) ) );
                    }
                }
            }

            if ( hasCardView )
            {
                UltraTreeNode groupByNode = this.AddTreeItem( null, new AppearanceBrowserPageControl.TreeItem( "Outlook GroupBy Appearances",
                    SR.GetString( "AppearanceBrowser_GroupByAppearances_Name" ),
                    SR.GetString( "AppearanceBrowser_GroupByAppearances_Description" ) ) );

                // GroupByBox entries live on the layout, so they are offered only at layout level.
                if ( band == null )
                {
                    this.AddTreeItem( groupByNode, new AppearanceBrowserPageControl.TreeItem( 
                        "AppearanceBrowser_GroupByBoxAppearance_Name", this.GridToUpdate.DisplayLayout.GroupByBox, "Appearance", "GroupBy Box" ) );

                    this.AddTreeItem( groupByNode, new AppearanceBrowserPageControl.TreeItem(
                        "AppearanceBrowser_GroupByBoxBandLabelAppearance_Name", this.GridToUpdate.DisplayLayout.GroupByBox, "BandLabelAppearance", "GroupBy Box Band Label" ) );

                    this.AddTreeItem( groupByNode, new AppearanceBrowserPageControl.TreeItem(
                        "AppearanceBrowser_GroupByBoxPrompt_Name", this.GridToUpdate.DisplayLayout.GroupByBox, "PromptAppearance", "GroupBy Box Prompt" ) );
                }

                this.AddTreeItem( groupByNode, new AppearanceBrowserPageControl.TreeItem(
                    "AppearanceBrowser_GroupByColumnAppearance_Name", ovr, "GroupByColumnAppearance", "GroupBy Column" ) );

                this.AddTreeItem( groupByNode, new AppearanceBrowserPageControl.TreeItem(
                    "AppearanceBrowser_GroupByColumnHeaderAppearance_Name", ovr, "GroupByColumnHeaderAppearance", "GroupBy Column Header" ) );

                this.AddTreeItem( groupByNode, new AppearanceBrowserPageControl.TreeItem(
                    "AppearanceBrowser_GroupByRowAppearance_Name", ovr, "GroupByRowAppearance", "GroupBy Row" ) );
            }

            UltraTreeNode headerAppsNode = this.AddTreeItem( null, new AppearanceBrowserPageControl.TreeItem( "Header Appearances",
                SR.GetString( "AppearanceBrowser_HeaderAppearances_Name" ),
                SR.GetString( "AppearanceBrowser_HeaderAppearances_Description" ) ) );

            // Band headers exist only per band, so this entry appears only when a band is
            // selected.
            if ( band != null )
            {
                this.AddTreeItem( headerAppsNode, new AppearanceBrowserPageControl.TreeItem( 
                    "AppearanceBrowser_BandHeaderAppearance_Name", band.Header, "Appearance", "Band Header" ) );
            }

            // The override's HeaderAppearance applies to both band and column headers, as the
            // fallback key text states.
            this.AddTreeItem( headerAppsNode, new AppearanceBrowserPageControl.TreeItem( 
                "AppearanceBrowser_DefaultHeaderAppearance_Name", ovr, "HeaderAppearance", "Default Band and Column Header" ) );

            this.AddTreeItem( headerAppsNode, new AppearanceBrowserPageControl.TreeItem(
                "AppearanceBrowser_FixedHeaderAppearance_Name", ovr, "FixedHeaderAppearance", "Fixed Column Header" ) );

            UltraTreeNode rowAppsNode = this.AddTreeItem( null, new AppearanceBrowserPageControl.TreeItem( "Row Appearances",
                SR.GetString( "AppearanceBrowser_RowAppearances_Name" ),
                SR.GetString( "AppearanceBrowser_RowAppearances_Description" ) ) );

            if ( hasCardView )
            {
                this.AddTreeItem( rowAppsNode, new AppearanceBrowserPageControl.TreeItem(
                    "AppearanceBrowser_ActiveRowAppearance_Name", ovr, "ActiveRowAppearance", "Active Row" ) );
                this.AddTreeItem( rowAppsNode, new AppearanceBrowserPageControl.TreeItem(
                    "AppearanceBrowser_AddRowAppearance_Name", ovr, "AddRowAppearance", "Add Row" ) );
            }

            this.AddTreeItem( rowAppsNode, new AppearanceBrowserPageControl.TreeItem(
                "AppearanceBrowser_FilteredInRowAppearance_Name", ovr, "FilteredInRowAppearance", "Filtered In Row" ) );

            this.AddTreeItem( rowAppsNode, new AppearanceBrowserPageControl.TreeItem(
                "AppearanceBrowser_FilteredOutRowAppearance_Name", ovr, "FilteredOutRowAppearance", "Filtered Out Row" ) );

            this.AddTreeItem( rowAppsNode, new AppearanceBrowserPageControl.TreeItem(
                "AppearanceBrowser_RowAppearance_Name", ovr, "RowAppearance", "Row" ) );

            this.AddTreeItem( rowAppsNode, new AppearanceBrowserPageControl.TreeItem(
                "AppearanceBrowser_RowAlternateAppearance_Name", ovr, "RowAlternateAppearance", "Row Alternate" ) );

            this.AddTreeItem( rowAppsNode, new AppearanceBrowserPageControl.TreeItem(
                "AppearanceBrowser_RowPreviewAppearance_Name", ovr, "RowPreviewAppearance", "Row Preview" ) );

            this.AddTreeItem( rowAppsNode, new AppearanceBrowserPageControl.TreeItem(
                "AppearanceBrowser_RowSelectorAppearance_Name", ovr, "RowSelectorAppearance", "Row Selector" ) );

            this.AddTreeItem( rowAppsNode, new AppearanceBrowserPageControl.TreeItem(
                "AppearanceBrowser_SelectedRowAppearance_Name", ovr, "SelectedRowAppearance", "Selected Row" ) );

            if ( hasCardView )
            {
                this.AddTreeItem( rowAppsNode, new AppearanceBrowserPageControl.TreeItem(
                    "AppearanceBrowser_TemplateAddRowAppearance_Name", ovr, "TemplateAddRowAppearance", "Template Add Row" ) );
            }

            // band-specific settings are not allowed to be set when we're showing the overrides
            //
            if ( band == null )
            {
                UltraTreeNode scrollbarLookNode = this.AddTreeItem( null, new AppearanceBrowserPageControl.TreeItem( "Scrollbar Appearances",
                    SR.GetString( "AppearanceBrowser_ScrollbarAppearances_Name" ),
                    SR.GetString( "AppearanceBrowser_ScrollbarAppearances_Description" ) ) );

                // Fetched once and shared by the four scroll bar entries, all of which belong to
                // the layout rather than to a band.
                ScrollBarLook scrollbarLook = this.GridToUpdate.DisplayLayout.ScrollBarLook;

                this.AddTreeItem( scrollbarLookNode, new AppearanceBrowserPageControl.TreeItem( 
                    "AppearanceBrowser_ScrollbarAppearance_Name", scrollbarLook, "Appearance", "Scrollbar" ) );

                this.AddTreeItem( scrollbarLookNode, new AppearanceBrowserPageControl.TreeItem(
                    "AppearanceBrowser_ScrollbarButtonAppearance_Name", scrollbarLook, "ButtonAppearance", "Scrollbar Button" ) );

                this.AddTreeItem( scrollbarLookNode, new AppearanceBrowserPageControl.TreeItem(
                    "AppearanceBrowser_ScrollbarThumbAppearance_Name", scrollbarLook, "ThumbAppearance", "Scrollbar Thumb" ) );

                this.AddTreeItem( scrollbarLookNode, new AppearanceBrowserPageControl.TreeItem(
                    "AppearanceBrowser_ScrollbarTrackAppearance_Name", scrollbarLook, "TrackAppearance", "Scrollbar Track" ) );
            }

            // splitterbar-specific settings are not allowed to be set when we're showing the overrides or
            // when we 'don't have card view'
            //
            if ( hasCardView && band == null )
            {
                UltraTreeNode splitterbarNode = this.AddTreeItem( null, new AppearanceBrowserPageControl.TreeItem( "Splitter Bar Appearances",
                    SR.GetString( "AppearanceBrowser_SplitterbarAppearances_Name" ),
                    SR.GetString( "AppearanceBrowser_SplitterbarAppearances_Description" ) ) );

                // Splitter bar appearances are properties of the layout itself, so the layout
                // object is the target here.
                this.AddTreeItem( splitterbarNode, new AppearanceBrowserPageControl.TreeItem( 
                        "AppearanceBrowser_SplitterbarHorizontalAppearance_Name", this.GridToUpdate.DisplayLayout, "SplitterBarHorizontalAppearance", "Horizontal Splitter" ) );

                this.AddTreeItem( splitterbarNode, new AppearanceBrowserPageControl.TreeItem(
                    "AppearanceBrowser_SplitterbarVerticalAppearance_Name", this.GridToUpdate.DisplayLayout, "SplitterBarVerticalAppearance", "Vertical Splitter" ) );
            }

            if ( hasCardView )
            {
                UltraTreeNode captionsNode = this.AddTreeItem( null, new AppearanceBrowserPageControl.TreeItem( "Summary Appearances",
                    SR.GetString( "AppearanceBrowser_SummaryAppearances_Name" ),
                    SR.GetString( "AppearanceBrowser_SummaryAppearances_Description" ) ) );

                this.AddTreeItem( captionsNode, new AppearanceBrowserPageControl.TreeItem( 
                    "AppearanceBrowser_SummaryFooterAppearance_Name", ovr, "SummaryFooterAppearance", "Summary Footer" ) );

                this.AddTreeItem( captionsNode, new AppearanceBrowserPageControl.TreeItem( 
                    "AppearanceBrowser_SummaryFooterCaptionAppearance_Name", ovr, "SummaryFooterCaptionAppearance", "Summary Footer Caption" ) );

                this.AddTreeItem( captionsNode, new AppearanceBrowserPageControl.TreeItem( 
                    "AppearanceBrowser_SummaryValueAppearance_Name", ovr, "SummaryValueAppearance", "Summary Value" ) );
            }
        }
        #endregion //AddOverrideAppearances

        #region AddTreeItem
        /// <summary>
        /// Adds the item under parentNode, or at the root when parentNode is null, using
        /// TreeNodeKey as the node key and ToString as the text, and stores the item in Tag so
        /// selection, description and tooltip code can read it back.
        /// </summary>
        private UltraTreeNode AddTreeItem( UltraTreeNode parentNode, TreeItem item )
        {
            UltraTreeNode newNode;
            if ( parentNode != null )
                newNode = parentNode.Nodes.Add( item.TreeNodeKey, item.ToString() );
            else
                newNode = this.ultraTree1.Nodes.Add( item.TreeNodeKey, item.ToString() );

            // Every handler that reacts to a node reads this Tag; nodes without a TreeItem show
            // nothing.
            newNode.Tag = item;

            return newNode;
        }
        #endregion //AddTreeItem

        #region ApplySettingsFromRegistry
        /// <summary>
        /// Called from the Load handler; stored positions override the designer defaults, and the
        /// current SplitPosition is passed as the default so a missing value leaves the splitter
        /// where it is.
        /// </summary>
        private void ApplySettingsFromRegistry()
        {
            RegistryKey reg = null;
            try
            {
                // read the saved splitter positions from the registry
                //
                reg = Registry.CurrentUser.CreateSubKey( AppearanceBrowserPageControl.APPEARANCEBROWSER_REG_KEY );
                // CreateSubKey opens the key or creates it when absent, so reading works even on
                // first use.
                if ( reg != null )
                {
                    int splitPos;

                    // VertSplitter
                    splitPos = Convert.ToInt32( reg.GetValue( "SplitterVertPosition", this.splitterVert.SplitPosition ) );
                    // Convert.ToInt32 handles the value read back from the registry, which is the
                    // stored integer or the fallback position.
                    this.splitterVert.SplitPosition = splitPos;
                    
                    // PreviewGrid Splitter
                    splitPos = Convert.ToInt32( reg.GetValue( "SplitterPreviewPosition", this.splitterPreview.SplitPosition ) );
                    this.splitterPreview.SplitPosition =splitPos;
                }
            }
            finally
            {
                // Closing in finally releases the key even when reading or converting a value
                // throws.
                if ( reg != null )
                {
                    reg.Close( );
                }
            }


        }
        #endregion //ApplySettingsFromRegistry

        #region GetBandIndexerLiteral
        /// <summary>
        /// Gives the text used to address a band in code: its key, or its index when the key is
        /// null or empty, for example "1" for a keyless band at index 1.
        /// </summary>
        private string GetBandIndexerLiteral( UltraGridBand band )
        {
            string tmpBandKey = band.Key;
            if ( tmpBandKey == null || tmpBandKey.Length < 1 )
                return band.Index.ToString();

            return tmpBandKey;
        }
        #endregion //GetBandIndexerLiteral

		#region GetColumnIndexerLiteral
        /// <summary>
        /// Same rule as for bands: key if present, otherwise the index as text.
        /// </summary>
        private string GetColumnIndexerLiteral( UltraGridColumn column )
        {
            string tmpColKey = column.Key;
            if (null == tmpColKey || tmpColKey.Length < 1)
                return column.Index.ToString();

            return tmpColKey;
        }
		#endregion // GetColumnIndexerLiteral

		#region GetColumnTreeItemName
        /// <summary>
        /// Formats the localized entry name with the column indexer so each column's child nodes
        /// mention it.
        /// </summary>
        private string GetColumnTreeItemName(string columnName, string resourceKey)
        {
            return SR.GetString(resourceKey, columnName);
        }
		#endregion // GetColumnTreeItemName

		#region LoadComboBox
        /// <summary>
        /// Rebuilds the combo items: the first item has band index -1 and stands for the
        /// layout-level settings, followed by one item per band with its index.
        /// </summary>
        private void LoadComboBox( )
        {
            this.coAppearanceSet.Items.Clear();
            // Always at position 0, so RefreshPreviewGrid's fallback to index 0 selects the layout
            // level.
            this.coAppearanceSet.Items.Add( new AppearanceSet( -1, SR.GetString( "AppearanceBrowserControlItem" ) ) );

            for ( int i = 0; i < this.GridToUpdate.DisplayLayout.Bands.Count; i++ )
            {
                UltraGridBand curBand = this.GridToUpdate.DisplayLayout.Bands[i];
                string bandDescription;

                // Picks between the band text with key and the plain band text; the resource is
                // formatted with the band index and, in the first case, the band key.
                if ( i > 0 || curBand.Key != null || curBand.Key != "Band 0")
                    bandDescription = SR.GetString("AppearanceBrowserBandItemWithKey", i.ToString(), curBand.Key);
                else
                    bandDescription = SR.GetString("AppearanceBrowserBandItem", i.ToString());

                // The stored index later selects DisplayLayout.Bands[i], so it must stay aligned
                // with the band collection order.
                this.coAppearanceSet.Items.Add( new AppearanceSet( i, bandDescription ) );

                // only the UltraGrid lists every band
                //
                if ( this.typeOfGridBeingDesigned != typeof( UltraGrid ) )
                    return;
            }
		}
		#endregion // LoadComboBox

        #region OnThemeChanged
        /// <summary>
        /// Re-applies the theme-dependent colour that the constructor first set.
        /// </summary>
        private void OnThemeChanged( object sender, EventArgs e )
        {
            this.lblAppearanceDescription.BackColor = Office2003Colors.OutlookNavPaneGroupHeaderGradientLight;
        }
        #endregion //OnThemeChanged

        #region ResetSelection
        /// <summary>
        /// Index -1 leaves SelectedItem null, so the value-changed handler clears the tree and
        /// header and returns without rebuilding.
        /// </summary>
        internal void ResetSelection()
        {
            this.coAppearanceSet.SelectedIndex = -1;
        }
        #endregion //ResetSelection

        #region SaveSettingsToRegistry
        /// <summary>
        /// Writes both splitter positions as integers under the same key ApplySettingsFromRegistry
        /// reads, so the layout survives between designer sessions.
        /// </summary>
        internal void SaveSettingsToRegistry()
        {
            RegistryKey reg = null;
            try
            {
                reg = Registry.CurrentUser.CreateSubKey( AppearanceBrowserPageControl.APPEARANCEBROWSER_REG_KEY );
                if ( reg != null )
                {
                    // VertSplitter
                    reg.SetValue( "SplitterVertPosition", this.splitterVert.SplitPosition );
                    
                    // PreviewGrid Splitter
                    reg.SetValue( "SplitterPreviewPosition", this.splitterPreview.SplitPosition );
                }
            }
            finally
            {
                // Closing in finally releases the key even if a write throws.
                if ( reg != null )
                {
                    reg.Close( );
                }
            }
        }
        #endregion //SaveSettingsToRegistry

        #region SetTooltipTextForNode
        /// <summary>
        /// Builds the code path to the hovered node's appearance property and shows it as the tree
        /// tooltip. For a band keyed "Orders" and a cell appearance on the override the result is
        /// "grid.DisplayLayout.Bands("Orders").Override.CellAppearance"; for a column header in a
        /// keyless band 0 it is "grid.DisplayLayout.Bands(0).Columns("Name").Header.Appearance".
        /// </summary>
        private void SetTooltipTextForNode( UltraTreeNode node )
        {
            if ( node == null )
                return;

            TreeItem item = node.Tag as TreeItem;
            // Category and column name nodes have no target, so they get no new tooltip.
            if ( item == null || item.Target == null )
                return;

            if ( this.coAppearanceSet.SelectedItem == null )
                return;

            // we need to store information about the selected item from the
            // coAppearanceSet.
            //
            AppearanceSet appSet = this.coAppearanceSet.SelectedItem.DataValue as AppearanceSet;

            StringBuilder sb = new StringBuilder();
            sb.Append( this.ControlPrefix );
            sb.Append( ".DisplayLayout" );

            // -1 means the main layout is selected in the combobox. This isn't a
            // bug.
            //
            if ( appSet.BandIndex >= 0 )
            {
                sb.Append( ".Bands(" );

                UltraGridBand band = null;
                // Guards against an index beyond the current band count; the index is then written
                // as a number.
                if ( this.GridToUpdate.DisplayLayout.Bands.Count > appSet.BandIndex )
                    band = this.GridToUpdate.DisplayLayout.Bands[appSet.BandIndex];
                // Keys are written quoted and indexes bare, matching how each would be passed to
                // the indexer.
                if ( band != null && band.Key != null && band.Key.Length > 0 )
                {
                    sb.Append( "\"" );
                    sb.Append( band.Key );
                    sb.Append( "\"" );
                }
                else
                    sb.Append( appSet.BandIndex );

                sb.Append( ")" );
            }

            // A column header target is resolved to its column so the Columns(...) segment is
            // still written before ".Header".
            ColumnHeader columnHeader = item.Target as ColumnHeader;
            UltraGridColumn gridColumn;
            if ( columnHeader != null )
                gridColumn = columnHeader.Column;
            else
                gridColumn = item.Target as UltraGridColumn;

            if ( gridColumn != null )
            {
                sb.Append( ".Columns(" );
                if ( gridColumn.Key != null && gridColumn.Key.Length > 0 )
                {
                    sb.Append( "\"" );
                    sb.Append( gridColumn.Key );
                    sb.Append( "\"" );
                }
                else
                    sb.Append( gridColumn.Index.ToString() );

                sb.Append( ")" );
            }

            // Add reference to the host object if needed
            //
            if ( columnHeader != null )
                sb.Append( ".Header" );
            else if ( item.Target is UltraGridOverride )
                sb.Append( ".Override" );
            else if ( item.Target is BandHeader )
                sb.Append( ".Header" );
            else if ( item.Target is AddNewBox )
                sb.Append( ".AddNewBox" );
            else if ( item.Target is GroupByBox )
                sb.Append( ".GroupByBox" );
            else if ( item.Target is ScrollBarLook )
                sb.Append( ".ScrollBarLook" );

            // Ends with the property that the node edits, for example ".CellAppearance".
            sb.Append( "." );
            sb.Append( item.PropertyName );

            this.SetTooltipTextForProperty( this.ultraTree1, sb.ToString() );
        }
        #endregion //SetTooltipTextForNode

        #region SetTooltipTextForProperty
        /// <summary>
        /// Formats the localized tooltip resource with the property path and assigns it to the
        /// given control.
        /// </summary>
        private void SetTooltipTextForProperty( Control target, string propertyName )
        {
            string format = "AppearanceBrowser_PropertyNameTooltip";
            string tooltipText = SR.GetString( format, propertyName );

            this.toolTip1.SetToolTip( target, tooltipText );
        }
		#endregion // SetTooltipTextForProperty

        #region propertyGrid_PropertyValueChanged
        private void propertyGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Every committed property grid edit marks the page dirty; nothing is raised when no
            // handler is attached.
            if (this.DirtyStateChanged != null)
                this.DirtyStateChanged(this, EventArgs.Empty);
        }
        #endregion //propertyGrid_PropertyValueChanged

        #region DirtyStateChanged
        /// <summary>
        /// Raised on property grid edits and on a real change of the Support Themes setting, so the
        /// owner can mark its changes as unsaved.
        /// </summary>
        public event EventHandler DirtyStateChanged;
        #endregion //DirtyStateChanged

        #region coAppearanceSet_ValueChanged
        /// <summary>
        /// Rebuilds the tree from scratch whenever the combo value changes, then selects the first
        /// node so the property grid and labels match the new tree.
        /// </summary>
        private void coAppearanceSet_ValueChanged(object sender, EventArgs e)
        {
			// Cleared first so a stale header does not stay when the new selection leaves the
			// property grid empty.
			this.lblAppearancePropGridHeader.Text = string.Empty;
            this.ultraTree1.Nodes.Clear();

            if ( this.coAppearanceSet.SelectedItem == null )
                return;

            AppearanceSet set = this.coAppearanceSet.SelectedItem.DataValue as AppearanceSet;
            if ( set != null )
            {
                // Layout-level item: adds layout-only entries before the override categories.
                if ( set.BandIndex < 0 )
                {
                    if ( this.IsUltraGridOrDerived  )
                    {
                        UltraTreeNode addboxNode = this.AddTreeItem( null, new AppearanceBrowserPageControl.TreeItem( "Add New Box Appearances",
                            SR.GetString( "AppearanceBrowser_AddNewBoxAppearances_Name" ),
                            SR.GetString( "AppearanceBrowser_AddNewBoxAppearances_Description" ) ) );
                        this.AddTreeItem( addboxNode, new AppearanceBrowserPageControl.TreeItem( 
                            "AppearanceBrowser_AddNewBoxAppearance_Name", this.GridToUpdate.DisplayLayout.AddNewBox, "Appearance", "Add New Box" ) );

                        this.AddTreeItem( addboxNode, new AppearanceBrowserPageControl.TreeItem(
                            "AppearanceBrowser_AddNewBoxButtonAppearance_Name", this.GridToUpdate.DisplayLayout.AddNewBox, "ButtonAppearance", "Add New Box Button" ) );
                    }

                    UltraTreeNode appNode = this.AddTreeItem( null, new AppearanceBrowserPageControl.TreeItem( 
                        "AppearanceBrowser_Appearance_Name", this.GridToUpdate.DisplayLayout, "Appearance", "Appearance (default)" ) );
                    // Root nodes are bold through the level 0 override; this node is a property
                    // rather than a category, so its own override turns bold off.
                    appNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.False;


                    UltraTreeNode captionNode = this.AddTreeItem( null, new AppearanceBrowserPageControl.TreeItem(
                        "AppearanceBrowser_CaptionAppearance_Name", this.GridToUpdate.DisplayLayout, "CaptionAppearance", "Caption" ) );
                    captionNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.False;

                    // band index == none, so we're dealing with the override
                    //
                    this.AddOverrideAppearances( this.GridToUpdate.DisplayLayout.Override, null );
                }
                else
                {
                    // Relies on the combo having been loaded from the same band collection, so the
                    // stored index is in range.
                    UltraGridBand band = this.GridToUpdate.DisplayLayout.Bands[set.BandIndex];
                    this.AddOverrideAppearances( band.Override, band );
                }

                // automatically select the first tree item everytime
                //
                this.ultraTree1.Nodes[0].Selected = true;
            }
        }
        #endregion //coAppearanceSet_ValueChanged

		#region AppearanceBrowserPageControl_Load

        /// <summary>
        /// Wired to Load, which base.OnLoad raises, so splitter positions are restored before the
        /// combo is loaded.
        /// </summary>
        private void AppearanceBrowserPageControl_Load(object sender, EventArgs e)
        {
            this.ApplySettingsFromRegistry();
        }

		#endregion // AppearanceBrowserPageControl_Load

		#region cbSupportThemes_CheckedChanged

        private void cbSupportThemes_CheckedChanged(object sender, EventArgs e)
        {
            // Comparing first means the programmatic set in Initialize neither writes to the grid
            // nor marks the page dirty.
            if ( this.GridToUpdate.SupportThemes != this.cbSupportThemes.Checked )
            {
                // This could be serialized via the CodeGen via SupportThemesChanged event,
                // but since the grid is a live object in the designer with runtime object
                // notation, SupportThemesChanged will fire and our code-hooks in the
                // SupportThemes property will be fired, but won't be serialized.
                //
                this.GridToUpdate.SupportThemes = this.cbSupportThemes.Checked;
                // Raised by hand because, as noted above, the themes change would not otherwise be
                // recorded.
                if ( this.DirtyStateChanged != null )
                    this.DirtyStateChanged( this, EventArgs.Empty );
            }
        }

		#endregion // cbSupportThemes_CheckedChanged

        #region ultraTree1_AfterSelect
        /// <summary>
        /// Shows the selected node's name and description, chooses the header label text, and loads
        /// the node's appearance object into the property grid; for category nodes, multiple
        /// selection or no selection it clears and hides the property grid.
        /// </summary>
        private void ultraTree1_AfterSelect(object sender, Infragistics.Win.UltraWinTree.SelectEventArgs e)
        {
            // clear the label and the property grid
            //
			this.lblAppearanceDescription.Text = string.Empty;
            this.lblSelectedTreeItemName.Text = string.Empty;

            // Only a single selection is shown; any other count falls through to the clearing code
            // at the end.
            if (e.NewSelections.Count == 1)
            {
                TreeItem selItem = e.NewSelections[0].Tag as TreeItem;

                
                if ( selItem != null )
                {
                    this.lblSelectedTreeItemName.Text = selItem.ToString();
                    AppearanceSet set = this.coAppearanceSet.SelectedItem.DataValue as AppearanceSet;

					// Band items get a header that names the band, unless the node belongs to a
					// column, whose own name already identifies it.
					if ( set.BandIndex >= 0 )
					{
						// Column header items point at the header, so they are resolved to their
						// column just like the tooltip code does.
						ColumnHeader colHeader = selItem.Target as ColumnHeader;
						UltraGridColumn column;
						if ( colHeader != null )
							column = colHeader.Column;
						else
							column = selItem.Target as UltraGridColumn;

						if ( column != null )
						{
							lblAppearancePropGridHeader.Text = SR.GetString("AppearanceBrowserSelectedProperties", selItem.ToString() );
						}
						else
						{
							// Same index that built the tree, so it addresses the band whose
							// override is shown.
							UltraGridBand band = this.GridToUpdate.DisplayLayout.Bands[set.BandIndex];

							// Better to show the key here since that is what the code will use.
							//
							if ( band.Key != null && band.Key.Length >0 )
							{
								// Uses the keyed resource when the band has a key, formatting it
								// with the item name, the band index and the key.
								lblAppearancePropGridHeader.Text = SR.GetString("AppearanceBrowserSelectedPropertiesForBandWithKey", 
									selItem.ToString(), set.BandIndex,band.Key);
							}
							else
								lblAppearancePropGridHeader.Text = SR.GetString("AppearanceBrowserSelectedPropertiesForBand", selItem.ToString(), set.BandIndex);
						}
					}
					else
						lblAppearancePropGridHeader.Text = SR.GetString("AppearanceBrowserSelectedProperties", selItem.ToString() );

                    // Uses the item's own description or, failing that, the property's Description
                    // attribute.
                    this.lblAppearanceDescription.Text = selItem.Description;

                    // Leaf items carry a target; category and column name nodes do not, and fall
                    // through to hide the property grid.
                    if ( selItem.Target != null )
                    {
                        // now bind up the selected tree item with the property grid tool
                        // if it exists
                        //
                        System.Reflection.PropertyInfo info = selItem.Target.GetType().GetProperty( selItem.PropertyName );
                        // Reads the property value by reflection, for example ovr.CellAppearance,
                        // so the property grid edits the Appearance object itself rather than the
                        // host.
                        object target = info.GetValue( selItem.Target, null );
                        this.propertyGrid.SelectedObject = target;
                        this.propertyGrid.Visible = true;

						// Returns early so the clearing steps below do not undo the binding just
						// made.
						return;
                    }
                }
            }

			// Reached for category nodes and for selections that are not a single TreeItem node.
			this.lblAppearancePropGridHeader.Text = string.Empty;
			this.propertyGrid.SelectedObject = null;
			this.propertyGrid.Visible = false;
        }
        #endregion //ultraTree1_AfterSelect
        
        #region ultraTree1_MouseEnterElement
        private void ultraTree1_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            // set the tooltip
            //
            TreeNodeUIElement nodeUIElement = e.Element as TreeNodeUIElement;
            // Only node elements update the tooltip; other tree elements leave it as it was.
            if ( nodeUIElement != null )
                this.SetTooltipTextForNode( nodeUIElement.Node );
        }

        #endregion //ultraTree1_MouseEnterElement

        #region ultraTree1_MouseLeaveElement
        private void ultraTree1_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            TreeNodeUIElement nodeUIElement = e.Element as TreeNodeUIElement;
            // Clears the tree tooltip when the pointer leaves a node so a stale path is not shown
            // over empty space.
            if ( nodeUIElement != null )
                this.toolTip1.SetToolTip( this.ultraTree1, string.Empty ); 
        }
        #endregion //ultraTree1_MouseLeaveElement

		#region AppearanceSet
        /// <summary>
        /// Combo item value pairing a band index with display text; -1 stands for the layout level
        /// and 0 or more is an index into DisplayLayout.Bands.
        /// </summary>
        private class AppearanceSet
        {
            private int bandIndex;
            private string description;

            internal AppearanceSet( int bandIndex, string description )
            {
                this.bandIndex = bandIndex;
                this.description = description;
            }
            
            internal int BandIndex
            {
                get{ return this.bandIndex; }
            }

            public override string ToString()
            {
                return this.description;
            }
        }
		#endregion // AppearanceSet

        #region TreeItem
        /// <summary>
        /// Payload stored in each tree node's Tag: the object hosting an appearance, the name of
        /// that appearance property, the node key and the visible name, plus an optional
        /// description. Category nodes use the three-string constructor and leave target and
        /// property name null.
        /// </summary>
        private class TreeItem
        {
            private object target;
            private string propertyName;
            private string treeNodeKey;
            private string treeNodeName;
            private string description;

            /// <summary>
            /// Category constructor: chains to the four-argument constructor with no target or
            /// property, then keeps the given description.
            /// </summary>
            internal TreeItem( string treeNodeKey, string treeNodeName, string description ) 
                : this( target: null, propertyName: null, treeNodeKey: treeNodeKey, treeNodeName: treeNodeName )
            {
                this.description = description;
            }

            /// <summary>
            /// Leaf constructor: looks up the visible name from resourceName and falls back to the
            /// key when the resource gives null or empty text, for example "Cell" for
            /// "AppearanceBrowser_CellAppearance_Name".
            /// </summary>
            internal TreeItem( string resourceName, object target, string propertyName, string treeNodeKey )
            {
                this.target = target;
                this.propertyName = propertyName;
                this.treeNodeKey = treeNodeKey;
                this.treeNodeName = SR.GetString( resourceName );
                if ( this.treeNodeName == null || this.treeNodeName.Length < 1 )
                    this.treeNodeName = this.treeNodeKey;
            }

            /// <summary>
            /// Used for column entries, whose names are already formatted with the column indexer,
            /// so no resource lookup is made.
            /// </summary>
            internal TreeItem( object target, string propertyName, string treeNodeKey, string treeNodeName )
            {
                this.target = target;
                this.propertyName = propertyName;
                this.treeNodeName = treeNodeName;
                this.treeNodeKey = treeNodeKey;
            }

            internal object Target
            {
                get{ return this.target; }
            }

            internal string PropertyName
            {
                get{ return this.propertyName; }
            }

            internal string TreeNodeKey
            {
                get{ return this.treeNodeKey; }
            }

            /// <summary>
            /// Gives the stored description first; otherwise the Description attribute of the named
            /// property on the target, found through TypeDescriptor.
            /// </summary>
            internal string Description
            {
                get
                {
                    if ( this.description != null && this.description.Length > 0 )
                        return this.description;

                    // Without both a target and a property name there is nothing to look up, so
                    // the text is empty.
                    if ( this.target == null || this.propertyName == null || this.propertyName.Length < 1 )
                        return string.Empty;

                    PropertyDescriptorCollection col = TypeDescriptor.GetProperties( this.target );
                    try
                    {
                        // When no descriptor matches the name, reading Description throws and the
                        // catch below returns empty text.
                        PropertyDescriptor matchingDesc = col[this.propertyName];
                        return matchingDesc.Description;
                    }
                    catch
                    {
                        return string.Empty;
                    }
                }
            }

            /// <summary>
            /// Supplies both the node text and the name shown in the labels above the property
            /// grid.
            /// </summary>
            public override string ToString()
            {
                return this.treeNodeName;
            }
        }
        #endregion //TreeItem

		#region Member Variables
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraWinGrid.UltraGrid previewGrid;
		/// <summary>
		/// Public, so code outside this control can reach the tree directly.
		/// </summary>
		public Infragistics.Win.UltraWinTree.UltraTree ultraTree1;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Splitter splitterPreview;
		private System.Windows.Forms.Panel pnlPreview;
		private System.Windows.Forms.Splitter splitterVert;
		private System.Windows.Forms.Panel pnlPropertyGrid;
		private System.Windows.Forms.Panel pnlTree;
		private Infragistics.Shared.UltraPropPagePropertyGrid propertyGrid;
		/// <summary>
		/// Grid the page works on when no preview is shown, and the source for the preview grid
		/// when one is.
		/// </summary>
		private UltraGridBase gridTarget;
		/// <summary>
		/// Set only by InitializePropertyPrid; when non-null its Name becomes the tooltip prefix.
		/// </summary>
		private UltraGridBase gridBeingDesigned;
		private Type typeOfGridBeingDesigned;
		private bool showPreviewGrid;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor cbSupportThemes;
		private System.Windows.Forms.Panel pnlDescription;
		private Infragistics.Win.UltraLabelEx lblAppearanceDescription;
		private Infragistics.Win.UltraLabelEx lblAppearancePropGridHeader;
		private System.Windows.Forms.ToolTip toolTip1;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor coAppearanceSet;
		private Infragistics.Win.UltraLabelEx lblSelectedTreeItemName;
        /// <summary>
        /// True when band 0 of the target had no columns at Initialize time; suppresses the column
        /// category in the tree.
        /// </summary>
        private bool hasDummyDataSchema = false;
		#endregion // Member Variables

	}
}
