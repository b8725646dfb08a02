/*
 * Groups six SocialLink entries under the JSON keys facebook, youtube, instagram, whatsapp,
 * discord and tiktok. Each starts as a new SocialLink with active 0 and an empty url. So reading
 * Social.Discord.Url on a default AppConfig gives an empty string, not a null reference, unless
 * the JSON sent null for that key. Adding a network needs a field, a property and a matching
 * JsonProperty key.
 */
using Newtonsoft.Json;

namespace App.Licensing
{
	internal sealed class SocialLinks
	{
		/// <summary>
		/// Each entry is a separate instance, so changing one network's link does not affect
		/// another.
		/// </summary>
		private SocialLink _facebook = new SocialLink();

		private SocialLink _youtube = new SocialLink();

		private SocialLink _instagram = new SocialLink();

		private SocialLink _whatsapp = new SocialLink();

		private SocialLink _discord = new SocialLink();

		private SocialLink _tiktok = new SocialLink();

		[JsonProperty("facebook")]
		public SocialLink Facebook
		{
			get
			{
				return _facebook;
			}
			set
			{
				_facebook = value;
			}
		}

		[JsonProperty("youtube")]
		public SocialLink Youtube
		{
			get
			{
				return _youtube;
			}
			set
			{
				_youtube = value;
			}
		}

		[JsonProperty("instagram")]
		public SocialLink Instagram
		{
			get
			{
				return _instagram;
			}
			set
			{
				_instagram = value;
			}
		}

		[JsonProperty("whatsapp")]
		public SocialLink Whatsapp
		{
			get
			{
				return _whatsapp;
			}
			set
			{
				_whatsapp = value;
			}
		}

		[JsonProperty("discord")]
		public SocialLink Discord
		{
			get
			{
				return _discord;
			}
			set
			{
				_discord = value;
			}
		}

		[JsonProperty("tiktok")]
		public SocialLink Tiktok
		{
			get
			{
				return _tiktok;
			}
			set
			{
				_tiktok = value;
			}
		}
	}
}
