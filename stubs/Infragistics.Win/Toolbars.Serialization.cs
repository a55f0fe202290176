// Stand-in for the serialization binder of the suite's core library (Infragistics.Win.Serialization)
// that the toolbars part derives its layout binder from.
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Infragistics.Win.Serialization
{
	/// <summary>
	/// Binds a saved type to the loaded assembly of the same simple name, whatever version the layout
	/// was saved with.
	/// </summary>
	public class Binder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			string simpleName = new AssemblyName(assemblyName).Name;
			foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
			{
				if (assembly.GetName().Name == simpleName)
				{
					Type type = assembly.GetType(typeName);
					if (type != null)
						return type;
				}
			}
			return Type.GetType(typeName + ", " + assemblyName);
		}
	}
}
