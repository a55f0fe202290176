namespace Infragistics.Win.UltraWinSchedule
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Globalization;
    using System.Reflection;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;

    /// <summary>
    /// WeekOfYear object.  Defines appearance and data of a week.
    /// </summary>
    [Serializable()]
    [TypeConverter( typeof( WeekOfYear.WeekOfYearTypeConverter ) )]
    public class WeekOfYear : SubObjectBase, ISerializable
    {
        /// <summary>
        /// Valid week numbers are 1 through 54. Both constructors reject anything outside this
        /// range, and the collections size their arrays to match.
        /// </summary>
        internal const int minWeekNumber = 1;
        internal const int maxWeekNumber = 54;

		/// <summary>
		/// The default value for the "Enabled" property
		/// </summary>
		private const bool enabledDefault = true;

		#region Serialization Constants
		//
		private const string	 serializeTag				= "Tag";
		private const string	 serializeEnabled			= "Enabled";
		private const string	 serializeWeekNumber		= "WeekNumber";
		#endregion // Serialization Constants



        /// <summary>
        /// This stays null when the object is built through the public or deserialization
        /// constructor. The owning collection attaches it later through InitCalendarInfo.
        /// </summary>
        private UltraCalendarInfo owningCalendarInfo = null;
        private int weekNumber = 1;
		private bool enabled = enabledDefault;

		/// <summary>
		/// Constructor. For deserialization only. Do NOT use.
		/// </summary>
		public WeekOfYear( int weekNumber )
		{
			// The range is checked before any field is assigned, so a rejected week number never
			// produces a partly built object.
			if ( weekNumber < minWeekNumber || weekNumber > maxWeekNumber )
				throw new ArgumentOutOfRangeException( SR.GetString( "LER_Exception_381" ), weekNumber, SR.GetString( "LER_Exception_364", minWeekNumber, maxWeekNumber ) );

			// This constructor is the one the type converter emits for designer code. The week
			// number is the only state passed through it, and Enabled and Tag are restored by
			// separate property assignments.
			this.weekNumber = weekNumber;
		}

        /// <summary>Constructor.</summary>
		/// <param name="owningCalendarInfo"></param>
		/// <param name="weekNumber"></param>
        internal WeekOfYear( UltraCalendarInfo owningCalendarInfo, int weekNumber )
        {
			// This check uses the same bounds as the public constructor, so both creation paths
			// reject the same inputs.
			if ( weekNumber < minWeekNumber || weekNumber > maxWeekNumber )
				throw new ArgumentOutOfRangeException( SR.GetString( "LER_Exception_381" ), weekNumber, SR.GetString( "LER_Exception_364", minWeekNumber, maxWeekNumber ) );

            this.owningCalendarInfo = owningCalendarInfo;
            this.weekNumber = weekNumber;
        }

        /// <summary>
		/// Resets this instance to its default values.
        /// </summary>
        public void Reset()
        {
			// Only Tag and Enabled are reset. The week number identifies the slot and stays
			// unchanged.
			base.ResetTag();
			this.ResetEnabled();
        }

        /// <summary>
        /// The collection calls this after deserialization, when the constructors have left the
        /// owner null.
        /// </summary>
        internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			this.owningCalendarInfo = calendarInfo;
		}

        /// <summary>Returns the reference to the owning calendar-info.</summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraCalendarInfo CalendarInfo
		{
			get { return this.owningCalendarInfo; }
		}

        /// <summary>Returns the hashcode fot this week category.</summary>
		public override int GetHashCode()
		{
			// The hash is the week number, so two instances for the same week hash alike whatever
			// their Enabled or Tag values.
			return this.weekNumber;
		}

        /// <summary>Returns the week number.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int WeekNumber
		{
			get { return this.weekNumber; }
		}

		#region Serialization/Deserialization


		/// <summary>
		/// Returns true if any property of this object is set to a non-default value.
		/// </summary>
		public bool ShouldSerialize()
		{
			// This returns false when both Tag and Enabled are at their defaults, and the
			// collection then skips this week entirely.
			return base.ShouldSerializeTag() || this.ShouldSerializeEnabled();
		}

		#region ISerializable

        /// <summary>
		/// Constructor used for deserialization
        /// </summary>
        /// <param name="info">An object that holds all the data needed to serialize or deserialize this instance</param>
        /// <param name="context">Describes the source and destination of a given serialized stream and provides an additional caller-defined context</param>
        protected WeekOfYear( SerializationInfo info, StreamingContext context )
        {
            // Fields are set to known values first, so an entry missing from the stream leaves a
            // default rather than whatever an initializer set.
            this.owningCalendarInfo = null;
            this.weekNumber = minWeekNumber;
			this.enabled = enabledDefault;

            // Reset goes through the Enabled setter, so the owner must already be null before this
            // call.
            this.Reset( );

            SerializationEntry serEntry;
            SerializationInfoEnumerator serEnum = info.GetEnumerator( );
            
			// Entries are matched by name, so their order in the stream does not matter, and
			// unknown names are ignored.
			while( serEnum.MoveNext( ) )
            {
                serEntry = serEnum.Current;

                switch( serEntry.Name )
                {
					case serializeTag:
						base.DeserializeTag( serEntry );
						break;

					case serializeEnabled:
						// The current value is passed as the fallback for an entry that cannot be
						// read.
						this.enabled		= (bool)Utils.DeserializeProperty( serEntry, typeof( bool ), this.enabled );
						break;

					case serializeWeekNumber:
						// A stream without a WeekNumber entry leaves the week at 1.
						this.weekNumber 	= (int)Utils.DeserializeProperty( serEntry, typeof( int ), this.weekNumber );
						break;
                }
            }   
        }

        /// <summary>
        /// Used by the runtime serialization infrastructure to serialized the WeekOfYear object
        /// </summary>
        /// <param name="info">Serialization info</param>
        /// <param name="context">Serialization context</param>
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
			// Enabled is written only when it differs from true. On reading, an absent entry
			// leaves the default of true.
			if ( this.ShouldSerializeEnabled( ) )
				Utils.SerializeProperty( info, serializeEnabled,		this.enabled );

			base.SerializeTag( info );

			// WeekNumber is always written, because the reader needs it to identify the week even
			// when nothing else was saved.
			Utils.SerializeProperty( info, serializeWeekNumber,			this.weekNumber );
        }


		#endregion // ISerializable
        #endregion // Serialization/Deserialization

		#region Enabled

        /// <summary>Indicates whether this item is seleectable.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public bool Enabled
		{
			get { return this.enabled; }
			set
			{
				// Assigning the value it already has sends no change notification.
				if ( value != this.enabled )
				{
					this.enabled = value;
					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}

		/// <summary>
		/// Returns true of the value for Enabled has been set to something other than its default value.
		/// </summary>
		/// <returns>True if the value is other then the default value; otherwise it will return false.</returns>
		protected bool ShouldSerializeEnabled()
		{
			// Only false differs from the default of true and needs saving.
			bool enabled = WeekOfYear.enabledDefault;
			return this.enabled != enabled;
		}

		/// <summary>
		/// Resets the value for the property Enabled to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetEnabled()
		{
			this.Enabled = WeekOfYear.enabledDefault;
		}

		#endregion // Enabled

        /// <summary>
        /// Overridden. Returns the string representation of this object.
        /// </summary>
        /// <returns>A string representing this object.</returns>
		public override string ToString()
		{
			// PadLeft(2) right-aligns the number, so week 5 prints as "WeekOfYear[ 5]" and week 12
			// as "WeekOfYear[12]".
			return this.GetType( ).Name + "[" + this.weekNumber.ToString( ).PadLeft( 2 ) + "]";
		}

		#region WeekOfYearTypeConverter Class

		/// <summary>
        /// WeekOfYearTypeConverter.
        /// </summary>
		public sealed class WeekOfYearTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
            /// Returns whether or not it is possible to convert this object to that type
            /// </summary>
            /// <param name="context">Type Descriptior context</param>
            /// <param name="destinationType">Destination type to convert to</param>
            /// <returns>A value indicating whether or not this object can be converted</returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				// Code persistence support. ConvertTo returns an InstanceDescriptor.
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
            /// Converts this object.
            /// </summary>
            /// <param name="context">Type Descriptior context</param>
            /// <param name="culture">Culture info</param>
			/// <param name="value">The value this is being converted</param>
            /// <param name="destinationType">Destination type to convert to</param>
            /// <returns>An object value</returns>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				// A null destination type throws here, before any type test is made.
				if ( destinationType == null )
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_28"));

				// Code persistence support.
				if ( destinationType == typeof( InstanceDescriptor ) && value is WeekOfYear )
				{
					WeekOfYear week = (WeekOfYear)value;

					// The target is the public single-int constructor. If it cannot be found, the
					// base converter handles the request.
					ConstructorInfo info = typeof( WeekOfYear ).GetConstructor( new Type[] { typeof( int ) } );
					if ( null != info )
						return new InstanceDescriptor( info, new object[] { week.weekNumber }, false );
				}

				// Every other destination type, and any value that is not a WeekOfYear, falls
				// through to the base conversion.
				return base.ConvertTo( context, culture, value, destinationType );
			}
		} 
		#endregion
	}
}
