using System;
using System.ComponentModel;
using System.IO;
using System.Windows;

namespace App.Licensing
{
    internal static class FileChecker
    {
        private static BackgroundWorker worker;

        public static void StartVerification()
        {
            worker = CreateWorker();
            if (worker.IsBusy)
            {
                Logger.LogError("at.aax", "aax.aay", null);
                ProgressReporter.EnableStart();
                ProcessLauncher.LaunchBinary();
                Application.Current.Shutdown();
            }
            else
            {
                ProgressReporter.ShowInitialStatus();
                worker.RunWorkerAsync();
            }
        }

        private static BackgroundWorker CreateWorker()
        {
            var backgroundWorker = new BackgroundWorker
            {
                WorkerReportsProgress = true
            };
            backgroundWorker.DoWork += VerifyFiles;
            backgroundWorker.ProgressChanged += OnVerifyProgress;
            backgroundWorker.RunWorkerCompleted += OnVerifyCompleted;
            return backgroundWorker;
        }
        private static void VerifyFiles(object sender, DoWorkEventArgs e)
        {
            var backgroundWorker = (BackgroundWorker)sender;
            foreach (var file in AppState.Files)
            {
                var localPath = Path.Combine(AppState.BaseDirectory, file.RelativePath);
                backgroundWorker.ReportProgress(0, file.RelativePath);
                if (!File.Exists(localPath))
                {
                    var fallbackPath = localPath.Replace("\\launcher", "");
                    if (File.Exists(fallbackPath))
                        localPath = fallbackPath;
                    else
                    {
                        QueueForUpdate(file);
                        continue;
                    }
                }
                var hash = FileHasher.ComputeFileHash(localPath);
                if (hash == null)
                {
                    file.SkippedDueToFileLock = true;
                    Logger.LogWarning("at.aau.aav", "aav.aaw" + file.RelativePath);
                }
                else if (!string.Equals(hash, file.Hash, StringComparison.OrdinalIgnoreCase))
                {
                    Logger.LogWarning("at.aau.aax", "aax.aay" + file.RelativePath + "aay.aaz" + file.Hash + "aaz.aba" + hash);
                    QueueForUpdate(file);
                }
            }
        }
        private static void OnVerifyProgress(object sender, ProgressChangedEventArgs e)
        {
            if (e.UserState is string relativePath)
                ProgressReporter.SetStatusMessage("aav.aaw", relativePath);
        }
        private static void OnVerifyCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Logger.LogException("at.aau.aaw", e.Error);
                ErrorReporter.LogErrorAndFlush("at.aau.aax", "aax.aay" + e.Error.Message);
            }

            var totalCount = AppState.Files.Count;
            var updateCount = AppState.FilesToUpdate.Count;
            var upToDateCount = totalCount - updateCount;

            ErrorReporter.LogInfo("at.aau.aax", $"aax.aay{totalCount}" + $"aay.aaz{upToDateCount}" + $"aaz.aba{updateCount}");
            FileDownloader.StartDownloads();
        }

        private static void QueueForUpdate(UpdateFile file)
        {
            AppState.FilesToUpdate.Add(file);
            AppState.TotalUpdateBytes += file.Size;
        }
    }
}
