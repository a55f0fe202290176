/*
 * Supplies the tab control's keyboard setup: LoadDefaultMappings fills the collection with
 * key-to-action entries, and CreateActionStateMappingsCollection builds the per-action state masks
 * that IsActionAllowed checks. The typed indexer, GetEnumerator and CopyTo wrap base members, and
 * each calls VerifyMappingsAreLoaded first, so reads go through the loading path before touching
 * the list. IsActionAllowed turns the flags enum into a long and hands it to the base overload.
 */
using System;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// Collection of default key action mappings.
	/// </summary>
	public class UltraTabControlKeyActionMappingsCollection : KeyActionMappingsBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraTabControlKeyActionMappingsCollection" /> class.
		/// </summary>
		public UltraTabControlKeyActionMappingsCollection() : base(30)
		{
		}

		#endregion //Constructor

		#region New Methods

		/// <summary>
		/// Loads the default mappings for the collection.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// Every entry passes, in order, a key, an action, two state values and two SpecialKeys
			// values. Space and Enter both map to SelectActiveTab and are the only entries with
			// ActiveTabIsSelected in the third slot. All other entries have None there.
			UltraTabControlKeyActionMapping[] defaultMappings = new UltraTabControlKeyActionMapping[]
			{
				new UltraTabControlKeyActionMapping(System.Windows.Forms.Keys.Up,
				UltraTabControlAction.NavigateUp, UltraTabControlStates.None, UltraTabControlStates.TabsDisplayed,
				SpecialKeys.Alt, SpecialKeys.None ),
				
				new UltraTabControlKeyActionMapping(System.Windows.Forms.Keys.Down,
				UltraTabControlAction.NavigateDown, UltraTabControlStates.None, UltraTabControlStates.TabsDisplayed,
				SpecialKeys.Alt, SpecialKeys.None ),
				
				new UltraTabControlKeyActionMapping(System.Windows.Forms.Keys.Left,
				UltraTabControlAction.NavigateLeft, UltraTabControlStates.None, UltraTabControlStates.TabsDisplayed,
				SpecialKeys.Alt, SpecialKeys.None ),
				
				new UltraTabControlKeyActionMapping(System.Windows.Forms.Keys.Right,
				UltraTabControlAction.NavigateRight, UltraTabControlStates.None, UltraTabControlStates.TabsDisplayed,
				SpecialKeys.Alt, SpecialKeys.None ),
				
				new UltraTabControlKeyActionMapping(System.Windows.Forms.Keys.Home,
				UltraTabControlAction.NavigateToFirstTab, UltraTabControlStates.None, UltraTabControlStates.TabsDisplayed,
				SpecialKeys.Alt, SpecialKeys.None ),
				
				new UltraTabControlKeyActionMapping(System.Windows.Forms.Keys.End,
				UltraTabControlAction.NavigateToLastTab, UltraTabControlStates.None, UltraTabControlStates.TabsDisplayed,
				SpecialKeys.Alt, SpecialKeys.None ),
				
				new UltraTabControlKeyActionMapping(System.Windows.Forms.Keys.PageUp,
				UltraTabControlAction.NavigatePageUp, UltraTabControlStates.None, UltraTabControlStates.TabsDisplayed,
				SpecialKeys.Alt, SpecialKeys.None ),
				
				new UltraTabControlKeyActionMapping(System.Windows.Forms.Keys.PageDown,
				UltraTabControlAction.NavigatePageDown, UltraTabControlStates.None, UltraTabControlStates.TabsDisplayed,
				SpecialKeys.Alt, SpecialKeys.None ),
				
				new UltraTabControlKeyActionMapping(System.Windows.Forms.Keys.Space,
				UltraTabControlAction.SelectActiveTab, UltraTabControlStates.ActiveTabIsSelected,
				UltraTabControlStates.TabsDisplayed,
				SpecialKeys.Alt, SpecialKeys.None ),
				
				new UltraTabControlKeyActionMapping(System.Windows.Forms.Keys.Enter,
				UltraTabControlAction.SelectActiveTab, UltraTabControlStates.ActiveTabIsSelected,
				UltraTabControlStates.TabsDisplayed,
				SpecialKeys.Alt, SpecialKeys.None ),

				new UltraTabControlKeyActionMapping(System.Windows.Forms.Keys.Tab,
				UltraTabControlAction.NavigateNextTab, UltraTabControlStates.None,
				UltraTabControlStates.TabsDisplayed,
				SpecialKeys.Shift | SpecialKeys.Alt, SpecialKeys.Ctrl),
				
				new UltraTabControlKeyActionMapping(System.Windows.Forms.Keys.Tab,
				UltraTabControlAction.NavigatePreviousTab, UltraTabControlStates.None,
				UltraTabControlStates.TabsDisplayed,
				SpecialKeys.Alt, SpecialKeys.Shift | SpecialKeys.Ctrl
				)
			};

			// Entries are added in array order, twelve in all. Tab appears twice, so two mappings
			// share that key and differ only in their modifier arguments. In the first Tab entry
			// Shift sits with Alt in the fifth argument. In the second it sits with Ctrl in the
			// sixth.
			foreach (UltraTabControlKeyActionMapping keyActionMapping in defaultMappings)
				this.Add(keyActionMapping);
		}

		/// <summary>
		/// Create Action State Mappings
		/// </summary>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// Each entry pairs an action with two long masks. The row actions are the only entries
			// with a nonzero mask: ActivateTabNextRow, ActivateTabPreviousRow, NavigateNextRow,
			// NavigatePreviousRow, SelectTabNextRow and SelectTabPreviousRow, six in all. Each
			// carries MultiRowTrack in the last slot. Every other action passes 0 for both masks.
			// An action that is not listed here has no state entry at all.
			KeyActionMappingsBase.ActionStateMapping[] actionStateMappings = new KeyActionMappingsBase.ActionStateMapping[]
			{
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.ActivateFirstTab, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.ActivateLastTab, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.ActivateNextTab, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.ActivatePreviousTab, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.ActivateTabNextPage, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.ActivateTabNextRow, (long)0, 
				(long)UltraTabControlStates.MultiRowTrack ),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.ActivateTabPreviousPage, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.ActivateTabPreviousRow, (long)0,
				(long)UltraTabControlStates.MultiRowTrack),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.NavigateDown, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.NavigateLeft, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.NavigateNextRow, (long)0,
				(long)UltraTabControlStates.MultiRowTrack),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.NavigateNextTab, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.NavigatePageDown, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.NavigatePageUp, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.NavigatePreviousRow, (long)0, 
				(long)UltraTabControlStates.MultiRowTrack),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.NavigatePreviousTab, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.NavigateRight, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.NavigateToFirstTab, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.NavigateToLastTab, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.NavigateUp, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.SelectActiveTab, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.SelectFirstTab, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.SelectLastTab, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.SelectNextTab, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.SelectPreviousTab, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.SelectTabNextPage, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.SelectTabNextRow, (long)0,
				(long)UltraTabControlStates.MultiRowTrack),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.SelectTabPreviousPage, (long)0, (long)0),
				new KeyActionMappingsBase.ActionStateMapping(UltraTabControlAction.SelectTabPreviousRow, (long)0,
				(long)UltraTabControlStates.MultiRowTrack)
			};

			// A new collection is built from the array on every call. Edits to the array after
			// this point would not reach the returned collection.
			return new KeyActionMappingsBase.ActionStateMappingsCollection(actionStateMappings);
		}
		#endregion //New Methods

		#region Base Class Overrides

			#region this[ int index ]

		/// <summary>
		/// Gets or sets the <see cref="UltraTabControlKeyActionMapping"/> at the specified index.
		/// </summary>
		public new UltraTabControlKeyActionMapping this[ int index ]
		{
			// Both accessors load the mappings before touching the list. An index is then taken
			// against the loaded entries rather than an unpopulated list.
			get
			{
				this.VerifyMappingsAreLoaded();
				// The cast holds for items added by LoadDefaultMappings and by the typed setter.
				// An item of any other type stored through the base class would make this throw
				// InvalidCastException.
				return (UltraTabControlKeyActionMapping)this.GetItem( index );
			}
			set
			{
				this.VerifyMappingsAreLoaded();
				// Writes directly to the underlying list and replaces the entry at that position.
				// It does not insert, so the count stays the same.
				this.List[index] = value;
			}
		}

			#endregion //this[ int index ]	
    
   			#region GetEnumerator

		/// <summary>
		/// Returns a typed enumerator for the collection.
		/// </summary>
		new public UltraTabControlKeyActionMappingEnumerator GetEnumerator()
		{
			// Loading first means a foreach over a fresh collection walks the default mappings
			// instead of an empty list.
			this.VerifyMappingsAreLoaded();
			// The enumerator is built over this collection itself, so it reads the same list the
			// indexer uses.
			return new UltraTabControlKeyActionMappingEnumerator( this );
		}

			#endregion //GetEnumerator	
    
			#region IsActionAllowed

		/// <summary>
		/// Determines whether the specified state is currently valid for the given action.
		/// </summary>
		/// <param name="actionCode">Action code</param>
		/// <param name="currentState">Combination of action states that represents the current state</param>
		public bool IsActionAllowed( UltraTabControlAction actionCode, UltraTabControlStates currentState )
		{
			// The flags enum is widened to long so that combined bits survive unchanged. For
			// example, TabsDisplayed | MultiRowTrack arrives at the base overload as one long with
			// both bits set, and it is compared against the masks built in
			// CreateActionStateMappingsCollection.
			return this.IsActionAllowed( actionCode, (long)currentState );
		}

			#endregion //IsActionAllowed	
    
			#region CopyTo

		/// <summary>
		/// Copies the entire collection into an existing one-dimensional array, starting at the specified target array index.
		/// </summary>
		/// <param name="array">The one-dimensional array that is the destination of the elements copied from the collection. The array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(UltraTabControlKeyActionMapping[] array, int index)
		{
			// Without this call, copying a collection whose mappings were never loaded could copy
			// nothing.
			this.VerifyMappingsAreLoaded();
            // The typed array is passed to the base copy. The usual array rules apply: the array
            // must be large enough from index onward to hold every mapping.
            base.CopyTo(array, index);
		}

			#endregion //CopyTo	

		#endregion //Base Class Overrides

		#region Enumerator Subclass

		/// <summary>
		/// Returns a typed enumerator for the collection. Can be used in a foreach statement.
		/// </summary>
		public class UltraTabControlKeyActionMappingEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="UltraTabControlKeyActionMappingEnumerator" /> class.
			/// </summary>
			/// <param name="mappings">Mappings.</param>
			public UltraTabControlKeyActionMappingEnumerator( UltraTabControlKeyActionMappingsCollection mappings ) : base(mappings)
			{
			}

			/// <summary>
			/// Gets the current element in the collection.
			/// </summary>
			public new UltraTabControlKeyActionMapping Current
			{
				get
				{
					// The base Current is reached through the IEnumerator interface because the
					// new Current below hides it. The cast then returns the typed mapping, and it
					// throws if the item is of another type.
					return (UltraTabControlKeyActionMapping)(((System.Collections.IEnumerator)this).Current);
				}
			}
		}

		#endregion //Enumerator Subclass
	}
}
