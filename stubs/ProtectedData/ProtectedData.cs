// Stand-in for System.Security.Cryptography.ProtectedData (Windows DPAPI), which throws
// PlatformNotSupportedException off Windows. It encrypts for real, with AES-GCM under a random
// key kept in a file that only the current user can read.
using System.IO;

namespace System.Security.Cryptography
{
    /// <summary>
    /// This stub declares only CurrentUser, while the framework's DataProtectionScope also has
    /// LocalMachine.
    /// </summary>
    public enum DataProtectionScope
    {
        CurrentUser,
    }

    public static class ProtectedData
    {
        private const int NonceSize = 12;
        private const int TagSize = 16;
        private static readonly object KeyLock = new object();

        public static byte[] Protect(byte[] userData, byte[] optionalEntropy, DataProtectionScope scope)
        {
            // A null userData fails here with NullReferenceException at userData.Length, whereas
            // the framework's Protect throws ArgumentNullException; output from this stub cannot
            // be read by Windows DPAPI, nor DPAPI output by this stub.
            byte[] result = new byte[NonceSize + TagSize + userData.Length];
            Span<byte> nonce = result.AsSpan(0, NonceSize);
            RandomNumberGenerator.Fill(nonce);
            using (var aes = new AesGcm(GetKey(scope), TagSize))
            {
                aes.Encrypt(nonce, userData, result.AsSpan(NonceSize + TagSize), result.AsSpan(NonceSize, TagSize), optionalEntropy);
            }
            return result;
        }

        /// <summary>
        /// Throws CryptographicException for data that another key or entropy protected.
        /// </summary>
        public static byte[] Unprotect(byte[] encryptedData, byte[] optionalEntropy, DataProtectionScope scope)
        {
            if (encryptedData.Length < NonceSize + TagSize)
            {
                throw new CryptographicException("The data is not protected data.");
            }
            byte[] result = new byte[encryptedData.Length - NonceSize - TagSize];
            using (var aes = new AesGcm(GetKey(scope), TagSize))
            {
                aes.Decrypt(encryptedData.AsSpan(0, NonceSize), encryptedData.AsSpan(NonceSize + TagSize), encryptedData.AsSpan(NonceSize, TagSize), result, optionalEntropy);
            }
            return result;
        }

        private static byte[] GetKey(DataProtectionScope scope)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".protected-data");
            string path = Path.Combine(folder, scope + ".key");
            lock (KeyLock)
            {
                if (!File.Exists(path))
                {
                    Directory.CreateDirectory(folder);
                    byte[] key = RandomNumberGenerator.GetBytes(32);
                    using (var file = new FileStream(path, new FileStreamOptions { Mode = FileMode.CreateNew, Access = FileAccess.Write, UnixCreateMode = UnixFileMode.UserRead | UnixFileMode.UserWrite }))
                    {
                        file.Write(key, 0, key.Length);
                    }
                }
                return File.ReadAllBytes(path);
            }
        }
    }
}
