/*
 * Supplies the default keyboard bindings for the multi-month view and the state each bound action
 * needs. LoadDefaultMappings builds a fixed table of key, action, state and modifier entries and
 * adds them in table order. CreateActionStateMappingsCollection gives the base class a parallel
 * table that holds, for each action, the state flags it requires, matching the required states
 * used in the key table. The typed indexer and GetEnumerator both run VerifyMappingsAreLoaded
 * before reaching the list, and the nested enumerator casts each item to KeyActionMapping so
 * callers get typed results.
 */
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.MonthViewMulti
{
    #region KeyActionMappings Class
    /// <summary>
    /// Contains a collection of <see cref="KeyActionMapping"/> objects.
    /// </summary>
    /// <seealso cref="UltraMonthViewMultiBase.KeyActionMappings"/>
    /// <seealso cref="KeyActionMapping"/>
    public class KeyActionMappings : KeyActionMappingsBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyActionMappings"/> class.
        /// </summary>
        public KeyActionMappings()
            : base(System.Enum.GetValues(typeof(MonthViewMultiAction)).Length)
        {
        }

        /// <summary>
        /// Loads the input mappings that are used as the default.
        /// </summary>
        /// <remarks>
        /// This method builds a list of default mappings and then adds each member of the list to the collection.
        /// </remarks>
        /// <seealso cref="KeyActionMapping"/>
        /// <seealso cref="KeyActionMappings"/>
        public override void LoadDefaultMappings()
        {
            // An entry that requires this value needs an active day and visible months together.
            // The scrolling entries require VisibleMonths alone, so Alt+Up and Alt+Down, with
            // Shift not held, can scroll without an active day, while the plain arrow keys need
            // both flags.
            const MonthViewMultiState SelectableDayActive = MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths;
            // Every entry uses this as its excluded state, so no state blocks any of them. The Tab
            // entries also require it, so Shift+Tab (Alt and Ctrl not held) gives PreviousControl
            // and a bare Tab gives NextControl in any state; Escape, also with no modifiers,
            // closes the month popup only while MonthPopupDisplayed is set.
            const MonthViewMultiState NoState = 0;

            // Entries that share a key are told apart by the last two arguments: the modifiers
            // that must be absent, then those that must be held. For Left, Alt and Ctrl absent
            // gives PreviousDay, and Ctrl held with Alt absent gives PreviousDayKeepSelection.
            // Home has four entries: plain Home gives FirstVisibleDayOfWeek, Ctrl+Home gives
            // FirstVisibleDayOfWeekKeepSelection, Alt+Home gives FirstDayOfMonth and Ctrl+Alt+Home
            // gives FirstDayOfMonthKeepSelection. End, PageUp and PageDown follow the same
            // four-way pattern, for example Alt+PageUp gives FirstVisibleDay.
            KeyActionMapping[] defaultMappings = {
                // Basic navigation
                new KeyActionMapping(System.Windows.Forms.Keys.Left,    MonthViewMultiAction.PreviousDay,                  NoState, SelectableDayActive, SpecialKeys.AltCtrl, 0),
                new KeyActionMapping(System.Windows.Forms.Keys.Right,   MonthViewMultiAction.NextDay,                      NoState, SelectableDayActive, SpecialKeys.AltCtrl, 0),
                                                                                                                        
                new KeyActionMapping(System.Windows.Forms.Keys.Left,    MonthViewMultiAction.PreviousDayKeepSelection,     NoState, SelectableDayActive, SpecialKeys.Alt, SpecialKeys.Ctrl),
                new KeyActionMapping(System.Windows.Forms.Keys.Right,   MonthViewMultiAction.NextDayKeepSelection,         NoState, SelectableDayActive, SpecialKeys.Alt, SpecialKeys.Ctrl),
                                                                                                                     
                new KeyActionMapping(System.Windows.Forms.Keys.Up,      MonthViewMultiAction.SameDayInPreviousWeek,        NoState, SelectableDayActive, SpecialKeys.AltCtrl, 0),
                new KeyActionMapping(System.Windows.Forms.Keys.Down,    MonthViewMultiAction.SameDayInNextWeek,            NoState, SelectableDayActive, SpecialKeys.AltCtrl, 0),
                                                                                                                     
                new KeyActionMapping(System.Windows.Forms.Keys.Up,      MonthViewMultiAction.SameDayInPreviousWeekKeepSelection,NoState, SelectableDayActive, SpecialKeys.Alt, SpecialKeys.Ctrl),
                new KeyActionMapping(System.Windows.Forms.Keys.Down,    MonthViewMultiAction.SameDayInNextWeekKeepSelection,NoState, SelectableDayActive, SpecialKeys.Alt, SpecialKeys.Ctrl),

                new KeyActionMapping(System.Windows.Forms.Keys.Up,      MonthViewMultiAction.ScrollPrevious,                NoState, MonthViewMultiState.VisibleMonths, SpecialKeys.Shift, SpecialKeys.Alt),
                new KeyActionMapping(System.Windows.Forms.Keys.Down,    MonthViewMultiAction.ScrollNext,                    NoState, MonthViewMultiState.VisibleMonths, SpecialKeys.Shift, SpecialKeys.Alt),
                                                                                                                            
                new KeyActionMapping(System.Windows.Forms.Keys.Home,    MonthViewMultiAction.FirstVisibleDayOfWeek,        NoState, SelectableDayActive, SpecialKeys.AltCtrl, 0),
                new KeyActionMapping(System.Windows.Forms.Keys.End,     MonthViewMultiAction.LastVisibleDayOfWeek,         NoState, SelectableDayActive, SpecialKeys.AltCtrl, 0),
                                                                                                                           
                new KeyActionMapping(System.Windows.Forms.Keys.Home,    MonthViewMultiAction.FirstVisibleDayOfWeekKeepSelection, NoState, SelectableDayActive, SpecialKeys.Alt, SpecialKeys.Ctrl),
                new KeyActionMapping(System.Windows.Forms.Keys.End,     MonthViewMultiAction.LastVisibleDayOfWeekKeepSelection,  NoState, SelectableDayActive, SpecialKeys.Alt, SpecialKeys.Ctrl),
                                                                                                                           
                new KeyActionMapping(System.Windows.Forms.Keys.Home,    MonthViewMultiAction.FirstDayOfMonth,              NoState, SelectableDayActive, SpecialKeys.Ctrl, SpecialKeys.Alt),
                new KeyActionMapping(System.Windows.Forms.Keys.End,     MonthViewMultiAction.LastDayOfMonth,               NoState, SelectableDayActive, SpecialKeys.Ctrl, SpecialKeys.Alt),

                new KeyActionMapping(System.Windows.Forms.Keys.Home,    MonthViewMultiAction.FirstDayOfMonthKeepSelection,    NoState, SelectableDayActive, 0, SpecialKeys.AltCtrl),
                new KeyActionMapping(System.Windows.Forms.Keys.End,     MonthViewMultiAction.LastDayOfMonthKeepSelection,     NoState, SelectableDayActive, 0, SpecialKeys.AltCtrl),
                                                                                                                          
                new KeyActionMapping(System.Windows.Forms.Keys.PageUp,  MonthViewMultiAction.SameDayInPreviousMonth,       NoState, SelectableDayActive, SpecialKeys.AltCtrl, 0),
                new KeyActionMapping(System.Windows.Forms.Keys.PageDown,MonthViewMultiAction.SameDayInNextMonth,           NoState, SelectableDayActive, SpecialKeys.AltCtrl, 0),
                                                                                                                           
                new KeyActionMapping(System.Windows.Forms.Keys.PageUp,  MonthViewMultiAction.SameDayInPreviousMonthKeepSelection, NoState, SelectableDayActive, SpecialKeys.Alt, SpecialKeys.Ctrl),
                new KeyActionMapping(System.Windows.Forms.Keys.PageDown, MonthViewMultiAction.SameDayInNextMonthKeepSelection, NoState, SelectableDayActive, SpecialKeys.Alt, SpecialKeys.Ctrl),
                                                                                                                           
                new KeyActionMapping(System.Windows.Forms.Keys.PageUp,  MonthViewMultiAction.FirstVisibleDay,              NoState, SelectableDayActive, SpecialKeys.Ctrl, SpecialKeys.Alt),
                new KeyActionMapping(System.Windows.Forms.Keys.PageDown, MonthViewMultiAction.LastVisibleDay,              NoState, SelectableDayActive, SpecialKeys.Ctrl, SpecialKeys.Alt),
                                                                                                                           
                new KeyActionMapping(System.Windows.Forms.Keys.PageUp,  MonthViewMultiAction.FirstVisibleDayKeepSelection, NoState, SelectableDayActive, 0, SpecialKeys.AltCtrl),
                new KeyActionMapping(System.Windows.Forms.Keys.PageDown, MonthViewMultiAction.LastVisibleDayKeepSelection, NoState, SelectableDayActive, 0, SpecialKeys.AltCtrl),

                new KeyActionMapping(System.Windows.Forms.Keys.Tab,     MonthViewMultiAction.PreviousControl,               NoState, NoState, SpecialKeys.AltCtrl, SpecialKeys.Shift),
                new KeyActionMapping(System.Windows.Forms.Keys.Tab,     MonthViewMultiAction.NextControl,                   NoState, NoState, SpecialKeys.All, 0),

                new KeyActionMapping(System.Windows.Forms.Keys.Space,   MonthViewMultiAction.ToggleDaySelection,        NoState, SelectableDayActive, SpecialKeys.Alt, SpecialKeys.Ctrl),

                new KeyActionMapping(System.Windows.Forms.Keys.Escape,  MonthViewMultiAction.CloseMonthPopup,             NoState, MonthViewMultiState.MonthPopupDisplayed, SpecialKeys.All, 0),
            };

            // Entries are appended in array order, so when the collection starts empty, index 0
            // holds the plain Left entry and the last index holds the Escape entry.
            for (int i = 0; i < defaultMappings.Length; i++)
            {
                this.Add(defaultMappings[i]);
            }
        }

        /// <summary>
        /// Gets a <see cref="KeyActionMapping"/> at a specified index.
        /// </summary>
        public new KeyActionMapping this[int index]
        {
            // Both accessors call VerifyMappingsAreLoaded before touching the list, the same call
            // GetEnumerator makes, so indexed reads, indexed writes and enumeration all pass
            // through that check first.
            get 
            {
                VerifyMappingsAreLoaded();
                // GetItem returns an untyped item, and the cast turns it into a KeyActionMapping;
                // a stored item of another type would throw InvalidCastException here.
                return (KeyActionMapping)GetItem(index);
            }
            set
            {
                VerifyMappingsAreLoaded();
                // Assigning through the base List replaces the entry at index rather than
                // inserting, so the count stays the same.
                List[index] = value;
            }
        }

        /// <summary>
        /// Returns an enumerator that can iterate through the mappings.
        /// </summary>
        /// <returns>An enumerator for the mappings.</returns>
        public new KeyActionMappingEnumerator GetEnumerator()
        {
            // The method hides the base GetEnumerator with a typed one. A foreach over a variable
            // typed KeyActionMappings binds to this method, so the loop variable comes back as
            // KeyActionMapping without a cast.
            VerifyMappingsAreLoaded();
            return new KeyActionMappingEnumerator(this);
        }

        /// <summary>
        /// Copies the collection to a specified array.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="index">The index.</param>
        public void CopyTo(KeyActionMapping[] array, int index)
        {
            // This typed overload lets callers pass a KeyActionMapping[] directly; the array and
            // the start index go to the base CopyTo unchanged.
            base.CopyTo(array, index);
        }

        #region ActionStateMappingsCollection
        /// <summary>
        /// Creates the collection of states required by each action.
        /// </summary>
        protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
        {
            // This is the same combined value as in LoadDefaultMappings, declared again because a
            // local const is visible only inside its own method. Keeping the two equal keeps this
            // table in step with the key table.
            const MonthViewMultiState SelectableDayActive = MonthViewMultiState.ActiveDay | MonthViewMultiState.VisibleMonths;

            // Each entry holds the action, the state flags that block it (0L, none, for every
            // entry) and the state flags it requires, with the enum values cast to long to match
            // the parameters. The required states match those the key table gives each action:
            // ScrollPrevious and ScrollNext need only VisibleMonths, CloseMonthPopup needs
            // MonthPopupDisplayed, PreviousControl and NextControl need nothing, and the rest need
            // an active day and visible months.
            ActionStateMapping[] defaultColl = 
                {
                    // Basic navigation
                    new ActionStateMapping(MonthViewMultiAction.PreviousDay,                 0L,            (long)SelectableDayActive),
                    new ActionStateMapping(MonthViewMultiAction.NextDay,                     0L,            (long)SelectableDayActive),
                                                                                                                                          
                    new ActionStateMapping(MonthViewMultiAction.PreviousDayKeepSelection,    0L,            (long)SelectableDayActive),
                    new ActionStateMapping(MonthViewMultiAction.NextDayKeepSelection,        0L,            (long)SelectableDayActive),
                                                                                                                                          
                    new ActionStateMapping(MonthViewMultiAction.SameDayInPreviousWeek,       0L,            (long)SelectableDayActive),
                    new ActionStateMapping(MonthViewMultiAction.SameDayInNextWeek,           0L,            (long)SelectableDayActive),
                                                                                                                                          
                    new ActionStateMapping(MonthViewMultiAction.SameDayInPreviousWeekKeepSelection,  0L,   (long)SelectableDayActive),
                    new ActionStateMapping(MonthViewMultiAction.SameDayInNextWeekKeepSelection,  0L,       (long)SelectableDayActive),
                                                                                                                                         
                    new ActionStateMapping(MonthViewMultiAction.ScrollPrevious,              0L,            (long)MonthViewMultiState.VisibleMonths),
                    new ActionStateMapping(MonthViewMultiAction.ScrollNext,                  0L,            (long)MonthViewMultiState.VisibleMonths),
                                                                                                                                         
                    new ActionStateMapping(MonthViewMultiAction.FirstVisibleDayOfWeek,       0L,            (long)SelectableDayActive),
                    new ActionStateMapping(MonthViewMultiAction.LastVisibleDayOfWeek,        0L,            (long)SelectableDayActive),
                                                                                                                                         
                    new ActionStateMapping(MonthViewMultiAction.FirstVisibleDayOfWeekKeepSelection,  0L,   (long)SelectableDayActive),
                    new ActionStateMapping(MonthViewMultiAction.LastVisibleDayOfWeekKeepSelection,  0L,    (long)SelectableDayActive),
                                                                                                                                         
                    new ActionStateMapping(MonthViewMultiAction.FirstDayOfMonth,             0L,            (long)SelectableDayActive),
                    new ActionStateMapping(MonthViewMultiAction.LastDayOfMonth,              0L,            (long)SelectableDayActive),
                                                                                                                                         
                    new ActionStateMapping(MonthViewMultiAction.FirstDayOfMonthKeepSelection,    0L,        (long)SelectableDayActive),
                    new ActionStateMapping(MonthViewMultiAction.LastDayOfMonthKeepSelection,     0L,        (long)SelectableDayActive),
                                                                                                                            
                    new ActionStateMapping(MonthViewMultiAction.SameDayInPreviousMonth,          0L,        (long)SelectableDayActive),
                    new ActionStateMapping(MonthViewMultiAction.SameDayInNextMonth,              0L,        (long)SelectableDayActive),
                                                                                                                            
                    new ActionStateMapping(MonthViewMultiAction.SameDayInPreviousMonthKeepSelection,    0L,    (long)SelectableDayActive),
                    new ActionStateMapping(MonthViewMultiAction.SameDayInNextMonthKeepSelection,        0L,    (long)SelectableDayActive),
                                                                                                                            
                    new ActionStateMapping(MonthViewMultiAction.FirstVisibleDay,                    0L,     (long)SelectableDayActive),
                    new ActionStateMapping(MonthViewMultiAction.LastVisibleDay,                     0L,     (long)SelectableDayActive),
                                                                                                                            
                    new ActionStateMapping(MonthViewMultiAction.FirstVisibleDayKeepSelection,       0L,     (long)SelectableDayActive),
                    new ActionStateMapping(MonthViewMultiAction.LastVisibleDayKeepSelection,        0L,     (long)SelectableDayActive),

                    new ActionStateMapping(MonthViewMultiAction.PreviousControl,             0L,            0L),
                    new ActionStateMapping(MonthViewMultiAction.NextControl,                 0L,            0L),

                    new ActionStateMapping(MonthViewMultiAction.ToggleDaySelection,          0L,            (long)SelectableDayActive),

                    new ActionStateMapping(MonthViewMultiAction.CloseMonthPopup,             0L,            (long)MonthViewMultiState.MonthPopupDisplayed),
        };

            // Each call builds a new collection from the array.
            return new ActionStateMappingsCollection(defaultColl);
        }
        #endregion //ActionStateMappingsCollection	

        #region KeyActionMappingEnumerator Class

        /// <summary>
        /// Enumerator for a <see cref="KeyActionMappings"/> collection.
        /// </summary>
        public class KeyActionMappingEnumerator : DisposableObjectEnumeratorBase
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="KeyActionMappingEnumerator"/> class.
            /// </summary>
            /// <param name="mappings">The mappings.</param>
            public KeyActionMappingEnumerator(KeyActionMappings mappings)
                : base(mappings)
            { }

            /// <summary>
            /// Returns the current element in the enumeration.
            /// </summary>
            public new KeyActionMapping Current
            {
                // Casting this to IEnumerator reaches the base implementation of Current instead
                // of this hiding property, which would otherwise call itself without end. The
                // object it returns is then cast to KeyActionMapping.
                get
                {
                    return (KeyActionMapping)((System.Collections.IEnumerator)this).Current;
                }
            }
        }

        #endregion //KeyActionMappingEnumerator Class	
    }
    #endregion	// KeyActionMappings Class
}
