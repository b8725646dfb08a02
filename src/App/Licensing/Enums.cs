namespace App.Licensing
{
    internal enum ConfigSource
    {
        /// <summary>
        /// Registry is zero, the fallback store and the default for unset fields.
        /// </summary>
        Registry,
        ZtDownloader,
        LegacySettings,
        LegacyIni
    }

    /// <summary>
    /// Declaration order sets values, so Lowest (0) compares below Highest (4). Each value indexes
    /// AppConstants.LanguageNames; EnUs (1) is the default culture.
    /// </summary>
    internal enum LauncherLanguage
    {
        Lowest,
        EnUs,
        Medium,
        High,
        Highest
    }
}
