/*
 * Json.NET target for the license server's reply. It holds status fields (success, active, valido,
 * status, vencimento, diasRestantes, error), a timestamp, and three nested objects under
 * signature, config and secure. The string fields default to empty, but the three nested objects
 * start null, so a reply without those keys leaves them null. Vencimento stays raw text here,
 * while LicenseResult uses a nullable DateTime. Secure here is a SecurePayload, but
 * LicenseResult.Secure is a ServerSettings, so these values cannot be copied across by plain
 * assignment.
 */
using Newtonsoft.Json;

namespace App.Licensing
{
	internal sealed class LicenseResponse
	{
		private bool _success;

		private string _status = string.Empty;

		private string _vencimento = string.Empty;

		private string _error = string.Empty;

		/// <summary>
		/// Active is an int while Success is a bool, so any integer the server sends is kept as is.
		/// </summary>
		private int _active;

		private bool _valido;

		private int _diasRestantes;

		/// <summary>
		/// A long holds whatever number the JSON carries; no unit or range is enforced here.
		/// </summary>
		private long _timestamp;

		/// <summary>
		/// Unlike AppConfig's nested fields, these three start null and stay null when the key is
		/// absent.
		/// </summary>
		private ResponseSignature _signature;

		private AppConfig _config;

		private SecurePayload _secure;

		[JsonProperty("success")]
		public bool Success
		{
			get
			{
				return _success;
			}
			set
			{
				_success = value;
			}
		}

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

		[JsonProperty("valido")]
		public bool Valido
		{
			get
			{
				return _valido;
			}
			set
			{
				_valido = value;
			}
		}

		[JsonProperty("status")]
		public string Status
		{
			get
			{
				return _status;
			}
			set
			{
				_status = value;
			}
		}

		[JsonProperty("vencimento")]
		public string Vencimento
		{
			get
			{
				return _vencimento;
			}
			set
			{
				_vencimento = value;
			}
		}

		[JsonProperty("diasRestantes")]
		public int DiasRestantes
		{
			get
			{
				return _diasRestantes;
			}
			set
			{
				_diasRestantes = value;
			}
		}

		[JsonProperty("timestamp")]
		public long Timestamp
		{
			get
			{
				return _timestamp;
			}
			set
			{
				_timestamp = value;
			}
		}

		[JsonProperty("signature")]
		public ResponseSignature Signature
		{
			get
			{
				return _signature;
			}
			set
			{
				_signature = value;
			}
		}

		[JsonProperty("config")]
		public AppConfig Config
		{
			get
			{
				return _config;
			}
			set
			{
				_config = value;
			}
		}

		[JsonProperty("secure")]
		public SecurePayload Secure
		{
			get
			{
				return _secure;
			}
			set
			{
				_secure = value;
			}
		}

		[JsonProperty("error")]
		public string Error
		{
			get
			{
				return _error;
			}
			set
			{
				_error = value;
			}
		}
	}
}
