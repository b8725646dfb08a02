/*
 * Reads, writes and removes key/value entries in an INI-style text file by editing its raw lines,
 * so comments, blank lines, ordering and other sections survive a write. Each public call re-reads
 * the whole file from disk as UTF-8, and no parsed state is kept between calls. SetValue and
 * RemoveValue rewrite the whole file as UTF-8 without a byte-order mark. Section headers are
 * recognised by the GetString231 prefix and the SectionSuffix, and section and key names compare
 * case-insensitively. The private Find helpers return line indexes that the write methods edit in
 * place, while ReadValueFromFile does its own forward scan for reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Resources;

namespace App.Licensing;

/// <summary>
/// Parser manual de INI para preservar estrutura do arquivo (comentários, ordem, seções).
/// </summary>
internal sealed class IniFile
{
    /// <summary>
    /// The only state of an instance; it is set once in the constructor, so an instance keeps
    /// targeting the same file.
    /// </summary>
    private readonly string path;

    /// <summary>
    /// Caminho do arquivo INI.
    /// </summary>
    public string FilePath => path;

    /// <summary>
    /// Cria novo parser para arquivo INI.
    /// </summary>
    /// <param name="filePath">Caminho do arquivo.</param>
    public IniFile(string filePath)
    {
        path = filePath;
    }

    /// <summary>
    /// Busca valor de uma chave em uma seção.
    /// </summary>
    public string GetValue(string section, string key)
    {
        // A missing file reads as an empty string, the same result as a missing section or key, so
        // callers cannot tell these cases from a key whose value is blank.
        if (!File.Exists(path))
        {
            return string.Empty;
        }
        try
        {
            // This first pass only confirms that the section exists; the value itself is found by
            // a second full read in ReadValueFromFile.
            foreach (string rawLine in File.ReadAllLines(path, Encoding.UTF8))
            {
                string line = rawLine.Trim();
                // Lines are trimmed first, so blank lines and indented lines starting with either
                // comment prefix are skipped.
                if (string.IsNullOrWhiteSpace(line) || line.StartsWith(ResourceStrings.CommentPrefix()) || line.StartsWith(ResourceStrings.AltCommentPrefix()))
                {
                    continue;
                }
                if (line.StartsWith(ResourceStrings.GetString231()) && line.EndsWith(ResourceStrings.SectionSuffix()))
                {
                    // Substring(1, Length - 2) removes exactly one character from each end, which
                    // assumes a one-character prefix and suffix; the remaining name is trimmed
                    // before it is compared.
                    if (string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase))
                    {
                        return ReadValueFromFile(path, section, key);
                    }
                }
            }
        }
        catch
        {
            // Any exception while reading, such as a locked or unreadable file, also yields an
            // empty string instead of propagating.
            return string.Empty;
        }
        return string.Empty;
    }

    /// <summary>
    /// Define valor de uma chave em uma seção, preservando estrutura.
    /// </summary>
    /// <param name="section">Nome da seção.</param>
    /// <param name="key">Nome da chave.</param>
    /// <param name="value">Novo valor.</param>
    public void SetValue(string section, string key, string value)
    {
        try
        {
            // A missing file starts as an empty list, so the first SetValue creates the file
            // holding just the new section and key.
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path, Encoding.UTF8)) : new List<string>();
            int sectionIndex = FindSectionIndex(lines, section);
            // The line is rebuilt from key, KeyValueSeparator and value, so when a key is
            // overwritten, any original spacing or trailing text on that line is replaced.
            string item = key + ResourceStrings.KeyValueSeparator() + value;
            if (sectionIndex < 0)
            {
                // A blank line goes before a new section only when the file is non-empty and its
                // last line has text, so sections stay separated without doubled blank lines.
                if (lines.Count > 0 && !string.IsNullOrWhiteSpace(lines[lines.Count - 1]))
                {
                    lines.Add(string.Empty);
                }
                lines.Add(ResourceStrings.GetString231() + section + ResourceStrings.SectionSuffix());
                lines.Add(item);
            }
            else
            {
                int keyIndex = FindKeyIndex(lines, sectionIndex, key);
                if (keyIndex >= 0)
                {
                    lines[keyIndex] = item;
                }
                else
                {
                    // FindSectionEnd returns the index of the next header, so a new key lands
                    // after any blank or comment lines at the end of the section. Example: lines
                    // header A, x=1, blank, header B; adding y to A inserts at index 3, giving
                    // header A, x=1, blank, y=..., header B.
                    lines.Insert(FindSectionEnd(lines, sectionIndex), item);
                }
            }
            // Any exception while reading, searching or writing is caught by the empty handler
            // below, so the caller is not told when a write fails.
            File.WriteAllLines(path, lines, new UTF8Encoding(encoderShouldEmitUTF8Identifier: false));
        }
        catch
        {
        }
    }

    /// <summary>
    /// Remove uma chave de uma seção, preservando comentários e estrutura.
    /// </summary>
    /// <param name="section">Nome da seção.</param>
    /// <param name="key">Nome da chave.</param>
    public void RemoveValue(string section, string key)
    {
        // With no file there is nothing to remove, and no file is created.
        if (!File.Exists(path))
        {
            return;
        }
        try
        {
            List<string> lines = new List<string>(File.ReadAllLines(path, Encoding.UTF8));
            int sectionIndex = FindSectionIndex(lines, section);
            if (sectionIndex < 0)
            {
                return;
            }
            int keyIndex = FindKeyIndex(lines, sectionIndex, key);
            if (keyIndex >= 0)
            {
                // Only the first matching key in the first matching section is removed. The file
                // is rewritten only when a line was actually removed.
                lines.RemoveAt(keyIndex);
                File.WriteAllLines(path, lines, new UTF8Encoding(encoderShouldEmitUTF8Identifier: false));
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Forward scan that tracks whether the current line is inside the requested section. inSection
    /// is recomputed at every header, so if a section name appears more than once, keys under each
    /// occurrence are searched and the first match wins.
    /// </summary>
    private static string ReadValueFromFile(string file, string section, string key)
    {
        bool inSection = false;
        foreach (string rawLine in File.ReadAllLines(file, Encoding.UTF8))
        {
            string text = rawLine.Trim();
            if (string.IsNullOrWhiteSpace(text) || text.StartsWith(ResourceStrings.CommentPrefix()) || text.StartsWith(ResourceStrings.AltCommentPrefix()))
            {
                continue;
            }
            if (text.StartsWith(ResourceStrings.GetString231()) && text.EndsWith(ResourceStrings.SectionSuffix()))
            {
                inSection = string.Equals(text.Substring(1, text.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                continue;
            }
            if (!inSection)
            {
                continue;
            }
            // Splits at the first '='. A line with no '=', or one that starts with it (index 0),
            // is not treated as a key. Example: 'name = a=b' gives key 'name' and value 'a=b'.
            int separatorIndex = text.IndexOf('=');
            if (separatorIndex > 0)
            {
                string lineKey = text.Substring(0, separatorIndex).Trim();
                if (string.Equals(lineKey, key, StringComparison.OrdinalIgnoreCase))
                {
                    return text.Substring(separatorIndex + 1).Trim();
                }
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns the index of the first header whose trimmed name matches, or -1. A later duplicate
    /// of the same section is never seen by the write methods.
    /// </summary>
    private static int FindSectionIndex(List<string> lines, string section)
    {
        for (int i = 0; i < lines.Count; i++)
        {
            string text = lines[i].Trim();
            if (text.StartsWith(ResourceStrings.GetString231()) && text.EndsWith(ResourceStrings.SectionSuffix()))
            {
                string name = text.Substring(1, text.Length - 2).Trim();
                if (string.Equals(name, section, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Searches from the line after the header up to the next header, skipping blanks and comments,
    /// and returns the first matching key line or -1.
    /// </summary>
    private static int FindKeyIndex(List<string> lines, int sectionIndex, string key)
    {
        for (int i = sectionIndex + 1; i < lines.Count; i++)
        {
            string text = lines[i].Trim();
            if (text.StartsWith(ResourceStrings.GetString231()) && text.EndsWith(ResourceStrings.SectionSuffix()))
            {
                break;
            }
            if (!string.IsNullOrWhiteSpace(text) && !text.StartsWith(ResourceStrings.CommentPrefix()) && !text.StartsWith(ResourceStrings.AltCommentPrefix()))
            {
                int separatorIndex = text.IndexOf('=');
                if (separatorIndex > 0)
                {
                    string lineKey = text.Substring(0, separatorIndex).Trim();
                    if (string.Equals(lineKey, key, StringComparison.OrdinalIgnoreCase))
                    {
                        return i;
                    }
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Returns the index of the next header after sectionIndex, or lines.Count when the section is
    /// last; List.Insert treats lines.Count as an append.
    /// </summary>
    private static int FindSectionEnd(List<string> lines, int sectionIndex)
    {
        for (int i = sectionIndex + 1; i < lines.Count; i++)
        {
            string text = lines[i].Trim();
            if (text.StartsWith(ResourceStrings.GetString231()) && text.EndsWith(ResourceStrings.SectionSuffix()))
            {
                return i;
            }
        }
        return lines.Count;
    }
}
