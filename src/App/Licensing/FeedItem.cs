using System;

#nullable enable
namespace App.Licensing
{
    /// <summary>
    /// Display form of a news item; PubDate stays MinValue when the source date could not be
    /// parsed.
    /// </summary>
    internal sealed class FeedItem
    {
        public string Title { get; set; } = string.Empty;

        public string Url { get; set; } = string.Empty;

        public DateTime PubDate { get; set; } = DateTime.MinValue;
    }
}
