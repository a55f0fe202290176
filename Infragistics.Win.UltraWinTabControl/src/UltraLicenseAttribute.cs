namespace Infragistics.Win.UltraWinTabControl
{
	#region Using directives

	using System;
	using System.Security.Cryptography;
	using System.Runtime.InteropServices;
	using Infragistics.Shared;

	#endregion End of Using directives

	#region Attribute UltraLicenseAttribute

	/// <summary>
	/// The UltraLicense attribute is used by the license providers for 
	/// UltraWinTabControl.
	/// <p class="body">The UltraLicenseAttribute is an internal attribute. It is not used directly.</p>
	/// </summary>
	[ AttributeUsage(AttributeTargets.Class) ]
	internal sealed class UltraLicenseAttribute : Infragistics.Shared.UltraLicenseBaseAttribute 
	{

		/// <summary>
		/// One product entry that this component is licensed with; GetLicensedWithProducts returns
		/// this same shared array.
		/// </summary>
		static UltraProductInfoBase[ ]  products =  {
													new UltraProductInfo
														(
														// MessageBoxString
														"NetAdvantage 2004 Vol. 2", 

														// ProductNameKey
														"Infragistics.NET.Advantage", 

														// ProductVersion
														"8410", 

														// ProductType
														new Guid("{2353EDA0-6995-4113-807F-9EB2D7E31649}"), 

														// IsTrialProduct
														true,

														// BitMapping
														( byte ) 0x04, // Ult

														// Dev Trial BitMapping
														( byte ) 0x02  // Dev 

														)
												};
		internal UltraLicenseAttribute(String componentName) : base(componentName) 
		{
		}
		/// <summary>
		/// Callers receive the static array itself, so a change to it affects every instance.
		/// </summary>
		public override UltraProductInfoBase[] GetLicensedWithProducts( )
		{
			return products;
		}

	}
	#endregion Attribute UltraLicenseAttribute
}
