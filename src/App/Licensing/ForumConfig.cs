using Newtonsoft.Json;

namespace App.Licensing
{
	/// <summary>
	/// News feed settings. Active is an integer flag; MaxPost and Topics are handed to the feed
	/// request as they are.
	/// </summary>
	internal sealed class ForumConfig
	{
		private int _active;

		private string _url = string.Empty;

		private string _forumType = string.Empty;

		private int _maxPost;

		private string _topics = string.Empty;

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

		[JsonProperty("forumType")]
		public string ForumType
		{
			get
			{
				return _forumType;
			}
			set
			{
				_forumType = value;
			}
		}

		[JsonProperty("maxPost")]
		public int MaxPost
		{
			get
			{
				return _maxPost;
			}
			set
			{
				_maxPost = value;
			}
		}

		[JsonProperty("topics")]
		public string Topics
		{
			get
			{
				return _topics;
			}
			set
			{
				_topics = value;
			}
		}
	}
}
