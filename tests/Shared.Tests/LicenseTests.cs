using System;
using System.ComponentModel;
using Infragistics.Shared;
using Xunit;

namespace Shared.Tests
{
	// A licensed component as the suite's parts declare one: the provider, and a licence
	// attribute naming the product it is licensed with.
	[LicenseProvider( typeof( UltraLicenseProvider ) )]
	[TestLicense( "TestComponent" )]
	public class LicensedComponent : Component
	{
	}

	[AttributeUsage( AttributeTargets.Class )]
	public sealed class TestLicenseAttribute : UltraLicenseBaseAttribute
	{
		private static UltraProductInfoBase[] products = { new UltraProductInfo( "Product", "Product.Key", "8410", Guid.Empty, true, 4, 2 ) };

		public TestLicenseAttribute( string componentName ) : base( componentName ) { }

		public override UltraProductInfoBase[] GetLicensedWithProducts( ) { return products; }
	}

	class SavedKeyContext : LicenseContext
	{
		private string key;
		private LicenseUsageMode mode;
		public SavedKeyContext( string key, LicenseUsageMode mode ) { this.key = key; this.mode = mode; }
		public override LicenseUsageMode UsageMode { get { return mode; } }
		public override string GetSavedLicenseKey( Type type, System.Reflection.Assembly resourceAssembly ) { return key; }
	}

	public class LicenseTests
	{
		[Fact]
		public void RuntimeLicenceIsGrantedWithNoSavedKeyAndRefusedOtherwise( )
		{
			UltraLicenseProvider provider = new UltraLicenseProvider( );
			LicensedComponent component = new LicensedComponent( );

			UltraLicense license = (UltraLicense)provider.GetLicense( new SavedKeyContext( null, LicenseUsageMode.Runtime ), typeof( LicensedComponent ), component, true );
			Assert.Equal( "TestComponent", license.ComponentName );
			Assert.Equal( string.Empty, license.LicenseKey );

			// A saved key that no product accepts is refused, and there is no registration to
			// grant a design-time licence.
			Assert.Throws<LicenseException>( ( ) => provider.GetLicense( new SavedKeyContext( "some key", LicenseUsageMode.Runtime ), typeof( LicensedComponent ), component, true ) );
			Assert.Throws<LicenseException>( ( ) => provider.GetLicense( new SavedKeyContext( null, LicenseUsageMode.Designtime ), typeof( LicensedComponent ), component, true ) );
		}
	}
}
