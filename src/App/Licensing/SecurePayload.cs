/*
 * Holds a reply's "secure" object as four strings, algorithm, iv, data and hmac, all empty by
 * default. Nothing here decodes, verifies or decrypts them; that is left to whatever reads the
 * object.
 */
using Newtonsoft.Json;

namespace App.Licensing
{
	internal sealed class SecurePayload
	{
		private string _algorithm = string.Empty;

		private string _iv = string.Empty;

		private string _data = string.Empty;

		private string _hmac = string.Empty;

		[JsonProperty("algorithm")]
		public string Algorithm
		{
			get
			{
				return _algorithm;
			}
			set
			{
				_algorithm = value;
			}
		}

		[JsonProperty("iv")]
		public string Iv
		{
			get
			{
				return _iv;
			}
			set
			{
				_iv = value;
			}
		}

		[JsonProperty("data")]
		public string Data
		{
			get
			{
				return _data;
			}
			set
			{
				_data = value;
			}
		}

		[JsonProperty("hmac")]
		public string Hmac
		{
			get
			{
				return _hmac;
			}
			set
			{
				_hmac = value;
			}
		}
	}
}
