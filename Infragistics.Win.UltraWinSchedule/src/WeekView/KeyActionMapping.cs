using System;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
namespace Infragistics.Win.UltraWinSchedule.WeekView
{
	/// <summary>
	/// Class used to create key mappings for the UltraWeekView.
	/// </summary>
	public class KeyActionMapping : KeyActionMappingBase
	{
		#region Constructor
		/// <summary>
		/// Constructor to instantiate a KeyActionMapping.
		/// </summary>
		/// <param name="keyCode">KeyCode of the KeyMapping</param>
		/// <param name="actionCode">ActionCode that will be performed when the KeyCode is pressed.</param>
		/// <param name="stateDisallowed">State of the ultrawinschedule which will prevent the actionCode for being performed.</param>
		/// <param name="stateRequired">State of the ultrawinschedule which is required by the actionCode to be performed.</param>
		/// <param name="specialKeysDisallowed">Keys which should not be pressed simultaneously with the KeyCode.</param>
		/// <param name="specialKeysRequired">Keys which must be pressed simultaneously with the KeyCode.</param>
		public KeyActionMapping(Keys keyCode, UltraWeekViewAction actionCode,UltraWeekViewState stateDisallowed, UltraWeekViewState stateRequired,
								 SpecialKeys specialKeysDisallowed,
								 SpecialKeys specialKeysRequired) 
								 :base(keyCode,actionCode,(long)stateDisallowed,(long)stateRequired,specialKeysDisallowed,specialKeysRequired)
		{
		}
		#endregion Constructor

		#region UltraWeekView Specific

		/// <summary>
		/// Property representing the action that should be performed when this mapping's key combination is pressed, if allowed.
		/// </summary>
		public new UltraWeekViewAction ActionCode
		{
			get { return (UltraWeekViewAction) base.ActionCode; }
			// Values outside UltraWeekViewAction are rejected here, so a mapping can never hold an
			// action the week view does not define.
			set {	if (!Enum.IsDefined(typeof(UltraWeekViewAction), value))
						throw new ArgumentException(SR.GetString("LE_ArgumentException_109"));
					base.ActionCode = value; }
		}

		/// <summary>
		/// Returns or sets the state under which this mapping is disallowed (provided the other state requirements match as well.
		/// </summary>
		public new UltraWeekViewState StateDisallowed
		{
			get { return (UltraWeekViewState) base.StateDisallowed; }
			// The base class stores states as long values. The week-view enum is cast both ways so
			// the base and derived views of the value stay the same.
			set { base.StateDisallowed = (long) value; }
		}

		/// <summary>
		/// Returns or sets the state that is required before this mapping should be performed when its key combination is pressed.
		/// </summary>
		public new UltraWeekViewState StateRequired
		{
			get { return (UltraWeekViewState) base.StateRequired; }
			set { base.StateRequired = (long) value; }
		}

		#endregion UltraWeekView Specific
	}
}
