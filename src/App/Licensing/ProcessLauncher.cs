namespace App.Licensing
{
    using System;
    using System.Diagnostics;
    using System.Threading;
    using System.Windows;
    using Resources;

    /// <summary>
    /// Starts the selected game executable along with optional connection parameters.
    /// </summary>
    internal static class ProcessLauncher
    {
        /// <summary>
        /// The launch is refused when the executable is missing or when another holder already owns
        /// the named mutex for BinaryName.
        /// </summary>
        public static void LaunchBinary()
        {
            ErrorReporter.LogInfo(ResourceStrings.GetString881(), ResourceStrings.GetString882() + AppState.BinaryName);

            string gameExecutablePath = System.IO.Path.Combine(
                AppState.BaseDirectory,
                AppState.BinaryName);
            if (!System.IO.File.Exists(gameExecutablePath))
            {
                System.Windows.MessageBox.Show(
                    LocalizedText.GetText(ResourceStrings.GetString268(), new object[] { gameExecutablePath }),
                    ResourceStrings.GetString883(),
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Exclamation);
                return;
            }

            if (!IsSingleInstanceIdAvailable(AppState.BinaryName))
            {
                Logger.LogWarning(ResourceStrings.GetString881(), ResourceStrings.GetString884() + AppState.BinaryName);
                return;
            }

            RunExecutable(gameExecutablePath, GetConnectParameter());
        }

        public static void LaunchPlugin1()
        {
            string XMainPath = System.IO.Path.Combine(
                AppState.BaseDirectory,
                AppState.Plugin1Name);
            if (!System.IO.File.Exists(XMainPath))
            {
                System.Windows.MessageBox.Show(
                    LocalizedText.GetText(ResourceStrings.GetString268(), new object[] { XMainPath }),
                    ResourceStrings.GetString883(),
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Exclamation);
                return;
            }

            RunExecutable(XMainPath, null);
        }

        /// <summary>
        /// After a successful start, or after any failure once it has been reported, the launcher
        /// always shuts itself down.
        /// </summary>
        private static void RunExecutable(string executablePath, string arguments)
        {
            try
            {
                ProcessStartInfo processStartInfo = new ProcessStartInfo
                {
                    FileName = executablePath,
                    UseShellExecute = false
                };

                if (!string.IsNullOrWhiteSpace(arguments))
                {
                    processStartInfo.Arguments = arguments;
                }

                using (Process process = new Process { StartInfo = processStartInfo })
                {
                    process.Start();
                    // The wait is capped at 2 seconds, so the launcher is not blocked while the
                    // client keeps running.
                    process.WaitForExit(2000);
                }

                Application.Current.Shutdown();
            }
            catch (Exception exception)
            {
                Logger.LogError(ResourceStrings.GetString885(), ResourceStrings.GetString886() + executablePath, exception);
                System.Windows.MessageBox.Show(
                    LocalizedText.GetText(ResourceStrings.GetString342(), new object[] { exception.Message }),
                    ResourceStrings.GetString883(),
                    System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Hand);
                Application.Current.Shutdown();
            }
        }

        private static string GetConnectParameter()
        {
            if (AppState.UseConnectParameter && !string.IsNullOrWhiteSpace(AppState.ConnectParameter))
            {
                return AppState.ConnectParameter;
            }

            return null;
        }

        /// <summary>
        /// Every failure path except a mutex already held returns true, so errors never block a
        /// launch.
        /// </summary>
        private static bool IsSingleInstanceIdAvailable(string instanceId)
        {
            if (string.IsNullOrWhiteSpace(instanceId))
            {
                return true;
            }

            try
            {
                // The mutex is created with initial ownership and is never disposed on success. It
                // stays held by this process until the process exits.
                Mutex singleInstanceId = new Mutex(
                    true,
                    instanceId,
                    out bool createdNew);
                if (!createdNew)
                {
                    singleInstanceId.Dispose();
                    return false;
                }

                GC.KeepAlive(singleInstanceId);
                return true;
            }
            catch (AbandonedMutexException)
            {
                // An abandoned mutex means the previous owner died, and ownership now passes to
                // this thread.
                return true;
            }
            catch (Exception exception)
            {
                Logger.LogWarning(ResourceStrings.GetString887(), ResourceStrings.GetString888() + instanceId + ResourceStrings.GetString795() + exception.Message);
                return true;
            }
        }
    }
}
