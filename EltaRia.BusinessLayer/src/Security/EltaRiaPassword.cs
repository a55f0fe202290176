using System;
using System.Data;
using System.Security.Cryptography;
using System.IO;
using System.Text;

namespace EltaRia.BusinessLayer.Security
{
    [Serializable()]
    public static class EltaRiaPassword
    {
        /// <summary>
        /// Salt used for every password-based key and IV. Changing it changes both, so data
        /// encrypted earlier could no longer be decrypted.
        /// </summary>
        private static readonly byte[] SaltPlaceholder =
            new byte[] {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00,
                        0x00, 0x00, 0x00, 0x00, 0x00, 0x00};

        /// <summary>
        /// Encodes the password with a MD5 crypto provider
        /// </summary>
        /// <param name="originalPassword"></param>
        /// <returns></returns>
        internal static string EncodePassword(string originalPassword)
        {
            byte[] data;
            byte[] dataEncrypted;
            MD5 md5 = new MD5CryptoServiceProvider();
            // Encoding.Default follows the machine's code page, so a password with non-ASCII
            // characters can hash differently on another machine.
            data = Encoding.Default.GetBytes(originalPassword);
            dataEncrypted = md5.ComputeHash(data);

            // BitConverter gives uppercase hex pairs joined by hyphens. The 16-byte MD5 hash
            // becomes 47 characters.
            return BitConverter.ToString(dataEncrypted);
        }

        /// <summary>
        /// Encrypts and returns an encrypted string
        /// </summary>
        /// <param name="clearData"></param>
        /// <param name="Key"></param>
        /// <param name="IV"></param>
        /// <returns></returns>
        public static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs =
                new CryptoStream(ms, alg.CreateEncryptor(),
                                CryptoStreamMode.Write);
            cs.Write(clearData, 0, clearData.Length);
            // Close writes the final padded block, so ms is read only after it. With the default
            // 16-byte block, 20 input bytes give 32 output bytes.
            cs.Close();
            byte[] encryptedData = ms.ToArray();
            return encryptedData;
        }

        /// <summary>
        /// Encrypts and returns an encrypted string
        /// </summary>
        /// <param name="clearText"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public static string Encrypt(string clearText, string Password)
        {
            // UTF-16, so the decrypting side must decode with Encoding.Unicode.
            byte[] clearBytes =
                System.Text.Encoding.Unicode.GetBytes(clearText);
            PasswordDeriveBytes pdb =
                new PasswordDeriveBytes(Password, SaltPlaceholder);
            // The key is 32 bytes and the IV 16 bytes. Each GetBytes call continues the same
            // derived stream, so decryption must request them in this order.
            byte[] encryptedData = Encrypt(clearBytes,pdb.GetBytes(32), pdb.GetBytes(16));
            return Convert.ToBase64String(encryptedData);
        }
        /// <summary>
        /// Encrypts and returns an encrypted string
        /// </summary>
        /// <param name="clearData"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public static byte[] Encrypt(byte[] clearData, string Password)
        {
            PasswordDeriveBytes pdb = 
                new PasswordDeriveBytes(Password, SaltPlaceholder);
            return Encrypt(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
        }

        /// <summary>
        /// Decrypts and returns a decrypted string
        /// </summary>
        /// <param name="cipherData"></param>
        /// <param name="Key"></param>
        /// <param name="IV"></param>
        /// <returns></returns>
        public static byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs =
                new CryptoStream(ms, alg.CreateDecryptor(), 
                                 CryptoStreamMode.Write);
            cs.Write(cipherData, 0, cipherData.Length);
            // Close processes the final block and strips the padding. A wrong password or altered
            // data usually throws a CryptographicException here.
            cs.Close();
            byte[] decryptedData = ms.ToArray();
            return decryptedData;
        }

        /// <summary>
        /// Decrypts and returns a decrypted string
        /// </summary>
        /// <param name="cipherText"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public static string Decrypt(string cipherText, string Password)
        {
            // Input must be the Base64 text from Encrypt(string, string). Any other text throws a
            // FormatException.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            PasswordDeriveBytes pdb =
                new PasswordDeriveBytes(Password, SaltPlaceholder);
            byte[] decryptedData = Decrypt(cipherBytes,pdb.GetBytes(32), pdb.GetBytes(16));
            return System.Text.Encoding.Unicode.GetString(decryptedData);
        }

        /// <summary>
        /// Decrypts and returns a decrypted string
        /// </summary>
        /// <param name="cipherData"></param>
        /// <param name="Password"></param>
        /// <returns></returns>
        public static byte[] Decrypt(byte[] cipherData, string Password)
        {
            PasswordDeriveBytes pdb = 
                new PasswordDeriveBytes(Password, SaltPlaceholder);
            return Decrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));
        }
    }
}
