using System.IO;
using App.Licensing;
using Xunit;

namespace LauncherPro.Tests
{
    public class IniFileTests
    {
        private static IniFile NewFile(params string[] lines)
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            return new IniFile(path);
        }

        [Fact]
        public void SetGetAndRemoveKeysInSections()
        {
            IniFile ini = new IniFile(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
            ini.SetValue("Game", "Resolution", "3");
            ini.SetValue("Sound", "Music", "1");
            ini.SetValue("Game", "Window", "0");
            ini.SetValue("game", "RESOLUTION", "5");

            Assert.Equal("5", ini.GetValue("GAME", "resolution"));
            Assert.Equal("0", ini.GetValue("Game", "Window"));
            Assert.Equal("1", ini.GetValue("Sound", "Music"));

            ini.RemoveValue("Game", "Window");
            Assert.Equal(string.Empty, ini.GetValue("Game", "Window"));
            Assert.Equal("5", ini.GetValue("Game", "Resolution"));
        }

        [Fact]
        public void KeysAreReadOnlyInsideTheirSectionAndCommentsAreSkipped()
        {
            IniFile ini = NewFile("[A]", "; Key=comment", "# Key=other", "[B]", "Key = b=c", "[A]");

            Assert.Equal(string.Empty, ini.GetValue("A", "Key"));
            Assert.Equal("b=c", ini.GetValue("B", "Key"));
            Assert.Equal(string.Empty, ini.GetValue("C", "Key"));
            Assert.Equal(string.Empty, new IniFile(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).GetValue("A", "Key"));
        }

        [Fact]
        public void NewKeyGoesToTheEndOfItsSectionAndCommentsStay()
        {
            IniFile ini = NewFile("[A]", "; note", "One=1", "[B]", "Two=2");
            ini.SetValue("A", "Three", "3");

            Assert.Equal(new[] { "[A]", "; note", "One=1", "Three=3", "[B]", "Two=2" }, File.ReadAllLines(ini.FilePath));
        }
    }
}
