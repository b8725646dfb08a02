namespace App.Licensing
{
    internal static class LocalizedText
    {
		public static string GetText(string key, params object[] arguments)
		{
			string text = LocalizedStrings.GetLocalizedText(LocalizedStrings.MessageTexts, key);
			if (string.IsNullOrEmpty(text))
			{
				return string.Empty;
			}
			if (arguments == null || arguments.Length == 0)
			{
				return text;
			}
			// A text whose placeholders don't match the arguments is returned unformatted instead
			// of throwing.
			try
			{
				return string.Format(text, arguments);
			}
			catch (System.FormatException)
			{
				return text;
			}
		}
    }
}
