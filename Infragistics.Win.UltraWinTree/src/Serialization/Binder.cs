using System;
using System.Reflection;


namespace Infragistics.Win.UltraWinTree.Serialization
{
	/// <summary>
	/// Handles cross-version control lookup
	/// </summary>
	public class Binder : Infragistics.Win.Serialization.Binder 
	{
		/// <summary>
		/// Returns the type object corresponding to the specified type name.
		/// </summary>
		/// <param name="assemblyName"></param>
		/// <param name="typeName"></param>
		/// <returns></returns>
		public override Type BindToType(string assemblyName, string typeName)
		{
			// Only control upgrading for matching APIs.
			if (assemblyName == null || !assemblyName.StartsWith("Infragistics.Win.UltraWinTree"))
				return base.BindToType (assemblyName, typeName);
			// Names outside the tree assembly family never reach this point; the base binder
			// handles them unchanged.
			Type deserializedType = null;
			try
			{
				assemblyName = typeof (UltraTree).Assembly.FullName;
			}
			catch (Exception)
			{
				// Fallback assembly name used only when reading the loaded assembly's full name
				// throws.
				assemblyName = "Infragistics.Win.UltraWinTree.v3.2";
			}
			// The type is resolved against this tree assembly, so a type saved by an older build
			// of the tree loads as the current type of the same name.
			deserializedType = Type.GetType (string.Format("{0}, {1}", typeName, assemblyName));
			// When the name is not found in the current assembly, resolution falls back to the
			// base binder using the rewritten assembly name.
			return deserializedType ?? base.BindToType (assemblyName, typeName);
		}
	}
}
