using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System;
using System.Globalization;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents an individual period of time with defined start, end time and day.
	/// </summary>
	[ Serializable() ]
	public class Holiday : SubObjectBase, ISerializable, ISelectableItem, IDeserializationCallback
	{
		// constant data members
		private const int	numberOfDaysDefault			= ( 1 );
		private const string	nameDefault				= "New Holiday";
		private const bool	visibleDefault				= true;
		
		private DateTime	startDate;       
		private	int			numberOfDays;
		private string		name;
		private bool		visible;

		// sub-objects
		private UltraCalendarInfo		owningCalendarInfo			= null;
		private AppearanceHolder		appearanceHolder			= null;
		private Day						day							= null;

		// variables
		private int						originalIndex				= 0;

		#region Constructors and Destructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public Holiday( DateTime startDate )
		{
			// Public constructor used by designer code; it keeps the date only and leaves the
			// owner unset. NumberOfDays and Visible start at their declared defaults.
			this.startDate = startDate.Date;
			this.numberOfDays = numberOfDaysDefault;
			this.visible = visibleDefault;
		}

		internal Holiday( UltraCalendarInfo owningCalendarInfo, DateTime startDate, int numberOfDays, string name )
		{
			// Reset runs before the owner is assigned, so the defaults are applied while there is
			// no calendar.
			this.Reset();
			this.owningCalendarInfo = owningCalendarInfo;
			this.startDate = UltraCalendarInfo.RemoveTime( startDate );
			// The sign is dropped, so -3 becomes 3. Zero is still allowed here, although the
			// NumberOfDays setter rejects values below 1.
			this.numberOfDays = Math.Abs( numberOfDays );
			this.name = name;
		}

		#endregion // Constructors and Destructor

		#region Methods

		/// <summary>
		/// Resets all properties to default values.
		/// </summary>
		public void Reset()
		{
			this.ResetAppearance();
			// ResetDay and ResetStartDate both set StartDate to today, so the start date the
			// caller passed is applied after Reset.
			this.ResetDay();
			this.ResetStartDate();
			this.ResetName();
			this.ResetVisible();
		}

		/// <summary>
		/// Allows serialization code to see if any props need to be saved
		/// Needs to be public so can be called from the Designer
		/// </summary>
		/// <remarks>Should not be called by the user code.</remarks>
		public bool ShouldSerialize()
		{
			// NumberOfDays, Visible and StartDate are not part of this check, so a holiday that
			// differs only in those reports false.
			return ( this.ShouldSerializeAppearance() ||
					 this.ShouldSerializeName() ||
						this.ShouldSerializeTag() );
		}

		#region Serialization Members

		#region Constructor

		/// <summary>
		/// De-serialization Constructor.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">Serialization context.</param>
		protected Holiday( SerializationInfo info, StreamingContext context )
		{
			// Reset runs first so that any field missing from the stream keeps its default.
			// NumberOfDays is not reset and stays 0 if it was not saved.
			this.Reset();

			SerializationInfoEnumerator	enumerator = info.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				SerializationEntry	entry = enumerator.Current;

				switch ( entry.Name )
				{
					case "OriginalIndex":
						this.originalIndex = (int)Utils.DeserializeProperty( entry, typeof( int ), this.OriginalIndex );
						break;
					case "Appearance":
						this.appearanceHolder = ( AppearanceHolder )Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.appearanceHolder );
						break;
					case "Name":
						this.name = ( string )Utils.DeserializeProperty( entry, typeof( string ), this.name );
						break;
					case "StartDate":
						// The time of day is removed on load as well as on set, so every start
						// date stays at midnight.
						this.startDate = UltraCalendarInfo.RemoveTime( (DateTime)Utils.DeserializeProperty( entry, typeof( DateTime ), this.startDate) );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
					case "NumberOfDays":
						this.numberOfDays = (int)Utils.DeserializeProperty( entry, typeof( int ), this.numberOfDays );
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.visible );
						break;
				}
			}
		}

		#endregion

		#region GetObjectData

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if ( this.ShouldSerializeAppearance() ) Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );
			if ( this.ShouldSerializeName() ) Utils.SerializeProperty( info, "Name", this.name );
			this.SerializeTag( info );
			Utils.SerializeProperty( info, "StartDate", this.startDate );
			Utils.SerializeProperty( info, "NumberOfDays", this.numberOfDays );
			if ( this.ShouldSerializeVisible() ) Utils.SerializeProperty( info, "Visible", this.visible );
			// OriginalIndex is saved and then replaced when the collection adds the holiday again;
			// it only decides the order among equal dates during that reload.
			Utils.SerializeProperty( info, "OriginalIndex", this.OriginalIndex );
			// Derived types add their own entries through the protected virtual GetObjectData.
			this.GetObjectData( info, context );
		}

		#endregion GetObjectData

		#region OnDeserialization

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// The appearance holder comes back without its change handler, so it is attached again
			// here; otherwise appearance edits would not be reported.
			if ( this.appearanceHolder != null )
				this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(SubObjectPropChangeHandler);
		}

		#endregion
		
		#endregion Serialization Members

		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			this.owningCalendarInfo = calendarInfo;

			if ( this.owningCalendarInfo != null )
			{
				if ( this.appearanceHolder != null )
				{
					// The appearance collection is reattached when the owner is set, so
					// appearances restored before the holiday was owned get linked to the
					// calendar.
					this.appearanceHolder.Collection = this.CalendarInfo.Appearances;
				}
			}
		}

		#endregion // Methods
		#region Properties
		#region Private/Internal Properties
		#endregion //Private/Internal Properties
		#region Public Properties

		#region Appearance

		/// <summary>
		/// Returns an Appearance instance
		/// </summary>
		/// <remarks>Use HasAppearance property to determine if an Appearance is currently allocated.</remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase Appearance
		{
			get
			{
				// Created on first read, so reading Appearance allocates a holder; check
				// HasAppearance instead to avoid that.
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged +=new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if ( this.CalendarInfo != null )
				{
					this.appearanceHolder.Collection = this.CalendarInfo.Appearances;
				}

				return this.appearanceHolder.Appearance;
			}

			set
			{
				// The value is applied when there is no holder, the holder has no appearance yet,
				// or a different appearance is given; setting the same appearance again raises no
				// notice.
				if ( this.appearanceHolder == null || !this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged +=new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if ( this.CalendarInfo != null )
					{
						this.appearanceHolder.Collection = this.CalendarInfo.Appearances;
					}

					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		#endregion Appearance

		#region HasAppearance

		/// <summary>
		/// Indicates if an Appearance is currently allocated for this object
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasAppearance
		{
			get
			{
				return ( this.appearanceHolder != null && this.appearanceHolder.HasAppearance );
			}
		}

		#endregion HasAppearance

		#region Appearance/Serialization

		/// <summary>
		/// Indicates if Appearance should be persisted.
		/// </summary>
		/// <remarks>
		/// Used internally by the designers. Normally, should not be used directly by the user code.
		/// </remarks>
		protected bool ShouldSerializeAppearance()
		{
			return ( this.HasAppearance && this.appearanceHolder.ShouldSerialize() );
		}

		/// <summary>
		/// Resets Appearance to default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion Appearance/Serialization

		#region Name

		/// <summary>
		/// Gets or sets the Name.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				if ( value != this.name )
				{
					this.name = value;
					this.NotifyPropChange( PropertyIds.Name );
				}
			}
		}

		/// <summary>
		/// Returns true if the Name property needs to be persisted.
		/// </summary>
		/// <remarks>Used internally by the designers. Normally, should not be used directly by the user code.</remarks>
		protected bool ShouldSerializeName()
		{
			return ( this.name != Holiday.nameDefault );
		}

		/// <summary>
		/// Resets Name to default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetName()
		{
			this.Name = Holiday.nameDefault;
		}

		#endregion Name

		#region Day

		/// <summary>
		/// Gets or sets the Day.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Day	Day
		{
			get
			{
				if ( day == null )
				{
					if ( this.CalendarInfo == null )
						return null;
				
					this.day = this.CalendarInfo.GetDay( this.startDate, true );
				}

				return this.day;
			}
			set
			{
				if ( value == null )
				{
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_21"), SR.GetString("LE_ArgumentNullException_9"));
				}

				// The date test only matters while no day is cached; otherwise any different day
				// instance is accepted.
				if ( this.day != value || 
					( this.day == null && startDate.Date != value.Date) )
				{
					this.day = value;
					// Sets the field directly, so the StartDate notice is not raised and the
					// collection does not re-sort for this change.
					this.startDate = value.Date;
					this.NotifyPropChange( PropertyIds.Day );
				}
			}
		}

		/// <summary>
		/// Returns if Day should be persisted.
		/// </summary>
		/// <remarks>Used internally.</remarks>
		protected bool ShouldSerializeDay()
		{
			return false;
		}

		/// <summary>
		/// Resets Day to default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDay()
		{
			this.StartDate = DateTime.Today;
		}

		#endregion Day

		#region StartDate

		/// <summary>
		/// Gets or sets the StartDate.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public DateTime StartDate
		{
			get
			{
				return startDate;
			}
			set
			{
				DateTime temp = UltraCalendarInfo.RemoveTime( value );
				if ( temp != startDate )
				{
					startDate   = temp;
					// The cached Day is dropped so that the next Day read fetches the day for the
					// new date.
					day			= null;
					// The owning collection treats this notice as a change to the sort order.
					this.NotifyPropChange( PropertyIds.StartDate );
				}
			}
		}

		/// <summary>
		/// Resets StartDate to default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetStartDate()
		{
			this.StartDate = DateTime.Today;
		}

		#endregion StartDate

		#region NumberOfDays

		/// <summary>
		/// Gets or sets the NumberOfDays.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public int NumberOfDays
		{
			get
			{
				return numberOfDays;
			}
			set
			{
				if ( value != numberOfDays )
				{
					// The check runs only when the value differs, so reassigning an existing 0
					// does not throw.
					if ( value < 1 )
					{
						System.Text.StringBuilder msg = new System.Text.StringBuilder();
						msg.Append("The value supplied for NumberOfDays must be greater than zero.");

						throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_9"), msg.ToString());
					}
					numberOfDays = value;
					this.NotifyPropChange( PropertyIds.NumberOfDays );
				}
			}
		}

		/// <summary>
		/// Returns true if the NumberOfDays property needs to be persisted.
		/// </summary>
		/// <remarks>Used internally by the designers. Normally, should not be used directly by the user code.</remarks>
		protected bool ShouldSerializeNumberOfDays()
		{
			return (numberOfDays != numberOfDaysDefault);
		}

		/// <summary>
		/// Resets NumberOfDays to default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetNumberOfDays()
		{
			this.NumberOfDays = numberOfDaysDefault;
		}

		internal DateTime EndDate
		{
			get
			{
				// Built from year, month and day, so the time is dropped. With 1 day the end
				// equals the start; with 3 days starting on the 10th it is the 12th. A value of 0
				// gives the day before the start.
				DateTime date = new DateTime( startDate.Year, startDate.Month, startDate.Day );
				date = date.AddDays( this.numberOfDays - 1 );
				return date;
			}
		}
		#endregion NumberOfDays

		#region CalendarInfo

		/// <summary>
		/// Returns the Calendar Info object.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				return this.owningCalendarInfo;
			}
		}

		#endregion CalendarInfo

		#region IsSelected Property

		/// <summary>
		/// Returns true if the holiday is currently selected.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool	  IsSelected
		{
			get
			{
				// Throws when the holiday has no owner, for example one made with the public
				// constructor and not yet added.
				return this.owningCalendarInfo.SelectedHolidays.Exists( this );
			}
		}
		#endregion IsSelected Property

		#region Visible

		/// <summary>
		/// Gets or sets the Visible.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				if ( visible != value )
				{
					visible = value;
					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		/// <summary>
		/// Resets visible to default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetVisible()
		{
			this.Visible = visibleDefault;
		}

		/// <summary>
		/// Returns true if the Visible property needs to be persisted.
		/// </summary>
		/// <remarks>Used internally by the designers. Normally, should not be used directly by the user code.</remarks>
		protected bool ShouldSerializeVisible()
		{
			return (visible != visibleDefault);
		}

		#endregion Visible

		#endregion //Public Properties
		#endregion // Properties

		#region Base Class Overrides

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a sub object in this object has had it's property changed.  Note:
		/// This method will not be called for PropertyIds.ResetProperty(e) notification 
		/// sent via the NotifyPropChange() method.  This method is useful for detecting 
		/// changes made to subordinate objects
		/// </summary>
		/// <param name="propChange">
		/// The prop change notification information including source object, property id, 
		/// trigger, etc.
		/// </param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if ( this.HasAppearance && ( object )this.appearanceHolder.RootAppearance == ( object ) propChange.Source )
			{
				NotifyPropChange ( PropertyIds.Appearance, propChange );
			}
		}

		#endregion OnSubObjectPropChanged

		#endregion Base Class Overrides

		#region End User Code

		#region OffsetDate

		/// <summary>
		/// Adds the time change to the current StartDate and EndDate.
		/// </summary>
		/// <param name="timeChange">TimeSpan to be added to the current Start/End date.</param>
		public void OffsetDate( TimeSpan timeChange )
		{
			try
			{
				// The shift is rounded to whole days: 1.6 days moves one day later by 2, and -0.4
				// days moves it by 0. A date that falls outside the DateTime range comes back
				// wrapped in a general Exception.
				this.StartDate = startDate.AddDays( Math.Round( timeChange.TotalDays ) );
			}
			catch ( ArgumentException ae )
			{
				throw new Exception( SR.GetString( "LE_Exception_10" ), ae );
			}
		}

		#endregion OffsetDate

		#region Selected

		/// <summary>
		/// Returns true/Sets if the holiday is currently selected.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual bool Selected
		{
			get
			{
				return this.CalendarInfo.SelectedHolidays.Exists( this );
			}
			set
			{
				if ( value == true )
				{	
					if ( !CalendarInfo.SelectedHolidays.Exists( this ) )
					{
						this.CalendarInfo.SelectedHolidays.Add( this );
					}
				}
				else
				{
					if ( CalendarInfo.SelectedHolidays.Exists( this ) )
					{
						this.CalendarInfo.SelectedHolidays.Remove( this );
					}
				}
			}
		}

		/// <summary>
		/// Hidden holidays cannot be selected.
		/// </summary>
		bool ISelectableItem.IsSelectable { get { return this.Visible ? true : false; } }
		bool ISelectableItem.IsTabStop { get { return true; } }
		bool ISelectableItem.IsDraggable { get { return true; } }
		bool ISelectableItem.IsSelected { get { return this.Selected; } }

		#endregion Selected

		#region OriginalIndex
		
		internal int OriginalIndex
		{
			get { return originalIndex; }
			set { originalIndex = value; } 
		}


		#endregion OriginalIndex

		#region Serialization

		/// <summary>
		/// Method that allows derived classes to save properties
		/// in the serialized version of a CalendarInfo control.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">Serialization context.</param>
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

		#endregion Serialization

		#region HolidayTypeConverter

		/// <summary>
		/// The custom type converter for the Holiday object
		/// </summary>
		public sealed class HolidayTypeConverter : TypeConverter
		{
			#region constructor
			#endregion constructor

			#region Methods

			#region <SerializableMethods>
			#endregion Serializable Methods
			#region <NonSerializableMethods>
			#endregion NonSerializable Methods

			#endregion Methods

			#region Properties

			#region <SerializableProperties>
			#endregion <SerializableProperties>
			#region <NonSerializableProperties>
			#endregion <NonSerializableProperties>

			#endregion Properties

			#region Virtual Method Overrides

			/// <summary>
			/// This method checks to see if it can convert an object to a type provided.
			/// </summary>
			/// <param name="context">Context</param>
			/// <param name="destinationType">Type that requires checking if it is possible to convert into.</param>
			/// <returns>True if the conversion is supported.</returns>
			public override bool CanConvertTo ( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
					return true;

				return base.CanConvertTo ( context, destinationType );
			}


			/// <summary>
			/// This method converts an object into another type provided.
			/// </summary>
			/// <param name="context">Context</param>
			/// <param name="culture">Culture</param>
			/// <param name="value">Object to convert.</param>
			/// <param name="destinationType">Type to convert into.</param>
			/// <returns>The converted object.</returns>
			public override object ConvertTo ( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == null )
				{
					throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_28" ) );
				}

				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) && value is Holiday )
				{
					Holiday holiday = (Holiday)value;
					Type type = value.GetType();

					ConstructorInfo constructor = type.GetConstructor( new Type[] { typeof( DateTime ) } );
					if ( constructor != null )
					{
						// Only the start date goes into the designer code, which calls the
						// one-argument constructor; any other property has to be written by the
						// designer separately.
						return new InstanceDescriptor( constructor, new object[] { holiday.startDate }, false );
					}
				}

				return base.ConvertTo ( context, culture, value, destinationType );
			}


			#endregion Virtual Method Overrides
		}
	
		#endregion HolidayTypeConverter
		
		#endregion End User Code
	}

}
