using System.IO;
using App.Licensing;
using Newtonsoft.Json.Linq;
using Resources;
using Xunit;

namespace LauncherPro.Tests
{
    public class LogTests
    {
        [Fact]
        public void LogFileIsWrittenInDebugModeAndDeletedOtherwise()
        {
            string logFile = Path.Combine(AppState.BaseDirectory, ResourceStrings.GetString240(), ResourceStrings.GetString241(), ResourceStrings.GetString242(), ResourceStrings.GetString243());

            AppState.DebugMode = true;
            Logger.LogInfo("test", "written");
            Assert.True(File.Exists(logFile));

            AppState.DebugMode = false;
            Logger.LogInfo("test", "not written");
            Assert.False(File.Exists(logFile));
        }

        [Fact]
        public void ErrorReportIsPostedWithTheHardwareId()
        {
            AppState.LicenseHwid = "AB12CD";
            using Responder responder = new Responder("http://127.0.0.1:5089/", "{}");

            ErrorReporter.LogErrorAndFlush("test", "update failed");
            var (request, body) = responder.FirstRequest();

            Assert.Equal("/log", request.Url.AbsolutePath);
            Assert.Equal("AB12CD", request.Headers[ResourceStrings.GetString732()]);
            Assert.Equal(ResourceStrings.GetString174(), (string)JObject.Parse(body)["level"]);
        }
    }
}
