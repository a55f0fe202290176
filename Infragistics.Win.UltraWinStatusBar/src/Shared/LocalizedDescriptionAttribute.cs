using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// An attribute to be used instead of DescriptionAttribute that returns localized values for the description.
	/// </summary>
	[
		AttributeUsage(AttributeTargets.All, AllowMultiple=false)
	]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		/// <summary>
		/// Makes sure the resource lookup runs only once per attribute instance.
		/// </summary>
		private bool loaded = false;

		/// <summary>
		/// Constructs a new instance of the LocalizedDescriptionAttribute.
		/// </summary>
		/// <param name="description">The initial description value.</param>
		public LocalizedDescriptionAttribute(string description) : base(description) {}

        /// <summary>
        /// Gets the localized description attribute.
        /// </summary>
		public override string Description 
		{
			get 
			{
				if (!this.loaded) 
				{
					// Set before the lookup, so a failing lookup is not retried on later reads.
					this.loaded = true;
					// The stored description is treated as a resource key and replaced with the
					// localized text; a missing key yields an empty string.
					base.DescriptionValue = SR.GetUncustomizedString(base.Description);
				}

				return base.Description;
			}
		}
	}
}
