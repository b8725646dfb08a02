using System.IO;
using App.Licensing;
using Xunit;

namespace LauncherPro.Tests
{
    public class UpdateTests
    {
        [Fact]
        public void ManifestLinesAreKeptOrRefused()
        {
            AppState.Files.Clear();

            ManifestParser.AddManifestLine("\\Data\\Main.bmd ABCDEF 1024");
            ManifestParser.AddManifestLine("Data/Only.bmd ABCDEF");
            ManifestParser.AddManifestLine("Data/Bad.bmd ABCDEF -1");
            ManifestParser.AddManifestLine("Data/Bad.bmd ABCDEF many");
            ManifestParser.AddManifestLine("../outside.dll ABCDEF 1");
            ManifestParser.AddManifestLine("C:/Windows/x.dll ABCDEF 1");
            ManifestParser.AddManifestLine("   ");

            UpdateFile file = Assert.Single(AppState.Files);
            Assert.Equal("Data/Main.bmd", file.RelativePath);
            Assert.Equal("abcdef", file.Hash);
            Assert.Equal(1024, file.Size);
        }

        [Fact]
        public void FileHasherComparesAndSeesLocks()
        {
            string first = Path.GetTempFileName();
            string second = Path.GetTempFileName();
            File.WriteAllText(first, "client data");
            File.WriteAllText(second, "client data");

            Assert.NotNull(FileHasher.ComputeFileHash(first));
            Assert.Equal(FileHasher.ComputeFileHash(first), FileHasher.ComputeFileHash(second));
            Assert.True(FileHasher.HashMatches(second, FileHasher.ComputeFileHash(first)));
            Assert.Null(FileHasher.ComputeFileHash(first + ".missing"));

            Assert.False(FileHasher.IsFileLocked(first));
            using (File.Open(first, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.True(FileHasher.IsFileLocked(first));
            }
        }
    }
}
