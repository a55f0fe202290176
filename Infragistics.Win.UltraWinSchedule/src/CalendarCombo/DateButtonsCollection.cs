namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
    using System;
    using System.Windows.Forms;
    using System.Collections;
    using System.Security;
    using System.Security.Permissions;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    using System.Reflection;

    using Infragistics.Shared;

    using Infragistics.Win.UltraWinSchedule.Serialization;
    using Infragistics.Shared.Serialization;

    /// <summary>
    /// A collection of DateButton instances.
    /// </summary>
    /// <remarks>
    /// <p class="body">This type is a collection of DateButton items. Members of the collection are date buttons that appear in the date button area of the owning UltraCalendarCombo. The collection also provides members to remove date buttons (Remove, RemoveAt, Clear) and to reset the collection (via Reset).</p>
    /// </remarks>
    /// <seealso cref="UltraMonthViewMultiBase.DateButtons"/>
    /// <seealso cref="DateButton"/>
    [ Serializable(), ListBindable( false ) ]
    public class DateButtonsCollection : KeyedSubObjectsCollectionBase, ISerializable, IList
    {
        #region Private Members

        /// <summary>
        /// The collection starts small, on the basis that it usually holds only a few buttons.
        /// </summary>
        private const int initialCapacity = 2;

        // the owning monthview object
        private UltraMonthViewMultiBase monthViewControl = null;


        #endregion Private Members

        #region Constructors

        internal DateButtonsCollection(UltraMonthViewMultiBase owningControl)
        {
            if (owningControl == null)
                throw new ArgumentNullException();

            this.monthViewControl = owningControl;
        }

        #endregion Constructors
        #region Serialization

        /// <summary>
        /// For internal supportability. Initializes a new <see cref="DateButtonsCollection"/> instance during serialization.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/> from which to get the deserialized values.</param>
        /// <param name="context">Context of the serialization.</param>
        /// <exclude/>
        protected DateButtonsCollection( SerializationInfo info, StreamingContext context )
        {
            SerializationEntry se;
            DateButton dbItem;

            SerializationInfoEnumerator siEnum = info.GetEnumerator( );
            while ( siEnum.MoveNext( ) )
            {
                se = siEnum.Current;
				// Buttons are read in stream order until the first entry that is not a button. A
				// Tag entry is read and ends the loop, and any other entry stops reading.
				if ( se.Value is DateButton )
				{
					dbItem = (DateButton) Utils.DeserializeProperty( se, typeof( DateButton ), null );
					// The deserialized buttons have no owner here; InitOwningControl must be
					// called later to attach them.
					InternalAddHelper( dbItem );
                }
                else if ( se.Name == "Tag" )
                {
                    DeserializeTag( se );
                    return;
                }
                else
                    break;
            }
		}

        /// <summary>
        /// Serializes the DateButtonsCollection object.
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Items are written under their index as the name, so the reading constructor depends
            // on stream order and on each value's type, not on the names. The Tag is written last
            // so it comes after all the buttons.
            for (int i = 0; i < this.Count; i++)
                Utils.SerializeProperty(info, i.ToString(), this[i]);

            this.SerializeTag(info);
        }

		#endregion Serialization

		#region Properties

		/// <summary>
		/// Read-only. Returns false indicating the collection is not read-only.
		/// </summary>
		public override bool IsReadOnly { get { return false; } }

		/// <summary>
		/// Gets the initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
            get 
			{ 
				return initialCapacity;
			}
		}
	
		#endregion Properties
		
		#region Overrides

		/// <summary>
		/// Gets a list of DateButton objects.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public override object[] All
		{
			get 
			{
				return base.All;
			}
			set
			{
				throw new NotSupportedException();
			}
		}
		#endregion Overrides

		#region Methods
		#region Internal
		/// <summary>
		/// Initializes the OwningControl reference.
		/// </summary>
		/// <param name="owningControl"></param>
		internal void InitOwningControl(UltraMonthViewMultiBase owningControl)
		{
			// Every button is re-pointed at the new owner as well, including buttons that were
			// read with no owner.
			this.monthViewControl = owningControl;
			
			// initialize date button's OwningControl reference as well
			foreach( DateButton db in this )
			{ 
				db.InitOwningControl(owningControl);
			}
		}
		#endregion Internal

		#region Public

		#region Indexers

		/// <summary>
		/// Retrieves the DateButton at a specified zero-based index.
		/// </summary>
		public DateButton this[int index]
		{
			get
			{
				return this.GetItem( index ) as DateButton;
			}
		}
		/// <summary>
		/// Returns the DateButton instance with the specified key. If not found, null is returned.
		/// </summary>
		/// <param name="key">The key used to locate the DateButton.</param>
		/// <returns>The DateButton with the specified key; otherwise null.</returns>
		public DateButton this[ string key ]
		{
			get 
			{ 
				return (DateButton)GetItem( key ); 
			}
		} 

		#endregion Indexers

		/// <summary>
		/// Creates a new DateButton instance of the type specified and adds it to the end of the collection.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="caption"></param>
		/// <returns>The newly created instance.</returns>
		/// <seealso cref="Reset"/>
        public DateButton Add(string key, DateButtonType type, string caption)
        {
            // validate that the key doesn't already exist
            base.ValidateKeyDoesNotExist( key );

            // ValidateKeyDoesNotExist rejects duplicate keys only on this keyed overload; the
            // unkeyed overloads add buttons without any key check.
            DateButton addedItem = new DateButton(key, this.monthViewControl, type, caption);
            this.InternalAddHelper(addedItem);

            return addedItem;
        }

		/// <summary>
		/// Creates a new DateButton instance of the type specified and adds it to the end of the collection.
		/// </summary>
		/// <param name="type"></param>
		/// <returns>The newly created instance.</returns>
		/// <seealso cref="Reset"/>
		public DateButton Add( DateButtonType type, string caption )
		{
			DateButton addedItem = new DateButton( this.monthViewControl, type, caption );
			this.InternalAddHelper( addedItem );

			return addedItem;
		}

		/// <summary>
		/// Creates a new DateButton instance of the type specified and adds it to the end of the collection.
		/// </summary>
		/// <param name="type"></param>
		/// <returns>The newly created instance.</returns>
		/// <seealso cref="Reset"/>
		public DateButton Add(DateButtonType type)
		{
			DateButton addedItem = new DateButton(this.monthViewControl, type);
            this.InternalAddHelper(addedItem);

			return addedItem;
		}
		
		/// <summary>
		/// Adds an existing DateButton instance to the collection.
		/// </summary>
		/// <param name="dateButton"></param>
		/// <remarks>
		/// <p class="body">If the DateButton instance specified is associated with a different UltraCalendarCombo than the one that owns this collection, a copy of the DateButton instance is made and added.</p>
		/// </remarks>
		/// <seealso cref="DateButton"/>
		/// <seealso cref="Reset"/>
		public void Add( DateButton dateButton )
		{
			if ( dateButton == null )
				throw new ArgumentNullException( Shared.SR.GetString( "LE_ArgumentNullException_36" ) );

			// clone the DateButton without the OwningControl reference intact so we'll
			// be allowing a DateButton instance to only be associated with the owning
			// object of this DateButtonsCollection instance  
			// (or if the datebutton already belongs to us, can re-add it)
			//
			if ( dateButton.OwningControl != null && dateButton.OwningControl != this.monthViewControl )
				dateButton = dateButton.Clone();

			dateButton.InitOwningControl( this.monthViewControl );

            // If the button is already in the collection, InternalAddHelper returns early and the
            // button is not added a second time.
            this.InternalAddHelper(dateButton);
		}

		/// <summary>
		/// Adds an existing DateButton instance at a specified index location in the collection.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="dateButton"></param>
		/// <remarks>
		/// <p class="body">If the DateButton instance specified is associated with a different UltraCalendarCombo than the one that owns this collection, a copy of the DateButton instance is made and added.</p>
		/// </remarks>
		/// <seealso cref="DateButton"/>
		/// <seealso cref="Reset"/>
		public void Insert( int index, DateButton dateButton )
		{
			if ( dateButton == null )
				throw new ArgumentNullException( Shared.SR.GetString( "LE_ArgumentNullException_36" ) );

			// An item already in the list is removed before it is inserted again, so it is moved
			// rather than duplicated. Because the index is used after the removal, moving an item
			// toward the end lands it one place earlier than its old position would suggest.
			if ( Contains(dateButton) )
			{
				if ( IndexOf(dateButton) == index )
					return;
				
				Remove(dateButton);

				if ( index > this.Count )
					index = this.Count;
			}

			// clone the DateButton without the OwningControl reference intact so we'll
			// be allowing a DateButton instance to only be associated with the owning
			// object of this DateButtonsCollection instance
			// (or if the datebutton already belongs to us, can re-add it)
			//
			if ( dateButton.OwningControl != null && dateButton.OwningControl != monthViewControl )
				dateButton = dateButton.Clone();

			dateButton.InitOwningControl( this.monthViewControl );

            this.InternalInsertHelper(index, dateButton);
		}

		/// <summary>
		/// Removes a particular DateButton from the collection.
		/// </summary>
		/// <param name="dateButton"></param>
		/// <remarks>
		/// <p class="body">Use the Remove method to remove any DateButton within the collection.</p>
		/// </remarks>
		/// <seealso cref="Reset"/>
		public void Remove( DateButton dateButton )
		{
			if ( !this.Contains(dateButton) )
				return;

			// The handler is detached before removal so a removed button no longer raises change
			// notifications through this collection.
			dateButton.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			base.InternalRemove( dateButton );
			this.NotifyPropChange( PropertyIds.DateButton );
		}
		
		/// <summary>
		/// Removes the DateButton instance with the specified key from the collection.
		/// </summary>
		/// <param name="key">The key used to locate the DateButton instance to be removed.</param>
		public void Remove( string key )
		{
			Remove( this[key] );
		}

		/// <summary>
		/// Removes the DateButton instance at the specified index in the collection.
		/// </summary>
		/// <param name="index">The 0-based position of the DateButton to be removed from the collection.</param>
		public void RemoveAt( int index )
		{
			Remove( this[index] );
		}
		 
		/// <summary>
		/// Removes all DateButton objects in the collection.
		/// </summary>
		/// <seealso cref="UltraCalendarCombo.ButtonDisplayStyle"/>
		public void Clear()
		{
			// Handlers are detached from every button before the clear, for the same reason as in
			// Remove.
			foreach (DateButton dateButton in this)
				dateButton.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			base.InternalClear();

			this.NotifyPropChange(PropertyIds.DateButton);
		}
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // A change in a child button is passed up as a DateButton change, with the child's
            // change details attached.
            this.NotifyPropChange(PropertyIds.DateButton, propChange);
        }

		#endregion Public

		#region ShouldSerialize/Reset

		/// <summary>
		/// This API supports the .NET framework infrastructure and is not intended to be used directly from your code. Determines whether the DateButtons instance should be serialized. 
		/// </summary>
		/// <returns>Boolean</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// An empty collection writes nothing, so a form that only clears the buttons stores no
			// entry for them.
			return this.Count > 0;
		}

		/// <summary>
		/// Resets the instance to its default settings.
		/// </summary>
		public void Reset()
		{
			this.Clear();
		}

		#endregion ShouldSerialize/Reset

		#region Private Methods

        /// <summary>
        /// Adding a button that is already present returns its current index and does not subscribe
        /// the handler twice.
        /// </summary>
        private int InternalAddHelper(DateButton db)
        {
            if (this.Contains(db))
                return this.IndexOf(db);

            db.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            int retValue = base.InternalAdd(db);
            this.NotifyPropChange(PropertyIds.DateButton);

            return retValue;
        }
        /// <summary>
        /// Unlike InternalAddHelper this does not check for an existing entry; callers must remove
        /// or reject duplicates first.
        /// </summary>
        private void InternalInsertHelper(int index, DateButton db)
        {
            db.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            base.InternalInsert(index, db);
            this.NotifyPropChange(PropertyIds.DateButton);
        }

		#endregion Private Methods

        #region GetEnumerator
		/// <summary>
		/// Returns an enumerator that can iterate through the collection.
		/// </summary>
        new public DateButtonEnumerator GetEnumerator() 
        {
            return new DateButtonEnumerator(this);
        }
        #endregion GetEnumerator
		#endregion Methods
		#region IList Members

        int IList.Add(object value)
        {
			if ( value == null )
				throw new ArgumentNullException();

			DateButton dateButton = value as DateButton;

			if ( dateButton == null )
				throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_36" ) );

            if (this.Contains(dateButton))
                return this.IndexOf(dateButton);
            
			// Any button that already has an owner is copied, even one owned by this control,
			// unlike Add(DateButton). The copy is made by a serialization round trip rather than
			// by Clone.
			if ( dateButton.OwningControl != null )
				dateButton = DisposableObject.CloneSerializableObject( dateButton, new Infragistics.Win.UltraWinSchedule.Serialization.Binder() ) as DateButton;
			
            dateButton.InitOwningControl(this.monthViewControl);

			return this.InternalAddHelper(dateButton);
		}

        void IList.Insert(int index, object value)
        {
			if ( value == null )
				throw new ArgumentNullException();

			DateButton dateButton = value as DateButton;

			if ( dateButton == null )
				throw new ArgumentException( Shared.SR.GetString( "LE_ArgumentException_36" ) );

			// Inserting a button that is already present is ignored and does not move it, unlike
			// Insert(int, DateButton).
			if ( this.Contains(dateButton) )
                return;

			if ( dateButton.OwningControl != null )
				dateButton = DisposableObject.CloneSerializableObject( dateButton, new Infragistics.Win.UltraWinSchedule.Serialization.Binder() ) as DateButton;

            dateButton.InitOwningControl(this.monthViewControl);

			this.InternalInsertHelper(index, dateButton);
        }

        bool IList.IsFixedSize
        {
            get { return false; }
        }

        object IList.this[int index]
        {
            get
            {
                return this.GetItem(index);
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        void IList.Remove(object value)
        {
            // A value that is not a DateButton becomes null here.
            DateButton item = value as DateButton;
            if ( item == null || !this.Contains(item) )
                return;
            this.Remove(item);
            // The button's owner is cleared only on this IList path; the typed Remove keeps it.
            item.InitOwningControl(null);
        }

        bool IList.Contains(object value)
        {
            return this.Contains(value);
        }

        #endregion

	}
}
