#region Using directives

using System;
using System.Collections;
using System.ComponentModel;

#endregion

namespace Infragistics.Shared
{
	/// <summary>
	/// Attribute that is used for validating the license of a component.
	/// </summary>
	/// <remarks>
	///  <p class="body">
	///	 When a component is being licensed, a class derived from the UltraLicenseBaseAttribute
	///	 <b>must</b> be applied to the component.</p>
	/// </remarks>
	[EditorBrowsable( EditorBrowsableState.Never )]
	[AttributeUsage(AttributeTargets.Class )]
	[System.Runtime.InteropServices.ComVisible(false)]
	public abstract class UltraLicenseBaseAttribute : System.Attribute
	{
		#region Private/Internal Members/Methods

		#region UltraLicenseAttribute
		/// <summary>
		/// Initializes the attribute with the name of the licensed component.
		/// </summary>
		/// <param name="componentName">Name of the component.</param>
		protected UltraLicenseBaseAttribute( string componentName )
		{
			// Derived attributes must come from an assembly whose public key matches this one, or
			// construction throws.
			if (!DisposableObject.HasSamePublicKey(this.GetType()))
				throw new NotSupportedException(SR.GetString("LE_NotSupportedException_17"));

			this.componentName = componentName;
		}

		#endregion // UltraPackageLicenseAttribute
		#endregion // Private/Internal Members/Methods

		#region ComponentName

		/// <summary>
		/// Returns the component name
		/// </summary>
		public string ComponentName
		{
			get
			{
				return this.componentName;
			}
		}

		#endregion // ComponentName

		#region AllProducts

		/// <summary>
		/// Gets all the product objects associated with the implementing license attribute including newer versions of those products.
		/// </summary>
		internal UltraProductInfoBase[] AllProducts
		{
			get
			{
				// The list is built once and then cached; the property returns a new array copy on
				// every read.
				if (null == this.products)
				{
					this.products = new ArrayList(3);

					this.LoadProductArray();
				}

				return (UltraProductInfoBase[])this.products.ToArray(typeof(UltraProductInfoBase));
			}
		}
		#endregion // AllProducts

		#region GetLicensedWithProducts

		/// <summary>
		/// Returns the <see cref="UltraProductInfoBase"/> objects that the component is licensed with.
		/// </summary>
		/// <returns>Returns a new array of UltraProductInfoBase.</returns>
		public abstract UltraProductInfoBase[] GetLicensedWithProducts();
		
		
		#endregion // GetLicensedWithProducts

		#region LoadLicensedWithProductArray()
		
		/// <summary>
		/// <b>Internal Use Only.</b> Convenience method to load the array of UltraProductInfoBase objects from the GetLicensedWithProducts() method
		/// </summary>
		private void LoadProductArray()
		{
			// get the array of license products
			      
			UltraProductInfoBase[]licensedWith = this.GetLicensedWithProducts();

			if (null == licensedWith || licensedWith.Length == 0)
				return;

			foreach (UltraProductInfoBase product in licensedWith)
			{			
				// Only UltraProductInfo instances add their newer products. Other products are
				// added by themselves, and the list order is licensed products followed by their
				// newer ones.
				if(!(product is UltraProductInfo))
				{
					this.products.Add(product);
				}
				else
				{
					UltraProductInfo productInfo = (UltraProductInfo)product;
					// add it to the array
					this.products.Add(productInfo);

					UltraProductInfoBase[]ProductsToCheck = productInfo.AllNewerProducts;
					if (null != ProductsToCheck && ProductsToCheck.Length > 0)	
					{                   
						// add the newer versions of the product as well
						this.products.AddRange(ProductsToCheck);
					}
				}
			}	
		}

		#endregion // LoadLicensedWithProductArray()
			
		#region Private/Internal Members/Methods

		#region Private/Internal Instance Variables

		private string componentName;
		private ArrayList products;

		#endregion // Private/Internal Instance Variables

		#endregion // Private/Internal Members/Methods
	}
}
