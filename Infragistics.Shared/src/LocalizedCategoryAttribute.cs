using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// This class calls upon the SR class to get the appropriate resource string.
	/// </summary>
    [AttributeUsage(AttributeTargets.All, 
		AllowMultiple=false,
		Inherited=true)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		/// <summary>
		/// Class constructor.
		/// </summary>
        public LocalizedCategoryAttribute(string category) : base(category)
        {
        }

		/// <summary>
		/// Overrides the CategoryAttribute's GetLocalizedString method to localize the category string.
		/// </summary>
		/// <param name="value">The name of the category to be localized.</param>
		/// <returns></returns>
		protected override string GetLocalizedString(string value) 
		{
			// Category names are looked up as resource keys, and customization is skipped, so
			// designer categories do not change with user overrides.
			return SR.GetUncustomizedString(null,value);
		}
	}	
}
