using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// Represents a band of data within an UltraDataSource.
	/// </summary>
    [Serializable()]
    [TypeConverterAttribute(typeof(Infragistics.Win.UltraWinDataSource.UltraDataBand.UltraDataBandTypeConverter))]
    public class UltraDataBand : KeyedSubObjectBase, ISerializable 
    {
	    #region Nested class UltraDataBandTypeConverter
	
	/// <summary>
	/// TypeConverter for UltraDataBand type.
	/// </summary>
	public sealed class UltraDataBandTypeConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Indicates whether this type converter can convert a value to the specified type.
		/// </summary>
		/// <param name="context">The context information object.</param>
		/// <param name="destinationType">The type of the desired conversion.</param>
		/// <returns></returns>
		///   <newpara><b>true</b>: if the conversion can be done.</newpara>
		///   <newpara><b>false</b>: if the conversion cannot be done.</newpara>
		public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
		{
			// Reporting InstanceDescriptor lets the designer's code generator ask ConvertTo to
			// describe how to build a band.
			if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) )
				return true;

			return base.CanConvertTo (context, destinationType);
		}

		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
		/// <param name="context">The context information object.</param>
		/// <param name="culture">The culture information object.</param>
		/// <param name="value">The value object to convert.</param>
		/// <param name="destinationType">The type to convert the value parameter to.</param>
		/// <returns></returns>
		public override object ConvertTo (System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
		{
			if ( destinationType == null )
				throw new System.ArgumentNullException ("destinationType");

			// Handle conversion to InstanceDescriptor (needed for CodeGenerator to know how to create new UltraDataBand instances).
			//
			if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) &&
				 null != value && value is UltraDataBand )
			{
				UltraDataBand band = value as UltraDataBand;

				// The InstanceDescriptor tells generated designer code to call the public
				// UltraDataBand(string key) constructor, passing the band's key.
				System.Reflection.ConstructorInfo cInfo = typeof(UltraDataBand).GetConstructor(new Type[] {typeof(string)} );

				// If no such constructor is found, the call falls through to the base conversion.
				if ( null != cInfo )
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor (cInfo, new object[] {band.Key}, false);

			} // end typeof(InstanceDescriptor)...
			
			return base.ConvertTo (context, culture, value, destinationType );
		}
	}

	#endregion //Nested class UltraDataBandTypeConverter

        #region Private Members

        private UltraDataBandsCollection parentCollection = null;

		private UltraDataSource ultraDataSource = null;

        private Infragistics.Win.DefaultableBoolean allowAdd = DefaultableBoolean.Default;
        private Infragistics.Win.DefaultableBoolean allowDelete = DefaultableBoolean.Default;
        private Infragistics.Win.DefaultableBoolean readOnly = DefaultableBoolean.Default;

        private UltraDataColumnsCollection columns = null;
        private UltraDataBandsCollection childBands = null;

        private UltraDataBandPropertyDescriptor propertyDescriptor = null;

		private int cachedIndex = 0;
        internal WeakReference tempNotificationRowsCollection = null;

        #endregion //Private Members

        #region Construction/Initialization

        /// <summary>
		/// Creates an instance of a UltraDataBand.
		/// </summary>
		/// <param name="key">The key to be associated with the UltraDataBand.</param>
		[EditorBrowsable( EditorBrowsableState.Never )]
        public UltraDataBand( string key ) : base(key)
        {
            // Used by designer code that was built from the InstanceDescriptor. The band starts
            // without a data source or parent collection, so key uniqueness is not checked until
            // one is set.
            this.Initialize( null, null );
        }

        internal UltraDataBand( UltraDataBandsCollection parentCollection, UltraDataSource ultraDataSource, string key ) : base(key)
        {
            this.Initialize( parentCollection, ultraDataSource );
        }

        #endregion //Construction/Initialization

        #region Set/Reset Methods

		/// <summary>
		/// Resets the cached values of the band.
		/// </summary>
		public void ResetCachedValues()
		{
			// Without a data source there are no cached values to reset.
			if ( null != this.DataSource )
				this.DataSource.ResetCachedValues( this, null );
		}

        /// <summary>
        /// Used by the designer to determine whether to persist the property.
        /// </summary>
        protected internal bool ShouldSerialize()
        {
            // A band is persisted if any of its parts differs from the default. ShouldSerializeKey
            // is false for every non-root band, so for those bands the key alone never causes
            // persisting.
            return this.ShouldSerializeAllowAdd()
                || this.ShouldSerializeAllowDelete()
                || this.ShouldSerializeReadOnly()
                || this.ShouldSerializeTag()
                || this.ShouldSerializeColumns()
                || this.ShouldSerializeChildBands()
                || this.ShouldSerializeKey();
        }

        /// <summary>
        /// Used by the designer to determine whether to persist the property.
        /// </summary>
        protected internal bool ShouldSerializeAllowAdd()
        {
            return DefaultableBoolean.Default != this.allowAdd;
        }

        /// <summary>
        /// Used by the designer to determine whether to persist the property.
        /// </summary>
        protected internal bool ShouldSerializeAllowDelete()
        {
            return DefaultableBoolean.Default != this.allowDelete;
        }

        /// <summary>
        /// Used by the designer to determine whether to persist the property.
        /// </summary>
        protected internal bool ShouldSerializeReadOnly()
        {
            return DefaultableBoolean.Default != this.readOnly;
        }

		/// <summary>
		/// Indicate whether the designer code serializer should serialize the code, used by designer class only
		/// </summary>
		/// <returns></returns>
		public override bool ShouldSerializeKey()
        {
            // Since we do not allow the band keys to be set in the designer (we will always
            // serilaize out band.Add() method), always return  false here to avoid the designer
            // setting the band key to something else then the key that's specified via the
            // .Add method.
            //
            return false;
        }

        /// <summary>
        /// Used by the designer to determine whether to persist the property.
        /// </summary>
        protected bool ShouldSerializeColumns()
        {
            // An empty columns collection counts the same as one never created, so it is not
            // persisted.
            return this.HasColumns;
        }

        /// <summary>
        /// Used by the designer to determine whether to persist the property.
        /// </summary>
        protected bool ShouldSerializeChildBands()
        {
            return this.HasChildBands;
        }

		#endregion //Set/Reset Methods

        #region Properties
		
        #region Public

		/// <summary>
		/// Gets the key that has been assigned to the UltraDataBand.
		/// </summary>
        [LocalizedDescription("LD_UltraDataBand_P_Key")]
        [MergableProperty(false)]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
                // Setting the same key again does nothing and fires no notice.
                if ( value != this.Key )
                {
                    if ( value != null )
                    {
                        // Keys are unique across the whole data source, not only among siblings.
                        // Another band with this key throws, and the message reports that band's
                        // level. A null key skips the check.
                        UltraDataBand tmpBand = null != this.DataSource ? this.DataSource.GetBandByKey( value ) : null;
                        if ( null != tmpBand && this != tmpBand )
                            throw new ArgumentException( Shared.SR.GetString("LER_ArgumentException_1", new object[] { value, tmpBand.BandLevel }), "Key" );
                    }

                    base.Key = value;

                    // Fire the DataStructureChanged on the parent band if one has been set.
                    // 
                    if ( null != this.propertyDescriptor && null != this.ParentBand )
                        this.ParentBand.FireBindingList_DataStructureChanged( ListChangedType.PropertyDescriptorChanged, this.PropertyDescriptor );
                }
			}
		}

        /// <summary>
        /// Gets the UltraDataBandsCollection to which the band belongs.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public UltraDataBandsCollection ParentCollection
        {
            get
            {
                return this.parentCollection;
            }
        }

        /// <summary>
        /// Gets the UltraDataBand under which this band lies, if a parent band exists.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [Browsable( false )]
        public UltraDataBand ParentBand
        {
            get
            {
                if ( null == this.ParentCollection )
                    return null;

                return this.ParentCollection.ParentBand;
            }
        }


        /// <summary>
        /// Returns or sets a value that indicates the ability to add new, unrecognized rows by calling the AddNew method.
        /// </summary>
        /// <remarks>
        /// <p class="body">By default, the AddNew method is disabled for all UltraDataBand objects. Setting this property's value to True or False 
        /// allows you to enable the AddNew method for individual bands separately from that the entire UltraDataSource.</p>
        /// </remarks>
        /// <seealso cref="AllowDelete"/>
        /// <seealso cref="ReadOnly"/>
        /// <seealso cref="UltraDataRowsCollection.AddNew"/>
        [LocalizedDescription("LD_UltraDataBand_P_AllowAdd")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean AllowAdd
        {
            get{ return this.allowAdd; }
            set
            {
                // Values outside the enum, such as a cast integer, are rejected before anything is
                // stored.
                if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
                    throw new InvalidEnumArgumentException( "AllowAdd", (int) value, typeof( DefaultableBoolean ) );

                // A notice goes out only when the value really changes.
                if ( this.allowAdd != value )
                {
                    this.allowAdd = value;

                    // tell everybody that our state has changed
                    this.NotifyPropChange( PropertyIds.AllowAdd );
                }
            }
        }

        /// <summary>
        /// Returns or sets a value that indicates the ability to delete an existing row by calling the Delete method on an UltraDataRow object.
        /// </summary>
        /// <remarks>
        /// <p class="body">By default, the Delete method is disabled for all UltraDataBand objects. Setting this property's value to True or False 
        /// allows you to enable the Delete method for individual bands separately from that the entire UltraDataSource.</p>
        /// </remarks>
        /// <seealso cref="AllowAdd"/>
        /// <seealso cref="ReadOnly"/>
        /// <seealso cref="UltraDataRow.Delete(bool)"/>
        /// <seealso cref="UltraDataRowsCollection.Delete(UltraDataRow, bool)"/>
        /// <seealso cref="UltraDataRowsCollection.Delete(int, bool)"/>
        [LocalizedDescription("LD_UltraDataBand_P_AllowDelete")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean AllowDelete
        {
            get{ return this.allowDelete; }
            set
            {
                if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
                    throw new InvalidEnumArgumentException( "AllowAdd", (int) value, typeof( DefaultableBoolean ) );

                if ( this.allowDelete != value )
                {
                    this.allowDelete = value;

                    // tell everybody that our state has changed
                    this.NotifyPropChange( PropertyIds.AllowDelete );
                }
            }
        }

        /// <summary>
        /// Returns of sets a value that indicates whether editing is allowed.
        /// </summary>
        /// <remarks>
        /// <p class="body">By default, values cannot be added/changed/deleted in a UltraDataSource. To change this, set the UltraDataSource's <see cref="UltraDataSource.ReadOnly"/> 
        /// property to False. 
        /// Doing this at that object level allows all bands and all columns to be addable/modifiable/deletable. 
        /// Note that if the UltraDataSource's <see cref="UltraDataSource.CheckReadOnlyProperty"/> property is false, this method has no affect in the UltraDataSource object.</p>
        /// <p class="body">Set this property for individual bands to add/change/delete values in a particular band. Individual bands can be made read/write or read only. 
        /// Set to a value of either True or False depending on whether or not values should be added/changed/deleted in a given band.</p>
        /// </remarks>
        /// <seealso cref="AllowAdd"/>
        /// <seealso cref="AllowDelete"/>
        /// <seealso cref="UltraDataSource.CheckReadOnlyProperty"/>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraDataBand_P_ReadOnly")]
        public DefaultableBoolean ReadOnly
        {
            get{ return this.readOnly; }
            set
            {
                if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
                    throw new InvalidEnumArgumentException( "AllowAdd", (int) value, typeof( DefaultableBoolean ) );

                if ( this.readOnly != value )
                {
                    this.readOnly = value;

                    // tell everybody that our state has changed
                    this.NotifyPropChange( PropertyIds.ReadOnly );
                }
            }
        }

        /// <summary>
        /// Returns the collection associated with the UltraDataBand's columns.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [LocalizedDescription("LD_UltraDataBand_P_Columns")]
        public UltraDataColumnsCollection Columns
        {
            get
            {
                // Created on first access. Use HasColumns to check for columns without creating
                // the collection.
                if ( null == this.columns )
                    this.columns = new UltraDataColumnsCollection( this );

                return this.columns;
            }
        }

        /// <summary>
        /// Returns the collection of the child UltraDataBand objects.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        [LocalizedDescription("LD_UltraDataBand_P_ChildBands")]
        public UltraDataBandsCollection ChildBands
        {
            get
            {
                // Created on first access. Use HasChildBands to check for child bands without
                // creating the collection.
                if ( null == this.childBands )
                    this.childBands = new UltraDataBandsCollection( this );

                return this.childBands;
            }
        }

        /// <summary>
        /// Gets the index of this object within the UltraDataBandsCollection.
        /// </summary>
        [Browsable( false ), MergableProperty( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public int Index
        {
            get
            {
				if ( null != this.ParentCollection )
				{
					try
					{
						// The cached position is checked first, so a lookup costs nothing while
						// the band has not moved. An index that is out of range after a removal
						// throws, and the exception is swallowed so that a full IndexOf search
						// runs instead.
						if ( this == this.ParentCollection[ this.cachedIndex ] )
							return this.cachedIndex;
					}
					catch ( System.Exception )
					{
					}

					// The result is stored for the next call. IndexOf gives -1 once the band has
					// left the collection, which is how IsStillValid detects that the band was
					// removed.
					return this.cachedIndex = this.ParentCollection.IndexOf( this );
				}

				// A band with no parent collection, such as the root band, reports -1 here.
				return -1;
            }
        }

        /// <summary>
        /// Restores the <see cref="AllowAdd"/> Property to its default state.
        /// </summary>
        public void ResetAllowAdd()
        {
            this.AllowAdd = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Restores the <see cref="AllowDelete"/> Property to its default state.
        /// </summary>
        public void ResetAllowDelete()
        {
            this.AllowDelete = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Restores the <see cref="ReadOnly"/> Property to its default state.
        /// </summary>
        public void ResetReadOnly()
        {
            this.ReadOnly = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Clears all objects from the collection.
        /// </summary>
        public void ResetColumns()
        {
            // HasColumns is checked first, so resetting does not create an empty collection.
            if ( this.HasColumns )
                this.Columns.Clear();
        }

        /// <summary>
        /// Clears all objects from the collection.
        /// </summary>
        public void ResetChildBands()
        {
            if ( this.HasChildBands )
                this.ChildBands.Clear();
        }

        /// <summary>
        /// Restores the properties to their default value.
        /// </summary>
        public void Reset()
        {
            // Key and Tag are not touched. Clearing columns and child bands only applies when they
            // hold items.
            this.ResetAllowAdd();
            this.ResetAllowDelete();
            this.ResetReadOnly();
            this.ResetColumns();
            this.ResetChildBands();
        }

        /// <summary>
        /// Moves this band to a position relative to another band within the parent collection.
        /// </summary>
        /// <param name="relativeBand">The band relative to which this band is moved.</param>
        /// <param name="relativePosition">The position relative to the relativeBand.</param>
        public void Move( UltraDataBand relativeBand, RelativePosition relativePosition )
        {
            this.parentCollection.MoveBand( this, relativeBand, relativePosition );
        }

		#endregion //Public

		#region Internal

		internal UltraDataSource DataSource
		{
			get{ return this.ultraDataSource; }
		}

        internal bool AllowAddResolved
        {
            get 
            {
                // In design mode adding is always allowed and ReadOnly is ignored. Outside it the
                // order is: read-only wins, then an explicit True or False on the band, then the
                // data source's setting. A band with no data source allows adding.
                if ( null != this.DataSource && this.DataSource.DesignModeInternalResolved )
                    return true;

                if ( ReadOnlyResolved )
                    return false;

                if ( DefaultableBoolean.True == this.AllowAdd )
                    return true;

                if ( DefaultableBoolean.False == this.AllowAdd )
                    return false;

                if ( null == this.DataSource )
                    return true;

                return this.DataSource.AllowAdd;
            }
        }

        internal bool AllowDeleteResolved
        {
            get 
            {
                // Same order as AllowAddResolved. A read-only band never allows deleting, whatever
                // AllowDelete says.
                if ( null != this.DataSource && this.DataSource.DesignModeInternalResolved )
                    return true;

                if ( ReadOnlyResolved )
                    return false;

                if ( DefaultableBoolean.True == this.AllowDelete )
                    return true;

                if ( DefaultableBoolean.False == this.AllowDelete )
                    return false;

                if ( null == this.DataSource )
                    return true;

                return this.DataSource.AllowDelete;
            }
        }

        internal bool ReadOnlyResolved
        {
            get 
            {
                // Design mode is never read-only. Default on the band falls through to the data
                // source, and a band with no data source is not read-only.
                if ( null != this.DataSource && this.DataSource.DesignModeInternalResolved )
                    return false;

                if ( DefaultableBoolean.True == this.ReadOnly )
                    return true;

                if ( DefaultableBoolean.False == this.ReadOnly )
                    return false;

                if ( null == this.DataSource )
                    return false;

                return this.DataSource.ReadOnly;
            }
        }

        internal UltraDataBandPropertyDescriptor PropertyDescriptor
        {
            get
            {
                // Created on first access. The Key setter uses HasPropertyDescriptorBeenAllocated
                // to skip notices when the descriptor has never been handed out.
                if ( null == this.propertyDescriptor )
                    this.propertyDescriptor = new UltraDataBandPropertyDescriptor( this );
            
                return this.propertyDescriptor;
            }
        }

        internal bool HasPropertyDescriptorBeenAllocated
        {
            get { return null != this.propertyDescriptor; }
        }

        internal bool HasChildBands
        {
            get{ return null != this.childBands && this.childBands.Count > 0 ; }
        }

        internal bool HasColumns
        {
            get{ return null != this.columns && this.columns.Count > 0 ; }
        }

        internal int BandLevel
        {
            get
            {
                // The level counts parent bands upward. The root is 0 and its children are 1, so a
                // grandchild band gets 2.
                if ( null != this.ParentBand )
                    return 1 + this.ParentBand.BandLevel;

                return 0;
            }
        }

        internal bool IsTopMostBand
        {
            // HasBandBeenAllocated is checked first, so the root band is not created just to
            // compare against it.
            get { return null != this.DataSource && this.DataSource.HasBandBeenAllocated && this == this.DataSource.Band; }
        }

        internal bool IsStillValid
        {
            get
            {
                // A band with no parent collection is valid only while it is still the data
                // source's root band.
                if ( null == this.parentCollection )
                    return null != this.DataSource && this == this.DataSource.Band;

                return this.Index >= 0;
            }
        }

        /// <summary>
        /// Initializes the instance.
        /// </summary>
        /// <param name="parentCollection"></param>
        /// <param name="ultraDataSource"></param>
        internal void Initialize( UltraDataBandsCollection parentCollection, UltraDataSource ultraDataSource )
        {	
            this.parentCollection = parentCollection;

            this.ultraDataSource = ultraDataSource;
        }

        internal void InternalSetPropertyDescriptor( UltraDataBandPropertyDescriptor propertyDescriptor )
        {
            this.propertyDescriptor = propertyDescriptor;

            // Initialize binds the supplied descriptor to this band. Passing null only clears the
            // field.
            if ( null != this.propertyDescriptor )
                this.propertyDescriptor.Initialize( this );
        }

        internal string GetBindingContextDataMember()
        {
            string key = this.Key;

            if ( null != this.ParentBand )
            {
                // The data member joins the keys of all ancestor bands with dots, root first. For
                // example, keys "Band 0", "A" and "B" give "Band 0.A.B". An empty parent path
                // leaves only the key.
                string parentKey = this.ParentBand.GetBindingContextDataMember();

                if (parentKey != null && parentKey.Length > 0)
                    return parentKey + "." + key;

                return key;
            }

            return key;
        }

        internal void ValidateColumn(UltraDataColumn column)
        {
            this.ValidateColumn( column, true );
        }

        internal bool ValidateColumn(UltraDataColumn column, bool throwException)
        {
            // A column is valid only if it is still in this band's own columns collection. A
            // column removed from the band, with an index of -1, fails even if it belonged here
            // once.
            if ( null == column || column.Index < 0 || column.ParentCollection != this.columns )
            {
                if ( throwException )
                    throw new ArgumentException( "Column is not in the row's band's columns collection.", "column" );

                return false;
            }

            return true;
        }

        internal void ValidateChildBand(UltraDataBand childBand)
        {
            this.ValidateChildBand( childBand, true );
        }

        internal bool ValidateChildBand( UltraDataBand childBand, bool throwException )
        {
            // Same rule for child bands: the band must still be in this band's own ChildBands
            // collection.
            if ( null == childBand || childBand.Index < 0 || childBand.ParentCollection != this.childBands )
            {
                if ( throwException )
                    throw new ArgumentException( "ChildBand must be a valid child band of the row's band.", "childBand" );

                return false;
            }

            return true;
        }

        /// <summary>
        /// Indicates if the sepecified band is an ancestor of this band.
        /// </summary>
        /// <param name="band"></param>
        /// <returns></returns>
        internal bool IsDescendantOf( UltraDataBand band )
        {
            UltraDataBand ancestor = this;
            // The walk goes up through parent bands until it meets the given band or passes the
            // root. A band counts as a descendant of itself, and a null argument gives true.
            while ( null != ancestor && ancestor != band )
                ancestor = ancestor.ParentBand;
    
            return ancestor == band;
        }

        internal void FireBindingList_DataStructureChanged( ListChangedType changeType,
            PropertyDescriptor propertyDescriptor )
        {
            // No notices go out while the data source is initializing or when the band has no data
            // source, because there are no bound lists to tell.
            if ( null == this.DataSource || this.DataSource.IsInitializing )
                return;

            DataStructureChanged_RowCallback callback = 
                new DataStructureChanged_RowCallback( this, changeType, propertyDescriptor );

            // The callback is applied to each rows collection in the tree, starting at this band.
            // It fires only on collections whose Band is this band and counts how many did.
            this.DataSource.Rows.TraverseRowsCollections( callback, this );

            // Zero means no rows collection of this band was bound anywhere in the tree, so
            // nothing listening saw the change. The notice then goes to a temporary rows
            // collection if one is still alive, or else up to the parent band.
            if ( callback.dataStructureFiredCount <= 0 )
            {
                // If we didn't fire the DataStructureChanged callback anywhere in the bind
                // data sructure tree that refers to this band then walk up the hierarchy but
                // this time instead of passing the propertyDescriptor we are passing in, we
                // should pass down the corresponding propertyDescriptor of the parent band
                // because conceptually the structure outside of the parent band hasn't changed
                // but the structure within the parent band has changed.
                // 

                UltraDataRowsCollection tempRows = null != this.tempNotificationRowsCollection && this.tempNotificationRowsCollection.IsAlive
                    ? this.tempNotificationRowsCollection.Target as UltraDataRowsCollection
                    : null;
                // tempNotificationRowsCollection is a weak reference, so a collection that is no
                // longer used elsewhere can be collected and the notice then falls back to the
                // parent band.
                if ( null != tempRows )
                {
                    tempRows.FireBindingList_DataStructureChanged( changeType, propertyDescriptor );
                }
                else if ( null != this.ParentBand )
                {
                    // Outside the parent band only the column that stands for this band has
                    // changed, so the parent is told about a PropertyDescriptorChanged on this
                    // band's own descriptor, not about the original change type. This repeats
                    // level by level up to the root until some bound rows collection fires.
                    this.ParentBand.FireBindingList_DataStructureChanged( ListChangedType.PropertyDescriptorChanged, this.PropertyDescriptor );
                }
            }
        }

        #region DataStructureChanged_RowCallback Class

        private class DataStructureChanged_RowCallback : IRowsCollectionCallback
        {
            #region Private Members

            private ListChangedType changeType;
            private UltraDataBand band = null;
            private PropertyDescriptor propertyDescriptor = null;
            
            private UltraDataColumn deletedColumn = null;
            private UltraDataBand deletedChildBand = null;

            internal int dataStructureFiredCount = 0;

            #endregion // Private Members

            internal DataStructureChanged_RowCallback( UltraDataBand band, ListChangedType changeType, PropertyDescriptor propertyDescriptor )
            {
                this.band = band;
                this.propertyDescriptor = propertyDescriptor;
                this.changeType = changeType;

                // Only a deletion carries a removed column or child band. Either field stays null
                // for other change types or descriptor types, so the cleanup in
                // ProcessRowsCollection is skipped.
                if ( ListChangedType.PropertyDescriptorDeleted == changeType )
                {
                    this.deletedColumn = this.propertyDescriptor is UltraDataColumnPropertyDescriptor ? ((UltraDataColumnPropertyDescriptor)this.propertyDescriptor).Column : null;
                    this.deletedChildBand = this.propertyDescriptor is UltraDataBandPropertyDescriptor ? ((UltraDataBandPropertyDescriptor)this.propertyDescriptor).Band : null;
                }
            }

            bool IRowsCollectionCallback.ProcessRowsCollection( UltraDataRowsCollection rows )
            {
                if ( null != rows && rows.Band == this.band )
                {
                    // A failing listener must not stop the walk. The counter goes up only when the
                    // event was raised without an exception, so a band whose listeners all throw
                    // still falls back to its parent.
                    try
                    {
                        rows.FireBindingList_DataStructureChanged( this.changeType, this.propertyDescriptor );
                        this.dataStructureFiredCount++;
                    }
                    catch ( Exception )
                    {
                        // Ignore any exceptions that might be thrown when firing the event.
                    }

                    // Rows are told about a removed child band or column even when raising the
                    // event threw, so their cached state stays in step with the structure.
                    if ( null != this.deletedChildBand )
                        rows.OnBandRemoved( this.deletedChildBand );

                    if ( null != this.deletedColumn )
                        rows.OnColumnRemoved( this.deletedColumn );
                }

                // Always true, so the walk visits every rows collection and does not stop after
                // the first match.
                return true;
            }
        }

        #endregion // DataStructureChanged_RowCallback Class

        #endregion //Internal

        #endregion

        #region ISerializable Members

		internal void OnDeserializationComplete( UltraDataBandsCollection parentCollection, UltraDataSource dataSource )
		{
			// Deserialization leaves the data source and parent links unset. This method restores
			// them and then passes this band down so columns and child bands can link back to it.
			this.ultraDataSource = dataSource;
			this.parentCollection = parentCollection;

			// Collections that are absent or empty were never written, so there is nothing to
			// restore for them.
			if ( this.HasChildBands )
				this.childBands.OnDeserializationComplete( this );

			if ( this.HasColumns )
				this.columns.OnDeserializationComplete( this );
		}

		/// <summary>
		/// Lets derived classes serialize their own properties.
		/// </summary>
        protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }

        void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Serialize the "AllowAdd" value
            if ( this.ShouldSerializeAllowAdd() )
            {
				Utils.SerializeProperty(info, "AllowAdd", this.AllowAdd);
            }
            // Serialize the "AllowDelete" value
            if ( this.ShouldSerializeAllowDelete() )
            {
				Utils.SerializeProperty(info, "AllowDelete", this.AllowDelete);
            }
            // Serialize the 'ChildBands' collection
            if ( this.ShouldSerializeChildBands() )
            {
				Utils.SerializeProperty(info, "ChildBands", this.ChildBands);
            }
            // Serialize the 'Columns' collection
            if ( this.ShouldSerializeColumns() )
            {
				Utils.SerializeProperty(info, "Columns", this.Columns);
            }
            // Serialize the "Key" value
            {
				// The key is always written, unlike the other properties, because the constructor
				// needs it to rebuild the band.
				Utils.SerializeProperty(info, "Key", this.Key);
            }
            // Serialize the "ReadOnly" value
            if ( this.ShouldSerializeReadOnly() )
            {
				Utils.SerializeProperty(info, "ReadOnly", this.ReadOnly);
            }
            // Serialize the "Tag" value
            this.SerializeTag(info);

            // Call GetObjectData so that derived classes can deal with their custom properties.
            this.GetObjectData( info, context );
        }

        /// <summary>
        /// Protected constructor for use when an object is de-serialized.
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Information about the serialization stream.</param>
        protected UltraDataBand( SerializationInfo info, StreamingContext context )
        {
            // Reset the property values to their defaults (this will enure that
            // ShouldSerializeXXX() returns the correct value)
            this.Reset();

            foreach(SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "AllowAdd":
                        // Fields are set directly here instead of through the setters, so no
                        // change notices fire during loading.
                        this.allowAdd = (Infragistics.Win.DefaultableBoolean) Utils.DeserializeProperty(entry, typeof(Infragistics.Win.DefaultableBoolean), this.AllowAdd);
                        break;
                    case "AllowDelete":
                        this.allowDelete = (Infragistics.Win.DefaultableBoolean) Utils.DeserializeProperty(entry, typeof(Infragistics.Win.DefaultableBoolean), this.AllowDelete);
                        break;
                    case "ChildBands":
                        // The child collections come back without their owner. They are linked to
                        // this band later, in OnDeserializationComplete.
                        this.childBands = (UltraDataBandsCollection) Utils.DeserializeProperty(entry, typeof(UltraDataBandsCollection), null);
                        break;
                    case "Columns":
                        this.columns = (UltraDataColumnsCollection) Utils.DeserializeProperty(entry, typeof(UltraDataColumnsCollection), null);
                        break;
                    case "Key":
                        // Goes through the Key setter. The data source is not set yet during
                        // loading, so the uniqueness check finds nothing to compare against.
                        this.Key = (string) Utils.DeserializeProperty(entry, typeof(string), this.Key);
                        break;
                    case "ReadOnly":
                        this.readOnly = (Infragistics.Win.DefaultableBoolean) Utils.DeserializeProperty(entry, typeof(Infragistics.Win.DefaultableBoolean), this.ReadOnly);
                        break;
					// Deserialize the "Tag" value
					case "Tag":
						this.DeserializeTag( entry );
						break;
                }
            }
        }

        #endregion //ISerializable Members

        /// <summary>
        /// Notifies the control that the value of a object has been changed.
        /// </summary>
        /// <param name="propChange">Passed in to indicate the ids of the objects and properties that have changed.</param>
        protected override void OnObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
        {
            // A change inside any band goes up one level as a Band change at a time, until the
            // root band hands it to the data source.
            if ( this.IsTopMostBand )
            {
                if ( null != this.ultraDataSource )
                    this.ultraDataSource.InternalNotifyPropChange( PropertyIds.Band, propChange );
            }
            else if ( null != this.ParentBand )
            {
                this.ParentBand.NotifyPropChange( PropertyIds.Band, propChange );
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        public override string ToString()
        {
            return "";
        }
    }

    // UltraDataRootBand is an internal class used by the UltraDataSource to represent the top-most band in the heirarchy.  
    // This is needed to correctly handle the serialization of UltraDataBands. It inherits everything else from UltraDataBand.
    [Serializable()]
    [TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    internal class UltraDataRootBand : UltraDataBand
    {
        #region Construction/Initialization
        /// <summary>
        /// The root band has no parent collection. That makes IsTopMostBand and IsStillValid
        /// compare it with the data source's Band.
        /// </summary>
        internal UltraDataRootBand( UltraDataSource ultraDataSource, string key ) : base( null, ultraDataSource, key )
        {
        
        }
        #endregion // Construction/Initialization

        /// <summary>
        /// Indicate whether the designer code serializer should serialize the code, used by designer class only
        /// </summary>
        /// <returns></returns>
        public override bool ShouldSerializeKey()
        {
            // The root band's key is persisted only when it differs from "Band 0".
            return !"Band 0".Equals( Key );
        }

        #region ISerializeable Members
		/// <summary>
		/// Protected constructor for use when an object is de-serialized.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
        protected UltraDataRootBand( SerializationInfo info, StreamingContext context ) : base( info, context )
        {
        
        }
        #endregion // ISerializeable Members
    }
}
