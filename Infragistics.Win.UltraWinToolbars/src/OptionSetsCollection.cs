using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using System.ComponentModel.Design.Serialization;
using System.Collections;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars.Design;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	#region OptionSetsCollection


	/// <summary>
	/// A collection of <see cref="OptionSet"/> objects
	/// </summary>
    [Serializable]
	public class OptionSetsCollection : KeyedSubObjectsCollectionBase, ISerializable
    {
		#region Private Vars
		
		// Bug fix for toolbars being not being deserialized correctly
		//
		private int						   initialCapacity = 5;
	
		/// <summary>
		/// Stays null after the deserialization constructor until Initialize supplies the owning
		/// manager.
		/// </summary>
		private UltraToolbarsManager toolbarsManager;

        /// <summary>
        /// Holds sets read by the deserialization constructor until Initialize adds them;
        /// Initialize sets it back to null.
        /// </summary>
        private System.Collections.ArrayList deserializedOptionSets;

  

		#endregion Private Vars
		
		#region Constructors

		/// <summary>
		/// Constructor used to create a <b>OptionSetsCollection</b>.  This is used 
		/// internally.
		/// </summary>
		internal OptionSetsCollection( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
		}

        /// <summary>
        /// ISerializable Constructor
        /// </summary>
        /// <param name="info">A SerializationInfo object containing the information required to serialize the OptionSetsCollection.</param>
        /// <param name="context">A StreamingContext object containing the source and destination of the serialized stream associated with the OptionSetsCollection.</param>
        /// <remarks>
        /// 	<para class="body">Populates the OptionSetsCollection when it is being deserialized.</para>
        /// </remarks>
        protected OptionSetsCollection(SerializationInfo info, StreamingContext context)
        {
            // Restore this object's previous state.
            //
            SerializationInfoEnumerator infoEnum = info.GetEnumerator();

            // Entries are told apart by type first: any entry whose object is an OptionSet is a
            // member, whatever its name, so only the non-OptionSet entries are matched by name.
            while (infoEnum.MoveNext())
            {
                SerializationEntry entry = infoEnum.Current;

                if (entry.ObjectType == typeof(OptionSet) ||
                    entry.ObjectType.IsSubclassOf(typeof(OptionSet)))
                {
                    // A null result is skipped, so a set that cannot be restored is dropped rather
                    // than added as a null item.
                    OptionSet optionSet = (OptionSet)Utils.DeserializeProperty(entry, typeof(OptionSet), null);

                    if (null != optionSet)
                        this.DeserializedOptionSets.Add(optionSet);
                }
                else				
                    switch (entry.Name)
                    {
                        // Math.Max keeps the capacity at least 5; a stored Count of 2 still gives
                        // 5, a Count of 40 gives 40.
                        case "Count":
                            // Set the InitialCapacity to the hash table's initial capacity.
                            // Otherwise the app will attempt to create a 3 element hash
                            // table during deserialization and thereby cause a delay 
                            // during the deserialization.
                            //
                            this.initialCapacity = Math.Max(this.initialCapacity, (int)Utils.DeserializeProperty(entry, typeof(int),this.initialCapacity));
                            break;
                        case "Tag":
                            this.DeserializeTag(entry);
                            break;
                    }					
            }
        }        
		
				#endregion  // Constructors

		#region ISerializable.GetObjectData

		/// <summary>
		/// Writes Count first, then each set under its index as the name ("0", "1", ...), then the
		/// Tag; the deserialization constructor reads the sets by type, so their order and names
		/// are not needed to restore them.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{			
			// Serialize simple props
			Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Count", this.Count); 

			// Serialize each OptionSet.  Using an indexed approach will use 
			// less memory or disk storage than serializing and deserializing
			// the dictionary.
			for (int i = 0; i<this.Count; ++i)
			{
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, i.ToString(), this[i]);
			}

			this.SerializeTag(info);
		}		

		#endregion // ISerializable.GetObjectData


		#region Properties

        /// <summary>
        /// Overriden. Used to retrieve or set all objects in the collection. Throws an exception on the set.
        /// </summary>
		public override object[] All 
		{ 
			// Bulk replacement is refused; sets must go through Add so that each one gets this
			// collection's prop change listener.
			set { throw new NotSupportedException(); } 
		}

        /// <summary>
        /// Returns false. Duplicate keys are not supported by the collection.
        /// </summary>
        /// <value>Always returns false.</value>
		public override bool AllowDuplicateKeys 
		{ 
			get { return false; } 
		}

        /// <summary>
        /// Returns false. Empty keys are not allowed in the collection.
        /// </summary>
        /// <value>Always returns false.</value>
		public override bool AllowEmptyKeys 
		{ 
			get { return false; } 
		}

        /// <summary>
        /// Returns the <see cref="Infragistics.Win.UltraWinToolbars.OptionSet"/> at the specified index.
        /// </summary>
		public OptionSet this[int index]
		{
			get { return (OptionSet)this.GetItem(index); }
		}

        /// <summary>
        /// Returns the <see cref="Infragistics.Win.UltraWinToolbars.OptionSet"/> at the specified key.
        /// </summary>
		public OptionSet this[string key]
		{
			get { return (OptionSet)this.GetItem(key); }
		}

		/// <summary>
		/// Overriden. Returns the initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity 
		{ 
			get { return this.initialCapacity; } 
		}
		
		/// <summary>
		/// Overriden. Returns false indicating the collection is not read only.
		/// </summary>
		public override bool IsReadOnly { get { return false;	} }

		/// <summary>
		/// Returns the UltraToolbarsManager control to which this object instance is associated.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.toolbarsManager; }
		}

        /// <summary>
        /// Created on first use, so a collection that restored no sets never allocates the list.
        /// </summary>
        private System.Collections.ArrayList DeserializedOptionSets
        {
            get
            {
                if (this.deserializedOptionSets == null)
                    this.deserializedOptionSets = new System.Collections.ArrayList();

                return this.deserializedOptionSets;
            }
        }

		#endregion // Properties

		#region Methods

        #region Add

        /// <summary>
        /// Adds an options set to the collection.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public int Add(object obj)
        {
            // Null is rejected before the cast so it gets its own message instead of the
            // wrong-type message, which would need obj.GetType().
            if (obj == null)
                throw new ArgumentException(SR.GetString("LE_V2_Exception_33"));
            
            OptionSet optionSet = obj as OptionSet;
            
            if (optionSet == null)
                throw new ArgumentException(SR.GetString("LER_Exception_6", obj.GetType().Name));
            
            // Goes through this class's InternalAdd so that the listener is hooked and a change
            // notification is sent.
            return this.InternalAdd(optionSet);
        }

		/// <summary>
		/// Adds an OptionSet to the collection.
		/// </summary>
		public int Add( bool allowAllUp, string key )
		{
			OptionSet optionSet =new OptionSet( allowAllUp, key );

			return this.InternalAdd( optionSet );
		}
		
		#endregion //Add

        #region Clear

        /// <summary>
        /// Clears the collection.
        /// </summary>
		public void Clear()
		{
			OptionSet optionSet;
			// Each set is removed with notification off, so listeners get one OptionSets change
			// after the loop rather than one per set.
			OptionSetEnumerator optionSetEnumerator = this.GetEnumerator( );							
				
			while ( optionSetEnumerator.MoveNext( ) )
			{
				optionSet = optionSetEnumerator.Current;				
				this.InternalRemove( optionSet, false );				
			}								
					
			// Notify about the property change
			this.NotifyPropChange( PropertyIds.OptionSets );	
		}
		
		#endregion Clear
		
		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator that enumerates the OptionSets
		/// </summary>
		/// <returns></returns>
		public OptionSetEnumerator GetEnumerator()
		{
			return new OptionSetEnumerator( this );
		}
		
		#endregion

        #region Remove

        /// <summary>
        /// Removes the specified <see cref="OptionSet"/> from the collection.
        /// </summary>
        /// <param name="optionSet">OptionSet to remove from the collection</param>
		public void Remove( OptionSet optionSet )
		{
			if ( optionSet == null )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_34"));

			this.InternalRemove( optionSet, true );
		}

        /// <summary>
        /// Removes the <see cref=" Infragistics.Win.UltraWinToolbars.OptionSet"/> a the specified index.
        /// </summary>
        /// <param name="index">Index of the optionset</param>
		public void RemoveAt( int index )
		{
			// An index equal to Count passes this check, so the indexer is left to reject it.
			if ( index > this.Count || index < 0 )
				throw new ArgumentException(SR.GetString("LE_V2_Exception_8"));
				
			OptionSet optionSet =  this[ index ];

			if ( optionSet != null )
				this.InternalRemove( optionSet, true );
		}
		
		#endregion //Remove

        #region Initialize
        
		/// <summary>
		/// Must run after deserialization and before the restored sets are used: only then are they
		/// in the collection, owned and listened to. Sets with a null or empty key are dropped
		/// because the collection does not allow empty keys.
		/// </summary>
		internal void Initialize( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;

			// iterate the deserialized option sets and add them to the collection. This data is populated at deserialization.
            foreach (OptionSet optionSet in this.DeserializedOptionSets)
            {
				// if the optionset does not have a key, toss it out
				if ( optionSet.Key == null || optionSet.Key.Length < 1 )
					continue;

				// add the optionset to the internal collection
				base.InternalAdd( optionSet );

				// set the optionset's owner
				optionSet.Initialize( this );              

				// hook up the proper events
				optionSet.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// Clearing the list means a second call adds nothing again.
			this.deserializedOptionSets = null;
		}

		/// <summary>
		/// The listener is attached before the base add, so it is already in place by the time the
		/// change notification goes out.
		/// </summary>
		internal int InternalAdd( OptionSet optionSet )
		{
			// set up the event listeners
			optionSet.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			// add the item to the internal collection
			int index = base.InternalAdd( optionSet );

			// Notify about the property change
			this.NotifyPropChange( PropertyIds.OptionSets );										

			return index;
		}
		
		#endregion // Initialize

		#region InternalRemove

		/// <summary>
		/// Tools of the removed set have their OptionSetKey set to empty while this collection
		/// still listens, so their changes still pass through; the listener is detached only
		/// afterwards.
		/// </summary>
		internal void InternalRemove( OptionSet optionSet, bool notifyListeners )
		{
			if ( optionSet == null )
				return;

			// remove the item from our collection
			base.InternalRemove( optionSet );

			// reset the the associated tools _before_ removing the listeners so that we don't
			// create a cyclic event handler on propChange events.
			foreach ( ToolBase tool in optionSet.Tools )
			{
				StateButtonTool stateButtonTool = tool as StateButtonTool;

				if ( stateButtonTool != null )
					stateButtonTool.OptionSetKey = String.Empty;
			}
    
			// remove the event listeners we had set up when the item was added
			optionSet.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			// if told to notify listeners, send an OptionSetsCollection propChange event
			if ( notifyListeners )
				this.NotifyPropChange( PropertyIds.OptionSets );
		}
		
		#endregion // InternalRemove

		#region OnDispose

		/// <summary>
		/// Overriden. Released resources associated with the object and removes event hookups
		/// </summary>		
		protected override void OnDispose()
		{
			// Each set's listener is detached before that set is disposed, and the list is emptied
			// only after the loop has finished.
			OptionSet optionSet;
			OptionSetEnumerator optionSetEnumerator = this.GetEnumerator( );

			while ( optionSetEnumerator.MoveNext( ) )
			{
				optionSet = optionSetEnumerator.Current;   

				// remove the event listeners
				optionSet.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				optionSet.Dispose();
			}                
        
			// clear the list
			this.InternalClear( );
		}
		
		#endregion // OnDispose

		#region OnSubObjectPropChanged

		/// <summary>
		/// Overridden. Called when a SubObjects's prop has changed.
		/// </summary>
		/// <param name="propChange">Change info</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{	
			// We need to dirty any element in the system that might use our objects so
			// that they will know to search the collection again.
            // Just propagate the subobject's prop change so that listeners
			// can look at the propChange.Reason to determine if the appearance
			// or caption cache needs to be cleared
            //
            // Pass through the source so the proper notification can be sent back.
            //
            this.NotifyPropChange(PropertyIds.OptionSets, propChange);
		}

		#endregion // OnSubObjectPropChanged

		#region ToString()

		/// <summary>
		/// Overridden. Returns a string that represents the current object.
		/// </summary>
		/// <returns>The System.String containing the name of the collection class and the number of items it contains.</returns>
		public override string ToString()
		{
			// Return the type name plus the number of items
			//
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// The result is the localized literal followed directly by Count, with no separator
			// added here.
			sb.Append(SR.GetString("OptionSetsToStringLiteral"));
			sb.Append(this.Count);

			return sb.ToString();
		}

		#endregion // ToString()

		#endregion // Methods
		#region OptionSetEnumerator

		/// <summary>
		/// Enumerator to enumerate <see cref="OptionSetsCollection"/> items.
		/// </summary>
		public class OptionSetEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Constructor used to create an enumerator.
			/// </summary>
			/// <param name="optionSets">The OptionSets collection.</param>
			public OptionSetEnumerator( OptionSetsCollection optionSets ) :  base( optionSets ) 
			{
			}
				
			/// <summary>
			/// Gets the current item in the collection.
			/// </summary>
			public new OptionSet Current 
			{ 
				get { return (OptionSet)((System.Collections.IEnumerator)this).Current; } 
			}
		}
		#endregion //OptionSetEnumerator
    }
	#endregion
}
