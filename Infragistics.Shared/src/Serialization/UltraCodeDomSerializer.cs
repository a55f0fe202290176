using System;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// Serializes Infragistics Controls into code. If necessary this class can be derived and extended
	/// to support some ultra or non-ultra control's specific serialization, which the base class doesn't
	/// implement (E.g. serializing multiple grids). To do that override the override the Serialize and
	/// ApplyData methods of this class.
	/// </summary>
	public class UltraCodeDomSerializer : CodeDomSerializer
	{
		// during serialization
		private ICodeDomSerializableEX serializedObject;

		// deserialize
		private ICodeDomSerializableEX deserializedObject;

		/// <summary>
		/// Returns the base serializer or container type for the purposes of querying against it during serialization/deserialization.
		/// </summary>
		protected virtual Type BaseComponentType 
		{
			get
			{ 
				return typeof(System.Windows.Forms.Control);
			}
		}

		/// <summary>
		/// Deserializes the specified code object and generates a new Value object.
		/// </summary>
		/// <param name="manager">The serialization manager interface to use as the serialization manager.</param>
		/// <param name="codeObject">The code object to deserialize.</param>
		/// <returns>The object created by the base serializer, or null if no base serializer is available.</returns>
		public override object Deserialize(IDesignerSerializationManager manager, object codeObject )
		{
			// The work is done by the serializer registered for BaseComponentType, and this class
			// only adds hooks around it. If there is none, deserialization yields null.
			CodeDomSerializer baseSerializer = (CodeDomSerializer)manager.GetSerializer(BaseComponentType, typeof(CodeDomSerializer));
			if (baseSerializer == null)
				return null;

			object codeDomObject = baseSerializer.Deserialize(manager, codeObject);
			ICodeDomSerializable baseSerialize = codeDomObject as ICodeDomSerializable;

			if ( baseSerialize != null )
			{
				baseSerialize.AfterDeserialize( manager );

				// If the deserialized object implements the ICodeDomSerializableEX
				// interface, notify it once the whole deserialization is complete.
				//
				if (codeDomObject is ICodeDomSerializableEX)
				{
					this.deserializedObject = codeDomObject as ICodeDomSerializableEX;
					// Only one object is remembered per serializer instance. A second
					// deserialization before completion replaces it, so only the last one gets the
					// callback.
					manager.SerializationComplete += new EventHandler(OnDeserializationComplete);
				}
			}

			return codeDomObject;
		}

		/// <summary>
		/// Called after serialization is complete.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnDeserializationComplete(object sender, EventArgs e)
		{
			IDesignerSerializationManager manager = sender as IDesignerSerializationManager;

			if (null != manager)
			{
				// The handler unsubscribes itself, which keeps it from firing again on a later
				// serialization pass of the same manager.
				manager.SerializationComplete -= new EventHandler(OnDeserializationComplete);
			}

			if (null != this.deserializedObject)
			{
				this.deserializedObject.AfterDeserializationCompleted(manager);
				this.deserializedObject = null;
			}
		}

		/// <summary>
		/// Serializes the data contained within the specified data in to a code object.
		/// </summary>
		/// <param name="manager">The serialization manager interface to use as the serialization manager.</param>
		/// <param name="value">The Value object to serialize.</param>
		/// <returns>An object that is a CodeDomSerializable object.</returns>
		public override object Serialize(IDesignerSerializationManager manager, object value)
		{
			// Get the regular CodeDomSerialize to generate our code for all 
			// ValueSerializable properties.

			CodeDomSerializer baseSerializer = (CodeDomSerializer)manager.GetSerializer(BaseComponentType, typeof(CodeDomSerializer));
			CodeDomSerializationInfo info = new CodeDomSerializationInfo(manager, baseSerializer);
			ICodeDomSerializable serializable = value as ICodeDomSerializable;

			if ( serializable != null )
				serializable.BeforeSerialize( info );

			// If BeforeSerialize sets Handled, the default serializer is skipped and the object
			// must supply CodeObject itself. AfterSerialize still runs in either case.
			if ( null != baseSerializer && !info.Handled )
				info.CodeObject = baseSerializer.Serialize( manager, value );

			if ( serializable != null )
				serializable.AfterSerialize( info );

			// If the serialized object implements the ICodeDomSerializableEX
			// interface, notify it once the whole serialization is complete.
			//
			if (serializable is ICodeDomSerializableEX)
			{
				this.serializedObject = serializable as ICodeDomSerializableEX;
				// As with deserialization, only the most recent serialized object is notified when
				// serialization completes.
				manager.SerializationComplete += new EventHandler(OnSerializationComplete);
			}

			return info.CodeObject;
		}

		/// <summary>
		/// Called after serialization is complete.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnSerializationComplete(object sender, EventArgs e)
		{
			IDesignerSerializationManager manager = sender as IDesignerSerializationManager;

			if (null != manager)
			{
				manager.SerializationComplete -= new EventHandler(OnSerializationComplete);
			}

			if (null != this.serializedObject)
			{
				this.serializedObject.AfterSerializationCompleted(manager);
				this.serializedObject = null;
			}
		}
	}
}
