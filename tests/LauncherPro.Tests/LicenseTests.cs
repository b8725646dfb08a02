using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using App.Licensing;
using Resources;
using System.Threading.Tasks;
using Xunit;

namespace LauncherPro.Tests
{
    public class LicenseTests
    {
        private const string LicensePrefix = "http://127.0.0.1:5087/";

        [Fact]
        public void PremiumFileIsReadAndAppliedToAppState()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            IniFile premium = new IniFile(path);
            premium.SetValue(ResourceStrings.GetString929(), ResourceStrings.GetString930(), " ab12cd ");
            premium.SetValue(ResourceStrings.GetString929(), ResourceStrings.GetString934(), "c2lnbmF0dXJl");
            premium.SetValue(ResourceStrings.GetString929(), ResourceStrings.GetString246(), ResourceStrings.GetString056());
            premium.SetValue(ResourceStrings.GetString929(), ResourceStrings.GetString939(), "accounts.ini");
            premium.SetValue(ResourceStrings.GetString940(), ResourceStrings.GetString941(), "game.exe");
            premium.SetValue(ResourceStrings.GetString940(), ResourceStrings.GetString213(), ResourceStrings.GetString091());
            premium.SetValue(ResourceStrings.GetString940(), ResourceStrings.GetString808(), "7");
            premium.SetValue(ResourceStrings.GetString940(), ResourceStrings.GetString946(), ResourceStrings.GetString056());
            premium.SetValue(ResourceStrings.GetString944(), ResourceStrings.GetString945(), "9");
            premium.SetValue(ResourceStrings.GetString947(), ResourceStrings.GetString948(), ResourceStrings.GetString056());
            premium.SetValue(ResourceStrings.GetString947(), ResourceStrings.GetString949(), "plugin.exe");
            premium.SetValue(ResourceStrings.GetString022(), ResourceStrings.GetString023(), "2");

            Assert.Equal("AB12CD", ConfigReader.ReadHwid(path));
            Assert.Equal("c2lnbmF0dXJl", ConfigReader.ReadSignature(path));
            SettingsApplier.ApplyLaunchConfig(ConfigReader.LoadLaunchConfig(path));

            Assert.Equal("game.exe", AppState.BinaryName);
            Assert.Equal(ResourceStrings.GetString091(), AppState.MuVersion);
            Assert.Equal(7, AppState.MaxResolution);
            Assert.True(AppState.UseConnectParam);
            Assert.Equal(9, AppState.SlideIntervalSeconds);
            Assert.True(AppState.Plugin1Active);
            Assert.Equal("plugin.exe", AppState.Plugin1Name);
            Assert.True(AppState.MultiLoginEnabled);
            Assert.Equal(Path.Combine(AppState.BaseDirectory, "accounts.ini"), AppState.XAccountsPath);
            Assert.Equal(AppConstants.LanguageNames[2], AppState.CultureInfoLang);
        }

        [Fact]
        public void MissingPremiumFileGivesNoHwidAndDefaultSettings()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

            Assert.Equal(string.Empty, ConfigReader.ReadHwid(path));
            LauncherSettings settings = ConfigReader.LoadLaunchConfig(path);
            Assert.Equal(10, settings.MaxResolution);
            Assert.Equal(5, settings.SlideIntervalSeconds);
            Assert.False(settings.MultiLoginEnabled);
        }

        [Fact]
        public async Task LicenceServerStandInRefuses()
        {
            HttpListener server = LicenseServer.Program.Start(LicensePrefix);
            try
            {
                LicenseResult result = await LicenseChecker2.CheckAsync("AB12CD", ResourceStrings.GetString1045());

                Assert.False(result.Valido);
                Assert.Equal(LicenseServer.Program.RefusalReason, result.ErrorReason);
            }
            finally
            {
                server.Close();
            }
        }

        [Fact]
        public async Task ReplyWithoutAValidSignatureIsRefused()
        {
            string reply = "{\"success\":true,\"valido\":true,\"active\":1,\"status\":\"active\",\"diasRestantes\":30,"
                + "\"signature\":{\"payload\":\"AB12CD\",\"value\":\"" + Convert.ToBase64String(new byte[256]) + "\"}}";
            using (Responder responder = new Responder(LicensePrefix, reply))
            {
                LicenseResult result = await LicenseChecker2.CheckAsync("AB12CD", "key");

                Assert.False(result.Valido);
                Assert.Equal("active", result.Status);
                Assert.Equal("AB12CD", responder.FirstRequest().Request.Headers[AppConstants.HwidHeaderName]);
            }
        }

        [Fact]
        public async Task UnreachableServerGivesAResultWithAReason()
        {
            LicenseResult result = await LicenseChecker2.CheckAsync("AB12CD", "key");

            Assert.False(result.Valido);
            Assert.False(string.IsNullOrWhiteSpace(result.ErrorReason));
        }

        [Fact]
        public void PublicKeyFromPemVerifiesOnlyUnchangedSignatures()
        {
            using RSA key = RSA.Create(2048);
            byte[] data = Encoding.UTF8.GetBytes("AB12CD");
            byte[] signature = key.SignData(data, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);

            using RSACryptoServiceProvider parsed = PublicKeyParser.FromPem(key.ExportSubjectPublicKeyInfoPem());

            Assert.True(parsed.VerifyData(data, CryptoConfig.MapNameToOID("SHA256"), signature));
            signature[10] ^= 0xFF;
            Assert.False(parsed.VerifyData(data, CryptoConfig.MapNameToOID("SHA256"), signature));
        }
    }
}
