using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Shared
{
	/// <summary>
	/// LocalizedCategoryAttribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="LocalizedCategoryAttribute"/> class.
		/// </summary>
		/// <param name="category">The category name.</param>
		public LocalizedCategoryAttribute(string category)
			: base(category)
		{
		}

		/// <summary>
		/// Gets the localized version of the string.
		/// </summary>
		/// <param name="value">They key value of the localized string.</param>
		/// <returns>The localized string.</returns>
		protected override string GetLocalizedString(string value)
		{
			// Category keys are always resolved without customization, using the current UI
			// culture.
			return SR.GetUncustomizedString(null, value);
		}
	}
}
