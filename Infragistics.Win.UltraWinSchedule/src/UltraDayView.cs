/*
 * Holds the state and event plumbing of a Windows Forms day-view scheduling control, as one part
 * of a partial class. The fields keep layout metrics, scroll positions, selection pivots, drag and
 * resize data, appearance holders and in-place editing state. The constructor validates a license,
 * sets the painting styles and creates the all-day event manager. Each public event has a
 * protected virtual raiser that rejects a null argument and calls subscribers only when some are
 * attached. FireEvent is the internal entry point: it asks the event manager whether an id may
 * fire, brackets the call with in-progress counts, and routes the arguments to the matching
 * raiser.
 */
#region Using directives

using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.DayView;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Component used to display time based data within collections of day instances.
    /// </summary>    
	[ LicenseProvider(typeof(UltraLicenseProvider)),
      UltraLicense( "UltraDayView" ),
      ToolboxBitmap( typeof(UltraDayView) ),
      DefaultProperty("TimeSlotInterval"),
      DefaultEvent("BeforeTimeSlotSelectionChanged"),
      Designer( typeof( UltraControlDesigner ) )
    ]
    public partial class UltraDayView : UltraScheduleControlBase, IUltraLicensedComponent, ISelectionManager, ISilentTextBoxOwner, IEmbeddableEditorOwner
    {
        #region Private members		

        #region Member Variables

		/// <summary>
		/// Compile-time constant used as the starting value of minimumColumnWidth further down;
		/// being const, its value is copied into each place that uses it rather than read at run
		/// time.
		/// </summary>
		private const int DefaultMinimumColumnWidth = 20;

		private bool debugging = false;
        private UltraLicense license = null;
        private UltraDayViewUIElement mainElement = null;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		
		// AppearanceHolders
		private AppearanceHolder appearanceHolder = null;
		private AppearanceHolder allDayEventAreaAppearanceHolder = null;
		private AppearanceHolder editAppearanceHolder = null;
		private AppearanceHolder nonWorkingHourTimeSlotAppearanceHolder = null;
		private AppearanceHolder workingHourTimeSlotAppearanceHolder = null;
        private AppearanceHolder selectedVisibleDayAppearanceHolder = null;
		private AppearanceHolder selectedTimeSlotAppearanceHolder = null;
		private AppearanceHolder timeSlotDescriptorAppearanceHolder = null;

        /// <summary>
        /// Starts as a concrete white rather than Color.Empty, so it holds a real colour before
        /// anything assigns it.
        /// </summary>
        private Color idleTimeBarColor = Color.White;
                
		private TimeSlotsCollection timeSlots = null;
		private int firstVisibleTimeSlotIndex = 0;
		/// <summary>
		/// Slot length starts at fifteen minutes; the class's DefaultProperty attribute names
		/// TimeSlotInterval, so a property of that name is the one the designer's property grid
		/// selects first.
		/// </summary>
		private TimeSlotInterval timeSlotInterval = TimeSlotInterval.FifteenMinutes;
		private int timeSlotHeight = 0;
		private bool timeSlotHeightDirty = true;
		private bool inTimeSlotHeight_get = false;
		private TimeSlotDescriptorAreaMetrics timeSlotDescriptorAreaMetrics = null;
        private bool dayHeaderHeightDirty = true;
		
		private VisibleDay firstVisibleDaySelected = null;
		private VisibleDay lastVisibleDaySelected = null;
        
		private VisibleDaysCollection visibleDays = null;
		private VisibleDaysCollection selectedVisibleDays = null;
		private ScrollBarInfo timeSlotScrollBar = null;
		private bool resetTimeSlotScrollBarMetrics = true;

		private bool resetColumnGroupScrollBarMetrics = true;
        private int groupScrollPosition = 0;        
		private ScrollBarInfo columnGroupScrollBar = null;
		private int columnScrollPosition = 0;
        private Owner activeOwner = null;
        
		private CalendarInfoChangedEventHandler calendarInfoChangedEventHandler = null;
		private CalendarLookChangedEventHandler calendarLookChangedEventHandler = null;

        private Image reminderImage = null;
        private Image moreItemsUpImage = null;
        private Image moreItemsDownImage = null;
        
		private Cursor dragCursor = null;
        private Cursor dragPlusCursor = null;

        private bool showMoreItemsUpIndicator = false;
        private bool showMoreItemsDownIndicator = false;
        
		private InViewColumnsCollection inViewColumns = null;
		private int preferredInViewColumnCount = 0;
		private int preferredInViewGroupCount = 0;
		private int preferredColumnWidth = 0;
		private int minimumHeadingAreaHeight = 0;

		private bool autoAppointmentDialog = true;
		private bool autoAppointmentCreate = false;
        private Appointment autoCreatedAppointment = null;        

        private DayViewEventManager eventManager = null;
        private AllDayEventManager allDayEventManager = null;
		private AppointmentResizeData apptResizeData = null;
		private AppointmentDragData appointmentDragData = null;

		private SelectableTimeSlot timeSlotPivot = null;		
		private SelectableTimeSlot lastTimeSlotSelectedViaDrag = null;
        private SelectedTimeSlotRange selectedTimeSlotRange = null;
		private bool selectingTimeSlots = false;

		private VisibleDay visibleDayPivot = null;
		private Appointment appointmentPivot = null;
        private Holiday holidayPivot = null;
        
		private bool selectAppointmentReceived = false;
		private bool appointmentsWereDragged = false;
		private bool doubleClickReceived = false;

		private ToolTip toolTip = null;

		private InPlaceApptEditManager inPlaceApptEditManager = null;

		// UltraDayViewKeyActionMappings
		private UltraDayViewKeyActionMappings keyActionMappings = null;        

		private bool selectedDaysChangeTriggeredInternally = false;
		private bool hideTimeSlotDescriptorArea = false;
		private bool scrollbarVisible = true;
		private bool initializing = false;
		private int minimumVisibleTimeSlots = 0;
		private bool isInitializingComponent = false;


		// in-place editor
		private EmbeddableEditorBase defaultEditor = null;
		private UltraScheduleControlBaseEmbeddableEditorOwner embeddableEditorOwner = null;
		/// <summary>
		/// This field and the two after it are internal rather than private, so other types in this
		/// assembly can read and set them directly without going through a property.
		/// </summary>
		internal IEditableActivity editModeActivity = null;
		/// <summary>
		/// Field initializers run during construction, so this holds midnight of the day the
		/// control was created; it does not roll over to a new date by itself.
		/// </summary>
		internal DateTime childElementsPositioningDate = DateTime.Today;
        internal IEditableActivity activityEnteringEditMode = null;

        private EmbeddableEditorBase appointmentEditor = null;
        private Control appointmentEditorControl = null;
        private string appointmentEditorControlName = null;

        private ShowEditorButtons showEditorButtons = defaultShowEditorButtons;

        private bool isInBeforeExitEditMode = false;

        // The calculated time slot height, which may not equal the actual height.
        private int calculatedTimeSlotHeight = 0;

        private string additionalTimeZoneLabel = string.Empty;
        private string currentTimeZoneLabel = string.Empty;
        private bool additionalTimeZoneVisible = false;
        private DefaultableBoolean appointmentShadowVisible = DefaultableBoolean.Default;
        private TimeSpan additionalTimeZoneUtcOffset = TimeSpan.Zero;
        /// <summary>
        /// The Windows Forms timer raises Tick on the UI thread, so its handlers may touch the
        /// control directly; the field starts null.
        /// </summary>
        private System.Windows.Forms.Timer currentTimeIndicatorTimer = null;

        private DefaultableBoolean currentTimeIndicatorVisible = DefaultableBoolean.Default;
        private string dayTextFormat = string.Empty;
        private int dayHeaderHeightMinimum = 0;
        private int ownerHeaderHeight = 0;
        private int ownerHeaderHeightVersion = 0;
        
        // This is the value for the MaximumVisibleDays property.
        private int maximumVisibleDays = 0;

        private TimeSlotDescriptorLabelStyle timeSlotDescriptorLabelStyle = TimeSlotDescriptorLabelStyle.Default;
        /// <summary>
        /// These DefaultableBoolean settings start at Default, a third state besides True and
        /// False.
        /// </summary>
        private DefaultableBoolean allowColumnResizing = DefaultableBoolean.Default;
        private DayViewColumnScrolling columnScrolling = DayViewColumnScrolling.Default;
        private DayViewGroupingStyle groupingStyle = DayViewGroupingStyle.NoGrouping;
        /// <summary>
        /// Initialized from DefaultMinimumColumnWidth, so the minimum column width starts at 20
        /// until something changes it.
        /// </summary>
        private int minimumColumnWidth = DefaultMinimumColumnWidth;
        private DefaultableBoolean showOwnerHeader = DefaultableBoolean.Default;
        private bool needColumnGroupScrollbar = false;
        private int minimumTimeSlotHeight = 0;

		/// <summary>
		/// A plain bool starting true, unlike the DefaultableBoolean settings above, so it has no
		/// Default state to resolve.
		/// </summary>
		private bool showDayHeader = true;

        internal AllDayEventResizeInfo allDayEventResizeInfo = null;

        private System.Windows.Forms.ScrollEventHandler scrollHandler = null;
        private EventHandler scrollValueChangedHandler = null;

        #endregion Member Variables

        #region Constructors
        
		/// <summary>
		/// Initializes a new instance of the UltraDayView class.
		/// </summary>
		public UltraDayView() : base()
		{
			// LicenseManager.Validate throws LicenseException when no license can be granted; only
			// FileNotFoundException is caught here, so a LicenseException leaves the constructor.
			// The as cast leaves license null when the returned license is not an UltraLicense.
			try
			{
				// have to call Validate to ensure that the license
				// key that's written into the source code for the current
				// component being built gets used
				this.license = LicenseManager.Validate( typeof( UltraDayView ), this ) as UltraLicense;
			}
			catch( FileNotFoundException )
			{
				// no license file put in when building
				// so don't sweat it - we'll just throw up
				// a dialog when a key property has changed later on
			}		

            // AllPaintingInWmPaint together with UserPaint makes the control do all of its drawing
            // in its own paint handling and skip the separate background-erase message, which
            // reduces flicker.
            this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );               
			this.SetStyle( ControlStyles.UserPaint, true );
			// ResizeRedraw invalidates the whole control on every resize, so layout that depends
			// on the full width and height is repainted, not only the newly exposed strips.
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			// Double buffering is switched off explicitly, so Windows Forms does not paint into an
			// off-screen buffer for this control.
			this.SetStyle( ControlStyles.DoubleBuffer, false );
			// These two styles let Windows Forms raise the standard Click and DoubleClick events
			// from mouse input on this control.
			this.SetStyle( ControlStyles.StandardClick, true );
			this.SetStyle( ControlStyles.StandardDoubleClick, true );

			// Initialize the AllDayEventManager object which contains 
			// the publicly-exposed AllDayEvents collection object.
			this.allDayEventManager = new AllDayEventManager( this );            
		}

        #endregion Constructors
        
        #endregion Private members		
        
		#region Interface Properties

		#region IUltraLicenseComponent Implementation

        #region License

		/// <summary>
		/// Design-time only: hidden from code serialization and from editor completion, shown in
		/// parentheses in the property grid, and bound to an editor type that opens an about dialog
		/// when the entry is clicked.
		/// </summary>
		[DesignOnly( true ),
		LocalizedCategory( "LC_Design" ),
		LocalizedDescription( "LD_UltraDayView_P_About" ),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		ParenthesizePropertyName( true ),
		Editor( typeof( AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		public object About
		{
			get
			{
				// Always null; the property carries no value and exists so the property grid has
				// an entry for its editor to open.
				return null;
			}
		}

		/// <summary>
		/// Explicit implementation, reachable only through an IUltraLicensedComponent reference. It
		/// returns whatever the constructor stored, which is null when Validate threw
		/// FileNotFoundException or returned a license that is not an UltraLicense.
		/// </summary>
		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion License

		#endregion IUltraLicenseComponent Implementation

		#endregion Interface Properties

		#region Events

		/// <summary>
		/// Occurs before an appointment is edited.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_BeforeAppointmentEdited")]
		public event BeforeAppointmentEditedEventHandler BeforeAppointmentEdited;

		/// <summary>
		/// Occurs after an appointment has been edited.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_AfterAppointmentEdited")]
		public event AfterAppointmentEditedEventHandler AfterAppointmentEdited;

		/// <summary>
		/// Occurs before appointments are moved.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_BeforeAppointmentsMoved")]
		public event BeforeAppointmentsMovedEventHandler BeforeAppointmentsMoved;

		/// <summary>
		/// Occurs after appointments have been moved.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_AfterAppointmentsMoved")]
		public event AfterAppointmentsMovedEventHandler AfterAppointmentsMoved;

		/// <summary>
		/// Occurs before an appointment is resized.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_BeforeAppointmentResized")]
		public event BeforeAppointmentResizedEventHandler BeforeAppointmentResized;

		/// <summary>
		/// Occurs after an appointment has been resized.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_AfterAppointmentResized")]
		public event AfterAppointmentResizedEventHandler AfterAppointmentResized;

		/// <summary>
		/// Occurs before the time slot selection changes.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_BeforeTimeSlotSelectionChanged")]
		public event BeforeTimeSlotSelectionChangedEventHandler BeforeTimeSlotSelectionChanged;

		/// <summary>
		/// Occurs after the time slot selection has changed.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_AfterTimeSlotSelectionChanged")]
		public event AfterTimeSlotSelectionChangedEventHandler AfterTimeSlotSelectionChanged;

		/// <summary>
		/// Occurs before an appointment tooltip is displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_BeforeAppointmentToolTipDisplayed")]
		public event BeforeAppointmentToolTipDisplayedEventHandler BeforeAppointmentToolTipDisplayed;

		/// <summary>
		/// Occurs before appointments are deleted.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_BeforeAppointmentsDeleted")]
		public event BeforeAppointmentsDeletedEventHandler BeforeAppointmentsDeleted;

		/// <summary>
		/// Occurs after appointments have been deleted.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_AfterAppointmentsDeleted")]
		public event AfterAppointmentsDeletedEventHandler AfterAppointmentsDeleted;

		/// <summary>
		/// Occurs before the control scrolls.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_BeforeScroll")]
		public event BeforeDayViewScrollEventHandler BeforeScroll;

		/// <summary>
		/// Occurs after the control has scrolled.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_AfterScroll")]
		public event AfterDayViewScrollEventHandler AfterScroll;

		/// <summary>
		/// Occurs when a visible day is initialized.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_InitializeVisibleDay")]
		public event InitializeVisibleDayEventHandler InitializeVisibleDay;

		/// <summary>
		/// Occurs before the active owner changes.
		/// </summary>
		[LocalizedDescription("LD_E_BeforeActiveOwnerChanged")]
		public event BeforeActiveOwnerChangedEventHandler BeforeActiveOwnerChanged;

		/// <summary>
		/// Occurs after the active owner has changed.
		/// </summary>
		[LocalizedDescription("LD_E_AfterActiveOwnerChanged")]
		public event AfterActiveOwnerChangedEventHandler AfterActiveOwnerChanged;

		/// <summary>
		/// Occurs after an action has been performed.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_AfterPerformAction")]
		public event AfterDayViewPerformActionEventHandler AfterPerformAction;

		/// <summary>
		/// Occurs before an action is performed.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_BeforePerformAction")]
		public event BeforeDayViewPerformActionEventHandler BeforePerformAction;

		/// <summary>
		/// Occurs when an appointment drag operation is complete.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_E_AppointmentsDragComplete")]
		public event AppointmentsDragCompleteEventHandler AppointmentsDragComplete;

		#endregion Events

		#region Event Methods

		/// <summary>
		/// Raises the <see cref="BeforeAppointmentEdited"/> event.
		/// </summary>
		protected virtual void OnBeforeAppointmentEdited( CancelableAppointmentEventArgs e )
		{
			// A null argument is treated as a caller error and throws; the two-argument
			// ArgumentNullException constructor takes the parameter name first and the message
			// second, both read from string resources.
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_V2_Exception_138") );

			// The null check skips the call when no handler is attached, since invoking a null
			// delegate throws NullReferenceException; attached handlers run in subscription order
			// with this control as sender.
			if ( null != this.BeforeAppointmentEdited )
				this.BeforeAppointmentEdited( this, e );
		}

		/// <summary>
		/// Raises the <see cref="AfterAppointmentEdited"/> event.
		/// </summary>
		protected virtual void OnAfterAppointmentEdited( AppointmentEventArgs e )
		{
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_61") );

			if ( null != this.AfterAppointmentEdited )
				this.AfterAppointmentEdited( this, e );
		}

		/// <summary>
		/// Raises the <see cref="BeforeAppointmentsMoved"/> event.
		/// </summary>
		protected virtual void OnBeforeAppointmentsMoved( CancelableAppointmentsEventArgs e )
		{
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_62") );

			if ( null != this.BeforeAppointmentsMoved )
				this.BeforeAppointmentsMoved( this, e );
		}

		/// <summary>
		/// Raises the <see cref="AfterAppointmentsMoved"/> event.
		/// </summary>
		protected virtual void OnAfterAppointmentsMoved( AfterAppointmentsMovedEventArgs e )
		{
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_63") );

			if ( null != this.AfterAppointmentsMoved )
				this.AfterAppointmentsMoved( this, e );
		}

		/// <summary>
		/// Raises the <see cref="BeforeAppointmentResized"/> event.
		/// </summary>
		protected virtual void OnBeforeAppointmentResized( BeforeAppointmentResizedEventArgs e )
		{
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_64") );

			if ( null != this.BeforeAppointmentResized )
				this.BeforeAppointmentResized( this, e );
		}

		/// <summary>
		/// Raises the <see cref="AfterAppointmentResized"/> event.
		/// </summary>
		protected virtual void OnAfterAppointmentResized( AppointmentEventArgs e )
		{
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_65") );

			if ( null != this.AfterAppointmentResized )
				this.AfterAppointmentResized( this, e );
		}

		/// <summary>
		/// Raises the <see cref="BeforeTimeSlotSelectionChanged"/> event.
		/// </summary>
		protected virtual void OnBeforeTimeSlotSelectionChanged( BeforeTimeSlotSelectionChangedEventArgs e )
		{
			// Handlers receive the same args object the caller passed, so any change a handler
			// makes to it is visible to the code that fired the event once this method returns.
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_66") );

			if ( null != this.BeforeTimeSlotSelectionChanged )
				this.BeforeTimeSlotSelectionChanged( this, e );
		}

		/// <summary>
		/// Raises the <see cref="AfterTimeSlotSelectionChanged"/> event.
		/// </summary>
		protected virtual void OnAfterTimeSlotSelectionChanged( EventArgs e )
		{
			// This raiser takes plain EventArgs, so EventArgs.Empty or any other non-null args
			// object is accepted.
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_67") );

			if ( null != this.AfterTimeSlotSelectionChanged )
				this.AfterTimeSlotSelectionChanged( this, e );
		}

		/// <summary>
		/// Raises the <see cref="BeforeAppointmentToolTipDisplayed"/> event.
		/// </summary>
		protected virtual void OnBeforeAppointmentToolTipDisplayed( BeforeAppointmentToolTipDisplayedEventArgs e )
		{
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_68") );

			if ( null != this.BeforeAppointmentToolTipDisplayed )
				this.BeforeAppointmentToolTipDisplayed( this, e );
		}

		/// <summary>
		/// Raises the <see cref="BeforeAppointmentsDeleted"/> event.
		/// </summary>
		protected virtual void OnBeforeAppointmentsDeleted( BeforeAppointmentsDeletedEventArgs e )
		{
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_69") );

			if ( null != this.BeforeAppointmentsDeleted )
				this.BeforeAppointmentsDeleted( this, e );
		}

		/// <summary>
		/// Raises the <see cref="AfterAppointmentsDeleted"/> event.
		/// </summary>
		protected virtual void OnAfterAppointmentsDeleted( EventArgs e )
		{
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_70") );

			if ( null != this.AfterAppointmentsDeleted )
				this.AfterAppointmentsDeleted( this, e );
		}

		/// <summary>
		/// Raises the <see cref="BeforeScroll"/> event.
		/// </summary>
		protected virtual void OnBeforeScroll( BeforeDayViewScrollEventArgs e )
		{
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_71") );

			if ( null != this.BeforeScroll )
				this.BeforeScroll( this, e );
		}

		/// <summary>
		/// Raises the <see cref="AfterScroll"/> event.
		/// </summary>
		protected virtual void OnAfterScroll( AfterDayViewScrollEventArgs e )
		{
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_72") );

			if ( null != this.AfterScroll )
				this.AfterScroll( this, e );
		}

		/// <summary>
		/// Raises the <see cref="InitializeVisibleDay"/> event.
		/// </summary>
		protected virtual void OnInitializeVisibleDay( VisibleDayEventArgs e )
		{
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59"), SR.GetString("LE_ArgumentNullException_72") );

			if ( null != this.InitializeVisibleDay )
				this.InitializeVisibleDay( this, e );
		}

		/// <summary>
		/// Raises the <see cref="BeforeActiveOwnerChanged"/> event.
		/// </summary>
		protected virtual void OnBeforeActiveOwnerChanged( BeforeActiveOwnerChangedEventArgs e )
		{
			// Single-argument form: only the parameter name comes from resources, and the runtime
			// supplies its standard message.
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59") );

			if ( null != this.BeforeActiveOwnerChanged )
				this.BeforeActiveOwnerChanged( this, e );
		}

		/// <summary>
		/// Raises the <see cref="AfterActiveOwnerChanged"/> event.
		/// </summary>
		protected virtual void OnAfterActiveOwnerChanged( AfterActiveOwnerChangedEventArgs e )
		{
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59") );

			if ( null != this.AfterActiveOwnerChanged )
				this.AfterActiveOwnerChanged( this, e );
		}

		/// <summary>
		/// Raises the <see cref="AfterPerformAction"/> event.
		/// </summary>
		protected virtual void OnAfterPerformAction( AfterDayViewPerformActionEventArgs e )
		{
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59") );

			if ( null != this.AfterPerformAction )
				this.AfterPerformAction( this, e );
		}

		/// <summary>
		/// Raises the <see cref="BeforePerformAction"/> event.
		/// </summary>
		protected virtual void OnBeforePerformAction( BeforeDayViewPerformActionEventArgs e )
		{
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59") );

			if ( null != this.BeforePerformAction )
				this.BeforePerformAction( this, e );
		}

		/// <summary>
		/// Raises the <see cref="AppointmentsDragComplete"/> event.
		/// </summary>
		protected virtual void OnAppointmentsDragComplete( AppointmentsDragCompleteEventArgs e )
		{
			if ( null == e )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_59") );

			if ( null != this.AppointmentsDragComplete )
				this.AppointmentsDragComplete( this, e );
		}

		#endregion Event Methods

		#region FireEvent

		/// <summary>
		/// Central dispatcher for other code in the assembly: args arrive as plain EventArgs along
		/// with an id, and the switch narrows them to each raiser's type. Because the raisers are
		/// virtual, a subclass override runs here as well, and whether subscribers are called then
		/// depends on the override calling the base method.
		/// </summary>
		internal void FireEvent( DayViewEventIds id, EventArgs e )
		{
			// EventManager decides whether this id may fire now; when it refuses, the method
			// returns before any counting, so a refused event leaves the in-progress count
			// unchanged.
			if ( !this.EventManager.CanFireEvent( id ) )
				return;

			// Enum.IsDefined rejects a value that has no named member, such as an id cast from an
			// out-of-range integer; such an id also returns without touching the count.
			if ( !Enum.IsDefined( typeof( DayViewEventIds ), id ) )
				return;

			// The increment happens before try and the matching decrement sits in finally, so the
			// count returns to its earlier value whether the raiser returns normally or a handler
			// throws.
			this.EventManager.IncrementInProgress( id );

			try
			{
				// Each case casts with as, which yields null on a type mismatch. Example:
				// FireEvent(DayViewEventIds.AfterScroll, EventArgs.Empty) hands OnAfterScroll a
				// null, which throws ArgumentNullException; the finally block still decrements and
				// the exception reaches the caller.
				switch ( id )
				{
					case DayViewEventIds.BeforeAppointmentEdited:
						this.OnBeforeAppointmentEdited( e as CancelableAppointmentEventArgs );
						break;
					case DayViewEventIds.AfterAppointmentEdited:
						this.OnAfterAppointmentEdited( e as AppointmentEventArgs );
						break;
					case DayViewEventIds.BeforeAppointmentsMoved:
						this.OnBeforeAppointmentsMoved( e as CancelableAppointmentsEventArgs );
						break;
					case DayViewEventIds.AfterAppointmentsMoved:
						this.OnAfterAppointmentsMoved( e as AfterAppointmentsMovedEventArgs );
						break;
					case DayViewEventIds.BeforeAppointmentResized:
						this.OnBeforeAppointmentResized( e as BeforeAppointmentResizedEventArgs );
						break;
					case DayViewEventIds.AfterAppointmentResized:
						this.OnAfterAppointmentResized( e as AppointmentEventArgs );
						break;
					case DayViewEventIds.BeforeTimeSlotSelectionChanged:
						this.OnBeforeTimeSlotSelectionChanged( e as BeforeTimeSlotSelectionChangedEventArgs );
						break;
					case DayViewEventIds.AfterTimeSlotSelectionChanged:
						// This case and the AfterAppointmentsDeleted case pass e without a cast,
						// because those two raisers take plain EventArgs; any non-null args are
						// accepted for them.
						this.OnAfterTimeSlotSelectionChanged( e );
						break;
					case DayViewEventIds.BeforeAppointmentToolTipDisplayed:
						this.OnBeforeAppointmentToolTipDisplayed( e as BeforeAppointmentToolTipDisplayedEventArgs );
						break;
					case DayViewEventIds.BeforeAppointmentsDeleted:
						this.OnBeforeAppointmentsDeleted( e as BeforeAppointmentsDeletedEventArgs );
						break;
					case DayViewEventIds.AfterAppointmentsDeleted:
						this.OnAfterAppointmentsDeleted( e );
						break;
					case DayViewEventIds.BeforeScroll:
						this.OnBeforeScroll( e as BeforeDayViewScrollEventArgs );
						break;
					case DayViewEventIds.AfterScroll:
						this.OnAfterScroll( e as AfterDayViewScrollEventArgs );
						break;
					case DayViewEventIds.InitializeVisibleDay:
						this.OnInitializeVisibleDay( e as VisibleDayEventArgs );
						break;
					case DayViewEventIds.BeforeActiveOwnerChanged:
						this.OnBeforeActiveOwnerChanged( e as BeforeActiveOwnerChangedEventArgs );
						break;
					case DayViewEventIds.AfterActiveOwnerChanged:
						this.OnAfterActiveOwnerChanged( e as AfterActiveOwnerChangedEventArgs );
						break;
					case DayViewEventIds.AfterPerformAction:
						this.OnAfterPerformAction( e as AfterDayViewPerformActionEventArgs );
						break;
					case DayViewEventIds.BeforePerformAction:
						this.OnBeforePerformAction( e as BeforeDayViewPerformActionEventArgs );
						break;
					case DayViewEventIds.AppointmentsDragComplete:
						this.OnAppointmentsDragComplete( e as AppointmentsDragCompleteEventArgs );
						break;
				}
			}
			finally
			{
				// Runs on every path that incremented: a normal return, a throwing handler, or a
				// defined id that matches no case and so raises nothing.
				this.EventManager.DecrementInProgress( id );
			}
		}

		#endregion FireEvent
    }
}
