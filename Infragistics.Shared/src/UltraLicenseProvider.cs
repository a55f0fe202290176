using System;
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
	/// Provider used to license components that derive from the UltraComponentBase class.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	[System.Runtime.InteropServices.ComVisible(false)]
	public sealed class UltraLicenseProvider : LicenseProvider
	{
		#region LicenseProvider Implementation

		/// <summary>
		/// Gets a <see cref="UltraLicense"/>.
		/// </summary>
		/// <param name="context">The context for the license.</param>
		/// <param name="type">A <see cref="System.Type"/> representing the object requesting the license.</param>
		/// <param name="instance">The object requesting the license.</param>
		/// <param name="allowExceptions">true if a <see cref="System.ComponentModel.LicenseException"/> should be thrown when the component cannot be granted a license; otherwise, false.</param>
		/// <returns></returns>
		public override License GetLicense( LicenseContext context, System.Type type, object instance, bool allowExceptions )
		{
			UltraLicense license = null;

			// With a null context no license is produced.
			if ( context != null )
			{
				UltraLicenseBaseAttribute attribute = this.GetLicenseAttribute(type, instance, allowExceptions);
				
				// if we didn't find the license attribute
				if (null == attribute)
					return null;

				if (context.UsageMode == LicenseUsageMode.Runtime)
				{
                    // Put this code in a try-catch block in case there are permission issues.
                    //
                    string key;

                    try
                    {
                        // Failing to read the saved key, for example from missing permissions, is
                        // treated the same as having no saved key.
                        key = context.GetSavedLicenseKey( type, null );
                    }
                    catch ( System.Exception )
                    {
                        key = null;
                    }
					
					license = this.GetRunTimeLicense( key, type, instance, allowExceptions, attribute );
				}
				else
				{
					license = this.GetDesignTimeLicense( type, instance, allowExceptions, attribute );

					// The design-time key is saved so that the runtime path can later validate it
					// from the license context.
					if ( license != null )
						context.SetSavedLicenseKey(type, license.LicenseKey);
				}
			}
			
			return license;
		}
		#endregion LicenseProvider Implementation

		#region Private Methods

		private UltraLicenseBaseAttribute GetLicenseAttribute( Type type, object instance, bool allowExceptions )
		{
			// check the public key on our design time license to save anyone from replacing our assembly
			if (!DisposableObject.HasSamePublicKey(type))
			{
				// The type's public key must match this assembly's key before any attribute is
				// read.
				if (allowExceptions)
					throw new LicenseException(type, instance, "Public key not Infragistics");
				else
					return null;
			}

			UltraLicenseBaseAttribute attribute = null;
			object[] attributes = null;
			
			// retrieve the custom attributes for the type
			// handle exceptions here, since we might run into a null value here if the 
			// component is in a container that doesn't gets registered in the designer (e.g. user control)
			try
			{
				// Only attributes declared directly on the type are read (inherit is false). A
				// failure leaves the list null, which is treated as no attribute.
				attributes = type.GetCustomAttributes( typeof(UltraLicenseBaseAttribute), false );								
			}
			catch {}

			// go thru them looking for our UltraLicenseAttribute type
			if ( null != attributes )
			{
				for (int i = 0; i < attributes.Length; i++)
				{
					attribute = attributes[i] as UltraLicenseBaseAttribute;

					if ( null != attribute )
						break;
				}
			}

			if (null == attribute)
			{
				if (allowExceptions)
					throw new LicenseException(type, instance, "License attribute not found");
			}

			return attribute;
		}

		private UltraLicense GetDesignTimeLicense(Type type, object instance, bool allowExceptions, UltraLicenseBaseAttribute licenseAttribute)
		{
			UltraProductInfoBase pinfo;
			UltraProductInfoBase[]productArray = licenseAttribute.AllProducts;

			if (null == productArray || productArray.Length < 1)			
				return null;

			// go through the infos and see which license we want to use
			//
			// we want to find the highest licensed, licensed and at least demo, then not demo one
			pinfo = null;

			// The product with the highest Status wins, and the loop stops early once one is
			// Licensed. This depends on the LicenseStatus ordering putting Licensed at the highest
			// value.
			for (int i = 0; i < productArray.Length; i++)
			{
				// assign it if its higher than the current status
				if (null == pinfo || pinfo.Status < productArray[i].Status)
					pinfo = productArray[i];

				// no need to continue since we've found a license
				if (pinfo.Status == LicenseStatus.Licensed)
					break;
			}

			if (null == pinfo)
			{
				if (allowExceptions)
					throw new LicenseException(type, instance, SR.GetString("LicenseExceptionUnlicensed"));
			}
			else switch (pinfo.Status)
			{
				// For every valid status a license is granted. The prompt is shown only when
				// exceptions are allowed.
				case LicenseStatus.BetaValid:
				case LicenseStatus.TrialValid:
				case LicenseStatus.ActivationGracePeriodValid:
				case LicenseStatus.Licensed:
					UltraProductInfo productInfo = pinfo as UltraProductInfo;

					if ( null != productInfo )
					{
						if (allowExceptions)
							productInfo.DisplayPrompt();
					}

					return new UltraLicense(licenseAttribute.ComponentName, pinfo);

				case LicenseStatus.ActivationGracePeriodExpired:
					if (allowExceptions)
						throw new LicenseException(type, instance, SR.GetString("LicenseExceptionGracePeriodExpired", pinfo.ProductName, pinfo.Expiration));
					break;
				case LicenseStatus.BetaExpired:
					if (allowExceptions)
						throw new LicenseException(type, instance, SR.GetString("LicenseExceptionBetaExpired", pinfo.ProductName, pinfo.Expiration));
					break;
				case LicenseStatus.TrialExpired:
					if (allowExceptions)
						throw new LicenseException(type, instance, SR.GetString("LicenseExceptionTrialExpired", pinfo.ProductName, pinfo.Expiration));
					break;
				case LicenseStatus.CDKeyValid:
					if (allowExceptions)
						throw new LicenseException(type, instance, SR.GetString("LicenseExceptionIncomplete"));
					break;
				case LicenseStatus.CDKeyInvalid:
					if (allowExceptions)
						throw new LicenseException(type, instance, SR.GetString("LicenseExceptionInvalidCDKey"));					
					break;
				case LicenseStatus.RegKeyNotFound:
					if (allowExceptions)
						throw new LicenseException(type, instance, SR.GetString("LicenseExceptionInformationNotFound"));					
					break;

				case LicenseStatus.InsufficientSecurityPermissions:
					if (allowExceptions)
						throw new LicenseException(type, instance, SR.GetString("LicenseExceptionSecurityPermission"));										
					break;

				case LicenseStatus.UnableToLocateLicenseAssembly:
					if (allowExceptions)
						throw new LicenseException(type, instance, "Unable to locate license assembly.");													
					break;
					
				// Unchecked, and any status not listed here, gives null without throwing, even
				// when exceptions are allowed.
				case LicenseStatus.Unchecked:
					break;
			}
			return null;
		}

	
		private UltraLicense GetRunTimeLicense( string key, Type type, object instance, bool allowExceptions, UltraLicenseBaseAttribute licenseAttribute )
		{
			UltraProductInfoBase[] products = licenseAttribute.GetLicensedWithProducts();
			if ( null == products )
				return null;

			// With no saved key, the first product gets a license with an empty key, so products
			// must not be empty in this case.
			if ( null == key )
			{
				// if we reference the ultrataglib.. from aspnet then we need to make sure
				// that we don't generate errors due to accessing a form during serialization
				// when we try to determine if there is a license at designtime
				return new UltraLicense( licenseAttribute.ComponentName, products[0], string.Empty );
			}

			bool containsWebFormsProduct = false;
			for ( int i = 0; i < products.Length; i++ )
			{
				if ( products[ i ].Type == ProductType.WebFormsComponent )
				{
					containsWebFormsProduct = true;
					break;
				}
			}

			for ( int i = 0; i < products.Length; i++ )
			{
				if ( products[i].IsKeyValid(key) )
				{
					// The trial warning is shown at most once per process, and never when any of
					// the products is a Web Forms component.
					if ( ! UltraLicenseProvider.hasDisplayedRuntimeDemoMsg && ! containsWebFormsProduct )
					{
						if ( allowExceptions && key == "{Trial}" )
						{
							try
							{
								// The flag is set before the message box is shown, so a failure
								// inside the try still suppresses the message for the rest of the
								// process.
								UltraLicenseProvider.hasDisplayedRuntimeDemoMsg = true;

								string msg;
								string caption;
								msg = SR.GetString( "LicenseExceptionUnlicensedProgram", products[i].ProductName );
								caption = SR.GetString( "LicensedProductPromptDialogTitle", products[i].ProductName );

								MessageBox.Show( msg, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning );
							}
							catch {}
						}
					}

					return new UltraLicense( licenseAttribute.ComponentName, products[i], key );
				}
			}

			if (allowExceptions)
				throw new LicenseException(type, instance, "Invalid license key");

			return null;
		}

		#endregion Private Methods

		#region Private Vars

		private static bool hasDisplayedRuntimeDemoMsg = false;

		#endregion // Private Vars		
	}
}
