using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Binding information for a data source containing all the appointments data for an <see cref="UltraCalendarInfo"/> instance.
	/// </summary>
	/// <seealso cref="System.Windows.Forms.ListBindingHelper"/>
	/// <seealso cref="System.ComponentModel.ListBindableAttribute"/>
	/// <seealso cref="DataSource"/>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class AppointmentsDataBinding : DataBindingsBase
	{
		private string dateTimeFormatString = null;
		private IFormatProvider dateTimeFormatInfo = null;
		private AppointmentsAdapter appointmentsAdapter = null;
		/// <summary>
		/// The all-properties member and the individual date members default to different modes,
		/// and ShouldSerialize compares against these same two defaults, so changing either here
		/// means changing it there too.
		/// </summary>
		private DateSerializationMode allPropertiesMemberSerializationMode = DateSerializationMode.SerializeDatesAsUniversalTime;
		private DateSerializationMode dateMembersSerializationMode = DateSerializationMode.SerializeDatesAsLocalTime;

		/// <summary>
		/// Reserves one name slot per AppointmentsDataBindingPropertyId value except the last four,
		/// so only the first ids of that enum can index PropertyNames; the slot count shrinks if
		/// values are appended.
		/// </summary>
		internal AppointmentsDataBinding(UltraCalendarInfo ownerCalendarInfo) : 
			base(ownerCalendarInfo, Enum.GetNames(typeof(AppointmentsDataBindingPropertyId)).Length - 4)
		{
			appointmentsAdapter = new AppointmentsAdapter(this.OwnerCalendarInfo.Appointments);
		}

		internal override DataBoundItemsBase ItemList
		{
			get
			{
				return appointmentsAdapter;
			}
		}

		/// <summary>
		/// Appointments are never bound through per-item property descriptors; any path that asks
		/// for one fails with a localized exception instead of returning a descriptor.
		/// </summary>
		protected override PropertyDescriptor ItemPropertyDescriptorCreator(Type type, string name)
		{
			throw new Exception(SR.GetString("LE_AppointmentsDataBinding_CannotBind"));
		}

		/// <summary>
		/// Exposes the calendar's AppointmentsCollection to the binding base class, passing false
		/// to the collection helpers on every mutating call.
		/// </summary>
		private class AppointmentsAdapter : DataBoundItemsBase 
		{
			private AppointmentsCollection appointments = null;

			public AppointmentsAdapter(AppointmentsCollection appointments) : base()
			{
				this.appointments = appointments;
			}

			/// <summary>
			/// When dirtyEveryItem is false only the version and notification steps run, so
			/// existing appointments keep their cached values.
			/// </summary>
			public override void DirtyList(bool dirtyEveryItem)
			{
				if (dirtyEveryItem)
				{
					appointments.DirtyAllAppointments(false);
				}
				
				// bump version numbers so people enumerating will ge InvalidOperationException
				appointments.BumpVersionNumber();
				// Raised after the version bump so listeners react to the list as already changed.
				appointments.NotifyPropChange(PropertyIds.Appointment);
			}

			public override void Clear()
			{
				appointments.ClearHelper(false);
			}

			public override int Add(object value)
			{
				// A value that is not an Appointment reaches the helper as null.
				return appointments.AddAppointmentHelper(value as Appointment, false);
			}

			public override int Count 
			{ 
				get { return appointments.Count; } 
			}

			public override void RemoveAt(int index)
			{
				// Removes by looking up the appointment at the index first, so an out-of-range
				// index fails in the collection indexer before anything is removed.
				appointments.RemoveHelper(appointments[index], false);
			}

			public override object this[int index] 
			{
				get { return appointments[index]; }
			}

			public override IEnumerator GetEnumerator()
			{
				return appointments.GetEnumerator();
			}
		}

		/// <summary>
		/// Indexed by (int)AppointmentsDataBindingPropertyId, so entry order must match the enum
		/// order exactly; a mismatch raises the wrong change notification for a member, and an id
		/// past the end throws IndexOutOfRangeException.
		/// </summary>
		private static PropertyIds[] notificationMapping = new PropertyIds[] 
		{ 
			PropertyIds.StartDateTimeMember, 
			PropertyIds.EndDateTimeMember, 
			PropertyIds.SubjectMember, 
			PropertyIds.DescriptionMember,
			PropertyIds.AllDayEventMember,
			PropertyIds.ReminderEnabledMember, 
			PropertyIds.ReminderIntervalMember,
			PropertyIds.ReminderUnitsMember, 
			PropertyIds.OwnerKeyMember, 
			PropertyIds.DataKeyMember,
			PropertyIds.RecurrenceMember,
			PropertyIds.RecurrenceIdMember,
			PropertyIds.OriginalStartDateTimeMember,
			PropertyIds.AllPropertiesMember
		};

		/// <summary>
		/// Parsing always uses the invariant culture, with the optional format string and format
		/// provider below layered on top; the stripped-member flag from the conversion is
		/// discarded.
		/// </summary>
		internal object ConvertDateTimeHelper(object source, System.Type destinationType)
		{
			bool strippedMember;

			return DataBindingUtils.DataBindConvert(source, destinationType, CultureInfo.InvariantCulture, this.dateTimeFormatString, this.dateTimeFormatInfo, out strippedMember);
		}
        
		/// <summary>
		/// Builds a fresh appointment for one row of the bound list; isValidItem comes from the
		/// first DirtyItem(true) pass over that row, and the appointment is returned even when it
		/// is not valid.
		/// </summary>
		internal override IDataBoundItem DataBoundItemCreator(int listIndex, object listObject, out bool isValidItem)
		{
			Appointment newDataBoundAppointment = new Appointment(this.OwnerCalendarInfo, listIndex, listObject);;
			isValidItem = ((IDataBoundItem)newDataBoundAppointment).DirtyItem(true);
			return newDataBoundAppointment;
		}

		private string GetPropertyName(AppointmentsDataBindingPropertyId currentPropertyId)
		{
			return this.PropertyNames[(int)currentPropertyId];
		}

		/// <summary>
		/// Stores the member with its data-member prefix stripped, so two names that strip to the
		/// same text count as no change and raise nothing. A real change rebuilds the property
		/// descriptors before notifying, so listeners already see the new mapping.
		/// </summary>
		private void SetPropertyName(string name, AppointmentsDataBindingPropertyId currentPropertyId)
		{
			string strippedMember = DataBindingUtils.StripMember(name);
			
			if (strippedMember != this.PropertyNames[(int)currentPropertyId])
			{
				this.PropertyNames[(int)currentPropertyId] = strippedMember;
				
				this.InitializePropertyDescriptors();
				this.NotifyPropChange(notificationMapping[(int)currentPropertyId]);
			}
		}

		/// <summary>
		/// Specifies the data source field to which to bind the start date of the bound appointment objects. (Default: <b><see langword="null"/></b>).
		/// </summary>
		[DefaultValue(null)]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_StartDateTimeMember")]
		[LocalizedCategory("LC_Data")]
		public string StartDateTimeMember
		{
			get { return GetPropertyName(AppointmentsDataBindingPropertyId.StartDateTimeMember); }
			set { SetPropertyName(value, AppointmentsDataBindingPropertyId.StartDateTimeMember); }
		}

		/// <summary>
		/// Specifies the data source field to which to bind the end date of the bound appointment objects. (Default: <b><see langword="null"/></b>).
		/// </summary>
		[DefaultValue(null)]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_EndDateTimeMember")]
		[LocalizedCategory("LC_Data")]
		public string EndDateTimeMember
		{
			get { return GetPropertyName(AppointmentsDataBindingPropertyId.EndDateTimeMember); }
			set { SetPropertyName(value, AppointmentsDataBindingPropertyId.EndDateTimeMember); }
		}

		/// <summary>
		/// Specifies the data source field to which to bind the subject of the bound appointment objects. (Default: <b><see langword="null"/></b>).
		/// </summary>
		[DefaultValue(null)]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_SubjectMember")]
		[LocalizedCategory("LC_Data")]
		public string SubjectMember
		{
			get { return GetPropertyName(AppointmentsDataBindingPropertyId.SubjectMember); }
			set { SetPropertyName(value, AppointmentsDataBindingPropertyId.SubjectMember); }
		}

		/// <summary>
		/// Specifies the data source field to which to bind the description of the bound appointment objects. (Default: <b><see langword="null"/></b>).
		/// </summary>
		[DefaultValue(null)]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_DescriptionMember")]
		[LocalizedCategory("LC_Data")]
		public string DescriptionMember
		{
			get { return GetPropertyName(AppointmentsDataBindingPropertyId.DescriptionMember); }
			set { SetPropertyName(value, AppointmentsDataBindingPropertyId.DescriptionMember); }
		}

		/// <summary>
		/// Specifies the data source field to which to bind the AllDayEvent property of the bound appointment objects. The provided field should evaluate to <i><b>true</b></i> if the associated appointment is an all day event and <i><b>false</b></i> if it is a regular appointment. (Default: <b><see langword="null"/></b>).
		/// </summary>
		[DefaultValue(null)]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_AllDayEventMember")]
		[LocalizedCategory("LC_Data")]
		public string AllDayEventMember
		{
			get { return GetPropertyName(AppointmentsDataBindingPropertyId.AllDayEventMember); }
			set { SetPropertyName(value, AppointmentsDataBindingPropertyId.AllDayEventMember); }
		}

		/// <summary>
		/// Specifies the data source field to which to bind the reminder enabled of the bound appointment objects. The provided field should evaluate to <i><b>true</b></i> if the associated appointment has a reminder and <i><b>false</b></i> if it does not. (Default: <b><see langword="null"/></b>).
		/// </summary>
		[DefaultValue(null)]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_ReminderEnabledMember")]
		[LocalizedCategory("LC_Data")]
		public string ReminderEnabledMember
		{
			get { return GetPropertyName(AppointmentsDataBindingPropertyId.ReminderEnabledMember); }
			set { SetPropertyName(value, AppointmentsDataBindingPropertyId.ReminderEnabledMember); }
		}

		/// <summary>
		/// Specifies the data source field to which to bind the reminder interval of the bound appointment objects. (Default: <b><see langword="null"/></b>).
		/// </summary>
		[DefaultValue(null)]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_ReminderIntervalMember")]
		[LocalizedCategory("LC_Data")]
		public string ReminderIntervalMember
		{
			get { return GetPropertyName(AppointmentsDataBindingPropertyId.ReminderIntervalMember); }
			set { SetPropertyName(value, AppointmentsDataBindingPropertyId.ReminderIntervalMember); }
		}

		/// <summary>
		/// Specifies the data source field to which to bind the ReminderUnits property of the bound appointment objects. (Default: <b><see langword="null"/></b>).
		/// </summary>
		[DefaultValue(null)]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_ReminderUnitsMember")]
		[LocalizedCategory("LC_Data")]
		public string ReminderUnitsMember
		{
			get { return GetPropertyName(AppointmentsDataBindingPropertyId.ReminderUnitsMember); }
			set { SetPropertyName(value, AppointmentsDataBindingPropertyId.ReminderUnitsMember); }
		}

		/// <summary>
		/// Specifies the data source field to which to bind the OwnerKey property of the bound appointment objects. (Default: <b><see langword="null"/></b>).
		/// </summary>
		[DefaultValue(null)]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_OwnerKeyMember")]
		[LocalizedCategory("LC_Data")]
		public string OwnerKeyMember
		{
			get { return GetPropertyName(AppointmentsDataBindingPropertyId.OwnerKeyMember); }
			set { SetPropertyName(value, AppointmentsDataBindingPropertyId.OwnerKeyMember); }
		}

		/// <summary>
		/// Specifies the data source field to which to bind the DataKey object of the bound appointment objects. (Default: <b><see langword="null"/></b>).
		/// </summary>
		[DefaultValue(null)]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_DataKeyMember")]
		[LocalizedCategory("LC_Data")]
		public string DataKeyMember
		{
			get { return GetPropertyName(AppointmentsDataBindingPropertyId.DataKeyMember); }
			set { SetPropertyName(value, AppointmentsDataBindingPropertyId.DataKeyMember); }
		}

		/// <summary>
		/// Specifies the data source field to which to bind the recurrence property of the bound appointment objects. The provided field should either evaluate to <i><b>true</b></i> if the associated appointment is recurring and <i><b>false</b></i> if it does not, or it should evaluate to a string value that can be parsed to obtain a valid <see cref="RecurrencePattern"/>. (Default: <b><see langword="null"/></b>).
		/// </summary>
		[DefaultValue(null)]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_RecurrenceMember")]
		[LocalizedCategory("LC_Data")]
		public string RecurrenceMember
		{
			get { return GetPropertyName(AppointmentsDataBindingPropertyId.RecurrenceMember); }
			set { SetPropertyName(value, AppointmentsDataBindingPropertyId.RecurrenceMember); }
		}

		/// <summary>
		/// Specifies the data source field to which to bind the recurrence Id property of the bound appointment objects. (Default: <b><see langword="null"/></b>).
		/// </summary>
		[DefaultValue(null)]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_RecurrenceIdMember")]
		[LocalizedCategory("LC_Data")]
		public string RecurrenceIdMember
		{
			get { return GetPropertyName(AppointmentsDataBindingPropertyId.RecurrenceIdMember); }
			set { SetPropertyName(value, AppointmentsDataBindingPropertyId.RecurrenceIdMember); }
		}

		/// <summary>
		/// Specifies the data source field to which to bind the original start time property of the bound appointment objects. (Default: <b><see langword="null"/></b>).
		/// </summary>
		[DefaultValue(null)]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_OriginalStartDateTimeMember")]
		[LocalizedCategory("LC_Data")]
		public string OriginalStartDateTimeMember
		{
			get { return GetPropertyName(AppointmentsDataBindingPropertyId.OriginalStartDateTimeMember); }
			set { SetPropertyName(value, AppointmentsDataBindingPropertyId.OriginalStartDateTimeMember); }
		}

		/// <summary>
		/// Specifies the data source field which contains data for all the appointment properties that can also be specified with their own AppointmentsDataBinding properties. Appointment data in this member will take priority over individual appointment properties wherever there is overlap.
		/// </summary>
		[DefaultValue(null)]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_AllPropertiesMember")]
		[LocalizedCategory("LC_Data")]
		public string AllPropertiesMember
		{
			get { return GetPropertyName(AppointmentsDataBindingPropertyId.AllPropertiesMember); }
			set { SetPropertyName(value, AppointmentsDataBindingPropertyId.AllPropertiesMember); }
		}

		/// <summary>
		/// Used together with DateTimeFormatInfo in ConvertDateTimeHelper; null leaves parsing to
		/// the invariant culture alone.
		/// </summary>
		[DefaultValue(null)]
		[LocalizedDescription("LD_AppointmentsDataBinding_P_DateTimeFormatString")]
		[LocalizedCategory("LC_Data")]
		public string DateTimeFormatString
		{
			get
			{
				return this.dateTimeFormatString;
			}
			set
			{
				// Equal reassignments raise no notification.
				if(value!= this.dateTimeFormatString)
				{
					this.dateTimeFormatString = value;
					this.NotifyPropChange(PropertyIds.DateTimeFormatString);
				}
			}
		}

		/// <summary>
		/// Hidden from the designer and never serialized, so it has to be set again in code at run
		/// time.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IFormatProvider DateTimeFormatInfo
		{
			get
			{
				return this.dateTimeFormatInfo;
			}
			set
			{
				if(value!= this.dateTimeFormatInfo)
				{
					this.dateTimeFormatInfo = value;
					this.NotifyPropChange(PropertyIds.DateTimeFormatInfo);
				}
			}
		}

		/// <summary>
		/// Compares each value against its own default, so the two serialization modes count as
		/// changed only when they differ from their initializers; DateTimeFormatInfo is never
		/// considered.
		/// </summary>
		public bool ShouldSerialize()
		{
			return 
				this.StartDateTimeMember!=null ||
				this.EndDateTimeMember!=null ||
				this.SubjectMember!=null ||
				this.DescriptionMember!=null ||
				this.AllDayEventMember!=null ||
				this.ReminderEnabledMember!=null ||
				this.ReminderIntervalMember!=null ||
				this.ReminderUnitsMember!=null ||
				this.OwnerKeyMember!=null ||
				this.DataKeyMember!=null ||
				this.RecurrenceMember!=null ||
				this.RecurrenceIdMember!=null ||
				this.OriginalStartDateTimeMember!=null ||
				this.AllPropertiesMember!=null ||
				this.DateTimeFormatString!=null ||
				this.allPropertiesMemberSerializationMode != DateSerializationMode.SerializeDatesAsUniversalTime ||
				this.dateMembersSerializationMode != DateSerializationMode.SerializeDatesAsLocalTime ||
				base.ShouldSerialize();
		}

		/// <summary>
		/// Setting this raises no change notification and does not rebind existing items.
		/// </summary>
		[LocalizedDescription("LD_AppointmentsAdapter_P_AllPropertiesMemberSerializationMode")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue(DateSerializationMode.SerializeDatesAsUniversalTime)]
		public DateSerializationMode AllPropertiesMemberSerializationMode
		{
			get { return this.allPropertiesMemberSerializationMode; }
			set
			{
				this.allPropertiesMemberSerializationMode = value;
			}
		}

		/// <summary>
		/// Like the property above, assigning this notifies nothing; items already bound keep their
		/// converted values.
		/// </summary>
		[LocalizedDescription("LD_AppointmentsAdapter_P_DateMembersSerializationMode")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue(DateSerializationMode.SerializeDatesAsLocalTime)]
		public DateSerializationMode DateMembersSerializationMode
		{
			get { return this.dateMembersSerializationMode; }
			set
			{
				this.dateMembersSerializationMode = value;
			}
		}
	}
}
