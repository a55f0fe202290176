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
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		// Added a flag so we won't re-localize the string when the
		// Description property is accessed.
		//
		private bool loaded = false;

		/// <summary>
		/// Class constructor.
		/// </summary>
        public LocalizedDescriptionAttribute(string description) : base(description)
        {
        }

		/// <summary>
		/// Overrides the DescriptionAttribute's Description property to localize the description string.
		/// </summary>
		/// <value>Retrieves the description stored in the attribute.</value>
		public override string Description
		{
			get
			{
				// Only load it once.
				//
				if (false == this.loaded)
				{
					this.loaded = true;
					// The flag is set before the lookup, so even if it throws the localization is
					// never tried again. The key is then replaced by the localized text, and a
					// second localization would use that text as a key.
					base.DescriptionValue = SR.GetUncustomizedString(null, base.Description);
				}

				return base.Description; 
			}
		}
	}	
}
