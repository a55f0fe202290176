using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{

	/// <summary>
	/// A collection of <see cref="Note"/> objects.
	/// </summary>
	/// <remarks>
	/// <p class="body">A <see cref="NotesSubsetCollection"/> is a collection of <see cref="Note"/> objects that have a date within a specific range of dates.
	/// The <see cref="NotesSubsetCollection"/> is a semi shadow collection of the master collection whose semantic function is dictated by its property settings.  
	/// The collection can be adjusted to contain notes that belong to a specified <see cref="Owner"/> or range of <see cref="Owner"/> objects by adjusting its 
	/// <see cref="IncludeNonVisibleOwners"/>, <see cref="IncludeVisibleOwners"/> and <see cref="SpecificOwners"/> properties.</p>
	/// </remarks>
	/// <seealso cref="UltraCalendarInfo.Notes"/>
	/// <seealso cref="UltraCalendarInfo.NotesInRange"/>
	/// <seealso cref="UltraCalendarInfo.AllNotesForDay"/>
	/// <seealso cref="UltraCalendarInfo.AllNotesForWeek"/>
	/// <seealso cref="UltraCalendarInfo.AllNotesForMonth"/>
	/// <seealso cref="UltraCalendarInfo.NotesInSelection"/>
	/// <seealso cref="CalendarInfo.NotesInRange"/>
	/// <seealso cref="CalendarInfo.Notes"/>
	public class NotesSubsetCollection : SubObjectsCollectionBase
	{
		#region Constructor
		/// <summary>
		/// This overload includes notes of visible owners only and has no specific owner list.
		/// </summary>
		internal NotesSubsetCollection( UltraCalendarInfo owningCalendarInfo, DateTime subsetStartDate, DateTime subsetEndDate )
			: this( owningCalendarInfo, subsetStartDate, subsetEndDate, true, false, null ) { }

		internal NotesSubsetCollection( 
			UltraCalendarInfo owningCalendarInfo,
			DateTime subsetStartDate,
			DateTime subsetEndDate,
			bool includeVisibleOwners,
			bool includeNonVisibleOwners,
			Owner[] specificOwners )
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.subsetStartDate = subsetStartDate;
			this.subsetEndDate = subsetEndDate;
			this.includeVisibleOwners = includeVisibleOwners;
			this.includeNonVisibleOwners = includeNonVisibleOwners;
			this.specificOwners = specificOwners;
		}

		#endregion Constructor

		#region Base overrides
		
		// Count property maintains the version of the subset collection
		// by determining if the parent collection version has changed.
		//
		/// <summary>
		/// Returns the number of items in this collection
		/// </summary>
		/// <remarks>
		/// <p class="body">The <see cref="Count"/> property returns the number of items contained in the <see cref="NotesSubsetCollection"/>.</p>
		/// <seealso cref="NotesSubsetCollection"/>
		/// </remarks>
		public override int Count
		{
			get
			{
				this.VerifyCollectionIsUpToDate();
				return base.Count;
			}
		}

		// Determines the version of this collection by determining if it and the
		// parent collection is up to date negotiating visibility changes
		//
		private void VerifyCollectionIsUpToDate()
		{
			// A rebuild is needed when the master notes version changes. When no specific owners
			// are given, a change in owner visibility also forces a rebuild. With specific owners,
			// visibility is ignored.
			if ( this.notesCollectionVersion == this.owningCalendarInfo.Notes.Version )
			{
				// If specific owners is null recalculate if the owner visibility version has changed
				//
				if ( null != this.specificOwners || this.ownersVisibilityVersion == this.owningCalendarInfo.Owners.VersionOwnerVisibility )
				{
					return;
				}
			}

			// Sync up to date
			//
			this.InternalClear();

			// The bounds are widened to whole days, so a note at any time on the end date is
			// included.
			DateTime startDateSource = UltraCalendarInfo.ForceEarliestTimeOfDay( this.subsetStartDate );
			DateTime endDateSource = UltraCalendarInfo.ForceLatestTimeOfDay( this.subsetEndDate );

			// Loop through to decipher the notes in range
			//
			Owner[] ownersArray = null;

			// Do the quick check first
			bool addAllNotes = false;
			if ( null == this.specificOwners )
			{
				// The per-note owner check is skipped when the requested visibility covers every
				// owner. Examples: both flags set, all owners visible with visible requested, or
				// none visible with non-visible requested.
				if ( this.includeVisibleOwners && this.includeNonVisibleOwners ||
					(this.includeVisibleOwners && this.owningCalendarInfo.Owners.Count == this.owningCalendarInfo.VisibleOwners.Count) ||
					(this.includeNonVisibleOwners && this.owningCalendarInfo.VisibleOwners.Count == 0) )
					addAllNotes = true;
				else
					ownersArray = this.owningCalendarInfo.Owners.CreateArray( this.includeVisibleOwners, this.includeNonVisibleOwners );
			}
			else
			{
				ownersArray = this.specificOwners;
			}

			// An empty owner array leaves the subset empty without scanning the notes.
			if ( addAllNotes || ownersArray.Length > 0 )
			{
				// The master enumerator is sorted by date, which is what makes the early break
				// below valid.
				NoteEnumerator enumerator = this.owningCalendarInfo.Notes.GetEnumerator();
				while ( enumerator.MoveNext() )
				{
					Note note = enumerator.Current;
					DateTime noteDate = note.Date;
					// Breaks early when the date goes out of range
					//
					if ( noteDate > endDateSource )
						break;

					if ( noteDate >= startDateSource && noteDate <= endDateSource )
					{
						if ( addAllNotes )
							this.InternalAdd( note );
						else
						{
							Owner owner = note.Owner;
							bool match = false;
							for ( int i = 0; i < ownersArray.Length; i++ )
							{
								// A note with a null owner matches only an unassigned entry in the
								// owner array.
								if ( null == owner )
								{
									if ( ownersArray[i].IsUnassigned )
										match = true;
								}
								else if ( ownersArray[i] == owner )
									match = true;

								if ( match )
								{
									this.InternalAdd( note );
									break;
								}
							}
						}
					}
				}
			}

			// Capture the versions
			//
			this.notesCollectionVersion = this.owningCalendarInfo.Notes.Version;
			// Both versions are captured after the rebuild, so later reads return early until
			// something changes.
			this.ownersVisibilityVersion = this.owningCalendarInfo.Owners.VersionOwnerVisibility;
		}

		/// <summary>
		/// Removes the note from this collection at the specified index.
		/// </summary>
		/// <param name="index">Index of the note to remove</param>
		/// <remarks>
		/// <p class="body">The <see cref="RemoveAt"/> method removes a <see cref="Note"/> object from the <see cref="NotesSubsetCollection"/> for a specified object index.</p>
		/// <seealso cref="NotesSubsetCollection"/>
		/// </remarks>
		public void RemoveAt( int index )
		{
			this.VerifyCollectionIsUpToDate();
			Note note =(Note) this.GetItem( index );
			// The master removal changes the master version, so the subset would rebuild on its
			// next read anyway. The local removal keeps the current list consistent until then.
			this.owningCalendarInfo.Notes.Remove( note );

			// Remove the note
			//
			this.InternalRemove( index );
		}

		/// <summary>
		/// Removes the specified note from the collection.
		/// </summary>
		/// <param name="value">The <see cref="Note"/> object to remove from the <see cref="NotesSubsetCollection"/></param>
		/// <remarks>
		/// <p class="body">The <see cref="Remove"/> method removes the specified <see cref="Note"/>.</p>
		/// <seealso cref="NotesSubsetCollection"/>
		/// </remarks>
		public void Remove( Note value )
		{
			this.VerifyCollectionIsUpToDate();

			this.owningCalendarInfo.Notes.Remove( value );

			// Remove the note
			//
			this.InternalRemove( value );
		}

		/// <summary>
		/// Returns a <see cref="Note"/> object identified by its index.
		/// </summary>
		/// <param name="index">Index of the <see cref="Note"/> in the collection.</param>
		/// <returns>Returns a <see cref="Note"/> object.</returns>
		/// <remarks>
		/// <p class="body">The overloaded Item property indexer returns a <see cref="Note"/> object based on its numbered index.</p>
		/// <seealso cref="NotesSubsetCollection"/>
		/// <seealso cref="UltraCalendarInfo.AllNotesForDay"/>
		/// <seealso cref="UltraCalendarInfo.AllNotesForWeek"/>
		/// <seealso cref="UltraCalendarInfo.AllNotesForMonth"/>
		/// </remarks>
		public Note this[ int index ]
		{
			get
			{
				// Determines the version of this collection by determining if it and the
				// parent collection is up to date negotiating visibility changes
				//
				this.VerifyCollectionIsUpToDate();

				return (Note) this.GetItem( index );
			}
		}

		/// <summary>
		/// Returns a description of this collection
		/// </summary>
		/// <returns>A string containing information about this collection.</returns>
		public override string ToString()
		{
			return "Count: " + this.Count.ToString();
		}
		#region From Base

        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [Browsable(false)]
		protected override int InitialCapacity { get { return this.initialCapacity; } }
		#endregion //From Base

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

        /// <summary>
        /// Removes all the notes in this subset from the master collection.
        /// </summary>
		public void Clear()
		{
			this.VerifyCollectionIsUpToDate();

			// The loop runs backwards because each removal can shrink the list being indexed.
			for ( int i = this.Count - 1; i >= 0; i-- )
				this.owningCalendarInfo.Notes.Remove( this[i] );

			this.InternalClear();
		}

        /// <summary>
        /// Gets an enumerator that can iterate through the elements of the notes subset collection.
        /// </summary>
        /// <returns>A <see cref="NotesSubsetEnumerator"/>.</returns>
        /// <seealso cref="NotesSubsetEnumerator"/>
		public NotesSubsetEnumerator GetEnumerator()
		{
			this.VerifyCollectionIsUpToDate();
			return new NotesSubsetEnumerator( this );			
		}

		#endregion //Base overrides
		#region Variables
		private UltraCalendarInfo owningCalendarInfo = null;
		private int initialCapacity = 30;
		/// <summary>
		/// Starts at 0 while the master version starts at 1, so the first read always builds the
		/// subset.
		/// </summary>
		private int notesCollectionVersion = 0;
		private DateTime subsetStartDate;
		private DateTime subsetEndDate; 
		private int ownersVisibilityVersion;
		private bool includeNonVisibleOwners;
		private bool includeVisibleOwners;
		private Owner[] specificOwners;
		#endregion //Variables
		#region Read Only

        /// <summary>
        /// Returns true if the collection is read-only
        /// </summary>		
        public override bool IsReadOnly { get { return true; } }		

        #endregion Read Only
		#region Misc. Overrides
		public override void CopyTo(Array array, int index)
		{
			this.VerifyCollectionIsUpToDate();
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
				this.VerifyCollectionIsUpToDate();
				return base.All;
			}
			set
			{
				throw new NotSupportedException();
			}
		}

		public override int IndexOf(object obj)
		{
			this.VerifyCollectionIsUpToDate();
			// A linear search is used, since the subset is filtered and the master comparer is not
			// applied to it.
			return this.List.IndexOf( obj );
		}
		#endregion // Misc. Overrides
		#region Type Specific Members/Overloads
		public void CopyTo(Note[] array, int index)
		{
			this.VerifyCollectionIsUpToDate();
			base.CopyTo(array, index);
		}
		#endregion // Type Specific Members/Overloads


	}

	#region NotesSubsetEnumerator

	/// <summary>
	/// An enumerator that can iterate through the elements of the <see cref="NotesSubsetCollection"/>.
	/// </summary>
	public class NotesSubsetEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructor
		internal NotesSubsetEnumerator( NotesSubsetCollection notesSubset ) : base( notesSubset ){}
		#endregion Constructor
		
		#region Current
		
		/// <summary>
		/// Returns the current element in the <see cref="NotesSubsetCollection"/>.
		/// </summary>
		/// <seealso cref="NotesSubsetEnumerator"/>
		public Note Current
		{
			get { return (Note)((System.Collections.IEnumerator)this).Current; }
		}
		#endregion //Current
	
	}
	#endregion //NotesSubsetEnumerator
}
