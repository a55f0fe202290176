/*
 * Maps a key with required and disallowed control states and special keys to a tab-control action.
 * The typed enums are stored in the base as long values and cast back when read through these
 * properties.
 */
namespace Infragistics.Win.UltraWinTabControl
{
    using System;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Shared;

    /// <summary>
    /// Key action mapping used by Infragistics.Win.UltraWinTabControl.UltraTabControl.
    /// </summary>
    public class UltraTabControlKeyActionMapping : KeyActionMappingBase
    {
        /// <summary>
        /// Initializes an instance of UltraTabControlKeyActionMapping class.
        /// </summary>
        public UltraTabControlKeyActionMapping( Keys keyCode, 
            UltraTabControlAction actionCode, 
            UltraTabControlStates statesDisallowed, 
            UltraTabControlStates statesRequired, 
            SpecialKeys specialKeysDisallowed,
            SpecialKeys specialKeysRequired ) : base( 
			keyCode, actionCode, 
			(long)statesDisallowed,
			(long)statesRequired,
			specialKeysDisallowed,
			specialKeysRequired )
        {
        }

        /// <summary>
        /// Gets or sets UltraTabControlActions enumeration value.
        /// </summary>
        public UltraTabControlAction ActionCode
        {
            get
            {
                return (UltraTabControlAction)base.ActionCode;
            }
            set
            {
                // Only values defined in UltraTabControlAction are accepted; anything else throws
                // before the base is changed.
                if ( ! Enum.IsDefined( typeof( UltraTabControlAction ), value) )
                {
                    throw new ArgumentException( SR.GetString( "LE_V2_Exception_12" ) );
                }
                base.ActionCode = value;
            }
        }

        /// <summary>
        /// Gets or sets UltraTabControlState enumeration value.
        /// </summary>
        public UltraTabControlStates StateDisallowed
        {
            get
            {
                return (UltraTabControlStates) base.StateDisallowed;
            }
            set
            {
                // Stored as a long; the getter casts back, so flag combinations round-trip
                // unchanged.
                base.StateDisallowed = (long) value;
            }
        }
        
        /// <summary>
        /// Gets or sets UltraTabControlState enumeration value.
        /// </summary>
        public UltraTabControlStates StateRequired
        {
            get
            {
                return (UltraTabControlStates) base.StateRequired;
            }
            set
            {
                base.StateRequired = (long) value;
            }
        }
    }
}
