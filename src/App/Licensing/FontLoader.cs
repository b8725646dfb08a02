using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;

namespace App.Licensing
{
    internal static class FontLoader
    {
        private static readonly List<GCHandle> pinnedFonts = new List<GCHandle>();
        [DllImport("gdi32.dll")]
        private static extern IntPtr AddFontMemResourceEx(IntPtr fontData, uint fontLength, IntPtr reserved, [In] ref uint fontCount);
        public static void LoadEmbeddedFonts()
        {
            try
            {
                var assembly = Assembly.GetExecutingAssembly();
                foreach (var resourceName in assembly.GetManifestResourceNames())
                {
                    if (!IsFontResource(resourceName)) continue;
                    LoadFont(assembly, resourceName);
                }
            }
            catch (Exception ex)
            {
                Logger.LogWarning("bq.ape.apf", "apf " + ex.Message);
            }
        }

        private static bool IsFontResource(string resourceName)
        {
            return resourceName.EndsWith(".ttf", StringComparison.OrdinalIgnoreCase) ||
                   resourceName.EndsWith(".otf", StringComparison.OrdinalIgnoreCase);
        }

        private static void LoadFont(Assembly assembly, string resourceName)
        {
            try
            {
                using (var stream = assembly.GetManifestResourceStream(resourceName))
                {
                    if (stream == null) return;
                    var fontData = new byte[stream.Length];
                    stream.Read(fontData, 0, fontData.Length);
                    var handle = GCHandle.Alloc(fontData, GCHandleType.Pinned);
                    pinnedFonts.Add(handle);
                    var fontCount = 0u;
                    AddFontMemResourceEx(handle.AddrOfPinnedObject(), (uint)fontData.Length, IntPtr.Zero, ref fontCount);
                    Logger.LogInfo("bq.ape.apf", "apf " + resourceName);
                }
            }
            catch (Exception ex)
            {
                Logger.LogWarning("apg.aph.api", "api" + resourceName + "apf" + ex.Message);
            }
        }
    }
}
