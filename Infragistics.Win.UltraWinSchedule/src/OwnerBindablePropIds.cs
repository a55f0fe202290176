using System;

namespace Infragistics.Win.UltraWinSchedule
{
	#region OwnerBindablePropId
	/// <summary>
	/// The values are flags, so several bindable owner properties can be combined in one value.
	/// </summary>
	[Flags]
	internal enum OwnerBindablePropIds : uint
	{
		None			= 0,		// None is a legal value indeed. Don't remove it :)

		/// <summary>
		/// The flags sit one hex digit apart (0x1, 0x10, 0x100, 0x1000), not on adjacent bits. Test
		/// them with AND against these exact values.
		/// </summary>
		Key				= 0x00000001,
		Name			= 0x00000010,	
		EmailAddress	= 0x00000100,	
		Visible			= 0x00001000,

		/// <summary>
		/// All is 0xffffffff on the uint base, so every bit is set, including the unused bits
		/// between the named flags.
		/// </summary>
		All				= 0xffffffff
	}
	#endregion //OwnerBindablePropId
}
