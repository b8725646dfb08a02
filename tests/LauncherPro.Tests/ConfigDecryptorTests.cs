using System;
using System.Security.Cryptography;
using System.Text;
using App.Licensing;
using Xunit;

namespace LauncherPro.Tests
{
    public class ConfigDecryptorTests
    {
        [Fact]
        public void PayloadDecryptsWithItsKeyAndIv()
        {
            using Aes aes = Aes.Create();
            aes.KeySize = 256;
            byte[] plain = Encoding.UTF8.GetBytes("  {\"vps_ip\":\"127.0.0.1\"}\n");
            string data = Convert.ToBase64String(aes.CreateEncryptor().TransformFinalBlock(plain, 0, plain.Length));

            Assert.Equal("{\"vps_ip\":\"127.0.0.1\"}", ConfigDecryptor.DecryptPayload(data, Convert.ToBase64String(aes.Key), Convert.ToBase64String(aes.IV)));
            Assert.Equal(string.Empty, ConfigDecryptor.DecryptPayload(data, Convert.ToBase64String(new byte[16]), Convert.ToBase64String(aes.IV)));
            Assert.Equal(string.Empty, ConfigDecryptor.DecryptPayload("not base64!", Convert.ToBase64String(aes.Key), Convert.ToBase64String(aes.IV)));
            Assert.Equal(string.Empty, ConfigDecryptor.DecryptPayload(data, string.Empty, Convert.ToBase64String(aes.IV)));
        }
    }
}
