#region Using directives

using System;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion //Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region DayOfMonth
		
	/// <summary>
	/// Object that represents a day of the month.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(DayOfMonth.DayOfMonthTypeConverter))]
	public class DayOfMonth : SubObjectBase, ISerializable
	{
		#region DayOfMonthTypeConverter

		/// <summary>
		/// TypeConverter class for the DayOfMonth class
		/// </summary>
		public sealed class DayOfMonthTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// CanConvertTo override. We're returning InstanceDescriptor as a valid destination
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// Returning InstanceDescriptor lets the designer write the object as a constructor
				// call in generated code.
				if(destinationType == typeof(InstanceDescriptor))
					return true;
				return base.CanConvertTo (context, destinationType);
			}
			
			/// <summary>
			/// ConvertTo override.  Returns an InstanceDescriptor for the DayOfMonth object
			/// by calling the DayNumber constructor with a value pulled from the obj to be converted
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (null == destinationType)
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_28"));
				if(destinationType == typeof(InstanceDescriptor) && value is DayOfMonth)
				{
					DayOfMonth dayOfMonth = (DayOfMonth)value;

					Type[] types;
					Type type = typeof(DayOfMonth);
					ConstructorInfo constructor;

					types = new Type[1];
					types[0] = typeof(int);

					// Finds the public DayOfMonth(int) constructor; the calendar info is attached
					// afterwards through InitCalendarInfo.
					constructor = type.GetConstructor(types);

					if(null != constructor)
						return new InstanceDescriptor(constructor, new object[]{dayOfMonth.dayNumber}, false);
				}
				return base.ConvertTo (context, culture, value, destinationType);

			}
		}
		#endregion DayOfMonthTypeConverter

		#region Base
		
		// STATICS AND CONSTS
		//
		private const bool enabledDefault = true;
		/// <summary>
		/// Valid day numbers are 1 to 31. A day number only appears in months that have that many
		/// days.
		/// </summary>
		private const int minDayNumber = 1;
		private const int maxDayNumber = 31;

		// SERIALIZATION KEYWORDS
		//
		private const string serializeTag		= "Tag";
		private const string serializeEnabled	= "Enabled";
		private const string serializeDayNumber = "DayNumber";
		
		// SETTINGS AND DATA MEMBERS
		//
		private UltraCalendarInfo owningCalendarInfo = null;
		private bool			  enabled			 = enabledDefault;
		private int				  dayNumber		     = minDayNumber;

		/// <summary>
		/// Constructs a new day of month object that will apply to all months
		/// </summary>
		/// <param name="dayNumber">The number of the day (1-31)</param>
		public DayOfMonth( int dayNumber )
		{
			if ( dayNumber > maxDayNumber )
				throw new System.ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_8") );
			
			this.dayNumber = dayNumber;
		}

		// CONSTRUCTORS AND INITS
		//
		internal DayOfMonth( UltraCalendarInfo owningCalendarInfo, int dayNumber )
		{
			// The internal constructor enforces both bounds: 0 or 32 throws, and 1 through 31 are
			// accepted.
			if ( dayNumber < minDayNumber || dayNumber > maxDayNumber )
				throw new System.ArgumentOutOfRangeException( SR.GetString("LER_Exception_365"), dayNumber,  SR.GetString("LER_Exception_364", minDayNumber, maxDayNumber ) );
			
			this.owningCalendarInfo = owningCalendarInfo;
			this.dayNumber		    = dayNumber;
		}
		
		/// <summary>
		/// Resets the properties to their default values.
		/// </summary>
		public void Reset()
		{
			// reset settings
			//
			this.ResetTag( );
			// ResetEnabled goes through the setter, so it only notifies when Enabled was false.
			this.ResetEnabled( );
		}

		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			this.owningCalendarInfo = calendarInfo;
		}

		#endregion	//Base
		
		
		#region Public Properties
		/// <summary>
		/// Returns the owning UltraCalendarInfo object.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				return this.owningCalendarInfo;
			}
		}
		#region GetHashCode & Equals


		/// <summary>
		/// Hash function.
		/// </summary>
		public override int GetHashCode()
		{
			// The hash is the day number itself, so two objects for the same day hash alike no
			// matter what their Enabled state or Tag is.
			return this.dayNumber;
		}

		#endregion GetHashCode & Equals

		/// <summary>
		/// Returns the number of the day.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DayNumber
		{
			get
			{
				return this.dayNumber;
			}
		}
		#endregion Public Properties
	
		/// <summary>
		/// Returns true if any properties have been set to their non-default values.
		/// </summary>
		public bool ShouldSerialize()
		{
			// DayNumber is left out because every instance has one; only Tag or a non-default
			// Enabled make the object worth saving.
			return this.ShouldSerializeTag() ||
				this.ShouldSerializeEnabled();
		}
		
		#region Serialization

		#region Constructor
		/// <summary>
		/// De-serialization constructor.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		protected DayOfMonth( SerializationInfo info, StreamingContext context )
		{
			this.owningCalendarInfo	= null;

            // Initialize with default values
            //
			this.enabled			= true;
			// Defaults are set here before Reset, because the field initializers leave both fields
			// at the day-1, enabled state that Reset and the entry loop build on.
			this.dayNumber			= 1;

			// First reset all values to defaults
			//
			this.Reset();
			
			// Now go through serialized values and replace ones not containing
			// the defaults.
			//
			foreach (SerializationEntry myEntry in info)
			{
				switch (myEntry.Name)
				{	
					case serializeTag:
						this.DeserializeTag( myEntry );	
						break;
						
					case serializeEnabled:
						this.enabled = (bool)Utils.DeserializeProperty( myEntry, typeof(bool), this.enabled );
						break;
						
					case serializeDayNumber:
						// A restored DayNumber is taken as is; unlike the internal constructor, no
						// range check is made here.
						this.dayNumber = (int)Utils.DeserializeProperty( myEntry, typeof(int), this.dayNumber );
						break;

					default:
						// An unknown entry only fails in debug builds and is skipped otherwise.
						System.Diagnostics.Debug.Fail( SR.GetString("LE_Debug_21") + myEntry.Name);
						break;
				}
			}
			return;
		}
		#endregion //Constructor
		
		#region ISerializable Implementation

		/// <summary>
		/// ISerializable Interface implementation. Provides custom serialization function for object
		/// to be serialized.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Serialize only values not containing the default value	
			//
			if ( this.ShouldSerializeEnabled() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, serializeEnabled, this.enabled );

			this.SerializeTag( info );
			
			// DayNumber is always written, because it identifies which day of the month the
			// settings apply to.
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, serializeDayNumber, this.dayNumber );
		}

		#endregion	//ISerializable Implementation
		
		#endregion	//Serialization
		
		/// <summary>
		/// Indicates whether the day of the month will be enabled (enabled days can be interacted with via key board or mouse by the end user
		/// and disabled cannot be interacted with).
		/// </summary>
		/// <seealso cref="UltraCalendarInfo"/>
		/// <seealso cref="UltraCalendarInfo.MinDate"/>
		/// <seealso cref="UltraCalendarInfo.MaxDate"/>
		/// <seealso cref="UltraCalendarInfo.DateSelectType"/>
		/// <seealso cref="UltraCalendarInfo.BlackoutDateBehavior"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				// Assigning the value the property already has raises no property change
				// notification.
				if ( value != this.enabled )
				{
					this.enabled = value;

					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}
		
		#region Enabled
				/// <summary>
		/// Indicates if a serialize is needed
		/// </summary>
		protected bool ShouldSerializeEnabled() 
		{ 
			return enabledDefault != this.enabled; 
		}

		/// <summary>
		/// Resets the <see cref="Enabled"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetEnabled()		
		{ 
			this.Enabled = enabledDefault; 
		}
		#endregion //Enabled
			
		#region ToString

		/// <summary>
		/// Returns a representation of the object used for debugging purposes.
		/// </summary>
		public override string ToString()
		{
			// The number is padded to two characters, so day 7 shows as "DayOfMonth[ 7]".
			return ( GetType() ).Name + "[" + this.dayNumber.ToString().PadLeft(2) + "]";
		}
		
		#endregion ToString
	}
	#endregion //DayOfMonth
}
