using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Win32;
using Newtonsoft.Json;
using Resources;

#nullable enable
namespace App.Licensing
{
    /// <summary>
    /// Collects log entries in memory and sends them as one support report; a report is posted only
    /// when a licence hardware id and an endpoint are both present.
    /// </summary>
    internal static class ErrorReporter
    {
        private sealed class LogEntry
        {
            public string Level { get; set; } = ResourceStrings.GetString172();

            public string Source { get; set; } = string.Empty;

            public string Message { get; set; } = string.Empty;

            public DateTime Timestamp { get; set; } = DateTime.UtcNow;
        }

        /// <summary>
        /// Shared by callers on any thread; every read or write goes through EntriesLock.
        /// </summary>
        private static readonly List<LogEntry> Entries = new List<LogEntry>();
        private static readonly object EntriesLock = new object();
        /// <summary>
        /// One client for every post; its 10 second timeout bounds how long a background flush can
        /// hang.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient
        {
            Timeout = TimeSpan.FromSeconds(10.0)
        };

        public static void LogInfo(string source, string message)
        {
            AddEntry(ResourceStrings.GetString172(), source, message);
        }

        public static void LogWarning(string source, string message)
        {
            AddEntry(ResourceStrings.GetString173(), source, message);
        }

        public static void LogErrorAndFlush(string source, string message)
        {
            AddEntry(ResourceStrings.GetString174(), source, message);
            // Fire and forget so the caller never waits on the network; any failure is swallowed
            // inside PostLogAsync.
            _ = Task.Run(() => FlushAsync(true));
        }

        public static void FlushLogs()
        {
            _ = Task.Run(() => FlushAsync(false));
        }

        private static void AddEntry(string level, string source, string message)
        {
            lock (EntriesLock)
            {
                Entries.Add(new LogEntry
                {
                    Level = level,
                    Source = source,
                    Message = message,
                    Timestamp = DateTime.UtcNow
                });
            }
        }

        /// <summary>
        /// Takes a snapshot and clears the list under the lock, so each entry is sent at most once
        /// even when flushes overlap; with no entries nothing is posted.
        /// </summary>
        private static async Task FlushAsync(bool isError)
        {
            List<LogEntry> pending;
            lock (EntriesLock)
            {
                if (Entries.Count == 0)
                {
                    return;
                }

                pending = Entries.ToList();
                // Entries are cleared before the post, so a failed post loses them rather than
                // retrying.
                Entries.Clear();
            }

            // The report is built outside the lock so slow registry reads never block logging
            // threads.
            string report = BuildReport(pending, isError);
            await PostLogAsync(isError ? ResourceStrings.GetString174() : ResourceStrings.GetString172(), ResourceStrings.GetString1063(), report);
        }

        /// <summary>
        /// Builds the plain-text report: a header picked by isError, machine and launcher details,
        /// file counts, then one line per entry in logged order.
        /// </summary>
        private static string BuildReport(List<LogEntry> entries, bool isError)
        {
            StringBuilder report = new StringBuilder();
            if (isError)
            {
                report.AppendLine(ResourceStrings.GetString175());
            }
            else
            {
                report.AppendLine(ResourceStrings.GetString176());
            }

            report.AppendLine();
            report.AppendLine(ResourceStrings.GetString177());
            report.AppendLine(ResourceStrings.GetString178() + GetMachineName() + ResourceStrings.GetString179());
            report.AppendLine(ResourceStrings.GetString180() + GetWindowsVersion() + ResourceStrings.GetString179());
            report.AppendLine(ResourceStrings.GetString181() + GetDotNetVersion() + ResourceStrings.GetString179());
            report.AppendLine(ResourceStrings.GetString182() + GetStoredId() + ResourceStrings.GetString179());
            report.AppendLine(ResourceStrings.GetString183() + GetProcessStatus() + ResourceStrings.GetString179());
            report.AppendLine(ResourceStrings.GetString184() + GetCompatibilityStatus() + ResourceStrings.GetString179());
            report.AppendLine(ResourceStrings.GetString185() + AppState.BinaryName + ResourceStrings.GetString186() + AppState.MuVersion + ResourceStrings.GetString187());
            report.AppendLine(ResourceStrings.GetString188() + AppState.BaseDirectory + ResourceStrings.GetString179());
            report.AppendLine(ResourceStrings.GetString189() + GetAppVersion() + ResourceStrings.GetString179());
            report.AppendLine(ResourceStrings.GetString190() + (AppState.LicenseHwid ?? string.Empty) + ResourceStrings.GetString179());
            report.AppendLine(ResourceStrings.GetString191() + GetLinkPhrase() + ResourceStrings.GetString179());
            report.AppendLine();

            // A null file list counts as zero rather than failing the report.
            int fileCount = AppState.Files?.Count ?? 0;
            int updatedCount = AppState.UpdatedFilesCount;
            report.AppendLine(string.Format(ResourceStrings.GetString192(), fileCount));
            report.AppendLine(string.Format(ResourceStrings.GetString193(), updatedCount));
            report.AppendLine();
            report.AppendLine(ResourceStrings.GetString194());
            report.AppendLine(ResourceStrings.GetString195());

            // Entries whose level matches none of the checked levels still get a line, with the
            // fallback marker.
            foreach (LogEntry entry in entries)
            {
                string marker;
                string level = entry.Level;
                if (level == ResourceStrings.GetString174())
                {
                    marker = ResourceStrings.GetString197();
                }
                else if (level == ResourceStrings.GetString173())
                {
                    marker = ResourceStrings.GetString198();
                }
                else if (level == ResourceStrings.GetString196())
                {
                    marker = ResourceStrings.GetString199();
                }
                else
                {
                    marker = ResourceStrings.GetString200();
                }

                report.AppendLine(string.Format(ResourceStrings.GetString201(), entry.Timestamp, marker, entry.Level, entry.Source, entry.Message));
            }

            report.AppendLine(ResourceStrings.GetString195());
            return report.ToString();
        }

        /// <summary>
        /// Skips silently when the endpoint or hardware id is blank; all errors, including
        /// timeouts, are swallowed so logging never throws to the caller.
        /// </summary>
        private static async Task PostLogAsync(string level, string source, string message)
        {
            try
            {
                string endpoint = ResourceStrings.GetString1064();
                string? hwid = AppState.LicenseHwid;
                if (string.IsNullOrWhiteSpace(endpoint) || string.IsNullOrWhiteSpace(hwid))
                {
                    return;
                }

                string json = JsonConvert.SerializeObject(new
                {
                    level = level,
                    source = source,
                    message = message,
                    phrase = GetLinkPhrase()
                });
                using StringContent content = new StringContent(json, Encoding.UTF8, ResourceStrings.GetString1065());
                using HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, endpoint);
                // The hardware id is sent as a header, not in the JSON body.
                request.Headers.Add(ResourceStrings.GetString732(), hwid);
                request.Content = content;
                // The response status is not checked, so a rejected post looks the same as a sent
                // one.
                await Client.SendAsync(request);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Each detail getter returns the same fallback text on failure, so one broken source never
        /// stops the report.
        /// </summary>
        private static string GetMachineName()
        {
            try
            {
                return Environment.MachineName ?? ResourceStrings.GetString202();
            }
            catch
            {
                return ResourceStrings.GetString202();
            }
        }

        private static string GetWindowsVersion()
        {
            try
            {
                using RegistryKey key = Registry.LocalMachine.OpenSubKey(ResourceStrings.GetString203());
                string productName = (key?.GetValue(ResourceStrings.GetString204())?.ToString()) ?? string.Empty;
                string build = (key?.GetValue(ResourceStrings.GetString205())?.ToString()) ?? string.Empty;
                string displayVersion = (key?.GetValue(ResourceStrings.GetString206())?.ToString()) ?? string.Empty;
                // Build 22000 and above gets a text replacement in the product name, since the
                // registry product name may not reflect that build range.
                if (int.TryParse(build, out var buildNumber) && buildNumber >= 22000)
                {
                    productName = productName.Replace(ResourceStrings.GetString208(), ResourceStrings.GetString209());
                }

                // Trim removes the padding left when product name or display version is empty.
                return (productName + ResourceStrings.GetString024() + displayVersion + ResourceStrings.GetString210() + build + ResourceStrings.GetString211()).Trim();
            }
            catch
            {
            }

            // Reached when the registry read throws.
            return Environment.OSVersion?.ToString() ?? ResourceStrings.GetString202();
        }

        private static string GetDotNetVersion()
        {
            try
            {
                using RegistryKey key = Registry.LocalMachine.OpenSubKey(ResourceStrings.GetString212());
                string version = (key?.GetValue(ResourceStrings.GetString213())?.ToString()) ?? string.Empty;
                string release = (key?.GetValue(ResourceStrings.GetString214())?.ToString()) ?? string.Empty;
                // With no version value the runtime version from Environment is used instead.
                if (!string.IsNullOrEmpty(version))
                {
                    return version + ResourceStrings.GetString215() + release + ResourceStrings.GetString211();
                }
            }
            catch
            {
            }

            return Environment.Version?.ToString() ?? ResourceStrings.GetString202();
        }

        private static string GetStoredId()
        {
            try
            {
                string storedId = SettingsStore.ReadStoredId();
                return string.IsNullOrWhiteSpace(storedId) ? ResourceStrings.GetString202() : storedId;
            }
            catch
            {
                return ResourceStrings.GetString202();
            }
        }

        private static string GetProcessStatus()
        {
            try
            {
                return EnvironmentChecker.IsBaseDirectoryProcessRunning() ? ResourceStrings.GetString217() : ResourceStrings.GetString216();
            }
            catch
            {
                return ResourceStrings.GetString202();
            }
        }

        private static string GetCompatibilityStatus()
        {
            try
            {
                // The full path to the binary is the value name looked up under the per-user key.
                string binaryPath = Path.Combine(AppState.BaseDirectory, AppState.BinaryName);
                using RegistryKey key = Registry.CurrentUser.OpenSubKey(ResourceStrings.GetString014());
                string value = (key?.GetValue(binaryPath)?.ToString()) ?? string.Empty;
                return (value.IndexOf(ResourceStrings.GetString016(), StringComparison.OrdinalIgnoreCase) >= 0) ? ResourceStrings.GetString219() : ResourceStrings.GetString218();
            }
            catch
            {
                return ResourceStrings.GetString202();
            }
        }

        private static string GetAppVersion()
        {
            try
            {
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version?.ToString() ?? ResourceStrings.GetString202();
            }
            catch
            {
                return ResourceStrings.GetString202();
            }
        }

        /// <summary>
        /// Reduces the link setting to a lowercase host-like token: scheme prefixes removed,
        /// everything from the first slash dropped; blank or failing input gives an empty string.
        /// </summary>
        private static string GetLinkPhrase()
        {
            try
            {
                string? linkFrase = LauncherSettings2.LinkFrase;
                if (string.IsNullOrWhiteSpace(linkFrase))
                {
                    return string.Empty;
                }

                string text = linkFrase.Replace(ResourceStrings.GetString220(), string.Empty).Replace(ResourceStrings.GetString221(), string.Empty);
                int slashIndex = text.IndexOf('/');
                // A slash at index 0 is kept, unlike NormalizeSource, which cuts at index 0 too.
                if (slashIndex > 0)
                {
                    text = text.Substring(0, slashIndex);
                }

                return text.ToLowerInvariant().Trim();
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
