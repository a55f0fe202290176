#region Using directives
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using Infragistics.Shared;
using Microsoft.Win32;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Security.Permissions;
using System.Security.Policy;
using System.Security.Principal;
using System.Security;
#endregion Using directives

namespace Infragistics.Shared
{
	#region UltraPropertyPageDialog
	/// <summary>
	/// This is a generic type that allows you to show a properties dialog for an Object.
	/// </summary>
	[ComVisible(false)]
	public class UltraPropertyPageDialog : System.Windows.Forms.Form
	{

		#region Private data members

		/// <summary>
		/// Registry key where the dialog state information is stored.
		/// </summary>
		private const string REG_KEY = @"Software\Infragistics\Shared\CustomPropertyDialog";

		/// <summary>
		///  controls used in the dialog
		/// </summary>
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonApply;
		private System.Windows.Forms.TabControl tabControlPropPages;

		

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// The Object for which this PropertyPageDialog is associated with
		/// </summary>
		private object		baseObject = null;

		private int         lastSelectedTabIndex = 0;
		#endregion //Private data members

		#region Constructors

			/// <summary>
			/// Constructor
			/// </summary>
			public UltraPropertyPageDialog()
			{
				//
				// Required for Windows Form Designer support
				//
				
				InitializeComponent();
                
				// Captions come from the string resources and replace the designer literals, so
				// the designer text is only a fallback seen in the form designer.
				buttonApply.Text = SR.GetString("UltraPropertyPageDialogButtonApply");
				buttonOk.Text    = SR.GetString("UltraPropertyPageDialogButtonOk");
				buttonCancel.Text= SR.GetString("UltraPropertyPageDialogButtonCancel");


				// Make sure the dialog is shown in the center of the parent as opposed to the 
				// upper left hand corner
				this.StartPosition = FormStartPosition.CenterParent;
				
				// The resource must hold a boxed Size; any other object makes this cast throw and
				// the dialog cannot be constructed.
				Size buttonSize = (Size)SR.GetObject("CustomPropertiesDialogButtonSize");

				// get the location for the first button and offset it for the current size
				Point p = new Point(buttonApply.Right, buttonApply.Bottom);
				// The Apply button's bottom-right corner is captured before resizing so the three
				// buttons stay right-aligned to where the designer placed it. With the designer
				// layout (Apply at 492,363 and 80x24) and a resource size of 90x24, Apply moves to
				// 482,363, Cancel to 392,363 and OK to 302,363.
				buttonApply.Size = buttonOk.Size = buttonCancel.Size = buttonSize;
				p.Offset(-buttonSize.Width, -buttonSize.Height);
				buttonApply.Location = p;
				p.Offset(-buttonSize.Width, 0);
				buttonCancel.Location = p;
				p.Offset(-buttonSize.Width, 0);
				buttonOk.Location = p;
			}
			
			
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="obj">The Object for which this dialog is being shown</param>
			public UltraPropertyPageDialog(object obj) : this ()
			{
				// The parameterless constructor has already built the controls, so the tabs can be
				// added here.
				this.InitializeDialog( obj );
			}
    		
			/// <summary>
			/// Initializes the dialog with the specified object. 
			/// </summary>
			/// <param name="obj">The Object for which this dialog is being shown</param>
            public void InitializeDialog(object obj)
			{
				// A null object has no type to read attributes from, so it is rejected before any
				// tab is built.
				if (obj == null)
				{
					throw new System.ArgumentNullException();
                }
            
                // reset the object to work on
            
                Type type = obj.GetType(); // This is the control for which we are displaying ControlDesigner
                // This must be set before any AddTab call, because AddTab hands baseObject to each
                // page's InitializeControl.
                baseObject = obj;
				
				// The title is formatted with the runtime type name of the object, not a display
				// name.
				Text = SR.GetString("UltraPropertyPageDialogTitle", type.Name);

				// Add the tab for the UltraPropertyPageCustomProperty
                UltraObjectPropertiesPage propertiesPage = new UltraObjectPropertiesPage();
                // The built-in properties page is always the first tab; if it is not an
                // UltraPropertyPageBase, AddTab silently drops it.
                AddTab (SR.GetString("UltraPropertyPageCustomPropertyTabCaption"), propertiesPage);
				
                // Implementation of support for ObjectDesigner which specifies a custom PropertyPage thru 
                // the UltraPropertyPageAttribute.
                
                Object[] attrib = type.GetCustomAttributes(typeof(UltraPropertyPageAttribute), true);
                // With no UltraPropertyPageAttribute on the type, or inherited from a base type,
                // only the built-in page is shown.
                if (attrib.Length == 0) return;

                // Show All the Property Pages
                foreach( UltraPropertyPageAttribute objAttr in attrib )
                {
                    // Each attribute names its page either by Type or by a "TypeName,
                    // AssemblyName" string; the Type is used when present.
                    Type t = objAttr.UltraPropertyControlType;
                    Control page = null;

                    try
                    {
                        if ( t == null )  // Get the PropertyPageTypeName and create a control based on the string 
                        {
                            string id = objAttr.PropertyPageTypeName;
                            // An index of 0 means an empty type name. A string with no comma gives
                            // -1, which makes Substring throw; the outer catch then skips that
                            // attribute.
                            int commaPos = id.IndexOf(","); // First parameter name
                            if ( commaPos == 0 )
                                continue;    // Probably a badly formed string, so skip it						
						
                            string typeName = id.Substring(0, commaPos);
                            // Everything after the first comma is taken as the assembly name, so a
                            // full assembly name that contains further commas is kept whole.
                            string assemblyName = id.Substring(commaPos+1);
                            assemblyName= assemblyName.Trim();
                            ObjectHandle oh = null;
                            try
                            {
                                // Demand the SecurityPermission just before we load and create a new instance of the 
                                // control.
                            
                                SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                                // If the demand fails, the empty catch below leaves oh null and
                                // the page is skipped without any message.
                                sp.Demand(); 
                                // Create the instance of the Control using the Activator.CreateInstance
                            
                                oh = Activator.CreateInstance(assemblyName, typeName);
                            }
                            catch {}
                        
                            // A load or activation failure ends up here, and only that page is
                            // skipped; the other tabs are still added.
                            if ( oh == null ) 
                                continue;
						
                            // An unwrapped object that is not a Control becomes null and is then
                            // ignored by AddTab.
                            page = oh.Unwrap() as Control;
                        }
                        else    // Create the control based on the type
                        {
                            // A type without a public parameterless constructor throws here, and
                            // the catch below skips that page.
                            page = Activator.CreateInstance(objAttr.UltraPropertyControlType) as Control;
                        }
                    }
                    catch
                    {
                        continue;
                    }
                    // The order of the tabs follows the order in which reflection returns the
                    // attributes after the built-in page.
                    AddTab (objAttr.TabCaption, page);
                }
			}
			
			
			/// <summary>
			/// Adds a new Tab to the control
			/// </summary>
			/// <param name="caption">The Caption to use</param>
			/// <param name="ctrl">The Control to be shown under the tab</param>
			private void AddTab (string caption, Control ctrl)
			{
				// Only UltraPropertyPageBase controls can take part in dirty tracking and apply or
				// cancel, so any other control is dropped without an error.
				if ( ctrl == null || ! ( ctrl is UltraPropertyPageBase ) )
					return;
                
                TabPage tabPage = new TabPage(caption);
                UltraPropertyPageBase userControl = (UltraPropertyPageBase)ctrl;
                // The handler is attached before InitializeControl so that a dirty-state change
                // raised while the page loads still updates the Apply button.
                userControl.DirtyStateChanged += new EventHandler( this.OnDirtyStateChanged );
                userControl.InitializeControl( baseObject );
                tabPage.Controls.Add(ctrl);
				ctrl.Dock = DockStyle.Fill; 
                // The page is stored in Tag; the apply, cancel, tab-switch and save logic all
                // reach the page only through this Tag.
                tabPage.Tag = ctrl;
                tabControlPropPages.TabPages.Add(tabPage);
			}
    		
		#endregion //Constructors

		#region Base Overrides

			/// <summary>
			/// Called to dispose of the resources used by the dialog
			/// </summary>
			/// <param name="disposing"></param>
			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					if(components != null)
					{
						// The tab pages and buttons are children of the form and are disposed with
						// it by base.Dispose.
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			
			#endregion //Base Overrides

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControlPropPages = new System.Windows.Forms.TabControl();
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonApply = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// tabControlPropPages
			// 
			this.tabControlPropPages.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabControlPropPages.ItemSize = new System.Drawing.Size(0, 18);
			this.tabControlPropPages.Name = "tabControlPropPages";
			this.tabControlPropPages.SelectedIndex = 0;
			this.tabControlPropPages.Size = new System.Drawing.Size(584, 359);
			this.tabControlPropPages.TabIndex = 0;
			this.tabControlPropPages.SelectedIndexChanged += new System.EventHandler(this.tabControlPropPages_SelectedIndexChanged);
			// 
			// buttonOk
			// 
			this.buttonOk.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOk.Location = new System.Drawing.Point(332, 363);
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.Size = new System.Drawing.Size(80, 24);
			this.buttonOk.TabIndex = 1;
			this.buttonOk.Text = "OK";
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(412, 363);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonApply
			// 
			this.buttonApply.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonApply.Enabled = false;
			this.buttonApply.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonApply.Location = new System.Drawing.Point(492, 363);
			this.buttonApply.Name = "buttonApply";
			this.buttonApply.Size = new System.Drawing.Size(80, 24);
			this.buttonApply.TabIndex = 3;
			this.buttonApply.Text = "&Apply";
			this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
			// 
			// UltraPropertyPageDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(584, 392);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonApply,
																		  this.buttonCancel,
																		  this.buttonOk,
																		  this.tabControlPropPages});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UltraPropertyPageDialog";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Custom Property Pages";
			this.ResumeLayout(false);

		}
		#endregion


		#region OK, Cancel and Apply implementation

			/// <summary>
			/// Called when the Apply button is clicked.
			/// </summary>
			/// <param name="sender">The object that sent the event</param>
			/// <param name="e">The EventArgs</param>
			private void buttonApply_Click(object sender, System.EventArgs e)
			{
				// Apply acts only on the selected tab; pages on other tabs are committed when the
				// user leaves them, on a tab switch.
				this.ApplyChanges();
			}

			/// <summary>
			/// This applies all the changes made on all the tabs on the dialog
			/// </summary>
			private void ApplyChanges()
			{
				// Do nothing if the object is not set ...also sanity check that the tab 
				// really contains UltraPropertyPageBase-derived control
				if( this.baseObject == null ||
					this.tabControlPropPages.SelectedIndex == -1 ||
					!(this.tabControlPropPages.SelectedTab.Tag is UltraPropertyPageBase) )
					return;
               
				// The form is disabled while the page commits, to block re-entrant clicks; the
				// finally block re-enables it even if the page throws.
				try
				{
					this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					this.Enabled = false;
					// The guard above ensures the Tag is an UltraPropertyPageBase, so this cast
					// cannot yield null.
					UltraPropertyPageBase userControl = this.tabControlPropPages.SelectedTab.Tag as UltraPropertyPageBase;
					if (userControl.IsDirty)
						userControl.ApplyChanges();
				}
				finally
				{
					this.Enabled = true;
					this.Cursor = System.Windows.Forms.Cursors.Default;
				}
			}
            
			/// <summary>
			/// Called when the Ok button is clicked.
			/// </summary>
			/// <param name="sender">The object that sent the event</param>
			/// <param name="e">The EventArgs</param>
			private void buttonOk_Click(object sender, System.EventArgs e)
			{
				// OK closes even if the page applied nothing. Closing raises OnClosing, which
				// saves the dialog and page state.
				this.ApplyChanges();
				this.Close();
			}

			/// <summary>
			/// This cancels the changes made
			/// </summary>
			private void CancelChanges()
			{
				// Do nothing if the object is not set ...also sanity check that the tab 
				// really contains UltraPropertyPageBase-derived control
				if( this.baseObject == null ||
					this.tabControlPropPages.SelectedIndex == -1 ||
					!(this.tabControlPropPages.SelectedTab.Tag is UltraPropertyPageBase) )
					return;
                
				// This mirrors ApplyChanges: the form is disabled during the page call and
				// restored in the finally block.
				try
				{
					this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					this.Enabled = false;
					UltraPropertyPageBase userControl = this.tabControlPropPages.SelectedTab.Tag as UltraPropertyPageBase;
					if (userControl.IsDirty)
						userControl.CancelChanges();
                }
                finally
				{
					this.Enabled = true;
					this.Cursor = System.Windows.Forms.Cursors.Default;
				}
			}
            
			/// <summary>
			/// Called when the cancel button is clicked.
			/// </summary>
			/// <param name="sender">The object that sent the event</param>
			/// <param name="e">The EventArgs</param>
			private void buttonCancel_Click(object sender, System.EventArgs e)
			{
				// Only the selected page is cancelled; a page that was left earlier has already
				// been applied by the tab switch and is not undone.
				this.CancelChanges();
				this.Close();
			}

			/// <summary>
			/// Called when the UltraPropertyPageBase the user is dirty state changes.
			/// </summary>
			/// <param name="sender">The UltraPropertyPageBase instance raising this event</param>
			/// <param name="e">The EventArgs</param>
			private void OnDirtyStateChanged(object sender, System.EventArgs e)
			{
				UltraPropertyPageBase ctrl = sender as UltraPropertyPageBase;
				if (ctrl == null)
					return;
                
				// The Apply button follows the page that last raised the event, which is not
				// necessarily the selected tab.
				this.buttonApply.Enabled = ctrl.IsDirty;
			}
			#endregion // OK, Cancel and Apply implementation

		#region Tab Handling

			/// <summary>
			/// Called when the active tab in the dialog gets changed. 
			/// </summary>
			/// <param name="sender">The object that sent the event</param>
			/// <param name="e">The EventArgs</param>
			private void tabControlPropPages_SelectedIndexChanged(object sender, System.EventArgs e)
			{
				// Do nothing if the object is not set ...also sanity check that the tab 
				// really contains UltraPropertyPageBase-derived control
				if( this.baseObject == null ||
					this.tabControlPropPages.SelectedIndex == -1 ||
					!(this.tabControlPropPages.SelectedTab.Tag is UltraPropertyPageBase) )
					return;
                // check if we have a dirty state on the last selected tab.
                if (this.lastSelectedTabIndex != -1)
                {
                    // lastSelectedTabIndex starts at 0, and its -1 check never matches because it
                    // is never set to -1. Leaving a page applies its pending changes, so switching
                    // tabs commits edits without pressing Apply.
                    UltraPropertyPageBase lastPage = this.tabControlPropPages.TabPages[this.lastSelectedTabIndex].Tag as UltraPropertyPageBase;
                    if (lastPage.IsDirty)
                        lastPage.ApplyChanges();
                }

			    UltraPropertyPageBase userControl = this.tabControlPropPages.SelectedTab.Tag as UltraPropertyPageBase;
                // The newly shown page is re-initialized, so it shows changes another page has
                // just applied to the same object.
                userControl.InitializeControl(this.baseObject);

            	// This is recorded only after the guard passes, so selecting a tab that is not a
            	// page leaves the previous index in place.
            	this.lastSelectedTabIndex = this.tabControlPropPages.SelectedIndex;

			}

			#endregion // Tab Handling

		#region Storing and Loading dialog state from registry

			/// <summary>
			/// Helper function which is called to SAve the state of the dialog to the registry.
			/// </summary>
			private void SaveSettingsToRegistry()
			{
				RegistryKey settings = null;

				try
				{
					// CreateSubKey creates the key under HKEY_CURRENT_USER when it is missing, so
					// the settings are kept per user.
					settings = Registry.CurrentUser.CreateSubKey(REG_KEY);
					// check if settings was successfully opened
					if (null != settings)
					{
						settings.SetValue("DialogX", Location.X);					// X of the window
						settings.SetValue("DialogY", Location.Y);					// Y of the window
						// The client size is stored, not the outer size, so it matches the
						// ClientSize assignment made when the settings are loaded.
						settings.SetValue("DialogWidth", ClientSize.Width);			// Width of the window
						settings.SetValue("DialogHeight", ClientSize.Height);		// Height of the window
					}
				}
				finally
				{
					// close the registry key when finished
					if (null != settings)
					{
						settings.Close();
					}
				}
			}

			/// <summary>
			/// Helper Function which is called to apply the dialog settings stored in the registry.
			/// </summary>
			private void ApplySettingsFromRegistry()
			{
				RegistryKey settings = null;

				try
				{
					// OpenSubKey returns null when the key was never written, so the first run
					// keeps the designer size and the position centered on the parent.
					settings = Registry.CurrentUser.OpenSubKey(REG_KEY);

					// check if settings was successfully opened
					if (null != settings)
					{
						// Get the Persisted Settings 
						int x  = Convert.ToInt32 ( settings.GetValue("DialogX", Left) );
						// The current Left and Top are the fallbacks, so a missing value keeps the
						// position already chosen for the form.
						int y  = Convert.ToInt32 ( settings.GetValue("DialogY", Top) );
						Point desiredPt = new Point (x, y);

						// find associated screen 
						Screen s = Screen.FromPoint(desiredPt);

						// make sure the location is still in bounds (since reg. could have changed)
						if (s.Bounds.Contains(desiredPt))
						{
							// Set the Location to be the persisted location
							Location = desiredPt;		
						}

						// Set thq size to be the persisted settings
						int width  = Convert.ToInt32 ( settings.GetValue("DialogWidth", 584) );
						// These fallbacks equal the designer ClientSize of 584x392.
						int height = Convert.ToInt32 ( settings.GetValue("DialogHeight", 392) );
						// The size is restored even when the saved position is rejected as
						// off-screen; it is not checked against the screen bounds.
						ClientSize = new Size ( width, height );
					}
				}
				finally
				{
					// close the registry key when finished
					if (null != settings)
					{
						settings.Close();
					}
				}
			}

		/// <summary>
		/// Save State and Preferences to Registry.
		/// </summary>
		private void SaveState()
		{
			// save state of the dialog to the regsitry
			this.SaveSettingsToRegistry();
			
            // Save the State of the various property Pages
            foreach( TabPage tabPg in this.tabControlPropPages.TabPages )
                if ( tabPg.Tag is UltraPropertyPageBase)
                    ((UltraPropertyPageBase)tabPg.Tag).SaveState();
		}

			/// <summary>
			/// Called when the form is closing.
			/// </summary>
			/// <param name="e">CancelEventArgs associated with closing of the form.</param>
			protected override void OnClosing(CancelEventArgs e)
			{
				// The base handlers run first so that a handler can cancel the close; state is
				// saved only when the close goes ahead.
				base.OnClosing (e);

				// save the state of the dialog to the registry
				if (!e.Cancel)
				{
					// Both buttons close the form, so the position and the page state are saved on
					// OK and on Cancel alike.
					this.SaveState ();
				}
			}

			/// <summary>
			/// Called when the form is being loaded.
			/// </summary>
			/// <param name="e">EventArgs associated with this event.</param>
			protected override void OnLoad(EventArgs e)
			{
				base.OnLoad (e);

				// The settings are applied in OnLoad, after StartPosition has centered the form,
				// so a stored on-screen location overrides the centering.
				this.ApplySettingsFromRegistry ();
			}
			#endregion // Storing and Loading dialog state from registry


	}
	#endregion // UltraPropertyPageDialog
	
	#region UltraPropPagePropertyGrid
	/// <summary>
	/// Summary description for UltraPropPagePropertyGrid.
	/// </summary>
	[ComVisible(false)]
	[ToolboxItem(false)]
	public class UltraPropPagePropertyGrid: System.Windows.Forms.PropertyGrid, System.IServiceProvider
	{
		/// <summary>
		/// This menu replaces the grid's own context menu, so Reset is the only item offered.
		/// </summary>
		private System.Windows.Forms.ContextMenu propertyGridContextMenu;
		private System.Windows.Forms.MenuItem menuItemReset;
        	private System.ComponentModel.IComponent component = null;


		#region Constructors
		/// <summary>
		/// Public constructor
		/// </summary>
		public UltraPropPagePropertyGrid()
		{
			// The grid's context menu is assigned during construction, so it is in place before
			// any selection is made.
			this.InitializeContextMenu();
		    this.DrawFlatToolbar = true;
		}

		    /// <summary>
		    /// Constructor
		    /// </summary>
		    /// <param name="component">The component to initialize with</param>
		    public UltraPropPagePropertyGrid(IComponent component) : this ()
		    {
		        // The component's site is searched first for services; see GetService.
		        this.component = component;
		    }

		    /// <summary>
		    /// Initializes the control
		    /// </summary>
		    /// <param name="component"></param>
		    public void Initialize(IComponent component)
		    {
		        this.component = component;
		    }

		#endregion // Constructors

		#region ContextMenu HAndling

			/// <summary>
			/// Called to Initialize the ContextMenu
			/// </summary>
			private void InitializeContextMenu()
			{
            
				this.menuItemReset = new System.Windows.Forms.MenuItem();
                // Reset starts disabled and is enabled only on Popup, after the selected items
                // have been checked.
                this.menuItemReset.Enabled = false;
				this.menuItemReset.Index = 0;
				this.menuItemReset.Text =SR.GetString("CustomPropertiesPageMenuReset");
				this.menuItemReset.Click += new System.EventHandler(this.menuItemReset_Click);
            
				this.propertyGridContextMenu = new System.Windows.Forms.ContextMenu();
				this.propertyGridContextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {this.menuItemReset});
				this.propertyGridContextMenu.RightToLeft = System.Windows.Forms.RightToLeft.No;
				this.propertyGridContextMenu.Popup += new System.EventHandler( this.PropertyGridContextMenu_Popup );
				this.ContextMenu = this.propertyGridContextMenu;
			}

			#endregion // ContextMenu HAndling

		#region Overrides

            	/// <summary>
            	/// proxies service request calls to our service provider first, falls back to the parent's if not found
            	/// </summary>
            	/// <param name="serviceType"></param>
            	/// <returns></returns>
            	protected override object GetService(Type serviceType)
            	{
                	// A component that has no site, such as one created outside a designer, falls
                	// through to the grid's own services.
                	if ( this.component != null && this.component.Site != null )
                	{
                    		// The designer's services take priority, which lets editors and the
                    		// events tab find the host, selection and event-binding services.
                    		object o = this.component.Site.GetService(serviceType);
                    		if ( o != null )
                        		return o;
                	}
                	return base.GetService (serviceType);
            	}

            	/// <summary>
            	/// Handles the IServiceProvider.GetService service request
            	/// </summary>
            	/// <param name="serviceType"></param>
            	/// <returns></returns>
            	object System.IServiceProvider.GetService(Type serviceType)
            	{
                	// Explicit IServiceProvider calls are sent through the same lookup, so both
                	// entry points give the same result.
                	return this.GetService (serviceType);
            	}

			#endregion // Overrides

		#region Base Class overrides

			/// <summary>
			/// Checks to see if the Seleted Items can be resetted.
			/// </summary>
			/// <returns>returns true if the SelectedItems can be The selected prperty can be resetted.</returns>
			private bool CanResetSelectedItems
			{
				get
				{
					// With nothing selected there is nothing to reset, so the menu item stays
					// disabled.
					if (this.SelectedObjects == null || this.SelectedObjects.Length == 0 || this.SelectedGridItem == null)
						return false;

					foreach (object obj in this.SelectedObjects)
					{
						// An InvalidCastException disables Reset. Any other exception is ignored
						// for that object, and the loop carries on with the next object.
						try
						{
																			// get currently selected item
							GridItem selectedItem = this.SelectedGridItem;
						
																			// if this item has a parent
							if (selectedItem.Parent != null)
							{
																			// check to see if it's value can be resetted
								if (false == selectedItem.PropertyDescriptor.CanResetValue(selectedItem.Parent.Value))
						
																			// if not, then return false
									return false;
							}		
						
							else
							{
																			// ok, this item did not have a parent
																			// check to see if that itself can be resetted
								if (false == selectedItem.PropertyDescriptor.CanResetValue(obj))
						
																			// if not, retrun false
									return false;
							}
						}
						catch (InvalidCastException)
						{
																			// return false for invalid cast exceptions
							return false;
						}
						catch (System.Exception)
						{
						}
					}

												// must be ok, so return true
					return true;
				}
			}

			#endregion // Base Class overrides

		#region Context Menu Code

			/// <summary>
			/// handles the popup event of the context menu
			/// </summary>
			/// <param name="sender">sender</param>
			/// <param name="e">arguments of the event</param>
			private void PropertyGridContextMenu_Popup ( object sender, System.EventArgs e )
			{
														// enable/disable reset based on focus region
				this.menuItemReset.Enabled = this.CanResetSelectedItems;
			}


			/// <summary>
			/// handles the click event of the reset menu item
			/// </summary>
			/// <param name="sender">sender</param>
			/// <param name="e">arguments of the event</param>
			private void menuItemReset_Click ( object sender, System.EventArgs e )
			{
				// let the base class do what it does
				// this methos will reset the property
				// with the offset value is the "Default" value
				try
				{
					// The base grid resets the selected property, which usually means its default
					// value; any error is shown to the user instead of being thrown.
					this.ResetSelectedProperty();
				}
				catch ( Exception ex )
				{
					string error = ex.Message;
					{

						Exception inner = ex;
						// The innermost exception is shown, because it tends to carry the actual
						// cause rather than a reflection wrapper.
						while ( null != inner.InnerException )						// check the innner exceptions
						{
							error = inner.InnerException.Message; 
							inner = inner.InnerException;			
						}

						// The owning form is the owner of the message box, so the box stays on top
						// of the dialog.
						MessageBox.Show( this.FindForm(), error, SR.GetString("PropertySetErrorCaption") , MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}


			#endregion // Context Menu Code

		#region IDisposable Implementation

			/// <summary>
			/// Clean up any resources being used.
			/// </summary>
			protected override void Dispose( bool disposing )
			{
				if ( null != this.propertyGridContextMenu )
				{
					// The menu is released here, before the base dispose runs, and the field is
					// cleared so a second Dispose call does nothing.
					this.propertyGridContextMenu.Dispose();
					this.propertyGridContextMenu = null;
				}
				base.Dispose( disposing );
			}
			#endregion // IDisposable Implementation

	}
	#endregion // UltraPropPagePropertyGrid

	#region UltraPropPageProperyGridWithEventsTab

	/// <summary>
	/// An extended version of the <see cref="UltraPropPagePropertyGrid"/> which optionally provides an Events Tab 
	/// (and related commands) to allow the programmer to associate code with the events of the associated component.
	/// </summary>
	public class UltraPropPagePropertyGridWithEventsTab : UltraPropPagePropertyGrid
	{
	    /// <summary>
	    /// The events tab is shown by default.
	    /// </summary>
	    private bool showEventsTab = true;

	    /// <summary>
	    /// Initializes a new <see cref="UltraPropPagePropertyGridWithEventsTab"/> instance. 
	    /// </summary>
	    public UltraPropPagePropertyGridWithEventsTab()
	    {
	        this.DrawFlatToolbar = true;
	    }

	    /// <summary>
	    /// Initializes a new <see cref="UltraPropPagePropertyGridWithEventsTab"/> instance
	    /// </summary>
	    /// <param name="component">The component to initialize with</param>
	    public UltraPropPagePropertyGridWithEventsTab(Component component) : base ((IComponent)component)
	    {
	    }

	    /// <summary>
	    /// Determines whether the designer's events tab and related buttons are displayed.
	    /// </summary>
	    public bool ShowEventsTab
	    {
	        get
	        {
	            return this.showEventsTab;
	        }
	        set
	        {
	            // A change takes effect only the next time the selected objects change; the tabs
	            // shown now are not rebuilt.
	            this.showEventsTab = value;
	        }
	    }

	    /// <summary>
	    /// Creates the specified tabType.
	    /// </summary>
	    /// <param name="tabType"></param>
	    protected override PropertyTab CreatePropertyTab(Type tabType)
	    {
	        if (tabType == typeof (EventsTab))
	        {
	            // The events tab needs this grid as its service provider, so that the
	            // event-binding service is resolved through this grid's GetService.
	            return new EventsTab(this);
	        }
	        return base.CreatePropertyTab(tabType);
	    }

	    /// <summary>
	    /// This method is called when the selected object(s) have changed, to update the tab
	    /// and event display list to reflect the supplied type.
	    /// </summary>
	    /// <param name="e">An <see cref="T:System.EventArgs"></see> that contains the event data.</param>
	    protected override void OnSelectedObjectsChanged(EventArgs e)
	    {
	        base.OnSelectedObjectsChanged(e);

	        try
	        {
	            // The tab type is removed every time so it is never added twice. A failure to
	            // remove it, for example when it is not present, is ignored.
	            this.PropertyTabs.RemoveTabType(typeof (EventsTab));
	        }
	        catch (Exception)
	        {
	        }

	        // hide the button initially
			base.ShowEventsButton(false);
	        
	        if (this.ShowEventsTab)
	        {
	            // The tab is registered again after each selection change, because the tab is
	            // removed just above every time.
	            this.PropertyTabs.AddTabType(typeof (EventsTab));
				base.ShowEventsButton(true);
	        }
	    }
	}

	#endregion // UltraPropPageProperyGridWithEventsTab
}
