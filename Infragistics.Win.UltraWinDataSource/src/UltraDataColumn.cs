#region Using directives

using Infragistics.Shared;
using Infragistics.Win.Design;
using System;
using System.ComponentModel;
using System.Reflection;
using Infragistics.Win;
using Infragistics.Shared.Serialization; 
using System.Globalization;
using System.Runtime.Serialization;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// Defines columns in the data.
	/// </summary>
	[
	Serializable,
	TypeConverter( typeof( UltraDataColumn.UltraDataColumnTypeConverter ) )
	]
	public class UltraDataColumn : KeyedSubObjectBase, ISerializable
	{
		/// <summary>
		/// A column gets its parent collection only through Initialize or
		/// OnDeserializationComplete. A column made with the public constructor has none until
		/// then.
		/// </summary>
		UltraDataColumnsCollection parentCollection = null;
		// optional
		System.Type dataType = null;
		// optional
		object defaultValue = null;
		DefaultableBoolean readOnly = DefaultableBoolean.Default;
		UltraDataColumnPropertyDescriptor propertyDescriptor = null;

		/// <summary>
		/// This is only a hint for Index. Index checks it against the list before trusting it, so
		/// moves or removals just make it miss.
		/// </summary>
		int cachedIndex;

		/// <summary>
		/// Initializes a new instance of the <b>UltraDataColumn</b> object.
		/// </summary>
		/// <param name="key">Column key</param>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public UltraDataColumn( string key )
			: base( key )
		{
			this.Initialize( null, null );
		}

		internal UltraDataColumn( UltraDataColumnsCollection parentCollection, string key, System.Type dataType )
			: base( key )
		{
			this.Initialize( parentCollection, dataType );
		}

		/// <summary>
		/// Gets or sets the key string by which a <see cref="UltraDataColumn"/> object will be identified in the <see cref="UltraDataColumnsCollection"/> collection of <see cref="UltraDataColumn"/> objects. The Key must be a unique identifier for columns of the band.
		/// </summary>
		[
		LocalizedDescription( "LD_UltraDataColumn_P_Key" ),
		MergableProperty( false )
		]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				// Nothing happens if the key doesn't change. The binding event fires only if a
				// descriptor already exists and the column belongs to a band.
				if ( value != this.Key )
				{
					base.Key = value;
					if ( this.propertyDescriptor != null && this.Band != null )
						this.Band.FireBindingList_DataStructureChanged( System.ComponentModel.ListChangedType.PropertyDescriptorChanged, this.PropertyDescriptor );
				}
			}
		}

		/// <summary>
		/// Returns the parent band of this column.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false) ]
		public UltraDataBand Band
		{
			get
			{
				return this.ParentCollection == null ? null : this.ParentCollection.Band;
			}
		}

		/// <summary>
		/// Gets or sets the data type of this column. Specifies numeric, string or any other type of data.
		/// </summary>
		/// <remarks>
		/// <p>Property specifies the type of the data that this column contains. Only objects of the
		/// same DataType can be contained in a column.</p>
		/// </remarks>
		[
		LocalizedDescription( "LD_UltraDataColumn_P_DataType" ),
		Editor( typeof( Infragistics.Win.Design.DataTypeUITypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) )
		]
		public System.Type DataType
		{
			get
			{
				// A null DataType means string. Assigning null resets it to that without storing a
				// type.
				return ( this.dataType != null ) ? this.dataType : typeof( string );
			}
			set
			{
				if ( this.dataType != value )
				{
					// The type is locked once any row has a cached value for this column, because
					// existing values would no longer match it.
					if ( this.DoesHaveAnyData( ) )
						throw new InvalidOperationException( "DataType of a column can not be changed while the column has some data." );

					System.Type oldDataType = this.dataType;
					try
					{
						// The default value is converted to the new type. If
						// conversion fails, the exception is wrapped and dataType is left
						// unchanged.
						this.dataType = value;
						this.DefaultValue = this.ConvertToDataType( this.DefaultValue );
					}
					catch ( Exception ex )
					{
						this.dataType = oldDataType;
						throw new InvalidOperationException( "DefaultValue property of the column is set to a value that's not compatible with the new DataType. Please clear the DefaultValue first.", ex );
					}

					this.dataType = value;

					// Bound lists are told only if a descriptor has been handed out. Otherwise no
					// consumer holds a stale one.
					if ( this.Band != null && this.HasPropertyDescriptorBeenAllocated )
						this.Band.FireBindingList_DataStructureChanged( System.ComponentModel.ListChangedType.PropertyDescriptorChanged, this.PropertyDescriptor );

					this.NotifyPropChange( PropertyIds.DataType );
				}
			}
		}

		/// <summary>
		/// Gets or sets the default value of this column. This value is used in case a value is not explicitly set for a record at a cell.
		/// </summary>
		/// <remarks>
		/// <p>This property is used to specify the value that's returned from a <see cref="UltraDataRow" />'s 
		/// <see cref="UltraDataRow.GetCellValue( UltraDataColumn )"/> method in case the row does not have any value explicitly 
		/// set for a particular column.</p>
		/// </remarks>
		[ 
		LocalizedDescription( "LD_UltraDataColumn_P_DefaultValue" ),
		TypeConverter( typeof( PrimitiveTypeConverter ) ),
		Editor( typeof( PrimitiveTypeUITypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) )
		]
		public object DefaultValue
		{
			get
			{
				// A stored null reads back as DBNull.Value, so callers never see null here.
				return this.defaultValue == null ? DBNull.Value : this.defaultValue;
			}
			set
			{
				// The check compares references, so an equal value in a new boxed instance is
				// still converted and raises a change notification.
				if ( this.defaultValue != value )
				{
					// Conversion can throw, for example a FormatException when setting "abc" on an
					// Int32 column. The old value is then kept and no notification is sent.
					this.defaultValue = this.ConvertToDataType( value );
					this.NotifyPropChange( PropertyIds.DefaultValue );
				}
			}
		}

		/// <summary>
		/// Returns a reference to the collection this UltraDataColumn instance belongs to.
		/// </summary>
		[Browsable( false )]
		public UltraDataColumnsCollection ParentCollection
		{
			get
			{
				return this.parentCollection;
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates if the column is read-only.
		/// </summary>
		/// <remarks>
		/// <p><b>ReadOnly</b> property indicates if its column can be edited 
		/// for its existing rows. You can always insert new rows in this column.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraDataColumn_P_ReadOnly") ]
		public DefaultableBoolean ReadOnly
		{
			get
			{
				return this.readOnly;
			}
			set
			{
				// Undefined enum values are rejected before any comparison or notification.
				if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
					throw new InvalidEnumArgumentException( "AllowAdd",
						(int) value,
						typeof( DefaultableBoolean ) );

				if ( this.readOnly != value )
				{
					this.readOnly = value;

					if ( this.Band != null && this.HasPropertyDescriptorBeenAllocated )
						this.Band.FireBindingList_DataStructureChanged( System.ComponentModel.ListChangedType.PropertyDescriptorChanged, this.PropertyDescriptor );

					this.NotifyPropChange( PropertyIds.ReadOnly );
				}
			}
		}

		/// <summary>
		/// Returns the index of the column in the parent collection.
		/// </summary>
		[ MergableProperty( false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		Browsable( false ) ]
		public int Index
		{
			get
			{
				try
				{
					// The fast path reuses cachedIndex while the list still holds this column
					// there. A null parent or an out-of-range cache throws and is swallowed here.
					if ( this == ParentCollection.listInternal[ this.cachedIndex ] )
						return this.cachedIndex;
				}
				catch ( Exception )
				{
				}
			
				// This gives -1 with no parent collection or when the column isn't found, and the
				// result is cached for next time.
				return this.cachedIndex = ( ParentCollection != null ) ? ParentCollection.IndexOf( this ) : -1;
			}
		}

		/// <summary> 
        /// To be used by the UltraDataBand for now. <see cref="UltraDataRow.ResetCachedValues()"/>.
		/// </summary>
		public void ResetCachedValues()
		{
			// This does nothing for a column that isn't attached to a data source.
			if ( this.DataSource != null )
				this.DataSource.ResetCachedValues( this.Band, this );
		}

		/// <summary>
		/// Sets the ReadOnly property to Default state.
		/// </summary>
		public void ResetReadOnly()
		{
			this.ReadOnly = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Sets the DefaultValue property to Default state.
		/// </summary>
		public void ResetDefaultValue()
		{
			this.DefaultValue = null;
		}

		/// <summary>
		/// Sets the DataType property to Default state.
		/// </summary>
		public void ResetDataType()
		{
			this.DataType = null;
		}

		/// <summary>
		/// Resets all the properties to their default values.
		/// </summary>
		/// <remarks>
		/// This method resets all the column properties to their default values.
		/// </remarks>
		public void Reset()
		{
			// ReadOnly, DataType and DefaultValue are reset in that order. ResetDataType throws
			// InvalidOperationException if the column already has data.
			this.ResetReadOnly();
			this.ResetDataType();
			this.ResetDefaultValue();
		}

		/// <summary>
		/// Moves the column before or after a specified column in the parent collection.
		/// </summary>
		/// <param name="relativeColumn">Column relative to which the operation is to be performed. Pass in null to move the column to the first or the last position in the band's columns collection.</param>
		/// <param name="relativePosition">Specifies the position of this column relative to the specified column.</param>
		public void Move( UltraDataColumn relativeColumn, RelativePosition relativePosition )
		{
			// This throws if the column has no parent collection.
			this.parentCollection.MoveColumn( this, relativeColumn, relativePosition );
		}

		#region ShouldSerialize methods

		/// <summary>
		/// Indicates if any property of this object needs to be serialized.
		/// </summary>
		/// <remarks>This property is an infrastructure element and is not intended for general use.</remarks>
		/// <returns>Boolean</returns>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ]
		protected internal bool ShouldSerialize()
		{
			// The column needs serializing if any non-default property or a Tag is set. The key
			// alone doesn't count.
			return this.ShouldSerializeDataType() ||
				this.ShouldSerializeReadOnly() ||
				this.ShouldSerializeTag() ||
				this.ShouldSerializeDefaultValue();
		}

		/// <summary>
		/// Returns true if value of the readOnly property is different from its default.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected internal bool ShouldSerializeReadOnly()
		{
			return !( DefaultableBoolean.Default == this.readOnly );
		}

		/// <summary>
		/// This property is overridden to ensure that key property doesn't get serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override bool ShouldSerializeKey( )
		{
			// The key isn't emitted as a property because the InstanceDescriptor passes it to the
			// constructor.
			return false;
		}

		/// <summary>
		/// Returns true if value of the DefaultValue property is different from its default.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeDefaultValue()
		{
			// Both null and DBNull count as "no default", matching what the DefaultValue getter
			// returns.
			return this.defaultValue != null && !( DBNull.Value == this.defaultValue );
		}

		/// <summary>
		/// Returns true if value of the dataType property is different from its default.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeDataType()
		{
			// An explicit typeof(string) counts as default because the getter returns string when
			// nothing is set.
			return this.dataType != null && !( typeof( string ) == this.dataType );
		}

		#endregion // ShouldSerialize methods

		#region internal properties/methods
		
		internal UltraDataColumnPropertyDescriptor PropertyDescriptor
		{
			get
			{
				// The descriptor is created lazily. Once created,
				// HasPropertyDescriptorBeenAllocated turns on change events.
				if ( this.propertyDescriptor == null )
					this.propertyDescriptor = new UltraDataColumnPropertyDescriptor( this );
				return this.propertyDescriptor;
			}
		}

		internal bool HasPropertyDescriptorBeenAllocated
		{
			get
			{
				return null != this.propertyDescriptor;
			}
		}

		internal bool ReadOnlyResolved
		{
			get
			{
				// True and False are final. Default defers to the band's resolved setting.
				if ( DefaultableBoolean.True == this.ReadOnly )
					return true;
				else if ( DefaultableBoolean.False == this.ReadOnly )
					return false;
				
				return this.Band.ReadOnlyResolved;
			}
		}

		internal UltraDataSource DataSource
		{
			get
			{
				return ( this.Band == null ) ? null : this.Band.DataSource;
			}
		}

		internal bool IsStillValid
		{
			get
			{
				// A column stops being valid once its band is invalid or it has been taken out of
				// its collection (Index -1).
				return null != this.Band && this.Band.IsStillValid && this.Index >= 0;
			}
		}

		internal void Initialize( UltraDataColumnsCollection parentCollection )
		{
			this.parentCollection = parentCollection;
		}

		internal void Initialize( UltraDataColumnsCollection parentCollection, System.Type dataType )
		{
			this.dataType = dataType;
			
			this.Initialize( parentCollection );
		}

		internal void OnDeserializationComplete( UltraDataColumnsCollection parentCollection )
		{
			this.parentCollection = parentCollection;
		}

		internal object ConvertToDataType( object value )
		{
			// Null and DBNull pass through unchanged for every DataType.
			if ( null == value || DBNull.Value == value )
				return value;

			// Instances of the type or a subclass are returned as they are, with no conversion.
			if ( this.DataType.IsAssignableFrom( value.GetType( ) ) )
				return value;

			// Convert.ChangeType needs IConvertible and throws for values it can't convert.
			return Convert.ChangeType( value, this.DataType );
		}

		internal bool DoesHaveAnyData( )
		{
			// A detached column has no rows, so it counts as empty.
			if ( this.DataSource == null )
				return false;

			ColumnHasData_RowCallback callback = new ColumnHasData_RowCallback( this );
			// The traversal covers the row collections of this column's band only, and stops as
			// soon as the callback finds a cached value.
			this.DataSource.Rows.TraverseRowsCollections( callback, this.Band );
			return callback.hasData;
		}

		#endregion // internal properties/methods

		#region ISerializable Members

		/// <summary>
		/// Serialization method. Not intended for general use. This method provides for the serialization. 
		/// </summary>
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeDataType( ) )
				Utils.SerializeProperty( info, "DataType", this.DataType );
			if ( this.ShouldSerializeDefaultValue( ) )
				Utils.SerializeProperty( info, "DefaultValue", this.DefaultValue );
			// The key is always written, even though ShouldSerializeKey is false, because the
			// binary format has no constructor argument to carry it.
			Utils.SerializeProperty( info, "Key", this.Key );
			if ( this.ShouldSerializeReadOnly( ) )
				Utils.SerializeProperty( info, "ReadOnly", this.ReadOnly );

			this.SerializeTag( info );

			// The virtual overload runs last, so derived classes can add entries after the base
			// ones.
			this.GetObjectData( info, context );
		}

		/// <summary>
		/// Deserialization constructor. Used from the ISerializable interface.
		/// </summary>
		/// <remarks>This constructor is an infrastructure element and is not intended for general use.</remarks> 
		protected UltraDataColumn( SerializationInfo info, StreamingContext context )	
		{
			// Reset runs while the column has no parent, so the data check in ResetDataType finds
			// nothing and can't throw.
			this.Reset();

			SerializationInfoEnumerator infoEnum = info.GetEnumerator();  
			while( infoEnum.MoveNext() )
			{
				SerializationEntry entry = infoEnum.Current;
				switch ( entry.Name )
				{
					case "DataType":
						// Fields are assigned directly, which skips conversion, data checks and
						// notifications during construction.
						this.dataType = (System.Type)Utils.DeserializeProperty( entry, typeof( System.Type ), this.DataType );
						break;
					case "DefaultValue":	
						this.defaultValue = Utils.DeserializeProperty( entry, typeof( object ), this.DefaultValue );
						break;
					case "Key":
						// The key goes through the property, but no descriptor exists yet, so no
						// binding event fires.
						this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), this.Key );
						break;
					case "ReadOnly":
						this.readOnly = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.ReadOnly );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}
		#endregion ISerializable Members
		
		/// <summary>
		/// Notify the parent of an <see cref="UltraDataColumn">UltraDataColumn's</see> property change
		/// </summary>
		/// <param name="propChange">Information about what property changed.</param>
		protected override void OnObjectPropChanged(PropChangeInfo propChange) 
		{
			if ( this.parentCollection != null ) 
			{
				// Column changes reach the collection as a Column change. A detached column raises
				// nothing.
				this.parentCollection.NotifyPropChange( PropertyIds.Column, propChange );
			}
		}
		
		/// <summary>
		/// Returns a string representation of this object
		/// </summary>
		public override string ToString( )
		{
			// An empty string keeps the property grid from showing the type name.
			return "";
		}

		private class ColumnHasData_RowCallback : IRowsCollectionCallback
		{
			private UltraDataColumn column = null;
			internal bool hasData = false;
			internal ColumnHasData_RowCallback( UltraDataColumn column )
			{
				this.column = column;
			}
			bool IRowsCollectionCallback.ProcessRowsCollection( UltraDataRowsCollection rows )
			{
				for ( int i = 0; i < rows.Count; i++ )
				{
					UltraDataRow row = rows.GetRowAt( i, false );
					// Only a value cached on the row counts as data. Rows with nothing cached
					// don't block a DataType change.
					if ( row != null && row.IsCellValueCached( this.column ) )
					{
						this.hasData = true;
						// Returning false stops the traversal once one value is found.
						return false;
					}
				}
				return true;
			}
		}

		/// <summary>
		/// Converts the value of an UltraDataColumn to its equivalent string representation
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public sealed class UltraDataColumnTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type, using the specified context.
			/// </summary>
			/// <param name="context">A formatter context. This object can be used to get additional information about the environment from which this converter is being invoked. This may be null, so you should always check. Also, properties on the context object may also return null.</param>
			/// <param name="destinationType">A Type that represents the type to convert the value to.</param>
			/// <returns>This method returns true if this converter can convert the object to the specified type, false otherwise.</returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
					return true;
				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts the given object  to another type. The most common types to convert are to and from a string object. 
			/// </summary>
			/// <param name="context">A formatter context. This object can be used to get additional information about the environment from which this converter is being invoked. This may be null, so you should always check. Also, properties on the context object may also return null.</param>
			/// <param name="culture">A Culture object. If a null reference (Nothing in Visual Basic) is passed, the current culture is assumed.</param>
			/// <param name="value">The Object to convert.</param>
			/// <param name="destinationType">The Type to convert the value parameter to.</param>
			/// <returns>An Object that represents the converted value.</returns>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == null )
					throw new System.ArgumentNullException( "destinationType" );

				// Designer code calls new UltraDataColumn(key). The false flag marks the
				// descriptor incomplete, so the other properties are emitted separately.
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) && value is UltraDataColumn )
				{
					UltraDataColumn col = value as UltraDataColumn;
					
					// return a custom InstanceDescriptor.
					ConstructorInfo constructorInfo = typeof( UltraDataColumn ).GetConstructor( new Type[]{ typeof( string ) } );
					if ( constructorInfo != null )
						return new System.ComponentModel.Design.Serialization.InstanceDescriptor( constructorInfo, new object[]{ col.Key }, false );
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		}
	}
}
