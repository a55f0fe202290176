#region Using

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using Infragistics.Shared;

#endregion // Using

namespace Infragistics.Win.UltraWinSchedule
{
	#region DataBindingsBase

	/// <summary>base class for objects that bind the items of an <see cref="UltraCalendarInfo"/> to a data source</summary>
	public abstract class DataBindingsBase : SubObjectBase
	{
		#region Abstract Members

		/// <summary>creates the property descriptor used for a list of values of the given type</summary>
		protected abstract PropertyDescriptor ItemPropertyDescriptorCreator( Type type, string name );

		internal abstract DataBoundItemsBase ItemList
		{
			get;
		}

		internal abstract IDataBoundItem DataBoundItemCreator( int listIndex, object listObject, out bool isValidItem );

		#endregion // Abstract Members

		#region Private Members

		private object										dataSource = null;
		private	string										dataMember = null;

		private	Control										bindingContextControl = null;
		private BindingContext								bindingContext = null;
		private BindingManagerBase							bindingManager = null;

		private string[]									propertyNames			= null;
		private System.ComponentModel.PropertyDescriptor[]	propertyDescriptors		= null;

		// Back reference to UltraCalendarInfo
		//
		private UltraCalendarInfo							ownerCalendarInfo		= null;

		private bool										showErrorMessageBox		= true;

		private bool										isSynchronized			= false;

		// Set while a ListChanged notification of the bound list is being processed
		//
		private bool										isInOnBindingListChanged = false;

		#endregion // Private Members

		#region Constructor

		// constructor
		/// <summary>creates a new member of the <b>DataBindingsBase</b> class</summary>
		protected DataBindingsBase ( UltraCalendarInfo ownerCalendarInfo, int size )
		{
			this.ownerCalendarInfo = ownerCalendarInfo;

			this.propertyNames			= new string[size];
			this.propertyDescriptors	= new System.ComponentModel.PropertyDescriptor[size];
		}
		#endregion // Constructor

		#region Expose internal properties

		internal string[] PropertyNames
		{
			get
			{
				return this.propertyNames;
			}
		}

		internal PropertyDescriptor[] PropertyDescriptors
		{
			get
			{
				return this.propertyDescriptors;
			}
		}

		internal UltraCalendarInfo OwnerCalendarInfo
		{
			get
			{
				return this.ownerCalendarInfo;
			}
		}


		internal bool ShowErrorMessageBox
		{
			get
			{
				return this.showErrorMessageBox;
			}
			set
			{
				this.showErrorMessageBox = value;
			}
		}


		#endregion // Expose internal properties

		#region DataSource

		/// <summary>gets or sets the data source that this object should bind to</summary>
		[DefaultValue(null)]
		[LocalizedCategory("LC_Data")]
		[TypeConverter("System.Windows.Forms.Design.DataSourceConverter, System.Design")]
		[RefreshProperties(RefreshProperties.All)]
		[LocalizedDescription("LD_DataBindingsBase_P_DataSource")]
		public object DataSource
		{
			get
			{
				return this.dataSource;
			}

			set
			{
				// If there was a data source intially and if it was an IComponent instance,
				// then stop listening for its dispose events.
				//
				if ( null != this.dataSource && this.dataSource.Equals( value ) )
					return;
					
				if ( null != this.dataSource && this.dataSource is System.ComponentModel.IComponent )
					((System.ComponentModel.IComponent)this.dataSource).Disposed -= new EventHandler( OnDataSourceDisposed );

				// now set the data source and essentially bind to it
				//
				this.dataSource = value;
				this.SetDataBindingHelper( );

				// Listen for the dispose event if the data source is an IComponent instance.
				//
				if ( null != this.dataSource && this.dataSource is System.ComponentModel.IComponent )
					((System.ComponentModel.IComponent)this.dataSource).Disposed += new EventHandler( OnDataSourceDisposed );

				// finally notify the elements that the data should be refreshed
				//               
				this.NotifyPropChange( PropertyIds.DataSource );
			}
		}

		// Handler that is called when an object that the
		// control is bound to has been disposed
		//
		private void OnDataSourceDisposed( object sender, EventArgs e )
		{
			SetDataBinding( null, null );
		}

		#endregion // DataSource

		#region DataMember

		/// <summary>gets or sets the string that identifies the data source that this object should bind to</summary>
		/// <remarks>
		/// <p class="body">
		/// Used together with the <see cref="DataSource"/> to obtain the binding manager. Setting it to null stores an empty string.
		/// </p>
		/// </remarks>
		[DefaultValue(null)]
		[LocalizedCategory("LC_Data")]
		[RefreshProperties(RefreshProperties.All)]
		[Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[LocalizedDescription("LD_DataBindingsBase_P_DataMember")]
		public string DataMember
		{
			get
			{
				return this.dataMember;
			}

			set
			{
				if ( null != this.dataMember && this.dataMember.Equals( value ) )
					return;

				if ( null == value )
					value = string.Empty;

				this.dataMember = value;
					
				// Rebind to the new data source and member.
				//
				this.SetDataBindingHelper( );

				// finally notify the elements that the data should be refreshed
				//
				this.NotifyPropChange( PropertyIds.DataMember );
			}
		}

		#endregion // DataMember

		#region BindingContextControl

		// BindingContextControl is exposed as a distinct property so
		// it can be modified at run-time. When it is set, the
		// BindingContext is taken from the BindingContext of the control.
		//
		/// <summary>gets/sets the <b>Control</b> whose <b>BindingContext</b> property will be used when binding to a datasource.</summary>
		[RefreshProperties(RefreshProperties.All)]
		[TypeConverter("System.ComponentModel.ReferenceConverter")]
		[DefaultValue(null)]
		[ LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_DataBindingsBase_P_BindingContextControl")]
		public Control BindingContextControl
		{
			get
			{
				return this.bindingContextControl;
			}
			set
			{
				if ( bindingContextControl == value )
					return;

				if ( null != bindingContextControl )
					bindingContext = null;

				bindingContextControl = value;
				if (bindingContextControl != null) 
					bindingContext = bindingContextControl.BindingContext;

				// Rebind to the new data source and member.
				//
				this.SetDataBindingHelper( );

				// finally notify the elements that the data should be refreshed
				//
				this.NotifyPropChange( PropertyIds.BindingContextControl );
			}
		}

		// BindingContext is exposed as a distinct property so
		// it can be modified at run-time.
		//
		/// <summary>gets/sets the <b>BindingContext</b> for this <see cref="UltraCalendarInfo"/></summary>
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BindingContext BindingContext
		{
			get
			{
				return bindingContext;
			}
			set
			{
				if (this.bindingContext == value)
					return;

				bindingContext = value;
				// don't let BindingContextControl override the new value
				bindingContextControl = null;

				// Rebind to the new data source and member.
				//
				this.SetDataBindingHelper( );

				// finally notify the elements that the data should be refreshed
				//
				this.NotifyPropChange( PropertyIds.BindingContext );
			}
		}

		#endregion // BindingContextControl

		#region SetDataBinding

		/// <summary>associates a data source and optional member with the <see cref="UltraCalendarInfo"/>'s member data</summary>
		/// <param name="dataSource">an object that this data binding object should be associated with</param>
		/// <param name="dataMember">a string that indicates what kind of data binding should be established</param>
		public void SetDataBinding( object dataSource, string dataMember )
		{
			// do not fire notifications

			this.dataSource = dataSource;
			this.dataMember = dataMember;
			this.SetDataBindingHelper( );
		}

		#endregion // SetDataBinding

		#region SetDataBindingHelper

		private void SetDataBindingHelper( )
		{
			// Store the old binding manager.
			System.Windows.Forms.BindingManagerBase oldBindingManager = this.bindingManager;

			// call WireDataSource to remove the event handlers from the current
			// binding manager
			//
			this.WireDataSource( false );
			
			if ( null != this.dataSource && null != this.bindingContext )
				this.bindingManager = this.bindingContext[this.dataSource, this.dataMember];
			else
				this.bindingManager = null;

			// A list whose only properties are chapters is bound to its
			// single child list instead.
			//
			this.FixSingleChapteredColumn( );
			
			// call WireDataSource to wire up the new binding manager if there is one
			//
			this.WireDataSource( true );

			if ( this.bindingManager != oldBindingManager )
			{
				// on binding change, re-initialize the property descriptors
				//
				this.InitializePropertyDescriptors( );
				this.showErrorMessageBox	= true;

				// Reset the isSynchronized flag.
				//
				this.isSynchronized = false;
				if ( null != this.bindingContextControl && this.bindingContextControl.IsHandleCreated )
					this.bindingContextControl.BeginInvoke( new System.Windows.Forms.MethodInvoker( this.SyncCallback ) );
			}
		}

		#endregion // SetDataBindingHelper

		#region SyncCallback

		internal void SyncCallback( )
		{
			if ( !this.isSynchronized )
				this.SyncListObjects( );
		}

		#endregion // SyncCallback

		#region WireDataSource

		// Hooks up or removes the ListChanged handler on the list
		// of the currency manager.
		//
		internal void WireDataSource( bool addEvents )
		{
			if ( null != this.bindingManager )
			{
				CurrencyManager cm = this.bindingManager as CurrencyManager;

				if ( null != cm && null != cm.List as System.ComponentModel.IBindingList )
				{
					System.ComponentModel.IBindingList ibl = (System.ComponentModel.IBindingList)cm.List;
					ListChangedEventHandler lifetimeEvent = new ListChangedEventHandler( this.OnBindingListChanged ); 

					if ( addEvents )
						ibl.ListChanged += lifetimeEvent;
					else
						ibl.ListChanged -= lifetimeEvent;
				}
			}
		}

		#endregion // WireDataSource

		#region OnBindingListChanged

		private void OnBindingListChanged(object sender, ListChangedEventArgs e)
		{
			try
			{
				this.isInOnBindingListChanged = true;

				int i = 0;
				bool isValidItem;
				IDataBoundItem item;

				this.showErrorMessageBox = true;

				switch( e.ListChangedType )
				{
						// A property descriptor was added, changed or deleted.
						//
					case System.ComponentModel.ListChangedType.PropertyDescriptorAdded:
					case System.ComponentModel.ListChangedType.PropertyDescriptorChanged:
					case System.ComponentModel.ListChangedType.PropertyDescriptorDeleted:
						this.InitializePropertyDescriptors( );
						this.ItemList.DirtyList( true );
						return;

						// An item changed its value and the newIndex parameter contains the index of the item
						// that changed.
						//
					case System.ComponentModel.ListChangedType.ItemChanged:
						if ( 0 <= e.NewIndex )
						{
							foreach ( IDataBoundItem existingItem in this.ItemList )
							{
								if ( existingItem.ListIndex == e.NewIndex )
								{
									existingItem.DirtyItem( false );
									return;
								}
							}
						}
						break;

						// An item is moved within the list and the oldIndex parameter contains the old index of
						// the item and the newIndex parameter contains the new index of the item.
						//
					case System.ComponentModel.ListChangedType.ItemMoved:
						if ( 0 <= e.NewIndex && 0 <= e.OldIndex &&
							e.NewIndex != e.OldIndex )
						{
							foreach ( IDataBoundItem existingItem in this.ItemList )
							{
								if ( existingItem.ListIndex == e.OldIndex )
								{
									existingItem.ListIndex	= e.NewIndex;
									existingItem.ListObject	= this.CurrencyManagerList[existingItem.ListIndex];
									return;
								}
							}
						}
						break;

						// An item has been added to the list and the newIndex parameter contains the index
						// of the item that was added.
						//
					case System.ComponentModel.ListChangedType.ItemAdded:
						if ( 0 <= e.NewIndex )
						{
							// add the indicated row
							//
							item = this.DataBoundItemCreator( e.NewIndex, this.CurrencyManagerList[e.NewIndex], out isValidItem );
							foreach ( IDataBoundItem existingItem in this.ItemList )
							{
								if ( existingItem.ListIndex >= e.NewIndex )
								{
									existingItem.ListIndex++;
									existingItem.ListObject = this.CurrencyManagerList[existingItem.ListIndex];
								}
							}

							if ( isValidItem )
							{
								this.ItemList.Add( item );

								this.ItemList.DirtyList( false );
							}
							return;
						}
						break;

						// An item has been deleted from the list and the newIndex parameter contains the index
						// of the item that was deleted.
						//
					case System.ComponentModel.ListChangedType.ItemDeleted:
						if ( 0 <= e.NewIndex )
						{
							// find and remove the indicated row
							//
							for( i = 0; i < this.ItemList.Count; i++ )
							{
								item = (IDataBoundItem)this.ItemList[i];
								
								if ( item.ListIndex == e.NewIndex )
								{
									this.ItemList.RemoveAt( i );

									foreach ( IDataBoundItem existingItem in this.ItemList )
									{
										if ( existingItem.ListIndex > e.NewIndex )
										{
											existingItem.ListIndex--;
											existingItem.ListObject = this.CurrencyManagerList[existingItem.ListIndex];
										}
									}

									this.ItemList.DirtyList( false );
									return;
								}
							}
						}
						break;

						// The list has completely changed.
						//
					case System.ComponentModel.ListChangedType.Reset:
						break;

					default:
						return;
				}

				this.SyncListObjects( );
			}
			finally
			{
				this.isInOnBindingListChanged = false;
			}
		}

		#endregion // OnBindingListChanged
		
		#region FixSingleChapteredColumn

		private void FixSingleChapteredColumn( )
		{
			if ( null == this.bindingManager )
				return;

			bool fixChapter		= true;
			PropertyDescriptorCollection pdc = this.bindingManager.GetItemProperties( );
			string detailBindingName	= null;

			foreach ( PropertyDescriptor pd in pdc )
			{
				if( typeof ( IList ).IsAssignableFrom( pd.PropertyType ) &&
					!typeof ( Array ).IsAssignableFrom( pd.PropertyType ) )
				{
					if ( null == detailBindingName )
						detailBindingName = pd.Name;
				}
				else
				{
					fixChapter = false;
					break;
				}
			}

			if ( fixChapter && null != detailBindingName )
			{
				this.bindingManager = this.BindingContext[this.dataSource, 
					( null != this.dataMember && 0 < this.dataMember.Length ? this.dataMember + "." : "" ) + detailBindingName];
			}
		}

		#endregion // FixSingleChapteredColumn

		#region InitializePropertyDescriptors

		/// <summary>Re-intializes the property descriptors.</summary>
		protected void InitializePropertyDescriptors( )
		{
			for ( int i = 0; i < this.propertyDescriptors.Length; i++ )
				this.propertyDescriptors[i] = null;

			if ( null == this.bindingManager )
				return;

			PropertyDescriptorCollection pdc = DataBindingUtils.GetItemProperties( this.bindingManager, 
				new DataBindingUtils.ValuePropertyDescriptorCreator( this.ItemPropertyDescriptorCreator ) );
			foreach ( PropertyDescriptor pd in pdc )
			{
				// Don't create any chapter fields
				//
				if ( !typeof ( IList ).IsAssignableFrom( pd.PropertyType ) ||
					typeof ( Array ).IsAssignableFrom( pd.PropertyType ) )
				{
					for ( int i = 0; i < this.propertyNames.Length; i++ )
					{
						if ( null != this.propertyNames[i] && 0 < this.propertyNames[i].Length
							&& null == this.propertyDescriptors[i]
							&& 0 == string.Compare( this.propertyNames[i], pd.Name, false, CultureInfo.CurrentCulture ) )
						{
							this.propertyDescriptors[i] = pd;
							break;
						}
					}
				}
			}

			// Verify all bound properties have been assined a matching data column.
			// 
			for ( int i = 0; i < this.propertyNames.Length; i++ )
			{
				if ( null != this.propertyNames[i] && 0 < this.propertyNames[i].Length && null == this.propertyDescriptors[i] )
					throw new Exception( SR.GetString("LE_DataBinding_BadMemberName") + this.propertyNames[i] );
			}
		}

		#endregion // InitializePropertyDescriptors

		#region SyncListObjects

		/// <summary>Synchroizes the calendar info list count with the bound list count.</summary>
		protected virtual void SyncListObjects( )
		{
			if ( null == this.bindingManager || this.ownerCalendarInfo.DesignMode )
				return;

			IList BoundList = this.CurrencyManagerList;

			// Let us know that we did a full synchronization
			//
			this.isSynchronized = true;

			this.FullSynchronization( ItemList, BoundList );

			// reset the dirty flag
			//
			ItemList.DirtyList( false );
		}

		/// <summary>Compares all items in itemList against those in boundList, recreates ItemList based upon all available objects</summary>
		protected virtual void FullSynchronization(IList itemList, IList boundList)
		{
			int i;
			// Create a hashtable that will be used to find the object in itemList for
			// each object in boundList.
			Hashtable hashtable = new Hashtable( boundList.Count, 0.9f );

			// Create the table that maps objects from boundList to their positions in
			// boundList.
			for (i = 0; i < boundList.Count; i++)
			{
				object element = DataBindingUtils.GetObjectForComparison(boundList[i]);

				if (element == null)
					return;

				hashtable[element] = i;
			}

			// Dimension repository to boundList size. Objects from itemList that
			// still exist in boundList will be added into this array.
			object[] repository = new Object[boundList.Count];

			// Iterate over itemList
			for (i = 0; i < itemList.Count; i++)
			{
				IDataBoundItem CurrentItem = (IDataBoundItem)itemList[i];
				object CurrentPosition = null;

				// Look for the object in boundList
				if (CurrentItem != null && CurrentItem.ListObject != null)
				{
					CurrentPosition = hashtable[DataBindingUtils.GetObjectForComparison(CurrentItem.ListObject)];
				}
				
				// If found, modify the itemList object and store it in the proper index of repository
				if (CurrentPosition != null)
				{
					int position				= (int)CurrentPosition;

					// Account for object position changes
					//
					CurrentItem.ListIndex 	= position;

					// Point the item at the object at its position in boundList.
					CurrentItem.ListObject	= boundList[position];

					// Store this CalendarInfo in its properly aligned position so that new
					// object creation can discern between old and new objects within
					// the BoundList collection. The item is dirtied first, so that the
					// copy kept re-reads its values from the list object.
					//
					CurrentItem.DirtyItem(false);
					repository[position]	= CurrentItem.CloneItem();
				}
			}

			// Empty ItemList - we are done with it's references
			//
			itemList.Clear();

			// Create the new array list to correspond with the new position
			// of control within the boundList.
			//
			for (i = 0; i < boundList.Count; i++)
			{
				IDataBoundItem item = (IDataBoundItem)repository[i];
				bool isValidItem;

				// If the object was removed, create a new object that corresponds
				// to the empty element of the new array.
				if (item == null)
				{
					item = this.DataBoundItemCreator( i, boundList[i], out isValidItem );

					if (!isValidItem)
						continue;
				}

				itemList.Add(item);
			}
		}

		#endregion // SyncListObjects

		#region Other Code

		/// <summary>Gets the objects list that the binding manager is managing.</summary>
		protected IList CurrencyManagerList
		{
			get
			{
				if ( this.bindingManager is CurrencyManager )
					return ( (CurrencyManager)this.bindingManager ).List;
				return null;
			}
		}

		internal System.ComponentModel.IBindingList BindingList
		{
			get
			{
				return this.CurrencyManagerList as System.ComponentModel.IBindingList;
			}
		}


		/// <summary>Synchroizes the calendar info list count with the bound list count.</summary>
		public void RefreshData( )
		{
			this.SyncListObjects( );
		}

		internal object ConvertHelper(object source, Type destinationType)
		{
			bool force;
			return DataBindingUtils.DataBindConvert( source, destinationType, CultureInfo.InvariantCulture, null, null, out force );
		}

		internal static void BeginEdit( object listObject )
		{
			IEditableObject eo = listObject as IEditableObject;

			if ( null != eo ) 
				eo.BeginEdit( );
		}

		internal static void EndEdit( object listObject )
		{
			IEditableObject eo = listObject as IEditableObject;

			if ( null != eo ) 
				eo.EndEdit( );
		}


		#region ShouldSerialize

		/// <summary>
		/// Returns true if the data bindings object is set.
		/// </summary>
		public bool ShouldSerialize( )
		{
			if ( null != this.dataSource || null != this.dataMember || null != bindingContextControl )
				return true;

			return false;
		}
		
		#endregion 

		#region IsInOnBindingListChanged

		internal bool IsInOnBindingListChanged
		{
			get
			{
				return this.isInOnBindingListChanged;
			}
		}

		#endregion // IsInOnBindingListChanged
		#endregion // Other Code
	}

	#endregion DataBindingsBase
}
