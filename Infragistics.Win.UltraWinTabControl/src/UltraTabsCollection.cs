#region Using directives
using System;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Shared;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using Infragistics.Win.UltraWinTabControl.Design;

#endregion //Using directives

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>
    /// A collection of <see cref="UltraTab"/></summary>
    [ListBindable(false)]
	[Editor(typeof(UltraTabsCollectionUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public class UltraTabsCollection : KeyedSubObjectsCollectionBase, IList, ICollection, IEnumerable
    {
		/// <summary>
		/// Pairs a bound list item with its index so SyncTabOrder can find an existing tab's new
		/// position by hashing on the comparison object rather than on the raw list item.
		/// </summary>
		private class ListObjectHolder
		{
            /// <summary>
            /// The index of the corresponding tab in the list
            /// </summary>
			internal int listIndex = -1;
            
            /// <summary>
            /// The object in the list
            /// </summary>
            internal object listObject	= null;

			/// <summary>
			/// The actual object to use for comparison, ie unwrap datarowview
			/// </summary>
			internal object comparisionListObject = null;
			internal ListObjectHolder(object listObject, object comparisionListObject, int listIndex)
			{
				this.listIndex	= listIndex;
				this.listObject = listObject;
				this.comparisionListObject = comparisionListObject;
			}

			/// <summary>
			/// Hashes on the comparison object, so a DataRowView and another view over the same
			/// DataRow land in the same bucket; comparisionListObject must be non-null here, which
			/// SyncTabOrder checks before building a holder.
			/// </summary>
			public override int GetHashCode()
			{
				return comparisionListObject.GetHashCode();
			}

			/// <summary>
			/// Equality is reference equality on the comparison object, so two holders match when
			/// they wrap the same row instance whatever their listIndex; the list index is ignored
			/// in lookups.
			/// </summary>
			public override bool Equals(object o)
			{
				ListObjectHolder holder =o as ListObjectHolder;
				if (holder == null)
					return false;
				return holder.comparisionListObject == comparisionListObject;
			}
		}

        #region TabEnumerator Class

        /// <summary>
        /// A class used to enumerate the <see cref="UltraTabsCollection"/></summary>
        public class TabEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
        {
            internal TabEnumerator( UltraTabsCollection tabs ) : base( tabs ) {}

            /// <summary>
            /// Gets the current item in the collection.
            /// </summary>
            public UltraTab Current { get { return (UltraTab)((IEnumerator)this).Current; } }
        }

        #endregion //TabEnumerator Class

		private UltraTabControlBase owningControl = null;

		/// <summary>
		/// Used only when the collection is not bound; bound collections size themselves from the
		/// data list through InitialCapacity.
		/// </summary>
		private int initialCapacity	= 20;
		private int visibleTabsCount = 0;
        
		/// <summary>
		/// Set while Remove runs so a nested call back into Remove for the same tab returns at once
		/// instead of removing it twice.
		/// </summary>
		private UltraTab removingTab = null;

		internal UltraTabsCollection(int initialCapacity) 
		{
			this.initialCapacity = initialCapacity;
		}

		internal UltraTabsCollection( UltraTabControlBase owningControl )
		{
			this.owningControl = owningControl;
		}

		internal UltraTabsCollection( UltraTabControlBase owningControl, string[] keys )
		{
			this.owningControl = owningControl;
			for (int i=0;i<keys.Length;i++) 
			{
				this.Add(keys[i]);
			}

		}

        #region Protected/Internal Members

		#region IList

		/// <summary>
		/// Setting replaces the tab by removing the old one and inserting the new one at the same
		/// index, so both removal and insertion side effects run.
		/// </summary>
		object System.Collections.IList.this[int index]
		{
			get 
			{
				return base.GetItem(index);
			}
			set 
			{
				if (this.IsReadOnly)
					throw new NotSupportedException();

				UltraTab tab	= this.GetTabFromObject(value);
				this.RemoveAt(index);
				this.InsertTabHelper(index, tab);
			}
		}

		void IList.Insert(int index, object value) 
		{ 
			this.InsertTabHelper(index, this.GetTabFromObject(value));
		}

		void IList.Remove(object value) 
		{
			this.Remove(this.GetTabFromObject(value));
		}

		#endregion // IList

        #region AllowDuplicateKeys

        /// <summary>
        /// Specifies whether duplicate keys are allowed in the collection.
        /// </summary>
        /// <remarks>
        /// <p class="body">When overriding this property, you return true if the collection is sorted so that duplicate keys will be added in adjacent indices. If there are existing objects in the collection and you are creating an in-order index for them then you should return false if duplicate keys are encountered as this will abort the attempt.</p>
        /// </remarks>
        public override bool AllowDuplicateKeys
        {
            // Duplicate keys are allowed only when bound, since bound tabs are created per row and
            // may share keys.
            get { return this.IsBound; }
        }
        #endregion //AllowDuplicateKeys


        #region Count

        /// <summary>
        /// Indicates the number of items in the collection.
        /// </summary>
        /// <remarks>
        /// <p class="body">When overriding the count we need to return the count based on the underlying data set if the collection is managed by one. To do this we override the InitialCapacity method and return the inital capacity of the collection based on the data source properties.</p>
        /// </remarks>
        public override int Count
        {
            get
            {
                // At run time a bound collection reports the data list's count, not the number of
                // tabs created so far, because tabs are created on demand; at design time the real
                // list is counted.
                if (this.IsBound && !this.owningControl.IsDesignMode)
                {
                    IList listOfTabs = this.DataList;
                    return listOfTabs != null ? listOfTabs.Count : 0;
                }
                else
                    return this.List.Count;
            }
        }

        #endregion // Count

        #region GetItem

        /// <summary>
        /// Returns the item at the specified index
        /// </summary>
        /// <param name="index">The index of the item to return</param>
        /// <remarks>
        /// <p class="body">This method is overridden so the collection can return an item at a specified index. By default, the collection returns null for items that are less than the specified initial capacity. To address this concern and ensure that the collection returns the correct item for the specified index, the collection should expand it's capacity if necessary to contain the specified index.</p>
        /// </remarks>
        /// <returns>The UltraTab at the specified index.</returns>
        public override object GetItem(int index)
        {
            // Pads the internal list with null slots up to index + 1 so that InternalGetTab can
            // create the bound tab lazily; for index 4 the list grows to at least 5 entries.
            this.EnsureInternalListCapacity(index + 1);

            // Get the item
            return this.InternalGetTab( index );
        }
        #endregion // GetItem

        #region InitialCapacity

        /// <summary>
        /// Gets/sets the initial capacity of the collection.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property can be set to force the collection to allocate memory to contain a certain number of keys. Setting the property greater than zero after entries exist in the collection has no affect. When the InitialCapacity is overridden, the base collection no longer uses the private member but instead relies on the property.</p>
        /// </remarks>
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
        , Browsable( false )
        ]
        protected override int InitialCapacity
        {
            get
            {
                if ( this.IsBound )
                {
                    // At design time a bound control has no live rows, so a fixed capacity matches
                    // the 120 placeholder tabs made by AddDummyTabs.
                    if ( this.owningControl.IsDesignMode )
                        return 120;
                    else
                        return Math.Max( 
                            100, 
                            this.TabStripControl.List.Count );
                }
                else
                    return this.initialCapacity;
            }
        }
        #endregion // InitialCapacity

        #region InternStrings

        /// <summary>
        /// Controls whether strings added to the collection are compared by reference instead of value.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property determines how strings are compared when they are added to the collection. If true, then strings are interned at the time of addition and compared by reference instead of comparing the entire string when an index is being created. Interning strings as they are added is overhead that is generally unnecessary if few, if any strings are ever tested for containment in the collection or if the built-in index is never regenerated.</p>
        /// 	<p class="body">If derived collections are using their own index or type looking up methods, then this property can be overridden to return false which will turn off string interning.</p>
        /// </remarks>
        protected override bool InternStrings
        {
            // Bound collections may hold many generated keys that are never looked up, so
            // interning is skipped for them.
            get { return !this.IsBound; }
        }
        #endregion // InternStrings

        #region IsReadOnly

        /// <summary>
        /// Indicates whether the collection can be modified.
        /// </summary>
        /// <remarks>
        /// <p class="body">To return the IsReadOnly property exposed by your collection class we override this collection and expose it there.</p>
        /// </remarks>
        public override bool IsReadOnly
        {
            // Bound tabs come from the data source, so edits are refused at run time but still
            // allowed in the designer.
            get { return this.IsBound && !this.TabControl.IsDesignMode; }
        }
        #endregion IsReadOnly

        #region OnSubObjectPropChanged

        /// <summary>
        /// Invoked when a property on a SubObject has been modified
        /// </summary>
        /// <param name="propChangeInfo">A <see cref="PropChangeInfo"/> object containing the history of the PropChange notifications for the SubObject</param>
        /// <seealso cref="INotifyPropChange"/>
        /// <seealso cref="SubObjectBase"/>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
        {
            UltraTab tab = propChangeInfo.Source as UltraTab;

            if (tab != null)
            {
                UltraTabControlPropertyId propId = (UltraTabControlPropertyId)propChangeInfo.PropId;

                switch (propId)
                {
					// Keeps visibleTabsCount in step with each tab's Visible change; the count
					// never goes below zero.
					case UltraTabControlPropertyId.Visible: 
						if (tab.Visible)
							this.visibleTabsCount++;
						else if (this.visibleTabsCount > 0 )
							this.visibleTabsCount--;

						this.TabControl.TabManager.Dirty( true, true, false );
						break;
					case UltraTabControlPropertyId.Appearance:
						// Only a font change inside the appearance asks the tab manager to
						// remeasure; other appearance changes just repaint the item.
						if ( null != propChangeInfo.Trigger &&
							propChangeInfo.Trigger.Source is AppearanceBase &&
							propChangeInfo.Trigger.PropId is AppearancePropIds &&
							( (AppearancePropIds)propChangeInfo.Trigger.PropId ) == AppearancePropIds.FontData )
							this.TabControl.TabManager.DirtyTabItem( (ITabItem)tab, true, false, true );
						else
							this.TabControl.TabManager.DirtyTabItem( (ITabItem)tab, true, false, false );
						break;
					case UltraTabControlPropertyId.Text:
						this.TabControl.TabManager.DirtyTabItem( (ITabItem)tab, true, true, false );
						break;
					case UltraTabControlPropertyId.Enabled:
						this.TabControl.TabManager.DirtyTabItem( (ITabItem)tab, true, false, false );
						break;
					case UltraTabControlPropertyId.FixedWidth:
						this.TabControl.TabManager.DirtyTabItem( (ITabItem)tab, true, true, true );
						break;
                }
            }

			// Every sub-object change, including non-tab sources, is forwarded as a Tabs change on
			// the collection.
			this.NotifyPropChange( UltraTabControlPropertyId.Tabs, propChangeInfo );
		}
		#endregion OnSubObjectPropChanged

        #region ToString
        /// <summary>
        /// Returns a string representation of the object
        /// </summary>
		public override string ToString()
		{
			return string.Empty;
		}
        #endregion // ToString

		#endregion // Protected/Internal Members

        #region Public Methods and Properties


        /// <summary>
        /// Accesses an entry in the tabs collection by key.
        /// </summary>
        /// <param name="key">The key to search for.</param>
        public UltraTab this[string key]
		{
			get { return (UltraTab) this.GetItem(key); }
		}


        /// <summary>
        /// Accesses an entry in the tabs collection by index.
        /// </summary>
        /// <param name="index">The zero based index of the tab to access.</param>
        public UltraTab this[int index]
		{
            get { return (UltraTab)this.GetItem(index); }
		}

		/// <summary>
		/// Returns false.
		/// </summary>
        public bool IsFixedSize  
		{
			get	{ return false; }
		}

		/// <summary>
		/// Gets the <see cref="UltraTabControlBase"/> instance to which this collection belongs.
		/// </summary>
		public UltraTabControlBase TabControl 
		{
			get	{ return this.owningControl; }
		}

       
		/// <summary>
		/// Returns the number of visible tabs in the collection.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false )]
		public int VisibleTabsCount
		{
			get
			{
				// When bound, tabs not yet created are missing from visibleTabsCount; touching
				// every index creates them so the count becomes exact. Skipped once the count
				// already equals Count.
				if ( this.IsBound && 
					this.TabControl.VisibleTabs.List.Count > 0 && 
					this.visibleTabsCount != this.Count )
				{
					this.EnsureInternalListCapacity( this.Count );

					for ( int i = 0; i < this.Count; i++ )
					{
						this.InternalGetTab( i );
					}
				}

				// The designer treats every tab as visible.
				return this.owningControl.IsDesignMode ? this.Count : this.visibleTabsCount; 
			}
		}

		internal int CountInternal
		{
			get { return this.List.Count; }
		}

		private IList DataList
		{
			get
			{
				UltraTabStripControl tabStrip = this.owningControl as UltraTabStripControl;

				return tabStrip != null ? tabStrip.List : null;
			}
		}

		private bool IsBound 
		{
			get 
			{
				UltraTabStripControl tabStrip = this.owningControl as UltraTabStripControl;

				return tabStrip != null && tabStrip.DataSource != null;
			}
		}

		private UltraTabStripControl TabStripControl
		{
			get { return this.owningControl as UltraTabStripControl; }
		}


		#region Add
		/// <summary>
		/// Adds an UltraTab to the collection and returns its index.
		/// </summary>
		/// <param name="value">An UltraTab to add to the collection.</param>
		/// <returns>The newly added UltraTab's zero-based index within the collection</returns>
		public int Add( object value )
		{
			//Call to OnComponentChanged() for UltraTabControlBase so that the XML Serializer would
			//pick up the set of the VisibleIndex for the newly inserted Tabs
			if ( this.TabControl != null
				&& this.TabControl.IsDesignMode
				&& !this.TabControl.IsUpdating )

			{
				//Get the IComponentChangeService to register changes
                ISite site = this.TabControl.Site;
                if ( site != null )
                {
                    // Raising changing and changed on the control lets the designer serialize the
                    // new tab's visible order.
                    IComponentChangeService IComponentService = site.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
                    if ( IComponentService != null )
                    {
                        try
                        {
                            //Call ComponentChanging and ComponentChanged for the TabControl
                            IComponentService.OnComponentChanging( this.TabControl, null );
                            IComponentService.OnComponentChanged( this.TabControl, null, null, null );
                        }
                        catch ( System.InvalidOperationException )
                        {
                            // I just want to ignore this exception. 
                            //
                        }
                        catch ( System.NullReferenceException )
                        {
                            // I just want to ignore this exception. There
                            // seems to be something in the components collection editor 
                            // that fails when we cancel.
                            // 
                        }
                    }
                }
			}

			UltraTab tab = value as UltraTab;

			//Check if TabControl has been set because TabControl is passed in in the constructor
			//and we dont want to to reset its value
			bool tabControlSet = false;
			// Records whether the tab already belonged to a control before GetTabFromObject binds
			// it, so default text is only given to tabs created here.
			if ( tab != null && tab.TabControl != null )
				tabControlSet = true;
			
			tab = this.GetTabFromObject( value );

			if ( tab == null )
				return -1;

			int returnValue = this.AddTabHelper(tab);

			//Check for text as well as this collection is also called from Add(key, text) which 
			//can have the fields text set.
			//Also, only do this when control is not being deserialized
			if ( !tabControlSet && 
				this.owningControl != null && 
				this.owningControl.IsDesignMode && 
				this.owningControl.Initialized )
			{
				// A tab added in the designer with no text gets the control's next default tab
				// text.
				if ( tab.Text == null || tab.Text.Length == 0 )
					tab.Text = this.owningControl.GetNewTabText();

				System.Drawing.Size size = tab.TabPage.Size;
			}

			return returnValue;
		}
		/// <summary>
		/// Creates a new UltraTab and adds it to the collection.
		/// </summary>
		public UltraTab Add()
		{
			return this.Add( "", "" );
		}
		/// <summary>
		/// Creates a new UltraTab and adds it to the collection.
		/// </summary>
		/// <param name="key">The key for the new UltraTab.</param>
		public UltraTab Add( string key )
		{
			return this.Add( key, "" );
		}
		/// <summary>
		/// Creates a new UltraTab with a specific key and text.
		/// </summary>
		/// <param name="key">The key for the new UltraTab.</param>
		/// <param name="text">The text for the new UltraTab.</param>
		public UltraTab Add( string key, string text )
		{
			if ( this.IsReadOnly )
				throw new NotSupportedException();

			// create a new UltraTab with a specific key if one was specified
			//
			UltraTab tab;
			// An empty or null key creates a tab without a key; a non-empty key must be unique or
			// ValidateKeyDoesNotExist rejects it.
			if (key != null && key.Length > 0)
			{
				// verify that the key for the new UltraTab is not a duplicate
				//
				this.ValidateKeyDoesNotExist(key);
				tab = new UltraTab( this.owningControl, key );
			}
			else
			{
				tab = new UltraTab( this.owningControl );
			}

			// set the text of the UltraTab if one was specified
			//
			if (text != null && text.Length > 0)
				tab.Text = text;

			// The first tab added becomes selected unless a selection exists or an inbox tab is
			// being converted.
			this.AddTabHelper(tab);

			// if this is the first tab added and there is no selected tab,
			// then make the first tab the selected tab
			//
			if (1 == this.Count && this.owningControl.SelectedTab == null && 
				!this.owningControl.ConvertingInboxTab)
				tab.Selected = true;

			return tab;
		}

		/// <summary>
		/// Adds an array of UltraTab to the collection.
		/// </summary>
		/// <param name="tabs">The tabs to add to the collection.</param>
		public void AddRange(UltraTab[] tabs)
		{
			if (this.IsReadOnly)
				throw new NotSupportedException();

			for (int i = 0; i < tabs.Length; i++)
			{
				this.Add(tabs[i]);
			}
		}
		#endregion //Add

		#region Clear
		/// <summary>
		/// Removes all items from the collection.
		/// </summary>
		public void Clear()
		{
			if ( this.IsReadOnly )
				throw new NotSupportedException();
			
			//you cannot clear if there is a data source also need to clear the List
			//in which the data resides
			this.ClearData();
		}
		#endregion //Clear

		#region GetEnumerator
		/// <summary>
		/// Returns a strongly typed TabEnumerator.
		/// </summary>
		public UltraTabsCollection.TabEnumerator GetEnumerator()
		{
            return new UltraTabsCollection.TabEnumerator( this );
		}
		#endregion //GetEnumerator

		#region Insert
		/// <summary>
		/// Inserts an UltraTab at a specific index.
		/// </summary>
		/// <param name="index">The zero-based index of where the new UltraTab will be inserted.</param>
		public UltraTab Insert(int index)
		{
			return this.Insert(index, "", "");
		}

		/// <summary>
		/// Inserts an UltraTab with a specifc key at a specific index.
		/// </summary>
		/// <param name="key">The key for the new UltraTab.</param>
		/// <param name="index">The zero-based index to where the UltraTab will be inserted.</param>
		public UltraTab Insert(int index, string key)
		{
			return this.Insert(index, key, "");
		}

		/// <summary>
		/// Inserts an UltraTab with a specific key and text at a specific index.
		/// </summary>
		/// <param name="index">The zero-based index to where the new UltraTab will be inserted.</param>
        /// <param name="key">The key for the new UltraTab.</param>
		/// <param name="text">The text for the new UltraTab.</param>
		public UltraTab Insert(int index, string key, string text)
		{
			// create a new UltraTab with a specific key if one was specified
			//
			UltraTab tab;
			// Unlike Add, this does not check IsReadOnly first; InsertTabHelper does so after the
			// tab has been built.
			if (key != null && key.Length > 0)
			{
				// verify that the key for the new UltraTab is not a duplicate
				//
				this.ValidateKeyDoesNotExist(key);
				tab = new UltraTab( this.owningControl, key );
			}
			else
			{
				tab = new UltraTab( this.owningControl );
			}

			// set the text of the UltraTab if one was specified
			//
			if (text != null && text.Length > 0)
				tab.Text = text;

			// insert the new UltraTab into the collection
			//
			this.InsertTabHelper(index, tab);

			// if this is the first tab added and there is no selected tab,
			// then make the first tab the selected tab
			//
			if(1 == this.Count && this.owningControl.SelectedTab == null)
				tab.Selected = true;

			return tab;
		}
		#endregion //Insert

		#region Remove
		/// <summary>
		/// Removes a specific UltraTab from the collection.
		/// </summary>
		/// <param name="value">The UltraTab to remove.</param>
		public void Remove(UltraTab value)
		{
			// Reentrant guard: removal raises notifications that may call back into Remove for the
			// same tab.
			if ( null != this.removingTab && this.removingTab == value )
				return;

			if (this.IsReadOnly)
				throw new NotSupportedException();

			if (value == null)
				throw new ArgumentNullException();

            this.removingTab = value;
			try
			{
				if ( value == this.TabControl.InitialSelectedTab )
					this.TabControl.InitialSelectedTab = null;

				// before we remove the tab, see which tab should be the next selected 
				// tab if the tab that is being removed is currently selected.
				//
                ITabItem nextSelectedTabItem = null;
				// The replacement is chosen before removal, since the tab manager needs the tab
				// still in place to find its neighbours. Order tried: previous selectable, next
				// selectable, previous visible, next visible.
				bool isTabSelected = value.Selected;
				if ( isTabSelected && this.TabControl != null 
					&& ! this.TabControl.Disposing && ! this.TabControl.IsDisposed )
				{
					// prefer a tab in the UIElemnetCollection first.
					//
                    nextSelectedTabItem = this.TabControl.TabManager.GetPreviousSelectableTabItem(value, false);
					if ( nextSelectedTabItem == null )
						nextSelectedTabItem = this.TabControl.TabManager.GetNextSelectableTabItem(value, false);
					// if there is no selectable tab then fall back to the previous
					// visible tab and then the next visible tab
					//
					if ( nextSelectedTabItem == null )
						nextSelectedTabItem = this.TabControl.TabManager.GetPreviousVisibleTabItem(value, false);

					if ( nextSelectedTabItem == null )
						nextSelectedTabItem = this.TabControl.TabManager.GetNextVisibleTabItem(value, false);
				}
			
				// We should only adjust theis is a valid visible tab. Rest don't matter.
				// 
				if ( value.Visible )
				{
					if ( this.visibleTabsCount  > 0 )
						this.visibleTabsCount--;
					this.TabControl.TabManager.Dirty( true, true, false );
				}

				value.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            
				// Clears the selection before removing so the control never points at a tab that
				// is no longer in the collection.
				if ( isTabSelected )
					this.owningControl.SetSelectedTab(null);

				// Read before InternalRemove, because removal can reset the visible index.
				int visibleIndex = value.VisibleIndex;
			
				this.InternalRemove( value );

				if ( visibleIndex >= 0 )
					this.owningControl.VisibleTabsWrapper.RemoveAt( visibleIndex );

				if ( null != nextSelectedTabItem )
				{
					// Marks layout dirty before selecting the replacement so selection works
					// against updated positions.
					this.owningControl.TabManager.Dirty( false, true, false );
                
					// make the tab we found above the selected tab.
					//
					this.owningControl.SetSelectedTab( nextSelectedTabItem as UltraTab );
				}
                
				// Call destroy tab page. Since ultra tab no longer inherits from control,
				// we need to manually unparent the tab page.
				// 
				value.DestroyTabPage();

				this.NotifyPropChange( UltraTabControlPropertyId.Tabs );
			}
			finally
			{
				this.removingTab = null;
			}
		}

		/// <summary>
		/// Removes an UltraTab in the collection at a specific index.
		/// </summary>
		/// <param name="index">The zero-based index of the UltraTab to remove</param>
		public void RemoveAt(int index)
		{
			this.Remove(this[index]);
        }
		#endregion // Remove
        #endregion // Public Methods and Properties

		#region Internal Methods


		/// <summary>
		/// Fills a bound control in the designer with 120 placeholder tabs, matching the
		/// design-time InitialCapacity.
		/// </summary>
		internal void AddDummyTabs()
		{
			UltraTab[] tabs = new UltraTab[120];

			for ( int i = 0; i < tabs.Length; i++ )
			{
				tabs[i] = new UltraTab( this.owningControl );
				this.owningControl.VisibleTabsWrapper.Add( tabs[i] );
			}

			this.List.AddRange( tabs );

			this.visibleTabsCount += tabs.Length;

			this.TabControl.TabManager.Dirty( true, true, true );
		}


		/// <summary>
		/// Removes the slot for a deleted row and shifts the ListIndex of every later tab down by
		/// one; a null slot at index also removes the visible list's null slot beside it.
		/// </summary>
		internal void BoundTabDeleted(int index)
		{
			UltraTab tab = this.List[ index ] as UltraTab;

            this.List.RemoveAt(index);

			if ( null != tab )
				this.owningControl.VisibleTabs.RemoveInternal(tab);
			else if ( index < this.owningControl.VisibleTabs.Count && null == this.owningControl.VisibleTabs.List[ index ] )
				this.owningControl.VisibleTabsWrapper.RemoveAt( index );

			// correct the ListIndex of any following UltraTabs; tabs after index now sit one
			// slot earlier, so each gets its new position; null slots not yet created are skipped.
			for ( int i = this.List.Count, j = index; j < i; j++ )
			{
				tab = this.List[ j ] as UltraTab;

				if ( null != tab )
					tab.InternalSetListIndex( j );
			}
        }

        
		/// <summary>
		/// Caches the Visible indices of the tabs before they become invisible, 
		/// so the original visible index can be resotred once they become visible.
		/// You need to call it before tab becomes invisible and call 
		/// RestoreVisibleIndices when tabs become visible again.
		/// </summary>
		internal void CacheVisibleIndices( )
		{
			int count = this.Count;
			for ( int i = 0; i < count; i++ )
			{
				UltraTab tab = this.GetItem( i ) as UltraTab;
				if ( null != tab && null == tab.VisibleOrderSerializer )
					tab.CacheVisibleIndex( );
			}
		}
        
        #region ClearData

        /// <summary>
		/// A method that subclasses can invoke to clear the items in the
		/// satellite list.    
        /// </summary>
        internal void ClearData()
        {
            // Unhooks each tab, detaches it and empties both the tab list and visible tab list
            // together so their counts stay equal.
            int count = this.List.Count;

			if ( count < 1 )
				return;

			for ( int i = 0; i < count; i ++ )
			{
				if ( this.List[i] != null )
				{
					((UltraTab)this.List[i]).SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                // do not destroy the tab pages at design time
                if ( !this.owningControl.IsDesignMode )
                    ((UltraTab)this.List[i]).DestroyTabPage();
                
                ((UltraTab)this.List[i]).InternalOnRemovedFromCollection(this);
				}
			}

            this.List.Clear();
            this.TabControl.VisibleTabs.ClearInternal(); 
            
            this.visibleTabsCount = 0;

			this.TabControl.TabManager.Dirty( true, true, false );

			this.NotifyPropChange( UltraTabControlPropertyId.Tabs );
        }

        #endregion // ClearData
		
		#region ClearVisibleOrderSerializers
		/// <summary>
		/// Clears the serializer objects from the UltraTabs in which they are stored in.
		/// </summary>
		internal void ClearVisibleOrderSerializers( )
		{
			int count = this.List.Count;
			for ( int i = 0; i < count; i++ )
			{
				if ( null != this.List[ i ] )
					((UltraTab)this.List[ i ]).VisibleOrderSerializer = null;
			}
		}
		#endregion //ClearVisibleOrderSerializers
				
		#region EnsureInternalListCapacity

		/// <summary>
		/// Only bound collections grow, and never past the data list's count; new slots are null
		/// and filled lazily by InternalGetTab. The visible list grows by the same nulls so both
		/// stay parallel.
		/// </summary>
		internal void EnsureInternalListCapacity( int capacity )
		{
			if ( this.IsBound )
			{
				// Get the IList being managed by UTC. IMPORTANT! We are not calling
				// TabStrip.List to prevent it from correcting display lists.
				//
				IList tabs = this.DataList;

				if ( tabs == null )
				{
					// dont have an exception for now
					ArrayList list = new ArrayList();
					// With no data list this indexing into an empty ArrayList always throws, which
					// ends the call before the list is read.
					object temp = list[capacity - 1];
				}

				if ( capacity > this.List.Count && capacity <= tabs.Count )
				{
					object[] toInitialCapacity = new object[ capacity - this.List.Count ];
					this.List.AddRange( toInitialCapacity );
					this.TabControl.VisibleTabs.AddRangeInternal( toInitialCapacity );
				}
			}
		}
		#endregion // EnsureInternalListCapacity
    
		#region RepositionTab
        
		/// <summary>
		/// Re-positions the specified tab to be placed before or after the specified tab
		/// </summary>
		/// <param name="tabToMove">The tab being repositioned</param>
		/// <param name="relativeTab">an UltraTab relative to which to reposition</param>
		/// <param name="relativePosition">The position (Before, After) relative to the specified tab</param>
		internal void RepositionTab( UltraTab tabToMove, UltraTab relativeTab, RelativePosition relativePosition)
		{
			// A tab not in the collection is left alone.
			int tabToMoveIndex = tabToMove.Index;
			// If the tab is not within the collection return
			if ( tabToMoveIndex < 0 )
				return;
			
			// First remove the tab
			this.List.RemoveAt(tabToMoveIndex);
			int relativeTabIndex;
			if(relativeTab != null)
				relativeTabIndex = this.List.IndexOf(relativeTab);
			else
				relativeTabIndex = -1;

			int newIndex  = -1;

			// After with no relative tab places the tab first; Before with no relative tab places
			// it last.
			if (relativePosition != RelativePosition.BeforeTargetItem)
			{
				if ( relativeTabIndex < 0 )
				{
					newIndex = 0;
				}
				else
				{
					newIndex = relativeTabIndex + 1;
				}
			}
			else if ( relativeTabIndex < 0 )
			{
				newIndex = this.List.Count;
			}
			else
			{
                // If position is before just insert it at the relative tab index.
				newIndex = relativeTabIndex;
			}

			// The tab was removed so insert it at the  specified index.
			this.List.Insert(newIndex, tabToMove);
        }
        #endregion RepositionTab
        
        #region ResetTabListInfo
        
		/// <summary>
		/// Resets the ListObject and ListIndex info on the specified tab to the indicated values;
		/// ensures that the tab is at that list index within the collection.
		/// </summary>
		/// <param name="tab">The tab being repositioned</param>
		/// <param name="listIndex">The new list index</param>
		/// <param name="listObject">The new list object</param>
        internal void ResetTabListInfo( UltraTab tab, int listIndex, object listObject )
        {
            tab.ResetListIndex( listIndex, listObject );

			// Keeps the tab's position in the collection equal to its list index; a negative index
			// on either side leaves the order unchanged.
			int currentTabIndex = this.IndexOf( tab );
			
			if ( currentTabIndex >= 0 && listIndex >= 0 && currentTabIndex != listIndex )
			{
				this.List.RemoveAt( currentTabIndex );
				this.List.Insert( listIndex, tab );
			}
        }
		#endregion ResetTabListInfo

		#region SyncTabOrder
		/// <summary>
		/// Syncs the Tabs wiht the passed in list in case of bound data.
		/// </summary>
		/// <param name="boundList">The bound list</param>
		internal void SyncTabOrder( IList boundList )
		{
			# region Happy Path

			//If passed in list is null or is empty, return without doing anything
			//because there is nothing to be done.
			if ( boundList == null || boundList.Count < 1 )
				return;

			#endregion //Happy Path

			#region Populate Hashtable Of List Objects

			//Create a hash table for the passed in array with a capacity same as
			//the count of the passed in array
			Hashtable listToObjectMap = new Hashtable( boundList.Count, 0.9f );
            
			// One item whose comparison object is null aborts the whole sync and leaves the tabs
			// untouched.
			bool allListObjectsNonNull = true;
			
			//Iterate thru the list and add ListIndex and corresponding object to the hash
			for( int i = 0; i < boundList.Count; i++ ) 
			{
				//Get the object from the list
				object listObject = boundList[i];
				object comparisionListObject = this.GetObjectForTabComparison( listObject );
				//If listObject is null, then just return with out doing anything
				if ( comparisionListObject == null )
				{
					allListObjectsNonNull = false;
					break;
				}
           
				//Create an instance of ListObjectHolder class, which makes the listObject
				//a key for the tab's listIndex.
				ListObjectHolder listObjectHolder = 
					new ListObjectHolder( listObject, comparisionListObject, i );

                //Add the object to the hash table with the pair as the ListIndex
                listToObjectMap[listObjectHolder] = listObjectHolder;
			}

			if ( !allListObjectsNonNull )
				return;

			#endregion //Populate Hashtable Of List Objects

			#region Purgin and Rebuilding

			//Create an array of Tabs with same count as the bound list
			UltraTab[] newTabs = new UltraTab[ boundList.Count ];
           
			//for keeping track of all existing tabs that are reused
			int tabsToBePurged = 0;

			//reset this to 0
			this.visibleTabsCount = 0;

			//An array list to store the tabs to be purged
			ArrayList disposableTabs = new ArrayList();
        
			#region Purge Tabs for Non Existing List Objects
			// Walks the raw list: slots may be null, and going through GetItem would create a tab
			// for every bound row.
			for ( int i = 0; i < this.List.Count; i ++ )
			{
                //Danger, get the tab from theactual list. there may some null entries
                //in the list. Don't use the virutal list or else the list will we populated
                //with the number of tabs in the boundlist
                //
				UltraTab tab = this.List[ i ] as UltraTab;

				//Since tab can be null we need a new listobjectholder which is going to 
				//be null as well for making the existing tabs null.
				ListObjectHolder holder = null;

				//Now proceed if tab is valid and the list object is valid
				if ( tab != null && tab.ListObject != null )
				{
					//Get the List object from the tab
					object listObject = tab.ListObject;
					//Get the comparsion object
					object comparisionListObject = this.GetObjectForTabComparison( listObject );
					//Try to create a new ListObjectHolder based on the tab's list object
					//and the list index
					if ( comparisionListObject != null )
					{
						// Looks up by row identity; the index in this probe holder does not affect
						// the match.
						holder = (ListObjectHolder)listToObjectMap[ new ListObjectHolder( listObject, comparisionListObject, tab.ListIndex ) ];
					}
				}

				//If the holder is null then add that tab to the disposableTabs.
				if ( holder == null )
				{
					//Since tab can be null we need to check for it.
					if ( tab != null )
						disposableTabs.Add( tab );

					//We need to lose this tab
					this.List[ i ] = null;
				}
				else
				{
					//If the list index is already occupied then the tab there is
					//added to the purged tabs
					int listIndex = holder.listIndex;
                
					// When two existing tabs map to the same row, the earlier one is dropped and
					// the later one is kept.
					if ( newTabs[ listIndex ] != null && newTabs[ listIndex ] != tab )
						disposableTabs.Add( newTabs[ listIndex ] );
					
					//now we increment the tabsToBePurges coutner by 1
					tabsToBePurged ++;
					//We reuse this tab by hooking it up with the proper index in
					//the newTabs[] array
					newTabs[ listIndex ] = tab;

					//Re-init the tabs
					tab.InternalSetListIndex( listIndex );
					tab.InternalSetListObject( holder.listObject );
				}
                
				//Null out this index
				this.List[ i ] = null;
			}
			#endregion Purge Tabs for Non Existing List Objects

			#region Rebuilding Remaining Tabs

			//The visible tabs need to be rebuilt if any tab was dropped or is missing
			bool tabsChanged = disposableTabs.Count != 0 || 
				tabsToBePurged != boundList.Count || 
				tabsToBePurged != this.List.Count;

            // Every slot was nulled above, so clearing loses no tab; all reused tabs live in
            // newTabs.
            this.List.Clear();
			
			//Make the Tabs array list capacity as large are the new tabs array
			this.List.Capacity = newTabs.Length;

            // Keep track of tabs we need to indicate are data initialized.
            //
            ArrayList upcomingTabs = new ArrayList();

			//Add the tabs down there in our Tabs array list
			for ( int i = 0; i < newTabs.Length; i++ )
			{
				//create a tab here if one does not exist based on the index
				if ( newTabs[ i ] == null ) 
				{
					// Rows with no surviving tab get a new tab now, and are raised as data
					// initialized only after the whole list is in place.
					newTabs[ i ] = new UltraTab( this.TabStripControl, i );
					
					//set the list index
					newTabs[ i ].InternalSetListIndex( i );
					
					//Set the list object
					newTabs[ i ].InternalSetListObject( boundList[ i ] );

                    upcomingTabs.Add(newTabs[i]); 

					tabsChanged = true;
				}

				if ( newTabs[i].Visible )
					this.visibleTabsCount++;

				this.List.Add( newTabs[ i ] );
			}

			// The visible list mirrors newTabs in bound order whenever the set changed, so any
			// custom visible order is lost.
			if ( tabsChanged )
			{
				this.TabControl.VisibleTabs.ClearInternal();
				this.TabControl.VisibleTabs.AddRangeInternal( newTabs );
			}

            // Invoke the TabDataInitialized after the tabs are in place.
            //
            for (int i = 0; i < upcomingTabs.Count; i++)
            {
                this.TabControl.RaiseEvent(UltraTabControlEventId.TabDataInitialized, new TabDataInitializedEventArgs((UltraTab)upcomingTabs[i], false));
            }

			if ( tabsChanged )
			{
				// A first-displayed or selected tab that was dropped is replaced by the first
				// visible or selectable one.
				if ( ! this.List.Contains( this.TabControl.FirstDisplayedTab ) )
					this.TabControl.TabManager.FirstDisplayedTabItem = this.TabControl.TabManager.FirstVisibleTabItem as UltraTab;
				if ( ! this.List.Contains( this.TabControl.SelectedTab ) )
					this.TabControl.SelectedTab = this.TabControl.VisibleTabs.FirstSelectableTab;
			}

			#endregion // Rebuilding Remaining Tabs

			#endregion //Purgin and Rebuilding
		}
		#endregion //SyncTabOrder
        
        #endregion Internal Methods

        #region Private Methods

        #region AddTabHelper

        private int AddTabHelper( UltraTab tab )
        {
            // Order here: hook notifications, add, count visibility, add to the visible list, bind
            // to the control, then notify.
            if (this.IsReadOnly)
                throw new NotSupportedException();

			// attach prop change notifications to the new UltraTab
			//
			tab.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            
			// Add and Insert should return the inserted index.
			//
			int index = this.InternalAdd( tab );
            
			if ( tab.Visible )
			{
				this.visibleTabsCount++;
				this.TabControl.TabManager.Dirty( true, true, false );
			}

			this.owningControl.VisibleTabsWrapper.Add( tab );

            if ( null != this.owningControl )
                tab.InitControl( this.owningControl );

			this.NotifyPropChange( UltraTabControlPropertyId.Tabs );
			return index;
        }

        #endregion //  AddTabHelper

		#region GetObjectForTabComparison

		/// <summary>
		/// Returns the DataRow for a DataRowView, so views of the same row compare as one object;
		/// any other object is returned unchanged.
		/// </summary>
		internal object GetObjectForTabComparison( object listObject )
		{
			// the DataRowView does not implement IComparable but the underlying DataRow does
			// so if we have the current position object as a DataRowView, make it the DataRow
			// so comparison / sorting can operate properly
			//
			DataRowView dataRowView = listObject as DataRowView;
			if ( null != dataRowView )
				return dataRowView.Row;

			return listObject;
		}
		#endregion // GetObjectForTabComparison

        /// <summary>
        /// Vet the parameter 'value' to determine if it is a valid UltraTab.
        /// </summary>
        /// <param name="value">Object to examine</param>
        /// <returns>Returns an object of type UltraTab.</returns>
        private UltraTab GetTabFromObject(object value)
        {
            UltraTab tab = value as UltraTab;

            if ( tab == null )
                throw new ArgumentException(SR.GetString("LE_ArgumentException_1"));

            // A tab with no control is bound to this one; a tab owned by another control is
            // rejected.
            if (tab.TabControl == null)
                tab.InitControl(this.owningControl);
            else if ( tab.TabControl != this.owningControl)
                throw new ArgumentException(SR.GetString("LE_ArgumentException_2"));

            return tab;
        }
        #region InsertTabHelper

        private void InsertTabHelper(int index, UltraTab tab)
        {
            if (this.IsReadOnly)
                throw new System.NotSupportedException();

			// The new tab's visible slot follows the tab just before index (clamped to the last
			// tab), or takes the first tab's slot when inserting at 0; an empty collection uses 0.
			int visibleIndex = 0;
			if ( this.List.Count > 0 )
			{
				if ( index > 0 )
					visibleIndex = this.InternalGetTab( Math.Min( index - 1, this.List.Count - 1) ).VisibleIndex + 1;
				else
					visibleIndex = this.InternalGetTab( 0 ).VisibleIndex;
			}
	            
			// attach prop change notifications to the new UltraTab
			//
			tab.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    
			base.InternalInsert( index, tab );

			if ( tab.Visible )
			{
				this.visibleTabsCount++;
				this.TabControl.TabManager.Dirty( true, true, false );
			}

			this.owningControl.VisibleTabsWrapper.Insert( visibleIndex, tab );
            
			this.NotifyPropChange( UltraTabControlPropertyId.Tabs );
        }

        #endregion //  InsertTabHelper

		#region InternalGetTab
		
		private UltraTab InternalGetTab(int index) 
		{
			// An empty slot in a bound collection gets a tab made on demand for the row at that
			// index, counted and hooked like any other tab.
			UltraTab tab = this.List[index] as UltraTab;

			// Only init it - i.e. don't attempt to sync it. If it's not initialized
			// then assume that it represents the actual tab.
			//
			if ( null == tab && null != this.TabStripControl )
			{
				tab = new UltraTab( (UltraTabStripControl)this.owningControl, index );
				tab.InternalSetListObject( this.TabStripControl.List[ index ] );

				this.TabControl.RaiseEvent( UltraTabControlEventId.TabDataInitialized,
					new TabDataInitializedEventArgs( tab, false ) );

				// Hook up event
				tab.SubObjectPropChanged += this.SubObjectPropChangeHandler;

				if ( tab.Visible )
					this.visibleTabsCount++;
				this.List[ index ] = tab;
            }

			return tab;
		}
		#endregion //InternalGetTab

        #endregion  Private Methods

		bool System.Collections.IList.Contains( object value )
		{
			return this.Contains(value);
		}

		
	}
}
