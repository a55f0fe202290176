using System.ComponentModel.Design.Serialization;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// Provides extra data for serialization or deserialization of an ICodeDomSerializable object.
	/// </summary>
	public class CodeDomSerializationInfo
	{
		/// <summary>
		/// This is one mutable object per Serialize call, shared between BeforeSerialize, the
		/// default serializer and AfterSerialize.
		/// </summary>
		private IDesignerSerializationManager manager		= null;
		private bool handled								= false;
		private object codeObject							= null;
		private CodeDomSerializer serializer				= null;

		/// <summary>
		/// Construct a CodeDomSerializationInfo
		/// </summary>
		/// <param name="manager">Current Serialization Manager</param>
		/// <param name="serializer">The serializer currently being used in this context</param>
		public CodeDomSerializationInfo( IDesignerSerializationManager manager, CodeDomSerializer serializer )
		{
			this.manager = manager;
			this.serializer = serializer;
		}
		/// <summary>
		/// The current SerializationManager
		/// </summary>
		public IDesignerSerializationManager SerializationManager
		{
			get
			{
				return this.manager;
			}
		}
		/// <summary>
		/// Internal use
		/// </summary>
		public CodeDomSerializer Serializer
		{
			// The serializer may be null when none is registered for the base component type.
			get
			{
				return this.serializer;
			}
		}
		/// <summary>
		/// False by default to direct the default serializer to handle the serialization. Can be set to
		/// true to bypass the serializer from handling serialization.
		/// </summary>
		public bool Handled
		{
			get
			{
				return this.handled;
			}
			set
			{
				this.handled = value;
			}
		}

		/// <summary>
		/// if Handled is false, CodeObject is set by the serializer. If Handled is true, it is up
		/// to the OnSerialize method to return a proper CodeObject that can be deserialized.
		/// </summary>
		public object CodeObject
		{
			get
			{
				return this.codeObject;
			}
			set
			{
				this.codeObject = value;
			}
		}
	}

}
