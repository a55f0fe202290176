using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Infragistics.Shared
{
	/// <summary>
	/// Used to change or customize resource strings.
	/// </summary>
	[ComVisible(false)]
	public sealed class ResourceCustomizer
	{
		private Hashtable customizedStrings = null;

		/// <summary>
		/// Created on first use; ResetAllCustomizedStrings skips creating it.
		/// </summary>
		private Hashtable CustomizedStrings { get {

			if (this.customizedStrings == null)
                this.customizedStrings = new Hashtable();

			return this.customizedStrings; 
		}} 
		

		#region Methods

		/// <summary>
		/// Returns the string to use for a specific resource or null if the customized string doesn't exist.
		/// </summary>
		/// <param name="name">The name of the resource whose customized value should be returned.</param>
		public string GetCustomizedString( string name)
		{
			// Contains is checked first so a key with no customization returns null.
			return this.CustomizedStrings.Contains(name) ? this.CustomizedStrings[name] as string : null;
		}

		/// <summary>
		/// Removes all customizations that may have been explicitly set.
		/// </summary>
		public void ResetAllCustomizedStrings()
		{
			if (this.customizedStrings != null)
				this.customizedStrings.Clear();
		}

		/// <summary>
		/// Removes any customization that may have been explicitly set for a specific resource.
		/// </summary>
		/// <param name="name">The name of the resource to reset.</param>
		public void ResetCustomizedString(string name)
		{
			// Passing null removes the entry without adding one.
			this.SetCustomizedString(name, null);
		}

		/// <summary>
		/// Explicitly sets the value to return for a specific resource.
		/// </summary>
		/// <param name="name">The name of the resource whose value should be set.</param>
        /// <param name="customizedText">The customized value to return for the specified resource or null to reset the customization.</param>
		public void SetCustomizedString(string name, string customizedText)
		{
			//	BF 01.07.03
			if ( this.CustomizedStrings.Contains( name ) )
				this.CustomizedStrings.Remove( name );

			if ( customizedText != null )
				this.CustomizedStrings.Add(name, customizedText);
		}

		#endregion //Methods
		
	}

}
