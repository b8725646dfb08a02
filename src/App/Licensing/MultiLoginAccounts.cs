namespace App.Licensing
{
    using Resources;
	using System.IO;

    internal static class MultiLoginAccounts
    {
		private const string SectionName = "MultiLogin";

		private const string OnSystemKey = "OnSystem";

		private const string AmountKey = "Amount";

		private const string UserKey = "User";

		private const string PasswordKey = "Password";

		/// <summary>
		/// Needs the feature flag and an existing accounts file; a read error is logged and counts
		/// as inactive.
		/// </summary>
		public static bool IsMultiLoginActive() 
		{
			if (!AppState.MultiLoginEnabled)
			{
				return false;
			}
			if (!File.Exists(AppState.XAccountsPath))
			{
				return false;
			}
			try
			{
				var ini = new IniFile(AppState.XAccountsPath);
				string value = ini.GetValue(ResourceStrings.GetString246(), ResourceStrings.GetString247());
				// A missing or blank switch counts as active; only a non-matching value turns it
				// off.
				if (string.IsNullOrWhiteSpace(value))
				{
					return true;
				}
				return string.Equals(value.Trim(), ResourceStrings.GetString056(), System.StringComparison.Ordinal);
			}
			catch (System.Exception ex)
			{
				Logger.LogWarning(ResourceStrings.GetString248(), ResourceStrings.GetString249() + ex.Message);
				return false;
			}
		}

		public static LoginAccounts LoadAccounts() 
		{
			if (!IsMultiLoginActive())
			{
				return null;
			}
			try
			{
				var ini = new IniFile(AppState.XAccountsPath);
				int amount;
				// A non-numeric, zero or negative amount gives null, not an empty account set.
				if (!int.TryParse(ini.GetValue(ResourceStrings.GetString246(), ResourceStrings.GetString250()), out amount) || amount <= 0)
				{
					Logger.LogWarning(ResourceStrings.GetString251(), ResourceStrings.GetString252());
					return null;
				}
				LoginAccounts accounts = new LoginAccounts
				{
					Amount = amount,
					Users = new string[amount],
					Passwords = new string[amount]
				};
				for (int i = 0; i < amount; i++)
				{
					// Keys are numbered from 1, so index 0 reads suffix 1. Every occurrence of the
					// closing wrapper from SaveAccounts is removed, then the value is trimmed.
					accounts.Users[i] = ini.GetValue(ResourceStrings.GetString246(), ResourceStrings.GetString133() + (i + 1).ToString()).Replace(ResourceStrings.GetString109(), string.Empty).Trim();
					accounts.Passwords[i] = ini.GetValue(ResourceStrings.GetString246(), ResourceStrings.GetString134() + (i + 1).ToString()).Replace(ResourceStrings.GetString109(), string.Empty).Trim();
				}
				return accounts;
			}
			catch (System.Exception ex)
			{
				Logger.LogException(ResourceStrings.GetString251(), ex);
				return null;
			}
		}

		/// <summary>
		/// Both lists must have the same length; entry i is written to keys numbered i+1. The
		/// amount key is not written, and higher-numbered keys already in the file are kept.
		/// </summary>
		public static bool SaveAccounts(System.Collections.Generic.IList<string> users, System.Collections.Generic.IList<string> passwords) 
		{
			if (users == null || passwords == null)
			{
				return false;
			}
			if (users.Count != passwords.Count)
			{
				Logger.LogWarning(ResourceStrings.GetString253(), ResourceStrings.GetString254());
				return false;
			}
			try
			{
				var ini = new IniFile(AppState.XAccountsPath);
				for (int i = 0; i < users.Count; i++)
				{
					string userKey = ResourceStrings.GetString133() + (i + 1).ToString();
					string passwordKey = ResourceStrings.GetString134() + (i + 1).ToString();
					// A blank entry is written as a fixed placeholder instead of wrapped text.
					string userValue = string.IsNullOrWhiteSpace(users[i]) ? ResourceStrings.GetString255() : ResourceStrings.GetString108() + users[i] + ResourceStrings.GetString109();
					string passwordValue = string.IsNullOrWhiteSpace(passwords[i]) ? ResourceStrings.GetString255() : ResourceStrings.GetString108() + passwords[i] + ResourceStrings.GetString109();
					ini.SetValue(ResourceStrings.GetString246(), userKey, userValue);
					ini.SetValue(ResourceStrings.GetString246(), passwordKey, passwordValue);
				}
				Logger.LogInfo(ResourceStrings.GetString253(), string.Format(ResourceStrings.GetString256(), users.Count));
				return true;
			}
			catch (System.Exception ex)
			{
				Logger.LogException(ResourceStrings.GetString253(), ex);
				return false;
			}
		}
    }
}
