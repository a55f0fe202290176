using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;

namespace Infragistics.Win.UltraWinTabControl.Serialization
{
	/// <summary>
	/// Support type for serializing the UltraTabControl.
	/// </summary>
	/// <remarks>
	/// <p class="body">This class can be used to load an UltraTabControl serialized in a previous version. 
	/// Since the UltraTabControl class has changed between versions, the type assembly version must 
	/// be adjusted be an implementor of IFormatter before beginning deserialization.</p>
	/// <p class="body">The example below demonstrates the use of the binder in deserialization:</p>
	/// <p class="code">
	/// public void LoadSoap(UltraTabControl tabs, string file)<br />
	///		<br />
	///		IFormatter formatter = new SoapFormatter();<br />
	///		formatter.Binder = new Infragistics.Win.UltraWinTabControl.Serialization.Binder();<br />
	///		<br />
	///		UltraTabControlSerializer serializer = new UltraTabControlSerializer( tabs, formatter, file);<br />
	///		serializer.Mode = SerializationMode.LoadAndThrow;<br />
	///		serializer.LoadUltraTabControl();<br />
	///}  
	/// </p>
	/// </remarks>
	public class Binder : Infragistics.Win.Serialization.Binder
	{
		/// <summary>
		/// Controls mapping from a serialized stream to a type.
		/// </summary>
		/// <param name="assemblyName">Name of the assembly.</param>
		/// <param name="typeName">Type to be deserialized.</param>
		/// <returns>Type of the object the formatter creates or type with a version adjusted
		/// to the current version of the ultragrid.</returns>
		/// <remarks>
        /// <p class="note"><b>Note:</b> If the <c>Type</c> of the object can not be adjusted to 
        /// the current version of the UltraTabControl, this method must return the <c>Type</c> 
        /// without being adjusted. This is the default behavior; if you are implementing your 
        /// own binder, make sure to call this method from the base binder class first. </p>
		/// <seealso cref="Infragistics.Win.UltraWinTabControl.UltraTabControlSerializer"/>
		/// </remarks>
		public override System.Type BindToType(string assemblyName, string typeName) 
		{

			// Only types from this control's own assemblies are remapped; anything else, including
			// a null assembly name, is left to the base binder.
			if (assemblyName == null || !assemblyName.StartsWith("Infragistics.Win.UltraWinTabControl"))
				return base.BindToType (assemblyName, typeName);

			System.Type type = null;
			try
			{
			// Rewrites the saved assembly name to the loaded assembly's full name, so types stored
			// under an older version resolve against the current one.
			assemblyName = typeof(UltraTabControlBase).Assembly.FullName;

			}
			catch
			{
			
			// Fallback name used only if reading the loaded assembly's name throws.
			assemblyName = "Infragistics.Win.UltraWinTabControl.v3.2";
			}

			// Builds an assembly-qualified name such as "TypeName, AssemblyFullName"; Type.GetType
			// returns null rather than throwing when it cannot resolve it.
			type = System.Type.GetType(string.Format("{0}, {1}", typeName, assemblyName) );
			// If the type is missing from the current assembly, the base binder gets the rewritten
			// assembly name, not the one in the stream.
			if ( type == null )
				return base.BindToType (assemblyName, typeName);

			return type;

		}
	}
}
