/*
 * Builds one text from fourteen base64 parts read from ResourceStrings. The first decoded part
 * becomes a header line. Parts two through thirteen are decoded, joined and re-wrapped into lines
 * of at most 64 characters. The last part is appended as a trailer with no newline after it.
 */
using System;
using System.Text;
using Resources;

namespace App.Licensing
{
	internal static class Base64TextJoiner
	{
		public static string GetDefaultText()
		{
			return Join(new string[14]
			{
				ResourceStrings.GetTextPart01(),
				ResourceStrings.GetTextPart02(),
				ResourceStrings.GetTextPart03(),
				ResourceStrings.GetTextPart04(),
				ResourceStrings.GetTextPart05(),
				ResourceStrings.GetTextPart06(),
				ResourceStrings.GetTextPart07(),
				ResourceStrings.GetTextPart08(),
				ResourceStrings.GetTextPart09(),
				ResourceStrings.GetTextPart10(),
				ResourceStrings.GetTextPart11(),
				ResourceStrings.GetTextPart12(),
				ResourceStrings.GetTextPart13(),
				ResourceStrings.GetTextPart14()
			});
		}

		/// <summary>
		/// Decodes as UTF-8; input that is not valid base64 throws FormatException from
		/// Convert.FromBase64String.
		/// </summary>
		private static string DecodeBase64(string encoded)
		{
			return Encoding.UTF8.GetString(Convert.FromBase64String(encoded));
		}

		private static string Join(string[] parts)
		{
			StringBuilder result = new StringBuilder();
			result.Append(DecodeBase64(parts[0]));
			result.Append('\n');
			StringBuilder body = new StringBuilder();
			// Skips the first and last entries, which are handled separately; with exactly two
			// parts the body is empty and no body lines are written.
			for (int i = 1; i < parts.Length - 1; i++)
			{
				body.Append(DecodeBase64(parts[i]));
			}
			string text = body.ToString();
			// If the body decodes to 130 characters, this writes lines of 64, 64 and 2 characters,
			// each followed by '\n'.
			for (int offset = 0; offset < text.Length; offset += 64)
			{
				// Math.Min shortens only the final chunk, so the offset never reads past the end
				// of the text.
				int count = Math.Min(64, text.Length - offset);
				result.Append(text, offset, count);
				result.Append('\n');
			}
			result.Append(DecodeBase64(parts[parts.Length - 1]));
			return result.ToString();
		}
	}
}
