using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Resources;

#nullable enable
namespace App.Licensing
{
    internal sealed class FeedResponse
    {
        [JsonProperty("success")]
        public bool Success { get; set; }

        [JsonProperty("total")]
        public int Total { get; set; }

        [JsonProperty("items")]
        public List<RawFeedItem> Items { get; set; } = new List<RawFeedItem>();
    }

    internal sealed class RawFeedItem
    {
        [JsonProperty("title")]
        public string Title { get; set; } = string.Empty;

        [JsonProperty("link")]
        public string Link { get; set; } = string.Empty;

        [JsonProperty("date")]
        public string Date { get; set; } = string.Empty;
    }

    /// <summary>
    /// Fetches news items for a server and category; any failure is logged as a warning and yields
    /// an empty list, never an exception.
    /// </summary>
    internal static class FeedClient
    {
        private const int MaxCount = 30;
        private const int DefaultCount = 10;

        /// <summary>
        /// Blank source or category after normalising returns an empty list without a request.
        /// </summary>
        public static async Task<List<FeedItem>> FetchFeedAsync(string source, string category, int count = DefaultCount, string query = "")
        {
            try
            {
                source = NormalizeSource(source);
                category = (category ?? string.Empty).Trim();
                if (string.IsNullOrWhiteSpace(source) || string.IsNullOrWhiteSpace(category))
                {
                    return Empty();
                }

                // Clamped so the request and the result both ask for between 1 and 30 items; zero
                // or negative gives 10.
                count = ClampCount(count);
                return await DownloadItemsAsync(BuildRequestUrl(source, category, count, query), count);
            }
            catch (Exception ex)
            {
                Logger.LogWarning(ResourceStrings.GetString1066(), ResourceStrings.GetString1067() + ex.Message);
                return Empty();
            }
        }

        private static async Task<List<FeedItem>> DownloadItemsAsync(string url, int count)
        {
            using HttpClient client = new HttpClient();
            client.Timeout = TimeSpan.FromSeconds(10.0);
            // A short-lived client per call; a failed download or bad JSON throws up to
            // FetchFeedAsync's catch.
            FeedResponse response = JsonConvert.DeserializeObject<FeedResponse>(await client.GetStringAsync(url));
            if (response == null || !response.Success || response.Items == null)
            {
                return Empty();
            }

            // Untitled items are dropped; newest first, with unparsed dates (MinValue) sorting
            // last, then cut to count.
            return response.Items.Where((RawFeedItem item) => !string.IsNullOrWhiteSpace(item.Title)).Select(ToFeedItem).OrderByDescending((FeedItem item) => item.PubDate)
                .Take(count)
                .ToList();
        }

        private static FeedItem ToFeedItem(RawFeedItem item)
        {
            DateTime pubDate = ParseDate(item.Date);
            string title;
            // Only items with a parsed date get the date added to their title.
            if (pubDate == DateTime.MinValue)
            {
                title = item.Title ?? string.Empty;
            }
            else
            {
                title = string.Format(ResourceStrings.GetString222(), pubDate, item.Title);
            }

            return new FeedItem
            {
                Title = title,
                Url = ResolveUrl(item.Link),
                PubDate = pubDate
            };
        }

        /// <summary>
        /// Absolute links pass through; relative ones are joined to the feed base with exactly one
        /// separator, e.g. a base ending in a slash plus "news/1".
        /// </summary>
        private static string ResolveUrl(string link)
        {
            if (string.IsNullOrWhiteSpace(link))
            {
                return string.Empty;
            }

            link = link.Trim();
            if (link.StartsWith(ResourceStrings.GetString221(), StringComparison.OrdinalIgnoreCase) || link.StartsWith(ResourceStrings.GetString220(), StringComparison.OrdinalIgnoreCase))
            {
                return link;
            }

            string baseUrl = LauncherSettings2.UrlFeedRss;
            if (string.IsNullOrWhiteSpace(baseUrl))
            {
                return link;
            }

            // Trailing slashes are trimmed and a leading separator added to the link so the join
            // never doubles it.
            baseUrl = baseUrl.TrimEnd('/');
            if (!link.StartsWith(ResourceStrings.GetString223()))
            {
                link = ResourceStrings.GetString223() + link;
            }

            return baseUrl + link;
        }

        private static string BuildRequestUrl(string source, string category, int count, string query)
        {
            string url = ResourceStrings.GetString224() + Uri.EscapeDataString(source) + ResourceStrings.GetString225() + Uri.EscapeDataString(category);
            // Count and query are added only for search categories; other categories send just
            // source and category.
            if (IsSearchCategory(category))
            {
                url = url + ResourceStrings.GetString226() + count.ToString() + ResourceStrings.GetString227() + Uri.EscapeDataString(query ?? string.Empty);
            }

            return url;
        }

        private static bool IsSearchCategory(string category)
        {
            return string.Equals(category, ResourceStrings.GetString228(), StringComparison.OrdinalIgnoreCase) || string.Equals(category, ResourceStrings.GetString229(), StringComparison.OrdinalIgnoreCase);
        }

        private static string NormalizeSource(string source)
        {
            source = (source ?? string.Empty).Trim();
            source = source.Replace(ResourceStrings.GetString220(), string.Empty).Replace(ResourceStrings.GetString221(), string.Empty);
            int slashIndex = source.IndexOf('/');
            if (slashIndex >= 0)
            {
                source = source.Substring(0, slashIndex);
            }

            return source.Trim();
        }

        /// <summary>
        /// Tries invariant culture with times read as UTC first, then the current culture; anything
        /// still unreadable becomes MinValue.
        /// </summary>
        private static DateTime ParseDate(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return DateTime.MinValue;
            }

            if (DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowInnerWhite | DateTimeStyles.AssumeUniversal, out var result))
            {
                return result;
            }

            if (DateTime.TryParse(value, out result))
            {
                return result;
            }

            return DateTime.MinValue;
        }

        private static int ClampCount(int count)
        {
            if (count <= 0)
            {
                return DefaultCount;
            }

            if (count > MaxCount)
            {
                return MaxCount;
            }

            return count;
        }

        private static List<FeedItem> Empty() => new List<FeedItem>();
    }
}
