using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Windows;

namespace App.Licensing
{
    internal static class FileDownloader
    {
        private static int currentIndex = 0;
        private static readonly Stopwatch downloadTimer = new Stopwatch();
        public static void StartDownloads()
        {
            currentIndex = 0;
            AppState.DownloadedBytes = 0L;
            AppState.UpdatedFilesCount = 0;
            ProcessNext();
        }

        private static void ProcessNext()
        {
            if (AppState.FilesToUpdate.Count == 0)
            {
                OnNothingToUpdate();
                return;
            }

            if (currentIndex >= AppState.FilesToUpdate.Count)
            {
                OnAllDownloadsFinished();
                return;
            }

            var file = AppState.FilesToUpdate[currentIndex];
            var localPath = Path.Combine(AppState.BaseDirectory, file.RelativePath);
            if (IsLocked(localPath))
                SkipLockedFile(file);
            else
            {
                EnsureDirectory(localPath);
                DownloadFile(file, localPath);
            }
        }

        private static void DownloadFile(UpdateFile file, string localPath)
        {
            var url = BuildDownloadUrl(file.RelativePath);
            var tempPath = localPath + ".aba";
            EnableTls();
            using (var client = new WebClient())
            {
                client.Headers.Add("X-License-Hwid", AppState.LicenseHwid);
                client.DownloadProgressChanged += (sender, e) => OnDownloadProgress(file, e);
                client.DownloadFileCompleted += (sender, e) => OnDownloadCompleted(file, localPath, tempPath, e.Error);
                downloadTimer.Restart();
                client.DownloadFileAsync(new Uri(url), tempPath);
            }
        }
        private static void OnDownloadProgress(UpdateFile file, DownloadProgressChangedEventArgs e)
        {
            var receivedMb = TransferMath.BytesToMegabytes(e.BytesReceived);
            var totalMb = TransferMath.BytesToMegabytes(e.TotalBytesToReceive);
            var speed = TransferMath.KilobytesPerSecond(e.BytesReceived, downloadTimer);
            ProgressReporter.SetStatusMessage("aaq.aar", file.RelativePath, receivedMb.ToString("aas") + "aat", totalMb.ToString("aas") + "aat", speed.ToString("aau") + "aaz.ab");
            ProgressReporter.SetProgressBar(e.ProgressPercentage);
            ProgressReporter.SetUpdateProgress(GetOverallProgress(e.BytesReceived));
        }
        private static void OnDownloadCompleted(UpdateFile file, string localPath, string tempPath, Exception error)
        {
            downloadTimer.Stop();
            if (error != null)
            {
                Logger.LogError("av.aau.aaw", "aax.aay" + file.RelativePath, error);
                ErrorReporter.LogWarning("av.aau.aax", "aax.aay" + file.RelativePath + "ash" + error.Message);
                FileHelper.DeleteFileSafe(tempPath);
                MoveNext();
                return;
            }

            ExtractArchive(file, localPath, tempPath);
            AppState.UpdatedFilesCount++;
            MoveNext();
        }

        private static void ExtractArchive(UpdateFile file, string localPath, string archivePath)
        {
            try
            {
                var directory = Path.GetDirectoryName(localPath);
                if (string.IsNullOrWhiteSpace(directory))
                    directory = AppState.BaseDirectory;
                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);
                using (var archive = ZipFile.OpenRead(archivePath))
                {
                    foreach (var entry in archive.Entries)
                        if (!string.IsNullOrEmpty(entry.Name))
                            entry.ExtractToFile(localPath, true);
                }

                Logger.LogInfo("aaw.aax", "aax.aay" + file.RelativePath);
            }
            catch (InvalidDataException ex)
            {
                Logger.LogError("aaw.aax", "aax.aay" + file.RelativePath, ex);
                ErrorReporter.LogWarning("av.aau.aax", "aax.aay" + file.RelativePath + "ash" + ex.Message);
            }
            catch (Exception ex)
            {
                Logger.LogError("aaw.aax", "aba.abb" + file.RelativePath, ex);
                ErrorReporter.LogWarning("av.aau.aax", "aba.abb" + file.RelativePath + "ash" + ex.Message);
            }
            finally
            {
                FileHelper.DeleteFileSafe(archivePath);
            }
        }
        private static void MoveNext()
        {
            AppState.DownloadedBytes += AppState.FilesToUpdate[currentIndex].Size;
            currentIndex++;
            downloadTimer.Reset();
            ProcessNext();
        }
        private static void OnNothingToUpdate()
        {
            ErrorReporter.LogInfo("av.aau.aax", "aax.aay");
            ProgressReporter.SetStatusMessage("ab.aba");
            ProgressReporter.FinishUpdate();
        }
        private static void OnAllDownloadsFinished()
        {
            ErrorReporter.LogInfo("av.aau.aax", $"aax.aay{AppState.UpdatedFilesCount}");
            ProgressReporter.SetStatusMessage("aap.aaq");
            ProgressReporter.SetUpdateProgress(100);
            ProgressReporter.FinishUpdate();
            Logger.LogInfo("av.aau.aax", $"{"abb.abc"} {AppState.FilesToUpdate.Count}");
        }

        private static void SkipLockedFile(UpdateFile file)
        {
            ErrorReporter.LogWarning("av.aau.aax", "aay.aaz" + file.RelativePath);
            Logger.LogWarning("av.aau.aax", "aay.aaz" + file.RelativePath);
            if (AppState.DebugMode)
            {
                var fileName = Path.GetFileName(file.RelativePath);
                Application.Current.Dispatcher.Invoke(() =>
                {
                    MessageBox.Show(ProgressReporter.FormatMessage("aac.aad"
                        , fileName), ProgressReporter.FormatMessage("abc.abd"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                });
            }

            MoveNext();
        }

        private static int GetOverallProgress(long bytesReceived)
        {
            if (AppState.TotalUpdateBytes <= 0L) return 0;
            return (int)Math.Min((AppState.DownloadedBytes + bytesReceived) / (double)AppState.TotalUpdateBytes * 100, 100.0);
        }

        private static double GetSpeed(long bytesReceived)
        {
            var seconds = downloadTimer.Elapsed.TotalSeconds;
            if (seconds <= 0) return 0.0;
            return bytesReceived / 1024.0 / seconds;
        }

        private static double ToMegabytes(long bytes)
        {
            return bytes / 1024.0 / 1024.0;
        }

        private static bool IsLocked(string path)
        {
            if (!File.Exists(path)) return false;
            return FileHasher.IsFileLocked(path);
        }
        private static void EnsureDirectory(string path)
        {
            var directory = Path.GetDirectoryName(path);
            if (!string.IsNullOrWhiteSpace(directory) && !Directory.Exists(directory))
                Directory.CreateDirectory(directory);
        }

        private static string BuildDownloadUrl(string relativePath)
        {
            var urlPath = relativePath.Replace('\\', '/');
            return AppState.ServerUrl + urlPath + ".aba";
        }
        private static void DeleteFile(string path)
        {
            try
            {
                if (File.Exists(path)) File.Delete(path);
            }
            catch (Exception ex)
            {
                Logger.LogWarning("av.aau.aax", "aax.aay" + path + "aay.aaz" + ex.Message);
            }
        }

        private static void EnableTls()
        {
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
        }
    }
}
