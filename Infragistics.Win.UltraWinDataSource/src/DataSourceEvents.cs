#region Using directives
using System;
using System.ComponentModel;
#endregion

namespace Infragistics.Win.UltraWinDataSource
{
    /// <summary>
    /// The EventArgs instance associated with the DataSourceEventIds.CellDataRequested event.
    /// </summary>
    /// <seealso cref="CellDataRequestedEventHandler"/>
    public delegate void CellDataRequestedEventHandler( object sender, CellDataRequestedEventArgs e );

    /// <summary>
    /// The EventArgs instance associated with the DataSourceEventIds.CellDataUpdated event.
    /// </summary>
    /// <seealso cref="CellDataUpdatedEventHandler"/>
    public delegate void CellDataUpdatedEventHandler( object sender, CellDataUpdatedEventArgs e );
    
    /// <summary>
    /// The EventArgs instance associated with the DataSourceEventIds.CellDataUpdating event.
    /// </summary>
    /// <seealso cref="CellDataUpdatingEventHandler"/>
    public delegate void CellDataUpdatingEventHandler( object sender, CellDataUpdatingEventArgs e );


    /// <summary>
    /// The element event groups whose add/removal can be singularly controleld by the
    /// UltraDataSource.SubscribeToEventGroup() and UltraDataSource.UnsubscribeFromEventGroup() routines.
    /// </summary>
    public enum DataSourceEventGroups
    {
        /// <summary>
        /// Zero selects every event, so it is not a flag that combines with BeforeEvents or
        /// AfterEvents.
        /// </summary>
        AllEvents                   = 0,
        BeforeEvents                = 1,
        AfterEvents                 = 2
    }
    
    /// <summary>
    /// The element event ids returned from DataSourceEventArgs.EventId taken in part from the table below.<p>
    /// Note:Not all events will be fired and some will be overlapped in time, for instance, the
    /// DataSourceEventIds.AfterRowInsert will fire after DataSourceEventIds.AfterCellUpdated and
    /// the DataSourceEventIds.InitializeDataRow event will fire in-between the DataSourceEventIds.BeforeRowInsert
    /// and DataSourceEventIds.AfterRowInsert events whether you are adding an empty new row or copying from an
    /// existing row.</p>
    /// </summary>
    public enum DataSourceEventIds
    {
        /// <summary>
        /// Values run without gaps from zero, which lets an id double as an index into a table
        /// sized LastEventId + 1.
        /// </summary>
        CellDataRequested        = 0,
        CellDataUpdated          = 1,
        CellDataUpdating         = 2,
        InitializeDataRow        = 3,
        InitializeRowsCollection = 4,
        RowAdded                 = 5,
        RowAdding                = 6,
        RowDeleted               = 7,
        RowDeleting              = 8,
        RowBeginEdit             = 9,
        RowEndEdit               = 10,
        RowCancelEdit            = 11,
        /// <summary>
        /// Marks the highest defined id, so code sizing arrays or looping over ids stays valid only
        /// while new ids are appended before it and this alias is moved to the new last member.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never)]
        LastEventId = RowCancelEdit
    } // EventIds
}// namespace Infragistics.Win.UltraWinDataSource
