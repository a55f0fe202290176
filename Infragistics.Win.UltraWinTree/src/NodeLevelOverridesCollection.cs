using System;
using System.Collections;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using PropChangeEventHandler = Infragistics.Shared.SubObjectPropChangeEventHandler;
namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A collection of <seealso cref="Override"/> objects.
	/// </summary> 
	[ ListBindable( false ) ]
	[Serializable]
	public class NodeLevelOverridesCollection : Infragistics.Shared.SubObjectsCollectionBase, ISerializable, IList, ICollection, IEnumerable, IDeserializationCallback
	{
		private Infragistics.Win.UltraWinTree.UltraTree treeControl;
		private int initialCapacity = 10;

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="treeControl">The owning control.</param>
		public NodeLevelOverridesCollection( UltraTree treeControl )
		{
			this.treeControl = treeControl;
		}
	
		/// <summary>
		/// Overrides the base OnDispose to dispose every item.
		/// </summary>
		protected override void OnDispose()
		{	
			foreach (Override item in this)
			{
				item.SubObjectPropChanged -=  new PropChangeEventHandler(this.SubObjectPropChangeHandler);
				item.Dispose();
			}

			this.InternalClear();	
		}

		/// <summary>
		/// Returns false. This collection is not read-only.
		/// </summary>		
		public override bool IsReadOnly
		{
			get { return false; }
		}
		
		/// <summary>
		/// Accesses the <b>Override</b> at the specified index.
		/// </summary>
		public Infragistics.Win.UltraWinTree.Override this[ int index ]
		{
			get 
			{                
				// Reading past the end creates and stores a new Override at that index, so the
				// getter never returns null. The setter pads any gap with null entries.
				if( index >= this.Count)
				{
						
					this[index] = new Override(treeControl);	
					return this[index];
				}
				
				
				Override item =  (Override) this.GetItem( index ); 
					
					
				// A null placeholder left by the padding is replaced on first read.
				if (item == null)
				{	
					this[index] = new Override(treeControl);					
					return this[index];					
				}
					

				return item;							
			}
			set 
			{
				// The list is padded with nulls up to index, so InternalInsert can place the value
				// exactly there.
				while ( this.Count < index  )
					this.List.Add( null );

				// it might already be a subobject created by the base class, 
				// so clean it up.
				if ( index < this.Count )
				{
					// if it's null, then we want to remove it and then call Insert() later on
					if( this.GetItem( index ) == null ) 
						this.InternalRemove(index); 
					else
						this.RemoveAt( index ); 
				}

				// Each stored override is subscribed so that its property changes are re-raised by
				// this collection.
				value.SubObjectPropChanged += new PropChangeEventHandler(this.SubObjectPropChangeHandler);
				this.InternalInsert( index, value );

				this.NotifyPropChange( PropertyIds.NodeLevelOverrides, null );
			}
		}
		
		/// <summary>
		/// Returns the capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return initialCapacity; }
		}	

		/// <summary>
		/// Adds a new <b>Override</b> to the collection.
		/// </summary>
		/// <returns></returns>
		public Infragistics.Win.UltraWinTree.Override Add()
		{
			Override item = new Override(treeControl);
			item.SubObjectPropChanged += new PropChangeEventHandler(this.SubObjectPropChangeHandler);
			this.InternalAdd( item );

			return item;
		}	

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Writes Count first. The deserialization constructor uses it only to raise the
			// initial capacity, because items are re-added in the order they are read.
			Utils.SerializeProperty(info, "Count", Count);

			for (int i = 0; i < this.Count; i++)
			{
				// Reading through the indexer can create Override objects for empty slots.
				Utils.SerializeProperty(info, i.ToString(), this[i]);
			}
			
			this.SerializeTag(info);
			this.GetObjectData(info, context);
		}
		
		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected NodeLevelOverridesCollection(SerializationInfo info, StreamingContext context)
		{
			// Items are read back by type, not by their index names. Entries other than Count and
			// Tag are ignored.
			foreach (SerializationEntry entry in info)
			{	
				if (entry.ObjectType == typeof(Override) || entry.ObjectType.IsSubclassOf(typeof(Override)))
				{			
					Override item = (Override)Utils.DeserializeProperty(entry, typeof(Override), null);
					
					if (item != null)
						this.AddOverrideHelper(item);				
				}				
				else
				{												
					switch ( entry.Name )
					{						
						case "Count":
						{
							// Capacity never drops below the default of 10.
							this.initialCapacity = Math.Max(this.initialCapacity, (int) Utils.DeserializeProperty( entry, typeof(int), this.initialCapacity ));												
							break;
						}
						case "Tag" :
						{														
							this.DeserializeTag( entry );					
							break;
						}
					}
				}				
			}
		}

		/// <summary>
		/// Helper function to expand and set the SubObject's properties
		/// </summary> 
		private int AddOverrideHelper(Override overrideObj)
		{
			overrideObj.SubObjectPropChanged += new PropChangeEventHandler(this.SubObjectPropChangeHandler);						
			return this.InternalAdd( overrideObj );
		}
		
		/// <summary>
		/// Returns false (The collection is not fixed).
		/// </summary>
		public bool IsFixedSize
		{
			get { return false; }
		}
		
		/// <summary>
		/// Removes the override at the specified index
		/// </summary>
		/// <param name="index"></param>
		public void RemoveAt(int index)
		{
			// index == Count passes this check. The indexer then appends a new Override at that
			// slot before it is removed.
			if ( index >  this.Count || index < 0 )
			{
				throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_3") );
			}

			Override retVal = this[index];
			this.InternalRemove(index);				

			retVal.SubObjectPropChanged -= new PropChangeEventHandler( this.SubObjectPropChangeHandler );
		}
		
		/// <summary>
		/// Clears the collection. 
		/// </summary>
		public void Clear()
		{
			// Items are not unsubscribed or disposed here, unlike in OnDispose.
			this.InternalClear();
		}
		
		/// <summary>
		/// An array containing all the items in the collection.
		/// </summary>
		public override object[] All
		{
			get { return base.All; }
			set { throw new NotSupportedException();		}
		}

		/// <summary>
		/// Called when a sub object is modified.
		/// </summary>
		/// <param name="propChange"></param> 
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Re-fire the property change from this object, passing the original
			// property change along.
			//
			this.NotifyPropChange(propChange.PropId, propChange);
		}

		#region IList Implementation

		/// <summary>
		/// Adds an item to the collection.
		/// </summary>
		/// <param name="value">The item to add.</param>
		/// <returns>The index of the newly added item</returns>
		public new int  Add( object value )
		{
			return ( (System.Collections.IList)this ).Add( value );
		}

		int System.Collections.IList.Add( object value )
		{							
			if ( value == null )
			{
				throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_4") );
			}

			Infragistics.Win.UltraWinTree.Override typedValue = value as Infragistics.Win.UltraWinTree.Override;

			if ( typedValue == null )
			{
                throw new ArgumentException(Infragistics.Shared.SR.GetString("LER_Exception_4", value.GetType().Name));
			}
			
			typedValue.InitControl( this.treeControl );
			typedValue.SubObjectPropChanged += new PropChangeEventHandler(this.SubObjectPropChangeHandler);
			return this.InternalAdd(typedValue);
		}
		
		void System.Collections.IList.Insert( int index, object value )
		{
			if ( value == null )
			{
				throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_4") );
			}

			Infragistics.Win.UltraWinTree.Override typedValue = value as Infragistics.Win.UltraWinTree.Override;

			if ( typedValue == null )
			{
				throw new ArgumentException(Infragistics.Shared.SR.GetString("LER_Exception_4", value.GetType().Name));
			}
			
			typedValue.SubObjectPropChanged += new PropChangeEventHandler(this.SubObjectPropChangeHandler);
			this.InternalInsert(index, typedValue);
		}
		
		object System.Collections.IList.this[ int index ]
		{
			get { return (UltraWinTree.Override) this.GetItem( index ); }

			set { throw new NotSupportedException( Shared.SR.GetString("LE_NotSupportedException_6") ); }
		}

		/// <summary>
		/// Removes the first occurence of item from the collection.
		/// </summary>
		/// <param name="value">The item to remove.</param>
		public void Remove( object value )
		{
			if ( value == null )
			{
				throw new ArgumentException( Shared.SR.GetString("LE_ArgumentException_7") );
			}

			Infragistics.Win.UltraWinTree.Override typedValue = value as Infragistics.Win.UltraWinTree.Override;

			if ( typedValue == null )
			{
                throw new ArgumentException(Infragistics.Shared.SR.GetString("LER_Exception_3", value.GetType().Name));
			}

			typedValue.SubObjectPropChanged -= new PropChangeEventHandler(this.SubObjectPropChangeHandler);
			this.InternalRemove( typedValue ); 		 
		}

		bool System.Collections.IList.Contains( object value )
		{
			return base.Contains( value );
		}

		#endregion Implementation of IList

		#region ShouldSerialize/Reset

		/// <summary>
		/// Serialization is needed if any override holds non-default values or a tag is set. The
		/// indexer may create placeholders while it checks.
		/// </summary>
		internal bool ShouldSerialize()
		{
			for ( int i = 0; i < this.Count; i++ )
			{
				if ( this[i].ShouldSerialize() )
					return true;
			}

			return this.ShouldSerializeTag();
		}


		#endregion ShouldSerialize/Reset

		#region InitControl

		internal void InitControl( Infragistics.Win.UltraWinTree.UltraTree treeControl )
		{
			this.treeControl = treeControl;
			for ( int i = 0; i < this.Count; i++ )
			{
				this[i].InitControl( treeControl );
			}
		}

		#endregion InitControl

		#region CopyTo Members

		/// <summary>
		/// Copies this collection to the specified array.
		/// </summary>
		/// <param name="array">The destination array.</param>
		/// <param name="index">The offset into the destination array.</param>
		public void CopyTo( Infragistics.Win.UltraWinTree.Override[] array, int index )
		{
			base.CopyTo( array, index );				
		}       
				
		#endregion //CopyTo Members

		#region Intellisense Methods

		/// <summary>
		/// Adds an Override to this collection.
		/// </summary>
		/// <param name="nodeLevelOverride">The Override to add to the collection.</param> 		
		public int Add(Override nodeLevelOverride)
		{			
			return ((System.Collections.IList)this).Add(nodeLevelOverride);
		}

		/// <summary>
		/// Removes an Override from this collection.
		/// </summary>
		/// <param name="nodeLevelOverride">The Override to remove from the collection.</param> 		
		public void Remove(Override nodeLevelOverride)
		{
			
			this.Remove((object)nodeLevelOverride);
		}

		/// <summary>
		/// Inserts an Override into this collection.
		/// </summary>
		/// <param name="index">The index in this collection where the Override should be inserted.</param> 
		/// <param name="nodeLevelOverride">The Override to insert into the collection.</param> 		 	
		public void Insert(int index, Override nodeLevelOverride)
		{
			
			((System.Collections.IList)this).Insert(index, nodeLevelOverride);
		}

		/// <summary>
		/// Returns the index of an Override from this collection.
		/// </summary>
		/// <param name="nodeLevelOverride">The Override whose index should be found.</param> 		
		public int IndexOf(Override nodeLevelOverride)
		{
			
			return base.IndexOf(nodeLevelOverride);			
		}
		
	
		/// <summary>
		/// Returns true if a specified Override belongs to the collection.
		/// </summary>
		/// <param name="nodeLevelOverride">The Override to look for.</param> 		 			
		public bool Contains(Override nodeLevelOverride)
		{
			return this.InternalContains(nodeLevelOverride);
		}

		internal bool InternalContains(Override nodeLevelOverride)
		{
			return base.IndexOf(nodeLevelOverride) >= 0;
		}
		#endregion Intellisense Methods

		#region ISerializable Members
		/// <summary>
		/// Handlers are attached again after deserialization, because event subscriptions are not
		/// restored with the items.
		/// </summary>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			foreach (object o in this)
			{
				((Override)o).SubObjectPropChanged += new PropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			this.OnDeserialization(sender);
		}

		/// <summary>
		/// Derived classes can override this function to serialize additional members.
		/// </summary>
		/// <param name="info">Serialization information object.</param>
		/// <param name="context">Streaming context.</param>
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		/// <summary>
		/// Derived classes can override this function to perform any action is needed upon the <see cref="IDeserializationCallback.OnDeserialization"/> event.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		protected virtual void OnDeserialization(object sender)
		{
		}

		#endregion
	}
}
