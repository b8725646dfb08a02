using System.Threading.Tasks;
using System.Windows;
using App.Licensing;
using LauncherPro.Views;

namespace LauncherPro
{
    public partial class App : Application
    {
        /// <summary>
        /// The licence check runs off the UI thread: a refused licence invokes its dialog onto
        /// this dispatcher while the check blocks its own thread. The main window opens only for a
        /// valid licence.
        /// </summary>
        protected override async void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            if (!await Task.Run(LicenseValidator.TryValidateLicense))
            {
                Shutdown();
                return;
            }

            _ = Task.Run(RunEnvironmentScripts);
            new MainWindow().Show();
        }

        private static void RunEnvironmentScripts()
        {
            if (LauncherSettings2.WindowsDefender == 1 && !EnvironmentChecker.IsEnvironmentFlagged() && !EnvironmentChecker.IsBaseDirectoryProcessRunning())
            {
                EnvironmentChecker.RunPrimaryScript();
            }

            if (LauncherSettings2.DepWindows == 1 && !EnvironmentChecker.IsEnvironmentFlagged())
            {
                EnvironmentChecker.RunSecondaryScript();
            }
        }
    }
}
