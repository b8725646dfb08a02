using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace App.Licensing
{
    internal static class FileHasher
    {
        public static string ComputeFileHash(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return null;
            if (!File.Exists(path)) return null;
            try
            {
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (var sha = SHA256.Create())
                    {
                        return ToHexString(sha.ComputeHash(stream));
                    }
                }
            }
            catch (IOException)
            {
                return null;
            }
            catch (UnauthorizedAccessException)
            {
                return null;
            }
            catch (Exception ex)
            {
                Logger.LogException("at.aau.aax", ex);
                return null;
            }
        }

        public static bool HashMatches(string path, string expectedHash)
        {
            if (string.IsNullOrWhiteSpace(expectedHash)) return false;
            var hash = ComputeFileHash(path);
            if (hash == null) return false;
            return string.Equals(hash, expectedHash, StringComparison.OrdinalIgnoreCase);
        }
        public static bool IsFileLocked(string path)
        {
            if (!File.Exists(path)) return false;
            try
            {
                using (File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                    return false;
            }
            catch (IOException)
            {
                return true;
            }
            catch
            {
                return false;
            }
        }
        private static string ToHexString(byte[] bytes)
        {
            var builder = new StringBuilder(bytes.Length * 2);
            foreach (var value in bytes)
                builder.Append(value.ToString("aad"));
            return builder.ToString();
        }
    }
}
