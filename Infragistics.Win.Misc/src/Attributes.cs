using System;
using System.Windows.Forms;
using System.Drawing.Design;
using Microsoft.Win32;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;

namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Allows a participator to obtain the product's for which it is licensed.
	/// </summary>
	[AttributeUsage( System.AttributeTargets.Class )]
	internal sealed class UltraLicenseAttribute : Infragistics.Shared.UltraLicenseBaseAttribute
    {
		/// <summary>
		/// Product information returned by GetLicensedWithProducts, shared by every component that
		/// carries this attribute.
		/// </summary>
		private static Infragistics.Shared.UltraProductInfoBase[] products = new Infragistics.Shared.UltraProductInfoBase[] { new Infragistics.Shared.UltraProductInfo(
					"NetAdvantage 2004 Vol. 2",
					"Infragistics.NET.Advantage",
					"8410",					
					new Guid("{2353EDA0-6995-4113-807F-9EB2D7E31649}"),
					true,
					4, 
					2  
				)};

		internal UltraLicenseAttribute( string componentName ) : base( componentName ) 
        {
        }

		public override Infragistics.Shared.UltraProductInfoBase[] GetLicensedWithProducts()
		{
			return UltraLicenseAttribute.products;
		}
	}
}

namespace Infragistics.Shared
{
	#region LocalizedCategoryAttribute Class

	/// <summary>
	/// Localizes the category name via the string resources.
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		#region Constructor
		/// <summary>
		/// Localization attribute constructor
		/// </summary>
		/// <param name="category">string representing the category</param>
		public LocalizedCategoryAttribute(string category) : base(category)
		{
		}
		#endregion //Constructor

		#region GetLocalizedString
		/// <summary>
		/// Called when the category name needs to be localized
		/// </summary>
		/// <param name="value">Name of the category</param>
		/// <returns>The localized string for the category</returns>
		protected override string GetLocalizedString(string value)
		{
			// Category names ignore customized strings and always come from the resource file.
			return Infragistics.Shared.SR.GetUncustomizedString(null, value);
		}
		#endregion //GetLocalizedString
	}

	#endregion //LocalizedCategoryAttribute Class

	#region LocalizedDescription Class

	/// <summary>
	/// Localizes the Description attribute
	/// </summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		#region Private Variables
		private bool	loaded = false;
		#endregion //Private Variables

		#region Constructor
		/// <summary>
		/// Localization attribute constructor
		/// </summary>
		/// <param name="description">string representing the description</param>
		public LocalizedDescriptionAttribute(string description) : base(description)
		{
		}
		#endregion //Constructor

		#region Description
		/// <summary>
		/// Gets the description of the member.
		/// </summary>
		public override string Description
		{
			get
			{
				if (!loaded)
				{
					// The flag is set before the lookup, so the key is translated only once even
					// if the lookup returns an empty string.
					loaded = true;
					// A missing resource leaves the description as an empty string, not the key.
					DescriptionValue = Infragistics.Shared.SR.GetUncustomizedString(null, base.Description);
				}
				return base.Description;
			}
		}
		#endregion
	}
	#endregion LocalizedDescription Class

	/// <summary>
	/// Indicates that the ultra version must be used in the UltraPropertyPageControl's PropertyPages collection.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
	internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
	{
		#region Constructor

		/// <summary>
		/// Used to specify the class for the default ultra PropertyPage.
		/// </summary>
		/// <param name="tabCaption">The default tab caption for a property page.</param>
		/// <param name="ultraPropControlType">The type of the UltraPropControl to which to add the PropPage.</param>
		public LocalizedUltraPropertyPageAttribute( string tabCaption, System.Type ultraPropControlType )
			: base(tabCaption, ultraPropControlType )
		{
		}

		/// <summary>
		/// Used to specify the class for the default ultra PropertyPage.
		/// </summary>
		/// <param name="tabCaption">The default tab caption for a property page.</param>
		/// <param name="ultraPropControlType">The name of the type of the UltraPropControl to which to add the PropPage.</param>
		public LocalizedUltraPropertyPageAttribute( string tabCaption, string ultraPropControlType )
			: base(tabCaption, ultraPropControlType )
		{
		}
		#endregion //Constructor

		#region Other

		/// <summary>
		/// Gets the localized default caption for the UltraPropPageControl's tab.
		/// </summary>
		public override string TabCaption
		{
			get
			{
				// Looked up on every read, with no caching, unlike LocalizedDescriptionAttribute.
				return Infragistics.Shared.SR.GetUncustomizedString(null, base.TabCaption);
			}
		}
		#endregion //Other
	}
}
