using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Reflection;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// This class provides a simple wrapper for a collection of objects.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// In most cases when you call the GetObjectData method of ISerializable to serialize an object graph, the SerializationInformation object to which you add serialization information is passed along by reference, avoiding the need to create a nested graph. 
	/// However, the ObjectStreamer object uses a Dictionary property to which to add objects or information to the serialization graph (in other words, to the properties of the ObjectStreamer object, rather than to the actual SerializationInfo object passed to GetObjectData). 
	/// When the ObjectStreamer object is serialized, any serializable types added to the Dictionary property are serialized as part of the serialization graph. 
	/// </p>
	/// <p class="body">
	/// Please note that the string "ObjectStreamerAssemblyName" is reserved and cannot be used as a key in the Dictionary collection. 
	/// </p>
	/// </remarks>
	/// <seealso cref="System.Runtime.Serialization.ISerializable"/>
	/// <seealso cref="System.Runtime.Serialization.SerializationInfo"/>
	/// <seealso cref="GetValue"/>
	/// <seealso cref="Dictionary"/>
	[Serializable()]
	public class ObjectStreamer : ISerializable
	{
		/// <summary>
		/// Created lazily by the Dictionary getter, so it stays null until first read.
		/// </summary>
		private System.Collections.IDictionary			dictionary;
		/// <summary>
		/// Only used as the Hashtable capacity at that lazy creation; changing it afterwards has no
		/// effect.
		/// </summary>
		private int										initialCapacity;
		private string									assemblyName;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Unless you require special initialization of the ObjectStreamer, or you have a large number of properties to serialize, you can use the default (parameterless) constructor.
		/// </p>
		/// </remarks>
		public ObjectStreamer() : this( 10 )
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="initialCapacity">An <see cref="System.Int32"/> specifying the default initial capacity of the object.</param>
		/// <remarks>
		/// <p class="body">
		/// Unless you require special initialization of the ObjectStreamer, you can use the default (parameterless constructor for ObjectStreamer).
		/// </p>
		/// </remarks>
		/// <seealso cref="ObjectStreamer()"/>
		/// <seealso cref="ObjectStreamer(int)"/>
		public ObjectStreamer( int initialCapacity ) : this( null, initialCapacity )
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="assemblyName">A <see cref="System.String"/> containing an assembly name that will always be associated with this object streamer.</param>
		/// <remarks>
		/// <p class="body">
		/// Unless you require special initialization of the ObjectStreamer, or you have a large number of properties to serialize, you can use the default (parameterless) constructor.
		/// </p>
		/// </remarks>
		public ObjectStreamer( string assemblyName ) : this( assemblyName, 10 )
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="assemblyName">A <see cref="System.String"/> containing an assembly name that will always be associated with this object streamer.</param>
		/// <param name="initialCapacity">An <see cref="System.Int32"/> specifying the default initial capacity of the object.</param>
		/// <remarks>
		/// <p class="body">
		/// Unless you require special initialization of the ObjectStreamer, you can use the default (parameterless constructor for ObjectStreamer).
		/// </p>
		/// </remarks>
		/// <seealso cref="ObjectStreamer()"/>
		/// <seealso cref="ObjectStreamer(string)"/>
		/// <seealso cref="ObjectStreamer(int)"/>
		public ObjectStreamer( string assemblyName, int initialCapacity ) 
		{
			this.initialCapacity = initialCapacity;
			this.assemblyName = assemblyName;
		}
	
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> object to which the serialized data is added.</param>
		/// <param name="context">The <see cref="System.Runtime.Serialization.StreamingContext"/> object that specifies the source and destination for this deserialization.</param>
		protected ObjectStreamer( SerializationInfo info, StreamingContext context )
		{
			// Start from the assembly name recorded by the formatter; the reserved entry below
			// overrides it when present.
			this.assemblyName = info.AssemblyName;

			foreach ( SerializationEntry entry in info )
			{
				// IsInterned yields null for names never interned, so unknown keys fall through to
				// default without allocating; the reserved literal is always interned, so it
				// matches.
				switch ( String.IsInterned( entry.Name ) as string )
				{
					// Reserved key written by GetObjectData; it is consumed here and never lands
					// in the dictionary.
					case "ObjectStreamerAssemblyName":
                        this.assemblyName = Utils.DeserializeProperty(entry, typeof(string), this.assemblyName) as string;
						break;
					default:
						// The raw SerializationEntry is stored, not its value, so readers must
						// unwrap it through GetValue. A duplicate name would make Add throw.
						this.Dictionary.Add(entry.Name, entry);
						break;
				}
			}
		}

		/// <summary>
		/// Gets a reference to a <see cref="System.Collections.IDictionary"/> containing objects to be serialized.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// To add objects to be serialized, you can either use the Add method of the <b>IDictionary</b> reference, or you can use the <see cref="Infragistics.Shared.Serialization.Utils.SerializeProperty"/> method.
		/// </p>
		/// </remarks>
		/// <seealso cref="GetValue"/>
		/// <seealso cref="Infragistics.Shared.Serialization.Utils.SerializeProperty(SerializationInfo,string,object)"/>
		public System.Collections.IDictionary Dictionary
		{
			
			// Lazily creates the table so a streamer that is never filled allocates nothing.
			get
			{
				if ( this.dictionary == null )
					this.dictionary = new Hashtable( this.initialCapacity );

				return this.dictionary;
			}
		}

		/// <summary>
		/// Gets the name of the assembly that is associated with this object streamer.
		/// </summary>
		public string AssemblyName
		{
			get { return this.assemblyName; }
		}
	
		/// <summary>
		/// Gets a value from the Dictionary
		/// </summary>
		/// <param name="key">An <see cref="System.Object"/> containing the data to be serialized.</param>
		/// <returns>An <see cref="System.Object"/>.</returns>
		/// <remarks>
		/// <p class="body">
		/// The GetValue method retrieves the object in the Dictionary property whose key matches the supplied parameter.
		/// </p>
		/// </remarks>
		/// <seealso cref="Dictionary"/>
		public object GetValue( object key )
		{
			// A missing key yields null from Hashtable rather than throwing.
			object value = this.Dictionary[ key ];

			// Entries restored by the deserializing constructor are SerializationEntry; entries
			// added directly are plain values.
			if ( value is SerializationEntry )
				return ((SerializationEntry)value).Value;

			return value;
		}

		#region ISerializable Members

        [SuppressMessage("Microsoft.Security", "CA2123:OverrideLinkDemandsShouldBeIdenticalToBase", Justification = "The attribute demand is the same.")]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// An empty name is treated like null, so no override and no reserved entry are
			// written.
			if ( assemblyName != null && assemblyName.Length > 0 )
			{
				info.AssemblyName = assemblyName;

                // Stored as an ordinary entry too, so the deserializing constructor can restore
                // the name even if the formatter's AssemblyName differs.
                Utils.SerializeProperty(info, "ObjectStreamerAssemblyName", this.assemblyName);
			}

			// A null key is written under the empty string; each value is unwrapped first so
			// restored entries serialize their payload, not the entry struct.
			foreach ( DictionaryEntry entry in this.Dictionary )
                Utils.SerializeProperty(info, entry.Key != null ? entry.Key.ToString() : string.Empty, this.GetValue(entry.Key));
		}

		#endregion
	}

	#region ObjectWrapper

	/// <summary>
	/// Provides type wrapping for boxing value types when serializing objects under .NETFramework 1.0.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// This structure has one public field (Value) to which a value type (of type <see cref="System.ValueType"/>) or object (of type <see cref="System.Object"/>) can be assigned.
	/// When the parent object is serialized, the value will be present in the serialized data.
	/// </p>
	/// </remarks>
	[Serializable]
	[ComVisible(false)]
	public struct ObjectWrapper : IObjectReference
	{
		/// <summary>
		/// The value contained within the <b>ObjectWrapper</b>.
		/// </summary>
		/// <value>The value must be a simple type.</value>
		[Browsable(false), EditorBrowsable( EditorBrowsableState.Never )]
		public object objectValue;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="value">An <see cref="System.Object"/> containing a simple type (see Remarks).</param>
		/// <remarks>
		/// <p class="note">
		/// Simple types are defined as objects that implement the IConvertible interface, as well as Type and IntPtr.
		/// </p>
		/// </remarks>
		public ObjectWrapper( object value )
		{
			// Rejects anything that fails the simple-type check at construction, so only such
			// values reach serialized data.
			if ( !Utils.IsSafelySerializable( value ) )
				throw new NotSupportedException( "Only simple types may be wrapped" );

			this.objectValue = value;
		}

		#region IObjectReference Members

		/// <summary>
		/// On deserialization the formatter substitutes the wrapped value for the wrapper itself.
		/// </summary>
		object IObjectReference.GetRealObject(StreamingContext context)
		{
			return this.objectValue;
		}

		#endregion

		/// <summary>
		/// Public accessor for the objectValue field
		/// </summary>
		public object Value
		{
			get
			{
				return this.objectValue;				
			}
		}

		/// <summary>
		/// Overridden.
		/// </summary>
		/// <returns>A <see cref="System.String"/> value containing a string representation of the object.</returns>
		public override string ToString()
		{
			if ( this.Value != null )
				return string.Format( "ObjectWrapper: Value = {0}, Type = {1}", 
					this.Value.ToString(), this.Value.GetType().ToString() );

			return base.ToString();
		}
	}

	#endregion // ObjectWrapper
}
