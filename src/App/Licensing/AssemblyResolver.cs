using System;
using System.Collections.Generic;
using System.Reflection;

namespace App.Licensing
{
    internal static class AssemblyResolver
    {
        public static void RegisterAssemblyResolver()
        {
            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
        }

        public static void UnregisterAssemblyResolver()
        {
            AppDomain.CurrentDomain.AssemblyResolve -= OnAssemblyResolve;
        }

        private static Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
        {
            var fileName = new AssemblyName(args.Name).Name + ".dll";
            if (!EmbeddedAssemblies.TryGetValue(fileName, out var resourceName)) return null;
            return LoadFromResource(resourceName);
        }
        private static Assembly LoadFromResource(string resourceName)
        {
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (stream == null) return null;
                var buffer = new byte[stream.Length];
                stream.Read(buffer, 0, buffer.Length);
                return Assembly.Load(buffer);
            }
        }

        private static readonly Dictionary<string, string> EmbeddedAssemblies = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            {"Newtonsoft.Json.dll", "b.rsc.newtonsoft.json.dll"},
            {"Hardcodet.Wpf.TaskbarNotification.dll", "b.rsc.hardcodet.wpf.taskbarnotification.dll"},
            {"System.Diagnostics.DiagnosticSource.dll", "b.rsc.system.diagnostics.diagnosticsource.dll"},
            {"System.Runtime.CompilerServices.Unsafe.dll", "b.rsc.system.runtime.compilerservices.unsafe.dll"},
            {"WPFAnimatedGif.dll", "b.rsc.wpfanimatedgif.dll"}
        };
    }
}
