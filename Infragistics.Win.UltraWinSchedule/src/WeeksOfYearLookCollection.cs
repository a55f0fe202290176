namespace Infragistics.Win.UltraWinSchedule
{
    using System;
    using System.Collections;
	using System.Runtime.Serialization;
    using System.Security.Permissions;
    using Infragistics.Shared;
    using Infragistics.Win;
	/// <summary>WeeksOfYearLookCollection.</summary>
	[Serializable()]
	public class WeeksOfYearLookCollection : 
		UltraScheduleLookArray, ISerializable
	{
		/// <summary>
		/// This mirrors the 54 slots of WeeksOfYearCollection, so week numbers map one-to-one
		/// between the info and look collections.
		/// </summary>
		private const int numberOfWeeks	= 54;

		#region Constructor

		/// <summary>Constructor.</summary>
		internal WeeksOfYearLookCollection( UltraCalendarLook owningCalendarLook )
			: base( owningCalendarLook, numberOfWeeks)
		{
			// Setting the base to 1 makes indexes equal week numbers, 1 through 54.
			this.ArrayBase			= 1;
		}

		#region ISerializable

		/// <summary>
		/// Constructor.For deseriaization only. Do not use.
		/// </summary>
        protected WeeksOfYearLookCollection( SerializationInfo info, StreamingContext context ) : base(info, context) {}

		#endregion

        #endregion	//	Constructor

		#region Indexer

		/// <summary>Returns the week look with the specified 1-based week number.</summary>
		public WeekLook this[ int index ]
		{
			get
			{
				// No range check is made here, unlike WeeksOfYearCollection. Out-of-range handling
				// is left to GetItem. Passing true creates the look on first access.
				return (WeekLook)this.GetItem( index, true );
			}
		}

		#endregion	//	Indexer

		#region Base class overrides
		#region CreateSubObject
		/// <summary>Used to create a sub item.</summary>
		protected override SubObjectBase CreateSubObject( int index )
		{
			// The slot index is passed through as the week number of the new look.
			return new WeekLook(this.CalendarLook, index);
		}
		#endregion	//	CreateSubObject

		#region InitializeSubObject

		/// <summary>Used to create a sub item.</summary>
		protected override void InitializeSubObject( SubObjectBase subObject, UltraCalendarLook owningCalendarLook )
		{
			// The owning look is attached here to items that were restored without one.
			WeekLook wl = subObject as WeekLook;

			if ( wl != null )
				wl.InitCalendarLook( owningCalendarLook );
		}
		#endregion	//	InitializeSubObject

		#region OnSubObjectPropChanged
		/// <summary>Handles the prop change notifications for week look elements.</summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Forward the notification to the owner calendar look.
			//
			this.NotifyPropChange( PropertyIds.WeekLook, propChange );
		}
		#endregion	//	OnSubObjectPropChanged

		#region ArrayChanged

		/// <summary>
		/// Invoked when the array has been changed. Derived classes should override this method to perform any action when the array has been changed.
		/// </summary>
		protected override void ArrayChanged( )
		{
			// A change to the array as a whole is reported under WeekLook, matching the forwarding
			// of single-item changes.
			this.NotifyPropChange( PropertyIds.WeekLook );
		}


		#endregion //ArrayChanged

		#region GetSubObjectPosition

		/// <summary>Returns the sub object index (position in the array.).</summary>
		/// <param name="subObject"></param>
		/// <returns>Index of the sub object.</returns>
		protected override int GetSubObjectPosition(SubObjectBase subObject)
		{
			WeekLook week = subObject as WeekLook;
			// The position equals the week number because ArrayBase is 1.
			return week.WeekNumber;
		}
		#endregion	//	GetSubObjectPosition


		#region GetEnumerator

		/// <summary>Returns enumerator object.</summary>
		new public WeekLookEnumerator GetEnumerator()
		{
			return new WeekLookEnumerator( this );
		}
		#endregion	//	GetEnumerator
		#region ShouldSerialize
		/// <summary>Used by serializer to figure out if it should serialize a sub member.</summary>
		protected override bool ShouldSerializeSubObject( SubObjectBase subObject )
		{
			// An empty slot writes nothing.
			if ( subObject == null )
				return false;

			WeekLook v = (WeekLook)subObject;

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
			WeekLook week = subObject as WeekLook;
			
			// Items that are not a WeekLook are left untouched.
			if ( null != week )
				week.Reset();
		}
		#endregion	// ResetSubItem


		/// <summary>Copies the array of looks to another look array.</summary>
		public void CopyTo(WeekLook[] array, int index) 
		{
			base.CopyTo( array, index);
		}

	}

	/// <summary>WeekLookEnumerator.</summary>
	public class WeekLookEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructor

		internal WeekLookEnumerator( WeeksOfYearLookCollection weeks ) : base(weeks)
		{
		}
		#endregion	//	Constructor

		/// <summary>Current.</summary>
		public WeekLook Current 
		{
			get
			{
				// This casts the base enumerator's current item to WeekLook.
				return ((WeekLook)(((System.Collections.IEnumerator)(this)).Current));
			}
		}

	}
}
