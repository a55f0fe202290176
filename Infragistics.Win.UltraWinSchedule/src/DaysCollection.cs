#region using statements

using System;
using System.ComponentModel;

using Infragistics.Shared;

#endregion // using statements

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A read-only collection of Day objects.
	/// </summary>
    /// <seealso cref="Day"/>
    /// <seealso cref="UltraCalendarInfo.DaysOfWeek"/>
    public class DaysCollection : SubObjectsCollectionBase
	{
		/// <summary>
		/// This value is only the starting capacity for the list; the collection can still grow
		/// past it through Add.
		/// </summary>
		private const int		initialCapacity = 50;
        private UltraCalendarInfo	owningCalendarInfo = null;


		#region Constructors
		// Skipping this file for doc commenting
		// <exclude />
		
		#region Constructor
		/// <summary>
		/// Initializes a new instance of a <see cref="DaysCollection"/> object.
		/// </summary>
		/// <param name="owningCalendarInfo">The calendar info that owns the collection</param>
        internal DaysCollection( UltraCalendarInfo owningCalendarInfo )
		{
            this.owningCalendarInfo = owningCalendarInfo;
		}
		#endregion Constructor
		
		#endregion Constructors

		#region Methods
		#region Add
		// Skipping this file for doc commenting
		// <exclude />
		internal void Add( Day day ) 
		{
			// Add is internal, so callers outside the assembly cannot change this collection,
			// which reports itself as read-only.
			base.InternalAdd( day );
		}
		#endregion //Add
		#endregion Methods

		#region Properties
		#region Public

		#region InitialCapacity
		// Skipping this file for doc commenting
		// <exclude />
		[Browsable(false)]
		protected override int InitialCapacity
		{
			get 
			{
				return initialCapacity;
			}
		}
		#endregion //InitialCapacity

		#region IsReadOnly
		/// <summary>
		/// Returns a value indicating whether the collection is read-only.
		/// </summary>
	    public override bool IsReadOnly 
		{
			get
			{
				// This is always true regardless of contents, so designers and generic list code
				// will not offer to add or remove items.
				return true;
			}
		}
		#endregion //IsReadOnly

		#endregion Public

		#endregion Properties	

        #region Indexer (depends on IList implementation)

        /// <summary>
        /// Returns the Day object at the specified index.
        /// </summary>
        public Day this[int index] 
        { 
            get
            { 
                // The "as" cast returns null rather than throwing when the stored item is not a
                // Day.
                return this.GetItem( index ) as Day;
            } 
        }
        #endregion // Indexer (depends on IList implementation)

		#region New Methods
		/// <summary>
		/// Returns a type safe enumerator for the collection.
		/// </summary>
		public DayEnumerator GetEnumerator()
		{
			// This typed enumerator lets foreach get Day items without a cast.
			return new DayEnumerator( this );
		}
		#endregion //New Methods

		#region WPF Support Code
        /// <summary>
        /// Copies the elements of the <see cref="Day"></see> to an Array, starting at a particular Array index.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from Day. The Array must have zero-based indexing.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(Day[] array, int index)
        {
            base.CopyTo(array, index);
        }
		#endregion //WPF Support Code

	}
}
