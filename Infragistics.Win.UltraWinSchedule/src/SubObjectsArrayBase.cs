#region using statements

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion // using statements

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Abstract base class for a fixed size array of subobjects that are created on demand.
	/// </summary>
    [ Serializable, Editor( typeof(SubObjectArrayEditorNone), typeof(UITypeEditor)), TypeConverter( typeof( UltraScheduleArrayConverter ) ) ]
	public abstract class SubObjectsArrayBase : SubObjectsCollectionBase, ISerializable, IEnumerable
	{
		#region Serialization Methods
		/// <summary>
		/// These names are the stored keys, so renaming any of them breaks reading data that was
		/// saved earlier.
		/// </summary>
		private const string serializeTag			= "Tag";
		private const string serializeCount			= "Count";
		private const string serializeArrayBase		= "ArrayBase";
		/// <summary>
		/// Items are stored as this prefix followed by a zero-based slot, such as "ArrayItem0"; the
		/// serialization constructor parses the number that follows the prefix.
		/// </summary>
		private const string serializeItem			= "ArrayItem";
		#endregion

		#region Abstract Methods
		/// <summary>
		/// Creates the subobject for the specified index.
		/// </summary>
		/// <param name="index">The 1-based index of the subobject</param>
		/// <returns>A new <see cref="SubObjectBase"/> object.</returns>
		protected abstract SubObjectBase CreateSubObject( int index );
		/// <summary>
		/// Returns the index of an item in the array base, the same numbering that GetItem(int,
		/// bool) takes; Add subtracts ArrayBase from it.
		/// </summary>
		protected abstract int GetSubObjectPosition( SubObjectBase subObject );
		/// <summary>
		/// Called when the collection of subitems has changed in some way
		/// that should affect the display.
		/// </summary>
		protected abstract void ArrayChanged();

		/// <summary>
		/// Reinitializes the subitem back to default values
		/// </summary>
		protected abstract void ResetSubItem( SubObjectBase subObject );

		/// <summary>
		/// Decides which enumerator IEnumerable.GetEnumerator returns, so the designer walks only
		/// the items worth saving.
		/// </summary>
		protected abstract bool IsDesignMode();

		/// <summary>
		/// Gives a new item added through Add its owner; it may do nothing when there is no owner
		/// yet.
		/// </summary>
		protected abstract void InitSubObject( SubObjectBase subObject );
	
		#endregion Abstract Methods

		/// <summary>
		/// ArrayBase is the index of the first slot as callers see it; with base 1, slot 0 of List
		/// is reached with index 1.
		/// </summary>
		private int				arrayBase = 1;
		/// <summary>
		/// The number of fixed slots; each starts as null and is filled with an item on first
		/// access.
		/// </summary>
		private int				initialCapacity = 1;

		#region Constructor
		
		/// <summary>
		/// The list is filled with nulls so Count equals the fixed size from the start and any
		/// valid index can be assigned directly.
		/// </summary>
		internal SubObjectsArrayBase( int dimensions )
		{
			this.initialCapacity = dimensions;
			for ( int i = 0; i < this.initialCapacity; i++ )
                this.List.Add( null );
		}

		#endregion

		#region Properties
		#region ArrayBase
		protected int ArrayBase
		{
			get
			{
				return this.arrayBase;
			}
			set
			{
				this.arrayBase = value;
			}
		}
		#endregion

		#region CollectionBase
		/// <summary>
		/// This is a read-only public view of ArrayBase, so callers can learn the base without
		/// changing it.
		/// </summary>
		public int CollectionBase
		{
			get
			{
				return this.arrayBase;
			}
		}
		#endregion

		#region GetItem
        /// <summary>
        /// Returns the element at the specified index.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override object GetItem( int index )
        {
            // The public indexer takes a zero-based index and converts it to the base, so
            // GetItem(0) returns the first slot whatever ArrayBase is; on first access it creates
            // the item.
            return this.GetItem( index + this.arrayBase, true );
        }
		#endregion

		#region IsReadOnly
        /// <summary>
        /// Returns a value indicating whether the element is read-only.
        /// </summary>
        public override bool IsReadOnly 
		{
			get
			{
				return true;
			}
		}
		#endregion

		#region InitialCapacity
		// Skipping this file for doc commenting
		// <exclude />
		protected override int InitialCapacity
		{
			get 
			{
				return this.initialCapacity;
			}
		}
		#endregion

		#region All
        /// <summary>
        /// Returns an array of elements in the collection.
        /// </summary>
        [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public override object[] All
        {
			get 
			{
				// An empty array is returned rather than null when there are no slots.
				if ( this.Count > 0 )
				{
					object[] items = new object[this.Count];

					for (int i = 0; i < this.Count; i++)
					{
						// Reading All creates an item for every empty slot, so afterward every
						// slot holds an item.
						items[i] = this.GetItem(i + this.arrayBase, true);
					}

					return items;
				}
				else
					return new object[0];
			}
			set
			{
				// Assigning is refused because the array has a fixed size and its items are
				// created by the array itself.
				throw new NotSupportedException();
			}
        }
		#endregion
		#endregion Properties
		
		#region Methods
		protected SubObjectBase GetItem( int index, bool create )
		{
			// Callers pass an index in the base; for example, with base 1 and 31 slots, index 31
			// becomes normalized index 30 and index 0 is out of range.
			int normalizedIndex = index - this.arrayBase;
			if ( normalizedIndex < 0 || normalizedIndex >= this.List.Count )
            {
                throw new ArgumentOutOfRangeException(
                    SR.GetString("LER_Exception_363"),
                    SR.GetString("LER_Exception_373", this.arrayBase, this.List.Count - 1 + this.arrayBase ) );
            }

			SubObjectBase item = (SubObjectBase)this.List[normalizedIndex];

			// Items are created lazily, so unused slots stay null; with create set to false, an
			// empty slot returns null.
			if ( item == null && create )
			{
				// The index passed on is the based index, so a created day gets its calendar
				// number (for example 5), not its list position (4).
				this.List[normalizedIndex]	= item = this.CreateSubObject( index );
				// Subscribing here forwards the new item's changes to the array; items placed by
				// Add or by deserialization are wired up in InitCalendarInfo or InitCalendarLook
				// instead.
				item.SubObjectPropChanged	+= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			}
			
			return item;
		}
		
		protected void ResetItems()
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				// Reading with create set to false means a reset never creates items for slots
				// that were never used.
				SubObjectBase item = this.GetItem( i + this.arrayBase, false );
				if ( item != null )
				{
                    this.ResetSubItem( item );

					// A notification is raised once for each existing item that was reset, not
					// once for the whole reset.
					this.ArrayChanged();
				}
			}
		}
		
		internal bool ShouldSerializeItem( SubObjectBase subObject )
		{
			return ShouldSerializeSubObject( subObject );
		}

		internal void ResetItem( SubObjectBase subObject )
		{
			this.ResetSubItem( subObject );
		}

		internal bool Exists( int index )
		{
			// The index is taken in the base; an index outside the array throws from the list
			// rather than returning false.
			return this.List[ index - this.arrayBase ] != null;
		}

		protected virtual bool ShouldSerializeSubObject( SubObjectBase subObject )
		{
			// By default every item is saved; derived arrays narrow this so items left at their
			// defaults are skipped.
			return true;
		}
		#endregion

		#region Public

		#region Reset
        public void Reset() 
        {
            // Reset keeps the existing item objects and returns each one to its defaults, so
            // references that others hold stay valid.
            this.ResetTag();
            this.ResetItems();
        }
        #endregion

		#region Serialization Support Code

		#region SerializableSubobjectEnumerator
		/// <summary>
		/// Enumerator which returns only the subobjects that should be serialized.
		/// </summary>
        public class SerializableSubObjectArrayBaseEnumerator : IEnumerator
		{
			private int index = -1;
			private SubObjectsArrayBase subObjectArrayBase;
			
			/// <summary>
			/// Initializes a new instance of the enumerator.
			/// </summary>
			/// <param name="subObjectArray">The array to enumerate</param>
			public SerializableSubObjectArrayBaseEnumerator( SubObjectsArrayBase subObjectArray )
			{
				if ( subObjectArray == null )
				{
					throw new ArgumentNullException();
				}

				this.subObjectArrayBase = subObjectArray;
			}
		
			
			#region IEnumerator Members
		
			bool IEnumerator.MoveNext() 
			{
				// MoveNext walks forward from the last position and skips items that do not need
				// saving; it ends when the position reaches Count.
				int i = this.index;
				
				while ( i < this.subObjectArrayBase.Count )
				{
					++i;
					
					if (	i >= this.subObjectArrayBase.Count )
						break;

                    // This goes through the zero-based GetItem, which creates each item it visits,
                    // so enumerating fills every empty slot.
                    SubObjectBase item = (SubObjectBase)this.subObjectArrayBase.GetItem( i );

					if ( subObjectArrayBase.ShouldSerializeSubObject( item ) )
					{
						break;
					}
				}
				
				// The index advances only when a match is found, so after the end Current keeps
				// pointing at the last returned item.
				if (i < this.subObjectArrayBase.Count ) 
				{
					this.index = i;
					return true;
				}
				
				return false;
			}
		
			object IEnumerator.Current 
			{
				get 
				{
					// Before the first MoveNext the index is -1, which the based lookup rejects as
					// out of range.
					return this.subObjectArrayBase.GetItem( index );
				}
			}
		
			void IEnumerator.Reset() 
			{
				this.index = -1;
			}
			#endregion
			
			/// <summary>
			/// Returns the current subobject.
			/// </summary>
			public SubObjectBase Current 
			{
				get 
				{
					return this.subObjectArrayBase.GetItem( index ) as SubObjectBase;
				}
			}
		}
		#endregion SerializableSubobjectEnumerator

		#region Serialization Constructor
		protected SubObjectsArrayBase( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				SerializationEntry entry = enumerator.Current;

				// Item entries are recognized by their value type and name prefix, because their
				// names carry a slot number and cannot be matched with a switch.
				if ( entry.Value is SubObjectBase && entry.Name.IndexOf( SubObjectsArrayBase.serializeItem ) != -1 )
				{
					string lsIndex	= entry.Name;
					// The text after the prefix is the zero-based slot, so "ArrayItem4" goes to
					// slot 4; text that is not a number makes int.Parse throw.
					int iIndex		= int.Parse( lsIndex.Substring( serializeItem.Length ) );
					SubObjectBase item	= (SubObjectBase)Utils.DeserializeProperty( entry, typeof(SubObjectBase), null );

					// This writes straight into the list, so the Count entry must already have
					// added the slots; GetObjectData writes Count before any item.
					this.List[ iIndex ] = item;
				}
				else
				{
					switch ( entry.Name )
					{
						case SubObjectsArrayBase.serializeTag:
							base.DeserializeTag( entry );
							break;

						case serializeCount:
							this.initialCapacity = (int)Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity );
							// The slots are added only once the stored Count is read, which is why
							// the list starts empty in this constructor.
							for ( int i = 0; i < this.initialCapacity; i++ )
                                this.List.Add( null );
							break;

						case serializeArrayBase:
							// Restoring the base matters because every based index, including the
							// position each item reports, depends on it.
							this.arrayBase = (int)Utils.DeserializeProperty( entry, typeof( int ), this.arrayBase );
							break;
					}
				}
			}
		}

		#endregion SerializationConstructor

		#region ISerializable Interface
		// Skipping this file for doc commenting
		// <exclude />
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// serialize data
			Utils.SerializeProperty( info, serializeCount,			this.Count );
			// Count and ArrayBase are written before the items so that reading back can create the
			// slots before any item is placed.
			Utils.SerializeProperty( info, serializeArrayBase,		this.arrayBase );

			// Call to the ISerializable.GetObjectData on each object
			// in the collection
			for ( int i = 0; i < this.Count; i++ )
			{
				// Slots that were never used are read without being created, so they are neither
				// created nor saved.
				SubObjectBase item = this.GetItem( i + this.arrayBase, false );

				if ( item != null && this.ShouldSerializeSubObject( item ) )
				{
					// The key uses the zero-based slot i, not the based index, matching how the
					// serialization constructor restores it.
					Utils.SerializeProperty( info, serializeItem + i, item );
				}
			}	

			base.SerializeTag( info );

			// Derived classes add their own data only when they report that they have some.
			if ( this.ShouldSerializeDerived )
				this.SerializeObjectData( info, context );
		}
        #endregion
		
		#region IEnumerable Interface
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerialize()
		{
			// Returns true as soon as one existing item needs saving; otherwise it falls back to
			// the derived class's own data.
			for ( int i = 0; i < this.Count; i++ )
			{
				SubObjectBase item = this.GetItem( i + this.arrayBase, false );

				if ( item != null && this.ShouldSerializeSubObject( item ) )
				{
					return true;
				}
			}

			return this.ShouldSerializeDerived;
		}
        #endregion

		#endregion

		#region Overrides
		#region Add
		/// <summary>
		/// Adds an object to the collection. Only one object may be added per index.
		/// </summary>
		/// <param name="subObject">The subobject to add</param>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void Add( SubObjectBase subObject )
		{
			if ( subObject == null )
				throw new ArgumentNullException();

			// An item's place comes from the item itself (for example a day number), not from the
			// caller, so only one item can occupy each slot.
			int index = this.GetSubObjectPosition( subObject ) - this.arrayBase;
			// For 31 slots with base 1, only day numbers 1 through 31 are accepted.
			if ( index < 0 || index > this.List.Count - 1)
			{
				const string error = "Invalid index: {0}[{1}].";
				string msg = string.Format( error, subObject.GetType().Name, index );
				throw new ArgumentOutOfRangeException(msg);
			}

			// Adding over an existing item replaces it, and the replaced item is not told.
			this.List[index] = subObject;
			// Add does not subscribe to the item's change events; only GetItem and
			// InitCalendarInfo or InitCalendarLook do.
			this.InitSubObject( subObject );
		}
		#endregion Add
		#endregion Overrides
		
		#endregion Methods

		#region IEnumerable Members

		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			// In the designer, only items that need saving are listed, so the generated code
			// leaves out defaults.
			if ( this.IsDesignMode() )
			{
				return new SerializableSubObjectArrayBaseEnumerator( this );
			}

			return new DisposableObjectEnumeratorBase( this );
		}

		#endregion

		#region ISerializable Members

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion

		#region ResetExistingItems
		internal void ResetExistingItems()
		{
			this.ResetItems();
		}
		#endregion ResetExistingItems

		#region SerializeObjectData
		/// <summary>
		/// Allows derived classes to serialize any members which are not stored in the internal
		/// collection of objects.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> to which object data can be serialized.</param>
		/// <param name="context">A <see cref="StreamingContext"/> instance representing the context
		/// of the serialization process.</param>
		/// <seealso cref="ShouldSerializeDerived"/>
		protected virtual void SerializeObjectData( SerializationInfo info, StreamingContext context )
		{
		}
		#endregion //SerializeObjectData

		#region ShouldSerializeDerived
		/// <summary>
		/// Indicates whether a derived class has data of its own that should be serialized.
		/// </summary>
		/// <seealso cref="Reset"/>
		/// <seealso cref="SerializeObjectData"/>
		/// <seealso cref="ShouldSerialize"/>
		protected virtual bool ShouldSerializeDerived
		{
			get 
			{ 
				return false;
			}
		}
		#endregion //ShouldSerializeDerived
	}

	/// <summary>
	/// This class is used by the UltraWinSchedule's classes.
	/// It is an abstract base class for objects which may contain an array of properties which apply
	/// to individual subobjects. This base class provides support for automatically 
	/// initializing each subobject when it is instantiated and initializing the array itself
	/// when the object is newly assigned to a current UltraCalendarInfo. For example, a UltraCalendarInfo's DaysOfMonth collection
	/// extends this class to support this functionality.
	/// </summary>
	/// <remarks>
	/// <p class="body">The array is initially created with a 1-based base index which means that each index may be used to access the corresponding element in the array. 
	/// For example, in the DaysOfMonth collection, the first element can be accessed via index 1.</p>
	/// </remarks>
	[ Serializable ]
	public abstract class UltraScheduleInfoArray : SubObjectsArrayBase, ISerializable
	{
		private UltraCalendarInfo owningCalendarInfo = null;

		#region Abstract Methods
		protected abstract void InitializeSubObject( SubObjectBase subObject, UltraCalendarInfo owningCalendarInfo );
		#endregion Abstract Methods

		#region Constructor

		internal UltraScheduleInfoArray( UltraCalendarInfo owningCalendarInfo, int dimensions ) : base( dimensions )
		{
			this.owningCalendarInfo = owningCalendarInfo;
		}
		#endregion

		#region Serialization Constructor
		/// <summary>
		/// Protected serialization constructor.
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Streaming context</param>
		protected UltraScheduleInfoArray(  SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		#endregion SerializationConstructor
		#region Properties
		#region Public Properties
		#region CalendarInfo
		/// <summary>
		/// Returns the current UltraCalendarInfo object.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Advanced)]
		public UltraCalendarInfo CalendarInfo
		{
			get 
			{
				return this.owningCalendarInfo;
			}
		}
		#endregion CalendarInfo
		#endregion Public Properties
		#endregion Properties

		#region Methods
		#region Internal Methods
		#region InitCalendarInfo
		/// <summary>
		/// This is called when the array is assigned to an owner, such as after deserialization; it
		/// passes the owner to every existing item.
		/// </summary>
		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			this.owningCalendarInfo = calendarInfo;
			for ( int i = 0; i < this.Count; i++ )
			{
				SubObjectBase item = this.GetItem( i + this.ArrayBase, false );
				if ( item != null )
				{
					this.InitializeSubObject( item, calendarInfo );
					// Every existing item is subscribed again each time this runs, so calling it
					// twice for one item adds a second handler.
					item.SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
				}
			}
		}
		#endregion InitCalendarInfo
		#endregion Internal Methods
		#region Private Methods
		protected override bool IsDesignMode()
		{
			// A null owner counts as not being in design mode.
			return this.CalendarInfo != null && this.CalendarInfo.IsDesignMode;
		}

		protected override void InitSubObject( SubObjectBase subObject )
		{
			// Without an owner, an added item is left uninitialized until InitCalendarInfo runs.
			if ( this.CalendarInfo != null )
				this.InitializeSubObject( subObject, this.CalendarInfo );
		}
		#endregion Private Methods
		#endregion Methods
	}

	/// <summary>
	/// A collection which contains an array of holidays, each corresponding DayOfMonth element to a
	/// day number. For example, the first element in the collection holds holidays flag for
	/// each month's 1st day.
	/// </summary>
	/// <remarks>
	/// Each DayOfMonth object represents a day of a month which may contain a holiday. 
	/// For example, the first element in the collection may hold holidays flag for a first day of each month.
	/// <br /><br />
	/// Use the <see cref="UltraCalendarInfo.DaysOfMonth"/> collection or the <see cref="UltraCalendarLook.DaysOfMonth"/>
	/// collection to set the holiday options for a particular day of a month. A day of a month which belongs to the day of month contains a holiday. 
	/// </remarks>
    /// <seealso cref="UltraCalendarInfo.DaysOfMonth"/>
    /// <seealso cref="DayOfMonth"/>
    /// <seealso cref="UltraCalendarLook.DaysOfMonth"/>
	[ Serializable ]
	public class DaysOfMonthCollection : UltraScheduleInfoArray, ISerializable
    {
        private const int NumberOfDays = 31;

        #region Constructor
		
		internal DaysOfMonthCollection( UltraCalendarInfo owningCalendarInfo ) : base( owningCalendarInfo, DaysOfMonthCollection.NumberOfDays )
		{
			// Base 1 lets the day of the month index the collection directly, so this[1] is the
			// 1st.
			base.ArrayBase = 1;
		}  
		#endregion

		#region Serialization Constructor
		protected DaysOfMonthCollection( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}
		#endregion SerializationConstructor

		#region Properties
		#region Public Properties
		#region Indexer
        /// <summary>
        /// Returns an instance of DayOfMonth.
        /// </summary>
        public DayOfMonth this[int index] { get { return (DayOfMonth)this.GetItem(index, true); } }				
		#endregion Indexer
		#endregion Public Properties
		#endregion Properties

		#region Methods
		#region Overrides
		#region CreateSubObject
		// Skip the doc comments
		// <exclude />
		protected override SubObjectBase CreateSubObject( int index )
		{
			// The index passed is the based index, so each DayOfMonth is created with its own day
			// number.
			return new DayOfMonth( this.CalendarInfo, index );
		}
		#endregion

		#region InitializeSubObject
		protected override void InitializeSubObject( SubObjectBase subObject, UltraCalendarInfo owningCalendarInfo )
		{
			DayOfMonth dayOfMonth = subObject as DayOfMonth;
			if ( dayOfMonth != null )
				dayOfMonth.InitCalendarInfo( owningCalendarInfo );
		}
		#endregion

		#region OnSubObjectPropChanged
		// Skip the doc comments
		// <exclude />
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// The item's change is wrapped with this collection's id so listeners higher up can
			// tell where it came from.
			this.NotifyPropChange( PropertyIds.DayOfMonth, propChange );
		}
		#endregion

		#region ArrayChanged
		protected override void ArrayChanged()
		{
			this.NotifyPropChange( PropertyIds.DayOfMonth );
		}
		#endregion ArrayChanged

		#region GetSubObjectPosition
		protected override int GetSubObjectPosition( SubObjectBase subObject )
		{
			DayOfMonth item = subObject as DayOfMonth;
			// A subObject of another type makes the "as" cast return null and this line throw.
			return item.DayNumber;
		}
		#endregion GetSubObjectPosition
		#endregion Overrides

		#region New Methods

		/// <summary>
		/// Returns a type safe enumerator for the collection.
		/// </summary>
		public DayOfMonthEnumerator GetEnumerator()
		{
			return new DayOfMonthEnumerator( this );
		}
		#endregion //New Methods
		#endregion Methods

		#region Overrides
		#region ShouldSerializeSubObject
		protected override bool ShouldSerializeSubObject(SubObjectBase subObject)
		{
			if ( subObject == null )
				return false;

			// A null item is not saved; otherwise the item decides whether its own settings differ
			// from the defaults.
			return ((DayOfMonth)subObject).ShouldSerialize();
		}
		#endregion ShouldSerializeSubObject
		
		#region ResetSubItem
		protected override void ResetSubItem(SubObjectBase subObject )
		{
			DayOfMonth item = subObject as DayOfMonth;

			if ( item != null )
			{
				item.Reset();
			}
		}
		#endregion ResetSubItem
		#endregion Overrides

		#region New Methods
		
		#region WPF Support Code
        /// <summary>
        /// Copies the elements of the <see cref="DayOfMonth"></see> to an Array, starting at a particular Array index.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from DayOfMonth. The Array must have zero-based indexing.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(DayOfMonth[] array, int index)
        {
            base.CopyTo(array, index);
        }
		#endregion //WPF Support Code

		#endregion //New Methods
	}

	/// <summary>
	/// Enumerator for the DayOfMonthCollection class.
	/// </summary>
	public class DayOfMonthEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Initializes a new instance of the enumerator.
		/// </summary>
		/// <param name="daysOfMonth">The collection to enumerate</param>
		internal DayOfMonthEnumerator( DaysOfMonthCollection daysOfMonth ) : base( daysOfMonth ){}

		/// <summary>
		/// Gets the current DayOfMonth object in the collection.
		/// </summary>
		public DayOfMonth Current
		{
			get { return (DayOfMonth)((IEnumerator)this).Current; }
		}
	}

	/// <summary>
	/// Abstract base class for an array of subobjects that belong to an <see cref="UltraCalendarLook"/>.
	/// </summary>
	[ Serializable ]
	public abstract class UltraScheduleLookArray : SubObjectsArrayBase, ISerializable
	{
		#region Abstract Methods
		protected abstract void InitializeSubObject( SubObjectBase subObject, UltraCalendarLook owningCalendarLook );
		#endregion Abstract Methods

		private UltraCalendarLook owningCalendarLook = null;

		#region Constructor

		internal UltraScheduleLookArray( UltraCalendarLook owningCalendarLook, int dimensions ) : base( dimensions )
		{
			this.owningCalendarLook = owningCalendarLook;
		}
		#endregion

		#region Serialization Constructor
		/// <summary>
		/// Protected serialization constructor.
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Streaming context</param>
		protected UltraScheduleLookArray( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}
		#endregion SerializationConstructor

		#region CalendarLook
		/// <summary>
		/// Returns the current UltraCalendarLook object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced)]
		public UltraCalendarLook CalendarLook
		{
			get
			{
				return this.owningCalendarLook;
			}
		}
		#endregion CalendarLook

		#region InitCalendarLook
		internal void InitCalendarLook( UltraCalendarLook calendarLook )
		{
			this.owningCalendarLook = calendarLook;
			for ( int i = 0; i < this.Count; i++ )
			{
				SubObjectBase item = this.GetItem( i + this.ArrayBase, false );
				if ( item != null )
				{
					this.InitializeSubObject( item, calendarLook );
					item.SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
				}
			}
		}
		#endregion InitCalendarLook

		#region IsDesignMode
		protected override bool IsDesignMode()
		{
			return this.CalendarLook != null && this.CalendarLook.IsDesignMode;
		}
		#endregion IsDesignMode

		#region InitSubObject
		protected override void InitSubObject( SubObjectBase subObject )
		{
			if ( this.CalendarLook != null )
				this.InitializeSubObject( subObject, this.CalendarLook );
		}
		#endregion InitSubObject
	}

	/// <summary>
	/// A collection which contains an array of DayLook, each corresponding DayLook element to a
	/// day number. For example, the first element in the collection holds a DayLook object 
	/// for a first day of a month.
	/// </summary>
	/// <remarks>
	/// <p>Each DayLook object represents a day of a month that contains properties which specify formatting options for the associated day.</p> 
	/// </remarks>
    /// <seealso cref="UltraCalendarLook.DaysOfMonth"/>
    /// <seealso cref="DayLook"/>
    /// <seealso cref="UltraCalendarInfo.DaysOfMonth"/>
	[ Serializable ]
	public class DaysOfMonthLookCollection : UltraScheduleLookArray, ISerializable
    {
        private const int numberOfDays = 31;

        #region Constructor
		
		internal DaysOfMonthLookCollection( UltraCalendarLook owningCalendarLook ) : base( owningCalendarLook, DaysOfMonthLookCollection.numberOfDays )
		{
			// Base 1 makes this[n] the look for the nth day of the month.
			base.ArrayBase = 1;
		}  
		#endregion

		#region Serialization Constructor
		protected DaysOfMonthLookCollection( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}
		#endregion SerializationConstructor

		#region Properties
		#region Public Properties
		#region Indexer
		/// <summary>
		/// Returns an instance of DayLook.
		/// </summary>        
		public DayLook this[int index] { get { return (DayLook)this.GetItem(index, true); } }				
		#endregion Indexer
		#endregion Public Properties
		#endregion Properties

		#region Methods

		/// <summary>
		/// With createIfNull set to false, a day that was never styled returns null instead of
		/// creating an empty look.
		/// </summary>
		internal DayLook GetDayLook(int index, bool createIfNull)
		{
			return (DayLook)this.GetItem(index, createIfNull);
		}

		#region Overrides
		#region CreateSubObject
		// Skip the doc comments
		// <exclude />
		protected override SubObjectBase CreateSubObject( int index )
		{
			// Each DayLook receives its based index as its day number.
			return new DayLook( this.CalendarLook, index );
		}
		#endregion

		#region InitializeSubObject
		protected override void InitializeSubObject( SubObjectBase subObject, UltraCalendarLook owningCalendarLook )
		{
			DayLook dayLook = subObject as DayLook;
			if ( dayLook != null )
				dayLook.InitCalendarLook( owningCalendarLook );

		}
		#endregion

		#region OnSubObjectPropChanged
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.DayLook, propChange );
		}
		#endregion

		#region ArrayChanged
		protected override void ArrayChanged()
		{
			this.NotifyPropChange( PropertyIds.DayLook );
		}
		#endregion ArrayChanged
		#region GetSubObjectPosition
		protected override int GetSubObjectPosition( SubObjectBase subObject )
		{
			DayLook item = subObject as DayLook;
			// The day number must fall within 1-31, or Add throws.
			return item.DayNumber;
		}
		#endregion GetSubObjectPosition
		#endregion Overrides

		#region New Methods

		/// <summary>
		/// Returns a type safe enumerator for the collection.
		/// </summary>
		public DayLookEnumerator GetEnumerator()
		{
			return new DayLookEnumerator( this );
		}
		#endregion //New Methods
		#endregion Methods

		#region Overrides
		#region ShouldSerializeSubObject
		protected override bool ShouldSerializeSubObject(SubObjectBase subObject)
		{
			if ( subObject == null )
				return false;

			return ((DayLook)subObject).ShouldSerialize();
		}
		#endregion ShouldSerializeSubObject
		
		#region ResetSubItem
		protected override void ResetSubItem(SubObjectBase subObject )
		{
			DayLook item = subObject as DayLook;

			if ( item != null )
			{
				item.Reset();
			}
		}
		#endregion ResetSubItem
		#endregion Overrides

		#region New Methods
		
		#region WPF Support Code
        /// <summary>
        /// Copies the elements of the <see cref="DayLook"></see> to an Array, starting at a particular Array index.
        /// </summary>
        /// <param name="array">The one-dimensional Array that is the destination of the elements copied from DayLook. The Array must have zero-based indexing.</param>
        /// <param name="index">The zero-based index in array at which copying begins.</param>
        public void CopyTo(DayLook[] array, int index)
        {
            base.CopyTo(array, index);
        }
		#endregion //WPF Support Code

		#endregion //New Methods
	}

    /// <summary>
	/// Enumerator for the DaysOfMonthLookCollection class.
    /// </summary>
	public class DayLookEnumerator : DisposableObjectEnumeratorBase
    {
        /// <summary>
        /// Initializes a new instance of the enumerator.
        /// </summary>
        /// <param name="daysOfMonth">The collection to enumerate</param>
        internal DayLookEnumerator( DaysOfMonthLookCollection daysOfMonth ) : base( daysOfMonth ){}

		/// <summary>
		/// The same enumerator also serves the day-of-year look collection, since both hold DayLook
		/// items.
		/// </summary>
		internal DayLookEnumerator( DaysOfYearLookCollection daysOfYear ) : base( daysOfYear ){}

        /// <summary>
        /// Gets the current DayLook object in the collection.
        /// </summary>
        public DayLook Current
        {
            get { return (DayLook)((IEnumerator)this).Current; }
        }
    }
}
