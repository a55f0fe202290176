using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid.Design
{
	#region UltraGridDesignerDialog class
	
	internal partial class UltraGridDesignerDialog : System.Windows.Forms.Form
	{
		#region Private enums
		
		/// <summary>
		/// Internal enum for types of nodes available in the main tree on the dialog.
		/// </summary>
		private enum NodeType
		{
			/// <summary>
			/// The values are assigned explicitly and 17 is unused. Existing numbers should stay
			/// unchanged if they are relied on anywhere.
			/// </summary>
			ControlSettings = 0,
			BasicSettings = 1,
			FeaturePicker = 2,
			DataSchema = 3,
			Presets = 4,
			ManagePresets = 5,
			AppearanceBrowser = 6,
			BandAndColumnSettings = 7,
			Band = 8,
			Columns = 9,
			ColumnArrangementOverview = 10,
			ColumnArrangementDesigner = 11,
			ManageLayouts = 12,
			InfragisticsWebsite = 13,
			InfragisticsWebsiteKB = 14,
			InfragisticsWebsiteNewsGroup = 15,
			InfragisticsWebsiteTutorials = 16,
			InfragisticsWebsiteDevCenter = 18,
			InfragisticsWebsiteCodeSamples = 19,
		}

		#endregion // Private enums
		
		#region Private nested classes

		/// <summary>
		/// Internal class for creating info objects that can be attached to nodes in the main tree on the dialog.
		/// </summary>
		private class NodeInfo
		{
			#region Members

			/// <summary>
			/// The defaults apply only until the constructor assigns both fields.
			/// </summary>
			private NodeType nodeType		= NodeType.ControlSettings;
			private object nodeData			= null;

			#endregion // Members
			#region Constructor

			internal NodeInfo(NodeType nodeType, object nodeData)
			{
				this.nodeType	= nodeType;
				this.nodeData	= nodeData;
			}

			#endregion // Constructor
			#region Internal properties

			internal object NodeData
			{
				get
				{
					return this.nodeData;
				}
				set
				{
					this.nodeData = value;
				}
			}
			internal NodeType NodeType
			{
				get
				{
					return this.nodeType;
				}
				set
				{
					this.nodeType = value;
				}
			}
			
			#endregion // Internal properties
		}

		#endregion // Private nested classes

		#region Private constants
		
		// these equate to the URLS for the Infragistics website.

		private static readonly string	IG_WEB_REDIRECT_KEY_REDIRECT_PAGE	= "http://devcenter.vendor.example/scripts/redirects.aspx";
		/// <summary>
		/// Each key is a query string appended to the redirect page address.
		/// </summary>
		private static readonly string	IG_WEB_REDIRECT_KEY_HOMEPAGE		= "?page=Home";
		private static readonly string	IG_WEB_REDIRECT_KEY_KB				= "?page=KB";	
		private static readonly string	IG_WEB_REDIRECT_KEY_NEWSGROUP		= "?page=NewsGroupWinGrid";	
		private static readonly string	IG_WEB_REDIRECT_KEY_TUTORIALS		= "?page=TutorialsWinGrid";	
		private static readonly string	IG_WEB_REDIRECT_KEY_DEVCENTER		= "?page=DevCenter";	
		private static readonly string	IG_WEB_REDIRECT_KEY_CODESAMPLES		= "?page=CodeSamplesWinGrid";

		/// <summary>
		/// This is a path under a registry root, not a full key.
		/// </summary>
		internal static readonly string	DESIGNER_REG_KEY					= @"Software\Infragistics\UltraWinGrid\DesignerDialog";
		internal static readonly string	USERDEFINED_PRESETSFOLDERS_REG_KEY	= "UserDefinedPresetsFolders";

		/// <summary>
		/// These mode identifiers share letters with the tab keys used in SetTabPageFromTreeNode.
		/// </summary>
		private static readonly string	MODE_TABPAGE_DESIGNER		= "A";
		private static readonly string	MODE_TABPAGE_QUICKSTART		= "B";

		#endregion // Private constants

		#region Private methods
		
		#region SetTabPageFromNode

		/// <summary>
		/// Primary method for controlling which tab page is displayed and setting up its contents
		/// based on a node selected in the main treeview on the dialog.
		/// </summary>
		/// <param name="node"></param>
		private void SetTabPageFromTreeNode(UltraTreeNode node)
		{
			if (node == null)
				return;

			// A node without a NodeInfo tag, such as a plain grouping node, changes no page.
			NodeInfo info = node.Tag as NodeInfo;

			if (info != null)
			{
				// The band is null for nodes whose data is not an UltraGridBand, for example a
				// columns collection or a web address.
				UltraGridBand selectedBand = info.NodeData as UltraGridBand;

				switch (info.NodeType)
				{					
						#region ControlSettings
					
					case NodeType.ControlSettings:
					{
						// Each page control is created once, on first use, and then reused. Later
						// visits only refresh or reinitialize it against the current grid or node
						// data.
						if (this.ultraObjectPropertiesPage == null)
						{
							this.ultraObjectPropertiesPage = new UltraObjectPropertiesPage(this.gridBeingDesigned);
							// Every page reports its changes through OnDirtyStateChanged. This is
							// how the dialog's overall dirty state is collected.
							this.ultraObjectPropertiesPage.StateDirtied += new EventHandler(this.OnDirtyStateChanged);

							this.pnlControlSettingsMain.Controls.Add(this.ultraObjectPropertiesPage);
							this.ultraObjectPropertiesPage.BringToFront();
							this.ultraObjectPropertiesPage.Dock = DockStyle.Fill;
						}
						else
						{
							this.ultraObjectPropertiesPage.RefreshProperties();
						}

						this.ultraObjectPropertiesPage.PropertyGridHelpVisible = this.propertyGridHelpVisible;

						// Tab keys are single letters. Each one must match a tab defined on
						// tabMainDesigner, or the indexer finds nothing.
						this.tabMainDesigner.Tabs["G"].Selected = true;
						break;
					}
						#endregion // ControlSettings

						#region BasicSettings
					
					case NodeType.BasicSettings:

						this.tabMainDesigner.Tabs["A"].Selected = true;
						break;
						
						#endregion // BasicSettings

						#region FeaturePicker
					
					case NodeType.FeaturePicker:
						
						this.Cursor = Cursors.WaitCursor;
						if (this.featurePickerPageControl == null)
						{
							this.featurePickerPageControl = new FeaturePickerPageControl();
							// The same InitializeBegin call is used on first creation and on later
							// visits. This keeps the feature picker in step with any changes made
							// on other pages.
							this.featurePickerPageControl.InitializeBegin(this.gridBeingDesigned.GetType(), this.gridBeingDesigned, false);
							this.featurePickerPageControl.DirtyStateChanged += new EventHandler(this.OnDirtyStateChanged);
							this.pnlFeaturePicker.Controls.Add(this.featurePickerPageControl);
							this.featurePickerPageControl.Dock = DockStyle.Fill;
						}
						else
						{
							this.featurePickerPageControl.InitializeBegin(this.gridBeingDesigned.GetType(), this.gridBeingDesigned, false);							
						}
						this.Cursor = Cursors.Default;
						this.tabMainDesigner.Tabs["N"].Selected = true;
						break;
					
						#endregion // FeaturePicker

						#region DataSchema
					
					case NodeType.DataSchema:
						
						// Setup the tab page
						this.SetupDataSchemaPage();
						this.tabMainDesigner.Tabs["D"].Selected = true;
						break;

						#endregion // DataSchema

						#region ManagePresets
					
					case NodeType.ManagePresets:
						
						this.Cursor = Cursors.WaitCursor;

						// Setup the preview grid
						Utility.SetupPreviewGridFromGrid(this.gridPresetPreview, this.gridBeingDesigned, true);
						this.gridPresetPreview.Dock = DockStyle.Fill;
						
						// We need to reload this or updated presets (if the user customized a preset) won't get
						// loaded into the list.
						//
						this.LoadPresetsCombo(0, true);

						this.AdjustSizeOfPresetsControls();


						this.tabMainDesigner.Tabs["H"].Selected = true;

						this.Cursor = Cursors.Default;
						// Entering the page resets its dirty flag. Only changes made during this
						// visit count.
						this.presetsPageDirty = false;
						break;
						
						#endregion // ManagePresets

						#region Presets
					
					case NodeType.Presets:
						
						this.tabMainDesigner.Tabs["K"].Selected = true;
						break;
						
						#endregion // Presets

						#region AppearanceBrowser
					
					case NodeType.AppearanceBrowser:
						
						this.Cursor = Cursors.WaitCursor;
						if (this.appearanceBrowserPageControl == null)
						{
							this.appearanceBrowserPageControl = new AppearanceBrowserPageControl();
							this.appearanceBrowserPageControl.Initialize(this.gridBeingDesigned, this.gridBeingDesigned.GetType(), false);
							this.appearanceBrowserPageControl.DirtyStateChanged += new EventHandler(this.OnDirtyStateChanged);
							this.pnlAppearanceBrowser.Controls.Add(this.appearanceBrowserPageControl);
							this.appearanceBrowserPageControl.Dock = DockStyle.Fill;
						}
						else
						{
							this.appearanceBrowserPageControl.Initialize(this.gridBeingDesigned, this.gridBeingDesigned.GetType(), false);
						}
						this.Cursor = Cursors.Default;
						this.tabMainDesigner.Tabs["O"].Selected = true;
						break;
						#endregion // AppearanceBrowser

						#region BandAndColumnSettings
					
					case NodeType.BandAndColumnSettings:

						// With no data structure, the band and column settings cannot be edited.
						// The panel explaining this is shown instead of the settings panel.
						if (!Infragistics.Win.UltraWinGrid.Design.Utility.DoesGridHaveDataStructure(this.gridBeingDesigned))
						{
							// Warn the user that there's no data here to deal with
							//
							this.pnlBandColumnSettingsOK.Visible = false;
							this.pnlBandColumnSettingsNG.Dock = DockStyle.Fill;
							this.pnlBandColumnSettingsNG.Visible = true;
						}
						else
						{
							// Set up the buttons on the panel that displays when actual data exists
							//
							this.pnlBandColumnSettingsNG.Visible = false;
							this.pnlBandColumnSettingsOK.Dock = DockStyle.Fill;
							this.pnlBandColumnSettingsOK.Visible = true;
						}
						this.tabMainDesigner.Tabs["E"].Selected = true;
						break;

						#endregion // BandAndColumnSettings

						#region Band
					case NodeType.Band:

						bool frosted = false;

						// The fade covers the property grid swap only when the band page is
						// already showing. Coming from another page, the tab switch itself changes
						// the display.
						if (this.tabMainDesigner.Tabs["I"].Selected)
						{
							TabFadeOut(this.tabMainDesigner);
							frosted = true;
						}

						if (selectedBand != null)
						{
							propertyGrid1.SelectedObject = selectedBand;
							lblPropertyGridTitle.Text = Infragistics.Shared.SR.GetString("UltraGridDesignerBandPropertyGridTitle", Utility.FormatBandDisplayName( selectedBand ) );
						}
						else 
						{
							propertyGrid1.SelectedObject = null;
							lblPropertyGridTitle.Text = "";
						}

						// Fade back in only if the fade-out ran, so the overlay is never shown
						// without first being hidden.
						if (frosted)
							TabFadeIn(this.tabMainDesigner);

						this.tabMainDesigner.Tabs["I"].Selected = true;
						break;

						#endregion // Band

						#region Columns
					
					case NodeType.Columns:

						if (this.columnEditorPageControl == null)
						{
							this.columnEditorPageControl = new ColumnEditorPageControl(info.NodeData as ColumnsCollection);
							this.columnEditorPageControl.DirtyStateChanged += new EventHandler(this.OnDirtyStateChanged);
							this.tabMainDesigner.Tabs["C"].TabPage.Controls.Add(this.columnEditorPageControl);
							this.columnEditorPageControl.Dock = DockStyle.Fill;
						}
						else
						{
							this.columnEditorPageControl.Initialize(info.NodeData as ColumnsCollection);
						}

						this.tabMainDesigner.Tabs["C"].Selected = true;
						break;

						#endregion // Columns

						#region ColumnArrangementOverview
					
					case NodeType.ColumnArrangementOverview:

						// The flag is raised while CheckedIndex is set from code, so the selection
						// handler can tell this sync apart from a user choice. It must be lowered
						// afterwards, or real user changes would be ignored.
						this.ignoreColumnArrangementTypeSelection = true;

						if (selectedBand.UseRowLayout)
						{
							// Index 0 means row layout mode and index 1 means the other
							// arrangement mode. This mirrors UseRowLayout.
							this.opColumnArrangementMode.CheckedIndex = 0; 
						}
						else 
						{
							this.opColumnArrangementMode.CheckedIndex = 1; 
						}

						// Make sure the flag is reset
						//
						this.ignoreColumnArrangementTypeSelection = false;


						this.tabMainDesigner.Tabs["B"].Selected = true;
						break;
						
						#endregion // ColumnArrangementOverview

						#region ColumnArrangementDesigner
					
					case NodeType.ColumnArrangementDesigner:

						if (selectedBand != null)
						{
							// Row layout bands use the row layout designer on tab F. All other
							// bands use groups and levels on tab J.
							if (selectedBand.UseRowLayout)
							{
								if (this.rowLayoutPageControl == null)
								{
									this.rowLayoutPageControl = new RowLayoutPageControl(info.NodeData as UltraGridBand);
									this.rowLayoutPageControl.DirtyStateChanged += new EventHandler(this.OnDirtyStateChanged);
									this.tabMainDesigner.Tabs["F"].TabPage.Controls.Add(this.rowLayoutPageControl);
									this.rowLayoutPageControl.Dock = DockStyle.Fill;
								}
								else
								{
									this.rowLayoutPageControl.Initialize(info.NodeData as UltraGridBand);
								}
								this.tabMainDesigner.Tabs["F"].Selected = true;
							}
							else
							{
								if (this.groupsAndLevelsPageControl == null)
								{
									this.groupsAndLevelsPageControl = new GroupsAndLevelsPageControl(info.NodeData as UltraGridBand);
									this.groupsAndLevelsPageControl.DirtyStateChanged += new EventHandler(this.OnDirtyStateChanged);
									this.tabMainDesigner.Tabs["J"].TabPage.Controls.Add(this.groupsAndLevelsPageControl);
									this.groupsAndLevelsPageControl.Dock = DockStyle.Fill;
								}
								else
								{
									this.groupsAndLevelsPageControl.Initialize(info.NodeData as UltraGridBand);
								}
								this.tabMainDesigner.Tabs["J"].Selected = true;

							}
						}

						break;
						#endregion // ColumnArrangementDesigner

						#region ManageLayouts
					
					case NodeType.ManageLayouts:

						if (this.manageLayoutsPageControl == null)
						{
							// Make the page control
							//
							this.manageLayoutsPageControl = new ManageLayoutsPageControl(this.gridBeingDesigned);
							this.manageLayoutsPageControl.DirtyStateChanged += new EventHandler(this.OnDirtyStateChanged);

							// Set it up to fill the page
							//
							this.pnlLayoutsMain.Controls.Add(this.manageLayoutsPageControl);
							this.manageLayoutsPageControl.Dock = DockStyle.Fill;
						}

						this.tabMainDesigner.Tabs["L"].Selected = true;
						break;

						#endregion // ManageLayouts

						#region InfragisticsWebsite
					
					case NodeType.InfragisticsWebsite:
					case NodeType.InfragisticsWebsiteKB:
					case NodeType.InfragisticsWebsiteNewsGroup:
					case NodeType.InfragisticsWebsiteTutorials:
					case NodeType.InfragisticsWebsiteDevCenter:
					case NodeType.InfragisticsWebsiteCodeSamples:
						this.tabMainDesigner.Tabs["M"].Selected = true;

						// Create and initialize our dhtml webbrowser if we need to
						//
						if (this.webBrowser == null)
						{
							this.webBrowser = new IGWebBrowser();
							this.webBrowser.BeginInit();
							this.tabMainDesigner.Tabs["M"].TabPage.Controls.Add(this.webBrowser);
							this.webBrowser.Dock = DockStyle.Fill;
							this.webBrowser.Visible = true;
							this.webBrowser.EndInit();
						}

						// Node data that is not a string is passed as null.
						this.webBrowser.Navigate(info.NodeData as string);
												
						break;
						#endregion // InfragisticsWebsite
				}
			}			
		}

		#endregion // SetTabPageFromNode

		#region Utility

		private void SetupDataSchemaPage()
		{
			// With no DataSource, the schema is described either as stored in the control or as
			// absent. The choice depends on whether the grid has a data structure.
			if ( this.gridBeingDesigned.DataSource == null )
			{
				if (Infragistics.Win.UltraWinGrid.Design.Utility.DoesGridHaveDataStructure(this.gridBeingDesigned) )
					this.lblCurrentSchema.Text = Infragistics.Shared.SR.GetString("UltraGridDesignerCurrentSchemaStoredInControlLiteral");
				else
					this.lblCurrentSchema.Text = Infragistics.Shared.SR.GetString("UltraGridDesignerNoSchemaLiteral");
			}
			else
			{
				this.lblCurrentSchema.Text = Infragistics.Shared.SR.GetString("UltraGridDesignerCurrentSchemaIsDataSourceLiteral", this.GetDataSourceName(this.gridBeingDesigned.DataSource));
			}
			
			// These notes warn what each option does. Binding discards a manual schema, and
			// editing the schema of a DataSource other than UltraDataSource unbinds it.
			if ( this.gridBeingDesigned.DataSource == null )
			{
				if (Infragistics.Win.UltraWinGrid.Design.Utility.DoesGridHaveDataStructure(this.gridBeingDesigned) )
					this.lblBindToDataSourceNote.Text = Infragistics.Shared.SR.GetString("UltraGridDesignerOptionDiscardsManualSchemaLiteral");
				else
					this.lblBindToDataSourceNote.Text = "";

				this.lblEditSchemaNote.Text = "";
			}
			else			
			{
				this.lblBindToDataSourceNote.Text = Infragistics.Shared.SR.GetString("UltraGridDesignerOptionChangesDataSourceLiteral");
					
				// An UltraDataSource can be edited in place, so no unbind warning is shown.
				if ( this.gridBeingDesigned.DataSource is UltraDataSource )
				{
					this.lblEditSchemaNote.Text = "";
				}
				else
				{
					this.lblEditSchemaNote.Text = Infragistics.Shared.SR.GetString("UltraGridDesignerOptionUnbindsFromDataSourceLiteral", this.GetDataSourceName(this.gridBeingDesigned.DataSource));
				}
			}
		}

		/// <summary>
		/// Disables and enables the tree submenus Infragistics website nodes, based
		/// on whether or not an internet connection is present.
		/// </summary>
		/// <returns>True if the connection is active</returns>
		private bool UpdateEnabledStateOfWebSiteTreeNodes()
		{
			// Call our imported function to see if an Internet connection is alive or active
			//
			bool isConnected = InternetStatus.InternetConnectionIsActive();
			
			// The enabled state is changed only when it differs from the connection state, so
			// repeated calls with no change do nothing.
			if (this.nodeInfragisticsDotCom != null
				&& isConnected != this.nodeInfragisticsDotCom.Enabled)
			{
				// Flipping the state, rather than assigning isConnected, relies on the child nodes
				// always sharing the parent's enabled state. A child that differed would end up
				// out of step.
				this.nodeInfragisticsDotCom.Enabled = !this.nodeInfragisticsDotCom.Enabled;
				UltraTreeNode tn;

				Infragistics.Win.UltraWinTree.NodeEnumerator enumarator = this.nodeInfragisticsDotCom.Nodes.GetEnumerator();
				while (enumarator.MoveNext() )
				{
					tn = enumarator.Current as UltraTreeNode;
					// This assumes every child of the website node is an UltraTreeNode. Any other
					// type would give null here.
					tn.Enabled = !tn.Enabled;
				}
			}
			
			if (!isConnected)
			{
				// The browser is dropped while offline. The next website node selection then
				// creates a new one.
				if (this.webBrowser != null)
				{
					// It is removed from its parent before disposing, so the tab page keeps no
					// reference to a disposed control.
					this.webBrowser.Parent.Controls.Remove(this.webBrowser);
					this.webBrowser.Dispose();
					this.webBrowser = null;
				}
			}

			return isConnected;
		}
		#endregion // Utility
		#region Events

		/// <summary>
		/// All our child page controls notify of changes via binary event, this event
		/// handler will update the modified or dirty state of the overall grid.
		/// </summary>		
		private void OnDirtyStateChanged(object sender, System.EventArgs e)
		{
			// The flag is only ever set to true here. Clearing it is left to whoever saves or
			// discards the changes.
			this.IsDirty = true;
		}

		#endregion //  Events
		#endregion //  Private methods

	}

	#endregion // UltraGridDesignerDialog class
	
	#region FaderForm class

	/// <summary>
	/// A borderless form that looks like a set of control locations in their ".Bounds" property
	/// to create an effect of the old dialog fading out before the new one fades in. The form 
	/// fades from opaque to transparent.
	/// </summary>
	internal class FaderForm : System.Windows.Forms.Form
	{
		#region Private enums

		internal enum FadeType
		{
			TransparentToOpaque,
			OpaqueToTransparent
		}

		internal enum FadeSpeed
		{
			Slow,
			Medium,
			Fast
		}

		#endregion // Private enums

		#region Private Variables

		private double opacityStepSize = 0D;
		private FadeType fadeType = FadeType.OpaqueToTransparent;
		
		#endregion // Private Variables
			
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="opaqueBackColor">The color that the form will be - e.g., .FromArgb(64,128,64)</param>
		internal FaderForm(Color opaqueBackColor)
		{
			this.Text = "";
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ControlBox = false;
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.BackColor = opaqueBackColor;

			// Starting Opacity
			this.Opacity = 0D;
		}
		#endregion // Constructor
		
		#region Methods

		// here is the biz
		internal void DoFade(FadeType fadeType, FadeSpeed fadeSpeed, Point screenLocation, Size size)
		{
			// The location and size are screen coordinates. They must be set before the opacity
			// changes, so the form covers the target area from the first visible step.
			this.Location = screenLocation;
			this.Size = size;

			// Set the type of fade that will take place
			this.fadeType = fadeType;

			// See if the first iteration is needed
			switch(this.fadeType)
			{
				case FadeType.OpaqueToTransparent:
					// Opaque-to-transparent always starts from fully opaque, whatever an earlier
					// fade left behind.
					if (this.Opacity != 1D)
						this.Opacity = 1D;
					break;
				case FadeType.TransparentToOpaque:
					// Transparent-to-opaque always starts from fully transparent.
					if (this.Opacity != 0D)
						this.Opacity = 0D;
					break;
			}

			// Assign values based Fast, Medium, or Slow and loop through
			// the Opacity and refresh
			int sleeper = 0;
			int counter;


			// Determine the opacity step size, and the number of milliseconds
			// to sleep between each iteration
			switch(fadeSpeed)
			{
				case FadeSpeed.Slow:
					sleeper = 100;	// 1 second
					opacityStepSize = 0.1D;
					break;

				case FadeSpeed.Medium:
					sleeper = 75;	// .75 second
					opacityStepSize = 0.2D;
					break;

				case FadeSpeed.Fast:
					sleeper = 40;	// .4 second
					opacityStepSize = 0.35D;
					break;
			}

			// Loop through the opacity, do iterations of fading
			for (counter = 0; counter < 100; counter ++)
			{
				this.PerformNextFadeStep();

				// If opacity is 0 (transparent) break out of the loop
				if (this.Opacity == 0D)
					break;
				// If the opacity is 1 (opaque) break out of the loop
				else if (this.Opacity == 1D)
					return;

				// The sleep runs only between steps, never after the step that lands on 0 or 1.
				// Fast therefore sleeps twice, for 80 ms in all, and Slow sleeps about 900 ms. The
				// UI thread is blocked for the whole fade.
				System.Threading.Thread.Sleep(sleeper);
			}
		}	

		/// <summary>
		/// The idea here is to fade either in or out a bit, using the
		/// fade type, and the opacity step size.
		/// </summary>
		private void PerformNextFadeStep()
		{
			switch(this.fadeType)
			{
				case FadeType.OpaqueToTransparent:
					// Fade out
					if (this.Opacity - this.opacityStepSize < 0D)
						this.Opacity = 0D;
					else
						this.Opacity -= this.opacityStepSize;
					break;

				case FadeType.TransparentToOpaque:
					// Fade in
					if (this.Opacity + this.opacityStepSize > 1D)
						this.Opacity = 1D;
					else
						this.Opacity += this.opacityStepSize;
					break;
			}
		}
		#endregion // Methods
	}
	#endregion // FaderForm

	#region InternetConnection

	/// <summary>
	/// Imported routine for calls to internet re:  status.
	/// </summary>
	internal class InternetStatus
	{
		[DllImportAttribute("wininet.dll")]
		private static extern bool InternetGetConnectedState(out int Description, int ReservedValue);

		
		internal static bool InternetConnectionIsActive()
		{
			int desc;
			
			// The connection flags are returned through desc and ignored here. Only the boolean
			// result is used.
			try
			{
				return InternetGetConnectedState(out desc, 0);
			}
			catch (DllNotFoundException)
			{
				// Outside Windows there is no wininet; the network interfaces tell instead.
				return System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
			}
		}

	}

	#endregion // InternetConnection
}
