#region Using directives
using System;
using System.Collections;
using System.Runtime.Serialization;

using Infragistics.Shared;
#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region DaysOfWeekCollection

	/// <summary>
	/// A collection of the 7 DayOfWeek objects of an UltraCalendarInfo, indexed by the day of the week.
	/// </summary>
	[Serializable()]
	public class DaysOfWeekCollection : UltraScheduleInfoArray, ISerializable
	{
		private const int NumberOfDays = 7;

		internal DaysOfWeekCollection( UltraCalendarInfo owningCalendarInfo ) : base( owningCalendarInfo, NumberOfDays )
		{
			// Base 0 so that an index equals the DayOfWeekEnum (and System.DayOfWeek) value.
			this.ArrayBase = 0;
		}

		/// <summary>
		/// Constructor used to recreate a serialized object.
		/// </summary>
		protected DaysOfWeekCollection( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		#region Indexers

		/// <summary>
		/// Returns the DayOfWeek object for the specified day.
		/// </summary>
		public DayOfWeek this[ DayOfWeekEnum dayOfWeek ] { get { return (DayOfWeek)this.GetItem( (int)dayOfWeek, true ); } }

		/// <summary>
		/// Returns the DayOfWeek object for the specified day.
		/// </summary>
		public DayOfWeek this[ System.DayOfWeek dayOfWeek ] { get { return (DayOfWeek)this.GetItem( (int)dayOfWeek, true ); } }

		/// <summary>
		/// Returns the DayOfWeek object at the specified index (0 is Sunday).
		/// </summary>
		public DayOfWeek this[ int index ] { get { return (DayOfWeek)this.GetItem( index, true ); } }

		#endregion // Indexers

		#region Visible days

		/// <summary>
		/// Returns the first visible day, searching from the calendar's resolved first day of the week,
		/// or null when no day is visible.
		/// </summary>
		public DayOfWeek GetFirstVisibleDay()
		{
			return this.FindVisibleDay( (int)this.CalendarInfo.FirstDayOfWeekResolved, 0, 1 );
		}

		/// <summary>
		/// Returns the next visible day after the specified one, wrapping around the week, or null when
		/// no day is visible.
		/// </summary>
		public DayOfWeek GetNextVisibleDay( DayOfWeekEnum dayOfTheWeek )
		{
			return this.FindVisibleDay( (int)dayOfTheWeek, 1, 1 );
		}

		/// <summary>
		/// Returns the visible day before the specified one, wrapping around the week, or null when no
		/// day is visible.
		/// </summary>
		public DayOfWeek GetPreviousVisibleDay( DayOfWeekEnum dayOfTheWeek )
		{
			return this.FindVisibleDay( (int)dayOfTheWeek, 1, -1 );
		}

		private DayOfWeek FindVisibleDay( int start, int firstStep, int direction )
		{
			for ( int i = firstStep; i < firstStep + NumberOfDays; i++ )
			{
				DayOfWeek day = this[ ( ( start + direction * i ) % NumberOfDays + NumberOfDays ) % NumberOfDays ];

				if ( day.Visible )
					return day;
			}

			return null;
		}

		#endregion // Visible days

		#region Overrides

		/// <summary>
		/// Returns a new DayOfWeek object for the day at the specified index.
		/// </summary>
		protected override SubObjectBase CreateSubObject( int index )
		{
			return new DayOfWeek( this.CalendarInfo, (DayOfWeekEnum)index );
		}

		/// <summary>
		/// Hands the owning UltraCalendarInfo to the DayOfWeek object.
		/// </summary>
		protected override void InitializeSubObject( SubObjectBase subObject, UltraCalendarInfo owningCalendarInfo )
		{
			DayOfWeek dayOfWeek = subObject as DayOfWeek;

			if ( dayOfWeek != null )
				dayOfWeek.InitCalendarInfo( owningCalendarInfo );
		}

		/// <summary>
		/// Called when any property of a DayOfWeek object changes.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.DayOfWeek, propChange );
		}

		/// <summary>
		/// Called when the array changes.
		/// </summary>
		protected override void ArrayChanged()
		{
			this.NotifyPropChange( PropertyIds.DayOfWeek );
		}

		/// <summary>
		/// Returns the position of the DayOfWeek object: its day of the week.
		/// </summary>
		protected override int GetSubObjectPosition( SubObjectBase subObject )
		{
			return (int)((DayOfWeek)subObject).DayOfTheWeek;
		}

		/// <summary>
		/// Returns true if the specified DayOfWeek object holds settings to save.
		/// </summary>
		protected override bool ShouldSerializeSubObject( SubObjectBase subObject )
		{
			if ( subObject == null )
				return false;

			return ((DayOfWeek)subObject).ShouldSerialize();
		}

		/// <summary>
		/// Resets the specified DayOfWeek object.
		/// </summary>
		protected override void ResetSubItem( SubObjectBase subObject )
		{
			DayOfWeek dayOfWeek = subObject as DayOfWeek;

			if ( dayOfWeek != null )
				dayOfWeek.Reset();
		}

		#endregion // Overrides

		/// <summary>
		/// Returns a type safe enumerator for the collection.
		/// </summary>
		public DayOfWeekEnumerator GetEnumerator()
		{
			return new DayOfWeekEnumerator( this );
		}
	}

	#endregion // DaysOfWeekCollection

	#region DayOfWeekEnumerator

	/// <summary>
	/// Enumerator for the DaysOfWeekCollection class.
	/// </summary>
	public class DayOfWeekEnumerator : DisposableObjectEnumeratorBase
	{
		internal DayOfWeekEnumerator( DaysOfWeekCollection daysOfWeek ) : base( daysOfWeek ) {}

		/// <summary>
		/// Gets the current DayOfWeek object in the collection.
		/// </summary>
		public DayOfWeek Current { get { return (DayOfWeek)((IEnumerator)this).Current; } }
	}

	#endregion // DayOfWeekEnumerator
}
