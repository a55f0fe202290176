#region Using directives
using System;
#endregion

namespace Infragistics.Win.UltraWinDataSource
{
    /// <summary>
    /// Synchronized with UltraGridRow.RowStatusFlags.
    /// </summary>
    [FlagsAttribute]
    internal enum RowStatusFlags : byte
    {
        /// <summary>
        /// Inidcates if the UltraGridRow is in edit mode
        /// </summary>
        IsInEdit = 1,

        /// <summary>
        /// Indicates if item changed notificaiton from the source has been suspended.
        /// </summary>
        ItemChangedNotificationSuspended = 2,
    }
}
