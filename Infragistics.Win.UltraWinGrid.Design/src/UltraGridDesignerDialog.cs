/*
 * Builds the grid designer dialog and manages its lifetime around the grid being designed. The
 * constructor rejects a null grid or designer, builds the form's controls, puts the preset preview
 * grid into design mode and stores the grid and designer. It records once whether the grid already
 * had a data structure, hands the grid to the embedded property grid and subscribes to the grid's
 * PropertyChanged event. Dispose undoes that wiring in reverse: it detaches the dirty-state
 * handlers from each page control that exists, disposes those controls, drops the grid
 * subscription and disposes the component container. The constructor's PropertyChanged
 * subscription and Dispose's removal of it must stay paired.
 */
#region Using directives

using System;

using Infragistics.Win.UltraWinGrid;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Shared;


#endregion //Using directives

namespace Infragistics.Win.UltraWinGrid.Design
{
	/// <summary>
	/// Summary description for UltraGridDesignerDialog.
	/// </summary>
	internal partial class UltraGridDesignerDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// Single-letter keys that tell the designer's tab pages apart. Each value must be
		/// distinct, because one key stands for one page. lastSelectedTabPage starts at the basic
		/// settings key, so a new dialog defaults to that page.
		/// </summary>
		private const string DESIGNER_TABPAGE_BASICSETTINGS = "A";
		private const string DESIGNER_TABPAGE_COLUMNARRANGEMENTOVERVIEW = "B";
		private const string DESIGNER_TABPAGE_COLUMNSEDITOR = "C";
		private const string DESIGNER_TABPAGE_DATASCHEMA = "D";
		private const string DESIGNER_TABPAGE_BANDANDCOLUMNSETTINGS = "E";
		private const string DESIGNER_TABPAGE_ROWLAYOUTDESIGNER = "F";
		private const string DESIGNER_TABPAGE_CONTROLSETTINGS = "G";
		private const string DESIGNER_TABPAGE_MANAGEPRESETS = "H";
		private const string DESIGNER_TABPAGE_PROPERTYGRID = "I";
		private const string DESIGNER_TABPAGE_GROUPSANDLEVELSDESIGNER = "J";
		private const string DESIGNER_TABPAGE_PRESETS = "K";
		private const string DESIGNER_TABPAGE_LOADSAVELAYOUT = "L";
		private const string DESIGNER_TABPAGE_WEBBROWSER = "M";
		private const string DESIGNER_TABPAGE_FEATUREPICKER = "N";
		private const string DESIGNER_TABPAGE_APPEARANCEBROWSER = "O";

		/// <summary>
		/// Keys for the preset tabs, which split presets into look, behavior and combined groups.
		/// These are readable words, unlike the single-letter designer page keys above.
		/// </summary>
		private const string PRESET_TABPAGE_LOOK = "Look";
		private const string PRESET_TABPAGE_BEHAVIOR = "Behavior";
		private const string PRESET_TABPAGE_ALL = "All";

		/// <summary>
		/// Container for non-visual components created with the form. Dispose releases it only on
		/// the managed path and only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.UltraLabelEx lblTitle;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.ImageList imageList1;
		private Infragistics.Win.Misc.UltraButton cmdOK;
		private Infragistics.Win.Misc.UltraButton cmdApply;
		private Infragistics.Win.Misc.UltraButton cmdCancel;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Panel pnlNavigation;
		private Infragistics.Win.UltraWinTree.UltraTree treeView1;
		private System.Windows.Forms.Panel pnlFrames;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabMainDesigner;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
		private System.Windows.Forms.Panel pnlBasicSettings;
		private System.Windows.Forms.PictureBox pictureBox7;
		private Infragistics.Win.Misc.UltraButton cmdDataSchema;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl4;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl6;
		private System.Windows.Forms.Panel pnlBandColumnSettingsOK;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.Panel pnlBandColumnSettingsNG;
		private System.Windows.Forms.PictureBox pictureBox5;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl7;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl8;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl9;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl10;
		private Infragistics.Shared.UltraPropPagePropertyGrid propertyGrid1;
		private System.Windows.Forms.PictureBox pictureBox8;
		private Infragistics.Win.Misc.UltraButton cmdDataSchema2;
		private System.Windows.Forms.PictureBox pictureBox9;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.Label label48;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl11;
		private Infragistics.Win.Misc.UltraButton cmdDesignColumnArrangement;
		private System.Windows.Forms.PictureBox pictureBox10;
		private System.Windows.Forms.Label label37;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.PictureBox pictureBox14;
		private System.Windows.Forms.PictureBox pictureBox6;
		private System.Windows.Forms.PictureBox pictureBox11;
		private System.Windows.Forms.PictureBox pictureBox12;
		private System.Windows.Forms.PictureBox pictureBox16;
		private System.Windows.Forms.PictureBox pictureBox17;
		private System.Windows.Forms.PictureBox pictureBox18;
		private System.Windows.Forms.PictureBox pictureBox19;
		private System.Windows.Forms.PictureBox pictureBox21;
		private Infragistics.Win.UltraLabelEx lblColumnArrangementOverviewTitle;
		private Infragistics.Win.UltraLabelEx lblBasicSettingsTitle;
		private Infragistics.Win.UltraLabelEx lblDataSchemaTitle;
		private Infragistics.Win.UltraLabelEx lblBandAndColumnSettingsOverviewTitle;
		private System.Windows.Forms.Panel pnlPropertyGrid;
		private Infragistics.Win.UltraLabelEx lblPropertyGridTitle;
		private Infragistics.Win.Misc.UltraButton cmdEditSchema;
		private Infragistics.Win.Misc.UltraButton cmdBindToDataSource;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.PictureBox pictureBox29;
		private System.Windows.Forms.PictureBox pictureBox30;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl14;
		private System.Windows.Forms.Panel pnlPresets;
		private System.Windows.Forms.PictureBox pictureBox32;
		private System.Windows.Forms.PictureBox pictureBox34;
		private Infragistics.Win.Misc.UltraButton cmdPresets;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl15;
		private System.Windows.Forms.ToolTip toolTip1;
		private Infragistics.Win.UltraWinEditors.UltraOptionSet opColumnArrangementMode;
		private Infragistics.Win.UltraWinGrid.UltraGrid gridPresetPreview;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl16;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl17;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl18;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabPresets;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtPresetDescription;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor coPresets;
		private Infragistics.Win.Misc.UltraButton cmdApplyPreset;
		private System.Windows.Forms.ImageList imageListPresets;
		private Infragistics.Win.UltraLabelEx lblPresetPreviewTitle;
		private Infragistics.Win.Misc.UltraButton cmdManagePresets;
		private System.Windows.Forms.Panel pnlLayoutsMain;
		private System.Windows.Forms.PictureBox pictureBox15;
		private System.Windows.Forms.Panel pnlLayoutsTop;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl5;
		private Infragistics.Win.UltraLabelEx lblPresetsTitle;
		private Infragistics.Win.UltraLabelEx lblManageControlLayoutsTitle;
		private Infragistics.Win.UltraLabelEx lblManagePresetsTitle;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.Panel pnlPresetPreview;
		private System.Windows.Forms.Panel pnlPresetLeft;
		private System.Windows.Forms.Panel pnlControlSettingsTop;
		private System.Windows.Forms.PictureBox pictureBox13;
		private System.Windows.Forms.PictureBox pictureBox31;
		private System.Windows.Forms.Panel pnlControlSettingsMain;
		private System.Windows.Forms.Splitter splitterMain;
		private System.Windows.Forms.Splitter splitterPresets;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl tabMain;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage3;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl19;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl20;
		private System.Windows.Forms.Panel pnlDesignerNavButtons;
		private Infragistics.Win.Misc.UltraButton cmdPreferences;

        /// <summary>
        /// The grid this dialog edits. The constructor sets it to a non-null value and subscribes
        /// to its PropertyChanged event, and Dispose relies on this field to remove that
        /// subscription again.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGridBase gridBeingDesigned = null;
        /// <summary>
        /// Navigation tree nodes, one for each designer area. They start null, so any code that
        /// uses them has to run after they are assigned.
        /// </summary>
        private Infragistics.Win.UltraWinTree.UltraTreeNode nodeControlSettings = null;
		private Infragistics.Win.UltraWinTree.UltraTreeNode nodeFeaturePicker = null;
        private Infragistics.Win.UltraWinTree.UltraTreeNode nodeBasicSettings = null;
        private Infragistics.Win.UltraWinTree.UltraTreeNode nodeDataSchema = null;
		private Infragistics.Win.UltraWinTree.UltraTreeNode nodePresets = null;
		private Infragistics.Win.UltraWinTree.UltraTreeNode nodeManagePresets = null;
		private Infragistics.Win.UltraWinTree.UltraTreeNode nodeAppearanceBrowser = null;
		private Infragistics.Win.UltraWinTree.UltraTreeNode nodeBandColumnSettings = null;
        private Infragistics.Win.UltraWinTree.UltraTreeNode nodeManageLayouts = null;
        private Infragistics.Win.UltraWinTree.UltraTreeNode nodeInfragisticsDotCom = null;

        /// <summary>
        /// Set once in the constructor from Utility.DoesGridHaveDataStructure. It is a snapshot
        /// taken at construction and does not follow later changes to the grid's structure.
        /// </summary>
        private bool gridHadStructureWhenDesignerStarted = false;
        private Infragistics.Win.UltraWinEditors.UltraOptionSet opPresetMode;
		
        /// <summary>
        /// Page controls that start null and may stay null for the dialog's whole life. For that
        /// reason Dispose null-checks each one before it detaches handlers or calls Dispose.
        /// </summary>
        private Infragistics.Shared.UltraObjectPropertiesPage ultraObjectPropertiesPage = null;
        private RowLayoutPageControl rowLayoutPageControl = null;
        private GroupsAndLevelsPageControl groupsAndLevelsPageControl = null;
        private ColumnEditorPageControl columnEditorPageControl = null;

        /// <summary>
        /// Starts false. Its name suggests it guards the column arrangement option set against
        /// handling its own selection changes while that selection is set from code.
        /// </summary>
        private bool ignoreColumnArrangementTypeSelection = false;


        /// <summary>
        /// The designer that opened this dialog. The constructor requires it to be non-null.
        /// </summary>
        private UltraGridDesigner ultraGridDesigner = null;
		/// <summary>
		/// Starts null, so no transaction is open when the dialog is created.
		/// </summary>
		private DesignerTransaction designerTransaction = null;
		/// <summary>
		/// Starts false. The page controls report their changes through OnDirtyStateChanged, which
		/// Dispose detaches from each of them.
		/// </summary>
		private bool isDirty = false;

        private PresetsManager presetsManager = null;

        private ManageLayoutsPageControl manageLayoutsPageControl = null;
		/// <summary>
		/// Starts null. dialogLoadingCompleted starts false, so anything that checks it sees the
		/// dialog as still loading until the flag is set.
		/// </summary>
		private FaderForm faderForm = null;
		private bool dialogLoadingCompleted = false;
        private System.Windows.Forms.ImageList imageListPresets2;
		private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraButton cmdNewPreset;
        private Infragistics.Win.Misc.UltraButton cmdDeletePreset;
        private Infragistics.Win.Misc.UltraButton cmdPresetsMoreOptions;
        private Infragistics.Win.Misc.UltraButton cmdEditPreset;

        private System.Windows.Forms.Label lblCurrentSchema;
        private System.Windows.Forms.Label lblEditSchemaNote;
        private System.Windows.Forms.Label lblBindToDataSourceNote;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl12;
		private Infragistics.Win.UltraLabelEx ultraLabelEx2;
		private System.Windows.Forms.Panel pnlFeaturePicker;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl13;
		private Infragistics.Win.UltraLabelEx ultraLabelEx3;
		private System.Windows.Forms.Panel pnlAppearanceBrowser;
        private IGWebBrowser webBrowser = null;
		private System.Windows.Forms.Label label10;
		private Infragistics.Win.Misc.UltraButton cmdFeaturePicker;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.PictureBox pictureBox20;
		private System.Windows.Forms.PictureBox pictureBox22;
		private Infragistics.Win.Misc.UltraButton cmdAppearanceBrowser;
		private Infragistics.Win.Misc.UltraButton cmdOpenInBrowser;
		private System.Windows.Forms.PictureBox pictureBox23;
		private System.Windows.Forms.PictureBox pictureBox24;
		private Infragistics.Win.Misc.UltraLabel lblBeforeApplyPreset;
		private System.Windows.Forms.Label lblBasicSettings1;
		private System.Windows.Forms.Label lblBasicSettingsHeading4;
		private System.Windows.Forms.Label lblBasicSettingsHeading1;
		private System.Windows.Forms.Label lblBasicSettingsHeading2;
		private System.Windows.Forms.Label lblBasicSettingsHeading1_1;
		private System.Windows.Forms.Label lblBasicSettingsHeading1_2;
		private System.Windows.Forms.Label lblBasicSettingsHeading2_1;
		private System.Windows.Forms.Label lblBasicSettingsHeading2_2;
		private System.Windows.Forms.Label lblBasicSettingsHeading3_2;
		private System.Windows.Forms.Label lblBasicSettingsHeading3;
		private System.Windows.Forms.Label lblBasicSettingsHeading3_1;
		private System.Windows.Forms.Label lblBasicSettingsHeading4_1;
		private System.Windows.Forms.Label lblBasicSettingsHeading4_2;
		private System.Windows.Forms.Label lblColumnArrangementHeading3_1;
		private System.Windows.Forms.Label lblColumnArrangementHeading3;
		private System.Windows.Forms.Label lblColumnArrangementHeading2;
		private System.Windows.Forms.Label lblColumnArrangementHeading1;
		private System.Windows.Forms.Label lblColumnArrangementOverview1;
		private System.Windows.Forms.Label lblColumnArrangementHeading1_1;
		private System.Windows.Forms.Label lblColumnArrangementHeading1_2;
		private System.Windows.Forms.Label lblColumnArrangementHeading2_1;
		private System.Windows.Forms.Label lblDataSchema1;
		private System.Windows.Forms.Label lblDataSchemaHeading1;
		private System.Windows.Forms.Label lblDataSchemaHeading1_3;
		private System.Windows.Forms.Label lblDataSchemaHeading1_1;
		private System.Windows.Forms.Label lblDataSchemaHeading1_2;
		private System.Windows.Forms.Label lblDataSchemaHeading2;
		private System.Windows.Forms.Label lblBandAndColumnSettingsHeading6;
		private System.Windows.Forms.Label lblBandAndColumnSettingsHeading1;
		private System.Windows.Forms.Label lblBandAndColumnSettingsHeading5;
		private System.Windows.Forms.Label lblBandAndColumnSettingsHeading3;
		private System.Windows.Forms.Label lblBandAndColumnSettingsHeading2;
		private System.Windows.Forms.Label lblBandAndColumnSettingsHeading4;
		private System.Windows.Forms.Label lblBandAndColumnSettingsHeading7;
		private System.Windows.Forms.Label lblBandAndColumnSettingsHeading8;
        /// <summary>
        /// Starts false, meaning the mode designer has not been initialized yet.
        /// </summary>
        private bool modeDesignerInitialized = false;

		private System.Windows.Forms.Label lblControlSettingsHeading1;
		private System.Windows.Forms.Label lblControlSettingsHeading2;
		private Infragistics.Win.UltraLabelEx lblControlSettingsTitle;
		private System.Windows.Forms.Label lblManagePresetsHeading1;
		private System.Windows.Forms.Label lblPresetsHeading1;
		private System.Windows.Forms.Label lblPresetsHeading5;
		private System.Windows.Forms.Label lblPresetsHeading4;
		private System.Windows.Forms.Label lblPresetsHeading3;
		private System.Windows.Forms.Label lblPresetsHeading2;
		private System.Windows.Forms.Label lblManageControlLayoutsHeading1;

		/// <summary>
		/// Default expanded states for the navigation tree's top-level nodes. Only the band
		/// settings node starts expanded (true); all the others start collapsed.
		/// </summary>
		private bool registrySettingBasicSettingsNodeExpanded = false;
		private bool registrySettingDataStructureNodeExpanded = false;
		private bool registrySettingPresetsNodeExpanded = false;
		private bool registrySettingBandSettingsNodeExpanded = true;
		private bool registrySettingControlSettingsNodeExpanded = false;
		private bool registrySettingInfragisticsDotComNodeExpanded = false;

		private QuickStartControl quickStartControl = null;
		/// <summary>
		/// Quick-start and transition preferences. All four start true until something else assigns
		/// them.
		/// </summary>
		private bool showQuickStartOnNewControlInstance = true;
		private bool showQuickStartPreviousStepWarning = true;
		private bool useDialogTransitionEffects = true;
		private bool showStartButton = true;

		/// <summary>
		/// Remembered selection indexes for the look, behavior and combined preset lists. Each
		/// starts at 0, the first entry.
		/// </summary>
		private int cachedLookPresetSelection = 0;
		private int cachedBehaviorPresetSelection = 0;
		private int cachedCombinedPresetSelection = 0;

		/// <summary>
		/// Copied from the constructor's quickStartMode argument and not changed anywhere else in
		/// this code.
		/// </summary>
		private bool isQuickStartMode = false;
		private string lastSelectedTabPage = DESIGNER_TABPAGE_BASICSETTINGS;

		private FeaturePickerPageControl featurePickerPageControl = null;
		private AppearanceBrowserPageControl appearanceBrowserPageControl = null;

		/// <summary>
		/// presetsPageDirty starts false and the prompt flag starts true. Together they decide
		/// whether unsaved preset changes should prompt the user when the presets page is left.
		/// </summary>
		private bool presetsPageDirty = false;
		private bool promptWhenExitingDirtyPresetsPage = true;
		private bool propertyGridHelpVisible = true;
		private bool displayNestedBands = false;

		#region Initialization, Disposing methods

        /// <summary>
        /// Wires the dialog to the grid and designer. Control creation, property grid setup and the
        /// event subscription all follow the two null checks, so a rejected argument leaves no
        /// handler attached to the grid.
        /// </summary>
        internal UltraGridDesignerDialog(UltraGridBase grid, UltraGridDesigner ultraGridDesigner, bool quickStartMode)
		{
			//
			// Required for Windows Form Designer support
			//

            if (grid == null)
            {
                throw new ArgumentNullException("UltraGridDesignerDialog constructor - null grid parameter!");
            }

            if (ultraGridDesigner == null)
            {
                throw new ArgumentNullException("UltraGridDesignerDialog constructor - null ultraGridDesigner parameter!");
            }

			// gridPresetPreview and propertyGrid1 have no field initializers and are used just
			// below. This call, which in the Windows Forms pattern creates them, therefore has to
			// run first, or those lines would dereference null.
			InitializeComponent();

            // Explicitly set the grid to DesignMode = true
            ((IGridDesignInfo)this.gridPresetPreview).DesignMode = true;

            // The grid must be stored before the Utility call below, because that call reads this
            // field.
            gridBeingDesigned = grid;
            this.ultraGridDesigner = ultraGridDesigner;

            this.isQuickStartMode = quickStartMode;

            // Evaluated once here, after gridBeingDesigned has been set.
            this.gridHadStructureWhenDesignerStarted = Utility.DoesGridHaveDataStructure(this.gridBeingDesigned);

			// Points the embedded property grid at the grid being designed, so it edits that
			// grid's properties.
			this.propertyGrid1.Initialize(grid);

			// This subscription lets the grid hold a reference to the dialog. Dispose removes it;
			// a delegate created again from the same instance and method compares equal, so the -=
			// there matches this +=.
			grid.PropertyChanged += new PropertyChangedEventHandler(OnGridPropertyChanged);
		}

        /// <summary>
        /// Standard Dispose pattern. The dialog's own managed resources are released only when
        /// disposing is true, and the base Form is always told to clean up.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// When disposing is false the call is coming from the finalizer, where other managed
			// objects may already be finalized, so none of them are touched.
			if (disposing)
			{
                // Only the reference is released here; Dispose is not called on the presets
                // manager.
                if (this.presetsManager != null)
                {
                    this.presetsManager = null;
                }

                // Each page control gets the same sequence: detach the handler, dispose the
                // control, null the field. Detaching first stops a dirty-state event raised during
                // the control's own disposal from reaching this dialog while it is being torn
                // down.
                if (null != this.rowLayoutPageControl)
                {
                    this.rowLayoutPageControl.DirtyStateChanged -= new EventHandler(OnDirtyStateChanged);
                    this.rowLayoutPageControl.Dispose();
                    this.rowLayoutPageControl = null;
                }

                if (null != this.columnEditorPageControl)
                {
                    this.columnEditorPageControl.DirtyStateChanged -= new EventHandler(OnDirtyStateChanged);
                    this.columnEditorPageControl.Dispose();
                    this.columnEditorPageControl = null;
                }

                if (null != this.groupsAndLevelsPageControl)
                {
                    this.groupsAndLevelsPageControl.DirtyStateChanged -= new EventHandler(OnDirtyStateChanged);
                    this.groupsAndLevelsPageControl.Dispose();
                    this.groupsAndLevelsPageControl = null;
                }

                // The properties page reports changes through StateDirtied rather than
                // DirtyStateChanged. It is still routed to the same OnDirtyStateChanged handler,
                // so the matching event has to be detached here.
                if (null != this.ultraObjectPropertiesPage)
                {
                    this.ultraObjectPropertiesPage.StateDirtied -= new EventHandler(OnDirtyStateChanged);
                    this.ultraObjectPropertiesPage.Dispose();
                    this.ultraObjectPropertiesPage = null;
                }

                if (null != this.manageLayoutsPageControl)
                {
                    this.manageLayoutsPageControl.DirtyStateChanged -= new EventHandler(OnDirtyStateChanged);
                    this.manageLayoutsPageControl.Dispose();
                    this.manageLayoutsPageControl = null;
                }

                // The web browser and quick-start control have no handler detached in this method;
                // they are only disposed and their fields cleared.
                if (null != this.webBrowser)
                {
                    this.webBrowser.Dispose();
                    this.webBrowser = null;
                }

                if (null != this.quickStartControl)
                {
                    this.quickStartControl.Dispose();
                    this.quickStartControl = null;
                }

                // Same detach, dispose and null sequence as the page controls above, written with
                // != null instead of the reversed comparison.
                if (this.featurePickerPageControl != null)
                {
                    this.featurePickerPageControl.DirtyStateChanged -= new EventHandler(OnDirtyStateChanged);
                    this.featurePickerPageControl.Dispose();
                    this.featurePickerPageControl = null;
                }

                if (this.appearanceBrowserPageControl != null)
                {
                    this.appearanceBrowserPageControl.DirtyStateChanged -= new EventHandler(OnDirtyStateChanged);
                    this.appearanceBrowserPageControl.Dispose();
                    this.appearanceBrowserPageControl = null;
                }

                // Reverses the constructor's subscription. Without this, the grid's event would
                // keep a reference to the disposed dialog and would keep calling
                // OnGridPropertyChanged on it.
                if (this.gridBeingDesigned != null)
                {
                    gridBeingDesigned.PropertyChanged -= new PropertyChangedEventHandler(OnGridPropertyChanged);
                }

                // components may be null if no component was ever added to the container.
                if( components != null )
					components.Dispose();
			}
			// Runs on both the managed and the finalizer path, so the base Form always releases
			// its own resources.
			base.Dispose( disposing );
		}

		#endregion //Initialization, Disposing methods
    }
}
