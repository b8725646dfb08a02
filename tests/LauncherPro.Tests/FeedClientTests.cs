using System.Collections.Generic;
using System.Linq;
using App.Licensing;
using Newtonsoft.Json;
using System.Threading.Tasks;
using Xunit;

namespace LauncherPro.Tests
{
    public class FeedClientTests
    {
        private const string Reply = @"{ ""success"": true, ""total"": 4, ""items"": [
            { ""title"": ""Old"", ""link"": ""news/1"", ""date"": ""2024-01-01T10:00:00Z"" },
            { ""title"": "" "", ""link"": ""http://127.0.0.1/untitled"", ""date"": ""2026-01-01T10:00:00Z"" },
            { ""title"": ""New"", ""link"": ""https://127.0.0.1/news/2"", ""date"": ""2025-01-01T10:00:00Z"" },
            { ""title"": ""Undated"", ""link"": ""/news/3"" } ] }";

        [Fact]
        public async Task FeedItemsAreFilteredSortedCutAndLinked()
        {
            AppState.License = new LicenseResult
            {
                Valido = true,
                Config = JsonConvert.DeserializeObject<AppConfig>(@"{ ""feedRss"": { ""active"": 1, ""url"": ""http://127.0.0.1:5088/forum/"" } }")
            };
            using Responder responder = new Responder("http://127.0.0.1:5088/", Reply);

            List<FeedItem> items = await FeedClient.FetchFeedAsync(LauncherSettings2.UrlFeedRss, "news", 2);

            Assert.Equal(new[] { "https://127.0.0.1/news/2", "http://127.0.0.1:5088/forum/news/1" }, items.Select(item => item.Url));
            Assert.Contains("source=127.0.0.1%3A5088", responder.FirstRequest().Request.Url.Query);
        }

        [Theory]
        [InlineData("", "news")]
        [InlineData("http://127.0.0.1:5088/forum", " ")]
        public async Task BlankSourceOrCategoryGivesNoItems(string source, string category)
        {
            Assert.Empty(await FeedClient.FetchFeedAsync(source, category));
        }
    }
}
