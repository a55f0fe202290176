#region Using directives

using System;


#endregion	// Using directives

namespace Infragistics.Win.UltraWinSchedule.Serialization
{
	/// <summary>
	/// A serialization binder that can bind within the UltraWinSchedules namespace/assembly.
	/// </summary>
	public class Binder : Infragistics.Win.Serialization.Binder
	{
		/// <summary>
		/// Determine the type to serialize to.
		/// </summary>
		/// <param name="assemblyName">Name of the assembly.</param>
		/// <param name="typeName">Name of the type.</param>
		/// <returns>The type to bind to.</returns>
		public override Type BindToType(string assemblyName, string typeName)
		{
			// Check if the assembly is one of ours and if so use our own mechanism
			//
			// We don't serialize objects from UltraWinSchedule anymore, since we've removed the deserialization 
			// interfaces from them, but this is here in case it's ever needed in the future.
			//
			if (assemblyName == null ||
				!assemblyName.StartsWith("Infragistics.Win.UltraWinSchedule"))
				return base.BindToType(assemblyName, typeName);

			// Only names starting with the schedule assembly prefix reach this point; all others
			// go to the base binder.
			Type retVal = null;

			// Find the type in the current assembly so that we can get the 
			// complete assembly name.
			//
			try
			{
				// The loaded assembly's full name is used so that the type resolves against this
				// build, whatever version the stream recorded.
				assemblyName = typeof(Infragistics.Win.UltraWinSchedule.UltraCalendarInfo).Assembly.FullName;
			}
			catch 
			{
				// Fallback name used only if reading the loaded assembly's name throws.
				assemblyName = "Infragistics.Win.UltraWinSchedule.v3.2";
			}

			// Bind to the type
			//
			retVal = Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));

			// If the type was not found, then call the base class.
			//
			if (retVal == null)
				return base.BindToType(assemblyName, typeName);
			else
				return retVal;
		}
	}
}
