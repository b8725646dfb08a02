using System;
using System.IO;
using Resources;

namespace App.Licensing;

/// <summary>
/// Utilitários para operações de arquivo e pasta no launcher.
/// </summary>
internal static class FileHelper
{
    /// <summary>
    /// Escreve uma linha específica em um arquivo texto.
    /// </summary>
    /// <param name="filename">Caminho do arquivo.</param>
    /// <param name="lineNumber">Número da linha (base 1).</param>
    /// <param name="line">Conteúdo da linha.</param>
    public static void WriteLine(
        string filename, int lineNumber, string line)
    {
        if (string.IsNullOrWhiteSpace(filename))
        {
            throw new ArgumentException(ResourceStrings.FileNameRequiredMessage(), ResourceStrings.FileNameParameter());
        }
        if (lineNumber < 1)
        {
            throw new ArgumentOutOfRangeException(ResourceStrings.LineNumberParameter(), ResourceStrings.LineNumberMinimumMessage());
        }
        if (!File.Exists(filename))
        {
            throw new FileNotFoundException(ResourceStrings.FileNotFoundMessage(), filename);
        }
        string[] lines = File.ReadAllLines(filename);
        if (lineNumber > lines.Length)
        {
            // The line must already exist; this method never appends lines.
            throw new ArgumentOutOfRangeException(ResourceStrings.LineNumberParameter(), string.Format(ResourceStrings.LineNumberRangeFormat(), lines.Length, lineNumber));
        }
        // Converts the 1-based line number to the 0-based array index.
        lines[lineNumber - 1] = line;
        // The whole file is rewritten; the default encoding of WriteAllLines applies, not the
        // source encoding.
        File.WriteAllLines(filename, lines);
    }

    /// <summary>
    /// Lê uma linha específica de um arquivo texto.
    /// </summary>
    /// <param name="filename">Caminho do arquivo.</param>
    /// <param name="lineNumber">Número da linha (base 1).</param>
    /// <returns>Conteúdo da linha ou <c>null</c> caso o arquivo não exista, a linha seja inválida ou esteja fora do intervalo.</returns>
    public static string ReadLine(
        string filename, int lineNumber)
    {
        // Every invalid input returns null instead of throwing, unlike WriteLine.
        if (!File.Exists(filename))
        {
            return null;
        }
        if (lineNumber < 1)
        {
            return null;
        }
        string[] lines = File.ReadAllLines(filename);
        if (lineNumber > lines.Length)
        {
            return null;
        }
        return lines[lineNumber - 1];
    }

    /// <summary>
    /// Cria um arquivo com array de conteúdo caso ele não exista.
    /// O diretório será criado automaticamente se necessário.
    /// </summary>
    public static void CreateFileIfMissing(
        string filePath, 
        string[] content)
    {
        if (File.Exists(filePath))
        {
            return;
        }
        // A bare file name gives no directory, so nothing is created and the file goes in the
        // current directory.
        string directoryName = Path.GetDirectoryName(filePath);
        if (!string.IsNullOrWhiteSpace(directoryName) && !Directory.Exists(directoryName))
        {
            Directory.CreateDirectory(directoryName);
        }
        // A null content array produces an empty file.
        File.WriteAllLines(filePath, content ?? Array.Empty<string>());
    }

    public static void EnsureDirectory(
        string directory)
    {
        if (string.IsNullOrWhiteSpace(directory))
        {
            return;
        }
        if (!Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory);
        }
    }

    /// <summary>
    /// Deletion failures are logged as warnings and never propagate.
    /// </summary>
    public static void DeleteFileSafe(
        string filePath)
    {
        try
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }
        catch (Exception ex)
        {
            Logger.LogWarning(ResourceStrings.DeleteFileLogTitle(), ResourceStrings.DeleteFileLogPrefix() + filePath + ResourceStrings.LogSeparator() + ex.Message);
        }
    }

    /// <summary>
    /// Remove aspas de um valor.
    /// </summary>
    /// <param name="value">Valor com possíveis aspas.</param>
    /// <returns>Valor sem aspas.</returns>
    public static string TrimQuotes(
        string value)
    {
        if (string.IsNullOrEmpty(value))
        {
            return string.Empty;
        }
        // Trims surrounding whitespace first, then every leading and trailing quote, so two quotes
        // on each side are both removed.
        return value.Trim().Trim(new char[1] { '"' });
    }

    /// <summary>
    /// Adiciona aspas a um valor se necessário.
    /// </summary>
    /// <param name="value">Valor sem aspas.</param>
    /// <returns>Valor com aspas.</returns>
    public static string QuoteText(
        string value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return string.Empty;
        }
        // Existing quotes are stripped before wrapping, so quoting twice does not nest them.
        value = TrimQuotes(value);
        return ResourceStrings.GetString109() + value + ResourceStrings.GetString109();
    }

    /// <summary>
    /// Verifica se um arquivo contém uma linha específica.
    /// </summary>
    /// <param name="filename">Caminho do arquivo.</param>
    /// <param name="line">Linha a buscar.</param>
    /// <returns>True se a linha existe, caso contrário false.</returns>
    public static bool FileContainsLine(
        string filename, 
        string line)
    {
        if (!File.Exists(filename))
        {
            return false;
        }
        if (string.IsNullOrWhiteSpace(line))
        {
            return false;
        }
        foreach (string text in File.ReadAllLines(filename))
        {
            // Lines are trimmed but the search text is not, and the compare ignores case.
            if (text.Trim().Equals(line, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
        }
        return false;
    }
}
