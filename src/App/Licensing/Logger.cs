using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace App.Licensing
{
    using Resources;
    using System.Text;
    using System.Windows;

    /// <summary>
    /// Every public method swallows its own failures, so logging never throws back into the caller.
    /// </summary>
    internal static class Logger
    {
        private static readonly object SyncRoot = new object();

        private enum LogLevel
        {
            Info,

            Warning,

            Error,

            Fatal
        }

        private static string LogFilePath => Path.Combine(AppState.BaseDirectory, ResourceStrings.GetString240(), ResourceStrings.GetString241(), ResourceStrings.GetString242(), string.Format(ResourceStrings.GetString243(), DateTime.Now));

        public static void LogInfo(string source, string message)
        {
            Log(LogLevel.Info, source, message, null);
        }

        public static void LogWarning(string source, string message)
        {
            Log(LogLevel.Warning, source, message, null);
        }

        public static void LogError(string source, string message, Exception exception = null)
        {
            Log(LogLevel.Error, source, message, exception);
        }

        public static void LogException(string source, Exception exception)
        {
            // A null exception still gets logged, with a fallback message.
            Log(LogLevel.Error, source, exception?.Message ?? ResourceStrings.GetString230(), exception);
        }

        public static void LogFatal(string source, string message, Exception exception = null)
        {
            Log(LogLevel.Fatal, source, message, exception);
        }

        private static void Log(LogLevel level, string source, string message, Exception exception)
        {
            try
            {
                string report = BuildReport(level, source, message, exception);
                Report(level, source, message, report);
            }
            catch
            {
            }
        }

        private static void Report(LogLevel level, string source, string message, string report)
        {
            // The file line holds only level, source and message; exception details reach only the
            // dialog report.
            WriteToFile(level.ToString().ToUpperInvariant(), source, message);
            // Fatal always shows a dialog, Error only in debug mode, Info and Warning never.
            if (level == LogLevel.Fatal || (level == LogLevel.Error && AppState.DebugMode))
            {
                ShowMessage(source, report);
            }
        }

        private static string BuildReport(LogLevel level, string source, string message, Exception exception)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(ResourceStrings.GetString231() + level.ToString().ToUpper() + ResourceStrings.GetString232() + source);
            builder.AppendLine();
            builder.AppendLine(message);
            if (exception != null)
            {
                builder.AppendLine();
                builder.AppendLine(ResourceStrings.GetString233() + exception.GetType().Name);
                builder.AppendLine(ResourceStrings.GetString234() + exception.Message);
                // The stack trace section is left out for exceptions that were never thrown.
                if (!string.IsNullOrWhiteSpace(exception.StackTrace))
                {
                    builder.AppendLine();
                    builder.AppendLine(ResourceStrings.GetString235());
                    builder.AppendLine(exception.StackTrace);
                }
            }
            builder.AppendLine();
            builder.AppendLine(BuildFooter());
            return builder.ToString();
        }

        private static string BuildFooter()
        {
            string version = GetVersion();
            string hwid = AppState.LicenseHwid ?? ResourceStrings.GetString202();
            string time = DateTime.Now.ToString(ResourceStrings.GetString236());
            return ResourceStrings.GetString237() + version + ResourceStrings.GetString238() + hwid + ResourceStrings.GetString239() + time;
        }

        private static string GetVersion()
        {
            try
            {
                // A null FileVersion or any failure reading it gives the same placeholder the
                // footer uses for a missing HWID.
                return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion ?? ResourceStrings.GetString202();
            }
            catch
            {
                return ResourceStrings.GetString202();
            }
        }

        private static void ShowMessage(string caption, string text)
        {
            try
            {
                // Invoke blocks the calling thread until the box is closed; with no current
                // Application nothing is shown.
                System.Windows.Application.Current?.Dispatcher?.Invoke(() => MessageBox.Show(text, caption, MessageBoxButton.OK, MessageBoxImage.Hand));
            }
            catch
            {
            }
        }

        private static void WriteToFile(string level, string source, string message)
        {
            try
            {
                // LogFilePath is rebuilt from DateTime.Now on each read, so this read and the
                // append below may not name the same file.
                string directory = Path.GetDirectoryName(LogFilePath);
                // Outside debug mode nothing is written, and every call deletes the existing log
                // files in that directory.
                if (!AppState.DebugMode)
                {
                    DeleteLogFiles(directory);
                    return;
                }
                // Serializes directory creation and appends from concurrent threads in this
                // process.
                lock (SyncRoot)
                {
                    if (!Directory.Exists(directory))
                    {
                        Directory.CreateDirectory(directory);
                    }
                    string line = string.Format(ResourceStrings.GetString244(), DateTime.Now, level, source, message, Environment.NewLine);
                    File.AppendAllText(LogFilePath, line, Encoding.UTF8);
                }
            }
            catch
            {
            }
        }

        private static void DeleteLogFiles(string directory)
        {
            try
            {
                if (!Directory.Exists(directory))
                {
                    return;
                }
                string[] files = Directory.GetFiles(directory, ResourceStrings.GetString245());
                foreach (string file in files)
                {
                    File.Delete(file);
                }
            }
            catch
            {
            }
        }
    }
}
