using System.IO;
using App.Licensing;
using Resources;
using Xunit;

namespace LauncherPro.Tests
{
    public class MultiLoginAccountsTests
    {
        [Fact]
        public void SavedAccountsLoadBack()
        {
            AppState.MultiLoginEnabled = true;
            AppState.XAccountsPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            new IniFile(AppState.XAccountsPath).SetValue(ResourceStrings.GetString246(), ResourceStrings.GetString250(), "2");

            Assert.True(MultiLoginAccounts.SaveAccounts(new[] { "user1", "user2" }, new[] { "pass1", "pass2" }));
            LoginAccounts accounts = MultiLoginAccounts.LoadAccounts();

            Assert.Equal(2, accounts.Amount);
            Assert.Equal(new[] { "user1", "user2" }, accounts.Users);
            Assert.Equal(new[] { "pass1", "pass2" }, accounts.Passwords);
            Assert.False(MultiLoginAccounts.SaveAccounts(new[] { "user1" }, new string[0]));
        }

        [Fact]
        public void MultiLoginIsActiveOnlyWhenEnabledWithAFileThatIsNotSwitchedOff()
        {
            AppState.XAccountsPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            AppState.MultiLoginEnabled = true;
            Assert.False(MultiLoginAccounts.IsMultiLoginActive());

            IniFile file = new IniFile(AppState.XAccountsPath);
            file.SetValue(ResourceStrings.GetString246(), ResourceStrings.GetString247(), string.Empty);
            Assert.True(MultiLoginAccounts.IsMultiLoginActive());

            file.SetValue(ResourceStrings.GetString246(), ResourceStrings.GetString247(), ResourceStrings.GetString010());
            Assert.False(MultiLoginAccounts.IsMultiLoginActive());
            Assert.Null(MultiLoginAccounts.LoadAccounts());

            file.SetValue(ResourceStrings.GetString246(), ResourceStrings.GetString247(), ResourceStrings.GetString056());
            AppState.MultiLoginEnabled = false;
            Assert.False(MultiLoginAccounts.IsMultiLoginActive());
        }
    }
}
