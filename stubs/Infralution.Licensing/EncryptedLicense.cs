// Stand-in for the Infralution.Licensing licence library: the licence and its provider, written from the
// calls in 016's License.cs. A licence key is "<ProductInfo in base64>:<signature in base64>", the
// signature being RSA (PKCS#1 v1.5, SHA-256) over "<ProductName>\n<ProductInfo>"; a key is accepted only
// when that signature verifies against the public key in the caller's licence parameters. No key is made
// here. The types stand in the namespace License.cs names (Infralution.Licensing.Forms).
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace Infralution.Licensing.Forms
{
    /// <summary>A licence whose signature has been verified.</summary>
    public class EncryptedLicense
    {
        private readonly string _key;
        private readonly string _productInfo;

        internal EncryptedLicense(string key, string productInfo)
        {
            _key = key;
            _productInfo = productInfo;
        }

        /// <summary>The licence key the licence was read from.</summary>
        internal string LicenseKey
        {
            get { return _key; }
        }

        /// <summary>The product information signed into the key.</summary>
        public string ProductInfo
        {
            get { return _productInfo; }
        }
    }

    /// <summary>Reads licence keys and accepts those signed for the product named in the licence parameters.</summary>
    public class EncryptedLicenseProvider
    {
        // The parameters last given to GetLicense; the install form, which is not handed them, checks keys
        // against these.
        private static string _lastParameters;

        /// <summary>
        /// Returns the licence held in the licence file, or null when the file is missing or its key does not
        /// verify against the parameters.
        /// </summary>
        public EncryptedLicense GetLicense(string licenseParameters, string licenseFile)
        {
            _lastParameters = licenseParameters;
            if (!File.Exists(licenseFile))
                return null;
            return ValidateLicenseKey(licenseParameters, File.ReadAllText(licenseFile));
        }

        internal static string LastParameters
        {
            get { return _lastParameters; }
        }

        /// <summary>Returns the licence the key holds, or null when it is malformed or its signature does not verify.</summary>
        internal static EncryptedLicense ValidateLicenseKey(string licenseParameters, string key)
        {
            if (licenseParameters == null || key == null)
                return null;
            key = key.Trim();
            string[] parts = key.Split(':');
            if (parts.Length != 2)
                return null;
            try
            {
                XmlDocument parameters = new XmlDocument();
                parameters.LoadXml(licenseParameters);
                string productName = parameters.SelectSingleNode("/EncryptedLicenseParameters/ProductName").InnerText.Trim();
                string publicKey = parameters.SelectSingleNode("/EncryptedLicenseParameters/RSAKeyValue").OuterXml;

                string productInfo = Encoding.UTF8.GetString(Convert.FromBase64String(parts[0]));
                byte[] signature = Convert.FromBase64String(parts[1]);
                byte[] signed = Encoding.UTF8.GetBytes(productName + "\n" + productInfo);
                using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
                {
                    rsa.PersistKeyInCsp = false;
                    rsa.FromXmlString(publicKey);
                    if (!rsa.VerifyData(signed, signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))
                        return null;
                }
                return new EncryptedLicense(key, productInfo);
            }
            catch (FormatException)
            {
                return null;
            }
            catch (XmlException)
            {
                return null;
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        /// <summary>Writes a verified licence's key to the licence file.</summary>
        internal static void InstallLicense(string licenseFile, EncryptedLicense license)
        {
            string folder = Path.GetDirectoryName(licenseFile);
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            File.WriteAllText(licenseFile, license.LicenseKey);
        }
    }
}
