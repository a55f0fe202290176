using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.UltraWinToolbars;



namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupMenuAgent
	internal class PopupMenuAgent : Infragistics.Win.UltraWinToolbars.PopupToolAgentBase
	{		
        #region private vars

		private PopupMenuTool popupMenuTool = null;
		internal static readonly int POPUP_TOOLBAR_DEFAULT_WIDTH = 150;
        #endregion
	
        public PopupMenuAgent( PopupMenuTool popupMenuTool ) : base( popupMenuTool )
		{
            this.popupMenuTool = popupMenuTool;
		}

		#region AfterDropDown

		protected internal override void AfterDropDown()
		{
			this.ToolbarsManager.FireEvent( ToolbarEventIds.AfterToolDropdown, new ToolDropdownEventArgs( this.PopupMenuTool, this.SourceControl ) );
			
			base.AfterDropDown();
		}

		#endregion //AfterDropDown
		
		#region AllowTearaway

		protected internal override bool AllowTearaway
		{
			get 
			{
                return this.PopupMenuTool.AllowTearaway &&
                     this.TearawayTool != null;
			}
		}

		#endregion //AllowTearaway

		#region BeforeDropDown

		protected internal override void BeforeDropDown( ref bool cancel )
		{
			BeforeToolDropdownEventArgs e = new BeforeToolDropdownEventArgs( this.PopupTool, this.SourceControl ); 
			this.ToolbarsManager.FireEvent( ToolbarEventIds.BeforeToolDropdown, e );

			// The handler can veto the drop-down. The tools are refreshed only when it is not
			// cancelled, but the base still runs either way, with the final cancel value.
			cancel = e.Cancel;

			if ( !cancel )
			{
				this.PopupMenuTool.RefreshDropDownIfToolsWereChanged();
			}

			base.BeforeDropDown( ref cancel );
		}

		#endregion //BeforeDropDown

		#region CanResize

		protected internal override bool CanResize
		{
			get
			{
                // A toolbar-style popup takes its size from its toolbar, so interactive resizing
                // applies only to the other styles.
                return ( this.PopupMenuTool.SettingsResolved.PopupStyleResolved != Infragistics.Win.UltraWinToolbars.PopupStyle.Toolbar );
			}
		}

		#endregion //CanResize

		#region GetPopupControl

		protected internal override PopupControlBase GetPopupControl()
		{
			// If the PopupStyle is set to Toolbar, then host
			// the popup toolbar in a dock area
			//
			PopupMenuControl popupMenuControl = null;
			if ( this.PopupMenuTool.SettingsResolved.PopupStyleResolved == Infragistics.Win.UltraWinToolbars.PopupStyle.Toolbar )
			{
				// The toolbar is measured with a preferred width of POPUP_TOOLBAR_DEFAULT_WIDTH
				// (150) and a height of 0.
				Size toolbarSize = this.PopupMenuTool.PopupToolbar.GetMetrics( new Size(PopupMenuAgent.POPUP_TOOLBAR_DEFAULT_WIDTH,0), Size.Empty ).Size;

				UltraToolbarsDockArea dockArea = new UltraToolbarsDockArea(DockStyle.None);
				dockArea.Size = toolbarSize;
				dockArea.ToolbarsManager = this.ToolbarsManager;
							
				dockArea.AddToolbar( this.PopupMenuTool.PopupToolbar, 0, 0 );

				// The floating size is set to the measured size so the toolbar lays out to the
				// same size as the dock area that holds it.
				this.PopupMenuTool.PopupToolbar.InternalSetFloatingSize( toolbarSize );

				popupMenuControl = PopupMenuControl.Create(this, dockArea);

				// set up the size and location of the control and dock area
				SetControlSizeForPopupStyleToolbar(popupMenuControl, dockArea);

				// The dock area becomes child 0, which is where
				// RefreshContentsForPopupStyleToolbar looks for it.
				popupMenuControl.Controls.Add( dockArea );
			}
			else
			{
				popupMenuControl = PopupMenuControl.Create(this);
				popupMenuControl.Size = this.CalculateRequiredDropDownSize( );
			}

			return popupMenuControl;
		}

		#endregion //GetPopupControl

		#region IsSideStripVisible

		protected internal override bool IsSideStripVisible
		{
			get
			{
                return this.PopupMenuTool.SettingsResolved.IsSideStripVisibleResolved;
			}
		}

		#endregion //IsSideStripVisible

		#region OkToDropDown

		protected internal override bool OkToDropDown
		{
			get
			{
			    // Menu-style popups use the base check. Toolbar style needs only a PopupToolbar to
			    // exist.
			    if ( this.PopupMenuTool.SettingsResolved.PopupStyleResolved == PopupStyle.Menu )
				{
					return base.OkToDropDown;
				}

				// If the PopupStyle is set to Toolbar, then use
				// the PopupToolbar property for determining if
				// we should drop the menu down.
				//
				if ( this.PopupMenuTool.PopupToolbar != null )
					return true;


				return false;
			}
		}
		#endregion //OkToDropDown

		#region OnPopupClosed
		protected internal override void OnPopupClosed(object sender, EventArgs e)
		{
			// AfterToolCloseup is raised before the base handles the close.
			this.ToolbarsManager.FireEvent( ToolbarEventIds.AfterToolCloseup, new ToolDropdownEventArgs( this.PopupMenuTool, this.SourceControl ) );	

			base.OnPopupClosed (sender, e);
		}


		#endregion // OnPopupClosed 
		
		#region PopupStyle
		
		protected internal override PopupStyle PopupStyle
		{
            get { return this.PopupMenuTool.SettingsResolved.PopupStyleResolved; }
        }

		#endregion //PopupStyle

		#region ProcessLeftArrowKey
		protected internal override bool ProcessLeftArrowKey()
		{
			PopupMenuTool parentTool = this.PopupMenuTool;

			// if we are on a menu, then close ourselves and activate our owner
			if ( parentTool != null && parentTool.OwnerIsMenu )
			{
				// Left arrow in a submenu closes only this level and moves activation back to the
				// parent menu. It counts as handled even when the parent is not activated.
				this.CloseDropDown( false );

				PopupMenuTool popupOwner = parentTool.OwningMenu;

				// make sure the owner is on a toolbar or a menu
				if ( popupOwner.OwnerIsToolbar || popupOwner.OwnerIsMenu )
				{
					this.ToolbarsManager.InternalSetActiveTool( this.PopupMenuTool.OwningMenu, true, true );
				}

				return true;
			}

			return base.ProcessLeftArrowKey( );

		}

		#endregion //ProcessLeftArrowKey

		#region ResolveSideStripAppearance

		protected internal override void ResolveSideStripAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ToolbarsManager.ResolveSideStripAppearance( this.PopupMenuTool, ref appearance, ref requestedProps );
		}

		#endregion //ResolveSideStripAppearance

		#region ShowSupplementalDropShadows
		protected override bool ShowSupplementalDropShadows
		{
			get
			{
				// do not show shadows for the system supplemental menu.
				if ( this.PopupTool is SystemMenuTool )
					return false;
				// This returns the base ShowDropShadows value, not a supplemental-specific one.
				return base.ShowDropShadows;
			}
		}
		#endregion //ShowSupplementalDropShadows

		#region SideStripImagePadding
		
		protected internal override int SideStripImagePadding
		{
			get 
			{ 
				return this.PopupMenuTool.SettingsResolved.SideStripImagePaddingResolved;
			}
		}

		#endregion //SideStripImagePadding
		#region SideStripWidth	

		protected internal override int SideStripWidth
		{
			get 
			{ 
				return this.PopupMenuTool.SettingsResolved.SideStripWidthResolved; 
			}
		}
		#endregion //SideStripWidth

		#region SideStripText	

		protected internal override string SideStripText
		{
			get 
			{ 
				return this.PopupMenuTool.SettingsResolved.SideStripTextResolved; 
			}
		}
		#endregion //SideStripText

		#region TearawayTool
		
		protected internal override TearawayToolBase TearawayTool
		{
			get { return this.PopupMenuTool; }
		}

		#endregion //TearawayTool	
	
		#region PopupMenuTool

		internal PopupMenuTool PopupMenuTool
		{
			get
			{
				return this.popupMenuTool;
			}
		}
		#endregion //PopupMenuTool

		#region ResolveIconAreaAppearance
		/// <summary>
		/// Resolves the appearance for the image area of a menu item.
		/// </summary>
		protected internal override void ResolveIconAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isExpanded )
		{
            // Only use these settings for the XP or 2003 styles
            if( !this.ToolbarsManager.IsXpOr2003Style )
                return;

			// resolve our properties
			if ( isExpanded )
			{
                // Only the appearance layer the tool has actually set is merged in; the base then
                // fills any properties still requested.
                if (this.popupMenuTool.Settings.HasIconAreaExpandedAppearance)
                    this.popupMenuTool.Settings.IconAreaExpandedAppearance.MergeData(ref appearance, ref requestedProps);
			}
			else 
			{
                if (this.popupMenuTool.Settings.HasIconAreaAppearance)
                    this.popupMenuTool.Settings.IconAreaAppearance.MergeData(ref appearance, ref requestedProps);
			}

			// call the base
			base.ResolveIconAreaAppearance( ref appearance, ref requestedProps, isExpanded );
		}

		#endregion //ResolveIconAreaAppearance

		#region RefreshContentsForPopupStyleToolbar

		/// <summary>
		/// Updates the content of the popupmenu if the PopupStyle is toolbar. This is necessary since 
		/// changes made to the tool when hosted in another dockable control may affect the size required
		/// for the popupmenu
		/// </summary>
		internal void RefreshContentsForPopupStyleToolbar( )
		{
			if ( this.PopupMenuTool.SettingsResolved.PopupStyleResolved != Infragistics.Win.UltraWinToolbars.PopupStyle.Toolbar )
				return;
		
			// if popup control isn't open or hasn't been created then return
			if ( this.IsOpen == false || this.PopupControl == null )
				return;

			// This relies on GetPopupControl having added the dock area as the first child of the
			// popup.
			UltraToolbarsDockArea dockArea = this.PopupControl.Controls[0] as UltraToolbarsDockArea;

			// if the child control isn't a dockarea then return
			if ( dockArea == null )
				return;

			// get the new size from the popup toolbar
			Size newSize = this.PopupMenuTool.PopupToolbar.GetMetrics( new Size(PopupMenuAgent.POPUP_TOOLBAR_DEFAULT_WIDTH,0), Size.Empty ).Size;

			// set the toolbars floating size to be at the size we calculated above
			this.PopupMenuTool.PopupToolbar.InternalSetFloatingSize( newSize );
			dockArea.Size = newSize;

			// The popup is sized to the dock area plus borders and any tearaway strip, and that
			// final size is handed to ResizeDropDown.
			newSize = this.SetControlSizeForPopupStyleToolbar( this.PopupControl, dockArea );

			this.ResizeDropDown( newSize );

			// force an update of the controls
			this.PopupControl.ControlElement.DirtyChildElements( true );
			dockArea.ControlElement.DirtyChildElements( true );
			this.PopupControl.Update( );
		}
		#endregion //RefreshContentsForPopupStyleToolbar	
	
		#region SetControlSizeForPopupStyleToolbar
		
		private Size SetControlSizeForPopupStyleToolbar( PopupControlBase popupMenuControl, UltraToolbarsDockArea dockArea )
		{
			Size controlSize = dockArea.Size;

			// A border is added on each side. For example, a dock area of 150x40 with a border
			// thickness of 1 gives 152x42.
			controlSize.Height += 2 * this.ToolbarsManager.Metrics.MenuBorderThickness;
			controlSize.Width += 2 * this.ToolbarsManager.Metrics.MenuBorderThickness;

			if ( this.AllowTearaway )
			{
				// The tearaway strip and its padding sit above the dock area, so only the height
				// grows and the dock area is pushed down by the same amount.
				controlSize.Height += this.ToolbarsManager.Metrics.TearawayStripHeight + this.ToolbarsManager.Metrics.PaddingAroundMenuitem;
			
				popupMenuControl.Size = controlSize;
				dockArea.Location = new Point( this.ToolbarsManager.Metrics.MenuBorderThickness, this.ToolbarsManager.Metrics.TearawayStripHeight + this.ToolbarsManager.Metrics.PaddingAroundMenuitem + this.ToolbarsManager.Metrics.MenuBorderThickness);
			}
			else
			{
				popupMenuControl.Size = controlSize;
				dockArea.Location = new Point( this.ToolbarsManager.Metrics.MenuBorderThickness, this.ToolbarsManager.Metrics.MenuBorderThickness );
			}

			return controlSize;
		}

		#endregion //SetControlSizeForPopupStyleToolbar	
    
	}
		
	#endregion //PopupMenuAgent
}
