using App.Licensing;
using Resources;
using Xunit;

namespace LauncherPro.Tests
{
    public class LocalizedTextTests
    {
        [Fact]
        public void TextsFollowTheLanguageAndFallBack()
        {
            AppState.CultureInfoLang = ResourceStrings.GetString264();
            Assert.Equal(ResourceStrings.GetString265(), LocalizedStrings.GetLocalizedText(LocalizedStrings.MessageTexts, ResourceStrings.GetString258()));

            AppState.CultureInfoLang = "xx-XX";
            Assert.Equal(ResourceStrings.GetString261(), LocalizedStrings.GetLocalizedText(LocalizedStrings.MessageTexts, ResourceStrings.GetString258()));
            Assert.Equal(string.Empty, LocalizedStrings.GetLocalizedText(LocalizedStrings.MessageTexts, "no such key"));
        }

        [Fact]
        public void GetTextFormatsItsArguments()
        {
            AppState.CultureInfoLang = ResourceStrings.GetString262();

            Assert.Equal("3 of 5", LocalizedText.GetText(ResourceStrings.GetString258(), 3, 5));
            Assert.Equal(string.Empty, LocalizedText.GetText("no such key", 3));
        }
    }
}
