using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// An attribute to be used instead of CategoryAttribute that returns localized values for the category.
	/// </summary>
	[
		AttributeUsage(AttributeTargets.All, AllowMultiple=false)
	]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>
		/// Constructs a new instance of the LocalizedCategoryAttribute.
		/// </summary>
		/// <param name="category">The category to be returned for this member.</param>
		public LocalizedCategoryAttribute(string category) : base(category) {}

        /// <summary>
        /// Gets the localized category name.
        /// </summary>
        /// <param name="value">The name of the category to localize.</param>
        /// <returns>The localized category name.</returns>
        protected override string GetLocalizedString(string value)
		{
			// GetUncustomizedString returns an empty string rather than null when the name is
			// missing, so the fallback to value is not reached in that case.
			string localized = SR.GetUncustomizedString(value);
			// Returns the raw category value only when the lookup returns null.
			return localized ?? value;
		}
	}
}
