using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Shared
{
	/// <summary>
	/// LocalizedDescriptionAttribute.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool loaded = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="LocalizedDescriptionAttribute"/> class.
		/// </summary>
		/// <param name="description">The key value of the description.</param>
		public LocalizedDescriptionAttribute(string description)
			: base(description)
		{
		}

		/// <summary>
		/// Gets the localized description. Note that the description is 
		/// only localized when it is accessed by the designer (which in 
		/// this case is the PropertyPages which check for the presence of 
		/// this attribute). This is done to improve performance since it
		/// is likely that there will many instances of this attribute and 
		/// we want to keep their initialization fast.
		/// </summary>
		public override string Description
		{
			get
			{
				// The key is resolved only on first read and then replaced by its text. Later
				// reads return the stored text and do not resolve it again.
				if ( this.loaded == false )
				{
					this.loaded = true;
					base.DescriptionValue = SR.GetUncustomizedString(null, base.Description );
				}

				return base.Description;
			}
		}
	}
}
