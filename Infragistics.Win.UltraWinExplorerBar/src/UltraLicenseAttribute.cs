/*
 * Attribute that ties the explorer bar component to the single licensed product entry listed
 * below.
 */
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Validates that a user has a valid UltraExplorerBar license.
	/// </summary>
	[ AttributeUsage( AttributeTargets.Class ) ]
	internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
	{
		/// <summary>
		/// Static, so one array is shared by every instance of the attribute and returned by
		/// GetLicensedWithProducts.
		/// </summary>
		private static UltraProductInfoBase[] products = new UltraProductInfoBase[]
		{ 
			new UltraProductInfo( "NetAdvantage 2004 Vol. 2", "Infragistics.NET.Advantage", "8410", new Guid( "{2353EDA0-6995-4113-807F-9EB2D7E31649}" ), true, 4, 2 )
		};

		internal UltraLicenseAttribute( string componentName ) : base( componentName ) { }

		public override UltraProductInfoBase[] GetLicensedWithProducts( )
		{
			return products;
		}
	}
}
