using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;


namespace Infragistics.Shared
{
	/// <summary>
	/// License object returned by the <see cref="UltraLicenseProvider"/>
	/// </summary>
	/// <remarks>
	/// <p class="body">This object exposes the <see cref="UltraProductInfoBase"/> object that
	/// as well as the name of the component that the license was validated for.</p>
	/// </remarks>
	[EditorBrowsable( EditorBrowsableState.Never )]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class UltraLicense : License
	{
		#region Private Vars

		private UltraProductInfoBase productInfo;
		private string componentName;
		private string key = null;

		#endregion Private Vars

		#region Constructors

		internal UltraLicense( string componentName, UltraProductInfoBase productInfo)
		{
			this.productInfo = productInfo;
			this.componentName = componentName;
		}

		/// <summary>
		/// Initialziges a new ultra license using the specified component name, product info and key.
		/// </summary>
		/// <param name="componentName">Name of component</param>
		/// <param name="productInfo">Product Info object</param>
		/// <param name="key">Key associated with this license</param>
		internal UltraLicense( string componentName, UltraProductInfoBase productInfo, string key )
		{
			this.productInfo = productInfo;
			this.key = key;
			this.componentName = componentName;
		}

		#endregion Constructors

		#region Public Properties

		/// <summary>
		/// Gets the associated <see cref="UltraProductInfoBase"/> object. 
		/// </summary>
		public UltraProductInfoBase ProductInfo
		{
			get
			{
				return this.productInfo;
			}
		}

		/// <summary>
		/// Gets the name of the component that the object was validated for.
		/// </summary>
		public string ComponentName
		{
			get
			{
				return this.componentName;
			}
		}

		/// <summary>
		/// Gets the key.
		/// </summary>
		/// <remarks>
		/// <p class="body">If a key was specified when this UltraLicense was created, that key is
		/// returned; otherwise the key of the associated product info is returned.
		/// </p>
		/// </remarks>
		public override string LicenseKey
		{
			get
			{
				if ( this.key != null )
					return this.key;

				// A key given at construction, including an empty one, takes precedence. Only a
				// null key falls back to the product info, which must then be non-null.
				return this.productInfo.Key;
			}
		}

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Releases the instance.
		/// </summary>
		public override void Dispose( )
		{
		}

		#endregion Public Methods
	}	
}
