#region Using directives
using System;
using System.ComponentModel;
using System.ComponentModel.Design ;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	///  The TimeTypeConverter is a TypeConverter that is used to convert string values to a <see cref="System.DateTime"/> object(representing a time).
	/// </summary>
	public class TimeTypeConverter : TypeConverter
	{
		#region CanConvertFrom

		/// <summary>
		/// Determines whether the converter can convert an object of the specified type to the type of this converter.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="sourceType"></param>
		/// <returns></returns>
		/// <remarks>Returns true if the specified object is of type string or DateTime.</remarks>
		public override bool CanConvertFrom(ITypeDescriptorContext context,Type sourceType)
		{
			if (sourceType == typeof(string))
			{
				return true;
			}

			if (sourceType == typeof(DateTime))
			{
				return true;
			}
			return base.CanConvertFrom (context, sourceType);
		}
		#endregion //CanConvertFrom

		#region CanConvertTo
		/// <summary>
		/// Determines whether the converter can convert this object to an object of a specified type.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		/// <remarks>Returns true if the specified object is of type string, TypeDescriptor or DateTime.</remarks>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(TypeDescriptor))
			{
				return true;
			}

			if (destinationType == typeof(string))
			{
				return true;
			}

			if (destinationType == typeof(DateTime))
			{
				return true;
			}

			return base.CanConvertTo(context,destinationType);

		}
		#endregion //CanConvertTo

		#region ConvertFrom
		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="culture"></param>
		/// <param name="value"></param>
		/// <returns>The converted Object</returns>
		/// <remarks>Converts the values DateTime or String to a valid object.</remarks>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// A string that DateTime.Parse cannot read yields null instead of an exception, so
			// callers must treat null as "no valid time".
			if (value is string)
			{
				try
				{
					DateTime result;
					try
					{
						// Parses with the current thread culture; the culture argument passed to
						// this method is not consulted.
						result = DateTime.Parse((string)value);
					}
					catch(FormatException)
					{
						return null;
					}
					return result;
				}
				catch (Exception ex)
				{
					// Any other parse failure, such as an overflow, is wrapped with a localized
					// message that names the value and its type.
					throw new Exception(SR.GetString("LER_Exception_380", value, value.GetType()), ex);
				}

			}
			else if (value is System.DateTime)
			{
				// A DateTime source is already a time; it is returned as it is.
				return (System.DateTime)value;
			}
			
			return base.ConvertFrom(context, culture, value); 
		}
		#endregion //ConvertFrom

		#region ConvertTo
		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value">The Date/Time to be converted</param>
        /// <param name="destinationType"></param>
        /// <returns></returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The destination type is checked first because every branch below compares against
            // it.
            if(destinationType == null)
				throw new ArgumentNullException (SR.GetString("LE_ArgumentNullException_28"));

			DateTime dateTime;
            //*************************************
            // Instance Descriptor Stuff
            //*************************************
            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                // A DateTime is emitted for code serialization as a call to the DateTime(long
                // ticks) constructor.
                if (value is System.DateTime)
                {
                    Type valueType = value.GetType();
                    ConstructorInfo constructorInfo = valueType.GetConstructor(new Type[] { typeof(System.Int64) });
                    return new InstanceDescriptor(constructorInfo, new object[] { ((System.DateTime)value).Ticks });
                }

                // A string is parsed first so the emitted constructor call still receives ticks;
                // unparsable text yields null.
                if (value is string)
                {
                    try
                    {
                        dateTime = DateTime.Parse((string)value);
                    }
                    catch(FormatException)
                    {
                        return null;
                    }

                    // The constructor is looked up on the parsed DateTime's type, because string
                    // has no Int64 constructor.
                    Type valueType = dateTime.GetType();
                    ConstructorInfo constructorInfo = valueType.GetConstructor(new Type[] { typeof(System.Int64) });
                    return new InstanceDescriptor(constructorInfo, new object[] { dateTime.Ticks });
                }
            }

            // Same rule as ConvertFrom: text that cannot be parsed gives null rather than an
            // exception.
            if(destinationType == typeof(System.DateTime) && value is string)
            {
                try
                {
                    dateTime = DateTime.Parse((string)value);
                }
                catch(FormatException)
                {
                    return null;
                }
                return dateTime;
            }

            // Only the short time is written out, so converting to a string and back keeps the
            // time of day but loses the original date.
            if(destinationType == typeof(System.String) && value is System.DateTime)
                return ((System.DateTime)value).ToString("t");

			return base.ConvertTo(context, culture, value, destinationType);
		}
		#endregion //ConvertTo
	}
}
