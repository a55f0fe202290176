// Stand-in for the suite maker's product registration lookup, which is not part of this
// checkout. It finds no registration for any product: the status is always RegKeyNotFound and
// no key is accepted, so the design-time licence stays refused. Only the members that the
// licence classes and the parts' UltraLicenseAttribute classes call are here.
using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// The product a component is licensed with, as named by the component's licence attribute.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Advanced )]
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class UltraProductInfo : UltraProductInfoBase
	{
		#region Private members
		private string productNameKey;
		private string productVersion;
		private Guid productTypeId;
		private bool isTrialProduct;
		private byte bitMapping;
		private byte devTrialBitMapping;
		#endregion

		#region Constructors
		/// <summary>
		/// Initialization constructor
		/// </summary>
		public UltraProductInfo( string messageBoxString, string productNameKey, string productVersion, Guid productTypeId, bool isTrialProduct, byte bitMapping, byte devTrialBitMapping )
			: base( messageBoxString )
		{
			this.productNameKey = productNameKey;
			this.productVersion = productVersion;
			this.productTypeId = productTypeId;
			this.isTrialProduct = isTrialProduct;
			this.bitMapping = bitMapping;
			this.devTrialBitMapping = devTrialBitMapping;
		}

		/// <summary>
		/// Initialization constructor
		/// </summary>
		public UltraProductInfo( string messageBoxString, string productNameKey, string productVersion, Guid productTypeId, bool isTrialProduct, UltraProductType productBit, VolumeType volume )
			: this( messageBoxString, productNameKey, productVersion, productTypeId, isTrialProduct, (byte)productBit, (byte)volume )
		{
		}
		#endregion

		#region Public members
		/// <summary>
		/// The newer versions of this product that also license the component; none are known.
		/// </summary>
		public UltraProductInfoBase[] AllNewerProducts
		{
			get { return new UltraProductInfoBase[ 0 ]; }
		}

		/// <summary>
		/// Tells the user that the product is not licensed.
		/// </summary>
		public void DisplayPrompt()
		{
			System.Windows.Forms.MessageBox.Show(
				SR.GetString( "LicenseExceptionUnlicensedProgram", this.ProductName ),
				SR.GetString( "LicensedProductPromptDialogTitle", this.ProductName ),
				System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
		}
		#endregion

		#region UltraProductInfoBase implementation
		/// <summary>
		/// No registration exists, so no key is valid.
		/// </summary>
		protected internal override bool IsKeyValid( string key )
		{
			return false;
		}

		/// <summary>
		/// Empty: no registration gives an expiration date.
		/// </summary>
		public override string Expiration
		{
			get { return String.Empty; }
		}

		/// <summary>
		/// Always false.
		/// </summary>
		public override bool RequiresActivation
		{
			get { return false; }
		}

		/// <summary>
		/// Always true: an unregistered product is not in force.
		/// </summary>
		public override bool Expired
		{
			get { return true; }
		}

		/// <summary>
		/// Always RegKeyNotFound.
		/// </summary>
		public override LicenseStatus Status
		{
			get { return LicenseStatus.RegKeyNotFound; }
		}

		/// <summary>
		/// Empty: no key is registered.
		/// </summary>
		public override string Key
		{
			get { return String.Empty; }
		}

		/// <summary>
		/// Empty: no registration.
		/// </summary>
		public override string CompanyName
		{
			get { return String.Empty; }
		}

		/// <summary>
		/// Empty: no registration.
		/// </summary>
		public override string UserName
		{
			get { return String.Empty; }
		}
		#endregion
	}

	/// <summary>
	/// The product bit a licence attribute names.
	/// </summary>
	public enum UltraProductType : byte
	{
		/// <summary>The grid's Excel export.</summary>
		WinGridExcelExport = 0x04
	}

	/// <summary>
	/// The volume a licence attribute names.
	/// </summary>
	public enum VolumeType : byte
	{
		/// <summary>Volume two.</summary>
		Two = 0x02
	}

	/// <summary>
	/// A component whose designer can switch off its change notifications while it makes
	/// changes of its own.
	/// </summary>
	public interface IUltraComponent
	{
		/// <summary>
		/// Whether the component tells the designer about its changes.
		/// </summary>
		bool DesignerChangeNotificationsEnabled { get; set; }
	}
}
