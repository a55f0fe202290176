#region Using directives

using System;
using System.ComponentModel;
using System.Drawing.Design;

using System.Windows.Forms;
using System.Runtime.InteropServices;

#endregion Using directives

namespace Infragistics.Shared 
{
	/// <summary>
	/// Base class for handling Licensing and Version information. All other license classes derive from
	/// this one.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Advanced ) ]
	[System.Runtime.InteropServices.ComVisible(false)]
	public abstract class UltraProductInfoBase
	{
		#region Private members
		private string productName;
		/// <summary>
		/// Defaults to WinFormsComponent when the single-argument constructor is used.
		/// </summary>
		private ProductType productType = ProductType.WinFormsComponent;
		#endregion

		#region Constructors
		/// <summary>
		/// Initialization constructor
		/// </summary>
		internal UltraProductInfoBase( string productName )
		{
			this.productName = productName;
		}

		/// <summary>
		/// Initialization constructor
		/// </summary>
		internal UltraProductInfoBase( string productName, ProductType productType )
		{
			this.productName = productName;
			this.productType = productType;
		}
		#endregion

		#region Protected interface

		#region Public properties

		/// <summary>
		/// Gets the product name
		/// </summary>
		public string ProductName
		{
			get { return this.productName; }
		}

		/// <summary>
		/// Gets the product type
		/// </summary>
		public ProductType Type
		{
			get { return this.productType; }
		}		
		#endregion

		#region Abstract interface
		/// <summary>
		/// Checks to see if the current key is valid (if it matches).
		/// </summary>
		protected internal abstract bool IsKeyValid(string key);
		
		/// <summary>
		/// Expiration date used for the purpose of determining whether or not a product is expired. For non-expiring 
		/// products, this date is DateTime.MaxValue; for trials, it is the expiration date; for regular registered users,
		/// it is the version expiration date which determines how many years' worth of updates the user is entitled to
		/// receive. 
		/// </summary>
		public abstract string Expiration { get; }

		/// <summary>
		/// Specifies whether activation is required.
		/// </summary>
		public abstract bool RequiresActivation { get; }

		/// <summary>
		/// Denotes whether the product itself (produt key) has expired. Trials will return true if they are outside their expiration
		/// period, registered users will return true if the product key used to install has expired.
		/// </summary>
		public abstract bool Expired { get; }

		/// <summary>
		/// Gets whether the product has been activated. If the product has been registered through the licensing
		/// Web server,  this flag gets set in order to denote that the product has been authorized to run on the 
		/// machine (this is validated by the licensing Web server).
		/// </summary>
		public abstract LicenseStatus Status { get; }

		/// <summary>
		/// Gets the product key. If the object represents a non-registered product
		/// this will return an empty string. 
		/// </summary>
		public abstract string Key { get; }

		/// <summary>
		/// Gets the company information.
		/// </summary>
		public abstract string CompanyName { get; }

		/// <summary>
		/// Gets the user name.
		/// </summary>
		public abstract string UserName { get; }

		#endregion

		#endregion
	}

	/// <summary>
	/// Beta product class.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Advanced )]	
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class BetaProductInfo : UltraProductInfoBase
	{
		/// <summary>
		/// This is the key used with beta products.
		/// </summary>
		internal static readonly char [] BETAKEY = { 'B', 'E', 'T', 'A', '_', 'K', 'E', 'Y', '_', 'P', 'L', 'A', 'C', 'E', 'H', 'O', 'L', 'D', 'E', 'R' };
		
		#region Private members
		private DateTime	expirationDate;
		/// <summary>
		/// Every beta instance carries the same fixed key built from BETAKEY, so Key never
		/// identifies a single user.
		/// </summary>
		private string		key				= new string( BetaProductInfo.BETAKEY );
		#endregion

		#region Constructors
		/// <summary>
		/// Initialization constructor
		/// </summary>
		public BetaProductInfo( string productName, DateTime expirationDate ) : base( productName )
		{			
			this.expirationDate = expirationDate;
		}

		/// <summary>
		/// Initialization constructor
		/// </summary>
		public BetaProductInfo( string productName, DateTime expirationDate, ProductType productType ) 
			: base( productName, productType )
		{
			this.expirationDate = expirationDate;
		}
		#endregion

		#region UltraProductInfoBase implementation

		/// <summary>
		/// Gets the expiration date.
		/// </summary>
		public override string Expiration
		{
			get 
			{
				// Formatted with the current culture, so the text varies by machine and should not
				// be parsed back to a date.
				return this.expirationDate.ToLongDateString();
			}
		}

		/// <summary>
		/// RequiresActivation flag. This will always return false.
		/// </summary>
		public override bool RequiresActivation
		{
			get	{ return false; }
		}

		/// <summary>
		/// Gets the status of the current product.
		/// </summary>
		public override LicenseStatus Status
		{
			get	
			{
				// Status is derived from Expired on each read, so it changes from BetaValid to
				// BetaExpired without any stored state being updated.
				if ( this.Expired ) 
					return LicenseStatus.BetaExpired;
				else
					return LicenseStatus.BetaValid;
			}
		}

		/// <summary>
		/// Gets the beta key.
		/// </summary>
		public override string Key
		{
			get { return this.key; }
		}

		/// <summary>
		/// Gets the registered user's company.
		/// </summary>
		public override string CompanyName
		{
			// Beta products carry no registration, so company and user are always empty.
			get { return String.Empty; }
		}

		/// <summary>
		/// Gets the user name.
		/// </summary>
		public override string UserName
		{
			get { return String.Empty; }
		}

		/// <summary>
		/// Checks if the beta key is valid.
		/// </summary>
		protected internal override bool IsKeyValid(string key)
		{
			// A null key is accepted as valid, as is the fixed beta key; any other string is
			// rejected.
			return ( key == null ) || ( key == this.key );
		}

		/// <summary>
		/// Returns whether or not the version expired.
		/// </summary>
		public override bool Expired
		{
			get
			{
				// Uses DateTime.Today, so time of day is ignored. The product stays valid through
				// the whole expiration day if expirationDate has no time part. For example,
				// expiring on day D, it reads expired from day D+1.
				return DateTime.Today > this.expirationDate;
			}
		}
		#endregion

	}
}
