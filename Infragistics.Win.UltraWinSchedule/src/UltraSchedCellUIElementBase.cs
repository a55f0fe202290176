namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The base of the elements that stand for a cell of a week, a day in one of its seven columns.
	/// </summary>
	public abstract class UltraSchedCellUIElementBase : UIElement
	{
		/// <summary>
		/// The number of days, and so of day columns, in a week.
		/// </summary>
		public const int NumDaysInWeek = 7;

		/// <summary>
		/// Creates the element under <paramref name="parent"/>.
		/// </summary>
		protected UltraSchedCellUIElementBase( UIElement parent ) : base( parent )
		{
		}
	}
}
