using System;
using System.ComponentModel;
using System.Net;
using System.Windows;

namespace App.Licensing
{
    internal static class ServerChecker
    {
        private static BackgroundWorker worker;

        public static void StartServerCheck()
        {
            ProgressReporter.SetStatusMessage("asw.asx");
            worker = CreateWorker();
            if (worker.IsBusy)
            {
                Logger.LogError("aaa.aab.aac", "aax.aay", null);
                ProgressReporter.EnableStart();
                ProcessLauncher.LaunchBinary();
                Application.Current.Shutdown();
                return;
            }

            worker.RunWorkerAsync();
        }

        private static BackgroundWorker CreateWorker()
        {
            var backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += CheckServer;
            backgroundWorker.RunWorkerCompleted += OnServerChecked;
            return backgroundWorker;
        }
        private static void CheckServer(object sender, DoWorkEventArgs e)
        {
            EnableTls();
            try
            {
                using (var client = new WebClient())
                {
                    client.Headers.Add("X-License-Hwid", AppState.LicenseHwid);
                    using (var stream = client.OpenRead(AppState.ServerUrl))
                    {
                    }
                }

                e.Result = true;
            }
            catch (WebException ex)
            {
                Logger.LogError("au.aav.aaw", "aax.aay" + AppState.ServerUrl, ex);
                e.Result = false;
            }
            catch (Exception ex)
            {
                Logger.LogError("au.aav.aaw", "aay.aaz", ex);
                e.Result = false;
            }
        }
        private static void OnServerChecked(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Logger.LogException("bd.adu.adv", e.Error);
                ErrorReporter.LogErrorAndFlush("bd.adu.adv", "aax.aay" + e.Error.Message);
                ExitWithError();
                return;
            }

            if (!(e.Result is bool reachable && reachable))
            {
                ErrorReporter.LogErrorAndFlush("bd.adu.adv", $"bd.adu.adv" + AppState.ServerUrl);
                ExitWithError();
                return;
            }

            ErrorReporter.LogInfo("bd.adu.adv", "aav.aaw" + AppState.ServerUrl);
            ManifestLoader.StartManifestLoad();
        }

        private static void ExitWithError()
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                MessageBox.Show(ProgressReporter.FormatMessage("ab.aba"), ProgressReporter.FormatMessage("abe.abf"), MessageBoxButton.OK,
                    MessageBoxImage.Exclamation);
            });
            ProgressReporter.EnableStart();
            ProcessLauncher.LaunchBinary();
            Application.Current.Shutdown();
        }
        private static void EnableTls()
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        }
    }
}
