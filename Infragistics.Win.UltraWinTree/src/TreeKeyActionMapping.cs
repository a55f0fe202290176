/*
 * Typed wrapper over KeyActionMappingBase that exposes tree actions and tree states, converting
 * UltraTreeState values to and from the base's long storage.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;

using Infragistics.Win;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// KeyActionMapping: maps shortcuts to actions
	/// </summary>
	// add this so the default collection will be serialized
	[Serializable( )]
	public class TreeKeyActionMapping : KeyActionMappingBase
	{
		public TreeKeyActionMapping( Keys keyCode, 
			UltraTreeAction actionCode, 
			UltraTreeState stateDisallowed, 
			UltraTreeState stateRequired,
			SpecialKeys specialKeysDisallowed,
			SpecialKeys specialKeysRequired) :
			base( keyCode, actionCode, (long)stateDisallowed, 
				(long)stateRequired, 
				specialKeysDisallowed,
				specialKeysRequired)
		{
		}

		public UltraTreeAction ActionCode
		{
			get { return (UltraTreeAction)base.ActionCode; }
			set 
			{
				// Only values that are named members of UltraTreeAction are accepted; any other
				// value raises an ArgumentException with a localized message.
				if (!Enum.IsDefined(typeof(UltraTreeAction), value))
					throw new ArgumentException(Shared.SR.GetString("LE_ArgumentException_13"));

				base.ActionCode = value; 
			}
		}
		
		public UltraTreeState StateDisallowed
		{
			get { return (UltraTreeState)base.StateDisallowed; }
			// States are cast without validation, so combined flag values are stored as they are.
			set	{ base.StateDisallowed = (long)value; }
		}
		public UltraTreeState StateRequired
		{
			get { return (UltraTreeState)base.StateRequired; }
			set	{ base.StateRequired = (long)value; }
		}
	}
}
