using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Type converter of the fixed size arrays (SubObjectsArrayBase): shows an array as an expandable
	/// entry in a property grid.
	/// </summary>
	public class UltraScheduleArrayConverter : ExpandableObjectConverter
	{
	}
}
