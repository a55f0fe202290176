using System;
using System.ComponentModel;
using System.Collections;
using Infragistics.Win;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Win.Design;
using Infragistics.Shared;
using Infragistics.Shared.Serialization; 

namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
    /// Collection of <see cref="UltraDataBand"/> objects.
	/// </summary>
	[
	Serializable,
	TypeConverter( typeof( UltraDataBandsCollection.UltraDataBandsCollectionConverter ) ),
	Editor( typeof( UltraDataBandsCollection.UltraDataBandsCollectionUITypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) )
	]
	public class UltraDataBandsCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{

		/// <summary>
		/// Deserialized bands wait here until the deserialization callback adds them, because the
		/// collection isn't usable while the serialization constructor is still running.
		/// </summary>
		private ArrayList bandsForDeserializationCallBack;
		private UltraDataBand parentBand = null;
		/// <summary>
		/// The starting capacity is 5. Deserialization can raise it to the saved Count but never
		/// lowers it.
		/// </summary>
		int initialCapacity = 5;

		internal UltraDataBandsCollection( UltraDataBand parentBand )
			: base( )
		{
			if ( parentBand == null )
				throw new ArgumentNullException( "parentBand" );
			this.parentBand = parentBand;
		}

		/// <summary>
		/// Gets the initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		/// <summary>
		/// Gets a value indicating if this collection is read only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating if this collection allows duplicate key names.
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating if this collection allows empty key names.
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Returns a reference to the parent <see cref="T:UltraDataBand"/>. 
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public UltraDataBand ParentBand
		{
			get
			{
				return this.parentBand;
			}
		}

		/// <summary>
		/// Gets the <see cref="UltraDataBand" /> with the specified key within this collection. 
		/// </summary>
		public UltraDataBand this[ string key ]
		{
			get
			{
				return (UltraDataBand)this.GetItem( key );
			}
		}

		/// <summary>
		/// Gets the <see cref="UltraDataBand" /> at the specified index within this collection. 
		/// </summary>
		public UltraDataBand this[ int index ]
		{
			get
			{
				return (UltraDataBand)this.GetItem( index );
			}
		}

		/// <summary>
		/// Adds a band with the specified key name to this collection.
		/// </summary>
		/// <param name="bandKey">Key name of a new data band</param>
		public UltraDataBand Add( string bandKey )
		{
			return this.Insert( this.Count, bandKey );
		}

		/// <summary>
		/// Inserts a band with the specified key name in this collection at the specified position. 
		/// </summary>
		/// <param name="index">Position to insert the band into</param>
		/// <param name="bandKey">Key name for the band</param>
		public UltraDataBand Insert( int index, string bandKey )
		{
			// Changing the structure while binding notifications are suspended is rejected before
			// anything is validated or created.
			UltraDataSource.ValidateBindingNotificationsNotSuspended( this.DataSource );
			this.ValidateKey( bandKey );
			// Band keys must be unique across the whole data source, not just within this
			// collection. The lookup goes through the DataSource, so a key used at any band level
			// is refused.
			UltraDataBand band = this.DataSource.GetBandByKey( bandKey );
			if ( band != null )
				throw new ArgumentException( Shared.SR.GetString( "LER_ArgumentException_1", bandKey, band.BandLevel ), "bandKey" );
			UltraDataBand newBand = new UltraDataBand( this, this.DataSource, bandKey );
			// The band is inserted before the list-changed event fires, so handlers already see it
			// in the collection when they get its property descriptor.
			this.InternalInsert( index, newBand );
			if ( this.ParentBand != null )
				this.ParentBand.FireBindingList_DataStructureChanged( System.ComponentModel.ListChangedType.PropertyDescriptorAdded, newBand.PropertyDescriptor );
			// PropertyIds.Added is raised after the binding notification, so prop-change listeners
			// run once bound lists have been told about the new descriptor.
			this.NotifyPropChange( PropertyIds.Added );
			return newBand;
		}

		/// <summary>
		/// Removes a band with the specified key name.
		/// </summary>
		/// <param name="bandKey">Key name of the band to remove.</param>
		public void Remove( string bandKey )
		{
			// A key that isn't found resolves through this[string], and Remove(UltraDataBand) does
			// nothing unless Contains succeeds.
			this.Remove( this[ bandKey ] );
		}

		/// <summary>
		/// Removes the specified <see cref="UltraDataBand"/>.
		/// </summary>
		/// <param name="band">The <see cref="UltraDataBand"/> object to remove.</param>
		public void Remove( UltraDataBand band )
		{
			UltraDataSource.ValidateBindingNotificationsNotSuspended( this.DataSource );
			if ( this.Contains( band ) )
			{
				// The prop-change handler is detached before removal so the removed band no longer
				// sends changes up through this collection.
				band.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.InternalRemove( band );

				// Bound lists see a PropertyDescriptorDeleted for the band's descriptor, mirroring
				// the PropertyDescriptorAdded raised by Insert.
				if ( this.ParentBand != null )
					this.ParentBand.FireBindingList_DataStructureChanged( System.ComponentModel.ListChangedType.PropertyDescriptorDeleted, band.PropertyDescriptor );
				this.NotifyPropChange( PropertyIds.Removed );
			}
		}

		/// <summary>
		/// Removes the band at this specified index from the collection.
		/// </summary>
		/// <param name="index">Index of the band to remove.</param>
		public void RemoveAt( int index )
		{
			this.Remove( this[ index ] );
		}

		/// <summary>
		/// Removes all <see cref="UltraDataBand"/> objects from the collection.
		/// </summary>
		public void Clear()
		{
			if ( this.Count > 0 )
			{
				// The loop runs backwards because each Remove shifts later items down. A forward
				// loop would skip every other band.
				for ( int i = this.Count - 1; i >= 0; i-- )
				{
					this.Remove( this[ i ] );
				}
			}
		}
		
		/// <summary>
		/// Adds an array of UltraDataBands objects to this collection.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void AddRange( object[] bands )
		{
			// AddRange does no binding-suspension check, no key validation and no notifications.
			// Null entries are skipped, and a band that already has a parent collection throws.
			for ( int i = 0; i < bands.Length; i++ )
			{
				UltraDataBand band = (UltraDataBand)bands[ i ];
				if ( band == null )
					continue;
				if ( band.ParentCollection != null )
					throw new ArgumentException("Can't add a band that's already assigned to a bands collection.");
				// Initialize binds the band to this collection and data source before it is added,
				// so it has a parent from the moment it's in the list.
				band.Initialize( this, this.DataSource );
				
				this.InternalAdd( band );
			}
		}

		internal UltraDataSource DataSource
		{
			get
			{
				// This is null only while parentBand is unset, which happens between the
				// serialization constructor and OnDeserializationComplete.
				return ( this.ParentBand == null ) ? null : this.ParentBand.DataSource;
			}
		}

		private ArrayList BandsForDeserializationCallBack
		{
			get
			{
				// The list is created lazily, so it is recreated empty if it's read again after
				// the callback sets it to null.
				if(null == bandsForDeserializationCallBack)
				{
					bandsForDeserializationCallBack = new ArrayList();
				}
				return this.bandsForDeserializationCallBack;
			}
			set
			{
				this.bandsForDeserializationCallBack=value;
			}
		}


		/// <summary>
		/// This must run after IDeserializationCallback.OnDeserialization has filled the
		/// collection. Otherwise there are no bands to pass the parent and data source down to.
		/// </summary>
		internal void OnDeserializationComplete( UltraDataBand parentBand )
		{
			this.parentBand = parentBand;
			// calling OnDeserializationComplete on every band
			foreach ( UltraDataBand band in this )
			{
				band.OnDeserializationComplete( this, this.parentBand.DataSource );
			}
		}

		#region Code for moving the bands

		/// <summary>
		/// The band is moved within its own ParentCollection, which isn't necessarily this
		/// instance. Its target index is worked out after the band has been removed.
		/// </summary>
		internal void MoveBand( UltraDataBand Band, UltraDataBand relativeBand, RelativePosition relativePosition )
		{
			// find parent collection
			UltraDataBandsCollection bandsCollection = Band.ParentCollection;
			bandsCollection.InternalRemove( Band );
			// Example: for A,B,C, moving A After C removes A to give B,C. C is then at index 1,
			// After makes it 2, and the result is B,C,A.
			int newIndex = -1;
			if ( relativeBand != null )
				newIndex = bandsCollection.IndexOf( relativeBand );
			else
				newIndex = bandsCollection.Count - 1;
			// If relativeBand isn't in the collection, IndexOf gives -1 and the band goes first
			// whatever relativePosition says. An otherwise empty collection also gives index 0.
			if ( newIndex < 0 )
				newIndex = 0;
			else if ( relativePosition == RelativePosition.After )
				newIndex++;
			bandsCollection.InternalInsert( newIndex, Band );
		}


		#endregion // Code for moving the bands

		/// <summary>
		/// This exposes the protected key check so the columns collection can test its keys against
		/// band keys.
		/// </summary>
		internal void ValidateKeyDoesNotExistInternal( string key, IKeyedSubObject ignoreObject )
		{
			base.ValidateKeyDoesNotExist( key, ignoreObject );
		}

		#region ISerializable implementation

		/// <summary>
		/// ISerializable Members
		/// </summary>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Count is written first. The reader uses it only as a capacity hint.
			Utils.SerializeProperty( info, "Count",this.Count );

			for ( int i = 0; i < this.Count; i++ )
			{
				// Entries are named by index ("0", "1", ...), but the reader picks them out by
				// value type, not by name.
				Utils.SerializeProperty(	info, i.ToString(),this[i] );
			}

			// The Tag is written under its own entry and read back by DeserializeTag.
			base.SerializeTag( info );
		}

		/// <summary>
		/// ISerializable Constructor
		/// </summary>
		protected UltraDataBandsCollection( SerializationInfo info, StreamingContext context )	
		{
			// reading the bands and keeping them until the deserialization
			// callback adds them to the collection
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();  


			while(infoEnum.MoveNext())
			{
				SerializationEntry entry = infoEnum.Current;

				// Any entry whose value is an UltraDataBand counts as a band, whatever its name.
				// Entries with other names are ignored.
				if (entry.Value is UltraDataBand )
				{
					UltraDataBand udb = (UltraDataBand)Utils.DeserializeProperty(entry,typeof(UltraDataBand),null);
					if (udb!=null)
						this.BandsForDeserializationCallBack.Add(udb);					
				}
				else if (entry.Name == "Count" )
					this.initialCapacity = Math.Max( this.initialCapacity, (int)Utils.DeserializeProperty( entry, typeof(int), this.initialCapacity ));
				else if (entry.Name == "Tag")
					base.DeserializeTag(entry);
			}			
		}

		void IDeserializationCallback.OnDeserialization( object sender )
		{
			// InternalAdd is used, so restoring bands skips key validation and change
			// notifications.
			foreach(UltraDataBand band in BandsForDeserializationCallBack)
			{
				this.InternalAdd(band);
			}
			BandsForDeserializationCallBack.Clear();
			// The reference is dropped once the bands have been added, leaving no deferred state
			// behind.
			this.BandsForDeserializationCallBack=null;
		}

		#endregion



		protected override void OnObjectPropChanged( PropChangeInfo propChange )
		{
			// Child band changes are reported to the parent band as a Bands change. A collection
			// without a parent raises nothing.
			if ( this.parentBand != null )
				this.parentBand.NotifyPropChange( PropertyIds.Bands, propChange );
		}

		public override string ToString()
		{
			// An empty string keeps the property grid from showing the type name next to the
			// collection.
			return "";
		}

		/// <summary>
		/// Throws an exception if the specified key already exists.
		/// </summary>
		/// <param name="key">Key to check</param>
		/// <param name="ignoreObject">Object to ignore from the specified check</param>
		/// <remarks>
		/// Throws an exception if the specified key already exists.
		/// </remarks>
		protected override void ValidateKeyDoesNotExist( string key, IKeyedSubObject ignoreObject )
		{
			// Bands and columns of the same parent band share one key namespace, so a band key is
			// also checked against that band's column keys.
			base.ValidateKeyDoesNotExist( key, ignoreObject );
			if ( this.ParentBand != null && this.ParentBand.Columns != null )
				this.ParentBand.Columns.ValidateKeyDoesNotExistInternal( key, ignoreObject );
		}

		/// <summary>
		/// Provides a user interface (UI) for creating and managing the collection.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public sealed class UltraDataBandsCollectionUITypeEditor : System.Drawing.Design.UITypeEditor
		{
			/// <summary>
			/// Gets the editing style of the Edit method.
			/// </summary>
			public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
			{
				return System.Drawing.Design.UITypeEditorEditStyle.None;
			}
		}


		/// <summary>
		/// Exposes the bands of an UltraDataBandsCollection as properties.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public sealed class UltraDataBandsCollectionConverter : TypeConverter
		{
			/// <summary>
			/// Returns whether this object supports properties, using the specified context.
			/// </summary>
			/// <param name="context">A formatter context. This object can be used to get additional information about the environment from which this converter is being invoked. This may be null, so you should always check. Also, properties on the context object may also return null.</param>
			/// <returns>This method returns true.</returns>
			public override bool GetPropertiesSupported( ITypeDescriptorContext context )
			{
				return true;
			}

			/// <summary>
			/// Returns a collection of properties for the type of array specified by the value parameter, using the specified context and attributes.
			/// </summary>
			/// <param name="context">A formatter context. This object can be used to get additional information about the environment from which this converter is being invoked. This may be null, so you should always check. Also, properties on the context object may also return null.</param>
			/// <param name="value">An Object that specifies the type of array for which to get properties.</param>
			/// <param name="attributes">An array of type Attribute that will be used as a filter.</param>
			/// <returns>A PropertyDescriptorCollection with the properties that are exposed for this data type, or null if there are no properties.</returns>
			public override PropertyDescriptorCollection GetProperties
				( ITypeDescriptorContext context, object value, Attribute[] attributes )
			{
				// This returns null when value isn't a bands collection or the collection is
				// empty, so no sub-properties appear.
				PropertyDescriptorCollection pc = null;
				UltraDataBandsCollection bands = value as UltraDataBandsCollection;
				if ( bands != null && bands.Count > 0 )
				{
					int length = bands.Count;
					PropertyDescriptor[] newPropds = new PropertyDescriptor[length];
					int cnt = 0;
					foreach ( UltraDataBand band in bands )
					{
						// Each property is named by position, plus " - key" when the band has a
						// key. For example, band 1 with key "Orders" shows as "1 - Orders".
						System.Text.StringBuilder sb = new System.Text.StringBuilder( 3 );
						sb.Append( cnt );
						string bandKey = band.Key;
						if ( bandKey != null && bandKey.Length > 0 )
						{
							sb.Append( " - " );
							sb.Append( bandKey );
						}
						newPropds[cnt] = new UltraDataBandPropertyDescriptor( band, sb.ToString() );
						cnt++;
					}
					pc = new PropertyDescriptorCollection( newPropds );
				}
				return pc;
			}
		}


		private class UltraDataBandPropertyDescriptor : PropertyDescriptor
		{

			private UltraDataBand band = null;
			private string name = null;

			public UltraDataBandPropertyDescriptor( UltraDataBand band, string name )
				: base( name, null )
			{
				this.band = band;
				this.name = name;
			}

			public override string Category
			{
				get
				{
					return typeof( UltraDataBand ).Name;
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
					return this.band;
				}
			}

			public override Type ComponentType
			{
				get
				{
					return typeof( UltraDataBand );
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
					return typeof( UltraDataBand );
				}
			}


			/// <summary>
			/// Resetting from the grid calls UltraDataBand.Reset on the wrapped band.
			/// </summary>
			public override bool CanResetValue( object component )
			{
				return true;
			}

			public override object GetValue( object component )
			{
				return this.band;
			}

			public override void ResetValue( object component )
			{
				this.band.Reset();
			}

			public override void SetValue( object component, object value )
			{
			}

			/// <summary>
			/// The descriptor exists for grid display only. Its entries are never serialized.
			/// </summary>
			public override bool ShouldSerializeValue( object component )
			{
				return false;
			}
		}
	}
}
