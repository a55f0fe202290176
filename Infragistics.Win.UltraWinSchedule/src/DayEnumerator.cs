#region using statements

using System.Collections;

using Infragistics.Shared;

#endregion // using statements

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Enumerator for a DaysCollection.
	/// </summary>
	public class DayEnumerator : DisposableObjectEnumeratorBase
	{
        internal DayEnumerator( DaysCollection days ) : base( days ){}

		/// <summary>
		/// Gets the current Day object in the embedded collection
		/// </summary>
		public new Day Current
		{
			// The "new" modifier hides the base Current, so the typed Current is used only when
			// the variable is typed as DayEnumerator.
			get{return (Day)((IEnumerator)this).Current; }
		}
	}
}
