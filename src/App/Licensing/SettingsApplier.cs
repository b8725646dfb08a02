namespace App.Licensing
{
    using Resources;

    /// <summary>
    /// Applies loaded launcher, application and server settings to the shared application state.
    /// </summary>
    internal static class SettingsApplier
    {
        /// <summary>
        /// A null settings object leaves AppState untouched. XAccountsPath is overwritten only when
        /// multi-login is on and a file is named, so otherwise the previous value stays.
        /// </summary>
        public static void ApplyLaunchConfig(LauncherSettings settings)
        {
            if (settings == null)
            {
                return;
            }

            AppState.BinaryName = settings.MainName;
            AppState.MuVersion = settings.MuVersion;
            AppState.MaxResolution = settings.MaxResolution;
            AppState.UseConnectParam = settings.UseConnectParam;
            AppState.SlideIntervalSeconds = settings.SlideIntervalSeconds;
            AppState.Plugin1Active = settings.Plugin1Active;
            AppState.Plugin1Name = settings.Plugin1Name;
            AppState.MultiLoginEnabled = settings.MultiLoginEnabled;
            if (settings.MultiLoginEnabled && !string.IsNullOrWhiteSpace(settings.MultiLoginFile))
            {
                AppState.XAccountsPath = settings.MultiLoginFile;
            }

            AppState.CultureInfoLang = AppState.LanguageNameByIndex(settings.Lang);
            Logger.LogInfo(
                ResourceStrings.GetString909(),
                ResourceStrings.GetString910() + settings.MainName +
                ResourceStrings.GetString911() + settings.MuVersion +
                ResourceStrings.GetString912() +
                string.Format(ResourceStrings.GetString913(), settings.MultiLoginEnabled) +
                string.Format(ResourceStrings.GetString914(), settings.Lang, AppState.CultureInfoLang));
        }

        /// <summary>
        /// Sections are applied only for a valid result, and Config is applied before Secure.
        /// Secure therefore wins for ServerUrl and DebugMode.
        /// </summary>
        public static void ApplyConfigBundle(LicenseResult result)
        {
            if (result == null || !result.Valido)
            {
                return;
            }

            ApplySection(result.Config);
            ApplySection(result.Secure);
        }

        private static void ApplySection(AppConfig config)
        {
            if (config == null)
            {
                return;
            }

            // An empty LinkUpdate keeps the current ServerUrl. DebugMode, however, is reassigned
            // by every applied section.
            if (!string.IsNullOrWhiteSpace(config.LinkUpdate))
            {
                AppState.ServerUrl = config.LinkUpdate;
            }

            AppState.DebugMode = config.Debug == 1;
            Logger.LogInfo(
                ResourceStrings.GetString915(),
                ResourceStrings.GetString916() + AppState.ServerUrl +
                ResourceStrings.GetString912() +
                string.Format(ResourceStrings.GetString917(), AppState.DebugMode));
        }

        private static void ApplySection(ServerSettings server)
        {
            if (server == null)
            {
                return;
            }

            // The connect parameter is built only when both IP and port are present. Whether it is
            // used follows UseConnectParam, so ApplyLaunchConfig must run before this.
            if (!string.IsNullOrWhiteSpace(server.VpsIp) && !string.IsNullOrWhiteSpace(server.ConnectServerPort))
            {
                AppState.ConnectParameter = ResourceStrings.GetString918() + server.VpsIp +
                    ResourceStrings.GetString919() + server.ConnectServerPort;
                AppState.UseConnectParameter = AppState.UseConnectParam;
                Logger.LogInfo(ResourceStrings.GetString920(), ResourceStrings.GetString921());
            }
        }
    }
}
