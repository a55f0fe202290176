#region Using directives
using System;
using System.Runtime.Serialization;

using Infragistics.Shared;
#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region DaysOfYearLookCollection

	/// <summary>
	/// A collection of the 366 DayLook objects of an UltraCalendarLook, indexed by the day number (1-366).
	/// </summary>
	[Serializable()]
	public class DaysOfYearLookCollection : UltraScheduleLookArray, ISerializable
	{
		private const int NumberOfDays = 366;

		internal DaysOfYearLookCollection( UltraCalendarLook owningCalendarLook ) : base( owningCalendarLook, NumberOfDays )
		{
			// Base 1 so that an index equals the day number, as DateTime.DayOfYear gives it.
			this.ArrayBase = 1;
		}

		/// <summary>
		/// Constructor used to recreate a serialized object.
		/// </summary>
		protected DaysOfYearLookCollection( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		/// <summary>
		/// Returns the DayLook object with the specified day number (1-366).
		/// </summary>
		public DayLook this[ int index ] { get { return (DayLook)this.GetItem( index, true ); } }

		/// <summary>
		/// With createIfNull set to false, a day that was never styled returns null instead of
		/// creating an empty look.
		/// </summary>
		internal DayLook GetDayLook( int index, bool createIfNull )
		{
			return (DayLook)this.GetItem( index, createIfNull );
		}

		#region Overrides

		/// <summary>
		/// Returns a new DayLook object for the specified day number.
		/// </summary>
		protected override SubObjectBase CreateSubObject( int index )
		{
			return new DayLook( this.CalendarLook, index );
		}

		/// <summary>
		/// Hands the owning UltraCalendarLook to the DayLook object.
		/// </summary>
		protected override void InitializeSubObject( SubObjectBase subObject, UltraCalendarLook owningCalendarLook )
		{
			DayLook dayLook = subObject as DayLook;

			if ( dayLook != null )
				dayLook.InitCalendarLook( owningCalendarLook );
		}

		/// <summary>
		/// Called when any property of a DayLook object changes.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.DayLook, propChange );
		}

		/// <summary>
		/// Called when the array changes.
		/// </summary>
		protected override void ArrayChanged()
		{
			this.NotifyPropChange( PropertyIds.DayLook );
		}

		/// <summary>
		/// Returns the position of the DayLook object: its day number.
		/// </summary>
		protected override int GetSubObjectPosition( SubObjectBase subObject )
		{
			return ((DayLook)subObject).DayNumber;
		}

		/// <summary>
		/// Returns true if the specified DayLook object holds settings to save.
		/// </summary>
		protected override bool ShouldSerializeSubObject( SubObjectBase subObject )
		{
			if ( subObject == null )
				return false;

			return ((DayLook)subObject).ShouldSerialize();
		}

		/// <summary>
		/// Resets the specified DayLook object.
		/// </summary>
		protected override void ResetSubItem( SubObjectBase subObject )
		{
			DayLook dayLook = subObject as DayLook;

			if ( dayLook != null )
				dayLook.Reset();
		}

		#endregion // Overrides

		/// <summary>
		/// Returns a type safe enumerator for the collection.
		/// </summary>
		public DayLookEnumerator GetEnumerator()
		{
			return new DayLookEnumerator( this );
		}
	}

	#endregion // DaysOfYearLookCollection
}
