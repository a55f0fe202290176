using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Attribute wrapper for <see cref="UltraLicenseAttribute"/>.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : Infragistics.Shared.UltraLicenseBaseAttribute
	{
		#region Private Vars
		
		/// <summary>
		/// The product list is built once in the static constructor and the same array is returned
		/// to every caller.
		/// </summary>
		static private Infragistics.Shared.UltraProductInfoBase[] products;
		#endregion //Private Vars
		
		// 8/13/02 UWG1542
		// constructor changed so that assembly with license attribute is the assembly that Launches the
		// licensing dialog
		//
		internal UltraLicenseAttribute(string componentName) : base(componentName) { }

		/// <summary>
		/// Returns an array of <see cref="UltraProductInfoBase"/> instances that specifies the products included in the each edition.
		/// </summary>
		/// <returns>An array of <see cref="UltraProductInfoBase"/> instances that specifies the products included in the each edition.</returns>
		public override Infragistics.Shared.UltraProductInfoBase[] GetLicensedWithProducts()
		{
			return products;
		}

		static UltraLicenseAttribute()
		{
			// The array holds a single product entry, so GetLicensedWithProducts always returns
			// one item.
			products = new UltraProductInfoBase[]
                {
                new UltraProductInfo( "NetAdvantage 2004 Vol. 2", "Infragistics.NET.Advantage", "8410", new Guid("{2353EDA0-6995-4113-807F-9EB2D7E31649}"), true, 0x04, 0x02)
                };
		}
	}
}
