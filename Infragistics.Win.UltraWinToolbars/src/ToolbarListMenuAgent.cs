/*
 * Builds a popup menu in which each item stands for one UltraToolbar of the manager, shows a check
 * mark when that toolbar is visible, and toggles its visibility when clicked. ToolbarListMenuAgent
 * creates a ToolbarListMenuControl already sized by CalculateRequiredDropDownSize. The control
 * lazily creates a single ToolbarListMenuControlUIElement as its root. Each ToolbarListMenuItem
 * builds or reuses a ToolbarListMenuItemUIElement, whose PrimaryContext is the item, so GetContext
 * can hand back the toolbar. Menu and item appearance come from the manager's general popup
 * appearance (a null tool is passed), and items show neither images nor shortcuts.
 */
#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars.Design;
using Infragistics.Shared.Serialization;
using System.ComponentModel;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolbarListMenuAgent

	/// <summary>
	/// Menu agent for the toolbar list: a fixed-size menu without images or supplemental drop
	/// shadows, with the check column always shown so each item's check mark can reflect its
	/// toolbar's visibility.
	/// </summary>
	internal class ToolbarListMenuAgent : MenuAgentBase
	{
		#region Constructor
		/// <summary>
		/// Keeps no state of its own; everything is read back through the manager passed to the
		/// base class.
		/// </summary>
		public ToolbarListMenuAgent
			( 
			UltraToolbarsManager	toolbarsManager 
			)
			: base( toolbarsManager )
		{
		}	
		#endregion Constructor		

		#region CanResize

		/// <summary>
		/// Returns false for every instance, so this menu never takes the resizable path.
		/// </summary>
		protected internal override bool CanResize
		{
			get
			{
				return false;
			}
		}

		#endregion CanResize

		#region GetPopupControl
		/// <summary>
		/// The size is computed from this agent's items before the control is returned, so the
		/// caller receives a control that already fits the list.
		/// </summary>
		protected internal override PopupControlBase GetPopupControl( )
		{
			ToolbarListMenuControl popup = new ToolbarListMenuControl(this);
			popup.Size = this.CalculateRequiredDropDownSize();
			return popup;
		}
		#endregion GetPopupControl

		#region HideNonRecentlyUsedItems
		protected internal override bool HideNonRecentlyUsedItems
		{
			get
			{
				// hide items that have not been recently used
				return false;
			}
		}
		#endregion HideNonRecentlyUsedItems

		#region ImageList
		/// <summary>
		/// Uses the manager's resolved menu image list, although ShowImages here and DisplayImage
		/// on the items both return false.
		/// </summary>
		protected internal override ImageList ImageList
		{
			get
			{
				return this.ToolbarsManager.ImageListMenuResolved;
			}
		}
		#endregion ImageList

		#region IsMenuAnimationActive

		/// <summary>
		/// Office2000 style forces animation on whatever MenuAnimationStyle says; in any other
		/// style animation is active unless MenuAnimationStyle is None. Example: Office2000 with
		/// MenuAnimationStyle None gives true, while any other style with None gives false.
		/// </summary>
		protected internal override bool IsMenuAnimationActive
		{
			get
			{
				if ( ToolbarStyle.Office2000 == this.ToolbarsManager.Style )
					return true;

				return MenuAnimationStyle.None != this.ToolbarsManager.MenuAnimationStyle;
			}
		}

		#endregion IsMenuAnimationActive

		#region OkToDropDown

		/// <summary>
		/// A list with no visible items does not drop down at all, so an empty popup is never
		/// shown.
		/// </summary>
		protected internal override bool OkToDropDown
		{
			get
			{
				return this.VisibleMenuItemCount != 0;
			}
		}
		#endregion OkToDropDown

		#region OnPendingDropDownCancelled
		/// <summary>
		/// Deliberately does nothing: this agent keeps no pending state that a cancelled drop-down
		/// would need to undo.
		/// </summary>
		protected internal override void OnPendingDropDownCancelled()
		{
		}
		#endregion OnPendingDropDownCancelled

		#region OnPopupClosed
		/// <summary>
		/// Adds nothing to the base handling; the popup-closed work is all done in the base class.
		/// </summary>
		protected internal override void OnPopupClosed(Object sender, System.EventArgs e)
		{
			base.OnPopupClosed (sender, e);
		}
		#endregion OnPopupClosed

		#region ResolveMenuAppearance
		/// <summary>
		/// Passing null as the tool makes the manager resolve its general popup appearance rather
		/// than one tied to a specific tool.
		/// </summary>
		protected internal override void ResolveMenuAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ToolbarsManager.ResolvePopupAppearance( null, ref appearance, ref requestedProps );
		}
		#endregion ResolveMenuAppearance

		#region ShowAddRemoveCheckColumn
		protected internal override bool ShowAddRemoveCheckColumn
		{
			get
			{
				// We always show the check mark column so we can draw the check marks on 
				// the left for checked column.
				//
				return true;
			}
		}
		#endregion ShowAddRemoveCheckColumn

		#region ShowImages
		protected internal override bool ShowImages
		{
			get
			{
				// This menu does not show images.
				//
				return false;
			}
		}
		#endregion ShowImages

		#region ShowSupplementalDropShadows
		/// <summary>
		/// Specifies whether the drop shadow should extend beyond the border (as opposed to be offset by the border)
		/// </summary>
		protected override bool ShowSupplementalDropShadows
		{
			get
			{
				return false;
			}
		}
		#endregion //ShowSupplementalDropShadows
	}
	#endregion // ToolbarListMenuAgent

	#region ToolbarListMenuControl

	/// <summary>
	/// Popup control that hosts the toolbar list and supplies its root UI element.
	/// </summary>
	internal sealed class ToolbarListMenuControl : PopupControlBase			
	{
		#region Private Members

		/// <summary>
		/// Root element cache: it stays null until the first GetControlUIElement call, and that
		/// same instance is then returned on every later call.
		/// </summary>
		private ToolbarListMenuControlUIElement mainElement = null;

		#endregion Private Members

		#region Constructor
		internal ToolbarListMenuControl( ToolbarListMenuAgent agent ) : base(agent)
		{
		}
		#endregion //constructor

		#region ISupportsAnimation Members

		/// <summary>
		/// Gets whether this control supports animation
		/// </summary>
		protected internal override bool SupportsAnimation
		{
			// Only reports that the control can animate; whether it actually animates is decided
			// by the agent's IsMenuAnimationActive.
			get
			{
				return true;
			}
		}
		#endregion //ISupportsAnimation Members	
	
		#region ToolbarListMenuAgent
		internal ToolbarListMenuAgent ToolbarListMenuAgent
		{
			get
			{
				// The 'as' cast yields null if the control was built around a different kind of
				// agent.
				return this.MenuAgent as ToolbarListMenuAgent;
			}
		}
		#endregion ToolbarListMenuAgent

		#region GetControlUIElement
		/// <summary>
		/// Creates the element on first request and reuses it afterwards, so repeated layout passes
		/// share one element tree.
		/// </summary>
		protected internal override ControlUIElementBase GetControlUIElement()
		{
			if ( null == mainElement )
				mainElement = new ToolbarListMenuControlUIElement (this);

			return mainElement;
		}
		#endregion GetControlUIElement		
	}
	#endregion  // ToolbarListMenuControl

	#region ToolbarListMenuControlUIElement
	/// <summary>
	/// Root UI element of the toolbar list popup.
	/// </summary>
	public class ToolbarListMenuControlUIElement : PopupMenuControlUIElement  
	{
		#region Constructor
		internal ToolbarListMenuControlUIElement( ToolbarListMenuControl popupControl ) : base( popupControl ) 
		{}
		#endregion Constructor

		#region ChildElementArrayCapacity
		protected override int ChildElementArrayCapacity
		{
			// Pre-sizes the child array to one slot per toolbar in the manager plus two more.
			// Example: 5 toolbars give a capacity of 7.
			get { return this.ToolbarsManager.Toolbars.Count + 2; }
		}
		#endregion ChildElementArrayCapacity		
	}
	#endregion ToolbarListMenuControlUIElement

	#region ToolbarListMenuItem
	
	/// <summary>
	/// Menu item that wraps one UltraToolbar. It never opens a submenu, has no editor, and is
	/// always enabled and activatable.
	/// </summary>
	internal sealed class ToolbarListMenuItem : MenuItemBase
	{

		#region Private Members

		/// <summary>
		/// Hot-tracking flag: set by Activate, cleared by Deactivate, and read by DrawAsActive to
		/// decide highlighting.
		/// </summary>
		private bool		activated = false;
		private UltraToolbar toolbar = null;

		#endregion Private Members

		#region ToolbarItem Constructor
		internal ToolbarListMenuItem( UltraToolbar toolbar )
		{
			this.toolbar = toolbar;
		}

		#endregion ToolbarItem Constructor

		#region Properties and Events
		#region Activate
		/// <summary>
		/// The base runs first. Because Enabled and CanActivate both return true here, the flag is
		/// set on every call.
		/// </summary>
		protected internal override void Activate()
		{
			base.Activate();

			if ( this.Enabled == true &&
				 this.CanActivate == true )
			{
				this.activated = true;
			}
		}
		#endregion Activate

		#region CanActivate
		protected internal override bool CanActivate
		{
			get
			{
				return true;
			}
		}
		#endregion CanActivate

		#region Deactivate
		/// <summary>
		/// Clears the highlight flag after the base deactivation, so the next paint draws the item
		/// as inactive.
		/// </summary>
		protected internal override void Deactivate()
		{
			base.Deactivate();

			this.activated = false;
		}
		#endregion Deactivate

		#region DisplayImage
		protected internal override bool DisplayImage
		{
			get
			{
				return false;
			}
		}
		#endregion DisplayImage

		#region DrawAsActive
		protected internal override bool DrawAsActive
		{
			get
			{
				return this.activated;
			}
		}
		#endregion DrawAsActive

		#region DropDown
		/// <summary>
		/// Ignores every argument; a toolbar entry has no submenu to open.
		/// </summary>
		protected internal override void DropDown(Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown)
		{
			// no dropdown for this tool
			return;
		}
		#endregion DropDown

		#region Editor
		protected internal override EmbeddableEditorBase Editor
		{
			get
			{
				// no editor for this tool
				return null;
			}
		}
		#endregion Editor

		#region Enabled
		protected internal override bool Enabled
		{
			get
			{
				return true;
			}
		}
		#endregion Enabled

		#region OnClick
		/// <summary>
		/// A hidden toolbar can always be shown again, but a visible toolbar is hidden only when
		/// its resolved settings allow hiding. For a visible toolbar whose AllowHidingResolved is
		/// false, nothing changes. In every case the whole menu is then closed.
		/// </summary>
		protected internal override void OnClick()
		{
			if ( false == this.Toolbar.VisibleResolved || true == this.Toolbar.SettingsResolved.AllowHidingResolved )
				this.Toolbar.InternalSetVisible( ! this.Toolbar.VisibleResolved, false );
			this.MenuAgent.CloseDropDown( false );
		}
		#endregion OnClick

		#region GetMenuUIElement
		/// <summary>
		/// Reuses the previous element by re-initializing it with this item. The cast assumes that
		/// element is a ToolbarListMenuItemUIElement, matching GetMenuUIElementType; any other type
		/// would throw InvalidCastException.
		/// </summary>
		protected override Infragistics.Win.UIElement GetMenuUIElement( Infragistics.Win.UIElement parentElement, Infragistics.Win.UIElement previousElement )
		{
			if( null == previousElement )
				return new ToolbarListMenuItemUIElement( parentElement, this );
			else
			{
				((ToolbarListMenuItemUIElement)previousElement).InitializeElement( this );
				return previousElement;
			}
		}
		#endregion GetMenuUIElement

		#region GetMenuUIElementType
		/// <summary>
		/// Must agree with the element type created or reused in GetMenuUIElement.
		/// </summary>
		protected internal override Type GetMenuUIElementType()
		{
			return typeof( ToolbarListMenuItemUIElement );
		}
		#endregion GetMenuUIElementType

		#region GetTextSize
		/// <summary>
		/// Only the font and fore color are resolved, since those are what the text measurement
		/// needs. They come from the popup appearance, not from ResolveAppearance.
		/// </summary>
		protected internal override Size GetTextSize()
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags				flags = AppearancePropFlags.FontData | AppearancePropFlags.ForeColor;

			// resolve the appearance for the item
			this.ToolbarsManager.ResolvePopupAppearance( null, ref appData, ref flags ); // we need the Popup appearance and not item.

			return this.GetTextSize( appData );

		}
		#endregion GetTextSize

		#region GetTextSize2
		/// <summary>
		/// Measures the displayed Text, which is either the toolbar's Text or its Key, in the given
		/// appearance using the manager's string measurement.
		/// </summary>
		protected internal override Size GetTextSize(AppearanceData appearance)
		{
			string itemText = this.Text;
			return this.ToolbarsManager.MeasureString( appearance, null, itemText );
		}
		#endregion GetTextSize2

		#region IncrementClickCount
		/// <summary>
		/// Always returns 0 and records nothing, so clicks on toolbar entries are never counted.
		/// </summary>
		protected internal override int IncrementClickCount()
		{
			// we don't really care about this one
			return 0;
		}
		#endregion IncrementClickCount

		#region IsCheckedAsVisible
		/// <summary>
		/// The check mark mirrors the toolbar's current resolved visibility, which is the value
		/// OnClick toggles.
		/// </summary>
		protected internal override bool IsCheckedAsVisible
		{
			get
			{
				return this.Toolbar.VisibleResolved;
			}
		}
		#endregion IsCheckedAsVisible

		#region IsFirstInGroup
		protected internal override bool IsFirstInGroup
		{
			get
			{
				return false;
			}
		}
		#endregion IsFirstInGroup

		#region IsOpen
		protected internal override bool IsOpen
		{
			get
			{
				return false;
			}
		}
		#endregion IsOpen

		#region IsPopup
		protected internal override bool IsPopup
		{
			get
			{
				return false;
			}
		}
		#endregion IsPopup

		#region RecentlyUsed
		protected internal override bool RecentlyUsed
		{
			get
			{
				return true;
			}
		}
		#endregion RecentlyUsed

		#region ResolveAppearance
		/// <summary>
		/// Each alignment bit that is requested is filled in here and then removed from
		/// requestedProps, so the manager is asked only for what is left. Example: a request for
		/// TextHAlign and ForeColor yields HAlign.Center, and only ForeColor is passed on to
		/// ResolvePopupItemAppearance.
		/// </summary>
		protected internal override void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive)
		{
			// The text is centered by default and the item's
			// Appearance can be used to manipulate it.
			//
			if ( 0 != ((int)requestedProps & (int)AppearancePropFlags.TextHAlign) )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
			}

			if ( 0 != ((int)requestedProps & (int)AppearancePropFlags.TextVAlign) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~AppearancePropFlags.TextVAlign;
			}

			this.ToolbarsManager.ResolvePopupItemAppearance( null, ref appearance, ref requestedProps, drawAsActive );
		}
		#endregion ResolveAppearance

		#region ShortcutText
		/// <summary>
		/// Toolbar entries never show a shortcut.
		/// </summary>
		protected internal override string ShortcutText
		{
			get
			{
				return string.Empty;
			}
		}
		#endregion ShortcutText

		#region Text
		/// <summary>
		/// Falls back to the toolbar's Key when its Text is null or empty. Example: Text "" with
		/// Key "Standard" displays "Standard".
		/// </summary>
		protected internal override string Text
		{
			get 
			{
				string toolText = this.Toolbar.Text;
				if ( toolText != null && toolText.Length > 0 )
					return toolText;
				return this.Toolbar.Key;
			}
		}
		#endregion Text

		#region Toolbar
		internal UltraToolbar Toolbar
		{
			get
			{
				return toolbar;
			}
		}
		#endregion Toolbar

		#endregion Properties and Events
	}
	#endregion ToolbarListMenuItem

	#region ToolbarListMenuItemUIElement
	/// <summary>
	/// UI element for one toolbar list entry; its PrimaryContext is the ToolbarListMenuItem, which
	/// links the element back to its toolbar.
	/// </summary>
	public class ToolbarListMenuItemUIElement : PopupMenuItemUIElement
	{
	
		internal ToolbarListMenuItemUIElement( UIElement parent, ToolbarListMenuItem menuItem) : base( parent,  menuItem )
		{
			this.PrimaryContext = menuItem;
		}

		#region Toolbar
		public UltraToolbar Toolbar
		{
			get
			{
				// Returns null when the context is not a ToolbarListMenuItem.
				if ( this.PrimaryContext is Infragistics.Win.UltraWinToolbars.ToolbarListMenuItem )
					return ((ToolbarListMenuItem)this.PrimaryContext).Toolbar;
							
				return null;
			}
		}
		#endregion Toolbar

		#region IsAdjacentToolRecentlyUsed

		private bool IsAdjacentToolRecentlyUsed( bool searchBackwards )
		{
			return false;
		}

		#endregion IsAdjacentToolRecentlyUsed

		#region GetContext

		/// <summary>
		/// Returns the requested context from this element or its parents.
		/// </summary>
		/// <param name="type">Requested context</param>
		/// <param name="checkParentElementContexts">Specifies whether or not to check the contexts exposed by the parent chain when looking for a context.</param>
		/// <returns>Returns the requested context or null if there is no context of that type associated with this element.</returns>
		/// <remarks>Generic approach for retrieving a particular piece of data.</remarks>
		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			// Requests for UltraToolbar or any subclass of it are answered from this element's own
			// toolbar, even when that is null, and never reach the base. A null type or any other
			// type is handled by the base implementation.
			if ( type != null )
			{
				if ( type == typeof(UltraToolbar) || type.IsSubclassOf( typeof(UltraToolbar) ))
					return this.Toolbar;
			}
			
			// defer to base implementation
			return base.GetContext (type, checkParentElementContexts);
		}

		#endregion //GetContext

	}
	#endregion ToolbarListMenuItemUIElement	
}
