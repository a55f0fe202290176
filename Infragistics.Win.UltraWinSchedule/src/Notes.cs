/*
 * Stores a calendar's notes and keeps them sorted by date, then by the order they were added, but
 * only re-sorts when needed. Every add, remove, clear or note date change bumps a version counter.
 * The indexer, enumerator, CopyTo, All and IndexOf each call Sort first, and Sort re-orders the
 * list only when that counter has moved since the last sort. Adds and removes go through the
 * owning calendar info, which raises cancelable before-events and then after-events. Serialization
 * writes the count and each note; deserialization holds the notes until OnDeserialization sorts
 * and adds them.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
    [Serializable()]
    public class NotesCollection : SubObjectsCollectionBase, ISerializable, IComparer, IDeserializationCallback
	{
		// Constants
		//
		private const string serializeCount="Count";

		// Fields
		//
		private UltraCalendarInfo owningCalendarInfo = null;
		/// <summary>
		/// Default capacity of 30. A constructor argument replaces it, and deserialization raises
		/// it to the serialized Count when that is larger.
		/// </summary>
		private int initialCapacity = 30;
		/// <summary>
		/// Both versions start at 1, so a new empty collection counts as already sorted.
		/// CollectionChanged moves collectionVersion, and Sort copies it into sortVersion.
		/// </summary>
		private int collectionVersion = 1;
		private int sortVersion = 1;
		/// <summary>
		/// Notes read by the serialization constructor wait here until OnDeserialization adds them.
		/// It is null at every other time.
		/// </summary>
		private ArrayList deserializedItems = null;
		/// <summary>
		/// Stamped into each added note's OriginalIndex so that notes on the same date keep their
		/// insertion order. It starts at int.MinValue and stops growing at int.MaxValue, so any
		/// notes added after that share the same stamp.
		/// </summary>
		private int internalCounter = int.MinValue;

		// Constructors
		//
		internal NotesCollection (UltraCalendarInfo owningCalendarInfo, int initialCapacity)
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.initialCapacity = initialCapacity;
		}

		internal NotesCollection (int initialCapacity)
		{
			this.initialCapacity = initialCapacity;
		}

		internal NotesCollection (UltraCalendarInfo owningCalendarInfo)
		{
			this.owningCalendarInfo = owningCalendarInfo;
		}

		/// <summary>
		/// Note entries, including Note subclasses, are only buffered here because adding them
		/// needs the other objects to be fully deserialized. A "Count" entry can only raise the
		/// capacity, a "Tag" entry is passed to DeserializeTag, and entries with any other name are
		/// ignored.
		/// </summary>
		protected NotesCollection ( SerializationInfo info, StreamingContext context )
		{
			// The de-serialized notes are added in OnDeserialization, after all of them
			// have been de-serialized.
			// 
			SerializationEntry entry;
			Note item;
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while (enumerator.MoveNext()) 
			{
				entry = enumerator.Current;

				if (entry.ObjectType == typeof(Note) || entry.ObjectType.IsSubclassOf(typeof(Note)))
				{
					item = (Note)Utils.DeserializeProperty(entry, typeof(Note), null);

					if (null != item)
					{
						if (null == this.deserializedItems)
							this.deserializedItems = new ArrayList(this.initialCapacity);

						this.deserializedItems.Add(item);
					}
				}
				else
				{
					switch (entry.Name) 
					{
						case serializeCount:
						{
							this.initialCapacity = Math.Max(this.initialCapacity,
								(int) Utils.DeserializeProperty(entry,
								                                typeof (int),
								                                this.initialCapacity));
							break;
						}
						case "Tag":
						{
							DeserializeTag(entry);
							
							break;
						}
					}
				}
			}
		}
		//
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{									   
			// Each note is written under its index string and read through the indexer, so the
			// notes are written in sorted order.
			Utils.SerializeProperty(info, serializeCount, this.Count);

			for (int i = 0; i < this.Count; i++)
				Utils.SerializeProperty(info, i.ToString(), this[i]);

			this.SerializeTag(info);
		}

        internal int Version
        {
            get { return this.collectionVersion; }
        }

        /// <summary>
        /// Wraps to int.MinValue instead of overflowing. For example, int.MaxValue becomes
        /// int.MinValue. The value only has to differ from the last one Sort or a subset collection
        /// recorded.
        /// </summary>
        internal void CollectionChanged()
        {
            if (this.collectionVersion == int.MaxValue)
            {
                this.collectionVersion = int.MinValue;
                return;
            }

            this.collectionVersion++;
        }

        internal void InitCalendarInfo(UltraCalendarInfo calendarInfo)
        {
            this.owningCalendarInfo = calendarInfo;

            // foreach goes through GetEnumerator, which sorts before any note is visited.
            foreach (Note note in this)
                note.InitCalendarInfo(calendarInfo);
        }

        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public UltraCalendarInfo CalendarInfo
        {
            get
            {
                return this.owningCalendarInfo;
            }
        }

        public Note this[int index] 
		{
			get
			{
                // The list is sorted before lookup, so an index is a date-order position. The same
                // index can return a different note after any add, remove or date change.
                this.Sort();

				return (Note)this.GetItem(index);
			}
		}

		#region Base overrides/properties
		//
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[Browsable(false)]
		protected override int InitialCapacity { get { return this.initialCapacity; } }

		/// <summary>
		/// Returns true if the collection is read-only
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}
		#endregion

		// Methods
		//
		#region Add
		//
		/// <summary>
		/// Adds a note to this calendar
		/// </summary>
		/// <param name="date">The date on which the note falls</param>
		/// <param name="Description">Textual information about the note</param>
		/// <returns>The newly created note object</returns>
		public Note Add( DateTime date, string Description )
		{
            // Needs owningCalendarInfo to be set; the capacity-only constructor leaves it null
            // until InitCalendarInfo runs. If a BeforeNoteAdded handler cancels, the new note is
            // disposed and null is returned.
            Note note = new Note( this.owningCalendarInfo, date, Description );
			CancelableNoteEventArgs e = new CancelableNoteEventArgs(note);
			this.owningCalendarInfo.FireBeforeNoteAdded(e);
			if( e.Cancel )
			{
				note.Dispose();
				return null;
			}
			this.AddNoteHelper( note );
			NoteEventArgs args = new NoteEventArgs(note);
			this.owningCalendarInfo.FireAfterNoteAdded(args);
			return note;
		}

        public Note Add( DateTime date )
        {
            return Add( date, string.Empty );
        }

        internal int AddNoteHelper( Note note )
        {

            // Subscribing lets OnSubObjectPropChanged see date changes that make the current order
            // stale. This helper raises no before or after events, which is why OnDeserialization
            // can reuse it.
            note.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            // The item is appended, and the version bump below makes the next read re-sort it. The
            // returned index is the append position, not the sorted one.
            int index = InternalAdd(note);
            note.OriginalIndex = this.internalCounter;
            if (this.internalCounter < int.MaxValue)
                this.internalCounter++;

            this.CollectionChanged();

            this.NotifyPropChange( PropertyIds.Note );

            return index;
        }
		#endregion //Add

		#region Clear
		//
		/// <summary>
		/// Removes all the items in this collection
		/// </summary>
		public void Clear()
		{
			// Only the first indexer access can sort, because nothing inside this loop changes the
			// version. No before or after events are raised and nothing can cancel.
			for ( int i = 0; i < this.Count; i++ )
			{
				this[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this[i].Dispose();
			}
            base.InternalClear();

            this.CollectionChanged();
			this.NotifyPropChange( PropertyIds.Note );
		}
		#endregion //Clear

		#region Remove
		//
		/// <summary>
		/// Removes a note from this calendar
		/// </summary>
		/// <param name="note">The note to remove from this collection</param>
		public void Remove( Note note )
		{
			if ( note == null )
				throw new ArgumentNullException( Infragistics.Shared.SR.GetString("LE_ArgumentNullException_14") );

			// A canceled BeforeNoteRemoved leaves the note in place and raises no after-event.
			// AfterNoteRemoved receives a plain EventArgs because the note has already been
			// disposed by then.
			CancelableNoteEventArgs e = new CancelableNoteEventArgs ( note );
			this.owningCalendarInfo.FireBeforeNoteRemoved( e );
			if( e.Cancel )
				return;

            this.RemoveHelper( note );

            this.NotifyPropChange( PropertyIds.Note );

			System.EventArgs args = new System.EventArgs();
			this.owningCalendarInfo.FireAfterNoteRemoved( args );
		}

		/// <summary>
		/// Removes the note from this calendar at the specified index
		/// </summary>
		/// <param name="index">Index of the note to remove</param>
		public void RemoveAt( int index )
		{
			// The index counts in sorted order, because the indexer sorts first.
			Remove( this[index] );
		}

        private void  RemoveHelper( Note note )
        {
            // The note is deselected only while it is still alive, and always before the Dispose
            // call below.
            if ( !note.Disposed && note.Selected )
                note.Selected = false;

            note.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            this.InternalRemove( note );

            note.Dispose();

            this.CollectionChanged();
        }

        #endregion //Remove
    
		#region GetEnumerator

		/// <summary>
		/// Gets an enumerator that iterates through the elements of this collection
		/// </summary>
		/// <returns>A NoteEnumerator</returns>
		public NoteEnumerator GetEnumerator()
		{
            this.Sort();
			return new NoteEnumerator( this );
		}
		#endregion //GetEnumerator
			
		#region OnSubObjectPropChanged

		// Protected Methods
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			if ( propChangeInfo.PropId is PropertyIds )
			{
				PropertyIds id = (PropertyIds)propChangeInfo.PropId;
				switch ( id )
				{
					// Only a Date change affects the sort order, so only it bumps the version.
					// Every change is still passed on as a Note property change.
					case PropertyIds.Date:
						this.CollectionChanged();
						break;
				}
			}
			this.NotifyPropChange( PropertyIds.Note, propChangeInfo );
		}
		#endregion //OnSubObjectPropChanged

		#region Add (Note note)
		/// <summary>
		/// Adds a note to this collection
		/// </summary>
		/// <param name="note">Note object. Note object must have its date property set. Note can not be added to a UltraCalendarInfo object if it has already been added to another UltraCalendarInfo object</param>
		public Note Add ( Note note )
		{
			// ArgumentNullException if null
			if ( note == null )
			{
				throw new ArgumentNullException( Infragistics.Shared.SR.GetString("LER_Exception_378") );
			}
            // A note that belongs to a different calendar info is rejected. A note with no
            // calendar info is accepted and given this one after it is added.
            if (note.CalendarInfo != null && note.CalendarInfo != this.CalendarInfo)
			{
				throw new NotSupportedException( Infragistics.Shared.SR.GetString("LER_Exception_379") );
			}
			CancelableNoteEventArgs canceleableNote = new CancelableNoteEventArgs( note );
			this.owningCalendarInfo.FireBeforeNoteAdded( canceleableNote );
			if ( canceleableNote.Cancel )
			{
				// On cancel, the caller's own note object is disposed, not just left out of the
				// collection.
				note.Dispose();
				return null;
			}

			this.AddNoteHelper( note );
			note.InitCalendarInfo( this.CalendarInfo );
			NoteEventArgs noteEventArgs = new NoteEventArgs( note );
			this.owningCalendarInfo.FireAfterNoteAdded( noteEventArgs );
			return note;

		}
		#endregion //Add (Note note)

        #region IComparer Members

        int IComparer.Compare( object x, object y )
        {
            // Null sorts first. The same reference compares equal even before the type check. Any
            // other non-Note argument throws.
            if ( x == null && y == null )
                return 0;

            if ( x == null )
                return - 1;

            if ( y == null )
                return 1;

            Note lhs = x as Note;
            Note rhs = y as Note;

            if ( (object)lhs == (object)rhs )
                return 0;

            if ( lhs == null || rhs == null )
                throw new ArgumentException( Infragistics.Shared.SR.GetString( "LE_ArgumentException_15" ) );

            // Date decides first, and the insertion stamp breaks ties. For example, two notes on
            // the same date stamped int.MinValue and int.MinValue+1 sort with the first one added
            // coming first.
            if ( lhs.Date < rhs.Date )
                return -1;
            else if ( lhs.Date > rhs.Date )
                return 1;

            return lhs.OriginalIndex.CompareTo(rhs.OriginalIndex );
        }

        internal void Sort()
        {
            // Skipped when nothing has changed since the last sort. Otherwise the underlying list
            // is sorted in place, using this collection as the comparer.
            if ( this.sortVersion == this.collectionVersion )
                return;

            this.List.Sort( this );

            this.sortVersion = this.collectionVersion;
        }
        #endregion // IComparer Members

        #region Misc Overrides
        public override void CopyTo(Array array, int index)
        {
            this.Sort();
            base.CopyTo(array, index);
        }

        protected override object[] CreateArray()
        {
            return new Note[ this.Count ];
        }

        public override object[] All
        {
            get
            {
                this.Sort();
                return base.All;
            }
            set
            {
                // The array cannot be replaced; notes must be added one at a time.
                throw new NotSupportedException();
            }
        }

        public override int IndexOf(object obj)
        {
            this.Sort();
            // The binary search depends on the list being sorted by this same comparer. Because
            // ties are broken by OriginalIndex, it finds the exact note. A miss returns a negative
            // value from ArrayList.BinarySearch, and a non-Note argument makes Compare throw.
            return this.List.BinarySearch(obj, this);
        }
        #endregion // Misc Overrides

        #region Type Specific Members/Overloads
        public void CopyTo(Note[] array, int index)
        {
            this.Sort();
            base.CopyTo(array, index);
        }
        #endregion // Type Specific Members/Overloads

        #region IDeserializationCallback Members

        void IDeserializationCallback.OnDeserialization(object sender)
        {
            if (null != this.deserializedItems)
            {
                // The buffer is sorted with this collection's comparer before the notes are
                // re-added, so the fresh stamps AddNoteHelper gives them follow date order.
                // Clearing the buffer afterward makes any later callback do nothing.
                this.deserializedItems.Sort(this);

                foreach (object item in this.deserializedItems)
                {
                    this.AddNoteHelper(item as Note);
                }

                this.deserializedItems = null;
            }
        }


        #endregion

        #region RemoveAllNotesForOwner

		#region RemoveAllNotesForOwner

		public void RemoveAllNotesForOwner(Owner owner)
		{
			// A null owner means the unassigned owner. This path needs CalendarInfo to be set.
			if (null == owner)
				owner = this.CalendarInfo.Owners.UnassignedOwner;

			this.RemoveAllNotesForOwnerInternal(owner);
		}

		/// <summary>
		/// Removes all the notes that are associated with the specified owner.
		/// </summary>
		internal void RemoveAllNotesForOwnerInternal(Owner owner)
		{
			if (null != this.CalendarInfo)
			{
				int i = 0;
				// Walks the raw list without sorting it. The index advances only when a note is
				// kept, because RemoveHelper shifts later notes down one place. No before or after
				// events or property notifications are raised, but each removal bumps the version.
				while (i < this.List.Count)
				{
					Note note = this.List[i] as Note;

					if (note.Owner == owner)
						this.RemoveHelper(note);
					else
						i++;
				}
			}


		}

		#endregion //RemoveAllNotesForOwner

		#region RemoveAllAssignedNotes

		/// <summary>
		/// Removes all the notes that are associated with an owner.
		/// </summary>
		internal void RemoveAllAssignedNotes()
		{
			if (null != this.CalendarInfo)
			{
				int i = 0;
				// Uses the same walk as RemoveAllNotesForOwnerInternal, but removes every note
				// whose owner is not the unassigned owner.
				while (i < this.List.Count)
				{
					Note note = this.List[i] as Note;

					if (!note.Owner.IsUnassigned)
						this.RemoveHelper(note);
					else
						i++;
				}

			}
		}

		#endregion //RemoveAllAssignedNotes

		#endregion //RemoveAllNotesForOwner
    }

	#region NoteEnumerator

	/// <summary>
	/// Enumerator of the <see cref="NotesCollection"/> object.
	/// </summary>
	public class NoteEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructor

		internal NoteEnumerator( NotesCollection notes ) : base( notes ){}
        /// <summary>
        /// The same typed enumerator also walks a SelectedNotesCollection.
        /// </summary>
        internal NoteEnumerator( SelectedNotesCollection notes )
            : base( notes )
        { }
        #endregion Constructor

        #region Current

        /// <summary>
        /// Current element in the collection being enumerated.
        /// </summary>
        public Note Current
		{
			get { return (Note)((System.Collections.IEnumerator)this).Current; }
		}
		#endregion //Current
	}
	#endregion //NoteEnumerator
}
