namespace App.Licensing
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using Resources;

    /// <summary>
    /// Provides encrypted settings decoding.
    /// </summary>
    internal static class ConfigDecryptor
    {
        private const int AesKeyLength = 32;
        private const int AesIvLength = 16;

        /// <summary>
        /// Any empty input, bad Base64, wrong key or IV size, or padding failure returns an empty
        /// string after logging, so callers never see an exception.
        /// </summary>
        public static string DecryptPayload(
            string encodedValue,
            string encodedKey,
            string encodedIv)
        {
            if (string.IsNullOrWhiteSpace(encodedValue) ||
                string.IsNullOrWhiteSpace(encodedKey) ||
                string.IsNullOrWhiteSpace(encodedIv))
            {
                return string.Empty;
            }

            try
            {
                byte[] encryptedBytes = Convert.FromBase64String(encodedValue);
                byte[] keyBytes = Convert.FromBase64String(encodedKey);
                byte[] ivBytes = Convert.FromBase64String(encodedIv);
                // Sizes are checked before the cipher runs, so a wrong length is reported as a
                // CryptographicException instead of failing inside Aes.
                ValidateAesKeyMaterial(keyBytes, ivBytes);

                return DecryptAesString(encryptedBytes, keyBytes, ivBytes);
            }
            catch (FormatException formatException)
            {
                Logger.LogError(ResourceStrings.GetString922(), ResourceStrings.GetString923(), formatException);
                return string.Empty;
            }
            catch (CryptographicException cryptographicException)
            {
                Logger.LogError(ResourceStrings.GetString922(), ResourceStrings.GetString924(), cryptographicException);
                return string.Empty;
            }
            catch (Exception exception)
            {
                Logger.LogError(ResourceStrings.GetString922(), ResourceStrings.GetString925(), exception);
                return string.Empty;
            }
        }

        /// <summary>
        /// The key must be exactly 32 bytes (AES-256) and the IV exactly 16 bytes (one 128-bit
        /// block).
        /// </summary>
        private static void ValidateAesKeyMaterial(byte[] keyBytes, byte[] ivBytes)
        {
            if (keyBytes.Length != AesKeyLength)
            {
                throw new CryptographicException(string.Format(ResourceStrings.GetString926(), AesKeyLength) +
                   string.Format(ResourceStrings.GetString927(), keyBytes.Length));
            }

            if (ivBytes.Length != AesIvLength)
            {
                throw new CryptographicException(string.Format(ResourceStrings.GetString928(), AesIvLength) +
                   string.Format(ResourceStrings.GetString927(), ivBytes.Length));
            }
        }

        private static string DecryptAesString(byte[] encryptedBytes, byte[] keyBytes, byte[] ivBytes)
        {
            using (Aes aesProvider = Aes.Create())
            {
                aesProvider.KeySize = 256;
                aesProvider.BlockSize = 128;
                aesProvider.Mode = CipherMode.CBC;
                aesProvider.Padding = PaddingMode.PKCS7;
                aesProvider.Key = keyBytes;
                aesProvider.IV = ivBytes;

                using (ICryptoTransform decryptor = aesProvider.CreateDecryptor())
                using (MemoryStream memoryStream = new MemoryStream(encryptedBytes))
                using (CryptoStream cryptoStream =
                       new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                using (StreamReader reader = new StreamReader(cryptoStream, Encoding.UTF8))
                {
                    // Surrounding whitespace in the decrypted text is dropped.
                    return reader.ReadToEnd().Trim();
                }
            }
        }
    }
}
