using System;
using Reflection = System.Reflection;
using System.Security;

namespace Infragistics.Win.UltraWinDataSource.Serialization
{
	/// <summary>
	/// Custom version of the Binder class for use by the UltraDataSource serialization logic.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// This version of the Binder class overrides the BindToType method so that it can
	/// handle the redeployment of assemblies to a different location and also
	/// handle the new naming convention where versioning is embedded in the assembly
	/// name. If the assembly name is not a known assembly then it calls the base
	/// class implementation to load the type.
	/// </p>
	/// </remarks>
	public class Binder:Infragistics.Win.Serialization.Binder
	{
	    /// <summary>
	    /// Gets the Type object for a type
	    /// </summary>
	    /// <param name="assemblyName">Name of the assembly that will be used to resolve the type</param>
	    /// <param name="typeName">Name of the type that will be resolved</param>
	    /// <returns>A Type object</returns>
		public override Type BindToType(string assemblyName, string typeName)
		{
			// Only mess with UltraDataSource types - if not an UltraDataSource type call the base class implementation
			if (null == assemblyName || false == assemblyName.StartsWith("Infragistics.Win.UltraDataSource"))
				return base.BindToType(assemblyName, typeName);

			Type type = null;
		
			try 
			{
				// The current library's full assembly name replaces the saved one, so settings
				// saved under an older or relocated assembly bind to the loaded types.
				assemblyName= typeof(Infragistics.Win.UltraWinDataSource.UltraDataSource).Assembly.FullName;
			}
			catch (SecurityException)
			{
				// Reading the loaded assembly's name can throw SecurityException under restricted
				// permissions. The fixed name is used then instead.
				assemblyName = "Infragistics.Win.UltraDataSource.v3.2";
			}

			// Type.GetType returns null, rather than throwing, when the type cannot be found in
			// that assembly.
			type = Type.GetType(string.Format(null, "{0}, {1}", typeName, assemblyName));

			// When the current library has no such type, the base binder gets a chance to resolve
			// it using the substituted assembly name.
			if (null == type) // unknown assembly - call the base class implementation
				return base.BindToType(assemblyName, typeName);
			
			// we found a type, so return it
			return type;
		}
	}
}
