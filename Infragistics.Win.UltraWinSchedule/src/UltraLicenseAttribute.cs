/*
 * Class-level license attribute that hands its component name to the base attribute and reports,
 * through GetLicensedWithProducts, the one product entry it is licensed with.
 */
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	[AttributeUsageAttribute( AttributeTargets.Class )]
	sealed internal class UltraLicenseAttribute : UltraLicenseBaseAttribute 
	{
		/// <summary>
		/// Static, so every instance of the attribute shares this one-entry array.
		/// </summary>
		private static	Infragistics.Shared.UltraProductInfoBase[]		products = new Infragistics.Shared.UltraProductInfoBase[]  {
			new Infragistics.Shared.UltraProductInfo("NetAdvantage 2004 Vol. 2", "Infragistics.NET.Advantage", "8530", new System.Guid("{2353EDA0-6995-4113-807F-9EB2D7E31649}"), true, 4, 2),
		};


		internal UltraLicenseAttribute( string componentName ) : base( componentName ) 
		{
		}


		/// <summary>
		/// Returns a list of products that this attribute has been licensed with.
		/// </summary>
		/// <returns></returns>
		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
			// Returns the shared static array itself, not a copy.
			return products;
		}


	}
}
