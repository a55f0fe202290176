#region Using directives
using System;
#endregion

namespace Infragistics.Win.UltraWinDataSource
{
    /// <summary>
    /// The EventArgs instance associated with the DataSourceEventIds.RowAdded event.
    /// </summary>
    /// <seealso cref="RowAddedEventHandler"/>
    public delegate void RowAddedEventHandler( object sender, RowAddedEventArgs e );
    
    /// <summary>
    /// The EventArgs instance associated with the DataSourceEventIds.RowAdding event.
    /// </summary>
    /// <seealso cref="RowAddingEventHandler"/>
    public delegate void RowAddingEventHandler( object sender, RowAddingEventArgs e );
    
    /// <summary>
    /// The EventArgs instance associated with the DataSourceEventIds.RowDeleted event.
    /// </summary>
    /// <seealso cref="RowDeletedEventHandler"/>
    public delegate void RowDeletedEventHandler( object sender, RowDeletedEventArgs e );
    
    /// <summary>
    /// The EventArgs instance associated with the DataSourceEventIds.RowDeleting event.
    /// </summary>
    /// <seealso cref="RowDeletingEventHandler"/>
    public delegate void RowDeletingEventHandler( object sender, RowDeletingEventArgs e );

	/// <summary>
	/// The EventArgs instance associated with the DataSourceEventIds.RowEndEdit event.
    /// </summary>
    /// <seealso cref="RowEndEditEventHandler"/>
    public delegate void RowEndEditEventHandler( object sender, RowEndEditEventArgs e );

	/// <summary>
	/// The EventArgs instance associated with the DataSourceEventIds.RowBeginEdit event.
    /// </summary>
    /// <seealso cref="RowBeginEditEventHandler"/>
    public delegate void RowBeginEditEventHandler( object sender, RowBeginEditEventArgs e );

	/// <summary>
	/// The EventArgs instance associated with the DataSourceEventIds.RowCancelEdit event.
    /// </summary>
    /// <seealso cref="RowCancelEditEventHandler"/>
    public delegate void RowCancelEditEventHandler( object sender, RowCancelEditEventArgs e );
}// namespace Infragistics.Win.UltraWinDataSource
