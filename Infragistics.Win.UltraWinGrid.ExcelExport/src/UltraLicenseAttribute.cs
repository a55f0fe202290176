// Forwarding License
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid.ExcelExport
{

	/// <summary>
	/// Provides licensing information for the containing assembly.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
	{
		#region Class Variables
		/// <summary>
		/// An array of the the product licenses this component is a part of.
		/// </summary>
		private static UltraProductInfoBase[] products = new UltraProductInfoBase[] 
		{
 			new UltraProductInfo(
 				"NetAdvantage 2004 Vol. 2",
 				"Infragistics.NET.Advantage",
 				"8410",
 				new System.Guid("{2353EDA0-6995-4113-807F-9EB2D7E31649}"),
 				true,
 				UltraProductType.WinGridExcelExport,
 				VolumeType.Two)
		};
		#endregion Class Variables

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the UltraLicenseAttribute class.
		/// </summary>
		/// <param name="componentName">The name of the component.</param>
		internal UltraLicenseAttribute(string componentName) : base( componentName ){}
		#endregion Constructor

		#region GetLicensedWithProducts
		/// <summary>
		/// Returns an array of <see cref="Infragistics.Shared.UltraProductInfoBase"/> that this component is associated with.
		/// </summary>
		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
			// Returns the shared static array itself, not a copy, so every attribute instance
			// hands out the same object. A caller that writes into the returned array changes the
			// product list seen by all later licensing checks.
			return products;
		}
		#endregion GetLicensedWithProducts
	}
}
