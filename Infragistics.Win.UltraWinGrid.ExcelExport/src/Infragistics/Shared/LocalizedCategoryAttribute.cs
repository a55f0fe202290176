namespace Infragistics.Shared
{
	using System;
	using System.ComponentModel;
	
	/// <summary>
	/// Implementation of localized category attribute.
	/// </summary>
	[AttributeUsage(System.AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="LocalizedCategoryAttribute"/> class.
		/// </summary>
		/// <param name="category">Category name.</param>
		public LocalizedCategoryAttribute(string category) : base(category)
		{
		}

		/// <summary>
		/// Gets the localized string.
		/// </summary>
		/// <param name="value">String to localize.</param>
		/// <returns>Localized string.</returns>
		protected override string GetLocalizedString(string value)
		{
			// Uses the uncustomized lookup, so category names shown by designers ignore any
			// runtime string overrides.
			return SR.GetUncustomizedString(null, value);
		}
	}
}
