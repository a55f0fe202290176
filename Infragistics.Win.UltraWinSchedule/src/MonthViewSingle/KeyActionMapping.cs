namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    /// <summary>
    /// An object the holds information about a particular mapping for the key action.
    /// </summary>
    public class KeyActionMapping : KeyActionMappingBase
	{

		#region Constructors

		/// <summary>
		/// KeyActionMapping constructor
		/// </summary>
		/// <param name="keyCode"></param>
		/// <param name="actionCode"></param>
		/// <param name="stateDisallowed"></param>
		/// <param name="stateRequired"></param>
		/// <param name="specialKeysDisallowed"></param>
		/// <param name="specialKeysRequired"></param>
		public KeyActionMapping( System.Windows.Forms.Keys keyCode, 
			UltraMonthViewSingleAction actionCode, 
			UltraMonthViewSingleState stateDisallowed,
			UltraMonthViewSingleState stateRequired,
			SpecialKeys specialKeysDisallowed,
			SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}
		#endregion //Constructors

		#region Properties

		/// <summary>
		/// Gets or sets the actioncode
		/// </summary>
		/// <returns>The ActionCode argument.</returns>
		/// <exception cref="System.ArgumentException">The value is not a member of the UltraMonthViewSingleAction.</exception>
		public new UltraMonthViewSingleAction ActionCode
		{
			get { return (UltraMonthViewSingleAction)base.ActionCode; }
			set
			{
				// Values not defined in UltraMonthViewSingleAction are rejected, since the base
				// class stores the action without that check.
				if ( !System.Enum.IsDefined(typeof(UltraMonthViewSingleAction), value) )
					throw new System.ArgumentException(Shared.SR.GetString("LE_ArgumentException_98"));
				else
					base.ActionCode = value;
			}
		}

		/// <summary>
		/// Gets or sets the state-disallowed
		/// </summary>
		/// <returns>The State disallowed argument.</returns>        
		public new UltraMonthViewSingleState StateDisallowed
		{
			get { return (UltraMonthViewSingleState)base.StateDisallowed; }
			set
			{
				// States are flag values stored as long in the base class; this property casts
				// them both ways.
				base.StateDisallowed = (long)value;
			}
		}

		/// <summary>
		/// Gets or sets  the state-required 
		/// </summary>
		/// <returns>The State required.</returns>        
		public new UltraMonthViewSingleState StateRequired
		{
			get { return (UltraMonthViewSingleState)base.StateRequired; }
			set
			{
				base.StateRequired = (long)value;
			}
		}
		#endregion //Properties
	}
}
