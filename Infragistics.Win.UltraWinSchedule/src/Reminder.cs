/*
 * Holds an appointment's reminder settings (dialog text, lead time as an interval plus units, an
 * enabled flag) and its snooze state, and turns them into the moment the reminder fires.
 * DisplayInterval, DisplayIntervalUnits and Enabled are not plain fields once an owning
 * appointment exists. Their getters first take a pending value from the appointment's data
 * binding. For an occurrence of a recurring series they then defer to the variance or to the
 * recurring root. Their setters push to the bound source or force a variance and route the value
 * there, while snooze fields are plain fields with change notification. Serialization writes only
 * non-default values, and deserialization resets to defaults before overlaying named entries.
 */
using System;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
	[Serializable( )]
	[TypeConverter(typeof(Reminder.ReminderTypeConverter))]
	public partial class Reminder : SubObjectBase, ISerializable
	{
		internal const string	dialogTextDefault = "";
		/// <summary>
		/// With Minutes as the default units, an unchanged reminder fires 15 minutes before the
		/// appointment start, e.g. 13:45 for a 14:00 start.
		/// </summary>
		internal const int		displayIntervalDefault = 15; 
		internal const DisplayIntervalUnits		displayIntervalUnitsDefault = DisplayIntervalUnits.Minutes; 
		internal const bool		enabledDefault = false; 
		/// <summary>
		/// Snooze defaults (5 Minutes) are applied by Reset and checked by the ShouldSerialize
		/// methods; the parameterless constructor does not apply them.
		/// </summary>
		private	const SnoozeIntervalUnits		snoozeIntervalUnitsDefault = SnoozeIntervalUnits.Minutes; 
		private	const int		snoozeIntervalDefault = 5; 
		private	const bool		snoozedDefault = false;
		/// <summary>
		/// Lower bound quoted in the out-of-range messages; intervals below zero throw, while zero
		/// is accepted and means no lead time.
		/// </summary>
		private const int		intervalMinValue = 0;

		/// <summary>
		/// Snooze state lives only in these fields; unlike the display settings it is never routed
		/// through the owning appointment or its data source.
		/// </summary>
		private SnoozeIntervalUnits snoozeIntervalUnits;
		private int snoozeInterval;
		private bool snoozed;

		// a null owner indicated that we are a variance of a recurring appointment
		//
		private Appointment owningAppointment = null;

		/// <summary>
		/// Display fields act as a cache when an owner exists; the property getters may overwrite
		/// them from the data source before returning.
		/// </summary>
		private string					dialogText = dialogTextDefault;
		private int						displayInterval = displayIntervalDefault;
		private DisplayIntervalUnits	displayIntervalUnits = displayIntervalUnitsDefault;
		private bool					enabled = enabledDefault;
		/// <summary>
		/// DateTime.MaxValue marks "never snoozed"; ShouldSerializeSnoozeTime and ResetSnoozeTime
		/// use the same sentinel.
		/// </summary>
		private DateTime				snoozeTime = DateTime.MaxValue;

		#region Constructors

		/// <summary>
		/// Does not call Reset, so snoozeInterval starts at 0 and snoozeIntervalUnits at the enum's
		/// zero value; with no owner every property reads and writes its field directly.
		/// </summary>
		public Reminder( ) 
		{
		}

		/// <summary>
		/// Reset(false) applies defaults through the setters but keeps any display value already
		/// mapped to a data source column of the owner.
		/// </summary>
		internal Reminder( Appointment owningAppointment ) 
		{
			this.owningAppointment = owningAppointment;

			this.Reset( false );
		}
		
		#endregion // Constructors

		#region Methods

		/// <summary>
		/// Resets all the properties of the Reminder object.
		/// </summary>
		public void Reset( bool resetDataBoundFields )
		{	
			// The finally block guarantees that every SuspendVarianceCreation is matched by
			// ResumeVarianceCreation even if a setter throws, e.g. a negative interval.
			try
			{
				// The setters used below can call MakeVarianceHelper for an occurrence; variance
				// creation on the owner is suspended for the whole reset.
				if ( this.owningAppointment != null )
					this.owningAppointment.SuspendVarianceCreation();

				// Goes through the property setter, so a change raises the DialogText
				// notification; dialog text is never treated as data bound.
				this.ResetDialogText();
			
				bool resetDisplayInterval = true;
				bool resetDisplayIntervalUnits = true;
				bool resetEnabled = true;

				// bound properties keep their values unless a reset of data bound fields is requested
				//
				if ( !resetDataBoundFields )
				{
					// Only a live owner attached to a binding list object with CalendarInfo can
					// have bound reminder fields; otherwise all three flags stay true.
					Appointment app = this.owningAppointment;
					if ( app != null && !app.Disposed && app.CalendarInfo != null && app.BindingListObject != null )
					{
						// The descriptor array is indexed by the binding id; a non-null entry
						// means that reminder field is mapped to a source column, so its value is
						// left alone. If only the enabled member is mapped, Enabled keeps its
						// source value while interval and units become 15 Minutes.
						System.ComponentModel.PropertyDescriptor[] propDescriptors = app.CalendarInfo.DataBindingsForAppointments.PropertyDescriptors;
		
						if ( propDescriptors[(int)AppointmentsDataBindingPropertyId.ReminderIntervalMember] != null )
							resetDisplayInterval = false;

						if ( propDescriptors[(int)AppointmentsDataBindingPropertyId.ReminderUnitsMember] != null )
							resetDisplayIntervalUnits = false;

						if ( propDescriptors[(int)AppointmentsDataBindingPropertyId.ReminderEnabledMember] != null )
							resetEnabled = false;
					}
				}

				if ( resetDisplayInterval )
					this.ResetDisplayInterval();

				if ( resetDisplayIntervalUnits )
					this.ResetDisplayIntervalUnits();

				if ( resetEnabled )
					this.ResetEnabled();

				// Snooze state is reset in every case because it has no data binding.
				this.ResetSnoozed();
				this.ResetSnoozeInterval();
				this.ResetSnoozeIntervalUnits();
				this.ResetSnoozeTime();
			}
			finally
			{			
				if ( this.owningAppointment != null )
					this.owningAppointment.ResumeVarianceCreation();
			}

		}

		/// <summary>
		/// Method that is used to determine whether the properties should be persisted
		/// </summary>
		public bool ShouldSerialize()
		{
			// Snooze properties are not part of this check, so a reminder that differs from the
			// defaults only in snooze state returns false here, while GetObjectData still writes
			// those values.
			return this.ShouldSerializeDialogText() ||
				this.ShouldSerializeDisplayInterval() ||
				this.ShouldSerializeDisplayIntervalUnits() ||
				this.ShouldSerializeEnabled() ||
				this.ShouldSerializeTag();
		}
		#endregion // Methods

		#region Interface implementation

		/// <summary>
		/// Special constructor used by the system during deserialization.
		/// </summary>
		/// <param name="info">Serialization information</param>
		/// <param name="context">Information about the serialized stream.</param>
		protected Reminder( SerializationInfo info, StreamingContext context ) 
		{
			// initialize members
			this.owningAppointment = null;
			// The owner is null during deserialization, so Reset(true) below and these assignments
			// only touch fields and raise no variance or data-source work.
			this.dialogText = dialogTextDefault;
			this.displayInterval = displayIntervalDefault;
			this.displayIntervalUnits = displayIntervalUnitsDefault;
			this.enabled = enabledDefault;
			this.snoozeTime = DateTime.MaxValue;

			// reset props
			this.Reset( true );

			// Entries are matched by name; unknown names are ignored, and any property absent from
			// the stream keeps the default set by Reset.
			SerializationInfoEnumerator sie = info.GetEnumerator();

			while (sie.MoveNext())
			{
				SerializationEntry entry = sie.Current;

				switch ( entry.Name )
				{
					case "DialogText":
						// Each value is converted through Utils.DeserializeProperty with its
						// target type, and the current default is passed along with it.
						this.dialogText = (string)Utils.DeserializeProperty( entry, typeof(string), this.dialogText );
						break;
					case "DisplayInterval":
						this.displayInterval = (int)Utils.DeserializeProperty( entry, typeof(int), this.displayInterval );
						break;
					case "DisplayIntervalUnits":
						this.displayIntervalUnits = (DisplayIntervalUnits)Utils.DeserializeProperty( entry, typeof(DisplayIntervalUnits), this.displayIntervalUnits );
						break;
					case "Enabled":
						this.enabled = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.enabled );
						break;
					case "SnoozeInterval":
						this.snoozeInterval = (int)Utils.DeserializeProperty( entry, typeof(int), this.snoozeInterval );
						break;
					case "SnoozeIntervalUnits":
						this.snoozeIntervalUnits = (SnoozeIntervalUnits)Utils.DeserializeProperty( entry, typeof(SnoozeIntervalUnits), this.snoozeIntervalUnits );
						break;
					case "SnoozeTime":
						this.snoozeTime = (DateTime)Utils.DeserializeProperty( entry, typeof(DateTime), this.snoozeTime );
						break;
					case "Snoozed":
						this.snoozed = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.snoozed );
						break;
					case "Tag":
						// The tag is stored by the base class, which also reads it back.
						base.DeserializeTag( entry );
						break;

				} // switch
			}	
		}

		/// <summary>
		/// Written entries mirror the names read by the deserialization constructor, so renaming
		/// one side breaks round-tripping.
		/// </summary>
		[ ReflectionPermission( SecurityAction.Demand, Flags = ReflectionPermissionFlag.MemberAccess|ReflectionPermissionFlag.TypeInformation ) ]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{ 
			// persist only members whose values are different from their defaults.
			if ( this.ShouldSerializeDialogText() )
				Utils.SerializeProperty( info, "DialogText", this.dialogText );

			// The ShouldSerialize checks compare raw fields, not the effective property values, so
			// a value inherited from a recurring root is not written.
			if ( this.ShouldSerializeDisplayInterval() )
                Utils.SerializeProperty( info, "DisplayInterval", this.displayInterval );

			if ( this.ShouldSerializeDisplayIntervalUnits() )
                Utils.SerializeProperty( info, "DisplayIntervalUnits", this.displayIntervalUnits );

			if ( this.ShouldSerializeEnabled() )
				Utils.SerializeProperty( info, "Enabled", this.enabled );

			if ( this.ShouldSerializeSnoozeInterval() )
                Utils.SerializeProperty( info, "SnoozeInterval", this.snoozeInterval );

			if ( this.ShouldSerializeSnoozeIntervalUnits() )
				Utils.SerializeProperty( info, "SnoozeIntervalUnits", this.snoozeIntervalUnits );

			if ( this.ShouldSerializeSnoozeTime() )
                Utils.SerializeProperty( info, "SnoozeTime", this.snoozeTime );

			if ( this.ShouldSerializeSnoozed() )
                Utils.SerializeProperty( info, "Snoozed", this.snoozed );

			// serialize tag
			base.SerializeTag( info );
		}
		#endregion // ISerializable methods and support code

		/// <summary>
		/// Only replaces the owner reference; unlike the owner constructor it resets nothing and
		/// raises no notification.
		/// </summary>
		internal void InitAppointment( Appointment appointment )
		{
			this.owningAppointment = appointment;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Appointment Owner
		{
			get
			{
				// Null for a reminder created with the parameterless constructor or by
				// deserialization.
				return this.owningAppointment;
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public string DialogText
		{
			get 
			{
				return this.dialogText;
			}
			set 
			{
				// Notifies only on an actual change; null counts as different from the empty
				// default, so assigning null stores it and notifies.
				if ( value != this.dialogText )
				{
					this.dialogText = value;

					this.NotifyPropChange( PropertyIds.DialogText );
				}
			}
		}


		protected bool ShouldSerializeDialogText() 
		{
			return this.dialogText != dialogTextDefault;
		}

		/// <summary>
		/// Resets the DialogText property to its default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDialogText() 
		{
			// Uses the setter so the change notification is raised when the text was not already
			// empty.
			this.DialogText = dialogTextDefault;
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public int DisplayInterval
		{
			get 
			{
				// Without an owner there is no data binding or recurrence to consult, so the
				// cached field is the value.
				if ( this.owningAppointment == null )
					return this.displayInterval;

				// Get the value from the data source if it is dirty.
				//
				if ( this.owningAppointment != null && this.owningAppointment.IsBoundPropertyValueDirty( AppointmentPropIds.Reminder_DisplayInterval ) )
				{
					object val;
					// A dirty flag means the data source has a newer value; on a successful read
					// the flag is cleared and the field refreshed, so later reads use the cache.
					if (	this.owningAppointment.BoundPropertyGet( AppointmentsDataBindingPropertyId.ReminderIntervalMember,
						typeof( Int32 ), out val, true ) )
					{
						this.owningAppointment.UndirtyBoundPropertyValue( AppointmentPropIds.Reminder_DisplayInterval );
						this.displayInterval = (Int32)val;
					}
				}

				// If we are a variance return the value associated with our root if we 
				// don't have our own
				//
				Appointment app = this.owningAppointment;
				// Non-recurring or disposed appointments answer from their own field.
				if ( app.RecurringAppointmentRoot == null || app.Disposed )
					return this.displayInterval;

				// A variance with this property marked dirty has its own override: when the
				// variance is the appointment itself the field is used, otherwise its reminder is
				// asked.
				Appointment varAppt = app.Variance;
				if ( varAppt != null && varAppt.IsPropertyValueDirty( AppointmentPropIds.Reminder_DisplayInterval ) )
				{
					return varAppt == app ? this.displayInterval : varAppt.Reminder.DisplayInterval;
				}

				// With no override the occurrence inherits from the series root, e.g. a root set
				// to 30 makes every unmodified occurrence report 30.
				return app.RecurringAppointmentRoot.Reminder.DisplayInterval;
			}
			set 
			{
				// Compares against the effective value from the getter, so assigning an occurrence
				// the value it already inherits is a no-op and creates no variance.
				if ( value != this.DisplayInterval )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( SR.GetString("LER_Exception_367", Reminder.intervalMinValue ) );

					// A standalone reminder only stores and notifies; there is nothing to bind or
					// vary.
					if ( null == this.owningAppointment )
					{
						this.displayInterval = value;

						this.NotifyPropChange( PropertyIds.DisplayInterval );
					}
					else
					{
						// Don't notify right away when the value is set on the variance.
						//
						bool notifyRightAway = true;

						Appointment app = this.owningAppointment;

						// Roots and non-recurring appointments keep the value themselves and write
						// it through to the bound column.
						if ( app.IsRecurringAppointmentRoot || app.RecurringAppointmentRoot == null )
						{
							this.displayInterval = value;

							// Bind to the datasource
							//
							app.BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderIntervalMember, value, AppointmentPropIds.Reminder_DisplayInterval );
						}
						else
						{
							// Force the variance creation now
							//
							app.MakeVarianceHelper();
					
							// When a separate variance exists the assignment is forwarded to its
							// reminder, which raises its own notification, so this one stays
							// silent.
							Appointment varAppt = app.Variance;
							if ( null != varAppt && varAppt != app )
							{
								varAppt.Reminder.DisplayInterval = value;
								notifyRightAway = false;
							}
							else
							{
								// Otherwise the occurrence itself holds the override and writes it
								// to the bound column.
								this.displayInterval = value;
								app.BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderIntervalMember, value, AppointmentPropIds.Reminder_DisplayInterval );
							}

							// Marking the property dirty is what makes the getter's variance check
							// return this override instead of the root's value.
							app.DirtyPropertyValue( AppointmentPropIds.Reminder_DisplayInterval );
						}

						if ( notifyRightAway )
							this.NotifyPropChange( PropertyIds.DisplayInterval );
					}
				}
			}
		}


		protected bool ShouldSerializeDisplayInterval() 
		{
			// Checks the raw field, so an inherited or freshly bound value that was never cached
			// here does not count.
			return this.displayInterval != displayIntervalDefault;
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDisplayInterval() 
		{
			this.DisplayInterval = displayIntervalDefault;
		}
		
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public DisplayIntervalUnits DisplayIntervalUnits
		{
			get 
			{
				if ( this.owningAppointment == null )
					return this.displayIntervalUnits;

				// Get the value from the data source if it is dirty.
				//
				if ( this.owningAppointment != null && this.owningAppointment.IsBoundPropertyValueDirty( AppointmentPropIds.Reminder_DisplayIntervalUnits ) )
				{
					object val;
					// The data source holds the units as an integer, which is cast to the enum
					// here and written back as (int)value by the setter.
					if ( this.owningAppointment.BoundPropertyGet( AppointmentsDataBindingPropertyId.ReminderUnitsMember,
						typeof( Int32 ), out val , true ) )
					{
						this.owningAppointment.UndirtyBoundPropertyValue( AppointmentPropIds.Reminder_DisplayIntervalUnits );
						this.displayIntervalUnits = (DisplayIntervalUnits)(Int32)val;
					}
				}

				// If we are a variance return the value associated with our root if we 
				// don't have our own
				//
				Appointment app = this.owningAppointment;

				if ( app.RecurringAppointmentRoot == null || app.Disposed )
					return this.displayIntervalUnits;

				Appointment varAppt = app.Variance;
				if ( varAppt != null && varAppt.IsPropertyValueDirty( AppointmentPropIds.Reminder_DisplayIntervalUnits ) )
				{
					return varAppt == app ? this.displayIntervalUnits : varAppt.Reminder.DisplayIntervalUnits;
				}

				return app.RecurringAppointmentRoot.Reminder.DisplayIntervalUnits;
			}
			set 
			{
				// Same routing as DisplayInterval, but no range check: any enum value is accepted.
				if ( value != this.DisplayIntervalUnits ) 
				{
					if ( null == this.owningAppointment )
					{
						this.displayIntervalUnits = value;

						this.NotifyPropChange( PropertyIds.DisplayIntervalUnits );
					}
					else
					{
						Appointment app = this.owningAppointment;

						// Don't notify right away when the value is set on the variance.
						//
						bool notifyRightAway = true;

						if ( app.IsRecurringAppointmentRoot || app.RecurringAppointmentRoot == null )
						{
							this.displayIntervalUnits = value;

							// Bind to the datasource
							//
							app.BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderUnitsMember, (int)value, AppointmentPropIds.Reminder_DisplayIntervalUnits );
						}
						else
						{
							// Force the variance creation now
							//
							app.MakeVarianceHelper();
					
							Appointment varAppt = app.Variance;
							if ( null != varAppt && varAppt != app )
							{
								varAppt.Reminder.DisplayIntervalUnits = value;
								notifyRightAway = false;
							}
							else
							{
								this.displayIntervalUnits = value;
								app.BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderUnitsMember, (int)value, AppointmentPropIds.Reminder_DisplayIntervalUnits );
							}

							app.DirtyPropertyValue( AppointmentPropIds.Reminder_DisplayIntervalUnits );
						}

						if ( notifyRightAway )
							this.NotifyPropChange( PropertyIds.DisplayIntervalUnits );
					}
				}
			}
		}


		protected bool ShouldSerializeDisplayIntervalUnits() 
		{
			return this.displayIntervalUnits != displayIntervalUnitsDefault;
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDisplayIntervalUnits() 
		{
			this.DisplayIntervalUnits = displayIntervalUnitsDefault;
		}
		
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public bool Enabled
		{
			get 
			{
				if ( this.owningAppointment == null )
					return this.enabled;

				// Get the value from the data source if it is dirty.
				//
				if ( this.owningAppointment != null && this.owningAppointment.IsBoundPropertyValueDirty( AppointmentPropIds.Reminder_Enabled ) )
				{
					object val;
					// Same dirty-read pattern as the interval, reading the source value as a
					// Boolean.
					if ( this.owningAppointment.BoundPropertyGet( AppointmentsDataBindingPropertyId.ReminderEnabledMember,
						typeof( Boolean ), out val , true ) )
					{
						this.owningAppointment.UndirtyBoundPropertyValue( AppointmentPropIds.Reminder_Enabled );
						this.enabled = (bool)val;
					}
				}

				// If we are a variance return the value associated with our root if we 
				// don't have our own
				//
				Appointment appointment = this.owningAppointment;

				if ( appointment.RecurringAppointmentRoot == null || appointment.Disposed )
					return this.enabled;

				Appointment varAppt = appointment.Variance;
				if ( varAppt != null && varAppt.IsPropertyValueDirty( AppointmentPropIds.Reminder_Enabled ) )
				{
					return varAppt == appointment ? this.enabled : varAppt.Reminder.Enabled;
				}

				return appointment.RecurringAppointmentRoot.Reminder.Enabled;
			}
			set 
			{
				// Same root, variance and bound-column routing as DisplayInterval, keyed on the
				// Enabled property id.
				if ( value != this.Enabled )
				{
					if ( null == this.owningAppointment )
					{
						this.enabled = value;

						this.NotifyPropChange( PropertyIds.Enabled );
					}
					else
					{
						Appointment app = this.owningAppointment;

						// Don't notify right away when the value is set on the variance.
						//
						bool notifyRightAway = true;

						if ( app.IsRecurringAppointmentRoot || app.RecurringAppointmentRoot == null )
						{
							this.enabled = value;

							// Bind to the datasource
							//
							this.owningAppointment.BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderEnabledMember, value, AppointmentPropIds.Reminder_Enabled );
						}
						else
						{
							// Force the variance creation now
							//
							app.MakeVarianceHelper();
					
							Appointment varAppt = app.Variance;
							
							// In case of appointments that are not part of a recurring hierarchy, varAppt
							// would be same as the appointment, in which case we bind the appointment to the
							// data source.
							//
							if ( null != varAppt && varAppt != app )
							{
								varAppt.Reminder.Enabled = value;
								notifyRightAway = false;
							}
							else
							{
								this.enabled = value;
								this.owningAppointment.BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderEnabledMember, value, AppointmentPropIds.Reminder_Enabled );
							}

							app.DirtyPropertyValue( AppointmentPropIds.Reminder_Enabled );
						}

						if ( notifyRightAway )
							this.NotifyPropChange( PropertyIds.Enabled );
					}
				}
			}
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetEnabled() 
		{
			this.Enabled = enabledDefault;
		}
		
		/// <summary>
		/// Zero is allowed; with a relative unit it makes ReminderDate equal the moment Snooze was
		/// called.
		/// </summary>
		public void Snooze(SnoozeIntervalUnits intervalUnits, int interval)
		{
			if ( interval < 0 )
				throw new ArgumentOutOfRangeException( SR.GetString("LER_Exception_369"), interval, SR.GetString("LE_V2_Exception_127", intervalMinValue ) );

			// Fields are set directly, bypassing the setters, so only a single Snoozed
			// notification is raised for all four changes.
			this.snoozeInterval = interval;
			this.snoozeIntervalUnits = intervalUnits;
			this.snoozeTime = DateTime.Now;
			this.snoozed = true;
			// For an occurrence of a recurring series a variance is forced so the snooze belongs
			// to that occurrence.
			if ( this.owningAppointment != null && this.owningAppointment.RecurringAppointmentRoot != null )
				this.owningAppointment.MakeVarianceHelper( );
			this.NotifyPropChange( PropertyIds.Snoozed );
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool Snoozed
		{
			get 
			{
				return this.snoozed;
			}
			set 
			{
				// Raises the notification only when the flag actually changes.
				if ( this.snoozed != value )
				{
					this.snoozed = value;
					this.NotifyPropChange( PropertyIds.Snoozed );
				}
			}
		}

		/// <summary>
		/// Resets the Snoozed property to its default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSnoozed() 
		{
			this.Snoozed = snoozedDefault;
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public SnoozeIntervalUnits SnoozeIntervalUnits
		{
			get 
			{
				return this.snoozeIntervalUnits;
			}
			set 
			{
				if ( this.snoozeIntervalUnits != value )
				{
					this.snoozeIntervalUnits = value;
					this.NotifyPropChange( PropertyIds.SnoozeIntervalUnits );
				}
			}
		}


		protected bool ShouldSerializeSnoozeIntervalUnits() 
		{
			return this.snoozeIntervalUnits != snoozeIntervalUnitsDefault;
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSnoozeIntervalUnits() 
		{
			this.SnoozeIntervalUnits = snoozeIntervalUnitsDefault;
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int SnoozeInterval
		{
			get 
			{
				return this.snoozeInterval;
			}
			set 
			{
				if ( this.snoozeInterval != value )
				{
					// The range check runs only for a new value, so an existing value is never
					// re-validated.
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( SR.GetString("LER_Exception_370", Reminder.intervalMinValue ) );

					this.snoozeInterval = value;
					this.NotifyPropChange( PropertyIds.SnoozeInterval );
				}
			}
		}


		protected bool ShouldSerializeSnoozeInterval() 
		{
			return this.snoozeInterval != snoozeIntervalDefault;
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSnoozeInterval() 
		{
			this.SnoozeInterval = snoozeIntervalDefault;
		}

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public DateTime SnoozeTime
		{
			get 
			{
				return this.snoozeTime;
			}
			set 
			{
				// Notifies only on change; assigning DateTime.MaxValue marks the reminder as never
				// snoozed again.
				if ( this.snoozeTime != value )
				{
					this.snoozeTime = value;
					this.NotifyPropChange( PropertyIds.SnoozeTime );
				}
			}
		}


		protected bool ShouldSerializeSnoozeTime() 
		{
			// Serialized only when a real snooze time has been recorded.
			return this.snoozeTime != DateTime.MaxValue;
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSnoozeTime() 
		{
			this.SnoozeTime = DateTime.MaxValue;
		}

		internal DateTime ReminderDate
		{
			get
			{
				// Requires an owning appointment; this read is outside the try, so only the date
				// arithmetic below is guarded.
				DateTime dt = this.owningAppointment.StartDateTime;

				// Date arithmetic can overflow, e.g. snoozed with SnoozeTime still at
				// DateTime.MaxValue and AddMinutes; the catch then returns the start date.
				try
				{
					DateTime snoozeTimeSafe = this.SnoozeTime;

					DateTime now = DateTime.Now;
				
					long interval;
					// While snoozed, plain units count forward from SnoozeTime and Before units
					// count back from the start. Snoozed at 09:00 for 10 Minutes gives 09:10;
					// MinutesBefore 10 with a 14:00 start gives 13:50.
					if ( this.Snoozed )
					{
						interval = this.SnoozeInterval;
						switch ( this.SnoozeIntervalUnits )
						{
							case SnoozeIntervalUnits.Days:
								return snoozeTimeSafe.AddDays( interval );
							case SnoozeIntervalUnits.DaysBefore:
								return dt.AddDays( -interval );
							case SnoozeIntervalUnits.Hours:
								return snoozeTimeSafe.AddHours( interval );
							case SnoozeIntervalUnits.HoursBefore:
								return dt.AddHours( -interval );
							case SnoozeIntervalUnits.Minutes:
								return snoozeTimeSafe.AddMinutes( interval );
							case SnoozeIntervalUnits.MinutesBefore:
								return dt.AddMinutes( -interval );
							case SnoozeIntervalUnits.Months:
								// AddMonths takes an int, so the long interval is clamped before
								// the cast.
								return snoozeTimeSafe.AddMonths( (int)Math.Min( interval, Int32.MaxValue ) );
							case SnoozeIntervalUnits.MonthsBefore:
								return dt.AddMonths( -( (int)Math.Min( interval, Int32.MaxValue ) ) );
							// Unhandled units fall back to the appointment start.
							default:
								return dt;
						}
					}
					else
					{
						// Not snoozed: the effective display interval is subtracted from the
						// start, e.g. the default 15 Minutes and a 14:00 start give 13:45.
						interval = this.DisplayInterval;
						switch ( this.DisplayIntervalUnits )
						{
							case DisplayIntervalUnits.Days:
								return dt.AddDays( -interval );
							case DisplayIntervalUnits.Hours:
								return dt.AddHours( -interval );
							case DisplayIntervalUnits.Minutes:
								return dt.AddMinutes( -interval );
							case DisplayIntervalUnits.Months:
								return dt.AddMonths( -( (int)Math.Min( interval, Int32.MaxValue ) ) );
							default:
								return dt;
						}
					}
				}
				catch( Exception )
				{
					// Just return the start date and continue
					//
					return dt;
				}
			}
		}

		internal Reminder Clone()
		{
			// The owner constructor runs Reset(false) first; the copied values then overwrite
			// fields directly, so no notification or data-source write happens for them.
			Reminder that = new Reminder( this.owningAppointment );

			// Effective values from the getters are copied, so an occurrence's clone receives
			// values resolved from its variance or root; the tag is not copied.
			that.dialogText = this.DialogText;
			that.displayInterval = this.DisplayInterval;
			that.displayIntervalUnits = this.DisplayIntervalUnits;
			that.enabled = this.Enabled;
			that.snoozed = this.Snoozed;
			that.snoozeInterval = this.SnoozeInterval;
			that.snoozeIntervalUnits = this.SnoozeIntervalUnits;
			that.snoozeTime = this.SnoozeTime;

			return that;
		}

		/// <summary>
		/// A type converter for the Reminder class.
		/// </summary>
		public sealed class ReminderTypeConverter : TypeConverter
		{
			/// <summary>
			/// Overriden to return true if the specified destination type can be converted.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context</param>
			/// <param name="destinationType">A type representing the destination type</param>
			/// <returns>true if the converter can convert to the destination type; otherwise false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context,
				Type destinationType)
			{
				// InstanceDescriptor support lets the designer emit construction code for a
				// Reminder.
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ))
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			
			/// <summary>
			/// Overriden to return an InstanceDescriptor.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context</param>
			/// <param name="culture">An optional CultureInfo</param>
			/// <param name="value">The object value to convert</param>
			/// <param name="destinationType">A type representing the destination type</param>
			/// <returns>The converted value.</returns>
			public override object ConvertTo(ITypeDescriptorContext context,
				System.Globalization.CultureInfo culture,
				object value,
				Type destinationType)
			{
				if ( destinationType == null )
					throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_28"));

				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) &&
					value is Reminder )
				{
					Reminder reminder = (Reminder)value;

					// The descriptor uses the parameterless constructor with isComplete false, so
					// the designer must also write the properties, which are marked with Content
					// visibility.
					ConstructorInfo defaultConstructor = typeof( Reminder ).GetConstructor( new Type[] {} );
					if ( defaultConstructor != null )
					{
						return new InstanceDescriptor( defaultConstructor, new object[] {}, false );
					}
				}

				// Any other destination type, or a value that is not a Reminder, goes to the base
				// converter.
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
	}
}
