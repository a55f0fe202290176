#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security;
using System.Text;


using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Specialized collection that holds a collection of <see cref="Infragistics.Win.UltraWinToolbars.FontListMruItemsCollection.FontListMruItem"/> instances.
    /// </summary>
	[Serializable()]
	public class FontListMruItemsCollection : SubObjectsCollectionBase,
		ISerializable
	{
		#region Member Variables

		/// <summary>
		/// Default capacity. Deserialization can only raise it to the stored Count, never lower it
		/// below 5.
		/// </summary>
		private int initialCapacity					= 5;
		private FontListTool fontListTool = null;

		#endregion // Member Variables

		#region Constructor/Destructor

		/// <summary>
		/// Initializes a new <see cref="Infragistics.Win.UltraWinToolbars.FontListMruItemsCollection"/> instance.
		/// </summary>
		/// <param name="fontListTool">The font list tool that owns the collection.</param>
		public FontListMruItemsCollection(FontListTool fontListTool) 
		{
			this.fontListTool = fontListTool;
		}

		#region ISerializable Members

		/// <summary>
		/// Initializes a new <see cref="FontListMruItemsCollection"/> instance.
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Streaming context</param>
		protected FontListMruItemsCollection( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator en = info.GetEnumerator( );

			while ( en.MoveNext( ) )
			{
				SerializationEntry entry = en.Current;

				// Items are recognized by their type, not their name. Entries are stored under
				// their index ("0", "1", …), and items that deserialize to null are skipped.
				if ( entry.ObjectType == typeof( FontListMruItem ) )
				{
					FontListMruItem item = (FontListMruItem)Utils.DeserializeProperty( entry, typeof( FontListMruItem ), null );

					if ( item != null )
					{
						this.InternalAdd( item );
					}

					continue;
				}

				switch ( entry.Name )
				{
					case "Count":
						// The stored count is used only as a capacity hint. The items themselves
						// come from the typed entries.
						this.initialCapacity = Math.Max( initialCapacity, (int) Utils.DeserializeProperty( entry, typeof( int ), this.initialCapacity ) );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}

		}
		/// <summary>
		/// Gets the object's data.
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Streaming context</param>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Count is written first, then one entry per item keyed by its index. The reading
			// constructor depends on this layout.
			Utils.SerializeProperty( info, "Count", this.Count );

			for ( int i = 0; i < this.Count; i++ )
			{
				Utils.SerializeProperty( info, i.ToString( ), base.GetItem( i ) );
			}
			
			this.SerializeTag( info );
		}


		#endregion ISerializable Members

		#endregion Constructor/Destructor

		#region Properties

		#region Public Properties

		/// <summary>
		/// Returns <see cref="Infragistics.Shared.SubObjectBase"/> elements in the collection.
		/// </summary>
		/// <remarks>
		/// <para class="body">The array that is returned is a copy of the underlying array. Accordingly, changes you make to the copied array do not have any affect on the <see cref="Infragistics.Win.UltraWinToolbars.FontListMruItemsCollection"/> instance.</para>
		/// </remarks>
		[Browsable(false)]
		public override Object[] All
		{
			get
			{
				// Returns a string[] holding each item's text, not the item objects. Changing this
				// array does not change the collection.
				Object[] aObject = this.CreateArray();

				for ( int i = 0; i < this.Count; i++ )
				{
					aObject[i] = this[i];
				}

				return aObject;
			}
			set
			{
				// Setting this replaces all items. Setting it to null or an empty array leaves the
				// collection empty.
				Clear();

				if( null != value && value.Length > 0  )
				{
					AddRange( value );
				}
			}
		}

        /// <summary>
        /// Returns the text of the <see cref="Infragistics.Win.UltraWinToolbars.FontListMruItemsCollection.FontListMruItem"/> at the specified index.</summary>
        public string this[int index]
		{
			get
			{
				return base.GetItem( index ).ToString( );
			}
		}

		#endregion // Public Properties

		#region Protected/Internal Properties

		#region InitialCapacity

		/// <summary>
		/// Returns the initial capacity for new instances.
		/// </summary>
		protected override Int32 InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}

		#endregion // InitialCapacity

		#region IsReadOnly
		/// <summary>
		/// Returns true if collection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		#endregion // IsReadOnly

		#region FontListTool
		/// <summary>
		/// Returns the fontlist tool the collection is associated with.
		/// </summary>
		public FontListTool FontListTool
		{
			get
			{
				return fontListTool;
			}
		}

		#endregion // FontListTool

		#endregion // Protected/Internal Properties

		#endregion // Properties

		#region Methods

		#region Public Methods

		#region Add(object)

		/// <summary>
		/// Adds a <see cref="Infragistics.Win.UltraWinToolbars.FontListMruItemsCollection.FontListMruItem"/> to the collection.
		/// </summary>
        /// <param name="obj">The font list mru item object.</param>
        /// <returns>the index of the FontListMruItem</returns>
		/// <exception cref="System.ArgumentException"></exception>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
		public int Add( object obj )
		{
			if ( null == obj )
			{
				throw new System.ArgumentException( SR.GetString("LE_V2_Exception_6") );
			}

			FontListMruItem fontListMruItem = obj as FontListMruItem;

			if ( null == fontListMruItem )
			{
				throw new System.ArgumentException( SR.GetString("LER_Exception_3", obj.GetType().Name ) );
			}

			return this.InternalAdd( fontListMruItem );
		}

		#endregion //Add

        #region Add || AddRange

		/// <summary>
		/// Adds a <see cref="Infragistics.Win.UltraWinToolbars.FontListMruItemsCollection.FontListMruItem"/> to the collection.
		/// </summary>
		/// <param name="fontListMruItem">The text of the <see cref="Infragistics.Win.UltraWinToolbars.FontListMruItemsCollection.FontListMruItem"/> to add to the collection.</param>
		/// <returns>The index of the FontListMruItem in the collection.</returns>
		public int Add( string fontListMruItem )
		{
			if ( fontListMruItem == null )
				throw new System.ArgumentNullException( SR.GetString("LE_V2_Exception_17") );

			FontListMruItem item = new FontListMruItem( fontListMruItem );
			return InternalAdd( item );
		}

		/// <summary>
		/// Adds the contents of another <see cref="System.Collections.ICollection"/> to the end of the collection.
		/// </summary>
		/// <param name="c">The <see cref="System.Collections.ICollection"/> to add to the collection.</param>
		public void AddRange( ICollection c )
		{
			if ( c == null)
				throw new System.ArgumentNullException( SR.GetString("LE_V2_Exception_17") );

			// An empty collection returns early with no change notification.
			if ( c.Count < 1)
				return;

			FontListMruItem[]	items = new FontListMruItem[c.Count];
			int	i = 0;

			foreach( object obj in c )
			{
				// Every element is checked while building the array, so a null element throws
				// before any item is added.
				if ( null == obj )
					throw new System.ArgumentNullException( SR.GetString("LE_V2_Exception_17") );

				// Elements of any type are stored through their ToString() text.
				items[i] = new FontListMruItem( obj.ToString() );
				i++;
			}

			// Adds all items in one step and raises a single change notification for the whole
			// range.
			this.List.AddRange(items);
			this.NotifyPropChange( PropertyIds.MruItems );
		}

		#endregion // Add || AddRange

		#region Clear
		/// <summary>
		/// Removes all elements from the collection.
		/// </summary>
		internal void Clear()
		{
			this.InternalClear();
			this.NotifyPropChange( PropertyIds.MruItems );
		}

		#endregion //Clear

		#region CopyTo(string[] array, int arrayIndex)

		/// <summary>
        /// Copies <see cref="Infragistics.Win.UltraWinToolbars.FontListMruItemsCollection.FontListMruItem"/> elements from the collection to a <see cref="System.Array"/> instance.
		/// </summary>
		/// <param name="array">The destination <see cref="System.Array"/> instance.</param>
		/// <param name="arrayIndex">The index of the first element to copy.</param>
		/// <exception cref="System.ArgumentException"></exception>
		public void CopyTo(string[] array, int arrayIndex)
		{
			Object[] aObject = this.All;
			aObject.CopyTo( array, arrayIndex );
		}

		/// <summary>
        /// Copies <see cref="Infragistics.Win.UltraWinToolbars.FontListMruItemsCollection.FontListMruItem"/> elements to an array, starting at a particular array index.
		/// </summary>
		/// <param name="array">The destination array.</param>
		/// <param name="arrayIndex">The index of the first element to copy.</param>
		public override void CopyTo(System.Array array, int arrayIndex)
		{
			Object[] aObject = this.All;
			aObject.CopyTo( array, arrayIndex );
		}

		#endregion // CopyTo

		#region CreateArray

		/// <summary>
		/// Creates a string array for use with the collection.
		/// </summary>
		/// <returns>A new string array with the size of the collection.</returns>
		protected override  Object[] CreateArray()
		{
			return new string[ this.Count ];
		}

		#endregion

        #region GetEnumerator
        /// <summary>
        /// Returns a <see cref="Infragistics.Win.UltraWinToolbars.FontListMruItemsCollection.FontListMruItemEnumerator"/> instance.
        /// </summary>
        /// <returns>Enumerator used for enumerating the collection.</returns>
        /// <remarks>Useful for programmatically iterating through the collection.</remarks>
        public FontListMruItemEnumerator GetEnumerator( ) 
		{
			return new FontListMruItemEnumerator( this );
		}

        #endregion //GetEnumerator        

        #region RemoveAt

        /// <summary>
        /// Removes an item from specified index in the collection. Removes given <see cref="Infragistics.Win.UltraWinToolbars.FontListMruItemsCollection.FontListMruItem"/> from the list.
        /// </summary>
        /// <param name="index">The index of the object in the list.</param>
        public void RemoveAt( int index ) 
        {
            // Invalid indexes throw ArgumentException, not ArgumentOutOfRangeException.
            if (index >= Count || index < 0)
            {
                throw new System.ArgumentException(SR.GetString( "LE_V2_Exception_8" ));
            }

            this.InternalRemove(index);
            this.NotifyPropChange( PropertyIds.MruItems );
        }

        #endregion // RemoveAt

        #endregion // Public Methods

		#region Private/Internal Methods

		#region InternalAdd

		internal int InternalAdd( FontListMruItem fontListMruItem )
		{
			int retVal = base.InternalAdd( fontListMruItem );
			this.NotifyPropChange( PropertyIds.MruItems );
			return retVal;
		}

		#endregion //InternalAdd

		#region OnDispose

		/// <summary>
        /// Disposes of the elements in the <see cref="FontListMruItemsCollection"/> collection.
		/// </summary>
		protected override void OnDispose()
		{
			// Items are cleared without a change notification, since the collection is being
			// disposed.
			this.InternalClear();
		}

		#endregion // OnDispose

		#endregion // Private/Internal Methods

		#endregion // Methods

		#region FontListMruItemEnumerator Class

		/// <summary>
        /// Specialized <see cref="Infragistics.Shared.DisposableObjectEnumeratorBase"/> derived class used to iterate through <see cref="Infragistics.Win.UltraWinToolbars.FontListMruItemsCollection.FontListMruItem"/> instances.
		/// </summary>
		public class FontListMruItemEnumerator : DisposableObjectEnumeratorBase
		{
			#region Constructor

			/// <summary>
			/// Initializes a new enumerator for the specified collection.
			/// </summary>
            public FontListMruItemEnumerator( FontListMruItemsCollection fontListMruItems )
				: base( fontListMruItems )
			{
			}

			#endregion //Constructor

			#region Current
			/// <summary>
			/// Returns the current collection item.
			/// </summary>
            public string Current
			{
				get
				{
					// The current item is returned as its text, so enumeration yields strings.
					return ((IEnumerator)this).Current.ToString();
				}
			}
			#endregion
		}

		#endregion // FontListMruItemEnumerator Class

		#region FontListMruItem Class

        /// <summary>
        /// Object that represents a item in the Font List combo boxes mru list.
        /// </summary>
        public class FontListMruItem : SubObjectBase, ISerializable
		{
			#region Member Variables

			private string itemText = string.Empty;

			#endregion // Member Variables

			#region Constructor/Destructor

			#region Constructor

			internal FontListMruItem( string itemText )
			{
                this.itemText   = itemText;
			}

            #region ISerializable Members

            /// <summary>
            /// Initializes a new <see cref="FontListMruItem"/> instance.
            /// </summary>
            /// <param name="info">Serialization information</param>
            /// <param name="context">Streaming context</param>
            protected FontListMruItem( SerializationInfo info, StreamingContext context )
            {
                SerializationInfoEnumerator en = info.GetEnumerator( );

                while ( en.MoveNext( ) )
                {
                    SerializationEntry entry = en.Current;

                    switch ( entry.Name )
                    {
                        case "ItemText":
                            this.itemText = (string) Utils.DeserializeProperty( entry, typeof( string ), this.itemText );
                            break;
                    }
                }
            }
            /// <summary>
            /// Gets the object's data
            /// </summary>
            /// <param name="info">Serialization information</param>
            /// <param name="context">Streaming context</param>
            void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
            {
                // Empty or null text is not written. On reading, such an item gets string.Empty.
                if ( null != this.itemText && this.itemText.Length > 0 )
                    Utils.SerializeProperty( info, "ItemText", this.itemText );
            }

            #endregion ISerializable Members

			#endregion //Constructor

			#endregion // Constructor/Destructor

			#region Properties

			#region Public Properties

			#region ItemText

			/// <summary>
			/// Gets the text to be displayed in the font list combo box.
			/// </summary>
			public string ItemText
			{
				get
				{
					return this.itemText;
				}
			}

			#endregion //ItemText

			#endregion //Public Properties

			#endregion //Properties

			#region Methods

			#region ToString
			/// <summary>
			/// Returns the Item Text.
			/// </summary>
			/// <returns>A string representation of the item.</returns>
			public override string ToString()
			{
				return this.itemText;
			}
			#endregion ToString

			#endregion // Methods
		}

		#endregion // FontListMruItem Class
	}
}
