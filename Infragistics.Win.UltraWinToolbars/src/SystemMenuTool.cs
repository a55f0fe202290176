using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Design;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	// *****************************************************************
	//   class SystemMenuTool (internal class)
	//
	/// <summary>
	/// Popup menu tool that mirrors a native menu (referenced by its hMenu) and
	/// populates its tools from the items of that menu.
	/// </summary>
    internal sealed class SystemMenuTool : PopupMenuTool
    {
        #region Private Data

        private IntPtr hMenu;
        private Object owner = null;

        // system command ids with known default short-cuts
        private const int ScNextWindow = 0xF040;
        private const int ScClose = 0xF060;

        #endregion Private Data

        #region VariousOverrides

		internal SystemMenuTool( Object owner, IntPtr hMenu ) : base( string.Empty ) 
		{
            this.owner = owner;

			this.hMenu = hMenu;

            // The tool acts as its own root tool.
            this.SharedProps.InternalSetRootTool( this );
		}

        /// <summary>
        /// used internally to calculate the 'logical' size of this instance.
        /// When the owner is a menu the base calculation is used, otherwise
        /// the size of a small icon is returned.
        /// </summary>

        protected internal override System.Drawing.Size CalculateLogicalSizeOfToolInstance()
        {
            if ( this.OwnerIsMenu )
                return base.CalculateLogicalSizeOfToolInstance( );

			// Outside a menu the tool always takes the size of a small icon, whatever its caption
			// or image.
			return new System.Drawing.Size( 16, 16 );
        }

        protected internal override ToolBase Clone( bool cloneNewInstance )
        {
            // The clone refers to the same owner and the same native menu handle, so both
            // instances mirror one menu.
            SystemMenuTool newObject = new SystemMenuTool( this.owner, this.hMenu );

            newObject.InitializeFrom( this, cloneNewInstance );

            return newObject;
        }

        /// <summary>
        /// Determines if caption is dispalyed by default on toolbars for this instance
        /// of the tool when no InstanceProps.DisplayStyles is specified.
        /// </summary>

        protected internal override bool DefaultInstanceDisplaysTextOnToolbars 
        {
            get
            {
                // Only the image is shown on toolbars by default, which matches the icon-sized
                // layout.
                return false;
            }
        }

        /// <summary>
        /// Determines if image is displayed by default on toolbars for this instance
        /// of the tool when no InstanceProps.DisplayStyles is specified.
        /// </summary>

        protected internal override bool DefaultInstanceDisplaysImageOnToolbars 
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// used to add the items to the toolCollection
        /// </summary>

        protected override void OnPopulate()
        {
            // Every popup reloads from the native menu, so changes to items, checks or enabled
            // state made since the last opening are picked up.
            this.PopuplateMenu( true );
		}

		/// <summary>
		/// Resolves the appearance for the specified phase, skipping the hot-tracked and pressed phases.
		/// </summary>
		protected override void ResolveAppearancePhase( AppearanceResolutionPhase phase,
			UltraToolbarsManager manager, MenuSettings menuSettings, ToolbarSettings toolbarSettings,
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps,
			bool editArea, bool drawAsActive, bool drawAsPressed, bool largeImages )
		{
			// Skipping the hot-track and pressed phases means the tool never shows a highlight
			// when hovered or clicked.
			if ( phase == AppearanceResolutionPhase.HotTrack ||
				phase == AppearanceResolutionPhase.Pressed )
				return;

			base.ResolveAppearancePhase( phase, manager, menuSettings, toolbarSettings, ref appearance,
				ref requestedProps, editArea, drawAsActive, drawAsPressed, largeImages );
		}

		#endregion VariousOverrides

        #region Internal Props

        /// <summary>
        /// hMenu of the (sub)menu
        /// </summary>

        internal IntPtr Handle
        {
            get
            {
                return this.hMenu;
            }
        }

        internal Object OwnerInternal
        {
            get
            {
                return this.owner;
            }
        }

        #endregion Internal Props

        #region Private Methods

        /// <summary>
        /// adds and initialized an item for the specified position of the menu (hMenu refers to)
        /// </summary>

        private void AddItemHelper( ref NativeWindowMethods.MENUITEMINFO mii, int position, IntPtr textbuff, bool separatorFound )
        {
            // get the caption
            string caption = string.Empty;

            // and the display string for the shortcut
            string shortCutDispString = string.Empty;       // eg "Alt+B"

            if ( 0 != mii.cch )
            {
                // 2048 matches the size of the buffer allocated in PopuplateMenu, so the copied
                // text stays inside it.
                NativeWindowMethods.GetMenuStringApi( this.hMenu, (uint)position, textbuff, 2048, NativeWindowMethods.MF_BYPOSITION );
                caption = System.Runtime.InteropServices.Marshal.PtrToStringAnsi( textbuff );
                // Native menu text puts the accelerator after a tab. For example,
                // "&Close\tCtrl+F4" becomes the caption "&Close" and the shortcut text "Ctrl+F4".
                // Text with no tab is used whole as the caption.
                int tabIndex = caption.IndexOf('\t');
                if ( tabIndex >= 0 )
                {
                    shortCutDispString = caption.Substring( tabIndex + 1 );
                    caption = caption.Substring( 0, tabIndex );
                }
            }

            // create a SystemMenu item if the item has submenus
            ToolBase menuItemTool;

            if ( IntPtr.Zero != mii.hSubMenu )
            {
                // A submenu becomes a nested SystemMenuTool over its own hMenu. That tool fills
                // itself through OnPopulate when it is opened, not here.
                menuItemTool = new Infragistics.Win.UltraWinToolbars.SystemMenuTool( this, mii.hSubMenu );
                menuItemTool.SharedProps.Caption = caption;
            }
            else
            {
                // The position is used as the key, which makes it unique within this menu level.
                menuItemTool = new Infragistics.Win.UltraWinToolbars.SystemActionTool( position.ToString(), this,
					(int)mii.wID, 0 != (mii.fState & NativeWindowMethods.MFS_CHECKED), caption );
            }

            this.Tools.AddHelper( menuItemTool, false, -1 );

            if ( shortCutDispString.Length > 0 )
            {
                menuItemTool.SharedProps.Shortcut = Utilities.ParseShortcutString( shortCutDispString );

                // If we didn't parse the short cut above, try to derive the short cut from 
                // the string that we got. We know default short-cuts for the next window
                // and close tools.
                //
                if ( System.Windows.Forms.Shortcut.None == menuItemTool.SharedProps.Shortcut &&
                    menuItemTool is SystemActionTool )
                {
                    // This fallback applies only to action tools, and only for the two system
                    // commands whose default shortcuts are known.
                    switch ( (int)mii.wID )
                    {
                        case ScNextWindow:
                            menuItemTool.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlF6;
                            break;
                        case ScClose:
                            menuItemTool.SharedProps.Shortcut = System.Windows.Forms.Shortcut.CtrlF4;
                            break;
                    }
                }

                // give it the shorcut
                if ( System.Windows.Forms.Shortcut.None != menuItemTool.SharedProps.Shortcut )
                    menuItemTool.SharedProps.InitializeShortcutString( shortCutDispString );
            }

            // The item is disabled when either low state bit is set (the grayed or the
            // disabled state).
            menuItemTool.SharedProps.Enabled = ( mii.fState & NativeWindowMethods.MFS_GRAYED ) == 0;

            menuItemTool.InstanceProps.IsFirstInGroup = separatorFound;

            // try to get the image of the item from the bitmap
            this.GetItemImageHelper( menuItemTool, ref mii );
        }

        private void GetItemImageHelper( ToolBase menuItemTool, ref NativeWindowMethods.MENUITEMINFO mii )
        {
            // Values 8 to 11 are predefined HBMMENU identifiers, not real bitmap handles, so they
            // must not be passed to FromHbitmap.
            switch ( mii.hbmpItem.ToInt32() )
            {
                case NativeWindowMethods.HBMMENU_POPUP_CLOSE:
                case NativeWindowMethods.HBMMENU_POPUP_RESTORE:
                case NativeWindowMethods.HBMMENU_POPUP_MAXIMIZE:
                case NativeWindowMethods.HBMMENU_POPUP_MINIMIZE:
                    // predefined popup bitmaps have no image to take over
                    return;
                default:
                    // get an image for the item
                    Bitmap itemImage = null;

                    // The image follows the check state. The checked bitmap is used for a checked
                    // action tool, and the unchecked bitmap otherwise, including for submenus.
                    if ( menuItemTool is SystemActionTool && ( (SystemActionTool)menuItemTool ).IsChecked )
                    {
                        if ( mii.hbmpChecked != IntPtr.Zero )
                            itemImage = Bitmap.FromHbitmap( mii.hbmpChecked );
                    }
                    else
                    {
                        if ( mii.hbmpUnchecked != IntPtr.Zero )
                            itemImage = Bitmap.FromHbitmap( mii.hbmpUnchecked );
                    }

                    // If there is no check-mark bitmap, the image falls back to a bitmap-type
                    // item's dwTypeData, then to hbmpItem.
                    if ( itemImage == null )
                    {
                        if ( 0 != ( mii.fType & NativeWindowMethods.MFT_BITMAP ) )
                            itemImage = Bitmap.FromHbitmap( mii.dwTypeData );
                    }

                    if ( itemImage == null && mii.hbmpItem != IntPtr.Zero )
                        itemImage = Bitmap.FromHbitmap( mii.hbmpItem );

                    if ( null != itemImage )
                        menuItemTool.SharedProps.AppearancesSmall.Appearance.Image = itemImage;
                    break;
            }
        }

        #endregion Private Methods

        #region Internal Methods

        /// <summary>
        /// With forceReload false, tools that are already loaded are kept, and the native menu is
        /// read only when the collection is empty.
        /// </summary>
        internal void PopuplateMenu( bool forceReload )
        {
            // clear the items to refresh
            if ( forceReload )
                this.Tools.ClearInternal();
            // don't reload if items are already loaded
            else if ( this.Tools.Count > 0 )
                return;

            System.Security.Permissions.SecurityPermission sp = null;

            try
            {
                sp = new System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode );
                // The assert lets the unmanaged menu calls below run even when callers higher on
                // the stack lack UnmanagedCode permission.
                sp.Assert();

                // A count below 1 (an empty menu, or -1 when the call fails) leaves the collection
                // empty.
                int num_items = NativeWindowMethods.GetMenuItemCountApi( this.hMenu );

                // return if no items
                if ( num_items < 1 )
                    return;

                // allocate buffers for intormation calling GetMenuItemInfoApi
                IntPtr pTextBuff = System.Runtime.InteropServices.Marshal.AllocCoTaskMem( 2048 );
                IntPtr pName = System.Runtime.InteropServices.Marshal.AllocCoTaskMem( 2048 );

                bool separatorFound = false;

                // for each item in the menu - add it.
                for ( int i = 0; i < num_items; i++ )
                {
                    NativeWindowMethods.MENUITEMINFO itemInfo = new NativeWindowMethods.MENUITEMINFO();

                    // cch and dwTypeData are set again on every pass because GetMenuItemInfo
                    // writes the actual text length back into cch. cch then tells AddItemHelper
                    // whether the item has a caption.
                    itemInfo.cch = 2048;
                    itemInfo.dwTypeData = pName;
                    itemInfo.fState = 0;
                    // MIIM_STATE | MIIM_ID | MIIM_SUBMENU | MIIM_CHECKMARKS | MIIM_TYPE | MIIM_DATA
                    itemInfo.fMask = 0x3F;
                    // The API reads cbSize to know which MENUITEMINFO layout it was given, so it
                    // must be set before the call.
                    itemInfo.cbSize = (uint)System.Runtime.InteropServices.Marshal.SizeOf( typeof( NativeWindowMethods.MENUITEMINFO ) );

                    NativeWindowMethods.GetMenuItemInfoApi( this.hMenu, (uint)i, true, ref itemInfo );

					// A separator never becomes a tool; it only flags the next real item as first
					// in its group. Several separators in a row count as one, and a trailing
					// separator has no effect.
					if ( 0 != ( itemInfo.fType & NativeWindowMethods.MFT_SEPARATOR ) )					
                    {
                        separatorFound = true;
                        continue;
                    }

                    this.AddItemHelper( ref itemInfo, i, pTextBuff, separatorFound );

                    separatorFound = false;
                }

                // deallocate memory from AllocCoTaskMem
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem( pName );
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem( pTextBuff );
            }
            catch ( Exception )
            {
            }
        }

        #endregion Internal Methods
    }
}
