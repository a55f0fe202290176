using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
	using System;
	using System.Resources;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Collections;
	using System.Drawing;
	using System.Reflection;
	using System.Globalization;
	using System.Windows.Forms;
	using System.Data;
	using System.Runtime.Serialization;

	using Infragistics.Shared.Serialization;
	using Infragistics.Win;


	using System.Text;
	using System.Drawing.Design;
	using Infragistics.Win.UltraWinSchedule.Serialization;

	/// <summary>
	/// Represents an appointment.
	/// </summary>
	/// <remarks>
	/// <para class="body">An <b>Appointment</b> is used to specify the settings of a calendar appointment in the UltraWinSchedule control.</para>
	/// </remarks>
	/// <seealso cref="UltraWinSchedule.Appointments"/>
	/// <seealso cref="UltraWinSchedule.AppearanceBase"/>
	/// <seealso cref="UltraWinSchedule.AppointmentAction"/>
	[TypeConverter(typeof(Appointment.AppointmentTypeConverter))]
	[ Serializable() ]
    public partial class Appointment : SubObjectBase, ISerializable, ISelectableItem, IDeserializationCallback, IEditableActivity, ICloneable, IDataBoundItem
	{
		#region Constants

		private const bool allDayEventDefault = false;
		private const string locationDefault = "";
		private const string descriptionDefault = "";
		private const bool lockedDefault = false;
		private const bool visibleDefault = true;

		internal static Color barColorDefault = Color.Blue;
	
		#endregion Constants 
		
		#region Fields

		// serialized
		private DateTime startDateTime;
		private DateTime endDateTime;
		private string subject;
		private string location;

		// calculated
		private	UltraCalendarInfo owningCalendarInfo							= null;
		private	AppearanceHolder appearanceHolder								= null;
		private Reminder reminder												= null;
		private Day day															= null;

		// other
		private bool allDayEvent												= false;		
		private Color barColor													= barColorDefault;
		private string description												= "";		
		private bool locked														= false;
		private bool visible													= true;

		private AppointmentAction action											= null;
		private TimeElapsedEventHandler timeElapsedEventHandler					= null;
		private bool timerAttached												= false;
		private string ownerKey;
		private Owner owner;
		private int ownersCollectionVersion;
		internal AppointmentDialog apptDialog									= null;
		private bool isBeingReparented											= false;
		internal ReminderDialog reminderDialog									= null;

		private UltraScheduleControlBase editModeControl						= null;
		private object editorContext											= null;

		private AppointmentRecurrence recurrence								= null;
		private object originalStartDateTime									= null;
		private Appointment recurringAppointmentRoot							= null;
		private AppointmentPropIds dirtyProps									= AppointmentPropIds.None;
		private bool isInitializingRecurrence									= false;
		private int variancesVersion											= -1;
		private bool isRemoved													= false;
		private Guid recurrenceId												= Guid.Empty;

		private bool suspendVarianceCreation									= false;

		// binding properties
        private int bindingListIndex = -1;
        private object bindingListObject = null;
		/// <summary>
		/// Starts as All so that every bound property is read from the data source on first access.
		/// </summary>
		private AppointmentPropIds bindingDirtyProps							= AppointmentPropIds.All;
		private bool usedAllProperties											= false;
		private object dataKey													= null;

		private bool deserializeDatesAsUniversalTime							= false;

		private bool isBeingRemoved												= false;
		private bool isInBoundPropertyGet;
		

		private int originalIndex;
		#endregion Fields

		private static string DefaultSubject
		{ 
			get { return SR.GetString( "DefaultAppointmentSubject" ); }
		}

		#region Constructor

		/// <summary>
		/// <b>Appointment's</b> constructor. Creates a new <b>Appointment</b> object and initializes it.
		/// </summary>
		/// <param name="startDateTime">The starting <see cref="DateTime"/> of the appointment.</param>
		/// <param name="endDateTime">The ending <see cref="DateTime"/> of the appointment.</param>
		/// <remarks>
		/// <para class="body">Note: The endDateTime value must be later than the startDateTime values or an exception will be thrown.</para>
		/// </remarks>
		/// <seealso cref="UltraCalendarInfo.Appointments"/>
		/// <seealso cref="StartDateTime"/>
		/// <seealso cref="EndDateTime"/>
		public Appointment( DateTime startDateTime, DateTime endDateTime )
		{
			// Equal start and end are allowed; only an end before the start throws.
			if( endDateTime < startDateTime )
				throw new System.ArgumentException( SR.GetString("LE_ArgumentException_0") );

			// No timer is attached yet. Finalization is re-enabled by CheckTimer when one is.
			GC.SuppressFinalize( this );

			// Reset assigns default dates through the property setters. The fields are then
			// overwritten directly, so the caller's start and end are kept exactly, seconds
			// included.
			this.Reset( );
			this.startDateTime = startDateTime;
			this.endDateTime = endDateTime;

		}

		internal Appointment
		( 
			UltraCalendarInfo owningCalendarInfo,
			DateTime startDateTime, 
			DateTime endDateTime, 
			string subject
		)
		{
			GC.SuppressFinalize( this );

			this.Reset( );

			this.owningCalendarInfo = owningCalendarInfo;
			this.startDateTime = startDateTime;

			// This constructor does not throw on an inverted range. An end before the start
			// becomes start plus 30 minutes.
			if( endDateTime < startDateTime )
				this.endDateTime = startDateTime.AddMinutes( 30 );
			else
				this.endDateTime = endDateTime;

			this.subject = subject;
		}

		internal Appointment
		( 
			UltraCalendarInfo owningCalendarInfo,
			int listIndex,
			object listObject 
		)
		{
			GC.SuppressFinalize( this );

			this.Reset( );

			this.owningCalendarInfo = owningCalendarInfo;
			this.bindingListIndex = listIndex;
			this.bindingListObject = listObject;
		}

		#endregion Constructor

		#region DefaultState

		/// <summary>
		/// Resets the object state to its default values.
		/// </summary>
		public void Reset( )
		{
			// Variance creation is suspended so that resetting each property on an occurrence
			// neither registers it as a variance nor marks properties as overridden. The finally
			// block restores this even if a reset throws.
			try 
			{
				SuspendVarianceCreation( );

				this.ResetAction();
				this.ResetAppearance();
				// ResetDay and ResetStartDateTime put the start at 09:00 today before
				// ResetEndDateTime runs. The default end is start plus 30 minutes, so it becomes
				// 09:30.
				this.ResetDay();
				this.ResetStartDateTime();

				this.ResetEndDateTime();
				this.ResetAllDayEvent();
				this.ResetBarColor();
				this.ResetSubject();
				this.ResetLocation();
				this.ResetLocked();
				this.ResetVisible();
				this.ResetDescription();
       
				this.ResetReminder();
				// The Recurrence setter throws when the calendar info disallows recurrence, so the
				// reset is skipped then. Without a calendar info the recurrence is also left
				// unchanged.
				if ( null != this.CalendarInfo && this.CalendarInfo.AllowRecurringAppointments )
					this.ResetRecurrence();

				this.ResetIsRemoved( );
			} 
			finally 
			{
				ResumeVarianceCreation( );
			}
		}

		#endregion DefaultState

		#region ShouldSerialize

		/// <summary>
		/// (Internal) Returns true if object properties have changed from their default values.
		/// </summary>
		/// <returns>true if object properties have changed from their default values.</returns>
		public bool ShouldSerialize()
		{
            return    this.ShouldSerializeAction()
				   || this.ShouldSerializeAppearance()
				   || this.ShouldSerializeAllDayEvent()
				   || this.ShouldSerializeBarColor()
				   || this.ShouldSerializeSubject()
				   || this.ShouldSerializeLocation()
				   || this.ShouldSerializeTag()
				   || this.ShouldSerializeReminder()
				   || this.ShouldSerializeLocked()
				   || this.ShouldSerializeVisible()
				   || this.ShouldSerializeDescription()
				   || this.ShouldSerializeRecurrence( )
				   || this.ShouldSerializeIsRemoved( )
				   ;
		}
		#endregion ShouldSerialize

		#region Serialization

		/// <summary>
		/// Constructor used while deserializing.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
		protected Appointment( SerializationInfo info, StreamingContext context )
		{
			
			// Loaded values are assigned straight to fields. Suspending keeps any setter that is
			// reached from creating variances or dirtying flags.
			this.SuspendVarianceCreation( );
			try 
			{
				// Initialize the complex (reference-based) members first.
				//
				this.owningCalendarInfo  				= null;
				this.appearanceHolder					= null;
				this.reminder							= null;
				this.day								= null;

				// other
				this.allDayEvent						= allDayEventDefault;
				this.barColor							= barColorDefault;
				this.description						= descriptionDefault;
				this.locked								= lockedDefault;
				this.visible							= visibleDefault;

				this.action								= null;
				this.timeElapsedEventHandler			= null;
				this.timerAttached						= false;

				this.startDateTime						= System.DateTime.Now;
				this.endDateTime						= System.DateTime.Now.AddMinutes(30);
				this.subject							= DefaultSubject;
				this.location							= locationDefault;

				this.tagValue							= null;

				// internal cached variables
				this.apptDialog							= null;
				this.isBeingReparented					= false;
				this.reminderDialog						= null;

				this.editModeControl					= null;
				this.editorContext						= null;

				this.recurrence							= null;
				this.originalStartDateTime				= null;
				this.recurringAppointmentRoot			= null;
				this.dirtyProps							= AppointmentPropIds.None;
				this.isInitializingRecurrence			= false;
				this.variancesVersion					= -1;
				this.isRemoved							= false;
				this.recurrenceId						= Guid.Empty;

				this.suspendVarianceCreation			= false;

				this.bindingListIndex					= -1;
				this.bindingListObject					= null;
				this.bindingDirtyProps					= AppointmentPropIds.All;
				this.usedAllProperties					= false;
				this.dataKey							= null;

				this.deserializeDatesAsUniversalTime	= false;

				this.isBeingRemoved						= false;

				this.isInBoundPropertyGet				= false;

				this.originalIndex						= 0;
				
				// Reset the appointment first.
				//
				this.Reset( );

				// Maps each serialized entry name to a case number. Names not in the table take
				// the -1 case and are ignored, so unknown or extra entries do not break loading.
				Hashtable hash = new Hashtable( 42, .5f );
				
				#region Initialize hash table
				hash.Add( "OriginalIndex", 0 );

				hash.Add( "Action", 1 );
				hash.Add( "Appearance", 2 );
				hash.Add( "AllDayEvent", 3 );
				hash.Add( "BarColor", 4 );
				hash.Add( "Subject", 5 );
				hash.Add( "Location", 6 );
				hash.Add( "StartDateTime", 7 );
				hash.Add( "EndDateTime", 8 );
				hash.Add( "Tag", 9 );
				hash.Add( "DatesAsUniversalTime", 10 );
				hash.Add( "Description", 11 );
				hash.Add( "OwnerKey", 12 );
				hash.Add( "Reminder", 13 );
				hash.Add( "Recurrence", 14 );
				hash.Add( "RecurrenceId", 15 );
				hash.Add( "IsRemoved", 16 );
				hash.Add( "OriginalStartDateTime", 17 );
				hash.Add( "DirtyProps", 18 );
				hash.Add( "DataKey", 19 );
				#endregion // Initialize hash table

				// Go through all the serailization entries.
				//
				SerializationEntry entry;

				SerializationInfoEnumerator e = info.GetEnumerator( );
				while ( e.MoveNext( ) )
				{
					entry = e.Current;

					switch ( hash[ entry.Name ] != null ? (int)hash[ entry.Name ] : -1 )
					{
						case -1: // default
							continue;
						case 0:
							{
								this.originalIndex = (int)Utils.DeserializeProperty( entry, typeof( int ), this.OriginalIndex );
							}
							continue;
						case 1:
							{
								this.action = (AppointmentAction) Utils.DeserializeProperty( entry, typeof( AppointmentAction ), this.action );

								if ( null != this.action )
								{
									// The calendar info is still null at this point; the real one
									// is supplied later through InitCalendarInfo.
									this.action.InitCalendarInfo( this.CalendarInfo, this );
									this.action.SubObjectPropChanged += this.SubObjectPropChangeHandler;
								}
								
								continue;
							}
						case 2:
							// Appearance
							//
							this.appearanceHolder = (AppearanceHolder) Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.appearanceHolder );

							continue;
						case 3:
							// allDayEvent
							//
							this.allDayEvent = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.allDayEvent );
							continue;
						case 4:
							// BarColor
							//
							this.barColor = (Color) Utils.DeserializeProperty( entry, typeof( Color ), this.barColor );
							continue;
						case 5:
							// Subject
							//
							this.subject = (string) Utils.DeserializeProperty( entry, typeof( string ), this.subject );
							continue;
						case 6:
							// Location
							//
							this.location = (string) Utils.DeserializeProperty( entry, typeof( string ), this.location );
							continue;
						case 7:
							// StartDateTime
							//
							this.startDateTime = (DateTime) Utils.DeserializeProperty( entry, typeof( DateTime ), this.startDateTime );
							continue;
						case 8:
							// EndDateTime
							//
							this.endDateTime = (DateTime) Utils.DeserializeProperty( entry, typeof( DateTime ), this.endDateTime );
							continue;
						case 9:
							// Tag
							//
							this.DeserializeTag( entry );
							continue;
						case 10:
							// DatesAsUniversalTime
							//
							deserializeDatesAsUniversalTime = (bool)Utils.DeserializeProperty( entry, typeof( bool ), deserializeDatesAsUniversalTime );
							continue;
						case 11:
							// Description
							//
							this.description = (string)Utils.DeserializeProperty( entry, typeof( string ), this.description );
							continue;
						case 12:
							// OwnerKey
							//
							this.ownerKey = (string)Utils.DeserializeProperty( entry, typeof( string ), this.ownerKey );
							continue;
						case 13:
							// Reminder
							//
							this.reminder = (Reminder) Utils.DeserializeProperty( entry, typeof( Reminder ), this.reminder );

							if ( null != this.reminder )
							{
								this.reminder.InitAppointment( this );
								this.reminder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
							}
							
							continue;
						case 14:
							this.recurrence = (AppointmentRecurrence) Utils.DeserializeProperty( entry, typeof( AppointmentRecurrence ), this.recurrence );
							if ( null != this.recurrence )
							{
								this.recurrence.InitAppointment( this );
								this.recurrence.SubObjectPropChanged += this.SubObjectPropChangeHandler;
							}
							continue;
						case 15:
							this.recurrenceId = (Guid)Utils.DeserializeProperty( entry, typeof( Guid ), this.recurrenceId );
							continue;
						case 16:
							this.isRemoved = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.isRemoved );
							continue;
						case 17:
							this.originalStartDateTime = Utils.DeserializeProperty( entry, typeof( object ), this.originalStartDateTime );
							continue;
						case 18:
							this.dirtyProps = (AppointmentPropIds)Utils.DeserializeProperty( entry, typeof( AppointmentPropIds ), this.dirtyProps );
							continue;
						case 19:
							{
								this.dataKey = Utils.DeserializeProperty( entry, typeof( object ), this.dataKey );
							}
							continue;
					} // switch
				} // ..while( e.MoveNext( ) )

			} // try..
			finally 
			{
				this.ResumeVarianceCreation( );
			} // finally..

		} //..DeSerialization

		void System.Runtime.Serialization.ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// SSP 2/9/05 BR01890
			// In order for the appointments to get picked up in various time zones, serialize the
			// dates in UTC.
			//
			bool serializeDatesAsUniversalTime = false;
			// Save passes the UTC choice as a bool in the streaming context. Any other context
			// serializes local times.
			if ( context.Context is bool )
				serializeDatesAsUniversalTime = (bool)context.Context;

			if ( serializeDatesAsUniversalTime )
				info.AddValue( "DatesAsUniversalTime", true );

			if ( this.ShouldSerializeAction( ) )
				info.AddValue( "Action", this.action );

			// Appearance
			//
			if( ShouldSerializeAppearance() )
				info.AddValue( "Appearance", this.appearanceHolder );

			// AllDayEvent
			//
			if( ShouldSerializeAllDayEvent() )
				info.AddValue( "AllDayEvent" , this.allDayEvent );

			// BarColor
			//
			if( ShouldSerializeBarColor() )
				info.AddValue( "BarColor", this.barColor );

			// Subject
			//
			if( ShouldSerializeSubject() )
				info.AddValue( "Subject", this.subject );

			// Location
			//
			if( ShouldSerializeLocation() )
				info.AddValue( "Location", this.location );

			this.SerializeTag( info );
			
			// StartDateTime
			//
			if( serializeDatesAsUniversalTime )
				info.AddValue( "StartDateTime", this.startDateTime.ToUniversalTime( ) );
			else
				info.AddValue( "StartDateTime", this.startDateTime );
			
			// EndDateTime
			//
			if( serializeDatesAsUniversalTime )
				info.AddValue( "EndDateTime", this.endDateTime.ToUniversalTime( ) );
			else
				info.AddValue( "EndDateTime", this.endDateTime );

			// Description
			//
			if( ShouldSerializeDescription() )
				info.AddValue( "Description", this.description );

			// OwnerKey... 
			//
			string ownerKey = this.OwnerKey;
			if ( null != ownerKey && ownerKey.Length > 0 )
				info.AddValue( "OwnerKey", ownerKey );

			// Reminder
			//
			if( ShouldSerializeReminder() )
				info.AddValue( "Reminder", this.reminder );
			
			if( this.ShouldSerializeRecurrence( ) )
				info.AddValue( "Recurrence", this.recurrence );

			// Only an occurrence has a root. The id lets RecurringAppointmentRoot find the root
			// again after loading.
			if ( null != this.RecurringAppointmentRoot )
				info.AddValue( "RecurrenceId", this.RecurrenceId );

			if ( this.ShouldSerializeIsRemoved( ) )
				info.AddValue( "IsRemoved", this.isRemoved );

			if ( this.ShouldSerializeOriginalStartDateTime( ) ) 
			{
				if ( serializeDatesAsUniversalTime )
					info.AddValue( "OriginalStartDateTime", ((DateTime)this.originalStartDateTime).ToUniversalTime( ) );
				else
					info.AddValue( "OriginalStartDateTime", this.originalStartDateTime );
			}

			// These three are written unconditionally, so every saved appointment carries them.
			info.AddValue( "DirtyProps", this.dirtyProps );
			
			info.AddValue( "OriginalIndex", this.OriginalIndex );

			info.AddValue( "DataKey", this.dataKey );

			// Derived classes add their own entries after the base entries.
			this.GetObjectData( info, context );
		}

		#endregion Serialization

		#region InitCalendarInfo
		internal void InitCalendarInfo
		( 
			UltraCalendarInfo calendarInfo
		)
		{
			this.owningCalendarInfo = calendarInfo;

			if ( null != this.recurrence )
				this.recurrence.InitAppointment( this );

			// The holder's collection is re-pointed to the new calendar info's appearances.
			if ( this.owningCalendarInfo != null && this.appearanceHolder != null )
				appearanceHolder.Collection = this.CalendarInfo.Appearances;

			if( this.action != null )
			{
				this.action.InitCalendarInfo( this.owningCalendarInfo, this );
			}

			// SSP 11/8/01 UWS24
			// Added reminder object to the appointment. Initialized it with newly created
			// calendar info.
			//
			if ( null != this.reminder )
				this.reminder.InitAppointment( this );

			this.CheckTimer( );
		}
		#endregion InitCalendarInfo

		#region Action
		/// <summary>
		///  Specifies the action of the appointment.
		/// </summary>
		/// <seealso cref="UltraCalendarInfo.Actions"/>
		[LocalizedDescription("LD_Appointment_P_Action")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppointmentAction Action
		{
			get
			{
				if( action == null )
				{
					// A lazily created action is bound to the current calendar info.
					action = new AppointmentAction(owningCalendarInfo, this);
					action.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
				return action;
			}
			set
			{
				if( value != this.action )
				{
					if ( null != action )
						action.SubObjectPropChanged	-= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

					if ( null != value )
					{
						// A sub-object already tied to another calendar info or appointment is
						// cloned, so one action is never shared between appointments.
						if ( null != value && 
							( null != value.CalendarInfo && value.CalendarInfo != this.CalendarInfo ||
							null != value.Appointment && value.Appointment != this ) )
						{
							action = value.Clone( );
						}
						else
						{
							action = value;
						}
					}
					else
					{
						action = value;
					}

					if ( null != action )
					{
						action.SubObjectPropChanged	+= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
						action.InitCalendarInfo( this.CalendarInfo, this );
					}

					this.CheckTimer( );

					NotifyPropChange( PropertyIds.Action );
				}
			}
		}

		/// <summary>
		/// (Internal) Returns true if we should serialize the action.
		/// </summary>
		/// <returns>true if we should serialize the action.</returns>
		protected bool ShouldSerializeAction( )
		{
			return null != action && action.ShouldSerialize( );
		}
		
		/// <summary>
		/// Resets to its default state.
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAction( )
		{
			if ( null != action )
			{
				action.Reset( );
				this.NotifyPropChange( PropertyIds.Action );
			}
		}
		
		#endregion Action

		#region Appearance

		/// <summary>
		/// The <b>Appearance</b> of the appointment.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]		
		public AppearanceBase Appearance
		{
			get
			{
				if( appearanceHolder == null )
				{
					// A lazily created holder reports appearance changes to this appointment.
					appearanceHolder = new AppearanceHolder();
					appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// The collection is re-pointed on every read because the calendar info can change
				// after the holder was created.
				if ( null != CalendarInfo )
					appearanceHolder.Collection = CalendarInfo.Appearances;

				return appearanceHolder.Appearance;
			}
			set
			{
				if( appearanceHolder == null || !appearanceHolder.HasAppearance ||
					appearanceHolder.Appearance != value )
				{
					if ( appearanceHolder == null )
					{
						appearanceHolder = new AppearanceHolder();
						appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					if ( null != CalendarInfo )
						appearanceHolder.Collection = CalendarInfo.Appearances;

					appearanceHolder.Appearance = value;
					NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}
        
		/// <summary>
		/// Returns true if this object has an Appearance.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get { return appearanceHolder != null && appearanceHolder.HasAppearance; }
		}        

		/// <summary>
		/// Returns true if we should serialize the appearance.
		/// </summary>
		/// <returns>true if we should serialize the appearance.</returns>
		protected bool ShouldSerializeAppearance() 
		{
			return HasAppearance && appearanceHolder.ShouldSerialize();
		}
        
		/// <summary>
		/// Resets to its default state.
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAppearance() 
		{
			if( HasAppearance )
			{
				appearanceHolder.Reset( );
				NotifyPropChange( PropertyIds.Appearance );
			}
		}
		#endregion Appearance
		
		#region AllDayEvent

		/// <summary>
		/// Whether the appointment is an all day event.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_Appointment_P_AllDayEvent")]
		[LocalizedCategory("LC_Behavior")]
		public bool AllDayEvent
		{
			get
			{
				this.VerifyDisposed( );

				// Update cache...
				//
				object propVal;
				if ( IsBoundPropertyValueDirty( AppointmentPropIds.AllDayEvent ) &&
					BoundPropertyGet( AppointmentsDataBindingPropertyId.AllDayEventMember, typeof( bool ), out propVal, true ) )
				{
					UndirtyBoundPropertyValue( AppointmentPropIds.AllDayEvent );
					allDayEvent = (bool)propVal;
				}

				// Resolution order for a recurrence-aware property: a stand-alone or disposed
				// appointment returns its own field. An occurrence prefers its variance's value
				// when the variance has dirtied this property, and otherwise inherits the root's
				// value.
				if ( null == RecurringAppointmentRoot || Disposed )
					return allDayEvent;

				Appointment variance = Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.AllDayEvent ) )
				{
					// The variance may be a separate instance holding the overridden value;
					// reading from it keeps every occurrence object for the same date consistent.
					if ( variance != this )
						return variance.AllDayEvent;
					return allDayEvent;
				}

				return RecurringAppointmentRoot.AllDayEvent;
			}
			set
			{
				this.VerifyDisposed( );

				if( value != this.AllDayEvent )
				{
					bool notify = true;
					// A root or stand-alone appointment stores the value directly. An occurrence
					// first turns itself into a variance, then either forwards to the registered
					// variance instance or stores locally and dirties the flag so the getter
					// prefers its own value.
					if ( this.IsRecurringAppointmentRoot || null == this.RecurringAppointmentRoot )
					{
						this.allDayEvent = value;

						BoundPropertySet( AppointmentsDataBindingPropertyId.AllDayEventMember, value, AppointmentPropIds.AllDayEvent );
					}
					else
					{
						this.MakeVarianceHelper( );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							// The forwarded set raises its own change notification on the
							// variance, so this instance suppresses its own to avoid a duplicate.
							variance.AllDayEvent = value;
							notify = false;
						}
						else
						{
							this.allDayEvent = value;
							BoundPropertySet( AppointmentsDataBindingPropertyId.AllDayEventMember, value, AppointmentPropIds.AllDayEvent );
						}
						// Without this flag the getter would keep returning the root's value and
						// the assignment would appear lost.
						this.DirtyPropertyValue( AppointmentPropIds.AllDayEvent );
					}

					if ( notify )
						NotifyPropChange( PropertyIds.AllDayEvent );
				}
			}
		}
        
		/// <summary>
		/// Resets to its default state.
		/// </summary>
		/// <seealso cref="ShouldSerializeAllDayEvent"/>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAllDayEvent()
		{
			this.AllDayEvent = allDayEventDefault;
		}

		#endregion AllDayEvent

		#region BarColor
		/// <summary>
		/// <p class="body">Returns or sets the <see cref="Color"/> of the appointment.</p>
		/// </summary>
		[LocalizedDescription("LD_Appointment_P_BarColor")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color BarColor
		{
			get
			{
				this.VerifyDisposed( );

				if ( null == RecurringAppointmentRoot || Disposed )
					return this.barColor;

				Appointment variance = Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.BarColor ) )
				{
					if ( variance != this )
						return variance.BarColor;
					return this.barColor;
				}

				return RecurringAppointmentRoot.BarColor;
			}
			set
			{
				this.VerifyDisposed( );

				if( value != this.BarColor )
				{
					bool notify = true;
					if ( null == this.recurringAppointmentRoot )
					{
						this.barColor = value;
					}
					else
					{
						this.MakeVarianceHelper( );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							variance.BarColor = value;
							notify = false;
						}
						else
						{
							this.barColor = value;
						}
						this.DirtyPropertyValue( AppointmentPropIds.BarColor );
					}

					if ( notify )
						NotifyPropChange( PropertyIds.BarColor );
				}
			}
		}        

		/// <summary>
		/// Returns true if the bar color differs from its default value.
		/// </summary>
		/// <returns>True if you should serialize.</returns>
		protected bool ShouldSerializeBarColor() 
		{ 
			// Only a color other than the default blue is serialized.
			return  barColor != barColorDefault;
		}
        
		/// <summary>
		/// Resets to its default state.
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetBarColor() 
		{ 
			this.BarColor = barColorDefault;
		}

		#endregion BarColor

		#region EndDateTime


		/// <summary>
		/// The ending date and time of the appointment.
		/// </summary>
		/// <seealso cref="EndDateTimeResolved"/>
		/// <seealso cref="StartDateTime"/>
		[LocalizedDescription("LD_Appointment_P_EndDateTime")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Appearance")]
		public DateTime EndDateTime
		{
			get
			{
				this.VerifyDisposed( );

				// Update cache...
				//
				object propVal;
				DateTime temp;
				if ( IsBoundPropertyValueDirty( AppointmentPropIds.EndDateTime ) &&
					BoundPropertyGet( AppointmentsDataBindingPropertyId.EndDateTimeMember, typeof( DateTime ), out propVal, false ) )
				{
					UndirtyBoundPropertyValue( AppointmentPropIds.EndDateTime );
					endDateTime = (DateTime)propVal;
					endDateTime = UltraCalendarInfo.RemoveSeconds( endDateTime );

					// SSP 2/12/02
					// If the new end date time from the bound source is before the
					// currently set start date time, swap the 2 values.
					//
					if ( endDateTime < startDateTime )
					{
						temp = endDateTime;
						endDateTime = startDateTime;
						startDateTime = temp;
						this.day = null;
					}
				}

				if ( null == RecurringAppointmentRoot || Disposed )
					return endDateTime;

				Appointment variance = this.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.EndDateTime ) )
				{
					if ( variance != this )
						return variance.EndDateTime;
					return this.endDateTime;
				}
				return endDateTime;
			}
			set
			{
				this.VerifyDisposed( );

				DateTime newVal = UltraCalendarInfo.RemoveSeconds( value );
				if( newVal != this.EndDateTime )
				{
					// A root's dates are fixed except while InitializeFromAppointment runs, when
					// IsInitializingRecurrence is set.
					if ( this.IsRecurringAppointmentRoot && !this.IsInitializingRecurrence )
						throw new Exception( SR.GetString("LE_Appointment_CannotSetPropertyOnRootAppointment", "EndDateTime" ) );

					// Make sure that end date time does not go below start date time.
					//
					if ( newVal < this.StartDateTime )
					{
						this.startDateTime = newVal;
						BoundPropertySet( AppointmentsDataBindingPropertyId.StartDateTimeMember, newVal, AppointmentPropIds.StartDateTime );

						this.day = null;
					}

					bool notify = true;

					if ( null == this.RecurringAppointmentRoot )
					{
						this.endDateTime = value;

						BoundPropertySet( AppointmentsDataBindingPropertyId.EndDateTimeMember, value, AppointmentPropIds.EndDateTime );
					}
					else
					{
						this.MakeVarianceHelper( );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							variance.EndDateTime = value;
							notify = false;
						}
						else
						{
							this.endDateTime = value;
							BoundPropertySet( AppointmentsDataBindingPropertyId.EndDateTimeMember, value, AppointmentPropIds.EndDateTime );
						}
						this.DirtyPropertyValue( AppointmentPropIds.EndDateTime );
					}
					
					if ( notify )
						NotifyPropChange( PropertyIds.EndDateTime );
				}
			}
		}
        
		/// <summary>
		/// Resets to its default state.
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetEndDateTime()
		{
			this.EndDateTime = UltraCalendarInfo.RemoveSeconds( startDateTime.AddMinutes( 30 ) );
		}

		/// <summary>
		/// Same as EndDateTime but if an all day appointment, goes upto the
		/// end of the day.
		/// </summary>
		private DateTime EndDateTimeResolved
		{ 
			get 
			{  
				DateTime startDateTime	= this.StartDateTime;
				DateTime endDateTime	= this.EndDateTime;
				DateTime retValue		= startDateTime > endDateTime ? startDateTime : endDateTime;

				// If all day, then go to ending of the last day.
				//
				return this.AllDayEvent ? endDateTime.Date.AddDays(1) : retValue;
			} 
		}    
		#endregion EndDateTime

		#region StartDateTime
		/// <summary>
		/// The starting date and time of the appointment.
		/// </summary>
		/// <seealso cref="StartDateTimeResolved"/>
		/// <seealso cref="EndDateTime"/>
		/// <seealso cref="Day"/>
		[LocalizedDescription("LD_Appointment_P_StartDateTime")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Appearance")]
		public DateTime StartDateTime
		{
			get
			{
				this.VerifyDisposed( );

				// Update cache...
				//
				object propVal;
				if ( IsBoundPropertyValueDirty( AppointmentPropIds.StartDateTime ) &&
					BoundPropertyGet( AppointmentsDataBindingPropertyId.StartDateTimeMember, typeof( DateTime ), out propVal, false ) )
				{
					UndirtyBoundPropertyValue( AppointmentPropIds.StartDateTime );
					this.startDateTime = (DateTime)propVal;
					this.startDateTime = UltraCalendarInfo.RemoveSeconds( this.startDateTime );
					this.day = null;
				}

				if ( null == RecurringAppointmentRoot || Disposed )
					return this.startDateTime;

				Appointment variance = this.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.StartDateTime ) )
				{
					if ( variance != this )
						return variance.StartDateTime;
					return this.startDateTime;
				}
				return this.startDateTime;
			}
			set
			{
				this.VerifyDisposed( );

				DateTime newVal = UltraCalendarInfo.RemoveSeconds( value );
				if( newVal != this.StartDateTime )
				{
					// This is to refresh the Day property on the next access.
					//
					this.day = null;

					if ( this.IsRecurringAppointmentRoot && !this.IsInitializingRecurrence )
						throw new Exception( SR.GetString("LE_Appointment_CannotSetPropertyOnRootAppointment",
							"StartDateTime" ) );

					// If someone sets start date time to something past the current
					// end date time, then adjust end date time as well.
					//
					if ( newVal > this.endDateTime )
					{
						this.endDateTime = newVal;
						BoundPropertySet( AppointmentsDataBindingPropertyId.EndDateTimeMember, newVal, AppointmentPropIds.EndDateTime );
					}

					bool notify = true;
					
					if ( this.IsRecurringAppointmentRoot || null == this.RecurringAppointmentRoot )
					{
						this.startDateTime = newVal;

						BoundPropertySet( AppointmentsDataBindingPropertyId.StartDateTimeMember, newVal, AppointmentPropIds.StartDateTime );
					}
					else
					{
						this.MakeVarianceHelper( );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							variance.StartDateTime = newVal;
							notify = false;
						}
						else
						{
							this.startDateTime = newVal;
							BoundPropertySet( AppointmentsDataBindingPropertyId.StartDateTimeMember, newVal, AppointmentPropIds.StartDateTime );
						}
						this.DirtyPropertyValue( AppointmentPropIds.StartDateTime );
					}

					// The action fires at the start, so the timer must follow a changed start.
					this.CheckTimer( );

					if ( notify )
						NotifyPropChange( PropertyIds.StartDateTime );
				}
			}
		}
        
		/// <summary>
		/// Reset to the default values.
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetStartDateTime()
		{
			this.day = null;

			// The default start is 09:00 on today's date.
			if ( this.StartDateTime != this.SetDefaultAppointmentTime( DateTime.Today ) )
			{
				this.StartDateTime = this.SetDefaultAppointmentTime( DateTime.Today );
				NotifyPropChange( PropertyIds.StartDateTime );

				if ( this.startDateTime > this.EndDateTime )
					this.ResetEndDateTime( );
			}
		}

		/// <summary>
		/// Same as StartDateTime but if an all day appointment, round it to beginning of the day.
		/// </summary>
		private DateTime StartDateTimeResolved 
		{ 
			get 
			{
				DateTime startDateTime	= this.StartDateTime;
				DateTime endDateTime	= this.EndDateTime;
				// The earlier of start and end is used, truncated to midnight for an all-day
				// appointment.
				DateTime retValue		= startDateTime < endDateTime ? startDateTime : endDateTime;

				// If all day, then go to beginning of the day.
				//
				return this.AllDayEvent ? retValue.Date : retValue;
			} 
		}    
		#endregion StartDateTime

		#region Subject

		/// <summary>
		/// The text (e.g. reason for occurance) of the appointment.
		/// </summary>
		[LocalizedDescription("LD_Appointment_P_Subject")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedCategory("LC_Appearance")]
		public string Subject 
		{
			get 
			{

				this.VerifyDisposed( );

				// Update cache...
				//
				object propVal;
				if ( IsBoundPropertyValueDirty( AppointmentPropIds.Subject ) &&
					BoundPropertyGet( AppointmentsDataBindingPropertyId.SubjectMember, typeof( string ), out propVal, false ) )
				{
					UndirtyBoundPropertyValue( AppointmentPropIds.Subject );
					subject = (string)propVal;
				}

				if ( null == this.RecurringAppointmentRoot || this.Disposed )
					return subject;

				Appointment variance = this.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.Subject ) )
				{
					if ( variance != this )
						return variance.Subject;
					return subject;
				}
				return this.RecurringAppointmentRoot.Subject;
			}
			
			set 
			{

				if( value == null )
					value = string.Empty;
				
				this.VerifyDisposed( );

				if( value != this.Subject )
				{
					bool notify = true;

					if ( this.IsRecurringAppointmentRoot || null == this.RecurringAppointmentRoot )
					{
						this.subject = value;

						BoundPropertySet( AppointmentsDataBindingPropertyId.SubjectMember, value, AppointmentPropIds.Subject );
					}
					else
					{
						this.MakeVarianceHelper( );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							variance.Subject = value;
							notify = false;
						}
						else
						{
							this.subject = value;
							BoundPropertySet( AppointmentsDataBindingPropertyId.SubjectMember, value, AppointmentPropIds.Subject );
						}
						this.DirtyPropertyValue( AppointmentPropIds.Subject );	
					}

					if ( notify )
						NotifyPropChange( PropertyIds.Subject );
				}
			}
		}

		/// <summary>
		/// Returns true if we should serialize the Subject.
		/// </summary>
		/// <returns>True if we should serialize the Subject.</returns>
		protected bool ShouldSerializeSubject() 
		{
			// The default subject is a localized resource string, so comparing it here depends on
			// the current culture.
			return this.Subject != DefaultSubject;
		}
        
		/// <summary>
		/// Resets the Subject to its default value.
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSubject( ) 
		{
			this.Subject = DefaultSubject;
		}

		#endregion Subject

		#region Location
		/// <summary>
		/// The location of the appointment.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_Appointment_P_Location")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string Location 
		{
			get 
			{
				this.VerifyDisposed( );

				if ( null == RecurringAppointmentRoot || Disposed )
					return this.location;

				Appointment variance = this.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.Location ) )
				{
					if ( variance != this )
						return variance.Location;
					return this.location;
				}
				return RecurringAppointmentRoot.Location;
			}
			
			set 
			{
				if( value == null )
					value = string.Empty;
				
				this.VerifyDisposed( );

				if( value != this.Location )
				{
					bool notify = true;
					
					if ( this.IsRecurringAppointmentRoot || null == this.RecurringAppointmentRoot )
					{
						this.location = value;
					}
					else
					{
						this.MakeVarianceHelper( );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							variance.Location = value;
							notify = false;
						}
						else
						{
							this.location = value;
						}
						this.DirtyPropertyValue( AppointmentPropIds.Location );	
					}

					if ( notify )
						NotifyPropChange( PropertyIds.Location );
				}
			}
		}
		
		/// <summary>
		/// Returns true if we should serialize the Location.
		/// </summary>
		/// <returns>Returns true if we should serialize the Location.</returns>
		protected bool ShouldSerializeLocation() 
		{
			// Compares the field, so a value inherited from a root is not serialized as an
			// override.
			return this.location != locationDefault;
		}
        
		/// <summary>
		/// Resets the Location to its default value.
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetLocation()
		{
			this.Location = locationDefault;
		}

		#endregion Location

		#region Reminder

		/// <summary>
		/// A reminder for the appointment.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_Appointment_P_Reminder")]
		[LocalizedCategory("LC_Behavior")]
		public Reminder Reminder
		{
			get
			{
				if ( this.reminder == null )
				{
					// A lazily created reminder belongs to this appointment and reports its
					// changes here.
					this.reminder = new Reminder( this );
					this.reminder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
				return this.reminder;
			}
			set
			{
				if ( null == this.reminder || value != this.reminder )
				{
					if ( null != this.reminder )
						this.reminder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

					// As with Action, a reminder owned by another appointment is cloned rather
					// than shared.
					if ( null != value && null != value.Owner && value.Owner != this )
						this.reminder = value.Clone( );
					else
						this.reminder = value;

					if ( null != value )
					{
						this.reminder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

						// This is for serialization. We serialize the reminder objects and to apply them
						// we need to reinit the objects.
						// 
						this.reminder.InitAppointment( this );
								
						// The bound reminder columns are refreshed from the new reminder, or set
						// to DBNull when it is removed.
						BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderEnabledMember, this.reminder.Enabled,
							AppointmentPropIds.Reminder_Enabled );
						BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderIntervalMember, this.reminder.DisplayInterval,
							AppointmentPropIds.Reminder_DisplayInterval );
						BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderUnitsMember, (int)this.reminder.DisplayIntervalUnits,
							AppointmentPropIds.Reminder_DisplayIntervalUnits );
					}
					else
					{
						BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderEnabledMember, DBNull.Value,
							AppointmentPropIds.Reminder_Enabled );
						BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderIntervalMember, DBNull.Value,
							AppointmentPropIds.Reminder_DisplayInterval );
						BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderUnitsMember, DBNull.Value,
							AppointmentPropIds.Reminder_DisplayIntervalUnits );
					}

					this.CheckTimer( );

					this.NotifyPropChange( PropertyIds.Reminder );
				}
			}

		}

        /// <summary>
        /// Returns true if we should serialize the reminder.
        /// </summary>
        /// <returns>true if we should serialize the reminder.</returns>
        protected bool ShouldSerializeReminder()
        {
            return this.reminder != null && this.reminder.ShouldSerialize( );
        }
        
		/// <summary>
		/// Resets to its default state.
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetReminder( )
		{
			if ( null != this.reminder )
			{
				this.reminder.Reset( true );
				this.NotifyPropChange( PropertyIds.Reminder );
			}
		}

		#endregion Reminder

		#region Day
		/// <summary>
		/// Returns or sets a reference to a <see cref="Day"/> object that represents the week day and date of the <b>Appointment.</b>
		/// When the <b>Day</b> property is set to a new <b>Day</b>, it does not automatically
		/// adjust the start time, end time, and duration of the appointment.
		/// </summary>
		/// <exception cref="ArgumentNullException">The value assigned to the Day property is null.</exception>
		/// <seealso cref="UltraCalendarInfo.Calendar"/>
		/// <seealso cref="Day"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Day Day 
		{
			get 
			{
				if ( null == day )
				{
					// Without an owning calendar info there is no calendar to get the day from.
					//
					if ( null == this.CalendarInfo )
					{
						// Without a calendar info no Day object can be looked up.
						return null;
					}
					// Day is computed from the start and cached. The cache is cleared wherever the
					// start's date can change.
					this.day = this.CalendarInfo.GetDay( this.StartDateTime, true );
				} //..if

				return day;
			}
			set
			{
				if( null == value )
					throw new System.ArgumentNullException( SR.GetString("LE_ArgumentNullException_21"), 
						SR.GetString("LE_ArgumentNullException_9") );

				// A different Day object, or a first assignment on a different date, triggers the
				// shift.
				if( value != day || ( null == day && this.StartDateTime.Date != value.Date ) )
				{
					day = value;
					// Start and end both move by the whole-day difference, keeping time of day and
					// duration. A 10:00–11:00 appointment moved three days later stays
					// 10:00–11:00.
					this.OffsetStartTime( value.Date.Subtract( startDateTime.Date ) );
					NotifyPropChange( PropertyIds.Day );
				}
			}
		}

		/// <summary>
		/// Resets to the default values.
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDay( )
		{
			this.StartDateTime = this.SetDefaultAppointmentTime( DateTime.Today );
		}
		#endregion Day

		#region CalendarInfo

		/// <summary>
		/// Returns or sets a reference to the <see cref="UltraCalendarInfo"/> object this object is associated to.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				return owningCalendarInfo;			
			}
			set
			{
				if( value != owningCalendarInfo )
				{
					// Roots and variances stay in their series' calendar info and cannot be moved
					// individually.
					if ( this.IsRecurringAppointmentRoot || this.IsVariance )
						throw new Exception( SR.GetString("LE_Appointment_CalendarInfo_CannotSetForRecurringAppointment") );

					if( null == value )
						throw new ArgumentNullException( SR.GetString("LER_Exception_NullCalendarInfo") );

					// The move is done by the current calendar info. No notification is raised if
					// it reports failure.
					if ( this.CalendarInfo.ReparentAppointment( this, value ) )
						NotifyPropChange( PropertyIds.CalendarInfo );
				}
			}
		}

		internal bool IsBeingReparented
		{
			get { return isBeingReparented; }
			set { isBeingReparented = value; }
		}

		internal bool IsBeingRemoved
		{
			get { return isBeingRemoved; }
			set { isBeingRemoved = value; }
		}

		internal void SetAppearancesCollection( AppearancesCollection newVal )
		{
			// These two only act while a reparent is in progress, so ordinary calls cannot detach
			// an appointment.
			if ( !IsBeingReparented )
				return;

			if( appearanceHolder == null )
				return;
			
			appearanceHolder.Collection = newVal;
		}

		internal void ClearCalendarInfo( )
		{
			if ( !IsBeingReparented )
				return;

			this.day				= null;
			this.owningCalendarInfo	= null;
		}

		private DateTime SetDefaultAppointmentTime( DateTime dateTime )
		{
			// Set the start time to 9 in the morning by default.
			//
			DateTime newStartTime = new DateTime( dateTime.Year, dateTime.Month, dateTime.Day, 9, 0, 0 );
			
			return newStartTime;

		}

		#endregion CalendarInfo
		
		#region IsSelected
		/// <summary>
		/// Returns whether the <b>Appointment</b> is selected by looking
		/// for the object in the <b>SelectedAppointments.</b>
		/// Returns false if the <b>CalendarInfo</b> object this <b>Appointment</b>
		/// is associated with is null.
		/// </summary>
		/// <seealso cref="UltraCalendarInfo.SelectedAppointments"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool IsSelected
		{
			get { 
				return null != owningCalendarInfo && owningCalendarInfo.SelectedAppointments.Exists(this);
			}
		}
		#endregion IsSelected

		#region Locked
		/// <summary>
		/// Whether the appointment is locked for editing.
		/// </summary>
		/// <seealso cref="LockedResolved"/>
		[LocalizedDescription("LD_Appointment_P_Locked")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Locked 
		{
			get 
			{
				this.VerifyDisposed( );

				if ( null == RecurringAppointmentRoot || Disposed )
					return this.locked;

				Appointment variance = this.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.Locked ) )
				{
					if ( variance != this )
						return variance.Locked;
					return this.locked;
				}
				return RecurringAppointmentRoot.Locked;
			}

			set 
			{
				this.VerifyDisposed( );

				if( value != this.Locked )
				{
					bool notify = true;
					if ( this.IsRecurringAppointmentRoot || null == this.RecurringAppointmentRoot )
					{
						this.locked = value;
					}
					else
					{
						this.MakeVarianceHelper( );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							variance.Locked = value;
							notify = false;
						}
						else
						{
							this.locked = value;
						}
						this.DirtyPropertyValue( AppointmentPropIds.Locked );
					}

					if ( notify )
						NotifyPropChange( PropertyIds.Locked );
				}
			}
		}
		
		/// <summary>
		/// Resets to its default state.
		/// </summary>
		/// <seealso cref="ShouldSerializeLocked"/>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetLocked() 
		{
			this.Locked = lockedDefault;
		}

		/// <summary>
		/// Returns the resolved value of the Locked where if either the 
		/// appointment is locked or if the associated owner is locked
		/// then returns true.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool LockedResolved
		{
			get
			{ 
				// True when the appointment itself or its owner is locked.
				return this.locked || null != this.Owner && this.Owner.Locked;
			}
		}
		#endregion Locked

		#region Visible
		/// <summary>
		/// Returns or sets whether the <b>Appointment</b> is visible.
		/// </summary>
		/// <seealso cref="ShouldSerializeVisible"/>
		[LocalizedDescription("LD_Appointment_P_Visible")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Visible 
		{
			get 
			{
				this.VerifyDisposed( );

				if ( null == RecurringAppointmentRoot || Disposed )
					return this.visible;

				Appointment variance = this.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.Visible ) )
				{
					if ( variance != this )
						return variance.Visible;
					return this.visible;
				}
				return RecurringAppointmentRoot.Visible;
			}

			set 
			{
				this.VerifyDisposed( );

				if( value != this.Visible )
				{
					bool notify = true;
					if ( this.IsRecurringAppointmentRoot || null == this.RecurringAppointmentRoot )
					{
						this.visible = value;
					}
					else
					{
						this.MakeVarianceHelper( );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							variance.Visible = value;
							notify = false;
						}
						else
						{
							this.visible = value;
						}
						this.DirtyPropertyValue( AppointmentPropIds.Visible );
					}

					if ( notify )
						NotifyPropChange( PropertyIds.Visible );
				}
			}
		}        

		/// <summary>
		/// Returns true if the <b>Visible</b> property differs from its default value.
		/// </summary>
		/// <returns>True if you should serialize.</returns>
		protected bool ShouldSerializeVisible() 
		{
			bool defaultVal = true;
			// Only a hidden appointment is serialized; visible is the default.
			return !( this.visible == defaultVal );
		}
        
		/// <summary>
		/// Resets to its default state.
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetVisible() 
		{
			this.Visible = visibleDefault;
		}
		#endregion Visible

		#region Tag
        
		/// <summary>
		/// Gives the user a place to store any additional information that is not already contained within the object model.
		/// </summary>
		[LocalizedDescription("LD_SubObjectBase_P_Tag")]
		[TypeConverter( typeof( PrimitiveTypeConverter ) )]
		[Editor( typeof( PrimitiveTypeUITypeEditor ),
			typeof( System.Drawing.Design.UITypeEditor ) )]
		public override object Tag 
		{
			get 
			{
				VerifyDisposed();

				if ( null == RecurringAppointmentRoot || Disposed )
					return base.Tag;

				Appointment variance = this.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.Tag ) )
				{
					if ( variance != this )
						return variance.Tag;
					return base.Tag;
				}
				return RecurringAppointmentRoot.Tag;
			}
			set 
			{
				VerifyDisposed();

				if ( this.Tag != value )
				{
					if ( this.IsRecurringAppointmentRoot || null == this.RecurringAppointmentRoot )
					{
						base.Tag = value;
					}
					else
					{
						this.MakeVarianceHelper( );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							variance.Tag = value;
						}
						else
						{
							base.Tag = value;
						}
						this.DirtyPropertyValue( AppointmentPropIds.Tag );
					}
				}
			}
		}	
		#endregion Tag

		#region OnTimeElapsed
		private void OnTimeElapsed( object sender, TimeElapsedEventArgs e )
		{
			// If the appointment instance is being resused when being reparented among
			// calendar infos, then ignore this callback.
			//
			if ( this.IsBeingReparented )
				return;

			bool hasAction = null != this.action && this.action.Enabled;
			bool hasReminder = null != this.reminder && this.reminder.Enabled;
			Appointment timeElapsedAppt = null;

			// For a recurring root the timer fires for the whole series. Signals outside the
			// recurrence range are ignored, and no next notification is set.
			if ( this.IsRecurringAppointmentRoot )
			{
				AppointmentRecurrence apptRecurrence = this.Recurrence;
				if ( apptRecurrence.RangeStartDate > e.SignalTime || apptRecurrence.RangeEndDate < e.SignalTime )
				{
					return;
				}

				if ( hasAction || hasReminder )
				{
					ArrayList tmpList = new ArrayList( 1 );
					DateTime minTime = e.SignalTime.Date; 
					// 1439 minutes past midnight is 23:59, so the search covers the signal's whole
					// calendar day.
					DateTime maxTime = minTime.Date.AddMinutes( 1439 );
					apptRecurrence.AddAppointmentsForDateRange( tmpList, minTime, maxTime );
					
					// Exactly one occurrence today becomes the target of the reminder and action.
					// With zero or several, the code only reschedules and returns.
					if ( 1 == tmpList.Count )
					{
						timeElapsedAppt		= tmpList[ 0 ] as Appointment;
					}
					else
					{
						if ( null == timeElapsedAppt )
						{
							// Don't ask for next appointment if there are still some occurences of
							// the same recurrence for the current day.
							// 
							if ( apptRecurrence.Variances.Count > 0 )
							{
								// If a variance starts at midnight of that day, the next signal is
								// one minute before the variance ends. For a variance ending at
								// 10:00 that is 09:59. A time more than a minute in the past is
								// replaced by one minute after the signal.
								Appointment variance = apptRecurrence.Variances[ minTime ];
								
								if ( null != variance )
								{
									DateTime nextSignal = variance.EndDateTime.AddMinutes( -1 );
									if ( nextSignal < e.SignalTime.AddMinutes( -1 ) )
										nextSignal = e.SignalTime.AddMinutes( 1 );
									e.NextNotification = nextSignal;
								}
							}

							return;
						}
					}
				}
			}
			
			// Reminders and actions act on today's occurrence when one was found, otherwise on
			// this appointment.
			Appointment timeElapsedActionReminderForAppt = null != timeElapsedAppt ? timeElapsedAppt : this;

			// Show the reminder and or invoke an action if enabled.
			//
			if ( hasReminder )
			{
				DateTime notificationDate = timeElapsedActionReminderForAppt.Reminder.ReminderDate;
				// Too early for the reminder: ask to be woken at the reminder date instead.
				if ( e.SignalTime < notificationDate )
				{
					e.NextNotification = notificationDate;
				}
				else if ( null != timeElapsedActionReminderForAppt.CalendarInfo )
				{
					if ( null == timeElapsedActionReminderForAppt.Owner || 
						timeElapsedActionReminderForAppt.Owner.AppointmentActionsEnabledResolved )
					{
						timeElapsedActionReminderForAppt.CalendarInfo.DisplayReminderDialog( timeElapsedActionReminderForAppt );
					}
					else
					{
						// When the owner has actions disabled, the reminder is switched off
						// instead of shown, so it does not fire again.
						timeElapsedActionReminderForAppt.Reminder.Enabled = false;
					}
				}
			} // ..if ( null != reminder && reminder.Enabled )

			if ( hasAction )
			{
				// check if it is time to invoke action.
				// 
				if ( e.SignalTime >= timeElapsedActionReminderForAppt.StartDateTime )
				{
					// Invoke action.
					//
					if ( null == timeElapsedActionReminderForAppt.Owner || 
						timeElapsedActionReminderForAppt.Owner.AppointmentActionsEnabledResolved )
					{
						timeElapsedActionReminderForAppt.Action.Invoke();
					}

					// disable the action after it has been invoked.
					//
					timeElapsedActionReminderForAppt.Action.Enabled = false;
				}
				else
				{
					// Ask to be notified at StartDateTime.
					//
					e.NextNotification							   = timeElapsedActionReminderForAppt.StartDateTime;
				}
			} // ..if ( null != action && action.Enabled )

			if ( this.IsRecurringAppointmentRoot )
			{
				// After handling a root, the timer moves on to the start of the next occurrence
				// that is not a variance. The search begins one minute after the current
				// occurrence ends, or one minute after the signal. With no further occurrence it
				// retries in one minute.
				DateTime nextSignal			  = null != timeElapsedAppt ? timeElapsedAppt.EndDateTime.AddMinutes( 1 ) : e.SignalTime.AddMinutes( 1 );
				Appointment nextOccurence     = this.Recurrence.GetNextNonVarianceOccurrence( nextSignal );
				e.NextNotification			  = null != nextOccurence ? nextOccurence.StartDateTime : DateTime.Now.AddMinutes( 1 );
			}

		}
		#endregion OnTimeElapsed

		#region CheckTimer
		/// <summary>
		/// Checks if a TimerEvent needs to be attached.
		/// </summary>
		internal void CheckTimer( )
		{
			// A timer is kept only while the appointment belongs to a calendar info and has an
			// enabled action or reminder.
			if ( null == this.owningCalendarInfo )
			{
				this.DetachTimer( );
				return;
			}

			bool hasAction					= this.IsActionEnabled;
			bool hasReminder				= this.IsReminderEnabled;
			
			if ( hasAction || hasReminder )
			{
				DateTime nextNotification;

				// The earlier of the action time (the start) and the reminder date is requested.
				// For a 10:00 start and a reminder date of 09:45, the first wake-up is 09:45.
				if ( hasAction && hasReminder )
					nextNotification		= Min( this.StartDateTime, this.reminder.ReminderDate );
				else if ( hasAction )
					nextNotification		= this.StartDateTime;
				else
					nextNotification		= this.reminder.ReminderDate;
				
				if ( timerAttached )
				{
					TimerServer.NextNotification = nextNotification;	
				}
				else
				{
					timerAttached			= true;
					TimerServer.Attach( nextNotification, this.TimeElapsedEventHandler );
					// Finalization is enabled only while attached, so the finalizer can still
					// detach the handler from the timer server. The constructors and DetachTimer
					// suppress it otherwise.
					GC.ReRegisterForFinalize( this );
				}
			}
			else
			{
				this.DetachTimer( );
			}
		}
		#endregion CheckTimer
		
		#region Min
		private DateTime Min( DateTime d1, DateTime d2 )
		{
			if ( d1 < d2 )
				return d1;

			return d2;
		}
		#endregion Min

		#region TimeElapsedEventHandler
		private TimeElapsedEventHandler TimeElapsedEventHandler
		{
			get 
			{
				if ( null == timeElapsedEventHandler )
					timeElapsedEventHandler		= new TimeElapsedEventHandler( this.OnTimeElapsed );

				return timeElapsedEventHandler;
			}
		}
		#endregion TimeElapsedEventHandler

		#region property IsReminderEnabled
		private bool IsReminderEnabled
		{
			get
			{
				return ( null != reminder ) && reminder.Enabled;
			}
		}
		#endregion property IsReminderEnabled

		#region property IsActionEnabled
		private bool IsActionEnabled
		{
			get
			{
				return ( null != action ) && action.Enabled;
			}
		}
		#endregion property IsActionEnabled

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a property of a sub object has changed. 
		/// </summary>
		/// <param name="propChange">Encapsulates sub object property changed info.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// SSP 3/13/02
			// Record the changes in the bound object.
			//
			if ( null != owner && propChange.Source == owner )
			{
				// Only a key change on the owner is propagated, by rewriting the bound OwnerKey.
				// Other owner notifications stop here.
				if ( ( propChange.PropId is SubObjectBase.NotifyId ) &&
					 ( SubObjectBase.NotifyId.Key == (SubObjectBase.NotifyId)propChange.PropId ) )
				{
					this.ownerKey = owner.Key;
					this.BoundPropertySet( AppointmentsDataBindingPropertyId.OwnerKeyMember, this.ownerKey, AppointmentPropIds.OwnerKey );
				}
				return;
			}

			// Changes inside the root appearance are forwarded as an Appearance change.
			if ( this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
				return;
			}

			if ( object.ReferenceEquals( propChange.Source, this.action ) )
			{
				if ( propChange.PropId is PropertyIds )
				{
					PropertyIds prop = (PropertyIds)propChange.PropId;
					// Enabled and Command affect whether and when the action must fire, so the
					// timer is recomputed.
					if ( null != this.action && ( PropertyIds.Enabled == prop || PropertyIds.Command == prop ) )
						this.CheckTimer( );
				}
				this.NotifyPropChange( PropertyIds.Action, propChange );
				return;
			}

            if ( object.ReferenceEquals( propChange.Source, this.reminder ) )
            {
                if ( propChange.PropId is PropertyIds )
                {
                    PropertyIds prop = (PropertyIds)propChange.PropId;
                    // Only reminder properties that move the reminder time or turn it on or off
                    // recompute the timer.
                    switch ( prop )
                    {
						case PropertyIds.DisplayInterval:
						case PropertyIds.DisplayIntervalUnits:
						case PropertyIds.Enabled:
						case PropertyIds.SnoozeInterval:
						case PropertyIds.SnoozeIntervalUnits:
						case PropertyIds.Snoozed:
							this.CheckTimer( );
							break;
                    }
                }
                this.NotifyPropChange( PropertyIds.Reminder, propChange );
                return;
            }

			// A recurrence change is written to the bound columns before listeners are notified.
			if ( null != this.recurrence && propChange.Source == this.recurrence )
			{
				this.OnRecurrenceChanged( );
				this.NotifyPropChange( PropertyIds.Recurrence, propChange );
				return;
			}
		}

		private void OnRecurrenceChanged( )
		{
			// Applies only to a bound appointment. The root's recurrence is saved as bytes into
			// the recurrence column, in UTC when the all-properties member uses universal-time
			// mode.
			if ( !this.Disposed && null != this.CalendarInfo && null != this.BindingListObject )
			{
				if ( this.CalendarInfo.DataBindingsForAppointments.AllPropertiesMemberSerializationMode
					== DateSerializationMode.SerializeDatesAsUniversalTime )
				{
					this.BoundPropertySet( AppointmentsDataBindingPropertyId.RecurrenceMember, 
						this.recurrence.Save( true ), AppointmentPropIds.Recurrence );
				}
				else
				{
					this.BoundPropertySet( AppointmentsDataBindingPropertyId.RecurrenceMember, 
						this.recurrence.Save( false ), AppointmentPropIds.Recurrence );
				}

				// The recurrence id column is set to DBNull for this row.
				this.BoundPropertySet( AppointmentsDataBindingPropertyId.RecurrenceIdMember, 
					DBNull.Value, AppointmentPropIds.RecurrenceId );
			}
		}

		#endregion OnSubObjectPropChanged

		#region WakeReminder
		internal void WakeReminder( )
		{
			// Only a snoozed reminder is woken; the timer is then recomputed for its new time.
			if ( null != this.reminder && this.reminder.Snoozed )
			{
				this.reminder.Snoozed = false;
				this.CheckTimer( );
			}
		}
		#endregion WakeReminder
		
		#region DetachTimer
		private void DetachTimer( )
		{
			if ( timerAttached )
			{
				TimerServer.Detach( this.TimeElapsedEventHandler );
				timerAttached = false;
				// Once detached the finalizer has nothing to do, so it is switched off again.
				GC.SuppressFinalize( this );
			}
		}
		#endregion DetachTimer

		#region OnDispose
		/// <summary>
		/// Detaches it self from the timer.
		/// </summary>
		protected override void OnDispose()
		{
			this.DetachTimer( );
			base.OnDispose();
		}
		#endregion OnDispose

		#region Finalize
		/// <summary>
		/// Gives the object a chance to free up unmanaged resources.
		/// </summary>
		~Appointment()
		{
			this.DetachTimer( );
		}
		#endregion Finalize		

		#region Description

		/// <summary>
		/// Returns or sets the description (notes) of the Appointment.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_Appointment_P_Description")]
		public string Description 
		{
			get 
			{
				this.VerifyDisposed( );

				// Update cache...
				//
				object propVal;
				if ( IsBoundPropertyValueDirty( AppointmentPropIds.Description ) &&
					BoundPropertyGet( AppointmentsDataBindingPropertyId.DescriptionMember, typeof( string ), out propVal, true ) )
				{
					UndirtyBoundPropertyValue( AppointmentPropIds.Description );
					description = (string)propVal;
				}

				if ( null == RecurringAppointmentRoot || Disposed )
					return this.description;

				Appointment variance = this.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.Description ) )
				{
					if ( variance != this )
						return variance.Description;
					return description;
				}
				return RecurringAppointmentRoot.Description;
			}
			
			set 
			{
				if( value == null )
					value = string.Empty;
			
				this.VerifyDisposed( );

				if( value != this.Description )
				{
					bool notify = true;
					if ( IsRecurringAppointmentRoot || null == RecurringAppointmentRoot )
					{
						this.description = value;

						BoundPropertySet( AppointmentsDataBindingPropertyId.DescriptionMember, value, AppointmentPropIds.Description );
					}
					else
					{
						this.MakeVarianceHelper( );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							variance.Description = value;
							notify = false;
						}
						else
						{
							this.description = value;

							BoundPropertySet( AppointmentsDataBindingPropertyId.DescriptionMember, value, AppointmentPropIds.Description );
						}
						this.DirtyPropertyValue( AppointmentPropIds.Description );
					}

					if ( notify )
						NotifyPropChange( PropertyIds.Description );
				}
			}
		}

		/// <summary>
		/// Returns true if we should serialize the Description.
		/// </summary>
		/// <returns>Returns true if we should serialize the Description.</returns>
		protected bool ShouldSerializeDescription() 
		{ 
			return this.Description != descriptionDefault; 
		}
        
		/// <summary>
		/// Resets the Description to its default value.
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDescription() 
		{ 
			this.Description = descriptionDefault; 
		}

		#endregion Description

		#region HasAction
		// SSP 2/18/02
		// Added property to determine if we need to
		// evaluate actions.
		//
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal bool HasAction 
		{
			get
			{
				// An occurrence also counts as having an action when its root has one.
				if ( null == this.recurringAppointmentRoot )
					return null != this.action;

				return null != this.action || this.RecurringAppointmentRoot.HasAction;
			}
		}
		#endregion HasAction

		#region HasReminder
		// SSP 2/18/02
		// Added property to determine if we need to
		// evaluate reminders.
		//
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public bool HasReminder
		{
			get
			{
				// An occurrence also counts as having a reminder when its root has one.
				if ( null == this.recurringAppointmentRoot )
					return null != this.reminder;

				return null != this.reminder || this.RecurringAppointmentRoot.HasReminder;
			}
		}
		#endregion HasReminder

		#region OffsetStartTime
		/// <summary>
		/// Changes the start and end date of the appointment by the specified
		/// amount of time.
		/// </summary>
		/// <param name="timeChange">The amount of time to shift the appointment by.</param>
		public void OffsetStartTime( TimeSpan timeChange )
		{
			DateTime newStartDateTime = this.StartDateTime;
			DateTime newEndDateTime = this.EndDateTime;

			// DateTime.Add throws ArgumentOutOfRangeException, a subclass of ArgumentException,
			// when the result is out of range. Both sums are computed before any field is
			// assigned, so a failure leaves the dates unchanged.
			try 
			{
				newStartDateTime	= startDateTime.Add( timeChange );
				newEndDateTime		= endDateTime.Add( timeChange );
			}
			catch ( System.ArgumentException e ) 
			{
				throw new System.Exception( SR.GetString("LE_Exception_3"), e );
			}

			if ( this.startDateTime.Date != newStartDateTime.Date )
				this.day = null;

			// Fields are written directly, which also shifts a root. A non-zero shift on an
			// occurrence then registers it as a variance.
			this.startDateTime	= newStartDateTime;
			BoundPropertySet( AppointmentsDataBindingPropertyId.StartDateTimeMember, startDateTime, AppointmentPropIds.StartDateTime );

			this.endDateTime = newEndDateTime;
			BoundPropertySet( AppointmentsDataBindingPropertyId.EndDateTimeMember, endDateTime, AppointmentPropIds.EndDateTime );

			this.CheckTimer( );
				
			if ( timeChange.TotalMinutes != 0 && null != this.RecurringAppointmentRoot )
				this.MakeVarianceHelper( );

			this.NotifyPropChange( PropertyIds.StartDate );
		}
		#endregion OffsetStartTime

		#region Clone

		object IDataBoundItem.CloneItem( )
		{
			// Copying through the data-bound interface keeps the list index and object. ICloneable
			// and Clone() do not keep them.
			return this.Clone( true, true );
		}
		
		object ICloneable.Clone()
		{
			return this.Clone(true, false);
		}

		/// <summary>
		/// Clone
		/// </summary>
		/// <returns>A copy of this appointment.</returns>
		internal Appointment Clone()
		{
			return this.Clone( true, false );
		}

		/// <summary>
		/// Clone.
		/// </summary>
		/// <param name="copyRecurrenceInfo">If false then creates a clone without the recurrence information.</param>
		/// <param name="copyBindingInformation">If true then the binding information is copied as well.</param>
		/// <returns>A copy of this appointment.</returns>
		internal Appointment Clone( bool copyRecurrenceInfo, bool copyBindingInformation )
		{
			Appointment clone = new Appointment( this.StartDateTime, this.EndDateTime );
			clone.InitializeFrom( this, false, copyRecurrenceInfo, copyBindingInformation );
			return clone;
		}

		/// <summary>
		/// Create an identical copy of this Appointment.
		/// </summary>
		/// <returns> An copy of this Appointment </returns>
		internal Appointment InternalClone()
		{
			// This constructor replaces an inverted range with start plus 30 minutes instead of
			// throwing.
			Appointment clone = new Appointment
				( 
				this.owningCalendarInfo,
				this.StartDateTime,
				this.EndDateTime,
				this.Subject
				);

			if ( null != this.action )
			{
				clone.action = this.Action.Clone();
				clone.action.InitCalendarInfo( this.owningCalendarInfo, clone );
			}

			// SSP 11/8/01 UWS24
			// Added support for reminder on the appointment.
			//
			if ( null != this.reminder )
			{
				clone.reminder = this.Reminder.Clone( );
				clone.reminder.InitAppointment( clone );
			}

			if ( null != this.appearanceHolder )
			{
				clone.appearanceHolder  = this.appearanceHolder.Clone();
				// The cloned holder is wired so appearance changes on the clone notify the clone.
				clone.appearanceHolder.SubObjectPropChanged += clone.SubObjectPropChangeHandler;
			}
			clone.allDayEvent			= this.AllDayEvent;
			clone.barColor				= this.BarColor;
			clone.subject               = this.Subject;
			clone.location              = this.Location;
			clone.locked                = this.Locked;
			clone.visible               = this.Visible;
			clone.description           = this.Description;
			// Resolved values are copied, so a clone of an occurrence holds the values it
			// inherited from the root as its own.
			clone.tagValue				= this.Tag;

			// SSP 3/13/02
			// Copy over the bound owner and olso the owner string.
			//
			clone.owner					= this.Owner;
			// The owner is shared by reference, but its key is copied so the clone resolves on its
			// own.
			clone.ownerKey				= this.OwnerKey;

			return clone;
		}
		#endregion Clone

		#region Selected
		// SSP 7/8/03 UWS22
		// Added Selected property to the appointment and the appointment properties grid.
		//
		/// <summary>
		/// Returns if the appointment is currently selected. Selecting and deselecting appointments can be done through this property.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual bool Selected
		{
			get
			{
				this.VerifyDisposed( );

				return null != owningCalendarInfo && CalendarInfo.SelectedAppointments.Exists( this );
			}
			set
			{
				this.VerifyDisposed( );

				// Without a calendar info there is no selection, so the assignment is ignored.
				if ( null != owningCalendarInfo )
				{
					// A root stands for the whole series and cannot be selected; only occurrences
					// can.
					if ( this.IsRecurringAppointmentRoot )
						throw new Exception( SR.GetString( "LE_Appointment_CannotSetSelectedOnRecurringAppointment" ) );

					if ( value )
					{
						if ( !CalendarInfo.SelectedAppointments.Exists( this ) )
							CalendarInfo.SelectedAppointments.Add( this );
					}
					else
					{
						if ( CalendarInfo.SelectedAppointments.Exists( this ) )
							CalendarInfo.SelectedAppointments.Remove( this );
					}
				}
			}
		}

		bool ISelectableItem.IsSelectable
		{ 
			// Locked or hidden appointments cannot be selected.
			get { return false == this.LockedResolved && this.Visible; }
		}
		bool ISelectableItem.IsSelected
		{
			get { return this.Selected; }
		}
		bool ISelectableItem.IsDraggable
		{
			get { return true; }
		}
		bool ISelectableItem.IsTabStop
		{
			get { return true; }
		}
		#endregion // Selected

		#region FromBinary

		/// <summary>
		/// Deserializes the <see cref="Appointment"/> from the specified stream. If it fails then returns null.
		/// </summary>
		/// <param name="stream">System.IO.Stream that the appointment was serialized to using the <see cref="Save(System.IO.Stream)"/> or <see cref="SaveAsXml(System.IO.Stream)"/> method. </param>
		public static Appointment FromBinary( System.IO.Stream stream )
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter8 =
				new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			// Simple assembly names plus the custom binder resolve types when the assembly version
			// differs from the one that wrote the data.
			formatter8.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			formatter8.Binder = new Serialization.Binder();

			try
			{
				// Any failure, including a stream holding another type, returns null instead of
				// throwing.
				return formatter8.Deserialize( stream ) as Appointment;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Deserializes the <see cref="Appointment"/> from the specified stream as xml. If it fails then returns null.
		/// </summary>
		/// <param name="stream">System.IO.Stream that the appointment was serialized to as xml using the <see cref="SaveAsXml(System.IO.Stream)"/> method. </param>
		public static Appointment FromXML( System.IO.Stream stream )
		{
			System.Runtime.Serialization.Formatters.Soap.SoapFormatter formatter =
				new System.Runtime.Serialization.Formatters.Soap.SoapFormatter();
			formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			formatter.Binder = new Serialization.Binder();

			try
			{
				return formatter.Deserialize( stream ) as Appointment;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Deserializes the <see cref="Appointment"/> from the specified array of bytes. If it fails then returns null.
		/// </summary>
		/// <param name="bytes">Array that the appointment was serialized to using the <see cref="Save()"/> or <see cref="Save(System.IO.Stream)"/> method. </param>
		/// <returns>The deserialized appointment or null.</returns>
		public static Appointment FromBytes( byte[] bytes )
		{
			System.IO.MemoryStream memoryStream = new System.IO.MemoryStream( bytes );
			try
			{
				return Appointment.FromBinary( memoryStream );
			}
			catch
			{
				return null;
			}
			finally
			{
				// The stream is closed even when deserialization returns null.
				memoryStream.Close( );
			}
		}
		#endregion // FromBinary

		#region Save

		/// <summary>
		/// Serializes the <see cref="Appointment"/> to the specified stream.
		/// </summary>
		/// <param name="stream">System.IO.Stream to save the appointment to.</param>
		public void Save( System.IO.Stream stream )
		{
			this.Save( stream, false );
		}

		/// <summary>
		/// Serializes the <see cref="Appointment"/> to the specified stream.
		/// </summary>
		/// <param name="stream">System.IO.Stream to save the appointment to.</param>
		/// <param name="serializeDatesAsUniversalTime">Specifies if <see cref="DateTime"/> objects should be serialized in UTC.
		/// Those are objects like <see cref="Appointment.StartDateTime"/>, <see cref="Appointment.EndDateTime"/> etc...</param>
		public void Save( System.IO.Stream stream, bool serializeDatesAsUniversalTime )
		{
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter8 =
				new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter( null,
					new StreamingContext( StreamingContextStates.Persistence, serializeDatesAsUniversalTime ) );
			formatter8.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			formatter8.Serialize( stream, this );
		}

		/// <summary>
		/// Serializes the <see cref="Appointment"/> to the specified stream as xml.
		/// </summary>
		/// <param name="stream">System.IO.Stream to save the appointment to. </param>
		public void SaveAsXml( System.IO.Stream stream )
		{
			this.SaveAsXml( stream, false );
		}

		/// <summary>
		/// Serializes the <see cref="Appointment"/> to the specified stream as xml.
		/// </summary>
		/// <param name="stream">System.IO.Stream to save the appointment to.</param>
		/// <param name="serializeDatesAsUniversalTime">Specifies if <see cref="DateTime"/> objects should be serialized in UTC.
		/// Those are objects like <see cref="Appointment.StartDateTime"/>, <see cref="Appointment.EndDateTime"/> etc...</param>
		public void SaveAsXml( System.IO.Stream stream, bool serializeDatesAsUniversalTime )
		{
			System.Runtime.Serialization.Formatters.Soap.SoapFormatter formatter =
				new System.Runtime.Serialization.Formatters.Soap.SoapFormatter( null,
					new StreamingContext( StreamingContextStates.Persistence, serializeDatesAsUniversalTime ) );
			formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			formatter.Serialize( stream, this );
		}

		/// <summary>
		/// Serializes the <see cref="Appointment"/> into an array of bytes.
		/// </summary>
		public byte[] Save( )
		{
			return this.Save( false );
		}

		/// <summary>
		/// Serializes an <see cref="Appointment"/> into an array of bytes.
		/// </summary>
		/// <param name="serializeDatesAsUniversalTime">Specifies if <see cref="DateTime"/> objects should be serialized in UTC.
		/// Those are objects like <see cref="Appointment.StartDateTime"/>, <see cref="Appointment.EndDateTime"/> etc...</param>
		/// <returns>The serialized appointment or null if serialization failed.</returns>
		public byte[] Save( bool serializeDatesAsUniversalTime )
		{
			System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
			try
			{
				this.Save( memoryStream, serializeDatesAsUniversalTime );
				return memoryStream.ToArray();
			}
			catch
			{
				// Serialization failure is reported as null, not as an exception.
				return null;
			}
			finally
			{
				memoryStream.Close( );
			}
		}
		#endregion // Save

		#region OriginalIndex
		internal int OriginalIndex 
		{
			get
			{
				return this.originalIndex;
			}
			set
			{
				this.originalIndex	= value;
			}
		}
		#endregion // OriginalIndex

		#region OnDeserialization
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			// The deserialization constructor does not suppress finalization. It is suppressed
			// here unless a timer is attached.
			if ( !timerAttached )
				GC.SuppressFinalize( this );

			// Dates are converted before sub-objects are wired, so the recurrence sees local
			// times.
			this.ConvertDeserializedDates( );

			if ( null != appearanceHolder )
				appearanceHolder.SubObjectPropChanged	+= this.SubObjectPropChangeHandler;

			if ( null != action )
				action.SubObjectPropChanged				+= this.SubObjectPropChangeHandler;

			if ( null != reminder )
				reminder.SubObjectPropChanged			+= this.SubObjectPropChangeHandler;
			
			if ( null != recurrence )
			{
				recurrence.InitAppointment( this );

				recurrence.SubObjectPropChanged			+= this.SubObjectPropChangeHandler;
			}

			this.OnDeserialization( sender );
		}

		internal void ConvertDeserializedDates( )
		{
			// Reset the cache...
			//
			this.day = null;

			if ( this.deserializeDatesAsUniversalTime )
			{
				this.startDateTime = this.startDateTime.ToLocalTime( );
				this.endDateTime = this.endDateTime.ToLocalTime( );
				if ( null != this.originalStartDateTime )
					this.originalStartDateTime = ((DateTime)this.originalStartDateTime).ToLocalTime( );

				// The flag is cleared so a second call does not shift the dates again.
				this.deserializeDatesAsUniversalTime = false;
			}

			if ( null != this.recurrence )
				this.recurrence.ConvertDeserializedDates( );
		}
		#endregion // OnDeserialization

		#region IEditableActivity Interface
		ActivityTypeEnum IEditableActivity.ActivityType 
		{ 
			get { return ActivityTypeEnum.Appointment; }
		}
		bool IEditableActivity.IsInEditMode
		{ 
			// The appointment is in edit mode while an edit-mode control is assigned.
			get { return null != this.editModeControl; }
		}
		bool IEditableActivity.IsReadOnly
		{ 
			get { return this.LockedResolved; }
		}
		void IEditableActivity.ResolveAppearance( IEmbeddableEditorOwner infoProvider, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null == infoProvider )
				return;

			bool isInEditMode = infoProvider.IsActivityInEditMode( this );
			infoProvider.ResolveEditAppearance( this, isInEditMode, ref appearance, ref requestedProps );
		}
		UltraScheduleControlBase IEditableActivity.EditModeControl
		{
			get { return this.editModeControl; }
			set { this.editModeControl = value; }
		}
		object IEditableActivity.EditorContext
		{
			get { return this.editorContext; }
			set { this.editorContext = value; }
		}
		#endregion // IEditableActivity Interface

		#region GetObjectData
		/// <summary>
		/// Called by GetObjectData to allow the derived classes to seriliaze additional information. 
		/// </summary>
		/// <param name="info">The serialization info to add data to.</param>
		/// <param name="context">The streaming context.</param>
		protected virtual void GetObjectData( System.Runtime.Serialization.SerializationInfo info, StreamingContext context )
		{
		}
		#endregion // GetObjectData

		#region OnDeserialization
		/// <summary>
		/// Called when the <see cref="Appointment"/> has been deserialized.
		/// </summary>
		/// <param name="sender">The object that initiated the callback.</param>
		protected virtual void OnDeserialization( object sender )
		{
		}
		#endregion // OnDeserialization

		#region IsMultiDay
		/// <summary>
		/// Returns true if the appointment spans across mutiple days.
		/// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool IsMultiDay
		{
			get 
			{
				DateTime startDate = this.StartDateTime;
				DateTime endDate = this.EndDateTime;

				// An appointment that ends at midnight of the day after it starts
				// counts as multi-day only if it is an all day event.
				if ( endDate == endDate.Date && 
					endDate.AddDays( -1 ).Date == startDate.Date )
					return this.AllDayEvent;

				return startDate.Date != endDate.Date;
			}
		}
		#endregion // IsMultiDay

		#region BindingListIndex
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public int BindingListIndex
        {
            get { return this.bindingListIndex; }
        }
		#endregion // BindingListIndex

        #region BindingListObject
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public object BindingListObject
        {
            get { return this.bindingListObject; }
        }
        #endregion // BindingListObject

		#region DataKey
		/// <summary>
		/// Id for the appointment in the underlying data source.
		/// </summary>
		public object DataKey
		{
			get
			{
				this.VerifyDisposed( );

				object propVal;
				if ( IsBoundPropertyValueDirty( AppointmentPropIds.DataKey ) &&
					BoundPropertyGet( AppointmentsDataBindingPropertyId.DataKeyMember, typeof( object ), out propVal, true ) )
				{
					UndirtyBoundPropertyValue( AppointmentPropIds.DataKey );
					this.dataKey = propVal;
				}

				if ( null == RecurringAppointmentRoot || Disposed )
					return this.dataKey;

				Appointment variance = this.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.DataKey ) )
				{
					if ( variance != this )
						return variance.DataKey;
					return this.dataKey;
				}
				return RecurringAppointmentRoot.DataKey;
			}
			set
			{
				this.VerifyDisposed( );

				if ( value != this.DataKey )
				{
					bool notify = true;

					if ( this.IsRecurringAppointmentRoot || null == this.RecurringAppointmentRoot )
					{
						this.dataKey = value;

						BoundPropertySet( AppointmentsDataBindingPropertyId.DataKeyMember, value, AppointmentPropIds.DataKey );
					}
					else
					{
						this.MakeVarianceHelper( );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							variance.DataKey = value;
							notify = false;
						}
						else
						{
							this.dataKey = value;
							BoundPropertySet( AppointmentsDataBindingPropertyId.DataKeyMember, value, AppointmentPropIds.DataKey );
						}
						this.DirtyPropertyValue( AppointmentPropIds.DataKey );
					}

					if ( notify )
						NotifyPropChange( PropertyIds.DataKeyMember );
				}
			}
		}
		#endregion // DataKey

		#region IDataBoundItem Interface
		object IDataBoundItem.ListObject
		{
            get { return this.bindingListObject; }
            set { this.bindingListObject = value; }
        }
        int IDataBoundItem.ListIndex 
		{ 
			// The data-binding layer sets the list position and object directly; -1 means not
			// bound.
			get { return this.bindingListIndex; }
            set { this.bindingListIndex = value; }
		}
        bool IDataBoundItem.DirtyItem( bool checkValidity )
        {
			// Reset...
			// 
			this.usedAllProperties = false;

			if ( !this.Disposed && null != this.CalendarInfo && null != this.BindingListObject )
			{
				AppointmentsDataBinding binding = this.CalendarInfo.DataBindingsForAppointments;
				PropertyDescriptor prop = binding.PropertyDescriptors[ (int)AppointmentsDataBindingPropertyId.AllPropertiesMember ];
				if ( null != prop )
				{
					object val = prop.GetValue( this.BindingListObject );
					if ( DBNull.Value != val )
					{
						// When an all-properties column is bound and filled, the appointment is
						// rebuilt from those bytes. afterSerializationCopy is true, so the
						// calendar info and binding of this instance are kept.
						Appointment tmpAppointment = Appointment.FromBytes( (byte[]) val );
                        this.InitializeFrom( tmpAppointment, true, true, false );
						this.usedAllProperties = true;
					}
				}
			}

			this.CalendarInfo.OnAppointmentDataInitialized( new AppointmentDataInitializedEventArgs( this ) );

			// Every bound property is marked stale so each getter re-reads its column on next
			// access.
			this.bindingDirtyProps = AppointmentPropIds.All;
            
			// Always dirty the properties. This is especially true when the appointment
			// is being reused after reparent.
			// 
			this.DirtyPropertyValue( AppointmentPropIds.All );

			// Validation runs before the collection version is bumped and the change is announced,
			// so a rejected row produces neither.
			if ( checkValidity )
			{
				if ( !this.DirtyItemValidateHelper( ) )
					return false;
			}

			this.CalendarInfo.Appointments.BumpVersionNumber( );

			this.NotifyPropChange( PropertyIds.Appointment );

			return true;
        }

		/// <summary>
		/// A row with DBNull start, end or subject is rejected. Members that are not bound are not
		/// checked.
		/// </summary>
		private bool DirtyItemValidateHelper( )
		{
			// Check if the required values are null. If any one of them is null, then
			// this is a bogus row.
			// 
			if ( !this.Disposed && null != this.CalendarInfo && null != this.BindingListObject )
			{
				AppointmentsDataBinding binding = this.CalendarInfo.DataBindingsForAppointments;
				PropertyDescriptor prop = binding.PropertyDescriptors[ (int)AppointmentsDataBindingPropertyId.StartDateTimeMember ];
				if ( null != prop )
				{
					object val = prop.GetValue( this.BindingListObject );
					if ( DBNull.Value == val )
						return false;
				}
				prop = binding.PropertyDescriptors[ (int)AppointmentsDataBindingPropertyId.EndDateTimeMember ];
				if ( null != prop )
				{
					object val = prop.GetValue( this.BindingListObject );
					if ( DBNull.Value == val )
						return false;
				}
				prop = binding.PropertyDescriptors[ (int)AppointmentsDataBindingPropertyId.SubjectMember ];
				if ( null != prop )
				{
					object val = prop.GetValue( this.BindingListObject );
					if ( DBNull.Value == val )
						return false;
				}
			}

			return true;
		}

		#endregion // IDataBoundItem Interface

		#region BoundPropertyGet
        internal bool BoundPropertyGet( AppointmentsDataBindingPropertyId currentPropertyId, Type type,
			out object boundValue, bool ignoreDBNull )
        {
			boundValue = null;
			// SSP 3/13/02
			// Use a membervariable to proctect against reentrancy.
			//
			if ( this.isInBoundPropertyGet )
				return false;

			try
			{
				this.isInBoundPropertyGet = true;
				
				if ( !this.Disposed && null != this.CalendarInfo && null != this.BindingListObject && !this.IsBeingRemoved )
				{
					AppointmentsDataBinding binding = this.CalendarInfo.DataBindingsForAppointments;
					PropertyDescriptor prop = binding.PropertyDescriptors[ (int)currentPropertyId ];
					string propName = string.Empty;
				
					if ( null != prop )
					{
						propName = prop.Name;

						object val = null;
						try 
						{
							// A failing getter on the list object is treated as "no value". The
							// bit stays dirty and the read is retried on the next access.
							val = prop.GetValue( this.BindingListObject );
						}
						catch
						{
							// The property value could not be retrieved from the list object.
							//
							return false;
						}

						// A non-DBNull value is converted and returns true. DBNull returns true
						// only when ignoreDBNull is set and this is a dirty Description, which
						// then reads as an empty string. In every other case the caller keeps its
						// cached value.
						if ( DBNull.Value != val || ignoreDBNull )
						{
							if ( DBNull.Value != val )
							{
								if ( type == typeof(DateTime) )
								{
									boundValue = binding.ConvertDateTimeHelper( val, type );
									// In universal-time mode the data source stores UTC. Values
									// are converted back to local time here, which mirrors the
									// conversion to UTC in BoundPropertySet.
									if ( ( binding.DateMembersSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime ) &&
										boundValue != null && boundValue is DateTime )
									{
										boundValue = ( (DateTime)boundValue ).ToLocalTime( );
									}
								}
								else
									boundValue = binding.ConvertHelper(val, type);
								return true;
							}
							else
							{
								boundValue = DBNull.Value;
							}

							// A null description is treated as an empty string.
							//
							if ( AppointmentsDataBindingPropertyId.DescriptionMember == currentPropertyId &&
								IsBoundPropertyValueDirty( AppointmentPropIds.Description ) )
							{
								boundValue = string.Empty;
								return true;
							}

							return false;
						}
						else
						{
							// A DBNull in a required member is reported through
							// AppointmentDataError. The report is skipped when the values came
							// from the serialized all-properties member, because the separate
							// column is then not the source of truth.
							if ( !usedAllProperties )
							{
								string errMsg = SR.GetString( "LE_Appointment_AppointmentDataError" );
								AppointmentDataErrorEventArgs e = new AppointmentDataErrorEventArgs( this, 
									currentPropertyId, binding.ShowErrorMessageBox, propName, boundValue, errMsg );									

								this.CalendarInfo.OnAppointmentDataError( e );

								if ( e.ShowMessageBox )
								{
									// The message box is shown at most once per binding. Later
									// errors still raise the event but stop popping dialogs.
									binding.ShowErrorMessageBox = false;
									MessageBox.Show( errMsg, SR.GetString("LE_Appointment_AppointmentDataError_MessageBox_Title") );
								}

							} // if
						} // else
					}				
				}
				return false;
			}
			finally
			{
				this.isInBoundPropertyGet = false;
			}
		}
		#endregion // BoundPropertyGet

		#region IsBoundPropertyValueDirty
		internal bool IsBoundPropertyValueDirty( AppointmentPropIds appointmentPropId )
		{
			// A property counts as dirty only when every bit of the given mask is set in
			// bindingDirtyProps. "Dirty" here means the cached field must be re-read from the
			// bound list object.
			return appointmentPropId == ( this.bindingDirtyProps & appointmentPropId );
		}
		#endregion // IsBoundPropertyValueDirty

		#region UndirtyBoundPropertyValue
		internal void UndirtyBoundPropertyValue( AppointmentPropIds appointmentPropId )
		{
			// Clearing the bit makes the cached field authoritative until the item is dirtied
			// again.
			this.bindingDirtyProps = this.bindingDirtyProps & ~appointmentPropId;
		}
		#endregion // UndirtyBoundPropertyValue

		#region BoundPropertySet
		internal void BoundPropertySet(  AppointmentsDataBindingPropertyId currentPropertyId, object newValue, AppointmentPropIds undirtyPropertyId )
		{
			// Only a live appointment, with a calendar info and a list object, that is not being
			// removed writes to the data source. Otherwise only the in-memory field changes.
			if ( this.CanProcessUpdate )
			{
				AppointmentsDataBinding binding = this.CalendarInfo.DataBindingsForAppointments;
				bool updateForUnboundMember = null == binding.PropertyDescriptors[ (int)currentPropertyId ];
				this.BoundPropertySet( currentPropertyId, newValue, undirtyPropertyId, updateForUnboundMember );
			}
		}

		// SSP 7/16/03 UWS22
		// Added CanProcessUpdate internal property since its used in two places.
		//
		internal bool CanProcessUpdate
		{
			get
			{
				return false == this.Disposed && null != this.CalendarInfo && null != this.BindingListObject
					&& false == this.IsBeingRemoved;
			}
		}

		internal void BoundPropertySet( AppointmentsDataBindingPropertyId currentPropertyId, 
			object newValue, AppointmentPropIds undirtyPropertyId, bool updateForUnboundMember )
		{
			if ( this.CanProcessUpdate )
			{
				AppointmentsDataBinding binding = this.CalendarInfo.DataBindingsForAppointments;

				// If this member has not been bound then re-serialize the appointment and set
				// the AppointmentsDataBindingPropertyId.AllPropertiesMember to the new value.
				//
				if ( updateForUnboundMember && null != binding.PropertyDescriptors[ (int)AppointmentsDataBindingPropertyId.AllPropertiesMember ] )
				{
					currentPropertyId = AppointmentsDataBindingPropertyId.AllPropertiesMember;
					// The whole appointment is saved as bytes with local dates.
					newValue = this.Save( );
				}

				PropertyDescriptor prop = binding.PropertyDescriptors[ (int)currentPropertyId ];
				if ( null != prop )
				{
					// Unwire the datasource before calling SetValue... this is so that
					// OnDataSourceChanged doesn't get called while this SetValue is in
					// progress.
					//
					binding.WireDataSource( false );
					DataBindingsBase.BeginEdit( this.BindingListObject );
					try
					{
						// Dates go to the data source in UTC when the binding is in universal-time
						// mode. This is the inverse of the ToLocalTime in BoundPropertyGet.
						if ( binding.DateMembersSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime &&
							null != newValue && newValue is DateTime )
						{
							newValue = ( (DateTime)newValue ).ToUniversalTime( );
						}

						// Null is stored as DBNull, the form data sources use for a missing value.
						if ( null == newValue )
							newValue = DBNull.Value;

						prop.SetValue( this.BindingListObject, newValue );
						// The field already holds the value just written, so the bound copy does
						// not need to be read back.
						this.UndirtyBoundPropertyValue( undirtyPropertyId );
					}
					finally
					{
						DataBindingsBase.EndEdit( this.BindingListObject );
					}
					binding.WireDataSource( true );
				}
			}
		}
		#endregion // BoundPropertySet

		#region InitializeFrom
		internal void InitializeFrom( Appointment source, 
			bool afterSerializationCopy, bool copySubObjects, bool copyBindingInformation )
		{
			// After a serialization copy, this instance keeps its own calendar info and binding;
			// only the appointment data is taken over.
			if ( !afterSerializationCopy )
				this.owningCalendarInfo			= source.owningCalendarInfo;

			// Unwire appearances appointment and wire to the same new ones in the new appointment...
			//
			if ( null != this.appearanceHolder )						// old is not null
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
		
			// The appearance holder is cloned, never shared, so edits to one appointment's
			// appearance do not affect the other.
			if ( null == source.appearanceHolder )						// new is null
				this.appearanceHolder	= source.appearanceHolder;
			else 
			{
				this.appearanceHolder	= source.appearanceHolder.Clone( );
				this.appearanceHolder.SubObjectPropChanged	+= this.SubObjectPropChangeHandler;
			}

			this.startDateTime = source.StartDateTime;
			this.endDateTime = source.EndDateTime;

			if ( copySubObjects )
			{
				// Similary unwire old reminder as the new one has been wired above during construction.
				//
				if ( null != this.reminder )
				{
					this.reminder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				}

				// SSP 1/22/03 UWS44
				// Create a new Reminder object even if 'source' object doesn't have a reminder 
				// object created. Otherwise we can't fire AppointmentReminderSnoozed because
				// it relies on the existence of a Reminder object whereas we may be updating
				// the bound field value after dirtying the Appointment from the data source.
				// 
				this.reminder							= source.Reminder.Clone( );
				this.reminder.InitAppointment( this );
				this.reminder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			// Copying the cached day avoids another lookup; it matches the start copied above.
			this.day								= source.day;
			this.allDayEvent						= source.AllDayEvent;
			this.barColor							= source.barColor;
			this.subject							= source.Subject;
			this.location							= source.location;
			this.description						= source.Description;
			this.locked								= source.locked;
			this.visible							= source.visible;

			if ( copySubObjects )
			{
				if ( null != this.action )
					this.action.SubObjectPropChanged	-= this.SubObjectPropChangeHandler;

				if ( null == source.action )								// new is null
					this.action						= source.action;
				else 
				{
					this.action						= source.action.Clone();
					this.action.InitCalendarInfo( this.owningCalendarInfo, this );
					this.action.SubObjectPropChanged	+= this.SubObjectPropChangeHandler;
				}
			}

			// SSP 3/12/02
			// Don't copy timers for recurring appointment root.
			// Timer thus doesn't get copied from recurring root to a variance.
			//
			if ( !source.IsRecurringAppointmentRoot )
			{
				// The handler and attached flag are shared with the source.
				this.timeElapsedEventHandler = source.timeElapsedEventHandler; //	reinit
				this.timerAttached					= source.timerAttached;		//	reinit
			}

			this.apptDialog							= source.apptDialog;
			this.reminderDialog						= source.reminderDialog;

			this.editModeControl					= source.editModeControl;
			this.editorContext						= source.editorContext;

			if ( copySubObjects )
			{
				if ( null != this.recurrence )
				{
					this.recurrence.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.recurrence.Dispose( );
				}

				// The old recurrence is disposed and unhooked before the source's clone replaces
				// it.
				if ( null == source.Recurrence )							// new is null
					this.recurrence						= source.Recurrence;
				else
				{
					this.recurrence						= source.Recurrence.Clone();
					this.recurrence.InitAppointment( this );
					this.recurrence.SubObjectPropChanged		+= this.SubObjectPropChangeHandler;
				}
			}
			this.originalStartDateTime				= source.OriginalStartDateTime;

			// The root reference is copied, so a clone of an occurrence stays tied to the same
			// series.
			this.recurringAppointmentRoot			= source.recurringAppointmentRoot;
			this.dirtyProps							= source.dirtyProps;
			this.isInitializingRecurrence			= source.isInitializingRecurrence;
			this.variancesVersion					= source.variancesVersion;
			this.isRemoved							= source.isRemoved;
			// The recurrence id is copied so the root can be found again when the reference is
			// missing.
			this.recurrenceId						= source.RecurrenceId;

			this.ownerKey = source.OwnerKey;
			// Zero plus a null owner makes the Owner getter resolve the owner again from the
			// copied key in this instance's calendar info.
			this.ownersCollectionVersion = 0;
			if ( null != this.owner )
			{
				this.owner.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.owner = null;
			}

			if ( !afterSerializationCopy )
			{
				if ( copyBindingInformation )
				{
					this.bindingListIndex = source.bindingListIndex;
					this.bindingListObject = source.bindingListObject;
					bindingDirtyProps						= source.bindingDirtyProps;
					usedAllProperties						= source.usedAllProperties;
				}
			}

			// SSP 11/4/01 UWS21
			// Copy data key.
			//
			this.dataKey							= source.DataKey;

			// SSP 4/25/02 UWS128
			// Copy the original index member since this is supposed to represent the
			// original index and we expect it to be maintained when we clone the
			// appointment (at least when using AppointmentsCollection.GetItemsPendingAddOnRefresh).
			//
			this.originalIndex						= source.originalIndex;
			tagValue = source.tagValue;
		}
		#endregion // InitializeFrom

		#region AppendICalendarHeader
		internal static void AppendICalendarHeader( StringBuilder sb )
		{
			// The calendar header identifies the producer, uses version 2.0, and publishes with
			// METHOD:PUBLISH.
			Appointment.AppendProperty( sb, "BEGIN", "VCALENDAR" );
			Appointment.AppendProperty( sb, "PRODID", "-//Infragistics,Inc.//UltraWinSchedule" );
			Appointment.AppendProperty( sb, "VERSION", "2.0" );
			Appointment.AppendProperty( sb, "METHOD", "PUBLISH" );
		}
		#endregion // AppendICalendarHeader

		#region AppendICalendarFooter
		internal static void AppendICalendarFooter( StringBuilder sb )
		{
			Appointment.AppendProperty( sb, "END", "VCALENDAR" );
		}
		#endregion // AppendICalendarFooter

		#region AppendAppointment
		internal void AppendAppointment( StringBuilder sb )
		{
			Appointment.AppendProperty( sb, "BEGIN", "VEVENT" );
			// Timed events are written in UTC. Occurrences have seconds forced to 00 and roots
			// keep them. All-day events use the date-only form.
			if ( false == this.AllDayEvent )
				Appointment.AppendProperty( sb, "DTSTART", Appointment.DateTime2iCalStr( this.StartDateTimeResolved, false == this.IsRecurringAppointmentRoot ) );
			else
				Appointment.AppendProperty( sb, "DTSTART", new string[] { "VALUE" }, new string[] { "DATE" }, this.StartDateTimeResolved.ToString( "yyyyMMdd" ) );
			if ( false == this.AllDayEvent )
				Appointment.AppendProperty( sb, "DTEND", Appointment.DateTime2iCalStr( this.EndDateTimeResolved, false == this.IsRecurringAppointmentRoot ) );
			else
				Appointment.AppendProperty( sb, "DTEND", new string[] { "VALUE" }, new string[] { "DATE" }, this.EndDateTimeResolved.ToString( "yyyyMMdd" ) );
			// A root's UID comes from its recurrence id, so re-exporting the series gives the same
			// UID. Any other appointment gets a fresh one on each export.
			if ( this.IsRecurringAppointmentRoot )
				Appointment.AppendProperty( sb, "UID", this.Recurrence.Id.ToString( ) );
			else
				Appointment.AppendProperty( sb, "UID", System.Guid.NewGuid( ).ToString( ) );
			Appointment.AppendProperty( sb, "DTSTAMP", Appointment.DateTime2iCalStr( DateTime.Now ) );
			{
				string desc = this.Description;
                if ( null != desc && desc.Length > 0 )
					Appointment.AppendProperty( sb, "DESCRIPTION", new string[] { "ENCODING" }, new string[] { "QUOTED-PRINTABLE" }, Appointment.EncodeString( desc ) );
			}
			{
				string loc = this.Location;
				if ( null != loc && loc.Length > 0 )
					Appointment.AppendProperty( sb, "LOCATION", new string[] { "ENCODING" }, new string[] { "QUOTED-PRINTABLE" }, Appointment.EncodeString( loc ) );
			}
			{
				string subject = this.Subject;
				if ( null != subject && subject.Length > 0 )
					Appointment.AppendProperty( sb, "SUMMARY", new string[] { "ENCODING" }, new string[] { "QUOTED-PRINTABLE" }, Appointment.EncodeString( subject ) );
			}
			if ( null != this.reminder && this.reminder.Enabled )
				Appointment.AppendReminder( sb, this.reminder );
			// Only a root carries the rule. An occurrence instead names the original start it
			// replaces through RECURRENCE-ID.
			if ( null == this.RecurringAppointmentRoot && null != this.Recurrence )
			{
				Appointment.AppendRecurrence( sb, this.recurrence );
			}
			if ( null != this.RecurringAppointmentRoot )
				Appointment.AppendProperty( sb, "RECURRENCE-ID", new string[] { "VALUE" }, new string[] { "DATE-TIME" }, Appointment.DateTime2iCalStr( this.OriginalStartDateTime ) );
			Appointment.AppendProperty( sb, "END", "VEVENT" );
		}
		#endregion // AppendAppointment

		#region AppendRecurrence
		private static void AppendRecurrence( StringBuilder iCalSB, AppointmentRecurrence recurrence )
		{
			bool useByDaysOfWeek    = false;
			bool useCalculatedDayOfMonth = false;
			bool useByMonthDay       = false;
			bool useByMonth       = false;

			System.Text.StringBuilder ruleSB = new StringBuilder( );
			ruleSB.Append( "FREQ=" );
			switch( recurrence.PatternFrequency )
			{
				case RecurrencePatternFrequency.Daily:
					ruleSB.Append( "DAILY" );
					break;
				case RecurrencePatternFrequency.Weekly:
					ruleSB.Append( "WEEKLY" );
					useByDaysOfWeek = true;
					break;
				case RecurrencePatternFrequency.Monthly:
					if ( recurrence.PatternType == RecurrencePatternType.Calculated )
					{
						ruleSB.Append( "MONTHLY" );
						useCalculatedDayOfMonth = true;
						useByDaysOfWeek = true;
					}
					else
					{
						ruleSB.Append( "MONTHLY" );
						useByMonthDay = true;
					}
					break;
				case RecurrencePatternFrequency.Yearly:
					ruleSB.Append( "YEARLY" );
					useByMonth = true;
					if ( recurrence.PatternType == RecurrencePatternType.Calculated )
					{
						useCalculatedDayOfMonth = true;
						useByDaysOfWeek = true;
					}
					else
					{
						useByMonthDay = true;
					}
					break;
			}
			ruleSB.Append( ";" );
			ruleSB.Append( "INTERVAL=" + recurrence.PatternInterval + ";" );
			if ( useCalculatedDayOfMonth )
			{
				ruleSB.Append( "BYSETPOS=" );
				switch( recurrence.PatternOccurrenceOfDayInMonth )
				{
					case RecurrencePatternOccurrenceOfDayInMonth.First:
						ruleSB.Append( "1" );
						break;
					case RecurrencePatternOccurrenceOfDayInMonth.Second:
						ruleSB.Append( "2" );
						break;
					case RecurrencePatternOccurrenceOfDayInMonth.Third:
						ruleSB.Append( "3" );
						break;
					case RecurrencePatternOccurrenceOfDayInMonth.Fourth:
						ruleSB.Append( "4" );
						break;
					case RecurrencePatternOccurrenceOfDayInMonth.Last:
						ruleSB.Append( "-1" );
						break;
					default:
						throw new System.Exception("Internal: Can't export iCalendar because RecurrencePatternOccurrenceOfDayInMonth enum changed.");
				}
				ruleSB.Append( ";" );
			}
			if ( useByMonthDay )
			{
				ruleSB.Append( "BYMONTHDAY=" + recurrence.PatternDayOfMonth + ";" );
			}
			if ( useByMonth )
			{
				ruleSB.Append( "BYMONTH=" + recurrence.PatternMonthOfYear + ";" );
			}
			if ( useByDaysOfWeek )
			{
				if ( recurrence.PatternDaysOfWeek != RecurrencePatternDaysOfWeek.None )
				{
					ruleSB.Append( "BYDAY=" );
					// Bit 1 maps to SU, bit 2 to MO and so on up to bit 64 for SA. A mask of 42
					// (2+8+32) yields "MO,WE,FR".
					string[] days = new string[] {"SU", "MO", "TU", "WE", "TH", "FR", "SA" };
					bool first = true;
					int day = 0;
					int curPrivatePatternEnum = 1;
					int curPatternEnum = (int)recurrence.PatternDaysOfWeek;
					while( day < 7 )
					{
						if( ( curPatternEnum & curPrivatePatternEnum ) > 0)
						{
							if ( first )
								first = false;
							else
								ruleSB.Append( "," );

							ruleSB.Append( days[ day ] );
						}
						day++;
						curPrivatePatternEnum *= 2;
					}
					ruleSB.Append( ";" );
					if ( recurrence.PatternFrequency == RecurrencePatternFrequency.Weekly )
					{
						ruleSB.Append( "WKST=" );
						ruleSB.Append( "SU" );
						ruleSB.Append( ";" );
					}
				}
			}
			
			switch( recurrence.RangeLimit )
			{
				case RecurrenceRangeLimit.LimitByNumberOfOccurrences:
					ruleSB.Append( "COUNT=" + recurrence.RangeMaxOccurrences );
					break;
				case RecurrenceRangeLimit.LimitByDate:
					ruleSB.Append( "UNTIL=" + Appointment.DateTime2iCalStr( recurrence.RangeEndDate ) );
					break;
				case RecurrenceRangeLimit.NoLimit:
					// Every rule part ends with ';'. With no COUNT or UNTIL, the trailing one is
					// removed: "FREQ=DAILY;INTERVAL=2;" becomes "FREQ=DAILY;INTERVAL=2".
					if ( ruleSB[ ruleSB.Length - 1 ] == ';' )
						ruleSB.Remove( ruleSB.Length - 1, 1 );
					break;
				default:
					throw new System.Exception("Internal: Can't export iCalendar because RecurrenceRangeLimit enum changed.");
			}
			Appointment.AppendProperty( iCalSB, "RRULE", ruleSB.ToString( ) );

			// Each variance's original start is listed in EXDATE, so those occurrences are left
			// out when the rule is expanded.
			if ( recurrence.Variances.Count > 0 )
			{
				int count = recurrence.Variances.Count;
				ruleSB.Length = 0;
				for ( int i = 0; i < count; i++ )
				{
					ruleSB.Append( Appointment.DateTime2iCalStr( recurrence.Variances[ i ].OriginalStartDateTime ) );
					if ( i < count - 1 )
						ruleSB.Append( ',' );
				}
				Appointment.AppendProperty( iCalSB, "EXDATE", ruleSB.ToString( ) );
			}
		}
		#endregion // AppendRecurrence

		#region AppendReminder
		private static void AppendReminder( StringBuilder sb, Reminder reminder )
		{
			Appointment.AppendProperty( sb, "BEGIN", "VALARM" );
			Appointment.AppendProperty( sb, "ACTION", "DISPLAY" );
			string desc = reminder.DialogText;
			if ( null != desc && desc.Length > 0 )
				Appointment.AppendProperty( sb, "DESCRIPTION", Appointment.EncodeString( desc ) );
			// The trigger is a negative duration before the start. A 15-minute interval gives
			// "-PT15M". REPEAT and DURATION allow one repeat after the snooze interval.
			Appointment.AppendProperty( sb, "TRIGGER", new string[] { "VALUE" }, new string[] { "DATE-TIME" }, "-" + Appointment.iCalTimeDuration( reminder.DisplayInterval, (int)reminder.DisplayIntervalUnits ) );
			Appointment.AppendProperty( sb, "REPEAT", "1" );
			Appointment.AppendProperty( sb, "DURATION", Appointment.iCalTimeDuration( reminder.SnoozeInterval, (int)reminder.SnoozeIntervalUnits ) );
			Appointment.AppendProperty( sb, "END", "VALARM" );
		}

		private static string iCalTimeDuration( int interval, int intervalUnits )
		{
			System.Text.StringBuilder sb = new StringBuilder( );

			// Day and week units use the date form "P", and hours and minutes the time form "PT".
			// Two days gives "P2D" and 15 minutes gives "PT15M". Any other unit returns an empty
			// string.
			if ( intervalUnits == (int)RelatedTimeIntervals.Days || 
				intervalUnits == (int)RelatedTimeIntervals.Weeks )
				sb.Append( "P" );
			else
				sb.Append( "PT" );

			sb.Append( interval );
			switch ( intervalUnits )
			{
				case (int)RelatedTimeIntervals.Minutes:
					sb.Append( "M" );
					break;
				case (int)RelatedTimeIntervals.Weeks:
					sb.Append( "W" );
					break;
				case (int)RelatedTimeIntervals.Days:
					sb.Append( "D" );
					break;
				case (int)RelatedTimeIntervals.Hours:
					sb.Append( "H" );
					break;
				default:
					return "";
			}
			return sb.ToString( );
		}

		#endregion // AppendReminder
		
		#region DateTime2iCalStr
		private static string DateTime2iCalStr( DateTime dt )
		{
			return Appointment.DateTime2iCalStr( dt, true );
		}

		private static string DateTime2iCalStr( DateTime dt, bool includeSeconds )
		{
			if ( includeSeconds )
				return dt.ToUniversalTime( ).ToString( "yyyyMMdd\\THHmmss" ) + "Z";
			
			return dt.ToUniversalTime( ).ToString( "yyyyMMdd\\THHmm00" ) + "Z";
		}
		#endregion // DateTime2iCalStr

		#region AppendProperty

		private static void AppendProperty( StringBuilder sb, string name, string val )
		{
			Appointment.AppendProperty( sb, name, (string[])null, (string[])null, val );
		}

		private static void AppendProperty( StringBuilder iCalSB, 
			string name, string[] paramNames, string[] paramValues, string val )
		{
			StringBuilder sb = new StringBuilder( );

			sb.Append( name );
			if ( null != paramNames )
			{
				for ( int i = 0; i < paramNames.Length; i++ )
					sb.Append( ";" + paramNames[ i ] + "=" + paramValues[ i ] );
			}

			sb.Append( ":" );
			sb.Append( val );

			// Insert soft line breaks every 76 characters.
			// 
			int len = sb.Length / 76;
			for ( int i = len; i > 0; i-- )
			{
				sb.Insert( i * 76, "=\r\n" );
			}

			sb.Append( "\r\n" );
			
			iCalSB.Append( sb.ToString( ) );
		}

		#endregion // AppendProperty

		#region EncodeString

		private static string EncodeString( string str )
		{
			return Appointment.EncodeBytes(System.Text.Encoding.UTF8.GetBytes(str));
		}


		private static string EncodeBytes( byte[] data )
		{
			StringBuilder sb = new StringBuilder( data.Length );
			foreach ( byte b in data )
			{
				// Printable bytes from 0x21 to 0x7F pass through, except '?' and '='. All other
				// bytes, including space, become "=XX". A space becomes "=20", and the UTF-8 bytes
				// C3 A9 become "=C3=A9".
				if ( b >= 0x21 && b <= 0x7F && b != 0x3F && b != 0x3D )
					sb.Append( (char) b );
				else 
					sb.AppendFormat( "={0:X2}", b );
			}
			return sb.ToString( );
		}
		#endregion // EncodeString

		#region IsAssociatedWithOwners
		internal bool IsAssociatedWithOwners( Owner[] owners )
		{
			// A null owner list matches every appointment.
			if ( null == owners )
				return true;

			Owner apptOwner = this.Owner;
			for ( int i = 0; i < owners.Length; i++ )
			{
				// An appointment without an owner matches a null or unassigned entry in the list.
				if ( null == apptOwner )
				{
					if ( ( null == owners[ i ] || owners[ i ].IsUnassigned ) )
						return true;
				}
				else
				{
					if ( null != owners[ i ] )
					{
						if ( owners[ i ] == apptOwner )
							return true;

						if ( owners[ i ].IsUnassigned && apptOwner.IsUnassigned )
							return true;
					}
				}
			}
			return false;
		}

		internal bool IsAssociatedWithOwner( Owner owner )
		{
			if ( null == owner )
				return this.IsAssociatedWithOwners( null );

			Owner[] owners = new Owner[] { owner };
			return this.IsAssociatedWithOwners( owners );
		}
		#endregion // IsAssociatedWithOwners

		#region Owner
		/// <summary>
		/// Returns or sets the Owner of the appointment. If this value is null then returns or sets the binding field,
		/// if one is specified otherwise returns or sets the unassigned Owner object.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        [ Browsable( false ) ]
        public Owner Owner
		{
			get 
			{
				this.OwnerKeyGetHelper( );

				if ( null == owner )
				{
					UltraCalendarInfo ai = this.CalendarInfo;
					if ( null != ai )
					{
						// The owner is searched for by key only when there is a key and the
						// Owners' key version has changed since the last search. Otherwise the
						// unassigned owner is returned without searching again.
						if ( this.OwnerKey.Length > 0 && ai.Owners.VersionOwnerKeys != this.ownersCollectionVersion )
						{
							this.ownersCollectionVersion = ai.Owners.VersionOwnerKeys;
							int index = ai.Owners.IndexOf( this.ownerKey );
							if ( index >= 0 )
							{
								Owner tmpOwner = ai.Owners[ index ];
								// The key is re-taken from the found owner so it matches that
								// owner's stored Key exactly.
								this.OwnerKey = tmpOwner.Key;
								owner = tmpOwner;
								// Subscribing lets a later rename of the owner's key be written
								// back to the bound OwnerKey column.
								this.owner.SubObjectPropChanged += this.SubObjectPropChangeHandler;
								return owner;
							}
						}

						// An appointment whose key matches no owner falls back to the unassigned
						// owner. Owner is null only without a calendar info.
						return ai.Owners.UnassignedOwner;
					}
				}
				return owner;
			}
			set
			{
				if ( this.Owner != value )
				{
					UltraCalendarInfo ci = this.CalendarInfo;
					// Owners belong to one calendar info. Assigning one from another calendar info
					// would leave a key that does not resolve.
					if ( null != ci && null != value && ci != value.CalendarInfo )
						throw new ArgumentException( "Can't assign an Owner from a different CalendarInfo." );

					this.InternalSetOwner( value );
				}
			}
		}

		internal void InternalSetOwner( Owner newOwner )
		{
			if ( newOwner != this.owner )
			{
				if ( null != this.owner )
					this.owner.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

				// The unassigned owner is stored as no owner and a null key, never by reference.
				if ( null == newOwner || newOwner.IsUnassigned )
				{
					this.OwnerKey = null;
					this.owner = null;
				}
				else
				{
					this.OwnerKey = newOwner.Key;
					this.owner = newOwner;
					this.owner.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}
		}

		/// <summary>
		/// Returns or sets the owner key associated with the appointment. The membership in <see cref="Owner"/>s is
		/// by owner's key (see <see cref="Owner.Key"/>). If this owner key is null or doesn't match any of the
		/// owners in the <see cref="UltraCalendarInfo.Owners"/> collection then it will associated with the 
		/// unassigned owner object.
		/// </summary>
		/// <seealso cref="Owner"/>
		public string OwnerKey
		{
			get 
			{
				this.OwnerKeyGetHelper( );

				Appointment variance = this.Variance;
				// When a separate variance instance exists, its owner wins, even over this
				// instance's own owner field.
				if ( null != variance && variance != this )
				{
					if ( null != variance.Owner )
						return variance.Owner.Key;
					return string.Empty;
				}

				if ( null != this.owner )
					return this.owner.Key;

				string tmp = null == this.ownerKey ? string.Empty : this.ownerKey;
				if ( null == RecurringAppointmentRoot || Disposed )
					return tmp;

				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.OwnerKey ) )
				{
					if ( variance != this )
						return variance.OwnerKey;
					return tmp;
				}
				return RecurringAppointmentRoot.OwnerKey;
			}
			set
			{
				if ( this.OwnerKey != value )
				{
					// clear what we have...
					//
					if ( value == "{unassigned_owner}" )
						this.ownerKey = null;
					else
						this.ownerKey = value;

					this.OwnerKeySetHelper( );

					this.BoundPropertySet( AppointmentsDataBindingPropertyId.OwnerKeyMember, this.ownerKey,
						AppointmentPropIds.OwnerKey );
					
					this.NotifyPropChange( PropertyIds.Owner );
				}
			}
		}

		/// <summary>
		/// Pulls the bound owner key into the cache. A DBNull column is stored as the
		/// "{unassigned_owner}" sentinel rather than null, so it differs from a key that was simply
		/// never read.
		/// </summary>
		private void OwnerKeyGetHelper( )
		{
			// Update cache...
			//
			if ( this.IsBoundPropertyValueDirty( AppointmentPropIds.OwnerKey ) )
			{
				object propVal;
				if ( this.BoundPropertyGet( AppointmentsDataBindingPropertyId.OwnerKeyMember, 
						typeof( string ), out propVal, true ) || propVal == DBNull.Value )
				{
					this.UndirtyBoundPropertyValue( AppointmentPropIds.OwnerKey );
					if ( propVal != DBNull.Value )
						this.ownerKey = (string)propVal;
					else
						this.ownerKey = "{unassigned_owner}";

					this.OwnerKeySetHelper( );
				}
			}
		}

		private void OwnerKeySetHelper( )
		{
			// Zero forces the Owner getter to search Owners again, because VersionOwnerKeys is
			// compared against it. The old owner is unhooked so its key changes no longer reach
			// this appointment.
			this.ownersCollectionVersion = 0;
			if ( null != this.owner )
			{
				this.owner.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.owner = null;
			}

			// On an occurrence, an owner change becomes a variance override like any other
			// property.
			if ( !this.IsRecurringAppointmentRoot && null != this.RecurringAppointmentRoot )
			{
				this.MakeVarianceHelper( );
				Appointment variance = this.Variance;
				if ( null != variance && variance != this )
				{
					variance.OwnerKey = this.ownerKey;
				}
				this.DirtyPropertyValue( AppointmentPropIds.OwnerKey );
			}
		}
		#endregion // Owner

		#region VisibleResolved
		/// <summary>
		/// Returns the resolved value of the Visible property where if either the 
		/// appointment is not visible or if the associated owner is not visible
		/// then returns false.
		/// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool VisibleResolved
		{ 
			get 
			{
				if ( !this.Visible )
					return false;

				Owner tmpOwner = this.Owner;
				if ( null != tmpOwner )
					return tmpOwner.Visible;

				// With neither owner nor calendar info, the appointment's own Visible decides.
				// Otherwise the unassigned owner's visibility applies.
				return null == this.owningCalendarInfo || this.owningCalendarInfo.Owners.UnassignedOwner.Visible; 
			} 
		}
		#endregion // VisibleResolved

		#region Recurrence
		/// <summary>
		/// Represents the recurrence information for an appointment.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_Appointment_Recurrence")]
		public AppointmentRecurrence Recurrence
		{
			get 
			{
				// Update cache...
				//
				object propVal;
				// A bound recurrence column replaces the recurrence with one rebuilt from its
				// bytes. An unreadable blob leaves the recurrence null while the bit is still
				// cleared.
				if ( IsBoundPropertyValueDirty( AppointmentPropIds.Recurrence ) &&
					BoundPropertyGet( AppointmentsDataBindingPropertyId.RecurrenceMember, typeof( byte[] ), out propVal, true ) &&
					null != propVal )
				{
					this.UndirtyBoundPropertyValue( AppointmentPropIds.Recurrence );
					if ( null != this.recurrence )
						this.recurrence.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.recurrence = AppointmentRecurrence.FromBytes( (byte[]) propVal );
					if ( null != this.recurrence )
					{
						this.recurrence.InitAppointment( this );
						this.recurrence.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
				}

				return this.recurrence;
			}
			set 
			{
				if ( value != this.recurrence )
				{
					// Assigning a recurrence throws when the calendar info disallows recurring
					// appointments. Clearing with null is subject to the same check.
					if ( null != this.CalendarInfo && !this.CalendarInfo.AllowRecurringAppointments )
						throw new Exception( SR.GetString( "LE_Appointment_AllowRecurringAppointmentsFalse" ) );

					if ( null != this.recurrence )
					{
						this.recurrence.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						// The old recurrence is disposed and unhooked before the new one is set
						// up.
						this.recurrence.Dispose();
					}
					if( null != value )
					{
						try 
						{
							// The flag lets InitializeFromAppointment set this appointment's
							// dates, which is otherwise refused on a root. The finally block
							// clears it even if initialization throws.
							this.isInitializingRecurrence = true;
							value.InitializeFromAppointment( this );
						}
						finally 
						{
							this.isInitializingRecurrence = false;
						}
					}
					
					this.recurrence = value;

					if ( null != this.recurrence )
					{
						this.recurrence.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						this.OnRecurrenceChanged( );
					}
					else
					{
						// Removing the recurrence clears both recurrence columns in the data
						// source.
						this.BoundPropertySet( AppointmentsDataBindingPropertyId.RecurrenceMember, DBNull.Value, 
							AppointmentPropIds.Recurrence );
						this.BoundPropertySet( AppointmentsDataBindingPropertyId.RecurrenceIdMember, DBNull.Value, 
							AppointmentPropIds.RecurrenceId );
					}

					this.NotifyPropChange( PropertyIds.Recurrence );
				}

			}
		}

        /// <summary>
        /// Returns true if we should serialize the recurrence.
        /// </summary>
        protected bool ShouldSerializeRecurrence()
        {
            // Reads the bound recurrence first, so a root loaded only from the data source is
            // still serialized with its rule.
            return null != this.Recurrence;
        }
        
		/// <summary>
		/// Resets to its default state.
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetRecurrence()
		{
			this.Recurrence = null;
		}

		/// <summary>
		/// Returns true if the Appointment is a recurring appointment root, meaning it's not associated with a
		/// specific date but rather it represents all the recurrences.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_Appointment_IsRecurringAppointmentRoot")]
		public bool IsRecurringAppointmentRoot
		{
			get
			{
				// Being a root means having a recurrence. This also reads the bound recurrence
				// column first.
				return null != this.Recurrence;
			}
		}

		/// <summary>
		/// Returns true if the specified appointment is this appointment or represents the same occurrence
		/// of the same recurring appointment.
		/// </summary>
		/// <param name="appointment">The appointment to compare with.</param>
		/// <returns>true if both represent the same appointment.</returns>
		public bool IsSameAppointment( Appointment appointment )
		{
			if ( this == appointment )
				return true;

			// Different instances are the same appointment when they share a root and an original
			// start.
			return null != appointment && null != this.recurringAppointmentRoot && this.recurringAppointmentRoot == appointment.recurringAppointmentRoot &&
				object.Equals( this.OriginalStartDateTime, appointment.OriginalStartDateTime );
		}

		/// <summary>
		/// Returns true if this is a variance of a recurring appointment.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_Appointment_IsVariance")]
		public bool IsVariance
		{
			get
			{
				return null != this.Variance;
			}
		}

		/// <summary>
		/// Returns the original starting date time (before it has been pushed out by one of the tokens).
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_Appointment_OriginalStartDateTime")]
		public DateTime OriginalStartDateTime
		{
			get
			{
				this.VerifyDisposed( );

				object propVal;
				if ( IsBoundPropertyValueDirty( AppointmentPropIds.OriginalStartDateTime ) &&
					BoundPropertyGet( AppointmentsDataBindingPropertyId.OriginalStartDateTimeMember, typeof( DateTime ), out propVal, true ) )
				{
					UndirtyBoundPropertyValue( AppointmentPropIds.OriginalStartDateTime );
					this.originalStartDateTime = (DateTime)propVal;
				}

				// With no stored original start, an appointment's original start is its current
				// start.
				if ( null == this.originalStartDateTime )
					return this.startDateTime;

				return (DateTime)this.originalStartDateTime;
			}
		}

		/// <summary>
		/// Returns true if we should serialize the original start date time.
		/// </summary>
		/// <returns>true if the original start date time is set.</returns>
		protected bool ShouldSerializeOriginalStartDateTime( )
		{
			// Invoke the public property so it has the opportunity to pull in the original
			// start date time.
			//
			this.OriginalStartDateTime.ToString( ); 
			return null != this.originalStartDateTime;
		}

		/// <summary>
		/// Resets to its default state.
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetOriginalStartDateTime( )
		{
            // With the field cleared, OriginalStartDateTime falls back to the current start.
            this.originalStartDateTime = null;
		}
        
		/// <summary>
		/// If this appointment is Variance of a recurring appointment then returns the the 
		/// appointment which this appointment was created as a variance for. 
		/// Otherwise returns null.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_Appointment_RecurringAppointmentRoot")]
		public Appointment RecurringAppointmentRoot
		{
			get
			{
				// A root is never an occurrence of another root.
				if ( this.IsRecurringAppointmentRoot )
					return null;

				// The root is found lazily from recurrenceId. This lets occurrences loaded before
				// their root, or deserialized without it, attach once the root is present.
				if ( null == this.recurringAppointmentRoot && Guid.Empty != this.recurrenceId && null != this.owningCalendarInfo )
				{
					Appointment tmp = this.owningCalendarInfo.Appointments.RecurringAppointmentRootFromRecurrenceId( this.recurrenceId );
					if ( null != tmp )
						this.recurringAppointmentRoot = tmp;
				}

				return this.recurringAppointmentRoot;
			}
		}

		/// <summary>
		/// Specifies if the appointment is considered removed. This marks a recurring appointment root
		/// as removed only. When a variance is removed it is required to hang around until the database 
		/// is updated to reflect user's changes for that variance. Once the database is updated it is
		/// removed. Variances are created with IsRemoved flag set to true initially. When reminder
		/// has been snoozed or action has been invoked then the variances are removed from the appointments
		/// collection but are present in the variances collection of the appointment until the dataabase
		/// source is updated to let the user know about changes until which time it stays in the variances
		/// collection but is flagged as removed.
		/// </summary>
		public bool IsRemoved
		{
			get
			{
				return this.isRemoved;
			}
			set
			{
				if ( value != this.isRemoved )
				{
					this.isRemoved = value;

					// A removed occurrence is registered as a variance, so it stays in the root's
					// Variances until the data source has been updated.
					if ( this.isRemoved && null != this.RecurringAppointmentRoot )
					{
						this.MakeVarianceHelper( );
					}

					if ( null != this.CalendarInfo )
						this.CalendarInfo.Appointments.BumpVersionNumber( );

					this.NotifyPropChange( PropertyIds.IsRemoved );
				}
			}
		}

		/// <summary>
		/// Resets to its default state.
		/// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetIsRemoved( )
		{
			// The field is set directly, so no variance is created and no version bump or
			// notification happens.
			this.isRemoved = false;
		}

		internal bool IsPropertyValueDirty( AppointmentPropIds appointmentPropId )
		{
			return appointmentPropId == ( this.dirtyProps & appointmentPropId );
		}		

		internal void DirtyPropertyValue( AppointmentPropIds appointmentPropId )
		{
			// While variance creation is suspended, nothing is flagged. Reset and the
			// deserialization constructor rely on this: assigning default or loaded values must
			// not mark properties as overridden on an occurrence.
			if ( this.suspendVarianceCreation )
				return;

			this.dirtyProps |= appointmentPropId;
		}		

		internal void AddAppointmentsForDateRangeHelper( Owner[] owners, ArrayList list, 
			DateTime rangeStartDateTime, DateTime rangeEndDateTime )
		{
			DateTime startDateTime = this.StartDateTime;
			DateTime endDateTime = this.EndDateTime;

			if ( this.IsRecurringAppointmentRoot )
			{
				startDateTime = this.recurrence.RangeStartDate;
				endDateTime = this.recurrence.EndOfRecurrence;
			}

			// SSP 8/8/02
			// Prevent appointments obscuring the end date from coming back when not needed.
			// 
			if ( false == this.AllDayEvent && 
				 false == this.IsRecurringAppointmentRoot &&
				 endDateTime == rangeStartDateTime.Date &&  
				 startDateTime != endDateTime )
			{
				return;
			}

			if ( UltraCalendarInfo.DoDateRangesIntersect( 
				startDateTime, endDateTime,
				rangeStartDateTime, rangeEndDateTime ) )
			{
				if ( null == owners ||
					this.IsAssociatedWithOwners( owners ) )
				{
					// A root adds its expanded occurrences for the range instead of itself.
					if ( this.IsRecurringAppointmentRoot )
					{
						this.Recurrence.AddAppointmentsForDateRange( list, rangeStartDateTime, rangeEndDateTime );
					}
					else
					{
						// Removed variances remain in the collections but are not listed.
						if ( !this.IsRemoved )
							list.Add( this );
					}
				}
			}
		}

		internal bool DoesDateRangeHaveActivity( DateTime rangeStartDateTime, 
			DateTime rangeEndDateTime, bool includeHidden )
		{
			if ( this.IsRecurringAppointmentRoot )
			{
				return this.Recurrence.DoesDateRangeHaveActivity( rangeStartDateTime, rangeEndDateTime, includeHidden );
			}

			DateTime startDateTime = this.StartDateTime;
			DateTime endDateTime = this.EndDateTime;

			// SSP 8/8/02
			// Prevent appointments obscuring the end date from coming back when not needed.
			// 
			if ( false == this.AllDayEvent && 
				 false == this.IsRecurringAppointmentRoot &&
				 endDateTime == rangeStartDateTime.Date &&  
				 startDateTime != endDateTime )
			{
				return false;
			}

			// We have to do this after checking IsRecurringAppointmentRoot because otherwise
			// Variance would call the recurrence and create an infinite recursion.
			//
			if ( this.IsRemoved )
				return false;

			if ( UltraCalendarInfo.DoDateRangesIntersect( startDateTime, endDateTime,
				rangeStartDateTime, rangeEndDateTime ) )
			{
				if ( includeHidden || this.VisibleResolved )
					return true;
			}	
			
			return false;
		}

		internal void SetRecurringAppointmentRoot( Appointment newVal )
		{
			this.recurringAppointmentRoot = newVal;
		}

		/// <summary>
		/// This is to be called only for the appointments which are not the recurring
		/// appointments root. This method makes sures that the actual variance instance
		/// gets created.
		/// </summary>
		internal void MakeVarianceHelper( )
		{
			// Registers this occurrence in its root's Variances the first time one of its
			// properties changes. It does nothing while suspended, for a root, for a stand-alone
			// appointment, or when this instance is already registered, so repeated edits add it
			// only once.
			if ( this.suspendVarianceCreation )
				return;

			if ( null == this.recurringAppointmentRoot || null == this.recurringAppointmentRoot.Recurrence )
				return;

			if ( this.recurringAppointmentRoot.Recurrence.Variances.Contains( this ) )
				return;

			this.RecurringAppointmentRoot.Recurrence.Variances.Add( this );
		}

		internal void SuspendVarianceCreation( )
		{
			this.suspendVarianceCreation = true;
		}

		internal void ResumeVarianceCreation( )
		{
			this.suspendVarianceCreation = false;
		}

		internal void SetDateProperties( DateTime startDateTime, 
			DateTime endDateTime, bool setOriginalStartDateTime )
		{
			// Reset the cache.
			//
			this.day = null;

			// Start and end are swapped if given in reverse.
			if ( startDateTime > endDateTime )
			{
				DateTime tmp = endDateTime;
				endDateTime = startDateTime;
				startDateTime = tmp;
			}

			// SSP 8/17/02
			// Set the property without raising property change notifications.
			//
			this.startDateTime = startDateTime;
			this.BoundPropertySet( AppointmentsDataBindingPropertyId.StartDateTimeMember, this.startDateTime,
				AppointmentPropIds.StartDateTime );

			this.endDateTime = endDateTime;
			this.BoundPropertySet( AppointmentsDataBindingPropertyId.EndDateTimeMember, this.endDateTime,
				AppointmentPropIds.EndDateTime );

			if ( setOriginalStartDateTime )
			{
				// The original start records the occurrence's scheduled start, which is how
				// Variances are keyed.
				this.originalStartDateTime = startDateTime;
				this.BoundPropertySet( AppointmentsDataBindingPropertyId.OriginalStartDateTimeMember, 
					this.originalStartDateTime, AppointmentPropIds.OriginalStartDateTime );
			}
		}

		internal void VerifyDisposed( )
		{
			// Dispose this appointment if its recurring root has been disposed.
			if ( null != this.recurringAppointmentRoot && this.recurringAppointmentRoot.Disposed && !this.Disposed )
				this.Dispose();
		}

		internal void RemoveRecurringAppointmentRoot( )
		{
			this.recurringAppointmentRoot = null;
		}

		internal bool IsInitializingRecurrence
		{
			get { return this.isInitializingRecurrence; }
		}

		internal int VariancesVersion
		{
			get { return this.variancesVersion; }
			set { this.variancesVersion = value; }
		}

		// SSP 3/10/03 - Recurring Appointments Optmizations (UWCalendar_Refresh_Optimizations)
		// 
		internal Appointment Variance
		{
			get
			{
				// With no root, or a root without a recurrence, there is no variance to look up.
				if ( null == this.recurringAppointmentRoot || null == this.recurringAppointmentRoot.Recurrence )
					return null;

				// When this appointment's variancesVersion equals the recurrence's
				// VariancesVersion, the lookup is skipped and null is returned.
				if ( this.variancesVersion == this.recurringAppointmentRoot.Recurrence.VariancesVersion )
					return null;

				// Variances are keyed by the occurrence's original start, not its current start. A
				// variance that has been moved in time is still found.
				Appointment variance = this.RecurringAppointmentRoot.Recurrence.Variances[ this.OriginalStartDateTime ];
				return variance;
			}
		}

		#endregion // Recurrence
		
		#region TypeConverter

		/// <summary>
		/// Converts the value. This is used internally by the PropertyGrid.
		/// </summary>
		public sealed class AppointmentTypeConverter : TypeConverter
		{
			/// <summary>
			/// Called to determine whether the type converter can convert the specified value to the specifed type.
			/// </summary>
			/// <returns>true if the conversion can be performed otherwise false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Called to convert an Appointment to another type
			/// </summary>
			/// <returns>the converted value</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_28"));
				
				// Designer code recreates the appointment through the (start, end) constructor.
				// Passing false marks the descriptor as incomplete, so the remaining visible
				// properties are serialized as separate assignments.
				if (destinationType == typeof(InstanceDescriptor) && value is Appointment)
				{
					Appointment apt = (Appointment)value;
					Type type = value.GetType();
					// A derived type without this constructor falls back to the base conversion.
					ConstructorInfo info = type.GetConstructor(new Type[] { typeof(DateTime), typeof(DateTime) });
					if (info != null)
						return new InstanceDescriptor(info, new object[] { apt.startDateTime, apt.endDateTime }, false);
				}
				
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion
	}
}
