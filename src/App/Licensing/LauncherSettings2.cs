/*
 * Exposes the current license's launcher configuration and server settings as flat static
 * properties, so UI code can read them without null checks. Every property re-evaluates
 * AppState.License on each access, so values follow the license as soon as it changes, and nothing
 * is cached. Missing objects along each path become empty strings, zeros or other fixed defaults.
 * Indexed entries for menus, slides and news are fetched by position through small guarded helpers
 * that return null past the end of their list.
 */
using System.Collections.Generic;
using Resources;
using NewsItem = App.Licensing.RawFeedItem;

namespace App.Licensing;

internal static class LauncherSettings2
{
    /// <summary>
    /// When no license is loaded, a new default AppConfig is built on every access, so each read
    /// made before licensing gets a fresh object and sees its defaults.
    /// </summary>
    private static AppConfig Config => AppState.License?.Config ?? new AppConfig();

    /// <summary>
    /// Server settings use the same fallback: VpsIp and ConnectServerPort come from a fresh
    /// ServerSettings when no license exists.
    /// </summary>
    private static ServerSettings Secure => AppState.License?.Secure ?? new ServerSettings();

    public static string Titulo => Config.Title;

    public static string Frase => Config.Phrase;

    public static string LinkFrase => Config.LinkPhrase;

    public static int Debug => Config.Debug;

    public static int ServerStatus => Config.ServerStatus;

    /// <summary>
    /// Unlike the config-backed properties, the status falls back directly to an empty string when
    /// no license is loaded.
    /// </summary>
    public static string LicenseStatus => AppState.License?.Status ?? string.Empty;

    public static int Antilag => Config.Antilag;

    public static int DAutorais => Config.DireitosAutorais;

    public static int WindowsDefender => Config.WindowsDefender;

    public static int DepWindows => Config.DepWindows;

    public static int AutoLogin => Config.AutoLogin;

    public static int AtivarLangsMu => Config.AtivarLangsMu;

    public static int AtivarTranslation => Config.AtivarTranslation;

    public static int Resolution
    {
        get
        {
            // A non-positive MaxResolution is replaced by 10, so callers always get a positive
            // value: 0 or -1 gives 10, while 7 stays 7.
            int num = AppState.MaxResolution;
            if (num <= 0)
            {
                return 10;
            }
            return num;
        }
    }

    /// <summary>
    /// Returns the raw culture string, which may be null; GetCultureLanguage applies a fallback
    /// instead.
    /// </summary>
    public static string SEdioma => AppState.CultureInfoLang;

    public static string IpVps => Secure.VpsIp;

    public static string PortaCs => Secure.ConnectServerPort;

    public static string LinkIngLogo => Config.Logo?.Image ?? string.Empty;

    public static string LinkLogo => Config.Logo?.Link ?? string.Empty;

    public static string LinkMineLogo => Config.MineLogo?.Image ?? string.Empty;

    /// <summary>
    /// Menu names and links use the fixed positions 0 to 3 of Config.Menus, and any absent entry
    /// gives an empty string.
    /// </summary>
    public static string Menu1 => GetMenu(0)?.Name ?? string.Empty;

    public static string Menu2 => GetMenu(1)?.Name ?? string.Empty;

    public static string Menu3 => GetMenu(2)?.Name ?? string.Empty;

    public static string Menu4 => GetMenu(3)?.Name ?? string.Empty;

    public static string LinkMenu1 => GetMenu(0)?.Link ?? string.Empty;

    public static string LinkMenu2 => GetMenu(1)?.Link ?? string.Empty;

    public static string LinkMenu3 => GetMenu(2)?.Link ?? string.Empty;

    public static string LinkMenu4 => GetMenu(3)?.Link ?? string.Empty;

    /// <summary>
    /// Returns null when the menu list is missing or too short. Callers in this class pass only the
    /// constants 0 to 3, so there is no check for a negative index.
    /// </summary>
    private static ToolLink GetMenu(int index)
    {
        List<ToolLink> menus = Config.Menus;
        if (menus == null || index >= menus.Count)
        {
            return null;
        }
        return menus[index];
    }

    /// <summary>
    /// The slide image and link properties map positions 0 to 4 of Config.Slides. For example, with
    /// three slides, IngLinkSlide4 and SLinkSlide5 are empty.
    /// </summary>
    public static string IngLinkSlide1 => GetSlide(0)?.Image ?? string.Empty;

    public static string IngLinkSlide2 => GetSlide(1)?.Image ?? string.Empty;

    public static string IngLinkSlide3 => GetSlide(2)?.Image ?? string.Empty;

    public static string IngLinkSlide4 => GetSlide(3)?.Image ?? string.Empty;

    public static string IngLinkSlide5 => GetSlide(4)?.Image ?? string.Empty;

    public static string SLinkSlide1 => GetSlide(0)?.Link ?? string.Empty;

    public static string SLinkSlide2 => GetSlide(1)?.Link ?? string.Empty;

    public static string SLinkSlide3 => GetSlide(2)?.Link ?? string.Empty;

    public static string SLinkSlide4 => GetSlide(3)?.Link ?? string.Empty;

    public static string SLinkSlide5 => GetSlide(4)?.Link ?? string.Empty;

    public static string LinkIngMineSlide => Config.MineSlide?.Image ?? string.Empty;

    public static string LinkMineSlide => Config.MineSlide?.Link ?? string.Empty;

    private static BannerInfo GetSlide(int index)
    {
        List<BannerInfo> slides = Config.Slides;
        if (slides == null || index >= slides.Count)
        {
            return null;
        }
        return slides[index];
    }

    /// <summary>
    /// News is off (0) when the News block is missing. The eight title and link properties below
    /// read positions 0 to 7 of its Items list.
    /// </summary>
    public static int EnableNews => Config.News?.Active ?? 0;

    public static string News1 => GetNews(0)?.Title ?? string.Empty;

    public static string News2 => GetNews(1)?.Title ?? string.Empty;

    public static string News3 => GetNews(2)?.Title ?? string.Empty;

    public static string News4 => GetNews(3)?.Title ?? string.Empty;

    public static string News5 => GetNews(4)?.Title ?? string.Empty;

    public static string News6 => GetNews(5)?.Title ?? string.Empty;

    public static string News7 => GetNews(6)?.Title ?? string.Empty;

    public static string News8 => GetNews(7)?.Title ?? string.Empty;

    public static string LinkNews1 => GetNews(0)?.Link ?? string.Empty;

    public static string LinkNews2 => GetNews(1)?.Link ?? string.Empty;

    public static string LinkNews3 => GetNews(2)?.Link ?? string.Empty;

    public static string LinkNews4 => GetNews(3)?.Link ?? string.Empty;

    public static string LinkNews5 => GetNews(4)?.Link ?? string.Empty;

    public static string LinkNews6 => GetNews(5)?.Link ?? string.Empty;

    public static string LinkNews7 => GetNews(6)?.Link ?? string.Empty;

    public static string LinkNews8 => GetNews(7)?.Link ?? string.Empty;

    /// <summary>
    /// NewsItem is the alias for RawFeedItem declared at the top of the file. The helper returns
    /// null when News, its Items list or the requested position is missing.
    /// </summary>
    private static NewsItem GetNews(int index)
    {
        List<NewsItem> items = Config.News?.Items;
        if (items == null || index >= items.Count)
        {
            return null;
        }
        return items[index];
    }

    /// <summary>
    /// Only an Active value of exactly 1 enables the feed, and a missing FeedRss block gives false
    /// rather than an exception.
    /// </summary>
    public static bool EnableFeedRss => Config.FeedRss?.Active == 1;

    public static string UrlFeedRss => Config.FeedRss?.Url ?? string.Empty;

    public static string ForumType => Config.FeedRss?.ForumType ?? string.Empty;

    /// <summary>
    /// Falls back to 10 when no MaxPost value is available, for example when the FeedRss block is
    /// missing.
    /// </summary>
    public static int MaxPostFeedRss => Config.FeedRss?.MaxPost ?? 10;

    public static string MaxTopicoFeedRss => Config.FeedRss?.Topics ?? string.Empty;

    public static int EnableWebBrowser => Config.WebBrowser?.Active ?? 0;

    public static string UrlWebBrowser => Config.WebBrowser?.Url ?? string.Empty;

    /// <summary>
    /// Each social flag is 0 when Social or that network's entry is missing. The link properties
    /// below follow the same chain and return empty strings instead.
    /// </summary>
    public static int EnableYoutube => Config.Social?.Youtube?.Active ?? 0;

    public static int EnableFacebook => Config.Social?.Facebook?.Active ?? 0;

    public static int EnableWhatsapp => Config.Social?.Whatsapp?.Active ?? 0;

    public static int EnableInstagran => Config.Social?.Instagram?.Active ?? 0;

    public static int EnableDiscord => Config.Social?.Discord?.Active ?? 0;

    public static int EnableTiktok => Config.Social?.Tiktok?.Active ?? 0;

    public static string Link_youtube => Config.Social?.Youtube?.Url ?? string.Empty;

    public static string Link_Facebook => Config.Social?.Facebook?.Url ?? string.Empty;

    public static string Link_Whastapp => Config.Social?.Whatsapp?.Url ?? string.Empty;

    public static string Link_Instagran => Config.Social?.Instagram?.Url ?? string.Empty;

    public static string Link_Discord => Config.Social?.Discord?.Url ?? string.Empty;

    public static string Link_Tiktok => Config.Social?.Tiktok?.Url ?? string.Empty;

    /// <summary>
    /// The theme name and numeric color fall back to an empty string and 0 when Theme is absent.
    /// </summary>
    public static string ColorName => Config.Theme?.ColorName ?? string.Empty;

    public static int SColorx => Config.Theme?.Color ?? 0;

    /// <summary>
    /// Falls back to the GetString257 resource when AppState has no culture set.
    /// </summary>
    public static string GetCultureLanguage()
    {
        return AppState.CultureInfoLang ?? ResourceStrings.GetString257();
    }
}
