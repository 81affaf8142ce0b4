/*
 * Turns a string into Base64 TripleDES ciphertext and back. Both methods build the same key, the
 * MD5 hash of the cryptoKey constant's ASCII bytes, and share the fixed IV, so only text made by
 * Encrypt decrypts here. Null or empty input returns an empty string in both directions.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace BririLor
{
    public class EncryptionHelper
    {
        private static readonly byte[] IV = new byte[] { 0xf0, 0x03, 0x2d, 0x1d, 0x00, 0x4c, 0xad, 0x3b };
        private const string cryptoKey = "cryptoKey";

        public static string Encrypt(string s)
        {
            if (s == null || s.Length == 0)
                return string.Empty;
            string strEncrypted = string.Empty;
            try
            {
                // Key here holds the input text as ASCII bytes, not key material; the cipher key
                // is set two lines below.
                Byte[] Key = Encoding.ASCII.GetBytes(s);
                TripleDESCryptoServiceProvider crypt = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider hash = new MD5CryptoServiceProvider();

                crypt.Key = hash.ComputeHash(ASCIIEncoding.ASCII.GetBytes(cryptoKey));
                crypt.IV = IV;
                strEncrypted = Convert.ToBase64String(crypt.CreateEncryptor().TransformFinalBlock(Key, 0, Key.Length));
            }
            catch
            {
                throw;
            }
            return strEncrypted;
        }

        public static string Decrypt(string s)
        {
            if (s == null || s.Length == 0)
                return string.Empty;
            string strDecrypted = string.Empty;
            try
            {
                // Throws FormatException if the input is not valid Base64, and a wrong key or
                // damaged data makes TransformFinalBlock throw instead.
                Byte[] Key = Convert.FromBase64String(s);
                TripleDESCryptoServiceProvider crypt = new TripleDESCryptoServiceProvider();
                MD5CryptoServiceProvider hash = new MD5CryptoServiceProvider();

                crypt.Key = hash.ComputeHash(ASCIIEncoding.ASCII.GetBytes(cryptoKey));
                crypt.IV = IV;
                strDecrypted = ASCIIEncoding.ASCII.GetString(crypt.CreateDecryptor().TransformFinalBlock(Key, 0, Key.Length));
            }
            catch
            {
                throw;
            }
            return strDecrypted;
        }

    }
}
