#region using statements

using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion // using statements

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// DayOfYear objects represent a holiday of a month in UltraCalendarInfo and UltraCalendarLook objects. 
	/// </summary>
	/// <remarks>
    /// Use the <see cref="UltraCalendarInfo.DaysOfYear"/> collection or the <see cref="UltraCalendarLook.DaysOfYear"/> 
    /// collection to set the holiday options for an 
	/// individual day of every month in a year. A day of a month which belongs to the day of year contains a holiday. 
	/// </remarks>
    /// <seealso cref="UltraCalendarInfo.DaysOfYear"/>
    /// <seealso cref="UltraCalendarLook.DaysOfYear"/>
    /// <seealso cref="DayOfMonth"/>
	[ Serializable, TypeConverter( typeof( DayOfYear.DayOfYearTypeConverter ) ) ]
	public class DayOfYear : SubObjectBase, ISerializable
	{
		// Private member variables
		private UltraCalendarInfo owningCalendarInfo = null;
		/// <summary>
		/// A day number starts at the lowest valid value, so an instance built by the serialization
		/// constructor has a legal number until a stored one is read.
		/// </summary>
		private int dayNumber = DayOfYear.minDayNumber;
		private bool enabled = enabledDefault;

		// Named constants
		private const int minDayNumber = 1;
		private const int maxDayNumber = 366;
		private const bool enabledDefault = true;

		// Serialization constants
		private const string serializeTag = "Tag";
		private const string serializeEnabled = "Enabled";
		private const string serializeDayNumber = "DayNumber";

		/// <summary>
		/// Initializes a new instance of a DayOfYear object.
		/// </summary>
		/// <param name="dayNumber">The number of the day of the year that dayOfYear instance will represent.</param>
		/// <remarks>Valid values for <paramref name="dayNumber"/> range between 1-366.</remarks>
		public DayOfYear( int dayNumber )
		{
			// This public constructor stores the number without checking it, so values outside
			// 1-366 are kept as given; only the internal constructor enforces the range.
			this.dayNumber = dayNumber;
		}
		
		/// <summary>
		/// Initializes a new instance of a DayOfYear object.
		/// </summary>
		internal DayOfYear( UltraCalendarInfo owningCalendarInfo, int dayNumber )
		{
			// The range allows 366 so that the extra day of a leap year has its own entry.
			if ( dayNumber < DayOfYear.minDayNumber || dayNumber > DayOfYear.maxDayNumber )
				throw new ArgumentOutOfRangeException(SR.GetString("LER_Exception_365"), dayNumber, SR.GetString("LER_Exception_364", DayOfYear.minDayNumber, DayOfYear.maxDayNumber));
      
            // The owner may be null here; CalendarInfo then returns null until InitCalendarInfo
            // assigns one.
            this.owningCalendarInfo = owningCalendarInfo;
			this.dayNumber			= dayNumber;
		}

		/// <summary>
		/// Resets the property values back to their default settings.
		/// </summary>
        public void Reset() 
		{
            // Reset clears both Tag and Enabled, matching the two values that ShouldSerialize
            // checks.
            base.ResetTag();
            ResetEnabled();
        }

		/// <summary>
		/// The owner is assigned after construction for objects created without one, such as
		/// deserialized or designer-created days.
		/// </summary>
		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			this.owningCalendarInfo = calendarInfo;
		}
		
		/// <summary>
		/// Returns the <see cref="UltraCalendarInfo"/> object that contains this DayOfYear object.
		/// </summary>
		/// <remarks>
		/// <p>CalendarInfo is a read-only property whose value is established when a DayOfYear object is created in <see cref="UltraCalendarInfo.DaysOfYear"/> collection.</p>
		/// </remarks>
		/// <seealso cref="UltraCalendarInfo"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraCalendarInfo CalendarInfo
		{
			get 
			{
				return this.owningCalendarInfo;
			}
		}


		/// <summary>
		/// Returns a hashcode for this instance.
		/// </summary>
		/// <returns>A hashcode equivalent to dayNumber.</returns>
		public override int GetHashCode()
		{
			// The hash is the day number itself, so two instances with the same number produce the
			// same hash whatever their other settings.
			return this.dayNumber;
		}
		
		/// <summary>
		/// Returns the number of the day of a year which dayOfYear instance represents.
		/// </summary>
		/// <seealso cref="DayOfMonth.Holiday"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int DayNumber
		{
			get
			{
				return this.dayNumber;
			}
		}
		
		/// <summary>
		/// Returns true if any property on the day of year should be serialized.
		/// </summary>
		/// <returns>True if any property on the day of year should be serialized;otherwise false.</returns>
		public bool ShouldSerialize()
		{
			// DayNumber is left out here because it identifies the day rather than holding a
			// setting; a day with default Tag and Enabled reports nothing to save.
			return base.ShouldSerializeTag() || this.ShouldSerializeEnabled();
		}

		#region ISerializable Implementation
		// Skipping this file for doc commenting
		// <exclude />
		protected DayOfYear( SerializationInfo info, StreamingContext context )
		{
			// Every field is set to its default before the stream is read, so a name that is
			// missing from the stream leaves its default in place.
			this.owningCalendarInfo = null;
			this.dayNumber	= DayOfYear.minDayNumber;
			this.enabled	= DayOfYear.enabledDefault;
			// Reset goes through the Enabled setter, which raises a change notification only if
			// the value differs; here the value already equals the default, so nothing is raised.
			this.Reset();

			// Entries are matched by name rather than read in a fixed order, so the order of the
			// stored values does not matter and unknown names are ignored.
			SerializationInfoEnumerator enumerator = info.GetEnumerator();
			while ( enumerator.MoveNext() )
			{
				SerializationEntry entry = enumerator.Current;
				switch ( entry.Name )
				{
					case DayOfYear.serializeTag:
						base.DeserializeTag(entry);
						break;

					case DayOfYear.serializeEnabled:
						// The current value is passed as the fallback, so an entry that cannot be
						// converted keeps the default.
						this.enabled = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.enabled );
						break;

					case DayOfYear.serializeDayNumber:
						this.dayNumber = (int)Utils.DeserializeProperty( entry, typeof( int ), this.dayNumber );
						break;
				}
			}
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Enabled is written only when it differs from the default; on reading, a missing
			// entry leaves the default, which gives the same value back.
			if ( this.ShouldSerializeEnabled() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, DayOfYear.serializeEnabled, this.Enabled );
			
			base.SerializeTag( info );
			
			// DayNumber is always written because it is the only thing that places the restored
			// object at its slot in the owning array.
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, DayOfYear.serializeDayNumber, this.dayNumber );
		}
		#endregion
		
		#region Properties
		
		#region Accessible at Designtime
		
		#region Enabled
		
		/// <summary>
		/// Gets/sets whether this day of the year is enabled.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ), ]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				
				// The notification is raised only on a real change, so setting the current value
				// again does not cause listeners to redraw or mark the designer dirty.
				if ( value != this.enabled )
				{
					this.enabled = value;
					this.NotifyPropChange( PropertyIds.Enabled);
				}
			}
		}
        
		/// <summary>
		/// Used (internally) by the designer to determine whether 
		/// to serialize the Enabled property.
		/// </summary>
		protected bool ShouldSerializeEnabled()
		{
			bool enabled = DayOfYear.enabledDefault;
			// Returns true only when Enabled is false, because the default is true.
			return this.enabled != enabled;
		}
        
		/// <summary>
		/// Resets the 'Enabled' property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEnabled() 
		{
			this.Enabled = DayOfYear.enabledDefault;
		}
		#endregion Enabled
		#endregion Accessible at Designtime
		#endregion Properties

		#region Overrides
		/// <summary>
		/// Returns a string representation of this DayOfYear.
		/// </summary>
		/// <returns>The name of this DayOfYear and its day number.</returns>
		public override string ToString()
		{
			// The number is padded to three characters so names line up when sorted or listed; for
			// example, day 7 shows as "DayOfYear[  7]" and day 125 as "DayOfYear[125]".
			return this.GetType().Name + "[" + this.dayNumber.ToString().PadLeft(3) + "]";
		}
		#endregion Overrides

		#region DayOfYearTypeConverter
		/// <summary>
		/// Converter for the DayOfYear
		/// </summary>
		public sealed class DayOfYearTypeConverter : ExpandableObjectConverter
		{
            /// <summary>
            /// Returns whether this converter can convert the object to the specified type.
            /// </summary>
            /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.</param>
            /// <param name="destinationType">A <see cref="T:System.Type"></see> that represents the type you want to convert to.</param>
            /// <returns>
            /// true if this converter can perform the conversion; otherwise, false.
            /// </returns>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{ 
				// InstanceDescriptor support lets the designer write code that recreates this
				// object.
				if (destinationType == typeof (InstanceDescriptor))
				{
					return true;
				}

				return base.CanConvertTo (context, destinationType);
			}

            /// <summary>
            /// Converts the given object to the specified type, using the specified context and culture information.
            /// </summary>
            /// <param name="context">
            /// An <see cref="T:System.ComponentModel.ITypeDescriptorContext"></see> that provides a format context.
            /// </param>
            /// <param name="culture">
            /// The <see cref="T:System.Globalization.CultureInfo"></see> to use as the current culture.
            /// </param>
            /// <param name="value">The <see cref="T:System.Object"></see> to convert.</param>
            /// <param name="destinationType">The <see cref="T:System.Type"></see> to convert the value parameter to.</param>
            /// <returns>
            /// An <see cref="T:System.Object"></see> that represents the converted value.
            /// </returns>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
				{
					throw new ArgumentNullException("destinationType");
				}

				//Designer Serialization
				//
				if (destinationType == typeof(InstanceDescriptor) && value is DayOfYear)
				{
					DayOfYear item = (DayOfYear)value;

					// The parameter list asks for the public constructor that takes the day number.
					Type[] paramsNoBaseStyle = new Type[] 
						{
							typeof(int)
						};

					ConstructorInfo ctorNoBaseStyle = typeof(DayOfYear).GetConstructor(paramsNoBaseStyle);

					// When no such constructor exists, GetConstructor returns null and
					// the call falls through to the base converter.
					if (null != ctorNoBaseStyle)
						return new InstanceDescriptor(ctorNoBaseStyle, new object[] { item.DayNumber } , false);
				}

				return base.ConvertTo (context, culture, value, destinationType);
			}
    	}
		#endregion //DayOfYearTypeConverter

	}
}
