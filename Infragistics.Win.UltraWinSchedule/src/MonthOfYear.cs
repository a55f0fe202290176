#region Using directives

using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization ;
using System.Reflection;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Globalization;

using TypeConverter = Infragistics.Win.Design.SubObjectTypeConverter;


#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region MonthOfYear

	/// <summary>
	/// An object that represents a month in a year
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(MonthOfYearTypeConverter))]
	public class MonthOfYear : SubObjectBase, ISerializable
	{
		#region MonthOfYeareTypeConverter

		/// <summary>
		/// A type converter that supports both string and InstanceDescriptor conversions.
		/// </summary>
        public sealed class MonthOfYearTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Determines if we can convert to the destintion type.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
			/// <returns>True if conversion is possible.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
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

				if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) &&
					value is MonthOfYear)
				{
					MonthOfYear  MonthOfYear = (MonthOfYear)value;

					// Only the month is passed to the generated constructor; enabled and
					// descriptions are emitted as separate property assignments, hence false for
					// completeness.
					ConstructorInfo constructorInfo = typeof(MonthOfYear).GetConstructor(new Type[] { typeof(YearMonthEnum) });
					if (constructorInfo != null)
						return new InstanceDescriptor(constructorInfo, new object[] { MonthOfYear.monthOfYear }, false);
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}
		} 

		#endregion // MonthOfYeareTypeConverter

		#region Member Variables

		private const bool			enabledDefault			= true;

		private UltraCalendarInfo	owningCalendarInfo		= null;
		private YearMonthEnum		monthOfYear				= YearMonthEnum.January;
		private bool				enabled					= enabledDefault;
		private string				longDescription			= longDescriptionDefault;
		private string				shortDescription		= shortDescriptionDefault;
		
		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// MonthOfYear constructor. 
		/// </summary>
		/// <param name="monthOfTheYear">YearMonthEnum used to identify the year.</param>
		public MonthOfYear(YearMonthEnum monthOfTheYear)
		{
			this.monthOfYear = monthOfTheYear;
		}

		internal MonthOfYear(UltraCalendarInfo owningCalendarInfo, YearMonthEnum monthOfTheYear)
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.monthOfYear = monthOfTheYear;
		}
		#endregion Constructors

		#region Deserialization Constructor

		#region MonthOfYear Serialization Consts
		private const string serializeTag					= "Tag";
		private const string serializeEnabled				= "Enabled";
		private const string serializeLongDesc				= "LongDescription";
		private const string serializeShortDesc				= "ShortDescription";
		private const string serializeMonthOfYear			= "MonthOfTheYear";
		#endregion // Year Serialization Consts
		/// <summary>
		/// Constructor use to recreate serialized object.
		/// </summary>
		/// <param name="info">The serialized data.</param>
		/// <param name="context">The serialization context.</param>
		protected MonthOfYear(SerializationInfo info, StreamingContext context)
		{
			// initialize values up here
			this.owningCalendarInfo	=	null;
			this.monthOfYear		=	YearMonthEnum.January;
			this.enabled			=	enabledDefault;
			this.longDescription	=	longDescriptionDefault;
			this.shortDescription	=	shortDescriptionDefault;
			
			this.Reset( );

            #region Loop through entries
			 
			// if serialize with a base class then need to set fields accordingly
			foreach(SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case serializeTag:
						base.DeserializeTag(entry);
						break;

					case serializeEnabled:
						enabled	= (bool)Utils.DeserializeProperty(entry, typeof(bool), enabled);
						break;

					case serializeLongDesc:
						longDescription = (string)Utils.DeserializeProperty(entry, typeof(string), longDescription);	
						break;

					case serializeShortDesc:
						shortDescription = (string)Utils.DeserializeProperty(entry, typeof(string), shortDescription);	
						break;

					case serializeMonthOfYear:
					{
						int val = (int)Utils.DeserializeProperty(entry, typeof(YearMonthEnum), monthOfYear);
						// An undefined stored month is ignored, leaving January, rather than
						// producing an invalid enum value.
						if (Enum.IsDefined(typeof(YearMonthEnum), val) )
							monthOfYear = (YearMonthEnum)val;
                        break;
					}
				}
			}
			#endregion Loop through entries

		}
		#endregion Deserialization Constructor

		#region Reset

		/// <summary>
		/// Reset all the properties to their default values
		/// </summary>
		public void Reset()
		{
			this.ResetTag();

			this.ResetEnabled();
			this.ResetLongDescription();
			this.ResetShortDescription();
			
		}
		#endregion Reset

		#region Misc

		internal void InitCalendarInfo(UltraCalendarInfo calendarInfo)
		{
			this.owningCalendarInfo	= calendarInfo;	
		}
		#endregion // Misc

		#region CalendarInfo

		/// <summary>
		/// Gets the CalendarInfo object that owns this object.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraCalendarInfo	CalendarInfo					{ get { return this.owningCalendarInfo; } }
		#endregion // CalendarInfo

		#region ShouldSerialize
		/// <summary>
		/// Returns true if the Tag property is non default.
		/// </summary>
		public bool ShouldSerialize()
		{
			return 	this.ShouldSerializeTag() ||
				this.ShouldSerializeEnabled() ||
					
				this.ShouldSerializeLongDescription() ||
				this.ShouldSerializeShortDescription();		
		}
		#endregion // ShouldSerialize
		
		#region Serialization
		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, StreamingContext context )
		{
			// Enabled and the descriptions are written only when they differ from defaults, while
			// the month is always written so the item can be positioned on load.
			if ( this.ShouldSerializeEnabled() )
				Utils.SerializeProperty( info, MonthOfYear.serializeEnabled, this.enabled );

			this.SerializeTag( info );
        
			if ( this.ShouldSerializeLongDescription() )
				Utils.SerializeProperty( info, MonthOfYear.serializeLongDesc, this.longDescription );

			if ( this.ShouldSerializeShortDescription() )
				Utils.SerializeProperty( info, MonthOfYear.serializeShortDesc, this.shortDescription );

			Utils.SerializeProperty( info, MonthOfYear.serializeMonthOfYear, this.monthOfYear );
	
		}
		#endregion // Serialization

		#region Enabled
		/// <summary>
		///  determines if the object is enabled.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_MonthOfYear_P_Enabled")]
		public bool Enabled
		{
			get 
			{
				return this.enabled;
			}
			set
			{
				if ( value != this.enabled )
				{
					this.enabled = value;
					NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}

		/// <summary>
		/// Used by the designer to determine when to serialize this property.
		/// </summary>
		protected bool ShouldSerializeEnabled( )
		{
			// Only false is persisted, since true is the default.
			return ( enabled != enabledDefault);
		}
	
		/// <summary>
		/// Used by the designer to reset the property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetEnabled()
		{
			this.Enabled = enabledDefault;
		}
		#endregion // Enabled
		
		#region LongDescription
		/// <summary>
		/// Empty string is the default, which makes LongDescriptionResolved fall back to the
		/// culture's month name.
		/// </summary>
		private static string longDescriptionDefault = string.Empty;

		/// <summary>
		/// Returns or sets the long description of the object.
		/// </summary>
		[LocalizedDescription("LD_MonthOfYear_P_LongDescription")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string LongDescription
		{
			get 
			{
				return this.longDescription;
			}
			set
			{
				if ( value != this.longDescription )
				{
					this.longDescription = value;
					NotifyPropChange( PropertyIds.LongDescription  );
				}
			}
		}
		/// <summary>
		/// Used by the designer to determine when to serialize this property.
		/// </summary>
		protected bool ShouldSerializeLongDescription( )
		{
			return ( this.longDescription != longDescriptionDefault );
		}
	
		/// <summary>
		/// Used by the designer to reset the property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLongDescription()
		{
			this.LongDescription = longDescriptionDefault;
		}
		#endregion // LongDescription

		#region LongDescriptionResolved
		/// <summary>
		/// read only property that actually returns the full month name.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string LongDescriptionResolved
		{
			get
			{
				// Both null and empty fall back to the culture name, so setting either resets the
				// display to the localized month.
				if (longDescription == null || longDescription.Length == 0)
				{
					// The enum's integer value is passed as the 1-based month number, e.g. March
					// as 3.
					return CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName((int)MonthOfTheYear);
				}
				else
					return longDescription;
			}
		}
		#endregion // LongDescriptionResolved
		
		#region ShortDescription
		private static string shortDescriptionDefault = string.Empty;

		/// <summary>
		/// Returns or sets the short description of the object.  If set it will be returned in Month view for month
		/// names and could be used by other controls.
		/// </summary>
		[LocalizedDescription("LD_MonthOfYear_P_ShortDescription")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ShortDescription
		{
			get 
			{
				return this.shortDescription;
			}
			set
			{
				if ( value != this.shortDescription )
				{
					this.shortDescription = value;
					NotifyPropChange( PropertyIds.ShortDescription  );
				}
			}
		}
		
		/// <summary>
		/// Used by the designer to determine when to serialize this property.
		/// </summary>
		protected bool ShouldSerializeShortDescription( )
		{
			return ( this.shortDescription != shortDescriptionDefault );
		}
	
		/// <summary>
		/// Used by the designer to reset the property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetShortDescription()
		{
			this.ShortDescription = shortDescriptionDefault;
		}
		#endregion // ShortDescription

		#region ShortDescriptionResolved
		/// <summary>
		/// read only property that actually returns the short description set, or if not set, the abbreviated month name.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ShortDescriptionResolved
		{
			get
			{
				if (shortDescription == null || shortDescription.Length == 0)
				{
					// For example, March gives the culture's abbreviated name such as "Mar" in
					// English cultures.
					return CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName((int)MonthOfTheYear);
				}
				else
					return shortDescription;
			}
		}
		#endregion // ShortDescriptionResolved

		#region MonthOfTheYear
		/// <summary>
		/// Gets a read-only reference to the month enum.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_MonthOfYear_P_MonthOfTheYear")]
		public YearMonthEnum MonthOfTheYear 
		{ 
			get 
			{ 
				return this.monthOfYear; 
			} 
		}
		#endregion // MonthOfTheYear

		#region Base class overrides
		/// <summary>
		/// Returns text representation of this object.
		/// </summary>
		public override string ToString()
		{
			return String.Format("MonthOfYear [{0}] - {1}" ,((int)MonthOfTheYear).ToString().PadLeft(2), this.LongDescriptionResolved );
		}
		#endregion // Base class overrides
	}
	#endregion // MonthOfYear
}
