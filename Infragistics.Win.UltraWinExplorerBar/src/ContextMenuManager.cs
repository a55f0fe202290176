/*
 * Supplies the designer's context-menu verbs for an explorer bar. CreateVerbs builds seven
 * DesignerVerb objects once, each bound to a private handler that adds or removes groups and
 * items, shows the designer dialog, or loads or saves the layout. AddVerbsToVerbsCollection
 * appends those same instances to the designer's collection. SetVerbsEnabledStatus later toggles
 * their Enabled flags from the bar's current active or selected group and item, so the menu
 * follows the bar's state without rebuilding the verbs.
 */
using System;
using System.ComponentModel.Design;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// This class is used to manage the verbs.
	/// This class is required by the UltraExplorerBarDesigner.
	/// </summary>
	internal class ContextMenuManager
	{
		
		#region Private varaiables
		
		private UltraExplorerBar explorerBar = null;
		/// <summary>
		/// Guards CreateVerbs so the verbs are built once and later calls reuse the instances
		/// already handed to the designer.
		/// </summary>
		private bool verbsCreated = false;
		private DesignerVerb verbAddGroup =null;
		private DesignerVerb verbAddItem = null;
		private DesignerVerb verbRemoveGroup = null;
		private DesignerVerb verbRemoveItem = null;
		private DesignerVerb verbDisplayDesignerDialog = null;
		private DesignerVerb verbLoadLayout = null;
		private DesignerVerb verbSaveLayout = null;
		
		#endregion Private variables

		#region Constructor
		internal ContextMenuManager(UltraExplorerBar explorerBar)
		{
			this.explorerBar = explorerBar;
		}

		#endregion Constructor

		#region Methods

		#region Verb Macros

		private void AddGroup(Object sender,EventArgs e)
		{
			this.explorerBar.Groups.Add();
		}

		private void AddItem(Object sender, EventArgs e)
		{
			// Explorer-bar style adds to the active group, or else to the active item's group.
			// Other styles add to the selected group. If there is none, nothing is added.
			if (this.explorerBar.IsExplorerBarStyle)
			{
				// For explorer bar style, only if the group is active, a item can be added
				// The group is active if there is a group or an of the group is active.
				if (this.explorerBar.ActiveGroup !=null)
					this.explorerBar.ActiveGroup.Items.Add();
				else
					if (this.explorerBar.ActiveItem !=null)
					this.explorerBar.ActiveItem.Group.Items.Add();			
			}
			else // Listbars and toolbox
			{
				if (this.explorerBar.SelectedGroup !=null)
					this.explorerBar.SelectedGroup.Items.Add();
			}
		}

		/// <summary>
		/// Creates the verbs first so that no null verb is added; the order of these calls fixes
		/// the menu order.
		/// </summary>
		internal void AddVerbsToVerbsCollection(DesignerVerbCollection verbs)
		{
			CreateVerbs();
			
			verbs.Add(verbDisplayDesignerDialog);
			verbs.Add(verbAddGroup);
			verbs.Add(verbAddItem);
			verbs.Add(verbRemoveGroup);
			verbs.Add(verbRemoveItem);
			verbs.Add(verbLoadLayout);
			verbs.Add(verbSaveLayout);

		}

		internal void CreateVerbs()
		{
			// Without this check, a second call would replace the fields, and
			// SetVerbsEnabledStatus would toggle verbs that are not in the designer's collection.
			if (!verbsCreated)
			{
				verbDisplayDesignerDialog = new DesignerVerb(SR.GetString("CustomVerb_DisplayDesignerDialog"), new EventHandler(this.DisplayDesignerDialog));
				verbAddGroup = new DesignerVerb(SR.GetString("CustomVerb_AddGroup"), new EventHandler(this.AddGroup));	
				verbAddItem = new DesignerVerb(SR.GetString("CustomVerb_AddItem"), new EventHandler(this.AddItem));
				verbRemoveGroup = new DesignerVerb(SR.GetString("CustomVerb_RemoveGroup"), new EventHandler(this.RemoveGroup));
				verbRemoveItem = new DesignerVerb(SR.GetString("CustomVerb_RemoveItem"), new EventHandler(this.RemoveItem));
				verbLoadLayout = new DesignerVerb(SR.GetString("CustomVerb_LoadLayout"), new EventHandler(this.LoadLayout));
				verbSaveLayout = new DesignerVerb(SR.GetString("CustomVerb_SaveLayout"), new EventHandler(this.SaveLayout));
				verbsCreated = true;
			}
		}

		private void DisplayDesignerDialog(Object sender, EventArgs e)
		{
			this.explorerBar.DisplayDesignerDialog(DesignerDialogTab.Default);
		}

		private void LoadLayout(Object sender, EventArgs e)
		{
			this.explorerBar.LoadLayout();
		}

		private void RemoveGroup(Object sender,EventArgs e)
		{
			UltraExplorerBarGroup selectedGroup = null;

			// Listbar and toolbox styles target the selected group; in any style not matched by
			// either check, selectedGroup stays null and nothing is removed.
			if (this.explorerBar.IsListbarStyle || this.explorerBar.IsToolboxStyle)
			{
				if (this.explorerBar.SelectedGroup !=null)
					selectedGroup = this.explorerBar.SelectedGroup;
			}

			if (this.explorerBar.IsExplorerBarStyle)
			{
				if (this.explorerBar.ActiveGroup!=null)
					selectedGroup = explorerBar.ActiveGroup;
				else
					if (this.explorerBar.ActiveItem !=null)
						selectedGroup = this.explorerBar.ActiveItem.Group;
			}			

			if (selectedGroup !=null)
			{
				this.explorerBar.Groups.Remove(selectedGroup);
			}

			return;
		}
		
		private void RemoveItem(Object sender, EventArgs e)
		{
			UltraExplorerBarItem item = this.explorerBar.ActiveItem;

			// An active item with no group is skipped, because its Group is needed to reach the
			// owning Items collection.
			if (item != null && item.Group != null)
				item.Group.Items.Remove(item);

		}

		private void SaveLayout(Object sender, EventArgs e)
		{
			this.explorerBar.SaveLayout();
		}

		#endregion    //Verb Macro

		#region SetVerbsEnabledStatus
		
		/// <summary>
		/// Calls CreateVerbs so the fields are non-null even if this runs first. The AddItem and
		/// RemoveGroup conditions match the group lookup in the AddItem handler, and the two layout
		/// verbs keep whatever Enabled state they already have.
		/// </summary>
		internal void SetVerbsEnabledStatus()
		{
			CreateVerbs();
			
			// Since we always add a group
			this.verbAddGroup.Enabled = true; 
			
			if (this.explorerBar.IsExplorerBarStyle)
				this.verbAddItem.Enabled = this.explorerBar.ActiveGroup !=null ||
					this.explorerBar.ActiveItem !=null;
			else
				this.verbAddItem.Enabled = this.explorerBar.SelectedGroup != null;
			
			if (this.explorerBar.IsExplorerBarStyle)
				this.verbRemoveGroup.Enabled = this.explorerBar.ActiveGroup !=null ||
					this.explorerBar.ActiveItem !=null;
			else
				this.verbRemoveGroup.Enabled = this.explorerBar.SelectedGroup != null;
			
			this.verbRemoveItem.Enabled = this.explorerBar.ActiveItem != null;

			this.verbDisplayDesignerDialog.Enabled = true;

		}
		#endregion // SetVerbsEnabledStatus

		#endregion //Methods
	}
}
