/*
 * Resize directions as separate bit values; zero means no direction.
 */
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	#region ResizeDirection

	internal enum ResizeDirection
	{
		Undefined = 0,
		Left	  = 0x1,
		Right	  = 0x2
	}

	#endregion // ResizeDirection
}
