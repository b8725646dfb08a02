using System.IO;
using App.Licensing;
using Resources;
using Xunit;

namespace LauncherPro.Tests
{
    public class SettingsStoreTests
    {
        private static void UseStore(string muVersion)
        {
            AppState.MuVersion = muVersion;
            File.Delete(AppState.LauncherOptionPath);
        }

        [Fact]
        public void OptionFileLinesHoldIdAndResolution()
        {
            UseStore(ResourceStrings.GetString056());

            Assert.Equal(string.Empty, SettingsStore.ReadStoredId());
            FileHelper.WriteLine(AppState.LauncherOptionPath, 3, ResourceStrings.GetString805() + "player1");
            Assert.Equal("player1", SettingsStore.ReadStoredId());

            SettingsStore.SaveResolution(7);
            Assert.Equal(5, SettingsStore.ClampResolution(5));
            Assert.Equal(5, SettingsStore.ClampResolution(6));
            Assert.Equal(string.Format(ResourceStrings.GetString810(), 5), FileHelper.ReadLine(AppState.LauncherOptionPath, 1));
        }

        [Fact]
        public void KeyValueOptionFileHoldsIdResolutionAndGameLanguage()
        {
            UseStore(ResourceStrings.GetString091());

            SettingsStore.SaveResolution(4);
            SettingsStore.SaveGameLanguage(2);
            File.AppendAllLines(AppState.LauncherOptionPath, new[] { ResourceStrings.GetString804() + ": player2 " });

            Assert.Equal("player2", SettingsStore.ReadStoredId());
            Assert.Equal(2, SettingsStore.ReadGameLanguageIndex());
            Assert.Equal(4, SettingsStore.ClampResolution(9));
            Assert.Equal(3, SettingsStore.ClampResolution(3));
            Assert.Contains(ResourceStrings.GetString809() + ":4", File.ReadAllLines(AppState.LauncherOptionPath));
        }

        [Fact]
        public void OptionListsDependOnTheStore()
        {
            UseStore(ResourceStrings.GetString091());
            Assert.Equal(11, SettingsStore.GetResolutionOptions(20).Count);
            Assert.Single(SettingsStore.GetResolutionOptions(0));
            Assert.Equal(11, SettingsStore.GetGameLanguageOptions(1).Count);

            UseStore(ResourceStrings.GetString056());
            Assert.Equal(15, SettingsStore.GetResolutionOptions(20).Count);
            Assert.Equal(new[] { ResourceStrings.GetString831(), ResourceStrings.GetString836(), ResourceStrings.GetString841() }, SettingsStore.GetGameLanguageOptions(9));
            Assert.Equal(new[] { ResourceStrings.GetString828(), ResourceStrings.GetString833(), ResourceStrings.GetString838() }, SettingsStore.GetGameLanguageOptions(-1));
        }
    }
}
