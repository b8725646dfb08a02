using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows;

namespace App.Licensing
{
    internal static class ManifestLoader
    {
        private static BackgroundWorker worker;

        public static void StartManifestLoad()
        {
            ProgressReporter.SetStatusMessage("ay.acz");
            worker = CreateWorker();
            if (worker.IsBusy)
            {
                Logger.LogError("ax.aay.aaz", "aax.aay", null);
                ProgressReporter.EnableStart();
                ProcessLauncher.LaunchBinary();
            }
            else
            {
                worker.RunWorkerAsync();
            }
        }

        private static BackgroundWorker CreateWorker()
        {
            var backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += DownloadManifest;
            backgroundWorker.RunWorkerCompleted += OnManifestLoaded;
            return backgroundWorker;
        }
        private static void DownloadManifest(object sender, DoWorkEventArgs e)
        {
            EnableTls();
            var url = AppState.ServerUrl + "aau";
            using (var client = new WebClient())
            {
                client.Headers.Add("X-License-Hwid", AppState.LicenseHwid);
                try
                {
                    using (var stream = client.OpenRead(url))
                    {
                        using (var reader = new StreamReader(stream))
                        {
                            while (!reader.EndOfStream)
                                ManifestParser.AddManifestLine(reader.ReadLine());
                        }
                    }

                    e.Result = true;
                }
                catch (WebException ex)
                {
                    Logger.LogError("ax.aay.aaz", "aax.aay" + url, ex);
                    e.Result = false;
                }
                catch (Exception ex)
                {
                    Logger.LogError("ax.aay.aaz", "aay.aaz", ex);
                    e.Result = false;
                }
            }
        }
        private static void OnManifestLoaded(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Logger.LogException("ax.aay.aaz", e.Error);
                ErrorReporter.LogErrorAndFlush("ax.aay", "aax.aay" + e.Error.Message);
                ProgressReporter.EnableStart();
                ProcessLauncher.LaunchBinary();
                return;
            }

            if (!(e.Result is bool loaded && loaded))
            {
                ErrorReporter.LogErrorAndFlush("ax.aay", "aax.aay" + AppState.ServerUrl + "aau");
                Application.Current.Dispatcher.Invoke(() =>
                {
                    MessageBox.Show(ProgressReporter.FormatMessage("aad.aae"),
                        ProgressReporter.FormatMessage("abe.abf"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                });
                ProgressReporter.EnableStart();
                ProcessLauncher.LaunchBinary();
                return;
            }

            var fileCount = AppState.Files.Count;
            if (fileCount == 0)
            {
                Logger.LogWarning("ax.aay.aaz", "aax.aay");
                ErrorReporter.LogWarning("ax.aay", "aax.aay");
            }
            else
                ErrorReporter.LogInfo("ax.aay", $"aax.aay{fileCount}");

            FileChecker.StartVerification();
        }
        private static void EnableTls()
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        }
    }
}
