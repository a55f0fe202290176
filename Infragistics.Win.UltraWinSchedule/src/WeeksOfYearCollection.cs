namespace Infragistics.Win.UltraWinSchedule
{
    using System;
    using System.Collections;
	using System.Runtime.Serialization;
    using System.Security.Permissions;
    using Infragistics.Shared;
	/// <summary>WeeksOfYearCollection.</summary>
	[Serializable()]
	public class WeeksOfYearCollection : 
		UltraScheduleInfoArray, ISerializable
	{
		/// <summary>
		/// This must equal WeekOfYear.maxWeekNumber, because every index up to it is turned into a
		/// WeekOfYear by CreateSubObject.
		/// </summary>
		private const int NumberOfWeeks	= 54;

		#region Constructor

		/// <summary>Constructor.</summary>
		internal WeeksOfYearCollection( UltraCalendarInfo owningCalendarInfo )
			: base( owningCalendarInfo, NumberOfWeeks)
		{
			// Setting the base to 1 makes the indexer take week numbers directly, so week 1 is
			// item 1 and week 54 is item 54.
			this.ArrayBase			= 1;
		}

		#region ISerializable

		/// <summary>
		/// Constructor.For deseriaization only. Do not use.
		/// </summary>
        protected WeeksOfYearCollection( SerializationInfo info, StreamingContext context ) : base(info, context) {}

		#endregion

        #endregion	//	Constructor

		#region Indexer

		/// <summary>Returns the week with the specified 1-based week number.</summary>
		public WeekOfYear this[ int index ]
		{
			get
			{
				// The range is checked here, so an out-of-range index throws before the array is
				// touched.
				if ( index < 1 || index > NumberOfWeeks )
					throw new ArgumentOutOfRangeException( SR.GetString( "LER_Exception_363" ), index, SR.GetString( "LER_Exception_364", 1, NumberOfWeeks ) );

				// Passing true lets the base create the item when it is first asked for, so every
				// valid index returns a week.
				return (WeekOfYear)this.GetItem( index, true );
			}
		}

		#endregion	//	Indexer

		#region Base class overrides

		#region CreateSubObject
		/// <summary>Used to create a sub item.</summary>
		protected override SubObjectBase CreateSubObject( int index )
		{
			// The slot index is used as the week number. It lies in 1-54 because of the indexer
			// check.
			return new WeekOfYear( this.CalendarInfo, index );
		}
		#endregion	//	CreateSubObject

		#region InitializeSubObject

		/// <summary>Used to create a sub item.</summary>
		protected override void InitializeSubObject( SubObjectBase subObject, UltraCalendarInfo owningCalendarInfo )
		{
			// Items restored by deserialization have no owner, so the owner is attached here.
			// Items of any other type are ignored.
			WeekOfYear ws = subObject as WeekOfYear;

			if ( ws != null )
				ws.InitCalendarInfo( owningCalendarInfo );
		}
		#endregion	//	InitializeSubObject

		#region OnSubObjectPropChanged
		/// <summary>Handles the prop change notifications for week elements.</summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Forward the notification to the owner.
			//
			this.NotifyPropChange( PropertyIds.WeekOfYear, propChange );
		}
		#endregion	//	OnSubObjectPropChanged

		#region ArrayChanged

		/// <summary>
		/// Invoked when the array has been changed. Derived classes should override this method to perform any action when the array has been changed.
		/// </summary>
		protected override void ArrayChanged( )
		{
			// A change to the array as a whole is reported under the WeekOfYear id, the same id
			// used for changes to single weeks.
			this.NotifyPropChange( PropertyIds.WeekOfYear );
		}


		#endregion //ArrayChanged

		#region GetSubObjectPosition

		/// <summary>Returns the sub object index (position in the array.).</summary>
		/// <param name="subObject"></param>
		/// <returns>Index of the sub object.</returns>
		protected override int GetSubObjectPosition(SubObjectBase subObject)
		{
			WeekOfYear weekOfYear = subObject as WeekOfYear;
			// The position equals the week number because ArrayBase is 1. The cast assumes only
			// WeekOfYear items are stored here.
			return weekOfYear.WeekNumber;
		}
		#endregion	//	GetSubObjectPosition


		#region GetEnumerator

		/// <summary>Returns enumerator object.</summary>
		new public WeekOfYearEnumerator GetEnumerator()
		{
			return new WeekOfYearEnumerator( this );
		}
		#endregion	//	GetEnumerator
		#region ShouldSerialize
		/// <summary>Used by serializer to figure out if it should serialize a sub member.</summary>
		protected override bool ShouldSerializeSubObject( SubObjectBase subObject )
		{
			// An empty slot writes nothing.
			if ( subObject == null )
				return false;

			WeekOfYear v = (WeekOfYear)subObject;

			// A week left at its defaults is not saved.
			return v.ShouldSerialize();
		}



		#endregion	//	ShouldSerialize


		#endregion Base class overrides


		#region ResetSubItem

		/// <summary>
		/// Resets the specified sub item.
		/// </summary>
		/// <param name="subObject">The sub object.</param>
		protected override void ResetSubItem(SubObjectBase subObject)
		{
			WeekOfYear week = subObject as WeekOfYear;
			
			// Items that are not a WeekOfYear are left untouched.
			if ( null != week )
				week.Reset();
		}
		#endregion	// ResetSubItem


		/// <summary>Copies the weeks to an array.</summary>
		public void CopyTo(WeekOfYear[] array, int index) 
		{
			base.CopyTo( array, index);
		}

	}

	/// <summary>WeekOfYearEnumerator.</summary>
	public class WeekOfYearEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructor

		internal WeekOfYearEnumerator( WeeksOfYearCollection weeks ) : base(weeks)
		{
		}
		#endregion	//	Constructor

		/// <summary>Current.</summary>
		public WeekOfYear Current 
		{
			get
			{
				// This casts the base enumerator's current item to WeekOfYear, which throws if a
				// slot holds another type.
				return ((WeekOfYear)(((System.Collections.IEnumerator)(this)).Current));
			}
		}

	}
}
