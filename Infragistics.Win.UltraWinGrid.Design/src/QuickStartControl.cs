/*
 * Runs a six-step wizard that edits a private working grid (GridWork) and writes the result to the
 * grid being designed only on Finish, or on a Yes when the form closes. The steps are the tabMain
 * pages in order: Data, Look, Feature Picker, Appearance Browser, Bands and Columns, Finish. Next
 * commits the current step into GridWork, snapshots GridWork under that step's tab index, then
 * selects the next tab; Previous restores the snapshot of the step before and selects the prior
 * tab. Each tab change sets up the entered page from GridWork and refreshes the step labels and
 * nav buttons. Two dirty states are kept: isDirty for the whole session decides whether anything
 * is written back, and one isStepDirty bit per tab decides whether a page's preview is committed
 * and whether Previous warns.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinDataSource.Design;

namespace Infragistics.Win.UltraWinGrid.Design
{
    #region QuickStartControl
    /// <summary>
    /// Exposes Initialize, OnFormClosing and SaveSettingsToRegistry as internal entry points for
    /// its host. It calls back into the UltraGridDesignerDialog it is given for preferences, the
    /// Previous-step warning setting, preset loading and tab fade effects.
    /// </summary>
    internal class QuickStartControl : System.Windows.Forms.UserControl
    {
        #region Designer Vars

        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraLabel lblQuickStartStep1_3;
        private Infragistics.Win.UltraLabelEx lblQuickStartStep1_2;
        private System.Windows.Forms.Panel pnlQuickStartNavButtons;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabMain;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage4;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl21;
        private System.Windows.Forms.Label label23;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor coDataDesignOptions;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabQuickStartDataStructure;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage5;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl24;
        private System.Windows.Forms.Panel pnlQuickStartEditDataStructure;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl25;
        private System.Windows.Forms.Label label14;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl26;
        private Infragistics.Win.Misc.UltraLabel lblNoDataStructureDefined;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl27;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl22;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl23;
        private Infragistics.Win.UltraWinTree.UltraTree treeDataSourceStructurePreview;
        private Infragistics.Shared.UltraPropPagePropertyGrid pgSelectDataSource;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        private Infragistics.Win.UltraLabelEx lblSelectDataSource;
        private Infragistics.Win.UltraLabelEx lblPreviewDataSource;
        private System.Windows.Forms.Panel pnlPresetLeft;
        private System.Windows.Forms.PictureBox pictureBox19;
        private System.Windows.Forms.Panel panel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel pnlPresetPreview;
        private Infragistics.Win.UltraWinGrid.UltraGrid gridPresetPreview;
        private Infragistics.Win.Misc.UltraButton cmdFinish;
        private Infragistics.Win.Misc.UltraButton cmdNext;
        private Infragistics.Win.Misc.UltraButton cmdPrevious;
        private System.Windows.Forms.ImageList imageListPresets;
        private System.Windows.Forms.PictureBox pictureBox5;
        private Infragistics.Win.Misc.UltraButton cmdInitializeStructureFromDataSource;
        private Infragistics.Win.UltraLabelEx lblTitle;
        private Infragistics.Win.Misc.UltraButton cmdPreferences;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private System.Windows.Forms.ImageList imageListPresets2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private Infragistics.Win.UltraLabelEx ultraLabelEx1;
        private System.Windows.Forms.PictureBox pictureBox6;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.Panel panel4;
        private AppearanceBrowserPageControl appearanceBrowserPageControl1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.PictureBox pictureBox10;
        private Infragistics.Win.Misc.UltraLabel ultraLabel14;
        private System.Windows.Forms.Panel panel6;
        private BandsAndColumnsPageControl bandsAndColumnsPageControl1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.PictureBox pictureBox11;
        private Infragistics.Win.Misc.UltraLabel ultraLabel15;
        private System.Windows.Forms.Panel panel8;
        private Infragistics.Win.UltraLabelEx lblQuickStartStep3_2;
        private Infragistics.Win.UltraLabelEx lblQuickStartStep5_2;
        private Infragistics.Win.UltraLabelEx lblQuickStartStep2_2;
        private Infragistics.Win.UltraLabelEx lblQuickStartStep4_2;
        private Infragistics.Win.UltraLabelEx lblQuickStartStep6_2;
        private Infragistics.Win.Misc.UltraLabel lblQuickStartStep3_3;
        private Infragistics.Win.Misc.UltraLabel lblQuickStartStep5_3;
        private Infragistics.Win.Misc.UltraLabel lblQuickStartStep2_3;
        private Infragistics.Win.Misc.UltraLabel lblQuickStartStep4_3;
        private Infragistics.Win.Misc.UltraLabel lblQuickStartStep6_3;
        private FeaturePickerPageControl featurePickerPageControl1;
        private Infragistics.Win.Misc.UltraLabel lblQuickStartStep1_1;
        private Infragistics.Win.Misc.UltraLabel lblQuickStartStep2_1;
        private Infragistics.Win.Misc.UltraLabel lblQuickStartStep3_1;
        private Infragistics.Win.Misc.UltraLabel lblQuickStartStep4_1;
        private Infragistics.Win.Misc.UltraLabel lblQuickStartStep5_1;
        private Infragistics.Win.Misc.UltraLabel lblQuickStartStep6_1;
        private Infragistics.Win.Misc.UltraLabel lblDefineSchemaManualllyPrompt_1;
        private Infragistics.Win.Misc.UltraLabel lblDefineSchemaManualllyPrompt_2;
        private Infragistics.Win.Misc.UltraLabel lblAppearanceBrowserPrompt;
        private System.Windows.Forms.Panel pnlSeparatePresets;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor coPresetsLook;
        private System.Windows.Forms.Label lblLookPresets;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor coPresetsCombined;
        private System.Windows.Forms.Label lblCombinedPresets;
        private System.Windows.Forms.Label lblBehaviorPresets;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet optSeparatePresets;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet optCombinedPresets;
        private Infragistics.Win.UltraWinEditors.UltraComboEditor coPresetsBehavior;
        private System.Windows.Forms.Panel pnlCombinedPresets;
        private System.Windows.Forms.ToolTip toolTip1;

        #endregion // Designer Vars

        #region Private Vars
        
        /// <summary>
        /// One snapshot grid per step left by Next, indexed by tab index. The length is TOTAL_STEPS
        /// - 2 = 4, so only indexes 0 to 3 (Data, Look, Feature Picker, Appearance Browser) can
        /// hold one. Bands and Columns (4) and Finish (5) never get a slot.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid[]   endOfStepSnapShots = new Infragistics.Win.UltraWinGrid.UltraGrid[QuickStartControl.TOTAL_STEPS - 2];
        /// <summary>
        /// Guards the one-time part of Initialize: the localized texts, the data-design combo items
        /// and the page-control property grid setup.
        /// </summary>
        private bool                                        initialized = false;
        /// <summary>
        /// Set by the Load handler. Until then tab changes skip the host's fade-out.
        /// </summary>
        private bool                                        controlLoaded = false;
        /// <summary>
        /// The grid handed in by the designer. It is read for its type, form and starting layout,
        /// and written only by UpdateControlBeingDesigned.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGridBase gridBeingDesigned = null;
        /// <summary>
        /// Backing field for GridWork, the working copy that every step reads and commits into. It
        /// is created on first use.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid     gridWork = null;
        /// <summary>
        /// Session-wide dirty flag. When false, Finish and OnFormClosing write nothing back. The
        /// IsDirty property also refreshes the nav buttons; code that assigns this field directly
        /// skips that refresh.
        /// </summary>
        private bool                                        isDirty = false;
        /// <summary>
        /// One bit per tabMain index (six), all false at start. IsStepDirty reads and writes the
        /// bit of whichever tab is selected.
        /// </summary>
        private System.Collections.BitArray                 isStepDirty = new System.Collections.BitArray(QuickStartControl.TOTAL_STEPS, false);
        /// <summary>
        /// Schema source edited on the manual and create-data-source pages. It is made on first
        /// use, is never added to the designer host, and is disposed with this control.
        /// </summary>
        private Infragistics.Win.UltraWinDataSource.UltraDataSource ultraDataSource = null;
        /// <summary>
        /// Schema editor hosted in pnlQuickStartEditDataStructure. Its IsDirty decides whether Next
        /// is enabled for the manual and create options.
        /// </summary>
        private Infragistics.Win.UltraWinDataSource.Design.UltraDataSourceDesignerControl ultraDataSourceDesignerControl = null;
        /// <summary>
        /// Object shown in pgSelectDataSource. Its DataSource and DataMember hold the bind-page
        /// pick and keep it when the user switches options and back.
        /// </summary>
        private DataPropertiesSurrogate             dataPropertiesSurrogate = null;
        /// <summary>
        /// Data source chosen on the Data step. It is null for None and No structure,
        /// ultraDataSource for manual and create, and the surrogate's pick for bind. It feeds the
        /// snapshots, the Look preview and UpdateControlBeingDesigned.
        /// </summary>
        private object                              selectedDataSource = null;
        private string                              selectedDataMember = string.Empty;        
        /// <summary>
        /// Set once the preset combos are filled and their handlers attached, so that work happens
        /// on the first Look visit only.
        /// </summary>
        private bool                                lookPaneInitialized = false;        
        private Infragistics.Win.UltraWinGrid.Design.UltraGridDesignerDialog designerDialog = null;		
		/// <summary>
		/// Backing field for DummyDataSource. It gives the Look preview a structure when no data
		/// source was chosen.
		/// </summary>
		private Infragistics.Win.UltraWinDataSource.UltraDataSource dummyDataSource = null;        

        #endregion			 		

        #region Constants

        /// <summary>
        /// Number of steps and of tabMain pages. It sizes isStepDirty (6) and endOfStepSnapShots (6
        /// - 2 = 4).
        /// </summary>
        private static int TOTAL_STEPS = 6;

        #region Tab Page Keys

        // Supported values:
        // 
        //      "A"
        //      "B"
        //      "C"
        //      "D"
        //      "E"
        //      "F"
        private static readonly string TABPAGE_DATA = "A";
        /// <summary>
        /// These keys, together with TABPAGE_DATA above, match the Key of each tabMain tab set in
        /// InitializeComponent. The tabs were added in key order, so A to F are tab indexes 0 to 5,
        /// the same indexes used by isStepDirty and the snapshot array.
        /// </summary>
        private static readonly string TABPAGE_LOOK = "B";
        private static readonly string TABPAGE_FEATURE_PICKER = "C";
        private static readonly string TABPAGE_APPEARANCE_BROWSER = "D";
        private static readonly string TABPAGE_BANDS_AND_COLUMNS = "E";
        private static readonly string TABPAGE_FINISH = "F";

        #endregion // Tab Page Keys
        
        #region Quick Start Data Design Options

        // Supported values:
        // 
        //      A
        //      B
        //      C
        //      D
        private static readonly string QUICKSTART_DATADESIGN_TABPAGE_NONE = "A";
        /// <summary>
        /// These keys, with the NONE key above, match the tabs of tabQuickStartDataStructure: A is
        /// no selection, B editing the structure, C binding, D no data design.
        /// </summary>
        private static readonly string QUICKSTART_DATADESIGN_TABPAGE_MANUAL = "B";
        private static readonly string QUICKSTART_DATADESIGN_TABPAGE_BIND = "C";
        private static readonly string QUICKSTART_DATADESIGN_TABPAGE_NOSTRUCTURE = "D";


        /// <summary>
        /// Stored as the DataValue of the coDataDesignOptions items in Initialize and read back by
        /// SelectedDataDesignOption. The create and manual options share the manual page.
        /// </summary>
        private const int DATADESIGN_OPTION_NONE = 0;
        private const int DATADESIGN_OPTION_CREATE_DATASOURCE = 1;
        private const int DATADESIGN_OPTION_MANUAL = 2;
        private const int DATADESIGN_OPTION_BIND = 3;
        private const int DATADESIGN_OPTION_NOSTRUCTURE = 4;
        #endregion // Quick Start Data Design Options        

        #endregion // Constants

        #region Constructor

        /// <summary>
        /// Marks the preset preview grid as in design mode through IGridDesignInfo, then stores the
        /// grid and host. Initialize runs last because it reads gridBeingDesigned for the title and
        /// the page-control setup.
        /// </summary>
        internal QuickStartControl( Infragistics.Win.UltraWinGrid.UltraGridBase gridBeingDesigned, UltraGridDesignerDialog designerDialog )
        {
            InitializeComponent();

            ((IGridDesignInfo)this.gridPresetPreview).DesignMode = true;

            this.gridBeingDesigned = gridBeingDesigned;
            this.designerDialog = designerDialog;

            this.Initialize();
        }

        #endregion // Constructor

        #region Protected Methods

        /// <summary>
        /// Releases the objects this class creates at run time outside InitializeComponent: the
        /// schema editor, both data sources, the working grid and the snapshot grids. The designer
        /// container is released last.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing )
            {
                if ( null != ultraDataSourceDesignerControl )
                {
					// The dirty handler is unhooked before the editor is disposed, so no event
					// from it reaches this control during teardown.
					ultraDataSourceDesignerControl.DirtyStateChanged -= new Infragistics.Win.UltraWinDataSource.Design.UltraDataSourceDesignerControl.DirtyStateChangedEventHandler(this.OnDataSourceDesignerControlDirtyStateChanged);
                    ultraDataSourceDesignerControl.Dispose();
                    ultraDataSourceDesignerControl = null;
                }                
                if ( null != ultraDataSource )
                {
                    ultraDataSource.Dispose();
                    ultraDataSource = null;
                }

				if (null != this.dummyDataSource)
				{
					this.dummyDataSource.Dispose();
					this.dummyDataSource = null;
				}                 
                
                if ( null != gridWork )
                {
                    gridWork.Dispose ();
                    gridWork = null;
                }

                
                // Only slots for steps that were left by Next hold a grid. Empty slots are
                // skipped.
                for (int i = 0; i < endOfStepSnapShots.Length; ++i)
                {
                    if ( null != endOfStepSnapShots[i] )
                    {
                        endOfStepSnapShots[i].Dispose();
                        endOfStepSnapShots[i] = null;
                    }                
                }

                if ( null != components )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );            
        }
        #endregion // Protected Methods 

        #region Component Designer generated code

        /// <summary>
        /// Builds two wizard-style tab controls. tabMain has six step pages keyed A to F in step
        /// order; tabQuickStartDataStructure has four data-design pages keyed A to D. Most visible
        /// texts set here are replaced by localized strings in Initialize, and several handlers are
        /// wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(QuickStartControl));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.ultraTabPageControl27 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControl24 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pnlQuickStartEditDataStructure = new System.Windows.Forms.Panel();
            this.cmdInitializeStructureFromDataSource = new Infragistics.Win.Misc.UltraButton();
            this.lblDefineSchemaManualllyPrompt_1 = new Infragistics.Win.Misc.UltraLabel();
            this.lblDefineSchemaManualllyPrompt_2 = new Infragistics.Win.Misc.UltraLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.ultraTabPageControl25 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.label14 = new System.Windows.Forms.Label();
            this.treeDataSourceStructurePreview = new Infragistics.Win.UltraWinTree.UltraTree();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.pgSelectDataSource = new Infragistics.Shared.UltraPropPagePropertyGrid();
            this.lblSelectDataSource = new Infragistics.Win.UltraLabelEx();
            this.lblPreviewDataSource = new Infragistics.Win.UltraLabelEx();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl26 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.lblNoDataStructureDefined = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl21 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.label23 = new System.Windows.Forms.Label();
            this.coDataDesignOptions = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.tabQuickStartDataStructure = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage5 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl22 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.pnlPresetPreview = new System.Windows.Forms.Panel();
            this.gridPresetPreview = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.pnlPresetLeft = new System.Windows.Forms.Panel();
            this.pnlCombinedPresets = new System.Windows.Forms.Panel();
            this.coPresetsCombined = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.imageListPresets2 = new System.Windows.Forms.ImageList(this.components);
            this.lblCombinedPresets = new System.Windows.Forms.Label();
            this.optSeparatePresets = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.pnlSeparatePresets = new System.Windows.Forms.Panel();
            this.coPresetsBehavior = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblBehaviorPresets = new System.Windows.Forms.Label();
            this.coPresetsLook = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.lblLookPresets = new System.Windows.Forms.Label();
            this.optCombinedPresets = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBox19 = new System.Windows.Forms.PictureBox();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel8 = new System.Windows.Forms.Panel();
            this.featurePickerPageControl1 = new FeaturePickerPageControl();
            this.panel7 = new System.Windows.Forms.Panel();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel4 = new System.Windows.Forms.Panel();
            this.appearanceBrowserPageControl1 = new AppearanceBrowserPageControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.lblAppearanceBrowserPrompt = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel6 = new System.Windows.Forms.Panel();
            this.bandsAndColumnsPageControl1 = new BandsAndColumnsPageControl();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl23 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabelEx1 = new Infragistics.Win.UltraLabelEx();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.imageListPresets = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblQuickStartStep6_1 = new Infragistics.Win.Misc.UltraLabel();
            this.lblQuickStartStep5_1 = new Infragistics.Win.Misc.UltraLabel();
            this.lblQuickStartStep4_1 = new Infragistics.Win.Misc.UltraLabel();
            this.lblQuickStartStep3_1 = new Infragistics.Win.Misc.UltraLabel();
            this.lblQuickStartStep2_1 = new Infragistics.Win.Misc.UltraLabel();
            this.lblQuickStartStep1_1 = new Infragistics.Win.Misc.UltraLabel();
            this.lblQuickStartStep6_2 = new Infragistics.Win.UltraLabelEx();
            this.lblQuickStartStep6_3 = new Infragistics.Win.Misc.UltraLabel();
            this.lblQuickStartStep4_3 = new Infragistics.Win.Misc.UltraLabel();
            this.lblQuickStartStep4_2 = new Infragistics.Win.UltraLabelEx();
            this.lblQuickStartStep2_3 = new Infragistics.Win.Misc.UltraLabel();
            this.lblQuickStartStep2_2 = new Infragistics.Win.UltraLabelEx();
            this.lblQuickStartStep1_3 = new Infragistics.Win.Misc.UltraLabel();
            this.lblQuickStartStep1_2 = new Infragistics.Win.UltraLabelEx();
            this.lblQuickStartStep3_3 = new Infragistics.Win.Misc.UltraLabel();
            this.lblQuickStartStep3_2 = new Infragistics.Win.UltraLabelEx();
            this.lblQuickStartStep5_2 = new Infragistics.Win.UltraLabelEx();
            this.lblQuickStartStep5_3 = new Infragistics.Win.Misc.UltraLabel();
            this.lblTitle = new Infragistics.Win.UltraLabelEx();
            this.pnlQuickStartNavButtons = new System.Windows.Forms.Panel();
            this.cmdPreferences = new Infragistics.Win.Misc.UltraButton();
            this.cmdFinish = new Infragistics.Win.Misc.UltraButton();
            this.cmdNext = new Infragistics.Win.Misc.UltraButton();
            this.cmdPrevious = new Infragistics.Win.Misc.UltraButton();
            this.tabMain = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage4 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.ultraTabPageControl24.SuspendLayout();
            this.ultraTabPageControl25.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeDataSourceStructurePreview)).BeginInit();
            this.ultraTabPageControl26.SuspendLayout();
            this.ultraTabPageControl21.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.coDataDesignOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabQuickStartDataStructure)).BeginInit();
            this.tabQuickStartDataStructure.SuspendLayout();
            this.ultraTabPageControl22.SuspendLayout();
            this.pnlPresetPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPresetPreview)).BeginInit();
            this.pnlPresetLeft.SuspendLayout();
            this.pnlCombinedPresets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.coPresetsCombined)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optSeparatePresets)).BeginInit();
            this.pnlSeparatePresets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.coPresetsBehavior)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.coPresetsLook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optCombinedPresets)).BeginInit();
            this.panel2.SuspendLayout();
            this.ultraTabPageControl2.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel7.SuspendLayout();
            this.ultraTabPageControl1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.ultraTabPageControl3.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel5.SuspendLayout();
            this.ultraTabPageControl23.SuspendLayout();
            this.panel1.SuspendLayout();
            this.pnlQuickStartNavButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).BeginInit();
            this.tabMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl27
            // 
            this.ultraTabPageControl27.Name = "ultraTabPageControl27";
            this.ultraTabPageControl27.Size = new System.Drawing.Size(832, 288);
            // 
            // ultraTabPageControl24
            // 
            this.ultraTabPageControl24.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.pictureBox7,
                this.pnlQuickStartEditDataStructure,
                this.cmdInitializeStructureFromDataSource,
                this.lblDefineSchemaManualllyPrompt_1,
                this.lblDefineSchemaManualllyPrompt_2,
                this.pictureBox1});
            this.ultraTabPageControl24.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl24.Name = "ultraTabPageControl24";
            this.ultraTabPageControl24.Size = new System.Drawing.Size(832, 288);
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox7.Image")));
            this.pictureBox7.Location = new System.Drawing.Point(0, 8);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(16, 16);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox7.TabIndex = 30;
            this.pictureBox7.TabStop = false;
            // 
            // pnlQuickStartEditDataStructure
            // 
            this.pnlQuickStartEditDataStructure.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlQuickStartEditDataStructure.BackColor = System.Drawing.SystemColors.Control;
            this.pnlQuickStartEditDataStructure.Location = new System.Drawing.Point(0, 96);
            this.pnlQuickStartEditDataStructure.Name = "pnlQuickStartEditDataStructure";
            this.pnlQuickStartEditDataStructure.Size = new System.Drawing.Size(832, 156);
            this.pnlQuickStartEditDataStructure.TabIndex = 29;
            // 
            // cmdInitializeStructureFromDataSource
            // 
            this.cmdInitializeStructureFromDataSource.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdInitializeStructureFromDataSource.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.cmdInitializeStructureFromDataSource.Location = new System.Drawing.Point(0, 258);
            this.cmdInitializeStructureFromDataSource.Name = "cmdInitializeStructureFromDataSource";
            this.cmdInitializeStructureFromDataSource.Size = new System.Drawing.Size(328, 24);
            this.cmdInitializeStructureFromDataSource.TabIndex = 28;
            this.cmdInitializeStructureFromDataSource.Text = "Initialize the structure from a DataSource...";
            this.cmdInitializeStructureFromDataSource.Click += new System.EventHandler(this.cmdInitializeStructureFromDataSource_Click);
            // 
            // lblDefineSchemaManualllyPrompt_1
            // 
            this.lblDefineSchemaManualllyPrompt_1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDefineSchemaManualllyPrompt_1.Location = new System.Drawing.Point(16, 8);
            this.lblDefineSchemaManualllyPrompt_1.Name = "lblDefineSchemaManualllyPrompt_1";
            this.lblDefineSchemaManualllyPrompt_1.Size = new System.Drawing.Size(808, 40);
            this.lblDefineSchemaManualllyPrompt_1.TabIndex = 0;
            this.lblDefineSchemaManualllyPrompt_1.Text = "Add, modify or remove bands and columns below to describe the schema of the data that the grid will be bound to at runtime.  This will enable you to set band and column properties of the control at designtime without having to bind to a DataSource.";
            // 
            // lblDefineSchemaManualllyPrompt_2
            // 
            this.lblDefineSchemaManualllyPrompt_2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDefineSchemaManualllyPrompt_2.Location = new System.Drawing.Point(16, 56);
            this.lblDefineSchemaManualllyPrompt_2.Name = "lblDefineSchemaManualllyPrompt_2";
            this.lblDefineSchemaManualllyPrompt_2.Size = new System.Drawing.Size(808, 40);
            this.lblDefineSchemaManualllyPrompt_2.TabIndex = 0;
            this.lblDefineSchemaManualllyPrompt_2.Text = "Note that you will still need to set the DataSource property of the control in code to provide the actual data at runtime.  The bands and columns you define below will be 'matched up' via their respective keys to the bands and columns in the DataSource at runtime.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 56);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(16, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 30;
            this.pictureBox1.TabStop = false;
            // 
            // ultraTabPageControl25
            // 
            this.ultraTabPageControl25.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label14,
                this.treeDataSourceStructurePreview,
                this.pgSelectDataSource,
                this.lblSelectDataSource,
                this.lblPreviewDataSource,
                this.ultraLabel8});
            this.ultraTabPageControl25.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ultraTabPageControl25.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl25.Name = "ultraTabPageControl25";
            this.ultraTabPageControl25.Size = new System.Drawing.Size(832, 288);
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left)));
            this.label14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.label14.Location = new System.Drawing.Point(304, 16);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(1, 248);
            this.label14.TabIndex = 65;
            // 
            // treeDataSourceStructurePreview
            // 
            this.treeDataSourceStructurePreview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.treeDataSourceStructurePreview.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.treeDataSourceStructurePreview.ImageList = this.imageList1;
            this.treeDataSourceStructurePreview.Location = new System.Drawing.Point(320, 48);
            this.treeDataSourceStructurePreview.Name = "treeDataSourceStructurePreview";
            this.treeDataSourceStructurePreview.Size = new System.Drawing.Size(512, 216);
            this.treeDataSourceStructurePreview.TabIndex = 64;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pgSelectDataSource
            // 
            this.pgSelectDataSource.CommandsBackColor = System.Drawing.SystemColors.Window;
            this.pgSelectDataSource.CommandsVisibleIfAvailable = true;
            this.pgSelectDataSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.pgSelectDataSource.HelpVisible = false;
            this.pgSelectDataSource.LargeButtons = false;
            this.pgSelectDataSource.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.pgSelectDataSource.Location = new System.Drawing.Point(0, 48);
            this.pgSelectDataSource.Name = "pgSelectDataSource";
            this.pgSelectDataSource.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.pgSelectDataSource.Size = new System.Drawing.Size(288, 56);
            this.pgSelectDataSource.TabIndex = 61;
            this.pgSelectDataSource.Text = "PropertyGrid";
            this.pgSelectDataSource.ToolbarVisible = false;
            this.pgSelectDataSource.ViewBackColor = System.Drawing.SystemColors.Window;
            this.pgSelectDataSource.ViewForeColor = System.Drawing.SystemColors.WindowText;
            this.pgSelectDataSource.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgSelectDataSource_PropertyValueChanged);
            // 
            // lblSelectDataSource
            // 
            appearance1.FontData.BoldAsString = "True";
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblSelectDataSource.Appearance = appearance1;
            this.lblSelectDataSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSelectDataSource.Location = new System.Drawing.Point(0, 16);
            this.lblSelectDataSource.Name = "lblSelectDataSource";
            this.lblSelectDataSource.Padding = new System.Drawing.Size(3, 0);
            this.lblSelectDataSource.Size = new System.Drawing.Size(288, 24);
            this.lblSelectDataSource.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
            this.lblSelectDataSource.TabIndex = 62;
            this.lblSelectDataSource.Text = "Select a DataSource to bind to...";
            // 
            // lblPreviewDataSource
            // 
            this.lblPreviewDataSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            appearance2.FontData.BoldAsString = "True";
            appearance2.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblPreviewDataSource.Appearance = appearance2;
            this.lblPreviewDataSource.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblPreviewDataSource.Location = new System.Drawing.Point(320, 16);
            this.lblPreviewDataSource.Name = "lblPreviewDataSource";
            this.lblPreviewDataSource.Padding = new System.Drawing.Size(3, 0);
            this.lblPreviewDataSource.Size = new System.Drawing.Size(512, 24);
            this.lblPreviewDataSource.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
            this.lblPreviewDataSource.TabIndex = 62;
            this.lblPreviewDataSource.Text = "Preview of the selected DataSource's structure";
            // 
            // ultraLabel8
            // 
            this.ultraLabel8.Location = new System.Drawing.Point(8, 128);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(280, 72);
            this.ultraLabel8.TabIndex = 2;
            this.ultraLabel8.Text = "Note: Only data sources on the current form are listed above";
            // 
            // ultraTabPageControl26
            // 
            this.ultraTabPageControl26.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.lblNoDataStructureDefined});
            this.ultraTabPageControl26.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl26.Name = "ultraTabPageControl26";
            this.ultraTabPageControl26.Size = new System.Drawing.Size(832, 288);
            // 
            // lblNoDataStructureDefined
            // 
            this.lblNoDataStructureDefined.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            appearance3.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance3.Image")));
            appearance3.TextHAlign = Infragistics.Win.HAlign.Left;
            appearance3.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblNoDataStructureDefined.Appearance = appearance3;
            this.lblNoDataStructureDefined.ImageSize = new System.Drawing.Size(32, 32);
            this.lblNoDataStructureDefined.Location = new System.Drawing.Point(120, 80);
            this.lblNoDataStructureDefined.Name = "lblNoDataStructureDefined";
            this.lblNoDataStructureDefined.Size = new System.Drawing.Size(584, 120);
            this.lblNoDataStructureDefined.TabIndex = 28;
            this.lblNoDataStructureDefined.Text = "You have chosen not to define a data schema at this time.  Remember to set the DataSource property of the control in code.";
            // 
            // ultraTabPageControl21
            // 
            this.ultraTabPageControl21.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.label23,
                this.coDataDesignOptions,
                this.tabQuickStartDataStructure,
                this.ultraLabel1});
            this.ultraTabPageControl21.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl21.Name = "ultraTabPageControl21";
            this.ultraTabPageControl21.Size = new System.Drawing.Size(864, 344);
            // 
            // label23
            // 
            this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.label23.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label23.Location = new System.Drawing.Point(16, 56);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(832, 1);
            this.label23.TabIndex = 68;
            // 
            // coDataDesignOptions
            // 
            this.coDataDesignOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.coDataDesignOptions.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.coDataDesignOptions.Location = new System.Drawing.Point(16, 24);
            this.coDataDesignOptions.Name = "coDataDesignOptions";
            this.coDataDesignOptions.Size = new System.Drawing.Size(832, 22);
            this.coDataDesignOptions.TabIndex = 67;
            this.coDataDesignOptions.SelectionChanged += new System.EventHandler(this.coDataDesignOptions_SelectionChanged);
            // 
            // tabQuickStartDataStructure
            // 
            this.tabQuickStartDataStructure.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.tabQuickStartDataStructure.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.ultraTabSharedControlsPage5,
                this.ultraTabPageControl24,
                this.ultraTabPageControl25,
                this.ultraTabPageControl26,
                this.ultraTabPageControl27});
            this.tabQuickStartDataStructure.Location = new System.Drawing.Point(16, 56);
            this.tabQuickStartDataStructure.Name = "tabQuickStartDataStructure";
            this.tabQuickStartDataStructure.SharedControlsPage = this.ultraTabSharedControlsPage5;
            this.tabQuickStartDataStructure.Size = new System.Drawing.Size(832, 288);
            this.tabQuickStartDataStructure.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.tabQuickStartDataStructure.TabIndex = 66;
            ultraTab1.Key = "A";
            ultraTab1.TabPage = this.ultraTabPageControl27;
            ultraTab1.Text = "<no selection>";
            ultraTab2.Key = "B";
            ultraTab2.TabPage = this.ultraTabPageControl24;
            ultraTab2.Text = "Edit data structure";
            ultraTab3.Key = "C";
            ultraTab3.TabPage = this.ultraTabPageControl25;
            ultraTab3.Text = "Bind To DataSource";
            ultraTab4.Key = "D";
            ultraTab4.TabPage = this.ultraTabPageControl26;
            ultraTab4.Text = "No data design";
            this.tabQuickStartDataStructure.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
                ultraTab1,
                ultraTab2,
                ultraTab3,
                ultraTab4});
            this.tabQuickStartDataStructure.TabsPerRow = 1;
            // 
            // ultraTabSharedControlsPage5
            // 
            this.ultraTabSharedControlsPage5.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage5.Name = "ultraTabSharedControlsPage5";
            this.ultraTabSharedControlsPage5.Size = new System.Drawing.Size(832, 288);
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            appearance4.FontData.BoldAsString = "True";
            this.ultraLabel1.Appearance = appearance4;
            this.ultraLabel1.Location = new System.Drawing.Point(16, 8);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(808, 16);
            this.ultraLabel1.TabIndex = 0;
            this.ultraLabel1.Text = "To specify the data schema the control should use to generate bands and columns, I want to...";
            // 
            // ultraTabPageControl22
            // 
            this.ultraTabPageControl22.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.pnlPresetPreview,
                this.splitter1,
                this.pnlPresetLeft,
                this.panel2});
            this.ultraTabPageControl22.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl22.Name = "ultraTabPageControl22";
            this.ultraTabPageControl22.Size = new System.Drawing.Size(864, 344);
            // 
            // pnlPresetPreview
            // 
            this.pnlPresetPreview.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.gridPresetPreview});
            this.pnlPresetPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPresetPreview.DockPadding.Right = 7;
            this.pnlPresetPreview.Location = new System.Drawing.Point(310, 48);
            this.pnlPresetPreview.Name = "pnlPresetPreview";
            this.pnlPresetPreview.Size = new System.Drawing.Size(554, 296);
            this.pnlPresetPreview.TabIndex = 52;
            // 
            // gridPresetPreview
            // 
            this.gridPresetPreview.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.gridPresetPreview.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.gridPresetPreview.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.gridPresetPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPresetPreview.Name = "gridPresetPreview";
            this.gridPresetPreview.Size = new System.Drawing.Size(547, 296);
            this.gridPresetPreview.TabIndex = 13;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(304, 48);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(6, 296);
            this.splitter1.TabIndex = 13;
            this.splitter1.TabStop = false;
            // 
            // pnlPresetLeft
            // 
            this.pnlPresetLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.pnlCombinedPresets,
                this.optSeparatePresets,
                this.pnlSeparatePresets,
                this.optCombinedPresets});
            this.pnlPresetLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlPresetLeft.Location = new System.Drawing.Point(0, 48);
            this.pnlPresetLeft.Name = "pnlPresetLeft";
            this.pnlPresetLeft.Size = new System.Drawing.Size(304, 296);
            this.pnlPresetLeft.TabIndex = 11;
            // 
            // pnlCombinedPresets
            // 
            this.pnlCombinedPresets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCombinedPresets.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.coPresetsCombined,
                this.lblCombinedPresets});
            this.pnlCombinedPresets.Enabled = false;
            this.pnlCombinedPresets.Location = new System.Drawing.Point(24, 184);
            this.pnlCombinedPresets.Name = "pnlCombinedPresets";
            this.pnlCombinedPresets.Size = new System.Drawing.Size(272, 56);
            this.pnlCombinedPresets.TabIndex = 54;
            // 
            // coPresetsCombined
            // 
            this.coPresetsCombined.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            appearance5.BackColor = System.Drawing.SystemColors.Window;
            appearance5.FontData.BoldAsString = "False";
            appearance5.FontData.ItalicAsString = "False";
            appearance5.FontData.Name = "Tahoma";
            appearance5.FontData.SizeInPoints = 8.25F;
            appearance5.FontData.StrikeoutAsString = "False";
            appearance5.FontData.UnderlineAsString = "False";
            this.coPresetsCombined.Appearance = appearance5;
            this.coPresetsCombined.BackColor = System.Drawing.SystemColors.Window;
            this.coPresetsCombined.DropDownListWidth = -1;
            this.coPresetsCombined.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.coPresetsCombined.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.coPresetsCombined.ImageList = this.imageListPresets2;
            this.coPresetsCombined.Location = new System.Drawing.Point(8, 24);
            this.coPresetsCombined.Name = "coPresetsCombined";
            this.coPresetsCombined.Size = new System.Drawing.Size(256, 22);
            this.coPresetsCombined.TabIndex = 51;
            this.coPresetsCombined.ValueChanged += new System.EventHandler(this.coPresetsCombined_ValueChanged);
            // 
            // imageListPresets2
            // 
            this.imageListPresets2.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListPresets2.ImageSize = new System.Drawing.Size(28, 13);
            this.imageListPresets2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPresets2.ImageStream")));
            this.imageListPresets2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lblCombinedPresets
            // 
            this.lblCombinedPresets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCombinedPresets.BackColor = System.Drawing.Color.Transparent;
            this.lblCombinedPresets.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblCombinedPresets.Location = new System.Drawing.Point(8, 8);
            this.lblCombinedPresets.Name = "lblCombinedPresets";
            this.lblCombinedPresets.Size = new System.Drawing.Size(256, 16);
            this.lblCombinedPresets.TabIndex = 49;
            this.lblCombinedPresets.Text = "&Combined Look and Behavior Presets";
            // 
            // optSeparatePresets
            // 
            this.optSeparatePresets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.optSeparatePresets.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.optSeparatePresets.ItemAppearance = appearance6;
            valueListItem1.DataValue = "Default Item";
            valueListItem1.DisplayText = "&Select separate 'Look' and 'Behavior' presets";
            this.optSeparatePresets.Items.Add(valueListItem1);
            this.optSeparatePresets.Location = new System.Drawing.Point(16, 16);
            this.optSeparatePresets.Name = "optSeparatePresets";
            this.optSeparatePresets.Size = new System.Drawing.Size(280, 16);
            this.optSeparatePresets.TabIndex = 51;
            this.optSeparatePresets.UseMnemonics = true;
            // 
            // pnlSeparatePresets
            // 
            this.pnlSeparatePresets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlSeparatePresets.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.coPresetsBehavior,
                this.lblBehaviorPresets,
                this.coPresetsLook,
                this.lblLookPresets});
            this.pnlSeparatePresets.Enabled = false;
            this.pnlSeparatePresets.Location = new System.Drawing.Point(24, 40);
            this.pnlSeparatePresets.Name = "pnlSeparatePresets";
            this.pnlSeparatePresets.Size = new System.Drawing.Size(272, 104);
            this.pnlSeparatePresets.TabIndex = 53;
            // 
            // coPresetsBehavior
            // 
            this.coPresetsBehavior.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            appearance7.BackColor = System.Drawing.SystemColors.Window;
            appearance7.FontData.BoldAsString = "False";
            appearance7.FontData.ItalicAsString = "False";
            appearance7.FontData.Name = "Tahoma";
            appearance7.FontData.SizeInPoints = 8.25F;
            appearance7.FontData.StrikeoutAsString = "False";
            appearance7.FontData.UnderlineAsString = "False";
            this.coPresetsBehavior.Appearance = appearance7;
            this.coPresetsBehavior.BackColor = System.Drawing.SystemColors.Window;
            this.coPresetsBehavior.DropDownListWidth = -1;
            this.coPresetsBehavior.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.coPresetsBehavior.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.coPresetsBehavior.ImageList = this.imageListPresets2;
            this.coPresetsBehavior.Location = new System.Drawing.Point(8, 72);
            this.coPresetsBehavior.Name = "coPresetsBehavior";
            this.coPresetsBehavior.Size = new System.Drawing.Size(256, 22);
            this.coPresetsBehavior.TabIndex = 53;
            // 
            // lblBehaviorPresets
            // 
            this.lblBehaviorPresets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBehaviorPresets.BackColor = System.Drawing.Color.Transparent;
            this.lblBehaviorPresets.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblBehaviorPresets.Location = new System.Drawing.Point(8, 56);
            this.lblBehaviorPresets.Name = "lblBehaviorPresets";
            this.lblBehaviorPresets.Size = new System.Drawing.Size(256, 16);
            this.lblBehaviorPresets.TabIndex = 52;
            this.lblBehaviorPresets.Text = "&Behavior Presets";
            // 
            // coPresetsLook
            // 
            this.coPresetsLook.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            appearance8.BackColor = System.Drawing.SystemColors.Window;
            appearance8.FontData.BoldAsString = "False";
            appearance8.FontData.ItalicAsString = "False";
            appearance8.FontData.Name = "Tahoma";
            appearance8.FontData.SizeInPoints = 8.25F;
            appearance8.FontData.StrikeoutAsString = "False";
            appearance8.FontData.UnderlineAsString = "False";
            this.coPresetsLook.Appearance = appearance8;
            this.coPresetsLook.BackColor = System.Drawing.SystemColors.Window;
            this.coPresetsLook.DropDownListWidth = -1;
            this.coPresetsLook.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.coPresetsLook.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.coPresetsLook.ImageList = this.imageListPresets2;
            this.coPresetsLook.Location = new System.Drawing.Point(8, 24);
            this.coPresetsLook.Name = "coPresetsLook";
            this.coPresetsLook.Size = new System.Drawing.Size(256, 22);
            this.coPresetsLook.TabIndex = 51;
            // 
            // lblLookPresets
            // 
            this.lblLookPresets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.lblLookPresets.BackColor = System.Drawing.Color.Transparent;
            this.lblLookPresets.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblLookPresets.Location = new System.Drawing.Point(8, 8);
            this.lblLookPresets.Name = "lblLookPresets";
            this.lblLookPresets.Size = new System.Drawing.Size(256, 16);
            this.lblLookPresets.TabIndex = 49;
            this.lblLookPresets.Text = "&Look Presets";
            // 
            // optCombinedPresets
            // 
            this.optCombinedPresets.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.optCombinedPresets.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
            this.optCombinedPresets.ItemAppearance = appearance9;
            valueListItem2.DataValue = "Default Item";
            valueListItem2.DisplayText = "Select &a combined 'Look' and 'Behavior' preset";
            this.optCombinedPresets.Items.Add(valueListItem2);
            this.optCombinedPresets.Location = new System.Drawing.Point(16, 160);
            this.optCombinedPresets.Name = "optCombinedPresets";
            this.optCombinedPresets.Size = new System.Drawing.Size(280, 24);
            this.optCombinedPresets.TabIndex = 52;
            this.optCombinedPresets.UseMnemonics = true;
            // 
            // panel2
            // 
            this.panel2.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.pictureBox19,
                this.ultraLabel2});
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(864, 48);
            this.panel2.TabIndex = 12;
            // 
            // pictureBox19
            // 
            this.pictureBox19.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox19.Image")));
            this.pictureBox19.Location = new System.Drawing.Point(16, 16);
            this.pictureBox19.Name = "pictureBox19";
            this.pictureBox19.Size = new System.Drawing.Size(16, 16);
            this.pictureBox19.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox19.TabIndex = 27;
            this.pictureBox19.TabStop = false;
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            appearance10.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabel2.Appearance = appearance10;
            this.ultraLabel2.Location = new System.Drawing.Point(32, 5);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(816, 40);
            this.ultraLabel2.TabIndex = 2;
            this.ultraLabel2.Text = "Use the options below to select the type of Presets you want to view.  As you select different Presets, they will be previewed on the right.  When you find a Preset you want to use, click 'Next' to proceed.";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.panel8,
                this.panel7});
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(864, 344);
            // 
            // panel8
            // 
            this.panel8.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.featurePickerPageControl1});
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.DockPadding.All = 1;
            this.panel8.Location = new System.Drawing.Point(0, 48);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(864, 296);
            this.panel8.TabIndex = 17;
            // 
            // featurePickerPageControl1
            // 
            this.featurePickerPageControl1.BackColor = System.Drawing.SystemColors.Window;
            this.featurePickerPageControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.featurePickerPageControl1.Location = new System.Drawing.Point(1, 1);
            this.featurePickerPageControl1.Name = "featurePickerPageControl1";
            this.featurePickerPageControl1.Size = new System.Drawing.Size(862, 294);
            this.featurePickerPageControl1.TabIndex = 0;
            this.featurePickerPageControl1.DirtyStateChanged += new System.EventHandler(this.featurePickerPageControl1_DirtyStateChanged);
            // 
            // panel7
            // 
            this.panel7.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.pictureBox11,
                this.ultraLabel15});
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(864, 48);
            this.panel7.TabIndex = 15;
            // 
            // pictureBox11
            // 
            this.pictureBox11.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox11.Image")));
            this.pictureBox11.Location = new System.Drawing.Point(16, 16);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(16, 16);
            this.pictureBox11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox11.TabIndex = 27;
            this.pictureBox11.TabStop = false;
            // 
            // ultraLabel15
            // 
            this.ultraLabel15.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            appearance11.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabel15.Appearance = appearance11;
            this.ultraLabel15.Location = new System.Drawing.Point(32, 5);
            this.ultraLabel15.Name = "ultraLabel15";
            this.ultraLabel15.Size = new System.Drawing.Size(816, 40);
            this.ultraLabel15.TabIndex = 2;
            this.ultraLabel15.Text = "Specify which major features you want.  As you change settings they will be previewed on the right.  When you are done, click 'Next' to proceed.";
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.panel4,
                this.panel3});
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(864, 344);
            // 
            // panel4
            // 
            this.panel4.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.appearanceBrowserPageControl1});
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.DockPadding.Left = 2;
            this.panel4.DockPadding.Right = 2;
            this.panel4.Location = new System.Drawing.Point(0, 48);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(864, 296);
            this.panel4.TabIndex = 14;
            // 
            // appearanceBrowserPageControl1
            // 
            this.appearanceBrowserPageControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.appearanceBrowserPageControl1.Location = new System.Drawing.Point(2, 0);
            this.appearanceBrowserPageControl1.Name = "appearanceBrowserPageControl1";
            this.appearanceBrowserPageControl1.Size = new System.Drawing.Size(860, 296);
            this.appearanceBrowserPageControl1.TabIndex = 0;
            this.appearanceBrowserPageControl1.DirtyStateChanged += new System.EventHandler(this.appearanceBrowserPageControl1_DirtyStateChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.pictureBox9,
                this.lblAppearanceBrowserPrompt});
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(864, 48);
            this.panel3.TabIndex = 13;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox9.Image")));
            this.pictureBox9.Location = new System.Drawing.Point(16, 16);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(16, 16);
            this.pictureBox9.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox9.TabIndex = 27;
            this.pictureBox9.TabStop = false;
            // 
            // lblAppearanceBrowserPrompt
            // 
            this.lblAppearanceBrowserPrompt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            appearance12.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblAppearanceBrowserPrompt.Appearance = appearance12;
            this.lblAppearanceBrowserPrompt.Location = new System.Drawing.Point(32, 5);
            this.lblAppearanceBrowserPrompt.Name = "lblAppearanceBrowserPrompt";
            this.lblAppearanceBrowserPrompt.Size = new System.Drawing.Size(816, 40);
            this.lblAppearanceBrowserPrompt.TabIndex = 2;
            this.lblAppearanceBrowserPrompt.Text = "Specify appearance settings by selecting from the drop down and then the tree of the left and then using the property grid on the right.  As you change settings they will be previewed on the bottom.  When you are done, click 'Next' to proceed.";
            // 
            // ultraTabPageControl3
            // 
            this.ultraTabPageControl3.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.panel6,
                this.panel5});
            this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl3.Name = "ultraTabPageControl3";
            this.ultraTabPageControl3.Size = new System.Drawing.Size(864, 344);
            // 
            // panel6
            // 
            this.panel6.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.bandsAndColumnsPageControl1});
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.DockPadding.All = 2;
            this.panel6.Location = new System.Drawing.Point(0, 48);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(864, 296);
            this.panel6.TabIndex = 16;
            // 
            // bandsAndColumnsPageControl1
            // 
            this.bandsAndColumnsPageControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bandsAndColumnsPageControl1.Location = new System.Drawing.Point(2, 2);
            this.bandsAndColumnsPageControl1.Name = "bandsAndColumnsPageControl1";
            this.bandsAndColumnsPageControl1.Size = new System.Drawing.Size(860, 292);
            this.bandsAndColumnsPageControl1.TabIndex = 16;
            this.bandsAndColumnsPageControl1.DirtyStateChanged += new System.EventHandler(this.bandsAndColumnsPageControl1_DirtyStateChanged);
            // 
            // panel5
            // 
            this.panel5.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.pictureBox10,
                this.ultraLabel14});
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(864, 48);
            this.panel5.TabIndex = 14;
            // 
            // pictureBox10
            // 
            this.pictureBox10.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox10.Image")));
            this.pictureBox10.Location = new System.Drawing.Point(16, 16);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(16, 16);
            this.pictureBox10.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox10.TabIndex = 27;
            this.pictureBox10.TabStop = false;
            // 
            // ultraLabel14
            // 
            this.ultraLabel14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            appearance13.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabel14.Appearance = appearance13;
            this.ultraLabel14.Location = new System.Drawing.Point(32, 5);
            this.ultraLabel14.Name = "ultraLabel14";
            this.ultraLabel14.Size = new System.Drawing.Size(816, 40);
            this.ultraLabel14.TabIndex = 2;
            this.ultraLabel14.Text = "Specify band settings by selecting from the list of bands or column settings from the list of columns within the selected band.  As you change settings they will be previewed on the bottom.  When you are done, click 'Next' to proceed.";
            // 
            // ultraTabPageControl23
            // 
            this.ultraTabPageControl23.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.ultraLabel7,
                this.pictureBox5,
                this.ultraLabel9,
                this.ultraLabel10,
                this.ultraLabelEx1,
                this.pictureBox6});
            this.ultraTabPageControl23.Name = "ultraTabPageControl23";
            this.ultraTabPageControl23.Size = new System.Drawing.Size(864, 344);
            // 
            // ultraLabel7
            // 
            this.ultraLabel7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            appearance14.FontData.ItalicAsString = "True";
            appearance14.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance14.Image")));
            appearance14.TextHAlign = Infragistics.Win.HAlign.Left;
            appearance14.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabel7.Appearance = appearance14;
            this.ultraLabel7.ImageSize = new System.Drawing.Size(32, 32);
            this.ultraLabel7.Location = new System.Drawing.Point(80, 216);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(712, 80);
            this.ultraLabel7.TabIndex = 29;
            this.ultraLabel7.Text = "After you return to the design environment you can bring up the control's designer by clicking the 'Start!' button on the design surface of the control or by selecting the designer option on the control's right-click menu.";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox5.Image")));
            this.pictureBox5.Location = new System.Drawing.Point(56, 112);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(16, 16);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox5.TabIndex = 27;
            this.pictureBox5.TabStop = false;
            // 
            // ultraLabel9
            // 
            this.ultraLabel9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            appearance15.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabel9.Appearance = appearance15;
            this.ultraLabel9.Location = new System.Drawing.Point(80, 101);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(712, 40);
            this.ultraLabel9.TabIndex = 2;
            this.ultraLabel9.Text = "Click Finish to commit the changes to the control";
            // 
            // ultraLabel10
            // 
            this.ultraLabel10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            appearance16.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabel10.Appearance = appearance16;
            this.ultraLabel10.Location = new System.Drawing.Point(80, 149);
            this.ultraLabel10.Name = "ultraLabel10";
            this.ultraLabel10.Size = new System.Drawing.Size(712, 40);
            this.ultraLabel10.TabIndex = 2;
            this.ultraLabel10.Text = "Click Previous to edit the changes";
            // 
            // ultraLabelEx1
            // 
            this.ultraLabelEx1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            appearance17.FontData.BoldAsString = "True";
            appearance17.FontData.SizeInPoints = 12F;
            appearance17.ForeColor = System.Drawing.SystemColors.ControlText;
            appearance17.TextHAlign = Infragistics.Win.HAlign.Center;
            appearance17.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabelEx1.Appearance = appearance17;
            this.ultraLabelEx1.Location = new System.Drawing.Point(56, 40);
            this.ultraLabelEx1.Name = "ultraLabelEx1";
            this.ultraLabelEx1.Padding = new System.Drawing.Size(2, 0);
            this.ultraLabelEx1.Size = new System.Drawing.Size(744, 40);
            this.ultraLabelEx1.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
            this.ultraLabelEx1.TabIndex = 1;
            this.ultraLabelEx1.Text = "You have completed the QuickStart!";
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.Location = new System.Drawing.Point(56, 160);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(16, 16);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox6.TabIndex = 27;
            this.pictureBox6.TabStop = false;
            // 
            // imageListPresets
            // 
            this.imageListPresets.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageListPresets.ImageSize = new System.Drawing.Size(13, 13);
            this.imageListPresets.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListPresets.ImageStream")));
            this.imageListPresets.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.lblQuickStartStep6_1,
                this.lblQuickStartStep5_1,
                this.lblQuickStartStep4_1,
                this.lblQuickStartStep3_1,
                this.lblQuickStartStep2_1,
                this.lblQuickStartStep1_1,
                this.lblQuickStartStep6_2,
                this.lblQuickStartStep6_3,
                this.lblQuickStartStep4_3,
                this.lblQuickStartStep4_2,
                this.lblQuickStartStep2_3,
                this.lblQuickStartStep2_2,
                this.lblQuickStartStep1_3,
                this.lblQuickStartStep1_2,
                this.lblQuickStartStep3_3,
                this.lblQuickStartStep3_2,
                this.lblQuickStartStep5_2,
                this.lblQuickStartStep5_3});
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(864, 152);
            this.panel1.TabIndex = 6;
            // 
            // lblQuickStartStep6_1
            // 
            appearance18.FontData.BoldAsString = "False";
            appearance18.FontData.SizeInPoints = 20F;
            appearance18.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblQuickStartStep6_1.Appearance = appearance18;
            this.lblQuickStartStep6_1.Location = new System.Drawing.Point(538, 72);
            this.lblQuickStartStep6_1.Name = "lblQuickStartStep6_1";
            this.lblQuickStartStep6_1.Size = new System.Drawing.Size(24, 40);
            this.lblQuickStartStep6_1.TabIndex = 17;
            this.lblQuickStartStep6_1.Text = "6";
            // 
            // lblQuickStartStep5_1
            // 
            appearance19.FontData.BoldAsString = "False";
            appearance19.FontData.SizeInPoints = 20F;
            appearance19.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblQuickStartStep5_1.Appearance = appearance19;
            this.lblQuickStartStep5_1.Location = new System.Drawing.Point(274, 72);
            this.lblQuickStartStep5_1.Name = "lblQuickStartStep5_1";
            this.lblQuickStartStep5_1.Size = new System.Drawing.Size(24, 40);
            this.lblQuickStartStep5_1.TabIndex = 16;
            this.lblQuickStartStep5_1.Text = "5";
            // 
            // lblQuickStartStep4_1
            // 
            appearance20.FontData.BoldAsString = "False";
            appearance20.FontData.SizeInPoints = 20F;
            appearance20.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblQuickStartStep4_1.Appearance = appearance20;
            this.lblQuickStartStep4_1.Location = new System.Drawing.Point(10, 72);
            this.lblQuickStartStep4_1.Name = "lblQuickStartStep4_1";
            this.lblQuickStartStep4_1.Size = new System.Drawing.Size(24, 40);
            this.lblQuickStartStep4_1.TabIndex = 15;
            this.lblQuickStartStep4_1.Text = "4";
            // 
            // lblQuickStartStep3_1
            // 
            appearance21.FontData.BoldAsString = "False";
            appearance21.FontData.SizeInPoints = 20F;
            appearance21.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblQuickStartStep3_1.Appearance = appearance21;
            this.lblQuickStartStep3_1.Location = new System.Drawing.Point(538, 16);
            this.lblQuickStartStep3_1.Name = "lblQuickStartStep3_1";
            this.lblQuickStartStep3_1.Size = new System.Drawing.Size(24, 40);
            this.lblQuickStartStep3_1.TabIndex = 14;
            this.lblQuickStartStep3_1.Text = "3";
            // 
            // lblQuickStartStep2_1
            // 
            appearance22.FontData.BoldAsString = "False";
            appearance22.FontData.SizeInPoints = 20F;
            appearance22.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblQuickStartStep2_1.Appearance = appearance22;
            this.lblQuickStartStep2_1.Location = new System.Drawing.Point(274, 16);
            this.lblQuickStartStep2_1.Name = "lblQuickStartStep2_1";
            this.lblQuickStartStep2_1.Size = new System.Drawing.Size(24, 40);
            this.lblQuickStartStep2_1.TabIndex = 13;
            this.lblQuickStartStep2_1.Text = "2";
            // 
            // lblQuickStartStep1_1
            // 
            appearance23.FontData.BoldAsString = "False";
            appearance23.FontData.SizeInPoints = 20F;
            appearance23.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblQuickStartStep1_1.Appearance = appearance23;
            this.lblQuickStartStep1_1.Location = new System.Drawing.Point(10, 16);
            this.lblQuickStartStep1_1.Name = "lblQuickStartStep1_1";
            this.lblQuickStartStep1_1.Size = new System.Drawing.Size(24, 40);
            this.lblQuickStartStep1_1.TabIndex = 12;
            this.lblQuickStartStep1_1.Text = "1";
            // 
            // lblQuickStartStep6_2
            // 
            appearance24.FontData.BoldAsString = "True";
            appearance24.ForeColor = System.Drawing.SystemColors.ControlText;
            appearance24.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblQuickStartStep6_2.Appearance = appearance24;
            this.lblQuickStartStep6_2.Enabled = false;
            this.lblQuickStartStep6_2.Location = new System.Drawing.Point(568, 72);
            this.lblQuickStartStep6_2.Name = "lblQuickStartStep6_2";
            this.lblQuickStartStep6_2.Padding = new System.Drawing.Size(2, 0);
            this.lblQuickStartStep6_2.Size = new System.Drawing.Size(224, 16);
            this.lblQuickStartStep6_2.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
            this.lblQuickStartStep6_2.TabIndex = 10;
            this.lblQuickStartStep6_2.Text = "Finish";
            // 
            // lblQuickStartStep6_3
            // 
            this.lblQuickStartStep6_3.Enabled = false;
            this.lblQuickStartStep6_3.Location = new System.Drawing.Point(568, 88);
            this.lblQuickStartStep6_3.Name = "lblQuickStartStep6_3";
            this.lblQuickStartStep6_3.Size = new System.Drawing.Size(224, 38);
            this.lblQuickStartStep6_3.TabIndex = 11;
            this.lblQuickStartStep6_3.Text = "Confirm the changes you've made";
            // 
            // lblQuickStartStep4_3
            // 
            this.lblQuickStartStep4_3.Enabled = false;
            this.lblQuickStartStep4_3.Location = new System.Drawing.Point(40, 88);
            this.lblQuickStartStep4_3.Name = "lblQuickStartStep4_3";
            this.lblQuickStartStep4_3.Size = new System.Drawing.Size(224, 38);
            this.lblQuickStartStep4_3.TabIndex = 8;
            this.lblQuickStartStep4_3.Text = "Customize the look";
            // 
            // lblQuickStartStep4_2
            // 
            appearance25.FontData.BoldAsString = "True";
            appearance25.ForeColor = System.Drawing.SystemColors.ControlText;
            appearance25.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblQuickStartStep4_2.Appearance = appearance25;
            this.lblQuickStartStep4_2.Enabled = false;
            this.lblQuickStartStep4_2.Location = new System.Drawing.Point(40, 72);
            this.lblQuickStartStep4_2.Name = "lblQuickStartStep4_2";
            this.lblQuickStartStep4_2.Padding = new System.Drawing.Size(2, 0);
            this.lblQuickStartStep4_2.Size = new System.Drawing.Size(224, 16);
            this.lblQuickStartStep4_2.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
            this.lblQuickStartStep4_2.TabIndex = 7;
            this.lblQuickStartStep4_2.Text = "Appearance Browser";
            // 
            // lblQuickStartStep2_3
            // 
            this.lblQuickStartStep2_3.Enabled = false;
            this.lblQuickStartStep2_3.Location = new System.Drawing.Point(304, 32);
            this.lblQuickStartStep2_3.Name = "lblQuickStartStep2_3";
            this.lblQuickStartStep2_3.Size = new System.Drawing.Size(224, 40);
            this.lblQuickStartStep2_3.TabIndex = 5;
            this.lblQuickStartStep2_3.Text = "Select a preset look and/or behavior";
            // 
            // lblQuickStartStep2_2
            // 
            appearance26.FontData.BoldAsString = "True";
            appearance26.ForeColor = System.Drawing.SystemColors.ControlText;
            appearance26.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblQuickStartStep2_2.Appearance = appearance26;
            this.lblQuickStartStep2_2.Enabled = false;
            this.lblQuickStartStep2_2.Location = new System.Drawing.Point(304, 16);
            this.lblQuickStartStep2_2.Name = "lblQuickStartStep2_2";
            this.lblQuickStartStep2_2.Padding = new System.Drawing.Size(2, 0);
            this.lblQuickStartStep2_2.Size = new System.Drawing.Size(224, 16);
            this.lblQuickStartStep2_2.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
            this.lblQuickStartStep2_2.TabIndex = 4;
            this.lblQuickStartStep2_2.Text = "Presets";
            // 
            // lblQuickStartStep1_3
            // 
            this.lblQuickStartStep1_3.Location = new System.Drawing.Point(40, 32);
            this.lblQuickStartStep1_3.Name = "lblQuickStartStep1_3";
            this.lblQuickStartStep1_3.Size = new System.Drawing.Size(224, 40);
            this.lblQuickStartStep1_3.TabIndex = 2;
            this.lblQuickStartStep1_3.Text = "Specify the schema that will be used to generate bands and columns";
            // 
            // lblQuickStartStep1_2
            // 
            appearance27.FontData.BoldAsString = "True";
            appearance27.ForeColor = System.Drawing.SystemColors.ControlText;
            appearance27.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblQuickStartStep1_2.Appearance = appearance27;
            this.lblQuickStartStep1_2.Location = new System.Drawing.Point(40, 16);
            this.lblQuickStartStep1_2.Name = "lblQuickStartStep1_2";
            this.lblQuickStartStep1_2.Padding = new System.Drawing.Size(2, 0);
            this.lblQuickStartStep1_2.Size = new System.Drawing.Size(224, 16);
            this.lblQuickStartStep1_2.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
            this.lblQuickStartStep1_2.TabIndex = 1;
            this.lblQuickStartStep1_2.Text = "Data Schema";
            // 
            // lblQuickStartStep3_3
            // 
            this.lblQuickStartStep3_3.Enabled = false;
            this.lblQuickStartStep3_3.Location = new System.Drawing.Point(568, 32);
            this.lblQuickStartStep3_3.Name = "lblQuickStartStep3_3";
            this.lblQuickStartStep3_3.Size = new System.Drawing.Size(224, 40);
            this.lblQuickStartStep3_3.TabIndex = 2;
            this.lblQuickStartStep3_3.Text = "Select one or more major features";
            // 
            // lblQuickStartStep3_2
            // 
            appearance28.FontData.BoldAsString = "True";
            appearance28.ForeColor = System.Drawing.SystemColors.ControlText;
            appearance28.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblQuickStartStep3_2.Appearance = appearance28;
            this.lblQuickStartStep3_2.Enabled = false;
            this.lblQuickStartStep3_2.Location = new System.Drawing.Point(568, 16);
            this.lblQuickStartStep3_2.Name = "lblQuickStartStep3_2";
            this.lblQuickStartStep3_2.Padding = new System.Drawing.Size(2, 0);
            this.lblQuickStartStep3_2.Size = new System.Drawing.Size(224, 16);
            this.lblQuickStartStep3_2.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
            this.lblQuickStartStep3_2.TabIndex = 1;
            this.lblQuickStartStep3_2.Text = "Features";
            // 
            // lblQuickStartStep5_2
            // 
            appearance29.FontData.BoldAsString = "True";
            appearance29.ForeColor = System.Drawing.SystemColors.ControlText;
            appearance29.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblQuickStartStep5_2.Appearance = appearance29;
            this.lblQuickStartStep5_2.Enabled = false;
            this.lblQuickStartStep5_2.Location = new System.Drawing.Point(304, 72);
            this.lblQuickStartStep5_2.Name = "lblQuickStartStep5_2";
            this.lblQuickStartStep5_2.Padding = new System.Drawing.Size(2, 0);
            this.lblQuickStartStep5_2.Size = new System.Drawing.Size(224, 16);
            this.lblQuickStartStep5_2.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneGroupHeader;
            this.lblQuickStartStep5_2.TabIndex = 1;
            this.lblQuickStartStep5_2.Text = "Band and Column Properties";
            // 
            // lblQuickStartStep5_3
            // 
            this.lblQuickStartStep5_3.Enabled = false;
            this.lblQuickStartStep5_3.Location = new System.Drawing.Point(304, 88);
            this.lblQuickStartStep5_3.Name = "lblQuickStartStep5_3";
            this.lblQuickStartStep5_3.Size = new System.Drawing.Size(224, 38);
            this.lblQuickStartStep5_3.TabIndex = 2;
            this.lblQuickStartStep5_3.Text = "Customize settings on specific bands and columns";
            // 
            // lblTitle
            // 
            appearance30.FontData.BoldAsString = "False";
            appearance30.FontData.Name = "Trebuchet MS";
            appearance30.FontData.SizeInPoints = 18F;
            appearance30.Image = ((System.Drawing.Bitmap)(resources.GetObject("appearance30.Image")));
            appearance30.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.lblTitle.Appearance = appearance30;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblTitle.ImageSize = new System.Drawing.Size(32, 32);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Padding = new System.Drawing.Size(5, 0);
            this.lblTitle.Size = new System.Drawing.Size(864, 40);
            this.lblTitle.Style = Infragistics.Win.UltraLabelExStyle.Office2003OutlookNavPaneCurrentGroupHeader;
            this.lblTitle.TabIndex = 5;
            this.lblTitle.Text = "UltraGrid Quick Start";
            // 
            // pnlQuickStartNavButtons
            // 
            this.pnlQuickStartNavButtons.BackColor = System.Drawing.SystemColors.ControlLight;
            this.pnlQuickStartNavButtons.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.cmdPreferences,
                this.cmdFinish,
                this.cmdNext,
                this.cmdPrevious});
            this.pnlQuickStartNavButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlQuickStartNavButtons.Location = new System.Drawing.Point(0, 536);
            this.pnlQuickStartNavButtons.Name = "pnlQuickStartNavButtons";
            this.pnlQuickStartNavButtons.Size = new System.Drawing.Size(864, 40);
            this.pnlQuickStartNavButtons.TabIndex = 7;
            // 
            // cmdPreferences
            // 
            this.cmdPreferences.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdPreferences.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.cmdPreferences.Location = new System.Drawing.Point(16, 8);
            this.cmdPreferences.Name = "cmdPreferences";
            this.cmdPreferences.Size = new System.Drawing.Size(128, 24);
            this.cmdPreferences.TabIndex = 29;
            this.cmdPreferences.Text = "Preferences...";
            this.cmdPreferences.Click += new System.EventHandler(this.cmdPreferences_Click);
            // 
            // cmdFinish
            // 
            this.cmdFinish.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdFinish.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.cmdFinish.Location = new System.Drawing.Point(768, 8);
            this.cmdFinish.Name = "cmdFinish";
            this.cmdFinish.Size = new System.Drawing.Size(88, 24);
            this.cmdFinish.TabIndex = 28;
            this.cmdFinish.Text = "Finish";
            this.cmdFinish.Click += new System.EventHandler(this.cmdFinish_Click);
            // 
            // cmdNext
            // 
            this.cmdNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdNext.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.cmdNext.Enabled = false;
            this.cmdNext.Location = new System.Drawing.Point(672, 8);
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.Size = new System.Drawing.Size(88, 24);
            this.cmdNext.TabIndex = 28;
            this.cmdNext.Text = "Next >";
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            // 
            // cmdPrevious
            // 
            this.cmdPrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdPrevious.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.cmdPrevious.Enabled = false;
            this.cmdPrevious.Location = new System.Drawing.Point(576, 8);
            this.cmdPrevious.Name = "cmdPrevious";
            this.cmdPrevious.Size = new System.Drawing.Size(88, 24);
            this.cmdPrevious.TabIndex = 28;
            this.cmdPrevious.Text = "< Previous";
            this.cmdPrevious.Click += new System.EventHandler(this.cmdPrevious_Click);
            // 
            // tabMain
            // 
            this.tabMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.tabMain.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.ultraTabSharedControlsPage4,
                this.ultraTabPageControl21,
                this.ultraTabPageControl22,
                this.ultraTabPageControl23,
                this.ultraTabPageControl1,
                this.ultraTabPageControl2,
                this.ultraTabPageControl3});
            this.tabMain.Location = new System.Drawing.Point(0, 192);
            this.tabMain.Name = "tabMain";
            this.tabMain.SharedControlsPage = this.ultraTabSharedControlsPage4;
            this.tabMain.Size = new System.Drawing.Size(864, 344);
            this.tabMain.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.tabMain.TabIndex = 8;
            ultraTab5.Key = "A";
            ultraTab5.TabPage = this.ultraTabPageControl21;
            ultraTab5.Text = "Data";
            ultraTab6.Key = "B";
            ultraTab6.TabPage = this.ultraTabPageControl22;
            ultraTab6.Text = "Look";
            ultraTab7.Key = "C";
            ultraTab7.TabPage = this.ultraTabPageControl2;
            ultraTab7.Text = "Feature Picker";
            ultraTab8.Key = "D";
            ultraTab8.TabPage = this.ultraTabPageControl1;
            ultraTab8.Text = "Appearance Browser";
            ultraTab9.Key = "E";
            ultraTab9.TabPage = this.ultraTabPageControl3;
            ultraTab9.Text = "Bands and columns";
            ultraTab10.Key = "F";
            ultraTab10.TabPage = this.ultraTabPageControl23;
            ultraTab10.Text = "Finish";
            this.tabMain.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
                ultraTab5,
                ultraTab6,
                ultraTab7,
                ultraTab8,
                ultraTab9,
                ultraTab10});
            this.tabMain.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.tabMain_SelectedTabChanged);
            this.tabMain.SelectedTabChanging += new Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventHandler(this.tabMain_SelectedTabChanging);
            // 
            // ultraTabSharedControlsPage4
            // 
            this.ultraTabSharedControlsPage4.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage4.Name = "ultraTabSharedControlsPage4";
            this.ultraTabSharedControlsPage4.Size = new System.Drawing.Size(864, 344);
            // 
            // QuickStartControl
            // 
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.panel1,
                this.tabMain,
                this.pnlQuickStartNavButtons,
                this.lblTitle});
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Name = "QuickStartControl";
            this.Size = new System.Drawing.Size(864, 576);
            this.Load += new System.EventHandler(this.QuickStartControl_Load);
            this.ultraTabPageControl24.ResumeLayout(false);
            this.ultraTabPageControl25.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeDataSourceStructurePreview)).EndInit();
            this.ultraTabPageControl26.ResumeLayout(false);
            this.ultraTabPageControl21.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.coDataDesignOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabQuickStartDataStructure)).EndInit();
            this.tabQuickStartDataStructure.ResumeLayout(false);
            this.ultraTabPageControl22.ResumeLayout(false);
            this.pnlPresetPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPresetPreview)).EndInit();
            this.pnlPresetLeft.ResumeLayout(false);
            this.pnlCombinedPresets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.coPresetsCombined)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optSeparatePresets)).EndInit();
            this.pnlSeparatePresets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.coPresetsBehavior)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.coPresetsLook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optCombinedPresets)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ultraTabPageControl2.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ultraTabPageControl3.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.ultraTabPageControl23.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.pnlQuickStartNavButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabMain)).EndInit();
            this.tabMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion // Component Designer generated code

        #region Event Handlers
        /// <summary>
        /// Goes back one step. It may first ask for confirmation, then rolls GridWork back and
        /// selects the prior tab.
        /// </summary>
        private void cmdPrevious_Click(object sender, System.EventArgs e)
        {
            // Only the Feature Picker, Appearance Browser and Bands and Columns steps can show the
            // warning. Look and Finish go back without asking, and Previous is disabled on Data.
            if ( StepIsFeaturePicker || StepIsAppearanceBrowser || StepIsBandsAndColumns )
            {
                // The dialog appears only when this step has unsaved edits and the host preference
                // is still on.
                if ( IsStepDirty && designerDialog.ShowQuickStartPreviousStepWarning )
                {
                    QuickStartPreviousStepWarningDialog dlg = new QuickStartPreviousStepWarningDialog();

                    DialogResult result = dlg.ShowDialog( this );

                    // Checking the suppress box turns the host preference off, so later Previous
                    // clicks skip the dialog.
                    designerDialog.ShowQuickStartPreviousStepWarning = ! dlg.SuppressPrompt;

                    dlg.Close();
                    dlg.Dispose();


                    // If they didn't confirm, bail out
                    // 
                    if ( DialogResult.Yes != result )
                        return;
                }
            }

            // Restores the snapshot taken when Next left the previous step. On Appearance Browser
            // (index 3) this restores slot 2, saved on leaving Feature Picker. On Finish (index 5)
            // slot 4 is out of range, so GridWork is left alone.
            RestoreSnapShotFromStep(this.tabMain.SelectedTab.Index - 1);

            // Each branch selects the tab before the current one. The tab-change handlers then set
            // up that page and the buttons.
            if (this.StepIsLook)
            {
                this.tabMain.Tabs[QuickStartControl.TABPAGE_DATA].Selected = true;
            }
            else if ( this.StepIsFeaturePicker )
            {
                this.tabMain.Tabs[QuickStartControl.TABPAGE_LOOK].Selected = true;
            }
            else if ( this.StepIsAppearanceBrowser )
            {
                this.appearanceBrowserPageControl1.ResetSelection();
                this.tabMain.Tabs[QuickStartControl.TABPAGE_FEATURE_PICKER].Selected = true;
            }
            else if ( this.StepIsBandsAndColumns )
            {
                this.bandsAndColumnsPageControl1.ResetSelection();
                this.tabMain.Tabs[QuickStartControl.TABPAGE_APPEARANCE_BROWSER].Selected = true;
            }
            else if ( this.StepIsFinish )
            {
                this.tabMain.Tabs[QuickStartControl.TABPAGE_BANDS_AND_COLUMNS].Selected = true;
            }
            
        }


        /// <summary>
        /// The order matters. The commit moves the page's edits into GridWork, the snapshot then
        /// records GridWork under the index being left, and only after that does the tab change.
        /// </summary>
        private void cmdNext_Click(object sender, System.EventArgs e)
		{
            this.CommitCurrentStep();
            this.SnapShotCurrentStep();

            if ( this.StepIsData )					
			{
                this.tabMain.Tabs[QuickStartControl.TABPAGE_LOOK].Selected = true;
            }
            else if (this.StepIsLook)
            {
                this.tabMain.Tabs[QuickStartControl.TABPAGE_FEATURE_PICKER].Selected = true;
            }
            else if ( this.StepIsFeaturePicker )
            {
                this.tabMain.Tabs[QuickStartControl.TABPAGE_APPEARANCE_BROWSER].Selected = true;
            }
            else if ( this.StepIsAppearanceBrowser )
            {
                this.tabMain.Tabs[QuickStartControl.TABPAGE_BANDS_AND_COLUMNS].Selected = true;
            }
            else if ( this.StepIsBandsAndColumns )
            {
                this.tabMain.Tabs[QuickStartControl.TABPAGE_FINISH].Selected = true;
            }

            // This runs after the selection moved, so it clears the bit of the step just entered,
            // not the one left.
            this.IsStepDirty = false;
		}


        /// <summary>
        /// Finish is never disabled, so it can be pressed on any step and the current step is
        /// committed first. Clearing IsDirty afterwards makes OnFormClosing return true without its
        /// save prompt.
        /// </summary>
        private void cmdFinish_Click(object sender, System.EventArgs e)
        {
            this.CommitCurrentStep();
            this.UpdateControlBeingDesigned();
            this.IsDirty = false;

                        
            this.FindForm().Close();
        }

        /// <summary>
        /// Lets the user pick an existing data source, reads its structure into GridWork and
        /// reloads the schema editor with it.
        /// </summary>
        private void cmdInitializeStructureFromDataSource_Click(object sender, System.EventArgs e)
        {            
            SelectDataSourceDialog dialog = new SelectDataSourceDialog ( this.gridBeingDesigned, null, null );

            dialog.ShowDialog( this );
            
            if ( DialogResult.OK == dialog.DialogResult )
            {
                IGridDesignInfo thisAsDesignInfo = this.GridWork;
                thisAsDesignInfo.ExtractDataStructure( dialog.SelectedDataSource, dialog.SelectedDataMember );

                // Re-initializes the editor from the wizard's ultraDataSource and GridWork, which
                // now holds the extracted structure.
                ultraDataSourceDesignerControl.InitializeFrom ( ultraDataSource, this.GridWork );

				// Marking the editor dirty makes DataPaneDataEntryComplete report true for the
				// manual and create options, so the next call can enable Next.
				ultraDataSourceDesignerControl.IsDirty = true;              

                this.SetNavButtonsEnabledStatus();
            }
            
            // The dialog is disposed whether or not OK was chosen.
            dialog.Dispose();
            dialog = null;                
        }
        
        private void cmdPreferences_Click(object sender, System.EventArgs e)
        {
            designerDialog.ShowPreferencesDialog ( );
        }
        /// <summary>
        /// Each option sets selectedDataSource and selectedDataMember and shows its inner page. The
        /// nav buttons are refreshed last, so Next follows the new option.
        /// </summary>
        private void coDataDesignOptions_SelectionChanged(object sender, System.EventArgs e)
        {
            switch ( SelectedDataDesignOption )
            {
                // None and No structure both clear the selection. They differ in their inner page
                // and in DataPaneDataEntryComplete, which rejects None and accepts No structure.
                case DATADESIGN_OPTION_NONE:
                {
                    this.selectedDataSource = null;
                    this.selectedDataMember = string.Empty;
                    this.tabQuickStartDataStructure.Tabs[QUICKSTART_DATADESIGN_TABPAGE_NONE].Selected = true;
                    break;
                }
                    
                // Both options edit the same ultraDataSource; only the prompt texts set in
                // SetupManualDataDesignPage differ.
                case DATADESIGN_OPTION_CREATE_DATASOURCE:
                case DATADESIGN_OPTION_MANUAL:
                {
                    this.SetupManualDataDesignPage ();
                    this.selectedDataSource = this.ultraDataSource;
                    this.selectedDataMember = string.Empty;
                    this.tabQuickStartDataStructure.Tabs[QUICKSTART_DATADESIGN_TABPAGE_MANUAL].Selected = true;
                    break;
                }

                case DATADESIGN_OPTION_BIND:
                {
                    // The surrogate is made on the first bind selection and kept, so choosing this
                    // option again restores the earlier pick.
                    this.SetupBindToDataSourcePage();
                    this.selectedDataSource = dataPropertiesSurrogate.DataSource;
                    this.selectedDataMember = dataPropertiesSurrogate.DataMember;
                    this.tabQuickStartDataStructure.Tabs[QUICKSTART_DATADESIGN_TABPAGE_BIND].Selected = true;
                    break;
                }

                case DATADESIGN_OPTION_NOSTRUCTURE:
                {
                    this.selectedDataSource = null;
                    this.selectedDataMember = string.Empty;
                    this.tabQuickStartDataStructure.Tabs[QUICKSTART_DATADESIGN_TABPAGE_NOSTRUCTURE].Selected = true;
                    break;
                }
            }

            this.SetNavButtonsEnabledStatus ();
        }
        private void pgSelectDataSource_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            // only do something if they've actually picked a datasource
            // 
            if ( null != this.dataPropertiesSurrogate.DataSource )
            {
                // We want to extract the structure of the newly selected datasource into our working grid
                // 
                IGridDesignInfo thisAsDesignInfo = this.GridWork;                
                thisAsDesignInfo.ExtractDataStructure( this.dataPropertiesSurrogate.DataSource, this.dataPropertiesSurrogate.DataMember );

                // Load the tree uicontrol with info about the newly selected datasource
                // 
                this.LoadDataSourceStructurePreviewTree();
            }
            else
            {
                // user selected null/nothing - clear out the preview tree
                this.treeDataSourceStructurePreview.Nodes.Clear();
            }

            // Copied even when null, so clearing the property grid also clears the wizard's
            // selection.
            this.selectedDataSource = this.dataPropertiesSurrogate.DataSource;
            this.selectedDataMember = this.dataPropertiesSurrogate.DataMember;

            // The property setter refreshes the nav buttons. For the bind option, Next becomes
            // enabled only when the surrogate holds a non-null DataSource.
            IsDirty = true;
            this.IsStepDirty = true;
        }
        /// <summary>
        /// Starts GridWork from the designed grid's current layout, so the wizard builds on the
        /// existing settings.
        /// </summary>
        private void QuickStartControl_Load(object sender, System.EventArgs e)
        {
            Utility.CopyDisplayLayout ( this.gridBeingDesigned, this.GridWork, PropertyCategories.All );
            // From here on, tab changes call the host's fade-out.
            this.controlLoaded = true;
        }
        /// <summary>
        /// Fades the current page out before the switch. Before Load this is skipped, so the
        /// selection made during construction does not call TabFadeOut.
        /// </summary>
        private void tabMain_SelectedTabChanging(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventArgs e)
        {
            if ( null == e.Tab )
                return;

            if ( this.controlLoaded )
            {
                this.designerDialog.TabFadeOut ( this.tabMain );
            }
        }
        /// <summary>
        /// Sets up the entered step's page from GridWork, refreshes the step labels and buttons,
        /// and fades in. For Feature Picker it calls InitializeEnd only after the fade-in, pairing
        /// with InitializeBegin in InitializeFeaturePickerPane.
        /// </summary>
        private void tabMain_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            if ( null == e.Tab )
                return;

            // The Data and Finish steps need no page setup here.
            if ( this.StepIsData )					
            {                
            }
            else if ( this.StepIsFeaturePicker )
            {
                this.InitializeFeaturePickerPane ( );
            }
            else if ( this.StepIsLook )
            {
                this.InitializeLookPane ( );
            }
            else if ( this.StepIsAppearanceBrowser )
            {
                this.InitializeAppearanceBrowserPane ( );
            }
            else if ( this.StepIsBandsAndColumns )
            {
                this.InitializeBandsAndColumnsPane ( );
            }
            else if ( this.StepIsFinish )
            {
            }

            this.SetStepLabelEnabledStatus ( );				
            this.SetNavButtonsEnabledStatus ( );

            this.designerDialog.TabFadeIn ( this.tabMain );

            if ( this.StepIsFeaturePicker )
            {
                this.featurePickerPageControl1.InitializeEnd ( );
			}
		}
        #endregion // Event Handlers

        #region Private Properties

        /// <summary>
        /// Decides whether Next is enabled on the Data step. None never enables it and No structure
        /// always does. Manual and create need the schema editor to be dirty; bind needs a non-null
        /// DataSource on the surrogate.
        /// </summary>
        private bool DataPaneDataEntryComplete
		{
			get
			{
				switch ( this.SelectedDataDesignOption )
                {
                    case DATADESIGN_OPTION_NONE:
                        return false;
                        
                    case DATADESIGN_OPTION_CREATE_DATASOURCE:
                    case DATADESIGN_OPTION_MANUAL:
                        // The editor exists at this point, because choosing either option runs
                        // SetupManualDataDesignPage before the buttons are refreshed.
                        return this.ultraDataSourceDesignerControl.IsDirty;

                    case DATADESIGN_OPTION_BIND:
                        return (null != dataPropertiesSurrogate && null != dataPropertiesSurrogate.DataSource);

                    case DATADESIGN_OPTION_NOSTRUCTURE:
                        return true;
                }
                return false;
			}
		}


		/// <summary>
		/// Created on first use and reused. It gives the Look preview bands and columns when no
		/// data source was chosen, and is disposed in Dispose.
		/// </summary>
		private Infragistics.Win.UltraWinDataSource.UltraDataSource DummyDataSource
		{
			get
			{
				if ( null == this.dummyDataSource )
				{
					this.dummyDataSource = Utility.GetDummyUltraDataSource ( 3, 10 );
				}

				return this.dummyDataSource;
			}
		}

		/// <summary>
		/// Created on first use. Every step reads and commits into this grid, and only
		/// UpdateControlBeingDesigned copies it to the grid being designed.
		/// </summary>
		private Infragistics.Win.UltraWinGrid.UltraGridBase GridWork
		{
			get
			{
				if ( null == this.gridWork )
				{
					this.gridWork = new Infragistics.Win.UltraWinGrid.UltraGrid();

                    // Set the grid's binding context to that of the grid being designed. 
                    // 
                    if ( null != this.gridBeingDesigned.FindForm( ) )
                    {
                        // The working grid has no parent, so it gets the designed grid's form
                        // BindingContext. When that grid has no form, a fresh context is used
                        // instead.
                        this.gridWork.BindingContext = this.gridBeingDesigned.FindForm().BindingContext;
                    }
                    else
                    {
                        this.gridWork.BindingContext = new System.Windows.Forms.BindingContext();
                    }
				}

				return this.gridWork;
			}
		}


        /// <summary>
        /// Setting this also refreshes the nav buttons.
        /// </summary>
        private bool IsDirty
        {
            get
            {
                return this.isDirty;
            }
            set
            {
                this.isDirty = value;

                this.SetNavButtonsEnabledStatus();
            }
        }

        /// <summary>
        /// Uses the selected tab's index, so the same expression refers to a different step after
        /// any tab change. It needs a selected tab.
        /// </summary>
        private bool IsStepDirty
        {
            get
            {
                return this.isStepDirty[this.tabMain.SelectedTab.Index];
            }
            set
            {
                this.isStepDirty[this.tabMain.SelectedTab.Index] = value;
            }
        }

        /// <summary>
        /// Casts the selected item's DataValue to int. The values 0 to 4 come from the items added
        /// in Initialize, which then selects index 0.
        /// </summary>
        private int SelectedDataDesignOption
        {
            get
            {
                return (int)this.coDataDesignOptions.SelectedItem.DataValue;
            }
        }


        /// <summary>
        /// Each StepIs property compares the selected tab's key with one TABPAGE constant. Each is
        /// false when tabMain or its selection is null.
        /// </summary>
        private bool StepIsData
        {
            get
            {
                return ( null != tabMain && null != tabMain.SelectedTab && tabMain.SelectedTab.Key.Equals ( QuickStartControl.TABPAGE_DATA ) );
            }
        }


        private bool StepIsFeaturePicker 
        { 
            get
            { 
                return ( null != tabMain && null != tabMain.SelectedTab && tabMain.SelectedTab.Key.Equals ( QuickStartControl.TABPAGE_FEATURE_PICKER ) ); 
            }
        }

        private bool StepIsLook
        {
            get
            {
                return ( null != tabMain && null != tabMain.SelectedTab && tabMain.SelectedTab.Key.Equals(QuickStartControl.TABPAGE_LOOK) );
            }
        }

        private bool StepIsAppearanceBrowser
        {
            get
            {
                return ( null != tabMain && null != tabMain.SelectedTab && tabMain.SelectedTab.Key.Equals ( QuickStartControl.TABPAGE_APPEARANCE_BROWSER ) );
            }
        }

        private bool StepIsBandsAndColumns
        {
            get
            {
                return ( null != tabMain && null != tabMain.SelectedTab && tabMain.SelectedTab.Key.Equals ( QuickStartControl.TABPAGE_BANDS_AND_COLUMNS ) );
            }
        }

        private bool StepIsFinish
        {
            get
            {
                return ( null != tabMain && null != tabMain.SelectedTab && tabMain.SelectedTab.Key.Equals ( QuickStartControl.TABPAGE_FINISH ) );
            }
        }
        #endregion // Private Properties

        #region Private Methods

        /// <summary>
        /// Rebuilds gridPresetPreview from whichever preset group is checked. The combined group is
        /// tested first, and only one group applies per call.
        /// </summary>
        private void ApplySelectedPresets()
        {
            if ( optCombinedPresets.CheckedIndex >= 0 )
            {
                // Tooltips are cleared first, so an old description does not stay after an empty
                // selection or an item that is not a PresetInfo.
                this.toolTip1.SetToolTip( this.coPresetsCombined, string.Empty );

                if (null == this.coPresetsCombined.SelectedItem)
                    return;

                // An item whose DataValue is not a PresetInfo is ignored, and the preview keeps
                // its current layout.
                PresetInfo presetInfo = this.coPresetsCombined.SelectedItem.DataValue as PresetInfo;
                if ( null != presetInfo )
                {
                    // Restore back to where we were and just apply the new values
                    //
                    if ( presetInfo.IsDefaultPreset )
                    {
                        // The default preset means no preset. GridWork goes back to the snapshot
                        // taken on leaving Data (Look is index 1, so slot 0), and that layout is
                        // copied to the preview.
                        this.RestoreSnapShotFromStep( this.tabMain.SelectedTab.Index - 1 );
                        Utility.CopyDisplayLayout ( this.GridWork, this.gridPresetPreview, PropertyCategories.All );
                    }
                    else
                    {
                        // Any other preset is passed to the host, which applies it to the preview
                        // with GridWork as the second argument.
                        designerDialog.ApplyPresetToPreview ( this.gridPresetPreview, this.GridWork, presetInfo, false );
                    }

                    this.toolTip1.SetToolTip( this.coPresetsCombined, presetInfo.Description );                
                }
            }
            else if ( optSeparatePresets.CheckedIndex >= 0 )
            {
                this.toolTip1.SetToolTip( this.coPresetsBehavior, string.Empty );
                this.toolTip1.SetToolTip( this.coPresetsLook, string.Empty );

                // If nothing in either combo is selected, bail. 
                // 
                if ( null == this.coPresetsLook.SelectedItem && null == this.coPresetsBehavior.SelectedItem )
                    return;

                // Restore back to where we were and just apply the new values
                //
                this.RestoreSnapShotFromStep( this.tabMain.SelectedTab.Index - 1 );
                // After GridWork is rolled back to slot 0 above, its layout seeds the preview. The
                // look preset and then the behavior preset are layered on top; a default preset in
                // either combo adds nothing.
                Utility.CopyDisplayLayout ( this.GridWork, this.gridPresetPreview, PropertyCategories.All );

                if ( null != this.coPresetsLook.SelectedItem )
                {
                    PresetInfo presetInfo = this.coPresetsLook.SelectedItem.DataValue as PresetInfo;
                    if ( null != presetInfo )
                    {
                        if ( ! presetInfo.IsDefaultPreset )
                            designerDialog.ApplyPresetToPreview ( this.gridPresetPreview, null, presetInfo, false );

                        this.toolTip1.SetToolTip( this.coPresetsLook, presetInfo.Description );
                    }
                }

                if ( null != this.coPresetsBehavior.SelectedItem )
                {
                    PresetInfo presetInfo = this.coPresetsBehavior.SelectedItem.DataValue as PresetInfo;
                    if ( null != presetInfo )
                    {
                        if ( ! presetInfo.IsDefaultPreset )
                            designerDialog.ApplyPresetToPreview ( this.gridPresetPreview, null, presetInfo, false );

                        this.toolTip1.SetToolTip( this.coPresetsBehavior, presetInfo.Description );
                    }
                }


                
            }
        }

 
        /// <summary>
        /// Moves the current step's edits into GridWork before Next snapshots it or Finish writes
        /// back. Feature Picker and Finish have no branch here.
        /// </summary>
        private void CommitCurrentStep ( )
        {
            if ( this.StepIsData )
            {
                // If they've applied a data source, sync up the gridwork data properties

                if ( null != this.selectedDataSource )
                {
                    // Only a non-null pick is copied, so None and No structure leave GridWork's
                    // DataSource as it was.
                    this.GridWork.DataSource = this.selectedDataSource;
                    this.GridWork.DataMember = this.selectedDataMember;
                }
            }
			else if ( StepIsLook )				
			{
				// On 'Look' step, if certain preset combos are checked, the selected preset
				// item should be applied into working grid

                bool applyLook = false;           				
                
                // applyLook becomes true if any selected preset in the checked group is not the
                // default. In that case the preview, already built by ApplySelectedPresets,
                // becomes GridWork's layout.
                if ( this.optCombinedPresets.CheckedIndex >= 0 )
                {                 				
                    if ( null != this.coPresetsCombined.SelectedItem )
                    {
                        PresetInfo presetInfo = this.coPresetsCombined.SelectedItem.DataValue as PresetInfo;

                        if ( null != presetInfo )
                        {
                            if ( ! presetInfo.IsDefaultPreset )
                                applyLook = true;
                        }
                    }
                }
                else if ( this.optSeparatePresets.CheckedIndex >= 0 )
                {
                    if ( null != this.coPresetsBehavior.SelectedItem )
                    {
                        PresetInfo presetInfo = this.coPresetsBehavior.SelectedItem.DataValue as PresetInfo;

                        if ( null != presetInfo )
                        {
                            if ( ! presetInfo.IsDefaultPreset )
                                applyLook = true;
                        }
                    }

                    if ( null != this.coPresetsLook.SelectedItem )
                    {
                        PresetInfo presetInfo = this.coPresetsLook.SelectedItem.DataValue as PresetInfo;

                        if ( null != presetInfo )
                        {
                            if ( ! presetInfo.IsDefaultPreset )
                                applyLook = true;
                        }
                    }
                }

                if ( applyLook )
                {
                    // Setting isDirty is what makes UpdateControlBeingDesigned write GridWork back
                    // at Finish.
                    isDirty = true;
                    Utility.CopyDisplayLayout ( this.gridPresetPreview, this.GridWork, PropertyCategories.All );
                }
			}
			else if ( StepIsAppearanceBrowser ) 
			{
                // On 'Appearance Browser' step, if a property is switched, this should
                // be applied into working grid

                if ( IsStepDirty )
                {
                    // A clean step skips the copy and leaves GridWork as it was when the page
                    // opened.
                    isDirty = true;
                    Utility.CopyDisplayLayout ( this.appearanceBrowserPageControl1.PreviewGrid, this.GridWork, PropertyCategories.All );
                }
			}
            else if ( StepIsBandsAndColumns )
            {
                // On 'Bands and Columns' step, if a band or column property is switched, this should
                // be applied into working grid

                if ( IsStepDirty )
                {
                    isDirty = true;
                    Utility.CopyDisplayLayout ( this.bandsAndColumnsPageControl1.PreviewGrid, this.GridWork, PropertyCategories.All );
                }
            }
		}

        /// <summary>
        /// For example, a band with index 1 and key Orders gives: Band [1] - 'Orders'.
        /// </summary>
        private string FormatBandDisplayName ( Infragistics.Win.UltraWinGrid.UltraGridBand band )
        {
            return "Band [" + band.Index + "] - '" + band.Key + "'";            
        }


        /// <summary>
        /// The guarded part runs once per instance. The reset below runs on every call and puts the
        /// wizard back on the None option and the Data step.
        /// </summary>
        internal void Initialize ( )
        {
            if ( ! this.initialized )  // leave this check here so we don't do this each time the property sheet is initialized
            {
                // Replaces the texts set in InitializeComponent with localized strings.
                this.lblQuickStartStep1_2.Text							= Shared.SR.GetString("QuickStart_Step1_Title");
                this.lblQuickStartStep2_2.Text							= Shared.SR.GetString("QuickStart_Step2_Title");
                this.lblQuickStartStep3_2.Text							= Shared.SR.GetString("QuickStart_Step3_Title");
                this.lblQuickStartStep4_2.Text							= Shared.SR.GetString("QuickStart_Step4_Title");
                this.lblQuickStartStep5_2.Text							= Shared.SR.GetString("QuickStart_Step5_Title");
                this.lblQuickStartStep6_2.Text							= Shared.SR.GetString("QuickStart_Step6_Title");

                this.lblQuickStartStep1_3.Text							= Shared.SR.GetString("QuickStart_Step1_Description");
                this.lblQuickStartStep2_3.Text							= Shared.SR.GetString("QuickStart_Step2_Description");
                this.lblQuickStartStep3_3.Text							= Shared.SR.GetString("QuickStart_Step3_Description");
                this.lblQuickStartStep4_3.Text							= Shared.SR.GetString("QuickStart_Step4_Description");
                this.lblQuickStartStep5_3.Text							= Shared.SR.GetString("QuickStart_Step5_Description");
                this.lblQuickStartStep6_3.Text							= Shared.SR.GetString("QuickStart_Step6_Description");
                
                this.cmdInitializeStructureFromDataSource.Text			= Shared.SR.GetString("QuickStart_InitFromDataSource");				
                this.lblSelectDataSource.Text							= Shared.SR.GetString("QuickStart_SelectDataSource");
                this.lblPreviewDataSource.Text							= Shared.SR.GetString("QuickStart_PreviewDataSource");
                this.ultraLabel8.Text									= Shared.SR.GetString("QuickStart_DataSourceNote");
                this.lblNoDataStructureDefined.Text						= Shared.SR.GetString("QuickStart_DataSourceReminder");
                this.ultraLabel1.Text									= Shared.SR.GetString("QuickStart_DataSchemaChoicePrompt");
                this.ultraLabel15.Text									= Shared.SR.GetString("QuickStart_MajorFeaturesPrompt");
                this.lblCombinedPresets.Text							= Shared.SR.GetString("QuickStart_CombinedPresets");
                this.lblBehaviorPresets.Text							= Shared.SR.GetString("QuickStart_BehaviorPresets");
                this.lblLookPresets.Text								= Shared.SR.GetString("QuickStart_LookPresets");
                this.ultraLabel2.Text									= Shared.SR.GetString("QuickStart_PresetsPrompt");
                this.lblAppearanceBrowserPrompt.Text					= Shared.SR.GetString("QuickStart_AppearanceBrowserPrompt");
                this.ultraLabel14.Text									= Shared.SR.GetString("QuickStart_BandAndColumnSettinngsPrompt");
                this.ultraLabel7.Text									= Shared.SR.GetString("QuickStart_FinishNote");
                this.ultraLabel9.Text									= Shared.SR.GetString("QuickStart_FinishCommitPrompt");
                this.ultraLabel10.Text									= Shared.SR.GetString("QuickStart_FinishPreviousPrompt");
                this.ultraLabelEx1.Text									= Shared.SR.GetString("QuickStart_FinishCompleted");
                this.cmdPreferences.Text								= Shared.SR.GetString("QuickStart_BtnPreferences");
                this.cmdFinish.Text										= Shared.SR.GetString("QuickStart_BtnFinish");
                this.cmdNext.Text										= Shared.SR.GetString("QuickStart_BtnNext");
                this.cmdPrevious.Text									= Shared.SR.GetString("QuickStart_BtnPrevious");
                this.optSeparatePresets.Items[0].DisplayText			= Shared.SR.GetString("QuickStart_SeparatePresetsOption");
                this.optCombinedPresets.Items[0].DisplayText			= Shared.SR.GetString("QuickStart_CombinedPresetsOption");
                // The item DataValues 0 to 4 match the DATADESIGN_OPTION constants that
                // SelectedDataDesignOption casts back to.
                this.coDataDesignOptions.Items.Add ( 0, Shared.SR.GetString("QuickStart_DataDesignOption_None") );
                this.coDataDesignOptions.Items.Add ( 1, Shared.SR.GetString("QuickStart_DataDesignOption_CreateDataSource") );
                this.coDataDesignOptions.Items.Add ( 2, Shared.SR.GetString("QuickStart_DataDesignOption_Manual") );
                this.coDataDesignOptions.Items.Add ( 3, Shared.SR.GetString("QuickStart_DataDesignOption_Bind") );
                this.coDataDesignOptions.Items.Add ( 4, Shared.SR.GetString("QuickStart_DataDesignOption_NoSchema") );
                
                
                // The title depends on the runtime type. Any other UltraGridBase keeps the text
                // from InitializeComponent.
                if ( this.gridBeingDesigned is Infragistics.Win.UltraWinGrid.UltraGrid )
                    this.lblTitle.Text									= Shared.SR.GetString("QuickStart_UltraGridTitle");						
                else if ( this.gridBeingDesigned is Infragistics.Win.UltraWinGrid.UltraCombo )
                    this.lblTitle.Text									= Shared.SR.GetString("QuickStart_UltraComboTitle");
                else if ( this.gridBeingDesigned is Infragistics.Win.UltraWinGrid.UltraDropDown )
                    this.lblTitle.Text									= Shared.SR.GetString("QuickStart_UltraDropDownTitle");

                this.appearanceBrowserPageControl1.InitializePropertyPrid ( this.gridBeingDesigned );
                this.bandsAndColumnsPageControl1.InitializePropertyPrid ( this.gridBeingDesigned );

                this.initialized = true;
            }
            
            // Default to select the "None" option
            // 
            this.coDataDesignOptions.SelectedIndex = 0;

            // Set initial selected tab
            // 'A' - Data schema step
            // 
            this.tabMain.Tabs[QuickStartControl.TABPAGE_DATA].Selected = true;
            
        }


        /// <summary>
        /// Each entry to these steps gives the page the current GridWork and the designed grid's
        /// type, so the page starts from what earlier steps committed.
        /// </summary>
        private void InitializeAppearanceBrowserPane ()
        {
            this.appearanceBrowserPageControl1.Initialize ( this.GridWork, this.gridBeingDesigned.GetType(), true );
        }

        private void InitializeBandsAndColumnsPane ()
        {
            this.bandsAndColumnsPageControl1.Initialize ( this.GridWork, this.gridBeingDesigned.GetType(), true ); // true = Quickstart
        }

        private void InitializeFeaturePickerPane ()
        {
            // Starts the page setup. tabMain_SelectedTabChanged finishes it with InitializeEnd
            // after the fade-in.
            this.featurePickerPageControl1.InitializeBegin ( this.gridBeingDesigned.GetType(), this.GridWork, false );
        }


        /// <summary>
        /// Runs on every entry to the Look step. Loading the combos and wiring their handlers
        /// happen once; rebuilding the preview happens every time.
        /// </summary>
        private void InitializeLookPane()
        {   
            if ( ! this.lookPaneInitialized )
			{
                // The combos are filled through the host, with the combined combo using
                // PresetType.Undefined.
                this.designerDialog.LoadPresetsCombo ( this.coPresetsBehavior, PresetType.Behavior, true ); 
                this.designerDialog.LoadPresetsCombo ( this.coPresetsLook, PresetType.Look, true ); 
                this.designerDialog.LoadPresetsCombo ( this.coPresetsCombined, PresetType.Undefined, true );

                if ( this.coPresetsBehavior.Items.Count > 0 )
                    this.coPresetsBehavior.SelectedIndex = 0;

                if ( this.coPresetsLook.Items.Count > 0 )
                    this.coPresetsLook.SelectedIndex = 0;

                if ( this.coPresetsCombined.Items.Count > 0 )
                    this.coPresetsCombined.SelectedIndex = 0;
                
                // The look and behavior handlers are attached after the index-0 selections above,
                // so those selections do not call them.
                this.coPresetsBehavior.ValueChanged += new System.EventHandler ( this.coPresetsBehavior_ValueChanged );
                this.coPresetsLook.ValueChanged += new System.EventHandler ( this.coPresetsLook_ValueChanged );
                this.coPresetsCombined.ValueChanged += new System.EventHandler ( this.coPresetsCombined_ValueChanged );

                this.lookPaneInitialized = true;
            }

            // The preview is unbound and given a structure only: the chosen source's, or the
            // dummy's when nothing was chosen.
            this.gridPresetPreview.SetDataBinding( null, string.Empty );

            IGridDesignInfo thisAsDesignInfo = this.gridPresetPreview;
            
            if ( null != selectedDataSource )
                thisAsDesignInfo.ExtractDataStructure ( this.selectedDataSource, this.selectedDataMember );
            else
                thisAsDesignInfo.ExtractDataStructure ( this.DummyDataSource, string.Empty ); 

            // GridWork's layout is copied once the structure exists, so the committed settings
            // land on the preview's bands and columns.
            Utility.CopyDisplayLayout ( this.GridWork, this.gridPresetPreview, PropertyCategories.All );

            // Replays each combo's handler for its current selection so the preview reflects the
            // preset choice. On the first visit neither option is checked yet, so the handlers
            // apply nothing and the preview shows GridWork's layout.
            if ( this.coPresetsBehavior.SelectedIndex > -1 )
                coPresetsBehavior_ValueChanged ( this.coPresetsBehavior, System.EventArgs.Empty );
            else
            {
                if ( this.coPresetsBehavior.Items.Count > 0 )
                    this.coPresetsBehavior.SelectedIndex = 0;
            }

            if ( this.coPresetsLook.SelectedIndex > -1 )
                coPresetsLook_ValueChanged ( this.coPresetsLook, System.EventArgs.Empty );
            else
            {
                if ( this.coPresetsLook.Items.Count > 0 )
                    this.coPresetsLook.SelectedIndex = 0;
            }

            if ( this.coPresetsCombined.SelectedIndex > -1 )
                coPresetsCombined_ValueChanged ( this.coPresetsCombined, System.EventArgs.Empty );
            else
            {
                if ( this.coPresetsCombined.Items.Count > 0 )
                    this.coPresetsCombined.SelectedIndex = 0;
            }

            // Check a radio if neither is checked
            // 
            if ( this.optSeparatePresets.CheckedIndex < 0 && this.optCombinedPresets.CheckedIndex < 0 )
            {
                // Separate presets are the default. The option handlers are attached only after
                // this assignment, so it does not run optSeparatePresets_ValueChanged.
                this.optSeparatePresets.CheckedIndex = 0;
                this.pnlSeparatePresets.Enabled = true;

                this.optSeparatePresets.ValueChanged += new System.EventHandler ( this.optSeparatePresets_ValueChanged );
                this.optCombinedPresets.ValueChanged += new System.EventHandler ( this.optCombinedPresets_ValueChanged );
            }
        }


        /// <summary>
        /// Rebuilds the bind-page tree from GridWork, which pgSelectDataSource_PropertyValueChanged
        /// has just filled. Band 0 is the root and is expanded.
        /// </summary>
        private void LoadDataSourceStructurePreviewTree ()
        {
            this.treeDataSourceStructurePreview.Nodes.Clear ( );
            Infragistics.Win.UltraWinTree.UltraTreeNode rootNode = this.ProcessBandAndAddToTree ( this.treeDataSourceStructurePreview.Nodes, this.GridWork.DisplayLayout.Bands[0] );
            rootNode.Expanded = true;
        }


        /// <summary>
        /// Adds one bold node for the band with a child node per non-chaptered column, then
        /// recurses into each band whose ParentBand is this band. For example, bands 0, 1 (parent
        /// 0) and 2 (parent 1) nest as 0, then 1 under it, then 2 under 1, each placed after its
        /// parent's column nodes.
        /// </summary>
        private Infragistics.Win.UltraWinTree.UltraTreeNode ProcessBandAndAddToTree ( Infragistics.Win.UltraWinTree.TreeNodesCollection nodes, Infragistics.Win.UltraWinGrid.UltraGridBand bandToProcess )
        {
            Infragistics.Win.UltraWinTree.UltraTreeNode thisNode = new Infragistics.Win.UltraWinTree.UltraTreeNode ( );
            thisNode.Text = FormatBandDisplayName ( bandToProcess );

            // Set image indexes
            thisNode.Override.NodeAppearance.Image = 1;
            thisNode.Override.SelectedNodeAppearance.Image = 1;

            thisNode.Override.NodeAppearance.FontData.Bold = DefaultableBoolean.True;

            nodes.Add ( thisNode );

            foreach ( Infragistics.Win.UltraWinGrid.UltraGridColumn column in bandToProcess.Columns )
            {
                // Chaptered columns get no column node; child bands get their own nodes from the
                // loop below.
                if ( ! column.IsChaptered )
                {                
                    Infragistics.Win.UltraWinTree.UltraTreeNode columnNode = new Infragistics.Win.UltraWinTree.UltraTreeNode ( );
                    columnNode.Text = column.Key;

                    // Set image indexes
                    columnNode.Override.NodeAppearance.Image = 2;
                    columnNode.Override.SelectedNodeAppearance.Image = 2;

                    thisNode.Nodes.Add ( columnNode );
                }
            }

            // Scans every band in the layout and keeps the direct children, so siblings appear in
            // the layout's band order.
            foreach ( Infragistics.Win.UltraWinGrid.UltraGridBand childBand in bandToProcess.Layout.Bands )
            {
                if ( childBand.ParentBand == bandToProcess )
                {
                    this.ProcessBandAndAddToTree ( thisNode.Nodes, childBand );
                }
            }

            return thisNode;
        }


        /// <summary>
        /// Returns whether the form may close. It returns true when nothing changed, after Yes
        /// (which writes back first) and after No; it returns false on Cancel.
        /// </summary>
        internal bool OnFormClosing ( )
        {
            if ( ! this.IsDirty )
                return true;

            DialogResult result = MessageBox.Show ( this, "Do you want to save changes before exiting the Designer QuickStart?", "Save Changes", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question );

            if ( DialogResult.Yes == result )
            {
                UpdateControlBeingDesigned();         
                return true;               
            }
            else if ( DialogResult.No == result )
                return true;
            else
                return false;            
        }

        /// <summary>
        /// Copies a stored snapshot back into GridWork. Indexes out of range and steps never left
        /// by Next are ignored, leaving GridWork unchanged.
        /// </summary>
        private void RestoreSnapShotFromStep ( int stepIndex )
        {
            if ( stepIndex >= endOfStepSnapShots.Length || stepIndex < 0 )
                return;

            if ( null == endOfStepSnapShots[stepIndex] )
                return;
            
            Utility.CopyDisplayLayout ( endOfStepSnapShots[stepIndex], this.GridWork, PropertyCategories.All );
        }

        /// <summary>
        /// Forwards to the three page controls, which keep their own settings.
        /// </summary>
        internal void SaveSettingsToRegistry ( )
        {
            this.featurePickerPageControl1.SaveSettingsToRegistry ( );
            this.appearanceBrowserPageControl1.SaveSettingsToRegistry ( );
            this.bandsAndColumnsPageControl1.SaveSettingsToRegistry ( );
        }

        /// <summary>
        /// On Data, Previous is off and Next waits for a complete data choice. On Finish, Next is
        /// off. On every other step both are on. cmdFinish is never changed here.
        /// </summary>
        private void SetNavButtonsEnabledStatus()
        {
            if ( StepIsData )				
            {
                this.cmdPrevious.Enabled = false;				
                this.cmdNext.Enabled = DataPaneDataEntryComplete;
            }				
            else if ( StepIsFinish )
            {
                this.cmdPrevious.Enabled = true;
                this.cmdNext.Enabled = false;
            }
            else
            {
                this.cmdPrevious.Enabled = true;
                this.cmdNext.Enabled = true;
            }            
        }

        /// <summary>
        /// Each step has three labels: _1 the number, _2 the title and _3 the description. All 18
        /// are disabled first, then the current step's three are enabled.
        /// </summary>
        private void SetStepLabelEnabledStatus()
        {
            // Set all to not enabled
            this.lblQuickStartStep1_1.Enabled = false;
            this.lblQuickStartStep1_2.Enabled = false;
            this.lblQuickStartStep1_3.Enabled = false;
            this.lblQuickStartStep2_1.Enabled = false;
            this.lblQuickStartStep2_2.Enabled = false;
            this.lblQuickStartStep2_3.Enabled = false;
            this.lblQuickStartStep3_1.Enabled = false;
            this.lblQuickStartStep3_2.Enabled = false;
            this.lblQuickStartStep3_3.Enabled = false;
            this.lblQuickStartStep4_1.Enabled = false;
            this.lblQuickStartStep4_2.Enabled = false;
            this.lblQuickStartStep4_3.Enabled = false;
            this.lblQuickStartStep5_1.Enabled = false;
            this.lblQuickStartStep5_2.Enabled = false;
            this.lblQuickStartStep5_3.Enabled = false;
            this.lblQuickStartStep6_1.Enabled = false;
            this.lblQuickStartStep6_2.Enabled = false;
            this.lblQuickStartStep6_3.Enabled = false;
            
            // Set the currently selected tab
            if ( StepIsData )			
            {
                this.lblQuickStartStep1_1.Enabled = true;
                this.lblQuickStartStep1_2.Enabled = true;
                this.lblQuickStartStep1_3.Enabled = true;
            }
            else if (this.StepIsLook)
            {
                this.lblQuickStartStep2_1.Enabled = true;
                this.lblQuickStartStep2_2.Enabled = true;
                this.lblQuickStartStep2_3.Enabled = true;
            }
            else if ( StepIsFeaturePicker )
            {
                this.lblQuickStartStep3_1.Enabled = true;
                this.lblQuickStartStep3_2.Enabled = true;
                this.lblQuickStartStep3_3.Enabled = true;
            }
            else if ( StepIsAppearanceBrowser )
            {
                this.lblQuickStartStep4_1.Enabled = true;
                this.lblQuickStartStep4_2.Enabled = true;
                this.lblQuickStartStep4_3.Enabled = true;
            }
            else if ( StepIsBandsAndColumns )
            {
                this.lblQuickStartStep5_1.Enabled = true;
                this.lblQuickStartStep5_2.Enabled = true;
                this.lblQuickStartStep5_3.Enabled = true;
            }
            else if ( StepIsFinish )
            {
                this.lblQuickStartStep6_1.Enabled = true;
                this.lblQuickStartStep6_2.Enabled = true;
                this.lblQuickStartStep6_3.Enabled = true;
            }
        }


        /// <summary>
        /// Runs whenever the create or manual option is chosen. The data source and editor are made
        /// once and reused, so schema edits survive switching between the two options; only the
        /// prompts change.
        /// </summary>
        private void SetupManualDataDesignPage ( )
        {
            // Add an ultradatasource to the control that will be on that panel
            // 
            if ( null == this.ultraDataSource )
            {
                this.ultraDataSource = new UltraDataSource ( );
            }
            
			if (SelectedDataDesignOption == Infragistics.Win.UltraWinGrid.Design.QuickStartControl.DATADESIGN_OPTION_CREATE_DATASOURCE)
			{
				this.lblDefineSchemaManualllyPrompt_1.Text	= Shared.SR.GetString("QuickStart_CreateDataSource_1");
				this.lblDefineSchemaManualllyPrompt_2.Text	= Shared.SR.GetString("QuickStart_CreateDataSource_2");
			}
			else
			{
				this.lblDefineSchemaManualllyPrompt_1.Text	= Shared.SR.GetString("QuickStart_ManuallyDefineSchema_1");
				this.lblDefineSchemaManualllyPrompt_2.Text	= Shared.SR.GetString("QuickStart_ManuallyDefineSchema_2");
			}
            if ( null == this.ultraDataSourceDesignerControl )
            {
                this.ultraDataSourceDesignerControl = new Infragistics.Win.UltraWinDataSource.Design.UltraDataSourceDesignerControl();

                this.ultraDataSourceDesignerControl.DirtyStateChanged += new Infragistics.Win.UltraWinDataSource.Design.UltraDataSourceDesignerControl.DirtyStateChangedEventHandler(this.OnDataSourceDesignerControlDirtyStateChanged);

  
                // On first use the editor is added to the manual page, docked to fill it, put in
                // schema mode with the navigation tree hidden, and initialized from
                // ultraDataSource with no grid.
                this.pnlQuickStartEditDataStructure.Controls.Add( this.ultraDataSourceDesignerControl );
                this.ultraDataSourceDesignerControl.BringToFront();
                this.ultraDataSourceDesignerControl.Dock = System.Windows.Forms.DockStyle.Fill;

                this.ultraDataSourceDesignerControl.Mode = UltraDataSourceDesignerControlMode.Schema;
                this.ultraDataSourceDesignerControl.ShowNavigationTree = false;

                this.ultraDataSourceDesignerControl.InitializeFrom ( this.ultraDataSource, null );
            }
        }

        /// <summary>
        /// The surrogate is made once. The property grid is re-initialized and pointed at it on
        /// every bind selection.
        /// </summary>
        private void SetupBindToDataSourcePage()
        {
            if ( null == dataPropertiesSurrogate )
                dataPropertiesSurrogate = new DataPropertiesSurrogate ( this.gridBeingDesigned );
        

            this.pgSelectDataSource.Initialize ( this.gridBeingDesigned );
            this.pgSelectDataSource.SelectedObject = dataPropertiesSurrogate;
        }


        /// <summary>
        /// Records GridWork under the index of the tab being left. Indexes 4 and 5 have no slot and
        /// are skipped.
        /// </summary>
        private void SnapShotCurrentStep()
        {                        
            int tabIndex = this.tabMain.SelectedTab.Index;

            if ( tabIndex >= endOfStepSnapShots.Length )
                return;

            if ( null == endOfStepSnapShots[tabIndex] )
            {
                endOfStepSnapShots[tabIndex] = new Infragistics.Win.UltraWinGrid.UltraGrid ( );
                if ( null != this.gridBeingDesigned.FindForm( ) )
                {
                    endOfStepSnapShots[tabIndex].BindingContext = this.gridBeingDesigned.FindForm().BindingContext;
                }
                else
                {
                    endOfStepSnapShots[tabIndex].BindingContext = new System.Windows.Forms.BindingContext();
                }
            }

            // The snapshot grid is bound to the current data choice before the layout copy, so it
            // holds the same structure the layout refers to.
            endOfStepSnapShots[tabIndex].SetDataBinding (selectedDataSource, selectedDataMember );
            Utility.CopyDisplayLayout ( this.GridWork, endOfStepSnapShots[tabIndex], PropertyCategories.All );
        }

        /// <summary>
        /// Writes the session to the grid being designed, and only when IsDirty is set. The data
        /// choice is applied first, and only when selectedDataSource is non-null; then GridWork's
        /// whole layout is copied.
        /// </summary>
        private void UpdateControlBeingDesigned()
        {
            if ( this.IsDirty )
            {
                if ( null != this.selectedDataSource )
                {
                    switch ( SelectedDataDesignOption )
                    {
                        // Creates an UltraDataSource on the design surface through IDesignerHost
                        // and copies the wizard's schema into it. The wizard's own ultraDataSource
                        // is never handed to the grid.
                        case DATADESIGN_OPTION_CREATE_DATASOURCE:
                        {
                            // Get the design host from the designer
                            // 
                            System.ComponentModel.Design.IDesignerHost host = this.designerDialog.Designer.InternalGetService ( typeof ( System.ComponentModel.Design.IDesignerHost ) ) as System.ComponentModel.Design.IDesignerHost;

                            if ( null != host )
                            {
                                // Add a reference to the typeresolutionservice.  This will guarantee that
                                // at component adding time, that the component will get added.  Normally, one
                                // doesn't need to do this, but this is a back-door, programmatic way in which
                                // we're adding a component, so need to do it differently.
                                // 
                                System.ComponentModel.Design.ITypeResolutionService trs = this.designerDialog.Designer.InternalGetService( typeof( System.ComponentModel.Design.ITypeResolutionService ) ) as System.ComponentModel.Design.ITypeResolutionService;
                                if ( null != trs )
                                    trs.ReferenceAssembly( typeof( UltraDataSource ).Assembly.GetName( ) );


                                // Create a component using the idesignerhost and typeof our datasource
                                // 
                                UltraDataSource dataSource = host.CreateComponent ( typeof( UltraDataSource ) ) as UltraDataSource;

                                if ( null != dataSource )
                                {
                                    // Copy schema info from their data source instance into our newly created one
                                    // 
                                    Utility.CopySchemaBetweenUltraDataSources ( this.selectedDataSource as UltraDataSource, dataSource );

                                    // Set the datasource property of the control being designed to our newly created datasource
                                    // 
                                    this.gridBeingDesigned.DataSource = dataSource;
                                }
                            }
                            else
                            {
                                // Without a designer host no component is created and the grid's
                                // DataSource stays as it was; the layout copy below still runs.
                                MessageBox.Show ( this, "Error creating UltraDataSource component - can't find DesignerHostService!" );
                            }
                            
                            break;
                        }

                        // Gives the grid the structure of the wizard's ultraDataSource without
                        // setting its DataSource.
                        case DATADESIGN_OPTION_MANUAL:
                        {
                            IGridDesignInfo thisAsDesignInfo = this.gridBeingDesigned;
                            thisAsDesignInfo.ExtractDataStructure( this.selectedDataSource, this.selectedDataMember );
                            break;
                        }

                        // Binds the grid to the picked source and member.
                        case DATADESIGN_OPTION_BIND:
                        {                        
                            this.gridBeingDesigned.DataSource = this.selectedDataSource;
                            this.gridBeingDesigned.DataMember = this.selectedDataMember;
                            break;
                        }

                        case DATADESIGN_OPTION_NONE:
                        case DATADESIGN_OPTION_NOSTRUCTURE:
                        {
                            // Don't do anything
                            // 
                            break;
                        }
                    }
                }

                // Runs after the data changes above, so the layout is applied to the structure
                // just set.
                Utility.CopyDisplayLayout ( this.GridWork, this.gridBeingDesigned, PropertyCategories.All );
            }
            
        }
		/// <summary>
		/// Event handler for the 'DirtyStateChanged' event of the UltraDataSourceDesignerControl.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">An <see cref="UltraDataSourceDesignerControl.DirtyStateChangedEventArgs"/> that contains information about the event.</param>
		private void OnDataSourceDesignerControlDirtyStateChanged(object sender, Infragistics.Win.UltraWinDataSource.Design.UltraDataSourceDesignerControl.DirtyStateChangedEventArgs e)
		{
			// Only a change to dirty is passed on. The editor going clean never clears the session
			// flag.
			if ( e.DirtyState == true )
				this.IsDirty = true;
		}

        /// <summary>
        /// Marks the session dirty through the property, which also refreshes the nav buttons.
        /// </summary>
        private void OnPropertyChanged(object sender, System.EventArgs e)
        {
            this.IsDirty = true;
        }
        #endregion // Private Methods

        
        #region Handlers for embedded controls
        
            /// <summary>
            /// Each page's dirty event marks both the session and the current step's bit. The step
            /// bit lets Previous warn, and for Appearance Browser and Bands and Columns it makes
            /// CommitCurrentStep copy the page's preview. The field is assigned rather than the
            /// property, so the buttons are not refreshed.
            /// </summary>
            private void appearanceBrowserPageControl1_DirtyStateChanged(object sender, System.EventArgs e)
            {
                this.isDirty = true;
                this.IsStepDirty = true;
            }

            private void bandsAndColumnsPageControl1_DirtyStateChanged(object sender, System.EventArgs e)
            {
                this.isDirty = true;
                this.IsStepDirty = true;
            }

            private void featurePickerPageControl1_DirtyStateChanged(object sender, System.EventArgs e)
            {
                this.isDirty = true;
                this.IsStepDirty = true;
            }


        /// <summary>
        /// Combo handlers act only when their group's option is checked, so a change in the other
        /// group's combo does nothing.
        /// </summary>
        private void coPresetsLook_ValueChanged(object sender, System.EventArgs e)
        {
            if ( optSeparatePresets.CheckedIndex >= 0 )
                ApplySelectedPresets ( );
        }


        private void coPresetsCombined_ValueChanged(object sender, System.EventArgs e)
        {
            if ( optCombinedPresets.CheckedIndex >= 0 )
                ApplySelectedPresets ( );
        }

        private void coPresetsBehavior_ValueChanged(object sender, System.EventArgs e)
        {
            if ( optSeparatePresets.CheckedIndex >= 0 )
                ApplySelectedPresets ( );
        }

        /// <summary>
        /// Checking one group unchecks the other, swaps which panel is enabled, and rebuilds the
        /// preview from the newly active group.
        /// </summary>
        private void optCombinedPresets_ValueChanged(object sender, System.EventArgs e)
        {
            if ( optCombinedPresets.CheckedIndex >= 0 )
            {
                this.optSeparatePresets.CheckedIndex = -1;
                this.pnlSeparatePresets.Enabled = false;
                this.pnlCombinedPresets.Enabled = true;

                ApplySelectedPresets ( );
            }
        }

        private void optSeparatePresets_ValueChanged(object sender, System.EventArgs e)
        {
            if ( optSeparatePresets.CheckedIndex >= 0 )
            {
                this.optCombinedPresets.CheckedIndex = -1;
                this.pnlCombinedPresets.Enabled = false;
                this.pnlSeparatePresets.Enabled = true;

                ApplySelectedPresets ( );
            }
        }
        #endregion // Handlers for embedded controls

    }
    #endregion // QuickStartControl
}
