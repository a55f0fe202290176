using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	[AttributeUsage( AttributeTargets.Class )]
	internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
	{
		internal UltraLicenseAttribute( string componentName ) : base( componentName ) { }

		private static UltraProductInfoBase[] products;

		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
			// The same static product array is returned to every caller, so changes to it affect
			// all instances.
			return products;
		}

		static UltraLicenseAttribute()
		{
			// DO NOT RENAME THIS PRODUCT NAME
			// Licensing code depends on the product name and changing this can cause all of our 
			// licenses to not be enforced.
			// 
		    products = new UltraProductInfoBase[ ] { new UltraProductInfo( "NetAdvantage 2004 Vol. 2", 
			    "Infragistics.NET.Advantage", "8410", new Guid("{2353EDA0-6995-4113-807F-9EB2D7E31649}"), true, 4, 2 ) };
		}
	}
}
