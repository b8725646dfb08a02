namespace App.Licensing
{
    using System;
    using System.IO;
    using Resources;

    /// <summary>
    /// Reads launcher settings from plain INI files.
    /// </summary>
    internal static class ConfigReader
    {
        private const string LicenseSection = "License";
        private const string GameSection = "Game";
        private const string SlidesSection = "Slides";
        private const string PluginsSection = "Plugins";
        private const string GeneralSection = "General";
        private const string HwidKey = "HWID";
        private const string SignatureKey = "Signature";
        private const string MultiLoginKey = "MultiLogin";
        private const string MultiLoginFileKey = "MultiLoginFile";
        private const string MainNameKey = "MainName";
        private const string VersionKey = "Version";
        private const string ResolutionKey = "Resolution";
        private const string RegistrySubKeyKey = "RegistrySubKey";
        private const string IntervalSecondsKey = "IntervalSeconds";
        private const string UseConnectParameterKey = "UseConnectParam";
        private const string Plugin1ActiveKey = "Plugin1Active";
        private const string Plugin1NameKey = "Plugin1Name";
        private const string LanguageKey = "lang";
        private const string DefaultMainName = "Main.exe";
        private const string DefaultMethodValue = "0";
        private const string RegistryConfigPath = "Software\\Webzen\\Mu\\Config";
        private const int DefaultResolution = 10;
        private const int DefaultSlideInterval = 5;
        private const int DefaultLanguage = 0;

        /// <summary>
        /// The HWID is returned trimmed and upper-cased with invariant culture, so comparisons do
        /// not depend on the case used in the file.
        /// </summary>
        public static string ReadHwid(string filePath)
        {
            if (!CanReadConfigurationFile(filePath))
            {
                return string.Empty;
            }

            try
            {
                IniFile configurationFile = new IniFile(filePath);
                string hwid = configurationFile.GetValue(ResourceStrings.GetString929(), ResourceStrings.GetString930());
                if (string.IsNullOrWhiteSpace(hwid))
                {
                    Logger.LogWarning(ResourceStrings.GetString931(), ResourceStrings.GetString932());
                    return string.Empty;
                }

                return hwid.Trim().ToUpperInvariant();
            }
            catch (Exception exception)
            {
                Logger.LogError(ResourceStrings.GetString931(), ResourceStrings.GetString933(), exception);
                return string.Empty;
            }
        }

        public static string ReadSignature(string filePath)
        {
            if (!CanReadConfigurationFile(filePath))
            {
                return string.Empty;
            }

            try
            {
                IniFile configurationFile = new IniFile(filePath);
                return configurationFile.GetValue(ResourceStrings.GetString929(), ResourceStrings.GetString934()).Trim();
            }
            catch (Exception exception)
            {
                Logger.LogError(ResourceStrings.GetString935(), ResourceStrings.GetString936(), exception);
                return string.Empty;
            }
        }

        /// <summary>
        /// It never returns null. A missing or unreadable file yields LauncherSettings.Create()
        /// defaults.
        /// </summary>
        public static LauncherSettings LoadLaunchConfig(string filePath)
        {
            if (!CanReadConfigurationFile(filePath))
            {
                return LauncherSettings.Create();
            }

            try
            {
                IniFile configurationFile = new IniFile(filePath);
                return ReadConfigurationFromFile(configurationFile, filePath);
            }
            catch (Exception exception)
            {
                Logger.LogError(ResourceStrings.GetString937(),
                    ResourceStrings.GetString938(), exception);
                return LauncherSettings.Create();
            }
        }

        private static LauncherSettings ReadConfigurationFromFile(
            IniFile configurationFile,
            string originalFilePath)
        {
            // Boolean flags are true only when the raw value equals the enabled string exactly,
            // with no trim or case folding. Missing strings and integers fall back to the listed
            // defaults.
            return new LauncherSettings
            {
                MultiLoginEnabled = configurationFile.GetValue(ResourceStrings.GetString929(), ResourceStrings.GetString246()) ==
                    ResourceStrings.GetString056(),
                MultiLoginFile = ReadConfiguredPath(
                    configurationFile.GetValue(ResourceStrings.GetString929(), ResourceStrings.GetString939()),
                    originalFilePath),
                MainName = ReadConfiguredValue(
                    configurationFile,
                    ResourceStrings.GetString940(),
                    ResourceStrings.GetString941(),
                    ResourceStrings.GetString942()),
                MuVersion = ReadConfiguredValue(
                    configurationFile,
                    ResourceStrings.GetString940(),
                    ResourceStrings.GetString213(),
                    ResourceStrings.GetString010()),
                MaxResolution = ReadConfiguredIntValue(
                    configurationFile,
                    ResourceStrings.GetString940(),
                    ResourceStrings.GetString808(),
                    DefaultResolution),
                RegistrySubKey = ReadConfiguredValue(
                    configurationFile,
                    ResourceStrings.GetString940(),
                    ResourceStrings.GetString943(),
                    ResourceStrings.GetString006()),
                SlideIntervalSeconds = ReadConfiguredIntValue(
                    configurationFile,
                    ResourceStrings.GetString944(),
                    ResourceStrings.GetString945(),
                    DefaultSlideInterval),
                UseConnectParam = configurationFile.GetValue(ResourceStrings.GetString940(), ResourceStrings.GetString946()) ==
                    ResourceStrings.GetString056(),
                Plugin1Active = configurationFile.GetValue(ResourceStrings.GetString947(), ResourceStrings.GetString948()) ==
                    ResourceStrings.GetString056(),
                Plugin1Name = ReadConfiguredValue(
                    configurationFile,
                    ResourceStrings.GetString947(),
                    ResourceStrings.GetString949(),
                    string.Empty),
                Lang = ReadConfiguredIntValue(
                    configurationFile,
                    ResourceStrings.GetString022(),
                    ResourceStrings.GetString023(),
                    DefaultLanguage)
            };
        }

        private static bool CanReadConfigurationFile(string filePath)
        {
            if (string.IsNullOrWhiteSpace(filePath))
            {
                return false;
            }

            if (!File.Exists(filePath))
            {
                Logger.LogWarning(ResourceStrings.GetString950(),
                    ResourceStrings.GetString951() + filePath);
                return false;
            }

            return true;
        }

        private static string ReadConfiguredValue(
            IniFile configurationFile,
            string section,
            string key,
            string defaultValue)
        {
            string value = configurationFile.GetValue(section, key);
            if (!string.IsNullOrWhiteSpace(value))
            {
                return value.Trim();
            }

            return defaultValue;
        }

        private static int ReadConfiguredIntValue(
            IniFile configurationFile,
            string section,
            string key,
            int defaultValue)
        {
            // An unparsable or missing value uses the default. A value that parses, including a
            // negative one, is returned unchanged.
            if (!int.TryParse(configurationFile.GetValue(section, key), out int parsedValue))
            {
                return defaultValue;
            }

            return parsedValue;
        }

        /// <summary>
        /// The path is resolved against BaseDirectory, and referencePath is not used. A rooted
        /// fileName makes Path.Combine return fileName itself.
        /// </summary>
        private static string ReadConfiguredPath(string fileName, string referencePath)
        {
            if (string.IsNullOrWhiteSpace(fileName))
            {
                return string.Empty;
            }

            return Path.Combine(AppState.BaseDirectory, fileName.Trim());
        }
    }
}
