/*
 * Maps three strings from the snake_case JSON keys vps_ip, connect_server_port and bot_webhook,
 * and is the type of LicenseResult.Secure. The port is kept as text, so it is not parsed as a
 * number or range-checked here.
 */
using Newtonsoft.Json;

namespace App.Licensing
{
	internal sealed class ServerSettings
	{
		private string _vpsIp = string.Empty;

		private string _connectServerPort = string.Empty;

		private string _botWebhook = string.Empty;

		[JsonProperty("vps_ip")]
		public string VpsIp
		{
			get
			{
				return _vpsIp;
			}
			set
			{
				_vpsIp = value;
			}
		}

		[JsonProperty("connect_server_port")]
		public string ConnectServerPort
		{
			get
			{
				return _connectServerPort;
			}
			set
			{
				_connectServerPort = value;
			}
		}

		[JsonProperty("bot_webhook")]
		public string BotWebhook
		{
			get
			{
				return _botWebhook;
			}
			set
			{
				_botWebhook = value;
			}
		}
	}
}
