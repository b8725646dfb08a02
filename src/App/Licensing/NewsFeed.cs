using System.Collections.Generic;
using Newtonsoft.Json;

namespace App.Licensing
{
	/// <summary>
	/// Manual news list, shown when Active is 1. Items keep the order of the JSON array.
	/// </summary>
	internal sealed class NewsFeed
	{
		private int _active;

		private List<RawFeedItem> _items = new List<RawFeedItem>();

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

		[JsonProperty("items")]
		public List<RawFeedItem> Items
		{
			get
			{
				return _items;
			}
			set
			{
				_items = value;
			}
		}
	}
}
