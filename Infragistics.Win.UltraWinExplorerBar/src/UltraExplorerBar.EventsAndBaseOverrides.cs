#region Using directives

using System;
using Infragistics.Shared;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.Reflection;
using System.Resources;
using System.Security.Permissions;

using System.Runtime.Serialization.Formatters.Soap;
using Infragistics.Win;


using Infragistics.Shared.Serialization;

#endregion // Using directives

namespace Infragistics.Win.UltraWinExplorerBar
{
	public partial class UltraExplorerBar : UltraControlBase 
		, Infragistics.Shared.IUltraLicensedComponent
		, IImageListProvider
	    , System.ComponentModel.ISupportInitialize
		, ICodeDomSerializableEX
	    , ISelectionManager
    {
		#region Events

		/// <summary>
		/// Occurs when the ActiveGroup is about to change.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_ActiveGroupChanging")]
		public event ActiveGroupChangingEventHandler ActiveGroupChanging
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_ACTIVEGROUPCHANGING, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_ACTIVEGROUPCHANGING, value);
			}
		}

		/// <summary>
		/// Occurs after another group becomes the active group.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_ActiveGroupChanged")]
		public event ActiveGroupChangedEventHandler ActiveGroupChanged
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_ACTIVEGROUPCHANGED, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_ACTIVEGROUPCHANGED, value);
			}
		}

		/// <summary>
		/// Occurs when the ActiveItem is about to change.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_ActiveItemChanging")]
		public event ActiveItemChangingEventHandler ActiveItemChanging
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_ACTIVEITEMCHANGING, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_ACTIVEITEMCHANGING, value);
			}
		}

		/// <summary>
		/// Occurs after another item becomes the active item.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_ActiveItemChanged")]
		public event ActiveItemChangedEventHandler ActiveItemChanged
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_ACTIVEITEMCHANGED, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_ACTIVEITEMCHANGED, value);
			}
		}

		/// <summary>
		/// Occurs before the context menu for an item, group or the control is shown.
		/// </summary>
		/// <remarks>
		/// <para>This event lets you customize menus before they are shown.</para>
		/// </remarks>
		[LocalizedDescription("LD_UltraExplorerBar_E_ContextMenuInitializing")]
		public event ContextMenuInitializingEventHandler ContextMenuInitializing
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_CONTEXTMENUINITIALIZING, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_CONTEXTMENUINITIALIZING, value);
			}
		}

		/// <summary>
		/// Occurs before a group is added to the groups collection.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_GroupAdding")]
		public event GroupAddingEventHandler GroupAdding
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_GROUPADDING, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_GROUPADDING, value);
			}
		}

		/// <summary>
		/// Occurs after a group is added to the groups collection.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_GroupAdded")]
		public event GroupAddedEventHandler GroupAdded
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_GROUPADDED, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_GROUPADDED, value);
			}
		}

		/// <summary>
		/// Occurs when a group is clicked.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_GroupClick")]
		public event GroupClickEventHandler GroupClick
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_GROUPCLICK, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_GROUPCLICK, value);
			}
		}

		/// <summary>
		/// Occurs before a group is collapsed.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_GroupCollapsing")]
		public event GroupCollapsingEventHandler GroupCollapsing
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_GROUPCOLLAPSING, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_GROUPCOLLAPSING, value);
			}
		}

		/// <summary>
		/// Occurs after a group is collapsed.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_GroupCollapsed")]
		public event GroupCollapsedEventHandler GroupCollapsed
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_GROUPCOLLAPSED, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_GROUPCOLLAPSED, value);
			}
		}

		/// <summary>
		/// Occurs when the user is trying to drag one or more groups.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_GroupDragging")]
		public event GroupDraggingEventHandler GroupDragging
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_GROUPDRAGGING, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_GROUPDRAGGING, value);
			}
		}

		/// <summary>
		/// Occurs when one or more groups are being dragged over.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_GroupDragOver")]
		public event GroupDragOverEventHandler GroupDragOver
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_GROUPDRAGOVER, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_GROUPDRAGOVER, value);
			}
		}

		/// <summary>
		/// Occurs when a group has been dropped.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_GroupDropped")]
		public event GroupDroppedEventHandler GroupDropped
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_GROUPDROPPED, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_GROUPDROPPED, value);
			}
		}

		/// <summary>
		/// Occurs before a group is put into edit mode.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_GroupEnteringEditMode")]
		public event GroupEnteringEditModeEventHandler GroupEnteringEditMode
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_GROUPENTERINGEDITMODE, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_GROUPENTERINGEDITMODE, value);
			}
		}

		/// <summary>
		/// Occurs after a group is put into edit mode.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_GroupEnteredEditMode")]
		public event GroupEnteredEditModeEventHandler GroupEnteredEditMode
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_GROUPENTEREDEDITMODE, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_GROUPENTEREDEDITMODE, value);
			}
		}

		/// <summary>
		/// Occurs before a group takes itself out of edit mode.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_GroupExitingEditMode")]
		public event GroupExitingEditModeEventHandler GroupExitingEditMode
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_GROUPEXITINGEDITMODE, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_GROUPEXITINGEDITMODE, value);
			}
		}

		/// <summary>
		/// Occurs after a group has taken itself out of edit mode.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_GroupExitedEditMode")]
		public event GroupExitedEditModeEventHandler GroupExitedEditMode
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_GROUPEXITEDEDITMODE, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_GROUPEXITEDEDITMODE, value);
			}
		}

		/// <summary>
		/// Occurs before a group is expanded.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_GroupExpanding")]
		public event GroupExpandingEventHandler GroupExpanding
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_GROUPEXPANDING, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_GROUPEXPANDING, value);
			}
		}

		/// <summary>
		/// Occurs after a group is expanded.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_GroupExpanded")]
		public event GroupExpandedEventHandler GroupExpanded
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_GROUPEXPANDED, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_GROUPEXPANDED, value);
			}
		}

		/// <summary>
		/// Occurs before a group is removed from the Groups collection.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_GroupRemoving")]
		public event GroupRemovingEventHandler GroupRemoving
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_GROUPREMOVING, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_GROUPREMOVING, value);
			}
		}

		/// <summary>
		/// Occurs after a group is removed from the Groups collection.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_GroupRemoved")]
		public event GroupRemovedEventHandler GroupRemoved
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_GROUPREMOVED, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_GROUPREMOVED, value);
			}
		}

		/// <summary>
		/// Occurs before an item is added to the Items collection.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_ItemAdding")]
		public event ItemAddingEventHandler ItemAdding
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_ITEMADDING, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_ITEMADDING, value);
			}
		}

		/// <summary>
		/// Occurs after an item has been added to the Items collection.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_ItemAdded")]
		public event ItemAddedEventHandler ItemAdded
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_ITEMADDED, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_ITEMADDED, value);
			}
		}

		/// <summary>
		/// Occurs before an item's CheckState is changed.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_ItemCheckStateChanging")]
		public event ItemCheckStateChangingEventHandler ItemCheckStateChanging
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_ITEMCHECKSTATECHANGING, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_ITEMCHECKSTATECHANGING, value);
			}
		}

		/// <summary>
		/// Occurs after an item's CheckState is changed.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_ItemCheckStateChanged")]
		public event ItemCheckStateChangedEventHandler ItemCheckStateChanged
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_ITEMCHECKSTATECHANGED, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_ITEMCHECKSTATECHANGED, value);
			}
		}

		/// <summary>
		/// Occurs when the user clicks on an item.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_ItemClick")]
		public event ItemClickEventHandler ItemClick
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_ITEMCLICK, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_ITEMCLICK, value);
			}
		}

		/// <summary>
		/// Occurs when the user double-clicks on an item.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_ItemDoubleClick")]
		public event ItemDoubleClickEventHandler ItemDoubleClick
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_ITEMDOUBLECLICK, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_ITEMDOUBLECLICK, value);
			}
		}

		/// <summary>
		/// Occurs when one or more items are being dragged.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_ItemDragging")]
		public event ItemDraggingEventHandler ItemDragging
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_ITEMDRAGGING, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_ITEMDRAGGING, value);
			}
		}

		/// <summary>
		/// Occurs when one or more items are being dragged over the element.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_ItemDragOver")]
		public event ItemDragOverEventHandler ItemDragOver
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_ITEMDRAGOVER, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_ITEMDRAGOVER, value);
			}
		}

		/// <summary>
		/// Occurs when one or more items have been dropped.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_ItemDropped")]
		public event ItemDroppedEventHandler ItemDropped
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_ITEMDROPPED, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_ITEMDROPPED, value);
			}
		}

		/// <summary>
		/// Occurs before an item is put into edit mode.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_ItemEnteringEditMode")]
		public event ItemEnteringEditModeEventHandler ItemEnteringEditMode
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_ITEMENTERINGEDITMODE, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_ITEMENTERINGEDITMODE, value);
			}
		}

		/// <summary>
		/// Occurs after an item is put into edit mode.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_ItemEnteredEditMode")]
		public event ItemEnteredEditModeEventHandler ItemEnteredEditMode
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_ITEMENTEREDEDITMODE, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_ITEMENTEREDEDITMODE, value);
			}
		}

		/// <summary>
		/// Occurs before an item takes itself out of edit mode.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_ItemExitingEditMode")]
		public event ItemExitingEditModeEventHandler ItemExitingEditMode
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_ITEMEXITINGEDITMODE, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_ITEMEXITINGEDITMODE, value);
			}
		}

		/// <summary>
		/// Occurs after an item has taken itself out of edit mode.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_ItemExitedEditMode")]
		public event ItemExitedEditModeEventHandler ItemExitedEditMode
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_ITEMEXITEDEDITMODE, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_ITEMEXITEDEDITMODE, value);
			}
		}

		/// <summary>
		/// Occurs before an item is removed from the Items collection.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_ItemRemoving")]
		public event ItemRemovingEventHandler ItemRemoving
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_ITEMREMOVING, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_ITEMREMOVING, value);
			}
		}

		/// <summary>
		/// Occurs after an item is removed from the Items collection.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_ItemRemoved")]
		public event ItemRemovedEventHandler ItemRemoved
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_ITEMREMOVED, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_ITEMREMOVED, value);
			}
		}

		/// <summary>
		/// Occurs before the context menu for a navigation element, such as the up arrow,
		/// in a navigation pane is shown.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_NavigationContextMenuInitializing")]
		public event NavigationContextMenuInitializingEventHandler NavigationContextMenuInitializing
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_NAVIGATIONCONTEXTMENUINITIALIZING, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_NAVIGATIONCONTEXTMENUINITIALIZING, value);
			}
		}

		/// <summary>
		/// Occurs when an end user selects the option to customize the display of navigation 
		/// elements in the navigation pane of the control.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_NavigationOptionsDialogDisplaying")]
		public event NavigationOptionsDialogDisplayingEventHandler NavigationOptionsDialogDisplaying
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_NAVIGATIONOPTIONSDIALOGDISPLAYING, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_NAVIGATIONOPTIONSDIALOGDISPLAYING, value);
			}
		}

		/// <summary>
		/// Occurs when something is to be opened in a new window.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_OpenInNewWindow")]
		public event OpenInNewWindowEventHandler OpenInNewWindow
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_OPENINNEWWINDOW, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_OPENINNEWWINDOW, value);
			}
		}

		/// <summary>
		/// Occurs when the ExplorerBar's SelectedGroup is about to change.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_SelectedGroupChanging")]
		public event SelectedGroupChangingEventHandler SelectedGroupChanging
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_SELECTEDGROUPCHANGING, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_SELECTEDGROUPCHANGING, value);
			}
		}

		/// <summary>
		/// Occurs after the ExplorerBar's SelectedGroup has changed.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_E_SelectedGroupChanged")]
		public event SelectedGroupChangedEventHandler SelectedGroupChanged
		{
			add
			{
				this.Events.AddHandler(UltraExplorerBar.EVENT_SELECTEDGROUPCHANGED, value);
			}
			remove
			{
				this.Events.RemoveHandler(UltraExplorerBar.EVENT_SELECTEDGROUPCHANGED, value);
			}
		}
		#endregion // Events

		#region InternalEvents

		/// <summary>
		/// Single dispatch point for the control's public events. Ids outside
		/// UltraExplorerBarEventIds are ignored, as is any event the EventManager says may not fire
		/// now, for example while it is disabled or already in progress. The in-progress count for
		/// the id is raised before the handler runs and lowered in the finally block, so a handler
		/// that throws cannot leave the id stuck as in progress.
		/// </summary>
		internal void FireEvent(UltraExplorerBarEventIds id, System.EventArgs e)
		{
			// Guards against integer values cast to the enum type that match no declared member;
			// such ids return without touching the in-progress counts.
			if ( false == Enum.IsDefined( typeof(UltraExplorerBarEventIds), id ) )
				return;

			// Checked before incrementing, so a suppressed event leaves the in-progress count
			// unchanged.
			if ( false == this.EventManager.CanFireEvent( id ) )
				return;

			// set the event's inprogress flag
			this.EventManager.IncrementInProgress(id);

			// use a try/finally to ensure that we reset the EventInProgress
			// flag in case the user or one of our methods throws an 
			// exception
			//
			try
			{

				// Each case casts the args with "as". If the caller passes the wrong EventArgs
				// type for an id, the On method receives null instead of an InvalidCastException
				// here, so callers must pair each id with its matching args class.
				switch ( id )
				{
					// Changing events pass cancelable args so handlers can veto the change; the
					// matching Changed events pass plain args.
					case UltraExplorerBarEventIds.ActiveGroupChanging :
						this.OnActiveGroupChanging( e as CancelableGroupEventArgs );
						break;

					case UltraExplorerBarEventIds.ActiveGroupChanged :
						this.OnActiveGroupChanged( e as GroupEventArgs );
						break;

					case UltraExplorerBarEventIds.ActiveItemChanging :
						this.OnActiveItemChanging( e as CancelableItemEventArgs );
						break;

					case UltraExplorerBarEventIds.ActiveItemChanged :
						this.OnActiveItemChanged( e as ItemEventArgs );
						break;

					case UltraExplorerBarEventIds.ContextMenuInitializing :
						this.OnContextMenuInitializing( e as CancelableContextMenuInitializingEventArgs );
						break;

					case UltraExplorerBarEventIds.GroupAdding :
						this.OnGroupAdding( e as CancelableGroupEventArgs );
						break;

					case UltraExplorerBarEventIds.GroupAdded :
						this.OnGroupAdded( e as GroupEventArgs );
						break;

					case UltraExplorerBarEventIds.GroupClick :
						this.OnGroupClick( e as GroupEventArgs );
						break;

					case UltraExplorerBarEventIds.GroupCollapsing :
						this.OnGroupCollapsing( e as CancelableGroupEventArgs );
						break;

					case UltraExplorerBarEventIds.GroupCollapsed :
						this.OnGroupCollapsed( e as GroupEventArgs );
						break;

					case UltraExplorerBarEventIds.GroupDragging :
						this.OnGroupDragging( e as CancelableGroupEventArgs );
						break;

					case UltraExplorerBarEventIds.GroupDragOver :
						this.OnGroupDragOver( e as GroupDragOverEventArgs );
						break;

					case UltraExplorerBarEventIds.GroupDropped :
						this.OnGroupDropped( e as GroupDroppedEventArgs );
						break;

					case UltraExplorerBarEventIds.GroupEnteringEditMode :
						this.OnGroupEnteringEditMode( e as CancelableGroupEventArgs );
						break;

					case UltraExplorerBarEventIds.GroupEnteredEditMode :
						this.OnGroupEnteredEditMode( e as GroupEventArgs );
						break;

					// Exiting-edit-mode events use a dedicated cancelable args type rather than
					// the general CancelableGroupEventArgs.
					case UltraExplorerBarEventIds.GroupExitingEditMode :
						this.OnGroupExitingEditMode( e as CancelableGroupExitingEditModeEventArgs );
						break;

					case UltraExplorerBarEventIds.GroupExitedEditMode :
						this.OnGroupExitedEditMode( e as GroupEventArgs );
						break;

					case UltraExplorerBarEventIds.GroupExpanding :
						this.OnGroupExpanding( e as CancelableGroupEventArgs );
						break;

					case UltraExplorerBarEventIds.GroupExpanded :
						this.OnGroupExpanded( e as GroupEventArgs );
						break;

					case UltraExplorerBarEventIds.GroupRemoving :
						this.OnGroupRemoving( e as CancelableGroupEventArgs );
						break;

					case UltraExplorerBarEventIds.GroupRemoved :
						this.OnGroupRemoved( e as GroupEventArgs );
						break;

					case UltraExplorerBarEventIds.ItemAdding :
						this.OnItemAdding( e as CancelableItemEventArgs );
						break;

					case UltraExplorerBarEventIds.ItemAdded :
						this.OnItemAdded( e as ItemEventArgs );
						break;

					// Check-state changing uses the general cancelable item args, with no extra
					// fields for the new state.
					case UltraExplorerBarEventIds.ItemCheckStateChanging :
						this.OnItemCheckStateChanging( e as CancelableItemEventArgs );
						break;

					case UltraExplorerBarEventIds.ItemCheckStateChanged :
						this.OnItemCheckStateChanged( e as ItemEventArgs );
						break;

					case UltraExplorerBarEventIds.ItemClick :
						this.OnItemClick( e as ItemEventArgs );
						break;

					case UltraExplorerBarEventIds.ItemDoubleClick :
						this.OnItemDoubleClick( e as ItemEventArgs );
						break;

					case UltraExplorerBarEventIds.ItemDragging :
						this.OnItemDragging(e as CancelableItemEventArgs);
						break;

					case UltraExplorerBarEventIds.ItemDragOver :
						this.OnItemDragOver(e as ItemDragOverEventArgs);
						break;

					case UltraExplorerBarEventIds.ItemDropped :
						this.OnItemDropped(e as ItemDroppedEventArgs);
						break;

					case UltraExplorerBarEventIds.ItemEnteringEditMode :
						this.OnItemEnteringEditMode( e as CancelableItemEventArgs );
						break;

					case UltraExplorerBarEventIds.ItemEnteredEditMode :
						this.OnItemEnteredEditMode( e as ItemEventArgs );
						break;

					// Item exiting-edit-mode uses its own cancelable args type, like the group
					// case.
					case UltraExplorerBarEventIds.ItemExitingEditMode :
						this.OnItemExitingEditMode( e as CancelableItemExitingEditModeEventArgs );
						break;

					case UltraExplorerBarEventIds.ItemExitedEditMode :
						this.OnItemExitedEditMode( e as ItemEventArgs );
						break;

					case UltraExplorerBarEventIds.ItemRemoving :
						this.OnItemRemoving( e as CancelableItemEventArgs );
						break;

					case UltraExplorerBarEventIds.ItemRemoved :
						this.OnItemRemoved( e as ItemEventArgs );
						break;

					case UltraExplorerBarEventIds.NavigationContextMenuInitializing:
						this.OnNavigationContextMenuInitializing( e as CancelableNavigationContextMenuInitializingEventArgs );
						break;

					case UltraExplorerBarEventIds.NavigationOptionsDialogDisplaying:
						this.OnNavigationOptionsDialogDisplaying( e as CancelableNavigationOptionsDialogDisplayingEventArgs );
						break;

					case UltraExplorerBarEventIds.OpenInNewWindow:
						this.OnOpenInNewWindow( e as OpenInNewWindowEventArgs );
						break;

					// SelectedGroupChanging and ActiveGroupChanging are separate ids with separate
					// handlers.
					case UltraExplorerBarEventIds.SelectedGroupChanging :
						this.OnSelectedGroupChanging( e as CancelableGroupEventArgs );
						break;

					case UltraExplorerBarEventIds.SelectedGroupChanged :
						this.OnSelectedGroupChanged( e as GroupEventArgs );
						break;
				}
			}
			finally
			{
				// reset the event's inprogress flag
				this.EventManager.DecrementInProgress(id);
			}
		}

		#endregion // InternalEvents

		#region Base Overrides

		#region ControlUIElement

		/// <summary>
		/// Returns the inner most element associated with the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// The root UI element is created on first access. Dispose clears the field, so any
				// access after disposal builds a new element.
				if (null == this.controlUIElement)
					this.controlUIElement = new UltraExplorerBarUIElement(this);

				return this.controlUIElement;
			}
		}

		#endregion // ControlUIElement

		#region DefaultSize

		/// <summary>
		/// Specifies the default size of the control.
		/// </summary>
		protected override System.Drawing.Size DefaultSize 
		{ 
			get
			{
				// Default size for a newly created control, 175 pixels wide by 230 high.
				return new System.Drawing.Size(175, 230);
			}
		}

		#endregion // DefaultSize

		#region Dispose

		/// <summary>
		/// Disposes off the control.
		/// </summary>
		/// <param name="disposing">true to dispose the object in addition to it's resources.</param>
		protected override void Dispose(bool disposing) 
		{
			// Release managed resources
			//
			if ( disposing ) 
			{
				// clean up the UI element
				//
				if (null != this.controlUIElement)
				{
					((System.IDisposable)this.controlUIElement).Dispose();
					// Nulled after disposal so a later Dispose call skips it, and the
					// ControlUIElement getter would rebuild rather than return a disposed element.
					this.controlUIElement = null;
				}

                // dispose of the embedded editor
                //
                if ( null != this.defaultEmbeddableEditor )
                {
                    // A disposed editor is not touched again; only the reference is cleared.
                    if ( false == this.defaultEmbeddableEditor.Disposed )
                    {
                        // Edit mode is left before disposing, so an active edit session is torn
                        // down through the editor's own exit path first.
                        if ( this.defaultEmbeddableEditor.IsInEditMode )
                            this.defaultEmbeddableEditor.ExitEditMode(true, false);

                        // Disposal happens only when the editor was not already disposed, so a
                        // second Dispose of the control never disposes it twice.
                        this.defaultEmbeddableEditor.Dispose();
                    }

                    this.defaultEmbeddableEditor = null;
                }

				// clean up the license object if we have one
				//
				if ( null != this.license )
				{
					// Each owned resource below is released and then nulled, which makes repeated
					// Dispose(true) calls harmless for these fields.
					this.license.Dispose();
					this.license = null;
				}

				if ( null != this.expansionButtonImage )
				{
					this.expansionButtonImage.Dispose();
					this.expansionButtonImage = null;
				}

				if ( null != this.expansionButtonImageRotated )
				{
					this.expansionButtonImageRotated.Dispose();
					this.expansionButtonImageRotated = null;
				}

				if ( null != this.defaultItemImageSmall )
				{
					this.defaultItemImageSmall.Dispose( );
					this.defaultItemImageSmall = null;
				}

				if ( null != this.defaultItemImageLarge )
				{
					this.defaultItemImageLarge.Dispose( );
					this.defaultItemImageLarge = null;
				}

				if ( null != this.defaultItemImageStreamSmall )
				{
					// The image streams are closed here rather than disposed; they are released
					// after the images built from them.
					this.defaultItemImageStreamSmall.Close( );
					this.defaultItemImageStreamSmall = null;
				}

				if ( null != this.defaultItemImageStreamLarge )
				{
					this.defaultItemImageStreamLarge.Close( );
					this.defaultItemImageStreamLarge = null;
				}

                // Dispose of the cursor objects.
                // 
                if ( null != this.dragCursor )
                {
                    // The drag cursors are owned by the control and released only on a disposing
                    // call.
                    this.dragCursor.Dispose( );
                    this.dragCursor = null;
                }
                if ( null != this.dragPlusCursor )
                {
                    this.dragPlusCursor.Dispose( );
                    this.dragPlusCursor = null;
                }

                // Dispose of the implicit timer instances we create.
                // 
                if ( null != this.dragHoverTimer )
                {
                    // The Tick handler is detached before the timer is disposed, so the timer
                    // holds no reference back to this control.
                    this.dragHoverTimer.Tick -= new EventHandler( this.OnDragHover );
                    this.dragHoverTimer.Dispose( );
                    this.dragHoverTimer = null;
                }

                if ( null != this.dragScrollTimer )
                {
                    // Same order as the hover timer: detach OnDragScroll first, then dispose.
                    this.dragScrollTimer.Tick -= new EventHandler( this.OnDragScroll );
                    this.dragScrollTimer.Dispose( );
                    this.dragScrollTimer = null;
                }
                
			} // if disposing

			// let the base class do its thing
			base.Dispose(disposing);
		}

		#endregion //Dispose
		
		#region IsInputKey

		/// <summary>
		/// Indicates whether the specified key is an input key.
		/// </summary>
		/// <param name="keyData">One of the Keys values.</param>
		/// <returns>True if the specified key is an input key; otherwise, false.</returns>
		/// <seealso cref="Control.IsInputKey"/>
		protected override bool IsInputKey( Keys keyData )
		{
			// Don't handle the key if the control doesn't have focus
			//
			if ( this.ContainsFocus == false )
				return false;

			// If the key is mapped in key mappings, then return true.
			// 
			if ( KeyActionMappings.IsKeyMapped( keyData, (long)this.CurrentState ) )
				return true;

			// Keys not mapped for the current state fall back to the standard Windows Forms
			// classification.
			return base.IsInputKey( keyData );
		}

		#endregion // IsInputKey

		#region IsPointDesignTimeActive

		/// <summary>
		/// Virtual method returns whether point is managed physically or logically by form 
		/// designer (mouse over indicates, double-click edit configures, drag moves, handles  
		/// resize), instead of passing event (e.g. drag) to form control.
		/// </summary>
		/// <param name="pt">Client coordinates of point in question.</param>
		/// <returns>True for ultraexplorerbar window sub-elements, else return base.IsPointDesignTimeActive(pt).</returns>
		protected override bool IsPointDesignTimeActive(Point pt)
		{
			// Design-time hit test. Points over groups, items, scroll buttons, the navigation
			// splitter bar or the overflow button are kept by the control so it can react to them
			// in the designer. Every other point, including empty areas, goes to the base
			// implementation.
			UIElement element = this.ControlUIElement.ElementFromPoint(pt);

			if( element != null )
			{
				// GetAncestor is used so that any child part of a group, such as a header or
				// image, counts as the group.
				if ( element.GetAncestor( typeof( GroupUIElement ) ) != null )
					return true;

				if ( element.GetAncestor( typeof( Infragistics.Win.UltraWinExplorerBar.ItemUIElement ) ) != null )
					return true;

				// Scroll buttons and the splitter bar are matched only by their exact element
				// type, not by ancestors.
				if ( element is ScrollButtonUIElement ) 
					return true;

                if ( element is NavigationSplitterBarUIElement ) 
                    return true;
                // Overflow button children are matched through their ancestor.
                if ( element.GetAncestor( typeof( NavigationOverflowButtonUIElement ) ) != null )
                    return true;

			}

			return base.IsPointDesignTimeActive(pt);
		}

		#endregion // IsPointDesignTimeActive

		#region OnCreateControl

		/// <summary>
		/// Called after the control has been created.
		/// </summary>
		protected override void OnCreateControl() 
		{
			// Call base class's method.
			// 
			base.OnCreateControl();
		}

		#endregion // OnCreateControl

		#region OnGotFocus

		/// <summary>
		/// Invoked when the control receives the input focus.
		/// </summary>
		/// <param name="e">Arguments associated with the event.</param>
		protected override void OnGotFocus( System.EventArgs e )
		{
			// Child elements are dirtied after the base handler runs, so focus-dependent
			// appearance is redrawn once the focus state is already updated.
			base.OnGotFocus( e );

			// Dirty the childelements so they can update the appearance.
			//
			this.ControlUIElement.DirtyChildElements( );

		}

		#endregion // OnGotFocus

		#region OnLostFocus

		/// <summary>
		/// Invoked when the control loses the input focus.
		/// </summary>
		/// <param name="e">Arguments associated with the event.</param>
		protected override void OnLostFocus( System.EventArgs e )
		{
			// Mirrors OnGotFocus so the focus-dependent appearance is removed again.
			base.OnLostFocus( e );

			// Dirty the childelements so they can update the appearance.
			//
			this.ControlUIElement.DirtyChildElements( );

		}

		#endregion // OnLostFocus

		#region OnKeyDown

		/// <summary>
		/// Processes a key-down event.
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
            // Cancel the drag operation when escape is pressed.
            // 
            if ( Keys.Escape == e.KeyData && this.isInDragOperation )
				( this as ISelectionManager ).OnDragEnd( true );

            // Added support for dragging items with control key held down.
            // 
            if ( Keys.ControlKey == e.KeyCode && this.isInDragOperation )
            {
                // Pressing Ctrl during a drag refreshes the drop info at once, without waiting for
                // the mouse to move. RefreshDragDropInfo may swap the cursor, for example to the
                // plus cursor used for copying. The mouse position is converted to client
                // coordinates first.
                Cursor ver = System.Windows.Forms.Cursor.Current;
                Point pt = this.PointToClient( Control.MousePosition );
                this.RefreshDragDropInfo( pt, ref ver );
                // The cursor is assigned only when it actually changed, which avoids needless
                // cursor updates.
                if ( ver != System.Windows.Forms.Cursor.Current )
                    System.Windows.Forms.Cursor.Current = ver;
            }

			// The base handler runs after the drag handling, so Escape cancels the drag before
			// other KeyDown processing sees the key.
			base.OnKeyDown(e);
		}
		#endregion // OnKeyDown

		#region OnMouseEnterElement

		/// <summary>
		/// Called when the mouse enters an element
		/// </summary>
		/// <param name="e">Event parameters</param>
		protected override void OnMouseEnterElement(UIElementEventArgs e)
		{
			// Mouse-enter notifications go through the same reentrancy guard as FireEvent. If the
			// event cannot fire now, the base handler is skipped entirely.
			if ( false == this.EventManager.CanFireEvent( UltraExplorerBarEventIds.MouseEnterElement ) )
				return;

			// set the event's inprogress flag
			this.EventManager.IncrementInProgress(UltraExplorerBarEventIds.MouseEnterElement);

			// use a try/finally to ensure that we reset the EventInProgress
			// flag in case the user or one of our methods throws an 
			// exception
			try
			{

				base.OnMouseEnterElement( e );
			}
			finally
			{
				// Decremented in the finally block so an exception from the base handler cannot
				// block later mouse-enter events.
				this.EventManager.DecrementInProgress( UltraExplorerBarEventIds.MouseEnterElement );
			}
		}

		#endregion // OnMouseEnterElement

		#region OnMouseLeaveElement

		/// <summary>
		/// Called when the mouse leaves an element
		/// </summary>
		/// <param name="e">Event parameters</param>
		protected override void OnMouseLeaveElement(UIElementEventArgs e)
		{
			// Same guard as OnMouseEnterElement, kept separately under the MouseLeaveElement id.
			if ( false == this.EventManager.CanFireEvent( UltraExplorerBarEventIds.MouseLeaveElement ) )
				return;

			// set the event's inprogress flag
			this.EventManager.IncrementInProgress(UltraExplorerBarEventIds.MouseLeaveElement);

			// use a try/finally to ensure that we reset the EventInProgress
			// flag in case the user or one of our methods throws an 
			// exception
			try
			{
				base.OnMouseLeaveElement( e );
			}
			finally
			{
				// Always balanced with the increment above, even when the base handler throws.
				this.EventManager.DecrementInProgress( UltraExplorerBarEventIds.MouseLeaveElement );
			}
		}

		#endregion // OnMouseLeaveElement
		#endregion // Base Overrides
	}
}
