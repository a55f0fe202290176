namespace Infragistics.Win.UltraWinTabControl
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Data;
	using System.Windows.Forms;
	using System.Security.Permissions;
	using System.Globalization;
    using Infragistics.Win.UltraWinTabs;
	using Infragistics.Shared;

	/// <summary>
	/// Windows Forms control that displays a strip of tabs which can be populated from a data source.
	/// </summary>
	[ToolboxBitmap(typeof(UltraTabStripControl)), UltraLicenseAttribute("UltraTabStripControl")]
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	public class UltraTabStripControl : UltraTabControlBase, IUltraLicensedComponent
	{
		#region Member Variables

		private UltraLicense license = null;

		// Data binding properties
        private object dataSource = null;
        private string dataMember = string.Empty;

        private string tabKeyMember = string.Empty;
        private string tabTextMember = string.Empty;
        private string toolTipTextMember = string.Empty;
        private string sortMember = string.Empty;

        private bool inSetDataBinding = false;
        private bool inPositionChanged = false;

        private int sortVersion     = 0;
        private int listObjectVersion   = 1;
        private int listObjectVersionSynched = 1;

        private bool inSyncListObjects = false;

        private System.Windows.Forms.BindingManagerBase bindingManager = null;

        private System.ComponentModel.PropertyDescriptor tabKeyMemberDescriptor     = null;
        private System.ComponentModel.PropertyDescriptor tabTextMemberDescriptor    = null;
        private System.ComponentModel.PropertyDescriptor toolTipTextMemberDescriptor   = null;
        private System.ComponentModel.PropertyDescriptor sortMemberDescriptor = null;

        private SortDirection sortDirection = Infragistics.Win.UltraWinTabControl.SortDirection.Ascending;

        private UltraTab lastAddedTab = null;

        #endregion Member Variables

		#region Constructors

		/// <summary>
		/// Constructor for UltraTabStripControl
		/// </summary>
		public UltraTabStripControl()
		{
            // Using a try/catch here is necessary to avoid problems
            // with the license validation
            //
            try
            {
                // A missing licence file is tolerated, leaving license null. Other validation
                // failures propagate out of the constructor.
                this.license = LicenseManager.Validate(typeof(UltraTabStripControl), this) as UltraLicense;
            }
            catch (System.IO.FileNotFoundException) {}
		}

		#endregion // Constructors      

		#region Properties

		/// <summary>
		/// Gets access to the About box in the designer.
		/// </summary>
		[LocalizedDescription("LD_UltraTabStripControl_P_About")]
        [LocalizedCategory("LC_Design") ]
		[DesignOnly( true )]
		[Editor( typeof( Infragistics.Shared.AboutDialogEditor ), typeof( UITypeEditor ) )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		public object About
		{
			get 
			{ 
				return null;
			}
		}

		#endregion Properties

		#region IUltraLicensedComponent.License

		// returns the license object for this component 
		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get { return license; }
		}

		#endregion // IUltraLicensedComponent.License

		#region Events

		/// <summary>
		/// Gets called whenever the tab stripe requests data to be loaded in its data island, requiring the container to set the data properties of a tab object. 
		/// </summary>
		[LocalizedDescription("LD_UltraTabStripControl_E_TabDataInitialized")]
		public event TabDataInitializedEventHandler TabDataInitialized
		{
			add 
			{
				this.Events.AddHandler( UltraTabStripControl.EVENT_TABDATAINITIALIZED, value );
			}
			remove 
			{
				this.Events.RemoveHandler( UltraTabStripControl.EVENT_TABDATAINITIALIZED, value );
			}
		}

		private static readonly object EVENT_TABDATAINITIALIZED = new object();

		/// <summary>
		/// Fires TabDataInitialized event.
		/// </summary>
		protected virtual void OnTabDataInitialized(TabDataInitializedEventArgs e)
		{
			if ( e == null )
			{
				throw new ArgumentException(SR.GetString("LE_V2_Exception_3"));
			}
			// get cached event handler reference
			TabDataInitializedEventHandler eventHandler = (TabDataInitializedEventHandler)this.Events[UltraTabStripControl.EVENT_TABDATAINITIALIZED];
			if (eventHandler != null)
			{
				// invoke the delegate
				eventHandler(this, e);
			}
		}

		internal void RaiseTabDataInitialized(TabDataInitializedEventArgs e)
		{
			this.OnTabDataInitialized(e);
		}
			
		#endregion Events

		#region Base Class Overrides

		/// <summary>
		/// Performs cleanup needed when the control is disposed.
		/// </summary>
		/// <param name="disposing">True if being disposed versus garbage collected</param>
		protected override void Dispose( bool disposing )
		{
			// our cleanup code needs to happen while we have access to
			// our private data
			if( disposing )
			{
				// Data source handlers are removed before the base dispose, so no list events
				// reach a control that has been disposed.
				this.UnWireDataSource();

				if ( null != this.license )
				{
					this.license.Dispose();
					this.license = null;
				}
				
			}
			base.Dispose( disposing );
		}

		#endregion Base Class Overrides

		#region Public Methods
		// The following properties and methods handle binding the
		// associated Tabs to a data source
		//
        /// <summary>
        /// Returns or sets a data object to use for loading the contents of the tab control.
        /// </summary>
		[TypeConverter("System.Windows.Forms.Design.DataSourceConverter, System.Design"  )]
		[LocalizedDescription("LD_UltraTabStripControl_P_DataSource")]
		[LocalizedCategory("LC_Data")]
		[RefreshProperties( RefreshProperties.All )]
		[DefaultValue( null )]
		public object DataSource
		{
			get
			{
				return this.dataSource;
			}
			set
			{
				// Assigning an equal source does nothing. Assigning null when the current source
				// is already null still runs through and rebinds.
				if (dataSource != null && dataSource.Equals(value))
					return;

                // The Disposed handler is moved from the old component to the new one, so a
                // disposed source unbinds itself and only the current source is watched.
                if (dataSource != null && dataSource is IComponent)
                    ((IComponent)dataSource).Disposed -= new EventHandler(OnDataSourceDisposed);

				dataSource = value;

                if (dataSource is IComponent)
                    ((IComponent)dataSource).Disposed += new EventHandler(OnDataSourceDisposed);

                SetDataBinding(dataSource, this.dataMember);
				
				// Let the designer know we've changed this property
				//				
				NotifyPropChange( UltraTabControlPropertyId.DataSource  );
			}
		}

        /// <summary>
        /// Returns or sets the string specifying which member of the data source the tab control should 
        /// use for populating itself. Specifying the member is necessary when the supplied DataSource 
        /// refers to an IList object and otherwise has no effect. 
        /// </summary>
		[LocalizedDescription("LD_UltraTabStripControl_P_DataMember")]
		[LocalizedCategory("LC_Data")]
		[RefreshProperties( RefreshProperties.All )]
		[Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]  
		[DefaultValue( "" )]
		public string DataMember
		{
			get
			{
				return this.dataMember;
			}
			set
			{
				// A null value is normalised to an empty string, so null and "" are treated as the
				// same member.
				if (dataMember != null && dataMember.Equals(value))
					return;

				// in c#, this can technically be null, 
				// so convert it to string.empty
				//
                this.dataMember = (value == null) ? string.Empty : value;
				
                SetDataBinding(this.dataSource, this.dataMember);

				// Let the designer know we've changed this property
				//
				NotifyPropChange( UltraTabControlPropertyId.DataMember  );
			}
		}

        /// <summary>
        /// Gets/sets the sort direction that indicates whether or not the tabs will be sorted in ascending 
        /// order, descending order, or not at all.
        /// </summary>
        [LocalizedDescription("LD_UltraTabStripControl_P_SortDirection")]
		[DefaultValue( SortDirection.Ascending )]
		[LocalizedCategory("LC_Data")]
		public SortDirection SortDirection
		{
			get
			{ 
				return this.sortDirection; 
			}
			set
			{
				if ( this.sortDirection != value )
				{
                    // The value is validated only when it differs from the current one. Undefined
                    // enum values are rejected before sortVersion changes.
                    if (!System.Enum.IsDefined(typeof(SortDirection), value))
                        throw new ArgumentException();

					this.sortDirection = value;
					// Bumping the version marks the current tab order as stale, so the tabs are
					// re-sorted the next time the version is checked.
					this.sortVersion++;

					NotifyPropChange( UltraTabControlPropertyId.SortDirection );	
				}
			}
		}

        /// <summary>
        /// Returns or sets a string containing the name of a property on the data source to use when 
        /// sorting the tabs. 
        /// </summary>
		[LocalizedDescription("LD_UltraTabStripControl_P_SortMember")]
        [LocalizedCategory("LC_Data")]
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[DefaultValue( "" )]
		public string SortMember
		{
			get
			{
				return this.sortMember;
			}
			set
			{
				// Only the last segment of a dotted path is kept. For example,
				// "Orders.Customer.Name" becomes "Name", because descriptors are matched against
				// item property names only.
				string sort = StripMember( value );

				if ( this.sortMember != sort )
				{
					this.sortMember = sort;
					this.sortVersion++;
					
					// the property will have to be refetched, as it could be different
					//				
					InitializePropertyDescriptors( );

					NotifyPropChange( UltraTabControlPropertyId.SortMember );	
				}
			}
		}

        /// <summary>
        /// Returns or sets a string indicating which property of the data objects to use when setting the 
        /// tab's key.
        /// </summary>
		[LocalizedDescription("LD_UltraTabStripControl_P_TabKeyMember")]
        [LocalizedCategory("LC_Data")]
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[DefaultValue( "" )]
		public string TabKeyMember
		{
			get
			{ 
				return this.tabKeyMember;
			}
			set
			{
                string tabKey = this.StripMember(value);

				if ( this.tabKeyMember != tabKey )
				{
					this.tabKeyMember = tabKey;

					// the property will have to be refetched, as it could be different
					//
					this.InitializePropertyDescriptors( );

					NotifyPropChange( UltraTabControlPropertyId.TabKeyMember );
				}
			}
		}

        /// <summary>
        /// Returns or sets a string indicating which property of the data objects to use when setting the 
        /// tabs' text associated with the tabs. 
        /// </summary>
   		[LocalizedDescription("LD_UltraTabStripControl_P_TabTextMember")]
		[LocalizedCategory("LC_Data")]
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[DefaultValue( "" )]
		public string TabTextMember
		{
			get
			{ 
				return this.tabTextMember; 
			}
			set
			{
                string tabText = this.StripMember(value);

				if ( this.tabTextMember != tabText )
				{
					this.tabTextMember = tabText;

					// the property will have to be refetched, as it could be different
					//				
					InitializePropertyDescriptors( );

					NotifyPropChange(  UltraTabControlPropertyId.TabTextMember  );	
				}
			}
		}

        /// <summary>
        /// Returns or sets a string indicating which property of the data objects to use when setting the 
        /// tabs' tooltip text.
        /// </summary>
   		[LocalizedDescription("LD_UltraTabStripControl_P_ToolTipTextMember")]
		[LocalizedCategory("LC_Data")]
		[Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing" )]
		[DefaultValue( "" )]
		public string ToolTipTextMember
		{
			get
			{ 
				return this.toolTipTextMember;
			}
			set
			{
				string toolTipText = this.StripMember( value );

				if ( this.toolTipTextMember != toolTipText )
				{
					this.toolTipTextMember = toolTipText;

					// the property will have to be refetched, as it could be different
					//
					this.InitializePropertyDescriptors( );

					NotifyPropChange( UltraTabControlPropertyId.ToolTipTextMember );
				}
			}
		}

		#endregion Public Methods

        #region Internal Methods

        internal System.Boolean InPositionChanged
        {
            get
            {
                return this.inPositionChanged;
            }
        }

        internal System.ComponentModel.IBindingList BindingList
        {
            get
            { 
                return (this.bindingManager is CurrencyManager) ? ((CurrencyManager)this.bindingManager).List as IBindingList : null;
            }
        }

        internal System.Collections.IList List
        {
            get
            { 
                return (this.bindingManager is CurrencyManager) ? ((CurrencyManager)this.bindingManager).List : null;
            }
        }

        internal System.Int32 ListObjectVersion
        {
            get
            {
                return this.listObjectVersion;
            }
        }

        internal System.Int32 ListObjectVersionSynched
        {
            get
            {
                return this.listObjectVersionSynched;
            }
        }
  
        internal System.ComponentModel.PropertyDescriptor SortMemberDescriptor
        {
            get
            {
                return this.sortMemberDescriptor;
            }
        }

        internal System.ComponentModel.PropertyDescriptor TabKeyMemberDescriptor
        {
            get
            {
                return this.tabKeyMemberDescriptor;
            }
        }

        internal System.ComponentModel.PropertyDescriptor TabTextMemberDescriptor
        {
            get
            {
                return this.tabTextMemberDescriptor;
            }
        }

        internal System.ComponentModel.PropertyDescriptor ToolTipTextMemberDescriptor
        {
            get
            {
                return this.toolTipTextMemberDescriptor;
            }
        }

        internal System.Int32 SortVersion
        {
            get
            {
                return this.sortVersion;
            }
        }

        #endregion Internal Methods

        #region Public Methods

        /// <summary>
        /// Returns the index of the list entry from which a tab was populated. The index is -1 if the tab is not bound.
        /// </summary>
        public int GetListIndexFromTab(UltraTab tab)
        {
            if (tab == null)
                throw new ArgumentNullException(SR.GetString("LE_V2_Exception_14"));

            return tab.ListIndex;
        }

        /// <summary>
        /// Returns the object from which a tab was populated. The method returns null if the tab is not bound.
        /// </summary>
        public object GetListObjectFromTab(UltraTab tab)
        {
            if (tab == null)
                throw new ArgumentNullException(SR.GetString("LE_V2_Exception_14"));

            return tab.ListObject; 
        }

        /// <summary>
        /// Returns the tab corresponding to a given list index. The method returns null if there is no
        /// tab corresponding to the list index.
        /// </summary>
        /// <param name="listIndex"></param>
        /// <returns></returns>
        /// <remarks>
        /// <p class="body">The method doesn't require the tab collection to be a one-to-one mapping of tabs to items in the list.</p>
        /// <p class="body">The method throws an exception if the list index is invalid.</p>
        /// </remarks>
        public UltraTab GetTabFromListIndex(int listIndex)
        {
            if (listIndex < 0 || this.List == null || listIndex >= this.List.Count)
                throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_15"));

            // List objects are synced first so that each tab's ListIndex reflects the current list
            // before it is compared.
            this.SyncListObjects();

            // Fast path: tabs are usually in list order, so the tab at the same index is checked
            // first. The full scan only runs when sorting or moves have broken the one-to-one
            // order.
            if (this.Tabs[listIndex].ListIndex == listIndex)
                return this.Tabs[listIndex];

            foreach (UltraTab tab in this.Tabs)
            {
                if (tab.ListIndex == listIndex)
                    return tab;
            }

            return null;
        }

        /// <summary>
        /// Returns the tab corresponding to a given object in the list. The method returns null if there is no
        /// tab bound to the object.
        /// </summary>
        /// <param name="listObject"></param>
        /// <returns></returns>
        /// <remarks>
        /// <p class="body">The method doesn't require the tab collection to be a one-to-one mapping of tabs to the items in the list.</p>
        /// <p class="body">The method compares the given object with the ListObject property on the tabs. Therefore, it may seem, for
        /// example, that the method returns a non-null value for an object that is not part of the list. However, if the bound object
        /// of the tab is identical to the given object, the method returns the tab even though the given object is not part of the list.</p>
        /// </remarks>
        public UltraTab GetTabFromListObject(object listObject)
        {
            this.SyncListObjects();

            UltraTabsCollection tabs = this.Tabs;

            // Objects are compared both by reference and by the collection's comparison object.
            // This lets a tab match an equivalent object even when the list has handed out a
            // different instance, for example a new row view.
            object listIndexObject = tabs.GetObjectForTabComparison(listObject);

            foreach (UltraTab tab in tabs)
            {
                if (tab.ListObject == listObject)
                    return tab;

                if (listIndexObject == tabs.GetObjectForTabComparison(tab.ListObject))
                    return tab;
            }

            return null;
        }

        /// <summary>
        /// Sets the data source and data member at the same time and provides the means to
        /// disable the dynamic creation of property descriptors. 
        /// </summary>
        /// <param name="dataSource"></param>
        /// <param name="dataMember"></param>
        public void SetDataBinding(object dataSource, string dataMember) 
        {
            // Both fields are stored even while initializing or re-entering, so a later call, or
            // VerifyBindingManagerInitialized, binds to the latest values.
            this.dataSource  = dataSource;
            this.dataMember  = dataMember;

            if (this.Initializing)
                return;

            // avoid infinite recursion with OnListManagerSet
            if (this.inSetDataBinding)
                return;

            this.inSetDataBinding = true;

            try
            {
                // The old manager's handlers are removed before it is replaced. Otherwise events
                // from the previous list would keep reaching this control.
                this.UnWireDataSource();

                if (this.DataSource != null && this.BindingContext != null)
                    this.bindingManager  = this.BindingContext[this.DataSource, this.DataMember]; 
                else 
                    this.bindingManager  = null;

                this.OnListManagerSet();
               
                // Capacity for every list item is reserved up front, so building the tabs does not
                // grow the internal list one step at a time.
                if (this.bindingManager != null && this.List != null && this.List.Count > 0)
                    this.Tabs.EnsureInternalListCapacity(this.List.Count);
            }
            finally
            {
                this.inSetDataBinding = false;
            }
        }

        #endregion Public Methods

        #region Private Methods

        private void InitializePropertyDescriptors() 
        {
            this.sortMemberDescriptor = null;

            this.tabKeyMemberDescriptor = null;
            this.tabTextMemberDescriptor = null;
            this.toolTipTextMemberDescriptor = null;

            // All descriptors are cleared first, so an unbound or uninitialized control ends up
            // with none rather than stale ones from a previous source.
            if (this.dataSource == null || this.bindingManager == null || !this.Initialized)
                return;

            PropertyDescriptorCollection itemProperties = DataBindingUtils.GetItemProperties(this.bindingManager,
                                                                                             new DataBindingUtils.ValuePropertyDescriptorCreator(GetItemPropertiesCreator));

            PropertyDescriptor firstProperty = null;

            foreach (PropertyDescriptor descriptor in itemProperties) 
            {
                // Properties that are child lists (IList but not arrays) cannot give a tab a key,
                // text or tooltip, so they are skipped, and they are also never chosen as the
                // fallback first property.
                if (typeof(IList).IsAssignableFrom(descriptor.PropertyType) && !typeof(Array).IsAssignableFrom(descriptor.PropertyType))
                    continue;

                firstProperty = firstProperty ?? descriptor;

                // Member names are matched case-sensitively using the current culture. When
                // several properties share a name, the first one found wins.
                if ((sortMember != null ) && (sortMemberDescriptor == null) && string.Compare(sortMember, descriptor.Name, false, CultureInfo.CurrentCulture) == 0)
                    this.sortMemberDescriptor = descriptor;
                if ((tabKeyMember != null ) && (tabKeyMemberDescriptor == null) && string.Compare(tabKeyMember, descriptor.Name, false, CultureInfo.CurrentCulture) == 0)
                    this.tabKeyMemberDescriptor = descriptor;
                if ((tabTextMember != null ) && (tabTextMemberDescriptor == null) && string.Compare(tabTextMember, descriptor.Name, false, CultureInfo.CurrentCulture) == 0)
                    this.tabTextMemberDescriptor = descriptor;
                if ((toolTipTextMember != null ) && (toolTipTextMemberDescriptor == null) && string.Compare(toolTipTextMember, descriptor.Name, false, CultureInfo.CurrentCulture) == 0)
                    this.toolTipTextMemberDescriptor = descriptor;
            }

            // Tabs always get some caption: when no text member is found, the key member is used,
            // and failing that the first scalar property of the item.
            if (this.tabTextMemberDescriptor == null)
            {
                if (this.tabKeyMemberDescriptor != null)
                    this.tabTextMemberDescriptor = this.tabKeyMemberDescriptor;
                else
                    this.tabTextMemberDescriptor = firstProperty;
            }

            // In the designer, only the text descriptor is kept, so the dummy tabs show captions
            // but are not sorted, keyed or given tooltips.
            if (this.DesignMode)
            {
                this.sortMemberDescriptor = null;
                this.tabKeyMemberDescriptor = null;
                this.toolTipTextMemberDescriptor = null;
            }
        }

        private System.ComponentModel.PropertyDescriptor GetItemPropertiesCreator(System.Type type, string name)
        {
            return new UltraTabStripControl.ValuePropertyDescriptor(type, this, name);
        }

        private void OnBindingListChanged (object sender, ListChangedEventArgs e)
        {
            try
            {
                switch (e.ListChangedType)
                {
                    case ListChangedType.ItemMoved:
                    {
                        // Any structural change bumps listObjectVersion, so the next
                        // SyncListObjects recomputes the mapping between tabs and list items.
                        this.listObjectVersion++;

                        // Only a real move with both indexes valid relinks the moved item's tab to
                        // its new index. Other move notices rely on the version bump alone.
                        if (e.NewIndex >= 0 && e.OldIndex >= 0 && e.NewIndex != e.OldIndex)
                        {
                            UltraTab tab = this.GetTabFromListObject(this.List[e.NewIndex]);

                            if (tab != null)
                                this.Tabs.ResetTabListInfo(tab, e.NewIndex, this.List[e.NewIndex]);
                        }
                    
                        break;
                    }
                    case ListChangedType.ItemAdded:
                    {
		                this.listObjectVersion++;
		
                        break;
                    }
                    case ListChangedType.ItemDeleted:
                    {
                        // Some lists report the deleted index in NewIndex and others in OldIndex,
                        // so either is accepted, with NewIndex taking precedence.
                        if (e.NewIndex >= 0)
                            this.Tabs.BoundTabDeleted(e.NewIndex);
                        else
                        {
                            if (e.OldIndex >= 0)
                                this.Tabs.BoundTabDeleted(e.OldIndex);
                        }
                        this.listObjectVersion++;

                        break;
                    }
                    // A change to the item schema can invalidate the resolved member descriptors,
                    // so they are re-resolved and the tabs are marked for redraw.
                    case ListChangedType.PropertyDescriptorChanged:
                    case ListChangedType.PropertyDescriptorAdded:
                    case ListChangedType.PropertyDescriptorDeleted:
                    {
                        this.InitializePropertyDescriptors();
                        this.TabManager.Dirty(true, false, true);
                        break;
                    }
                    case ListChangedType.Reset:
                    {
                        this.listObjectVersion++;

                        this.SyncListObjects();
		
                        break;
                    }
                }
            }
            catch (Exception)
            {
                if (this.IsDesignMode)
                    throw;
            }
        }

        private void OnBindingsChanged (object sender, CollectionChangeEventArgs e)
        {
        }

        private void OnCurrentChanged (object sender, EventArgs ea)
        {
        }

        private void OnDataSourceDisposed(object sender, EventArgs e)
        {
            // DataMember is cleared first so that setting DataSource to null rebinds with an empty
            // member rather than the old one.
            this.DataMember = null;
            this.DataSource = null;
        }

        private void OnItemChanged (object sender, ItemChangedEventArgs e)
        {
            // A negative index means many items changed, so a full resync and redraw follows.
            // Otherwise only the affected tab is marked dirty.
            if (e.Index >= 0)
            {
                UltraTab tab = this.GetTabFromListIndex(e.Index);

                if (tab != null)
                {
                    this.TabManager.DirtyTabItem(tab, true, true, false);
                    return;
                }
		
            }
            else
            {
                this.listObjectVersion++;

                this.SyncListObjects();

                this.TabManager.Dirty(true, true, false);
            }
        }

        private void OnListManagerSet() 
        {
            if (!this.Initialized)
                return;
            
            try
            {
                this.Tabs.ClearData();

                if (this.bindingManager == null)
                    return;

                if (this.bindingManager != null)
                {
                    if (this.DesignMode)
                        this.InitialSelectedTab = null;

                    // we want all root, non-IList items for the list portion of DataSource
                    //
                    PropertyDescriptorCollection propDescriptorsCollection = this.bindingManager.GetItemProperties ();
                    bool allFakeProps = false;
                    string listPropName = null;

                    foreach (PropertyDescriptor propDesc in propDescriptorsCollection) 
                    {
                        // The loop looks for the case where every item property is a child list.
                        // The first scalar property ends the scan, and the source is then used as
                        // it is.
                        if (typeof(IList).IsAssignableFrom(propDesc.PropertyType) && !typeof(Array).IsAssignableFrom(propDesc.PropertyType)) 
                        {
                            if (listPropName == null)
                                listPropName = propDesc.Name;

                            continue;
                        }

                        allFakeProps = true;
                        break;
                    }

                    // If there is an IList property, replace the existing binding manager
                    // with one that binds to that property
                    //
                    if (!allFakeProps && listPropName != null) 
                    {
                        string propertyName;

                        if (this.dataMember != null && this.dataMember.Length != 0)
                            propertyName = this.dataMember + "." + listPropName;
                        else
                            propertyName = listPropName;

                        this.bindingManager  = this.BindingContext[this.DataSource, propertyName]; 
                    }
                }

                this.WireDataSource();

                if (this.bindingManager != null && this.DesignMode)
                    this.Tabs.AddDummyTabs();
            }
            finally 
            {
                // Now that the BindingContext has been set force it to initialize
                // and do our syncromization now instead of having to wait for the
                // Paint event to bring us here
                if (this.UIElement != null)
                {
                    this.sortVersion++;
                    this.InitializePropertyDescriptors();

                    this.SyncSelectedTabWithPosition();

                    this.UIElement.DirtyChildElements(true);
                }
            }
        }

        private void OnPositionChanged (object sender, EventArgs e)
        {
            this.SyncSelectedTabWithPosition();
        }

        private string StripMember(string text)
        {
            if (text == null || text.Length < 1)
                return string.Empty;

            // Splitting a name that has no dot gives back the whole name, and a trailing dot gives
            // an empty member.
            string[] parts = text.Split(new char[] { '.' });

            return parts[parts.Length - 1];
        }

        // Keeps the position of the binding manager in step with the selected tab
        // when the Tabs of the tab stripe are bound to a data source.
        internal void SyncPositionWithSelectedTab()
        {
            // Eliminate recursion when attempting to resync position.
            // Nothing is synchronized in design mode.
            //
            if (this.inPositionChanged || this.bindingManager == null || this.DesignMode)
                return;


            this.SyncListObjects();

		
            UltraTab currentTab = this.SelectedTab;
			
            if (currentTab == null || this.bindingManager == null)
                return;
			
            // Unbound tabs have ListIndex -1 and leave the list position unchanged.
            if (currentTab.ListIndex >= 0)
                this.bindingManager.Position = currentTab.ListIndex; 
        }

        internal void InternalSetLastAddedTab(UltraTab tab)
        {
            if (this.lastAddedTab != tab)
            {
                if (this.lastAddedTab != null)
                    this.lastAddedTab.InternalSetIsAddRow(false);

                this.lastAddedTab = tab;
            }
        }
       
        internal void SyncSelectedTabWithPosition()
        {
            if (this.bindingManager == null || this.DesignMode)
                return;

            this.SyncListObjects();

            // The flag marks that selection is being driven by the list position.
            // SyncPositionWithSelectedTab checks it and returns, which stops the selection change
            // from writing the position back and looping.
            this.inPositionChanged = true;

            try
            {
                int oldPosition = this.bindingManager.Position;
                UltraTab newTab = null;

                // A position outside the tab range, including -1 for an empty list, selects no
                // tab.
                if (oldPosition >= 0 && oldPosition < this.Tabs.Count)
                {
                    newTab = this.Tabs[oldPosition];
                    // Setting the list object assumes tab N corresponds to list item N. After
                    // SyncListObjects this holds unless the tabs were sorted differently.
                    newTab.InternalSetListObject(this.List[oldPosition]);
                }

                // set the selected tab
                //
                this.TabManager.SelectedTabItem = newTab;
            }
            finally
            {
                this.inPositionChanged = false;
            }
        }

        internal void SyncListObjects()
        {
            // Re-entry, design mode, a missing binding manager and an unchanged list version all
            // skip the sync, so repeated calls between list changes cost nothing. The version
            // compare is what makes calling this from every lookup cheap.
            if (this.inSyncListObjects || this.bindingManager == null || this.DesignMode || this.listObjectVersionSynched == this.listObjectVersion)
                return;

            IList list = this.List;

            // An empty or missing list leaves the tabs as they are. The version is not marked
            // synched, so the sync is retried once items appear.
            if (list == null || list.Count < 1)
                return;

            UltraTabsCollection tabs = this.Tabs;

            // With no tabs created yet there is nothing to match against the list, and the version
            // is deliberately not marked as synched, so a later call still does the work.
            if (tabs.CountInternal == 0)
                return;

            tabs.EnsureInternalListCapacity(list.Count);

            this.inSyncListObjects = true;
            // The synched version is recorded before the work is done. If SyncTabOrder or a
            // repaint throws, the same version is not retried until the list raises another
            // change.
            this.listObjectVersionSynched = this.listObjectVersion;

            try
            {
                // A count mismatch already proves the tab order differs from the list, so the
                // per-item comparison is skipped and a full reorder is done.
                bool needSyncTabOrder = tabs.CountInternal != list.Count;

                if (!needSyncTabOrder)
                {
                    for (int i = 0; i < list.Count; i++)
                    {
		                UltraTab tab = tabs[i];
		
                        if (tab != null)
                        {
                            // When a tab still matches the item at its index, only its cached list
                            // object is refreshed. The first mismatch stops the loop and forces a
                            // full reorder.
                            if (tabs.GetObjectForTabComparison(tab.ListObject) == tabs.GetObjectForTabComparison(list[i]))
                                tab.InternalSetListObject(list[i]);
                            else
                            {
                                needSyncTabOrder = true;
                                break;
                            }
                        }
                    }
                }

                if (needSyncTabOrder)
                {
                    tabs.SyncTabOrder(list);

                    this.TabManager.Dirty(true, true, false);
                    this.UIElement.DirtyChildElements(true);

                    // NOTE : restore tab order needs to be called BEFORE PositionTabPages since tab order
                    // is involved in valid group creation. The sortVersion++ will not cause a sort if the sort
                    // member or direction is not set to anything ( it's only useful in cases where the tab order is
                    // poisitively known to have changed.
                    //
                    if (this.sortMemberDescriptor != null)
                        this.sortVersion++;
                    else 
                        this.RestoreTabOrder( );

                    this.PositionTabPages(false, true);
                }
            }
            finally
            {
                this.inSyncListObjects = false;
            }
        }

        internal void VerifyBindingManagerInitialized()
        {
            // Binding is created lazily here when it was skipped earlier, for example while the
            // control was initializing.
            if (this.bindingManager != null)
                return;

            if (this.dataSource != null)
                this.SetDataBinding(this.dataSource, this.dataMember);
        }

        internal void UnWireDataSource()
        {
            if (this.bindingManager != null)
            {
                CurrencyManager cm = this.bindingManager as CurrencyManager;

                if (cm != null)
                {
                    // if ILIst?
                    IBindingList ibl = cm.List as IBindingList;

                    if (ibl != null)
                        ibl.ListChanged -= new ListChangedEventHandler (this.OnBindingListChanged);

                    cm.CurrentChanged -= new EventHandler(this.OnCurrentChanged);

                    cm.PositionChanged -= new EventHandler(this.OnPositionChanged);

                    cm.ItemChanged -= new ItemChangedEventHandler(this.OnItemChanged);
                }
                // Handlers are removed with newly created delegates. This works because delegate
                // equality compares the target and the method, so these must match exactly what
                // WireDataSource added.
                this.bindingManager.Bindings.CollectionChanged -= new CollectionChangeEventHandler (this.OnBindingsChanged);
            }
        }

        private void WireDataSource()
        {
            if (this.bindingManager != null)
            {
                CurrencyManager cm = this.bindingManager as CurrencyManager;

                if (cm != null)
                {
                    // if ILIst?
                    IBindingList ibl = cm.List as IBindingList;

                    if (ibl != null)
                        ibl.ListChanged += new ListChangedEventHandler (this.OnBindingListChanged);

                    cm.CurrentChanged += new EventHandler(this.OnCurrentChanged);

                    cm.PositionChanged += new EventHandler(this.OnPositionChanged);

                    cm.ItemChanged += new ItemChangedEventHandler(this.OnItemChanged);
                }
                this.bindingManager.Bindings.CollectionChanged += new CollectionChangeEventHandler (this.OnBindingsChanged);
            }
        }

        // These special PropertyDescriptors allow a tab in a tab control's collection of tabs to be bound to
        // its corresponding item within the DataSource specified in SetDataBinding()
        //
        #region ValuePropertyDescriptor Class


        private class ValuePropertyDescriptor : ValuePropertyDescriptorBase
        {
            private UltraTabStripControl tabStripControl = null;

            internal ValuePropertyDescriptor(Type type, UltraTabStripControl tabStripControl, string name)
                : base(type, name)
            {
                this.tabStripControl = tabStripControl;
            }

            #region PropertyDescriptor overrides

            public override bool IsReadOnly
            {
                get { return false; }
            }

            public override void SetValue(object tab, object value)
            {
                UltraTab ultraTab = tab as UltraTab;

                if (ultraTab != null && this.tabStripControl.List != null)
                {
                    // The assignment writes directly into the list slot at the tab's ListIndex.
                    // The tab's cached object is then refreshed from the list, so it reflects
                    // whatever the list actually stored.
                    this.tabStripControl.List[ultraTab.ListIndex] = value;

                    ultraTab.InternalSetListObject(this.tabStripControl.List[ultraTab.ListIndex]);
                }
            }

            #endregion PropertyDescriptor overrides
        }
        #endregion ValuePropertyDescriptor Class


		#endregion Private Methods
		
	}

    #region VisibleTabsCollectionWrapper Class

	internal partial class VisibleTabsCollectionWrapper : System.Collections.IList
	{
		private VisibleTabsCollection visibleTabsCollection;

		internal VisibleTabsCollectionWrapper( UltraTabControlBase owningControl )
		{
			this.visibleTabsCollection = new VisibleTabsCollection( owningControl );
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.visibleTabsCollection.GetEnumerator();
		}
	
		int System.Collections.ICollection.Count
		{
			get { return this.visibleTabsCollection.Count; }
		}
		void System.Collections.ICollection.CopyTo(System.Array array, int index)
		{
			visibleTabsCollection.List.CopyTo( array, index );
		}
		bool System.Collections.ICollection.IsSynchronized
		{
			get { return visibleTabsCollection.List.IsSynchronized; }
		}
		object System.Collections.ICollection.SyncRoot
		{
			get { return visibleTabsCollection.List.SyncRoot; }
		}

		// Implementing IList allows for the VisibleTabsCollection to be bound to
		// an object in VS .NET
		//

		int System.Collections.IList.Add(object value)
		{
			int returnVal = this.visibleTabsCollection.List.Add( value );
			// Accessibility clients are told that the children were reordered whenever the visible
			// tab set changes.
			this.VisibleTabsCollection.TabControl.AccessibilityNotifyClientsInternal(AccessibleEvents.Reorder, -1);
			return returnVal;
		}
		void System.Collections.IList.Clear()
		{
			this.VisibleTabsCollection.TabControl.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
			this.visibleTabsCollection.List.Clear();
		}
		bool System.Collections.IList.Contains(object value)
		{
			return this.visibleTabsCollection.List.Contains( value );
		}
		object System.Collections.IList.this[int index]
		{
			set
			{
				// Writing to the underlying list is skipped when the same reference is already
				// stored, which avoids a spurious change for an identical value.
				if ( this.visibleTabsCollection[ index ] != value )
					this.visibleTabsCollection.List[ index ] = value;
			}
			get
			{
				return this.visibleTabsCollection[ index ];
			}
		}
		int System.Collections.IList.IndexOf(object value)
		{
			return this.visibleTabsCollection.List.IndexOf( value );
		}
		void System.Collections.IList.Insert(int index, object value)
		{
            this.VisibleTabsCollection.TabControl.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );


			this.visibleTabsCollection.List.Insert( index, value );
		}
		bool System.Collections.IList.IsFixedSize
		{
			get { return false; }
		}
		bool System.Collections.IList.IsReadOnly
		{
			get { return false; }
		}
		void System.Collections.IList.Remove(object value)
		{
			this.VisibleTabsCollection.TabControl.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
			this.visibleTabsCollection.List.Remove( value );
		}
		void System.Collections.IList.RemoveAt(int index)
		{
			this.VisibleTabsCollection.TabControl.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
			this.visibleTabsCollection.List.RemoveAt( index );
		}

		internal VisibleTabsCollection VisibleTabsCollection
		{
			get
			{
				return this.visibleTabsCollection;
			}
		}
	}
    #endregion VisibleTabsCollectionWrapper Class

}
