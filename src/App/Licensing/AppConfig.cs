/*
 * Holds the configuration block that Json.NET fills from the "config" object of a license reply.
 * It has nine int flags, four strings, and nested objects and lists for social links, slides,
 * news, menus, images, theme, web browser and feed. Each property reads and writes its backing
 * field directly, and the JSON key comes from its JsonProperty attribute, so renaming a C#
 * property keeps the wire name. Reference fields start as empty strings or new instances, so a
 * default object, or one whose JSON omits a key, has no nulls. With Json.NET's default settings, a
 * key sent as explicit null still replaces the default with null.
 */
using System.Collections.Generic;
using DownloadSource = App.Licensing.SocialLink;
using Newtonsoft.Json;

namespace App.Licensing
{
	internal sealed class AppConfig
	{
		/// <summary>
		/// The int flags keep whatever integer the JSON sends; nothing here limits them to 0 or 1
		/// or checks their range.
		/// </summary>
		private int _debug;

		private int _antilag;

		private int _serverStatus;

		private int _autoLogin;

		private int _depWindows;

		private int _direitosAutorais;

		private int _windowsDefender;

		private int _ativarLangsMu;

		private int _ativarTranslation;

		/// <summary>
		/// Strings start empty rather than null, so a missing key leaves a value that string
		/// methods can use without a null check.
		/// </summary>
		private string _linkUpdate = string.Empty;

		private string _title = string.Empty;

		private string _phrase = string.Empty;

		private string _linkPhrase = string.Empty;

		private SocialLinks _social = new SocialLinks();

		/// <summary>
		/// New instances start with an empty list, so Slides can be enumerated without a null check
		/// unless the JSON sets it to null.
		/// </summary>
		private List<BannerInfo> _slides = new List<BannerInfo>();

		private NewsFeed _news = new NewsFeed();

		private List<ToolLink> _menus = new List<ToolLink>();

		private BannerInfo _logo = new BannerInfo();

		private BannerInfo _mineLogo = new BannerInfo();

		private BannerInfo _mineSlide = new BannerInfo();

		private ColorOption _theme = new ColorOption();

		/// <summary>
		/// The initializer uses the alias, so this is a plain SocialLink created with active 0 and
		/// an empty url.
		/// </summary>
		private DownloadSource _webBrowser = new DownloadSource();

		private ForumConfig _feedRss = new ForumConfig();

		/// <summary>
		/// JsonProperty sets the exact key, so the C# name can change without breaking
		/// deserialization, but changing this string does break it.
		/// </summary>
		[JsonProperty("debug")]
		public int Debug
		{
			get
			{
				return _debug;
			}
			set
			{
				_debug = value;
			}
		}

		[JsonProperty("antilag")]
		public int Antilag
		{
			get
			{
				return _antilag;
			}
			set
			{
				_antilag = value;
			}
		}

		[JsonProperty("serverStatus")]
		public int ServerStatus
		{
			get
			{
				return _serverStatus;
			}
			set
			{
				_serverStatus = value;
			}
		}

		[JsonProperty("autoLogin")]
		public int AutoLogin
		{
			get
			{
				return _autoLogin;
			}
			set
			{
				_autoLogin = value;
			}
		}

		[JsonProperty("depWindows")]
		public int DepWindows
		{
			get
			{
				return _depWindows;
			}
			set
			{
				_depWindows = value;
			}
		}

		/// <summary>
		/// The name is kept as the server spells it; the JSON key must match "direitosAutorais"
		/// exactly.
		/// </summary>
		[JsonProperty("direitosAutorais")]
		public int DireitosAutorais
		{
			get
			{
				return _direitosAutorais;
			}
			set
			{
				_direitosAutorais = value;
			}
		}

		[JsonProperty("windowsDefender")]
		public int WindowsDefender
		{
			get
			{
				return _windowsDefender;
			}
			set
			{
				_windowsDefender = value;
			}
		}

		[JsonProperty("ativarLangsMu")]
		public int AtivarLangsMu
		{
			get
			{
				return _ativarLangsMu;
			}
			set
			{
				_ativarLangsMu = value;
			}
		}

		[JsonProperty("ativarTranslation")]
		public int AtivarTranslation
		{
			get
			{
				return _ativarTranslation;
			}
			set
			{
				_ativarTranslation = value;
			}
		}

		/// <summary>
		/// Stored as received; nothing here checks that the text is a valid URL.
		/// </summary>
		[JsonProperty("linkUpdate")]
		public string LinkUpdate
		{
			get
			{
				return _linkUpdate;
			}
			set
			{
				_linkUpdate = value;
			}
		}

		[JsonProperty("title")]
		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
			}
		}

		[JsonProperty("phrase")]
		public string Phrase
		{
			get
			{
				return _phrase;
			}
			set
			{
				_phrase = value;
			}
		}

		[JsonProperty("linkPhrase")]
		public string LinkPhrase
		{
			get
			{
				return _linkPhrase;
			}
			set
			{
				_linkPhrase = value;
			}
		}

		[JsonProperty("social")]
		public SocialLinks Social
		{
			get
			{
				return _social;
			}
			set
			{
				_social = value;
			}
		}

		[JsonProperty("slides")]
		public List<BannerInfo> Slides
		{
			get
			{
				return _slides;
			}
			set
			{
				_slides = value;
			}
		}

		[JsonProperty("news")]
		public NewsFeed News
		{
			get
			{
				return _news;
			}
			set
			{
				_news = value;
			}
		}

		[JsonProperty("menus")]
		public List<ToolLink> Menus
		{
			get
			{
				return _menus;
			}
			set
			{
				_menus = value;
			}
		}

		[JsonProperty("logo")]
		public BannerInfo Logo
		{
			get
			{
				return _logo;
			}
			set
			{
				_logo = value;
			}
		}

		[JsonProperty("mineLogo")]
		public BannerInfo MineLogo
		{
			get
			{
				return _mineLogo;
			}
			set
			{
				_mineLogo = value;
			}
		}

		[JsonProperty("mineSlide")]
		public BannerInfo MineSlide
		{
			get
			{
				return _mineSlide;
			}
			set
			{
				_mineSlide = value;
			}
		}

		[JsonProperty("theme")]
		public ColorOption Theme
		{
			get
			{
				return _theme;
			}
			set
			{
				_theme = value;
			}
		}

		/// <summary>
		/// The JSON key is "webBrowser", but the value has the SocialLink shape with only active
		/// and url.
		/// </summary>
		[JsonProperty("webBrowser")]
		public DownloadSource WebBrowser
		{
			get
			{
				return _webBrowser;
			}
			set
			{
				_webBrowser = value;
			}
		}

		[JsonProperty("feedRss")]
		public ForumConfig FeedRss
		{
			get
			{
				return _feedRss;
			}
			set
			{
				_feedRss = value;
			}
		}
	}
}
