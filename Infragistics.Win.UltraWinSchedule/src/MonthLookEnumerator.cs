#region Using directives
using System.Collections ;

using Infragistics.Shared;
using System.Diagnostics.CodeAnalysis;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region MonthLookEnumerator

	/// <summary>
	/// An iteration type to allow passing of MonthLook objects in foreach loops
	/// </summary>
	public class MonthLookEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Enumerates the twelve month looks in index order, January first.
		/// </summary>
		internal MonthLookEnumerator( MonthsOfYearLookCollection months ) : base( months )
		{}

		/// <summary>
		/// Returns the current MonthLook in the iteration.
		/// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1715:IdentifiersShouldHaveCorrectPrefix", MessageId="T", Scope="member", Target="Infragistics.Win.UltraWinSchedule.MonthLookEnumerator.get_Current():Infragistics.Win.UltraWinSchedule.MonthLook")]
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Scope="member", Target="Infragistics.Win.UltraWinSchedule.MonthLookEnumerator.get_Current():Infragistics.Win.UltraWinSchedule.MonthLook")]
        public MonthLook Current  { get { return (MonthLook)((IEnumerator)this).Current; } }
	}
	#endregion // MonthLookEnumerator
}
