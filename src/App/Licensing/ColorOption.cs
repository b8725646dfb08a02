using Newtonsoft.Json;

namespace App.Licensing
{
	/// <summary>
	/// Theme colour, named and as a number.
	/// </summary>
	internal sealed class ColorOption
	{
		private string _colorName = string.Empty;

		private int _color;

		[JsonProperty("colorName")]
		public string ColorName
		{
			get
			{
				return _colorName;
			}
			set
			{
				_colorName = value;
			}
		}

		[JsonProperty("color")]
		public int Color
		{
			get
			{
				return _color;
			}
			set
			{
				_color = value;
			}
		}
	}
}
