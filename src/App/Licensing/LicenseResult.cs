/*
 * Holds the outcome that LicenseChecker returns. Valido and ErrorReason drive its error path, and
 * the other members carry status, expiry, days count, config and server settings.
 */
using System;

namespace App.Licensing
{
	internal sealed class LicenseResult
	{
		private bool _valido;

		private string _errorReason = string.Empty;

		private string _status = string.Empty;

		/// <summary>
		/// Starts at -1 rather than 0 until something assigns it.
		/// </summary>
		private int _diasRestantes = -1;

		/// <summary>
		/// Null until assigned; a reply's vencimento text is not parsed here.
		/// </summary>
		private DateTime? _vencimento;

		/// <summary>
		/// Config and Secure start as new instances, so reading their members on a default result
		/// does not hit null unless a setter assigns null.
		/// </summary>
		private AppConfig _config = new AppConfig();

		private ServerSettings _secure = new ServerSettings();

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

		public string ErrorReason
		{
			get
			{
				return _errorReason;
			}
			set
			{
				_errorReason = value;
			}
		}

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

		public DateTime? Vencimento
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

		public ServerSettings Secure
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
	}
}
