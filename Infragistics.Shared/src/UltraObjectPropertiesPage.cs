#region Using directives

using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using System.Globalization;
using System.Text;


using System.Reflection;

#endregion Using directives


namespace Infragistics.Shared
{
	/// <summary>
	/// Control for viewing a tree of objects and viewing their properties.
	/// </summary>
	[ToolboxItem( false ) ]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class UltraObjectPropertiesPage : Infragistics.Shared.UltraPropertyPageBase
	{
		private const string REG_KEY = @"Software\Infragistics\Shared\CustomPropertyPage";
		private ContextMenu			PropertyGridContextMenu	= null;
		private	MenuItem			menuItemReset			= null;
		private	MenuItem			menuItemSeparator		= null;
		private	MenuItem			menuItemShowToolBar		= null;
		private	MenuItem			menuItemShowDescription	= null;

		#region Constructor

		// The base object of this page
		object baseObject		= null;

		// A boolean to indicate whether the base object should be included in the
		// list of objects in the tree view. Some modifing will need to be done
		// if this will show up in an Ultra Class Editor or in CE because if not
		// the users will not be able to tell which node refers to which object.
		private bool includeBaseObject		= true;

		#region Instance Constructor

		/// <summary>
		/// Constructor for this class.
		/// </summary>
		public UltraObjectPropertiesPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Designer defaults are replaced with localized strings here, after
			// InitializeComponent has created the items; doing it earlier would hit null fields.
			menuItemReset.Text				= SR.GetString("CustomPropertiesPageMenuReset");
			menuItemShowDescription.Text	= SR.GetString("CustomPropertiesPageMenuShowDescription");
			menuItemShowToolBar.Text		= SR.GetString("CustomPropertiesPageMenuShowToolBar");
			this.toolBarButtonObject.Text	= SR.GetString("CustomPropertiesPageToolBarObject");
			this.toolBarButtonRefresh.Text	= SR.GetString("CustomPropertiesPageToolBarRefresh");
			this.labelObjects.Text			= SR.GetString("CustomPropertiesPageLabelObjects");
			// The button size comes from the resource set as a boxed Size, so localized text of
			// different length can get wider buttons.
			this.toolBarMain.ButtonSize		= (Size)SR.GetObject("CustomPropertiesPageToolbarButtonSize");

            // Saved layout is applied last so it overrides the designer defaults, such as the
            // pushed Objects button and a hidden description pane.
            this.ApplySettingsFromRegistry();
		}

		/// <summary>
		/// Instance constructor for this class
		/// </summary>
		/// <param name="obj">The base object</param>
		public UltraObjectPropertiesPage( object obj )
			: this()
		{
			// The parameterless constructor runs first, so the controls exist and registry
			// settings are applied before the grid and tree are filled.
			this.InitializeControl( obj );
		}

		#endregion Instance Constructor

		/// <summary>
		/// Overridden method to clean up local resources.
		/// </summary>
		/// <param name="disposing">Whether or not the object is being disposed</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( this.propertyGridObject != null )
				{
					// Clearing both selections drops the grid's references to the edited objects
					// before the grid itself is disposed.
					this.propertyGridObject.SelectedObject	= null;
					this.propertyGridObject.SelectedObjects	= null;
					this.propertyGridObject.ContextMenu		= null;
					this.propertyGridObject.PropertyValueChanged -= new PropertyValueChangedEventHandler(this.propertyGridObject_PropertyValueChanged);
				}

				if(menuItemReset != null)
				{
					this.menuItemReset.Click -= new System.EventHandler(this.menuItemReset_Click);
					this.menuItemReset.Dispose();
					this.menuItemReset = null;
				}

				if(menuItemSeparator != null)
				{
					this.menuItemSeparator.Dispose();
					this.menuItemSeparator = null;
				}

				if(menuItemShowToolBar != null)
				{
					this.menuItemShowToolBar.Click -= new System.EventHandler(this.menuItemShowToolBar_Click);
					this.menuItemShowToolBar.Dispose();
					this.menuItemShowToolBar = null;
				}

				if(menuItemShowDescription != null)
				{
					this.menuItemShowDescription.Click -= new System.EventHandler(this.menuItemShowDescription_Click);
					this.menuItemShowDescription.Dispose();
					this.menuItemShowDescription = null;
				}

				if(PropertyGridContextMenu != null)
				{
					// The menu is disposed before its Popup handler is detached; the removal still
					// runs because Dispose does not clear the field.
					this.PropertyGridContextMenu.Dispose();
					this.PropertyGridContextMenu.Popup -= new System.EventHandler(this.PropertyGridContextMenu_Popup);
					this.PropertyGridContextMenu=null;
				}

				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code

		// Required designer variable.
		private System.ComponentModel.Container components;

		private System.Windows.Forms.ToolBar toolBarMain;
		private System.Windows.Forms.TreeView treeViewObjects;
		private System.Windows.Forms.Label labelObjects;
		private UltraPropPagePropertyGrid propertyGridObject;
		private UltraObjectPropertiesPage.CloseButton buttonCloseObjects;
		private System.Windows.Forms.Panel panelObjects;
		private System.Windows.Forms.Panel panelObjectsTitle;
		private System.Windows.Forms.Splitter splitterVert;
		private System.Windows.Forms.ImageList imageListToolbar;
		private System.Windows.Forms.ToolBarButton toolBarButtonObject;
		private System.Windows.Forms.ToolBarButton toolBarButtonRefresh;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UltraObjectPropertiesPage));
			this.PropertyGridContextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItemReset = new System.Windows.Forms.MenuItem();
			this.menuItemSeparator = new System.Windows.Forms.MenuItem();
			this.menuItemShowToolBar = new System.Windows.Forms.MenuItem();
			this.menuItemShowDescription = new System.Windows.Forms.MenuItem();
			this.toolBarMain = new System.Windows.Forms.ToolBar();
			this.toolBarButtonObject = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonRefresh = new System.Windows.Forms.ToolBarButton();
			this.imageListToolbar = new System.Windows.Forms.ImageList(this.components);
			this.panelObjects = new System.Windows.Forms.Panel();
			this.treeViewObjects = new System.Windows.Forms.TreeView();
			this.panelObjectsTitle = new System.Windows.Forms.Panel();
			this.buttonCloseObjects = new UltraObjectPropertiesPage.CloseButton();
			this.labelObjects = new System.Windows.Forms.Label();
			this.splitterVert = new System.Windows.Forms.Splitter();
			this.propertyGridObject = new UltraPropPagePropertyGrid();
			this.panelObjects.SuspendLayout();
			this.panelObjectsTitle.SuspendLayout();
			this.SuspendLayout();
			// 
			// PropertyGridContextMenu
			// 
			this.PropertyGridContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																									 this.menuItemReset,
																									 this.menuItemSeparator,
																									 this.menuItemShowToolBar,
																									 this.menuItemShowDescription});
			this.PropertyGridContextMenu.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.PropertyGridContextMenu.Popup += new System.EventHandler(this.PropertyGridContextMenu_Popup);
			// 
			// menuItemReset
			// 
			this.menuItemReset.Enabled = false;
			this.menuItemReset.Index = 0;
			this.menuItemReset.Text = "Reset";
			this.menuItemReset.Click += new System.EventHandler(this.menuItemReset_Click);
			// 
			// menuItemSeparator
			// 
			this.menuItemSeparator.Index = 1;
			this.menuItemSeparator.Text = "-";
			// 
			// menuItemShowToolBar
			// 
			this.menuItemShowToolBar.Checked = true;
			this.menuItemShowToolBar.Index = 2;
			this.menuItemShowToolBar.Text = "Show ToolBar";
			this.menuItemShowToolBar.Click += new System.EventHandler(this.menuItemShowToolBar_Click);
			// 
			// menuItemShowDescription
			// 
			this.menuItemShowDescription.Index = 3;
			this.menuItemShowDescription.Text = "Show Description";
			this.menuItemShowDescription.Click += new System.EventHandler(this.menuItemShowDescription_Click);
			// 
			// toolBarMain
			// 
			this.toolBarMain.ButtonSize = new System.Drawing.Size(64, 22);
			this.toolBarMain.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBarMain.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																							this.toolBarButtonObject,
																							this.toolBarButtonRefresh});
			this.toolBarMain.DropDownArrows = true;
			this.toolBarMain.ImageList = this.imageListToolbar;
			this.toolBarMain.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.toolBarMain.Name = "toolBarMain";
			this.toolBarMain.ShowToolTips = true;
			this.toolBarMain.Size = new System.Drawing.Size(380, 25);
			this.toolBarMain.TabIndex = 9;
			this.toolBarMain.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
			// 
			// toolBarButtonObject
			// 
			this.toolBarButtonObject.ImageIndex = 0;
			this.toolBarButtonObject.Pushed = true;
			this.toolBarButtonObject.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
			this.toolBarButtonObject.Text = "Objects";
			// 
			// toolBarButtonRefresh
			// 
			this.toolBarButtonRefresh.ImageIndex = 1;
			this.toolBarButtonRefresh.Text = "Refresh";
			// 
			// imageListToolbar
			// 
			this.imageListToolbar.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.imageListToolbar.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbar.ImageStream")));
			this.imageListToolbar.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// panelObjects
			// 
			this.panelObjects.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.treeViewObjects,
																					   this.panelObjectsTitle});
			this.panelObjects.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelObjects.Location = new System.Drawing.Point(0, 25);
			this.panelObjects.Name = "panelObjects";
			this.panelObjects.Size = new System.Drawing.Size(184, 383);
			this.panelObjects.TabIndex = 10;
			// 
			// treeViewObjects
			// 
			this.treeViewObjects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeViewObjects.FullRowSelect = true;
			this.treeViewObjects.HideSelection = false;
			this.treeViewObjects.ImageIndex = -1;
			this.treeViewObjects.Indent = 19;
			this.treeViewObjects.ItemHeight = 16;
			this.treeViewObjects.Location = new System.Drawing.Point(0, 22);
			this.treeViewObjects.Name = "treeViewObjects";
			this.treeViewObjects.PathSeparator = ".";
			this.treeViewObjects.SelectedImageIndex = -1;
			this.treeViewObjects.Size = new System.Drawing.Size(184, 361);
			this.treeViewObjects.TabIndex = 7;
			this.treeViewObjects.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewObjects_AfterSelect);
			// 
			// panelObjectsTitle
			// 
			this.panelObjectsTitle.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.buttonCloseObjects,
																							this.labelObjects});
			this.panelObjectsTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelObjectsTitle.Name = "panelObjectsTitle";
			this.panelObjectsTitle.Size = new System.Drawing.Size(184, 22);
			this.panelObjectsTitle.TabIndex = 0;
			// 
			// buttonCloseObjects
			// 
			this.buttonCloseObjects.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonCloseObjects.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonCloseObjects.Font = new System.Drawing.Font("Marlett", 7F);
			this.buttonCloseObjects.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCloseObjects.Location = new System.Drawing.Point(166, 4);
			this.buttonCloseObjects.Name = "buttonCloseObjects";
			this.buttonCloseObjects.Size = new System.Drawing.Size(16, 16);
			this.buttonCloseObjects.TabIndex = 14;
			this.buttonCloseObjects.Text = "r";
			this.buttonCloseObjects.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.buttonCloseObjects.Click += new System.EventHandler(this.buttonCloseObjects_Click);
			// 
			// labelObjects
			// 
			this.labelObjects.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.labelObjects.BackColor = System.Drawing.Color.Transparent;
			this.labelObjects.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelObjects.Location = new System.Drawing.Point(4, 4);
			this.labelObjects.Name = "labelObjects";
			this.labelObjects.Size = new System.Drawing.Size(160, 16);
			this.labelObjects.TabIndex = 1;
			this.labelObjects.Text = "Objects";
			// 
			// splitterVert
			// 
			this.splitterVert.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.splitterVert.Location = new System.Drawing.Point(184, 25);
			this.splitterVert.Name = "splitterVert";
			this.splitterVert.Size = new System.Drawing.Size(4, 383);
			this.splitterVert.TabIndex = 11;
			this.splitterVert.TabStop = false;
			// 
			// propertyGridObject
			// 
			this.propertyGridObject.CommandsVisibleIfAvailable = false;
			this.propertyGridObject.ContextMenu = this.PropertyGridContextMenu;
			this.propertyGridObject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGridObject.HelpVisible = false;
			this.propertyGridObject.LargeButtons = false;
			this.propertyGridObject.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGridObject.Location = new System.Drawing.Point(188, 25);
			this.propertyGridObject.Name = "propertyGridObject";
			this.propertyGridObject.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
			this.propertyGridObject.Size = new System.Drawing.Size(192, 383);
			this.propertyGridObject.TabIndex = 12;
			this.propertyGridObject.Text = "propertyGrid1";
			this.propertyGridObject.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGridObject.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// UltraObjectPropertiesPage
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.propertyGridObject,
																		  this.splitterVert,
																		  this.panelObjects,
																		  this.toolBarMain});
			this.Name = "UltraObjectPropertiesPage";
			this.Size = new System.Drawing.Size(380, 408);
			this.panelObjects.ResumeLayout(false);
			this.panelObjectsTitle.ResumeLayout(false);
			this.ResumeLayout(false);

		}


		#endregion Designer generated code
		#endregion Constructor

		#region Context menu implementation

		private void menuItemShowToolBar_Click(object sender, System.EventArgs e)
		{
			// The check mark is the source of truth: it is flipped first and then copied to the
			// grid, and it is what SaveSettingsToRegistry stores.
			this.menuItemShowToolBar.Checked = !this.menuItemShowToolBar.Checked;
			this.propertyGridObject.ToolbarVisible = this.menuItemShowToolBar.Checked;
		}

		private void menuItemShowDescription_Click(object sender, System.EventArgs e)
		{
			this.menuItemShowDescription.Checked = !this.menuItemShowDescription.Checked;
			this.propertyGridObject.HelpVisible = this.menuItemShowDescription.Checked;
		}

		private void PropertyGridContextMenu_Popup(object sender, System.EventArgs e)
		{
			// Reset is re-evaluated on every popup because the selected grid item can change
			// between right-clicks.
			this.menuItemReset.Enabled = CanResetSelectedItems(this.propertyGridObject);
		}

		private void menuItemReset_Click(object sender, EventArgs e)
		{
			try 
			{
				// ResetSelectedProperty can throw from inside the target's setter or reset method;
				// the page is marked dirty only when it succeeds.
				this.propertyGridObject.ResetSelectedProperty();
				Dirty();
			}
			catch(Exception ex)
			{

				string desc = ex.Message;
				
				// The innermost exception message is shown, because reflection-invoked setters
				// wrap the real cause in outer exceptions.
				Exception exCurrent = ex;
				while(exCurrent.InnerException != null)
				{
					desc = exCurrent.InnerException.Message;
					exCurrent = exCurrent.InnerException;
				}

				MessageBox.Show(this.FindForm(), desc, SR.GetString("PropertySetErrorCaption"),MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}


		/// <summary>
		/// Returns true only if the selected item can be reset on every selected object; nothing
		/// selected, or an InvalidCastException, yields false.
		/// </summary>
		private bool CanResetSelectedItems( PropertyGrid propGrid )
		{
			if (propGrid == null)
				return false;

			if ( propGrid.SelectedObjects == null || propGrid.SelectedObjects.Length == 0 || propGrid.SelectedGridItem == null )
				return false;

			foreach(object selectedObject in propGrid.SelectedObjects )
			{
				try
				{
					GridItem gi = propGrid.SelectedGridItem;
					// For a nested item the owner is the parent item's value, not the top-level
					// selected object, so CanResetValue must be asked about the parent.
					if (gi.Parent != null)
					{
						if (!gi.PropertyDescriptor.CanResetValue(gi.Parent.Value) )
							return false;
					}
					else
					{
						if (!gi.PropertyDescriptor.CanResetValue(selectedObject))
							return false;
					}					
				}
				catch (InvalidCastException)
				{
					// Any other exception is swallowed, so that object does not block the Reset
					// item.
					return false;
				}
				catch (Exception)
				{
				}
			}

			return true;
		}

		#endregion Context menu implementation

		#region Settings saving and restoring related methods
		private void SaveSettingsToRegistry()
		{
			// saving the State of this page
			RegistryKey pagekey = null;
			try
			{
				pagekey = Registry.CurrentUser.CreateSubKey(UltraObjectPropertiesPage.REG_KEY);
				if(pagekey != null)
				{
					// ObjectTree is written as an invariant-culture string, while the other flags
					// are written as booleans; GetBoolRegValue reads both forms back.
					pagekey.SetValue("SplitPosition",this.splitterVert.SplitPosition);
					pagekey.SetValue("ObjectTree",this.toolBarButtonObject.Pushed.ToString(CultureInfo.InvariantCulture));
					pagekey.SetValue("ShowToolbar",this.menuItemShowToolBar.Checked);
					pagekey.SetValue("ShowDescription",this.menuItemShowDescription.Checked);
				}
			}
			finally
			{
				if(pagekey != null)
					pagekey.Close();
			}
		}

		// Helper function to get a bool property
		private bool GetBoolRegValue(RegistryKey key, string name, bool defaultValue)
		{
			// A missing value falls back to the default rendered as text, so the same conversion
			// path handles stored and default values.
			return (bool) Shared.Serialization.Utils.ConvertValue(key.GetValue(name,defaultValue.ToString(CultureInfo.InvariantCulture)), typeof(bool),defaultValue);
		}


		private void ApplySettingsFromRegistry()
		{
			// Reading PageLayout from Registry
			RegistryKey pagekey = null;
			try
			{
				pagekey = Registry.CurrentUser.OpenSubKey(UltraObjectPropertiesPage.REG_KEY);
				if(pagekey != null)
				{
					// With no stored SplitPosition the current position is used, so the split
					// stays unchanged.
					int splitpos			= Convert.ToInt32(pagekey.GetValue("SplitPosition",this.splitterVert.SplitPosition));
					this.splitterVert.SplitPosition= splitpos;
					bool objectTree			= this.GetBoolRegValue(pagekey,"ObjectTree",false);
					// A missing ObjectTree value reads as false, so an existing key without it
					// starts with the tree hidden. Without a key at all the designer default, a
					// visible tree, remains.
					if(!objectTree)
					{
						this.panelObjects.Visible = false;
						this.splitterVert.Visible = false;
						this.toolBarButtonObject.Pushed = false;
						// The toolbar is sent to the back so that, with the left panel hidden,
						// docking lays out the toolbar first and the grid fills the remaining
						// space below it.
						this.toolBarMain.SendToBack();
					}
					bool showToolbar		= this.GetBoolRegValue(pagekey,"ShowToolbar",true);
					bool showDescription    = this.GetBoolRegValue(pagekey,"ShowDescription",false);

					// The chained assignments keep the menu checks and the grid in step, so a
					// later save writes what is actually shown.
					this.propertyGridObject.HelpVisible    = this.menuItemShowDescription.Checked = showDescription;
					this.propertyGridObject.ToolbarVisible = this.menuItemShowToolBar.Checked    = showToolbar;
				}
			}
			finally
			{
				if(pagekey != null)
					pagekey.Close();
			}
		}
		#endregion Settings saving and restoring related methods

		#region General child control 

		private class CloseButton : System.Windows.Forms.Button
		{
			public CloseButton()
				: base()
			{
				// Not selectable, so clicking the close glyph does not take focus from the tree or
				// grid.
				this.SetStyle(ControlStyles.Selectable,false);
			}

			protected override bool ShowFocusCues
			{
				get
				{
					return false;
				}
			}
		}
		#endregion General child control 

		/// <summary>
		/// Property to indicate whether the base control should be included in the 
		/// tree view of objects.
		/// </summary>
		public bool IncludeBaseObject
		{
			get { return this.includeBaseObject; }

			set { this.includeBaseObject = value; }
		}


		#region InitializeProperties
		private void InitializeProperties( object obj )
		{
			this.treeViewObjects.Nodes.Clear();

			// The base object is stored even when it is null, so Refresh and the Objects toggle
			// later see the null.
			this.baseObject = obj;

			if ( obj == null )
				return;

			// Get the type of the top level object
			Type objectType = obj.GetType();

			TreeNode rootNode = null;

			if ( this.includeBaseObject )
			{
				// The root node is labelled with the short type name only. Several objects of the
				// same type are therefore indistinguishable.
				rootNode = this.treeViewObjects.Nodes.Add( objectType.Name );
				rootNode.Tag = obj;
			}

			// Recursively add as nodes all of the usable properties of the current object
			this.AddPropertiesToTree( rootNode == null ? this.treeViewObjects.Nodes : rootNode.Nodes, obj, null );

			// Selecting the first node raises AfterSelect, which loads that node's object into the
			// grid.
			if ( treeViewObjects.Nodes.Count > 0 )
				this.treeViewObjects.SelectedNode = this.treeViewObjects.Nodes[0];
		}

		private void AddPropertiesToTree( TreeNodeCollection nodes, object obj, TypeConverter converter )
		{
			if ( obj == null || nodes == null )
				// if the object is nothing, back out - there's no point in wasting 
				// cycles on it
				return;

			Type objectType = obj.GetType();

			// If the converter's null, try to setup a converter for this value.
			if ( converter == null )
				converter = TypeDescriptor.GetConverter( obj );
			
			// If the converter supports properties, then get the properties
			if ( converter != null )
			{
				// A converter without property support makes this object a leaf, even if it has
				// properties through reflection.
				if ( !converter.GetPropertiesSupported() )
					// if the converter doesn't support properties, there's no
					// point in displaying the properties of this value
					return;

				PropertyDescriptorCollection propColl = converter.GetProperties( obj );

				if ( propColl.Count < 1 )
					// if there are no properties to display, don't display this node
					return ;

				PropertyDescriptor[] props = new PropertyDescriptor[ propColl.Count ];
				propColl.CopyTo( props, 0 );

				// Sorting gives the nodes alphabetical order, matching the grid's Alphabetical
				// PropertySort.
				if ( propColl.Count > 1 )
					TypeDescriptor.SortDescriptorArray( props );

				// Iterate through the props
				foreach( PropertyDescriptor prop in props )
				{					
					TreeNode childNode = null;

					try
					{
						// only add the node if we can display the type
						if ( !this.IsUsableType( prop.PropertyType ) )
							continue;

						// get the value of the property
						object propValue = prop.GetValue( obj );

						// On VS.NET2003 and up, some objects were getting listed in the
						// tree view that had empty collections. This if block skips
						// empty collections.
						if ( null == propValue ||
							propValue is ICollection && ((ICollection)propValue).Count == 0 )
							continue;

						// Generate a tree node for this childNode
						// display name will be Name if displayName was whitespace
						childNode = new TreeNode( prop.DisplayName );

						// add this new node to the node collection
						nodes.Add( childNode );
		
						// save the value object for this node
						childNode.Tag = propValue;

						// if we already have the converter, use it.  Otherwise get the
						// converter object for this property instance's value
						TypeConverter childConverter = prop.Converter;

						// The property's converter takes precedence; the value's own converter is
						// only a fallback.
						if ( childConverter == null )
							childConverter = TypeDescriptor.GetConverter( propValue );

						// When the value exposes properties it is expanded as an object; otherwise
						// an enumerable is expanded item by item. One value never gets both.
						if ( childConverter == null || childConverter.GetPropertiesSupported() )
						{
							// Bug fix:  must check to see if we aren't going to create recursive tree structure.
							//
							if ( false == this.IsRecursive( childNode, propValue )  )
								this.AddPropertiesToTree( childNode.Nodes, propValue, childConverter );
						}
						else if ( propValue is IEnumerable )
						{
							// if the converter doesn't support properties of this type and the
							// object supports IEnumerable, iterate through its members checking
							// to see if we can display them.
							// 
							IEnumerable enumerableValue = (IEnumerable)propValue;

							// Counts only usable, non-null items, so labels are 0, 1, 2… among the
							// shown items and not the item's index in the collection. For example,
							// if the second of three items is null, the third is labelled 1.
							int count = 0;

							foreach( object oo in enumerableValue )
							{
								if ( oo != null && this.IsUsableType( oo.GetType() ) )
								{
									// Get the type
									Type typeOfOo = oo.GetType();

									// Generate a string for the number									
									string strCount = count.ToString(CultureInfo.InvariantCulture);

									// Generate a string for the node								
									StringBuilder sb = new StringBuilder(3);

									// first append the number
									sb.Append( strCount );

									// Call ToString on the object
									string strToString = oo.ToString();

									// If there is a string representation that is not the object type or is not empty then 
									// then add it to the end of the one we already have 
									if ( strToString.Length > 0 && strToString != strCount )
									{
										// An item whose ToString equals its counter, such as the
										// integer 1 at position 1, is not labelled "1 - 1".
										sb.Append( " - " );
										sb.Append( strToString );
									}

									// Generate tree node with the node name.
									TreeNode newNode = new TreeNode( sb.ToString() );
			
									// Tag it with the object
									newNode.Tag = oo;
									childNode.Nodes.Add( newNode );

									// Bug fix:  must check to see if we aren't going to create recursive tree structure.
									//
									if ( false == this.IsRecursive( newNode, oo ) )
										this.AddPropertiesToTree( newNode.Nodes, oo, null );

									count++;
								}
							}

							// An enumerable with no displayable items leaves no empty node.
							if ( childNode.Nodes.Count == 0 )
								childNode.Remove();

						}
					}
					catch ( Exception )
					{
						// Skip problem properties and move on to the next one
						if ( childNode != null )
							childNode.Remove();
					}
				}

				// A null converter returns without adding anything, so such an object never gets
				// children.
				return;
			}
		}

		private bool IsUsableType( Type propType )
		{
			// restrict types
			//
			// no value types
			if ( !propType.IsClass || propType.IsValueType )
				return false;

			// Components are excluded except web Style types, which are matched by name so that
			// System.Web is not referenced.
			if ( propType.IsSubclassOf( typeof( Component ) ) )
			{
				// Added May 2004 for UltraWebControl support
				if (IsTypeOf("System.Web.UI.WebControls.Style", propType))
					return true;


				// No other components (this includes DataSet).
				// Note: Don't remove this test since the object expands the Tables collection 
				// and can cause page refresh errors.
				return false;
			}
		
			// Added May 2004 - because these are displayed in a property grid using a color editor control, 
			// where there is no conversion back to the desired value.
			if ( propType == typeof( string )
				|| propType == typeof(System.Windows.Forms.ControlBindingsCollection) 
				|| propType == typeof(System.Drawing.Image) 
				|| propType == typeof(System.Drawing.Bitmap) 
				|| propType == typeof(System.Drawing.Icon)
				|| propType == typeof(System.Windows.Forms.Cursor)
				|| propType == typeof(System.Object)
				|| propType == typeof(System.Type)
				|| propType == typeof(System.Drawing.Font))
				return false;


			// We have to sniff specific class names here because we don't want to reference
			// Infragistics.Win.dll
			//
			switch ( propType.FullName )
			{
				case "Infragistics.Win.FontData" :
				case "Microsoft.VisualStudio.Configuration.ComponentSettings":
				{
					return false;
				}
			}
		
			return true;
		}

		/// <summary>
		/// Walks the base-type chain comparing full names. It returns true for the type itself or
		/// any ancestor, and false at the top of the chain.
		/// </summary>
		private static bool IsTypeOf(string fullTypeName, System.Type type)
		{
			if (type.FullName == fullTypeName)
				return true;

			// Base case
			if (type.BaseType == null)
				return false;
			
			return IsTypeOf(fullTypeName, type.BaseType);
		}

		/// <summary>
		/// A null value counts as recursive, so it is never expanded. Otherwise it returns true
		/// when any ancestor node's Tag is equal to the value, which stops endless descent through
		/// cyclic references.
		/// </summary>
		private bool IsRecursive( TreeNode node, object objValue )
		{
			if ( node == null )
				return false;

			if ( objValue == null )
				return true;

			TreeNode nodeParent = node.Parent;

			while( nodeParent != null )
			{
				// Ancestor Tags are assumed non-null; a root created from a null object never
				// reaches here because InitializeProperties returns first.
				if ( nodeParent.Tag.Equals( objValue ) )
					// this child is recursive.  Return 
					return true;

				nodeParent = nodeParent.Parent;
			}

			return false;
		}

		#endregion InitializeProperties

		#region Events
		private void treeViewObjects_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Get the property grid of the value class to display in the PropertyGrid.
			object o = e.Node.Tag;

			// Bugs remain in the property grid with regards to putting the propertygrid in a infinite loop
			// Test against getting an enumerable that cannot be expanded
			if ( o != null && 
				o is IEnumerable &&
				!(TypeDescriptor.GetConverter(o) is ExpandableObjectConverter))
				o = null;

			try
			{
				this.propertyGridObject.SelectedObject = o;
			}
			catch ( System.Exception )
			{
				// If selecting throws, the grid falls back to empty instead of showing a stale
				// object.
				this.propertyGridObject.SelectedObject = null;
			}
		}
		#endregion

		#region Tool bar
		private void buttonCloseObjects_Click(object sender, System.EventArgs e)
		{
			panelObjects.Visible = false;
			splitterVert.Visible = false;
			this.toolBarButtonObject.Pushed = false;
		}

		private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			if ( e.Button == this.toolBarButtonObject )
			{
				bool pushed = e.Button.Pushed;
				this.panelObjects.Visible = pushed;
				this.splitterVert.Visible = pushed;
				this.toolBarMain.SendToBack();

				if ( pushed )
				{
					if ( this.treeViewObjects.SelectedNode != null )
						this.propertyGridObject.SelectedObject = this.treeViewObjects.SelectedNode.Tag;
					else
						this.propertyGridObject.SelectedObject = null;
				}
				else
					this.propertyGridObject.SelectedObject = this.baseObject;
			}
			else if ( e.Button == this.toolBarButtonRefresh )
			{
				this.InitializeProperties( baseObject );
			}
		}

		public override void ApplyChanges()
		{
			// Everything was done by previous calls.
		}

		/// <summary>
		/// Method called by the designer to allow our custom UITypeEditor to provide
		/// us with the base object.
		/// </summary>
		/// <param name="baseObject">The base object</param>
		public override void InitializeControl( object baseObject )
		{
            // The grid is given the object as an IComponent; a non-component object arrives as
            // null.
            this.propertyGridObject.Initialize(baseObject as IComponent);
            // Each call adds another handler; repeated initialisation would raise Dirty more than
            // once per change.
            this.propertyGridObject.PropertyValueChanged += new PropertyValueChangedEventHandler(this.propertyGridObject_PropertyValueChanged);

            this.InitializeProperties(baseObject);
		}
		#endregion Tool Bar

		#region SaveState
		protected internal override void SaveState()
		{
			this.SaveSettingsToRegistry();
		}

		#endregion SaveState

		private void propertyGridObject_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
		{
			this.Dirty();
		}

        /// <summary>
        /// Fully refreshes the property values for the selected object
        /// </summary>
        public void RefreshProperties()
        {
            // Clearing first forces the grid to re-read every value when the object is assigned
            // again.
            this.propertyGridObject.SelectedObject = null;

            object obj = this.baseObject;
            if (obj != null)
            {
                this.InitializeProperties(obj);
                // After rebuilding the tree, the grid shows the base object, overriding the
                // first-node selection made in InitializeProperties.
                this.propertyGridObject.SelectedObject = obj;
            }
            else
                this.treeViewObjects.Nodes.Clear();
        }

        /// <summary>
        /// Gets or sets whether the toolbar in the property grid is visible
        /// </summary>
        public bool PropertyGridToolbarVisible
        {
            get { return this.propertyGridObject.ToolbarVisible; }
            // The setter updates the menu check as well, so the value saved to the registry
            // matches this property.
            set { this.propertyGridObject.ToolbarVisible = this.menuItemShowToolBar.Checked = value; }
        }

        /// <summary>
        /// Gets or sets whether the description pane of the property grid is visible
        /// </summary>
        public bool PropertyGridHelpVisible
        {
            get { return this.propertyGridObject.HelpVisible; }
            set { this.propertyGridObject.HelpVisible = this.menuItemShowDescription.Checked = value; }
        }
	}

}
