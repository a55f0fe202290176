using System;
using System.Reflection;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars.Serialization
{    
    /// <summary>
    /// A binder used to serialize and deserialize controls.
    /// </summary>
    /// <seealso cref="System.Runtime.Serialization.Formatters.Soap.SoapFormatter"/>
	public class Binder : Infragistics.Win.Serialization.Binder
    {
        /// <summary>
        /// Returns the type object of the current assembly.
        /// </summary>
        /// <param name="assemblyName">The assembly name to bind to.</param>
        /// <param name="typeName">The type within the assembly to bind to.</param>
        public override Type BindToType(string assemblyName, string typeName)
        {
			// Delegates fully to the shared base binder. The subclass gives saved toolbar layouts
			// a binder type in this assembly's serialization namespace.
			return base.BindToType( assemblyName, typeName );
        }
    }
}
