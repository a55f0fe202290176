using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A subclass of ToolMenuItem that represents an item in a list tool (e.g. FileMruListTool or MdiWindowListTool) 
	/// </summary>
	internal class ListToolMenuItem : ToolMenuItem
	{
		/// <summary>
		/// Negative indexes mark the fixed entries of a list tool, not positions in ListToolItems;
		/// -1 stays free as the "no item" value used by the field default, so IsSpecialEntry treats
		/// anything below -1 as a fixed entry.
		/// </summary>
		internal const int MOREITEMS_ENTRY		= -2;
		internal const int ARRANGEICONS_ENTRY	= -3;
		internal const int CASCADE_ENTRY		= -4;
		internal const int CLOSEWINDOWS_ENTRY	= -5;
		internal const int TILEHORIZONTAL_ENTRY	= -6;
		internal const int TILEVERTICAL_ENTRY	= -7;
		internal const int MINIMIZE_ENTRY		= -8;

		/// <summary>
		/// Six fixed window commands exist, from ARRANGEICONS_ENTRY (-3) through MINIMIZE_ENTRY
		/// (-8); the more-items entry (-2) is not counted.
		/// </summary>
		internal const int MAX_COMMANDS = 6;

		// SSP 8/8/02
		// This maintains the index in the ListTool.ListToolItems collection.
		//
		private int listToolItemIndex = -1;

		/// <summary>
		/// Set only when Activate succeeds on an enabled, activatable item, and cleared on
		/// Deactivate; DrawAsActive reads it.
		/// </summary>
		private bool activated = false; 

		// Added for supporting the special lock toolbars menu entry.
		//
		private bool forceFirstInGroup = false;

		// SSP 6/20/02 UWT44
		//
		private bool isBeingCustomized = false;

		/// <summary>
		/// listToolItemIndex is either a position in the list tool's ListToolItems (0 or more) or
		/// one of the negative *_ENTRY constants.
		/// </summary>
		public ListToolMenuItem( ToolBase listTool, int listToolItemIndex ) : base( listTool )
		{
			this.listToolItemIndex = listToolItemIndex;
		}
		
		# region PUBLIC/INTERNAL MEMBERS

		/// <summary>
		/// Overridden. Indicates whether activation of this item should cause activation of its tool.
		/// </summary>
		protected override bool ActivatesTool
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Overridden. Indicates whether this item should be ignored when traversing with the keyboard
		/// (specifically, if the user arrows to an inactive item, it should both be ignored and skipped over).
		/// </summary>
		protected internal override bool CanActivate
		{
			get
			{
				return base.CanActivate;
			}
		}

		/// <summary>
		/// Arranges for it to display itself according to the selection state prescribed by its associated tool
		/// </summary>
		protected internal override void Activate()
		{
			base.Activate();

			// The flag stays false for disabled items so they never paint an active outline, even
			// though base activation still ran.
			if (this.Enabled && this.CanActivate)
				this.activated = true;
		}

		/// <summary>
		/// For a popup, arranges for the item to cease displaying itself as selected. For an item or separator,
		/// this method instead arranges for its parent popup to cease displaying itself as selected.
		/// </summary>
		protected internal override void Deactivate()
		{
			// JJD 2/24/03 - UTB00062
			// Call base class so that the UIElement property is updated.
			base.Deactivate();
			
			// Cleared unconditionally, whether or not Activate set it.
			this.activated = false;
		}

		/// <summary>
		/// Overridden. Indicates what the mouse should display when over the target area
		/// </summary>
		internal override string DefaultAction
		{
			get
			{
				// A null default action for disabled items means accessibility clients are offered
				// no action.
				if (!this.Enabled)
					return null; // SRS - Accessibility
				else
					return Shared.SR.GetString("DefaultAction_Item_On_Menu");
			}
		}

		/// <summary>
		/// Overridden. Displays the context menu for the containing toolbar with customization options only
		/// </summary>
		/// <param name="location"></param>
		protected internal override void DisplayCustomizeContextMenu( System.Drawing.Point location )
		{
			// The invoking of the customize/toolbar context menus is no longer handled by the menu
			// items and toolbar ui elements. It's handled by the ToolbarsManager so do nothing here.
		}

		// JJD 8/22/01
		/// <summary>
		/// Returns/sets whether an item should display an image
		/// </summary>
		protected internal override bool DisplayImage
		{
			get
			{
				return false;
			}
		}

		// JJD 9/7/01
		// Moved from ToolMenuItem class
		/// <summary>
		/// Returns/sets whether an item should paint its text portion
		/// </summary>
		protected internal override bool DisplayText
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Performs this item's default action - i.e. the action bound to a hit on it, as opposed to
		/// the action bound to the item's tool.
		/// </summary>
		internal override void DoDefaultAction()
		{
			// Clicking a disabled item through accessibility does nothing, matching the Enabled
			// check in the default action text.
			if (!this.Enabled)
				return;

			this.OnClick();
		}

		// JJD 2/24/03 - UTB00062
		/// <summary>
		/// Indicates whether the item should be painted with an active outline
		/// </summary>
		protected internal override bool DrawAsActive
		{
			get
			{ 
				// The item paints as active only while its menu agent reports menu items as
				// activated; with no menu agent it never does.
				return this.activated && 
					null != this.MenuAgent && 
					this.MenuAgent.MenuItemsActivated; 
			}
		}

		/// <summary>
		/// Indicates whether the item should be painted in its pressed style.
		/// </summary>
		protected internal override bool DrawAsPressed
		{
			get
			{
				// Fixed entries never show as pressed, and without checkmark display no list item
				// does either.
				if ( null == this.ListTool || this.IsSpecialEntry || ! this.DrawStateUsingCheckmark )
					return false;

				return this.ListTool.SelectedItem == this.ListToolItem
					&& ! this.IsSpecialEntry;
			}
		}

		/// <summary>
		/// Indicates whether the item paint checks in addition to presses.
		/// </summary>
		protected internal override bool DrawStateUsingCheckmark
		{
			get
			{
				return null != this.ListTool
					&& this.ListTool.DisplayCheckmark;
			}
		}

		// --------------------------------------------------------------------------
		/// <summary>
		/// For an item or separator, this method arranges for its parent popup to drop down into view.
		/// This method is not valid for popups.
		/// </summary>
		/// <param name="owningControl"></param>
		/// <param name="point"></param>
		/// <param name="exclusionRect"></param>
		/// <param name="dropDownPosition"></param>
		/// <param name="delay"></param>
		/// <param name="closeIfAlreadyOpen"></param>
		/// <param name="alignRight"></param>
		/// <param name="autocloseDropdown"></param>
		protected internal override void DropDown( Control owningControl, 
			System.Drawing.Point point, System.Drawing.Rectangle exclusionRect, 
			DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen,
			bool alignRight, bool autocloseDropdown )
		{
			
			// Intentionaly do nothing.
			
			
		}
		// --------------------------------------------------------------------------

		/// <summary>
		/// Returns the Tool's Editor if it has one; otherwise returns null.
		/// </summary>
		protected internal override EmbeddableEditorBase Editor
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Returns whether the item is enabled.
		/// </summary>
		protected internal override bool Enabled
		{
			get
			{ 
				// SSP 10/9/03 UWT 12618/12619
				//
				if ( this.IsArrangeIconsEntry || this.IsCascadeEntry
					|| this.IsCloseWindowsEntry || this.IsTileHorizontalEntry 
					|| this.IsTileVerticalEntry || this.IsMinimizeEntry )
					return this.ListTool.ListToolItems.Count > 0;

				// Every other entry, including real list items and the more-items entry, follows
				// the owning tool's resolved enabled state.
				return this.Tool.EnabledResolved; 
			}
		}

		/// <summary>
		/// Overridden. invoked when an item is activated by hitting as opposed to keyboard selection.
		/// </summary>
		protected internal override void OnClick()
		{
			// We need to call this fellow, so that stuff like closing the menu etc... 
			// and calling the tool happens.
			//
			this.ListTool.DoDefaultActionForItem( this.listToolItemIndex );
		}

		/// <summary>
		/// Overridden. Returns the menu's UIElement type
		/// </summary>
		/// <param name="parentElement"></param>
		/// <param name="previousElement"></param>
		/// <returns></returns>
		protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
		{
			return base.GetMenuUIElement (parentElement, previousElement);
		}

		/// <summary>
		/// Overridden. Returns the menu's UIElement type
		/// </summary>
		/// <returns></returns>
		protected internal override System.Type GetMenuUIElementType()
		{
			return base.GetMenuUIElementType ();
		}

		// JJD 8/22/01
		/// <summary>
		/// Should return the text area size not including borders, etc
		/// </summary>
		/// <returns></returns>
		protected internal override System.Drawing.Size GetTextSize()
		{
			AppearanceData		appData;
			appData = new AppearanceData();
			// Fixed entries have no ListToolItem of their own, so they borrow the appearance of
			// the first list item; that read is skipped when the list holds no items.
			AppearancePropFlags	resolvedBackColorFlags = (AppearancePropFlags)65011720;
	
			if (this.IsSpecialEntry)
			{
				if (this.ListTool.ListToolItems.Count > 0)
					this.ListTool.ListToolItems[0].Appearance.MergeData(ref appData, ref resolvedBackColorFlags);
			}
			else
				this.ListToolItem.Appearance.MergeData(ref appData, ref resolvedBackColorFlags);

			// Item-level appearance is merged first, then the tool resolves the rest, so item
			// settings take priority over tool settings.
			this.ResolveAppearance(ref appData, ref resolvedBackColorFlags, this.DrawAsActive);

			return this.GetTextSize(appData);
		}

		/// <summary>
		/// Returns the formatted size of the text.
		/// </summary>
		/// <param name="appearance"></param>
		/// <returns></returns>
		protected internal override System.Drawing.Size GetTextSize(AppearanceData appearance)
		{
			return ToolbarsManager.MeasureString(appearance, null, this.Text);
		}
		
		/// <summary>
		/// Returns the tool's image list.
		/// </summary>
		protected internal override System.Windows.Forms.ImageList ImageList
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Invoked when an item is selected via the keyboard.
		/// </summary>
		/// <returns></returns>
		protected internal override int IncrementClickCount()
		{
			return base.IncrementClickCount();
		}

		// SSP 6/20/02 UWT 44
		//
		/// <summary>
		/// Indicates whether the tool is being customized.
		/// </summary>
		protected internal override bool IsBeingCustomized
		{
			get	{ return this.isBeingCustomized; }
			set
			{
				this.isBeingCustomized = value;
				// Only entering customization updates the manager; setting false leaves
				// ToolBeingCustomized as it was.
				if ( value )
					this.ToolbarsManager.ToolBeingCustomized = this.Tool;
			}
		}

		/// <summary>
		/// Returns true if this item should receive a top separator
		/// </summary>
		protected internal override bool IsFirstInGroup
		{
			get
			{
				// A forced top separator lets an entry start a group even when it is not list item
				// 0.
				if ( this.forceFirstInGroup )
					return true; // Support for lock toolbars entry.

				// The first real list item starts a group; negative fixed entries never do unless
				// forced.
				return 0 == this.listToolItemIndex;
			}
		}

		/// <summary>
		/// Returns whether the item is open.
		/// </summary>
		protected internal override bool IsOpen
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Overridden. Returns whether the item is a popup.
		/// </summary>
		protected internal override bool IsPopup
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Returns whether an item should receive the 'recently used' command set treatment.
		/// </summary>
		protected internal override bool RecentlyUsed
		{
			get
			{
				return true;
			}
		}

		// JJD 8/22/01
		/// <summary>
		/// Resolve the passed in appearance taking into acount the necesssary context (usually state)
		/// that is reflected in the passed in flags
		/// </summary>
		/// <param name="drawAsActive"></param>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected internal override void ResolveAppearance(ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps,
			bool drawAsActive)
		{
			// Without an underlying ListTool the appearance is left as passed in.
			ListTool listTool = this.Tool.UnderlyingTool as ListTool;

			if ( null != listTool )
				listTool.ResolveAppearance( this.listToolItemIndex, ref appearance,
					ref requestedProps, drawAsActive, this.DrawAsPressed );
		}

		/// <summary>
		/// Overridden - Returns the item's shortcut key as a string.
		/// </summary>
		protected internal override string ShortcutText
		{
			get
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Overridden - Returns the item's command text.
		/// </summary>
		protected internal override string Text
		{
			get
			{ 
				ListTool listTool = this.ListTool;

				if ( null == listTool )
					return string.Empty;
				
				return listTool.GetItemText( this.listToolItemIndex );
			}
		}

		/// <summary>
		/// Overridden - Returns the size of the render area (not including the item's borders).
		/// </summary>
		protected internal override System.Drawing.Size TextAreaSize
		{
			get
			{
				System.Drawing.Size textAreaSize = base.TextAreaSize;

				// Width limits come from the list tool, and an explicit Width on the instance
				// props overrides the shared props.
				int minWidth = this.ListTool.MinWidthResolved;
				int maxWidth = this.ListTool.MaxWidthResolved;

				// The width minimums and maximums need to take width into account if set.
				//
				if ( this.ListTool.HasInstanceProps 
					&& this.ListTool.InstanceProps.ShouldSerializeWidth( ) )
					textAreaSize.Width = this.ListTool.InstanceProps.Width;
				else if ( this.ListTool.SharedProps.ShouldSerializeWidth( ) )
					textAreaSize.Width = this.ListTool.SharedProps.Width;

				// The minimum is applied first, and the maximum only when positive, so 0 or less
				// means no upper limit. For example, with a measured width of 300, min 50 and max
				// 200, the result is 200; with max 0 it stays 300.
				if ( textAreaSize.Width < minWidth )
					textAreaSize.Width = minWidth;
				else if ( textAreaSize.Width > maxWidth && maxWidth > 0 )
					textAreaSize.Width = maxWidth;

				return textAreaSize;
			}
		}

		/// <summary>
		/// Returns the tool associated with this item
		/// </summary>
		protected internal override ToolBase Tool
		{
			get
			{
				return base.Tool;
			}
		}
		#endregion // PUBLIC/INTERNAL MEMBERS

		#region PRIVATE/INTERNAL METHODS

		internal bool ForceFirstInGroup { get { return this.forceFirstInGroup; } set { this.forceFirstInGroup = value; } }

		
		// JJD 2/27/03 - UTB00076
		// Added new ListToolItemIndex property
		internal int ListToolItemIndex
		{
			get{ return this.listToolItemIndex; }
		}

		#endregion // PRIVATE/INTERNAL METHODS

		#region Private Properties

		private bool IsArrangeIconsEntry { get { return this.listToolItemIndex == ARRANGEICONS_ENTRY; } }

		private bool IsCascadeEntry { get { return this.listToolItemIndex == CASCADE_ENTRY; } }

		private bool IsCloseWindowsEntry { get { return this.listToolItemIndex == CLOSEWINDOWS_ENTRY; } }

		private bool IsMinimizeEntry { get { return this.listToolItemIndex == MINIMIZE_ENTRY; } }

		private bool IsMoreItemsEntry { get { return this.listToolItemIndex == MOREITEMS_ENTRY; } }

		/// <summary>
		/// True for every constant from MOREITEMS_ENTRY (-2) downward; -1 is not a fixed entry.
		/// </summary>
		private bool IsSpecialEntry { get { return this.listToolItemIndex < -1; } }

		private bool IsTileHorizontalEntry { get { return this.listToolItemIndex == TILEHORIZONTAL_ENTRY; } }

		private bool IsTileVerticalEntry { get { return this.listToolItemIndex == TILEVERTICAL_ENTRY; } }

		private ListTool ListTool 
		{ 
			get 
			{ 
				return null != this.Tool
					? ( this.Tool.UnderlyingTool as ListTool ) : null; 
			} 
		}

		private ListToolItem ListToolItem 
		{
			get
			{
				// Fixed entries have no backing item; for real items the index must be within
				// ListToolItems or the indexer fails.
				if ( this.IsSpecialEntry )
					return null;

				return this.ListTool.ListToolItems[ this.listToolItemIndex ];
			}
		}

		// SSP 10/9/03
		//
		private MdiWindowListTool MdiWindowListTool
		{
			get
			{
				return this.Tool != null ? this.Tool.UnderlyingTool as MdiWindowListTool : null;
			}
		}
		#endregion // Private Properties
	}
}
