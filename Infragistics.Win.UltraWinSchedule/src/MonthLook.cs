#region Using directives
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Globalization;

using TypeConverter = Infragistics.Win.Design.SubObjectTypeConverter;
using System.Reflection;
using System.ComponentModel.Design.Serialization;


#endregion // Using directives
namespace Infragistics.Win.UltraWinSchedule
{


	#region MonthLook

	/// <summary>
	/// This object allows month specific appearances, and days of month specific appearances, as well as identifying the month,
	/// When month specific information is supplied by a user, it should be supplied in a MonthLook object for a particular month.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(MonthLookTypeConverter))]
	public class MonthLook : SubObjectBase, ISerializable
	{
		#region MonthLookTypeConverter

		/// <summary>
		/// A type converter that supports both string and InstanceDescriptor conversions.
		/// </summary>
		public sealed class MonthLookTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Determines if we can convert to the destintion type.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
			/// <returns>True if conversion is possible.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// The forms designer asks for InstanceDescriptor to generate constructor code for
				// this object; claiming support here lets ConvertTo below supply it.
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts the specified value object to the specified type.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="culture">A CultureInfo object.</param>
			/// <param name="value">The Object to convert.</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_28"));

				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) &&
					value is MonthLook)
				{
					MonthLook monthLook = (MonthLook)value;

					// Only the month goes into the generated constructor call; the appearances are
					// serialized separately as content, so the descriptor is marked incomplete
					// with false.
					ConstructorInfo constructorInfo = typeof(MonthLook).GetConstructor(new Type[] { typeof(YearMonthEnum) });
					if (constructorInfo != null)
						return new InstanceDescriptor(constructorInfo, new object[] { monthLook.month }, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		} 

		#endregion // MonthLookTypeConverter

		#region Serialization Consts
		private const string serializeTag = "Tag";
		private const string serializeAppearance = "Appearance";
		private const string serializeDayAppearance = "DayAppearance";
		private const string serializeHeaderAppearance = "HeaderAppearance";
		private const string serializeMonth = "Month";
		private const string serializeDaysOfMonth = "DaysOfMonth";
		#endregion // Serialization Consts

		#region Private Data Members
		private UltraCalendarLook	owningCalendarLook			=	null;

		private AppearanceHolder	appearance					=	null;
		private AppearanceHolder	dayAppearance				=	null;
		private AppearanceHolder	headerAppearance			=	null;

		private YearMonthEnum		month						=	YearMonthEnum.January;
		private DaysOfMonthLookCollection daysOfMonth			=	null;

		#endregion // Private Data Members

		#region Constructor/Destructor
		/// <summary>
		/// Constructor takes a YearMonthEnum and creates a MonthLook.
		/// </summary>
		/// <param name="month">Enum used to identify the month of the year.</param>
		public MonthLook(YearMonthEnum month)
		{
			this.month = month;
		}

		internal MonthLook(UltraCalendarLook owningCalendarLook, YearMonthEnum month)
		{
			this.month = month;
			this.owningCalendarLook = owningCalendarLook;
		}

		#region Deserialization Constructor

		/// <summary>
		/// Constructor use to recreate serialized object.
		/// </summary>
		protected MonthLook(SerializationInfo info, StreamingContext context)
		{
			// Reset runs before any entry is read, so a property missing from the stream keeps its
			// default value instead of an unset state.
			Reset();

			#region Loop through entries

			// if serialize with a base class then need to set fields accordingly
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case serializeMonth:
					{
						// An out-of-range stored month is skipped rather than cast, so month keeps
						// its January default instead of holding an undefined enum value.
						int val = (int)Utils.DeserializeProperty(entry, typeof(YearMonthEnum), month);
						if (!Enum.IsDefined(typeof(YearMonthEnum), val))
							continue;
						month = (YearMonthEnum)val;
                        break;
					}

                    case serializeDaysOfMonth:
                        daysOfMonth = (DaysOfMonthLookCollection)Utils.DeserializeProperty(entry, typeof(DaysOfMonthLookCollection), daysOfMonth);
                        if (daysOfMonth != null)
                            daysOfMonth.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                        break;

					case serializeAppearance:
						appearance = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), appearance);
						if (appearance != null)
							appearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
						break;

					case serializeDayAppearance:
						dayAppearance = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), dayAppearance);
						if (dayAppearance != null)
							dayAppearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
						break;

					case serializeHeaderAppearance:
						headerAppearance = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), headerAppearance);
						if (headerAppearance != null)
							headerAppearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
						break;

					case serializeTag:
						base.DeserializeTag(entry);
						break;

					// The message is built but never thrown or logged, so unknown entries are
					// effectively ignored and deserialization continues.
					default:
						StringBuilder msg = new StringBuilder();

						msg.Append("Invalid entry in de-serialization constructor.\n\r");

						msg.Append("Object being de-serialized:");
						msg.Append(this.GetType().Name);
						msg.Append("\n\r");

						msg.Append("Invalid Entry:");
						msg.Append(entry.ObjectType.Name);
						msg.Append("\n\r");
						break;
				}
			}
			#endregion Loop through entries
		}

		#endregion // Deserialization Constructor

		#endregion // Constructor/Destructor

		#region Serialization
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Month is always written, even when nothing else is, so the deserialized object can
			// be placed back in its slot of the twelve-month collection.
			Utils.SerializeProperty(info, MonthLook.serializeMonth, month);
			base.SerializeTag	(info);

			if (this.ShouldSerializeAppearance())
				Utils.SerializeProperty(info, MonthLook.serializeAppearance, this.appearance);

			if (this.ShouldSerializeDayAppearance())
				Utils.SerializeProperty(info, MonthLook.serializeDayAppearance, this.dayAppearance);

			if (this.ShouldSerializeHeaderAppearance())
				Utils.SerializeProperty(info, MonthLook.serializeHeaderAppearance, this.headerAppearance);

            if ( this.ShouldSerializeDaysOfMonth() )
                Utils.SerializeProperty(info, serializeDaysOfMonth, this.daysOfMonth);
		}

		#endregion Serialization

		#region Misc

		/// <summary>
		/// Called when this look is attached to an owner. Holders that already exist are repointed
		/// at the owner's shared Appearances collection, so appearances restored by deserialization
		/// resolve against it.
		/// </summary>
		internal void InitCalendarLook(UltraCalendarLook owningCalendarLook)
		{
			this.owningCalendarLook = owningCalendarLook;
			if (this.owningCalendarLook != null)
			{
				if (this.appearance	!= null)
					this.appearance.Collection		= this.CalendarLook.Appearances;	

				if (this.dayAppearance	!= null)
					this.dayAppearance.Collection	= this.CalendarLook.Appearances;	

				if (this.headerAppearance != null)
					this.headerAppearance.Collection	= this.CalendarLook.Appearances;	
			}

			// Runs even when the owner is null, passing null down to the days-of-month collection.
			if (this.daysOfMonth != null)
			{
				daysOfMonth.InitCalendarLook(CalendarLook);
			}
		}
		#endregion // Misc

		/// <summary>
		/// Read only property that returns the Calendar Look object assigned to this month Look object
		/// (A month Look object has to be assigned to the Months object in a Calendar Look object for this to return a non-null object).
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public UltraCalendarLook CalendarLook { get { return this.owningCalendarLook; } }

		#region Appearance

		/// <summary>
		/// Gets/Sets the appearance object that determines the overall appearance or char
		/// </summary>
		[LocalizedDescription("LD_MonthLook_P_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase Appearance
		{
			// The holder is created lazily on first read, so a month nobody styled allocates
			// nothing and serializes nothing.
			get
			{
				if (this.appearance == null)
				{
					this.appearance = new AppearanceHolder();
					this.appearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// The Collection is reassigned on every access because the owner may have been
				// attached after the holder was created.
				if (this.CalendarLook != null)
					this.appearance.Collection = this.CalendarLook.Appearances;

				return this.appearance.Appearance;
			}
			set
			{ 
				// The assignment is skipped only when the same appearance is already held, so
				// setting an equal value raises no change notification.
				if (this.appearance == null ||
						this.appearance.HasAppearance == false ||
						value != this.appearance.Appearance)
				{
					if (this.appearance == null)
					{
						this.appearance = new AppearanceHolder();
						this.appearance.SubObjectPropChanged	+= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if (this.CalendarLook != null)
						this.appearance.Collection = this.CalendarLook.Appearances;

					this.appearance.Appearance = value;
					NotifyPropChange( PropertyIds.Appearance );
				}  
			}
		}
		#endregion // Appearance

		#region DayAppearance

		/// <summary>
		/// Gets/Sets the appearance object that determines the overall appearance or char
		/// </summary>
		[LocalizedDescription("LD_MonthLook_P_DayAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase DayAppearance
		{
			get
			{
				if (this.dayAppearance == null)
				{
					this.dayAppearance = new AppearanceHolder();
					this.dayAppearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if (this.CalendarLook != null)
					this.dayAppearance.Collection = this.CalendarLook.Appearances;

				return this.dayAppearance.Appearance;
			}
			set
			{ 
				if (this.dayAppearance == null ||
					this.dayAppearance.HasAppearance == false ||
					value != this.dayAppearance.Appearance)
				{
					if (this.dayAppearance == null)
					{
						this.dayAppearance = new AppearanceHolder();
						this.dayAppearance.SubObjectPropChanged	+= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if (this.CalendarLook != null)
						this.dayAppearance.Collection = this.CalendarLook.Appearances;

					this.dayAppearance.Appearance = value;
					NotifyPropChange( PropertyIds.DayAppearance );
				}
			}
		}
		#endregion // DayAppearance

		#region HeaderAppearance

		/// <summary>
		/// Gets/Sets the appearance object used to specify the appearance of the month month view.
		/// </summary>
		[LocalizedDescription("LD_MonthLook_P_HeaderAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase HeaderAppearance
		{
			get
			{
				if (this.headerAppearance == null)
				{
					this.headerAppearance = new AppearanceHolder();
					this.headerAppearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if (this.CalendarLook != null)
					this.headerAppearance.Collection = this.CalendarLook.Appearances;

				return this.headerAppearance.Appearance;
			}
			set
			{ 
				if (this.headerAppearance == null ||
					this.headerAppearance.HasAppearance == false ||
					value != this.headerAppearance.Appearance)
				{
					if (this.headerAppearance == null)
					{
						this.headerAppearance = new AppearanceHolder();
						this.headerAppearance.SubObjectPropChanged	+= new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}
					
					if (this.CalendarLook != null)
						this.headerAppearance.Collection = this.CalendarLook.Appearances;

					this.headerAppearance.Appearance = value;
					NotifyPropChange( PropertyIds.HeaderAppearance );
				}
			}
		}
		#endregion // HeaderAppearance

		#region HasAppearance

		/// <summary>
		/// Determines if this object has a Appearance
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAppearance
		{
			// False both when the holder was never created and when it exists but holds no
			// appearance; reading Appearance creates the holder without making this true.
			get {  return ( ( this.appearance != null ) && 
							( this.appearance.HasAppearance ) ); }
		}	

		/// <summary>
		/// Used internally by the XmlSerializer to determine when to serialize this property
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			return ( this.HasAppearance && this.appearance.ShouldSerialize() );
		}
	
		/// <summary>
		/// Used by the designer to reset the property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAppearance()
		{
			// Nothing to clear when no appearance is set, and this skips a needless change
			// notification.
			if ( this.HasAppearance )
			{	
				this.appearance.Reset();	
				NotifyPropChange( PropertyIds.Appearance );
			}
		}
		#endregion // HasAppearance

		#region HasDayAppearance

		/// <summary>
		/// Determines if this object has a Appearance
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasDayAppearance
		{
			get {  return ( ( this.dayAppearance != null ) && 
				( this.dayAppearance.HasAppearance ) ); }
		}	

		/// <summary>
		/// Used internally by the XmlSerializer to determine when to serialize this property
		/// </summary>
		protected bool ShouldSerializeDayAppearance()
		{
			return ( this.HasDayAppearance && this.dayAppearance.ShouldSerialize() );
		}
	
		/// <summary>
		/// Used by the designer to reset the property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDayAppearance()
		{
			if ( this.HasDayAppearance )
			{	
				this.dayAppearance.Reset();	
				NotifyPropChange( PropertyIds.DayAppearance );
			}
		}
		#endregion // HasDayAppearance

		#region HasHeaderAppearance

		/// <summary>
		/// Determines if this object has a Appearance
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasHeaderAppearance
		{
			get {  return ( ( this.headerAppearance != null ) && 
				( this.headerAppearance.HasAppearance ) ); }
		}	

		/// <summary>
		/// Used internally by the XmlSerializer to determine when to serialize this property
		/// </summary>
		protected bool ShouldSerializeHeaderAppearance()
		{
			return ( this.HasHeaderAppearance && this.headerAppearance.ShouldSerialize() );
		}
	
		/// <summary>
		/// Used by the designer to reset the property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetHeaderAppearance()
		{
			if ( this.HasHeaderAppearance )
			{	
				this.headerAppearance.Reset();	
				NotifyPropChange( PropertyIds.HeaderAppearance );
			}
		}
		#endregion // HasHeaderAppearance

		#region Month
		
		/// <summary>
		/// Gets the month constant for this object.
		/// </summary>
		[LocalizedDescription("LD_MonthLook_P_Month")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public YearMonthEnum Month { get { return this.month; } }
		#endregion // Month

		#region Reset/ShouldSerialize

		/// <summary>
		/// Used to reset all the properties of this object.
		/// </summary>
		public void Reset()
		{
			this.ResetTag();
			this.ResetAppearance();
			this.ResetDayAppearance();
			this.ResetHeaderAppearance();
			this.ResetDaysOfMonth();
		}

		/// <summary>
		/// Used to determine when any properties of this object have been changed.
		/// </summary>
		/// <returns>Returns true if any property of this object would get serialized or codegened.</returns>
		public bool ShouldSerialize()
		{
			// True if any single part differs from its default; the collection uses this to decide
			// whether to persist this month at all.
			return this.ShouldSerializeTag() ||
					this.ShouldSerializeAppearance() ||
					this.ShouldSerializeDayAppearance() ||
					this.ShouldSerializeHeaderAppearance() ||
					this.ShouldSerializeDaysOfMonth();

		}
		#endregion // Reset/ShouldSerialize

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when the specified subobject is modified.
		/// </summary>
		/// <param name="propChange">Event arguments</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// A change is matched to whichever holder's root appearance raised it, so listeners
			// receive the specific property id instead of a generic one.
			if ( this.HasAppearance && propChange.Source == this.appearance.RootAppearance )
			{
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
				return;
			}
			else if ( this.HasDayAppearance && propChange.Source == this.dayAppearance.RootAppearance )
			{
				this.NotifyPropChange( PropertyIds.DayAppearance, propChange );
				return;
			}
			else if ( this.HasHeaderAppearance && propChange.Source == this.headerAppearance.RootAppearance )
			{
				this.NotifyPropChange( PropertyIds.HeaderAppearance, propChange );
				return;
			}
			else  if (propChange.Source == this.daysOfMonth)
				NotifyPropChange( PropertyIds.DaysOfMonthLook, propChange);

		}

		#endregion // OnSubObjectPropChanged

		#region DaysOfMonth

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		internal DaysOfMonthLookCollection DaysOfMonth
		{
			get
			{
				// Created lazily with the current owner, which may still be null if the look is
				// not yet attached.
				if (this.daysOfMonth == null)
				{
					this.daysOfMonth = new DaysOfMonthLookCollection(this.CalendarLook);
					this.daysOfMonth.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

				}
				return this.daysOfMonth;
			}
		}

		internal bool ShouldSerializeDaysOfMonth()
		{
			return this.daysOfMonth != null && this.daysOfMonth.ShouldSerialize();
		}

		internal void ResetDaysOfMonth()
		{
			if (this.daysOfMonth != null)
				this.daysOfMonth.Reset();
		}
		#endregion // DaysOfMonth

		#region ToString

		/// <summary>
		/// Returns the text representation of this object.
		/// </summary>
		public override string ToString()
		{
			// Month is padded to two characters so entries line up in lists, e.g. " 3 - March".
			// The name comes from the current culture, not the invariant one.
			return String.Format("MonthLook [{0}] - {1}", ((int)month).ToString().PadLeft(2), CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName((int)month));
		}
		#endregion // ToString

		
	}
	#endregion // MonthLook
}
