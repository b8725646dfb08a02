using App.Licensing;
using Newtonsoft.Json;
using Resources;
using Xunit;

namespace LauncherPro.Tests
{
    public class ConfigBundleTests
    {
        private const string ConfigJson = @"{
            ""title"": ""Realm"", ""debug"": 1, ""linkUpdate"": ""http://127.0.0.1:5090/update/"",
            ""menus"": [ { ""name"": ""Site"", ""link"": ""http://127.0.0.1/site"" }, { ""name"": ""Shop"", ""link"": ""http://127.0.0.1/shop"" } ],
            ""slides"": [ { ""image"": ""http://127.0.0.1/1.png"", ""link"": ""http://127.0.0.1/s1"" }, { ""image"": ""http://127.0.0.1/2.gif"", ""link"": ""http://127.0.0.1/s2"" } ],
            ""news"": { ""active"": 1, ""items"": [ { ""title"": ""Patch"", ""link"": ""http://127.0.0.1/n1"" } ] },
            ""feedRss"": { ""active"": 1, ""url"": ""http://127.0.0.1/forum"", ""forumType"": ""news"", ""maxPost"": 4 },
            ""social"": { ""discord"": { ""active"": 1, ""url"": ""http://127.0.0.1/discord"" } },
            ""webBrowser"": { ""active"": 1, ""url"": ""http://127.0.0.1/browser"" }
        }";

        private static LicenseResult Reply(bool valid)
        {
            return new LicenseResult
            {
                Valido = valid,
                Config = JsonConvert.DeserializeObject<AppConfig>(ConfigJson),
                Secure = JsonConvert.DeserializeObject<ServerSettings>(@"{ ""vps_ip"": ""127.0.0.1"", ""connect_server_port"": ""44405"" }")
            };
        }

        [Fact]
        public void LicenceReplyBecomesLauncherSettings()
        {
            AppState.UseConnectParam = true;
            AppState.License = Reply(true);
            SettingsApplier.ApplyConfigBundle(AppState.License);

            Assert.Equal("http://127.0.0.1:5090/update/", AppState.ServerUrl);
            Assert.True(AppState.DebugMode);
            Assert.Equal(ResourceStrings.GetString918() + "127.0.0.1" + ResourceStrings.GetString919() + "44405", AppState.ConnectParameter);
            Assert.True(AppState.UseConnectParameter);

            Assert.Equal("Realm", LauncherSettings2.Titulo);
            Assert.Equal("Shop", LauncherSettings2.Menu2);
            Assert.Equal("http://127.0.0.1/shop", LauncherSettings2.LinkMenu2);
            Assert.Equal(string.Empty, LauncherSettings2.Menu3);
            Assert.Equal("http://127.0.0.1/2.gif", LauncherSettings2.IngLinkSlide2);
            Assert.Equal("http://127.0.0.1/s1", LauncherSettings2.SLinkSlide1);
            Assert.Equal(1, LauncherSettings2.EnableNews);
            Assert.Equal("Patch", LauncherSettings2.News1);
            Assert.Equal("http://127.0.0.1/n1", LauncherSettings2.LinkNews1);
            Assert.True(LauncherSettings2.EnableFeedRss);
            Assert.Equal("news", LauncherSettings2.ForumType);
            Assert.Equal(4, LauncherSettings2.MaxPostFeedRss);
            Assert.Equal(1, LauncherSettings2.EnableDiscord);
            Assert.Equal("http://127.0.0.1/discord", LauncherSettings2.Link_Discord);
            Assert.Equal(0, LauncherSettings2.EnableYoutube);
            Assert.Equal("http://127.0.0.1/browser", LauncherSettings2.UrlWebBrowser);
            Assert.Equal("127.0.0.1", LauncherSettings2.IpVps);
            Assert.Equal("44405", LauncherSettings2.PortaCs);
        }

        [Fact]
        public void InvalidReplyChangesNothing()
        {
            AppState.ServerUrl = "unchanged";
            AppState.DebugMode = false;
            SettingsApplier.ApplyConfigBundle(Reply(false));

            Assert.Equal("unchanged", AppState.ServerUrl);
            Assert.False(AppState.DebugMode);
        }
    }
}
