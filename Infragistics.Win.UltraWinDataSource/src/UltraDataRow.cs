using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinDataSource
{
    /// <summary>
    /// An row object of an <see cref="UltraDataBand"/>. Use to access and change the values of data elements (cells).
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(UltraDataRow.UltraDataRowTypeConverter))]
    public class UltraDataRow : IEditableObject, ISerializable
    {
        // Serialization/Deserialization fields
        private const string COLUMNKEY_SERIALIZATION_PREFIX = "Column_Key_";
        private const string CHILDROWS_SERIALIZATION_PREFIX = "Child_Band_";

        static private readonly object BEGINEDIT_BACKUP_ENTRY_KEY = new object();

		#region Private Members

		private UltraDataRowsCollection parentCollection = null;
		private object              tag = null;

		internal object             sparseArrayOwnerData = null; // used by UltraDataRowsCollection

		private RowStatusFlags      bitFlags = 0;

		#endregion // Private Members

        #region Constructors

        internal UltraDataRow (UltraDataRowsCollection parentCollection)
		{
            this.SetBackwardPointers(parentCollection);
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraDataRow"/> class using the specified row and child data, and tag.
        /// </summary>
        /// <param name="rowData">A numerically indexed object array to add to the row data (cells) where the first val is a key for a
        /// column and the next val is that columns value (ie. 'key1', obj1, 'key2', obj2...).</param>
        /// <param name="childIslands">A numerically indexed object array to add to the child island data (child rows) where the first val is a key for a
        /// band and the next val is an <see cref="UltraDataRowsCollection"/> (ie. 'key1', rows1, 'key2', rows2...).</param>
        /// <param name="tag">An object to tag the row with for quick access on mouse events and other. Make sure the incoming object is serializable.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public UltraDataRow (object[] rowData, object[] childIslands, object tag)
		{
            // Set aside row deserialization data until the undeserialized row is added to an existing band collection
            DataRowDeserializationData rowDeserializationData = new DataRowDeserializationData();
            rowDeserializationData.Tag = tag;
            rowDeserializationData.rowData = rowData;
            // A single null entry in childIslands is treated the same as having no child islands.
            // Without this, OnDeserializationComplete would call ToString on a null key.
            if (null != childIslands && childIslands.Length == 1 && childIslands[0] == null)
            {
                // Special case: constructor called from the design-time code serializer
                // written to convert all UltraGridRows added to the collection editor
                // to code - generated statements
                childIslands = null;
            }

            rowDeserializationData.childIslands = childIslands;
            // The real tag is kept inside the holder until the row joins a collection. Band, Index
            // and cell access all need parentCollection and cannot work before that.
            this.tag = rowDeserializationData;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraDataRow"/> class using the specified row and child data, and tag.
        /// </summary>
        /// <param name="rowData">A numerically indexed object array to add to the row data (cells) where the first val is a key for a
        /// column and the next val is that columns value (ie. 'key1', obj1, 'key2', obj2...).</param>
        /// <param name="childIslands">A numerically indexed object array to add to the child island data (child rows) where the first val is a key for a
        /// band and the next val is an <see cref="UltraDataRowsCollection"/> (ie. 'key1', rows1, 'key2', rows2...).</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public UltraDataRow(object[] rowData, object[] childIslands)
			: this(rowData, childIslands, null)
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraDataRow"/> class using the specified row data.
        /// </summary>
        /// <param name="rowData">A numerically indexed object array to add to the row data (cells) where the first val is a key for a
        /// column and the next val is that columns value (ie. 'key1', obj1, 'key2', obj2...).</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public UltraDataRow(object[] rowData)
			: this(rowData, null, null)
		{
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UltraDataRow"/> class using the specified row data, and tag.
        /// </summary>
        /// <param name="rowData">A numerically indexed object array to add to the (cells) where the first val is a key for a
        /// column and the next val is that columns value (ie. 'key1', obj1, 'key2', obj2...).</param>
        /// <param name="tag">An object to tag the row with for quick access on mouse events and other . Make sure the incoming object is serializable.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public UltraDataRow(object[] rowData, object tag)
			: this(rowData, null, tag)
		{
        }

		#endregion // Constructors

		#region Public Properties

		/// <summary>
        /// Returns the <see cref="UltraDataBand"/> that contains this row.
		/// </summary>
		public UltraDataBand Band
		{
			get
			{
				return this.ParentCollection.Band;
			}
		}

		/// <summary>
        /// Returns the <see cref="UltraDataRowsCollection"/> that contains this row.
		/// </summary>
		public UltraDataRowsCollection ParentCollection
		{
			get
			{
				return this.parentCollection;
			}
		}

		/// <summary>
        /// Returns the <see cref="UltraDataRow"/> that is the parent of this row.
		/// </summary>
		public UltraDataRow ParentRow
		{
			get
			{
				return this.ParentCollection.ParentRow;
			}
		}

		/// <summary>
        /// Gets/sets an object that you can use to tag the row with.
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
        /// This method is used by the serialization engine to determine if the Tag
        /// should be serialized.
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeTag()
        {
            if (this.tag == null)
                return false;

            // An empty string tag is not persisted, so it comes back as null.
            if (this.tag is string)
                return ((string)this.tag).Length > 0;

            // If the tag can go into the soap formatter let's allow it.
            //
            return Utils.IsSafelySerializable(tag);
        }

		/// <summary>
        /// Returns the index of the row in the <see cref="UltraDataBand"/>'s <see cref="UltraDataRowsCollection"/>.
		/// </summary>
		public int Index
		{
			get
			{
				return ParentCollection.IndexOf(this);
			}
		}

		/// <summary>
        /// Returns and sets the value of a property for the row.
        /// For getting info on a band see other overload where you get a band using 'myRow.ParentCollection.ParentBand.Columns['Key']' or 'myRow.ParentCollection.ParentBand.Columns[0]'
		/// </summary>
        /// <param name="columnIndex">The index of the column in the <see cref="UltraDataBand"/>'s <see cref="UltraDataColumnsCollection"/>. </param>
		/// <returns>The value of the property.</returns>
		public object this[int columnIndex]
		{
			get
			{
				return this[this.Band.Columns[columnIndex]];
			}
			set
			{
				this[this.Band.Columns[columnIndex]] = value;
			}
		}

        /// <summary>
        /// Returns and sets the value of a property for the row.
        /// For getting info on a band see other overload where you get a band using 'myRow.ParentCollection.ParentBand.Columns['Key']' or 'myRow.ParentCollection.ParentBand.Columns[0]'
        /// </summary>
        /// <param name="columnKey">The key of the column in the <see cref="UltraDataBand"/>'s <see cref="UltraDataColumnsCollection"/>. </param>
        /// <returns>The value of the property.</returns>
        public object this[string columnKey]
        {
            get
            {
                return this[this.Band.Columns[columnKey]];
            }
            set
            {
                this[this.Band.Columns[columnKey]] = value;
            }
        }

        /// <summary>
        /// Returns and sets the value of a property for the row.
        /// </summary>
        /// <param name="column">An <see cref="UltraDataColumn"/> object. </param>
        /// <returns>The value of the property.</returns>
        public object this[UltraDataColumn column]
        {
            get
            {
                return GetCellValue(column, true, false);
            }
            set
            {
                SetCellValue(column, value, true, false);
            }
        }

		#endregion // Public Properties

		#region Public Methods 

        /// <summary>
        /// This method is used to retrieve child <see cref="UltraDataRow"/> objects.
        /// </summary>
        /// <param name="childBandKey">The key of the child <see cref="UltraDataBand"/>.</param>
        /// <returns>An <see cref="UltraDataRowsCollection"/> of <see cref="UltraDataRow"/> objects.</returns>
        public UltraDataRowsCollection GetChildRows(string childBandKey)
        {
            return GetChildRows(this.Band.ChildBands[childBandKey]);
        }

        /// <summary>
        /// This method is used to retrieve child <see cref="UltraDataRow"/> objects.
        /// </summary>
        /// <param name="childBandIndex">The index of the child <see cref="UltraDataBand"/>.</param>
        /// <returns>An <see cref="UltraDataRowsCollection"/> of <see cref="UltraDataRow"/> objects.</returns>
        public UltraDataRowsCollection GetChildRows(int childBandIndex)
        {
            return GetChildRows(this.Band.ChildBands[childBandIndex]);
        }

        /// <summary>
        /// This method is used to retrieve child <see cref="UltraDataRow"/> objects.
        /// </summary>
        /// <param name="childBand">An <see cref="UltraDataBand"/></param>
        /// <returns>An <see cref="UltraDataRowsCollection"/> of <see cref="UltraDataRow"/> objects.</returns>
        public UltraDataRowsCollection GetChildRows(UltraDataBand childBand)
        {
            return GetChildRows(childBand, true, true);
        }

        /// <summary>
        /// Resets cached cell value.
        /// </summary>
        /// <param name="columnIndex">Index into column collection.</param>
        public void ResetCachedValue(int columnIndex)
        {
            this.ResetCachedValue(this.Band.Columns[columnIndex]);
        }

        /// <summary>
        /// Resets cached cell value.
        /// </summary>
        /// <param name="columnKey">Column key.</param>
        public void ResetCachedValue(string columnKey)
        {
            this.ResetCachedValue(this.Band.Columns[columnKey]);
        }

        /// <summary>
        /// Resets cached cell value.
        /// </summary>
        /// <param name="column">A cell that may contain a cached value.</param>
        public void ResetCachedValue(UltraDataColumn column)
        {
            this.ClearCellValue(column);
        }

        /// <summary>
        /// Resets all cached cell values.
        /// </summary>
        public void ResetCachedValues()
        {
			// A detached row has no cache, so this call does nothing for it.
			if( this.parentCollection != null )
				this.parentCollection.ClearCellValues( this );
		}

		#endregion // Public Methods 

		#region Internal Properties

        internal UltraDataSource DataSource
        {
            get
            {
                return ParentCollection.DataSource;
            }
        }

        internal bool IsStillValid
        {
            get
            {
                // Only a non-negative Index counts, so a row missing from its collection is reported
                // as not valid.
                return (null != this.ParentCollection && this.ParentCollection.IsStillValid && this.Index >= 0);
            }
        }

		internal bool ItemChangedNotificationSuspended
        {
            get { return 0 != ( RowStatusFlags.ItemChangedNotificationSuspended & this.bitFlags ); }
            set
            {
                if	( value )
                    this.bitFlags |= RowStatusFlags.ItemChangedNotificationSuspended;
                else
                    this.bitFlags &= ~RowStatusFlags.ItemChangedNotificationSuspended;
			}
		}

		#endregion // Internal Properties

		#region Internal Methods 

        private void SetBackwardPointers(UltraDataRowsCollection parentCollection)
        {
            if (null == parentCollection)
                throw new System.ArgumentNullException("parentCollection");
            this.parentCollection = parentCollection;
		}

        internal void OnDeserializationComplete(UltraDataRowsCollection parentCollection)
        {
            // First restablish backward pointers
            this.SetBackwardPointers(parentCollection);

            // Now deserialize row and/or child row data that would only be accessible from the parent collection
            if (this.tag is DataRowDeserializationData)
            {
                DataRowDeserializationData rowDeserializationData = (DataRowDeserializationData)this.tag;
                this.tag = rowDeserializationData.Tag;
                // rowData is read in pairs: even slots hold column keys and odd slots hold values.
                // An odd length makes i + 1 run past the end of the array. For example, { "Name",
                // "A", "Qty", 5 } sets two cells. Events are not fired here, so rebuilding a row
                // does not raise CellDataUpdating.
                for (int i = 0; i < rowDeserializationData.rowData.Length; i += 2)
                {
                    string columnKey = rowDeserializationData.rowData[i].ToString();
                    object cellValue = rowDeserializationData.rowData[i + 1];
                    this.SetCellValue(this.Band.Columns[columnKey], cellValue, false, false);
                }

                // childIslands may be null when a constructor was called without children. The
                // deserialization constructor always sets it to an array, which may be empty.
                if (null != rowDeserializationData.childIslands)
                {
                    for (int i = 0; i < rowDeserializationData.childIslands.Length; i += 2)
                    {
                        string childBandKey = rowDeserializationData.childIslands[i].ToString();
                        UltraDataRowsCollection childRows = (UltraDataRowsCollection)rowDeserializationData.childIslands[i + 1];

                        // GetChildRows allocates the child collection if it is missing. The
                        // collection then takes over the deserialized rows for that band, so every
                        // band key in the data must exist as a child band or an exception is
                        // thrown.
                        UltraDataRowsCollection deserializedChildRows = this.GetChildRows(childBandKey);
                        deserializedChildRows.OnDeserializationComplete(this.Band.ChildBands[childBandKey], this, childRows);
                    }
                }
            }
        }

        internal UltraDataRowsCollection GetChildRows(UltraDataBand childBand, bool allocateIfNecessary, bool throwException)
        {
            bool result = Band.ValidateChildBand(childBand, throwException);
            if (result)
                return this.ParentCollection.GetChildRows(this, childBand, allocateIfNecessary);
            else
                return null;
        }

        internal object GetCellValue(UltraDataColumn column, bool throwInvalidColumnException, bool fireCellDataRequestedEvent)
        {
            // With no parent collection the cell has no cache, so the result is null rather than
            // DefaultValue.
            if (this.parentCollection == null || !Band.ValidateColumn(column, throwInvalidColumnException))
                return null;

            // Try and get it from the cache first
            object result = this.ParentCollection.GetCellValue(this, column);
            // A cached null cannot be told apart from a miss. Null values are never stored;
            // SetCellValue clears the cell instead.
            if (null != result)
                return result;

            // Get it from the cellDataRequested event
            if (fireCellDataRequestedEvent)
            {
                UltraDataSource datasource = this.DataSource;
                if (null != datasource)
                {
                    CellDataRequestedEventArgs e = new CellDataRequestedEventArgs(this, column);
                    datasource.FireEvent(DataSourceEventIds.CellDataRequested, e);

                    // When the handler asks for caching, a null Data clears any old cached value
                    // so that the next read asks again.
                    if (e.CacheData)
                    {
                        if (e.Data != null)
                            this.ParentCollection.SetCellValue(this, column, e.Data);
                        else
                            this.ClearCellValue(column);
                    }

                    // A null from the event falls through to column.DefaultValue.
                    if (e.Data != null)
                        return e.Data;
                }
            }

            // Otherwise use default provided by the column
            return column.DefaultValue;
        }

        internal void ClearCellValue(UltraDataColumn column)
        {
            if (this.parentCollection != null)
            {
                this.parentCollection.ClearCellValue(this, column);
            }
        }

        internal void SetCellValue(UltraDataColumn column, object value, bool throwInvalidColumnException, bool fireCellUpdateEvents)
        {
            // Can we set the value ?
            if (!Band.ValidateColumn(column, throwInvalidColumnException))
                return;

            // Make sure type is correct, will throw exception if cannot convert to data type
            value = column.ConvertToDataType(value);

            bool cacheData = true;

            // Fire setting data event
            if (fireCellUpdateEvents && null != this.DataSource)
            {
                CellDataUpdatingEventArgs e = new CellDataUpdatingEventArgs(this, column, value);
                this.DataSource.FireEvent(DataSourceEventIds.CellDataUpdating, e);
                // A cancel returns before the cache changes, so neither CellDataUpdated nor the
                // item-changed notification is raised.
                if (e.Cancel)
                    return;
                value = e.NewValue;
                cacheData = e.CacheData;
            }

            // If a handler turns off caching, or the value is null, any earlier cached value is
            // removed. Later reads then go to CellDataRequested or the column default.
            if (cacheData && value != null)
                this.ParentCollection.SetCellValue(this, column, value);
            else
                this.ClearCellValue(column);

            if (fireCellUpdateEvents && null != this.DataSource)
            {
                CellDataUpdatedEventArgs e = new CellDataUpdatedEventArgs(this, column, value);
                this.DataSource.FireEvent(DataSourceEventIds.CellDataUpdated, e);
            }

            // Set datasource as dirty
            if (!this.ItemChangedNotificationSuspended)
            {
                // Binding-list change notification can be turned off through
                // ItemChangedNotificationSuspended. The cache is still updated in that case.
                this.ParentCollection.FireBindingList_ItemChanged(this);
			}
		}

        internal bool IsCellValueCached(UltraDataColumn column)
        {
            return this.ParentCollection != null && this.ParentCollection.IsCellValueCached(this, column);
        }

        internal void FireInitializeDataRow()
        {
            UltraDataSource ds = this.DataSource;
            // Rows in the data source's dummyRowsCollection raise no InitializeDataRow. The edit
            // events below apply the same rule.
            if (null != ds && ds.dummyRowsCollection != this.parentCollection)
            {
                ds.FireEvent(DataSourceEventIds.InitializeDataRow, new InitializeDataRowEventArgs(this));
            }
        }

		#endregion // Internal Methods 
	
		#region Edit Support

        /// <summary>
        /// Gets/sets the edit-mode state of the row.
        /// </summary>
		internal bool IsInEdit
		{
			get
			{
                return RowStatusFlags.IsInEdit == ( RowStatusFlags.IsInEdit & this.bitFlags );
			}
			set
			{
				if (value)
                    this.bitFlags |= RowStatusFlags.IsInEdit;
                else
                    this.bitFlags &= ~RowStatusFlags.IsInEdit;
			}
		}


        internal bool IsAddRow
        {
            get
            {
                // lastAddedRow marks the row added through the binding list and not yet committed.
                // CancelEdit removes that row.
                return this.parentCollection != null && this == this.parentCollection.lastAddedRow;
            }
        }

        #endregion // EditSupport


		#region IEditableObject Members


		void IEditableObject.BeginEdit()
		{
			if (!this.IsInEdit)
			{
				// The finally block marks the row as in edit and backs up its cells even if a
				// RowBeginEdit handler throws. A later CancelEdit can then still restore the
				// values.
				try
				{
					UltraDataSource datasource = this.DataSource;
					if (null != datasource && datasource.dummyRowsCollection != this.parentCollection)
					{
						this.DataSource.FireEvent(DataSourceEventIds.RowBeginEdit, new RowBeginEditEventArgs(this));
					}
				}
				finally
				{
					// The backup is taken after the event, so it includes any cell changes a
					// RowBeginEdit handler makes.
					this.IsInEdit = true;
					if (null != this.ParentCollection)
						this.ParentCollection.BackupCellValues(this);
				}
			}
		}

		void IEditableObject.CancelEdit()
		{
			if (this.IsInEdit)
			{
				// IsAddRow must be read first, because the add-row status may depend on state that
				// changes during the cancel.
				bool wasAddRow = this.IsAddRow;

				this.IsInEdit = false;
				if (null != this.ParentCollection)
				{
					// The backup has to be restored before it is cleared, or the pre-edit values
					// are lost.
					this.ParentCollection.RestoreBackupCellValues(this);
					this.ParentCollection.ClearBackupCellValues(this);
				}

				UltraDataSource datasource = this.DataSource;
				if (null != datasource && datasource.dummyRowsCollection != this.parentCollection)
				{
					this.DataSource.FireEvent(DataSourceEventIds.RowCancelEdit, new RowCancelEditEventArgs(this));
				}

				if (wasAddRow)
				{
					// If the user called CancelEdit, remove the add row from the collection.
					// We have to hide internally, don't call RemoveAt on the collection because it might
					// raise exceptions for the user and probaly shouldn't raise exceptions in this context
					((IList)this.parentCollection).Remove(this);

                    // We might have created a rows collection in the child bands in anticipation 
                    // of this possible row edit. Hang on to this reference, because the designer may want to keep 
                    // this until the end of the initialize row call. Using a 'WeakReference' in case the user
                    // doesn't want to keep this around to populate on an add row.
                    if (this.ParentCollection.Count <= 0 && null != Band)
                    {
                        foreach (UltraDataBand childBand in Band.ChildBands)
                        {
                            UltraDataRowsCollection rowsCollection = this.GetChildRows(childBand, false, false);
                            if (null != rowsCollection)
                                childBand.tempNotificationRowsCollection = new WeakReference(rowsCollection);
                        }
                    }
				}
			}
		}

		void IEditableObject.EndEdit()
		{
			if (this.IsInEdit)
			{
				this.IsInEdit = false;
				if (null != this.ParentCollection)
				{
					// The backup is thrown away without restoring, so the edited values stay.
					this.ParentCollection.ClearBackupCellValues(this);
				}
				if (null != this.ParentCollection)
				{
					// Presumably this ends add-row status. After it, a later CancelEdit no longer
					// removes the row.
					this.ParentCollection.ClearIfAddRow(this);
				}
				UltraDataSource datasource = this.DataSource;
				if (null != datasource && datasource.dummyRowsCollection != this.parentCollection)
				{
					datasource.FireEvent(DataSourceEventIds.RowEndEdit, new RowEndEditEventArgs(this));
				}
			}
		}


		#endregion

		#region Serialization

		/// <summary>
        /// Override this method for attaching extra data to the serialization/persistence of the <see cref="UltraDataRow"/>. <br />
		/// Use the info parameter to add extra name-value pairs to the serialization info. Make sure all ojects added are serializable.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        #region Class DataRowTypeConverter

        /// <summary>
        /// Type converter class for converter managing code serialization of the 'Columns' values collection in 
        /// UltraDataRow objects.
        /// </summary>
        public sealed class UltraDataRowTypeConverter : TypeConverter
        {
            /// <summary>
            /// Override to enable conversion to an instance descriptor for code serialization.
            /// </summary>
            /// <param name="context">ITypeDescriptorContext used to control conversions.</param>
            /// <param name="destinationType">A <see cref="System.Type"/> that specifies the target type of conversion.</param>
            /// <returns><b>True</b> if this object can be converted to the destination type, otherwise <b>False</b></returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType)
            {
                if (destinationType == typeof(InstanceDescriptor))
                {
                    return true;
                }
                return base.CanConvertTo(context, destinationType);
            }

            /// <summary>
            /// Converts the specified value to an instance descriptor.
            /// </summary>
            /// <param name="context">ITypeDescriptorContext used to control conversions.</param>
            /// <param name="culture">The <see cref="System.Globalization.CultureInfo">CultureInfo</see> to use.</param>
            /// <param name="value">The value to convert.</param>
            /// <param name="destinationType">The <see cref="System.Type">Type</see> to convert it to.</param>
            /// <returns></returns>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
            {
                if (destinationType == null)
                {
                    throw new ArgumentNullException("destinationType");
                }

                // Conversion to instance descriptor is only supported for supported values
                if (destinationType == typeof(InstanceDescriptor) && value is UltraDataRow)
                {
                    UltraDataRow row = value as UltraDataRow;

                    // A band with any child bands always writes child islands, even when they are
                    // empty. The constructor is chosen to match the argument count used below.
                    bool hasChildRows = 0 < row.Band.ChildBands.Count;
                    ConstructorInfo constructorInfo = null;
                    // If the Tag contains data, serialize that too.
                    //
                    if (row.ShouldSerializeTag())
                    {
                        if (hasChildRows)
                        {
                            constructorInfo = typeof(UltraDataRow).GetConstructor(new Type[] { typeof(object[]), typeof(object[]), typeof(object) });
                        }
                        else
                        {
                            constructorInfo = typeof(UltraDataRow).GetConstructor(new Type[] { typeof(object[]), typeof(object) });
                        }
                    }
                    else
                    {
                        if (hasChildRows)
                        {
                            constructorInfo = typeof(UltraDataRow).GetConstructor(new Type[] { typeof(object[]), typeof(object[]) });
                        }
                        else
                        {
                            constructorInfo = typeof(UltraDataRow).GetConstructor(new Type[] { typeof(object[]) });
                        }
                    }

                    if (null != constructorInfo)
                    {
                        // Encode all rowdata, as 'key', value, 'key', value...
                        ArrayList tempList = new ArrayList();
                        foreach (UltraDataColumn column in row.Band.Columns)
                        {
                            // Only cached cells are written. Values that come from
                            // CellDataRequested or the column default are left out, so after
                            // reloading they are fetched again.
                            if (!row.IsCellValueCached(column))
                                continue;

                            tempList.Add(column.Key);
                            tempList.Add(row.GetCellValue(column, false, false));
                        }

                        // Encode all child rows, as 'key', rowscollection, 'key', rowscollection...
                        object[] childIslands = null;
                        if (hasChildRows)
                        {
                            // Two slots are used per child band. For example, with 3 child bands
                            // the array holds 6 entries: key, rows, key, rows, key, rows.
                            childIslands = new object[row.Band.ChildBands.Count * 2];
                            for (int i = 0; i < childIslands.Length; i += 2)
                            {
                                string bandKey = row.Band.ChildBands[i / 2].Key;
                                childIslands[i] = bandKey;
                                // GetChildRows allocates an empty collection for bands that have
                                // no rows yet, so every child band shows up in the generated code.
                                childIslands[i + 1] = row.GetChildRows(bandKey);
                            }
                        }

                        if(row.ShouldSerializeTag())
                        {
                            // Instantiate row using constructor with 3 parameters
                            if (hasChildRows)
                            {
                                return new InstanceDescriptor(constructorInfo, new object[] { tempList.ToArray(), childIslands, row.Tag }, true);
                            }
                            return new InstanceDescriptor(constructorInfo, new object[] { tempList.ToArray(), row.Tag }, true);
                        }

                        if (hasChildRows)
                        {
                            return (new InstanceDescriptor(constructorInfo, new object[] { tempList.ToArray(), childIslands }, true));
                        }
                        return new InstanceDescriptor(constructorInfo, new object[] { tempList.ToArray() }, true);
                    }
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }
        }
        #endregion Class DataRowTypeConverter

		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
		/// <param name="context">The destination for this serialization.</param>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Serialize all cell value that have been cached
			foreach (UltraDataColumn column in this.Band.Columns)
			{
                if (this.IsCellValueCached(column))
				{
					// The column key becomes part of the entry name, for example
					// "Column_Key_Name". The deserialization constructor strips this prefix again.
					Utils.SerializeObjectProperty(info, COLUMNKEY_SERIALIZATION_PREFIX + column.Key, this.GetCellValue(column, false, false));
				}
			}

			// Serialize all child bands
			foreach (UltraDataBand childBand in this.Band.ChildBands)
			{
				// Every child band is written, even an empty one, because GetChildRows allocates
				// the collection.
				Utils.SerializeProperty(info, CHILDROWS_SERIALIZATION_PREFIX + childBand.Key, this.GetChildRows(childBand.Key));
			}

            // Serialize the Tag if it is not null.
            if (this.ShouldSerializeTag())
            	Utils.SerializeObjectProperty(info,  "Tag", this.tag);

			// Give a chance to allow other objects to serialize their data.
			this.GetObjectData(info, context);
		}

		/// <summary>
		/// Constructor for serialization. Called by deserialization engine.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
        protected UltraDataRow(SerializationInfo info, StreamingContext context)
		{
			DataRowDeserializationData rowDeserializationData = new DataRowDeserializationData();

			ArrayList cellData = new ArrayList();
			ArrayList childBandData = new ArrayList();

			SerializationEntry serializationEntry;
			object tryDeserializedValue;
			String serializedName;

            SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();
			while(infoEnumerator.MoveNext())
			{
				serializationEntry = infoEnumerator.Current;
				tryDeserializedValue = Utils.DeserializeObjectProperty(serializationEntry);

				// The name must be longer than the prefix, so an entry named exactly the prefix,
				// meaning an empty key, is ignored.
				if(serializationEntry.Name.Length > COLUMNKEY_SERIALIZATION_PREFIX.Length && 
					serializationEntry.Name.Substring(0, COLUMNKEY_SERIALIZATION_PREFIX.Length) == COLUMNKEY_SERIALIZATION_PREFIX)
				{
					serializedName = serializationEntry.Name.Substring(COLUMNKEY_SERIALIZATION_PREFIX.Length);

					// For now just memorize that all data from this deserialization session belongs to this row
					cellData.Add(serializedName);
					cellData.Add(tryDeserializedValue);
				}
				else if(serializationEntry.Name.Length > CHILDROWS_SERIALIZATION_PREFIX.Length && 
					serializationEntry.Name.Substring(0, CHILDROWS_SERIALIZATION_PREFIX.Length) == CHILDROWS_SERIALIZATION_PREFIX)
				{
					serializedName = serializationEntry.Name.Substring(CHILDROWS_SERIALIZATION_PREFIX.Length);

					// For now just memorize that all data from this deserialization session belongs to this row
					childBandData.Add(serializedName);
					childBandData.Add(tryDeserializedValue);
				}
                else if ("Tag" == string.IsInterned(serializationEntry.Name))
                {
                    // This code here just deserializes the Tag if it is serialized.
                    object tempTag = Utils.DeserializeObjectProperty(serializationEntry);
                    rowDeserializationData.Tag = tempTag;
				}
			}

			// Cells and child islands are stored as alternating key/value arrays, the same layout
			// the public constructors take. This lets OnDeserializationComplete handle both paths
			// the same way.
			rowDeserializationData.rowData = cellData.ToArray();
			rowDeserializationData.childIslands = childBandData.ToArray();

			this.tag = rowDeserializationData;
		}

        /// <summary>
        /// Holds a row's cells, child islands and real Tag while the row has no parent collection.
        /// It is parked in the tag field until OnDeserializationComplete swaps the real Tag back
        /// in, so reading Tag before then returns this holder.
        /// </summary>
        private class DataRowDeserializationData
        {
            public object Tag;
            public object[] childIslands = null;
            public object[] rowData = null;
        }

		#endregion
    }
}
