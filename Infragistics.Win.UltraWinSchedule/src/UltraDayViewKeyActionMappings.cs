/*
 * Defines the UltraDayView keyboard table. Each entry ties one key to one UltraDayViewAction and
 * is gated by day-view states that must be off or on, and by Shift, Ctrl and Alt modifiers that
 * must be released or held. LoadDefaultMappings builds the built-in entries and adds them one at a
 * time. The typed indexer and GetEnumerator call VerifyMappingsAreLoaded before touching the list,
 * and CopyTo and the nested enumerator give typed access to the same items.
 * CreateActionStateMappingsCollection supplies a separate table, keyed by action alone, that gives
 * each action's state conditions without any key.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraDayViewKeyActionMappings Collection
	/// <summary>
	/// A collection of <b>UltraDayViewKeyActionMapping</b> objects.
	/// </summary>
	public class UltraDayViewKeyActionMappings : KeyActionMappingsBase
	{		
		#region Constructor
		/// <summary>
		/// Initializes a new <b>UltraDayViewKeyActionMappings</b> instance.
		/// </summary>
		public UltraDayViewKeyActionMappings()
			: base(75)
		{
		}
		#endregion Constructor

		#region Methods

		#region LoadDefaultMappings
		/// <summary>
		/// Loads the default mappings associated with the UltraDayView object.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// Several keys appear more than once for one action, split by state and modifier
			// conditions. Tracing Right arrow: with Grouping off, SameTimeSlotNextDay applies with
			// any modifiers when a time slot is selected, the next day is in range and nothing is
			// in edit. With Grouping on and the owner unlocked, Ctrl+Right without Shift or
			// Shift+Right without Ctrl gives SameTimeSlotNextDay or NextVisibleDay, while Right
			// without Shift or Ctrl gives SameTimeSlotNextColumn or NextColumn. With Grouping on
			// and the owner locked, Right with any modifiers gives those column actions. Left
			// arrow mirrors this with the previous-day entries.
			UltraDayViewKeyActionMapping[] mappings = new UltraDayViewKeyActionMapping[]
			{
				// NextDay with "AppointmentInEditState", "TimeSlotSelectedState", "VisibleDaySelectedState", 
				// "NextDayIsInMinMaxRangeState", "DayGroupingState", and "ActiveOwnerLockedState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Right, 
					UltraDayViewAction.SameTimeSlotNextDay,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected | UltraDayViewState.ActiveOwnerLocked,
					UltraDayViewState.TimeSlotSelected | UltraDayViewState.NextDayIsInMinMaxRange | UltraDayViewState.Grouping,
					SpecialKeys.Shift,
					SpecialKeys.Ctrl ),

				// NextDay with "AppointmentInEditState", "TimeSlotSelectedState", "VisibleDaySelectedState", 
				// "NextDayIsInMinMaxRangeState", "DayGroupingState", and "ActiveOwnerLockedState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Right, 
					UltraDayViewAction.SameTimeSlotNextDay,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected | UltraDayViewState.ActiveOwnerLocked,
					UltraDayViewState.TimeSlotSelected | UltraDayViewState.NextDayIsInMinMaxRange | UltraDayViewState.Grouping,
					SpecialKeys.Ctrl,
					SpecialKeys.Shift ),

				// NextDay with "AppointmentInEditState", "TimeSlotSelectedState", "VisibleDaySelectedState", 
				// "DayGroupingState"
				//
				new UltraDayViewKeyActionMapping(
					Keys.Right, 
					UltraDayViewAction.SameTimeSlotNextDay,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked,
					UltraDayViewState.TimeSlotSelected | UltraDayViewState.NextDayIsInMinMaxRange,
					0,
					0 ),

				// PreviousDay with "AppointmentInEditState", "TimeSlotSelectedState", "VisibleDaySelectedState", 
				// "PreviousDayIsInMinMaxRangeState", "DayGroupingState", and "ActiveOwnerLockedState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Left, 
					UltraDayViewAction.SameTimeSlotPreviousDay,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected | UltraDayViewState.ActiveOwnerLocked,
					UltraDayViewState.TimeSlotSelected | UltraDayViewState.PreviousDayIsInMinMaxRange | UltraDayViewState.Grouping,
					SpecialKeys.Shift,
					SpecialKeys.Ctrl ),

				// PreviousDay with "AppointmentInEditState", "TimeSlotSelectedState", "VisibleDaySelectedState", 
				// "PreviousDayIsInMinMaxRangeState", "DayGroupingState", and "ActiveOwnerLockedState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Left, 
					UltraDayViewAction.SameTimeSlotPreviousDay,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected | UltraDayViewState.ActiveOwnerLocked,
					UltraDayViewState.TimeSlotSelected |UltraDayViewState.PreviousDayIsInMinMaxRange | UltraDayViewState.Grouping,
					SpecialKeys.Ctrl,
					SpecialKeys.Shift ),

				// PreviousDay with "AppointmentInEditState", "TimeSlotSelectedState", "VisibleDaySelectedState", 
				// "DayGroupingState"
				//
				new UltraDayViewKeyActionMapping(
					Keys.Left, 
					UltraDayViewAction.SameTimeSlotPreviousDay,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked,
					UltraDayViewState.TimeSlotSelected | UltraDayViewState.PreviousDayIsInMinMaxRange,
					0,
					0 ),

				// PreviousTimeSlot with "AppointmentInEditState" and "TimeSlotSelectedState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Up, 
					UltraDayViewAction.PreviousTimeSlot,
					UltraDayViewState.AppointmentInEdit,
					UltraDayViewState.TimeSlotSelected,
					0,
					0 ),

				// NextTimeSlot with "AppointmentInEditState" and "TimeSlotSelectedState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Down, 
					UltraDayViewAction.NextTimeSlot,
					UltraDayViewState.AppointmentInEdit,
					UltraDayViewState.TimeSlotSelected,
					0,
					0 ),

				// FirstWorkingHourTimeSlot with "AppointmentInEditState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Home, 
					UltraDayViewAction.FirstWorkingHourTimeSlot,
					UltraDayViewState.AppointmentInEdit,
					0,
					0,
					0 ),

				// LastWorkingHourTimeSlot with "AppointmentInEditState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.End, 
					UltraDayViewAction.LastWorkingHourTimeSlot,
					UltraDayViewState.AppointmentInEdit,
					0,
					0,
					0 ),

				// PageUp with "DefaultState"
				//
				new UltraDayViewKeyActionMapping(
					Keys.PageUp, 
					UltraDayViewAction.PageUp,
					0,
					0,
					0,
					0 ),

				// PageDown with "DefaultState"
				//
				new UltraDayViewKeyActionMapping(
					Keys.PageDown, 
					UltraDayViewAction.PageDown,
					0,
					0,
					0,
					0 ),

				// NextVisibleDay with "AppointmentInEditState", "VisibleDaySelectedState" and "DayGroupingState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Right, 
					UltraDayViewAction.NextVisibleDay,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.ActiveOwnerLocked,
					UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping,
					SpecialKeys.Shift,
					SpecialKeys.Ctrl ),

				// NextVisibleDay with "AppointmentInEditState", "VisibleDaySelectedState" and "DayGroupingState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Right, 
					UltraDayViewAction.NextVisibleDay,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.ActiveOwnerLocked,
					UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping,
					SpecialKeys.Ctrl,
					SpecialKeys.Shift ),

				// NextVisibleDay with "AppointmentInEditState", "VisibleDaySelectedState" and "DayGroupingState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Right, 
					UltraDayViewAction.NextVisibleDay,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked,
					UltraDayViewState.VisibleDaySelected,
					0,
					0 ),

				// PreviousVisibleDay with "AppointmentInEditState", "VisibleDaySelectedState" and "DayGroupingState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Left, 
					UltraDayViewAction.PreviousVisibleDay,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.ActiveOwnerLocked,
					UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping,
					SpecialKeys.Shift,
					SpecialKeys.Ctrl ),

				// PreviousVisibleDay with "AppointmentInEditState", "VisibleDaySelectedState" and "DayGroupingState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Left, 
					UltraDayViewAction.PreviousVisibleDay,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.ActiveOwnerLocked,
					UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping,
					SpecialKeys.Ctrl,
					SpecialKeys.Shift ),

				// PreviousVisibleDay with "AppointmentInEditState", "VisibleDaySelectedState" and "DayGroupingState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Left, 
					UltraDayViewAction.PreviousVisibleDay,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked,
					UltraDayViewState.VisibleDaySelected,
					0,
					0 ),

				// DeleteSelectedAppointments with "AppointmentInEditState" and "AppointmentsSelectedState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Delete, 
					UltraDayViewAction.DeleteSelectedAppointments,
					UltraDayViewState.AppointmentInEdit,
					UltraDayViewState.AppointmentsSelected,
					0,
					0 ),

				// FinishCurrentEditSaveChanges
				//
				new UltraDayViewKeyActionMapping(
					Keys.Enter, 
					UltraDayViewAction.EndCurrentEditSaveChanges,
					0,
					UltraDayViewState.AppointmentInEdit,
					SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, 
					0 ),

				// FinishCurrentEditDiscardChanges
				//
				new UltraDayViewKeyActionMapping(
					Keys.Escape, 
					UltraDayViewAction.EndCurrentEditDiscardChanges,
					0,
					UltraDayViewState.AppointmentInEdit,
					SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, 
					0 ),

				// EnterEditMode
				//
				new UltraDayViewKeyActionMapping(
					Keys.F2, 
					UltraDayViewAction.EnterEditMode,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.DraggingAppointments | UltraDayViewState.ResizingAppointment,
					UltraDayViewState.AppointmentsSelected,
					SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, 
					0 ),

				// NextColumn with "AppointmentInEditState", "VisibleDaySelectedState" and "DayGroupingState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Right, 
					UltraDayViewAction.NextColumn,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.ActiveOwnerLocked,
					UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping,
					SpecialKeys.Shift | SpecialKeys.Ctrl,
					0 ),

				// NextColumn with "AppointmentInEditState", "VisibleDaySelectedState" and "DayGroupingState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Right, 
					UltraDayViewAction.NextColumn,
					UltraDayViewState.AppointmentInEdit,
					UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked,
					0,
					0 ),

				// PreviousColumn with "AppointmentInEditState", "VisibleDaySelectedState" and "DayGroupingState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Left, 
					UltraDayViewAction.PreviousColumn,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.ActiveOwnerLocked,
					UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping,
					SpecialKeys.Shift | SpecialKeys.Ctrl,
					0 ),

				// PreviousColumn with "AppointmentInEditState", "VisibleDaySelectedState" and "DayGroupingState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Left, 
					UltraDayViewAction.PreviousColumn,
					UltraDayViewState.AppointmentInEdit,
					UltraDayViewState.VisibleDaySelected | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked,
					0,
					0 ),

				// NextColumn with "AppointmentInEditState", "TimeSlotSelectedState", "VisibleDaySelectedState", 
				// "NextDayIsInMinMaxRangeState", "DayGroupingState", and "ActiveOwnerLockedState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Right, 
					UltraDayViewAction.SameTimeSlotNextColumn,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected | UltraDayViewState.ActiveOwnerLocked,
					UltraDayViewState.TimeSlotSelected | UltraDayViewState.NextDayIsInMinMaxRange | UltraDayViewState.Grouping,
					SpecialKeys.Shift | SpecialKeys.Ctrl,
					0 ),

				// NextColumn with "AppointmentInEditState", "VisibleDaySelectedState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Right, 
					UltraDayViewAction.SameTimeSlotNextColumn,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected,
					UltraDayViewState.TimeSlotSelected | UltraDayViewState.NextDayIsInMinMaxRange | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked,
					0,
					0 ),

				// PreviousColumn with "AppointmentInEditState", "TimeSlotSelectedState", "VisibleDaySelectedState", 
				// "PreviousDayIsInMinMaxRangeState", "DayGroupingState", and "ActiveOwnerLockedState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Left, 
					UltraDayViewAction.SameTimeSlotPreviousColumn,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected | UltraDayViewState.ActiveOwnerLocked,
					UltraDayViewState.TimeSlotSelected | UltraDayViewState.PreviousDayIsInMinMaxRange | UltraDayViewState.Grouping,
					SpecialKeys.Shift | SpecialKeys.Ctrl,
					0 ),

				// PreviousColumn with "AppointmentInEditState", "TimeSlotSelectedState", "VisibleDaySelectedState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Left, 
					UltraDayViewAction.SameTimeSlotPreviousColumn,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected,
					UltraDayViewState.TimeSlotSelected | UltraDayViewState.PreviousDayIsInMinMaxRange | UltraDayViewState.Grouping | UltraDayViewState.ActiveOwnerLocked,
					0,
					0 ),

				// CreateAppointmentAndEnterEditModeAction with "CreateAppointmentState", "AppointmentInEditState" "TimeSlotSelectedState" and "AppointmentAutoCreateState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Enter, 
					UltraDayViewAction.CreateAppointmentAndEnterEditMode,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.DraggingAppointments | UltraDayViewState.ResizingAppointment,
					UltraDayViewState.TimeSlotSelected | UltraDayViewState.AutoAppointmentCreate,
					SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, 
					0 ),

				// CreateAppointmentAndEnterEditModeAction with "CreateAppointmentState", "AppointmentInEditState" "VisibleDaySelectedState" and "AppointmentAutoCreateState".
				//
				new UltraDayViewKeyActionMapping(
					Keys.Enter, 
					UltraDayViewAction.CreateAppointmentAndEnterEditMode,
					UltraDayViewState.AppointmentInEdit | UltraDayViewState.DraggingAppointments | UltraDayViewState.ResizingAppointment,
					UltraDayViewState.VisibleDaySelected | UltraDayViewState.AutoAppointmentCreate,
					SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt, 
					0 )
			};

			// Entries are added one at a time in array order. Keys shared by different actions are
			// kept apart by state conditions. For Enter, EndCurrentEditSaveChanges requires
			// AppointmentInEdit while both CreateAppointmentAndEnterEditMode entries disallow it,
			// and the two create entries differ only in requiring TimeSlotSelected or
			// VisibleDaySelected, each together with AutoAppointmentCreate. F2, Enter and Escape
			// disallow Shift, Ctrl and Alt. Home, End, Up and Down set no modifier conditions.
			// PageUp and PageDown set no state or modifier conditions at all.
			foreach (UltraDayViewKeyActionMapping mapping in mappings)
				this.Add(mapping);
		}
		#endregion //LoadDefaultMappings

		#region UltraDayViewKeyActionMapping this[int]
		/// <summary>
		/// Returns a <b>UltraDayViewKeyActionMapping</b> instance.
		/// </summary>
		public new UltraDayViewKeyActionMapping this[int index] 
		{
			// Reads go through VerifyMappingsAreLoaded first, so indexing takes the same loading
			// path as enumeration. The item from GetItem is cast to UltraDayViewKeyActionMapping,
			// so an item of any other type fails with InvalidCastException. The new modifier hides
			// the base indexer only where the static type is UltraDayViewKeyActionMappings.
			get 
			{
				this.VerifyMappingsAreLoaded();
				return (UltraDayViewKeyActionMapping)this.GetItem(index); 
			}

			// The setter runs the same load check and then writes through List at index instead of
			// calling Add, so the slot is replaced in place rather than appended; the parameter
			// type limits assigned values to UltraDayViewKeyActionMapping.
			set 
			{ 
				this.VerifyMappingsAreLoaded();
				this.List[index] = value; 
			}
		}
		#endregion UltraDayViewKeyActionMapping


		#region UltraDayViewKeyActionMappingEnumerator
		/// <summary>
		/// The object for an enumerator for a <b>UltraDayViewKeyActionMappings</b> collection.
		/// </summary>
		public class UltraDayViewKeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new <b>UltraDayViewKeyActionMappingEnumerator</b> instance.
			/// </summary>
			/// <param name="mappings">Specifies the <b>UltraDayViewKeyActionMappings</b> to enumerate.</param>
			public UltraDayViewKeyActionMappingEnumerator( UltraDayViewKeyActionMappings mappings ) : base( mappings )
			{
			}

			/// <summary>
			/// Returns the current item in the collection.
			/// </summary>
			public new UltraDayViewKeyActionMapping Current
			{
				// Current is redeclared with new to return the typed mapping. It reads the base
				// enumerator's Current through the IEnumerator interface and casts it, so foreach
				// over UltraDayViewKeyActionMappings yields typed items without a cast at the call
				// site.
				get { return(UltraDayViewKeyActionMapping)((IEnumerator)this).Current; }
			}
		}
		#endregion //UltraDayViewKeyActionMappingEnumerator

		#region GetEnumerator
		/// <summary>
		/// Returns an enumerator for the collection.
		/// </summary>
		/// <returns>An enumerator of type <b>UltraDayViewKeyActionMappingEnumerator</b> for the collection.</returns>
		public UltraDayViewKeyActionMappingEnumerator GetEnumerator()
		{
			// Because this public GetEnumerator returns the nested typed enumerator, a C# foreach
			// over an UltraDayViewKeyActionMappings variable binds to it and runs
			// VerifyMappingsAreLoaded before the first item is read. Code that holds only a
			// base-class or IEnumerable reference does not reach this method.
			this.VerifyMappingsAreLoaded();
			return new UltraDayViewKeyActionMappingEnumerator(this);
		}
		#endregion //GetEnumerator


		#region CopyTo
		/// <summary>
		/// Copies the <b>UltraDayViewKeyActionMappings</b> elements to a one-dimensional Array instance beginning at the target index.
		/// </summary>
		/// <param name="array">Specifies the one-dimensional Array instance that is the destination of the element copied from the <b>UltraDayViewKeyActionMappings</b>.</param>
		/// <param name="index">Specifies the zero-based index in the array instance at which copying begins.</param>
		public void CopyTo( UltraDayViewKeyActionMapping[] array, int index )
		{
			// Gives a typed signature over the base copy, so the destination element type is fixed
			// at compile time; index and capacity handling are left to the base CopyTo.
			base.CopyTo( array, index );
		}
		#endregion //CopyTo

		#region CreateActionStateMappingsCollection
		/// <summary>
		/// Creates an ActionStateMappingsCollection which contains mappings of actions to disallowed
		/// states. This helps in determining whether a certain key action translates to an action
		/// that's allowed for the current states the control is in.
		/// </summary>
		/// <returns>The ActionStateMappingsCollection instance.</returns>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection( )
		{
			// The two state arguments hold the same positions as the key entries' disallowed and
			// required states; PreviousTimeSlot, for example, pairs AppointmentInEdit with
			// TimeSlotSelected in both tables. The conditions here are looser than in the key
			// table. SameTimeSlotNextDay carries AppointmentInEdit and VisibleDaySelected, then
			// TimeSlotSelected, without the Grouping, ActiveOwnerLocked or range conditions of its
			// key entries. CreateAppointmentAndEnterEditMode gets two entries, with
			// TimeSlotSelected in the second position in one and VisibleDaySelected in the other.
			// AutoAppointmentCreate appears only in the key table.
			KeyActionMappingsBase.ActionStateMapping[] mappings = 
			{
				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.SameTimeSlotNextDay, 
					(long)(UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected),
					(long)UltraDayViewState.TimeSlotSelected ),
				
				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.SameTimeSlotPreviousDay, 
					(long)(UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected),
					(long)UltraDayViewState.TimeSlotSelected ),
				
				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.PreviousTimeSlot, 
					(long)UltraDayViewState.AppointmentInEdit,
					(long)UltraDayViewState.TimeSlotSelected ),
				
				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.NextTimeSlot, 
					(long)UltraDayViewState.AppointmentInEdit,
					(long)UltraDayViewState.TimeSlotSelected ),
				
				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.FirstWorkingHourTimeSlot, 
					(long)UltraDayViewState.AppointmentInEdit,
					0 ),
				
				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.LastWorkingHourTimeSlot, 
					(long)UltraDayViewState.AppointmentInEdit,
					0 ),
				
				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.PageUp, 
					0,
					0 ),
				
				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.PageDown, 
					0,
					0 ),
				
				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.NextVisibleDay, 
					(long)UltraDayViewState.AppointmentInEdit,
					(long)UltraDayViewState.VisibleDaySelected ),
				
				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.PreviousVisibleDay, 
					(long)UltraDayViewState.AppointmentInEdit,
					(long)UltraDayViewState.VisibleDaySelected ),

				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.DeleteSelectedAppointments, 
					(long)UltraDayViewState.AppointmentInEdit,
					(long)UltraDayViewState.AppointmentsSelected ),
				
				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.EndCurrentEditSaveChanges, 
					0,
					(long)(UltraDayViewState.AppointmentInEdit) ),
				
				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.EndCurrentEditDiscardChanges, 
					0,
					(long)(UltraDayViewState.AppointmentInEdit) ),
				
				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.EnterEditMode, 
					(long)(UltraDayViewState.AppointmentInEdit |
						UltraDayViewState.DraggingAppointments | UltraDayViewState.ResizingAppointment),
					(long)(UltraDayViewState.AppointmentsSelected) ),

				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.SameTimeSlotNextColumn, 
					(long)(UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected),
					(long)UltraDayViewState.TimeSlotSelected ),
				
				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.SameTimeSlotPreviousColumn, 
					(long)(UltraDayViewState.AppointmentInEdit | UltraDayViewState.VisibleDaySelected),
					(long)UltraDayViewState.TimeSlotSelected ),
				
				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.NextColumn, 
					(long)UltraDayViewState.AppointmentInEdit,
					(long)UltraDayViewState.VisibleDaySelected ),
				
				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.PreviousColumn, 
					(long)UltraDayViewState.AppointmentInEdit,
					(long)UltraDayViewState.VisibleDaySelected ),

				// Two entries for this one action. One with the TimeSlotSelected state disallowe and
				// the other with the VisibleDaySelected disllowed.
				//
				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.CreateAppointmentAndEnterEditMode, 
					(long)(UltraDayViewState.AppointmentInEdit |
						UltraDayViewState.DraggingAppointments | UltraDayViewState.ResizingAppointment),
					(long)(UltraDayViewState.TimeSlotSelected) ),

				new KeyActionMappingsBase.ActionStateMapping( UltraDayViewAction.CreateAppointmentAndEnterEditMode, 
					(long)(UltraDayViewState.AppointmentInEdit |
						UltraDayViewState.DraggingAppointments | UltraDayViewState.ResizingAppointment),
					(long)(UltraDayViewState.VisibleDaySelected) ),
			};

			// Each call builds a new array and wraps it in a new collection, so nothing is shared
			// between calls.
			return new KeyActionMappingsBase.ActionStateMappingsCollection( mappings );
		} 
		#endregion //CreateActionStateMappingsCollection
		#endregion Methods

	}
	#endregion //UltraDayViewKeyActionMappings Collection
}
