using Newtonsoft.Json;

namespace App.Licensing
{
	/// <summary>
	/// A menu entry: the caption shown and the link it opens. Both default to empty.
	/// </summary>
	internal sealed class ToolLink
	{
		private string _name = string.Empty;

		private string _link = string.Empty;

		[JsonProperty("name")]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		[JsonProperty("link")]
		public string Link
		{
			get
			{
				return _link;
			}
			set
			{
				_link = value;
			}
		}
	}
}
