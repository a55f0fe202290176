using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// A custom Binder for a BinaryFormatter: looks up and converts object versions of Shared classes marked for cross version serialization.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class Binder : System.Runtime.Serialization.SerializationBinder
	{
		public Binder()
		{
		}

		/// <summary>
		/// Receives the namespace and class of the type at serialization and allows the
		/// binder to substitute a different type. 
		/// </summary>
		/// <param name="assemblyName">Current assemblyName.</param>
		/// <param name="typeName">Current typeName.</param>
		/// <returns>The type to be used in the serialization.</returns>
		public override System.Type BindToType(string assemblyName, string typeName)
		{
			Type type = null;

			// None of the App*.config support mapping one assembly to another so we must manually substitute
			// necessary assemblies. Manually do the mapping or some deserializations will fail.

			// Handle case where we have a shared assembly.
			//
			if (assemblyName == null || assemblyName.StartsWith("Infragistics.Shared"))
			{
				try
				{
					// Dynamically get the name of the running assembly that contains this type.
					// In this case we are looking for a shared type.
					assemblyName = typeof(SubObjectBase).Assembly.FullName;
				}
				catch
				{
					// If we couldn't get the name then fall back to the default shared assembly name.
					//
					assemblyName = "Infragistics.Shared.v3.2";
				}
			}
			else
			{
				// Handle case where a different assembly in the deserialization holds
				// the same type as we'll be deserializing to.
				//

				// Check other in process assemblies.				
				Type overrideType = null;
				// For other assemblies the first loaded assembly whose simple name matches and
				// that holds the type wins; version and key are ignored.
				Assembly[] loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();
				foreach (Assembly assembly in loadedAssemblies)
				{
					overrideType =  this.FindType(assembly, assemblyName.Split(',')[0].Trim(), typeName);
					if (overrideType != null)
						return overrideType;
				}
			}

			// We know we have the right assembly name at this point so 
			// let the system load the type.
			//
			type = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));

			// Last resort: any loaded assembly with a type of the same full name is accepted,
			// whatever its assembly.
			if (null == type)
			{
				// If we've done a custom deserialization, in order to maintain binary 
				// compatibility, it is going to use the existing type (e.g. UltraGridRow
				// from ig.9) but the stream will have assembly information for informational
				// (i.e. debugging) purposes and we should only verify that they are of the 
				// same name.
				//

				// Check other in process assemblies.				
				Type overrideType = null;
				Assembly[] loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();
				foreach (Assembly assembly in loadedAssemblies)
				{
					overrideType =  this.FindType(assembly, null, typeName);
					if (overrideType != null)
						return overrideType;
				}
			}

			return type;
		}

		private Type FindType(Assembly assembly, string assemblyName, string typeName)
		{
			// if we know the assembly name then compare just the name portion of the assembly
			// since its realistically the only way we can compare since we could be using 2 
			// different assembly versions at run-time
			if (assemblyName == null || assembly.GetName().Name == assemblyName)
			{
				Type[] types = assembly.GetTypes();
				foreach (Type type in types)
				{
					if (type.FullName == typeName)
						return type;
				}
			}

			return null;
		}
	}
}
