namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
    using System.Collections;

    using Infragistics.Shared;

    /// <summary>
    /// DateButton enumerator object.
    /// </summary>
    public class DateButtonEnumerator : DisposableObjectEnumeratorBase
    {
        /// <summary>
        /// Class constructor. Returns a DateButton enumerator object.
        /// </summary>
        /// <param name="dateButtons">A DateButtonCollection object.</param>
        public DateButtonEnumerator( DateButtonsCollection dateButtons ) : base( dateButtons )
        {
        }

        /// <summary>
        /// Gets the current element in the collection.
        /// </summary>
        /// <returns>The current DateButton object.</returns>
        public DateButton Current
        {
            get
            {
                // This is a typed view of the base enumerator, so foreach over the collection
                // yields DateButton without a cast.
                return ( DateButton ) ( ( IEnumerator ) this).Current;
            }
        }
    }
}
