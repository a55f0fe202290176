namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	#region Using Directives

	using Infragistics.Win.UltraWinSchedule;
    using Infragistics.Shared;
	using System.Windows.Forms;

	#endregion //Using Directives


	/// <summary>
	/// Contains a collection of ActionMapping objects.
	/// </summary>
    /// <seealso cref="KeyActionMapping"/>
    /// <seealso cref="KeyActionMappings.LoadDefaultMappings"/>
    public class KeyActionMappings : KeyActionMappingsBase
	{
		#region Constructors
    	
		/// <summary>
		/// KeyActionMappings constructor
		/// </summary>
		public KeyActionMappings() : base( 75 )
		{}
		#endregion //Constructors


		/// <summary>
		/// Loads the default mapping for the object.
		/// </summary>
		/// <remarks>
		/// <para class="body">This should be called when restoring a layout or resetting the default mappings.</para>
		/// </remarks>
		public override void LoadDefaultMappings()
		{
			// For the same key, the state and modifier flags decide which mapping applies. Enter,
			// for example, can show the appointment dialog, save an edit or add an appointment.
			KeyActionMapping[] mappings = new KeyActionMapping[]	{

				// General

				new KeyActionMapping( Keys.Right, UltraMonthViewSingleAction.NextDay, UltraMonthViewSingleState.ActivityInEditMode, UltraMonthViewSingleState.Day | UltraMonthViewSingleState.NextDayIsInMinMaxRange, SpecialKeys.Alt, 0 ),
				new KeyActionMapping( Keys.Left, UltraMonthViewSingleAction.PreviousDay, UltraMonthViewSingleState.ActivityInEditMode, UltraMonthViewSingleState.Day | UltraMonthViewSingleState.PreviousDayIsInMinMaxRange, SpecialKeys.Alt, 0 ),
				new KeyActionMapping( Keys.Up, UltraMonthViewSingleAction.SameDayOfWeekInPreviousWeek, UltraMonthViewSingleState.ActivityInEditMode, UltraMonthViewSingleState.Day, SpecialKeys.Alt, 0 ),
				new KeyActionMapping( Keys.Down, UltraMonthViewSingleAction.SameDayOfWeekInNextWeek, UltraMonthViewSingleState.ActivityInEditMode, UltraMonthViewSingleState.Day, SpecialKeys.Alt, 0 ),
				new KeyActionMapping( Keys.Home, UltraMonthViewSingleAction.FirstDayInWeek, UltraMonthViewSingleState.ActivityInEditMode | UltraMonthViewSingleState.DayFirstInWeek, UltraMonthViewSingleState.Day, SpecialKeys.Alt, 0 ),
				new KeyActionMapping( Keys.End, UltraMonthViewSingleAction.LastDayInWeek, UltraMonthViewSingleState.ActivityInEditMode, UltraMonthViewSingleState.Day, SpecialKeys.Alt, 0 ),
				new KeyActionMapping( Keys.PageUp, UltraMonthViewSingleAction.ScrollUpByLargeChange, UltraMonthViewSingleState.ActivityInEditMode, UltraMonthViewSingleState.Day, SpecialKeys.Alt, 0 ),
				new KeyActionMapping( Keys.PageDown, UltraMonthViewSingleAction.ScrollDownByLargeChange, UltraMonthViewSingleState.ActivityInEditMode, UltraMonthViewSingleState.Day, SpecialKeys.Alt, 0 ),
				new KeyActionMapping( Keys.Tab, UltraMonthViewSingleAction.NextActivityByTab, 0, UltraMonthViewSingleState.Day, SpecialKeys.Alt | SpecialKeys.Shift, 0 ),
				new KeyActionMapping( Keys.Tab, UltraMonthViewSingleAction.PreviousActivityByTab, 0, UltraMonthViewSingleState.Day, SpecialKeys.Alt, SpecialKeys.Shift ),
				new KeyActionMapping( Keys.Space, UltraMonthViewSingleAction.ToggleDaySelection, UltraMonthViewSingleState.ActivityInEditMode, UltraMonthViewSingleState.Day, SpecialKeys.Alt | SpecialKeys.Shift, SpecialKeys.Ctrl ),

				// Editing
				new KeyActionMapping( Keys.F2, UltraMonthViewSingleAction.EnterEditMode, UltraMonthViewSingleState.ActivityInEditMode | UltraMonthViewSingleState.ActivityIsLocked, UltraMonthViewSingleState.Day, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, 0 ),
				new KeyActionMapping( Keys.Escape, UltraMonthViewSingleAction.ExitEditModeAndCancelChanges, 0, UltraMonthViewSingleState.ActivityInEditMode, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, 0 ),

				new KeyActionMapping( Keys.Enter, UltraMonthViewSingleAction.DisplayAppointmentDialog, UltraMonthViewSingleState.ActivityInEditMode | UltraMonthViewSingleState.PivotItemIsDay, UltraMonthViewSingleState.PivotItemIsActivity | UltraMonthViewSingleState.SelectedAppointments | UltraMonthViewSingleState.AutoAppointmentDialogEnabled, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, 0 ),
				
				new KeyActionMapping( Keys.Enter, UltraMonthViewSingleAction.ExitEditModeAndSaveChanges, UltraMonthViewSingleState.NoteInEditMode, UltraMonthViewSingleState.ActivityInEditMode, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, 0 ),

				new KeyActionMapping( Keys.Enter, UltraMonthViewSingleAction.AddNewAppointment, UltraMonthViewSingleState.ActivityInEditMode, UltraMonthViewSingleState.Day | UltraMonthViewSingleState.NoSelectedActivities, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, 0 ),

				new KeyActionMapping( Keys.Delete, UltraMonthViewSingleAction.RemoveSelectedActivities, UltraMonthViewSingleState.ActivityInEditMode | UltraMonthViewSingleState.PivotItemIsDay, UltraMonthViewSingleState.PivotItemIsActivity, SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, 0 ),
			};

			// Added one by one, so the order here is the collection's order; calling it again
			// without clearing first adds every mapping a second time.
			foreach ( KeyActionMapping mapping in mappings )
				this.Add( mapping );
		}

		/// <summary>
		/// Gets or sets a KeyActionMapping at the specified index in the collection.
		/// </summary>
		/// <value>The mapping being passed.</value>
        /// <remarks><p class="body">If the collection has not been populated, it will force the load of the collection, by calling <see cref="KeyActionMappings.LoadDefaultMappings"/>, before returning the requested mapping.</p></remarks>
		/// <exception cref="System.ArgumentOutOfRangeException">index is out of the range 0 through System.Array.GetLength() -1.</exception>
		public new KeyActionMapping this[ int index ]
		{
			get 
			{
				// Loads the defaults on first use so that an index refers to a filled list.
				this.VerifyMappingsAreLoaded();

				return (KeyActionMapping)this.GetItem( index ); 
			}
			set 
			{
				this.VerifyMappingsAreLoaded();

				this.List[ index ] = value; 
			}
		}

        /// <summary>
        /// Returns an enumerator that may be used to iterate through the collection.
        /// </summary>
        /// <returns>A <see cref="KeyActionMappings.KeyActionMappingEnumerator"/> that may be used to iterate through the collection.</returns>
        /// <remarks><p class="body">If the collection has not been populated, it will force the load of the collection, by calling <see cref="KeyActionMappings.LoadDefaultMappings"/>, before returning the enumerator.</p></remarks>
		public KeyActionMappings.KeyActionMappingEnumerator GetEnumerator()
		{
			this.VerifyMappingsAreLoaded();

			return new KeyActionMappings.KeyActionMappingEnumerator( this );
		}

		#region KeyActionMappingEnumerator

		/// <summary>
		/// Type-specific enumeration class, used by KeyActionMappings.GetEnumerator.
		/// </summary>
		public class KeyActionMappingEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new <see cref="KeyActionMappingEnumerator"/>.
			/// </summary>
			/// <param name="mappings">The <see cref="KeyActionMappings"/> collection to be enumerated.</param>
			public KeyActionMappingEnumerator( KeyActionMappings mappings ) : base( mappings )
			{ }

			/// <summary>
			/// Gets the current element in the collection.
			/// </summary>
			public new KeyActionMapping Current
			{
				get { return (KeyActionMapping)((System.Collections.IEnumerator)this).Current; }
			}
		}
		#endregion //KeyActionMappingEnumerator
	
		/// <summary>
		/// Copies the elements of the KeyActionMappings to an array of KeyActionMapping elements, starting at the specified index of the target array.
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination of the elements copied from KeyActionMappings. The Array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo( KeyActionMapping[] array, int index )
		{
			base.CopyTo(array, index);
		}
	
		/// <summary>
        /// Create the ActionStateMappingsCollection specific to this class.
		/// </summary>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// The disallowed and required states of each action match its key mapping, with one
			// difference: the mapping for ExitEditModeAndSaveChanges also disallows
			// NoteInEditMode, which this entry does not. The Right and Left mappings also require
			// the next or previous day to be within the min/max range.
			KeyActionMappingsBase.ActionStateMapping[] actionStateMappings = new KeyActionMappingsBase.ActionStateMapping[] {
					// General

					new KeyActionMappingsBase.ActionStateMapping( UltraMonthViewSingleAction.NextDay,
						(long)UltraMonthViewSingleState.ActivityInEditMode,
						(long)UltraMonthViewSingleState.Day ),
					new KeyActionMappingsBase.ActionStateMapping( UltraMonthViewSingleAction.PreviousDay,
						(long)UltraMonthViewSingleState.ActivityInEditMode,
						(long)UltraMonthViewSingleState.Day ),
					new KeyActionMappingsBase.ActionStateMapping( UltraMonthViewSingleAction.SameDayOfWeekInPreviousWeek,
						(long)UltraMonthViewSingleState.ActivityInEditMode,
						(long)UltraMonthViewSingleState.Day ),
					new KeyActionMappingsBase.ActionStateMapping( UltraMonthViewSingleAction.SameDayOfWeekInNextWeek,
						(long)UltraMonthViewSingleState.ActivityInEditMode,
						(long)UltraMonthViewSingleState.Day ),

					new KeyActionMappingsBase.ActionStateMapping( UltraMonthViewSingleAction.FirstDayInWeek,
						(long)UltraMonthViewSingleState.DayFirstInWeek | (long)UltraMonthViewSingleState.ActivityInEditMode,
						(long)UltraMonthViewSingleState.Day ),
					new KeyActionMappingsBase.ActionStateMapping( UltraMonthViewSingleAction.LastDayInWeek,
						(long)UltraMonthViewSingleState.ActivityInEditMode,
						(long)UltraMonthViewSingleState.Day ),
					new KeyActionMappingsBase.ActionStateMapping( UltraMonthViewSingleAction.ScrollUpByLargeChange,
						(long)UltraMonthViewSingleState.ActivityInEditMode,
						(long)UltraMonthViewSingleState.Day ),
					new KeyActionMappingsBase.ActionStateMapping( UltraMonthViewSingleAction.ScrollDownByLargeChange,
						(long)UltraMonthViewSingleState.ActivityInEditMode,
						(long)UltraMonthViewSingleState.Day ),
					new KeyActionMappingsBase.ActionStateMapping( UltraMonthViewSingleAction.NextActivityByTab,
						0,
						(long)UltraMonthViewSingleState.Day ),
					new KeyActionMappingsBase.ActionStateMapping( UltraMonthViewSingleAction.PreviousActivityByTab,
						0,
						(long)UltraMonthViewSingleState.Day ),
					new KeyActionMappingsBase.ActionStateMapping( UltraMonthViewSingleAction.ToggleDaySelection,
						(long)UltraMonthViewSingleState.ActivityInEditMode,
						(long)UltraMonthViewSingleState.Day ),

					// Editing

					
					new KeyActionMappingsBase.ActionStateMapping( UltraMonthViewSingleAction.EnterEditMode,
						(long)UltraMonthViewSingleState.ActivityInEditMode | (long)UltraMonthViewSingleState.ActivityIsLocked,
						(long)UltraMonthViewSingleState.Day ),
					new KeyActionMappingsBase.ActionStateMapping( UltraMonthViewSingleAction.ExitEditModeAndCancelChanges,
						0,
						(long)UltraMonthViewSingleState.ActivityInEditMode ),

					new KeyActionMappingsBase.ActionStateMapping( UltraMonthViewSingleAction.DisplayAppointmentDialog,
						(long)UltraMonthViewSingleState.PivotItemIsDay | (long)UltraMonthViewSingleState.ActivityInEditMode,
					(long) UltraMonthViewSingleState.PivotItemIsActivity | (long)UltraMonthViewSingleState.SelectedAppointments | (long)UltraMonthViewSingleState.AutoAppointmentDialogEnabled ),


					new KeyActionMappingsBase.ActionStateMapping( UltraMonthViewSingleAction.ExitEditModeAndSaveChanges,
						0,
						(long)UltraMonthViewSingleState.ActivityInEditMode ),
					
					new KeyActionMappingsBase.ActionStateMapping( UltraMonthViewSingleAction.AddNewAppointment,
						(long)UltraMonthViewSingleState.ActivityInEditMode,
						(long)UltraMonthViewSingleState.Day | (long)UltraMonthViewSingleState.NoSelectedActivities ),

					new KeyActionMappingsBase.ActionStateMapping( UltraMonthViewSingleAction.RemoveSelectedActivities,
						(long)UltraMonthViewSingleState.ActivityInEditMode | (long)UltraMonthViewSingleState.PivotItemIsDay,
						(long)UltraMonthViewSingleState.PivotItemIsActivity )
				};

			return new KeyActionMappingsBase.ActionStateMappingsCollection( actionStateMappings );
		}
	}
}
