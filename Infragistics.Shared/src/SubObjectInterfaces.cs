namespace Infragistics.Shared
{
	/// <summary>
	/// Handler for <see cref="SubObjectBase.SubObjectPropChanged"/>, called with the change that
	/// was made to a sub object or to one of its children.
	/// </summary>
	public delegate void SubObjectPropChangeEventHandler( PropChangeInfo propChange );

	/// <summary>
	/// Handler for <see cref="SubObjectBase.SubObjectDisposed"/>, called with the sub object that
	/// is being disposed.
	/// </summary>
	public delegate void SubObjectDisposedEventHandler( SubObjectBase sobj );

	/// <summary>
	/// An object with a key that can be held by a <see cref="KeyedSubObjectsCollectionBase"/>,
	/// which looks it up by that key and tells it when it joins or leaves the collection.
	/// </summary>
	public interface IKeyedSubObject
	{
		/// <summary>
		/// The key the collection finds the object by.
		/// </summary>
		string Key { get; }

		/// <summary>
		/// Called after the object was added to a collection.
		/// </summary>
		void OnAddedToCollection( KeyedSubObjectsCollectionBase primaryCollection );

		/// <summary>
		/// Called when the object is removed from a collection.
		/// </summary>
		void OnRemovedFromCollection( KeyedSubObjectsCollectionBase primaryCollection );
	}

	/// <summary>
	/// A keyed object that also hands out its key lowercased and interned, so collections can
	/// compare keys by reference.
	/// </summary>
	public interface IKeyedSubObjectEx : IKeyedSubObject
	{
		/// <summary>
		/// The key lowercased with the current culture and interned.
		/// </summary>
		string KeyLowercaseInterned { get; }
	}

	/// <summary>
	/// A component licensed through the <see cref="UltraLicenseProvider"/>.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		/// <summary>
		/// The license the component was granted.
		/// </summary>
		UltraLicense License { get; }
	}

	/// <summary>
	/// The kind of product a license is for.
	/// </summary>
	public enum ProductType
	{
		/// <summary>A Windows Forms component.</summary>
		WinFormsComponent,

		/// <summary>A Web Forms component.</summary>
		WebFormsComponent
	}

	/// <summary>
	/// The state of a product's license. The values rise from unusable, through expired, to
	/// valid, with Licensed highest: the license provider picks the product with the highest
	/// status.
	/// </summary>
	public enum LicenseStatus
	{
		/// <summary>The license was not checked.</summary>
		Unchecked,

		/// <summary>The assembly holding the license could not be found.</summary>
		UnableToLocateLicenseAssembly,

		/// <summary>The license could not be read for lack of permissions.</summary>
		InsufficientSecurityPermissions,

		/// <summary>No registration information was found.</summary>
		RegKeyNotFound,

		/// <summary>The product key is invalid.</summary>
		CDKeyInvalid,

		/// <summary>The product key is valid but registration is incomplete.</summary>
		CDKeyValid,

		/// <summary>The activation grace period is over.</summary>
		ActivationGracePeriodExpired,

		/// <summary>The beta has expired.</summary>
		BetaExpired,

		/// <summary>The trial has expired.</summary>
		TrialExpired,

		/// <summary>The product is in its activation grace period.</summary>
		ActivationGracePeriodValid,

		/// <summary>A beta within its period.</summary>
		BetaValid,

		/// <summary>A trial within its period.</summary>
		TrialValid,

		/// <summary>The product is licensed.</summary>
		Licensed
	}
}

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// An object that <see cref="UltraCodeDomSerializer"/> calls before and after it serializes
	/// the object into code and after it deserializes it.
	/// </summary>
	public interface ICodeDomSerializable
	{
		/// <summary>
		/// Called before the object is serialized; setting Handled on the info skips the default
		/// serializer.
		/// </summary>
		void BeforeSerialize( CodeDomSerializationInfo serializationInfo );

		/// <summary>
		/// Called after the object was serialized.
		/// </summary>
		void AfterSerialize( CodeDomSerializationInfo serializationInfo );

		/// <summary>
		/// Called after the object was deserialized.
		/// </summary>
		void AfterDeserialize( System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager );
	}

	/// <summary>
	/// An <see cref="ICodeDomSerializable"/> that is also told when the whole serialization or
	/// deserialization pass is complete.
	/// </summary>
	public interface ICodeDomSerializableEX : ICodeDomSerializable
	{
		/// <summary>
		/// Called once the serialization manager has completed serializing.
		/// </summary>
		void AfterSerializationCompleted( System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager );

		/// <summary>
		/// Called once the serialization manager has completed deserializing.
		/// </summary>
		void AfterDeserializationCompleted( System.ComponentModel.Design.Serialization.IDesignerSerializationManager manager );
	}
}
