/*
 * Pairs an int active flag with a url string; AppConfig uses it for each social entry and, through
 * the alias DownloadSource, for webBrowser.
 */
using Newtonsoft.Json;

namespace App.Licensing
{
	internal sealed class SocialLink
	{
		private int _active;

		private string _url = string.Empty;

		[JsonProperty("active")]
		public int Active
		{
			get
			{
				return _active;
			}
			set
			{
				_active = value;
			}
		}

		[JsonProperty("url")]
		public string Url
		{
			get
			{
				return _url;
			}
			set
			{
				_url = value;
			}
		}
	}
}
