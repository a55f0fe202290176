namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Collections;
	using System.Data;
	using System.ComponentModel;
	using System.Runtime.Serialization;


	#region OwnersCollection Class

	/// <summary>
	/// An collection of Owner objects.
	/// </summary>
	[Serializable()]
	public class OwnersCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{
		#region Private Vars

		[NonSerialized()]
		private UltraCalendarInfo calendarInfo = null;
		// Maintain an unassigned owner so we can return it for the property on the ultracalendarinfo
		// If we don't, then each time it is called, a new unassigned owner object is added to the collection
		private Owner unassignedOwner = null;
		private int versionKeys = 0;
		private int versionOwnerPositions = 0;
		private int versionOwnerVisibility = 0;
		// The initial capacity; during deserialization it is raised to the serialized count.
		private int initialCapacity = 30;
		private int unassignedOwnerIndex = 0;

		// These temporary variables is to support Serialization/Deserialization.
		// They are used to temporarily store owner objects read from the serialized 
		// info until the collection is completely deserialized.
		private Owner deserializedUnassignedOwner			= null; 
		private ArrayList deserializedItems				= null;

		#endregion Private Vars

		#region Constructor

		internal OwnersCollection( UltraCalendarInfo calendarInfo )
		{
			this.calendarInfo = calendarInfo;

			// Always have an unassigned owner object.
			base.InternalAdd( this.UnassignedOwner );

			// The versions are bumped directly so that no property change notification
			// is sent to a calendar info that may not be initialized yet.
			versionKeys++;
			versionOwnerPositions++;
			versionOwnerVisibility++;
		}

		#endregion // Constructor


		#region Serialization/Deserialization

		/// <summary>
		/// The ISerializable constructor.
		/// </summary>
		/// <param name="info">The SerializationInfo object</param>
		/// <param name="context">The StreamingContext object</param>
		protected OwnersCollection( SerializationInfo info, StreamingContext context ) : base( )
		{
			for ( SerializationInfoEnumerator e = info.GetEnumerator();
				e.MoveNext(); )
			{
				SerializationEntry entry = e.Current;
			

				// Owner entries go by type; the entry named UnassignedOwner is held apart, all
				// others are kept in read order.
				if ( entry.ObjectType==typeof(Owner) || entry.ObjectType.IsSubclassOf(typeof(Owner))  )
				{
					Owner newOwner = (Owner)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( Owner ), null );
					if ( newOwner != null ) 
					{
						if ( entry.Name == "UnassignedOwner" )
						{
							// We cannot call the Add(Owner) method just yet. The OwnersCollection object
							// has not yet been deserialized, so we store temporarily the owners we
							// read, then add them in OnDeserialization.
							deserializedUnassignedOwner = newOwner;
						}
						else 
						{
							if ( null == deserializedItems )
								deserializedItems = new ArrayList( this.initialCapacity );  	
							deserializedItems.Add( newOwner );
						}
					}
				}
				else
				{
					switch ( entry.Name )
					{
						case "Count":
							// Capacity never drops below the default 30.
							this.initialCapacity = Math.Max( this.initialCapacity, (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(int), this.initialCapacity ) );
							break;
						case "Tag":
							this.DeserializeTag( entry );
							break;
						case "UnassignedOwnerIndex":
							this.unassignedOwnerIndex = (int)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof(int),this.unassignedOwnerIndex);
							break;
					}
				}
			}
		}

		void System.Runtime.Serialization.ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Count", this.Count );
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "UnassignedOwnerIndex", this.UnassignedOwner.Index );

			// The unassigned owner is written apart from the list, and only when it has something
			// to save; its index is always written so its position can be restored.
			if ( this.UnassignedOwner.ShouldSerialize() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "UnassignedOwner", this.UnassignedOwner );

			for ( int i = 0; i < this.Count; i++ )
			{
				// Don't serialize the unassigned owner in the collection since we
				// do so separately.
				//
				if (!this[i].IsUnassigned)
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, i.ToString(), this[i] );
			}

			base.SerializeTag( info );
		}

		void System.Runtime.Serialization.IDeserializationCallback.OnDeserialization( object sender )
		{
			// The unassigned owner is special.
			if ( null != deserializedUnassignedOwner )
			{
				// The existing unassigned owner is kept and only initialized from the saved copy,
				// so every reference handed out through UnassignedOwner stays valid.
				this.UnassignedOwner.InitializeUnassignedOwnerFrom( deserializedUnassignedOwner ); 
				deserializedUnassignedOwner = null;
			}

			if ( null == deserializedItems )
				deserializedItems = new ArrayList( 1 );

			if ( null != deserializedItems )
			{
				// Now add the owner items
				deserializedItems.Insert( this.unassignedOwnerIndex, this.UnassignedOwner );

				foreach ( object owner in deserializedItems )
				{
					this.AddOwnerHelper( owner as Owner );
				}
				deserializedItems = null;
			}
		}

		#endregion // Serialization/Deserialization


		#region Base Class Overrides

		/// <summary>
		/// Set this property to true if you want to allow two items in this collection to have an empty key. The default value is false because you generally want empty keys to be unique. Notes: If the value of this property is set to true then setting key to an empty string for more than one object in the collection will no longer throw an exception. If the value of this property is set from true to false, then the collection raises InvalidOperationException if there are more than one objects in the collection with empty keys. You must modify the keys of such objects in order to be able to set this property from true to false.
		/// </summary>
		public override bool AllowEmptyKeys
		{
			get
			{
				// Keys must be distinct, including empty ones.
				return false;
			}
		}

		/// <summary>
		/// Creates an array of the appropriate objects.
		/// </summary>
		/// <returns>An array of the Owner objects.</returns>
		protected override object[] CreateArray()
		{
			return new Owner[this.Count];
		}

		/// <summary>
		/// The initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}


		/// <summary>
		/// Specifies whether objects can be added or removed from the collection. (read-only)
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Called when the object belonging to the collection is modified.
		/// </summary>
		/// <param name="propChange">The PropChangeInfo object containing the propagation path and the PropChangeInfo object.</param>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			// Visible changes bump only the visibility version and key changes only the key
			// version; the change is passed on either way.
			if ( propChange.PropId is PropertyIds && (PropertyIds)propChange.PropId == PropertyIds.Visible )
				versionOwnerVisibility++;
			// We should bumpversion when the key changes.
			//
			else if ( propChange.PropId is Infragistics.Shared.SubObjectBase.NotifyId && 
				(Infragistics.Shared.SubObjectBase.NotifyId)propChange.PropId == Infragistics.Shared.SubObjectBase.NotifyId.Key )
				this.versionKeys++;

			this.NotifyPropChange( PropertyIds.Owner, propChange);
		}

		#endregion // Base Class Overrides


		#region Indexer(s)

		/// <summary>
		/// The indexer used to retrieve an item by its numeric index.
		/// </summary>
		/// <param name="index">The index of an item in the collection.</param>
		public Owner this[ int index ]
		{
			get 
			{
				return this.GetItem( index ) as Owner; 
			}
		}

		/// <summary>
		/// The indexer used to retrieve an item by its key.
		/// </summary>
		/// <param name="key">The key of an item in the collection.</param>
		public Owner this[ string key ]
		{
			get
			{
				// Need to cast the return type into an object 
				// so that we can properly compare it against
				// null. 
				return (object)this.GetItem( key ) as Owner;
			}
		}

		#endregion // Indexer(s)


		#region Owner

		/// <summary>
		/// Special Owner with the Key {unassigned_owner} and
		/// a Name suitable for display.
		/// </summary>
		public Owner UnassignedOwner
		{
			get
			{
				// Created once and cached so each read returns the same object and does not add a
				// new one.
				if ( null == this.unassignedOwner )				
				{
					this.unassignedOwner = new Owner( "{unassigned_owner}" );
					
					this.unassignedOwner.Name = Infragistics.Shared.SR.GetString( "UnassignedOwner_DefaultName" );
					this.unassignedOwner.InitCalendarInfo( this.calendarInfo );
					this.unassignedOwner.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.unassignedOwner;
			}
		}

		#endregion Owner


		#region Versions

		internal int VersionOwnerKeys
		{
			get
			{
				return this.versionKeys;
			}
		}

		internal int VersionOwnerPositions
		{
			get
			{
				return this.versionOwnerPositions;
			}
		}

		internal int VersionOwnerVisibility
		{
			get
			{
				return this.versionOwnerVisibility;
			}
		}

		#endregion Versions


		#region Internal Methods

		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			this.calendarInfo = calendarInfo;

			foreach ( Owner owner in this )
			{
				owner.InitCalendarInfo( calendarInfo );
			}
		}

		internal void SetOwnerIndex( Owner owner, int newIndex )
		{
			if ( null == owner )
				throw new ArgumentNullException();

			// newIndex must lie in 0 to Count - 1.
			if ( newIndex < 0 || newIndex >= this.Count )
				throw new IndexOutOfRangeException();

			// Remove then insert moves the owner; newIndex counts positions before removal, so
			// moving to the last index places it at the end.
			base.InternalRemove( owner );
			base.InternalInsert( newIndex, owner );

			this.versionOwnerPositions++;
			this.NotifyPropChange( PropertyIds.Index );
		}

		internal bool ShouldSerialize()
		{
			// Always at least one owner exists, so a count above one means real owners were added.
			return this.Count > 1 || this.UnassignedOwner.ShouldSerialize();
		}

		internal void InternalValidateKey( string key, Infragistics.Shared.IKeyedSubObject ignoreObject )
		{
			base.ValidateKey( key, ignoreObject );
		}

		#endregion Internal Methods


		#region Adding and Removing Owners (Methods)

		/// <summary>
		/// Create a new Owner and add it to this collection.
		/// </summary>
		/// <returns>Returns the newly created Owner object.</returns>
		public Owner Add(string key)
		{
			return this.Add( key, null );
		}
		/// <summary>
		/// Create a new Owner and add it to this collection.
		/// </summary>
		/// <returns>Returns the newly created Owner object.</returns>
		public Owner Add(string key, string name)
		{
			// Make sure the key we are assigning isn't reserved
			//
			base.ValidateKey(key);

			Owner newOwner = new Owner( key );

			// This should be done BEFORE you add the item to the collection so any 
			// issues related to a key error could be caught before it gets added and
			// then must be removed.
			//
			if ( null != name )
				newOwner.Name = name;

			newOwner.InitCalendarInfo( this.calendarInfo );

			int index = this.AddOwnerHelper( newOwner );

			// If the user adds an owner after bindings 
			// have been established, we need to add or update
			// the object in the datasource.
			//
			if ( null != this.calendarInfo && null != this.calendarInfo.DataBindingsForOwners.BindingList )
				this.AddOwnerToDataSource( newOwner );

			return newOwner;
		}

		/// <summary>
		/// Removes the owner from this collection.
		/// </summary>
		public void Clear()
		{
			if ( null != this.calendarInfo )
			{
				// Appointments and notes of other owners are removed before the owners, so no
				// activity is left pointing at a removed owner.
				calendarInfo.Appointments.RemoveAllAssignedAppointments();
				calendarInfo.Notes.RemoveAllAssignedNotes();
			}

			this.ClearHelper( true );
		}

		internal void ClearHelper( bool removeFromDataSource )
		{
			// Removing an item shifts the rest down, so the index is stepped back after each
			// removal to avoid skipping the next entry; the unassigned owner is never removed.
			for ( int i = 0; i < this.List.Count; i++ )
			{
				Owner owner = this.List[i] as Owner;
				if (!owner.IsUnassigned)
				{
					this.InternalRemove( owner );
					owner.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

					if ( removeFromDataSource )
					{
						if ( this.calendarInfo != null && this.calendarInfo.DataBindingsForOwners.BindingList != null )
							this.RemoveOwnerFromDataSource( owner );
					}

					// Reset our position
					i--;
				}
			}
			
			this.BumpVersion();
		}

		/// <summary>
		/// Create an array of owners.
		/// </summary>
		/// <returns>Returns an Owner array with all of the Owners in the collection.</returns>
		public Owner[] CreateArray(bool includeVisibleOwners, bool includeNonVisibleOwners)
		{
			Owner[] ownerArray = null;

			if ( includeVisibleOwners )
			{
				if ( includeNonVisibleOwners )
				{
					ownerArray = new Owner[this.Count];
					this.List.CopyTo( ownerArray, 0 );
				}
				else
				{
					ownerArray = new Owner[this.calendarInfo.VisibleOwners.Count];
					this.calendarInfo.VisibleOwners.CopyTo( ownerArray, 0 );
				}
			}
			else
			{
				if ( includeNonVisibleOwners )
				{
					// Sized as all owners less the visible ones, so it counts on VisibleOwners
					// holding exactly the visible members of this collection.
					ownerArray = new Owner[this.Count - this.calendarInfo.VisibleOwners.Count];
					
					if ( ownerArray.Length > 0 )
					{
						int index = 0;
						foreach ( Owner owner in this )
						{
							if ( !owner.Visible )
							{
								ownerArray[index++] = owner;
							}
						}
					}
				}
				else
				{
					ownerArray = new Owner[0];
				}
			}

			return ownerArray;
		}

		/// <summary>
		/// Returns an enumerator to use to iterate through the collection.
		/// </summary>
		/// <returns>An OwnerEnumerator used to iterate through the collection.</returns>
		public OwnerEnumerator GetEnumerator()
		{
			return new OwnerEnumerator( this );
		}

		/// <summary>
		/// Returns the owner object which corresponds with an item in the
		/// calendar's associated bindinglist.
		/// </summary>
		/// <param name="bindingListIndex">Index of an item in the calendar's underlying bindinglist</param>
		/// <returns>The owner bound w/ the specified index of the calendar's underlying bindinglist</returns>
		public Owner GetOwnerFromBindingListIndex( int bindingListIndex )
		{
			// No need to iterate if we aren't in the bound mode.
			//
			if ( bindingListIndex >= 0 )
			{
				foreach ( Owner owner in this )
				{
					if ( owner.BindingListIndex == bindingListIndex )
						return owner;
				}
			}

			// Don't throw, return null if not found.
			//
			return null;
		}

		/// <summary>
		/// Returns the owner object which corresponds with an item in the
		/// calendar's associated bindinglist.
		/// </summary>
		/// <param name="bindingListObject">An object stored in the calendar's underlying bindinglist</param>
		/// <returns>The owner bound w/ the specified object of the calendar's underlying bindinglist</returns>
		public Owner GetOwnerFromBindingListObject( object bindingListObject )
		{
			foreach ( Owner owner in this )
			{
				if ( owner.BindingListObject == bindingListObject )
					return owner;
			}

			// Don't throw, return null if not found.
			//
			return null;
		}

		/// <summary>
		/// Removes the specified item from the collection.
		/// </summary>
		/// <param name="owner">An Owner object to remove from the collection.</param>
		public void Remove( Owner owner )
		{
			this.RemoveHelper( owner );

			// We have to remove the corresponding datasource object.
			// We also have to address the Binding index of all objects
			// that come after the deleted one because they won't be in
			// the list until after this method is called.
			//
			if ( this.calendarInfo != null && this.calendarInfo.DataBindingsForOwners.BindingList != null )
				this.RemoveOwnerFromDataSource( owner );
		}

		internal void RemoveHelper( Owner owner )
		{
			if (null == owner)
				throw new ArgumentNullException();
                
			// The unassigned owner cannot be removed.
			//
			if ( owner.IsUnassigned )
				throw new ArgumentException("Can't remove special 'UnAssigned' owner");

			if ( owner.CalendarInfo != null )
			{
				// Guards against removing an owner that belongs to a different calendar info.
				if ( owner.CalendarInfo != this.calendarInfo )
					throw new ArgumentException("Can't remove an owner from a different calendar info object");

				// Activity is deleted only when the owner is tied to this calendar info; an owner
				// from another one is refused.
				owner.DeleteAllActivity();
			}

			base.InternalRemove( owner );
			owner.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			this.BumpVersion();
		}

		/// <summary>
		/// Removes an item at the given index from the collection.
		/// </summary>
		/// <param name="index">Index of item to remove.</param>
		public void RemoveAt(int index) 
		{
			this.Remove(this[index]);
		}		

		/// <summary>
		/// Swaps the positions of two owners.
		/// </summary>
		/// <param name="owner1">An owner in this collection</param>
		/// <param name="owner2">The other owner in this collection.</param>
		public void SwapOwners(Owner owner1, Owner owner2) 
		{
			if ( null == owner1 || null == owner2 )
				throw new ArgumentNullException();

			// Check that both owners exist in the collection.
			//
			if ( !this.Contains( owner1 ) || !this.Contains( owner2 ) )
				throw new ArgumentException("Both owners are not in collection.");


			int owner1Index = owner1.Index;
			int owner2Index = owner2.Index;


			// Both positions are read before either write, so each owner lands in the other's old
			// slot.
			this.List[ owner1Index ] = owner2;
			this.List[ owner2Index ] = owner1;		

			this.versionOwnerPositions++;
			this.NotifyPropChange(PropertyIds.Index);
		}

		// Helper method used when adding owners and when deserializing.
		//
		internal int AddOwnerHelper(Owner owner)
		{
			// The unassigned owner should not be wired. Its just an artifical object that isn't
			// assigned to the collection.
			//
			if (owner != this.unassignedOwner)
				owner.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

			owner.InitCalendarInfo(this.calendarInfo);

			int newOwnerIindex = base.InternalAdd(owner);

			this.BumpVersion( );

			return newOwnerIindex;
		}

		/// <summary>
		/// Bumps all three versions together and raises a single Owner change.
		/// </summary>
		internal void BumpVersion()
		{
			this.versionKeys++;
			this.versionOwnerPositions++;
			this.versionOwnerVisibility++;

			this.NotifyPropChange(PropertyIds.Owner);
		}

		private void AddOwnerToDataSource( Owner owner )
		{
			DataBindingsBase bindings = this.calendarInfo.DataBindingsForOwners;
			IBindingList list = bindings.BindingList;

			// now add an object to the datasource.
			bindings.WireDataSource( false );

			object listObject = list.AddNew();

			// Use a begin edit to make the changes a little faster.
			//
			DataBindingsBase.BeginEdit( listObject );

			try
			{
				// key
				PropertyDescriptor property = bindings.PropertyDescriptors[ 0 ];

				if ( null != property )
					property.SetValue( listObject, owner.Key );

				// name
				property = bindings.PropertyDescriptors[ 1 ];

				if ( null != property )
					property.SetValue( listObject, owner.Name );

				// email address
				property = bindings.PropertyDescriptors[ 2 ];

				if ( null != property )
					property.SetValue( listObject, owner.EmailAddress );

				// visible
				property = bindings.PropertyDescriptors[ 3 ];

				if ( null != property )
					property.SetValue( listObject, owner.Visible );

				// save the value blob
				property = bindings.PropertyDescriptors[ 4 ];

				if ( null != property )
					property.SetValue( listObject, owner.Save() );

				// we've just added the item so make sure we timestamp it's 'undirtied' version with
				// the last saved date
				//
				owner.UndirtyBoundPropertyValue( OwnerBindablePropIds.All );

			}
			finally
			{
				DataBindingsBase.EndEdit( listObject );
			}

			// Only wire after we are done w/ it or each call to 
			// add new will cause it to add it to the list.
			//
			bindings.WireDataSource( true );

			// now set the bindinglistIndex of the owner
			for ( int i = 0; i < list.Count; i++ )
			{
				if ( DataBindingUtils.GetObjectForComparison( list[i] ) == 
				     DataBindingUtils.GetObjectForComparison( listObject ) )
				{
					((IDataBoundItem)owner).ListObject = listObject;
					((IDataBoundItem)owner).ListIndex = i;
					return;
				}
			}

			// Reached only when the just-added row cannot be found in the list.
			throw new Exception("Internal: Data binding error -- can't bind new owner.");
		}

		private void RemoveOwnerFromDataSource( Owner owner )
		{
			DataBindingsBase bindings = this.calendarInfo.DataBindingsForOwners;
			IBindingList list = bindings.BindingList;

			// Get the index before the detatch because it is reassigned when the
			// change to the list and is then reset when we detach from the datasource
			//
			int bindingListIndex = ((IDataBoundItem)owner).ListIndex;
			// The data source is unwired while removing so the list change is not echoed back into
			// this collection.
			bindings.WireDataSource( false );

			// next remove the member of the underlying bindinglist
			try
			{
				list.RemoveAt( bindingListIndex );
			}
			catch {}
			bindings.WireDataSource( true );

			// now loop through the rest of the owners and decrement the index
			// of any objects that follow the deleted item.
			for ( int i = 0; i < this.Count; i++ )
			{
				IDataBoundItem dbOwner = this.GetItem( i ) as IDataBoundItem;

				if ( dbOwner.ListIndex > bindingListIndex )
				{
					dbOwner.ListIndex--;
					dbOwner.ListObject = list[ dbOwner.ListIndex ];
				}
			}
		}

		internal void DirtyAllOwners()
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				IDataBoundItem dbOwner = this.GetItem( i ) as IDataBoundItem;

				dbOwner.DirtyItem( false );
			}
		}

		#endregion Adding and Removing Owners (Methods)


		#region Build-Time Methods (not for normal use)

		internal void InitializeDesignTimeSampleOwners()
		{
			// Sample owners are added only when the unassigned owner is the sole member.
			if(this.Count > 1) 
			{
				return;
			}

			for(int x = 1; x < 4; ++x) 
			{
				Owner owner = this.Add( "Owner #"+x );
			}
		}

		#endregion Build-Time Methods (not for normal use)


		#region Owner Enumerators

		/// <summary>
		/// An enumerator object used to iterate through an OwnersCollection.
		/// </summary>
		public class OwnerEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			#region Constructor

			internal OwnerEnumerator( OwnersCollection owners ) : base( owners ) { }
			internal OwnerEnumerator( VisibleOwnersCollection owners ) : base( owners ) { }

			#endregion Constructor

			#region Current

			/// <summary>
			/// The current item in the collection that the enumerator is visiting (read-only)
			/// </summary>
			public Owner Current
			{
				get
				{
					return (Owner)((IEnumerator)this).Current;
				}
			}

			#endregion Current
		}

		#endregion Owner Enumerators	
	}

	#endregion OwnersCollection Class
}
