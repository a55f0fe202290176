/*
 * Builds and queries the explorer bar's table of key mappings. Each entry ties a key and a Shift
 * condition to an UltraExplorerBarAction, and is guarded by a mask of required states and a mask
 * of disallowed states. LoadDefaultMappings fills the table with the default entries. Many keys
 * get several entries that differ only in their masks, so the current state flags, not the key
 * alone, decide which entry can apply. IsActionAllowed answers from these entries alone, while
 * CreateActionStateMappingsCollection builds a separate per-action table of state masks for the
 * base class. The indexer, GetEnumerator, IsActionAllowed and CopyTo each call the base
 * VerifyMappingsAreLoaded before they touch entries, and a nested enumerator casts the base
 * enumerator's Current to the mapping type.
 */
using System;
using Infragistics.Shared;
using System.Collections;
using System.Security.Permissions;
using System.Drawing.Text;
using Infragistics.Win;
using System.Drawing.Design;
using System.Windows.Forms;
namespace Infragistics.Win.UltraWinExplorerBar
{
	#region UltraExplorerBarKeyActionMappingsCollection Class
	/// <summary>
	/// Collection class for UltraExplorerBarKeyActionMapping objects.
	/// </summary>
	[ Serializable() ]
	public class UltraExplorerBarKeyActionMappingsCollection : KeyActionMappingsBase
	{


		/// <summary>
		/// Creates a new instance of this object
		/// </summary>
		public UltraExplorerBarKeyActionMappingsCollection() : base( 75 )
		{
		}
		#region LoadDefaultMappings

		/// <summary>
		/// Populates the collection with the default key action mappings.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// Each entry lists, in order, the key, the action, the disallowed states, the required
			// states, the disallowed special keys and the required special keys, as the mapping
			// constructor takes them. Entries for one key are told apart only by these masks. For
			// Enter, every entry except ExitEditMode lists InEditMode as disallowed, while
			// ExitEditMode requires it. So in edit mode, ExitEditMode is the only Enter entry
			// whose state test can pass. Escape has just that one entry. A new entry for an
			// existing key needs masks that fit beside its siblings.
			UltraExplorerBarKeyActionMapping[] mappings = new UltraExplorerBarKeyActionMapping[] 
				{
					#region Listbar mappings

					#region Up Arrow
					// Prior item
					new UltraExplorerBarKeyActionMapping( 
						Keys.Up, 
						UltraExplorerBarAction.ActivatePreviousGroupOrItem,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveGroupOrItemExists,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Previous group (Outlook navigation)
					new UltraExplorerBarKeyActionMapping( 
						Keys.Up, 
						UltraExplorerBarAction.ActivatePreviousGroup,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.OutlookNavigationPaneMode | UltraExplorerBarStates.QuickCustomizeButtonActive,
						SpecialKeys.None,
						SpecialKeys.None ),

					#endregion Up Arrow

					#region Down Arrow

					// Next item
					new UltraExplorerBarKeyActionMapping( 
						Keys.Down, 
						UltraExplorerBarAction.ActivateNextGroupOrItem,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveGroupOrItemExists,
						SpecialKeys.None,
						SpecialKeys.None ),

					// activat quick customize button
					new UltraExplorerBarKeyActionMapping( 
						Keys.Down, 
						UltraExplorerBarAction.ActivateQuickCustomizeButton,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.OutlookNavigationPaneMode | UltraExplorerBarStates.ActiveGroupIsLastActivateableGroup,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Do nothing
					new UltraExplorerBarKeyActionMapping( 
						Keys.Down, 
						UltraExplorerBarAction.DoNothing,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.OutlookNavigationPaneMode | UltraExplorerBarStates.QuickCustomizeButtonActive,
						SpecialKeys.None,
						SpecialKeys.None ),

					#endregion Down Arrow

					#region Page Up

					// Scroll page up
					new UltraExplorerBarKeyActionMapping( 
						Keys.PageUp, 
						UltraExplorerBarAction.ScrollPageUp,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.ListbarMode | UltraExplorerBarStates.ActiveItemIsFirstCurrentlyVisibleItemInGroup,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Explorer Bar - scroll page up
					new UltraExplorerBarKeyActionMapping( 
						Keys.PageUp, 
						UltraExplorerBarAction.ScrollPageUp,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.ExplorerBarMode | UltraExplorerBarStates.ActiveGroupOrItemIsFirstCurrentlyVisibleGroupOrItem,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Activate the first currently visible item
					new UltraExplorerBarKeyActionMapping( 
						Keys.PageUp, 
						UltraExplorerBarAction.ActivateFirstCurrentlyVisibleItem,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveItemExists,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Explorer Bar - Make sure the first item or group is visible
					new UltraExplorerBarKeyActionMapping( 
						Keys.PageUp, 
						UltraExplorerBarAction.ActivateFirstCurrentlyVisibleGroupOrItem,
						UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveGroupOrItemIsFirstCurrentlyVisibleGroupOrItem,
						UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.ExplorerBarMode,
						SpecialKeys.None,
						SpecialKeys.None ),

					#endregion Page Up

					#region Page Down

					// Scroll page down
					new UltraExplorerBarKeyActionMapping( 
						Keys.PageDown, 
						UltraExplorerBarAction.ScrollPageDown,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.ListbarMode | UltraExplorerBarStates.ActiveItemIsLastCurrentlyVisibleItemInGroup,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Explorer Bar - scroll page down
					new UltraExplorerBarKeyActionMapping( 
						Keys.PageDown, 
						UltraExplorerBarAction.ScrollPageDown,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.ExplorerBarMode | UltraExplorerBarStates.ActiveGroupOrItemIsLastCurrentlyVisibleGroupOrItem,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Activate the last currently visible item
					new UltraExplorerBarKeyActionMapping( 
						Keys.PageDown, 
						UltraExplorerBarAction.ActivateLastCurrentlyVisibleItem,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveItemExists,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Explorer Bar - Make sure the last item or group is visible
					new UltraExplorerBarKeyActionMapping( 
						Keys.PageDown, 
						UltraExplorerBarAction.ActivateLastCurrentlyVisibleGroupOrItem,
						UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveGroupOrItemIsLastCurrentlyVisibleGroupOrItem,
						UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.ExplorerBarMode,
						SpecialKeys.None,
						SpecialKeys.None ),

					#endregion Page Down

					#region Enter

					// Click active group
					new UltraExplorerBarKeyActionMapping( 
						Keys.Enter, 
						UltraExplorerBarAction.ClickActiveGroup,
						UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveGroupIsSelected,
						UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.ListbarMode,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Click active group
					new UltraExplorerBarKeyActionMapping( 
						Keys.Enter, 
						UltraExplorerBarAction.ClickActiveGroup,
						UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveGroupIsSelected,
						UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.OutlookNavigationPaneMode,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Click active group
					new UltraExplorerBarKeyActionMapping( 
						Keys.Enter, 
						UltraExplorerBarAction.ClickActiveGroup,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.ExplorerBarMode,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Click active item
					new UltraExplorerBarKeyActionMapping( 
						Keys.Enter, 
						UltraExplorerBarAction.ClickActiveItem,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveItemExists,
						SpecialKeys.None,
						SpecialKeys.None ),

					#endregion Enter

					#region Spacebar

					// Click active item
					new UltraExplorerBarKeyActionMapping( 
						Keys.Space, 
						UltraExplorerBarAction.ClickActiveItem,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveItemExists,
						SpecialKeys.None,
						SpecialKeys.None ),

					#endregion Spacebar

					#endregion Listbar mappings

					#region General mappings

					// Stop editting the item in the active item cell
					new UltraExplorerBarKeyActionMapping( 
						Keys.Enter, 
						UltraExplorerBarAction.ExitEditMode,
						UltraExplorerBarStates.None,
						UltraExplorerBarStates.InEditMode,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Display quick customize menu
					new UltraExplorerBarKeyActionMapping( 
						Keys.Enter, 
						UltraExplorerBarAction.DisplayQuickCustomizeMenu,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.OutlookNavigationPaneMode | UltraExplorerBarStates.QuickCustomizeButtonActive,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraExplorerBarKeyActionMapping( 
						// Click active group
						Keys.Space, 
						UltraExplorerBarAction.ClickActiveGroup,
						UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveGroupIsSelected,
						UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.ListbarMode,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraExplorerBarKeyActionMapping( 
						// Click active group
						Keys.Space, 
						UltraExplorerBarAction.ClickActiveGroup,
						UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveGroupIsSelected,
						UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.OutlookNavigationPaneMode,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Click active group
					new UltraExplorerBarKeyActionMapping( 
						Keys.Space, 
						UltraExplorerBarAction.ClickActiveGroup,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.ExplorerBarMode,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Display quick customize menu
					new UltraExplorerBarKeyActionMapping( 
						Keys.Space, 
						UltraExplorerBarAction.DisplayQuickCustomizeMenu,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.OutlookNavigationPaneMode | UltraExplorerBarStates.QuickCustomizeButtonActive,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Stop editting the item in the active item cell
					new UltraExplorerBarKeyActionMapping( 
						Keys.Escape, 
						UltraExplorerBarAction.ExitEditMode,
						UltraExplorerBarStates.None,
						UltraExplorerBarStates.InEditMode,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Activate first group
					new UltraExplorerBarKeyActionMapping( 
						Keys.Home, 
						UltraExplorerBarAction.ActivateFirstGroup,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveGroupExists,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraExplorerBarKeyActionMapping( 
						Keys.Home, 
						UltraExplorerBarAction.ActivateFirstGroup,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.None,
						SpecialKeys.None,
						SpecialKeys.Shift ),

					// Activate first item in active group
					new UltraExplorerBarKeyActionMapping( 
						Keys.Home, 
						UltraExplorerBarAction.ActivateFirstItemInSameGroup,
						UltraExplorerBarStates.ActiveItemIsFirstItemInGroup | UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveItemExists,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Activate group containing active item
					new UltraExplorerBarKeyActionMapping( 
						Keys.Home, 
						UltraExplorerBarAction.ActivateGroupContainingActiveItem,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.ActiveItemIsFirstItemInGroup,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Prior Tabstop
					new UltraExplorerBarKeyActionMapping( 
						Keys.Tab, 
						UltraExplorerBarAction.ActivateFirstGroupOrItem,
						UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActivateableGroupOrItemExists,
						SpecialKeys.Shift,
						SpecialKeys.None ),

					new UltraExplorerBarKeyActionMapping( 
						Keys.Tab, 
						UltraExplorerBarAction.TabNextFromActiveGroupOrItem,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.CanTabNextFromActiveGroupOrItem,
						SpecialKeys.Shift,
						SpecialKeys.None ),

					new UltraExplorerBarKeyActionMapping( 
						Keys.Tab, 
						UltraExplorerBarAction.TabPreviousFromActiveGroupOrItem,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.CanTabPreviousFromActiveGroupOrItem,
						SpecialKeys.None,
						SpecialKeys.Shift ),

					// Next tabstop
					new UltraExplorerBarKeyActionMapping( 
						Keys.Tab, 
						UltraExplorerBarAction.ActivateLastGroupOrItem,
						UltraExplorerBarStates.ActiveGroupOrItemExists | UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActivateableGroupOrItemExists,
						SpecialKeys.None,
						SpecialKeys.Shift ),

					// Listbar - activate last group
					new UltraExplorerBarKeyActionMapping( 
						Keys.End, 
						UltraExplorerBarAction.ActivateLastGroup,
						UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.LastGroupIsSelected,
						UltraExplorerBarStates.ActiveItemIsLastItemInGroup | UltraExplorerBarStates.ListbarMode,
						SpecialKeys.None,
						SpecialKeys.None ),

					new UltraExplorerBarKeyActionMapping( 
						Keys.End, 
						UltraExplorerBarAction.ActivateLastItemInLastGroup,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.ActiveItemIsLastItemInGroup | UltraExplorerBarStates.ExplorerBarMode,
						SpecialKeys.Shift,
						SpecialKeys.None ),

					new UltraExplorerBarKeyActionMapping( 
						Keys.End, 
						UltraExplorerBarAction.ActivateLastItemInLastGroup,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ExplorerBarMode,
						SpecialKeys.None,
						SpecialKeys.Shift ),

					// Activate last item in last group (active group collapsed)
					new UltraExplorerBarKeyActionMapping( 
						Keys.End, 
						UltraExplorerBarAction.ActivateLastItemInLastGroup,
						UltraExplorerBarStates.ActiveGroupExpanded | UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.ExplorerBarMode,
						SpecialKeys.None,
						SpecialKeys.None ),
					
					// Activate last item in last group (last group selected)
					new UltraExplorerBarKeyActionMapping( 
						Keys.End, 
						UltraExplorerBarAction.ActivateLastItemInLastGroup,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ListbarMode | UltraExplorerBarStates.LastGroupIsSelected,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Activate last item in active group
					new UltraExplorerBarKeyActionMapping( 
						Keys.End, 
						UltraExplorerBarAction.ActivateLastItemInSameGroup,
						UltraExplorerBarStates.ActiveItemIsLastItemInGroup | UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveGroupOrItemExists,
						SpecialKeys.Shift,
						SpecialKeys.None ),

					// Edit active group
					new UltraExplorerBarKeyActionMapping( 
						Keys.F2, 
						UltraExplorerBarAction.EditActiveGroup,
						UltraExplorerBarStates.None,
						UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.ActiveGroupOrItemIsEditable,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Edit active item in item
					new UltraExplorerBarKeyActionMapping( 
						Keys.F2, 
						UltraExplorerBarAction.EditActiveItem,
						UltraExplorerBarStates.None,
						UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.ActiveGroupOrItemIsEditable,
						SpecialKeys.None,
						SpecialKeys.None ),

					#endregion General mappings

					#region Explorer Bar mappings

					#region Right Arrow

					// Explorer Bar - next group
					new UltraExplorerBarKeyActionMapping( 
						Keys.Right, 
						UltraExplorerBarAction.ActivateNextGroup,
						UltraExplorerBarStates.ActiveGroupIsLastGroup | UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.ExplorerBarMode | UltraExplorerBarStates.IsMultiColumn,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Explorer Bar - next group
					new UltraExplorerBarKeyActionMapping( 
						Keys.Right, 
						UltraExplorerBarAction.ActivateNextGroup,
						UltraExplorerBarStates.ActiveItemIsInLastGroup | UltraExplorerBarStates.GroupFollowingActiveItemGroupExpanded | UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.ExplorerBarMode | UltraExplorerBarStates.IsMultiColumn,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Explorer Bar - next group
					new UltraExplorerBarKeyActionMapping( 
						Keys.Right, 
						UltraExplorerBarAction.ActivateNextGroup,
						UltraExplorerBarStates.InEditMode | UltraExplorerBarStates.ActiveGroupIsLastActivateableGroup,
						UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.OutlookNavigationPaneMode,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Explorer Bar - first item in next group
					new UltraExplorerBarKeyActionMapping( 
						Keys.Right, 
						UltraExplorerBarAction.ActivateFirstItemInNextGroup,
						UltraExplorerBarStates.ActiveItemIsInLastGroup | UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.GroupFollowingActiveItemGroupExpanded | UltraExplorerBarStates.ExplorerBarMode | UltraExplorerBarStates.IsMultiColumn,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Explorer Bar - activate quick customize button
					new UltraExplorerBarKeyActionMapping( 
						Keys.Right, 
						UltraExplorerBarAction.ActivateQuickCustomizeButton,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.OutlookNavigationPaneMode | UltraExplorerBarStates.ActiveGroupIsLastActivateableGroup,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Explorer Bar - display quick customize menu
					new UltraExplorerBarKeyActionMapping( 
						Keys.Right, 
						UltraExplorerBarAction.DisplayQuickCustomizeMenu,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.OutlookNavigationPaneMode | UltraExplorerBarStates.QuickCustomizeButtonActive,
						SpecialKeys.None,
						SpecialKeys.None ),

					# endregion Right Arrow

					#region Left Arrow

					// Explorer Bar - previous group
					new UltraExplorerBarKeyActionMapping( 
						Keys.Left, 
						UltraExplorerBarAction.ActivatePreviousGroup,
						UltraExplorerBarStates.ActiveGroupIsFirstGroup | UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.ExplorerBarMode | UltraExplorerBarStates.IsMultiColumn,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Explorer Bar - previous group
					new UltraExplorerBarKeyActionMapping( 
						Keys.Left, 
						UltraExplorerBarAction.ActivatePreviousGroup,
						UltraExplorerBarStates.ActiveItemIsInFirstGroup | UltraExplorerBarStates.GroupPreceedingActiveItemGroupExpanded | UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.ExplorerBarMode | UltraExplorerBarStates.IsMultiColumn,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Explorer Bar - previous group
					new UltraExplorerBarKeyActionMapping( 
						Keys.Left, 
						UltraExplorerBarAction.ActivatePreviousGroup,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveGroupExists | UltraExplorerBarStates.OutlookNavigationPaneMode,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Explorer Bar - previous group
					new UltraExplorerBarKeyActionMapping( 
						Keys.Left, 
						UltraExplorerBarAction.ActivatePreviousGroup,
						UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.OutlookNavigationPaneMode | UltraExplorerBarStates.QuickCustomizeButtonActive,
						SpecialKeys.None,
						SpecialKeys.None ),

					// Explorer Bar - activate first item in previous group
					new UltraExplorerBarKeyActionMapping( 
						Keys.Left, 
						UltraExplorerBarAction.ActivateFirstItemInPreviousGroup,
						UltraExplorerBarStates.ActiveItemIsInFirstGroup | UltraExplorerBarStates.InEditMode,
						UltraExplorerBarStates.ActiveItemExists | UltraExplorerBarStates.GroupPreceedingActiveItemGroupExpanded | UltraExplorerBarStates.ExplorerBarMode | UltraExplorerBarStates.IsMultiColumn,
						SpecialKeys.None,
						SpecialKeys.None ),

					#endregion Left Arrow

					#endregion Explorer Bar mappings
				};

			// Entries are added one by one in array order, so their indexes follow the array, from
			// the Up arrow entries to the Left arrow entries. The Tab group shows how the masks
			// split cases. With no active group or item, plain Tab maps to
			// ActivateFirstGroupOrItem and Shift+Tab maps to ActivateLastGroupOrItem, because
			// Shift is disallowed in the first and required in the second.
			// TabNextFromActiveGroupOrItem and TabPreviousFromActiveGroupOrItem instead need
			// CanTabNext or CanTabPrevious states. Existing entries are not removed first, so they
			// stay ahead of these.
			foreach( UltraExplorerBarKeyActionMapping mapping in mappings )
				this.Add( mapping );
		}

		#endregion LoadDefaultMappings
		#region Index

		/// <summary>
		/// Returns an item from the collection based on its index.
		/// (read-only)
		/// </summary>
		/// <param name="index">Index of the item to retrieve</param>
		public UltraExplorerBarKeyActionMapping this[ int index ]
		{
			// The getter reads through the base GetItem and casts the result to the mapping type.
			// An element of any other type would make that cast throw.
			get 
			{ 
				// The base check runs before the read. IsActionAllowed reaches entries through
				// this getter, so the check also runs once for each entry it scans.
				this.VerifyMappingsAreLoaded();
				// The getter adds no bounds check of its own, so the index range it accepts is
				// whatever the base GetItem accepts.
				return ((UltraExplorerBarKeyActionMapping)(this.GetItem(index)));	
			}
			// The setter replaces the entry at an existing position rather than inserting one, so
			// Count stays the same and later entries keep their indexes.
			set 
			{ 
				// The same base check as the getter runs first, so the write cannot land before
				// that check has run.
				this.VerifyMappingsAreLoaded();
				// The write goes straight to the base List, not through Add. The typed value
				// parameter keeps anything but a mapping out by this path.
				this.List[index] = value;	
			}
			
		}

		#endregion Index
		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator that can iterate through a collection.
		/// </summary>
		/// <returns>An IEnumerator that can be used to iterate the collection.</returns>
		public UltraExplorerBarKeyActionMappingEnumerator GetEnumerator()
		{
			// The check runs once, when the enumerator is created. The nested enumerator class
			// itself calls nothing else in this collection.
			this.VerifyMappingsAreLoaded();
			// The enumerator wraps this collection, and its Current casts each element to
			// UltraExplorerBarKeyActionMapping. Callers that use this method get typed entries
			// without casting themselves.
			return new UltraExplorerBarKeyActionMappingEnumerator( this );
		}

		/// <summary>
		/// Strongly typed enumerator for a UltraExplorerBarKeyActionMappingsCollection
		/// </summary>
		public class UltraExplorerBarKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new instance of enumerator
			/// </summary>
			public UltraExplorerBarKeyActionMappingEnumerator( UltraExplorerBarKeyActionMappingsCollection mappings ) : base(mappings)
			{
			}

			/// <summary>
			/// The current item.
			/// </summary>
			public new UltraExplorerBarKeyActionMapping Current { get { return ((UltraExplorerBarKeyActionMapping)(((System.Collections.IEnumerator)(this)).Current)); } }
		}

		#endregion GetEnumerator
		#region IsActionAllowed

		/// <summary>
		/// Checks to see if the UltraExplorerBarAction specified by the actionCode argument is allowed at the state specified by the currentState argument
		/// </summary>
		/// <returns>True if the action is allowed</returns>
		public bool IsActionAllowed( UltraExplorerBarAction actionCode, UltraExplorerBarStates currentState )
		{
			// The check runs before the loop first reads Count.
			this.VerifyMappingsAreLoaded();

			// The loop scans entries in index order and looks only at each entry's action and its
			// two state masks. The key and the special key conditions play no part, so an action
			// counts as allowed even if no key could reach it in that state. An empty collection,
			// or one with no entry for actionCode, leaves the loop and returns false.
			for( int i = 0; i < this.Count; i++)
			{
				// The entry is read through the typed indexer, which repeats the load check on
				// each pass.
				UltraExplorerBarKeyActionMapping mapping = this[i];
				// Entries for other actions are skipped at once. Several entries can share an
				// action, such as the three ClickActiveGroup entries for Enter, and one passing
				// entry is enough.
				if ( mapping.ActionCode == actionCode )
				{
					// If the current state doesn't have the states that 
					// are required, then continue to next mapping
					if ( ( (int)(long)currentState & (int)(long)mapping.StateRequired ) != (int)(long)mapping.StateRequired )
						continue;

					// The required test above needs every required bit to be present in
					// currentState. This disallowed test rejects the entry if any bit is shared,
					// and a mask of None passes both tests. Example: for ClickActiveGroup with
					// ExplorerBarMode | ActiveGroupExists, the Listbar entry fails for lack of
					// ListbarMode and the Outlook entry for lack of OutlookNavigationPaneMode, but
					// the third entry passes. Add InEditMode, which every ClickActiveGroup entry
					// disallows, and all of them fail, so the result is false.
					if ( ( (int)(long)currentState & (int)(long)mapping.StateDisallowed ) != 0 )
						continue;

					// The first passing entry ends the scan. Since the result is only a yes or no,
					// the order of entries never changes the answer.
					return true;
				}
			}

			// This return is reached when no entry for actionCode passes both tests, including
			// when the collection is empty.
			return false;
		}

		#endregion IsActionAllowed

		#region CopyTo
		
		/// <summary>
		/// Copies the elements of an Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarKeyActionMapping array at a specified index.
		/// </summary>
		public void CopyTo(UltraExplorerBarKeyActionMapping[] array, int index)
		{
			// The load check runs first, so the copy is taken from the list as it stands after
			// that check.
			this.VerifyMappingsAreLoaded();

			// The copy goes to the base CopyTo. The typed array parameter only limits what callers
			// can pass, and the base enforces the index and array length.
			base.CopyTo( array, index );
		}

		#endregion CopyTo

		#region CreateActionStateMappingsCollection

		/// <summary>
		/// Initializes the collection of valid action and state mappings.
		/// </summary>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// This is a separate table keyed by action alone: each row holds an action and two
			// state masks, with no key or special keys. The masks line up with the key entries'
			// disallowed-then-required order. ExitEditMode has InEditMode in the last slot, the
			// state its Enter and Escape entries require. ActivateFirstCurrentlyVisibleGroupOrItem
			// has ActiveGroupOrItemIsFirstCurrentlyVisibleGroupOrItem first, the state its PageUp
			// entry disallows. The table also lists actions no default key entry uses, such as
			// ScrollToTop, ScrollToBottom, ActivateNextItem and ActivatePreviousItem.
			// IsActionAllowed never reads this table.
			KeyActionMappingsBase.ActionStateMapping[] mappings = 
				{
					new ActionStateMapping( UltraExplorerBarAction.ScrollPageUp,							(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.None ),
					new ActionStateMapping( UltraExplorerBarAction.ScrollPageDown,							(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.None ),
					new ActionStateMapping( UltraExplorerBarAction.ScrollToTop,								(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.None ),
					new ActionStateMapping( UltraExplorerBarAction.ScrollToBottom,							(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.None ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateGroupContainingActiveItem, 		(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveItemExists ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateFirstGroup,						(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.None ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateLastGroup,						(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.None ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateNextGroup,						(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveGroupOrItemExists ),
					new ActionStateMapping( UltraExplorerBarAction.ActivatePreviousGroup,					(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.None ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateNextItem,						(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveItemExists ),
					new ActionStateMapping( UltraExplorerBarAction.ActivatePreviousItem,					(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveItemExists ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateNextGroupOrItem,					(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveGroupOrItemExists ),
					new ActionStateMapping( UltraExplorerBarAction.ActivatePreviousGroupOrItem,				(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveGroupOrItemExists ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateFirstItemInFirstGroup,			(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.None ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateFirstItemInActiveGroup,			(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveGroupExists ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateFirstItemInSameGroup,			(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveGroupOrItemExists ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateFirstItemInNextGroup,			(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveGroupOrItemExists ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateFirstItemInPreviousGroup,		(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveGroupOrItemExists ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateLastItemInLastGroup,				(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.None ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateLastItemInActiveGroup,			(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveGroupExists ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateLastItemInSameGroup,				(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveGroupOrItemExists ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateLastItemInNextGroup,				(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveGroupOrItemExists ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateLastItemInPreviousGroup,			(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveGroupOrItemExists ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateFirstGroupOrItem,				(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActivateableGroupOrItemExists ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateLastGroupOrItem,					(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActivateableGroupOrItemExists ),
					new ActionStateMapping( UltraExplorerBarAction.TabPreviousFromActiveGroupOrItem,		(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveGroupOrItemExists ),
					new ActionStateMapping( UltraExplorerBarAction.TabNextFromActiveGroupOrItem,			(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveGroupOrItemExists ),
					new ActionStateMapping( UltraExplorerBarAction.ClickActiveGroup,						(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveGroupExists ),
					new ActionStateMapping( UltraExplorerBarAction.ClickActiveItem,							(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveItemExists ),
					new ActionStateMapping( UltraExplorerBarAction.EditActiveGroup,							(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveGroupExists ),
					new ActionStateMapping( UltraExplorerBarAction.EditActiveItem,							(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.ActiveItemExists ),
					new ActionStateMapping( UltraExplorerBarAction.ExitEditMode,							(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.InEditMode ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateFirstCurrentlyVisibleItem,		(long)UltraExplorerBarStates.ActiveItemIsFirstCurrentlyVisibleItemInGroup,		(long)UltraExplorerBarStates.None ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateLastCurrentlyVisibleItem,		(long)UltraExplorerBarStates.ActiveItemIsLastCurrentlyVisibleItemInGroup,		(long)UltraExplorerBarStates.None ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateFirstCurrentlyVisibleGroupOrItem,	(long)UltraExplorerBarStates.ActiveGroupOrItemIsFirstCurrentlyVisibleGroupOrItem,	(long)UltraExplorerBarStates.None ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateLastCurrentlyVisibleGroupOrItem,		(long)UltraExplorerBarStates.ActiveGroupOrItemIsLastCurrentlyVisibleGroupOrItem,	(long)UltraExplorerBarStates.None ),
					new ActionStateMapping( UltraExplorerBarAction.ActivateQuickCustomizeButton,			(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.OutlookNavigationPaneMode ),
					new ActionStateMapping( UltraExplorerBarAction.DisplayQuickCustomizeMenu,				(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.OutlookNavigationPaneMode ),
					new ActionStateMapping( UltraExplorerBarAction.DoNothing,								(long)UltraExplorerBarStates.None,		(long)UltraExplorerBarStates.None ),
				};

			// A new collection is built from the array on every call, and this class keeps no
			// reference to it, so any reuse is up to the calling base code.
			return new KeyActionMappingsBase.ActionStateMappingsCollection( mappings );
		}

		#endregion CreateActionStateMappingsCollection
	}

	#endregion UltraExplorerBarKeyActionMappingsCollection
}
