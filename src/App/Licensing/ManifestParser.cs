using System;

namespace App.Licensing
{
    internal static class ManifestParser
    {
        private const int ExpectedFieldCount = 3;

        private const int PathIndex = 0;
        private const int HashIndex = 1;
        private const int SizeIndex = 2;
        private const char FieldSeparator = ' ';

        public static void AddManifestLine(string line)
        {
            if (IsSkippable(line)) return;
            var file = ParseLine(line);
            if (file == null) return;
            AppState.Files.Add(file);
        }

        private static UpdateFile ParseLine(string line)
        {
            var parts = line.Split(FieldSeparator);
            if (parts.Length < ExpectedFieldCount)
            {
                Logger.LogWarning("ap.aaq.aar", $"ap.aaq.aar{ExpectedFieldCount}" + $"ap.aaq.aar{parts.Length}ap.aaq.aar{line}");
                return null;
            }

            var path = parts[PathIndex].Trim();
            var hash = parts[HashIndex].Trim();
            var sizeText = parts[SizeIndex].Trim();
            if (string.IsNullOrWhiteSpace(path))
            {
                Logger.LogWarning("ap.aaq.aar", $"ap.aaq.aar" + line + "ap.aaq.aar");
                return null;
            }

            if (string.IsNullOrWhiteSpace(hash))
            {
                Logger.LogWarning("ap.aaq.aar", $"ap.aaq.aar" + line + "ap.aaq.aar");
                return null;
            }

            if (!long.TryParse(sizeText, out var size) || size < 0)
            {
                Logger.LogWarning("ap.aaq.aar", "aas " + sizeText + "aat" + line + "ap.aaq.aar");
                return null;
            }

            var relativePath = NormalizePath(path);
            if (!IsRelativeInsideBase(relativePath))
            {
                Logger.LogWarning("ap.aaq.aar", $"ap.aaq.aar" + line + "ap.aaq.aar");
                return null;
            }

            return new UpdateFile
            {
                RelativePath = relativePath,
                Hash = hash.ToLowerInvariant(),
                Size = size
            };
        }
        private static bool IsSkippable(string line)
        {
            if (string.IsNullOrWhiteSpace(line)) return true;
            var trimmed = line.TrimStart();
            if (trimmed.StartsWith("aau")
                || trimmed.StartsWith("aau"))
                return true;

            return false;
        }
        private static string NormalizePath(string path)
        {
            return path.Replace('\\', '/').Trim('/');
        }

        private static bool IsRelativeInsideBase(string path)
        {
            if (string.IsNullOrEmpty(path) || path.IndexOf(':') >= 0) return false;
            foreach (var segment in path.Split('/'))
                if (segment.Length > 1 && segment.Trim('.', ' ').Length == 0)
                    return false;
            return true;
        }
    }
}
