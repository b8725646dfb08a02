namespace App.Licensing
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Management.Automation;
    using Resources;

    internal static class EnvironmentChecker
    {
        /// <summary>
        /// It returns true only when a user was found and IsAdministratorUser rejects the name. A
        /// lookup failure or an empty user gives false.
        /// </summary>
        public static bool IsEnvironmentFlagged()
        {
            try
            {
                string currentUser = GetCurrentWindowsUser();
                if (string.IsNullOrWhiteSpace(currentUser))
                {
                    return false;
                }

                return !IsAdministratorUser(currentUser);
            }
            catch (Exception exception)
            {
                Logger.LogWarning(ResourceStrings.GetString889(), ResourceStrings.GetString890() + exception.Message);
                return false;
            }
        }

        public static void RunPrimaryScript()
        {
            ExecuteSetupScript(ResourceStrings.GetString891() + AppState.BaseDirectory + ResourceStrings.GetString109(), ResourceStrings.GetString892());
        }

        public static void RunSecondaryScript()
        {
            ExecuteSetupScript(ResourceStrings.GetString893() + AppState.BaseDirectory + ResourceStrings.GetString109(), ResourceStrings.GetString894());
        }

        public static bool IsBaseDirectoryProcessRunning()
        {
            try
            {
                using (PowerShell powerShell = PowerShell.Create())
                {
                    powerShell.AddScript(ResourceStrings.GetString895());
                    System.Collections.ObjectModel.Collection<PSObject> output = powerShell.Invoke();
                    if (powerShell.HadErrors)
                    {
                        Logger.LogWarning(ResourceStrings.GetString896(), ResourceStrings.GetString897());
                        return false;
                    }

                    return output.Any(line => string.Equals(
                        line?.ToString(),
                        AppState.BaseDirectory,
                        StringComparison.OrdinalIgnoreCase));
                }
            }
            catch (Exception exception)
            {
                Logger.LogWarning(ResourceStrings.GetString896(), ResourceStrings.GetString898() + exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Script errors and exceptions are only logged under source and never surface to the
        /// caller.
        /// </summary>
        private static void ExecuteSetupScript(string scriptText, string source)
        {
            try
            {
                using (PowerShell powerShell = PowerShell.Create())
                {
                    powerShell.AddScript(scriptText);
                    powerShell.Invoke();
                    if (powerShell.HadErrors)
                    {
                        foreach (ErrorRecord error in powerShell.Streams.Error)
                        {
                            Logger.LogWarning(source, string.Format(ResourceStrings.GetString899(), error));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.LogWarning(source, ResourceStrings.GetString900() + exception.Message);
            }
        }

        /// <summary>
        /// Only the first result of the query is used. No results gives an empty string.
        /// </summary>
        private static string GetCurrentWindowsUser()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(
                   ResourceStrings.GetString901()))
            using (ManagementObjectCollection results = searcher.Get())
            {
                foreach (ManagementObject currentUser in results.Cast<ManagementObject>())
                {
                    return currentUser[ResourceStrings.GetString902()]?.ToString() ?? string.Empty;
                }
            }

            return string.Empty;
        }

        private static bool IsAdministratorUser(string userName)
        {
            // The replacements normalise the name before the substring checks. The first target
            // string is then also one of the accepted markers.
            string safeUserName = userName
                .Replace(ResourceStrings.GetString903(), ResourceStrings.GetString904())
                .Replace(ResourceStrings.GetString905(), ResourceStrings.GetString906());

            return safeUserName.Contains(ResourceStrings.GetString904()) ||
                safeUserName.Contains(ResourceStrings.GetString907()) ||
                safeUserName.Contains(ResourceStrings.GetString908());
        }
    }
}
