#region Using directives
using System;
using System.Runtime.Serialization;

using Infragistics.Shared;
#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region DaysOfWeekLookCollection

	/// <summary>
	/// A collection of the 7 DayOfWeekLook objects of an UltraCalendarLook, indexed by the day of the week.
	/// </summary>
	[Serializable()]
	public class DaysOfWeekLookCollection : UltraScheduleLookArray, ISerializable
	{
		private const int NumberOfDays = 7;

		internal DaysOfWeekLookCollection( UltraCalendarLook owningCalendarLook ) : base( owningCalendarLook, NumberOfDays )
		{
			// Base 0 so that an index equals the DayOfWeekEnum value.
			this.ArrayBase = 0;
		}

		/// <summary>
		/// Constructor used to recreate a serialized object.
		/// </summary>
		protected DaysOfWeekLookCollection( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		/// <summary>
		/// Returns the DayOfWeekLook object for the specified day.
		/// </summary>
		public DayOfWeekLook this[ DayOfWeekEnum dayOfWeek ] { get { return (DayOfWeekLook)this.GetItem( (int)dayOfWeek, true ); } }

		#region Overrides

		/// <summary>
		/// Returns a new DayOfWeekLook object for the day at the specified index.
		/// </summary>
		protected override SubObjectBase CreateSubObject( int index )
		{
			return new DayOfWeekLook( this.CalendarLook, (DayOfWeekEnum)index );
		}

		/// <summary>
		/// Hands the owning UltraCalendarLook to the DayOfWeekLook object.
		/// </summary>
		protected override void InitializeSubObject( SubObjectBase subObject, UltraCalendarLook owningCalendarLook )
		{
			DayOfWeekLook dayOfWeekLook = subObject as DayOfWeekLook;

			if ( dayOfWeekLook != null )
				dayOfWeekLook.InitCalendarLook( owningCalendarLook );
		}

		/// <summary>
		/// Called when any property of a DayOfWeekLook object changes.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.DayOfWeekLook, propChange );
		}

		/// <summary>
		/// Called when the array changes.
		/// </summary>
		protected override void ArrayChanged()
		{
			this.NotifyPropChange( PropertyIds.DayOfWeekLook );
		}

		/// <summary>
		/// Returns the position of the DayOfWeekLook object: its day of the week.
		/// </summary>
		protected override int GetSubObjectPosition( SubObjectBase subObject )
		{
			return (int)((DayOfWeekLook)subObject).DayOfWeek;
		}

		/// <summary>
		/// Returns true if the specified DayOfWeekLook object holds settings to save.
		/// </summary>
		protected override bool ShouldSerializeSubObject( SubObjectBase subObject )
		{
			if ( subObject == null )
				return false;

			return ((DayOfWeekLook)subObject).ShouldSerialize();
		}

		/// <summary>
		/// Resets the specified DayOfWeekLook object.
		/// </summary>
		protected override void ResetSubItem( SubObjectBase subObject )
		{
			DayOfWeekLook dayOfWeekLook = subObject as DayOfWeekLook;

			if ( dayOfWeekLook != null )
				dayOfWeekLook.Reset();
		}

		#endregion // Overrides
	}

	#endregion // DaysOfWeekLookCollection
}
