#region Using directives
using System;
using System.Runtime.Serialization;

using Infragistics.Shared;
#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region DaysOfYearCollection

	/// <summary>
	/// A collection of the 366 DayOfYear objects of an UltraCalendarInfo, indexed by the day number (1-366).
	/// </summary>
	[Serializable()]
	public class DaysOfYearCollection : UltraScheduleInfoArray, ISerializable
	{
		private const int NumberOfDays = 366;

		internal DaysOfYearCollection( UltraCalendarInfo owningCalendarInfo ) : base( owningCalendarInfo, NumberOfDays )
		{
			// Base 1 so that an index equals the day number, as DateTime.DayOfYear gives it.
			this.ArrayBase = 1;
		}

		/// <summary>
		/// Constructor used to recreate a serialized object.
		/// </summary>
		protected DaysOfYearCollection( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		/// <summary>
		/// Returns the DayOfYear object with the specified day number (1-366).
		/// </summary>
		public DayOfYear this[ int index ] { get { return (DayOfYear)this.GetItem( index, true ); } }

		#region Overrides

		/// <summary>
		/// Returns a new DayOfYear object for the specified day number.
		/// </summary>
		protected override SubObjectBase CreateSubObject( int index )
		{
			return new DayOfYear( this.CalendarInfo, index );
		}

		/// <summary>
		/// Hands the owning UltraCalendarInfo to the DayOfYear object.
		/// </summary>
		protected override void InitializeSubObject( SubObjectBase subObject, UltraCalendarInfo owningCalendarInfo )
		{
			DayOfYear dayOfYear = subObject as DayOfYear;

			if ( dayOfYear != null )
				dayOfYear.InitCalendarInfo( owningCalendarInfo );
		}

		/// <summary>
		/// Called when any property of a DayOfYear object changes.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.DayOfYear, propChange );
		}

		/// <summary>
		/// Called when the array changes.
		/// </summary>
		protected override void ArrayChanged()
		{
			this.NotifyPropChange( PropertyIds.DayOfYear );
		}

		/// <summary>
		/// Returns the position of the DayOfYear object: its day number.
		/// </summary>
		protected override int GetSubObjectPosition( SubObjectBase subObject )
		{
			return ((DayOfYear)subObject).DayNumber;
		}

		/// <summary>
		/// Returns true if the specified DayOfYear object holds settings to save.
		/// </summary>
		protected override bool ShouldSerializeSubObject( SubObjectBase subObject )
		{
			if ( subObject == null )
				return false;

			return ((DayOfYear)subObject).ShouldSerialize();
		}

		/// <summary>
		/// Resets the specified DayOfYear object.
		/// </summary>
		protected override void ResetSubItem( SubObjectBase subObject )
		{
			DayOfYear dayOfYear = subObject as DayOfYear;

			if ( dayOfYear != null )
				dayOfYear.Reset();
		}

		#endregion // Overrides
	}

	#endregion // DaysOfYearCollection
}
