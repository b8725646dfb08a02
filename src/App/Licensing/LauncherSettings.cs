/*
 * Holds launcher options in memory as plain get/set properties with defaults. Unlike the response
 * classes, it has no JsonProperty attributes. The three string defaults come from ResourceStrings
 * when each instance is built; the other fields start at false, zero, an empty string, 10 or 5.
 * Create returns a new instance with these defaults, and nothing here checks or saves later
 * changes.
 */
using Resources;

namespace App.Licensing
{
	internal sealed class LauncherSettings
	{
		private bool _multiLoginEnabled;

		private string _multiLoginFile = string.Empty;

		/// <summary>
		/// Evaluated once per construction, so each new instance reads the resource value again.
		/// </summary>
		private string _mainName = ResourceStrings.GetDefaultMainName();

		private string _muVersion = ResourceStrings.GetString010();

		private bool _useConnectParam;

		/// <summary>
		/// Starts at 10; the setter accepts any int, with no range check.
		/// </summary>
		private int _maxResolution = 10;

		private string _registrySubKey = ResourceStrings.GetString006();

		/// <summary>
		/// Starts at 5; zero or negative values are not rejected here.
		/// </summary>
		private int _slideIntervalSeconds = 5;

		private bool _plugin1Active;

		private string _plugin1Name = string.Empty;

		/// <summary>
		/// Starts at 0, and the setter accepts any int.
		/// </summary>
		private int _lang;

		public bool MultiLoginEnabled
		{
			get
			{
				return _multiLoginEnabled;
			}
			set
			{
				_multiLoginEnabled = value;
			}
		}

		public string MultiLoginFile
		{
			get
			{
				return _multiLoginFile;
			}
			set
			{
				_multiLoginFile = value;
			}
		}

		public string MainName
		{
			get
			{
				return _mainName;
			}
			set
			{
				_mainName = value;
			}
		}

		public string MuVersion
		{
			get
			{
				return _muVersion;
			}
			set
			{
				_muVersion = value;
			}
		}

		public bool UseConnectParam
		{
			get
			{
				return _useConnectParam;
			}
			set
			{
				_useConnectParam = value;
			}
		}

		public int MaxResolution
		{
			get
			{
				return _maxResolution;
			}
			set
			{
				_maxResolution = value;
			}
		}

		public string RegistrySubKey
		{
			get
			{
				return _registrySubKey;
			}
			set
			{
				_registrySubKey = value;
			}
		}

		public int SlideIntervalSeconds
		{
			get
			{
				return _slideIntervalSeconds;
			}
			set
			{
				_slideIntervalSeconds = value;
			}
		}

		public bool Plugin1Active
		{
			get
			{
				return _plugin1Active;
			}
			set
			{
				_plugin1Active = value;
			}
		}

		public string Plugin1Name
		{
			get
			{
				return _plugin1Name;
			}
			set
			{
				_plugin1Name = value;
			}
		}

		public int Lang
		{
			get
			{
				return _lang;
			}
			set
			{
				_lang = value;
			}
		}

		/// <summary>
		/// Equivalent to new LauncherSettings(), giving every default listed above.
		/// </summary>
		public static LauncherSettings Create()
		{
			return new LauncherSettings();
		}
	}
}
