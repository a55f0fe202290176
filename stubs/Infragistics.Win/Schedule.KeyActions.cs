// Stand-in for the key action mappings of the suite's core library (Infragistics.Win) that the schedule
// part calls: a mapping ties a key, under state and modifier-key conditions, to an action code; the
// control element looks the pressed key up in its control's mappings and performs the action.
using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>The modifier keys a mapping requires or disallows.</summary>
	[Flags]
	public enum SpecialKeys
	{
		None = 0,
		Shift = 1,
		Ctrl = 2,
		Alt = 4,
		AltCtrl = Alt | Ctrl,
		All = Shift | Ctrl | Alt,
	}

	/// <summary>A key bound to an action code, used when the state and modifier conditions hold.</summary>
	public partial class KeyActionMappingBase
	{
		private Keys keyCode;
		private Enum actionCode;
		private long stateDisallowed;
		private long stateRequired;
		private SpecialKeys specialKeysDisallowed;
		private SpecialKeys specialKeysRequired;

		public KeyActionMappingBase(Keys keyCode, Enum actionCode, long stateDisallowed, long stateRequired,
			SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
		{
			this.keyCode = keyCode;
			this.actionCode = actionCode;
			this.stateDisallowed = stateDisallowed;
			this.stateRequired = stateRequired;
			this.specialKeysDisallowed = specialKeysDisallowed;
			this.specialKeysRequired = specialKeysRequired;
		}

		public Keys KeyCode { get { return this.keyCode; } set { this.keyCode = value; } }
		public Enum ActionCode { get { return this.actionCode; } set { this.actionCode = value; } }
		public long StateDisallowed { get { return this.stateDisallowed; } set { this.stateDisallowed = value; } }
		public long StateRequired { get { return this.stateRequired; } set { this.stateRequired = value; } }
		public SpecialKeys SpecialKeysDisallowed { get { return this.specialKeysDisallowed; } set { this.specialKeysDisallowed = value; } }
		public SpecialKeys SpecialKeysRequired { get { return this.specialKeysRequired; } set { this.specialKeysRequired = value; } }

		/// <summary>Whether the mapping applies in <paramref name="state"/> with <paramref name="specialKeys"/> down.</summary>
		public bool Matches(long state, SpecialKeys specialKeys)
		{
			return (state & this.stateDisallowed) == 0
				&& (state & this.stateRequired) == this.stateRequired
				&& (specialKeys & this.specialKeysDisallowed) == 0
				&& (specialKeys & this.specialKeysRequired) == this.specialKeysRequired;
		}
	}

	/// <summary>The key mappings of a control; the defaults are loaded on first use.</summary>
	public abstract partial class KeyActionMappingsBase : SubObjectsCollectionBase
	{
		private int initialCapacity;
		private bool mappingsLoaded;
		private ActionStateMappingsCollection actionStateMappings;

		protected KeyActionMappingsBase(int initialCapacity)
		{
			this.initialCapacity = initialCapacity;
		}

		public override bool IsReadOnly { get { return false; } }

		protected override int InitialCapacity { get { return this.initialCapacity; } }

		/// <summary>Adds the control's default mappings.</summary>
		public abstract void LoadDefaultMappings();

		protected void VerifyMappingsAreLoaded()
		{
			if (this.mappingsLoaded)
				return;
			this.mappingsLoaded = true;
			this.LoadDefaultMappings();
		}

		public override int Count { get { this.VerifyMappingsAreLoaded(); return base.Count; } }

		public int Add(KeyActionMappingBase mapping)
		{
			if (mapping == null)
				throw new ArgumentNullException("mapping");
			this.VerifyMappingsAreLoaded();
			return this.List.Add(mapping);
		}

		public void Remove(KeyActionMappingBase mapping)
		{
			this.VerifyMappingsAreLoaded();
			this.List.Remove(mapping);
		}

		public void Clear()
		{
			this.mappingsLoaded = true;
			this.List.Clear();
		}

		/// <summary>Whether some mapping of the key applies in <paramref name="currentState"/>.</summary>
		public bool IsKeyMapped(Keys keyData, long currentState)
		{
			return this.GetActionMappings(keyData & Keys.KeyCode, currentState, SpecialKeysOf(keyData)).Length > 0;
		}

		/// <summary>The mappings of <paramref name="keyCode"/> that apply, in the order they were added.</summary>
		public KeyActionMappingBase[] GetActionMappings(Keys keyCode, long currentState, SpecialKeys specialKeys)
		{
			this.VerifyMappingsAreLoaded();
			ArrayList found = new ArrayList();
			foreach (KeyActionMappingBase mapping in this.List)
			{
				if (mapping.KeyCode == keyCode && mapping.Matches(currentState, specialKeys))
					found.Add(mapping);
			}
			return (KeyActionMappingBase[])found.ToArray(typeof(KeyActionMappingBase));
		}

		/// <summary>Whether <paramref name="actionCode"/> may be performed in <paramref name="currentState"/>.</summary>
		public bool IsActionAllowed(Enum actionCode, long currentState)
		{
			if (this.actionStateMappings == null)
				this.actionStateMappings = this.CreateActionStateMappingsCollection();
			if (this.actionStateMappings == null)
				return true;
			foreach (ActionStateMapping mapping in this.actionStateMappings)
			{
				if (mapping.ActionCode.Equals(actionCode))
					return (currentState & mapping.StateDisallowed) == 0
						&& (currentState & mapping.StateRequired) == mapping.StateRequired;
			}
			return true;
		}

		/// <summary>The states each action needs; null lets every action run in any state.</summary>
		protected virtual ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			return null;
		}

		/// <summary>The modifier keys of <paramref name="keyData"/>.</summary>
		public static SpecialKeys SpecialKeysOf(Keys keyData)
		{
			SpecialKeys keys = SpecialKeys.None;
			if ((keyData & Keys.Shift) != 0)
				keys |= SpecialKeys.Shift;
			if ((keyData & Keys.Control) != 0)
				keys |= SpecialKeys.Ctrl;
			if ((keyData & Keys.Alt) != 0)
				keys |= SpecialKeys.Alt;
			return keys;
		}

		/// <summary>The states an action needs.</summary>
		public class ActionStateMapping
		{
			private Enum actionCode;
			private long stateDisallowed;
			private long stateRequired;

			public ActionStateMapping(Enum actionCode, long stateDisallowed, long stateRequired)
			{
				this.actionCode = actionCode;
				this.stateDisallowed = stateDisallowed;
				this.stateRequired = stateRequired;
			}

			public Enum ActionCode { get { return this.actionCode; } }
			public long StateDisallowed { get { return this.stateDisallowed; } }
			public long StateRequired { get { return this.stateRequired; } }
		}

		/// <summary>The action state mappings of a control.</summary>
		public class ActionStateMappingsCollection : IEnumerable
		{
			private ActionStateMapping[] mappings;

			public ActionStateMappingsCollection(ActionStateMapping[] mappings)
			{
				this.mappings = mappings ?? new ActionStateMapping[0];
			}

			public int Count { get { return this.mappings.Length; } }

			public ActionStateMapping this[int index] { get { return this.mappings[index]; } }

			public IEnumerator GetEnumerator() { return this.mappings.GetEnumerator(); }
		}
	}

	public abstract partial class ControlUIElementBase
	{
		/// <summary>The state of the control, as the key mappings test it.</summary>
		protected virtual long CurrentState { get { return 0; } }

		/// <summary>The control's key mappings; null when keys are not mapped.</summary>
		protected virtual KeyActionMappingsBase KeyActionMappings { get { return null; } }

		/// <summary>Performs a mapped action; returns true when it was done.</summary>
		protected virtual bool PerformKeyAction(Enum actionCode, bool shift, bool control)
		{
			return false;
		}

		/// <summary>Performs the first mapping of the pressed key that applies in the current state.</summary>
		protected override bool OnKeyDown(KeyEventArgs e)
		{
			KeyActionMappingsBase mappings = this.KeyActionMappings;
			if (mappings == null)
				return false;
			KeyActionMappingBase[] found = mappings.GetActionMappings(e.KeyCode, this.CurrentState, KeyActionMappingsBase.SpecialKeysOf(e.Modifiers));
			foreach (KeyActionMappingBase mapping in found)
			{
				if (this.PerformKeyAction(mapping.ActionCode, e.Shift, e.Control))
					return true;
			}
			return found.Length > 0;
		}
	}
}
