#region Using directives
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Collections;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Reflection;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinDataSource.Serialization;
using Infragistics.Win.UltraWinDataSource.Design;
#endregion Using directives

namespace Infragistics.Win.UltraWinDataSource
{
	/// <summary>
	/// Holds and manages unbound data for binding to Ultra controls. the data source 
	/// provides an event-based interface for retrieving and updating data at run-time.
	/// </summary>
	/// <seealso cref="UltraDataBand"/>
	/// <seealso cref="UltraDataColumn"/>
	/// <seealso cref="UltraDataRow"/>
	[ System.ComponentModel.DefaultEvent( "CellDataRequested" ) ]
	[ Designer("Infragistics.Win.UltraWinDataSource.Design.UltraDataSourceDesigner, Infragistics.Win.UltraWinDataSource.v3.2.Design, Version=3.2.20042.1111, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb") ]
	[ System.ComponentModel.DefaultProperty("Band") ]
	[ LicenseProvider(typeof(UltraLicenseProvider)) ]
	[ UltraLicense( "UltraDataSource" ) ]
	[ System.ComponentModel.ToolboxItemFilter( "System.Windows.Forms", System.ComponentModel.ToolboxItemFilterType.Allow ) ]
	[ ToolboxBitmap( typeof( UltraDataSource ) ) ]
	public class UltraDataSource :
		UltraComponentBase,
		ISupportInitialize
		,Infragistics.Shared.IUltraLicensedComponent,
		IListSource, Infragistics.Win.UltraWinDataSource.Design.IDataSourceDesignInfo
	{
		#region Private Vars
		
		UltraLicense license			= null;

		internal const string DEFAULT_ROOTBAND_KEY = "Band 0";

		#endregion Private Vars
        
        #region Constructor
	
		/// <summary>
		/// Constructor.
		/// </summary>
		public UltraDataSource()
		{
			// Licensing
			try
            {
				// If license validation throws FileNotFoundException, construction still completes
				// and license stays null.
				this.license = LicenseManager.Validate(typeof(UltraDataSource),this) as UltraLicense; 
			}
            catch ( System.IO.FileNotFoundException ) 
			{
			}
		}
		#endregion Constructor

		#region PrivateMembers

		private DataSourceEventManager		eventManager = null;

		private UltraDataRowsCollection		rows						= null;
		private UltraDataBand				band						= null;
		private bool						allowAdd					= true;
		private bool						allowDelete					= true;
		private bool						readOnly					= false;

		private bool						isInitializing				= false;

		Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

		private int							bindingNotificationsSuspendedCount = 0;
		/// <summary>
		/// This table is non-null only while notifications are suspended. Its keys are the row
		/// collections whose reset has been deferred.
		/// </summary>
		internal Hashtable					notificationsSuspended_RowCollections = null;

		#endregion PrivateMembers
        
		#region Constants
		#endregion Constants

		#region Non-Browsable Event Definitions

		/// <summary>
		/// Each key is a distinct object, and the handler list matches keys by reference, so every
		/// event keeps its own subscribers.
		/// </summary>
		private static readonly object EVENT_CELLDATAREQUESTED		= new object();
		private static readonly object EVENT_CELLDATAUPDATING		= new object();
		private static readonly object EVENT_CELLDATAUPDATED		= new object();
		private static readonly object EVENT_INITIALIZEDATAROW		= new object();
		private static readonly object EVENT_INITIALIZEROWSCOLLECTION = new object();
		private static readonly object EVENT_ROWADDING					= new object();
		private static readonly object EVENT_ROWADDED					= new object();
		private static readonly object EVENT_ROWDELETING				= new object();
		private static readonly object EVENT_ROWDELETED					= new object();
		private static readonly object EVENT_ROWBEGINEDIT				= new object();
		private static readonly object EVENT_ROWENDEDIT					= new object();
		private static readonly object EVENT_ROWCANCELEDIT				= new object();
		#endregion Non-Browsable Event Definitions
        
		#region Events

		
		/// <summary>
		/// Occurs when the control needs data to display.
		/// </summary>
		[LocalizedDescription("LD_UltraDataSource_E_CellDataRequested")]
		public event CellDataRequestedEventHandler CellDataRequested
		{
			add    { this.Events.AddHandler(EVENT_CELLDATAREQUESTED, value); }
			remove { this.Events.RemoveHandler(EVENT_CELLDATAREQUESTED, value); }
		}

		/// <summary>
		/// Occurs when user has entered text in a cell but has not yet committed the update.
		/// </summary>
		[LocalizedDescription("LD_UltraDataSource_E_CellDataUpdating")]
		public event CellDataUpdatingEventHandler CellDataUpdating
		{
			add    { this.Events.AddHandler(EVENT_CELLDATAUPDATING, value); }
			remove { this.Events.RemoveHandler(EVENT_CELLDATAUPDATING, value); }
		}

		/// <summary>
		/// Occurs when user has committed an update to a cell.
		/// </summary>
		[LocalizedDescription("LD_UltraDataSource_E_CellDataUpdated")]
		public event CellDataUpdatedEventHandler CellDataUpdated
		{
			add    { this.Events.AddHandler(EVENT_CELLDATAUPDATED, value); }
			remove { this.Events.RemoveHandler(EVENT_CELLDATAUPDATED, value); }
		}

		/// <summary>
		/// Occurs when a new data row is added to a rows collection, before the 
		/// Rows RowChanged or RowChanging events.
		/// </summary>
		[LocalizedDescription("LD_UltraDataSource_E_InitializeDataRow")]
		public event InitializeDataRowEventHandler InitializeDataRow
		{
			add    { this.Events.AddHandler(EVENT_INITIALIZEDATAROW, value); }
			remove { this.Events.RemoveHandler(EVENT_INITIALIZEDATAROW, value); }
		}

		/// <summary>
		/// Occurs when the set of rows held in a rows collection is initialized from a parent row.
		/// </summary>
		[LocalizedDescription("LD_UltraDataSource_E_InitializeRowsCollection")]
		public event InitializeRowsCollectionEventHandler InitializeRowsCollection
		{
			add    { this.Events.AddHandler(EVENT_INITIALIZEROWSCOLLECTION, value); }
			remove { this.Events.RemoveHandler(EVENT_INITIALIZEROWSCOLLECTION, value); }
		}

		/// <summary>
		/// Occurs when a new data row is about to be added to a rows collection.
		/// </summary>
		[LocalizedDescription("LD_UltraDataSource_E_RowAdding")]
		public event RowAddingEventHandler RowAdding
		{
			add    { this.Events.AddHandler(EVENT_ROWADDING, value); }
			remove { this.Events.RemoveHandler(EVENT_ROWADDING, value); }
		}

		/// <summary>
		/// Occurs when a new data row has been added to a rows collection.
		/// </summary>
		[LocalizedDescription("LD_UltraDataSource_E_RowAdded")]
		public event RowAddedEventHandler RowAdded
		{
			add    { this.Events.AddHandler(EVENT_ROWADDED, value); }
			remove { this.Events.RemoveHandler(EVENT_ROWADDED, value); }
		}

		/// <summary>
		/// Occurs when a data row in a rows collection is about to be deleted.
		/// </summary>
		[LocalizedDescription("LD_UltraDataSource_E_RowDeleting")]
		public event RowDeletingEventHandler RowDeleting
		{
			add    { this.Events.AddHandler(EVENT_ROWDELETING, value); }
			remove { this.Events.RemoveHandler(EVENT_ROWDELETING, value); }
		}

		/// <summary>
		/// Occurs when a data row in a rows collection has been deleted.
		/// </summary>
		[LocalizedDescription("LD_UltraDataSource_E_RowDeleted")]
		public event RowDeletedEventHandler RowDeleted
		{
			add    { this.Events.AddHandler(EVENT_ROWDELETED, value); }
			remove { this.Events.RemoveHandler(EVENT_ROWDELETED, value); }
		}

		/// <summary>
		/// Occurs after BeginEdit has been called on a data row.
		/// </summary>
		[LocalizedDescription("LD_UltraDataSource_E_RowBeginEdit")]
		public event RowBeginEditEventHandler RowBeginEdit
		{
			add    { this.Events.AddHandler(EVENT_ROWBEGINEDIT, value); }
			remove { this.Events.RemoveHandler(EVENT_ROWBEGINEDIT, value); }
		}

		/// <summary>
		/// Occurs after EndEdit has been called on a data row.
		/// </summary>
		[LocalizedDescription("LD_UltraDataSource_E_RowEndEdit")]
		public event RowEndEditEventHandler RowEndEdit
		{
			add    { this.Events.AddHandler(EVENT_ROWENDEDIT, value); }
			remove { this.Events.RemoveHandler(EVENT_ROWENDEDIT, value); }
		}

		/// <summary>
		/// Occurs after CancelEdit has been called on a data row.
		/// </summary>
		[LocalizedDescription("LD_UltraDataSource_E_RowCancelEdit")]
		public event RowCancelEditEventHandler RowCancelEdit
		{
			add    { this.Events.AddHandler(EVENT_ROWCANCELEDIT, value); }
			remove { this.Events.RemoveHandler(EVENT_ROWCANCELEDIT, value); }
		}


		#endregion Events	

		#region Virtual Event Methods

		/// <summary>
		/// Raises the CellDataRequested event.
		/// </summary>
		/// <param name="e">A CellDataRequestedEventArgs that contains the event data</param>		
		protected virtual void OnCellDataRequested( CellDataRequestedEventArgs e )
		{
			// A null handler means there are no subscribers, and nothing is raised.
			CellDataRequestedEventHandler handler = (CellDataRequestedEventHandler)this.Events[ EVENT_CELLDATAREQUESTED ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the CellDataUpdating event.
		/// </summary>
		/// <param name="e">An CellDataUpdatingEventArgs that contains the event data</param>		
		protected virtual void OnCellDataUpdating( CellDataUpdatingEventArgs e )
		{
			CellDataUpdatingEventHandler handler = (CellDataUpdatingEventHandler)this.Events[ EVENT_CELLDATAUPDATING ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the CellDataUpdated event.
		/// </summary>
		/// <param name="e">An CellDataUpdatedEventArgs that contains the event data</param>		
		protected virtual void OnCellDataUpdated( CellDataUpdatedEventArgs e )
		{
			CellDataUpdatedEventHandler handler = (CellDataUpdatedEventHandler)this.Events[ EVENT_CELLDATAUPDATED ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the InitializeDataRow event.
		/// </summary>
		/// <param name="e">An InitializeDataRowEventArgs that contains the event data</param>		
		protected virtual void OnInitializeDataRow( InitializeDataRowEventArgs e )
		{
			InitializeDataRowEventHandler handler = (InitializeDataRowEventHandler)this.Events[ EVENT_INITIALIZEDATAROW ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the InitializeRowsCollection event.
		/// </summary>
		/// <param name="e">An InitializeRowsCollectionEventArgs that contains the event data</param>		
		protected virtual void OnInitializeRowsCollection( InitializeRowsCollectionEventArgs e )
		{
			InitializeRowsCollectionEventHandler handler = (InitializeRowsCollectionEventHandler)this.Events[ EVENT_INITIALIZEROWSCOLLECTION ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the RowAdding event.
		/// </summary>
		/// <param name="e">A RowAddingEventArgs that contains the event data</param>		
		protected virtual void OnRowAdding( RowAddingEventArgs e )
		{
			RowAddingEventHandler handler = (RowAddingEventHandler)this.Events[ EVENT_ROWADDING ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the RowAdded event.
		/// </summary>
		/// <param name="e">A RowAddedEventArgs that contains the event data</param>		
		protected virtual void OnRowAdded( RowAddedEventArgs e )
		{
			RowAddedEventHandler handler = (RowAddedEventHandler)this.Events[ EVENT_ROWADDED ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the RowDeleting event.
		/// </summary>
		/// <param name="e">A RowDeletingEventArgs that contains the event data</param>		
		protected virtual void OnRowDeleting( RowDeletingEventArgs e )
		{
			RowDeletingEventHandler handler = (RowDeletingEventHandler)this.Events[ EVENT_ROWDELETING ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the RowDeleted event.
		/// </summary>
		/// <param name="e">A RowDeletedEventArgs that contains the event data</param>		
		protected virtual void OnRowDeleted( RowDeletedEventArgs e )
		{
			RowDeletedEventHandler handler = (RowDeletedEventHandler)this.Events[ EVENT_ROWDELETED ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the RowBeginEdit event.
		/// </summary>
		/// <param name="e">A RowBeginEditEventArgs that contains the event data</param>		
		protected virtual void OnRowBeginEdit( RowBeginEditEventArgs e )
		{
			RowBeginEditEventHandler handler = (RowBeginEditEventHandler)this.Events[ EVENT_ROWBEGINEDIT ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the RowEndEdit event.
		/// </summary>
		/// <param name="e">A RowEndEditEventArgs that contains the event data</param>		
		protected virtual void OnRowEndEdit( RowEndEditEventArgs e )
		{
			RowEndEditEventHandler handler = (RowEndEditEventHandler)this.Events[ EVENT_ROWENDEDIT ];
			if ( null != handler )
				handler( this, e );
		}

		/// <summary>
		/// Raises the RowCancelEdit event.
		/// </summary>
		/// <param name="e">A RowCancelEditEventArgs that contains the event data</param>		
		protected virtual void OnRowCancelEdit( RowCancelEditEventArgs e )
		{
			RowCancelEditEventHandler handler = (RowCancelEditEventHandler)this.Events[ EVENT_ROWCANCELEDIT ];
			if ( null != handler )
				handler( this, e );
		}

		#endregion	// Virtual Event Methods
        
		#region Serialization Methods
        
		#region ShouldSerialize and Reset

		/// <summary>
		/// Indicates whether the type should be serialized.
		/// </summary>
		protected bool ShouldSerialize()
		{
			// Rows are not part of this test. Row data is written only when includeData is set.
			return this.ShouldSerializeAllowAdd() ||
				   this.ShouldSerializeAllowDelete() ||
				   this.ShouldSerializeReadOnly() ||
				   this.ShouldSerializeBand();
		}

		/// <summary>
		/// Indicates whether the AllowAdd property should be serialized.
		/// </summary>
		protected bool ShouldSerializeAllowAdd()
		{
			// These defaults, true for AllowAdd and AllowDelete and false for ReadOnly, must stay
			// in step with the field initializers and the Reset methods. Otherwise a non-default
			// value could be skipped on save.
			return this.allowAdd == false;
		}

		/// <summary>
		/// Indicates whether the AllowDelete property should be serialized.
		/// </summary>
		protected bool ShouldSerializeAllowDelete()
		{
			return this.allowDelete == false;
		}

		/// <summary>
		/// Indicates whether the ReadOnly property should be serialized.
		/// </summary>
		protected bool ShouldSerializeReadOnly()
		{
			return this.readOnly == true;
		}

		/// <summary>
		/// Indicates whether the Band property should be serialized.
		/// </summary>
		protected bool ShouldSerializeBand()
		{
			// The field is tested before the property so that asking whether to serialize never
			// allocates the band.
			return this.band != null && this.Band.ShouldSerialize();
		}

		/// <summary>
		/// Indicates whether the Rows property should be serialized.
		/// </summary>
		protected bool ShouldSerializeRows()
		{
			// The field is tested for the same reason, so this check never creates rows or fires
			// InitializeRowsCollection.
			return this.rows != null && this.Rows.ShouldSerialize();
		}

		/// <summary>
		/// Resets the AllowAdd property to its default value.
		/// </summary>
		public void ResetAllowAdd()
		{
			this.AllowAdd = true;
		}

		/// <summary>
		/// Resets the AllowDelete property to its default value.
		/// </summary>
		public void ResetAllowDelete()
		{
			this.AllowDelete = true;
		}

		/// <summary>
		/// Resets the ReadOnly property to its default value.
		/// </summary>
		public void ResetReadOnly()
		{
			this.ReadOnly = false;
		}

		/// <summary>
		/// Resets the Band and clears the rows.
		/// </summary>
		public void ResetBand()
		{
			// The band is reset and the rows are cleared in place, not replaced. References
			// already handed out stay attached to this source.
			if ( null != this.band )
				this.band.Reset();

			if ( null != this.rows )
				this.rows.Clear();
		}

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public void Reset()
		{
			this.ResetAllowAdd();
			this.ResetAllowDelete();
			this.ResetReadOnly();
			this.ResetBand();
		}
		#endregion ShouldSerialize and Reset

		#endregion Serialization Methods

		#region Public Properties

		#region NotForTreeView (Rows)

		/// <summary>
		/// Returns the rows collection of the root band
		/// </summary>
		[ DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Content )]
		[ Browsable( false ) ] // for now - not supported in property browser
		public UltraDataRowsCollection Rows
		{
			get
			{
				if ( null == this.rows )
				{
					// On first access this fires InitializeRowsCollection and creates the root
					// band. Code that must not raise that event checks HasRowsBeenAllocated
					// instead of reading Rows.
					this.rows = new UltraDataRootRowsCollection( this.Band );

					this.rows.FireInitializeRowsCollection( );
				}

				return this.rows;
			}
		}

		#endregion NotForTreeView (Rows)    
	
		/// <summary>
		/// Returns the root band.
		/// </summary>
		[LocalizedDescription("LD_UltraDataSource_P_Band")]
		[ DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content) ]
		public UltraDataBand Band
		{
			get 
			{ 
				// The root band is created on first access with DEFAULT_ROOTBAND_KEY as its key.
				if ( null == this.band )
					this.band = new UltraDataRootBand( this, DEFAULT_ROOTBAND_KEY );
	
				return band; 
			}
		}

		/// <summary>
		/// Returns or sets a value that indicates whether row addition is allowed.
		/// </summary>
		[LocalizedDescription("LD_UltraDataSource_P_AllowAdd")]
		[ LocalizedCategory("LC_Behavior") ]
		public bool AllowAdd
		{
			get { return this.allowAdd; }
			set		
			{ 
				if ( this.allowAdd != value )
				{
					this.allowAdd = value;	
					// Notify listeners of property value change.
					//
					this.NotifyPropChange( PropertyIds.AllowAdd );
				}
			}
		}

		/// <summary>
		/// Returns or sets a value that indicates whether row deletion is allowed.
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDataSource_P_AllowDelete")]
		public bool AllowDelete
		{
			get { return this.allowDelete; }
			set		
			{ 
				if ( this.allowDelete != value )
				{
					this.allowDelete = value;	
					// Notify listeners of property value change.
					//
					this.NotifyPropChange( PropertyIds.AllowDelete );
				}
			}
		}

		/// <summary>
		/// Returns or sets a value indicating whether the cell can be edited.
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDataSource_P_ReadOnly")]
		public bool ReadOnly
		{
			get { return this.readOnly; }

			set
			{
				if ( this.readOnly != value )
				{
					this.readOnly = value;
					// Notify listeners of property value change.
					//
					this.NotifyPropChange( PropertyIds.ReadOnly );
				}
			}
		}


		/// <summary>
		/// Gets a value indicating whether notifications to bound controls are suspended. 
		/// </summary>
		[ System.ComponentModel.Browsable( false )]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public bool BindingNotificationsSuspended
		{
			get
			{
				// suspendNotifications always gets incremented to at least 1 
				// when called, so 0 means it was not called and notifications
				// are not suspended
				return ( this.bindingNotificationsSuspendedCount > 0 );
			}
		}

		/// <summary>
		/// Returns a DataSourceEventManager that specifies which data source events 
		/// are blocked.
		/// </summary>
        [ System.ComponentModel.Browsable( false )]
		[ System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden) ]
			public DataSourceEventManager EventManager
		{
			get
			{
				if ( null == this.eventManager )
					this.eventManager = new DataSourceEventManager( this );

				return this.eventManager;
			}
		}

		/// <summary>
		/// Gets the handler for the <see cref="SubObjectPropChangeEventHandler"/>.
		/// </summary>
		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get 
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion Public Properties

		#region Public Members/Methods

		/// <summary>
		/// Updates all data sources which are bound to the <see cref="UltraDataSource"/>.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraDataSource.ResetCachedValues(UltraDataBand,UltraDataColumn)"/>
		/// </remarks>
		public void ResetCachedValues()
		{
			this.ResetCachedValues( null, null );
		}

		/// <summary>
		/// Suspends notifications to bound controls. 
		/// </summary>
		public void SuspendBindingNotifications()
		{
			// The first time this method is called, meaning that the 
			// ref count is 0, make a new temporary hashtable
			//
			if ( false == this.BindingNotificationsSuspended )
			{
				// The deferred-collection table is created only on the transition from 0 to 1.
				// Nested suspend calls reuse the same table, so collections recorded at any depth
				// are reset only once, at the end.
				this.notificationsSuspended_RowCollections = new Hashtable();
			}

			// Each call must be balanced by a ResumeBindingNotifications call. For example, after
			// two suspends, notifications resume only on the second resume.
			this.bindingNotificationsSuspendedCount++;
		}
		


		/// <summary>
		/// Resumes notifications to bound controls. 
		/// </summary>
		public void ResumeBindingNotifications()
		{
			// When resumeNotifications is called, we decrement the reference count
			// so we can detect when the number of balanced calls made to 
			// suspend/resume have matched up.
			//
			if ( this.BindingNotificationsSuspended )
                this.bindingNotificationsSuspendedCount--;

			// ... if the reference count is 0, it means that the number
			// of calls made to resumeNotifications has matched the number
			// of calls out to suspendNotifications, in which case we
			// want to resume the notifications.
			//
			if ( false == this.BindingNotificationsSuspended && null != this.notificationsSuspended_RowCollections )
			{
				// Process the delayed binding notification for each control ...
				//
				IDictionaryEnumerator enumerator = this.notificationsSuspended_RowCollections.GetEnumerator();
				// Each recorded collection gets exactly one FireBindingList_Reset. Collections
				// that are no longer valid are skipped.
				while( enumerator.MoveNext() )
				{
					UltraDataRowsCollection rowCollection = enumerator.Key as UltraDataRowsCollection;

					// ... but only if the band is still valid
					//
					if ( rowCollection != null && 
						rowCollection.IsStillValid )
					{
						rowCollection.FireBindingList_Reset();
					}
				}
					
				// When we are done, clear the hashtable and discard it.
				//
				this.notificationsSuspended_RowCollections.Clear();
				// The table is discarded so the next first-level suspend starts with an empty one.
				this.notificationsSuspended_RowCollections = null;
			}
		}

		#endregion Public Members/Methods

		#region Private Properties

		/// <summary>
		/// Returns true if band has been initialized.
		/// </summary>
		internal bool HasBandBeenAllocated
		{
			get { return ( null != this.band ); }
		}

		/// <summary>
		/// Returns true if rows have been allocated.
		/// </summary>
		internal bool HasRowsBeenAllocated
		{
			get { return ( null != this.rows ); }
		}

		/// <summary>
		/// Returns true if the data source object is initializing from a saved state.
		/// </summary>
		internal bool IsInitializing
		{
			get
			{
				return this.isInitializing; 
			}
		}

		#endregion Private Properties


		#region ResetCachedValues_RowsCallback


		/// <summary>
		/// This callback resets the cached values of every rows collection it visits for one
		/// column. A null column is passed through unchanged.
		/// </summary>
		internal class ResetCachedValues_RowsCallback : IRowsCollectionCallback
		{
			internal ResetCachedValues_RowsCallback( UltraDataColumn column )
			{
				this.column = column;
			}

			private UltraDataColumn column = null;

			bool	IRowsCollectionCallback.ProcessRowsCollection( UltraDataRowsCollection rows )
			{
				rows.ResetCachedValues( column );
				return true;
			}
		}


		#endregion // ResetCachedValues_RowsCallback

		#region Internal

		/// <summary>
		/// Resets the cached values of the rows in the specified band or column.
		/// </summary>
		internal void ResetCachedValues( UltraDataBand band, UltraDataColumn column )
		{
			// A non-null column overrides the band argument with the column's own band.
			if ( null != column )
				band = column.Band;
			
			// When rows were never allocated there are no cached values to reset. Skipping this
			// step also avoids creating rows and raising InitializeRowsCollection.
			if ( this.HasRowsBeenAllocated )
			{
				this.Rows.TraverseRowsCollections( new UltraDataSource.ResetCachedValues_RowsCallback( column ), band );
			}			
		}

		/// <summary>
		/// Searches for a band with a specified key.
		/// </summary>
		/// <param name="key">The key to search for</param>
		/// <returns>A band with a matching key or null if a band with that key doesn't exist</returns>
		public UltraDataBand GetBandByKey(string key)
		{
			return this.GetBandByKey(this.Band, key);
		}

		/// <summary>
		/// The search is depth-first with the parent before its children, and the first match wins.
		/// Keys are compared with string equality, which is ordinal and case-sensitive.
		/// </summary>
		private UltraDataBand GetBandByKey(UltraDataBand band, string key)
		{
			if(band.Key == key)
				return band;
			foreach(UltraDataBand tempBand in band.ChildBands)
			{
				UltraDataBand value = GetBandByKey(tempBand, key);
				if(value != null)
					return value;
			}
			return null;
		}

		#endregion // Internal

		#region Load|Save Methods

		/// <summary>
		/// Loads the structure and unbound data of the object directly from a persisted stream.
		/// </summary>
		/// <param name="stream">Stream from which data are to be loaded form</param>
		/// <param name="includeData">Specifies whether data should be included in deserialization 
		/// operation or not</param>
		public void LoadFromBinary( Stream stream, bool includeData )
		{
			Load( stream, false, includeData );
		}

		/// <summary>
		/// Loads the structure and unbound data of the object directly from a persisted stream.
		/// </summary>
		/// <param name="stream">Stream from which data are to be loaded form</param>
		public void LoadFromBinary( Stream stream )
		{
			this.LoadFromBinary(stream,true);
		}

		/// <summary>
		/// Deserializes the structure and unbound data from a file.
		/// </summary>
		/// <param name="filename">Name of the file whose contents are to be loaded into the object</param>
		/// <param name="includeData">Specifies whether data should be included in the deserialization
		/// operation or not</param>
		public void LoadFromBinary( string filename, bool includeData )
		{
			// FileMode.Open requires the file to exist. The stream is closed in finally even when
			// loading throws.
			FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read);
			try { Load( file, false, includeData ); }
			finally { file.Close(); }
		}

		/// <summary>
		/// Deserializes the structure and unbound data from a file.
		/// </summary>
		/// <param name="filename">Name of the file whose contents are to be loaded into the object</param>
		public void LoadFromBinary( string filename )
		{
			this.LoadFromBinary(filename, true);
		}

		/// <summary>
		/// Loads the structure and unbound data of the object directly from a persisted stream.
		/// </summary>
		/// <param name="stream">Stream from which data are to be loaded form</param>
		/// <param name="includeData">Specifies whether data should be included in deserialization 
		/// operation or not</param>
		public void LoadFromXml( Stream stream, bool includeData )
		{
			Load( stream, true, includeData );
		}

		/// <summary>
		/// Loads the structure and unbound data of the object directly from a persisted stream.
		/// </summary>
		/// <param name="stream">Stream from which data are to be loaded form</param>
		public void LoadFromXml( Stream stream )
		{
			this.LoadFromXml( stream, true );
		}
		
		/// <summary>
		/// Deserializes the structure and unbound data from a file.
		/// </summary>
		/// <param name="filename">Name of the file whose contents are to be loaded into the object</param>
		/// <param name="includeData">Specifies whether data should be included in the deserialization
		/// operation or not</param>
		public void LoadFromXml( string filename, bool includeData )
		{
			FileStream file = new FileStream(filename, FileMode.Open, FileAccess.Read);
			try { Load( file, true, includeData ); }
			finally { file.Close(); }
		}

		/// <summary>
		/// Deserializes the structure and unbound data from a file.
		/// </summary>
		/// <param name="filename">Name of the file whose contents are to be loaded into the object</param>
		public void LoadFromXml( string filename )
		{
			this.LoadFromXml( filename, true );
		}

		/// <summary>
		/// Serializes the structure and unbound data to a stream.
		/// </summary>
		/// <param name="stream">Stream to which the data is to be written</param>
		/// <param name="includeData">Specify whether data should be included in serialization or not</param>
		public void SaveAsBinary( Stream stream, bool includeData )
		{
			Save( stream, false, includeData );
		}

		/// <summary>
		/// Serializes the structure and unbound data to a stream.
		/// </summary>
		/// <param name="stream">Stream to which the data is to be written</param>
		public void SaveAsBinary( Stream stream )
		{
			this.SaveAsBinary( stream, true );
		}

		/// <summary>
		/// Serializes the structure and unbound data to a file.
		/// </summary>
		/// <param name="filename">Name of the file to which the data are to be written</param>
		/// <param name="includeData">Specify whether data should be included in serialization or not</param>
		public void SaveAsBinary( string filename, bool includeData )
		{
			// FileMode.Create truncates an existing file, so no SetLength call is needed here.
			FileStream file = new FileStream(filename, FileMode.Create, FileAccess.Write);
			try { Save(file, false, includeData); }
			finally { file.Close(); }
		}

		/// <summary>
		/// Serializes the structure and unbound data to a file.
		/// </summary>
		/// <param name="filename">Name of the file to which the data are to be written</param>
		public void SaveAsBinary( string filename )
		{
			this.SaveAsBinary( filename, true );
		}

		/// <summary>
		/// Serializes the structure and unbound data to a stream.
		/// </summary>
		/// <param name="stream">Stream to which the data is to be written</param>
		/// <param name="includeData">Specify whether data should be included in serialization or not</param>
		public void SaveAsXml( Stream stream, bool includeData )
		{
			Save( stream, true, includeData );
		}

		/// <summary>
		/// Serializes the structure and unbound data to a stream.
		/// </summary>
		/// <param name="stream">Stream to which the data is to be written</param>
		public void SaveAsXml( Stream stream )
		{
			this.SaveAsXml( stream, true );
		}

		/// <summary>
		/// Serializes the structure and unbound data to a file.
		/// </summary>
		/// <param name="filename">Name of the file to which the data are to be written</param>
		/// <param name="includeData">Specify whether data should be included in serialization or not</param>
		public void SaveAsXml( string filename, bool includeData )
		{
			// OpenOrCreate keeps an existing file's length. SetLength(0) truncates it, so a
			// shorter save cannot leave trailing bytes from the earlier, longer file.
			FileStream file = new FileStream(filename, FileMode.OpenOrCreate, FileAccess.Write);
			try 
			{ 
				file.SetLength(0);
				Save(file, true, includeData); 
			}
			finally { file.Close(); }
		}

		/// <summary>
		/// Serializes the structure and unbound data to a file.
		/// </summary>
		/// <param name="filename">Name of the file to which the data are to be written</param>
		public void SaveAsXml( string filename )
		{
			this.SaveAsXml( filename, true );
		}

		#endregion Load|Save Methods


		#region Private Methods

		/// <summary>
		/// Fires the specified event.
		/// </summary>
		/// <param name="id">The event to fire</param>
		/// <param name="e">The event args</param>
		internal void FireEvent( DataSourceEventIds id, System.EventArgs e )
		{
			// The event manager can block an event. In that case no handler runs and the
			// in-progress count is not touched.
			if ( false == this.EventManager.CanFireEvent( id ) )
				return;
			
			// The in-progress count rises before the handler runs and is lowered in finally. A
			// throwing handler, or event args of the wrong type that make the cast throw, cannot
			// leave the count raised.
			this.EventManager.IncrementInProgress( id );
			
			try
			{
				// An id with no matching case raises nothing, but it is still counted in and out.
				switch( id ) 
				{
					case DataSourceEventIds.CellDataRequested:
						this.OnCellDataRequested( (CellDataRequestedEventArgs)e );
						break;

					case DataSourceEventIds.CellDataUpdating:
						this.OnCellDataUpdating( (CellDataUpdatingEventArgs)e );
						break;

					case DataSourceEventIds.CellDataUpdated:
						this.OnCellDataUpdated( (CellDataUpdatedEventArgs)e );
						break;

					case DataSourceEventIds.InitializeDataRow:
						this.OnInitializeDataRow( (InitializeDataRowEventArgs)e );
						break;

					case DataSourceEventIds.InitializeRowsCollection:
						this.OnInitializeRowsCollection( ( InitializeRowsCollectionEventArgs)e );
						break;

					case DataSourceEventIds.RowAdding:
						this.OnRowAdding( (RowAddingEventArgs)e );
						break;

					case DataSourceEventIds.RowAdded:
						this.OnRowAdded( (RowAddedEventArgs)e );
						break;

					case DataSourceEventIds.RowDeleting:
						this.OnRowDeleting( (RowDeletingEventArgs)e );
						break;

					case DataSourceEventIds.RowDeleted:
						this.OnRowDeleted( (RowDeletedEventArgs)e );
						break;

					case DataSourceEventIds.RowBeginEdit:
						this.OnRowBeginEdit( (RowBeginEditEventArgs)e );
						break;

					case DataSourceEventIds.RowCancelEdit:
						this.OnRowCancelEdit( (RowCancelEditEventArgs)e );
						break;

					case DataSourceEventIds.RowEndEdit:
						this.OnRowEndEdit( (RowEndEditEventArgs)e );
						break;
				}
			}
			finally
			{
				this.EventManager.DecrementInProgress( id );
			}
		}
		#endregion Private Methods

		#region Private Methods

		internal UltraDataBand GetBandWithDataMember( string dataMember )
		{
			return GetBandWithDataMember( this.band, dataMember );
		}

		/// <summary>
		/// This reads the band field, not the property. It returns null when the root band has not
		/// been allocated and never creates it. dataMember must be non-null because Equals is
		/// called on it.
		/// </summary>
		private UltraDataBand GetBandWithDataMember( UltraDataBand band, string dataMember )
		{
			if ( null != band )
			{
				// Convert the data member to a bindingContextDataMember before comparing
				if (dataMember.Equals(band.GetBindingContextDataMember()))
				{
					return band;
				}
					
				if ( band.HasChildBands )
				{
					for (int i = 0; i < band.ChildBands.Count;i++)
					{
						UltraDataBand child = band.ChildBands[i];
						UltraDataBand match = GetBandWithDataMember( child, dataMember );

						if ( null != match )
							return match;
					}
				}					
			}
			return null;
		}
        
		/// <summary>
		/// The result is in pre-order with the root first. Reading Band here creates the root band
		/// if needed.
		/// </summary>
		internal UltraDataBand[] GetBandsArray()
		{
			ArrayList bandsList = new ArrayList();
			GetBandsArrayHelper( this.Band, bandsList );
			// Passing the element type makes ToArray return an UltraDataBand[] rather than
			// object[].
			return (UltraDataBand[])bandsList.ToArray( typeof( UltraDataBand ) );
		}

		private void GetBandsArrayHelper( UltraDataBand band, ArrayList list )
		{
			list.Add( band );
	
			if ( band.HasChildBands )
			{
				for ( int i = 0; i < band.ChildBands.Count; i++ )
					GetBandsArrayHelper( band.ChildBands[ i ], list ); 
			}
		}

		/// <summary>
		/// Check if binding notifications are suspended and data structure change. 
		/// </summary>
		internal static void ValidateBindingNotificationsNotSuspended( UltraDataSource ultraDataSource )
		{
			// A null source is ignored. The throw happens only when notifications are suspended
			// and no initialization is in progress, so loading and BeginInit/EndInit remain
			// allowed.
			if ( null != ultraDataSource )
			{
				if ( ultraDataSource.BindingNotificationsSuspended &&
					false == ultraDataSource.IsInitializing )
				{
					throw new NotSupportedException( "Data structure can not be changed while notifications are suspended." );
				}
			}
		}

		#region Save/Load Helpers

		/// <summary>
		/// The stream belongs to the caller and is left open. Only the file-name overloads close
		/// what they open.
		/// </summary>
		private void Save(Stream stream, bool xml, bool includeData)
		{    
			if (stream == null)
				throw new ArgumentNullException(Shared.SR.GetString(null, "LE_V2_Exception_39"), Shared.SR.GetString(null, "LE_V2_Exception_40"));

			IFormatter formatter = this.CreateFormatter(xml);
			ObjectStreamer streamer = this.CreateObjectStreamer(includeData);

			formatter.Serialize(stream, streamer);
			
		}

		private void Load(Stream stream, bool xml, bool includeData)
		{    
			if (stream == null)
				throw new ArgumentNullException(Shared.SR.GetString(null, "LE_V2_Exception_39"), Shared.SR.GetString(null, "LE_V2_Exception_40"));

			IFormatter formatter = this.CreateFormatter(xml);
			// The binder has to be set before Deserialize is called, because it takes part in
			// resolving types while the stream is read.
			formatter.Binder = new Infragistics.Win.UltraWinDataSource.Serialization.Binder();

			ObjectStreamer streamer = formatter.Deserialize(stream) as ObjectStreamer;

			// Existing rows are cleared only after deserialization has succeeded. A stream that
			// fails to deserialize throws first and leaves the current rows in place.
			if (this.rows != null)
				this.Rows.Clear();

			this.LoadHelper(streamer, includeData);
		}

		private void LoadHelper(ObjectStreamer streamer, bool includeData)
		{
			// Make sure the isInitializing flag is reset even if there is
			// an error elsewhere in the method
			//
			try
			{
				// While isInitializing is true, ValidateBindingNotificationsNotSuspended does not
				// throw. The structure can therefore be rebuilt even if binding notifications are
				// currently suspended. The finally block clears the flag even when InitializeFrom
				// throws.
				this.isInitializing = true;

				this.InitializeFrom(streamer, includeData);
			}
			finally
			{
				this.isInitializing = false;
			}
		}

		#endregion Save/Load Helpers

		#region Serialize Helpers

		private ObjectStreamer CreateObjectStreamer(bool includeData)
		{    
			// The name string is what InitializeFrom checks for when loading, so the two must
			// match.
			ObjectStreamer	streamer	= new ObjectStreamer("Infragistics.Win.UltraDataSource", 4 );
			IDictionary		dict		= streamer.Dictionary;

			if ( this.ShouldSerializeAllowAdd() )
				dict.Add("AllowAdd", this.AllowAdd);
			if ( this.ShouldSerializeAllowDelete() )
				dict.Add("AllowDelete", this.AllowDelete);
			if ( this.ShouldSerializeReadOnly() )
				dict.Add("ReadOnly", this.ReadOnly);
			
			if ( this.ShouldSerializeBand() )
				dict.Add("Band", this.Band);

			// Rows are written only when data is requested and the rows hold something worth
			// saving.
			if ( includeData )
			{
				if ( this.ShouldSerializeRows() )
					dict.Add("Rows", this.Rows);
			}
			return streamer;
		}

		#endregion Serialize Helpers

		#region Deserialize Helpers

		private void InitializeFrom(ObjectStreamer streamer, bool includeData)
		{ 
			UltraDataRowsCollection deserializedRows = null;

			// The assembly-name check runs before Reset, so a stream written by another type
			// throws InvalidCastException and leaves the current band, rows and flags untouched.
			// The match is a substring test, so it must agree with the name passed to
			// ObjectStreamer in CreateObjectStreamer.
			if ( null == streamer.AssemblyName || streamer.AssemblyName.IndexOf( "Infragistics.Win.UltraDataSource" ) < 0 )
				throw new InvalidCastException( Shared.SR.GetString(null, "LE_V2_Exception_41") );

			// Reset first because the saver writes AllowAdd, AllowDelete and ReadOnly only when
			// they differ from their defaults. A property missing from the stream must come back
			// as its default, not as whatever value it held before the load.
			this.Reset();

			foreach(DictionaryEntry entry in streamer.Dictionary) 
			{
				// Entries that are not SerializationEntry values are skipped, and unknown names
				// fall through the switch. Extra data in a stream is ignored.
				if (!(entry.Value is System.Runtime.Serialization.SerializationEntry))
					continue;

				SerializationEntry se = (SerializationEntry)entry.Value;

				switch (se.Name)
				{
					case "AllowAdd":
						// The fields are assigned directly instead of through the property
						// setters, so no NotifyPropChange is raised for each value while loading.
						this.allowAdd = (bool)Utils.DeserializeProperty(se, typeof(bool), this.AllowAdd);
						break;
					case "AllowDelete":
						this.allowDelete = (bool)Utils.DeserializeProperty(se, typeof(bool), this.AllowDelete);
						break;
					case "ReadOnly":
						this.readOnly = (bool)Utils.DeserializeProperty(se, typeof(bool), this.ReadOnly);
						break;		

					case "Rows":
						// only deserialize if we include data
						if ( false == includeData )
							break;

						// The loaded rows are not stored in the rows field. They are handed to
						// OnDeserializationComplete, which merges them into the live Rows. Reading
						// this.Rows here as the default value creates the root rows collection if
						// it does not exist yet.
						deserializedRows = (UltraDataRowsCollection)Utils.DeserializeProperty(
							se, typeof(UltraDataRowsCollection), this.Rows);

						break;
					
					case "Band":
						// The root band object can be replaced here. Anything holding the old
						// band, such as the design-time dummy collection, must be rebound
						// afterwards.
						this.band = (UltraDataRootBand)Utils.DeserializeProperty(
							se, typeof(UltraDataRootBand), this.Band);
						break;
				}
			}

			// fixup
			this.OnDeserializationComplete( deserializedRows );
		}

		#endregion Deserialize Helpers

		#region CreateFormatter

		private IFormatter CreateFormatter(bool xml)
		{
			if ( xml )
			{
				// FormatterAssemblyStyle.Simple writes assembly names without full version
				// information, so a stream does not tie itself to one exact assembly version.
				System.Runtime.Serialization.Formatters.Soap.SoapFormatter formatter = new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();
				formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
				return formatter;
			}
			else
			{
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
				return formatter;
			}

		}

		#endregion CreateFormatter

		#endregion Private Methods

		#region Internal Methods		

		#region InternalNotifyPropChange

		internal void InternalNotifyPropChange(System.Enum propId)
		{
			this.NotifyPropChange(propId);
		}

		internal void InternalNotifyPropChange(System.Enum propId, PropChangeInfo trigger)
		{
			this.NotifyPropChange(propId, trigger);
		}
		
		#endregion InternalNotifyPropChange

		#endregion Internal Methods

		#region Private Methods

		#region OnDeserializationComplete

		private void OnDeserializationComplete( UltraDataRowsCollection deserializedRows )
		{
			// The band is fixed up before the rows, since the fixed-up band is passed into the
			// rows fixup.
			this.Band.OnDeserializationComplete( null, this );
			this.Rows.OnDeserializationComplete( this.Band, null, deserializedRows );

			// The dummy collection is rebound because InitializeFrom may have replaced the band
			// object it was created with.
			if ( null != this.dummyRowsCollection )
				this.dummyRowsCollection.InternalSetBand( this.Band );

			// Need to set this flag to false here so the sort comparer 
			// doesn't hang because it checks for The DataSource's IsInitializing
			// flag.
            bool oldIsInitializing = this.isInitializing;
            
            // The previous value is restored rather than forced to false. During a load it returns
            // to true, and LoadHelper clears it in its own finally block.
            try
			{
				this.isInitializing = false;

				// Bound listeners see this sequence: a list reset, then a schema change for the
				// root band, then a second reset.
				this.Rows.FireBindingList_Reset();
				this.Band.FireBindingList_DataStructureChanged( System.ComponentModel.ListChangedType.PropertyDescriptorChanged, null );
				this.Rows.FireBindingList_Reset();
			}
			finally
			{
				this.isInitializing = oldIsInitializing;
			}
		}
		#endregion OnDeserializationComplete	

		#endregion Private Methods

		#region IListSource Explicit Implementation

		/// <summary>
		/// Returns an <see cref="UltraDataRowsCollection"/> which represents an IList.
		/// </summary>
		IList System.ComponentModel.IListSource.GetList()
		{
			// The list is created once and reused. One row is added so the list returned to
			// binding is not empty.
			if ( null == this.dummyRowsCollection )
			{
				this.dummyRowsCollection = new UltraDataRootRowsCollection( this.Band );

				this.dummyRowsCollection.Add( false );
			}

			return this.dummyRowsCollection;
		}

		/// <summary>
		/// Gets a value indicating if the <see cref="UltraDataSource"/> contains a 
		/// collection of lists.
		/// </summary>
		bool System.ComponentModel.IListSource.ContainsListCollection
		{
			get
			{
				// Returning true tells data binding that GetList returns a list whose items are
				// themselves lists.
				return true;
			}
		}
		#endregion IListSource Explicit Implementation


		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object changes.
		/// </summary>
		/// <param name="propChangeInfo">Information about the property change</param>
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// Only property changes from the root band are forwarded, as a Band change. Changes
			// from other sources are ignored.
			if ( propChangeInfo.Source == this.band )
			{
				this.NotifyPropChange( PropertyIds.Band, propChangeInfo );
				return;
			}
		}
		#endregion OnSubObjectPropChanged	

		#region ##Design Time Standardization - 2004 v3##

		/// <summary>
		/// Displays the About dialog at design time.
		/// </summary>
		[ LocalizedDescription( "LDR_UltraDataSource_P_About" ) ]
		[ Editor( typeof( AboutDialogEditor ), typeof( UITypeEditor ) ) ]
		[ DesignOnly( true ) ]
		[ ParenthesizePropertyName( true ) ]
		[ LocalizedCategory( "LC_Design" ) ]
		[ DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public object About
		{
			get 
			{ 
				return null;
			}
		}

		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion // ##Design Time Standardization - 2004 v3##
	
		#region ISupportInitialize interface implementation
		void ISupportInitialize.BeginInit()
		{
			this.isInitializing = true;
		}
		
		/// <summary>
		/// ISupportInitialize.EndInit
		/// </summary>
		void ISupportInitialize.EndInit()
		{
			try
			{
				// The current Rows are passed in as the deserialized set. Content assigned between
				// BeginInit and EndInit gets the same fixup and resets as a loaded stream.
				// isInitializing is cleared in finally even if that fixup throws.
				this.OnDeserializationComplete( this.Rows );
			}
			finally
			{
				this.isInitializing = false;
			}
		}
		#endregion ISupportInitialize interface implementation


		#region IDataSourceDesignInfo Members

		// IDataSourceDesignInfo members implemented so that UltraDataSource and its related
		// design-time designers can interact.
		
		bool Infragistics.Win.UltraWinDataSource.Design.IDataSourceDesignInfo.DesignMode
		{
			get
			{
				return designModeOverrideFlag;
			}
			set
			{
				designModeOverrideFlag = value;			
			}
		}
		
		/// <summary>
		/// A designer can set this flag directly. That also changes whether
		/// ValidateBindingNotificationsNotSuspended throws.
		/// </summary>
		bool Infragistics.Win.UltraWinDataSource.Design.IDataSourceDesignInfo.Initializing
		{
			get
			{
				return isInitializing;
			}
			set
			{
				isInitializing = value;
			}
		}

		internal bool DesignModeInternalResolved
		{
			 get
			 {
				 // The override can only force design mode on. When it is false, the base
				 // DesignMode value decides.
				 if ( designModeOverrideFlag == true)
					 return true;
				 return base.DesignMode;
			 }

		}

		#endregion

		/// <summary>
		/// Used at design time to host the descendant rows.
		/// </summary>
		internal UltraDataRowsCollection dummyRowsCollection = null;

		private bool designModeOverrideFlag = false;
	}
}
