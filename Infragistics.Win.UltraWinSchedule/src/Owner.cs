using System;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

using Infragistics.Win.UltraWinSchedule.Serialization;

using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// <see cref="Owner"/> represents an owner of an <see cref="Appointments"/>
	/// </summary>
	[Serializable()]
	public sealed class Owner : KeyedSubObjectBase, ISerializable, IDataBoundItem
	{
		
		

		#region Constants

		// Reserved owner key for unassigned owner.
		//
		internal const string UnassignedOwnerKey = "{unassigned_owner}";
		#endregion
		
		

		#region Member Vars

		// Reference to the owning calendar info. It can also be set
		// through a call to InitCalendarInfo.
		//
		private UltraCalendarInfo calendarInfo = null;

		// Appearance on the owner header.
		// 
		private AppearanceHolder headerAppearanceHolder = null;

		// Working and non-working hour appearance buckets.
		// 
		private AppearanceHolder nonWorkingHourTimeSlotAppearanceHolder = null;
		private AppearanceHolder selectedTimeSlotAppearanceHolder = null;
		private AppearanceHolder workingHourTimeSlotAppearanceHolder = null;

		// Appearances for the days and alternate month days in the month calendar.
		//
		private AppearanceHolder dayAppearanceHolder = null;
		private AppearanceHolder alternateMonthDayAppearanceHolder = null;

		// Name of the owner.
		//
		private string name = null;

		// E-Mail address.
		//
		private string emailAddress = null;

		// Index of of the owner in the collection.
		//
		private int index;

		// Indicates whether this owner has the special hard-code key.
		// 
		private bool isUnassigned = false;
		#endregion Member Vars
		
		

		#region Constructor
		
		internal Owner( string key )
			: base( key )
		{
			// The unassigned state is decided only from the key given here, or copied by
			// InitializeFrom. The Key setter keeps it consistent afterwards.
			this.isUnassigned = ( key == UnassignedOwnerKey );
		}

		/// <summary>
		/// Creates an owner for a bound list item: the calendar info and list position are known up
		/// front, and property values are read lazily from the list object.
		/// </summary>
		internal Owner( UltraCalendarInfo owningCalendarInfo, int listIndex, object listObject )
			: base( "TMP_KEY" )
		{
			this.calendarInfo = owningCalendarInfo;
			this.bindingListIndex = listIndex;
			this.bindingListObject = listObject;
		}

		#region ISerializable Constructor

		private Owner (SerializationInfo info, StreamingContext context)
		{
			appointmentActionsEnabled = DefaultableBoolean.Default;
			bindingListIndex = -1;
			bindingListObject = null;
			visible = true;
			locked = false;
			bindingDirtyProps = OwnerBindablePropIds.All;
			usedAllProperties = false;
			// Entries are matched by name, in whatever order they appear, and unknown names are
			// ignored. Any property missing from the stream keeps the default set above. These
			// defaults match the values GetObjectData leaves out.
			SerializationInfoEnumerator siEnum = info.GetEnumerator( );
			while ( siEnum.MoveNext( ) )
			{
				SerializationEntry entry = siEnum.Current;
				string entryName = entry.Name;
				switch ( entryName )
				{
						#region Case "AlternateMonthDayAppearance":
					case "AlternateMonthDayAppearance":
					{
						alternateMonthDayAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), alternateMonthDayAppearanceHolder );
						break;
					}
						#endregion // Case "AlternateMonthDayAppearance"
						#region Case "HeaderAppearance":
					case "HeaderAppearance":
					{
						headerAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), headerAppearanceHolder );
						break;
					}
						#endregion // Case "HeaderAppearance"
						#region	Case "AppointmentActionsEnabled":

					case "AppointmentActionsEnabled":
						appointmentActionsEnabled  = (DefaultableBoolean)Utils.DeserializeProperty( entry, 
							typeof(DefaultableBoolean), appointmentActionsEnabled );
						break;

						#endregion	// Case "AppointmentActionsEnabled"
						#region Case "EmailAddress":
					case "EmailAddress":
					{
						emailAddress = (string)Utils.DeserializeProperty( entry, typeof( string ), null);
						break;
					}
						#endregion // Case "EmailAddress"
						#region Case "Key":
					case "Key":
					{
						// The key passes through the public setter, which rejects the reserved
						// unassigned key. GetObjectData never writes "Key" for the unassigned
						// owner, so a copy of it has no "Key" entry, and isUnassigned stays false
						// here.
						this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					}
						#endregion // Case "Key"
						#region Case "Locked":
					case "Locked":
					{
						locked = (bool)Utils.DeserializeProperty( entry, typeof( bool ), locked );
						break;
					}
						#endregion // Case "Locked"
						#region Case "DayAppearance":
					case "DayAppearance":
					{
						dayAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), dayAppearanceHolder );
						break;
					}
						#endregion // Case "DayAppearance"
						#region Case "Name":
					case "Name":
					{
						this.name = (string)Utils.DeserializeProperty( entry, typeof( string ), null);
						break;
					}
						#endregion // Case "Name"
						#region Case "NonWorkingHourTimeSlotAppearance":
					case "NonWorkingHourTimeSlotAppearance":
					{
						nonWorkingHourTimeSlotAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), nonWorkingHourTimeSlotAppearanceHolder );
						break;
					}
						#endregion // Case "NonWorkingHourTimeSlotAppearance"
						#region Case "SelectedTimeSlotAppearance":
					case "SelectedTimeSlotAppearance":
					{
						selectedTimeSlotAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), selectedTimeSlotAppearanceHolder );
						break;
					}
						#endregion // Case "SelectedTimeSlotAppearance"
						#region Case "Tag":
					case "Tag":
					{
						this.DeserializeTag( entry );
						break;
					}
						#endregion // Case "Tag"
						#region Case "Visible":
					case "Visible":
					{
						visible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.visible );
						break;
					}
						#endregion // Case "Visible"
						#region Case "WorkingHourTimeSlotAppearance":
					case "WorkingHourTimeSlotAppearance":
					{
						workingHourTimeSlotAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), workingHourTimeSlotAppearanceHolder );
						break;
					}
						#endregion // Case "WorkingHourTimeSlotAppearance"
				}
			}
		}

		#endregion // ISerializable Constructor

		#region ISerializable.GetObjectData

		/// <summary>
		/// Writes only the properties that differ from their defaults. The deserialization
		/// constructor restores those same defaults for every entry it does not find, so the two
		/// must be changed together.
		/// </summary>
		void ISerializable.GetObjectData (SerializationInfo info, StreamingContext context)
		{
			#region AlternateMonthDayAppearance

			
			if(this.ShouldSerializeAlternateMonthDayAppearance())
				Utils.SerializeProperty( info, "AlternateMonthDayAppearance", this.alternateMonthDayAppearanceHolder );

			
			#endregion //AlternateMonthDayAppearance

			#region AppointmentActionsEnabled

			if( appointmentActionsEnabled != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "AppointmentActionsEnabled", this.appointmentActionsEnabled );

			#endregion //AppointmentActionsEnabled

			#region HeaderAppearance

			if(this.ShouldSerializeHeaderAppearance())
				Utils.SerializeProperty( info, "HeaderAppearance", this.headerAppearanceHolder );

			#endregion // HeaderAppearance

			#region EmailAddress

			if ( this.emailAddress != null && this.emailAddress.Length > 0 )
				Utils.SerializeProperty( info, "EmailAddress", this.emailAddress );
	
			#endregion // EmailAddress
	
			#region Key

			// The unassigned owner's key is never written, because it is fixed by the reserved
			// constant.
			if ( !this.IsUnassigned )
				Utils.SerializeProperty( info, "Key", this.Key );

			#endregion // Key

			#region Locked

			if(this.locked != false)
				Utils.SerializeProperty( info, "Locked", this.locked );

			#endregion // Locked

			#region DayAppearance

			if(this.ShouldSerializeDayAppearance())
				Utils.SerializeProperty( info, "DayAppearance", this.dayAppearanceHolder );

			#endregion // DayAppearance

			#region Name

			if ( this.ShouldSerializeName() )
				Utils.SerializeProperty( info, "Name", this.name );

			#endregion // Name

			#region NonWorkingHourTimeSlotAppearance

			if ( ShouldSerializeNonWorkingHourTimeSlotAppearance() )
				Utils.SerializeProperty( info, "NonWorkingHourTimeSlotAppearance", this.nonWorkingHourTimeSlotAppearanceHolder );

			#endregion // NonWorkingHourTimeSlotAppearance

			#region SelectedTimeSlotAppearance

			if ( ShouldSerializeSelectedTimeSlotAppearance() )
				Utils.SerializeProperty( info, "SelectedTimeSlotAppearance", this.selectedTimeSlotAppearanceHolder );

			#endregion // SelectedTimeSlotAppearance

			#region Visible

			if(this.visible != true)
				Utils.SerializeProperty( info, "Visible", this.visible );

			#endregion // Visible

			#region WorkingHourTimeSlotAppearance

			if ( ShouldSerializeWorkingHourTimeSlotAppearance() )
				Utils.SerializeProperty( info, "WorkingHourTimeSlotAppearance", this.workingHourTimeSlotAppearanceHolder );

			#endregion // WorkingHourTimeSlotAppearance

			#region Tag

				// Always use a serialization method.
				//
			this.SerializeTag( info );

			#endregion // Tag
		}

		#endregion // ISerializable.GetObjectData
		
		#endregion Constructor
		
		

		#region Base Class Overrides

		
		#region Key

		/// <summary>
		/// Returns the user defined unique key associated with the object.
		/// You assign a key to the collection by using the Add method. 
		/// You can also assign a key through the <see cref="Key"/> property of an object's editor.
		/// </summary>
		public override string Key
		{
			get
			{ 		
				return base.Key;
			}
			set
			{
				// Assigning the current value returns at once. Assigning the unassigned owner's
				// own key is therefore allowed, while any real change to it throws.
				if ( base.Key != value )
				{
					// Both checks run before base.Key changes, so a rejected key leaves the owner
					// unchanged. Together they keep isUnassigned and the reserved key in step.
					if ( this.IsUnassigned )
						throw new NotSupportedException( "Can't change the key of the special unassigned owner." );

					if ( value == UnassignedOwnerKey )
						throw new NotSupportedException( "This key value is reserved for the special unassigned owner." );

					base.Key = value;

					// The new key is also written to the bound data source when the owner is
					// bound.
					this.BoundPropertySet( OwnersDataBindingPropertyId.KeyMember, value, OwnerBindablePropIds.Key );
                }
			}
		}

		#endregion // Key

		#region OnSubObjectPropChanged
		
		/// <summary>
		/// Processes changes in subobject properties. This method is called when a subobject
		/// notifies its parent of a change in one of its properties through SubObjectPropChangeHandler
		/// delegate of the subobject.
		/// </summary>
		/// <param name="propChange">Property change notification object.</param>
		/// <remarks>
		/// <para>Overridden. Provides implementation for subobject property change notifications.</para>
		/// <seealso cref="PropChangeInfo"/>
		/// <seealso cref="KeyedSubObjectBase.SubObjectPropChangeHandler"/>
		/// </remarks>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// The first holder whose root appearance is the source decides the property id.
			// Holders without an appearance are skipped, so no holder is created here. A header
			// change is reported under PropertyIds.Appearance.
			if ( null != this.alternateMonthDayAppearanceHolder && this.HasAlternateMonthDayAppearance && propChange.Source == this.alternateMonthDayAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.AlternateMonthDayAppearance, propChange );
			else if ( null != this.headerAppearanceHolder && this.HasHeaderAppearance && propChange.Source == this.headerAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
			else if ( null != this.dayAppearanceHolder && this.HasDayAppearance && propChange.Source == this.dayAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.DayAppearance, propChange );
			else if ( null != this.nonWorkingHourTimeSlotAppearanceHolder && this.HasNonWorkingHourTimeSlotAppearance && propChange.Source == this.nonWorkingHourTimeSlotAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.NonWorkingHourTimeSlotAppearance, propChange );
			else if ( null != this.selectedTimeSlotAppearanceHolder && this.HasSelectedTimeSlotAppearance && propChange.Source == this.selectedTimeSlotAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.SelectedTimeSlotAppearance, propChange );
			else if ( null != this.workingHourTimeSlotAppearanceHolder && this.HasWorkingHourTimeSlotAppearance && propChange.Source == this.workingHourTimeSlotAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.WorkingHourTimeSlotAppearance, propChange );
		}
		#endregion
		
		#endregion // Base Class Overrides

		#region Public Properties
		
		#region HeaderAppearance

		/// <summary>
		/// Returns an object used for appearance attributes for the Owner header.
		/// Returns an AppearanceBase object.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HeaderAppearance
		{
			get
			{
				// The holder is created on first access and subscribed to change notifications.
				// Each get also points it at the calendar info's appearances collection, because
				// the owner may have been attached after the holder was made.
				if ( this.headerAppearanceHolder == null )
				{
					this.headerAppearanceHolder = new AppearanceHolder( );
					this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.calendarInfo != null )
					this.headerAppearanceHolder.Collection = this.calendarInfo.Appearances;

				return this.headerAppearanceHolder.Appearance;
			}
			set
			{
				// Assigning the appearance a holder already has does nothing and raises no
				// notification. A null value is allowed.
				if ( null == this.headerAppearanceHolder || ! this.headerAppearanceHolder.HasAppearance || value != this.headerAppearanceHolder.Appearance )
				{
					if ( null == this.headerAppearanceHolder )
					{
						this.headerAppearanceHolder = new AppearanceHolder( );
						this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.calendarInfo != null )
						this.headerAppearanceHolder.Collection = this.calendarInfo.Appearances;

					// The value may be null which will cause the holder to use a default value.
					//
					this.headerAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.Appearance );					
				}
			}
		}

		/// <summary>
		/// Indicates whether the Header appearance property is set
		/// </summary>
		/// <returns>True if the appearance property is set, False if not</returns>
		/// <remarks>
		/// <p class="body">Use this property to test if the appearance property is set without
		/// creating one unnecessarily as the will occur if you test the reference for null.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public bool HasHeaderAppearance
		{
			get
			{
				// Reads the state without creating a holder, unlike the HeaderAppearance getter.
				return this.headerAppearanceHolder != null && this.headerAppearanceHolder.HasAppearance;	
			}
		}


		private bool ShouldSerializeHeaderAppearance()
		{
			return this.HasHeaderAppearance && this.headerAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes the <see cref="Appearance"/> property value and resets it to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHeaderAppearance( )
		{
			if ( this.HasHeaderAppearance )
			{
				this.headerAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion // HeaderAppearance

		#region AppointmentActionsEnabled

		/// <summary>
		/// Returns or sets a value indicates whether appointment actions (such as
		/// Insert/Edit Appointment, Edit Recurring Appointment or Delete Appointment)
		/// are supported through the UI for the given owner.
		/// </summary>
		[LocalizedDescription("LD_Owner_P_AppointmentActionsEnabled")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean AppointmentActionsEnabled
		{
			get { return this.appointmentActionsEnabled; }
			set
			{
				if ( value != this.appointmentActionsEnabled )
				{
					// Checked only when the value changes. Integers cast to DefaultableBoolean
					// that name no member are rejected.
					if ( !Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new ArgumentException( );

					this.appointmentActionsEnabled = value;
					this.NotifyPropChange( PropertyIds.AppointmentActionsEnabled );
				}
			}
		}

		
		/// <summary>
		/// Returns the resolved value of the appointment actions enabled of the
		/// owner based on the <see cref="AppointmentActionsEnabled"/> property values
		/// of the Owner and the Calendar Info object.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool AppointmentActionsEnabledResolved
		{
			get
			{
				switch ( this.appointmentActionsEnabled )
				{
					case DefaultableBoolean.True: return true;
					case DefaultableBoolean.False: return false;
					// Default defers to the calendar info, and counts as enabled when the owner
					// has no calendar info.
					default: // Default
						return null == this.calendarInfo || this.calendarInfo.AppointmentActionsEnabled;
				}
			}
		}

		#endregion // AppointmentActionsEnabled

		#region BindingListIndex

		/// <summary>
		/// Returns the index of the owner in the binding list.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int BindingListIndex
		{
			get { return this.bindingListIndex; }
		}

		#endregion // BindingListIndex

		#region BindingListObject 

		/// <summary>
		/// Returns the corresponding object in the data source, if bound.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public object BindingListObject 
		{
			get { return this.bindingListObject; }
		}

		#endregion // BindingListObject

		#region CalendarInfo

		/// <summary>
		/// Returns the reference to the <see cref="UltraCalendarInfo"/> object which owns this object.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				return this.calendarInfo;
			}
		}

		#endregion // CalendarInfo

		#region EmailAddress

		/// <summary>
		/// Returns or sets a value indicating the email address associated with this owner.
		/// </summary>
		[LocalizedDescription("LD_Owner_P_EmailAddress")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( "" )]
		public string EmailAddress
		{
			get 
			{ 
				object val;
				// A dirty email address is read from the bound object once and then marked clean.
				// If the read fails, the flag stays dirty and the next get tries again.
				if ( this.IsBoundPropertyValueDirty( OwnerBindablePropIds.EmailAddress ) 
					&& this.BoundPropertyGet( OwnersDataBindingPropertyId.EmailAddressMember, typeof( string ), out val, true ) )
				{
					this.UndirtyBoundPropertyValue( OwnerBindablePropIds.EmailAddress );
					this.emailAddress = (string)val;
				}

				if ( null == this.emailAddress )
					return string.Empty;

				return this.emailAddress; 
			}
			set 
			{ 
				// Compared against the raw field, so setting an empty string while the field is
				// null counts as a change and is written to the data source.
				if ( value != this.emailAddress )
				{
					this.emailAddress = value; 
					this.BoundPropertySet( OwnersDataBindingPropertyId.EmailAddressMember, value, OwnerBindablePropIds.EmailAddress );
					this.NotifyPropChange( PropertyIds.EmailAddress ); 
				}
			}
		}
	
		#endregion // EmailAddress

		#region Index

		/// <summary>
		/// Indicates the position of this item in the collection to which it belongs.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public int Index
		{
			get
			{
				// The index of this object's cached. Make sure the cached index points to this object.
				//
				if ( index >= 0 )
				{
					try
					{
						if ( null == this.calendarInfo || this == calendarInfo.Owners[ index ] )
							return index;
					}
					catch ( Exception ) { }
				}

				if ( null == this.calendarInfo )
					return -1;

				index = this.calendarInfo.Owners.IndexOf( this );
				return index;
			}
			set
			{
				// Compared against the validated Index, not the raw field. The collection is told
				// first, then the cache is updated.
				if ( value != this.Index )
				{
					// The the index is held in the calendarInfo's owners collection, so
					// just set the ownerIndex in there.
					//
					if ( null != this.calendarInfo )
						this.calendarInfo.Owners.SetOwnerIndex( this, value );
					
					this.index = value;

					this.NotifyPropChange( PropertyIds.Index );
				}
			}
		}

		#endregion // Index

		#region IsUnassigned

		/// <summary>
		/// Returns true if this owner is the special unassigned owner.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool IsUnassigned
		{
			get { return this.isUnassigned; }
		}

		#endregion // IsUnassigned
				
		#region Locked

		/// <summary>
		/// Returns or sets the locked state of the owner. If a owner is in that state you
		/// can't add any new items to the owner, edit existing items or detach items from
		/// the owner.
		/// </summary>
		[LocalizedDescription("LD_Owner_P_Locked")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( false )]
		public bool Locked
		{
			get
			{
				return this.locked;
			}
			set
			{
				if ( value != this.locked )
				{
					this.locked = value;
					this.NotifyPropChange( PropertyIds.Locked );
				}
			}
		}

		#endregion // Locked

		#region Name
		
		/// <summary>
		/// Returns or sets the name of the owner.
		/// </summary>
		[LocalizedDescription("LD_Owner_P_Name")]
		[LocalizedCategory("LC_Appearance")]
		public string Name
		{
			get
			{
				object val;
				if ( this.IsBoundPropertyValueDirty( OwnerBindablePropIds.Name )
					&& this.BoundPropertyGet( OwnersDataBindingPropertyId.NameMember, typeof( string ), out val, true ) )
				{
					this.UndirtyBoundPropertyValue( OwnerBindablePropIds.Name );
					this.name = (string)val;
				}

				if ( null == this.name )
					return string.Empty;

				return this.name;
			}
			set
			{
				if ( value != this.name )
				{
					this.name = value;
					this.BoundPropertySet( OwnersDataBindingPropertyId.NameMember, value, OwnerBindablePropIds.Name );
					NotifyPropChange( PropertyIds.Name );
				}
			}
		}

		/// <summary>
		/// Falls back to the key when the name is empty, so there is always some text to show.
		/// </summary>
		internal string NameResolved
		{
			get
			{
				string s = this.Name;
				if ( s != null && s.Length > 0 )
					return s;

				return this.Key;
			}
		}

		private bool ShouldSerializeName()
		{
			// The unassigned owner's default name is the localized resource string rather than an
			// empty string. ResetName restores the same value.
			if ( this.IsUnassigned )
				return this.Name != SR.GetString( "UnassignedOwner_DefaultName" );

			return this.Name.Length > 0;
		}
		
		/// <summary>
		/// Sets the <see cref="Name"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetName( )
		{
			if ( this.IsUnassigned )
				this.Name = SR.GetString( "UnassignedOwner_DefaultName" );
			else
				this.Name = string.Empty;
		}

		#endregion // Name
		
		#region NonWorkingHourTimeSlotAppearance

		/// <summary>
		/// Returns an object used for appearance attributes for non working 
		/// time cells when one or more working or non working dates aren't
		/// specified. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase NonWorkingHourTimeSlotAppearance
		{
			get
			{
				if ( this.nonWorkingHourTimeSlotAppearanceHolder == null )
				{
					this.nonWorkingHourTimeSlotAppearanceHolder = new AppearanceHolder( );
					this.nonWorkingHourTimeSlotAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.calendarInfo != null )
					this.nonWorkingHourTimeSlotAppearanceHolder.Collection = this.calendarInfo.Appearances;

				return this.nonWorkingHourTimeSlotAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.nonWorkingHourTimeSlotAppearanceHolder || ! this.nonWorkingHourTimeSlotAppearanceHolder.HasAppearance || value != this.nonWorkingHourTimeSlotAppearanceHolder.Appearance )
				{
					if ( null == this.nonWorkingHourTimeSlotAppearanceHolder )
					{
						this.nonWorkingHourTimeSlotAppearanceHolder = new AppearanceHolder( );
						this.nonWorkingHourTimeSlotAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.calendarInfo != null )
						this.nonWorkingHourTimeSlotAppearanceHolder.Collection = this.calendarInfo.Appearances;

					// The value may be null which will cause the holder to use a default value.
					//
					this.nonWorkingHourTimeSlotAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.NonWorkingHourTimeSlotAppearance );					
				}
			}
		}

		/// <summary>
		/// Indicates whether the Appearance echo property is set
		/// </summary>
		/// <returns>True if the appearance property is set, False if not</returns>
		/// <remarks>
		/// <p class="body">Use this property to test if the appearance property is set without
		/// creating one unnecessarily as the will occur if you test the reference for null.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public bool HasNonWorkingHourTimeSlotAppearance
		{
			get
			{
				return this.nonWorkingHourTimeSlotAppearanceHolder != null && this.nonWorkingHourTimeSlotAppearanceHolder.HasAppearance;	
			}
		}

		private bool ShouldSerializeNonWorkingHourTimeSlotAppearance()
		{
			return this.HasNonWorkingHourTimeSlotAppearance && this.nonWorkingHourTimeSlotAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes the <see cref="Appearance"/> property value and resets it to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetNonWorkingHourTimeSlotAppearance( )
		{
			if ( this.HasNonWorkingHourTimeSlotAppearance )
			{
				this.nonWorkingHourTimeSlotAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.NonWorkingHourTimeSlotAppearance );
			}
		}
		#endregion // NonWorkingHourTimeSlotAppearance

		#region SelectedTimeSlotAppearance
		/// <summary>
		/// Returns an object used for appearance attributes for selected 
		/// time cells.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase SelectedTimeSlotAppearance
		{
			get
			{
				if ( this.selectedTimeSlotAppearanceHolder == null )
				{
					this.selectedTimeSlotAppearanceHolder = new AppearanceHolder( );
					this.selectedTimeSlotAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.calendarInfo != null )
					this.selectedTimeSlotAppearanceHolder.Collection = this.calendarInfo.Appearances;

				return this.selectedTimeSlotAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.selectedTimeSlotAppearanceHolder || ! this.selectedTimeSlotAppearanceHolder.HasAppearance || value != this.selectedTimeSlotAppearanceHolder.Appearance )
				{
					if ( null == this.selectedTimeSlotAppearanceHolder )
					{
						this.selectedTimeSlotAppearanceHolder = new AppearanceHolder( );
						this.selectedTimeSlotAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.calendarInfo != null )
						this.selectedTimeSlotAppearanceHolder.Collection = this.calendarInfo.Appearances;

					// The value may be null which will cause the holder to use a default value.
					//
					selectedTimeSlotAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.SelectedTimeSlotAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether the Appearance echo property is set
		/// </summary>
		/// <returns>True if the appearance property is set, False if not</returns>
		/// <remarks>
		/// <p class="body">Use this property to test if the appearance property is set without
		/// creating one unnecessarily as the will occur if you test the reference for null.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public bool HasSelectedTimeSlotAppearance
		{
			get
			{
				return this.selectedTimeSlotAppearanceHolder != null && this.selectedTimeSlotAppearanceHolder.HasAppearance;	
			}
		}

		private bool ShouldSerializeSelectedTimeSlotAppearance()
		{
			return this.HasSelectedTimeSlotAppearance && this.selectedTimeSlotAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes the <see cref="Appearance"/> property value and resets it to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelectedTimeSlotAppearance( )
		{
			if ( this.HasSelectedTimeSlotAppearance )
			{
				this.selectedTimeSlotAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.SelectedTimeSlotAppearance );
			}
		}
		#endregion // SelectedTimeSlotAppearance
		
		#region DayAppearance

		/// <summary>
		/// Returns an object used for appearance attributes for individual days in the month calendar control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase DayAppearance
		{
			get
			{
				if ( this.dayAppearanceHolder == null )
				{
					this.dayAppearanceHolder = new AppearanceHolder( );
					this.dayAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.calendarInfo != null )
					this.dayAppearanceHolder.Collection = this.calendarInfo.Appearances;

				return this.dayAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.dayAppearanceHolder || ! this.dayAppearanceHolder.HasAppearance || value != this.dayAppearanceHolder.Appearance )
				{
					if ( null == this.dayAppearanceHolder )
					{
						this.dayAppearanceHolder = new AppearanceHolder( );
						this.dayAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.calendarInfo != null )
						this.dayAppearanceHolder.Collection = this.calendarInfo.Appearances;

					// The value may be null which will cause the holder to use a default value.
					//
					this.dayAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.DayAppearance );					
				}
			}
		}

		/// <summary>
		/// Indicates whether the Appearance echo property is set
		/// </summary>
		/// <returns>True if the appearance property is set, False if not</returns>
		/// <remarks>
		/// <p class="body">Use this property to test if the appearance property is set without
		/// creating one unnecessarily as the will occur if you test the reference for null.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public bool HasDayAppearance
		{
			get
			{
				return this.dayAppearanceHolder != null && this.dayAppearanceHolder.HasAppearance;	
			}
		}

		private bool ShouldSerializeDayAppearance()
		{
			return this.HasDayAppearance && this.dayAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes the <see cref="Appearance"/> property value and resets it to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDayAppearance( )
		{
			if ( this.HasDayAppearance )
			{
				this.dayAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.DayAppearance );
			}
		}

		#endregion // DayAppearance

		#region AlternateMonthDayAppearance

		/// <summary>
		/// Returns an object used for appearance attributes for individual days in the month calendar control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase AlternateMonthDayAppearance
		{
			get
			{
				if ( this.alternateMonthDayAppearanceHolder == null )
				{
					this.alternateMonthDayAppearanceHolder = new AppearanceHolder( );
					this.alternateMonthDayAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.calendarInfo != null )
					this.alternateMonthDayAppearanceHolder.Collection = this.calendarInfo.Appearances;

				return this.alternateMonthDayAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.alternateMonthDayAppearanceHolder || ! this.alternateMonthDayAppearanceHolder.HasAppearance || value != this.alternateMonthDayAppearanceHolder.Appearance )
				{
					if ( null == this.alternateMonthDayAppearanceHolder )
					{
						this.alternateMonthDayAppearanceHolder = new AppearanceHolder( );
						this.alternateMonthDayAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.calendarInfo != null )
						this.alternateMonthDayAppearanceHolder.Collection = this.calendarInfo.Appearances;

					// The value may be null which will cause the holder to use a default value.
					//
					this.alternateMonthDayAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.AlternateMonthDayAppearance );					
				}
			}
		}

		/// <summary>
		/// Indicates whether the Appearance echo property is set
		/// </summary>
		/// <returns>True if the appearance property is set, False if not</returns>
		/// <remarks>
		/// <p class="body">Use this property to test if the appearance property is set without
		/// creating one unnecessarily as the will occur if you test the reference for null.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public bool HasAlternateMonthDayAppearance
		{
			get
			{
				return this.alternateMonthDayAppearanceHolder != null && this.alternateMonthDayAppearanceHolder.HasAppearance;	
			}
		}

		private bool ShouldSerializeAlternateMonthDayAppearance()
		{
			return this.HasAlternateMonthDayAppearance && this.alternateMonthDayAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes the <see cref="Appearance"/> property value and resets it to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAlternateMonthDayAppearance( )
		{
			if ( this.HasAlternateMonthDayAppearance )
			{
				this.alternateMonthDayAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.AlternateMonthDayAppearance );
			}
		}

		#endregion // AlternateMonthDayAppearance
		
		#region Visible

		/// <summary>
		/// Returns or sets the value indicating whether the owner is
		/// visible in the UI.
		/// </summary>
		[LocalizedDescription("LD_Owner_P_Visible")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( true )]
		public bool Visible
		{
			get
			{
				object val;
				if ( this.IsBoundPropertyValueDirty( OwnerBindablePropIds.Visible )
					&& this.BoundPropertyGet( OwnersDataBindingPropertyId.VisibleMember, typeof( bool ), out val, true ) )
				{
					this.UndirtyBoundPropertyValue( OwnerBindablePropIds.Visible );
					this.visible = (bool)val;
				}

				return this.visible; 
			}
			set 
			{ 
				if ( value != this.visible )
				{
					this.visible = value;
					this.BoundPropertySet( OwnersDataBindingPropertyId.VisibleMember, value, OwnerBindablePropIds.Visible );
					this.NotifyPropChange( PropertyIds.Visible ); 
				}
			}
		}
		
		#endregion // Visible

		#region WorkingHourTimeSlotAppearance

		/// <summary>
		/// Returns an object used for appearance attributes for working
		/// time cells.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase WorkingHourTimeSlotAppearance
		{
			get
			{
				if ( this.workingHourTimeSlotAppearanceHolder == null )
				{
					this.workingHourTimeSlotAppearanceHolder = new AppearanceHolder( );
					this.workingHourTimeSlotAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( this.calendarInfo != null )
					this.workingHourTimeSlotAppearanceHolder.Collection = this.calendarInfo.Appearances;

				return this.workingHourTimeSlotAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.workingHourTimeSlotAppearanceHolder || ! this.workingHourTimeSlotAppearanceHolder.HasAppearance || value != this.workingHourTimeSlotAppearanceHolder.Appearance )
				{
					if ( null == this.workingHourTimeSlotAppearanceHolder )
					{
						this.workingHourTimeSlotAppearanceHolder = new AppearanceHolder( );
						this.workingHourTimeSlotAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.calendarInfo != null )
						this.workingHourTimeSlotAppearanceHolder.Collection = this.calendarInfo.Appearances;

					// The value may be null which will cause the holder to use a default value.
					//
					this.workingHourTimeSlotAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.WorkingHourTimeSlotAppearance );					
				}
			}
		}

		/// <summary>
		/// Indicates whether the Appearance echo property is set
		/// </summary>
		/// <returns>True if the appearance property is set, False if not</returns>
		/// <remarks>
		/// <p class="body">Use this property to test if the appearance property is set without
		/// creating one unnecessarily as the will occur if you test the reference for null.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public bool HasWorkingHourTimeSlotAppearance
		{
			get
			{
				return this.workingHourTimeSlotAppearanceHolder != null && this.workingHourTimeSlotAppearanceHolder.HasAppearance;	
			}
		}

		private bool ShouldSerializeWorkingHourTimeSlotAppearance()
		{
			return this.HasWorkingHourTimeSlotAppearance && this.workingHourTimeSlotAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Removes the <see cref="Appearance"/> property value and resets it to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetWorkingHourTimeSlotAppearance( )
		{
			if ( this.HasWorkingHourTimeSlotAppearance )
			{
				this.workingHourTimeSlotAppearanceHolder.Reset( );

				this.NotifyPropChange( PropertyIds.WorkingHourTimeSlotAppearance );
			}
		}

		#endregion // WorkingHourTimeSlotAppearance

		#endregion // Public Properties

		#region Public Methods
		
		#region DeleteAllActivity

		/// <summary>
		/// Deletes all the notes and appointments from this owner.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this method to delete <see cref="Note"/> and <see cref="Appointment"/> objects from this owner.</p>
		/// </remarks>
		public void DeleteAllActivity( )
		{
			// Does nothing for an owner without a calendar info.
			if ( null != this.CalendarInfo )
			{
				// Remove all appointments for the owner.
				//
				this.CalendarInfo.Appointments.RemoveAllAppointmentsForOwnerInternal( this );

				// Remove all notes for the owner.
				//
				this.CalendarInfo.Notes.RemoveAllNotesForOwnerInternal( this );
			}
		}

		#endregion DeleteAllActivity

		#region GetAppointmentsInRange

		/// <summary>
		/// Gets all of the appointments for this owner on the specified day. 
		/// </summary>
		/// <param name="startDateTime">Date and time of the beginning of the range.</param>
		/// <param name="endDateTime">Date and time of the end of the range.</param>
		/// <returns>A list of <see cref="Appointment"/> objects in the specified time range.</returns>
		/// <remarks>
		/// <p class="body">Use this method to retrieve the appointments in the specified time range.</p>
		/// </remarks>
		public AppointmentsSubsetCollection GetAppointmentsInRange( DateTime startDateTime,
			DateTime endDateTime )
		{
			// Throws instead of returning an empty result when the owner is not attached to a
			// calendar info.
			if ( this.calendarInfo == null )
				throw new InvalidOperationException( 
					"Owner not initialized"  );

			return this.calendarInfo.GetAppointmentsInRange( 
				startDateTime, endDateTime, this );
		}

		#endregion // GetAppointmentsInRange

		#region GetNotesInRange

		/// <summary>
		/// Returns all of the notes for this owner on the specified date. 
		/// </summary>
		/// <param name="startDateTime">Date and time of the beginning of the range.</param>
		/// <param name="endDateTime">Date and time of the end of the range.</param>
		/// <returns>A list of <see cref="Appointment"/> objects in the specified time range.</returns>
		/// <remarks>
		/// <p class="body">Use this method to retrieve the notes for this owner in the specified time range.</p>
		/// </remarks>
		public NotesSubsetCollection GetNotesInRange( DateTime startDateTime, DateTime endDateTime )
		{
			if ( this.calendarInfo == null )
				throw new InvalidOperationException( 
					"Owner not initialized"  );

			return this.calendarInfo.GetNotesInRange( startDateTime, endDateTime, this );
		}

		#endregion // GetNotesInRange

		#region GetOwnedNonRecurringAppointments
		/// <summary>
		/// Returns the non-recurring Appointments assigned to this Owner.
		/// </summary>
		/// <remarks>
		/// <p class="body">Appointments that are the root of a recurring series or belong to one are not returned.  To determine whether the Appointment is the root of a recurring series, check the <see cref="Appointment.IsRecurringAppointmentRoot"/> property of the Appointment object.</p>
		/// </remarks>
		public Appointment[] GetOwnedNonRecurringAppointments( )
		{
			if ( null == this.calendarInfo )
				throw new InvalidOperationException( 
					"Owner not initialized"  );	

			AppointmentsCollection appts = this.calendarInfo.Appointments;

			// If there are no appointments to get, just return an empty collection;
			//
			if ( appts.Count == 0 )
				return new Appointment[ 0 ];

			// Allocate a temporary array.
			// 
			ArrayList arrList = new ArrayList( Math.Max( 20, appts.Count / this.calendarInfo.Owners.Count ) );
		
			for ( int i = 0; i < appts.Count; i++ )
			{
				Appointment appt = appts[ i ];

				// Recurrence roots and their occurrences are excluded. An appointment with a
				// non-null RecurringAppointmentRoot belongs to a series.
				if ( !appt.IsRecurringAppointmentRoot && null == appt.RecurringAppointmentRoot )
				{
				// To get appointments assigned to unassigned owner, we have to check if the appointment's
				// owner is null, thus the unassigned owner is null.
				//
				if ( this.isUnassigned )
				{
					if ( null == appt.Owner )
						arrList.Add( appt );
				}
				else
				{
					if ( appt.Owner == this )
						arrList.Add( appt );				
				}
			}
			}

			// Create an array large enough to hold all the items and copy
			// the appointments into the resulting collection.
			//
			Appointment[] items = new Appointment[arrList.Count];
			
			// An empty result array is returned without copying.
			if ( arrList.Count > 0 )		
				arrList.CopyTo( items, 0 );

			return items;

		}

		#endregion // GetOwnedNonRecurringAppointments

		#region GetOwnedNotes

		/// <summary>
		/// Returns all of the notes for this owner.
		/// </summary>
		public Note[] GetOwnedNotes( )
		{
			if ( this.calendarInfo == null )
				throw new InvalidOperationException( 
					"Owner not initialized"  );	

			NotesCollection notes = this.calendarInfo.Notes;

			// If there are no notes to get, just return an empty collection;
			//
			if ( notes.Count == 0 )
				return new Note[ 0 ];

			// Allocate a temporary array.
			// 
			ArrayList arrList = new ArrayList( Math.Max( 20, notes.Count / this.calendarInfo.Owners.Count ) );
		
			for ( int i = 0; i < notes.Count; i++ )
			{
				Note note = notes[ i ];
				
				// To get notes assigned to unassigned owner, we have to check if the note's
				// owner is null, thus the unassigned owner is null.
				//
				if ( this.isUnassigned )
				{
					if ( null == note.Owner )
						arrList.Add( note );
				}
				else
				{
					if ( note.Owner == this )
						arrList.Add( note );				
				}
			}

			// Create an array large enough to hold all the items and copy
			// the notes into the resulting collection.
			//
			Note[] items = new Note[arrList.Count];
			
			if ( arrList.Count > 0 )		
				arrList.CopyTo( items, 0 );

			return items;
		}

		#endregion // GetOwnedNotes

		#region GetOwnedRecurringAppointments
		/// <summary>
		/// Returns the recurring appointments assigned to this Owner.
		/// </summary>
		public Appointment[] GetOwnedRecurringAppointments( )
		{
			if ( null == this.calendarInfo )
				throw new InvalidOperationException( 
					"Owner not initialized"  );	

			AppointmentsCollection appts = this.calendarInfo.Appointments;

			// If there are no appointments to get, just return an empty collection;
			//
			if ( appts.Count == 0 )
				return new Appointment[ 0 ];

			// Allocate a temporary array.
			// 
			ArrayList arrList = new ArrayList( 20 );
		
			for ( int i = 0; i < appts.Count; i++ )
			{
				Appointment appt = appts[ i ];

				// Only series roots are returned, never their individual occurrences.
				if ( appt.IsRecurringAppointmentRoot )
				{
				// To get appointments assigned to unassigned owner, we have to check if the appointment's
				// owner is null, thus the unassigned owner is null.
				//
				if ( this.isUnassigned )
				{
					if ( null == appt.Owner )
						arrList.Add( appt );
				}
				else
				{
					if ( appt.Owner == this )
						arrList.Add( appt );				
				}
			}
		}

			// Create an array large enough to hold all the items and copy
			// the appointments into the resulting collection.
			//
			Appointment[] items = new Appointment[arrList.Count];
			
			if ( arrList.Count > 0 )		
				arrList.CopyTo( items, 0 );

			return items;
		}

		#endregion // GetOwnedRecurringAppointments

		#region ReassignAllActivity

		/// <summary>
		/// Transfers all the activity from this owner to another.
		/// </summary>
		/// <param name="newOwner">New owner of these notes and appointments.</param>
		public void ReassignAllActivity( Owner newOwner )
		{
			// If the specified owner is the same as this owner then do nothing.
			//
			if ( newOwner == this )
				return;

			// A null newOwner passes the check below and is handed on as is. Only a non-null owner
			// from another calendar info is rejected.
			if ( null == this.calendarInfo )
				throw new InvalidOperationException( 
					"Owner not initialized"  );	

			if ( null != newOwner && newOwner.CalendarInfo != this.calendarInfo )
				throw new ArgumentException( "The new owner must be from the same CalendarInfo" );

			// Loop over the appointments collection
			//
			Appointment apptToNotifyChange = null;
			AppointmentsCollection appts = this.calendarInfo.Appointments;
			// The count is read once before the loop, so items added to the collection during the
			// loop are not visited.
			int count = appts.Count;
			if ( count > 0 )
			{
				// The first matching appointment is reassigned through its public
				// Owner property below so that the change is notified.
				//
				for ( int i = 0; i < count; i++ )
				{
					Appointment appt = appts[i];
					if ( appt.Owner == this )
					{
						if ( null == apptToNotifyChange )
							apptToNotifyChange = appt;
						else
							appt.InternalSetOwner( newOwner );
					}
				}
			}

			// Loop over the notes collection
			//
			Note noteToNotifyChange = null;
			NotesCollection notes = this.calendarInfo.Notes;
			count = notes.Count;
			if ( count > 0 )
			{
				for ( int i = 0; i < count; i++ )
				{
					Note note = notes[i];
					if ( note.Owner == this )
					{
						if ( null == noteToNotifyChange )
							noteToNotifyChange = note;
						else
							note.InternalSetOwner( newOwner );
					}
				}
			}

			// Notify the last appointment and note of the change so their
			// old owners can update the display properly.
			//
			if ( null != apptToNotifyChange )
				apptToNotifyChange.Owner = newOwner;

			if ( noteToNotifyChange != null )
				noteToNotifyChange.Owner = newOwner;
		}

		#endregion // ReassignAllActivity
		
		#region SwapIndex

		/// <summary>
		/// Exchanges positions of this owner and the specified owner in the owners collection.
		/// </summary>
		/// <param name="owner">The other owner to change position with.</param>
		public void SwapIndex( Owner owner )
		{
			if ( null == owner )
				throw new ArgumentNullException( );

			// Without a calendar info, only the two cached index fields are swapped. No collection
			// is updated and no change is notified.
			if ( null != this.calendarInfo )
				this.calendarInfo.Owners.SwapOwners( this, owner );
			else
			{
				// This case should not occur other than the user calls SwapIndex 
				// on an owner which has not yet been added to the collection.
				//
				int i = this.index;
				this.index = owner.index;
				owner.index = i;
			}
		}

		#endregion // SwapIndex

		#endregion // Public Methods

		#region Internal/Private Methods

		#region InitCalendarInfo

		/// <summary>
		/// Holders loaded by deserialization have no collection and no subscription until this
		/// runs. Passing null only clears the calendar info and leaves the holders as they are.
		/// </summary>
		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			this.calendarInfo = calendarInfo;

			// Set the collections of the appearance holders.
			// 
			if ( null != this.calendarInfo )
			{
				if ( null != this.alternateMonthDayAppearanceHolder )
				{
					this.alternateMonthDayAppearanceHolder.Collection = this.calendarInfo.Appearances;
					this.alternateMonthDayAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.headerAppearanceHolder )
				{
					this.headerAppearanceHolder.Collection = this.calendarInfo.Appearances;
					this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.dayAppearanceHolder )
				{
					this.dayAppearanceHolder.Collection = this.calendarInfo.Appearances;
					this.dayAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.nonWorkingHourTimeSlotAppearanceHolder )
				{
					this.nonWorkingHourTimeSlotAppearanceHolder.Collection = this.calendarInfo.Appearances;
					this.nonWorkingHourTimeSlotAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;					
				}

				if ( null != this.selectedTimeSlotAppearanceHolder )
				{
					this.selectedTimeSlotAppearanceHolder.Collection = this.calendarInfo.Appearances;
					this.selectedTimeSlotAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.workingHourTimeSlotAppearanceHolder )
				{
					this.workingHourTimeSlotAppearanceHolder.Collection = this.calendarInfo.Appearances;
					this.workingHourTimeSlotAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}

		#endregion // InitCalendarInfo

		#region InitializeUnassignedOwnerFrom

		/// <summary>
		/// Copies settings onto the unassigned owner but keeps its key and index. An empty source
		/// name keeps the current name, and appearances go through the public setters so their
		/// changes are notified.
		/// </summary>
		internal void InitializeUnassignedOwnerFrom( Owner source )
		{
			this.visible = source.visible;
			this.locked = source.locked;
			this.appointmentActionsEnabled = source.appointmentActionsEnabled;
			this.emailAddress = source.emailAddress;
			this.Tag = source.Tag;
			if ( null != source.name && source.name.Length > 0 )
				this.name = source.name;

			if ( source.HasAlternateMonthDayAppearance )
				this.AlternateMonthDayAppearance = source.AlternateMonthDayAppearance;

			if ( source.HasHeaderAppearance )
				this.HeaderAppearance = source.HeaderAppearance;

			if ( source.HasDayAppearance )
				this.DayAppearance = source.DayAppearance;
			
			if ( source.HasSelectedTimeSlotAppearance )
				this.SelectedTimeSlotAppearance = source.SelectedTimeSlotAppearance;

			if ( source.HasNonWorkingHourTimeSlotAppearance )
				this.NonWorkingHourTimeSlotAppearance = source.NonWorkingHourTimeSlotAppearance;

			if ( source.HasWorkingHourTimeSlotAppearance )
				this.WorkingHourTimeSlotAppearance =source.WorkingHourTimeSlotAppearance;
		}
		#endregion // InitializeUnassignedOwnerFrom

		#region ShouldSerialize

		/// <summary>
		/// Any other owner is always serialized. The unassigned owner is written only when some
		/// setting differs from its defaults. Visible and EmailAddress are read through their
		/// getters, which may pull bound values first.
		/// </summary>
		internal bool ShouldSerialize( )
		{
			// If this is not the unassigned owner, simply return true.
			//
			if ( !this.IsUnassigned )
				return true;
			else
			{
				// If this is the unassigned owner, and it is set to the default values
				// then don't serialize it.
				//
				return ! ( this.Visible 
					&& !this.locked
					&& this.appointmentActionsEnabled == DefaultableBoolean.Default
					&& this.EmailAddress.Length <= 1
					&& ! this.ShouldSerializeAlternateMonthDayAppearance()
					&& ! this.ShouldSerializeHeaderAppearance()
					&& ! this.ShouldSerializeDayAppearance()
					&& ! this.ShouldSerializeNonWorkingHourTimeSlotAppearance()
					&& ! this.ShouldSerializeSelectedTimeSlotAppearance()
					&& ! this.ShouldSerializeTag()
					&& ! this.ShouldSerializeWorkingHourTimeSlotAppearance()
					&& ! this.ShouldSerializeDayAppearance()
					&& ! this.ShouldSerializeAlternateMonthDayAppearance()
					&& ! this.ShouldSerializeName() );
			}
		}

		#endregion // ShouldSerialize
		
		#endregion
		
		

		#region IDataBoundItem Members

		object IDataBoundItem.ListObject
		{
			get
			{
				return this.bindingListObject;
			}

			set
			{
				this.bindingListObject = value;
			}
		}

		int IDataBoundItem.ListIndex
		{
			get
			{
				return this.bindingListIndex;
			}

			set
			{
				this.bindingListIndex = value;
			}
		}

		/// <summary>
		/// Rebuilds this owner from its bound row. The order matters: whole-object bytes first,
		/// then every property marked dirty so later getters re-read single columns, then
		/// validation, then the key. The method dereferences CalendarInfo whenever
		/// bindingListObject is set, so a bound owner must already be attached to a calendar info.
		/// </summary>
		bool IDataBoundItem.DirtyItem( bool checkValidity )
		{
			this.usedAllProperties = false;

			if ( this.bindingListObject != null )
			{
				OwnersDataBinding dataBindingsForOwners = this.CalendarInfo.DataBindingsForOwners;
				// A null descriptor means no all-properties column is mapped, and the bytes step
				// is skipped.
				PropertyDescriptor pdObject = dataBindingsForOwners.PropertyDescriptors[ (int)OwnersDataBindingPropertyId.AllPropertiesMember ];
				if ( pdObject != null )
				{
					object val = pdObject.GetValue( this.bindingListObject );
					// When the all-properties column holds a value, it is taken as bytes from Save
					// and copied in with afterSerializationCopy true. That keeps this owner's
					// calendar info, binding list position and dirty state.
					if ( val != DBNull.Value )
					{
						Owner owner = Owner.FromBytes( (byte[])val );
						this.InitializeFrom( owner, true );
						this.usedAllProperties = true;
					}
				}
			}

			// we WILL take all of the bits from the data and put it back in our
			// data structure - that way we will refresh what the user sees with
			// everything it can - so there should never be anything to undirty as
			// the last thing we would do is ask each prop if dirty - if it is dirty
			// then we don't take it's value
			//
			this.bindingDirtyProps = OwnerBindablePropIds.All;

			// if we want to validate - this is the time to do it
			//
			if ( checkValidity && !DirtyItemValidateHelper() )
				return false;

			object boundValue;
			// ignoreDBNull is false here, so a DBNull key leaves the current key unchanged.
			if ( BoundPropertyGet( OwnersDataBindingPropertyId.KeyMember, typeof( string ), out boundValue, false ) )
			{
				UndirtyBoundPropertyValue( OwnerBindablePropIds.Key );

				// can't use the public key because it complains about modifying the
				// primary key - so set the base key which doesn't care
				//
				base.Key = (string)boundValue;
			}

			// The version bump, the data-initialized event and the Owner change notification come
			// only after the key is in place, so listeners see the final key.
			this.CalendarInfo.Owners.BumpVersion( );
			this.CalendarInfo.OnOwnerDataInitialized( new OwnerDataInitializedEventArgs(this) );
			this.NotifyPropChange( PropertyIds.Owner );

			return true;
		}

		/// <summary>
		/// Fails only when a key column is bound and holds DBNull for this row. Unbound owners and
		/// unmapped key columns pass.
		/// </summary>
		private bool DirtyItemValidateHelper( )
		{
			if ( this.bindingListObject != null )
			{
				OwnersDataBinding dataBindingsForOwners = this.CalendarInfo.DataBindingsForOwners;

				PropertyDescriptor pdKey = dataBindingsForOwners.PropertyDescriptors[ (int)OwnersDataBindingPropertyId.KeyMember ];
				if ( pdKey != null )
				{
					// is the key null??
					//
					object val = pdKey.GetValue( this.bindingListObject );
					if ( val == DBNull.Value )
						return false;
				}
			}
			return true;
		}

		object IDataBoundItem.CloneItem( )
		{
			return this.Clone( );
		}

		internal Owner Clone( )
		{
			// The key goes through the constructor, which sets isUnassigned when it is the
			// reserved key.
			Owner result = new Owner( this.Key );
			result.InitializeFrom( this, false );
			return result;
		}

		/// <summary>
		/// With afterSerializationCopy true, the calendar info, binding list index and object,
		/// dirty bits and usedAllProperties are left as they are. The appearance holders are copied
		/// by reference, so both owners then share the same holder objects.
		/// </summary>
		internal void InitializeFrom( Owner owner, bool afterSerializationCopy )
		{
			this.appointmentActionsEnabled = owner.appointmentActionsEnabled;
			if ( !afterSerializationCopy )
				this.calendarInfo = owner.calendarInfo;

			this.alternateMonthDayAppearanceHolder = owner.alternateMonthDayAppearanceHolder;
			this.headerAppearanceHolder = owner.headerAppearanceHolder;
			this.dayAppearanceHolder = owner.dayAppearanceHolder;
			this.nonWorkingHourTimeSlotAppearanceHolder = owner.nonWorkingHourTimeSlotAppearanceHolder;
			this.selectedTimeSlotAppearanceHolder = owner.selectedTimeSlotAppearanceHolder;
			this.workingHourTimeSlotAppearanceHolder = owner.workingHourTimeSlotAppearanceHolder;

			if ( !afterSerializationCopy )
			{
				this.bindingListIndex = owner.bindingListIndex;
				this.bindingListObject = owner.bindingListObject;
			}

			// Name, EmailAddress and Visible are read through the source owner's getters. Any
			// dirty bound value is pulled in first, and a null name or email address arrives as an
			// empty string.
			this.name = owner.Name;
			this.emailAddress = owner.EmailAddress;
			this.visible = owner.Visible;

			this.index = owner.index;
			
			this.locked = owner.locked;
			// The unassigned flag is copied as well, so a clone of the unassigned owner stays
			// unassigned even though its key came through the constructor.
			this.isUnassigned = owner.isUnassigned;

			if ( !afterSerializationCopy )
			{
				this.bindingDirtyProps = owner.bindingDirtyProps;
				this.usedAllProperties = owner.usedAllProperties;
			}
		}

		// NOTE: this ome is differrent than all of the other types as we need to be able to eat
		// exceptions on the key in the case of an invalid key value in the database. So instead
		// we use a bunch of bool methods that will return true if they're supposed to give
		// back an actual value
		//
		internal bool BoundPropertyGet( OwnersDataBindingPropertyId currentPropertyId, Type type,
			out object boundValue, bool ignoreDBNull )
		{
			boundValue = null;

			if ( this.bindingListObject != null )
			{
				OwnersDataBinding dataBindingsForOwners = this.CalendarInfo.DataBindingsForOwners;
				string propName = string.Empty;
				// An unmapped property has a null descriptor and yields false without an error.
				PropertyDescriptor pd = dataBindingsForOwners.PropertyDescriptors[ (int)currentPropertyId ];

				// may be null if no databinding specified
				//
				if ( pd != null )
				{
					propName = pd.Name;

					// for the key property, this needs to be unique, so we need a place
					// for it, otherwise use the current value
					//
					string exceptionMessage = SR.GetString( "LE_Owner_OwnerDataError_KeyIsDBNull" );
					object o = null;

					try
					{
						o = pd.GetValue( this.bindingListObject );
					}
					catch
					{
						// the exception is going to be thrown by the data binding,
						// so just report that no value was obtained
						//
						return false;
					}

					bool keyDuplicate = false;

					// don't process if it's database null
					//
					if ( o != DBNull.Value || ignoreDBNull )
					{
						if ( o != DBNull.Value )
						{
							boundValue = dataBindingsForOwners.ConvertHelper( o, type );
							// Keys are checked for uniqueness only while a calendar info is set.
							// Without one, any converted string is accepted.
							if ( this.calendarInfo != null && currentPropertyId == OwnersDataBindingPropertyId.KeyMember && boundValue is string )
							{
								string key = boundValue as string;
								if ( key != null )
								{
									try
									{
										// if it doesn't throw, then we're okay
										//
										calendarInfo.Owners.InternalValidateKey( key, this );
										return true;
									}
									catch
									{
										keyDuplicate = true;
										exceptionMessage = SR.GetString( "LE_Owner_OwnerDataError_DuplicateKey", key );

										// if we're in a collection - then the key is valid
										// so we were just trying to change it to a duplicate
										//
										if ( !this.calendarInfo.Owners.Contains( this ) )
											this.Key = key;
									}
								}
							}

							// only return if it's not something we need to throw an
							// exception for, like a duplicate
							//
							if ( !keyDuplicate )
								return true;
						}
					}


					// Duplicate-key errors are reported only when the owner was not just filled
					// from the all-properties bytes.
					if ( !this.usedAllProperties )
					{
						// if we have an exception we need to check here
						//
						if ( keyDuplicate )
						{
							OwnerDataErrorEventArgs e = new OwnerDataErrorEventArgs( this, currentPropertyId, 
								dataBindingsForOwners.ShowErrorMessageBox, propName, boundValue, exceptionMessage );
							this.CalendarInfo.OnOwnerDataError( e );
							
							if ( e.ShowMessageBox )
							{
								// The flag is cleared before the message box is shown, so the box
								// appears at most once until ShowErrorMessageBox is set again.
								dataBindingsForOwners.ShowErrorMessageBox = false;
								MessageBox.Show( exceptionMessage,
									SR.GetString( "LE_Owner_OwnerDataError_MessageBox_Title" ) );
							}
						}
					}
				}
			}

			return false;
		}

		internal void BoundPropertySet( OwnersDataBindingPropertyId currentPropertyId,
			object newValue, OwnerBindablePropIds undirtyPropertyId )
		{
			// typically we can access the pdList to know the order of our properties
			// to the properties of the bound object... For example we can obtain
			// the key with: pdList[ "Locked" ].GetValue( ( (IList)this.bindingListObject )[ 0 ] );
			//
			// Instead we will use descriptors so that
			// the case does not matter...
			//
			if ( this.bindingListObject != null )
			{
				OwnersDataBinding dataBindingsForOwners = this.CalendarInfo.DataBindingsForOwners;
				PropertyDescriptor pdValue = dataBindingsForOwners.PropertyDescriptors[ (int)currentPropertyId ];
				if ( pdValue != null )
				{
					// The data source is unwired for the duration of the write and rewired
					// afterwards. EndEdit runs in the finally block even when SetValue throws.
					dataBindingsForOwners.WireDataSource( false );
					DataBindingsBase.BeginEdit( this.bindingListObject );
					try
					{
						// A null value is written to the data source as DBNull.
						if ( newValue == null )
							newValue = DBNull.Value;
						
						pdValue.SetValue( this.bindingListObject, newValue );

						// no suer exception - so we've unditied this value
						//
						this.UndirtyBoundPropertyValue( undirtyPropertyId );
					}
					finally
					{
						DataBindingsBase.EndEdit( this.bindingListObject );
					}
					dataBindingsForOwners.WireDataSource( true );
				}
			}
		}

		internal bool IsBoundPropertyValueDirty( OwnerBindablePropIds ownerPropId )
		{
			// True only when every bit of ownerPropId is set, so passing a combined value such as
			// All asks whether all of those properties are still dirty.
			return ( this.bindingDirtyProps & ownerPropId ) == ownerPropId;
		}

		internal void UndirtyBoundPropertyValue( OwnerBindablePropIds ownerPropId )
		{
			// Clears only the bits in ownerPropId and keeps the rest, since ~(~a | b) equals a &
			// ~b. For example, with Name and Visible dirty, clearing Name leaves only Visible
			// dirty.
			this.bindingDirtyProps = ~( ~this.bindingDirtyProps | ownerPropId );
		}
		
		internal void Save( System.IO.Stream stream )
		{
			BinaryFormatter bf = new BinaryFormatter( );
			// The simple assembly format leaves assembly version details out of the stream, so
			// FromBinary must read with the same setting.
			bf.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			bf.Serialize( stream, this );
		}

		internal byte[] Save( )
		{
			using ( System.IO.MemoryStream ms = new System.IO.MemoryStream( ) )
			{
				this.Save( ms );
				return ms.ToArray();
			}
		}

		internal static Owner FromBytes( byte[] bytes )
		{
			// The stream is disposed once deserialization returns.
			using ( System.IO.MemoryStream ms = new System.IO.MemoryStream( bytes ) )
				return FromBinary( ms );
		}

		internal static Owner FromBinary( System.IO.Stream stream )
		{
			BinaryFormatter bf = new BinaryFormatter( );
			bf.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			bf.Binder = new Infragistics.Win.UltraWinSchedule.Serialization.Binder();
			// Returns null when the stream holds some other type, because of the "as" cast.
			return bf.Deserialize( stream ) as Owner;
		}

		internal void OnThisObjectChanged( PropChangeInfo propChange )
		{
			if ( this.bindingListObject != null )
			{
				OwnersDataBinding dataBindingsForOwners = this.CalendarInfo.DataBindingsForOwners;
				PropertyDescriptor pdOwner = dataBindingsForOwners.PropertyDescriptors[ (int)OwnersDataBindingPropertyId.AllPropertiesMember ];
				if ( pdOwner != null )
				{
					// go through the mechanisim of forcing the prop getters - so we
					// handle the dirty properly for the prop change scenario
					//
					string key = this.Key;
					string name = this.Name;
					string emailAddress = this.EmailAddress;
					bool visible = this.Visible;

					dataBindingsForOwners.WireDataSource( false );
					DataBindingsBase.BeginEdit( this.bindingListObject );
					try
					{
						pdOwner.SetValue( this.bindingListObject, this.Save() );
						// After the full byte image is written, every property matches the source,
						// so all dirty bits are cleared at once.
						this.UndirtyBoundPropertyValue( OwnerBindablePropIds.All );
					}
					finally
					{
						DataBindingsBase.EndEdit( this.bindingListObject );
					}
					dataBindingsForOwners.WireDataSource( true );
				}
			}
		}

		#endregion

		#region Data Binding Members
		/// <summary>
		/// An index of -1 and a null list object mean the owner is not bound. All dirty bits start
		/// set, so the first get of each bound property reads it from the data source.
		/// </summary>
		private int bindingListIndex = -1;
		private object bindingListObject = null;
		private bool visible = true;
		private bool locked = false;
		/// <summary>
		/// Tracks which bound properties still have to be read from the data source. A set bit
		/// means the field may be stale.
		/// </summary>
		private OwnerBindablePropIds bindingDirtyProps = OwnerBindablePropIds.All;

		// helps with audit trail information
		private bool usedAllProperties = false;
		#endregion // Data Binding Members

		#region Visual Properties

		private DefaultableBoolean appointmentActionsEnabled = DefaultableBoolean.Default;

		#endregion // Visual Properties
    }
}
