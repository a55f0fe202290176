using System;
using System.Resources;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraDayViewKeyActionMapping
	/// <summary>
	/// The object for a key pressed action mapping used by the key action mappings collection of the <b>UltraWinSchedule UltraDayView control</b>.
	/// </summary>
	public class UltraDayViewKeyActionMapping : KeyActionMappingBase
	{
		#region Constructor
		/// <summary>
		/// Initializes a new <b>UltraDayViewKeyActionMapping</b> instance.
		/// </summary>
		/// <param name="keyCode">Specifies the Keys value corresponding to the key action mapping.</param>
		/// <param name="actionCode">Specifies the UltraDayViewAction value corresponding to the key action mapping.</param>
		/// <param name="stateDisallowed">Specifies the disallowed combined UltraDayViewState value corresponding to the key action mapping.</param>
		/// <param name="stateRequired">Specifies the required combined UltraDayViewState value corresponding to the key action mapping.</param>
		/// <param name="specialKeysDisallowed">Specifies the disallowed combined SpecialKeys value corresponding to the key action mapping.</param>
		/// <param name="specialKeysRequired">Specifies the required combined SpecialKeys value corresponding to the key action mapping.</param>
		public UltraDayViewKeyActionMapping(
			Keys keyCode, 
			UltraDayViewAction actionCode, 
			UltraDayViewState stateDisallowed, 
			UltraDayViewState stateRequired,
			SpecialKeys specialKeysDisallowed, 
			SpecialKeys specialKeysRequired) : 
			base(keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired)
		{
		}
		#endregion //Constructor

		#region Base Overrides

		#region ActionCode

		/// <summary>
		/// Returns or sets the enum of type UltraDayViewAction for the key action mapping.
		/// </summary>
		/// <exception cref="System.ArgumentException">An invalid or unsupported enum value was assigned.</exception>
		public new UltraDayViewAction ActionCode
		{
			// The stored action code is widened back to the UltraDayViewAction enum; any value the
			// base holds came through this setter or the constructor.
			get
			{
				return (UltraDayViewAction)base.ActionCode;
			}
			set
			{
				// Rejects values outside the UltraDayViewAction enum, so a combined or
				// out-of-range integer cannot be stored as an action.
				if ( !Enum.IsDefined( typeof(UltraDayViewAction), value ) )
					throw new ArgumentException( SR.GetString("LE_ArgumentException_84") );

				base.ActionCode = value;
			}
		}
		#endregion //ActionCode
	
		#region StateDisallowed

		/// <summary>
		/// Returns or sets the combined enums of type UltraDayViewState for the disallowed state of the key action mapping.
		/// </summary>
		public new UltraDayViewState StateDisallowed
		{
			// Casting back from long relies on the constructor and setter having stored
			// UltraDayViewState flags widened with (long).
			get 
			{ 
				return (UltraDayViewState)base.StateDisallowed; 
			}
			set 
			{ 
				// The base keeps states as long so one base class can serve several controls'
				// state enums; the value is widened here without validation.
				base.StateDisallowed = (long)value;
			}
		}
		#endregion //StateDisallowed

		#region StateRequired

		/// <summary>
		/// Returns or sets the combined enums of type UltraDayViewState for the required state of the key action mapping.
		/// </summary>
		public new UltraDayViewState StateRequired
		{
			// A mapping fires only when every flag in this value is set in the control's current
			// state.
			get 
			{ 
				return (UltraDayViewState)base.StateRequired; 
			}
			set 
			{ 
				// Combined flags are allowed here, unlike ActionCode, because a mapping may
				// require several states at once.
				base.StateRequired = (long)value;				
			}
		}
		#endregion //StateRequired

		#endregion //Base Overrides
	}
	#endregion //UltraDayViewKeyActionMapping

}
