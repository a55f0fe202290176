#region Using directives
using System;
#endregion

namespace Infragistics.Win.UltraWinDataSource
{
    /// <summary>
    /// IRowsCollectionCallback interface.
    /// </summary>
    /// <seealso cref="InitializeRowsCollectionEventHandler"/>
    internal interface IRowsCollectionCallback
    {
        /// <summary>
        ///  Called by the UltraDataBand to notify that the data band is being updated with
        ///  rows from the data source.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method allows the data source to pass over the band specific collection of rows
        /// from the data source to the control. This allows the data source to add to the given Rows collection
        /// directly avoiding the overhead of this method for each row. Simply add the code to your implementation
        /// of this method to build the collection and return true to bypass this method.</p>
        /// </remarks>
        /// <returns>Returns true to notify that the UltraDataBand that the ProcessRowsCollection method has done
        /// more work than needed by the band, in this case return true to bypass the extra overhead of producing
        /// the rows needed by the band, otherwise return false.
        /// </returns>
        bool ProcessRowsCollection( UltraDataRowsCollection rows );
    }

    /// <summary>
    /// The EventArgs instance associated with the DataSourceEventIds.InitializeDataRow event.
    /// </summary>
    /// <seealso cref="InitializeDataRowEventHandler"/>
    public delegate void InitializeDataRowEventHandler( object sender, InitializeDataRowEventArgs e );

    /// <summary>
    /// The EventArgs instance associated with the DataSourceEventIds.InitializeRowsCollection event.
    /// </summary>
    /// <seealso cref="InitializeRowsCollectionEventHandler"/>
    public delegate void InitializeRowsCollectionEventHandler( object sender, InitializeRowsCollectionEventArgs e );
}// namespace Infragistics.Win.UltraWinDataSource
