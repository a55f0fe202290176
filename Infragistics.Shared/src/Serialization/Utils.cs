using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// Serialization utilities.
	/// </summary>
	[ComVisible(false)]
	public class Utils
	{
		#region Constructor

		// Don't allow this class to be instantiated.
		//
		private Utils()
		{
		}

		#endregion //Constructor

		#region ConvertToString

		/// <summary>
		/// Converts the specified value to a string.
		/// </summary>
		/// <param name="value">Value to convert to string.</param>
		/// <param name="useCurrentCulture">Specifies whether to use the current or the invariant culture.</param>
		/// <returns>Resultant string.</returns>
		public static string ConvertToString( object value, bool useCurrentCulture )
		{
			// The null format is cast to string to select the overload that takes a format string.
			return Utils.ConvertToString( value, (string)null, useCurrentCulture );
		}
		
		/// <summary>
		/// Converts the specified value to a string
		/// </summary>
		/// <param name="value">Value to convert</param>
		/// <param name="format">String indicating the format</param>
		/// <param name="useCurrentCulture">Specifies whether to use the current or the invariant culture.</param>
		/// <returns>Resultant string</returns>
		public static string ConvertToString( object value, string format, bool useCurrentCulture )
		{
			CultureInfo culture = useCurrentCulture 
				? CultureInfo.CurrentCulture
				: CultureInfo.InvariantCulture;

			// The invariant culture is the default when the caller does not ask for the current
			// one, which keeps persisted text the same on every machine.
			return Utils.ConvertToString( value, format, culture );
		}

		/// <summary>
		/// Same as calling Utils.ConvertToString( value, (string)null, formatProvider )
		/// </summary>
		/// <param name="value">Value to convert</param>
		/// <param name="formatProvider">Object containing the culture information</param>
		/// <returns>The resulting formatted string</returns>
		public static string ConvertToString( object value, IFormatProvider formatProvider )
		{
			return Utils.ConvertToString( value, (string)null, formatProvider );
		}

		/// <summary>
		/// Returns the value of this instance converted to a string.
		/// </summary>
		/// <param name="value">Value to convert</param>
		/// <param name="format">String indicating the format</param>
		/// <param name="formatProvider">Object containing the culture information</param>
		/// <returns>The resulting formatted string</returns>
		public static string ConvertToString( object value, string format, IFormatProvider formatProvider )
		{
			// A null value gives null, not an empty string.
			if ( null == value )
				return null;

			// use the current culture if none was specified
			if ( null == formatProvider )
				formatProvider = CultureInfo.CurrentCulture;

			// use the Type.ToString method if it implmenets IFormattable
			IFormattable formattableValue = value as IFormattable;
			// IFormattable types such as numbers and dates honour the format and the provider
			// directly.
			if ( null != formattableValue )
				return formattableValue.ToString( format, formatProvider );
			
			// convert the value to a string
			else
			{ 
				// if no culture was specified, use the current culture
				if ( false == ( formatProvider is CultureInfo ) )
					formatProvider = CultureInfo.CurrentCulture;

                // Any other value ignores the format string. A provider that is not a CultureInfo
                // has already been replaced by the current culture above.
                return ConvertValue(value, typeof(string), formatProvider as CultureInfo) as string;
			}
		}
		
		#endregion //ConvertToString

		#region ConvertValue

		/// <summary>
		/// Converts the specified value according to the specified destination type.
		/// </summary>
		/// <param name="value">Value to convert.</param>
		/// <param name="destinationType">Type to which to convert the specified value to.</param>
		/// <returns>Specified value converted to type indicated by <paramref name="destinationType"/></returns>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="destinationType"/> is null.</para>
		/// </exception>
		public static object ConvertValue( object value, Type destinationType )
		{
			// Without a culture argument, values are converted with the invariant culture.
			return Utils.ConvertValue( value, destinationType, false );
		}

		/// <summary>
		/// Converts the specified value according to the speicified destination type.
		/// </summary>
		/// <param name="value">Value to convert.</param>
		/// <param name="destinationType">Type to which to convert the specified value to.</param>
		/// <param name="useCurrentCulture">Whether to use the current or the invariant culture.</param>
		/// <returns>Specified value converted to type indicated by <paramref name="destinationType"/></returns>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="destinationType"/> is null.</para>
		/// </exception>
		public static object ConvertValue( object value, Type destinationType, bool useCurrentCulture )
		{
			CultureInfo culture = useCurrentCulture 
				? CultureInfo.CurrentCulture 
				: CultureInfo.InvariantCulture;
					
			return Utils.ConvertValue(value, destinationType, culture);
		}

		/// <summary>
		/// Converts the specified value according to the speicified destination type.
		/// </summary>
		/// <param name="value">Value to convert.</param>
		/// <param name="destinationType">Type to which to convert the specified value to.</param>
		/// <param name="culture">Culture to use when converting. If null, the current culture will be used.</param>
		/// <returns>Specified value converted to type indicated by <paramref name="destinationType"/></returns>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="destinationType"/> is null.</para>
		/// </exception>
		public static object ConvertValue( object value, Type destinationType, CultureInfo culture )
		{
			// The destination type is checked before value, so a null type throws even when value
			// is null.
			if (destinationType == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_2"));
			
			if ( null == value )
				return null;

			// get the property's current type
			Type sourceType = value.GetType( );			

			// if they are the same or if source is derived from the destination, return the value
			if ( sourceType == destinationType ||
				sourceType.IsSubclassOf( destinationType ) )
			{
				// The object is returned as is, without copying. Interface destinations are not
				// matched here, because IsSubclassOf does not test interfaces.
				return value;
			}

			// Retrieve the default culture object, if one wasn't specified.
			if (null == culture)
				culture = CultureInfo.CurrentCulture;

			// Get the proper converter for the value
			if (value is IConvertible)
			{
				//	get the member's native type now
				if (destinationType.IsPrimitive ||
					destinationType == typeof(string) ||
					destinationType == typeof(DateTime)  )
				{
					// Convert.ChangeType handles primitive, string and DateTime targets, so "12"
					// becomes 12 for an int target, parsed with the given culture.
					return Convert.ChangeType( value, destinationType, culture);
				}
			}

			// get the destination type converter associated with the destination type
			TypeConverter typeConv = TypeDescriptor.GetConverter(destinationType);

			// if the converter cannot convert from the currently assigned value
			if (false == typeConv.CanConvertFrom(sourceType))
			{
				// attempt to look for a converter on the original value since the "from" converter was not found
				TypeConverter srcConv = TypeDescriptor.GetConverter(sourceType);

				// attempt to convert from the original type to the type specified
				if (true == srcConv.CanConvertTo(destinationType))
					return srcConv.ConvertTo(null, culture, value, destinationType);
				
				// if we did not find a converter, return the value as is
				else
					return value;
			}

			// if we found a converter, convert the value
			else
				return typeConv.ConvertFrom(null, culture, value);


		}	// end of ConvertValue(...)

		#endregion //ConvertValue

		#region ConvertEnum

		/// <summary>
		/// Converts the specified <paramref name="value"/> to the underlying type of the enum specified by <paramref name="defaultValue"/>.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <param name="defaultValue">The enum, whose underlying type must be used as the destination type to for value.</param>
		/// <returns>The converted value.</returns>
		/// <exception cref="System.InvalidCastException">Specified value cannot be converted to an enum.</exception>
		public static Enum ConvertEnum( object value, Enum defaultValue )
		{
			// A null value is never converted; it maps straight to the default.
			if (value == null)
				return defaultValue;

			Type valueType = value.GetType();
			// defaultValue must not be null, or GetType throws. DeserializeProperty passes null
			// here when the default is not an Enum.
			Type defaultValueType = defaultValue.GetType();

			// A value that belongs to a different enum type is rejected, rather than being
			// converted through its underlying number.
			if (valueType.IsEnum && valueType != defaultValueType)
				return defaultValue;

			object convertedValue;

			if (valueType == defaultValueType)
				convertedValue = value;
			else
				convertedValue = DisposableObject.ConvertValue(value, Enum.GetUnderlyingType(defaultValueType));
			
			// The converted value must now have the enum's underlying type, or Enum.IsDefined
			// throws; the outer caller catches that.
			if (Enum.IsDefined(defaultValueType, convertedValue))
				return (Enum)Enum.ToObject(defaultValueType, convertedValue);

			object[] attrs = defaultValueType.GetCustomAttributes(typeof(FlagsAttribute), false);
			
			// In a flags enum, a combination such as 3 (1|2) is not a defined member, yet it is
			// still accepted as valid.
			if (attrs.Length > 0 && attrs[0] is FlagsAttribute)
				return (Enum)Enum.ToObject(defaultValueType, convertedValue);	

			// An undefined value in a non-flags enum falls back to the default.
			return defaultValue;
		}

		#endregion //ConvertEnum

		#region IsSimpleType

		/// <summary>
		/// Returns true if the specified value is of a simple type. These are the types supported when serializing Infragistics types.
		/// </summary>
		/// <param name="value">An objec which the type is being tested.</param>
		/// <returns>True if the specified value is of a simple type; false otherwise.</returns>
		public static bool IsSimpleType( object value )
		{
			if (value == null)
				return false;

			return IsSimpleType(value.GetType());
		}

		/// <summary>
		/// Returns true if the specified type is a simple type. These are the types supported when serializing Infragistics types.
		/// </summary>
		/// <param name="type">The type being tested.</param>
		/// <returns>True if the specified <paramref name="type"/> is a simple type; false otherwise.</returns>
		public static bool IsSimpleType( Type type )
		{
			// DBNull counts as simple so that database null values can be persisted.
			if (	type == typeof(string)		||
					type == typeof(decimal)		||
					type == typeof(DateTime)	||
					type == typeof(System.DBNull))
			{
				return true;
			}
			// IsPrimitive covers bool, char, the integer types and float and double; decimal is
			// not primitive, which is why it is listed above.
			if (type.IsPrimitive)
				return true;
            
			return false;
		}
		#endregion //IsSimpleType

		#region IsSafelySerializable

		/// <summary>
		/// Returns true if the specified object can be safely serializable. 
		/// </summary>
		/// <param name="value">The value which is to be tested.</param>
		/// <returns>True if the specified object can be safely serialized; false otherwise.</returns>
		public static bool IsSafelySerializable( object value )
		{
			if ( null == value )
				return false;

			return Utils.IsSafelySerializable(value.GetType());
		}

		/// <summary>
		/// Returns true if types of the specified type can be safely serialized; otherwise returns false.
		/// </summary>
		/// <param name="type">The type being tested.</param>
		/// <returns>True if types of the specified type can be safely serialized; otherwise returns false.</returns>
		public static bool IsSafelySerializable( Type type )
		{
			if (type == null)
				return false;

			// if the type is serializable, allow it be serialized
			if (type.IsSerializable)      
				return true;

			// if it's a simple type, allow it be serialized
			if (Utils.IsSimpleType(type))
				return true;

			// if it's a safe type (size, rectangle, point), allow it be serialized
			if(		type == typeof(Size) ||
					type == typeof(Rectangle) ||
					type == typeof(Point)
			)
			{
				return true;
			}

			// if it's a safe image/icon type, allow it be serialized
			if (	
					type == typeof(System.Drawing.Icon) ||
					type == typeof(System.Drawing.Image)||
					type.IsSubclassOf(typeof(System.Drawing.Image))  ||
					type.IsSubclassOf(typeof(System.Drawing.Icon))  
				 )
			{
				return true;
			}
			// by default if the value is unknown type we are returning false here.
			return false;
		}
		#endregion //IsSafelySerializable

		#region SerializeObjectProperty

		/// <summary>
		/// Adds a <paramref name="value"/> to the <see cref="SerializationInfo"/>
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> instance to wich the <paramref name="value"/> will be added.</param>
		/// <param name="name">The key to use when storing <paramref name="value"/> in <paramref name="info"/></param>
		/// <param name="value">The value to add to <paramref name="info"/></param>
		public static void SerializeObjectProperty( SerializationInfo info, string name, object value )
		{
			// A null value or a null info is skipped without an error, unlike SerializeProperty,
			// which throws when info is null.
			if ( null == value || (object)info == null)
				return;
			if ( false == Infragistics.Shared.Serialization.Utils.IsSafelySerializable(value) )
			{
				// If there is a value that cannot be serialized then just don't serialize
				// it.
				//
				return;
			}

			// The value is wrapped so it can be restored as an object reference;
			// DeserializeObjectHelper unwraps it through IObjectReference.
			ObjectWrapper objWrapper = new ObjectWrapper( value );
			info.AddValue( name, objWrapper );
		}

		#endregion //SerializeObjectProperty

		#region DeserializeObjectProperty

		/// <summary>
		/// Deserializs the property of the object which derives from type object from the specified <see cref="SerializationInfo"/> and registers it as an object reference.
		/// </summary>
		/// <param name="info">The info that contains the serialized value.</param>
		/// <param name="name">The name of the property to deserialize.</param>
		/// <returns></returns>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="info"/> is null.</para>
		/// </exception>
		public static object DeserializeObjectProperty( System.Runtime.Serialization.SerializationInfo info, string name )
		{
			if (info == null)
				throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_4"));

			// The entry is read back as object, and the stored wrapper is handled by the helper.
			return Utils.DeserializeObjectHelper( info.GetValue( name, typeof( object ) ) );
		}

		/// <summary>
		/// Deserializs the property of the object which derives from type object from the specified <see cref="SerializationInfo"/> and registers it as an object reference.
		/// </summary>
		/// <param name="entry">A <see cref="System.Runtime.Serialization.SerializationEntry"/> containing the name, Type, and value to deserialize.</param>
		/// <returns></returns>
		public static object DeserializeObjectProperty( System.Runtime.Serialization.SerializationEntry entry )
		{
			return Utils.DeserializeObjectHelper( entry.Value );
		}

		/// <summary>
		/// The same safety check used on writing is applied again on reading, so an unsafe payload
		/// comes back as null instead of being used.
		/// </summary>
		private static object DeserializeObjectHelper( object value )
		{
			// if the object is null, return it as is
			if ( null == value )
				return null;

			// if the object is wrapped, unwrap
			if ( value is ObjectWrapper )
			{
				// unwrap the object; note, however that if the value was actually null, the value==null will be true
				//
				if ( ( (ObjectWrapper)value ).Value != null )
				{
					// if the original object cannot be safely serializable
					if ( false == Infragistics.Shared.Serialization.Utils.IsSafelySerializable( ( (ObjectWrapper)value ).Value ) )
					{
						// use null as the new value
						return null;
					}
				}
				// The wrapped original object is returned.
				return ( (ObjectWrapper)value ).Value;
			}

			// if the object is unwrapped
			else
			{
				// check to see if it's safely serializable
				//
				if ( null != value && false == IsSafelySerializable( value ) )
					return null;

				return value;
			}
		}

		#endregion //DeserializeObjectProperty

		#region SerializeProperty

		/// <summary>
		/// Adds a <paramref name="value"/> with the specified name to <para><paramref name="info"/></para>.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> to which the value should be added.</param>
		/// <param name="name">The name by which to store the value in the <paramref name="info"/></param>
		/// <param name="value">The value to be added.</param>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="info"/> is null.</para>
		/// </exception>
		public static void SerializeProperty( SerializationInfo info, string name, object value )
		{
			if (info == null)
				throw new System.ArgumentNullException(SR.GetString("LE_ArgumentNullException_4"));

			if ( null == value )
				return;

			if (value is Enum )
			{
				Type enumBaseType = Enum.GetUnderlyingType( value.GetType() );
				// An enum is stored as its underlying integer, using the invariant culture, so
				// renaming an enum member does not break stored data.
				info.AddValue(name, ((IConvertible)value).ToType(enumBaseType, CultureInfo.InvariantCulture));			
			}
			else if (value is Cursor)
			{
				// Cursor is wrapped in a CursorWrapper; DeserializeProperty hands back the
				// wrapper's cursor when the target type is Cursor.
				info.AddValue(name, new CursorWrapper(value as Cursor));
			}
			else
			{
				info.AddValue( name, value );
			}		
		}
		#endregion SerializeProperty

		#region DeserializeProperty

		/// <summary>
		/// Retrieves the value stored in <paramref name="entry"/> and converts it into <paramref name="destinationType"/>.
		/// </summary>
		/// <param name="entry">The entry from whhich the value should be retrieved.</param>
		/// <param name="destinationType">The Type to ehich the value should be converted.</param>
		/// <param name="defaultValue">The default value to use if the value is not found, or cannot be converted to the destination type. Note: <paramref name="defaultValue"/> must be null only if <paramref name="destinationType"/> is of a reference type.</param>	
		/// <returns>The deserialized property value.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="destinationType"/> is null.</para>
		/// </exception>
		/// <exception cref="System.ArgumentException">
		/// <para><paramref name="defaultValue"/> is null when <paramref name="destinationType"/>.IsValueType == true.</para>
		/// <para><paramref name="defaultValue"/> is not of type <paramref name="destinationType"/> or is not a subclass of that type.</para>
		/// </exception>
		public static object DeserializeProperty( SerializationEntry entry, Type destinationType, object defaultValue )
		{
			bool success;
			return Utils.DeserializeProperty( entry, destinationType, defaultValue, out success );
		}

		/// <summary>
		/// Retrieves the value stored in <paramref name="entry"/> and converts it into <paramref name="destinationType"/>.
		/// </summary>
		/// <param name="entry">The entry from whhich the value should be retrieved.</param>
		/// <param name="destinationType">The Type to ehich the value should be converted.</param>
		/// <param name="defaultValue">The default value to use if the value is not found, or cannot be converted to the destination type. Note: <paramref name="defaultValue"/> must be null only if <paramref name="destinationType"/> is of a reference type.</param>	
		/// <param name="succeeded">An out parameter in which to return whether the deserialization has succeeded.</param>
		/// <returns>the retrieved property value.</returns>
		/// <exception cref="System.ArgumentNullException">
		/// <para><paramref name="destinationType"/> is null.</para>
		/// </exception>
		/// <exception cref="System.ArgumentException">
		/// <para><paramref name="defaultValue"/> is null when <paramref name="destinationType"/>.IsValueType == true.</para>
		/// <para><paramref name="defaultValue"/> is not of type <paramref name="destinationType"/> or is not a subclass of that type.</para>
		/// </exception>
		public static object DeserializeProperty( SerializationEntry entry, Type destinationType, object defaultValue, out bool succeeded )
		{
			object result = defaultValue;

			if (destinationType == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_2"));

			// A null default is allowed only for reference types, because result must be able to
			// hold it if the conversion fails.
			if (defaultValue == null)
			{
				if (destinationType.IsValueType)
					throw new ArgumentException(SR.GetString("LE_ArgumentException_21"));
			}
			else
			{
				// The default must already be of the target type, so the value returned on failure
				// always matches what the caller expects.
				if (defaultValue.GetType() != destinationType && !defaultValue.GetType().IsSubclassOf(destinationType))
					throw new ArgumentException(SR.GetString("LE_ArgumentException_21"));
			}

			try
			{
				if (destinationType.IsEnum)
				{
					// Enum targets use ConvertEnum, which also accepts the stored underlying
					// integer written by SerializeProperty.
					result = Utils.ConvertEnum(entry.Value, defaultValue as Enum);
				}
				else if (entry.Value is CursorWrapper &&
						destinationType == typeof(Cursor))
				{
					result = ((CursorWrapper)entry.Value).Cursor;
				}
				else
				{
					// The invariant culture is used, matching the culture-neutral form written
					// during serialization.
					result = Utils.ConvertValue(entry.Value, destinationType);
				}

				succeeded = true;

			} // end of try
			catch
			{
				// Any conversion failure is swallowed. result then still holds defaultValue, or
				// holds a partly assigned value only if an assignment ran before the throw.
				succeeded = false;
			}

			return result;
		}

		#endregion // DeserializeProperty
	}
}
