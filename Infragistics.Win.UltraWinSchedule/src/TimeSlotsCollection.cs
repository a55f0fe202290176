#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Collection of TimeSlots used to display expanded day and time slot boundries in a UltraDayView control.
	/// </summary>
	[Serializable()]
	public class TimeSlotsCollection : SubObjectsCollectionBase, ISerializable
	{
		#region Private Variables

		private TimeSlotInterval timeSlotInterval;

		private UltraDayView dayView = null;

		private int initialCapacity = 48;

		#endregion Private Variables

		#region Constructor

		/// <summary>
		/// Builds one slot per TotalTimeSlots entry, each spanning the fixed minute interval,
		/// starting at midnight of a placeholder date so that only hour and minute matter.
		/// </summary>
		internal TimeSlotsCollection( UltraDayView dayView, TimeSlotInterval timeSlotInterval )
		{
			this.dayView = dayView;
			this.timeSlotInterval = timeSlotInterval;

			// populate time slots
			//
			DateTime time = new DateTime( 1, 1, 1, 0, 0, 0 );
			int interval = (int)this.timeSlotInterval;
			// With a 30-minute interval the first slot runs 00:00 to 00:29 and the next starts at
			// 00:30.
			for ( int i = 0; i < this.dayView.TotalTimeSlots; i++ )
			{
				// The end is interval - 1 minutes after the start, so neighbouring slots never
				// share a minute and ContainsTime matches at most one of them.
				Add( time, time.AddMinutes( interval - 1 ) );
				time = time.AddMinutes( interval );
			}

			// Child UI elements are rebuilt once the slots exist so that the display matches the
			// new set.
			if ( null != this.dayView && null != this.dayView.UIElement)
				this.dayView.UIElement.VerifyChildElements( true );
		}

		#endregion // Constructor

		#region Additional Serialization Constructor/Method

		/// <summary>
		/// Serialization Constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected TimeSlotsCollection( SerializationInfo info, StreamingContext context )
		{
			// Time slots are recognised by their stored type rather than by name, because each one
			// is written under its index as the key.
			foreach ( SerializationEntry entry in info )
			{
				if ( entry.ObjectType == typeof( TimeSlot )
					|| entry.ObjectType.IsSubclassOf( typeof( TimeSlot ) ) )
				{
					// Slots are appended in the order the entries are read, so the index order in
					// the stream decides slot order.
					TimeSlot ts = (TimeSlot)Utils.DeserializeProperty( entry, typeof( TimeSlot ), null );
					this.AddTimeSlotHelper( ts );
					continue;
				}

				switch ( entry.Name )
				{
					case "Count":
						// The stored count can only raise the capacity, never lower it below the
						// default of 48.
						this.initialCapacity = Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
						break;

					case "TimeSlotInterval":
						this.timeSlotInterval = (TimeSlotInterval)Utils.DeserializeProperty( entry, typeof( TimeSlotInterval ), this.timeSlotInterval );
						break;
				}
			}
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Each slot is written under its index as text, so "0", "1" and so on, which the
			// serialization constructor relies on to tell slots from the named values.
			Utils.SerializeProperty( info, "Count", this.Count );

			Utils.SerializeProperty( info, "TimeSlotInterval", this.timeSlotInterval );

			for ( int i = 0; i < this.Count; i++ )
			{
				Utils.SerializeProperty( info, i.ToString( ), this[i] );
			}
		}

		#endregion // Additional Serialization Constructor/Method

		#region Methods

		/// <summary>
		/// Returns a typed enumerator that enumerates the items in this collection.
		/// </summary>
		/// <returns>A typed enumerator that enumerates the items in the collection.</returns>
		public TimeSlotEnumerator GetEnumerator()
		{
			return new TimeSlotEnumerator( this );
		}

		/// <summary>
		/// Copies TimeSlots collection data.  NOTE: The number of elements must minimally equal source array size.
		/// </summary>
		/// <param name="array">The destination TimeSlot array.</param>
		/// <param name="index">The index in the destination array at which storing begins.</param>
		public void CopyTo( TimeSlot[] array, int index )
		{
			this.CopyTo( (Array)array, index );
		}

		//InitControl()
		internal void InitControl( UltraDayView dayView )
		{
			this.dayView = dayView;

			// After deserialization the slots carry no owner or change handler, so both are
			// attached here.
			foreach ( TimeSlot timeSlot in this )
			{
				timeSlot.InitControl( dayView );
				timeSlot.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}


		internal TimeSlot Add( DateTime startDateTime, DateTime endDateTime )
		{
			TimeSlot timeSlot = new TimeSlot( this.dayView, startDateTime, endDateTime );
			
			this.AddTimeSlotHelper( timeSlot );
			return timeSlot;
		}

		internal int AddTimeSlotHelper( TimeSlot timeSlot )
		{
			// The change handler is attached before the slot is added, so any change raised while
			// the slot is being added still reaches the collection.
			timeSlot.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			int ret = this.InternalAdd( timeSlot );

			timeSlot.ParentCollection = this;

			return ret;
		}

		internal void Clear()
		{
			// Handlers are detached before the list is emptied, so removed slots stop notifying
			// this collection.
			for ( int i = 0; i < this.Count; i++)
			{
				this[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}

			base.InternalClear();
		}

		/// <summary>
		/// Matches on hour and minute only, ignoring the date. Returns 0 when no slot contains the
		/// time, which cannot be told apart from a match on the first slot.
		/// </summary>
		internal int GetTimeSlotFromTime( DateTime time )
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( this[i].ContainsTime( time.Hour, time.Minute ) )
					return i;
			}

			return 0;
		}
		#endregion Methods

		#region Properties


		#region Control

		/// <summary>
		/// Returns the <see cref="UltraDayView"/> (owner) of this collection.
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Advanced ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraDayView Control
		{
			get { return this.dayView; }
		}
		#endregion Control

		#region TimeSlotInterval
		/// <summary>
		/// Returns the TimeSlotInterval.
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Advanced ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public TimeSlotInterval TimeSlotInterval
		{
			get { return this.timeSlotInterval; }
		}
		#endregion TimeSlotInterval

		#region this[int index]

		/// <summary>
		/// Indexer. Returns a TimeSlot from the collection based on supplied index.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public TimeSlot this[ int index ]
		{
			get { return (TimeSlot)this.GetItem( index ); }
		}

		#endregion this[int index]

		#region InitialCapacity

		/// <summary>
		/// Initial capacity of the collection.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}
		#endregion // InitialCapacity

		#region ReadOnly Properties

		#region IsReadOnly

		/// <summary>
		/// Indicates whether the collection is readonly.
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Advanced ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override bool IsReadOnly { get { return true; } }
		#endregion // IsReadOnly

		#region DayView

		/// <summary>
		/// Returns the DayView.
		/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Advanced ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraDayView DayView { get { return this.dayView; } }
		#endregion // DayView
		#endregion ReadOnly Properties
		#endregion Properties
	}

	/// <summary>
	/// Class for enumerating the items in a TimeSlotsCollection.
	/// </summary>
	public class TimeSlotEnumerator : DisposableObjectEnumeratorBase
	{
		internal TimeSlotEnumerator( TimeSlotsCollection TimeSlots ) : base( TimeSlots )
		{}

		/// <summary>
		/// Returns the current TimeSlot in the enumeration.
		/// </summary>
		public TimeSlot Current { get { return (TimeSlot)((IEnumerator)this).Current; } }
	}
}
