using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Resources;
using Infragistics.Win;  
using Infragistics.Shared;
using System.Windows.Forms;


namespace Infragistics.Win.UltraWinToolbars
{
	#region UltraToolbarsManager Class
    /// <summary>
    /// The UltraToolbarsManager allows you to add and manage different types of tools on Toolbars in an application.
    /// </summary>
    /// <remarks>
	/// <para class="body">With the Toolbar Manager, you can add Toolbars to an application's Container, where you can then add Tools like Buttons to it. The Toolbar manager is responsible for providing a docking area for Toolbars.</para>
	/// <para class="body">An instance of the UltraToolbarsManager has a Toolbars and a Tools collection which contain each Toolbar and Tool object contained in the container. It also has associated ImageLists which contain images for the Tools.</para>
	/// </remarks>
	public partial class UltraToolbarsManager : UltraComponentControlManagerBase,
										IUltraLicensedComponent,
										ISupportInitialize,
										IToolsCollectionOwner,
		                                IExtenderProvider,
										IMessageFilter,
                                        IImageListProvider,
                                        IPopupItemProvider
	{
        #region GetContextMenuUltra + SetContextMenuUltra
		
		/// <summary>
		/// Indicates the key of the menu to display when the user right clicks on the specified component.
		/// </summary>
		/// <param name="component">Component</param>
		/// <returns>The <b>Key</b> of the menu assigned to the <b>Component</b>, or null if none is assigned.
		/// </returns>
		/// <remarks>
		/// <p class="body">Unless you need to access this property at design time, you should use the <b>SetContextMenuUltra</b> method at runtime.</p>
		/// <seealso cref="SetContextMenuUltra(Component,string)"/>
		/// </remarks>
		[ TypeConverter( typeof(Design.ContextMenuUltraConverter) ) ]
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_UltraToolbarsManager_M_GetContextMenuUltra")]
		[ DefaultValue( (string)null ) ]

		public string GetContextMenuUltra( Component component )
		{
			// Return null string if the control is not in the Hashtable.
			if (!ContextMenuUltras.Contains( component ))
				return null;
			
			// Return the key stored for the component.
			return ((ContextMenuUltraData)ContextMenuUltras[component]).Key;
		}

		/// <summary>
		/// Assigns the menu to display when the user right clicks on the specified component.
		/// </summary>
		/// <param name="component">Component</param>
		/// <param name="menuKey">The <b>Key</b> of the menu to assign to the <b>Component</b>. A null or empty
		/// key removes the assignment.</param>
		/// <remarks>
		/// <p class="body">At design time, you can use the associated <b>ContextMenuUltra</b> property, to assign such a menu, which retains this association at runtime.</p>
		/// <seealso cref="GetContextMenuUltra(Component)"/>
		/// </remarks>
		public void SetContextMenuUltra( Component component, string menuKey )
		{
			// The extender check runs after the null check, so a non-null component that is
			// neither a Control nor a NotifyIcon raises ArgumentException.
			if (component == null)
				throw new ArgumentNullException();
			if (!((IExtenderProvider)this).CanExtend( component ))
				throw new ArgumentException( "component" );

			// If there isn't actually a tool specified, then just remove the component entry
			// in the table.
			bool delete = 
				(menuKey == null) ||
				(menuKey.Length  == 0) ||
				(menuKey == NoneLiteral);

			// An existing entry with a non-empty key only has its key replaced; the ContextMenu
			// created for it earlier is kept and stays attached to the component.
			ContextMenuUltraData contextmenuData = null;
			if (
				ContextMenuUltras.Contains( component ) )
			{
				// Get the existing entry for the component.
				contextmenuData = (ContextMenuUltraData)ContextMenuUltras[ component ];
			}

			if (contextmenuData != null )
			{
				// An empty key, a null key or NoneLiteral all count as a request to remove the
				// assignment.
				if (
					delete )
				{
					// remove the entry
					ContextMenuUltras.Remove( component );

					// Dispose of the ContextMenu.
					if( contextmenuData.Menu != null )
					{
						// The Popup handler is detached before disposing so the removed menu no
						// longer calls back into this manager.
						contextmenuData.Menu.Popup -= new System.EventHandler(OnContextMenuPopup);
						contextmenuData.Menu.Dispose();
					}
				}
				else
				{
					// reset the tool portion of the property
					contextmenuData.Key = menuKey;
				}
			}
			else
			{
				// no tool currently exists for the specified key, so add one
				if ( !delete )
				{
					// create a context menu
					ContextMenu cm = null;
					// At design time no ContextMenu is created, so the entry holds a null menu and
					// the component's ContextMenu is set to null.
					if( !IsDesignMode )
					{
						cm = new ContextMenu( );
                        cm.Popup += new EventHandler(OnContextMenuPopup);
					}

					ContextMenuUltras.Add( component,
						new ContextMenuUltraData( menuKey, cm ) );

					// Update the control to show the ContextMenu.
					try
					{
						// Only Control and NotifyIcon expose ContextMenu here, matching what
						// CanExtend accepts; any exception from the assignment is swallowed and
						// the table entry stays.
						if( component is System.Windows.Forms.Control )
							((System.Windows.Forms.Control)component).ContextMenu = cm;
						else if ( component is System.Windows.Forms.NotifyIcon )
							((System.Windows.Forms.NotifyIcon)component).ContextMenu = cm;
					}
					catch { }
				}
			}
		}

        #endregion GetContextMenuUltra + SetContextMenuUltra

        #region ResolvePopupItemAppearance

        /// <summary>
        /// Resolves the appearance of a popup item.
        /// </summary>
        /// <param name="popupTool">Reference to the parent popup menu</param>
        /// <param name="appearance">Reference to the appearance of the item</param>
        /// <param name="requestedProps">Enum flags indicating the requested properties</param>
        /// <param name="drawAsActive">Indicates whether to draw the item as active</param>
        public void ResolvePopupItemAppearance(
            PopupToolBase popupTool, 
            ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps, 
            bool drawAsActive)
        {
            PopupMenuTool popup = null;
            if ( popupTool != null ) 
                popup = popupTool as PopupMenuTool;
            
            // Hot-track sources are merged first so that, for an active item, they win over the
            // normal tool appearance merged below.
            if (drawAsActive) 
            {
                // Get Active appearance properties from the PopupMenuTool
                if (popup != null &&
                    popup.Settings.HasHotTrackAppearance)
                    popup.Settings.HotTrackAppearance.MergeData(ref appearance, ref requestedProps);

                // Get Active appearance properties from Manager
                if (this.MenuSettings.HasHotTrackAppearance)
                    this.MenuSettings.HotTrackAppearance.MergeData(ref appearance, ref requestedProps);

                // In XP and Office 2003 styles the highlight background comes from style colours
                // but ForeColor is left for later sources; the other styles also force the
                // highlight text colour.
                if (IsXpOr2003Style)
                {

                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        if (this.Style == ToolbarStyle.OfficeXP)
                            appearance.BackColor = XPItemColor.HighlightMouseOver;
                        else
                            appearance.BackColor = Office2003Colors.HighlightPopupMenuItem;

                        // Clearing each flag after setting it keeps later merges and defaults from
                        // overwriting the value just chosen.
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    {
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }

                    if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
                    {
                        appearance.BorderColor = XPItemColor.HighlightBorder;
                        requestedProps &= ~AppearancePropFlags.BorderColor;
                    }

                }
                else
                {
                    if ((requestedProps & AppearancePropFlags.BackColor) != 0)
                    {
                        appearance.BackColor = SystemColors.Highlight;
                        requestedProps &= ~AppearancePropFlags.BackColor;
                    }
                    if ((requestedProps & AppearancePropFlags.ForeColor) != 0)
                    {
                        appearance.ForeColor = SystemColors.HighlightText;
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                    }

                    if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0)
                    {
                        appearance.BackGradientStyle = GradientStyle.None;
                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }
                }
                
            }

            // gets Appearance properties from the Tool
            if (popup != null && popup.Settings.HasToolAppearance)
                popup.Settings.ToolAppearance.MergeData(ref appearance, ref requestedProps);
            
            // Get Appearance properties from Manager
            if (this.MenuSettings.HasToolAppearance)
                this.MenuSettings.ToolAppearance.MergeData(ref appearance, ref requestedProps);

            // If we got properties from the Manager's Tool Appearance return
            // Else check the Menu
            if ( requestedProps == AppearancePropFlags.None )
                return;

            // From the Menu's ResolveAppearance
            ResolvePopupAppearance(popupTool,
                ref appearance, ref requestedProps);
                    
            // Any flags still set after the popup's own resolution fall back to the hard-coded
            // defaults below.
            if ( requestedProps == AppearancePropFlags.None )
                return;

            // BackColor
            if ( (requestedProps & AppearancePropFlags.BackColor) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ))
            {
                if (this.Style == ToolbarStyle.OfficeXP)
                    appearance.BackColor = XPItemColor.MenuDroppedBackColor;
                else if (this.Style == ToolbarStyle.Office2003)
                    appearance.BackColor = Office2003Colors.MenuDroppedBackColor;
                else
                    appearance.BackColor = SystemColors.Control;

                
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            // ForeColor
            if ( (requestedProps & AppearancePropFlags.ForeColor) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ))
            {
                appearance.ForeColor = SystemColors.MenuText;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }

            // BorderColor
            if ( (requestedProps & AppearancePropFlags.BorderColor) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ))
            {
                if (this.Style == ToolbarStyle.OfficeXP)
                    appearance.BorderColor = XPItemColor.MenuDroppedBorder;
                else if (this.Style == ToolbarStyle.Office2003)
                    appearance.BorderColor = Office2003Colors.PopupMenuBorder;
                else
                    appearance.BorderColor = DefaultForeColor;

                requestedProps &= ~AppearancePropFlags.BorderColor;
            }

            // ImageHAlign
            if ( (requestedProps & AppearancePropFlags.ImageHAlign) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ))
            {
                appearance.ImageHAlign = HAlign.Center;
                requestedProps &= ~AppearancePropFlags.ImageHAlign;
            }

            // ImageVAlign
            if ( (requestedProps & AppearancePropFlags.ImageVAlign) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ))
            {
                appearance.ImageVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.ImageVAlign;
            }

            // TextHAlign
            if ( (requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ))
            {
                appearance.TextHAlign = HAlign.Left;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

            // TextVAlign
            if ( (requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ))
            {
                appearance.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }
        }

        #endregion // ResolvePopupItemAppearance

        #region ResolveSideStripAppearance

        /// <summary>
        /// Resolves the appearance of a side strip menu.
        /// </summary>
        /// <param name="popupMenu">Reference to the popupMenu menu</param>
        /// <param name="appearance">Reference to the appearance of the item</param>
        /// <param name="requestedProps">Enum flags indicating the requested properties</param>
        public void ResolveSideStripAppearance(
            PopupMenuTool popupMenu, 
            ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps)
        {
            // gets Appearance properties from the PopupMenu
            if (popupMenu != null && popupMenu.Settings.HasSideStripAppearance )
                popupMenu.Settings.SideStripAppearance.MergeData(ref appearance, ref requestedProps);
            
            // gets Appearance properties from Manager
            if (this.MenuSettings.HasSideStripAppearance)
                this.MenuSettings.SideStripAppearance.MergeData(ref appearance, ref requestedProps);

            // BackColor
            if ( (requestedProps & AppearancePropFlags.BackColor) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ))
            {
                appearance.BackColor = SystemColors.Highlight;
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            // ForeColor
            if ( (requestedProps & AppearancePropFlags.ForeColor) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ))
            {
                appearance.ForeColor = SystemColors.HighlightText;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }


            // ImageHAlign
            if ( (requestedProps & AppearancePropFlags.ImageHAlign) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ))
            {
                appearance.ImageHAlign = HAlign.Center;
                requestedProps &= ~AppearancePropFlags.ImageHAlign;
            }

            // ImageVAlign
            if ( (requestedProps & AppearancePropFlags.ImageVAlign) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ))
            {
                // Side strip image and text sit at the bottom by default, unlike popup items,
                // which centre vertically.
                appearance.ImageVAlign = VAlign.Bottom;
                requestedProps &= ~AppearancePropFlags.ImageVAlign;
            }

            // TextHAlign
            if ( (requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ))
            {
                appearance.TextHAlign = HAlign.Center;

                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

            // TextVAlign
            if ( (requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ))
            {
                appearance.TextVAlign = VAlign.Bottom ;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }

            // If properties are still unresolved, resolve them through the PopupMenu's owner
            if (requestedProps != AppearancePropFlags.None)
            {
                // Leftover flags are passed to the popup only when it is owned by a menu or a
                // toolbar; otherwise they stay set on return.
                if( popupMenu != null &&
                    (popupMenu.OwnerIsMenu || popupMenu.OwnerIsToolbar) )
                    popupMenu.ResolveAppearance(
                        ref appearance, ref requestedProps, false, false );
            }
        }

        #endregion // ResolveSideStripAppearance    

        #region ResolveToolbarAppearance

        /// <summary>
        /// Resolves the appearance of a toolbar.
        /// </summary>
        /// <param name="toolbar">Reference to the toolbar</param>
        /// <param name="appearance">Reference to the appearance of the item</param>
        /// <param name="requestedProps">Enum flags indicating the requested properties</param>
        public void ResolveToolbarAppearance(
            UltraToolbar toolbar, 
            ref AppearanceData appearance, 
            ref AppearancePropFlags requestedProps)
        {
            ToolbarType toolbarType      = ToolbarType.Standard;
            bool        isMainMenuToolbar      = false;

            // With a null toolbar only the manager-wide appearances and defaults apply, treated as
            // a standard non-main-menu toolbar.
            if (toolbar != null)
            {
                toolbarType = toolbar.ToolbarType;
                isMainMenuToolbar = toolbar.IsMainMenuBar;

                // gets Appearance properties from the Toolbar
                if (toolbar.DockedPosition == DockedPosition.Floating)
                {
                    // A floating popup toolbar takes its whole appearance from the popup tool it
                    // was torn from and skips all toolbar and manager settings.
                    if (toolbarType == ToolbarType.Popup &&
                        (toolbar.TearawayToolOwner != null ||
                         toolbar.RootToolbars != null))
                    {
                        this.ResolvePopupAppearance(
                            toolbar.TearawayToolOwner, ref appearance, ref requestedProps);

                        return;
                    }

                    if (toolbar.Settings.HasFloatingAppearance)
                        toolbar.Settings.FloatingAppearance.MergeData(ref appearance, ref requestedProps);
                }
                else
                {
                    if (toolbar.Settings.HasDockedAppearance)
                        toolbar.Settings.DockedAppearance.MergeData(ref appearance, ref requestedProps);
                }

                if (toolbar.Settings.HasAppearance)
                    toolbar.Settings.Appearance.MergeData(ref appearance, ref requestedProps);

                // gets Appearance properties from Manager
                if (toolbar.DockedPosition == DockedPosition.Floating)
                {
                    if (this.ToolbarSettings.HasFloatingAppearance)
                        this.ToolbarSettings.FloatingAppearance.MergeData(ref appearance, ref requestedProps);
                }
                else
                {
                    if (this.ToolbarSettings.HasDockedAppearance)
                        this.ToolbarSettings.DockedAppearance.MergeData(ref appearance, ref requestedProps);
                }
            }

            if (this.ToolbarSettings.HasAppearance)
                this.ToolbarSettings.Appearance.MergeData(ref appearance, ref requestedProps);

            // gets Appearance properties from Manager
            if (this.HasAppearance)
                this.Appearance.MergeData(ref appearance, ref requestedProps);

            // BackColor
            if ( (requestedProps & AppearancePropFlags.BackColor) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ))
            {
                if( IsXpOr2003Style && toolbarType == ToolbarType.Popup )
                {
                    if( this.Style == ToolbarStyle.OfficeXP )
                        appearance.BackColor = XPItemColor.MenuDroppedBackColor;
                    else
					    appearance.BackColor = Office2003Colors.MenuDroppedBackColor;
                }
                else
                {
                    if (this.Style == ToolbarStyle.Office2003)
                    {
                        if (isMainMenuToolbar)
                            appearance.BackColor = Office2003Colors.MainMenuBarGradientDark;
                        else
                        {
                            // A tearaway toolbar whose owner is a popup control container gets a
                            // flat colour and is excluded from the gradient settings below.
                            if (toolbarType == ToolbarType.Tearaway &&
                                toolbar.TearawayToolOwner != null && 
                                toolbar.TearawayToolOwner is PopupControlContainerToolBase )
                                appearance.BackColor = Office2003Colors.FloatingControlContainerToolbar;
                            else
                                appearance.BackColor = Office2003Colors.ToolbarGradientLight;
                        }
                    }
                    else
                    {
                        // The classic XP style uses a lighter color for toolbars other than the main menu bar
                        if (this.Style == ToolbarStyle.OfficeXP && !isMainMenuToolbar)
                            appearance.BackColor = LightenColor(DefaultBackColor);
                        else
                            appearance.BackColor = DefaultBackColor;
                    }
                }

                // BorderColor3DBase is set only in this block, so it keeps its unset state unless
                // the default BackColor was applied.
                requestedProps &= ~AppearancePropFlags.BackColor;

                // Also only set this if we set backColor since if it hasn't been 
                // set, then we need to know later on not to assume a value isn't set
                // just because this isn't set.
                if ( (requestedProps & AppearancePropFlags.BorderColor3DBase) != 0 &&
                    !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ))
                {
                    appearance.BorderColor3DBase = DefaultBackColor;
                    requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
                }
            }

            // if we are using Office 2003 then set the color
            if ( (requestedProps & AppearancePropFlags.BackColor2) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) &&
                this.Style == ToolbarStyle.Office2003 )
            {
                // The Office 2003 blocks read toolbar members only where the toolbar type or the
                // main menu flag shows that a toolbar was supplied, or after a null check.
                if (toolbarType != ToolbarType.Tearaway ||
                    toolbar.TearawayToolOwner == null || 
                    !(toolbar.TearawayToolOwner is PopupControlContainerToolBase ))
                {
                    if (isMainMenuToolbar)
                    {
                        // A vertical main menu bar gets no second colour, gradient style or
                        // alignment, so it draws in the single BackColor.
                        if (!toolbar.IsVertical)
                        {
                            appearance.BackColor2 = Office2003Colors.MainMenuBarGradientLight;
                            requestedProps &= ~AppearancePropFlags.BackColor2;
                        }
                    }
                    else
                    {
                        appearance.BackColor2 = Office2003Colors.ToolbarGradientDark;
                        requestedProps &= ~AppearancePropFlags.BackColor2;
                    }
                }
            }

            // if we are using Office 2003 then set the gradient style
            if ( (requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) &&
                this.Style == ToolbarStyle.Office2003 )
            {
                if (toolbarType != ToolbarType.Tearaway ||
                    toolbar.TearawayToolOwner == null || 
                    !(toolbar.TearawayToolOwner is PopupControlContainerToolBase ))
                {
                    if (isMainMenuToolbar)
                    {
                        // Vertical main menu bars don't use any gradient style
                        if ( !toolbar.IsVertical )
                        {
                            appearance.BackGradientStyle = GradientStyle.Horizontal;
                            requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                        }
                    }
                    else
                    {
                        // The gradient runs across the narrow side: horizontal for vertical
                        // toolbars, vertical for horizontal ones.
                        if (toolbar != null && toolbar.IsVertical)
                            appearance.BackGradientStyle = GradientStyle.Horizontal;
                        else
                            appearance.BackGradientStyle = GradientStyle.Vertical;

                        requestedProps &= ~AppearancePropFlags.BackGradientStyle;
                    }
                }
            }

            // if we are using Office 2003 then set the gradient alignment
            if ( (requestedProps & AppearancePropFlags.BackGradientAlignment) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientAlignment ) &&
                this.Style == ToolbarStyle.Office2003 )
            {
                if (toolbarType != ToolbarType.Tearaway ||
                    toolbar.TearawayToolOwner == null || 
                    !(toolbar.TearawayToolOwner is PopupControlContainerToolBase ))
                {
                    if (isMainMenuToolbar)
                    {
                        if (!toolbar.IsVertical)
                        {
                            // Main menu bars align the gradient to the container, while other
                            // toolbars align it to their own element.
                            appearance.BackGradientAlignment = GradientAlignment.Container;
                            requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
                        }
                    }
                    else
                    {
                        appearance.BackGradientAlignment = GradientAlignment.Element;
                        requestedProps &= ~AppearancePropFlags.BackGradientAlignment;
                    }
                }
            }

            // ForeColor
            if ( (requestedProps & AppearancePropFlags.ForeColor) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ))
            {
                appearance.ForeColor = DefaultForeColor;
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }
        }

        #endregion // ResolveToolbarAppearance

		#region SubObjectPropChangeHandler
		
		/// <summary>
		/// Called before an object is being changed
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get 
			{ 
				// The delegate is created once and cached so the same instance can be used both to
				// hook and to unhook sub-objects.
				if (null == this.subObjectPropChangeHandler)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

				return this.subObjectPropChangeHandler; 
			}
		}
		#endregion //SubObjectPropChangeHandler

        #region ChildToolbarPropChangeHandler
        
        protected internal SubObjectPropChangeEventHandler ChildToolbarPropChangeHandler
        {
            get 
            { 
                // Cached for the same reason: unhooking from child toolbars needs the same
                // delegate instance that was hooked.
                if (null == this.childToolbarPropChangeHandler)
                    this.childToolbarPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnChildToolbarPropChanged);

                return this.childToolbarPropChangeHandler; 
            }
        }

        #endregion //ChildToolbarPropChangeHandler

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object has changed.
		/// </summary>
		/// <param name="propChangeInfo">Information about the property change</param>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// delay notifications while initializing
			if ( !this.Initialized )
				return;

			// Child elements are dirtied for every change, including those from sources not
			// matched below.
			this.DirtyChildElements();

			if ( propChangeInfo.Source == this.toolbarSettings )
			{
				base.NotifyPropChange( PropertyIds.ToolbarSettings, propChangeInfo );
				return;
			}

			if ( propChangeInfo.Source == this.menuSettings )
			{
				base.NotifyPropChange( PropertyIds.MenuSettings, propChangeInfo );
				return;
			}

			if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
			{
				base.NotifyPropChange( PropertyIds.Appearance, propChangeInfo );
				return;
			}

			if ( propChangeInfo.Source == this.appearances )
			{
				base.NotifyPropChange( PropertyIds.Appearances, propChangeInfo );
				return;
			}

			if ( this.HasDockAreaAppearance && propChangeInfo.Source == this.dockAreaAppearanceHolder.RootAppearance )
			{
				base.NotifyPropChange( PropertyIds.DockAreaAppearance, propChangeInfo );
				return;
			}

			if ( this.HasDockAreaVerticalAppearance && propChangeInfo.Source == this.dockAreaVerticalAppearanceHolder.RootAppearance )
			{
				base.NotifyPropChange( PropertyIds.DockAreaVerticalAppearance, propChangeInfo );
				return;
			}

			if ( propChangeInfo.Source == this.toolbars )
			{
				base.NotifyPropChange( PropertyIds.Toolbars, propChangeInfo );

				// Keep the floating window of a toolbar at the toolbar's floating location
				if ( this.floatingWindows != null )
				{
					// A floating location change is pushed to the matching floating window so the
					// window follows the toolbar; the first match only is moved.
					PropChangeInfo floatingLocationChange = propChangeInfo.FindPropId( PropertyIds.FloatingLocation );

					if ( floatingLocationChange != null )
					{
						UltraToolbar toolbar = floatingLocationChange.Source as UltraToolbar;

						if ( toolbar != null )
						{
							foreach ( FloatingToolbarWindowBase floatingWindow in this.floatingWindows )
							{
								if ( floatingWindow.Toolbar == toolbar )
								{
									((System.Windows.Forms.Control)floatingWindow).Location = toolbar.FloatingLocation;
									break;
								}
							}
						}
					}
				}

				return;
			}

			if ( propChangeInfo.Source == this.tools )
			{
				base.NotifyPropChange( PropertyIds.Tools, propChangeInfo );
				return;
			}

			if ( propChangeInfo.Source == this.optionSets )
			{
				base.NotifyPropChange( PropertyIds.OptionSets, propChangeInfo );
				return;
			}

			if ( propChangeInfo.Source == this.mergedTools )
			{
				base.NotifyPropChange( PropertyIds.MergedTools, propChangeInfo );
				return;
			}
		}

		#endregion // OnSubObjectPropChanged

		#region OnChildToolbarPropChanged

		/// <summary>
		/// Called when a property of a child manager's toolbar has changed.
		/// </summary>
		/// <param name="propChangeInfo">Information about the property change</param>
		protected internal virtual void OnChildToolbarPropChanged( PropChangeInfo propChangeInfo )
		{
			// The exact type check rejects subclasses of UltraToolbar as well as other sources, so
			// only plain child toolbars are mirrored.
			if ( !this.Initialized || propChangeInfo.Source.GetType() != typeof( UltraToolbar ) )
				return;

			UltraToolbar childToolbar = propChangeInfo.Source as UltraToolbar;

			if ( childToolbar == null )
				return;

			// The child toolbar is matched to this manager's toolbar by key alone, so a merged
			// toolbar must keep the child's key for changes to flow through.
			int index = this.Toolbars.IndexOf( childToolbar.Key );

			// Only toolbars merged from an mdi child are kept in sync
			if ( index < 0 || !this.Toolbars[ index ].IsMdiMergeToolbar )
				return;

			UltraToolbar mergedToolbar = this.Toolbars[ index ];

			// Properties not listed here, such as appearances or tools, are not copied to the
			// merged toolbar.
			switch ( (PropertyIds)propChangeInfo.PropId )
			{
				case PropertyIds.DockedColumn:
					mergedToolbar.DockedColumn = childToolbar.DockedColumn;
					break;
				case PropertyIds.DockedPosition:
					mergedToolbar.DockedPosition = childToolbar.DockedPosition;
					break;
				case PropertyIds.DockedRow:
					mergedToolbar.DockedRow = childToolbar.DockedRow;
					break;
				case PropertyIds.FloatingLocation:
					mergedToolbar.InternalSetFloatingLocation( childToolbar.FloatingLocation );
					break;
				case PropertyIds.FloatingSize:
					mergedToolbar.InternalSetFloatingSize( childToolbar.FloatingSize );
					break;
				case PropertyIds.ShowInToolbarList:
					mergedToolbar.ShowInToolbarList = childToolbar.ShowInToolbarList;
					break;
				case PropertyIds.Text:
					mergedToolbar.Text = childToolbar.Text;
					break;
				case PropertyIds.Visible:
					// Visibility, floating location and size go through the internal setters
					// rather than the public properties, so the merged copy is updated without the
					// handling the public setters add.
					mergedToolbar.InternalSetVisible( childToolbar.Visible, false );
					break;
			}
		}

		#endregion // OnChildToolbarPropChanged

		#region ImageList

		System.Windows.Forms.ImageList IImageListProvider.ImageList 
		{
			get 
			{
                return this.imageListSmall != null && this.imageListSmall.Images.Count > 0
                    ? this.imageListSmall
                    : this.imageListLarge; 
			}
		}
		#endregion // ImageList
		
		#region IToolsCollectionOwner Implementation
	
		#region AllowDuplicateKeysInCollection

		/// <summary>
		/// Only the merged tools collection accepts duplicate keys; the root collection and every
		/// other collection type reject them.
		/// </summary>
		bool IToolsCollectionOwner.AllowDuplicateKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			// root colleciton doesn't allow duplicate keys
			if ( toolsCollection.GetType() == typeof( RootToolsCollection ) )
				return false;
			else if ( toolsCollection.GetType() == typeof( MergedToolsCollection ) )
				return true;
			else
				return false; 
		}
		#endregion
	
		#region AllowEmptyKeysInCollection

		bool IToolsCollectionOwner.AllowEmptyKeysInCollection( ToolsCollectionBase toolsCollection )
		{
			return false;
		}
		#endregion
	
		#region CloneToolsWhenAddedToCollection

		bool IToolsCollectionOwner.CloneToolsWhenAddedToCollection( ToolsCollectionBase toolsCollection )
		{
			return false;
		}
		#endregion 

		#region CollectionIsReadOnly

		/// <summary>
		/// The root collection is the only editable one; merged and any other collection types are
		/// read-only.
		/// </summary>
		bool IToolsCollectionOwner.CollectionIsReadOnly( ToolsCollectionBase toolsCollection )
		{
			if ( toolsCollection.GetType() == typeof( RootToolsCollection ) )
				return false;
			else  if ( toolsCollection.GetType() == typeof( MergedToolsCollection ) )
				return true;
			else
				return true;
		}
		#endregion
	
		#region ToolbarsManager

		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get{ return this; }
		}
		#endregion 
	
		#region Object
	
		object IToolsCollectionOwner.Object
		{
			get{ return this; }
		}
	
		#endregion
	
		#region OnToolAddedToCollection
	
		void IToolsCollectionOwner.OnToolAddedToCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
		}
		#endregion
	
		#region OnBeforeToolRemovedFromCollection

		void IToolsCollectionOwner.OnBeforeToolRemovedFromCollection( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			// A popup tool removed from the root tools collection is closed first so it does not
			// stay open without a tool behind it.
			if ( toolsCollection == this.tools )
			{
				PopupToolBase popupTool = tool.UnderlyingTool as PopupToolBase;

				if ( popupTool != null )
					popupTool.ClosePopup( );
			}
		}
		#endregion // OnBeforeToolRemovedFromCollection

        #region OnToolRemovedFromCollection

        void IToolsCollectionOwner.OnToolRemovedFromCollection(ToolBase tool, ToolsCollectionBase toolsCollection)
        {
            StateButtonTool stateButtonTool = tool as StateButtonTool;

            // A removed state button is also taken out of its option set, if that set still
            // exists, so the set does not keep a stale tool.
            if (stateButtonTool != null &&
                stateButtonTool.OptionSetKey != string.Empty &&
                this.OptionSets.Exists(stateButtonTool.OptionSetKey))
                this.OptionSets[stateButtonTool.OptionSetKey].Tools.Remove(stateButtonTool);
        }

        #endregion // OnToolRemovedFromCollection

        #region CanAddType
        
        bool IToolsCollectionOwner.CanAddType( Type type, ToolsCollectionBase toolsCollection )
		{
			// IsSubclassOf excludes ToolBase itself, so only derived tool types can be added.
			return type.IsSubclassOf(typeof(ToolBase));
		}
		#endregion
	
		#endregion // IToolsCollectionOwner Implementation

		#region ISupportInitialize Implementation

		#region BeginInit

		void ISupportInitialize.BeginInit( )
		{
			this.initializing = true;

			// If in design mode, check all collections for inherit state.
            if (this.DesignMode && !this.designModeBeginInitCalled)
            {
                this.designModeBeginInitCalled = true;

                if (null != this.toolbars && toolbars.Count > 0)
                {
                    this.hasInheritedToolbars = true;
                    foreach (UltraToolbar toolbar in this.toolbars)
                    {
                        toolbar.Inherited = true;

                        // if its an inherited floating toolbar remove it from the associated dock area's collection
                        if (toolbar.DockedPosition == DockedPosition.Floating)
                        {
                            this.RemoveToolbarFromDockArea(toolbar);
                        }
                    }
                }

                if (null != this.tools && tools.Count > 0)
                {
                    this.hasInheritedTools = true;
                    foreach (ToolBase tool in this.tools)
                        tool.Inherited = true;
                }

                if (null != this.optionSets && optionSets.Count > 0)
                {
                    this.hasInheritedOptionSets = true;

                    foreach (OptionSet optionSet in this.optionSets)
                        optionSet.Inherited = true;
                }

                if (this.dockWithinContainer != null)
                    this.containerSetOnAncestorForm = true;
            }

            OnBeginInit();
        }
		#endregion // BeginInit	
	
		#region EndInit

		void ISupportInitialize.EndInit( )
		{
			// Restore the cached dock areas by their docked position.
            if (null != this.cachedDockAreas)
            {
                foreach (UltraToolbarsDockArea dockArea in this.cachedDockAreas)
                {
                    if (dockArea != null &&
                        dockArea.DockedPosition != DockedPosition.Floating)
                        this.dockAreas[(int)dockArea.DockedPosition] = dockArea;
                }

                this.cachedDockAreas = null;
            }

            if (this.DesignMode && this.dockWithinContainer != null)
			{
				this.HookComponentChangeService();	
				this.RegisterDockWithinContainer();
			}

			// Initialization ends before hooking sub-objects so the change notifications they
			// raise are no longer suppressed.
			this.initializing = false;

			// hookup to all subobjects just in case new objects were added
			// while the control was being initialized
			this.HookupAllSubObjects();

			#region Hook to FormLoad and MdiChildActivate events

			// If we are not in design mode, then attempt to hook to the FormLoad and 
			// MdiChildActivate events. 
			// Also, hook to this form's MdiParent MdiChildActivate, MdiParent Activated, 
			// and MdiParent Deactivate events when we have an mdi parent to ensure 
			// a correct appearance in this case regardless of how activation changes.

			// We will do this if this component is not being hosted in the Windows
			// Form designer.
			if (this.DesignMode)
			{
                this.InitializeDockAreaToolbars();

				if (this.DesignerHost != null)
				{
					this.DesignerHost.Activated += new System.EventHandler(this.OnDesignerHost_Activated);
					this.DesignerHost.Deactivated += new System.EventHandler(this.OnDesignerHost_Deactivated);
				}
			}
			else
			{
				// The flag keeps repeated EndInit calls from hooking the form events more than
				// once.
				if (!this.formEventsAlreadyHooked)
				{
					this.formEventsAlreadyHooked = true;

					// If the container is a form, then hook its ParentChanged event
					if (null != this.dockWithinContainer as System.Windows.Forms.Form)
					{
						this.onParentChangedForm = this.dockWithinContainer as System.Windows.Forms.Form;
						this.dockWithinContainer.ParentChanged += new System.EventHandler(this.OnFormParentChanged);
					}

					System.Windows.Forms.Form form = this.FindForm();

					if (form != null)
					{
						form.Load += new System.EventHandler(this.OnFormLoad);
						form.MdiChildActivate += new System.EventHandler(this.OnFormMdiChildActivated);
    				    
						// The MDI parent's activation events are hooked as well so the appearance
						// follows activation changes on the parent.
						if (form.MdiParent != null)
						{
							form.MdiParent.MdiChildActivate += new System.EventHandler(this.OnMdiParentFormActivationChanged);
							form.MdiParent.Activated += new System.EventHandler(this.OnMdiParentFormActivationChanged);
							form.MdiParent.Deactivate += new System.EventHandler(this.OnMdiParentFormActivationChanged);
                        }
					}
					else
					{
                        // When hosted on a user control, wait for its Load event
                        System.Windows.Forms.UserControl userControl = this.FindContainer() as System.Windows.Forms.UserControl;

                        if (userControl != null)
                        {
                            userControl.Load += new System.EventHandler(OnFormLoad);	
						}
                        else
						{
							// if in RunTime mode and we don't have a container (form or userControl)
							// then create all toolbar windows for each commandless Toolbar
							// docked in this manager.  This will cause the dock areas to get sized properly
							this.InitializeDockAreaToolbars();
						}
                    }
				}
            }

			#endregion // Hook to FormLoad and MdiChildActivate events

            // TransactionClosed is hooked at most once, however often EndInit runs.
            if ( !this.designerHostTransactionCloseHooked )
			{
				IDesignerHost host = this.DesignerHost;

				if ( host != null )
				{
					// Hook the TransactionClosed event on the Host 
					// (for updating calculations in design mode when needed)
					host.TransactionClosed +=
						new DesignerTransactionCloseEventHandler( this.OnDesignerHostTransactionClose );

					this.designerHostTransactionCloseHooked = true;
				}
			}

            this.SyncAssociatedObjectsVisibleState();
            this.SyncAssociatedObjectsEnabledState();

            this.OnEndInit();
		}		
		#endregion EndInit
	
		#endregion ISupportInitialize Implementation

        #region IExtenderProvider Members

        bool IExtenderProvider.CanExtend(object extendee)
        {
            if (extendee is System.Windows.Forms.NotifyIcon)
                return true;
            else if (extendee is System.Windows.Forms.Control)
                return true;

            return false;
        }

        #endregion

        #region IPopupItemProvider Members

        string[] IPopupItemProvider.GetPopupList()
		{
			// no tools?  bail out early
			if ( this.Tools.Count == 0 )
				return null;

			// Only tools implementing IPopupItem are listed; null is returned rather than an empty
			// array when there are none.
			ArrayList popupTools = new ArrayList( this.tools.Count );

			foreach( ToolBase tool in this.Tools )
			{
				if ( tool is IPopupItem)
					popupTools.Add( tool.Key );
			}
			
			if ( popupTools.Count == 0 )
				return null;

			string[] keys = new string[ popupTools.Count ];
			popupTools.CopyTo( keys );
			return keys;
		}

		IPopupItem IPopupItemProvider.GetPopupItem( string key )
		{
			if ( !this.Tools.Exists( key ) )
				return null;

			return this.Tools[ key ] as IPopupItem;
		}

		string IPopupItemProvider.VerifyPopupItemKey(string key)
		{
			// A key is returned only if a tool with that key exists; otherwise null.
			if ( !this.Tools.Exists( key ) )
				return null;

			return key;
		}
        
        #endregion
	}
	#endregion // UltraToolbarsManager Class
}
