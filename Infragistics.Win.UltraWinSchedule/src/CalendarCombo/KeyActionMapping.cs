using System;
using System.Security.Permissions;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{

	/// <summary>
	/// Defines a Key/Action mapping. Consists of a key along with a specified action to take and any state or 
	/// special key restrictions that must be met in order to perform the given action.
	/// </summary>
	public class KeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Initializes a new instance of the KeyActionMapping class.
		/// </summary>
		/// <param name="keyCode">Key that initiates the action</param>
		/// <param name="actionCode">Action to be taken when the key is pressed</param>
		/// <param name="stateDisallowed">State(s) to disallow for the action to be performed</param>
		/// <param name="stateRequired">State(s) required for the action to be performed</param>
		/// <param name="specialKeysDisallowed">Special keys that should not be pressed in order for the action to complete</param>
		/// <param name="specialKeysRequired">Special keys that must be pressed in order for the action to complete</param>
		public KeyActionMapping( System.Windows.Forms.Keys keyCode, CalendarComboAction actionCode, CalendarComboState stateDisallowed, CalendarComboState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired ) :
			base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired ) 
		{
		}

		/// <summary>
		/// The action to take when the keys match
		/// </summary>
		public new CalendarComboAction ActionCode
		{
			// The base class keeps the action untyped; this casts it back to the calendar combo's
			// enum.
			get { return (CalendarComboAction)base.ActionCode; }
			set { base.ActionCode = value; }
		}

		/// <summary>
		/// A set of state flags (can pass multiple by using | syntax) that, if set, would indicate that this key/action mapping is disallowed.
		/// </summary>
		public new CalendarComboState StateDisallowed
		{
			// States are stored as long in the base class, so every CalendarComboState flag must
			// fit in a long.
			get { return (CalendarComboState)base.StateDisallowed; }
			set { base.StateDisallowed = (long)value; }
		}

		/// <summary>
		/// A set of state flags (can pass multiple by using | syntax) that, if set, would indicate that this key/action mapping is allowed.
		/// </summary>
		public new CalendarComboState StateRequired
		{
			// A mapping applies only when all of these flags are set in the current state.
			get { return (CalendarComboState)base.StateRequired; }
			set { base.StateRequired = (long)value; }
		}

	}
}
