namespace App.Licensing
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows;
    using Microsoft.Win32;
    using Resources;

    /// <summary>
    /// Provides launcher configuration persistence for ID, resolution and language values.
    /// </summary>
    internal static class SettingsStore
    {
        private const string ConfigRegistryPath = "Software\\Webzen\\Mu\\Config";
        private const string IdRegistryKey = "ID";
        private const string ResolutionRegistryKey = "Resolution";
        private const string LanguageRegistryKey = "LangSelection";
        private const string ZtDownloaderIdPrefix = "ID:";
        private const int IdLineNumber = 3;
        private const int ZtDownloaderMinimumIndex = 1;

        /// <summary>
        /// Resolves the active settings store used by the launcher.
        /// </summary>
        public static ConfigSource DetectConfigSource()
        {
            // The first match wins, so the marker file is checked before the settings file. A
            // folder that has both is always treated as ZtDownloader.
            if (File.Exists(Path.Combine(AppState.BaseDirectory, ResourceStrings.GetString013())))
            {
                return ConfigSource.ZtDownloader;
            }
            // LegacySettings is tested before LegacyIni. A settings file that contains both lines
            // resolves to LegacySettings.
            if (FileHelper.FileContainsLine(AppState.SettingsPath, ResourceStrings.GetString799()))
            {
                return ConfigSource.LegacySettings;
            }
            if (FileHelper.FileContainsLine(AppState.SettingsPath, ResourceStrings.GetString800()))
            {
                return ConfigSource.LegacyIni;
            }

            // This is the fallback when no marker file exists and neither settings line is found.
            return ConfigSource.Registry;
        }

        /// <summary>
        /// Opening the key first, and creating it only when it is missing, leaves existing values
        /// untouched. The using block disposes whichever handle was returned.
        /// </summary>
        public static void EnsureRegistryKey()
        {
            try
            {
                using (Registry.CurrentUser.OpenSubKey(ResourceStrings.GetString006())
                       ?? Registry.CurrentUser.CreateSubKey(ResourceStrings.GetString006()))
                {
                }
            }
            catch (Exception exception)
            {
                // A failure here is only logged. Later registry reads then see a null key and fall
                // back to their defaults.
                Logger.LogWarning(ResourceStrings.GetString801(),
                    ResourceStrings.GetString802() + exception.Message);
            }
        }

        /// <summary>
        /// The ID is read on the calling thread, and only the text box update is marshalled to the
        /// UI dispatcher.
        /// </summary>
        public static void ShowStoredId()
        {
            string lastId = ReadStoredId();
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                if (AppState.MainWindow == null)
                {
                    return;
                }

                AppState.MainWindow.usernameBox.Text = lastId;
                // Putting the caret after the last character of the ID lets the user keep typing
                // at the end.
                AppState.MainWindow.usernameBox.SelectionStart = lastId.Length;
            }));
        }

        /// <summary>
        /// The MuVersion value selects the backing store. Any exception yields an empty string, so
        /// callers never receive null from this path.
        /// </summary>
        public static string ReadStoredId()
        {
            try
            {
                if (AppState.MuVersion == ResourceStrings.GetString056())
                {
                    return LoadLastLoginIdFromSettings();
                }

                if (AppState.MuVersion == ResourceStrings.GetString091())
                {
                    return ReadZtDownloaderUserId();
                }

                return ReadRegistryUserId();
            }
            catch (Exception exception)
            {
                Logger.LogWarning(ResourceStrings.GetString803(), exception.Message);
                return string.Empty;
            }
        }

        public static void SaveMainWindowText()
        {
            if (AppState.MainWindow == null)
            {
                return;
            }

            SaveUserId(AppState.MainWindow.usernameBox.Text);
        }

        /// <summary>
        /// The registry branch also mirrors the ID into the multi-login INI and echoes it back to
        /// the text box. The other branches only persist the ID.
        /// </summary>
        public static void SaveUserId(string userId)
        {
            try
            {
                if (AppState.MuVersion == ResourceStrings.GetString010())
                {
                    SaveRegistryUserId(userId);
                    SaveMultiLoginId(userId);
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        if (AppState.MainWindow == null)
                        {
                            return;
                        }

                        AppState.MainWindow.usernameBox.Text = userId;
                        AppState.MainWindow.usernameBox.CaretIndex = userId.Length;
                    }));
                }
                else if (AppState.MuVersion == ResourceStrings.GetString091())
                {
                    SaveZtDownloaderValue(ResourceStrings.GetString804(), userId);
                }
                else
                {
                    // The ID is written to line 3 of the option file, which is the same line that
                    // LoadLastLoginIdFromSettings reads back.
                    FileHelper.WriteLine(AppState.LauncherOptionPath, IdLineNumber, ResourceStrings.GetString805() + userId);
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(ResourceStrings.GetString806(), exception);
            }
        }

        /// <summary>
        /// The stored resolution is capped at maximumValue, and the store is rewritten only when it
        /// was higher. For example, stored 7 with maximumValue 5 saves and returns 5, while stored
        /// 3 returns 3 unchanged. On error it returns 0.
        /// </summary>
        public static int ClampResolution(int maximumValue)
        {
            try
            {
                int currentResolution = AppState.MuVersion == ResourceStrings.GetString010()
                    ? ReadRegistryResolution()
                    : ReadZtDownloaderResolution();

                // Equal values return early, so no write happens.
                if (currentResolution <= maximumValue)
                {
                    return currentResolution;
                }

                SaveResolution(maximumValue);
                return maximumValue;
            }
            catch (Exception exception)
            {
                Logger.LogWarning(ResourceStrings.GetString807(), exception.Message);
                return 0;
            }
        }

        public static void SaveResolution(int resolutionId)
        {
            try
            {
                if (AppState.MuVersion == ResourceStrings.GetString010())
                {
                    using (RegistryKey key = OpenRegistryKey())
                    {
                        key?.SetValue(
                            ResourceStrings.GetString808(),
                            resolutionId,
                            RegistryValueKind.DWord);
                    }
                }
                else if (AppState.MuVersion == ResourceStrings.GetString091())
                {
                    // The file keeps the value one higher than the ID. ReadZtDownloaderResolution
                    // subtracts ZtDownloaderMinimumIndex (1) to undo this, so ID 2 is stored as 3.
                    int oneBasedIndex = resolutionId + 1;
                    SaveZtDownloaderValue(
                        ResourceStrings.GetString809(),
                        oneBasedIndex.ToString());
                }
                else
                {
                    // The resolution is written to line 1, which matches the line that
                    // ReadZtDownloaderResolution reads in the non-ZtDownloader branch.
                    FileHelper.WriteLine(
                        AppState.LauncherOptionPath,
                        1,
                        string.Format(
                            ResourceStrings.GetString810(),
                            resolutionId));
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(ResourceStrings.GetString811(), exception);
            }
        }

        /// <summary>
        /// Returns a language index of 0, 1 or 2. In ZtDownloader mode it returns whatever
        /// integer the file holds.
        /// </summary>
        public static int ReadGameLanguageIndex()
        {
            try
            {
                if (AppState.MuVersion == ResourceStrings.GetString091())
                {
                    return LoadZtDownloaderLanguageId();
                }

                using (RegistryKey key = OpenRegistryKey())
                {
                    if (key == null)
                    {
                        return 0;
                    }

                    string value = Convert.ToString(
                        key.GetValue(ResourceStrings.GetString812(), string.Empty));
                    // An unknown or empty code maps to 0.
                    return ParseLanguageCode(value);
                }
            }
            catch (Exception exception)
            {
                Logger.LogWarning(ResourceStrings.GetString813(), exception.Message);
                return 0;
            }
        }

        private static int LoadZtDownloaderLanguageId()
        {
            try
            {
                if (!File.Exists(AppState.LauncherOptionPath))
                {
                    return 0;
                }

                string[] lines = File.ReadAllLines(AppState.LauncherOptionPath);
                foreach (string rawLine in lines)
                {
                    if (string.IsNullOrWhiteSpace(rawLine))
                    {
                        continue;
                    }

                    // The split is limited to 2 parts, so a value that itself contains ':' stays
                    // whole.
                    string[] parts = rawLine.Split(new[] { ':' }, 2);
                    if (parts.Length < 2)
                    {
                        continue;
                    }

                    string key = parts[0].Trim();
                    if (!key.Equals(
                            ResourceStrings.GetString814(),
                            System.StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }

                    // A matching key with a non-numeric value is skipped and the scan continues to
                    // later lines.
                    if (int.TryParse(parts[1].Trim(), out int value))
                    {
                        return value;
                    }
                }
            }
            catch
            {
                // Keep fallback behavior for malformed local option files.
            }

            return 0;
        }

        public static void SaveGameLanguage(int languageId)
        {
            try
            {
                if (AppState.MuVersion == ResourceStrings.GetString091())
                {
                    SaveZtDownloaderValue(
                        ResourceStrings.GetString814(),
                        languageId.ToString());
                    return;
                }

                using (RegistryKey key = OpenRegistryKey())
                {
                    if (key == null)
                    {
                        return;
                    }
                    // Any ID other than 0 or 2 is stored as the code for index 1. This mirrors
                    // ParseLanguageCode, except that unknown codes read back as 0.
                    string languageCode = GetLanguageCode(languageId);
                    key.SetValue(
                        ResourceStrings.GetString812(),
                        languageCode,
                        RegistryValueKind.String);
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(ResourceStrings.GetString815(), exception);
            }
        }

        /// <summary>
        /// ZtDownloader mode returns a fixed list of 11 entries and ignores launcherLanguage.
        /// Otherwise launcherLanguage picks one column, clamped to 0..4, from each of the three
        /// language rows.
        /// </summary>
        public static List<string> GetGameLanguageOptions(int launcherLanguage)
        {
            if (AppState.MuVersion == ResourceStrings.GetString091())
            {
                return new List<string>
                {
                    ResourceStrings.GetString816(),
                    ResourceStrings.GetString817(),
                    ResourceStrings.GetString818(),
                    ResourceStrings.GetString819(),
                    ResourceStrings.GetString820(),
                    ResourceStrings.GetString821(),
                    ResourceStrings.GetString822(),
                    ResourceStrings.GetString823(),
                    ResourceStrings.GetString824(),
                    ResourceStrings.GetString825(),
                    ResourceStrings.GetString826()
                };
            }

            Dictionary<string, string[]> languageValues = new Dictionary<string, string[]>();
            languageValues.Add(
                ResourceStrings.GetString827(),
                new[]
                {
                    ResourceStrings.GetString828(),
                    ResourceStrings.GetString818(),
                    ResourceStrings.GetString829(),
                    ResourceStrings.GetString830(),
                    ResourceStrings.GetString831()
                });
            languageValues.Add(
                ResourceStrings.GetString832(),
                new[]
                {
                    ResourceStrings.GetString833(),
                    ResourceStrings.GetString816(),
                    ResourceStrings.GetString834(),
                    ResourceStrings.GetString835(),
                    ResourceStrings.GetString836()
                });
            languageValues.Add(
                ResourceStrings.GetString837(),
                new[]
                {
                    ResourceStrings.GetString838(),
                    ResourceStrings.GetString817(),
                    ResourceStrings.GetString839(),
                    ResourceStrings.GetString840(),
                    ResourceStrings.GetString841()
                });
            // Clamping to 4 keeps the index inside the five-element arrays. For example,
            // launcherLanguage 9 selects index 4.
            int valuesIndex = Clamp(launcherLanguage, 0, 4);
            return new List<string>
            {
                languageValues[ResourceStrings.GetString827()][valuesIndex],
                languageValues[ResourceStrings.GetString832()][valuesIndex],
                languageValues[ResourceStrings.GetString837()][valuesIndex]
            };
        }

        public static List<string> GetResolutionOptions(int resolutionCount)
        {
            List<string> allResolutions;
            if (AppState.MuVersion == ResourceStrings.GetString010())
            {
                allResolutions = new List<string>
                {
                    ResourceStrings.GetString842(),
                    ResourceStrings.GetString843(),
                    ResourceStrings.GetString844(),
                    ResourceStrings.GetString845(),
                    ResourceStrings.GetString846(),
                    ResourceStrings.GetString847(),
                    ResourceStrings.GetString848(),
                    ResourceStrings.GetString849(),
                    ResourceStrings.GetString850()
                };
            }
            else if (AppState.MuVersion == ResourceStrings.GetString091())
            {
                allResolutions = new List<string>
                {
                    ResourceStrings.GetString851(),
                    ResourceStrings.GetString852(),
                    ResourceStrings.GetString853(),
                    ResourceStrings.GetString854(),
                    ResourceStrings.GetString855(),
                    ResourceStrings.GetString856(),
                    ResourceStrings.GetString857(),
                    ResourceStrings.GetString858(),
                    ResourceStrings.GetString859(),
                    ResourceStrings.GetString860(),
                    ResourceStrings.GetString861()
                };
            }
            else
            {
                allResolutions = new List<string>
                {
                    ResourceStrings.GetString862(),
                    ResourceStrings.GetString863(),
                    ResourceStrings.GetString864(),
                    ResourceStrings.GetString865(),
                    ResourceStrings.GetString866(),
                    ResourceStrings.GetString867(),
                    ResourceStrings.GetString868(),
                    ResourceStrings.GetString869(),
                    ResourceStrings.GetString870(),
                    ResourceStrings.GetString871(),
                    ResourceStrings.GetString872(),
                    ResourceStrings.GetString873(),
                    ResourceStrings.GetString874(),
                    ResourceStrings.GetString875(),
                    ResourceStrings.GetString876()
                };
            }

            // The count is clamped to between 1 and the size of the list, so GetRange never
            // throws. For example, a request for 20 in registry mode returns all 9 entries.
            int requestedCount = Clamp(resolutionCount, 1, allResolutions.Count);
            return allResolutions.GetRange(0, requestedCount);
        }

        /// <summary>
        /// The file is seeded with defaults when it is missing. The first line whose key matches,
        /// case-insensitively, is replaced, and the pair is appended when no line matches. The
        /// whole file is rewritten every time.
        /// </summary>
        private static void SaveZtDownloaderValue(string keyName, string value)
        {
            string filePath = AppState.LauncherOptionPath;
            if (!File.Exists(filePath))
            {
                File.WriteAllLines(filePath, new[]
                {
                    ResourceStrings.GetString877(),
                    ResourceStrings.GetString878(),
                    ResourceStrings.GetString805(),
                    ResourceStrings.GetString879()
                });
            }

            List<string> lines = new List<string>(File.ReadAllLines(filePath));
            bool found = false;
            for (int index = 0; index < lines.Count; index++)
            {
                string[] parts = lines[index].Split(new[] { ':' }, 2);
                // Split always yields at least one element, so this guard never skips a line.
                if (parts.Length < 1)
                {
                    continue;
                }

                if (parts[0].Trim().Equals(keyName, System.StringComparison.OrdinalIgnoreCase))
                {
                    lines[index] = keyName + ResourceStrings.GetString880() + value;
                    found = true;
                    // Only the first matching line is updated, and any later duplicates are left
                    // as they are.
                    break;
                }
            }

            if (!found)
            {
                lines.Add(keyName + ResourceStrings.GetString880() + value);
            }

            File.WriteAllLines(filePath, lines);
        }

        private static string ReadRegistryUserId()
        {
            using (RegistryKey key = OpenRegistryKey())
            {
                if (key == null)
                {
                    return string.Empty;
                }

                string userId = Convert.ToString(key.GetValue(ResourceStrings.GetString804(), string.Empty));
                // A stored value equal to this sentinel is treated as no saved ID.
                if (string.Equals(
                        userId,
                        ResourceStrings.GetString015(),
                        System.StringComparison.OrdinalIgnoreCase))
                {
                    return string.Empty;
                }

                return userId ?? string.Empty;
            }
        }

        private static string ReadZtDownloaderUserId()
        {
            try
            {
                if (!File.Exists(AppState.LauncherOptionPath))
                {
                    return string.Empty;
                }

                foreach (string rawLine in File.ReadAllLines(AppState.LauncherOptionPath))
                {
                    string[] parts = rawLine.Split(new[] { ':' }, 2);
                    if (parts.Length >= 2 &&
                        parts[0].Trim().Equals(
                            ResourceStrings.GetString804(),
                            System.StringComparison.OrdinalIgnoreCase))
                    {
                        return parts[1].Trim();
                    }
                }
            }
            catch
            {
                // Keep fallback behavior for malformed local option files.
            }

            return string.Empty;
        }

        /// <summary>
        /// The file is created with defaults when it is missing. The ID is taken from line 3 only
        /// when that line starts with the ID prefix, and anything else gives an empty string.
        /// </summary>
        private static string LoadLastLoginIdFromSettings()
        {
            FileHelper.CreateFileIfMissing(AppState.LauncherOptionPath, new[]
            {
                ResourceStrings.GetString877(),
                ResourceStrings.GetString012(),
                ResourceStrings.GetString805()
            });
            string idLine = FileHelper.ReadLine(
                AppState.LauncherOptionPath,
                IdLineNumber);
            if (string.IsNullOrEmpty(idLine) ||
                !idLine.StartsWith(ResourceStrings.GetString805()))
            {
                return string.Empty;
            }

            return idLine.Substring(ResourceStrings.GetString805().Length);
        }

        private static void SaveRegistryUserId(string userId)
        {
            using (RegistryKey key = OpenRegistryKey())
            {
                if (key == null)
                {
                    return;
                }

                key.SetValue(ResourceStrings.GetString804(), userId, RegistryValueKind.String);
            }
        }

        /// <summary>
        /// The method writes nothing when the settings file is absent or the source is Registry or
        /// ZtDownloader. An empty or whitespace ID clears the entry instead of writing the prefix
        /// with nothing after it.
        /// </summary>
        private static void SaveMultiLoginId(string userId)
        {
            if (!File.Exists(AppState.SettingsPath))
            {
                return;
            }

            IniFile settings = new IniFile(AppState.SettingsPath);
            ConfigSource store = DetectConfigSource();
            if (store == ConfigSource.LegacySettings)
            {
                string methodValue = string.IsNullOrWhiteSpace(userId)
                    ? string.Empty
                    : ResourceStrings.GetString108() + userId +
                    ResourceStrings.GetString109();
                settings.SetValue(
                    ResourceStrings.GetString132(),
                    ResourceStrings.GetString133(),
                    methodValue);
                return;
            }

            if (store == ConfigSource.LegacyIni)
            {
                string iniUserId = string.IsNullOrWhiteSpace(userId)
                    ? string.Empty
                    : ResourceStrings.GetString024() + userId;
                settings.SetValue(
                    ResourceStrings.GetString148(),
                    ResourceStrings.GetString149(),
                    iniUserId);
            }
        }

        private static int ReadRegistryResolution()
        {
            using (RegistryKey key = OpenRegistryKey())
            {
                if (key == null)
                {
                    return 0;
                }

                // A missing value defaults to 0. A non-numeric string value throws here, and the
                // caller catches it.
                return Convert.ToInt32(key.GetValue(ResourceStrings.GetString808(), 0));
            }
        }

        private static int ReadZtDownloaderResolution()
        {
            if (AppState.MuVersion == ResourceStrings.GetString091())
            {
                try
                {
                    if (!File.Exists(AppState.LauncherOptionPath))
                    {
                        return 0;
                    }

                    foreach (string rawLine in File.ReadAllLines(AppState.LauncherOptionPath))
                    {
                        string[] parts = rawLine.Split(new[] { ':' }, 2);
                        if (parts.Length < 2)
                        {
                            continue;
                        }

                        if (parts[0].Trim().Equals(
                                ResourceStrings.GetString809(),
                                System.StringComparison.OrdinalIgnoreCase) &&
                            int.TryParse(parts[1].Trim(), out int resolutionIndex))
                        {
                            // This subtracts the +1 offset added in SaveResolution.
                            return resolutionIndex - ZtDownloaderMinimumIndex;
                        }
                    }
                }
                catch
                {
                    // Keep fallback behavior for malformed local option files.
                }

                return 0;
            }

            string resolutionLine = FileHelper.ReadLine(
                AppState.LauncherOptionPath,
                ZtDownloaderMinimumIndex);
            if (string.IsNullOrWhiteSpace(resolutionLine))
            {
                return 0;
            }

            // Unlike the ZtDownloader parse, this split is not limited, so only the text between
            // the first and second ':' is parsed.
            string[] lineParts = resolutionLine.Split(new[] { ':' });
            if (lineParts.Length < 2)
            {
                return 0;
            }

            if (!int.TryParse(lineParts[1].Trim(), out int resolutionId))
            {
                return 0;
            }

            return resolutionId;
        }

        /// <summary>
        /// The key is opened writable, so the same handle serves both reads and SetValue. It
        /// returns null when the key does not exist.
        /// </summary>
        private static RegistryKey OpenRegistryKey()
        {
            return Registry.CurrentUser.OpenSubKey(
                ResourceStrings.GetString006(),
                true);
        }

        private static int ParseLanguageCode(string languageCode)
        {
            if (string.Equals(
                    languageCode,
                    ResourceStrings.GetString827(),
                    System.StringComparison.OrdinalIgnoreCase))
            {
                return 0;
            }

            if (string.Equals(
                    languageCode,
                    ResourceStrings.GetString832(),
                    System.StringComparison.OrdinalIgnoreCase))
            {
                return 1;
            }

            if (string.Equals(
                    languageCode,
                    ResourceStrings.GetString837(),
                    System.StringComparison.OrdinalIgnoreCase))
            {
                return 2;
            }

            return 0;
        }

        private static string GetLanguageCode(int languageId)
        {
            switch (languageId)
            {
                case 0:
                    return ResourceStrings.GetString827();
                case 2:
                    return ResourceStrings.GetString837();
                default:
                    return ResourceStrings.GetString832();
            }
        }

        /// <summary>
        /// Both bounds are inclusive, and minimum is checked first. If minimum is greater than
        /// maximum, out-of-range values below minimum return minimum.
        /// </summary>
        private static int Clamp(
            int value,
            int minimum,
            int maximum)
        {
            if (value < minimum)
            {
                return minimum;
            }

            if (value > maximum)
            {
                return maximum;
            }

            return value;
        }
    }
}
