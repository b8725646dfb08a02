using Newtonsoft.Json;

namespace App.Licensing
{
	/// <summary>
	/// An image with the link it opens when clicked. Both default to empty.
	/// </summary>
	internal sealed class BannerInfo
	{
		private string _image = string.Empty;

		private string _link = string.Empty;

		[JsonProperty("image")]
		public string Image
		{
			get
			{
				return _image;
			}
			set
			{
				_image = value;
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
