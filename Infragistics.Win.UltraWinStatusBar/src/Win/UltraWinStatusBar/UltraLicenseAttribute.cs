/*
 * Marks a class for licensing under a component name and reports a fixed one-entry list of
 * products it is licensed with.
 */
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinStatusBar
{
	[
		AttributeUsage(AttributeTargets.Class)
	]
	internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
	{
		static UltraProductInfoBase[] products = new UltraProductInfoBase[] {	
																				new UltraProductInfo(
																                    "NetAdvantage 2004 Vol. 2",
																                    "Infragistics.NET.Advantage",
																                    "8410",
																                    new Guid("{2353EDA0-6995-4113-807F-9EB2D7E31649}"),
																                    true,
                                                                                (byte)0x4,
																                (byte)0x2
																			    )};

		internal UltraLicenseAttribute( string componentName ) : base( componentName ) {}

		public override UltraProductInfoBase[] GetLicensedWithProducts()
		{
			// The same static array is returned on every call, so all callers share it.
			return products;
		}
	}
}
