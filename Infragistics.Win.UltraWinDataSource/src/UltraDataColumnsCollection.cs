#region Using directives

using System;
using System.Text;
using System.ComponentModel;
using System.Collections;
using System.Security.Permissions;
using System.Drawing.Design;
using System.Windows.Forms.Design;


using Infragistics.Shared;

using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// A collection of UltraDataColumn objects.
	/// </summary>
	[Serializable()]
	[ TypeConverter( typeof( Infragistics.Win.UltraWinDataSource.UltraDataColumnsCollection.UltraDataColumnsCollectionConverter ) )]
	[Editor( typeof( Infragistics.Win.UltraWinDataSource.UltraDataColumnsCollection.UltraDataColumnsCollectionUITypeEditor), typeof(System.Drawing.Design.UITypeEditor) )]
	public class UltraDataColumnsCollection 
        : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{
		#region Private/Internal Variables

		private UltraDataBand band = null;
		private int					initialCapacity = 5;
            
		internal ArrayList			listInternal = null;
	

		/// <summary>
		/// Holds columns read by the deserialization constructor until IDeserializationCallback
		/// runs; null at all other times.
		/// </summary>
		private ArrayList columnsForDeserializationCallBack = null;
		#endregion // Private/Internal Variables

		#region Constructor

		internal UltraDataColumnsCollection( UltraDataBand band )
		{
			this.band = band;
			// The base List is cached so internal code can use the same underlying list without
			// going through the base property each time.
			this.listInternal = this.List;
		}

		#endregion Constructor

		#region Base Class Overrides

		#region InitialCapacity

		/// <summary>
		/// Returns the initial capacity to use when constructing the base List that 
		/// represents this collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		#endregion InitialCapacity

		#region IsReadOnly

		/// <summary>
		/// Returns false to indicate that this collection is not read only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		#endregion IsReadOnly

		#region AllowDuplicateKeys
		/// <summary>
		/// Indicates whether a duplicate key is allowed
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			get
			{
				return false;
			}
		}
		#endregion AllowDuplicateKeys 

		#region AllowEmptyKeys
		/// <summary>
		/// Indicates whether an empty key is allowed
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get
			{
				return false;
			}
		}
		#endregion AllowEmptyKeys

		#endregion // Base Class Overrides
        
		#region Properties

		#region Band

		/// <summary>
		/// Gets the UltraDataBand to which this columns collection belongs.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraDataBand Band
		{
			get
			{
				return this.band;
			}
		}

		#endregion Band

		#region this[ string columnKey ]

		/// <summary>
		/// Returns the UltraDataColumn with the specified columnKey.
		/// <para><br/><b>Note:</b> The column key is case non-sensitive.</para>
		/// </summary>
		public UltraDataColumn this[ string columnKey ]
		{
			get
			{
				return (UltraDataColumn)this.GetItem( columnKey );
			}
		}
		
		/// <summary>
		/// Returns the UltraDataColumn at the specified index or null if the index is 
		/// not between zero and count-1.
		/// </summary>
		public UltraDataColumn this[ int index ]
		{
			get
			{
				return (UltraDataColumn)this.GetItem( index );
			}
		}
		
		#endregion this[ string columnKey ]

		#endregion Properties

		#region Methods
        
		#region Add

		/// <summary>
		/// Creates a new UltraDataColumn and adds it to the end of the collection.
		/// </summary>
		/// <param name="columnKey">Unique key to associate with the column.</param>
		/// <param name="dataType">The data type for the column.</param>
		/// <returns>The newly added UltraDataColumn object.</returns>
		public UltraDataColumn Add( 
			string columnKey,
			Type dataType )
		{
			// Inserting at Count places the column last; key and data type rules are the same as
			// for Insert.
			return this.Insert( this.Count, columnKey, dataType );
		}

		#endregion // Add

		#region Insert    		

		/// <summary>
		/// Creates a new UltraDataColumn and inserts it in the specified position within 
		/// the collection.
		/// </summary>
		/// <param name="index">Index location at which to insert the column. This value
		/// must between zero and count.</param>
		/// <param name="columnKey">Unique key to associate with the column.</param>
		/// <param name="dataType">The data type for the column.</param>
		/// <returns>The newly added UltraDataColumn object.</returns>
		public UltraDataColumn Insert( 
			int     index,
			string  columnKey,
			Type    dataType )
		{
            // Structural changes are refused while binding notifications are suspended, so bound
            // controls never miss a column change.
            UltraDataSource.ValidateBindingNotificationsNotSuspended(this.DataSource);

			UltraDataColumn column = new UltraDataColumn( this, columnKey, dataType );

			// The column is inserted before the structure-change event fires, so listeners that
			// read the collection already see it at its new index.
			base.InternalInsert( index, column );

            if (this.Band != null)
                this.Band.FireBindingList_DataStructureChanged(ListChangedType.PropertyDescriptorAdded, column.PropertyDescriptor);			
                
			// Notify of change to the collection.
			//
			NotifyPropChange( PropertyIds.Added );

			return column;
		}

		#endregion // Insert
        
		#region Remove

		/// <summary>
		/// Removes the UltraDataColumn with the specified key.
		/// <para><br/><b>Note:</b> The column key is case non-sensitive.</para>
		/// </summary>
		public void Remove( string columnKey )
		{
			this.Remove( this[ columnKey ] );
		}

		/// <summary>
		/// Removes the specified UltraDataColumn.
		/// </summary>
		/// <param name="column">The column to remove.</param>
		public void Remove( UltraDataColumn column )
		{
            UltraDataSource.ValidateBindingNotificationsNotSuspended(this.DataSource);
			
			// A column not in this collection, or null from a key lookup that found nothing, is
			// ignored without error or notification.
			if ( this.Contains( column ) )
			{
				// Unhooked before removal so a removed column no longer raises prop-change
				// notifications into this collection.
				column.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				base.InternalRemove( column );

                if (this.Band != null)
                    this.Band.FireBindingList_DataStructureChanged(ListChangedType.PropertyDescriptorDeleted, column.PropertyDescriptor);			
                
				// Notify of change to the collection.
				//
				NotifyPropChange( PropertyIds.Removed );
			}
		}

		/// <summary>
		/// Removes the UltraDataColumn at the specified index.
		/// </summary>
		public void RemoveAt( int index )
		{
			this.Remove( this[ index ] );
		}

		#endregion Remove

		#region Clear

		/// <summary>
		/// Removes all items from the collection.
		/// </summary>
		public void Clear()
		{
            UltraDataSource.ValidateBindingNotificationsNotSuspended(this.DataSource);
			
			if ( this.Count > 0 )
			{
				// Removes from the end so the remaining indexes stay valid; each removal fires its
				// own PropertyDescriptorDeleted and Removed notification.
				for ( int i = this.Count - 1; i >= 0; i-- )
					this.Remove( this[i] );
			}
		}

		#endregion Clear

		#region AddRange
		/// <summary>
		/// Adds the specified columns to the collection.
		/// </summary>
		/// <param name="columns"></param>
		[ EditorBrowsable( EditorBrowsableState.Never )]
		public void AddRange( object[] columns )
		{
			// Unlike Insert, this adds columns without validating binding suspension and without
			// firing structure-change or Added notifications.
			for ( int i = 0; i < columns.Length; i++ )
			{
				UltraDataColumn column = (UltraDataColumn)columns[i];
				
					// Null entries are skipped, but a non-UltraDataColumn entry throws
					// InvalidCastException on the cast above.
					if (column != null)
				{
					// A column may belong to only one collection; moving one requires removing it
					// from its old collection first.
					if ( column.ParentCollection != null )
						throw new ArgumentException( "Can't add a column that's already assigned to a columns collection." );
					column.Initialize( this );
					base.InternalAdd( column );
				}
			}
		}

		#endregion // AddRange

		#endregion // Methods

		#region Properties

		internal UltraDataSource DataSource
		{
			get
			{
				return this.Band != null ? this.Band.DataSource : null;
			}
		}

		private ArrayList ColumnsForDeserializationCallBack
		{
			get
			{
				if ( null == this.columnsForDeserializationCallBack )
					this.columnsForDeserializationCallBack = new ArrayList();

				return this.columnsForDeserializationCallBack;
			}

			set
			{
				this.columnsForDeserializationCallBack = value;
			}
		}

		#endregion Properties

		#region Methods

		#region Band_DeserializationComplete

		/// <summary>
		/// The band is reassigned here because the deserialization constructor never receives one,
		/// so band is null until this runs.
		/// </summary>
		internal void OnDeserializationComplete ( UltraDataBand band)
		{
			this.band = band;
			foreach ( UltraDataColumn column in this )
			{
				column.OnDeserializationComplete ( this );
			}
		}
		#endregion // Band_DeserializationComplete

		#region MoveColumn

		internal void MoveColumn( UltraDataColumn column, UltraDataColumn relativeColumn, RelativePosition relativePosition  )
		{
			// Works on the column's own collection rather than this one; the column is removed
			// first, so indexes below are measured without it.
			UltraDataColumnsCollection parentCollection = column.ParentCollection;
			
			parentCollection.InternalRemove( column );

			// Example with columns A,B,C,D, moving A After C: after removal B,C,D, C is at 1,
			// After gives 2, result B,C,A,D. With no relative column the target is the last index,
			// and After puts it at the end.
			int newIndex = -1;

			if ( relativeColumn != null )
				newIndex = parentCollection.IndexOf( relativeColumn );
			else
				newIndex = parentCollection.Count -1 ;

			// A relative column not found, or an empty collection, puts the column at the front
			// regardless of position.
			if (newIndex < 0 )
				newIndex=0;
			else if ( relativePosition == RelativePosition.After )
				newIndex++;
            
			// Uses the internal insert, so no binding or prop-change notifications are raised for
			// a move.
			parentCollection.InternalInsert( newIndex, column );

		}

		#endregion // MoveColumn
        
		#region ValidateKeyDoesNotExistInternal

		internal void ValidateKeyDoesNotExistInternal( string key, IKeyedSubObject ignoreObject )
		{
			base.ValidateKeyDoesNotExist( key, ignoreObject );

		}

		#endregion ValidateKeyDoesNotExistInternal

		#region Implementation of ISerializable

		void ISerializable.GetObjectData( System.Runtime.Serialization.SerializationInfo info, StreamingContext context )
		{
			// Always serialize the count.
			//
			Utils.SerializeProperty(info, "Count", this.Count);

			// Each column is stored under its index as name, for example "0", "1"; order on
			// reading comes from the enumeration of entries.
			for ( int i = 0; i < this.Count; i++ )
				Utils.SerializeProperty(info, i.ToString(), this[i]);

			// Call base class method so Tag object gets serialized
			//
			base.SerializeTag( info );
		}

		/// <summary>
		/// Called when deserializing.
		/// </summary>
		/// <param name="info">Object containing serialized data.</param>
		/// <param name="context">StreamingContext.</param>
		protected UltraDataColumnsCollection( System.Runtime.Serialization.SerializationInfo info, StreamingContext context ) 
		{
			this.listInternal = this.List;

			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				SerializationEntry entry = enumerator.Current;

				// Column entries are told apart from Count and Tag by the runtime type of their
				// value, not by entry name.
				UltraDataColumn column = entry.Value as UltraDataColumn;

				if ( null != column )
				{
					column = (UltraDataColumn)Utils.DeserializeProperty( entry,
						typeof( UltraDataColumn ), null );

					if ( null != column )
						this.ColumnsForDeserializationCallBack.Add( column );
				}
				else
				{
					switch( entry.Name )
					{
						case "Count":
							// Capacity never drops below the default of 5, so a saved Count of 2
							// still gives capacity 5 and a Count of 12 gives 12.
							this.initialCapacity = Math.Max( this.initialCapacity,
								(int)Utils.DeserializeProperty( entry, typeof( System.Int32 ), this.initialCapacity ) );
							break;

						case "Tag":
							this.DeserializeTag( entry );
							break;
					}

				}
			}
		}


		#endregion Implementation of ISerializable

		#region Implementation of IDeserializationCallback

		/// <summary>
		/// Columns are added only here because the nested column objects may not be fully
		/// deserialized while the constructor runs.
		/// </summary>
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			// In the deserialization constructor we got the column objects
			// and stored them in a list. Now that deserialization has taken place
			// we can take the appropriate action - currently just add the column to the
			// collection.
			//
			foreach( UltraDataColumn column in this.ColumnsForDeserializationCallBack )
				this.InternalAdd( column );

			// The list is not needed any more. Clear it and set to null.
			//
			this.ColumnsForDeserializationCallBack.Clear();
			// Setting null through the property lets the getter recreate an empty list on any
			// later access instead of returning a stale one.
			this.ColumnsForDeserializationCallBack = null;
		}

		#endregion Implementation of IDeserializationCallback

		#region OnObjectPropChanged

		/// <summary>
		/// Called when a property of an object in the collection has changed.
		/// </summary>
		/// <param name="propChange">Information about the change.</param>
		protected override void OnObjectPropChanged( PropChangeInfo propChange )
		{
			// Pass object prop change notifications up to the UltraDataBand object.
			//
			if ( this.band != null )
				this.band.NotifyPropChange( PropertyIds.Columns, propChange );
		}

		#endregion // OnObjectPropChanged

		#region ToString

		/// <summary>
		/// Returns an empty string as the identifier.
		/// </summary>
		/// <returns>An empty string as the identifier.</returns>
		public override string ToString( )
		{
			return ""; 
		}
		#endregion ToString

		#endregion Methods

		#region ValidateKeyDoesNotExist
		/// <summary>
		/// Validates that we don't already have an object associated with the key. If
		/// we do or the key passed in is invalid we will throw an exception.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="ignoreObject"></param>
		protected override void ValidateKeyDoesNotExist( string key, IKeyedSubObject ignoreObject )
		{
			// Column keys must also be distinct from child band keys, since both appear as
			// property names on the same row.
			base.ValidateKeyDoesNotExist( key, ignoreObject );

			// Also verify against the Band.ChildBands
			//
			if ( this.Band != null && this.Band.ChildBands != null )
				this.Band.ChildBands.ValidateKeyDoesNotExistInternal( key, ignoreObject );

		}

		#endregion ValidateKeyDoesNotExist

		#region UltraDataColumnsCollectionUITypeEditor
		/// <summary>
		/// Provides the ability to view the collection from the property browser
		/// </summary>
		
		public sealed class UltraDataColumnsCollectionUITypeEditor : System.Drawing.Design.UITypeEditor
		{
            public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
			{
				return System.Drawing.Design.UITypeEditorEditStyle.None;
			}
		}
		#endregion UltraDataColumnsCollectionUITypeEditor

		#region UltraDataColumnsCollectionConverter
		/// <summary>
		/// Defines a converter to retrieve specific information about the UltraDataColumnsCollection.
		/// </summary>
        public class UltraDataColumnsCollectionConverter : TypeConverter
		{
			/// <summary>
			/// GetPropertiesSupported
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext which provides a loose reference to the instance</param>
			/// <returns>Return true of PropertySupported</returns>
			public override bool GetPropertiesSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			/// <summary>
			/// GetProperties
			/// </summary>
			/// <param name="context">ITypeDescriptorContext</param>
			/// <param name="value">The columns collection whose columns are returned</param>
			/// <param name="attributes">Attributes used as a filter</param>
			/// <returns>A property descriptor for each column, or null if there are none</returns>
			public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, System.Attribute[] attributes )
			{
				PropertyDescriptorCollection properties = null;

				UltraDataColumnsCollection columns = value as UltraDataColumnsCollection;

				if ( columns != null &&
					columns.Count > 0 )
				{
					int count = columns.Count;
					PropertyDescriptor[] descriptors = new PropertyDescriptor[count];

					int i = 0;

					foreach( UltraDataColumn column in columns )
					{
						// The display name is the index, plus " - " and the key when the key is
						// non-empty, for example "0 - Name" or just "3".
						StringBuilder nameBuilder = new StringBuilder( 3 );

						nameBuilder.Append( i );
						string columnName = column.Key;

						if ( columnName != null &&
							columnName.Length > 0 )
						{
							nameBuilder.Append( " - " );
							nameBuilder.Append( columnName );
						}

						descriptors[i] = new UltraDataColumnPropertyDescriptor( column, nameBuilder.ToString() );
						i++;
					}
					
					properties = new PropertyDescriptorCollection( descriptors );
				}

				// Null, not an empty collection, is returned when the value is not a columns
				// collection or has no columns.
				return properties;
			}
		}
		#endregion UltraDataColumnsCollectionConverter
    
		#region UltraDataColumnPropertyDescriptor
		private class UltraDataColumnPropertyDescriptor : PropertyDescriptor
		{
			private UltraDataColumn column = null;
			private string name = null;

			public UltraDataColumnPropertyDescriptor( UltraDataColumn column, string name ) 
				: base( name, null )
			{
				this.column = column;
				this.name = name;
			}

			public override string Category
			{
				get
				{
					return typeof(UltraDataColumn).Name;
				}
			}

			public string ResourceName
			{
				get
				{
					return this.name;
				}

				set
				{
					this.name = value;
				}
			}

			public object ResourceValue
			{
				get
				{
					return this.column;
				}
			}

			public override Type ComponentType
			{
				get
				{
					return typeof(UltraDataColumn);
				}
			}

			public override bool IsReadOnly
			{
				get
				{
					return false;
				}
			}

			public override Type PropertyType
			{
				get
				{
					return typeof(UltraDataColumn);
				}
			}

			public override bool CanResetValue(object component)
			{
				return true;
			}

			public override object GetValue(object component)
			{
				return column;
			}

			public override void ResetValue(object component)
			{
				column.Reset();
			}

			/// <summary>
			/// Left empty so the property browser cannot replace a column object through this
			/// descriptor.
			/// </summary>
			public override void SetValue(object component, object value)
			{
			}

			public override bool ShouldSerializeValue(object component)
			{
				return false;
			}
		}
		#endregion UltraDataColumnPropertyDescriptor
	}

	#region UltraDataColumnPropertyDescriptor

	internal class UltraDataColumnPropertyDescriptor : PropertyDescriptor
	{
		private UltraDataColumn column = null;
		private string bandDataMember = null;

		internal UltraDataColumnPropertyDescriptor( UltraDataColumn  column )
			: base(column.Key,null)
		{
			this.column = column;
			// The band's data member is captured now so the column can be found again if it is
			// later replaced in the structure.
			this.bandDataMember = this.column.Band.GetBindingContextDataMember();
		}
        
		internal UltraDataColumn Column
		{
			get
			{
				return this.column;
			}
		}

		public override string Name 
		{
			get 
			{
				return this.Column.Key;
			}
		}

		public override bool IsReadOnly 
		{
			get 
			{
				return this.Column.ReadOnlyResolved;
			}
		}

		public override Type PropertyType 
		{
			get 
			{
				return this.Column.DataType;
			}
		}

		public override Type ComponentType 
		{
			get 
			{
				return typeof( UltraDataRow );
			}
		}

		public override bool CanResetValue(object component) 
		{
			return false;
		}

		private void EnsureValidColumn()
		{
			// Looks the column up by key in the band that currently has the saved data member; if
			// either is gone, the current column is kept.
			UltraDataBand band = this.column != null && this.column.DataSource != null ? this.column.DataSource.GetBandWithDataMember( bandDataMember ) : null;

			if ( null != band && band.Columns.Exists( this.column.Key ) )
				this.column = band.Columns[ this.column.Key ];

		}

		public override object GetValue(object component) 
		{
			object returnValue = ( (UltraDataRow)component ).GetCellValue( column, false, true );

			// A null value from a column that is no longer valid may just mean the column was
			// replaced, so it is refreshed and read once more.
			if ( null == returnValue && false == column.IsStillValid )
			{
				this.EnsureValidColumn();

				returnValue = ( (UltraDataRow)component ).GetCellValue( column, false, true );
			}

			return returnValue;
			
		}

		public override void ResetValue(object component) 
		{
		}

		// Set the component to a new value
		public override void SetValue(object component, object value) 
		{
			// Read-only is resolved from the column at call time, so a read-only setting is
			// enforced even after the descriptor was created.
			if ( this.IsReadOnly )
			{
				string msg = "LER_InvalidOperationException_1";

				throw new InvalidOperationException( Shared.SR.GetString( msg, 
					new object[] { this.Column != null ? this.Column.Key : "" } ) );
			}

			( (UltraDataRow)component ).SetCellValue( column, value, false, true );
		}

		// Return whether the value should be persisted
		public override bool ShouldSerializeValue(object component) 
		{
			return true;
		}

	}
	#endregion UltraDataColumnPropertyDescriptor
}
