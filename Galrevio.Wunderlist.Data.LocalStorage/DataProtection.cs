/*
 * Encrypts and decrypts strings with Windows DPAPI in the current user's scope. Text is UTF-8
 * encoded, protected with a fixed entropy array and Base64 encoded for storage, and Unprotect
 * reverses each step. Null or empty input returns an empty string in both directions.
 */
namespace Galrevio.Wunderlist.Data.LocalStorage
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Provides functions for automated securing/unsecuring of sensitive data
    /// </summary>
    public class DataProtection : IDataProtection
    {
        /// <summary>
        /// The same entropy must be used for Protect and Unprotect, or decryption fails.
        /// </summary>
        private static readonly byte[] AdditionalEntropy = { 0x00, 0x00, 0x00, 0x00, 0x00 };

        public string Protect(string data)
        {
            return Protect(data, new UTF8Encoding());
        }

        public string Unprotect(string data)
        {
            return Unprotect(data, new UTF8Encoding());
        }

        private static string Protect(string data, Encoding enc)
        {
            if (string.IsNullOrEmpty(data))
            {
                return string.Empty;
            }

            byte[] encData = enc.GetBytes(data);
            byte[] encProtectedData = Protect(encData);
            return Convert.ToBase64String(encProtectedData);
        }

        private static byte[] Protect(byte[] data)
        {
            // CurrentUser scope ties the result to this Windows user account, so another account
            // cannot unprotect it.
            return ProtectedData.Protect(data, AdditionalEntropy, DataProtectionScope.CurrentUser);
        }

        private static string Unprotect(string data, Encoding enc)
        {
            if (string.IsNullOrEmpty(data))
            {
                return string.Empty;
            }

            // Non-Base64 text throws FormatException, and data DPAPI rejects throws
            // CryptographicException.
            byte[] encProtectedData = Convert.FromBase64String(data);
            byte[] encUnprotectedData = Unprotect(encProtectedData);
            return enc.GetString(encUnprotectedData);
        }

        private static byte[] Unprotect(byte[] data)
        {
            return ProtectedData.Unprotect(data, AdditionalEntropy, DataProtectionScope.CurrentUser);
        }
    }
}
