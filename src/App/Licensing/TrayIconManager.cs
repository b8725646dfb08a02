/*
 * Creates a system tray icon for the launcher with a tooltip, an optional icon file and an exit
 * menu, then shows a balloon notice with text read from the settings store. The constructor must
 * assign the icon before ShowNotice runs, because the notice is displayed through it. Failures
 * while loading the icon or showing the notice are logged as warnings, and Dispose releases the
 * tray icon once.
 */
using System;
using System.Windows.Controls;
using Hardcodet.Wpf.TaskbarNotification;
using Resources;

namespace App.Licensing;

/// <summary>
/// Gerencia o ícone na bandeja do sistema.
/// </summary>
internal sealed class TrayIconManager : IDisposable
{
    private readonly TaskbarIcon trayIcon;

    /// <summary>
    /// Guards Dispose so the tray icon is released only on the first call.
    /// </summary>
    private bool disposed;

    /// <summary>
    /// Inicializa uma nova instância do gerenciador de bandeja.
    /// </summary>
    public TrayIconManager()
    {
        trayIcon = CreateTrayIcon();
        ShowNotice();
    }

    private TaskbarIcon CreateTrayIcon()
    {
        return new TaskbarIcon
        {
            ToolTipText = GetToolTipText(),
            Icon = LoadIcon(),
            Visibility = System.Windows.Visibility.Visible,
            ContextMenu = CreateContextMenu()
        };
    }

    /// <summary>
    /// Returns null when the file at AppState.IconPath is absent or cannot be loaded as an icon,
    /// and the tray icon is then created without an image.
    /// </summary>
    private System.Drawing.Icon LoadIcon()
    {
        try
        {
            string iconPath = AppState.IconPath;
            if (System.IO.File.Exists(iconPath))
            {
                return new System.Drawing.Icon(iconPath);
            }
        }
        catch (Exception ex)
        {
            Logger.LogWarning(ResourceStrings.TrayIconLogTitle(), ResourceStrings.TrayIconLogPrefix() + ex.Message);
        }
        return null;
    }

    private ContextMenu CreateContextMenu()
    {
        MenuItem menuItem = new MenuItem
        {
            Header = ResourceStrings.ExitMenuText()
        };
        // Exit shuts down the whole application, not just the tray icon.
        menuItem.Click += (sender, e) => System.Windows.Application.Current.Shutdown();
        return new ContextMenu
        {
            Items = { menuItem }
        };
    }

    /// <summary>
    /// Exibe uma nota informativa para o usuário.
    /// </summary>
    private void ShowNotice()
    {
        try
        {
            string title = LocalizedStrings.GetLocalizedText(LocalizedStrings.MainWindowTexts, ResourceStrings.NoticeTitleKey());
            string text = SettingsStore.ReadStoredId();
            // No balloon appears when the stored value is empty or whitespace.
            if (!string.IsNullOrWhiteSpace(text))
            {
                trayIcon.ShowBalloonTip(title, text, BalloonIcon.Info);
            }
        }
        catch (Exception ex)
        {
            Logger.LogWarning(ResourceStrings.NoticeLogTitle(), ResourceStrings.NoticeLogPrefix() + ex.Message);
        }
    }

    /// <summary>
    /// Retorna o texto da dica exibida no ícone da bandeja.
    /// </summary>
    private static string GetToolTipText()
    {
        // Uses the license title when License, Config and Title are all present; otherwise it uses
        // the resource default.
        return AppState.License?.Config?.Title ?? ResourceStrings.DefaultToolTip();
    }

    /// <inheritdoc />
    public void Dispose()
    {
        if (!disposed)
        {
            trayIcon?.Dispose();
            disposed = true;
        }
    }
}
