using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;


namespace Infragistics.Win.UltraWinSchedule
{
	#region CancelableAppointmentEventArgs Class

	/// <summary> 
	/// A class that exposes the data that is available with a cancelable appointment-related event.
	/// </summary>
	public class CancelableAppointmentEventArgs : System.ComponentModel.CancelEventArgs
	{
		private Appointment appointment = null;

		/// <summary>
		/// Constructor for the CancelableAppointmentEventArgs class.
		/// </summary>
		/// <param name="appointment">The appointment associated with this event.</param>
		public CancelableAppointmentEventArgs( Appointment appointment )
		{
			this.appointment = appointment;
		}

		/// <summary>
		/// Returns the Appointment associated with this event.
		/// </summary>
		public Appointment Appointment
		{
			get
			{
				return this.appointment;
			}
		}

	}

	#endregion CancelableAppointmentEventArgs Class
		
	#region BeforeRecurringAppointmentDeletedEventArgs Class

	/// <summary> 
	/// A class that exposes the data that is available with the BeforeRecurringAppointmentDeleted event.
	/// </summary>
	public class BeforeRecurringAppointmentDeletedEventArgs : CancelableAppointmentEventArgs
	{
		private RecurrenceEditType recurrenceEditType = RecurrenceEditType.UserSelect;

		/// <summary>
		/// Constructor for the BeforeRecurringAppointmentDeletedEventArgs class.
		/// </summary>
		/// <param name="appointment">The appointment associated with this event.</param>
		/// <param name="recurrenceEditType">The RecurrenceEditType associated with this event.</param>
		public BeforeRecurringAppointmentDeletedEventArgs( Appointment appointment, RecurrenceEditType recurrenceEditType ) : base( appointment )
		{
			// Only a non-null appointment that is in a recurring appointment series is valid here.
			//
			if ((appointment == null) || (appointment.RecurringAppointmentRoot == null))
				throw new Exception( Infragistics.Shared.SR.GetString("RecurrenceEditTypeDialog_Exception_InvalidAppointment") );

			this.recurrenceEditType = recurrenceEditType;
		}

		/// <summary>
		/// Returns or sets the RecurrenceEditType associated with this event.
		/// </summary>
		public RecurrenceEditType RecurrenceEditType
		{
			get
			{
				return this.recurrenceEditType;
			}
			set
			{
				this.recurrenceEditType = value;
			}
		}

		/// <summary>
		/// Returns the AppointmentRecurrence object that is being deleted.
		/// </summary>
		public AppointmentRecurrence Recurrence
		{
			get
			{
				return this.Appointment.RecurringAppointmentRoot.Recurrence;
			}
		}
		
	}

	#endregion BeforeRecurringAppointmentDeletedEventArgs Class
		
	#region DisplayAppointmentRecurrenceDialogEventArgs Class

	/// <summary> 
	/// A class that exposes the data that is available with the DisplayRecurrenceDialog event.
	/// </summary>
	public class DisplayAppointmentRecurrenceDialogEventArgs : CancelableAppointmentEventArgs
	{
		private bool allowNoEndDate = true;

		/// <summary>
		/// Constructor for the DisplayAppointmentRecurrenceDialogEventArgs class.
		/// </summary>
		/// <param name="appointment">The Appointment associated with this instance.</param>
		public DisplayAppointmentRecurrenceDialogEventArgs( Appointment appointment ) : base ( appointment )
		{
		}

		/// <summary>
		/// Constructor for the DisplayAppointmentRecurrenceDialogEventArgs class.
		/// </summary>
		/// <param name="appointment">The Appointment associated with this instance.</param>
		/// <param name="allowNoEndDate">A bool that indicates if the no end date recurrence option is allowed.</param>
		public DisplayAppointmentRecurrenceDialogEventArgs( Appointment appointment, bool allowNoEndDate ) : base ( appointment )
		{
			this.allowNoEndDate = allowNoEndDate;
		}

		/// <summary>
		/// Returns or sets a bool that indicates if the no end date recurrence option is allowed.
		/// </summary>
		public bool AllowNoEndDate
		{
			get
			{
				return this.allowNoEndDate;
			}
			set
			{
				this.allowNoEndDate = value;
			}
		}

		/// <summary>
		/// Returns true if an existing recurrence has been set on the Appointment.
		/// </summary>
		public bool IsExistingRecurrence
		{
			get
			{
				// An appointment counts as already recurring whether it is the root, with
				// Recurrence set, or an occurrence or variance that points to a root.
				return this.Appointment.Recurrence != null || this.Appointment.RecurringAppointmentRoot != null;
			}
		}
	}

	#endregion DisplayAppointmentRecurrenceDialogEventArgs Class

	#region AppointmentEventArgs Class

	/// <summary> 
	/// A class that exposes the data that is available with an appointment-related event.
	/// </summary>
	public class AppointmentEventArgs : System.EventArgs
	{
		private Appointment appointment = null;

		/// <summary>
		/// Constructor for the AppointmentEventArgs class.
		/// </summary>
		/// <param name="appointment">The appointment associated with this event.</param>
		public AppointmentEventArgs( Appointment appointment)
		{
			this.appointment = appointment;
		}

		/// <summary>
		/// Returns the Appointment associated with this event.
		/// </summary>
		public Appointment Appointment
		{
			get
			{
				return this.appointment;
			}
		}
	}

	#endregion AppointmentEventArgs Class

	#region AfterRecurringAppointmentDeletedEventArgs Class

	/// <summary> 
	/// A class that exposes the data that is available with the AfterRecurringAppointmentDeleted event.
	/// </summary>
	public class AfterRecurringAppointmentDeletedEventArgs : AppointmentEventArgs
	{
		private bool isVariance = false;
		private bool isRecurringAppointmentRoot = false;

		/// <summary>
		/// Constructor for the AfterRecurringAppointmentDeletedEventArgs class.
		/// </summary>
		/// <param name="appointment">The appointment associated with this event.</param>
		/// <param name="isVariance">Indicates if the Appointment associated with this event is a variance to an occurrence within an AppointmentRecurrence.</param>
		/// <param name="isRecurringAppointmentRoot">Indicates if the Appointment associated with this event is the root of an AppointmentRecurrence.</param>
		public AfterRecurringAppointmentDeletedEventArgs( Appointment appointment, bool isVariance, bool isRecurringAppointmentRoot ) : base ( appointment )
		{
			this.isVariance = isVariance;
			this.isRecurringAppointmentRoot = isRecurringAppointmentRoot;
		}


		/// <summary>
		/// Indicates if the Appointment associated with this event is a variance to an occurrence within an AppointmentRecurrence.
		/// </summary>
		public bool IsVariance
		{
			get
			{
				return this.isVariance;
			}
		}

		/// <summary>
		/// Indicates if the Appointment associated with this event is the root of an AppointmentRecurrence.
		/// </summary>
		public bool IsRecurringAppointmentRoot
		{
			get
			{
				return this.isRecurringAppointmentRoot;
			}
		}

	}

	#endregion AfterRecurringAppointmentDeletedEventArgs Class

	#region VariancesCollection

    /// <summary>
    /// A collection that represents all variance appointments within a given <see cref="Infragistics.Win.UltraWinSchedule.AppointmentRecurrence"/>.
    /// </summary>
    /// <seealso cref="Infragistics.Win.UltraWinSchedule.AppointmentRecurrence.Variances"/>
	[Serializable]
	public class VariancesCollection : Infragistics.Shared.SubObjectsCollectionBase, ISerializable
	{
		private AppointmentRecurrence owningRecurrence = null;
		private int initialCapacity = 50;
		private int appointmentsCollectionVersion = 0;

		// Guards against re-entrant calls back into VerifyCollectionIsUpToDate.
		//
		private bool isVerifyingCollection = false;

		#region Constructor

		internal VariancesCollection( AppointmentRecurrence owningRecurrence ) : base( )
		{
			// This constructor should not be called without an associated AppointmentRecurrence,
			// so it should be impossible for this to be null.
			//
			if ( null == owningRecurrence )
				throw new Exception( "Null AppointmentRecurrence specified in VariancesCollection constructor." );
		
			this.owningRecurrence = owningRecurrence;
		}

		#endregion Constructor

		#region Base Class Overrides

		#region Count

        /// <summary>
        /// Returns the number of <see cref="Appointment"/> objects contained within the collection.
        /// </summary>
        public override int Count
		{
			get
			{
				// With no calendar reachable through the root appointment there is nothing to sync
				// against, so 0 is returned and the cached list is never read.
				bool calendarInfoIsNull = ( null == this.CalendarInfo );
				
				// If the collection does not have access to a UltraCalendarInfo, it cannot
				// contain any Appointment objects, so assume that there are none.
				//
				if ( calendarInfoIsNull )
					return 0;

				this.VerifyCollectionIsUpToDate();

				return base.Count;
			}
		}

		#endregion Count

		#region All

        /// <summary>
        /// Returns an array of all <see cref="Appointment"/> objects contained within the collection.
        /// </summary>
        /// <remarks>
        /// <para class="body">Items cannot be directly assigned to the <b>All</b> property for an 
        /// <see cref="Infragistics.Win.UltraWinSchedule.VariancesCollection"/> because that collection  
        /// is read-only.</para>
        /// </remarks>
		public override object[] All
		{
			get
			{
				this.VerifyCollectionIsUpToDate();

				return base.All;
			}
			set
			{
				// The collection is read-only; its contents come only from the calendar's
				// appointments.
				throw new NotSupportedException( );
			}
		}

		#endregion All

		#region IsReadOnly

        /// <summary>
        /// Returns true indicating that items cannot be directly added to or removed from the collection.
        /// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}

		#endregion IsReadOnly

		#endregion Base Class Overrides

		#region Private/Internal Properties/Methods/Indexers

		#region CalendarInfo

		internal UltraCalendarInfo CalendarInfo
		{
			get
			{
				// Null is returned when the recurrence or its root appointment is missing; every
				// member that needs the calendar checks for this.
				if ( null == this.owningRecurrence || null == this.owningRecurrence.RootAppointment )
					return null;

				return this.owningRecurrence.RootAppointment.CalendarInfo;
			}
		}

		#endregion CalendarInfo

		#region RootAppointment

		internal Appointment RootAppointment
		{
			get
			{
				// Unlike CalendarInfo, this does not check owningRecurrence for null, so it is
				// only valid after construction or InitRecurrence.
				return this.owningRecurrence.RootAppointment;
			}
		}

		#endregion RootAppointment

		#region VerifyCollectionIsUpToDate

		private void VerifyCollectionIsUpToDate( )
		{
			// Re-entrant calls, for example through Count or the indexer while the list is being
			// rebuilt, return at once and use the partly built list instead of recursing.
			if ( this.isVerifyingCollection )
				return;

			try
			{
				this.isVerifyingCollection = true;

				if ( null == this.CalendarInfo )
					return;

				if ( this.appointmentsCollectionVersion != this.CalendarInfo.Appointments.Version )
				{
					// The cached list is rebuilt from scratch whenever the calendar's Appointments
					// version differs from the one last seen, so any change to that collection
					// (even one unrelated to this recurrence) forces a full rescan. Callers never
					// see stale variances, at the cost of a linear pass over every appointment.
					this.InternalClear( );

					for ( int i = 0; i < this.CalendarInfo.Appointments.Count; i++ )
					{
						Appointment appointment = this.CalendarInfo.Appointments[ i ];

						// An appointment belongs here only when its RecurringAppointmentRoot is
						// this recurrence's root appointment, compared by reference; appointments
						// from other series or with no root are skipped.
						if ( appointment.RecurringAppointmentRoot == this.owningRecurrence.RootAppointment )
							this.InternalAdd( appointment );
					}					

					// The version is recorded only after the rebuild finishes, so an exception
					// part way through leaves the versions unequal and the next call rebuilds
					// again.
					this.appointmentsCollectionVersion = this.CalendarInfo.Appointments.Version;
				}
			}
			finally
			{
				// Resetting the flag in finally keeps an exception or the early return for a
				// missing CalendarInfo from leaving every later sync disabled.
				this.isVerifyingCollection = false;
			}
		}

		#endregion VerifyCollectionIsUpToDate

		#region Add

		internal void Add( Appointment appointment )
		{
            this.Add( appointment, true );
        }

		internal void Add( Appointment appointment, bool addToAppointmentsCollection )
		{
			// Check if this appointment is already in the variances.
			//
			if ( this.Contains( appointment ) )
				return;

			if ( addToAppointmentsCollection )
			{
				// make sure we have the wire up with the parent appointment.
				//
				if ( null == this.CalendarInfo )
					throw new Exception( "Can't add an Appointment to the Variances collection when the associated AppointmentRecurrence does not have a RootAppointment assigned." );

				// Syncing before adding to the calendar means the stale cache is rebuilt first;
				// the calendar add then changes the version again, so the next access rescans and
				// picks up the new appointment through its RecurringAppointmentRoot.
				this.VerifyCollectionIsUpToDate( );

				// The appointment must already have RecurringAppointmentRoot set to this root, or
				// the next re-sync drops it from the variances.
				this.CalendarInfo.Appointments.Add( appointment );
			}

			// With addToAppointmentsCollection false, the appointment is only cached and is not
			// added to the calendar; it stays here only until the next re-sync.
			this.InternalAdd( appointment );

			// The collection was modified, so bump the version of the recurrence.
			//
			// This causes the version to get bumped twice for every variance added
			// because the version is also increased when the Appointment.RecurringAppointmentRoot
			// property is set (which is required for this method to work).  Bumping the version
			// an additional time won't hurt anything, and involves less wiring between the
			// classes than would updating the version when the property is set would.
			//
			if ( null != this.RootAppointment )
				this.RootAppointment.Recurrence.BumpVariancesVersion( );
		}

		#endregion Add

		#region Remove

		internal void Remove( Appointment appointment )
		{
			// make sure we have the wire up with the parent appointment.
			//
			if ( null == this.CalendarInfo )
				throw new Exception( "Can't remove an Appointment from the Variances collection when the associated AppointmentRecurrence does not have a RootAppointment assigned." );

			this.VerifyCollectionIsUpToDate( );

			// RemoveHelper is called with false; what that flag controls is not shown here, so
			// keep it as is when changing this call.
			this.CalendarInfo.Appointments.RemoveHelper( appointment, false );

			this.InternalRemove( appointment );
		}

		#endregion Remove

		#region Clear

        /// <summary>
        /// Removes the elements from the collection.
        /// </summary>
		internal void Clear( )
		{
			// make sure we have the wire up with the parent appointment.
			//
			if ( null == this.CalendarInfo )
				throw new Exception( "Can't clear the Variances collection when it is not associated with a RootAppointment." );

			this.VerifyCollectionIsUpToDate( );

			int count = this.Count;
			// Iterating from the end keeps the remaining indexes valid while appointments are
			// removed from the calendar.
			for ( int i = count - 1; i >= 0; i-- )
			{
				// Count above has re-synced, so List holds exactly the calendar's current
				// variances for this root.
				Appointment appointment = this.List[i] as Appointment;

				// The link to the root is cleared before removal, so a re-sync during the calendar
				// removal no longer matches this appointment.
				appointment.RemoveRecurringAppointmentRoot( );
				
				this.CalendarInfo.Appointments.Remove( appointment );
			}

			this.InternalClear( );

			// Set the version to be different from that of the CalendarInfo.Appointments
			// collection so that next time VerifyCollectionIsUpToDate is called this variances
			// collection is re-synchronized.
            this.appointmentsCollectionVersion = this.CalendarInfo.Appointments.Version + 1;
		}

		#endregion Clear

		#region Indexers

		#region By Index
        /// <summary>
        /// Returns the <see cref="Appointment"/> at the specified position within the collection.
        /// </summary>
		public new Appointment this[ int index ]
		{
			get
			{
				this.VerifyCollectionIsUpToDate( );

				return (Appointment)this.GetItem( index );
			}
		}

		#endregion By Index
		
		#region By OriginalDate
        /// <summary>
        /// Returns the <see cref="Appointment"/> for the occurrence that originally started on the specified date.
        /// </summary>
		public Appointment this[ DateTime originalStartDate ]
		{
			get
			{
				this.VerifyCollectionIsUpToDate();

				// Count re-syncs again on every pass, which is harmless here because the version
				// was just brought up to date.
				for ( int i = 0; i < this.Count; i++ )
				{
					Appointment appt = (Appointment)this.GetItem( i );

					if ( null != appt )
					{
						// Only the date part is compared, so any time of day on the original
						// occurrence date matches; if several variances share that date, the first
						// in list order wins.
						if( appt.OriginalStartDateTime.Date == originalStartDate.Date ) 
							return appt;
					}
				}

				// Variance not found
				return null;
			}
		}
		#endregion By OriginalDate

		#endregion Indexers
		#endregion Private/Internal Properties/Methods/Indexers
		
		#region Protected/Public Properties/Methods


		#region InitialCapacity

        /// <summary>
        /// Returns the initial capacity of the collection
        /// </summary>
        [ Browsable(false ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override int InitialCapacity 
		{
			get 
			{
				return this.initialCapacity;
			}
		}

		#endregion InitialCapacity

		#region AppointmentRecurrence

        /// <summary>
        /// Returns the <see cref="AppointmentRecurrence"/> associated with this collection.
        /// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public AppointmentRecurrence AppointmentRecurrence
		{
			get 
			{
				return this.owningRecurrence;
			}

		}

		#endregion AppointmentRecurrence

		#region GetEnumerator

        /// <summary>
        /// Exposes an enumerator that can iterate through the contents of the <see cref="Appointment"/> collection.
        /// </summary>
		public VariancesEnumerator GetEnumerator() 
		{
			this.VerifyCollectionIsUpToDate();

			return new VariancesEnumerator( this );
		}

		#endregion GetEnumerator

		#region IndexOf

		// No IndexOf method overload is required because the version that accepts an 
		// object is more specialized and will be used for both object and Appointment
		// parameters
		public override int IndexOf( object obj ) 
		{
			bool isNull = ( null == this.CalendarInfo );
			
			// If the collection does not have access to a UltraCalendarInfo, it cannot
			// contain any Appointment objects, so we will act like no member could
			// be found.
			//
			if ( isNull )
				return -1;

			this.VerifyCollectionIsUpToDate();

			return this.List.IndexOf( obj );
		}

		#endregion IndexOf

		#endregion Protected/Public Properties/Methods
		
		#region ISerializable

		#region Constructor

		/// <summary>
		/// Deserialization constructor. When overriden in a derived class also call this constructor on the base class.
		/// </summary>
		/// <param name="info">Serialization Info</param>
		/// <param name="context">Streaming Context</param>
		protected VariancesCollection( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				Appointment a;

				// Any entry holding an Appointment, whatever its name, is treated as a variance;
				// only the remaining entries are matched by name below.
				if ( entry.ObjectType == typeof( Appointment ) || entry.ObjectType.IsSubclassOf( typeof( Appointment ) ) ||
					entry.Value is Appointment )
				{
					a = Utils.DeserializeProperty( entry, typeof( Appointment ), null ) as Appointment;
					
					if ( null != a )
						this.List.Add( a );
				}
				else 
				{ 
					switch ( entry.Name )
					{
						case "OwningRecurrence":
							// The owning recurrence can come back null here, so InitRecurrence is
							// the way to attach it after deserialization; members that read
							// RootAppointment through it assume it has been set.
							this.owningRecurrence = (AppointmentRecurrence)Utils.DeserializeProperty( entry, typeof( AppointmentRecurrence ), this.owningRecurrence );
							break;

						case "Count":
							// The stored count only raises the capacity and never lowers it below
							// the default of 50; a count of 0 keeps 50.
							this.initialCapacity = Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
							break;

						case "Tag":
							this.DeserializeTag( entry );
							break;

						default:
							break;
					}
				}
			}
		}

		#endregion Constructor

		#region ISerializable.GetObjectData

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty( info, "OwningRecurrence", this.owningRecurrence );

            // Don't use this.Count because that verifies the collection is up to date
            // and the count is inaccurate because the collection will be empty.
            //
			Utils.SerializeProperty( info, "Count", base.Count );

			// Each variance is stored under its index as the entry name; the deserialization
			// constructor ignores names and picks out entries by type, so order and naming only
			// need to be unique.
			for ( int i = 0; i < base.Count; i++ )
				Utils.SerializeProperty( info, i.ToString(), this[i] );

			this.SerializeTag( info );
		}

		#endregion ISerializable.GetObjectData

		#region InitRecurrence

		internal void InitRecurrence( AppointmentRecurrence recurrence )
		{
			this.owningRecurrence = recurrence;
		}

		#endregion InitRecurrence

		#endregion ISerializable

    }

	#endregion VariancesCollection

	#region VariancesEnumerator Class

	/// <summary>
	/// The returned enumerator type.
	/// </summary>
	public class VariancesEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
	{
		internal VariancesEnumerator( VariancesCollection variances ) : base( variances ) { }

		/// <summary>
		/// Returns the current item.
		/// </summary>
		public new Appointment Current
		{
			get
			{
				// The cast assumes every item is an Appointment; since the collection is read-only
				// and filled only with appointments, this holds.
				return (Appointment)((System.Collections.IEnumerator)this).Current;
			}
		}
	}

	#endregion VariancesEnumerator Class
}
