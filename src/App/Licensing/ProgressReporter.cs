/*
 * Pushes update progress into the main window's labels and progress bars, sending every control
 * change through the WPF dispatcher. Each UI method does nothing when the application, its
 * dispatcher or AppState.MainWindow is absent, and dispatcher failures are logged as warnings
 * instead of thrown. Progress values are clamped to 0–100 before use, and file counts are derived
 * from AppState's byte totals. FinishUpdate and EnableStart both end by setting
 * AppState.StartEnabled and flushing the ErrorReporter logs.
 */
using System;
using LauncherPro.Views;
using Resources;

namespace App.Licensing;

/// <summary>
/// Atualiza os controles da janela principal com o progresso da atualização.
/// </summary>
internal static class ProgressReporter
{
    /// <summary>
    /// Aplica uma sequencia formatada em uma label da janela principal.
    /// </summary>
    public static void SetStatusMessage(string message, 
        params string[] arguments)
    {
        // Dispatcher.Invoke is synchronous, so the caller waits until the label has been set.
        RunOnUiThread(() =>
        {
            if (AppState.MainWindow == null)
            {
                return;
            }
            AppState.MainWindow.versionLabel.Content = LocalizedText.GetText(message, arguments);
        });
    }

    /// <summary>
    /// Formata uma mensagem para exibicao na interface.
    /// </summary>
    public static string FormatMessage(string message, 
        params object[] arguments)
    {
        return LocalizedText.GetText(message, arguments);
    }

    public static void ShowInitialStatus()
    {
        RunOnUiThread(() =>
        {
            MainWindow window = AppState.MainWindow;
            if (window == null)
            {
                return;
            }
            // If the localized format is missing, a fixed default is shown; otherwise the format
            // is filled with 0 files done out of 0.
            string filesFormat = LocalizedStrings.GetLocalizedText(LocalizedStrings.MainWindowTexts, ResourceStrings.FilesProgressKey());
            window.subtitleLabel.Content = string.IsNullOrEmpty(filesFormat) ? ResourceStrings.DefaultFilesProgress() : string.Format(filesFormat, 0, 0);
            string statusFormat = LocalizedStrings.GetLocalizedText(LocalizedStrings.MainWindowTexts, ResourceStrings.StatusKey());
            window.titleLabel.Content = string.IsNullOrEmpty(statusFormat) ? ResourceStrings.DefaultStatus() : string.Format(statusFormat, ResourceStrings.InitialStatusValue());
            window.titleLabel.Visibility = System.Windows.Visibility.Visible;
            window.subtitleLabel.Visibility = System.Windows.Visibility.Visible;
        });
    }

    public static void SetProgressBar(
        int value)
    {
        // The value is clamped before dispatch, so -5 becomes 0 and 150 becomes 100.
        value = Clamp(value, 0, 100);
        RunOnUiThread(() =>
        {
            MainWindow window = AppState.MainWindow;
            if (window == null)
            {
                return;
            }
            window.secondaryProgress.Maximum = 100.0;
            window.secondaryProgress.Value = value;
        });
    }

    public static void SetUpdateProgress(
        int percent)
    {
        percent = Clamp(percent, 0, 100);
        // Both counts are taken on the calling thread before dispatch, so the label shows the
        // values from the moment of the call.
        int filesTotal = AppState.FilesToUpdate.Count;
        int filesDone = EstimateFilesDone();
        RunOnUiThread(() =>
        {
            MainWindow window = AppState.MainWindow;
            if (window == null)
            {
                return;
            }
            window.loadProgress.Maximum = 100.0;
            window.loadProgress.Value = percent;
            // When no files are queued, the files label is not written, so its previous text
            // stays.
            if (filesTotal > 0)
            {
                string filesFormat = LocalizedStrings.GetLocalizedText(LocalizedStrings.MainWindowTexts, ResourceStrings.FilesProgressKey());
                window.subtitleLabel.Content = string.IsNullOrEmpty(filesFormat) ? string.Format(ResourceStrings.FilesProgressFormat(), filesDone, filesTotal) : string.Format(filesFormat, filesDone, filesTotal);
            }
            string statusFormat = LocalizedStrings.GetLocalizedText(LocalizedStrings.MainWindowTexts, ResourceStrings.StatusKey());
            // The fallback path puts the percent straight into a fixed status format. The
            // localized path first formats the percent with PercentFormat and then inserts that
            // text into the localized status.
            window.titleLabel.Content = string.IsNullOrEmpty(statusFormat) ? string.Format(ResourceStrings.PercentStatusFormat(), percent) : string.Format(statusFormat, string.Format(ResourceStrings.PercentFormat(), percent));
        });
    }

    public static void FinishUpdate()
    {
        RunOnUiThread(() =>
        {
            MainWindow window = AppState.MainWindow;
            if (window == null)
            {
                return;
            }
            window.loadProgress.Maximum = 100.0;
            window.loadProgress.Value = 100.0;
            window.secondaryProgress.Maximum = 100.0;
            window.secondaryProgress.Value = 100.0;
            window.titleLabel.Visibility = System.Windows.Visibility.Hidden;
            window.subtitleLabel.Visibility = System.Windows.Visibility.Hidden;
        });
        // This runs after Invoke returns, so Start is enabled only once the bars show 100 and the
        // labels are hidden, or at once if there is no dispatcher.
        AppState.StartEnabled = true;
        ErrorReporter.FlushLogs();
    }

    /// <summary>
    /// Performs the same final steps as FinishUpdate without touching any control.
    /// </summary>
    public static void EnableStart()
    {
        AppState.StartEnabled = true;
        ErrorReporter.FlushLogs();
    }

    private static void RunOnUiThread(Action action)
    {
        try
        {
            // The null-conditional calls skip the action without any message when there is no
            // current Application or dispatcher.
            System.Windows.Application.Current?.Dispatcher?.Invoke(action);
        }
        catch (Exception ex)
        {
            Logger.LogWarning(ResourceStrings.DispatcherLogTitle(), ResourceStrings.DispatcherLogPrefix() + ex.Message);
        }
    }

    private static int Clamp(int value, int min, int max)
    {
        if (value < min)
        {
            return min;
        }
        if (value > max)
        {
            return max;
        }
        return value;
    }

    /// <summary>
    /// Estimates completed files by scaling the downloaded byte fraction to the file count and
    /// truncating. For example, 50 of 200 bytes with 8 files gives 0.25 × 8 = 2. Returns 0 when the
    /// byte total is not positive, which avoids dividing by zero.
    /// </summary>
    private static int EstimateFilesDone()
    {
        if (AppState.TotalUpdateBytes <= 0)
        {
            return 0;
        }
        return (int)((double)AppState.DownloadedBytes / AppState.TotalUpdateBytes * AppState.FilesToUpdate.Count);
    }
}
