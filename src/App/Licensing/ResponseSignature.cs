/*
 * Carries the three strings of a reply's "signature" object: algorithm, payload and value, each
 * empty by default. The class only holds them and checks nothing itself.
 */
using Newtonsoft.Json;

namespace App.Licensing
{
	internal sealed class ResponseSignature
	{
		private string _algorithm = string.Empty;

		private string _payload = string.Empty;

		private string _value = string.Empty;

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

		[JsonProperty("payload")]
		public string Payload
		{
			get
			{
				return _payload;
			}
			set
			{
				_payload = value;
			}
		}

		[JsonProperty("value")]
		public string Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}
	}
}
