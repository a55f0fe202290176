using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinDataSource
{
	#region UltraDataRowsCollection

    /// <summary>
    /// Represents a collection of instances of the <see cref="UltraDataRow"/> class.
    /// </summary>
	[Serializable]
    [TypeConverter(typeof(UltraDataRowsCollection.UltraDataRowsCollectionTypeConverter))]
    public partial class UltraDataRowsCollection : 

        IBindingList, 
        IList, ICollection, IEnumerable, 
        ITypedList, ISerializable,
        IUltraDataRowsCollection
    {

        #region Private Members

        /// <summary>
        /// The <see cref="UltraDataBand"/> instance for which this rows collection is 
        /// defined.
        /// </summary>
        private UltraDataBand band = null;

        /// <summary>
        /// The parent <see cref="UltraDataRow"/> if this collection is a band-2 or
        /// lower collection.
        /// </summary>
        private UltraDataRow parentRow = null;

        /// <summary>
        /// The associated Tag object.
        /// </summary>
        private object tag = null;

        /// <summary>
        /// The last row that was added via the Add() method.
        /// </summary>
		internal UltraDataRow lastAddedRow = null;

        /// <summary>
        /// Per-column cell value caches, indexed by UltraDataColumn.Index. An entry is valid only
        /// while its column field matches the column at that index; otherwise GetTableForColumn
        /// resyncs the array.
        /// </summary>
        private ColumnTablePair[] cellDataHolder = null;

        /// <summary>
        /// Per-child-band tables mapping a parent row to its child rows collection, indexed by
        /// UltraDataBand.Index and resynced when the band at that slot no longer matches.
        /// </summary>
        private BandTablePair[] childRowsHolder = null;

        /// <summary>
        /// Sparse storage, so a slot can hold null until the row is first requested; readers that
        /// must not allocate use GetRowAt with allocateIfNecessary false.
        /// </summary>
        private DataRowSparseArray arrayList = null;

		/// <summary>
		/// Stores the sparse array's per-item bookkeeping on the row itself, so a row object must
		/// belong to only one such array at a time.
		/// </summary>
		private class DataRowSparseArray : SparseArray
		{
			internal DataRowSparseArray() : base(true)
			{
			}

			protected override object GetOwnerData( object item )
			{
				UltraDataRow row = (UltraDataRow)item;
				return null != row ? row.sparseArrayOwnerData : null;
			}
			
			protected override void SetOwnerData( object item, object ownerData )
			{
				UltraDataRow row = (UltraDataRow)item;
				if ( null != row )
					row.sparseArrayOwnerData = ownerData;
			}
		}

		/// <summary>
		/// Lets enumeration through the sparse array create rows for empty slots, so foreach over
		/// this collection always yields non-null, initialized rows.
		/// </summary>
		private class CreateItemCallback : ICreateItemCallback
		{
			private UltraDataRowsCollection rows = null;

			internal CreateItemCallback( UltraDataRowsCollection rows )
			{
				this.rows = rows;
			}

			object ICreateItemCallback.CreateItem( SparseArray array, int index )
			{
				return rows.GetRowAt( index, true );
			}
		}

		#endregion Private Members

		#region Constructor
        
        /// <summary>
        /// Initializes a new instance of <see cref="UltraDataRowsCollection"/>
        /// </summary>
        /// <param name="band">The <see cref="UltraDataBand"/> instance for which this collection is being created.</param>
        /// <param name="parentRow">The <see cref="UltraDataRow"/> instance if the collection is for band-2 or lower collection.</param>
        internal UltraDataRowsCollection( UltraDataBand band, UltraDataRow parentRow )
        {
			if ( null == band )
				throw new ArgumentNullException( "band" );

			this.Initialize ( band, parentRow );
        }


		/// <summary>
		/// Initializes a new instance of <see cref="UltraDataRowsCollection"/>
		/// </summary>
		/// <param name="rows">rows associated with this collection</param>
		/// <param name="tag">object associated with this collection</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public UltraDataRowsCollection( UltraDataRow[ ] rows, object tag )
		{
			// The array must exist before AddRange, because AddRange appends straight into it.
			// This constructor never sets band, so Band and DataSource stay unset on instances
			// built this way.
			this.CreateArray ( );
			this.AddRange ( rows );
			this.tag = tag;
		}

		#endregion Constructor

        #region Initialize
        
        /// <summary>
        /// Initializes the <see cref="UltraDataRowsCollection.Band"/> and 
        /// <see cref="UltraDataRowsCollection.ParentRow"/> members and creates the internal row array.
        /// </summary>
        internal void Initialize( UltraDataBand band, UltraDataRow parentRow )
        {
            this.band = band;
            this.parentRow = parentRow;

			this.CreateArray ( );
        }

        internal void InitializeFrom( UltraDataRowsCollection rows )
        {
            // Shares the source's array instead of copying it, then rebinds each row to this
            // collection. Enumerating allocates any empty slots, so every slot ends up holding a
            // row.
            this.arrayList = rows.arrayList;
			foreach ( UltraDataRow row in this )
                row.OnDeserializationComplete ( this );
        }

        #endregion Initialize

		#region RowCollection Public Members

        #region Band

        /// <summary>
        /// The <see cref="UltraDataBand"/> to which rows in this collection are associated.
        /// </summary>
        public UltraDataBand Band
        {
            get
            {
                return band;
            }
        }

        #endregion Band

        #region ParentRow
        
        /// <summary>
        /// Returns the parent <see cref="UltraDataRow"/> if this collection is a band-1 or lower collection.
        /// </summary>
        public UltraDataRow ParentRow
        {
            get
            {
                return parentRow;
            }
        }

        #endregion ParentRow

		#region Tag

		/// <summary>
		/// Used to store custom information about this collection.
		/// </summary>
		public object Tag
		{
			get
			{
				return this.tag;
			}
			set
			{
				this.tag = value;
			}
		}

		/// <summary>
		/// Returns true if <see cref="UltraDataRowsCollection.Tag"/>property is not null.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public bool ShouldSerializeTag()
		{
			// An empty string counts as nothing to serialize, the same as null. Other values are
			// serialized only when Utils.IsSafelySerializable accepts them.
			if ( null == this.tag )
				return false;
			else if ( this.tag is string )
				return ( this.tag as string ).Length > 0;
			else return Utils.IsSafelySerializable( this.tag );
		}

		#endregion // Tag

		#region Count

		/// <summary>
		/// The number of rows in this collection.
		/// </summary>
		public int Count
		{
			get
			{
				return this.arrayList.Count;
			}
		}
		#endregion Count

        #region Indexer

        /// <summary>
        /// Retrieves a row from the collection given its zero-based index.
        /// </summary>
        public UltraDataRow this[ int index ]
        {
			get
			{
				return this.GetRowAt( index, true );
			}
        }

        #endregion Indexer

		#region IndexOf
		
		/// <summary>
		/// Returns the zero-based index of the specified row.
		/// </summary>
		public int IndexOf( UltraDataRow row )
		{
			return this.arrayList.IndexOf ( row );
		}

		#endregion IndexOf

		#region Contains

        /// <summary>
        /// Returns true if the collection contains the specified row.
        /// </summary>
        public bool Contains( UltraDataRow row )
        {
			return this.IndexOf ( row ) >= 0;
        }

		#endregion Contains

		#region Add
		
		#region ADD2 - Add()
		/// <summary>
		/// Adds a new row to this collection.
		/// </summary>
		/// <returns>The row that was added.</returns>
		public UltraDataRow Add ( )
		{
			return this.Add ( false );
		}
		
		#endregion ADD2 - Add()

		#region Add(bool)

		/// <summary>
		/// Creates a new <see cref="UltraDataRow"/> instance and adds it to this 
		/// collection.
		/// </summary>
		/// <param name="raiseAddEvents">Indicates if the <see cref="UltraDataSource.RowAdding"/> and <see cref="UltraDataSource.RowAdded"/>
		/// events should be raised.</param>
		/// <returns>The row that was added.</returns>
		public UltraDataRow Add ( bool raiseAddEvents )
		{
			return this.Insert ( this.Count, raiseAddEvents );
		}
		#endregion // Add

		#endregion Add
        
        #region Insert

		#region INSERT2 - Insert(int)
		
		/// <summary>
		/// Inserts a new row into the collection at the specified position.
		/// </summary>
		/// <param name="index">The zero-based index where the new row is to be insered.</param>
		/// <returns>The row that was inserted.</returns>
		public UltraDataRow Insert( int index )
		{
			return this.Insert ( index, false );
		}
		
		#endregion INSERT2 - Insert(int)

		#region Insert(int,bool)

		/// <summary>
		/// Inserts a new row into the collection at the specified position.
		/// </summary>
		/// <param name="index">The zero-based index where the new row is to be insered.</param>
		/// <param name="raiseAddEvents">Indicates if the <see cref="UltraDataSource.RowAdding"/> and <see cref="UltraDataSource.RowAdded"/>
		/// events should be raised.</param>
		/// <returns>The row that was inserted.</returns>
		public UltraDataRow Insert( int index, bool raiseAddEvents )
		{
			// RowAdding runs before the range check, so a handler can cancel the add or redirect
			// it to another index. The changed index is then validated like a caller-supplied one.
			if ( raiseAddEvents && null != this.DataSource )
			{
				RowAddingEventArgs raea = new RowAddingEventArgs( this, index ); 
				this.DataSource.FireEvent( DataSourceEventIds.RowAdding, raea );

				// If the event was cancelled then return null
				if ( raea.Cancel )
					return null;

				// The event handler may have changed the index specified so get the new value
				index = raea.Index;
			}

			// Index == Count is allowed and means append; for example, with 3 rows, index 3 adds a
			// fourth row at the end.
			if ( index < 0 || index > this.Count )
				throw new ArgumentOutOfRangeException ( "index", index, SR.GetString("LER_ArgumentOutOfRangeException_1") );

			UltraDataRow row = new UltraDataRow( this );

			// The row goes into the array before the initialize and RowAdded events, so handlers
			// can already see it at its index.
			this.arrayList.Insert ( index, row );

            // Temporarily disable the item changed notification while initializing this row.
            bool oldValue = row.ItemChangedNotificationSuspended;
            row.ItemChangedNotificationSuspended = true;

            try
            {
                // The finally block makes the new row the pending add row and starts its edit even
                // when InitializeDataRow or RowAdded throws. The binding ItemAdded notification is
                // skipped in that case.
                try
                {
                    row.FireInitializeDataRow();

                    if (raiseAddEvents && null != this.DataSource)
                        this.DataSource.FireEvent(DataSourceEventIds.RowAdded, new RowAddedEventArgs(row));
                }
                finally
                {
                    this.lastAddedRow = row;
                    ((IEditableObject)row).BeginEdit();
                }
                
                FireBindingList_ItemAdded(index);
            }
            finally
            {
                // Restores the previous suspension state, not false, so an outer suspension stays
                // in force.
                row.ItemChangedNotificationSuspended = oldValue;
            }

			return row;
		}

		#endregion INSERT2 - Insert(int,bool)

		#endregion Insert

        #region Remove

		#region REMOVE2 - Remove(UltraDataRow)
		
		/// <summary>
		/// Removes the specified row from the collection.
		/// </summary>
		/// <param name="row">The row to be removed</param>
		public void Remove( UltraDataRow row )
		{
			this.Remove ( row, false );
		}
		
		#endregion REMOVE2 - Remove(UltraDataRow)
        
		#region Remove(UltraDataRow, bool)

		/// <summary>
		/// Removes the specified row from the collection..
		/// </summary>
		/// <param name="row">The row to be removed</param>
		/// <param name="raiseDeleteEvents">Determines if the RowDeleting and RowDeleted events are raised.</param>
		public void Remove ( UltraDataRow row, bool raiseDeleteEvents )
		{
			int index = this.IndexOf ( row );
			if ( index >= 0 ) 
				this.RemoveAt ( index, raiseDeleteEvents );
		}
		#endregion // Remove(UltraDataRow, bool)

		#region RemoveAt

		#region REMOVEAT2 - RemoveAt(int)
		
		/// <summary>
		/// Removes the row at the specified index from the collection.
		/// </summary>
		/// <param name="index">The zero-based index of the row to be removed.</param>
		public void RemoveAt( int index )
		{
			this.RemoveAt ( index, false );
		}

		#endregion REMOVEAT2 - RemoveAt(int)

		#region RemoveAt( int, bool )

		/// <summary>
		/// Removes the row at the specified index from the collection.
		/// </summary>
		/// <param name="index">The zero-based index of the row to be removed.</param>
		/// <param name="raiseDeleteEvents">Determines if the RowDeleting and RowDeleted events should be raised.</param>
		public void RemoveAt( int index, bool raiseDeleteEvents )
		{
			// The indexer allocates the row if its slot is empty, so the RowDeleting and
			// RowDeleted events always get a real row.
			UltraDataRow row = this[ index ];

			if ( raiseDeleteEvents && null != this.DataSource )
			{
				RowDeletingEventArgs rdea = new RowDeletingEventArgs( row );
				this.DataSource.FireEvent( DataSourceEventIds.RowDeleting, rdea );
				if ( rdea.Cancel )
					return;
			}

			// Removal order: array slot first, then the pending add row marker, then the cached
			// cell values and child collections. ItemDeleted is raised last, with the original
			// index.
			this.arrayList.RemoveAt ( index );

			this.ClearIfAddRow ( row );

			// Drops the per-row cache and child-collection entries. Otherwise the holders would
			// keep a reference to the removed row as a hashtable key.
			this.OnRowRemoved ( row );

			if ( raiseDeleteEvents && null != this.DataSource )
			{
				RowDeletedEventArgs rdea = new RowDeletedEventArgs( row );
				this.DataSource.FireEvent( DataSourceEventIds.RowDeleted, rdea );
			}

			FireBindingList_ItemDeleted( index );
		}

		#endregion RemoveAt( int, bool )

		#endregion RemoveAt

        #endregion Remove

        #region Clear
        
        /// <summary>
        /// Removes all rows from the collection.
        /// </summary>
        public void Clear()
        {
            this.SetCount( 0 );
        }

		#endregion Clear

		#region NotifyListReset

		/// <summary>
		/// Notifies the list that the rows collection has completely changed, and that the UI should rebind.
		/// </summary>
		public void NotifyListReset()
		{
			this.FireBindingList_Reset();
		}

		#endregion NotifyListReset

		#region SetCount

		/// <summary>
		/// Sets the number of rows in this collection.
		/// </summary>
		/// <param name="newCount">number of rows to have in this collection</param>
		public void SetCount( int newCount )
		{
			this.SetCount( newCount, false );
		}

		/// <summary>
		/// Sets the number of rows in this collection.
		/// </summary>
		/// <param name="newCount">number of rows to have in this collection</param>
		/// <param name="forceNotifyListReset">forces the band list reset notification</param>
		public void SetCount( int newCount, bool forceNotifyListReset )
		{
			if ( newCount != this.Count )
			{
				if ( newCount < this.Count )
				{
					// Clearing to zero discards both holders completely, which also releases
					// entries for rows that were never allocated. Rows added later start with no
					// cached data.
					if ( 0 == newCount )
					{
						// Clear out the cell data and child rows holders so that rows added back
						// later don't get out of sync with stale data.
						this.cellDataHolder = null;
						this.childRowsHolder = null;
					}
					else
					{
						// Only allocated rows can have cache entries, so slots that are still
						// empty are skipped without creating a row.
						for ( int i = newCount; i < this.Count; i++ )
						{
							// Don't allocate the row just to notify that it was removed.
							UltraDataRow row = this.GetRowAt ( i, false );

							if ( null != row )
								this.OnRowRemoved ( row );
						}
					}

					this.arrayList.RemoveRange ( newCount, this.Count - newCount );
				}
				else
				{
					// Growing adds empty slots only; rows are created on first access and raise
					// InitializeDataRow then.
					this.arrayList.Expand ( newCount );
				}

				// Reset the last added row if it gets pushed out of array.
				if ( null != this.lastAddedRow && !this.arrayList.Contains( this.lastAddedRow ) )
					this.lastAddedRow = null;

				// Any change in count raises one Reset rather than per-item notifications. A call
				// with an unchanged count raises one only when forceNotifyListReset asks for it.
				this.FireBindingList_Reset( );
			}
			else if ( forceNotifyListReset )
				this.FireBindingList_Reset( );
		}

		#endregion // SetCount

		#region ResetCachedValues

		/// <summary>
		/// Resets cached values, calculated by Total and GroupBy calculators and returned by 
		/// UltraGridColumn.Value property, associated with rows in this collection.
		/// </summary>
		/// <example>
		/// <p>The following grid has a SUM and a AVERAGE total and one group-by column.</p>
		/// <code>
		///    //
		///    // Add a SUM aggregate and an AVERAGE aggregate.
		///    //
		///    ultraGrid1.DisplayLayout.Bands[ 0 ].Summaries.Add( SummaryType.Sum, ultraGrid1.DisplayLayout.Bands[ 0 ].Columns[ "Units" ], SummaryPosition.UseSummaryPositionColumn );
		///    ultraGrid1.DisplayLayout.Bands[ 0 ].Summaries.Add( SummaryType.Average, ultraGrid1.DisplayLayout.Bands[ 0 ].Columns[ "UnitPrice" ], SummaryPosition.UseSummaryPositionColumn );
		///    //
		///    // Name the SummarySettings objects.
		///    //
		///    ultraGrid1.DisplayLayout.Bands[ 0 ].Summaries[ "Sum_Units" ].Key = "SUM";
		///    ultraGrid1.DisplayLayout.Bands[ 0 ].Summaries[ "Average_UnitPrice" ].Key = "AVERAGE";
		/// 
		///    //
		///    // Add a group by column.
		///    //
		///    ultraGrid1.DisplayLayout.Bands[0].Columns[ "Brand" ].SortIndicator = SortIndicator.Ascending;
		///    ultraGrid1.DisplayLayout.Bands[0].Columns[ "Brand" ].Group( );
		///    ultraGrid1.DisplayLayout.Bands[0].SortedColumns[ "Brand" ].IsGroupByColumn = true;
		///	  </code>
		///	  <p/>
		///	  <p>If values need to be recalculated later while you have <see cref="UltraDataRow"/> instances 
		///	  associated with the above grid, you can call ResetCachedValues methods to invalidate the cached 
		///	  calculated values and they'll be recalculated on as-needed basis.</p>
		///	  <p/>
		///    <p>For instance, the following call will recalculate the SUM and AVERAGE values 
		///    displayed at the card bottom summaries and the group-by summaries of any rows.
		///    associated with the rows of this collection.</p>
		///    <code>ultraGrid1.DisplayLayout.Bands[ 0 ].Rows.ResetCachedValues();</code>
		///    <p/>
		///    <p>The following call, on the other hand, will recalculate the SUM value displayed 
		///    at the group-by row and card view bottom summaries:</p>
		///    <code>ultraGrid1.DisplayLayout.Bands[ 0 ].Rows.ResetCachedValues( 
		///       ultraGrid1.DisplayLayout.Bands[ 0 ].Columns[ "UnitPrice" ] );</code>
		/// </example>
		public void ResetCachedValues( )
		{
			this.ResetCachedValues( null );
		}

		#endregion // ResetCachedValues

		#region ShouldSerialize

		/// <summary>
		/// Returns true if there are any rows in this collection or the <see cref="UltraDataRowsCollection.Tag"/>
		/// is not null.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerialize( )
		{
			return 0 < this.Count || this.ShouldSerializeTag( );
		}

		#endregion // ShouldSerialize

		#region AddRange

		/// <summary>
		/// Adds an array of rows to this collection.
		/// </summary>
		/// <param name="rows">The array of rows to be added to this collection.</param>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void AddRange( object[ ] rows )
		{
			// Null entries are skipped. The ParentCollection check runs per item, so rows before a
			// rejected item have already been appended.
			for ( int i = 0; i < rows.Length; i++ )
			{
				UltraDataRow dataRow = (UltraDataRow)rows[ i ];

				if ( null != dataRow )
				{
					if ( null != dataRow.ParentCollection )
						throw new ArgumentException( "Can't add a row that's already assigned to a rows collection." );

					// Appends directly without any events, and does not reassign the row's parent
					// collection here.
					this.arrayList.Add (dataRow);
				}
			}
		}

		#endregion AddRange
		
		#endregion RowCollection Public Members

		#region RowCollection Internal Properties And Methods

		internal UltraDataSource DataSource
		{
			get
			{
				// Throws NullReferenceException when band is null, as it is for collections built
				// with the public rows/tag constructor.
				return this.Band.DataSource;
			}
		}

		internal bool IsStillValid
		{
			get
			{
				// A root collection is valid only while it is still the data source's Rows. A
				// child collection is valid only while its parent is valid and the parent still
				// returns this exact instance for the band.
				if (this.ParentRow == null)
					return this.DataSource != null && this == this.DataSource.Rows;

				return this.ParentRow.IsStillValid && 
					this == this.ParentRow.GetChildRows( this.Band, false, false );
			}
		}

		internal void InternalSetBand( UltraDataBand band )
		{
			this.band = band;
		}

		/// <summary>
		/// Returns a row with the specified index.If the row doesn't exist, it allocates the row.
		/// </summary>
		/// <param name="index">The zero-based index of the row to retrieve</param>
		/// <param name="allocateIfNecessary">If the specified index is invalid and if this parameter is true, the row will be allocated.</param>
		/// <returns></returns>
		internal UltraDataRow GetRowAt( int index, bool allocateIfNecessary )
		{
			// The sparse array returns null for slots that have not been allocated yet.
			UltraDataRow row = (UltraDataRow)this.arrayList[ index ];

			// Support on-demand allocation of the row object
			if ( null == row )
			{
				if ( allocateIfNecessary )
				{
					row = new UltraDataRow( this );

					// The row is stored before InitializeDataRow runs, so handlers that read this
					// index get the same row instead of causing a second allocation.
					this.arrayList[ index ] = row;

					row.FireInitializeDataRow();
				}
			}

			return row;

		}
       
		internal void OnBandRemoved( UltraDataBand band )
		{
			// Remove the references to the unhandled rows
			if ( null != band && null != this.childRowsHolder )
			{
				// The band argument is only tested for null; the resync rebuilds all slots from
				// the current child bands.
				this.SyncChildRowsHolder ( );
			}
		}

		internal void OnColumnRemoved( UltraDataColumn column )
		{
			// Remove the references to the unhandled rows
			if ( null != this.band && null != this.cellDataHolder )
			{
				this.SyncCellDataHolder ( );
			}
		}

		internal void ClearCellValues( UltraDataRow row )
		{
			this.ClearCellValues( row, false );

		}

		internal void ClearCellValues( UltraDataRow row, bool onlyBackupValues )
		{
			if ( null != this.cellDataHolder )
			{
				for ( int i = 0; i < this.cellDataHolder.Length; i++ )
				{
					this.ClearCellValue( ref this.cellDataHolder[ i ], row, onlyBackupValues );
				}
			}
		}

		private void ClearCellValue( ref ColumnTablePair tp, UltraDataRow row, bool onlyBackupValue )
		{
			if ( !onlyBackupValue )
			{
				// A per-column hashtable is dropped once its last entry goes, so "table is null"
				// and "no cached values" mean the same thing.
				if ( null != tp.table && tp.table.ContainsKey( row ) )
				{
					tp.table.Remove( row );
					if ( tp.table.Count <= 0 )
						tp.table = null;
				}
			}

			// Backup values are always cleared, both for a full clear and when onlyBackupValue is
			// true.
			if ( null != tp.backupValuesTable && tp.backupValuesTable.ContainsKey( row ) )
			{
				tp.backupValuesTable.Remove( row );
				if ( tp.backupValuesTable.Count <= 0 )
					tp.backupValuesTable = null;
			}
		}

		internal void ClearCellValue( UltraDataRow row, UltraDataColumn column )
		{
			int index = this.GetTableForColumn( column, false );
			if ( -1 != index )
				this.ClearCellValue( ref this.cellDataHolder[ index ], row, false );
		}

		internal void OnRowRemoved( UltraDataRow row )
		{
			// Remove all references to the unhandled rows
			if ( null != row )
			{
				this.ClearCellValues( row );

				// Now remove it from the childrow hash tables
				if ( null != this.childRowsHolder )
				{
					for ( int i = 0; i < this.childRowsHolder.Length; i++ )
					{
						// If the table is null then don't call Remove on it otherwise we'll end
						// up allocating it unnecessarily.
						if ( null != this.childRowsHolder[ i ].table
							&& this.childRowsHolder[ i ].table.ContainsKey( row ) )
						{
							this.childRowsHolder[ i ].table.Remove( row );
							if ( this.childRowsHolder[ i ].table.Count <= 0 )
								this.childRowsHolder[ i ].table = null;
						}
					}
				}

			}
		}

		internal UltraDataRowsCollection GetChildRows( UltraDataRow row, UltraDataBand childBand, bool allocateIfNecessary )
		{
			// Returns -1 when the band index is negative, or when nothing is allocated yet and
			// allocation is not allowed.
			int index = this.GetTableForChildBand( childBand, allocateIfNecessary );

			if ( -1 == index )
				return null;
	
			UltraDataRowsCollection newRows = 
				(UltraDataRowsCollection)this.childRowsHolder[index].Table[row];

			if ( null == newRows  )
				if ( allocateIfNecessary )
				{
					// Caches the new child collection before InitializeRowsCollection fires, so
					// handlers that call back into GetChildRows get this same instance.
					this.childRowsHolder[index].Table[row] = newRows = 
						new UltraDataRowsCollection( childBand, row );

					newRows.FireInitializeRowsCollection();
				}

			return newRows;
		}

		#region Private Methods

		private int GetTableForColumn( UltraDataColumn column, bool allocateIfNecessary )
		{
			int index = column.Index;
			
			// Reads never create the holder; only writes (allocateIfNecessary true) can cause it
			// to be built.
			if ( index < 0 
				|| ( !allocateIfNecessary && null == this.cellDataHolder ) )
				return -1;

			// The slot is trusted only when it exists and still refers to the same column object.
			// A column reordered or replaced at that index triggers a resync.
			if ( null == this.cellDataHolder
				|| index >= this.cellDataHolder.Length
                || column != this.cellDataHolder[index].column )
			{
				this.SyncCellDataHolder ( );
			}

			return index;
		}

		private int GetTableForChildBand( UltraDataBand childBand, bool allocateIfNecessary )
		{
			int index = childBand.Index;

			if ( index < 0 
				|| ( !allocateIfNecessary && null == this.childRowsHolder ) )
				return -1;
		
			if ( null == this.childRowsHolder 
				|| index >= this.childRowsHolder.Length 
				|| childBand != this.childRowsHolder[index].band )
			{
				this.SyncChildRowsHolder ( );
			}

			return index;
		}

		#endregion Private Methods
		
		#region Cell Data Methods

		internal bool IsCellValueCached( UltraDataRow row, UltraDataColumn column )
		{
			int index = this.GetTableForColumn( column, false );
	
			return index >= 0 && 
				this.cellDataHolder[index].table != null && 
				this.cellDataHolder[index].table.ContainsKey( row );
		}

		internal object GetCellValue( UltraDataRow row, UltraDataColumn column )
		{
			int index = this.GetTableForColumn( column, false );
	
			if ( index >= 0 )			
			{
				// ColumnTablePair is a struct, so this is a copy. That is fine for reading, but
				// assigning a new table through tp would not reach the array.
				ColumnTablePair tp = this.cellDataHolder[index];

				if ( tp.table != null )
					return tp.table[row];
			}

			return null;
		}

		internal void SetCellValue( UltraDataRow row, UltraDataColumn column, object cellValue )
		{
			int index = this.GetTableForColumn( column, true );

			if ( index >= 0 )
				this.cellDataHolder[index].Table[row] = cellValue;

		}

		internal void BackupCellValues( UltraDataRow row )
		{
			if ( null != this.cellDataHolder )
			{
				for ( int i = 0; i < this.cellDataHolder.Length; i++ )
				{
					// For each column, the backup mirrors the current state. A cached value is
					// copied in; a missing value removes any stale backup, so a restore will
					// un-cache that cell.
					if ( null != this.cellDataHolder[i].table
						&& this.cellDataHolder[i].table.ContainsKey( row ) )
					{
						this.cellDataHolder[i].BackupValuesTable[ row ] 
						= this.cellDataHolder[i].table[ row ];
					}
					else
					{
						if ( null != this.cellDataHolder[i].backupValuesTable )
							this.cellDataHolder[i].backupValuesTable.Remove( row );
					}
				}
			}
		}

		internal void RestoreBackupCellValues( UltraDataRow row )
		{
			if ( null != this.cellDataHolder )
			{
				for ( int i = 0; i < this.cellDataHolder.Length; i++ )
				{
					// The reverse of BackupCellValues: columns with no backup lose their current
					// value. The row ends up with exactly the cells that were cached at backup
					// time.
					if ( null != this.cellDataHolder[i].backupValuesTable
						&& this.cellDataHolder[i].backupValuesTable.ContainsKey( row ) )
					{
						this.cellDataHolder[i].Table[ row ] 
						= this.cellDataHolder[i].backupValuesTable[ row ];
					}
					else
					{
						if ( null != this.cellDataHolder[i].table )
							this.cellDataHolder[i].table.Remove( row );
					}
				}
			}
		}

		internal void ClearBackupCellValues( UltraDataRow row )
		{
			this.ClearCellValues( row, true );
		}
		
		#endregion Cell Data Methods

		/// <summary>
		/// Runs the callback on every collection of the target band (or only on this one when band
		/// is null). It stops and returns false as soon as the callback returns false.
		/// </summary>
		internal bool TraverseRowsCollections( IRowsCollectionCallback callback, UltraDataBand band )
		{
			if ( null == band || this.Band == band )
			{
				return callback.ProcessRowsCollection( this );
			}
			else if ( this.Band.HasChildBands )
			{
				int rowCount = this.Count;
				for( int i = 0; i < rowCount; i++ )
				{
					// get the individual row
					UltraDataRow row = this.GetRowAt( i, false );

					if ( null != row )
					{
						UltraDataBandsCollection childBands = row.Band.ChildBands;
				
						for( int j = 0; j < childBands.Count; j++ )
						{
							// Passes false so the walk does not create child collections that do
							// not exist yet.
							UltraDataRowsCollection childRows = row.GetChildRows( childBands[j], 
								false, false );

							if ( null != childRows && 
								!childRows.TraverseRowsCollections( callback, band ) )
								return false;
						}
					}
				}
			}
			
			return true;
		}

		#region ListChanged (IListSource) Methods
        		
		#region FireBindingList_ListChanged

		internal void FireBindingList_ItemAdded( int index )
		{
			this.FireBindingList_Helper( ListChangedType.ItemAdded, index );
		}

		internal void FireBindingList_ItemDeleted( int index )
		{
			this.FireBindingList_Helper( ListChangedType.ItemDeleted, index );
		}

		internal void FireBindingList_ItemChanged( UltraDataRow row )
		{
			if ( null != this.listChanged )
			{
				UltraDataSource ds = this.DataSource;
				// While notifications are suspended, item changes on a collection already marked
				// for later notice are dropped. Unmarked collections fall through to the helper,
				// which marks them.
				if ( null != ds && ds.BindingNotificationsSuspended )
				{
					Hashtable notifSuspendedRowsColTable = ds.notificationsSuspended_RowCollections;
					if ( null != notifSuspendedRowsColTable && notifSuspendedRowsColTable.ContainsKey( this ) )
						return;
				}

				this.FireBindingList_Helper( ListChangedType.ItemChanged, row.Index );
			}
		}

		internal void FireBindingList_Reset( )
		{
			this.FireBindingList_Helper( ListChangedType.Reset, -1 );
		}

		internal void FireBindingList_Helper( ListChangedType changeType, int index )
		{
			if ( null != this.listChanged )
			{
				UltraDataSource ultraDataSource = this.DataSource;
				
				// See if the datasource is initializing.  If it is then return
				// because we don't want the grid to process the events in this state.
				if ( null != ultraDataSource && ultraDataSource.IsInitializing )
					return;
				else if ( null != ultraDataSource && ultraDataSource.BindingNotificationsSuspended )
				{
					// While suspended, the change type and index are not kept; the collection is
					// only recorded as having pending changes.
					Hashtable notifSuspendedRowsColTable = ultraDataSource.notificationsSuspended_RowCollections;
					if ( null != notifSuspendedRowsColTable )
						notifSuspendedRowsColTable[ this ] = this;
				}
				else
				{
					ListChangedEventArgs lce = new ListChangedEventArgs( changeType, index );
					this.listChanged( this, lce );
				}
			}
		}
		
		internal void FireBindingList_DataStructureChanged( ListChangedType changeType, PropertyDescriptor propertyDescriptor )
		{
			if ( null != this.listChanged )
			{
				// Don't fire changed notifications when data source is initializing.
				UltraDataSource ultraDataSource = null != this.DataSource ? this.DataSource : null;
				if ( null != ultraDataSource && ultraDataSource.IsInitializing )
					return;

				// Structure changes are not held back by binding suspension, only by
				// initialization.
				ListChangedEventArgs lce = new ListChangedEventArgs( changeType, propertyDescriptor );
				this.listChanged( this, lce );
			}
		}

		#endregion FireBindingList_ListChanged

		#endregion ListChanged (IListSource) Methods

		internal void ClearIfAddRow( UltraDataRow row )
		{
			if ( row == this.lastAddedRow )
				this.lastAddedRow = null;
		}

		internal void FireInitializeRowsCollection()
		{
			UltraDataSource ds = this.DataSource;
			if ( null != ds )
			{
                InitializeRowsCollectionEventArgs args = new InitializeRowsCollectionEventArgs( this );
				ds.FireEvent( DataSourceEventIds.InitializeRowsCollection, args );
			}
		}
		
		/// <summary>
		/// Only rows already allocated are reset. A null column means all columns of each row.
		/// </summary>
		internal void ResetCachedValues( UltraDataColumn column )
		{
			// Just get ones that have been allocated.
			for (int i = 0; i < this.Count; i++)
			{
				UltraDataRow row = this.GetRowAt( i, false );
				if ( null != row )
				{
					if ( null != column )
						row.ResetCachedValue( column );
					else
						row.ResetCachedValues( );
				}
			}
		}

		internal void CreateArray()
		{
			this.arrayList = new DataRowSparseArray();
		}

		internal void OnDeserializationComplete( UltraDataBand band, UltraDataRow parentRow, UltraDataRowsCollection rows )
		{
			this.band = band;
			this.parentRow = parentRow;

			if ( null != rows )
				this.arrayList = rows.arrayList;
			else
				this.CreateArray( );

			if ( null != this.arrayList )
			{
				// Walks only the slots that hold rows, so rebinding after deserialization does not
				// allocate the empty ones.
				foreach ( UltraDataRow row in this.arrayList.NonNullItems )
					row.OnDeserializationComplete( this );
			}
		}
		
		#endregion RowCollection Internal Properties And Methods

		// Cell values are managed in hashtables per column
		// instead of one hashtable per row.
		//
		private struct ColumnTablePair
		{
			internal UltraDataColumn	column;
			internal Hashtable			table;
            internal Hashtable          backupValuesTable;

			internal ColumnTablePair( UltraDataColumn column )
			{
				this.column = column;
                this.table = null;
                this.backupValuesTable = null;
			}

			/// <summary>
			/// Created lazily. Callers that must not allocate read the table field directly.
			/// </summary>
			internal Hashtable Table
			{
				get
				{
					// Lazily creating the table from a struct member only persists when it is
					// reached through an array element or ref, not through a copy.
					if ( null == this.table )
						this.table = new Hashtable();

					return this.table;
				}
			}

			internal Hashtable BackupValuesTable
			{
				get
				{
					if ( null == this.backupValuesTable )
						this.backupValuesTable = new Hashtable();

					return this.backupValuesTable;
				}
			}
		}

		// Child rows collections are managed in hashtables per band
		// instead of one hashtable per row.
		//
		private struct BandTablePair
		{
			internal UltraDataBand band;
			internal Hashtable	table;

			internal BandTablePair( UltraDataBand band )
			{
				this.band = band;
				this.table = null;
			}

			internal Hashtable Table
			{
				get
				{
					if ( null != this.table )
						return this.table;

					return this.table = new Hashtable();
				}
			}
		}

		#region UltraDataRowsCollection TypeConverter Classes

        /// <summary>
        /// Provides a type converter to convert <see cref="UltraDataRowsCollection"/> objects to and from 
        /// various other representations.
        /// </summary>
        public sealed class UltraDataRowsCollectionTypeConverter : TypeConverter
        {
            /// <summary>
            /// Returns whether or not the specified value can be converted to <see cref="UltraDataRowsCollection"/>.
            /// </summary>
            public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
            {
                if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
                    return true;

                return base.CanConvertTo( context, destinationType );
            }

            /// <summary>
            /// Converts the specified value to the converter's native type.
            /// </summary>
            public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
            {
                if ( destinationType == null )
                    throw new ArgumentNullException( "destinationType" );

                // Produces design-time code that calls the public (UltraDataRow[], object)
                // constructor with the current rows and Tag.
                if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) && value is UltraDataRowsCollection )
                {
                    UltraDataRowsCollection rowsCollection = value as UltraDataRowsCollection;

                    // Get the constructor that takes the rows array and the tag as parameters.
                    ConstructorInfo ci = typeof( UltraDataRowsCollection ).GetConstructor( new Type[ ] { typeof( UltraDataRow[ ] ), typeof( object ) } );

                    if ( null != ci )
                    {
						// Copies the sparse array's contents into a typed array; empty slots are
						// not allocated for this.
						UltraDataRow[ ] rows = (UltraDataRow[ ])rowsCollection.arrayList.ToArray( typeof( UltraDataRow ) );

                        return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci, new object[ ] { rows, rowsCollection.Tag }, true );
                    }
                }

                return base.ConvertTo( context, culture, value, destinationType );
            }
        }
		
		#endregion UltraDataRowsCollection TypeConverter Classes
		
		#region IBindingList Implementation

		#region Not Supported

        void IBindingList.AddIndex( PropertyDescriptor property )
        {
            throw new NotSupportedException();
        }

        void IBindingList.ApplySort( PropertyDescriptor property, ListSortDirection direction )
        {
            throw new NotSupportedException();
        }

        int IBindingList.Find( PropertyDescriptor property, object key )
        {
            throw new NotSupportedException();
        }

        void IBindingList.RemoveSort()
        {
            throw new NotSupportedException();
        }

		#endregion Not Supported (IBindingList)

		#region Not Overridden (IBindingList)

        object IBindingList.AddNew()
        {
			// AddNew raises the RowAdding and RowAdded events, unlike the public Add(), which does
			// not.
			if ( !( ( IBindingList )this ).AllowNew )
				throw new NotSupportedException();

			return this.Add( true );
        }

        void IBindingList.RemoveIndex( PropertyDescriptor property )
        {
            throw new NotSupportedException();
        }

        #endregion Not Overridden (IBindingList)

		#region IBindingList Members (Overridden)

        #region AllowEdit
        
        bool IBindingList.AllowEdit
        {
            get
            {
                return !this.Band.ReadOnlyResolved;
            }
        }

        #endregion AllowEdit

        #region AllowNew
        
        bool IBindingList.AllowNew
        {
            get
            {
                return this.Band.AllowAddResolved;
            }
        }

        #endregion AllowNew

        #region AllowRemove
        
        bool IBindingList.AllowRemove
        {
            get
            {
                return this.Band.AllowDeleteResolved;
            }
        }
        #endregion AllowRemove

        #region IsSorted
        
        bool IBindingList.IsSorted
        {
            get
            {
                return false;
            }
        }
        #endregion IsSorted

        #region SortDirection
        
        ListSortDirection IBindingList.SortDirection
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        #endregion SortDirection

        #region SortProperty
        
        PropertyDescriptor IBindingList.SortProperty
        {
            get
            {
                throw new NotSupportedException();
            }
        }
        #endregion SortProperty

        #region SupportsChangeNotification
        
        bool IBindingList.SupportsChangeNotification
        {
            get
            {
                return true;
            }
        }

        #endregion SupportsChangeNotification

        #region SupportsSearching
        
        bool IBindingList.SupportsSearching
        {
            get
            {
                return false;
            }
        }
        #endregion SupportsSearching

        #region SupportsSorting
        
        bool IBindingList.SupportsSorting
        {
            get
            {
                return false;
            }
        }
        #endregion SupportsSorting

		#endregion IBindingList Members (Overridden)

		#region IBindingList Events (Implemented)

		private ListChangedEventHandler listChanged = null;
		
		/// <summary>
		/// Occurs whenever the list changes.
		/// </summary>
		public event ListChangedEventHandler ListChanged
		{
			[ MethodImpl( MethodImplOptions.Synchronized ) ]
			add
			{
				this.listChanged += value;
			}

			[ MethodImpl( MethodImplOptions.Synchronized ) ]
			remove
			{
				this.listChanged -= value;
			}
		}

		#endregion // IBindingList Events (Implemented)

		#endregion IBindingList Implementation

		#region IList Implementation

		#region Not Overridden (IList)

        void IList.Insert( int index, object value )
        {
            // Arbitrary objects cannot be inserted. New rows come from Insert(int), and IList.Add
            // is also not supported.
            throw new NotSupportedException();
        }

        void IList.Remove( object value )
        {
			if ( !( (IBindingList)this ).AllowRemove )
				throw new NotSupportedException();

			if ( value is UltraDataRow )
				this.Remove( (UltraDataRow)value, true );
			else
				throw new ArgumentException( "Value is not a valid list object of this IBindingList." );
        }

        void IList.RemoveAt( int index )
        {
			if ( !( (IBindingList)this ).AllowRemove )
				throw new NotSupportedException();

			this.RemoveAt( index, true );
        }

		#endregion // Not Overridden (IList)

		#region Not Supported (IList)

        int IList.Add( object value )
        {
            throw new NotSupportedException();
        }

        #endregion Not Supported (IList)

        #region Contains
        
        bool IList.Contains( object value )
        {
            if ( value is UltraDataRow )
                return this.Contains( (UltraDataRow)value );
            else 
                return false;
        }
        #endregion Contains

        #region Clear
        
        void IList.Clear()
        {
			if ( !( (IBindingList)this ).AllowRemove )
				throw new NotSupportedException();

 			// Clear goes through SetCount(0), so it raises a single Reset and no delete events.
 			this.Clear();
        }
        #endregion Clear

        #region IndexOf
        
        int IList.IndexOf( object value )
        {
            if ( value is UltraDataRow )
                return this.IndexOf( (UltraDataRow)value );
            else 
                return -1;
        }
        #endregion IndexOf

        #region IsFixedSize
        
        bool IList.IsFixedSize
        {
            get
            {
                // Fixed size when read-only, or when both adding and removing are disallowed.
                return this.Band.ReadOnlyResolved || !((System.ComponentModel.IBindingList)this).AllowNew && !((System.ComponentModel.IBindingList)this).AllowRemove;
            }
        }

        #endregion IsFixedSize

        #region IsReadOnly
        
        bool IList.IsReadOnly
        {
            get
            {
                return this.Band.ReadOnlyResolved;
            }
        }

        #endregion IsReadOnly

        #region Item

        object IList.this[ int index ]
        {
            get
            {
                // Reading through IList allocates rows for empty slots, like the public indexer.
                return this.GetRowAt( index, true );
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion Item

		#endregion IList Implementation

		#region ICollection Implementation

		void ICollection.CopyTo( Array array, int index )
		{
			// Indexing allocates every empty slot, so copying materializes all rows. Bounds are
			// not checked here; an array that is too short throws from SetValue.
			for ( int i = 0; i < this.Count; i ++ )
			{
				array.SetValue( this[ i ], index + i );
			}
		}

        #region Count
        
        int ICollection.Count
        {
            get
            {
                return this.Count;
            }
        }
        #endregion Count

        #region IsSynchronized
        
        bool ICollection.IsSynchronized
        {
            get
            {
                return false;
            }
        }

        #endregion IsSynchronized

        #region SyncRoot
        
        object ICollection.SyncRoot
        {
            get
            {
                // Always returns null, so callers cannot lock on a SyncRoot from this collection.
                return null;
            }
        }
        #endregion SyncRoot

        #endregion ICollection Implementation

		#region IEnumerable Implementation

		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			return this.arrayList.GetEnumerator( new CreateItemCallback( this ) );
		}

		#endregion IEnumerable Implementation

		#region ITypedList Implementation

		PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			UltraDataBand band = this.Band;

			bool derivedFromAccessor = false;

			if ( null != listAccessors && listAccessors.Length > 0 )
			{
				UltraDataBandPropertyDescriptor descriptor = 
					listAccessors[ listAccessors.Length - 1 ] as UltraDataBandPropertyDescriptor;

				if ( null != descriptor )
				{
					descriptor.EnsureValidBand();
					band = descriptor.Band;
					derivedFromAccessor = true;
				}
			}

			ArrayList properties = new ArrayList();

			// A top-most band exposes only its own band descriptor instead of its columns and
			// child bands.
			if ( false == derivedFromAccessor && null != band && band.IsTopMostBand)
				properties.Add( band.PropertyDescriptor );
			else
			{
				// Columns come first, then child bands, so property order follows column order
				// followed by child band order.
				UltraDataColumnsCollection columns = null != band && band.HasColumns
					? band.Columns
					: null;

				UltraDataBandsCollection childBands = null != band && band.HasChildBands
					? band.ChildBands
					: null;

				if ( null != columns )
				{
					for( int i = 0; i < columns.Count; i++ )
					{
						properties.Add( columns[i].PropertyDescriptor );
					}
				}

				if ( null != childBands )
				{
					for( int i = 0; i < childBands.Count; i++ )
					{
						properties.Add( childBands[i].PropertyDescriptor );

					}
				}
			}

			return new PropertyDescriptorCollection( 
				(PropertyDescriptor[])properties.ToArray( typeof( PropertyDescriptor ) ) );
		}
	
		string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
		{
			return this.Band.Key;
		}

		#endregion ITypedList Implementation

		#region ISerializable Implementation

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Serialize each row individually to better support
			// forward and backward compatibility
			int count = this.Count;
			for ( int i = 0; i < count; i ++ )
			{
				// Serialize the rows
				Utils.SerializeProperty( info, i.ToString(), this[ i ] );
			}

			if ( this.ShouldSerializeTag() )
				Utils.SerializeObjectProperty( info, "Tag", this.tag );
		}

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected UltraDataRowsCollection(SerializationInfo info, StreamingContext context)
		{
			this.CreateArray();

			foreach ( SerializationEntry entry in info )
			{
				// Add the deserialized rows back into the collection
				if ( entry.Value is UltraDataRow )
				{
					UltraDataRow dataRow = (UltraDataRow)Utils.DeserializeProperty( entry, typeof(UltraDataRow), null );
					if ( null != dataRow )
						this.arrayList.Add( dataRow );
				}
				else
				{
					switch ( entry.Name )
					{
						case "Tag":
							this.tag = Utils.DeserializeObjectProperty( entry );
							break;
					}
				}

			}
		}
		
		#endregion ISerializable Implementation
	}
	#endregion UltraDataRowsCollection

	#region UltraDataRootRowsCollection

    /// <summary>
    /// A special class that represents the band-0 rows collection.
    /// </summary>
	[ Serializable ]
	[ ListBindable( false ) ]
	[ TypeConverter(typeof(ExpandableObjectConverter)) ]
	internal class UltraDataRootRowsCollection : UltraDataRowsCollection
	{
        /// <summary>
        /// Constructor. 
        /// </summary>
        internal UltraDataRootRowsCollection ( UltraDataBand band ) : base ( band, null ) 
        {
        }

		#region ISerializable Members

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		/// <param name="info">The serialization information.</param>
		/// <param name="context">The streaming context.</param>
		protected UltraDataRootRowsCollection(SerializationInfo info, StreamingContext context) : base ( info, context )
		{
		}

		#endregion
	}
	#endregion UltraDataRootRowsCollection
}
