#region Using directives
using System.Collections ;

using Infragistics.Shared;
using System.Diagnostics.CodeAnalysis;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region MonthOfYearEnumerator

	/// <summary>
	/// An enumerator that supports a simple iteration over a collection of MonthOfYear objects
	/// </summary>
	public class MonthOfYearEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructors

		/// <summary>
		/// Iterates in collection order, so from January through December.
		/// </summary>
		internal MonthOfYearEnumerator( MonthsOfYearCollection months ) : base( months )
		{}
		#endregion // Constructors

		#region Current

		/// <summary>
		/// Gets the current MonthOfYear object in the enumeration.
		/// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Scope="member", Target="Infragistics.Win.UltraWinSchedule.MonthOfYearEnumerator.get_Current():Infragistics.Win.UltraWinSchedule.MonthOfYear")]
		public MonthOfYear Current  { get { return (MonthOfYear)((IEnumerator)this).Current; } }
		#endregion // Current
	}
	#endregion // MonthOfYearEnumerator
}
