/*
 * Holds the week view's key-to-action table. LoadDefaultMappings builds a fixed array of
 * KeyActionMapping entries and adds them in array order. Each entry pairs a key and an
 * UltraWeekViewAction with state flags that must be off, state flags that must be on, modifier
 * keys that must be up and modifier keys that must be down. CreateActionStateMappingsCollection
 * gives a second table that lists the disallowed and required state flags for each action, with no
 * key attached. The indexer and GetEnumerator call VerifyMappingsAreLoaded before touching items,
 * and the nested enumerator casts each item to the week view KeyActionMapping type.
 */
#region Using directives

using System;
using Infragistics.Shared;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule.WeekView;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule.WeekView
{	
	/// <summary>
	/// The collection of key action mappings used by the UltraWeekView control.
	/// </summary>
	[Serializable()]
	public class KeyActionMappings : KeyActionMappingsBase
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraWinSchedule.WeekView.KeyActionMappings"/> class.
		/// </summary>
		public KeyActionMappings() 
			: base( 75 )
		{

		}

		#endregion Constructors

		#region Base Class Overrides

        /// <summary>
        /// Loads the default key action mappings.
        /// </summary>
        public override void LoadDefaultMappings()
        {
            // Each entry's argument order is key, action, disallowed states, required states,
            // disallowed modifiers, required modifiers, and the Tab pair shows how this reads. Tab
            // with Shift, Alt and Ctrl all up matches NextActivityByTab, because that entry
            // disallows Shift. Tab with Shift down matches PreviousActivityByTab, which requires
            // Shift and disallows only Alt. The three Enter entries differ only in their state
            // flags. DisplayAppointmentDialog requires PivotItemIsActivity, SelectedAppointments
            // and AutoAppointmentDialogEnabled. ExitEditModeAndSaveChanges requires
            // ActivityInEditMode. AddNewAppointment requires Day and NoSelectedActivities and
            // disallows ActivityInEditMode.
            KeyActionMapping[] mappingsToUse = new KeyActionMapping[]
            {
                new KeyActionMapping(Keys.Down, UltraWeekViewAction.NextDay,
                    UltraWeekViewState.ActivityInEditMode, UltraWeekViewState.Day | UltraWeekViewState.NextDayIsInMinMaxRange,
                    SpecialKeys.Alt, 0),

                new KeyActionMapping(Keys.Up, UltraWeekViewAction.PreviousDay,
                    UltraWeekViewState.ActivityInEditMode, UltraWeekViewState.Day | UltraWeekViewState.PreviousDayIsInMinMaxRange,
                    SpecialKeys.Alt, 0),

                new KeyActionMapping(Keys.Right, UltraWeekViewAction.DayToTheRight,
                    UltraWeekViewState.ActivityInEditMode, UltraWeekViewState.Day,
                    SpecialKeys.Alt, 0),

                new KeyActionMapping(Keys.Left, UltraWeekViewAction.DayToTheLeft,
                    UltraWeekViewState.ActivityInEditMode, UltraWeekViewState.Day,
                    SpecialKeys.Alt, 0),

                new KeyActionMapping(Keys.Home, UltraWeekViewAction.FirstDayInWeek,
                    UltraWeekViewState.DayFirst | UltraWeekViewState.ActivityInEditMode, UltraWeekViewState.Day,
                    SpecialKeys.Alt, 0),

                new KeyActionMapping(Keys.End, UltraWeekViewAction.LastDayInWeek,
                    UltraWeekViewState.ActivityInEditMode, UltraWeekViewState.Day,
                    SpecialKeys.Alt, 0),

                new KeyActionMapping(Keys.PageUp, UltraWeekViewAction.ScrollUpByLargeChange,
                    UltraWeekViewState.ActivityInEditMode, UltraWeekViewState.Day,
                    SpecialKeys.Alt, 0),

                new KeyActionMapping(Keys.PageDown, UltraWeekViewAction.ScrollDownByLargeChange,
                    UltraWeekViewState.ActivityInEditMode, UltraWeekViewState.Day,
                    SpecialKeys.Alt, 0),

                new KeyActionMapping(Keys.Tab, UltraWeekViewAction.NextActivityByTab,
                    UltraWeekViewState.None, UltraWeekViewState.Day,
                    SpecialKeys.Shift | SpecialKeys.Alt, 0),

                new KeyActionMapping(Keys.Tab, UltraWeekViewAction.PreviousActivityByTab,
                    UltraWeekViewState.None, UltraWeekViewState.Day,
                    SpecialKeys.Alt, SpecialKeys.Shift),

                new KeyActionMapping(Keys.Space, UltraWeekViewAction.ToggleDaySelection,
                    UltraWeekViewState.ActivityInEditMode, UltraWeekViewState.Day,
                    SpecialKeys.Shift | SpecialKeys.Alt, SpecialKeys.Ctrl),

                new KeyActionMapping(Keys.F2, UltraWeekViewAction.EnterEditMode,
                    UltraWeekViewState.ActivityInEditMode | UltraWeekViewState.ActivityIsLocked, UltraWeekViewState.Day,
                    SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, 0),

                new KeyActionMapping(Keys.Escape, UltraWeekViewAction.ExitEditModeAndCancelChanges,
                    UltraWeekViewState.None, UltraWeekViewState.ActivityInEditMode,
                    SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, 0),

                new KeyActionMapping(Keys.Enter, UltraWeekViewAction.DisplayAppointmentDialog,
                    UltraWeekViewState.ActivityInEditMode | UltraWeekViewState.PivotItemIsDay, UltraWeekViewState.PivotItemIsActivity  |
                    UltraWeekViewState.SelectedAppointments | UltraWeekViewState.AutoAppointmentDialogEnabled,
                    SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, 0),

                new KeyActionMapping(Keys.Enter, UltraWeekViewAction.ExitEditModeAndSaveChanges,
                    UltraWeekViewState.NoteInEditMode, UltraWeekViewState.ActivityInEditMode,
                    SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, 0),

                new KeyActionMapping(Keys.Enter, UltraWeekViewAction.AddNewAppointment,
                    UltraWeekViewState.ActivityInEditMode, UltraWeekViewState.Day | UltraWeekViewState.NoSelectedActivities,
                    SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, 0),

                new KeyActionMapping(Keys.Delete, UltraWeekViewAction.RemoveSelectedActivities,
                    UltraWeekViewState.ActivityInEditMode | UltraWeekViewState.PivotItemIsDay, UltraWeekViewState.PivotItemIsActivity,
                    SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, 0),
            };

            // Add the key mappings to the collection
            foreach (KeyActionMapping mapping in mappingsToUse)
                this.Add(mapping);
        }

        /// <summary>
        /// Indexer. Returns the controls keylist item at the specified index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public new Infragistics.Win.UltraWinSchedule.WeekView.KeyActionMapping this[int index]
        {
            // The getter and the setter both call VerifyMappingsAreLoaded before touching the
            // list, so an index is only read or written after that check.
            get
            {
                VerifyMappingsAreLoaded();
                // The item is cast to the week view KeyActionMapping type. Because this indexer is
                // declared with new, it hides the base indexer only when the collection is
                // referenced as KeyActionMappings. Code that holds a KeyActionMappingsBase
                // reference still reaches the base indexer instead.
                return (Infragistics.Win.UltraWinSchedule.WeekView.KeyActionMapping)this.GetItem(index);
            }

            set
            {
                VerifyMappingsAreLoaded();
                // The setter replaces the entry at that position in place, so the count does not
                // change. The value's position in the key table decides where it sits relative to
                // other mappings for the same key.
                this.List[index] = value;
            }
        }

		/// <summary>
		/// Returns the strongly-typed enumerator for this collection
		/// </summary>
		/// <returns></returns>
		public KeyActionMappingEnumerator GetEnumerator()
		{
			// The same load check as the indexer runs here, so enumerating a collection that was
			// just created sees the mappings that the check leaves in place.
			VerifyMappingsAreLoaded();
			// A foreach over a variable typed as KeyActionMappings binds to this public method
			// rather than to a non-generic IEnumerable. As a result, each loop item comes back as
			// a typed KeyActionMapping through the enumerator's Current property.
			return new KeyActionMappingEnumerator(this);
		}

		/// <summary>
		/// Copies the contained elements to a specific array starting at a specified index.
		/// </summary>
		/// <param name="array">The array to which the elements of this collection are copied.</param>
		/// <param name="index">The index whereat the copy operation begins.</param>
		public void CopyTo(KeyActionMapping[] array, int index)
		{
			// The typed array is passed straight to the base CopyTo. This overload only narrows
			// the parameter type to the week view KeyActionMapping, and it makes no load check of
			// its own.
			base.CopyTo(array, index);
		}

		#region CreateActionStateMappingsCollection

		/// <summary>
		/// Creates the mappings between actions and the state values.
		/// </summary>
		/// <returns>The collection of mappings between actions and state values.</returns>
        protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
        {
            // Each ActionStateMapping takes the action, then the state flags that must be off,
            // then the state flags that must be on. For most actions these flags match the key
            // table. NextDay and PreviousDay differ: here they require only Day, while their
            // arrow-key entries also require NextDayIsInMinMaxRange or PreviousDayIsInMinMaxRange.
            // ExitEditModeAndSaveChanges also differs: it disallows None here, while its Enter
            // entry disallows NoteInEditMode.
            ActionStateMapping[] mappingsToUse =
            {
                new ActionStateMapping( UltraWeekViewAction.NextDay, (long)( UltraWeekViewState.ActivityInEditMode ), 
                    (long)( UltraWeekViewState.Day ) ),

                new ActionStateMapping( UltraWeekViewAction.PreviousDay, (long)( UltraWeekViewState.ActivityInEditMode ), 
                    (long)( UltraWeekViewState.Day ) ),

                new ActionStateMapping( UltraWeekViewAction.DayToTheRight, (long)( UltraWeekViewState.ActivityInEditMode ), 
                    (long)( UltraWeekViewState.Day ) ),

                new ActionStateMapping( UltraWeekViewAction.DayToTheLeft, (long)( UltraWeekViewState.ActivityInEditMode ), 
                    (long)( UltraWeekViewState.Day ) ),

                new ActionStateMapping( UltraWeekViewAction.FirstDayInWeek, (long)( UltraWeekViewState.ActivityInEditMode |
                    UltraWeekViewState.DayFirst ), (long)( UltraWeekViewState.Day ) ),

                new ActionStateMapping( UltraWeekViewAction.LastDayInWeek, (long)( UltraWeekViewState.ActivityInEditMode ), 
                    (long)( UltraWeekViewState.Day ) ),

                new ActionStateMapping( UltraWeekViewAction.ScrollUpByLargeChange, (long)( UltraWeekViewState.ActivityInEditMode ), 
                    (long)( UltraWeekViewState.Day ) ),

                new ActionStateMapping( UltraWeekViewAction.ScrollDownByLargeChange, (long)( UltraWeekViewState.ActivityInEditMode ), 
                    (long)( UltraWeekViewState.Day ) ),

                new ActionStateMapping( UltraWeekViewAction.NextActivityByTab, (long)( UltraWeekViewState.None ), 
                    (long)( UltraWeekViewState.Day ) ),

                new ActionStateMapping( UltraWeekViewAction.PreviousActivityByTab, (long)( UltraWeekViewState.None ), 
                    (long)( UltraWeekViewState.Day ) ),

                new ActionStateMapping( UltraWeekViewAction.ToggleDaySelection, (long)( UltraWeekViewState.ActivityInEditMode ), 
                    (long)( UltraWeekViewState.Day ) ),

                new ActionStateMapping( UltraWeekViewAction.EnterEditMode, (long)( UltraWeekViewState.ActivityInEditMode |
                    UltraWeekViewState.ActivityIsLocked ), (long)( UltraWeekViewState.Day ) ),

                new ActionStateMapping( UltraWeekViewAction.ExitEditModeAndCancelChanges, (long)( UltraWeekViewState.None ), 
                    (long)( UltraWeekViewState.ActivityInEditMode ) ),

                new ActionStateMapping( UltraWeekViewAction.DisplayAppointmentDialog, (long)( UltraWeekViewState.ActivityInEditMode |
                    UltraWeekViewState.PivotItemIsDay ), (long)( UltraWeekViewState.PivotItemIsActivity |
                    UltraWeekViewState.SelectedAppointments | UltraWeekViewState.AutoAppointmentDialogEnabled ) ),

                new ActionStateMapping( UltraWeekViewAction.ExitEditModeAndSaveChanges, (long)( UltraWeekViewState.None ), 
                    (long)( UltraWeekViewState.ActivityInEditMode ) ),

                new ActionStateMapping( UltraWeekViewAction.AddNewAppointment, (long)( UltraWeekViewState.ActivityInEditMode ), 
                    (long)( UltraWeekViewState.Day | UltraWeekViewState.NoSelectedActivities ) ),

                new ActionStateMapping( UltraWeekViewAction.RemoveSelectedActivities, (long)( UltraWeekViewState.ActivityInEditMode |
                    UltraWeekViewState.PivotItemIsDay ), (long)( UltraWeekViewState.PivotItemIsActivity ) ),
            };
            // Each call builds a new collection from this array. Editing the array therefore
            // changes what every later call returns, but it does not touch collections that were
            // created earlier.
            return new ActionStateMappingsCollection(mappingsToUse);
        }

		#endregion // CreateActionStateMappingsCollection

		#endregion Base Class Overrides
		
		#region Nested Type : KeyActionMappingEnumerator

		/// <summary>
		/// Enumerator used for the KeyActionMappingsCollection
		/// </summary>
		public class KeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			#region Constructor

			/// <summary>
			/// Initializes a new instance of the <see cref="UltraWinSchedule.WeekView.KeyActionMappings.KeyActionMappingEnumerator"/> class.
			/// </summary>
			/// <param name="mappings">The key action mappings.</param>
			public KeyActionMappingEnumerator(KeyActionMappings mappings)
				: base( mappings )
			{
			}

			#endregion Constructor

			#region Properties

			/// <summary>
			/// The current item in the list.
			/// </summary>
			public KeyActionMapping Current
			{
				// The base enumerator's untyped Current is read through the IEnumerator interface
				// and then cast. A null item passes through as null. An item of any other type
				// would throw InvalidCastException at this point.
				get { return (KeyActionMapping)((System.Collections.IEnumerator)this).Current; }
			}

			#endregion Properties
		}

		#endregion // KeyActionMappingEnumerator
	}
}
