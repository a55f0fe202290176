#region Using directives
#endregion

namespace Infragistics.Win.UltraWinDataSource
{
    /// <summary>
    /// PropertyIds identifies the source of the PropertyChangeInfo received from prop.PropChange method.
    /// </summary>
    public enum PropertyIds
    {
        /// <summary>
        /// Numeric values are consecutive from zero; inserting a member in the middle shifts every
        /// later value and breaks anything that stored or compared the numbers.
        /// </summary>
        AllowAdd                = 0,
        AllowDelete             = 1,
        ReadOnly                = 2,
        Added                   = 3,
        Removed                 = 4,
        Cleared                 = 5,
        DataType                = 6,
        DefaultValue            = 7,
        Column                  = 8,
        Columns                 = 9,
        Band                    = 10,
        Bands                   = 11
    } // Property IDs
}// namespace Infragistics.Win.UltraWinDataSource
