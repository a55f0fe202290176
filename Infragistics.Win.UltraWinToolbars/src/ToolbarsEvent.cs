using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
    #region ToolbarsEventManager Class

	/// <summary>
	/// Class used to hold global enabled state information for the toolbars events
	/// </summary>
	[ System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling" ) ]
	public class ToolbarsEventManager : EventManagerBase
	{
		#region Constructor

		/// <summary>
		/// The base class is sized to one past LastEventId, so every ToolbarEventIds value indexes a
		/// valid slot.
		/// </summary>
		public ToolbarsEventManager( UltraToolbarsManager manager ) : base( (int)ToolbarEventIds.LastEventId + 1 )
		{
			this.manager = manager;
		}

		#endregion // Constructor

		#region Private Members

		private UltraToolbarsManager manager;

		/// <summary>
		/// These group index arrays are static and are built lazily, once, and shared by all
		/// managers. Building them is not synchronized, so two threads may each build one, but both
		/// arrays hold the same contents.
		/// </summary>
		private static int[] beforeEventIndexes = null;
		private static int[] afterEventIndexes = null;
		#endregion //Private Members
		
		#region Internal/Public

        internal UltraToolbarsManager Manager
        {
            get { return this.manager; }
        }

    	#region InProgress

		/// <summary>
		/// checks the counter for the specified event
		/// </summary>
		/// <param name="eventid">Identifies the event by event ID.</param>
		/// <returns>True if this event is currently in progress</returns>
		public bool InProgress( ToolbarEventIds eventid )
		{
			return this.InProgress((int)eventid);
		}

		#endregion //InProgress

        #region Enabled

		/// <summary>
		/// Gets or sets the enabled state of the specified event.
		/// </summary>
		/// <param name="eventid">Identifies the event by event ID.</param>
		public bool IsEnabled( ToolbarEventIds eventid )
		{
			return this.IsEnabled((int)eventid);
		}

		/// <summary>
		/// Gets or sets the enabled state of the specified event.
		/// </summary>
		/// <param name="eventid">Identifies the event by event ID.</param>
		public void SetEnabled( ToolbarEventIds eventid, bool enabled )
		{
			this.SetEnabled((int)eventid, enabled);
		}
		#endregion //Enabled

		#region Grouped 

		/// <summary>
		/// Gets or sets the enabled state of events in the specified group.
		/// </summary>
		/// <param name="group">Group of events to check/modify</param>
		public bool IsEnabled( EventGroups group )
		{
			// An unknown group asserts in debug builds and reports the group as disabled. In the
			// setter it is ignored.
			switch ( group )
			{
				default:
					Debug.Assert( false, "Unknown EventGroup value" );
					return false;

				// AllEvents uses the base-wide switch, while the Before and After groups set each
				// listed event individually.
				case EventGroups.AllEvents:
					return this.AllEventsEnabled;

				case EventGroups.BeforeEvents:
					return this.IsEnabled(BeforeEventIndexes );

				case EventGroups.AfterEvents:
					return this.IsEnabled(AfterEventIndexes);
			}
		}

		/// <summary>
		/// Gets or sets the enabled state of events in the specified group.
		/// </summary>
		/// <param name="group">Group of events to check/modify</param>
		public void SetEnabled( EventGroups group, bool enabled )
		{
			switch ( group ) 
			{
				default:
					Debug.Assert( false, "Unknown EventGroup value" );
					break;

				case EventGroups.AllEvents:
					this.AllEventsEnabled = enabled;
					break;

				case EventGroups.BeforeEvents:
                    this.SetEnabled(BeforeEventIndexes, enabled );
					break;

				case EventGroups.AfterEvents:
                    this.SetEnabled(AfterEventIndexes, enabled );
					break;
			}
		}

		#endregion //Grouped 

        #region Private

        #region AfterEventIndexes property (internal/private)
        private int[] AfterEventIndexes
        {
            get
            {
                if ( afterEventIndexes == null )
                {
                    // Only the events listed here belong to the After group. An After event that
                    // is not listed is unaffected by the group switch.
                    afterEventIndexes = new int[]
                    {
                        (int)ToolbarEventIds.AfterComponentReset,
                        (int)ToolbarEventIds.AfterCustomizeDialogClosed,
                        (int)ToolbarEventIds.AfterToolActivate,
                        (int)ToolbarEventIds.AfterToolCloseup,
                        (int)ToolbarEventIds.AfterToolDeactivate,
                        (int)ToolbarEventIds.AfterToolbarReset,
                        (int)ToolbarEventIds.AfterToolDropdown
                    };
                }
                return afterEventIndexes;
            }
        }
        #endregion AfterEventIndexes property (internal/private)

        #region BeforeEventIndexes property (internal/private)
        private int[] BeforeEventIndexes
        {
            get
            {
                if ( beforeEventIndexes == null )
                {
                    // Only the events listed here belong to the Before group. A new Before event
                    // must be added to this list to follow the group switch.
                    beforeEventIndexes = new int[]
                    {
                        (int)ToolbarEventIds.BeforeShortcutKeyProcessed,
                        (int)ToolbarEventIds.BeforeComponentReset,
                        (int)ToolbarEventIds.BeforeDisplayMoreItemsDialog,
                        (int)ToolbarEventIds.BeforeToolActivate,
                        (int)ToolbarEventIds.BeforeToolbarListDropdown,
                        (int)ToolbarEventIds.BeforeToolbarReset,
                        (int)ToolbarEventIds.BeforeToolDropdown,
						(int)ToolbarEventIds.BeforeDisplayCustomizeDialog
                    };
                }
                return beforeEventIndexes;
            }
        }
		#endregion BeforeEventIndexes property (internal/private)
       
        #endregion //Private

		#region IncrementInProgress

		/// <summary> 
		/// internal code increments one of these after it sends each event so that it knows
		/// that the event is in progress and can avoid the scenario of the user being notified
		/// that an event they are listening for is going to be sent (say due to a call to a
		/// component object) while we are still sending that event due to user interface action.
		/// </summary>
		internal void IncrementInProgress(ToolbarEventIds eventid )
		{
			// Each increment must be paired with a DecrementInProgress for the same id, even when
			// the handler throws. Otherwise InProgress stays true.
			this.IncrementInProgress((int)eventid);
		}

		#endregion //IncrementInProgress

		#region Decrement In Progress

		internal void DecrementInProgress( ToolbarEventIds eventid )
		{
			this.DecrementInProgress((int)eventid);
		}
		#endregion //Decrement In Progress

		#region CanFireEvent

		/// <summary>
		/// returns true if the specified event has been enabled
		/// </summary>
		/// <param name="eventid"></param>
		/// <returns></returns>
		internal bool CanFireEvent(ToolbarEventIds eventid )
		{
            // CanFireEvent checks only the enabled switch. It does not check InProgress, so
            // callers must test InProgress themselves to avoid firing an event again while it is
            // running.
            return this.IsEnabled( eventid );
		}
		#endregion //CanFireEvent

		#endregion //Internal/Public
	}

    #endregion // ToolbarsEventManager Class

    #region BeforeDisplayCustomizeDialogEventArgs

    /// <summary>
    /// BeforeDisplayCustomizeDialog event arguments
    /// </summary>
    public class BeforeDisplayCustomizeDialogEventArgs : System.ComponentModel.CancelEventArgs
    {
        #region Private Vars

        private Form customizerForm;

        #endregion Private Vars

        #region Constructor

        /// <summary>
        /// Initializes an instance of <see cref="BeforeDisplayCustomizeDialogEventArgs"/>.
        /// </summary>
        /// <param name="customizerForm"></param>
        public BeforeDisplayCustomizeDialogEventArgs( Form customizerForm )
        {
			this.customizerForm = customizerForm;
        }

        #endregion Constructor

        #region Properties

        #region CustomizerForm
        /// <summary>
        /// The customizer form that is about to be shown.
        /// </summary>
        public Form CustomizerForm
        {
			get{ return this.customizerForm; }
        }
        #endregion CustomizerForm

        #endregion Properties
    }
    #endregion //BeforeDisplayCustomizeDialogEventArgs

    #region CancelableToolEventArgs
	/// <summary>
	/// Event arguments that identifies a cancelable event on a specific Tool
	/// </summary>
	public class CancelableToolEventArgs : System.ComponentModel.CancelEventArgs
	{
		#region Private Members

		//Underlying Tool this event pertains to
		//
		private ToolBase tool;
		#endregion //Private Members

		#region Constructor
		public CancelableToolEventArgs(ToolBase tool )
		{
			this.tool = tool;
		}
		#endregion //Constructor

		#region Properties

		#region Tool
		/// <summary>
		/// Specific Tool pertaining to this event
		/// </summary>
		public ToolBase Tool
		{
			get
			{
				// The getter returns the tool's UnderlyingTool rather than the stored instance, so
				// handlers see the same object for every instance of a tool. A null tool would
				// throw here.
				return this.tool.UnderlyingTool;
			}
		}
		#endregion Tool

		#endregion //Properties
	}
	#endregion //CancelableToolEventArgs

	#region BeforeShortcutKeyProcessedEventArgs

	/// <summary>
	/// BeforeShortcutKeyProcessed event arguments
	/// </summary>
	public class BeforeShortcutKeyProcessedEventArgs : CancelableToolEventArgs
	{
		#region Constructor
		public BeforeShortcutKeyProcessedEventArgs(ToolBase tool) : base(tool)
		{}
		#endregion //Constructor
	}
	#endregion //BeforeShortcutKeyProcessedEventArgs

	#region BeforeToolbarListDropdownEventArgs

	/// <summary>
	/// BeforeToolbarListDropdown event arguments
	/// </summary>
	public class BeforeToolbarListDropdownEventArgs : System.ComponentModel.CancelEventArgs
	{
		#region Private

		private Point			screenPoint;
		private bool			showLockToolbarsMenuItem;
		private bool			showCustomizeMenuItem;

		#endregion Private

		#region Constructor
		public BeforeToolbarListDropdownEventArgs(Point screenPoint)
		{
			this.screenPoint		= screenPoint;
			// Both extra menu items are shown by default, and a handler may turn them off before
			// the list drops down.
			this.showCustomizeMenuItem	= true;
			this.showLockToolbarsMenuItem = true;
		}
		#endregion //Constructor			

		#region Properties

		#region ScreenPoint
		public Point ScreenPoint
		{
			get{ return this.screenPoint; }
		}
		#endregion //ScreenPoint
		#region ShowCustomizeMenuItem
		/// <summary>
		/// Returns/sets whether the Customize... menu will be displayed (in addition to the list of the 
		/// toolbars in this UltraToolbarsManager) in the dropdown for toolbar reshow and lock.
		/// </summary>
		public bool ShowCustomizeMenuItem
		{
			get{ return this.showCustomizeMenuItem; }
			set{ this.showCustomizeMenuItem = value; }
		}
		#endregion ShowCustomizeMenuItem
		#region ShowLockToolbarsMenuItem
		/// <summary>
		/// Gets/sets the ShowLockToolbarsMenuItem property.
		/// </summary>
		public bool ShowLockToolbarsMenuItem
		{
			get{ return this.showLockToolbarsMenuItem; }
			set{ this.showLockToolbarsMenuItem = value; }
		}
		#endregion ShowLockToolbarsMenuItem
		#endregion //Properties
	}
	#endregion //BeforeToolbarListDropdownEventArgs

	#region BeforeToolDropdownEventArgs

	/// <summary>
	/// BeforeToolDropdown event arguments
	/// </summary>
	public class BeforeToolDropdownEventArgs : CancelableToolEventArgs
	{
		#region Private Members

		//Control containing the tool this event is for
		//
		private Control sourceControl;
		#endregion //Private Members

		#region Constructor
		public BeforeToolDropdownEventArgs(ToolBase tool, Control sourceControl) : base(tool)
		{
			this.sourceControl	  = sourceControl;
		}
		#endregion //Constructor	
		
		#region Properties

		#region SourceControl
		/// <summary>
		/// Control containing the tool this event is for
		/// </summary>
		public Control SourceControl
		{
			get
			{
				return this.sourceControl;
			}
		}
		#endregion SourceControl

		#endregion //Properties
	}
	#endregion //BeforeToolDropdownEventArgs

	#region CancelableToolbarEventArgs

	/// <summary>
	/// CancelableToolbarEventArgs is passed to event handlers of cancelable 
	/// toolbar events
	/// </summary>
	public class CancelableToolbarEventArgs : System.ComponentModel.CancelEventArgs
	{
		#region Private Members

		private UltraToolbar toolbar;
		#endregion //Private Members

		#region Constructor
		public CancelableToolbarEventArgs(UltraToolbar toolbar) 
		{
			this.toolbar = toolbar;
		}
		#endregion //Constructor

		#region Properties

		#region Toolbar
		/// <summary>
		/// Returns the Toolbar to which this event pertains.
		/// </summary>
		public UltraToolbar Toolbar
		{
			get
			{
				return this.toolbar;
			}
		}
		#endregion Toolbar

		#endregion //Properties
	}
	#endregion //CancelableToolbarEventArgs

	#region ToolbarEventArgs

	/// <summary>
	/// ToolbarEventArgs is passed to event handlers of toolbar events
	/// </summary>
	public class ToolbarEventArgs : System.EventArgs
	{
		#region Private Members

		private UltraToolbar toolbar;
		#endregion //Private Members

		#region Constructor
		public ToolbarEventArgs(UltraToolbar toolbar) 
		{
			this.toolbar = toolbar;
		}
		#endregion //Constructor

		#region Properties

		#region Toolbar
		/// <summary>
		/// Toolbar to which this event pertains
		/// </summary>
		public UltraToolbar Toolbar
		{
			get{ return this.toolbar; }
		}
		#endregion Toolbar

		#endregion //Properties
	}
	#endregion //ToolbarEventArgs

    #region TearawayToolbarCreatedEventArgs

    /// <summary>
    /// TearawayToolbarCreated event arguments
    /// </summary>
    public class TearawayToolbarCreatedEventArgs : ToolbarEventArgs
    {
        #region Private Members

        //Backing Instance for property
        //
        private bool destroyOnClose;
        #endregion //Private Members

        #region Constructors
        /// <summary>
        /// A handler may change DestroyOnClose, which overrides the value passed in here.
        /// </summary>
        public TearawayToolbarCreatedEventArgs(UltraToolbar toolbar, bool destroyOnClose) : base(toolbar)
        {
            this.destroyOnClose = destroyOnClose;
        }
        #endregion //Constructors	

        #region Properties

        #region DestroyOnClose
        /// <summary>
        /// Flag whether created Tearaway Toolbar should be destroyed when its closed
        /// </summary>
        public bool DestroyOnClose
        {
            get
            {
                return this.destroyOnClose;
            }
            set
            {
                this.destroyOnClose = value;
            }
        }
        #endregion DestroyOnClose

        #endregion //Properties
    }
    #endregion //TearawayToolbarCreatedEventArgs

    #region ToolbarModifiedEventArgs

    /// <summary>
    /// ToolbarModifiedEventArgs is passed to event handlers for events
    /// such as ToolbarDockedOrFloating
    /// </summary>
    public class ToolbarModifiedEventArgs : ToolbarEventArgs
    {
        #region Private Members

        //Backing Instance for property
        //
        private ToolbarChangeType toolbarChangeType;
        #endregion //Private Members

        #region Constructors
        public ToolbarModifiedEventArgs(UltraToolbar toolbar, ToolbarChangeType toolbarChangeType) : base(toolbar)
        {
            this.toolbarChangeType = toolbarChangeType;
        }
        #endregion //Constructors	

        #region Properties

        #region ToolbarChangeType
        /// <summary>
        /// Returns the type of modification fired with this event
        /// </summary>
        public ToolbarChangeType ToolbarChangeType
        {
            get
            {
                return this.toolbarChangeType;
            }
        }
        #endregion

        #endregion //Properties
    }
    #endregion //ToolbarModifiedEventArgs

    #region ToolEventArgs

    /// <summary>
    /// Event arguments that pertain to a specific tool
    /// </summary>
    public class ToolEventArgs : System.EventArgs
    {
        #region Private Members

        //Tool for this event
        //
        private ToolBase tool;
        #endregion //Private Members

        #region Constructor
        public ToolEventArgs(ToolBase tool)
        {
            this.tool = tool;
        }
        #endregion //Constructor

        #region Properties

        #region Tool
        /// <summary>
        /// Specific Tool pertaining to this event
        /// </summary>
        public ToolBase Tool
        {
            get
            {
                // The stored tool is mapped to its UnderlyingTool on every read. The listToolItem
                // in ToolClickEventArgs is null when no list item applies.
                return this.tool.UnderlyingTool;
            }
        }
        #endregion Tool

        #endregion //Properties
    }
    #endregion //ToolEventArgs

    #region ToolClickEventArgs

    /// <summary>
    /// ToolClick event arguments
    /// </summary>
    public class ToolClickEventArgs : ToolEventArgs
    {
        #region Private Members

        //listToolItem that was clicked (if relevant)
        //
        private ListToolItem listToolItem;
        #endregion //Private Members

        #region Constructor
        public ToolClickEventArgs(ToolBase tool, ListToolItem listToolItem) : base(tool)
        {
            this.listToolItem = listToolItem;
        }
        #endregion //Constructor		

        #region Properties

        #region ListToolItem
        /// <summary>
        /// Specific ListToolItem clicked in the list portion of a ListTool
        /// </summary>
        public ListToolItem ListToolItem
        {
            get
            {
                return this.listToolItem;
            }
        }
        #endregion ListToolItem

        #endregion //Properties
    }
    #endregion //ToolClickEventArgs

    #region ToolDropdownEventArgs

    /// <summary>
    /// ToolDropdown event arguments
    /// </summary>
    public class ToolDropdownEventArgs : ToolEventArgs
    {
        #region Private Members

        //Control that the tool is contained in
        //
        private Control sourceControl;
        #endregion //Private Members

        #region Constructor
        public ToolDropdownEventArgs(ToolBase tool, Control sourceControl) : base(tool)
        {
            this.sourceControl = sourceControl;
        }
        #endregion //Constructor
		
        #region Properties

        #region SourceControl
        /// <summary>
        /// Control that the tool dropdown is contained in
        /// </summary>
        public Control SourceControl
        {
            get
            {
                return this.sourceControl;
            }
        }
        #endregion SourceControl

        #endregion //Properties
    }
    #endregion //ToolDropdownEventArgs

    #region ToolKeyEventArgs

    /// <summary>
    /// Event argument to handle a key down event
    /// </summary>
    public class ToolKeyEventArgs : System.Windows.Forms.KeyEventArgs
    {
        #region Private Members

        //ToolBase pertaining to this key event
        //
        private ToolBase tool;

        #endregion //Private Members

        #region Constructor
        public ToolKeyEventArgs(ToolBase tool, System.Windows.Forms.Keys keyData) : base(keyData)
        {
            this.tool = tool;
        }
        #endregion Constructor

        #region Properties

        #region Tool
        /// <summary>
        /// Returns Tool for this event
        /// </summary>
        public ToolBase Tool
        {
            // The tool is mapped to its UnderlyingTool, as in ToolEventArgs.
            get { return this.tool.UnderlyingTool; }
        }
        #endregion //Tool

        #endregion //Properties
    }
    #endregion //ToolKeyEventArgs

	#region ToolKeyPressEventArgs

	/// <summary>
	/// Event argument for key press events
	/// </summary>
	public class ToolKeyPressEventArgs : System.Windows.Forms.KeyPressEventArgs
	{
		#region Private Members

		//Tool pertaining to this event
		//
		private ToolBase tool;

		#endregion //Private Members

		#region Constructor
		public ToolKeyPressEventArgs(ToolBase tool, char keyChar) : base(keyChar)
		{
			this.tool = tool;
		}
		#endregion //Constructor

		#region Properties

		#region Tool
		/// <summary>
		/// Returns Tool for this key press event
		/// </summary>
		public ToolBase Tool
		{
			get { return this.tool.UnderlyingTool; }
		}			
		#endregion //Tool

		#endregion //Properties
	}
	#endregion //ToolKeyPressEventArgs
}
