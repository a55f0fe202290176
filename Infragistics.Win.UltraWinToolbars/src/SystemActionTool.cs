namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Drawing.Imaging;
	using Infragistics.Shared;
	using Infragistics.Win;
	using System.Security.Permissions;

	/// <summary>
	/// A ButtonTool subclass that represents a system-defined tool appearing in MDI containers.
	/// </summary>
	internal sealed class SystemActionTool : ButtonTool
	{	
		#region Private Variables

		private const int	CLOSE_WINDOW	= 0;
		private const int	RESTORE_WINDOW	= 1;
		private const int	MINIMIZE_WINDOW	= 2;
		private const int	MAXIMIZE_WINDOW	= 3;

		
		/// <summary>
		/// Shared across instances so a tool built without a caption, such as a clone, can reuse
		/// the last one given for the same action.
		/// </summary>
		private static string[] cachedWindowCaptions = new string[4];
		private static string cachedCloseWindowTooltip = null;
		private int		menuID;
		private bool	isChecked;
		private object	owner = null;

		#endregion // Private Variables
	
		#region Constructor		

		internal SystemActionTool(string key, object owner, int menuID, bool isChecked, string caption) : base( key )
		{
			this.owner = owner;

			this.menuID = menuID;
			this.isChecked = isChecked;

			// An empty or null caption leaves the caption unchanged here; MaintainCaptionCache may
			// fill it from the cache.
			if ( null != caption && caption.Length > 0 )
				this.SharedProps.Caption = caption;

			// Menu IDs other than these four don't touch the cache.
			switch ( this.menuID )
			{
				case NativeWindowMethods.SC_CLOSE:
					this.MaintainCaptionCache( CLOSE_WINDOW, caption );
					break;
				case NativeWindowMethods.SC_RESTORE:
					this.MaintainCaptionCache( RESTORE_WINDOW, caption );
					break;
				case NativeWindowMethods.SC_MINIMIZE:
					this.MaintainCaptionCache( MINIMIZE_WINDOW, caption );
					break;
				case NativeWindowMethods.SC_MAXIMIZE:
					this.MaintainCaptionCache( MAXIMIZE_WINDOW, caption );
					break;
			}

			// A system tool is its own root, since it is never added through a tools collection.
			this.SharedProps.InternalSetRootTool( this );
		}

		#endregion // Constructor		
		
		#region Overrides		

			#region CalculateLogicalSizeOfToolInstance
		/// <summary>
		/// Returns the calculated size of the control in the tool area.
		/// </summary>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			if ( this.OwnerIsMenu )
				return base.CalculateLogicalSizeOfToolInstance();

			// Office2000 style draws the toolbar system buttons two pixels shorter, 16x14 instead
			// of 16x16.
			if ( this.ToolbarsManager != null && this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
				return new Size(16,14);
			
			return new Size(16,16);
		}
		#endregion //CalculateLogicalSizeOfToolInstance

		#region Clone
		/// <summary>
		/// Clones this object (useful when you need to create a copy of the tool
		/// where the same properties need to get inherited from a single source).
		/// </summary>
		/// <param name="cloneNewInstance">Pass true to create a new 'Actual' tool. Pass false to create a new 'Shared' Tool</param>
		/// <returns>The cloned object</returns>
		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			// The null caption makes the constructor pull the caption from the static cache.
			SystemActionTool tool = new SystemActionTool(this.Key, this.owner, this.menuID,this.isChecked, null);
			tool.InitializeFrom(this, cloneNewInstance);
			return tool;
		}
			#endregion //Clone

		#region GetColorRemapTable
		/// <summary>
		/// Returns a color remap table that should be used if an image is resolved.
		/// </summary>
		/// <param name="image">The Image that will be drawn</param>
		/// <param name="isOnToolbar">Indicates if the image will be dispayed on a toolbar</param>
		/// <returns>The ColorMap array </returns>
		protected internal override ColorMap[] GetColorRemapTable(object image, bool isOnToolbar)
		{
			switch ( this.MenuID )
			{
				// These need to map the magenta to the standard control text color instead of
				// black since the images are drawn in a text color.
				//
				case NativeWindowMethods.SC_CLOSE:
				case NativeWindowMethods.SC_MAXIMIZE:
				case NativeWindowMethods.SC_MINIMIZE:
				case NativeWindowMethods.SC_RESTORE:
					// Magenta in the system images is remapped to the control text color, not
					// black.
					ColorMap[] colorMap = new ColorMap[1];

					colorMap[0] = new ColorMap();
					colorMap[0].NewColor = SystemColors.ControlText;
					colorMap[0].OldColor = Color.Magenta;
					
					return colorMap;
			}

			// call base class method
			//
			return base.GetColorRemapTable(image, isOnToolbar);
		}
			#endregion //GetColorRemapTable

		#region OnShortcutKeyPressed
		/// <summary>
		/// Called when the shortcut key is pressed
		/// </summary>
		protected internal override void OnShortcutKeyPressed()
		{
			this.OnClickPosted( true );
		}
			#endregion //OnShortcutKeyPressed
	
		#region OnToolClick
		/// <summary>
		/// Called when the tool is clicked
		/// </summary>
		protected internal override void OnToolClick()
		{
			// Posted with BeginInvoke so the command runs after the current click handling
			// finishes.
			Form form = this.ToolbarsManager.FindForm();

			// Without a form there is nothing to post to and the click is dropped.
			if ( null == form )
				return;

			form.BeginInvoke(new DeferredToolClickHandler(this.OnClickPosted), new object[]{ false } );
		}
		private delegate void DeferredToolClickHandler(bool shortcutKeyPressed);
			#endregion //OnToolClick
	
		#region ResolveAppearancePhase
		/// <summary>
		/// Override that retrieves the image neccesary for system actions (unless an image is provided ala toolbar setting/menu setting - perform a redim on this)
		/// </summary>
		/// <param name="phase">Indicates the phase being performed</param>
		/// <param name="manager">The toolbars manager</param>
		/// <param name="menuSettings">The settings structure retrieved from the editorContext (can be null)</param>
		/// <param name="toolbarSettings">The settings structure retrieved from the editorContext (can be null)</param>
		/// <param name="appearance">The current appearance of the for the element being altered</param>
		/// <param name="requestedProps">Enumeration used to skip unchanged properties (reference type)</param>
		/// <param name="editArea">Whether the tool is in the Toolbar's edit area or whether it is in a menu</param>
		/// <param name="drawAsActive">Whether the element should use an active appearance.</param>
		/// <param name="drawAsPressed">Whether the element should use a pressed appearance.</param>
		protected override void ResolveAppearancePhase(AppearanceResolutionPhase phase, UltraToolbarsManager manager, MenuSettings menuSettings, ToolbarSettings toolbarSettings, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool editArea, bool drawAsActive, bool drawAsPressed, bool largeImages)
		{
			if ( AppearanceResolutionPhase.Initial == phase )
			{
				// Image is cleared from requestedProps so later phases don't replace the system
				// image.
				if ( (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image )
				{
					switch ( this.menuID )
					{
						case NativeWindowMethods.SC_CLOSE:
						appearance.Image =  this.ToolbarsManager.CloseWindowBitmap ;
						requestedProps &= ~AppearancePropFlags.Image;
						break;
						case NativeWindowMethods.SC_RESTORE:
						appearance.Image =  this.ToolbarsManager.RestoreWindowBitmap ;
						requestedProps &= ~AppearancePropFlags.Image;
						break;
						case NativeWindowMethods.SC_MINIMIZE:
						appearance.Image =  this.ToolbarsManager.MinimizeWindowBitmap ;
						requestedProps &= ~AppearancePropFlags.Image;
						break;
						case NativeWindowMethods.SC_MAXIMIZE:
						appearance.Image =  this.ToolbarsManager.MaximizeWindowBitmap ;
						requestedProps &= ~AppearancePropFlags.Image;
						break;
					}
				
				}
			}

			// call base class method
			//
			base.ResolveAppearancePhase( phase, manager, menuSettings, toolbarSettings, ref appearance, ref requestedProps, editArea, drawAsActive, drawAsPressed, largeImages );
		}

			#endregion //ResolveAppearancePhase
	
		#endregion // Overrides
		
		#region Properties			

			#region Private Properties

				#region CachedCloseWindowTooltip
		/// <summary>
		/// Returns the cached close window tooltip 
		/// </summary>
		internal static string CachedCloseWindowTooltip
		{
			get
			{
				// Read under the same type lock that MaintainCaptionCache writes under.
				lock(typeof(SystemActionTool))
					return SystemActionTool.cachedCloseWindowTooltip;
			}
		}
				#endregion //CachedCloseWindowTooltip	
			
			#endregion //Private Properties

			#region Enabled
		/// <summary>
		/// Determines whether the tool is enabled.
		/// </summary>
		internal bool Enabled
		{
			get
			{
				Form mdiChild = this.ToolbarsManager.ActiveMdiChildForm;

				// When there is no active form we should return false as opposed to
				// just throwing an exception. If there is no active child, then none
				// of the system buttons should be enabled.
				//
				if ( null == mdiChild )
					return false;
				
				switch ( this.menuID )
				{
					// Interesting tid bit of knowledge.  Form::ControlBox
					// is really just the combination of whether the window
					// has the minimize, maximize, help or close buttons.
					case NativeWindowMethods.SC_CLOSE :
						return mdiChild.ControlBox;
					
					// Either Form::MinimizeBox or Form::MaximizeBox can
					// cause the restore button to appear.
					//
					//  if neither is checked, then we can only have
					//  the close button.
					//
					case NativeWindowMethods.SC_RESTORE :
						return mdiChild.MinimizeBox || mdiChild.MaximizeBox;

					case NativeWindowMethods.SC_MINIMIZE :
						return mdiChild.MinimizeBox;

					case NativeWindowMethods.SC_MAXIMIZE :
						return false;

					default	:
						return this.SharedProps.Enabled;
				}
			}
		}
			#endregion //Enabled	
	
			#region IsChecked
		internal bool IsChecked
		{
			get 
			{
				return this.isChecked;
			}
		}
			#endregion //IsChecked	
	
			#region MenuID
		internal int MenuID
		{
			get 
			{
				return this.menuID;
			}
		}
			#endregion //MenuID	
	
			#region OwnerInternal
		internal object OwnerInternal
		{
			get
			{ 
				return this.owner;
			}
		}
			#endregion //OwnerInternal	
			
		#endregion // Properties
		
		#region Methods			

			#region Private Methods

				#region MaintainCaptionCache
		/// <summary>
		/// Updates the cache that maintains the tooltip for system owners.
		/// </summary>
		private void MaintainCaptionCache( int index, string caption)
		{
			lock ( typeof( SystemActionTool ) )
			{
				// if not passed a caption, then pull the one from the cache...
				//
				if ( null == caption || caption.Length < 1 )
				{
					// if the cache knows of the caption, then use that...
					//
					if ( null != cachedWindowCaptions[index] )
						this.SharedProps.Caption = cachedWindowCaptions[index];

					return;
				}

				// otherwise, maintain the passed in value...
				//
				cachedWindowCaptions[index] = caption;

				// Since the close window button uses the control box tooltips...
				//
				if ( index == CLOSE_WINDOW )
					cachedCloseWindowTooltip = this.ToolTipTextResolved;
			}
		}
				#endregion //MaintainCaptionCache	
			
				#region OnClickPosted
		/// <summary>
		/// Determines how to manipulate the MDI children appropriately.
		/// </summary>
		private void OnClickPosted(bool shortcutKeyPressed)
		{
			Form mdiChild = this.ToolbarsManager.ActiveMdiChildForm;

			if ( null == mdiChild )
				return;

			Form parentForm = this.ToolbarsManager.FindForm();

			if ( null == parentForm )
				return;

			try
			{
				// Assert UnmanagedCode security, so this method can be used in partial trust.
				//
				SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
				// Asserted so the native message calls below can run under partial trust.
				permission.Assert();

			
				// Restore, minimize and maximize go straight to the child; close and next window
				// need menus restored first.
				if ( this.menuID != NativeWindowMethods.SC_CLOSE && this.menuID != NativeWindowMethods.SC_NEXTWINDOW )
				{
					NativeWindowMethods.SendMessageApi(mdiChild.Handle, NativeWindowMethods.WM_SYSCOMMAND, new IntPtr( this.menuID ), (IntPtr)0);
					return;
				}

				// Check to see if there are at least two MDI child forms in the MDI parent.
				//
				if ( NativeWindowMethods.SC_NEXTWINDOW == this.menuID )
				{
					int formsCount = 0;

					foreach ( Form childForm in parentForm.MdiChildren )
					{
						if ( childForm.Visible )
							formsCount++;
					}

					// Cycling windows is pointless with fewer than two visible children.
					if ( formsCount < 2 )
						return;
				}

				// show the original controls...
				//
				this.ToolbarsManager.ProcessingSysCommand = true;

				this.ToolbarsManager.RestoreMenus();

				// perform the operation on the MDI child; when the command
				// was invoked using the accelerator key, -1 is passed.
				//
				NativeWindowMethods.SendMessageApi(mdiChild.Handle, NativeWindowMethods.WM_SYSCOMMAND, 
					new IntPtr( this.menuID ), shortcutKeyPressed ? new IntPtr(-1) : (IntPtr)0);

				// Determines if the active child has changed. If it has, we need to
				// render the new active child so the UI will change appropriately...
				//
				this.ToolbarsManager.VerifyActiveMdiChildHasChanged( mdiChild );

				// Ok we're done, restore the correct values...
				//
				this.ToolbarsManager.ProcessingSysCommand = false;


				// Redraw is re-enabled and the whole parent frame and children repainted after the
				// command.
				NativeWindowMethods.SendMessageApi(parentForm.Handle, NativeWindowMethods.WM_SETREDRAW,
					NativeWindowMethods.TRUE, (IntPtr)0);
				NativeWindowMethods.RedrawWindowApi(parentForm.Handle, IntPtr.Zero, IntPtr.Zero, 
					NativeWindowMethods.RDW_INVALIDATE | NativeWindowMethods.RDW_INTERNALPAINT | NativeWindowMethods.RDW_ERASE |
					NativeWindowMethods.RDW_ALLCHILDREN | NativeWindowMethods.RDW_ERASENOW | NativeWindowMethods.RDW_FRAME);
			}
			catch (Exception)
			{
				// invoke the default system behavior...
				//
				switch ( this.menuID )
				{
					case NativeWindowMethods.SC_CLOSE :
						this.ToolbarsManager.RestoreMenus();
						mdiChild.Close();
						this.ToolbarsManager.VerifyActiveMdiChildHasChanged( mdiChild );
						break;
					case NativeWindowMethods.SC_RESTORE :
							mdiChild.WindowState = FormWindowState.Normal;
						break;
					case NativeWindowMethods.SC_MINIMIZE :
						mdiChild.WindowState = FormWindowState.Minimized;
						break;
				}
			}

			// Ok we're done, restore the correct values...
			//
			this.ToolbarsManager.ProcessingSysCommand = false;
		}
				#endregion //OnClickPosted	
			

			#endregion //Private Methods

		#endregion // Methods
	}
}
