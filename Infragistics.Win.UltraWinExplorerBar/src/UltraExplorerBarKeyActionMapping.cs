using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Ties a key, under state and modifier key conditions, to an UltraExplorerBarAction.
	/// </summary>
	public class UltraExplorerBarKeyActionMapping : KeyActionMappingBase
	{
		/// <summary>
		/// Creates a mapping of <paramref name="keyCode"/> to <paramref name="actionCode"/>.
		/// </summary>
		public UltraExplorerBarKeyActionMapping( Keys keyCode, UltraExplorerBarAction actionCode,
			UltraExplorerBarStates stateDisallowed, UltraExplorerBarStates stateRequired,
			SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
			: base( keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired )
		{
		}

		/// <summary>The action the key performs.</summary>
		public new UltraExplorerBarAction ActionCode
		{
			get { return (UltraExplorerBarAction)base.ActionCode; }
			set { base.ActionCode = value; }
		}

		/// <summary>The states that must all be present.</summary>
		public new UltraExplorerBarStates StateRequired
		{
			get { return (UltraExplorerBarStates)base.StateRequired; }
			set { base.StateRequired = (long)value; }
		}

		/// <summary>The states of which none may be present.</summary>
		public new UltraExplorerBarStates StateDisallowed
		{
			get { return (UltraExplorerBarStates)base.StateDisallowed; }
			set { base.StateDisallowed = (long)value; }
		}
	}
}
