/*
 * Supplies licensing data for the classes it decorates: the component name goes straight to the
 * base attribute, and every instance reports the same product list.
 */
#region Using directives

using System;
using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraWinDataSource
{
    /// <summary>
    /// Licensing requirements
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class UltraLicenseAttribute : UltraLicenseBaseAttribute
    {
        /// <summary>
        /// Static, so it is built once and shared by every instance.
        /// </summary>
        private static UltraProductInfoBase[] products = new UltraProductInfoBase[]
        {
            new UltraProductInfo( "NetAdvantage 2004 Vol. 2",
                "Infragistics.NET.Advantage", "8410",
                new Guid("{2353EDA0-6995-4113-807F-9EB2D7E31649}"), true, 
                (byte)4, (byte)2 )
        };

        internal UltraLicenseAttribute( string componentName ) : base( componentName )
        {
        }
        
        public override UltraProductInfoBase[] GetLicensedWithProducts()
        {
            // Returns the shared array itself, not a copy, so a caller that writes into it changes
            // what later calls see.
            return products;
        }
    }
}
