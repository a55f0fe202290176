/*
 * Drives the control's right-click menus and the navigation pane's quick customize menu, and
 * implements the control's image list, initialization, serialization, licensing and selection
 * manager interfaces. Each Show method fires an initializing event that may cancel the menu or
 * replace it. It then records the group or item under the mouse in LastContextMenuGroup,
 * LastContextMenuItem or lastNavigationContextMenuGroup, so the click handlers later act on that
 * object. Menu entries are identified by their MergeOrder rather than by text or position.
 * Standard entries get a code from their ContextMenuItemType, and quick customize group entries
 * get a base constant plus a group index.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.IGControls;

namespace Infragistics.Win.UltraWinExplorerBar
{
	public partial class UltraExplorerBar : UltraControlBase,
		IUltraLicensedComponent,
		IImageListProvider,
		ISupportInitialize,
		ICodeDomSerializableEX,
		ICodeDomSerializable,
		ISelectionManager
	{
		#region Context menu handlers

		/// <summary>
		/// Passes the sender along so the shared helper can see whether the clicked entry is
		/// already checked.
		/// </summary>
		protected void OnContextMenuLargeImagesWithText(object sender, EventArgs e)
		{
			this.ApplyStyleToLastContextMenuGroup(sender, GroupStyle.LargeImagesWithText);
		}

		protected void OnContextMenuLargeImagesWithTextBelow(object sender, EventArgs e)
		{
			this.ApplyStyleToLastContextMenuGroup(sender, GroupStyle.LargeImagesWithTextBelow);
		}

		/// <summary>
		/// Applies a style to the group the menu was opened on, and does nothing if that group has
		/// since been removed from Groups.
		/// </summary>
		private void ApplyStyleToLastContextMenuGroup(object sender, GroupStyle style)
		{
			if (this.LastContextMenuGroup == null || this.Groups.IndexOf(this.LastContextMenuGroup) < 0)
				return;

			MenuItem menuItem = sender as MenuItem;

			// A checked entry marks the group's current resolved style, so clicking it again
			// leaves the Style setting untouched.
			if (menuItem != null && !menuItem.Checked)
				this.LastContextMenuGroup.Settings.Style = style;
		}

		/// <summary>
		/// Acts on the item recorded by ShowItemContextMenu, and skips an item whose ExplorerBar is
		/// null because it no longer belongs to a control.
		/// </summary>
		protected void OnContextMenuRemoveItem(object sender, EventArgs e)
		{
			if (this.LastContextMenuItem == null || this.LastContextMenuItem.ExplorerBar == null)
				return;

			// The second button (No) is the default, so pressing Enter does not remove the item.
			DialogResult result = MessageBox.Show(
				this,
				Infragistics.Shared.SR.GetString("ConfirmItemRemove", this.LastContextMenuItem.Text),
				Infragistics.Shared.SR.GetString("ConfirmItemRemoveTitle"),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2);

			// The item is removed from its own group's Items collection.
			if (result == DialogResult.Yes)
				this.LastContextMenuItem.Group.Items.Remove(this.LastContextMenuItem);
		}

		/// <summary>
		/// Renames only an item that is still attached to a control.
		/// </summary>
		protected void OnContextMenuRenameItem(object sender, EventArgs e)
		{
			if (this.LastContextMenuItem != null && this.LastContextMenuItem.ExplorerBar != null)
				this.LastContextMenuItem.Rename();
		}

		protected void OnNavigationContextMenuNavigationPaneOptions(object sender, EventArgs e)
		{
			this.DisplayNavigationPaneOptionsDialog();
		}

		/// <summary>
		/// Uses the group recorded by ShowNavigationContextMenu just before this menu was
		/// displayed.
		/// </summary>
		protected void OnNavigationContextMenuOpenInNewWindow(object sender, EventArgs e)
		{
			OpenInNewWindowEventArgs args = new OpenInNewWindowEventArgs(this.lastNavigationContextMenuGroup);
			this.FireEvent(UltraExplorerBarEventIds.OpenInNewWindow, args);
		}

		#endregion

		#region Quick customize handlers

		/// <summary>
		/// Each entry's MergeOrder holds GROUP_MENUITEM_ID_BASE plus the group's index in Groups,
		/// as set in PopulateQuickCustomizeMenu.
		/// </summary>
		protected void OnQuickCustomizeGroupClicked(object sender, EventArgs e)
		{
			IGMenuItem menuItem = sender as IGMenuItem;

			if (menuItem == null)
				return;

			int mergeOrder = menuItem.MergeOrder;

			if (mergeOrder < GROUP_MENUITEM_ID_BASE || mergeOrder > mergeOrder + this.Groups.Count)
				return;

			// Subtracting the base recovers the Groups index. For example, an entry built for the
			// third group carries GROUP_MENUITEM_ID_BASE + 2 and toggles Groups[2].
			this.ToggleGroupVisibility(this.Groups[mergeOrder - GROUP_MENUITEM_ID_BASE]);
		}

		protected void OnQuickCustomizeNavigationPaneOptions(object sender, EventArgs e)
		{
			this.DisplayNavigationPaneOptionsDialog();
		}

		protected void OnQuickCustomizeShowFewerButtons(object sender, EventArgs e)
		{
			// Only the Outlook navigation pane style has group header buttons to reduce.
			if (!this.IsOutlookNavigationPaneStyle || !this.CanShowFewerNavigationButtons)
				return;

			// The limit is set to one below the header count now displayed, so a pane showing 5
			// headers gets a maximum of 4.
			this.NavigationMaxGroupHeaders = this.Metrics.NavigationPane.NavigationGroupHeaderCount - 1;
		}

		protected void OnQuickCustomizeShowMoreButtons(object sender, EventArgs e)
		{
			if (!this.IsOutlookNavigationPaneStyle || !this.CanShowMoreNavigationButtons)
				return;

			// With 4 headers shown and 5 visible groups, headerCount becomes 5, which equals the
			// count, so the limit is cleared with -1 instead of being set to 5.
			int headerCount = this.Metrics.NavigationPane.NavigationGroupHeaderCount + 1;

			// Showing every visible group means no limit at all.
			this.NavigationMaxGroupHeaders = headerCount == this.VisibleGroups.Count ? -1 : headerCount;
		}

		/// <summary>
		/// Handles an entry for a group that has neither a header nor an overflow button. Its
		/// MergeOrder holds BUMPED_GROUP_MENUITEM_ID_BASE plus the group's index among the visible
		/// groups.
		/// </summary>
		protected void OnQuickCustomizeBumpedGroupClicked(object sender, EventArgs e)
		{
			IGMenuItem menuItem = sender as IGMenuItem;

			if (menuItem == null)
				return;

			int mergeOrder = menuItem.MergeOrder;

			if (mergeOrder < BUMPED_GROUP_MENUITEM_ID_BASE || mergeOrder > mergeOrder + this.VisibleGroups.Count)
				return;

			UltraExplorerBarGroup group = this.VisibleGroupsManager.VisibleGroups[mergeOrder - BUMPED_GROUP_MENUITEM_ID_BASE] as UltraExplorerBarGroup;

			// Disabled groups cannot be selected from this menu.
			if (group != null && group.EnabledResolved)
				this.SelectedGroup = group;
		}

		#endregion

		#region Context menu construction

		/// <summary>
		/// Created on first access and then cached in otherContextMenu. It holds only an Add Group
		/// entry.
		/// </summary>
		internal IGContextMenu OtherContextMenu
		{
			get
			{
				if (this.otherContextMenu == null)
				{
					this.otherContextMenu = new IGContextMenu();
					this.AddStandardMenuItem(this.otherContextMenu, "ContextMenu_AddGroup", new EventHandler(this.OnContextMenuAddGroup), ContextMenuItemType.AddGroup);
				}

				return this.otherContextMenu;
			}
		}

		/// <summary>
		/// The entry text comes from the named resource. The MergeOrder is stamped from the item
		/// type so that later code, such as PrepareGroupContextMenuEntries, can recognise the
		/// entry.
		/// </summary>
		private void AddStandardMenuItem(ContextMenu contextMenu, string resourceName, EventHandler handler, ContextMenuItemType itemType)
		{
			MenuItem menuItem = new IGMenuItem(Infragistics.Shared.SR.GetString(resourceName), handler);
			menuItem.MergeOrder = UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(itemType);
			contextMenu.MenuItems.Add(menuItem);
		}

		/// <summary>
		/// Entries are added in this order: group commands, a separator, Add Item, a separator,
		/// then the five style choices.
		/// </summary>
		private void PopulateGroupMenuWithStandardItems(ContextMenu contextMenu)
		{
			this.AddStandardMenuItem(contextMenu, "ContextMenu_AddGroup", new EventHandler(this.OnContextMenuAddGroup), ContextMenuItemType.AddGroup);
			this.AddStandardMenuItem(contextMenu, "ContextMenu_RemoveGroup", new EventHandler(this.OnContextMenuRemoveGroup), ContextMenuItemType.RemoveGroup);
			this.AddStandardMenuItem(contextMenu, "ContextMenu_RenameGroup", new EventHandler(this.OnContextMenuRenameGroup), ContextMenuItemType.RenameGroup);

			contextMenu.MenuItems.Add(new IGMenuItem("-"));

			this.AddStandardMenuItem(contextMenu, "ContextMenu_AddItem", new EventHandler(this.OnContextMenuAddItem), ContextMenuItemType.AddItem);

			contextMenu.MenuItems.Add(new IGMenuItem("-"));

			this.AddStandardMenuItem(contextMenu, "ContextMenu_SmallImages", new EventHandler(this.OnContextMenuSmallImages), ContextMenuItemType.SmallImages);
			this.AddStandardMenuItem(contextMenu, "ContextMenu_SmallImagesWithText", new EventHandler(this.OnContextMenuSmallImagesWithText), ContextMenuItemType.SmallImagesWithText);
			this.AddStandardMenuItem(contextMenu, "ContextMenu_LargeImages", new EventHandler(this.OnContextMenuLargeImages), ContextMenuItemType.LargeImages);
			this.AddStandardMenuItem(contextMenu, "ContextMenu_LargeImagesWithText", new EventHandler(this.OnContextMenuLargeImagesWithText), ContextMenuItemType.LargeImagesWithText);
			this.AddStandardMenuItem(contextMenu, "ContextMenu_LargeImagesWithTextBelow", new EventHandler(this.OnContextMenuLargeImagesWithTextBelow), ContextMenuItemType.LargeImagesWithTextBelow);
		}

		private static int MergeOrderOf(ContextMenuItemType itemType)
		{
			return UltraExplorerBarUtility.ContextMenuItemTypeToMergeOrder(itemType);
		}

		/// <summary>
		/// Maps a merge order back to a group style. For entries that are not style choices it
		/// returns false and sets SmallImages only as a placeholder, so callers must check the
		/// result.
		/// </summary>
		private static bool TryGetGroupStyleForMergeOrder(int mergeOrder, out GroupStyle style)
		{
			if (mergeOrder == MergeOrderOf(ContextMenuItemType.SmallImages))
				style = GroupStyle.SmallImages;
			else if (mergeOrder == MergeOrderOf(ContextMenuItemType.SmallImagesWithText))
				style = GroupStyle.SmallImagesWithText;
			else if (mergeOrder == MergeOrderOf(ContextMenuItemType.LargeImages))
				style = GroupStyle.LargeImages;
			else if (mergeOrder == MergeOrderOf(ContextMenuItemType.LargeImagesWithText))
				style = GroupStyle.LargeImagesWithText;
			else if (mergeOrder == MergeOrderOf(ContextMenuItemType.LargeImagesWithTextBelow))
				style = GroupStyle.LargeImagesWithTextBelow;
			else
			{
				style = GroupStyle.SmallImages;
				return false;
			}

			return true;
		}

		/// <summary>
		/// Runs before the built-in group menu is shown and sets each entry's Enabled and Checked
		/// state from the group the menu was opened on.
		/// </summary>
		private void PrepareGroupContextMenuEntries(ContextMenu groupContextMenu)
		{
			foreach (MenuItem menuItem in groupContextMenu.MenuItems)
			{
				int mergeOrder = menuItem.MergeOrder;

				// Remove is disabled while the group is being edited.
				if (mergeOrder == MergeOrderOf(ContextMenuItemType.RemoveGroup))
					menuItem.Enabled = this.LastContextMenuGroup != null && !this.LastContextMenuGroup.IsInEditMode;

				// Rename also requires the group's resolved AllowEdit setting.
				if (mergeOrder == MergeOrderOf(ContextMenuItemType.RenameGroup))
					menuItem.Enabled = this.LastContextMenuGroup != null &&
						this.LastContextMenuGroup.SettingsResolved.AllowEdit &&
						!this.LastContextMenuGroup.IsInEditMode;

				GroupStyle style;
				bool isStyleItem = TryGetGroupStyleForMergeOrder(mergeOrder, out style);

				// Style choices and Add Item are disabled for a group that hosts a control.
				if (isStyleItem || mergeOrder == MergeOrderOf(ContextMenuItemType.AddItem))
					menuItem.Enabled = this.LastContextMenuGroup != null && !this.LastContextMenuGroup.IsControlContainer;

				// The resolved style gets the check mark, which ApplyStyleToLastContextMenuGroup
				// relies on to skip redundant clicks.
				if (isStyleItem)
					menuItem.Checked = this.LastContextMenuGroup != null && this.LastContextMenuGroup.SettingsResolved.Style == style;
			}
		}

		/// <summary>
		/// Resolves only the Image flag of the group's header appearance. If no image resolves, it
		/// falls back to DefaultNavigationOverflowButtonImage.
		/// </summary>
		private Image GetQuickCustomizeGroupImage(UltraExplorerBarGroup group)
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Image;

			group.ResolveHeaderAppearance(ref appearance, ref flags, false, false, false, false, false, false);

			if (appearance.Image != null)
				return appearance.GetImage(group.NavigationOverflowButtonImageList);

			return this.DefaultNavigationOverflowButtonImage;
		}

		/// <summary>
		/// Builds the quick customize menu: Show More and Show Fewer are enabled by the current
		/// limits, and the Options entry appears only if groups can be reordered or at least one
		/// can be hidden.
		/// </summary>
		private void PopulateQuickCustomizeMenu(IGContextMenu contextMenu)
		{
			IGMenuItem menuItem;

			menuItem = new IGMenuItem(Infragistics.Shared.SR.GetString("NavigationQuickCustomizeMenu_ShowMoreButtons"), new EventHandler(this.OnQuickCustomizeShowMoreButtons));
			menuItem.MergeOrder = MergeOrderOf(ContextMenuItemType.ShowMoreButtons);
			menuItem.Enabled = this.CanShowMoreNavigationButtons;
			menuItem.Image = this.QuickCustomizeMenuShowMoreButtonsImage;
			contextMenu.MenuItems.Add(menuItem);

			menuItem = new IGMenuItem(Infragistics.Shared.SR.GetString("NavigationQuickCustomizeMenu_ShowFewerButtons"), new EventHandler(this.OnQuickCustomizeShowFewerButtons));
			menuItem.MergeOrder = MergeOrderOf(ContextMenuItemType.ShowFewerButtons);
			menuItem.Enabled = this.CanShowFewerNavigationButtons;
			menuItem.Image = this.QuickCustomizeMenuShowFewerButtonsImage;
			contextMenu.MenuItems.Add(menuItem);

			if (this.NavigationAllowGroupReorder || this.TotalGroupsThatAllowHiding > 0)
			{
				menuItem = new IGMenuItem(Infragistics.Shared.SR.GetString("NavigationQuickCustomizeMenu_NavigationPaneOptions"), new EventHandler(this.OnQuickCustomizeNavigationPaneOptions));
				menuItem.MergeOrder = MergeOrderOf(ContextMenuItemType.NavigationPaneOptions);
				contextMenu.MenuItems.Add(menuItem);
			}

			// Submenu listing every group that may be hidden.
			IGMenuItem addOrRemoveMenuItem = new IGMenuItem(Infragistics.Shared.SR.GetString("NavigationQuickCustomizeMenu_AddOrRemoveButtons"));
			addOrRemoveMenuItem.MergeOrder = MergeOrderOf(ContextMenuItemType.AddOrRemoveButtons);

			// The Add or Remove submenu is attached only if it received at least one entry, so an
			// empty submenu never appears.
			int hideableGroupCount = 0;

			for (int groupIndex = 0; groupIndex < this.Groups.Count; groupIndex++)
			{
				UltraExplorerBarGroup group = this.Groups[groupIndex];

				if (!group.SettingsResolved.NavigationAllowHide)
					continue;

				menuItem = new IGMenuItem(group.Text, new EventHandler(this.OnQuickCustomizeGroupClicked));
				// The index is into Groups, not into the visible groups, which matches the
				// subtraction in OnQuickCustomizeGroupClicked.
				menuItem.MergeOrder = GROUP_MENUITEM_ID_BASE + groupIndex;
				// A check mark means the group is currently visible.
				menuItem.Checked = group.Visible;
				menuItem.Image = this.GetQuickCustomizeGroupImage(group);
				addOrRemoveMenuItem.MenuItems.Add(menuItem);
				hideableGroupCount++;
			}

			if (hideableGroupCount > 0)
				contextMenu.MenuItems.Add(addOrRemoveMenuItem);

			// Groups that have neither a header nor an overflow button are listed directly.
			int bumpedGroupCount = 0;

			// Starts at the number of displayed headers, because groups before that index already
			// have a header.
			for (int visibleIndex = this.Metrics.NavigationPane.NavigationGroupHeaderCount; visibleIndex < this.VisibleGroups.Count; visibleIndex++)
			{
				UltraExplorerBarGroup group = this.VisibleGroupsManager.VisibleGroups[visibleIndex] as UltraExplorerBarGroup;

				// Groups that still have an overflow button area or a header area are reachable
				// already and are skipped.
				if (!group.VirtualRectNavigationOverflowButtonArea.IsEmpty ||
					!group.VirtualRectNavigationGroupHeaderArea.IsEmpty)
					continue;

				menuItem = new IGMenuItem(group.Text, new EventHandler(this.OnQuickCustomizeBumpedGroupClicked));
				// Uses the absolute visible index. With 3 headers shown, the fourth visible group
				// gets BUMPED_GROUP_MENUITEM_ID_BASE + 3.
				menuItem.MergeOrder = BUMPED_GROUP_MENUITEM_ID_BASE + visibleIndex;
				menuItem.Image = this.GetQuickCustomizeGroupImage(group);

				// A single separator goes before the first such group, and only when entries
				// already exist above it.
				if (bumpedGroupCount == 0 && contextMenu.MenuItems.Count > 0)
					contextMenu.MenuItems.Add(new IGMenuItem("-"));

				menuItem.Enabled = group.EnabledResolved;
				menuItem.Checked = group == this.SelectedGroup;
				contextMenu.MenuItems.Add(menuItem);
				bumpedGroupCount++;
			}
		}

		#endregion

		#region Context menu display

		/// <summary>
		/// A menu is shown only if at least one top-level entry is enabled.
		/// </summary>
		private static bool HasEnabledMenuItem(Menu menu)
		{
			foreach (MenuItem menuItem in menu.MenuItems)
			{
				if (menuItem.Enabled)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Applies the default menu style first, then opens the menu at the mouse position
		/// converted to client coordinates.
		/// </summary>
		private void ShowContextMenuAtMousePosition(ContextMenu contextMenu)
		{
			this.VerifyDefaultContextMenusStyle();
			contextMenu.Show(this, this.PointToClient(Control.MousePosition));
		}

		/// <summary>
		/// Order matters: the event fires, a cancel stops everything, the group is recorded, and
		/// the handler may swap the menu or set it to null. Only the built-in menu is prepared, and
		/// the menu opens only if it has an enabled entry.
		/// </summary>
		private void ShowGroupContextMenuHelper(IGContextMenu groupContextMenu, UltraExplorerBarGroup group, ClickArea clickArea)
		{
			if (!this.ShouldDisplayDefaultContextMenu)
				return;

			// A user menu counts only if ContextMenu is set and is not the dummy placeholder.
			bool hasUserContextMenu = this.ContextMenu != null && !this.dummyContextMenuIsSet;

			CancelableContextMenuInitializingEventArgs args = new CancelableContextMenuInitializingEventArgs(this, groupContextMenu, clickArea, hasUserContextMenu, group, null);
			this.FireEvent(UltraExplorerBarEventIds.ContextMenuInitializing, args);

			if (args.Cancel)
				return;

			// The group is recorded and the item cleared even when the handler supplies no menu,
			// so item handlers cannot act on a stale item.
			this.LastContextMenuGroup = group;
			this.LastContextMenuItem = null;

			if (args.ContextMenu == null)
				return;

			if (args.ContextMenu == groupContextMenu)
				this.PrepareGroupContextMenuEntries(args.ContextMenu);

			if (HasEnabledMenuItem(args.ContextMenu))
				this.ShowContextMenuAtMousePosition(args.ContextMenu);
		}

		/// <summary>
		/// In navigation pane style, header clicks open the navigation menu instead, and clickArea
		/// is not used.
		/// </summary>
		internal void ShowGroupHeaderContextMenu(UltraExplorerBarGroup group, ClickArea clickArea)
		{
			if (this.IsOutlookNavigationPaneStyle)
			{
				this.ShowNavigationContextMenu(group);
				return;
			}

			this.ShowGroupContextMenuHelper(this.GroupHeaderContextMenu, group, clickArea);
		}

		internal void ShowGroupItemAreaContextMenu(UltraExplorerBarGroup group)
		{
			if (this.IsOutlookNavigationPaneStyle)
			{
				this.ShowNavigationContextMenu(group);
				return;
			}

			this.ShowGroupContextMenuHelper(this.GroupItemAreaContextMenu, group, ClickArea.GroupItemArea);
		}

		/// <summary>
		/// Follows the same sequence as the group menus, but records the item and clears the group.
		/// </summary>
		internal void ShowItemContextMenu(UltraExplorerBarItem item)
		{
			if (!this.ShouldDisplayDefaultContextMenu)
				return;

			bool hasUserContextMenu = this.ContextMenu != null && !this.dummyContextMenuIsSet;

			CancelableContextMenuInitializingEventArgs args = new CancelableContextMenuInitializingEventArgs(this, this.ItemContextMenu, ClickArea.Item, hasUserContextMenu, null, item);
			this.FireEvent(UltraExplorerBarEventIds.ContextMenuInitializing, args);

			if (args.Cancel)
				return;

			this.LastContextMenuGroup = null;
			this.LastContextMenuItem = item;

			if (args.ContextMenu == null)
				return;

			if (args.ContextMenu == this.ItemContextMenu)
			{
				foreach (MenuItem menuItem in args.ContextMenu.MenuItems)
				{
					if (menuItem.MergeOrder == MergeOrderOf(ContextMenuItemType.RemoveItem))
						menuItem.Enabled = this.LastContextMenuItem != null && !this.LastContextMenuItem.IsInEditMode;

					// Rename is also disabled for separator-style items, besides the AllowEdit and
					// edit-mode checks.
					if (menuItem.MergeOrder == MergeOrderOf(ContextMenuItemType.RenameItem))
						menuItem.Enabled = this.LastContextMenuItem != null &&
							this.LastContextMenuItem.SettingsResolved.AllowEdit &&
							this.LastContextMenuItem.SettingsResolved.Style != ItemStyle.Separator &&
							!this.LastContextMenuItem.IsInEditMode;
				}
			}

			if (HasEnabledMenuItem(args.ContextMenu))
				this.ShowContextMenuAtMousePosition(args.ContextMenu);
		}

		/// <summary>
		/// Unlike the other menus, this one is shown without checking for enabled entries. The
		/// group is recorded only when the menu will actually open.
		/// </summary>
		internal void ShowNavigationContextMenu(UltraExplorerBarGroup group)
		{
			if (!this.ShouldDisplayDefaultContextMenu)
				return;

			bool hasUserContextMenu = this.ContextMenu != null && !this.dummyContextMenuIsSet;

			CancelableNavigationContextMenuInitializingEventArgs args = new CancelableNavigationContextMenuInitializingEventArgs(this, this.NavigationContextMenu, hasUserContextMenu, group);
			this.FireEvent(UltraExplorerBarEventIds.NavigationContextMenuInitializing, args);

			if (args.Cancel || args.NavigationContextMenu == null)
				return;

			this.lastNavigationContextMenuGroup = group;
			this.ShowContextMenuAtMousePosition(args.NavigationContextMenu);
		}

		/// <summary>
		/// No group or item is recorded, so the group and item handlers have no target.
		/// </summary>
		internal void ShowOtherContextMenu()
		{
			if (!this.ShouldDisplayDefaultContextMenu)
				return;

			bool hasUserContextMenu = this.ContextMenu != null && !this.dummyContextMenuIsSet;

			CancelableContextMenuInitializingEventArgs args = new CancelableContextMenuInitializingEventArgs(this, this.OtherContextMenu, ClickArea.Other, hasUserContextMenu, null, null);
			this.FireEvent(UltraExplorerBarEventIds.ContextMenuInitializing, args);

			if (args.Cancel || args.ContextMenu == null)
				return;

			if (HasEnabledMenuItem(args.ContextMenu))
				this.ShowContextMenuAtMousePosition(args.ContextMenu);
		}

		#endregion

		#region Scrolling

		/// <summary>
		/// Creates the delegate once and returns the same instance on each access, so a handler
		/// added through it can also be removed through it.
		/// </summary>
		protected ScrollEventHandler ScrollHandler
		{
			get
			{
				if (this.scrollHandler == null)
					this.scrollHandler = new ScrollEventHandler(this.OnScroll);

				return this.scrollHandler;
			}
		}

		protected EventHandler ScrollValueChangedHandler
		{
			get
			{
				if (this.scrollValueChangedHandler == null)
					this.scrollValueChangedHandler = new EventHandler(this.OnScrollValueChanged);

				return this.scrollValueChangedHandler;
			}
		}

		protected void OnScrollValueChanged(object sender, EventArgs args)
		{
		}

		/// <summary>
		/// The control's scroll position follows the scroll bar's new value.
		/// </summary>
		protected void OnScroll(object sender, ScrollEventArgs args)
		{
			this.ScrollPosition = args.NewValue;
		}

		#endregion

		#region IImageListProvider

		/// <summary>
		/// The small image list is preferred when it has images; otherwise the large one is
		/// returned, which may be null.
		/// </summary>
		ImageList IImageListProvider.ImageList
		{
			get
			{
				if (this.imageListSmall != null && this.imageListSmall.Images.Count > 0)
					return this.imageListSmall;

				return this.imageListLarge;
			}
		}

		#endregion

		#region ISupportInitialize

		void ISupportInitialize.BeginInit()
		{
			this.isInitializing = true;
			this.OnBeginInit();
		}

		/// <summary>
		/// The initializing flag is cleared before groups set up their container controls and
		/// before the style and design-time checks run.
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			this.isInitializing = false;

			foreach (UltraExplorerBarGroup group in this.Groups)
				group.InitializeContainerControl();

			if (this.DesignMode)
				this.ContextMenuManager.SetVerbsEnabledStatus();

			this.VerifySelectableControlStyleSetting();

			if (this.DesignMode)
			{
				InheritanceAttribute inheritance = Utilities.GetInheritanceAttribute(this);
				// Margins are forced into serialization only when the control is inherited from a
				// base form.
				this.Margins.ForceSerialization = inheritance != null && inheritance.InheritanceLevel == InheritanceLevel.Inherited;
			}

			this.OnEndInit();
		}

		#endregion

		#region ICodeDomSerializable / ICodeDomSerializableEX

		void ICodeDomSerializable.AfterDeserialize(IDesignerSerializationManager manager)
		{
		}

		void ICodeDomSerializable.BeforeSerialize(CodeDomSerializationInfo serializationInfo)
		{
		}

		void ICodeDomSerializable.AfterSerialize(CodeDomSerializationInfo serializationInfo)
		{
		}

		/// <summary>
		/// Objects are hooked up again only when the serialization manager's full type name matches
		/// the undo manager name given here.
		/// </summary>
		void ICodeDomSerializableEX.AfterDeserializationCompleted(IDesignerSerializationManager manager)
		{
			if (manager.GetType().FullName == "Microsoft.VisualStudio.Designer.Serialization.UndoManager")
				this.HookupDeserializedObjects();
		}

		void ICodeDomSerializableEX.AfterSerializationCompleted(IDesignerSerializationManager manager)
		{
		}

		#endregion

		#region Licensing

		/// <summary>
		/// Displays the About dialog at design time.
		/// </summary>
		[DesignOnly(true)]
		[LocalizedDescription("LD_UltraExplorerBar_P_About")]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
		[LocalizedCategory("LC_Design")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object About
		{
			// The getter always returns null; the property's editor attribute supplies the
			// design-time dialog.
			get { return null; }
		}

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion

		#region ISelectionManager

		/// <summary>
		/// Never asks for horizontal scrolling during a drag, and timerInterval is left unchanged.
		/// </summary>
		bool ISelectionManager.DoesDragNeedScrollHorizontal(Point mouseLocation, ref int timerInterval)
		{
			return false;
		}

		void ISelectionManager.DoDragScrollHorizontal(int timerInterval)
		{
		}

		#endregion
	}
}
