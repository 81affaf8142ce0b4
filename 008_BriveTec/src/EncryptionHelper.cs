using System;
using System.Text;
using System.Security.Cryptography;
using System.Windows;

using BririLor;

namespace BriveTec
{
    /// <summary>
    /// Encrypt and Decrypt derive the same key and IV, so only text produced by Encrypt decrypts
    /// back to the original.
    /// </summary>
    class EncryptionHelper
    {
        // Key to encrypt and decrypt the remember me in config
        private const string cryptoKey = "cryptoKey";
        /// <summary>
        /// TripleDES needs an 8-byte IV, one 64-bit block.
        /// </summary>
        private static readonly byte[] IV = new byte[] { 240, 3, 45, 29, 0, 76, 173, 59 };

        // Encrypts a string
        public static string Encrypt(string s)
        {
            // If the string is null or empty, then just return an empty string
            if ((s == null) || (s.Length == 0))
                return string.Empty;

            string outStr = string.Empty;                       // Encrypted string to return
            try
            {
                // Convert string into a byte array
                byte[] toEncryptedArray = System.Text.Encoding.ASCII.GetBytes(s);

                // Instantiate a new Triple DES Crypto Service provider
                TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

                // Instantiate a new MD5 Crypto Service provider
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();

                // Compute the MD5 hash
                des.Key = hashmd5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(cryptoKey));

                // Set the initialization vector for TripleDES
                des.IV = IV;

                // Encrypt and convert to base 64
                outStr = Convert.ToBase64String(des.CreateEncryptor().TransformFinalBlock(toEncryptedArray, 0, toEncryptedArray.Length));
            }
            catch
            {
                // Propagate exception
                throw;
            }

            return outStr;
        }

        // Decrypts a string
        public static string Decrypt(string s)
        {
            // If the string is null or empty, then just return an empty string
            if ((s == null) || (s.Length == 0))
                return string.Empty;

            string outStr = string.Empty;                                               // Decrypted string to return
            try
            {
                // Convert base 64 string to byte array
                byte[] toEncryptArray = Convert.FromBase64String(s);

                // Instantiate a new Triple DES Crypto Service provider
                TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();

                // Instantiate a new MD5 Crypto Service provider
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();

                // Compute the MD5 hash
                des.Key = hashmd5.ComputeHash(System.Text.Encoding.ASCII.GetBytes(cryptoKey));

                // Set the initialization vector for TripleDES
                des.IV = IV;

                // Decrypt and convert to string
                outStr = System.Text.Encoding.ASCII.GetString(des.CreateDecryptor().TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length));
            }
            catch
            {
                // Propagate exception
                throw;
            }

            return outStr;
        }
    }
}
