/*
 * Defines the calendar combo's default key table and the rules for which actions may run in a
 * given combo state. LoadDefaultMappings builds an array of KeyActionMapping entries and adds them
 * in order. Each entry pairs a key and an action with a disallowed and a required
 * CalendarComboState mask, then a disallowed and a required SpecialKeys mask.
 * CreateActionStateMappingsCollection gives the base class a parallel table that repeats each
 * entry's action and its two state masks. IsActionAllowed answers apart from both tables, with a
 * switch that tests the state through IsAllowed, the helper that combines a required mask with a
 * disallowed one. The indexer, the enumerator and IsActionAllowed each call
 * VerifyMappingsAreLoaded before anything else.
 */
using System;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	/// <summary>
	/// Collection of KeyActionMapping objects.
	/// </summary>
	public class KeyActionMappings: KeyActionMappingsBase
	{
		/// <summary>
		/// Initializes a new instance of the KeyActionMappings class.
		/// </summary>
		public KeyActionMappings() : base(System.Enum.GetValues(typeof(CalendarComboAction)).Length)
		{
		}

		/// <summary>
		/// Load the default mappings for the collection.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// Entries with the same key are distinguished only by their state and modifier masks,
			// so each pair must stay mutually exclusive. For Left, the unshifted entry disallows
			// Shift while the Shift entry requires it; removing Shift from either mask would let
			// one keystroke match both.
			KeyActionMapping[] coll = new KeyActionMapping[]
				{
					#region Left
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.Left,
							CalendarComboAction.PreviousDayKeepSelection,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift,
							SpecialKeys.None),

						new KeyActionMapping ( 
							System.Windows.Forms.Keys.Left,
							CalendarComboAction.PreviousDay,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Alt | SpecialKeys.Ctrl,
							SpecialKeys.Shift),
					#endregion // Left

					#region Right
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.Right,
							CalendarComboAction.NextDayKeepSelection,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift,
							SpecialKeys.None),

						new KeyActionMapping ( 
							System.Windows.Forms.Keys.Right,
							CalendarComboAction.NextDay,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Alt | SpecialKeys.Ctrl,
							SpecialKeys.Shift),
					#endregion // Right

					#region Up
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.Up,
							CalendarComboAction.SameDayInPreviousWeekKeepSelection,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift,
							SpecialKeys.None),

						new KeyActionMapping ( 
							System.Windows.Forms.Keys.Up,
							CalendarComboAction.SameDayInPreviousWeek,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Alt | SpecialKeys.Ctrl,
							SpecialKeys.Shift),
					#endregion // Up

					#region Down
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.Down,
							CalendarComboAction.SameDayInNextWeekKeepSelection,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift,
							SpecialKeys.None),

						new KeyActionMapping ( 
							System.Windows.Forms.Keys.Down,
							CalendarComboAction.SameDayInNextWeek,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Alt | SpecialKeys.Ctrl,
							SpecialKeys.Shift),
					#endregion // Down

					#region Home
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.Home,
							CalendarComboAction.FirstVisibleDayOfWeekKeepSelection,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Ctrl | SpecialKeys.Alt | SpecialKeys.Shift,
							SpecialKeys.None),

						new KeyActionMapping ( 
							System.Windows.Forms.Keys.Home,
							CalendarComboAction.FirstVisibleDayOfWeek,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Ctrl | SpecialKeys.Alt,
							SpecialKeys.Shift),
					#endregion // Home

					#region End
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.End,
							CalendarComboAction.LastVisibleDayOfWeekKeepSelection,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Ctrl | SpecialKeys.Alt | SpecialKeys.Shift,
							SpecialKeys.None),

						new KeyActionMapping ( 
							System.Windows.Forms.Keys.End,
							CalendarComboAction.LastVisibleDayOfWeek,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Ctrl | SpecialKeys.Alt,
							SpecialKeys.Shift),
					#endregion // End

					#region Ctrl+Home
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.Home, 
							CalendarComboAction.FirstDayOfMonthKeepSelection,
							CalendarComboState.MonthPopupDisplayed | CalendarComboState.ActiveDayIsFirstVisibleDayInMonth,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Shift | SpecialKeys.Alt,
							SpecialKeys.Ctrl),
					#endregion // Ctrl+Home

					#region Ctrl+End
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.End, 
							CalendarComboAction.LastDayOfMonthKeepSelection,
							CalendarComboState.MonthPopupDisplayed | CalendarComboState.ActiveDayIsLastVisibleDayInMonth,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Shift | SpecialKeys.Alt,
							SpecialKeys.Ctrl),
					#endregion // Ctrl+End

					#region PageUp
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.PageUp, 
							CalendarComboAction.SameDayInPreviousMonthKeepSelection,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Ctrl | SpecialKeys.Alt | SpecialKeys.Shift,
							SpecialKeys.None),

						new KeyActionMapping ( 
							System.Windows.Forms.Keys.PageUp, 
							CalendarComboAction.SameDayInPreviousMonth,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Ctrl | SpecialKeys.Alt,
							SpecialKeys.Shift),
					#endregion // PageUp

					#region PageDown
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.PageDown, 
							CalendarComboAction.SameDayInNextMonthKeepSelection,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Ctrl | SpecialKeys.Alt | SpecialKeys.Shift,
							SpecialKeys.None),

						new KeyActionMapping ( 
							System.Windows.Forms.Keys.PageDown, 
							CalendarComboAction.SameDayInNextMonth,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Ctrl | SpecialKeys.Alt,
							SpecialKeys.Shift),
					#endregion // PageDown

					#region Alt-PageUp
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.PageUp, 
							CalendarComboAction.FirstVisibleDayKeepSelection,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Shift | SpecialKeys.Ctrl,
							SpecialKeys.Alt),
					#endregion // Alt-PageUp

					#region Shift-Alt-PageUp
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.PageUp, 
							CalendarComboAction.FirstVisibleDay,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Ctrl,
							SpecialKeys.Shift | SpecialKeys.Alt),
					#endregion // Shift-Alt-PageUp

					#region Alt-PageDown
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.PageDown, 
							CalendarComboAction.LastVisibleDayKeepSelection,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Shift | SpecialKeys.Ctrl,
							SpecialKeys.Alt),
					#endregion // Alt-PageDown

					#region Shift-Alt-PageDown
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.PageDown, 
							CalendarComboAction.LastVisibleDay,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
							SpecialKeys.Ctrl,
							SpecialKeys.Shift | SpecialKeys.Alt),
					#endregion // Shift-Alt-PageDown

					#region Tab
					new KeyActionMapping(
						System.Windows.Forms.Keys.Tab,
						CalendarComboAction.CloseUp,
						CalendarComboState.MonthPopupDisplayed,
						CalendarComboState.DroppedDown,
						SpecialKeys.Ctrl | SpecialKeys.Alt,
						SpecialKeys.None),
					#endregion //Tab

					#region Shift-Tab
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.Tab, 
							CalendarComboAction.PreviousControl,
							CalendarComboState.MonthPopupDisplayed | CalendarComboState.DroppedDown,
							CalendarComboState.None,
							SpecialKeys.Ctrl | SpecialKeys.Alt,
							SpecialKeys.Shift),
					#endregion // Shift-Tab

					#region Tab
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.Tab, 
							CalendarComboAction.NextControl,
							CalendarComboState.MonthPopupDisplayed | CalendarComboState.DroppedDown,
							CalendarComboState.None,
							SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt,
							SpecialKeys.None),
						#endregion //Tab
						
						#region Ctrl-Space
						new KeyActionMapping ( 
						System.Windows.Forms.Keys.Space, 
						CalendarComboAction.ToggleDaySelection,
						CalendarComboState.MonthPopupDisplayed ,
						CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
						SpecialKeys.Alt,
						SpecialKeys.Ctrl),
						#endregion //Ctrl-Space
						
					#region Esc
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.Escape, 
							CalendarComboAction.CloseMonthPopup,
							CalendarComboState.None,
							CalendarComboState.MonthPopupDisplayed,
							SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt,
							SpecialKeys.None),

						new KeyActionMapping ( 
							System.Windows.Forms.Keys.Escape,
							CalendarComboAction.CancelCloseUp,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.DroppedDown,
							SpecialKeys.Ctrl | SpecialKeys.Shift | SpecialKeys.Alt,
							SpecialKeys.None),
					#endregion // Esc
						
					#region Up
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.Up,
							CalendarComboAction.SpinUp,
							CalendarComboState.DroppedDown,
							CalendarComboState.None,
							SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift,
							SpecialKeys.None),
					#endregion // Up

					#region Down
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.Down,
							CalendarComboAction.SpinDown,
							CalendarComboState.DroppedDown,
							CalendarComboState.None,
							SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift,
							SpecialKeys.None),
					#endregion // Down

					#region Alt + Down
						new KeyActionMapping (
							System.Windows.Forms.Keys.Down,
							CalendarComboAction.ToggleDropDown,
							CalendarComboState.None,
							CalendarComboState.None,
							SpecialKeys.Shift | SpecialKeys.Ctrl,
							SpecialKeys.Alt),
					#endregion // Alt + Down

					#region Alt + Up
						new KeyActionMapping (
							System.Windows.Forms.Keys.Up,
							CalendarComboAction.ToggleDropDown,
							CalendarComboState.None,
							CalendarComboState.None,
							SpecialKeys.Shift | SpecialKeys.Ctrl,
							SpecialKeys.Alt),
					#endregion // Alt + Up

					#region Enter In Month Grid
						new KeyActionMapping ( 
							System.Windows.Forms.Keys.Enter,
							CalendarComboAction.ToggleDaySelection,
							CalendarComboState.MonthPopupDisplayed | CalendarComboState.AutoCloseUp,
							CalendarComboState.DroppedDown,
							SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift,
							SpecialKeys.None),

						new KeyActionMapping ( 
							System.Windows.Forms.Keys.Enter,
							CalendarComboAction.ToggleDaySelection,
							CalendarComboState.MonthPopupDisplayed,
							CalendarComboState.DroppedDown | CalendarComboState.AutoCloseUp,
							SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift,
							SpecialKeys.None),
					#endregion // Enter In Month Grid

					#region Enter
						new KeyActionMapping (
							System.Windows.Forms.Keys.Enter,
							CalendarComboAction.UpdateValue,
							CalendarComboState.DroppedDown,CalendarComboState.None,
							SpecialKeys.Alt | SpecialKeys.Ctrl | SpecialKeys.Shift,
							SpecialKeys.None),
					#endregion // Enter

					#region F4
						new KeyActionMapping (
							System.Windows.Forms.Keys.F4,
							CalendarComboAction.ToggleDropDown,
							CalendarComboState.None,
							CalendarComboState.None,
							SpecialKeys.Shift | SpecialKeys.Ctrl | SpecialKeys.Alt,
							SpecialKeys.None),
					#endregion // F4
				};

			// Mappings are added in array order. Where two entries could match the same key and
			// state, their relative order here decides which one the base class finds first.
			for ( int i = 0; i < coll.Length; i++ )
				this.Add( coll[i] );
		}

		/// <summary>
		/// Provides access to the key/action mapping objects contained in this collection.
		/// </summary>
		public new KeyActionMapping this[ int index ] 
		{ 
			// Both accessors call VerifyMappingsAreLoaded before touching the list, so indexing
			// never sees an unfilled collection.
			get { VerifyMappingsAreLoaded(); return (KeyActionMapping) this.GetItem(index); }
			// The setter makes no check of its own on the new mapping's key or masks against the
			// other entries. Because it keeps the index, the replacement takes the old entry's
			// place in the array order that LoadDefaultMappings set up.
			set { VerifyMappingsAreLoaded(); this.List[index] = value; }
		}

		/// <summary>
		/// Returns an enumerator for iterating through all of the KeyActionMapping objects held by this collection.
		/// </summary>
		/// <returns>An enumerator for iterating through the objects held in this collection.</returns>
		public KeyActionMappingEnumerator GetEnumerator()
		{
			// Loads mappings before enumeration so a fresh collection does not iterate as empty.
			VerifyMappingsAreLoaded();
			// A foreach over this collection binds to this public method by the language's pattern
			// rules. It gets typed KeyActionMapping items through the enumerator's Current cast,
			// with no cast needed at the call site.
			return new KeyActionMappingEnumerator( this );
		}

		/// <summary>
		/// Determines if a given action can be taken given the current state of the calendar combo.
		/// </summary>
		/// <param name="actionCode">Action for which to determine whether it can be performed or not.</param>
		/// <param name="currentState">Current state of the calendar combo.</param>
		/// <returns>True if the action can be performed given the current state of the calendar combo.  False otherwise.</returns>
		public bool IsActionAllowed( CalendarComboAction actionCode, CalendarComboState currentState )
		{
			// The switch below reads none of the loaded entries. Its answer depends on the two
			// arguments alone, so editing the key table does not change what this method returns.
			VerifyMappingsAreLoaded();

			// Worked case: PreviousDay with currentState ActiveDay | VisibleMonths | DroppedDown
			// passes both IsAllowed tests and returns true. The same state plus
			// MonthPopupDisplayed fails the disallowed test and returns false. DroppedDown alone
			// fails the required test.
			switch( actionCode )
			{
				// Escape cancels the drop-down only when no month popup is open. When a popup is
				// open, Escape goes to CloseMonthPopup instead, so one press closes only the
				// innermost layer.
				case CalendarComboAction.CancelCloseUp:
					// For example, DroppedDown returns true and DroppedDown | MonthPopupDisplayed
					// returns false. None returns false because the required DroppedDown bit is
					// missing. The key table's Escape entry for CancelCloseUp uses the same two
					// masks.
					return IsAllowed( currentState, CalendarComboState.DroppedDown, CalendarComboState.MonthPopupDisplayed );

				// only allowed when DroppedDown,Visible,ActiveDate
				case CalendarComboAction.FirstVisibleDayOfWeek:
				// Every case in this group falls through to one shared check. A navigation action
				// added here gets exactly the three required bits and the one disallowed bit used
				// below.
				case CalendarComboAction.LastVisibleDayOfWeek:
				case CalendarComboAction.FirstVisibleDayOfWeekKeepSelection:
				case CalendarComboAction.LastVisibleDayOfWeekKeepSelection:
				case CalendarComboAction.SameDayInPreviousWeek:
				case CalendarComboAction.SameDayInNextWeek:
				case CalendarComboAction.SameDayInPreviousWeekKeepSelection:
				case CalendarComboAction.SameDayInNextWeekKeepSelection:
				// FirstDayOfMonth and LastDayOfMonth have no entry in LoadDefaultMappings. Only
				// their KeepSelection forms are bound, to Ctrl+Home and Ctrl+End.
				case CalendarComboAction.FirstDayOfMonth:
				case CalendarComboAction.LastDayOfMonth:
				// The Ctrl+Home and Ctrl+End key entries also disallow
				// ActiveDayIsFirstVisibleDayInMonth and ActiveDayIsLastVisibleDayInMonth. This
				// check does not look at those bits, so here the KeepSelection forms get the same
				// answer as plain navigation.
				case CalendarComboAction.FirstDayOfMonthKeepSelection:
				case CalendarComboAction.LastDayOfMonthKeepSelection:
				// In the key table, plain Left maps to PreviousDayKeepSelection and Shift+Left
				// maps to PreviousDay. Right pairs with NextDayKeepSelection and NextDay the same
				// way.
				case CalendarComboAction.PreviousDay:
				case CalendarComboAction.NextDay:
				case CalendarComboAction.PreviousDayKeepSelection:
				case CalendarComboAction.NextDayKeepSelection:
				// ScrollPrevious and ScrollNext have no default key in LoadDefaultMappings either.
				// Their rule here is the same as for moving by day.
				case CalendarComboAction.ScrollPrevious:
				case CalendarComboAction.ScrollNext:
				// FirstVisibleDay and LastVisibleDay are bound to Shift+Alt+PageUp and
				// Shift+Alt+PageDown. Their KeepSelection forms are bound to Alt+PageUp and
				// Alt+PageDown with Shift refused. All four refuse Ctrl, and the plain PageUp and
				// PageDown entries refuse Alt, so the two sets never match the same keystroke.
				case CalendarComboAction.FirstVisibleDay:
				case CalendarComboAction.LastVisibleDay:
				case CalendarComboAction.FirstVisibleDayKeepSelection:
				case CalendarComboAction.LastVisibleDayKeepSelection:
				// Shift also picks the form for PageUp and PageDown in the key table. PageUp with
				// Shift required maps to SameDayInPreviousMonth, and PageUp with Shift refused
				// maps to the KeepSelection form.
				case CalendarComboAction.SameDayInPreviousMonth:
				case CalendarComboAction.SameDayInNextMonth:
				case CalendarComboAction.SameDayInPreviousMonthKeepSelection:
				case CalendarComboAction.SameDayInNextMonthKeepSelection:
					// Navigation needs the drop-down open, an active day and visible months all at
					// once, because every required bit must be present. It is refused whenever the
					// month popup is showing.
					return IsAllowed(	currentState, 
						CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown,
						CalendarComboState.MonthPopupDisplayed );

				// CloseMonthPopup requires only MonthPopupDisplayed and disallows nothing, so it
				// passes with or without DroppedDown set. Its Escape entry requires the popup bit
				// that the CancelCloseUp Escape entry refuses, so one Escape press can match at
				// most one of the two.
				case CalendarComboAction.CloseMonthPopup:
					// Example: MonthPopupDisplayed alone returns true, and so does
					// MonthPopupDisplayed | DroppedDown. DroppedDown alone returns false.
					return IsAllowed(	currentState, 
						CalendarComboState.MonthPopupDisplayed, CalendarComboState.None );

				// only allowed when monthview is up
				case CalendarComboAction.ToggleDaySelection:
					// With an active day and visible months, the first check passes. Otherwise the
					// looser second check still allows toggling whenever the drop-down is open
					// without a popup, so the first check never changes the result.
					if ( IsAllowed( currentState,
						CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths |
						CalendarComboState.DroppedDown, CalendarComboState.MonthPopupDisplayed) )
						return true;

					// Example: DroppedDown alone reaches this line and returns true, while
					// DroppedDown | MonthPopupDisplayed returns false. AutoCloseUp, the bit that
					// separates the two Enter entries in the key table, is not tested. So both
					// Enter entries and Ctrl+Space get the same answer from this method.
					return IsAllowed( currentState, CalendarComboState.DroppedDown, CalendarComboState.MonthPopupDisplayed);

				// only allowed when the month popup is NOT up
				case CalendarComboAction.CloseUp:
					{
						// CloseUp uses the same masks as CancelCloseUp. Its Tab entry refuses Ctrl
						// and Alt but neither requires nor refuses Shift, so Shift+Tab with the
						// drop-down open also matches it. The PreviousControl and NextControl Tab
						// entries refuse DroppedDown, so they cannot match in that state.
						return IsAllowed(currentState,
							CalendarComboState.DroppedDown,
							CalendarComboState.MonthPopupDisplayed);
					}
				// DropDown has no entry in the default key table. Opening by keyboard is bound to
				// ToggleDropDown instead.
				case CalendarComboAction.DropDown:
				// The key table's Tab entries for PreviousControl and NextControl also refuse
				// MonthPopupDisplayed, which this test does not check. A state of
				// MonthPopupDisplayed without DroppedDown returns true here.
				case CalendarComboAction.PreviousControl:
				// NextControl's Tab entry refuses Shift and PreviousControl's requires it, so the
				// two never match the same keystroke.
				case CalendarComboAction.NextControl:
					// Focus moves and opening the drop-down are allowed only while closed; any
					// other state bits are ignored here.
					if ( ( currentState & CalendarComboState.DroppedDown ) == 0 )
						return true;
					// Example: DroppedDown | ActiveDay reaches this line and returns false, while
					// None returns true above.
					return false;
					
				// always allowed
				case CalendarComboAction.ToggleDropDown:
				// ToggleDropDown has three key entries with no state masks. One is F4 with no
				// modifiers; the other two are Up and Down with Alt required and Shift and Ctrl
				// refused.
				case CalendarComboAction.SpinUp:
				// In the key table, plain Up and Down reach SpinUp and SpinDown only with
				// DroppedDown refused. The week-navigation entries for the same keys require
				// DroppedDown, so the open state decides which one a keystroke can match. The spin
				// entries refuse Alt, which keeps them apart from Alt+Up and Alt+Down.
				case CalendarComboAction.SpinDown:
				// UpdateValue's Enter entry refuses DroppedDown and every modifier. With the
				// drop-down open, Enter without modifiers instead matches one of the two
				// ToggleDaySelection entries, which require DroppedDown.
				case CalendarComboAction.UpdateValue:
					// currentState is not read for these four actions, so even None returns true.
					// The only state limits on them in this code are the masks in the two tables.
					return true;

				// Any action not listed is refused, so a new CalendarComboAction value stays
				// blocked until a case is added for it.
				default:
					// An int cast to CalendarComboAction that matches no named member also ends
					// here and returns false, with no exception thrown.
					return false;
			}
		}

		/// <summary>
		/// Requires every bit of requiredState and none of disallowedState. For example, current =
		/// DroppedDown|ActiveDay with required = DroppedDown passes, but if disallowed = ActiveDay
		/// it fails. A required mask of None always passes and a disallowed mask of None never
		/// blocks.
		/// </summary>
		private bool IsAllowed( CalendarComboState currentState, CalendarComboState requiredState, CalendarComboState disallowedState )
		{
			// The AND keeps only those required bits that are set, and the result must equal the
			// whole required mask. Example: current DroppedDown | ActiveDay against required
			// ActiveDay | VisibleMonths | DroppedDown gives DroppedDown | ActiveDay. That differs
			// from the required mask, so the method returns false.
			if ( ( currentState & requiredState ) != requiredState )
				return false;

			// One shared bit is enough to fail this test. Example: current DroppedDown |
			// MonthPopupDisplayed against disallowed MonthPopupDisplayed leaves
			// MonthPopupDisplayed set after the AND, so the method returns false.
			if ( ( currentState & disallowedState ) != 0 )
				return false;

			// This line is reached only when every required bit is set and no disallowed bit is. A
			// call that names the same bit as both required and disallowed can never get here.
			return true;
		}


		/// <summary>
		/// Copies the elements of the KeyActionMappings to an array beginning at the index position specified.
		/// </summary>
		/// <param name="array">Array to hold the objects copied from this collection.</param>
		/// <param name="index">Index to begin copying from.</param>
		public void CopyTo( KeyActionMapping[] array, int index )
		{
			// Casting to Array forwards to the base untyped CopyTo instead of recursing into this
			// overload.
			this.CopyTo( (Array) array, index );
		}

		#region CreateActionStateMappingsCollection
		/// <summary>
		/// Creates a collection that maps valid state combinations to the actions they map to.
		/// </summary>
		/// <returns>An array list containing ActionStateMapping instances</returns>
		protected override KeyActionMappingsBase.ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			// Each entry lists the disallowed state first and the required state second, matching
			// the masks in LoadDefaultMappings. Keep both places and IsActionAllowed in step when
			// changing when an action is valid.
			ActionStateMapping[] actionStateMappings = new ActionStateMapping[]
				{
					new ActionStateMapping( CalendarComboAction.PreviousDayKeepSelection,				(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.PreviousDay,							(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.NextDayKeepSelection,					(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.NextDay,								(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.SameDayInPreviousWeekKeepSelection,		(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.SameDayInPreviousWeek,					(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.SameDayInNextWeekKeepSelection,			(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.SameDayInNextWeek,						(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.FirstVisibleDayOfWeekKeepSelection,		(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.FirstVisibleDayOfWeek,					(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.LastVisibleDayOfWeekKeepSelection,		(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.LastVisibleDayOfWeek,					(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.FirstDayOfMonthKeepSelection,			(long)(CalendarComboState.MonthPopupDisplayed | CalendarComboState.ActiveDayIsFirstVisibleDayInMonth),	(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.LastDayOfMonthKeepSelection,			(long)(CalendarComboState.MonthPopupDisplayed | CalendarComboState.ActiveDayIsLastVisibleDayInMonth),	(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.SameDayInPreviousMonthKeepSelection,	(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.SameDayInPreviousMonth,					(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.SameDayInNextMonthKeepSelection,		(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.SameDayInNextMonth,						(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.FirstVisibleDayKeepSelection,			(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.FirstVisibleDay,						(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.LastVisibleDayKeepSelection,			(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.LastVisibleDay,							(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.CloseUp,								(long)CalendarComboState.MonthPopupDisplayed,												(long)CalendarComboState.DroppedDown ),
					new ActionStateMapping( CalendarComboAction.PreviousControl,						(long)(CalendarComboState.MonthPopupDisplayed | CalendarComboState.DroppedDown),			(long)CalendarComboState.None ),
					new ActionStateMapping( CalendarComboAction.NextControl,							(long)(CalendarComboState.MonthPopupDisplayed | CalendarComboState.DroppedDown),			(long)CalendarComboState.None ),
					new ActionStateMapping( CalendarComboAction.ToggleDaySelection,						(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.ActiveDay | CalendarComboState.VisibleMonths | CalendarComboState.DroppedDown) ),
					new ActionStateMapping( CalendarComboAction.CloseMonthPopup,						(long)CalendarComboState.None,																(long)CalendarComboState.MonthPopupDisplayed ),
					new ActionStateMapping( CalendarComboAction.CancelCloseUp,							(long)CalendarComboState.MonthPopupDisplayed,												(long)CalendarComboState.DroppedDown ),
					new ActionStateMapping( CalendarComboAction.SpinUp,									(long)CalendarComboState.DroppedDown,														(long)CalendarComboState.None ),
					new ActionStateMapping( CalendarComboAction.SpinDown,								(long)CalendarComboState.DroppedDown,														(long)CalendarComboState.None ),
					new ActionStateMapping( CalendarComboAction.ToggleDropDown,							(long)CalendarComboState.None,																(long)CalendarComboState.None ),
					new ActionStateMapping( CalendarComboAction.ToggleDropDown,							(long)CalendarComboState.None,																(long)CalendarComboState.None ),
					new ActionStateMapping( CalendarComboAction.ToggleDaySelection,						(long)(CalendarComboState.MonthPopupDisplayed | CalendarComboState.AutoCloseUp),			(long)CalendarComboState.DroppedDown ),
					new ActionStateMapping( CalendarComboAction.ToggleDaySelection,						(long)CalendarComboState.MonthPopupDisplayed,												(long)(CalendarComboState.DroppedDown | CalendarComboState.AutoCloseUp) ),
					new ActionStateMapping( CalendarComboAction.UpdateValue,							(long)CalendarComboState.DroppedDown,														(long)CalendarComboState.None ),
					new ActionStateMapping( CalendarComboAction.ToggleDropDown,							(long)CalendarComboState.None,																(long)CalendarComboState.None ),
				};

			// The array mirrors the key table entry for entry: 36 entries each, in the same order,
			// with the same two state masks. That is why actions bound to several keys repeat,
			// such as ToggleDropDown three times with identical masks and ToggleDaySelection three
			// times with different ones.
			return new ActionStateMappingsCollection(actionStateMappings);
		}
		#endregion CreateActionStateMappingsCollection

		/// <summary>
		/// Type-safe enumerator
		/// </summary>
		public class KeyActionMappingEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new instance of the KeyActionMappingEnumerator class.
			/// </summary>
			/// <param name="mappings">Collection to enumerate.</param>
			public KeyActionMappingEnumerator( KeyActionMappings mappings ) : base( mappings )
			{
			}
			
			/// <summary>
			/// Gets the current KeyActionMapping item.
			/// </summary>
			public KeyActionMapping Current{ get { return (KeyActionMapping)((System.Collections.IEnumerator)this).Current; } }
		}
	}

}
