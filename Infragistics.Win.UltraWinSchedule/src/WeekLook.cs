using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Text;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Provides properties related to the formatting of a given week in the spin box of an <see cref="TimeNavigator"/>,
	/// or properties related to formatting the display of a specified week in an instance of the <see cref="UltraDayView"/> control.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// The <b>WeekLook</b> class lets you specify custom formatting for either an individual week in  an <see cref="UltraMonthViewMulti"/> control, or 
	/// a particular week number in the <see cref="TimeNavigator"/> control or an <i>ultraMonthViewMulti</i> control.
	/// </p>
	/// <p class="body">
	/// To create a <b>WeekLook</b> object: 
	/// </p>
	/// <p class="body">
	/// <ol>
	/// <li>Invoke the <see cref="UltraMonthViewMulti.CalendarLook"/> property for either an <i>ultraTimeNavigator</i> or an <i>ultraMonthViewMulti</i> control instance in which the 
	/// <b>WeekLook</b> object will be used.  This will return a <see cref="UltraCalendarLook"/> object.</li>
	/// <li>Invoke the correct overload of the <see cref="UltraCalendarLook.CreateWeekLook(int)">UltraCalendarLook.CreateWeekLook</see> method to create the <b>WeekLook</b> object.
	/// </li>
	/// </ol>
	/// </p>
	/// <p class="body">
	/// If the <b>WeekLook's</b> <see cref="WeekNumber"/> property is set to <i>-1</i>, all the weeks in the <b>UltraCalendarLook</b> will reference it.
	/// If the <b>WeekLook's</b> <see cref="WeekNumber"/> property is set to a specific week number, only that specific week will reference it.  The default value of the <see cref="WeekNumber"/>
	/// property is <i>1</i>.
	/// </p>
	/// </remarks>
	[Serializable()]
	[TypeConverter(typeof(WeekLook.WeekLookTypeConverter))]
	public class WeekLook : SubObjectBase, ISerializable
	{
		#region Private Members

		/// <summary>
		/// Entry names used in the serialization stream. Writer and reader must use the same
		/// strings.
		/// </summary>
		private const string serializeTag				= "Tag";
		private const string serializeAppearance		= "Appearance";
		private const string serializeDayAppearance		= "DayAppearance";
		private const string serializeHeaderAppearance	= "HeaderAppearance";
		private const string serializeWeekNumber		= "WeekNumber";

		// owning calendar look object
		private UltraCalendarLook owningCalendarLook = null;	

		// Object to encapsulate behavior when accessing the appearance properties
		private AppearanceHolder dayAppearance		= null;
		private AppearanceHolder headerAppearance	= null;
		private AppearanceHolder appearance			= null;

		// the week number being formatted
		private int weekNumber = 1;
		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="weekNumber">Specifies the associated week number.</param>
		public WeekLook( int weekNumber )
		{
			// Public constructor used by designer-generated code through the type converter. It
			// leaves the week look unattached until InitCalendarLook runs.
			this.weekNumber = weekNumber;
		}

		internal WeekLook( UltraCalendarLook owningCalendarLook, int weekNumber )
		{	
			this.weekNumber = weekNumber;
			this.owningCalendarLook = owningCalendarLook;
		}

		#endregion Constructors

		#region DeSerialization Constructor

		/// <summary>
		/// Constructor for deserializing the object.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected WeekLook( SerializationInfo info, StreamingContext context )
		{
			// Reset runs while every appearance holder is still null, so it only clears the tag
			// and the values read from the stream follow.
			this.Reset();

			foreach ( SerializationEntry entry in info )
			{
				switch( entry.Name )
				{
					case serializeWeekNumber:
						this.weekNumber = (int) Utils.DeserializeProperty( entry, typeof( int ), this.weekNumber );
						break;
					case serializeAppearance:
						// The holders are deserialized without a Collection. InitCalendarLook
						// attaches them to the owning look's Appearances later.
						this.appearance = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), this.appearance );
						break;
					case serializeDayAppearance:
						this.dayAppearance = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), this.dayAppearance );
						break;
					case serializeHeaderAppearance:
						this.headerAppearance = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), this.headerAppearance );
						break;
					case serializeTag:
						this.DeserializeTag( entry );
						break;
					// An unknown entry is skipped. The warning text is built but never reported.
					default:
					{
						StringBuilder warning = new StringBuilder();
						warning.Append( "Invalid entry in de-serialization constructor.\n\r" );
						warning.Append( "Object being de-serialized:" + this.GetType().Name + "\n\r");
						warning.Append( "Invalid Entry:" + entry.ObjectType.Name + "\n\r");
						break;
					}
				}
			}
		}

		#endregion DeSerialization Constructor		

		#pragma warning disable 1591

		/// <summary>
		/// WeekNumber is always written because the deserializer and the converter rebuild the
		/// object from it. Appearances are written only when set and non-default.
		/// </summary>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			Utils.SerializeProperty( info, serializeWeekNumber, this.weekNumber );

			this.SerializeTag( info );

			// serialize the skinnable appearances
			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, serializeAppearance, this.appearance );

			if ( this.ShouldSerializeDayAppearance() )
				Utils.SerializeProperty( info, serializeDayAppearance, this.dayAppearance );

			if ( this.ShouldSerializeHeaderAppearance() )
				Utils.SerializeProperty( info, serializeHeaderAppearance, this.headerAppearance );
		}

		#pragma warning restore 1591
		#region WeekLookTypeConverter

		/// <summary>
		/// Provides a method to convert the <see cref="WeekLook"/> object to
		/// source code.
		/// </summary>
		public sealed class WeekLookTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Determines whether this converter can convert an object in the given source type to the native type of the converter using the context.
			/// </summary>
			/// <param name="context">A formatter context. This object can be used to get additional information about the environment</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
			/// <returns> true if this converter can perform the conversion; otherwise, false.</returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				// Lets the designer emit 'new WeekLook(weekNumber)' in generated code.
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts the given value object to the specified type, using the specified context and culture information.
			/// </summary>
			/// <param name="context">A formatter context. This object can be used to get additional information about the environment this converter is being called from.</param>
			/// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
			/// <param name="value">The Object to convert.</param>
			/// <param name="destinationType">The type to convert the object to.</param>
			/// <returns> An Object that represents the converted value.</returns>
			/// <exception cref="ArgumentNullException">destinationType is null.</exception>
			/// <exception cref="NotSupportedException">The conversion cannot be performed.</exception> 
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				// Throws only on a null destination type. Other types and values fall through to
				// the base converter.
				if ( destinationType == null )
					throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_28" ) );

				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) && value is WeekLook )
				{
					WeekLook weekLook = (WeekLook)value;

					// Resolves the public WeekLook(int) constructor, which must stay public and
					// single-argument.
					ConstructorInfo ctor = typeof( WeekLook ).GetConstructor( new Type[]{ typeof( int ) } );

					if ( ctor != null )
						return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ctor, new object[] { weekLook.weekNumber }, false );
				}

				// Always call base, in case of an exception.
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion WeekLookTypeConverter

		#region Methods

		#region Internal
		/// <summary>
		/// Re-points every existing holder to the new look's Appearances. Holders that have not
		/// been created yet are attached lazily by the property getters.
		/// </summary>
		internal void InitCalendarLook( UltraCalendarLook owningCalendarLook )
		{
			// set the calendarlook
			this.owningCalendarLook = owningCalendarLook;

			// hook up the appearance holder collection
			if ( this.owningCalendarLook != null )
			{
				// Holders are only re-pointed when a look is given. Passing null clears the owner
				// but leaves each holder pointing at its old collection.
				if ( this.appearance != null )
					this.appearance.Collection = this.CalendarLook.Appearances;

				if ( this.dayAppearance != null )
					this.dayAppearance.Collection = this.CalendarLook.Appearances;

				if ( this.headerAppearance != null )
					this.headerAppearance.Collection = this.CalendarLook.Appearances;
			}
		}
		#endregion Internal

		#region Public

		#region CalendarLook

		/// <summary>
		/// Returns the <see cref="UltraCalendarLook"/> that owns the object.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraCalendarLook CalendarLook
		{
			get
			{
				return this.owningCalendarLook;
			}
		}

		#endregion CalendarLook

		#region Appearance

		/// <summary>
		/// Determines the appearance of calendar week.    
		/// </summary> 
		/// <remarks>
		/// <p class="body">
		/// To create a <see cref="WeekLook"/> <see cref="Appearance"/> object:
		/// <ol>
		/// <li>Create a new <see cref="WeekLook"/> object, and then invoke the
		/// correct overload of the <see cref="UltraCalendarLook.CreateWeekLook(int)">UltraCalendarLook.CreateWeekLook</see> method on one 
		/// of the following intstances: an <see cref="TimeNavigator"/> control, or an <i>ultraMonthViewMulti</i> control.</li>
		/// <li>To set any <b>Appearance</b> options for a particular <b>WeekLook</b>, invoke the <see cref="UltraCalendarLook.WeekLooks"/> property and get the
		/// <see cref="UltraCalendarLooksCollection"/> collection.  Then invoke the <b>Appearance</b> property and set any of the attributes.
		/// </li>
		/// </ol>
		/// </p>
		/// <p class="body">
		/// By default, the <b>Appearance</b> settings for a <b>WeekLook</b> are inherited from the <see cref="UltraCalendarLook.Appearance"/> setting.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_WeekLook_P_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{
				// Lazy creation that subscribes once, so changes inside the appearance reach
				// OnSubObjectPropChanged.
				if ( this.appearance == null )
				{
					this.appearance = new AppearanceHolder( );
					this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Re-attached on every read because the owning look may have been set after the
				// holder was created.
				if ( this.CalendarLook != null )
					this.appearance.Collection = this.CalendarLook.Appearances;
			
				return this.appearance.Appearance;
			}

			set
			{				
				// Assigns and notifies when there is no holder, the holder is empty, or the value
				// differs. Setting the current value again is silent.
				if ( this.appearance == null 
						|| ! this.appearance.HasAppearance 
						|| value != this.appearance.Appearance )
				{
					if ( this.appearance == null )
					{
						this.appearance = new AppearanceHolder( );
						this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.CalendarLook != null )
						this.appearance.Collection = this.CalendarLook.Appearances;

					this.appearance.Appearance = value;

					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}
		#endregion Appearance

		#region HasAppearance

		/// <summary>
		/// Returns a boolean value indicating if the <see cref="Appearance"/> property has been set
		/// on the specified <see cref="WeekLook"/> object.
		/// </summary> 
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance 
		{
			get
			{	
				return this.appearance != null && this.appearance.HasAppearance; 
			}
		}

		#endregion HasAppearance

		#region ShouldSerializeAppearance

		/// <summary>
		/// Determines whether the <see cref="Appearance"/> property is persisted.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeAppearance()
		{
			// Persisted only when an appearance exists and holds non-default settings.
			return this.HasAppearance && this.appearance.ShouldSerialize();
		}

		#endregion ShouldSerializeAppearance

		#region ResetAppearance

		/// <summary>
		/// Resets the <see cref="Appearance"/> property to its default state.
		/// </summary>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="WeekLook.ResetDayAppearance"/>
		/// <seealso cref="WeekLook.ResetHeaderAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			// A reset with no appearance set does nothing and raises no change.
			if ( this.HasAppearance )
			{
				this.appearance.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion ResetAppearance

		#region DayAppearance

		/// <summary>
		/// Determines the appearance of calendar days within a particular week.
		/// </summary>
		/// <remarks> 
		/// <p class="body">
		/// To create a <see cref="WeekLook"/> <see cref="DayAppearance"/> object:
		/// <ol>
		/// <li>Create a new <b>WeekLook</b> object, and then invoke the
		/// correct overload of the <see cref="UltraCalendarLook.CreateWeekLook(int)">UltraCalendarLook.CreateWeekLook</see> method on one 
		/// of the following instances: an <see cref="TimeNavigator"/> control, or an <i>ultraMonthViewMulti</i> control.</li>
		/// <li>To set any <b>DayAppearance</b> options, invoke the <see cref="UltraCalendarLook.WeekLooks"/> property and get the
		/// <see cref="UltraCalendarLooksCollection"/> collection.  Then invoke the <b>Appearance</b> property and set any of the attributes.
		/// </li>
		/// </ol>
		/// </p>
		/// <p class="body">
		/// By default, the <b>DayAppearance</b> settings for a <b>WeekLook</b> are inherited from the <see cref="UltraCalendarLook.DayAppearance"/> setting.
		/// </p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_WeekLook_P_DayAppearance")]
		public AppearanceBase DayAppearance
		{
			get
			{
                // Lazy creation that subscribes once, so changes inside the day appearance reach
                // OnSubObjectPropChanged.
                if (this.dayAppearance == null)
				{
					this.dayAppearance = new AppearanceHolder( );
					this.dayAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Re-attached on every read because the owning look may have been set after the
				// holder was created.
				if ( this.CalendarLook != null )
					this.dayAppearance.Collection = this.CalendarLook.Appearances;
			
				return this.dayAppearance.Appearance;
			}

			set
			{				
                // Assigns and notifies when there is no holder, the holder is empty, or the value
                // differs. Setting the current value again is silent.
                if (this.dayAppearance == null
						|| ! this.dayAppearance.HasAppearance 
						|| value != this.dayAppearance.Appearance )
				{
					if ( this.dayAppearance == null )
					{
						this.dayAppearance = new AppearanceHolder( );
						this.dayAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.CalendarLook != null )
						this.dayAppearance.Collection = this.CalendarLook.Appearances;

					this.dayAppearance.Appearance = value;

					this.NotifyPropChange( PropertyIds.DayAppearance );
				}
			}
		}
		#endregion DayAppearance

		#region HasDayAppearance

		/// <summary>
		/// Returns a boolean value indicating if the <see cref="DayAppearance"/> property has been set
		/// on the specified <see cref="WeekLook"/> object.
		/// </summary> 
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasDayAppearance 
		{
			get
			{	
				return this.dayAppearance != null && this.dayAppearance.HasAppearance; 
			}
		}

		#endregion HasDayAppearance

		#region ShouldSerializeDayAppearance

		/// <summary>
		/// Determines whether the <see cref="DayAppearance"/> property is persisted.
		/// </summary>
		protected bool ShouldSerializeDayAppearance()
		{
			// Persisted only when a day appearance exists and holds non-default settings.
			return this.HasDayAppearance && this.dayAppearance.ShouldSerialize( );
		}

		#endregion ShouldSerializeDayAppearance

		#region ResetDayAppearance

		/// <summary>
		/// Resets the <see cref="DayAppearance"/> property to its default state.
		/// </summary>
		/// <seealso cref="DayAppearance"/>
		/// <seealso cref="WeekLook.ResetAppearance"/>
		/// <seealso cref="WeekLook.ResetHeaderAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDayAppearance()
		{
			// A reset with no day appearance set does nothing and raises no change.
			if ( this.HasDayAppearance )
			{
				this.dayAppearance.Reset();
				this.NotifyPropChange( PropertyIds.DayAppearance );
			}
		}

		#endregion ResetDayAppearance

		#region HeaderAppearance

		/// <summary>
		/// Determines the appearance of the week in the <b>TimeNavigator</b> control (if any).  Determines the appearance of the calendar header in an <b>UltraMonthViewMulti</b> control.
		/// </summary> 
		/// <remarks>
		/// <p class="body">
		/// To create a <see cref="WeekLook"/> <see cref="HeaderAppearance"/> object:
		/// <ol>
		/// <li>Create a new <b>WeekLook</b> object, and then invoke the
		/// correct overload of the <see cref="UltraCalendarLook.CreateWeekLook(int)">UltraCalendarLook.CreateWeekLook</see> method on one 
		/// of the following instances: an <see cref="TimeNavigator"/> control, or an <i>ultraMonthViewMulti</i> control.</li>
		/// <li>To set any <b>HeaderAppearance</b> options, invoke the <see cref="UltraCalendarLook.WeekLooks"/> property and get the
		/// <see cref="UltraCalendarLooksCollection"/> collection.  Then invoke the <b>Appearance</b> property and set any of the attributes.
		/// </li>
		/// </ol>
		/// </p>
		/// <p class="body">
		/// By default, the <b>HeaderAppearance</b> setting for a <b>WeekLook</b> is inherited from the <see cref="UltraCalendarLook.HeaderAppearance"/>.
		/// </p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_WeekLook_P_HeaderAppearance")]
		public AppearanceBase HeaderAppearance
		{
			get
			{
				// Lazy creation that subscribes once, so changes inside the header appearance
				// reach OnSubObjectPropChanged.
				if ( this.headerAppearance == null )
				{
					this.headerAppearance = new AppearanceHolder( );
					this.headerAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Re-attached on every read because the owning look may have been set after the
				// holder was created.
				if ( this.CalendarLook != null )
					this.headerAppearance.Collection = this.CalendarLook.Appearances;
			
				return this.headerAppearance.Appearance;
			}

			set
			{				
				// Assigns and notifies when there is no holder, the holder is empty, or the value
				// differs. Setting the current value again is silent.
				if ( this.headerAppearance == null 
						|| ! this.headerAppearance.HasAppearance 
						|| value != this.headerAppearance.Appearance )
				{
					if ( this.headerAppearance == null )
					{
						this.headerAppearance = new AppearanceHolder( );
						this.headerAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( this.CalendarLook != null )
						this.headerAppearance.Collection = this.CalendarLook.Appearances;

					this.headerAppearance.Appearance = value;

					this.NotifyPropChange( PropertyIds.HeaderAppearance );
				}
			}
		}

		#endregion HeaderAppearance

		#region HasHeaderAppearance

		/// <summary>
		/// Returns a boolean value indicating if the <see cref="HeaderAppearance"/> property has been set
		/// on the specified <see cref="WeekLook"/> object.
		/// </summary> 
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHeaderAppearance 
		{
			get
			{	
				return this.headerAppearance != null && this.headerAppearance.HasAppearance; 
			}
		}

		#endregion HasHeaderAppearance

		#region ShouldSerializeHeaderAppearance

		/// <summary>
		/// Determines whether the <see cref="HeaderAppearance"/> property is persisted.
		/// </summary>
		protected bool ShouldSerializeHeaderAppearance()
		{
			// Persisted only when a header appearance exists and holds non-default settings.
			return this.HasHeaderAppearance && this.headerAppearance.ShouldSerialize( );
		}

		#endregion ShouldSerializeHeaderAppearance

		#region ResetHeaderAppearance

		/// <summary>
		/// Resets the <see cref="HeaderAppearance"/> property to its default state.
		/// </summary>
		/// <seealso cref="HeaderAppearance"/>
		/// <seealso cref="WeekLook.ResetAppearance"/>
		/// <seealso cref="WeekLook.ResetDayAppearance"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderAppearance()
		{
			// A reset with no header appearance set does nothing and raises no change.
			if ( this.HasHeaderAppearance )
			{
				this.headerAppearance.Reset();
				this.NotifyPropChange( PropertyIds.HeaderAppearance );
			}
		}

		#endregion ResetHeaderAppearance

		#region WeekNumber

		/// <summary>
		/// Returns an integer indicating the week's position in an <see cref="UltraCalendarLooksCollection"/> collection.
		/// </summary>
		[LocalizedDescription("LD_WeekLook_P_WeekNumber")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int WeekNumber
		{
			// Read-only after construction. Designer code restores it through the constructor, not
			// through this property, so the property is hidden from serialization.
			get
			{
				return this.weekNumber;
			}
		}

		#endregion WeekNumber

		#region Reset

		/// <summary>
		/// Resets the properties of a <see cref="WeekLook"/> object to their default values.
		/// </summary>
		/// <example>
		/// <code lang="CS" title="Resetting a WeekLook">
		/// this.ultraCalendarLook1.WeekLooks[-1].Reset();
		/// </code>
		/// </example>
		public void Reset()
		{
			// Each reset notifies only when its appearance was set, so resetting an untouched look
			// raises no change.
			this.ResetTag();

			this.ResetDayAppearance();
			this.ResetHeaderAppearance();
			this.ResetAppearance();
		}

		#endregion Reset

		#region ShouldSerialize

		/// <summary>
		/// Indicates if any of the properties were changed.
		/// </summary>
		/// <returns></returns>
		public bool ShouldSerialize()
		{
			// True when any one part differs from its default. The same per-part checks decide
			// what GetObjectData writes.
			return
				this.ShouldSerializeTag() ||
				this.ShouldSerializeDayAppearance() ||
				this.ShouldSerializeHeaderAppearance() ||
				this.ShouldSerializeAppearance();
		}

		#endregion ShouldSerialize

		#endregion Public

		#region Protected

		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a property on a sub object has been changed.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// A change is mapped to the property whose root appearance raised it. Changes from any
			// other source are dropped, and the Has checks guard against holders that are still
			// null.
			if ( this.HasDayAppearance && propChange.Source == this.dayAppearance.RootAppearance )
				this.NotifyPropChange( PropertyIds.DayAppearance, propChange );
			else if ( this.HasHeaderAppearance && propChange.Source == this.headerAppearance.RootAppearance )
				this.NotifyPropChange( PropertyIds.HeaderAppearance, propChange );
			else if ( this.HasAppearance && propChange.Source == this.appearance.RootAppearance )
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
		}

		#endregion OnSubObjectPropChanged

		#endregion Protected	

		#endregion Methods

		#region Methods	(overridden from System.Object)

		#region ToString

		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		public override string ToString()
		{
			// Pads the number to width two. Example: week 5 gives 'WeekLook[ 5]' and -1 gives
			// 'WeekLook[-1]'.
			return "WeekLook[" + this.weekNumber.ToString().PadLeft( 2 ) + "]";
		}

		#endregion ToString	

		#endregion Methods	(overridden from System.Object)	
	}
}
