/*
 * Decides at startup whether the application may run, using an encrypted licence file in the
 * user's local application data folder. EvaluateLicense loads that licence, reads its resource
 * count and expiry from the product info, and drops it if expired. While no licence is held, an
 * evaluation dialog offers exit, trial or installing a licence. All state is static, so the
 * properties hold licence values only after EvaluateLicense or ShowLicenseInstallForm has run.
 */
using System;
using System.Windows.Forms;
using Infralution.Licensing.Forms;

namespace EltaRia.WindowsUI
{
    public static class License
    {
	    #region constants
	    /// <summary>
	    /// Parameters the provider uses with the licence file to read this product's licence.
	    /// </summary>
	    private const string LICENSE_PARAMETERS = @"<EncryptedLicenseParameters>
	                  <ProductName>EltaRia Licensed Product</ProductName>
	                  <RSAKeyValue>
	                    <Modulus>rVWEX0kBv56qa08TzVDhf+96bTnBl6enLAdYk/xF4kxwHr2Aa/MiI86uajTP0PwnjdaIU7E5c8b3tPCNR5VfQRKLTrFK2I2RPdtWJZYiTdInm2ZRx6W7N1lWeQhzAagV9r0qv39D9AvYVGorXyFWtUOGd7KfwZKqIQ72BQCKEsU=</Modulus>
	                    <Exponent>AQAB</Exponent>
	                  </RSAKeyValue>
	                  <DesignSignature>I0Atwo8o3opPXHhGF8Y32QcisctjVFlqmgAgU/tG4V99yxTiusQctbJ0Lz+Axlk3ytVktYkNxQyxzlUaIjjD3HabBUX/GkcN04uSPxIXvht5goPjcfWT2KfEPpziANLyJmWVKiiT0fwHRfPidNCzw+X3GG3IEvQHAiLPSW0psZk=</DesignSignature>
	                  <RuntimeSignature>IO1hF3WnIQZcySOGyQ1ycsQhJbEROUCAeKbTKWFMCpeZvUDmjaJvQOpT0Ir+IvFkTbfg33GIw/ff0YIWhvGoKXjntt9hth8XxzkFzmaYLSyX/ahV4mGrX/gWhfpWWw0YLJD8fubf7dApKOBKBeiqCyNKIJV38R6fKhfu7gXxm5A=</RuntimeSignature>
	                  <KeyStrength>7</KeyStrength>
	                </EncryptedLicenseParameters>";

	    /// <summary>
	    /// Holds the current licence or null; null means unlicensed, and CheckLicenseExpiry or the
	    /// install form can set it to null.
	    /// </summary>
	    private static EncryptedLicense _applicatonLicense;
	    #endregion

  	    #region properties
	    private static string _licenseFile = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\EltaRia\EltaRia.lic";
	    private static EncryptedLicenseProvider _licenseProvider = new EncryptedLicenseProvider();
	    private static int _licensedResources = 0;
	    /// <summary>
	    /// Stays at its default until product info is read; the default is earlier than today, so
	    /// LicenseHasExpired is true when no licence is loaded.
	    /// </summary>
	    private static DateTime _expiryDate;
	    private static int _daysFromReference = 0;
	    private static string _licensedTo = string.Empty;

	    public static int LicensedResources
	    {
		    get { return _licensedResources; }
	    }

	    public static DateTime ExpiryDate
	    {
		    get { return _expiryDate; }
	    }

	    public static string LicensedTo
	    {
		    get { return _licensedTo; }
	    }
	    #endregion

	    #region public methods
        /// <summary>
        /// Evaluates the license.
        /// </summary>
	    public static EvaluationResult EvaluateLicense()
	    {
		    GetInstalledLicense();
		    SetInstalledLicenseProperties();
		    // Must follow SetInstalledLicenseProperties, because the expiry check compares the
		    // date that step reads from the licence.
		    CheckLicenseExpiry();
		    // The dialog shows again after the install form until a licence is installed, the trial
		    // is continued or the user exits.
		    while (!IsApplicationLicensed())
		    {
			    EvaluationDialogResult dialogResult = ShowEvaluationDialog();
			    EvaluationResult evalResult = DetermineEvaluationResult(dialogResult);
			    // After the install form both checks fail, so the loop re-tests whether a licence
			    // is now held.
			    if (evalResult == EvaluationResult.ExitApplication || dialogResult == EvaluationDialogResult.Continue)
				    return evalResult;
		    }
		    return EvaluationResult.Continue;
	    }

	    private static EvaluationDialogResult ShowEvaluationDialog()
	    {
		    // Trial state is kept by a registry-based monitor under this key name.
		    EvaluationMonitor eval = new RegistryEvaluationMonitor("EltaRiaEval");
		    EvaluationDialog dialog = new EvaluationDialog(eval, Application.ProductName);
		    EvaluationDialogResult dialogResult = dialog.ShowDialog();
		    return dialogResult;
	    }

	    private static EvaluationResult DetermineEvaluationResult(EvaluationDialogResult dialogResult)
	    {
		    if (dialogResult == EvaluationDialogResult.Exit)
			    return EvaluationResult.ExitApplication;
		    else if (dialogResult == EvaluationDialogResult.Continue)
			    return EvaluationResult.Continue;
		    else if (dialogResult == EvaluationDialogResult.InstallLicense)
			    ShowLicenseInstallForm();
		    // After the install form, EvaluateLicense goes on only when a licence was installed.
		    return EvaluationResult.Continue;
	    }

	    private static void CheckLicenseExpiry()
	    {
		    if (LicenseHasExpired())
		    {
			    _applicatonLicense = null;
		    }
	    }

	    public static bool IsApplicationLicensed()
	    {
		    return !(_applicatonLicense == null);
	    }

	    private static EncryptedLicense GetInstalledLicense()
	    {
		    _applicatonLicense = _licenseProvider.GetLicense(LICENSE_PARAMETERS, _licenseFile);
		    return _applicatonLicense;
	    }

	    private static void SetInstalledLicenseProperties()
	    {
		    if (IsApplicationLicensed())
		    {
			    // Product info is split on semicolons: field 0 is the resource count and field 2
			    // the days from the reference date, so "5;x;30" gives 5 resources and an expiry 30
			    // days after it; non-numeric fields make Convert.ToInt32 throw.
			    string[] productInfo = _applicatonLicense.ProductInfo.Split(";".ToCharArray());
			    _licensedResources = Convert.ToInt32(productInfo[0]);
			    _daysFromReference = Convert.ToInt32(productInfo[2]);
			    _expiryDate = GetLicenseExpiryDate(_daysFromReference);
		    }
	    }

	    private static bool LicenseHasExpired()
	    {
		    // Strict comparison: a licence expiring today stays valid until tomorrow.
		    return (_expiryDate < DateTime.Today);
	    }

	    private static DateTime GetLicenseExpiryDate(int daysFromReference)
	    {
		    // Expiry counts days from this fixed reference, so 0 means the reference day itself.
		    DateTime reference = new DateTime(2010,1,1);
		    DateTime expiry = reference.AddDays(daysFromReference);
		    return expiry;
	    }

	    public static void ShowLicenseInstallForm()
	    {
		    EncryptedLicenseInstallForm dialog = new EncryptedLicenseInstallForm();
		    // The form's result replaces the current licence even when null; properties refresh
		    // only for a non-null result.
		    _applicatonLicense = dialog.ShowDialog(_licenseFile, _applicatonLicense);
		    if (_applicatonLicense != null)
		    {
			    SetInstalledLicenseProperties();
		    }
	    }
	    #endregion
    }
}
