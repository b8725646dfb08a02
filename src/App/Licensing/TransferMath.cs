using System.Diagnostics;

namespace App.Licensing;

/// <summary>
/// Utilitários de cálculo de progresso e velocidade para operações
/// de transferência (download e extração de arquivos).
/// </summary>
internal static class TransferMath
{
    /// <summary>
    /// Calcula a porcentagem de progresso inteiro (0–100).
    /// </summary>
    public static long Percent(long done, long total)
    {
        if (total <= 0)
        {
            return 0L;
        }
        // Integer division truncates: 999 of 1000 gives 99, not 100. Results exceed 100 if done is
        // larger than total.
        return done * 100L / total;
    }

    /// <summary>
    /// Converte bytes para megabytes (base 1024).
    /// </summary>
    public static double BytesToMegabytes(double bytes)
    {
        return bytes / 1024.0 / 1024.0;
    }

    /// <summary>
    /// Converte bytes para kilobytes (base 1024).
    /// </summary>
    public static double BytesToKilobytes(double bytes)
    {
        return bytes / 1024.0;
    }

    /// <summary>
    /// Calcula velocidade em KB/s a partir de bytes processados e
    /// o <see cref="T:System.Diagnostics.Stopwatch" /> em execução.
    /// Retorna 0 se o cronômetro ainda não tiver registrado
    /// tempo suficiente.
    /// </summary>
    public static double KilobytesPerSecond(long bytes, Stopwatch stopwatch)
    {
        // A null or not-yet-started stopwatch gives zero elapsed time, which returns 0 instead of
        // dividing by zero.
        double seconds = stopwatch?.Elapsed.TotalSeconds ?? 0.0;
        if (seconds <= 0.0)
        {
            return 0.0;
        }
        return BytesToKilobytes(bytes) / seconds;
    }

    /// <summary>
    /// Calcula velocidade em MB/s a partir de bytes processados e
    /// o <see cref="T:System.Diagnostics.Stopwatch" /> em execução.
    /// </summary>
    public static double MegabytesPerSecond(long bytes, Stopwatch stopwatch)
    {
        // Same zero-time guard as the KB/s variant.
        double seconds = stopwatch?.Elapsed.TotalSeconds ?? 0.0;
        if (seconds <= 0.0)
        {
            return 0.0;
        }
        return BytesToMegabytes(bytes) / seconds;
    }
}
