#region Using directives

using System;
using System.Reflection;
using Infragistics.Win;
using Infragistics.Shared;


#endregion // Using directives
namespace Infragistics.Win.UltraWinExplorerBar.Serialization
{
	/// <summary>
	/// Implements a custom binder that sets the assembly version to that of the current assembly
	/// when deserializing this assembly's objects. If the exact type is not found, the lookup
	/// is passed on to the base binder.
	/// </summary>
	public class Binder : Infragistics.Win.Serialization.Binder
	{
		/// <summary>
		/// Called by the formatter to rebind the assembly/type back to a potentially newer libray.
		/// </summary>
		/// <param name="assemblyName">Original assembly provided by the serializer</param>
		/// <param name="typeName">Strong type name</param>
		/// <returns>The type created for deserialization</returns>
		public override Type BindToType(string assemblyName, string typeName)
		{
			// Only this component's assemblies are rebound; any other name, or null, goes straight
			// to the base binder unchanged.
			if (null == assemblyName || false == assemblyName.StartsWith("Infragistics.Win.UltraWinExplorerBar"))
				return base.BindToType(assemblyName, typeName);
            

			Type resultType = null;

            try
            {
                // Replaces the stored name, including its old version, with the loaded assembly's
                // full name, so older saved data binds to the installed release.
                assemblyName = typeof(UltraExplorerBar).Assembly.FullName;
            }
            catch (System.Security.SecurityException)
            {
                // Fallback when reading the full name is denied; this partial name carries no
                // version or key.
                assemblyName = "Infragistics.Win.UltraWinExplorerBar.v3.2";
            }

            resultType = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));

			// The base binder receives the rewritten assembly name, not the original one.
			if (null == resultType)
				return base.BindToType(assemblyName, typeName);

			return resultType;
		}
	}
}
