/*
 * Holds the VisibleDay objects for an UltraDayView, with at most one per exact DateTime. The
 * internal Add overloads build a VisibleDay from a Day, a single date or a date range. All of them
 * pass through Add(VisibleDay), which enforces the day view's resolved maximum and the date
 * uniqueness, hooks the day's change event and raises a VisibleDays notification. Clear and Remove
 * unhook days before dropping them, and Remove also disposes the day it removes. Lookups by date
 * scan the items in order, and VisibleDayEnumerator gives typed enumeration.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Infragistics.Shared;
using System.Runtime.Serialization.Formatters;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A read-only collection of <see cref="VisibleDay"/> objects.	
	/// </summary>
	public class VisibleDaysCollection : SubObjectsCollectionBase
	{
		private UltraDayView dayView = null;
		/// <summary>
		/// Reported to the base as the starting capacity and never changed here.
		/// </summary>
		private int initialCapacity = 5;
		internal VisibleDaysCollection(UltraDayView dayView)

		{
			// The day view supplies the maximum checked in Add and is handed to each VisibleDay
			// created from a date.
			this.dayView = dayView;
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public VisibleDay this[int index]
		{
			get
			{	
				return (VisibleDay) this.GetItem(index);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected override int InitialCapacity
		{
			get { return this.initialCapacity; }
		}

		#region Properties (Public)

		#region IsReadOnly

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Advanced), Browsable(false)]
		public override bool IsReadOnly
		{
			get
			{
				return true;
			}
		}
		
		#endregion IsReadOnly

		#region DayView

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Advanced), Browsable(false)]
		public UltraDayView DayView
		{
			get
			{
				return this.dayView;
			}
		}

		#endregion DayView

		#endregion Properties (Public)

		#region Methods (Internal)

		#region Add

		internal VisibleDay Add(Day day)
		{	
			return this.Add( day.Date );
		}

		/// <summary>
		/// Adds one day for each date in [startDate, endDate), so endDate itself is excluded and an
		/// equal or earlier endDate adds nothing. For example, Jan 1 to Jan 4 adds Jan 1, 2 and 3.
		/// If a later Add throws, the days already added stay in the collection.
		/// </summary>
		internal void Add(System.DateTime startDate, System.DateTime endDate)
		{
			System.DateTime day = startDate;
			while( day < endDate )
			{
				this.Add( day );
				day = day.AddDays( 1 );
			}
		}
	
		internal VisibleDay Add(System.DateTime date)
		{
			VisibleDay vDay = new VisibleDay( this.dayView, date );
			this.Add( vDay );
			return vDay;	
		}

		/// <summary>
		/// Both checks run before subscribing, so a rejected day is neither hooked nor stored. A
		/// maximum of zero or less means no limit; with a maximum of 7 and seven days present, the
		/// eighth call throws.
		/// </summary>
		internal void Add(VisibleDay visibleDay)
		{
			int max = this.dayView.MaximumVisibleDaysResolved;
			if ( max > 0 && this.Count >= max )
				throw new InvalidOperationException( SR.GetString("LER_Exception_374", max.ToString() ) );

			// Uses exact DateTime equality, so the same day with a different time of day does not
			// count as a duplicate.
			if ( this.Exists( visibleDay.Date ) )
				throw new InvalidOperationException( SR.GetString("LER_Exception_375", visibleDay.Date.ToShortDateString() ) );

			// Lets property changes on a day bubble up through this collection; Clear and Remove
			// detach the handler again.
			visibleDay.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.InternalAdd( visibleDay );

			this.NotifyPropChange( PropertyIds.VisibleDays );
		}

		#endregion Add

		#region Clear

		/// <summary>
		/// Unhooks every day before clearing but, unlike Remove, does not dispose them.
		/// </summary>
		internal void Clear()
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				this[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}
			this.InternalClear();
			this.NotifyPropChange( PropertyIds.VisibleDays );
		}

		#endregion Clear

		#region Remove

		internal void RemoveAt(int index)
		{
			this.Remove( this[index] );
		}

		internal void Remove(VisibleDay value)
		{
			// A null day is ignored without raising a notification.
			if ( value == null )
				return;

			value.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove( value );
			// Disposed only after it is unhooked and removed, so the caller must not reuse the day
			// it passed in.
			value.Dispose();

			this.NotifyPropChange( PropertyIds.VisibleDays, null );
		}

		#endregion Remove

		#region GetIndexOf

		/// <summary>
		/// Matches with Equals on the object, unlike IndexOf(DateTime), which compares dates.
		/// </summary>
		internal int GetIndexOf(VisibleDay visibleDay)
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( this[i].Equals( visibleDay ) )
					return i;
			}
			return -1;
		}

		#endregion GetIndexOf

		#endregion Methods (Internal)

		#region Properties (Internal)

		#region FirstVisibleDay

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Advanced), Browsable(false)]
		internal VisibleDay FirstVisibleDay
		{
			get { return this[0]; }
		}

		#endregion FirstVisibleDay

		#region LastVisibleDay

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Advanced), Browsable(false)]
		internal VisibleDay LastVisibleDay
		{
			get { return this[this.Count-1]; }
		}

		#endregion LastVisibleDay

		#endregion Properties (Internal)

		#region Properties (Public)

		#region this[DateTime date]
	
		/// <summary>
		/// Scans in order for an exact DateTime match and returns null when none is found, for
		/// example for a date that carries a time of day.
		/// </summary>
		public VisibleDay this[System.DateTime date]
		{
			get
			{	
				for ( int i = 0; i < this.Count; i++ )
				{
					if ( this[i].Date == date )
						return this[i];
				}
				return null;
			}
		}
		#endregion this[DateTime date]

		#endregion Properties (Public)

		#region Methods (Public)

		#region Contains

		public bool Exists(System.DateTime date)
		{
			// Shares IndexOf's exact-date matching, so Add's duplicate check and this lookup
			// agree.
			return this.IndexOf( date )>-1;
		}

		#endregion Contains

		#region GetEnumerator
		
		public VisibleDayEnumerator GetEnumerator()
		{
			return new VisibleDayEnumerator( this );
		}

		#endregion GetEnumerator

		#region Index Of

		public int IndexOf( System.DateTime date )
		{
			int count = this.Count;
			for ( int i = 0; i < count; i++ )
			{
				if ( this[i].Date == date )
					return i;
			}
			return -1;
		}

		#endregion Index Of

		#region CopyTo
		public void CopyTo(VisibleDay[] array, int index)
		{
			base.CopyTo( array, index );
		}
		#endregion CopyTo

		#endregion Methods (Public)
	}

	/// <summary>
	/// A type-safe enumerator object that should be used when enumerating <see cref="VisibleDay"/> objects 
	/// in a <see cref="VisibleDaysCollection"/>.
	/// </summary>
	public class VisibleDayEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructors

		/// <summary>
		/// Current casts each item that the base enumerator yields to VisibleDay.
		/// </summary>
		internal VisibleDayEnumerator( VisibleDaysCollection VisibleDays ) : base( VisibleDays ) { }

		#endregion Constructors
		
		#region Properties

		#region Public

		#region Current

		/// <summary>
		/// Returns the <see cref="VisibleDay"/> item currently being enumerated.
		/// </summary>
		public VisibleDay Current { get { return (VisibleDay)((IEnumerator)this).Current; } }
		#endregion Current

		#endregion Public

		#endregion Properties
	}
}
